/*
 * Exposes, as static boolean properties, the show/hide settings for the entries of the implant,
 * explanation and help menus. Each setting is kept as a string field, and those fields are filled
 * from an INI file that sits beside the running executable. The static constructor of Menu works
 * out where that file is and calls Read only when the file exists, so the first touch of any Menu
 * member triggers the load once. Each property converts between the stored string and a bool
 * through getBool and getBoolStr, so reads and writes share one text form of the flag.
 */
using System;
using Generic = System.Collections.Generic;
using System.IO;
using System.Windows;

namespace LanvoTor
{
	/// <summary>
	/// Ini file manage class
	/// </summary>
	public static partial class AdrIni
	{

		

		
		/// <summary>
		/// メニューの表示設定
		/// パス：実行ファイルのディレクトリ
		/// </summary>
		public static partial class Menu
		{
			/// <summary>
			/// 初期化（静的クラスのコンストラクタです。
			/// </summary>
			static Menu()
			{
				// パス及び初期化
				String strCommonDataPath = Path.GetDirectoryName(global::System.Reflection.Assembly.GetEntryAssembly().Location);
				// The INI path is the directory of the entry assembly joined with INI_NAME. For an
				// executable launched from a folder named App, the result is App's path plus
				// INI_NAME, whatever the process's current working directory is.
				_strIniFilePath	= Path.Combine(strCommonDataPath, INI_NAME);
				
				// ファイル存在チェック
				_IniExists	= File.Exists(_strIniFilePath);		// 403指摘No33 2016/11/25 修正
				// The result of the existence check is kept in _IniExists so it stays available
				// after construction. When the file is absent, Read is skipped and every _strMenu_
				// field keeps the value it was declared with.
				if(_IniExists)
				{
					// Read runs inside the static constructor, which the runtime executes once,
					// before the first access to any static member of Menu. Every getter below
					// therefore sees the fields as Read left them.
					Read();
				}
				
			}



			
			/// <summary>
			/// メニューヘッダ:インプラント-セパレーター１
			/// </summary>
			public static bool ImplantSeparator1
			{
				// Every property in this class uses this getter pattern: the stored string is
				// turned into a bool by getBool, so what a flag means depends on how getBool
				// interprets that text.
				get { return getBool(_strMenu_IMPLANT_SEPARATOR1); }
				// The setter only replaces the in-memory string through getBoolStr. It neither
				// calls Read nor writes the INI file itself.
				set { _strMenu_IMPLANT_SEPARATOR1 = getBoolStr(value); }
			}
			/// <summary>
			/// メニューインプラント-プランを保存する
			/// </summary>
			public static bool ImplantSavePlan
			{
				get { return getBool(_strMenu_IMPLANT_SAVEPLAN); }
				set { _strMenu_IMPLANT_SAVEPLAN = getBoolStr(value); }
			}
			/// <summary>
			/// メニューインプラント-Ｘ線状態の自動保存をします
			/// </summary>
			public static bool ImplantAutosavePlan
			{
				get { return getBool(_strMenu_IMPLANT_AUTOSAVEPLAN); }
				set { _strMenu_IMPLANT_AUTOSAVEPLAN = getBoolStr(value); }
			}
			/// <summary>
			/// メニューインプラント-プランプロパティ設定
			/// </summary>
			public static bool ImplantPlanProperties
			{
				get { return getBool(_strMenu_IMPLANT_PLANPROPERTIES); }
				set { _strMenu_IMPLANT_PLANPROPERTIES = getBoolStr(value); }
			}
			/// <summary>
			/// メニュー：インプラントプロパティ編集
			/// </summary>
			public static bool ImplantPropertiesImplant
			{
				get { return getBool(_strMenu_IMPLANT_PROPERTIESIMPLANT); }
				set { _strMenu_IMPLANT_PROPERTIESIMPLANT = getBoolStr(value); }
			}
			/// <summary>
			/// インプラント専用ツールTypeを変更
			/// </summary>
			public static bool ImplantChangeFicscha
			{
				get { return getBool(_strMenu_IMPLANT_CHANGEFICSCHA); }
				set { _strMenu_IMPLANT_CHANGEFICSCHA = getBoolStr(value); }
			}
			/// <summary>
			/// メニューボタン　インプラント-Insert
			/// </summary>
			public static bool ImplantInsert
			{
				get { return getBool(_strMenu_IMPLANT_INSERT); }
				set { _strMenu_IMPLANT_INSERT = getBoolStr(value); }
			}
			/// <summary>
			/// メニュー：　インプラントフォーカス（インプラント編集中）
			/// </summary>
			public static bool ImplantFocus
			{
				get { return getBool(_strMenu_IMPLANT_FOCUS); }
				set { _strMenu_IMPLANT_FOCUS = getBoolStr(value); }
			}
			/// <summary>
			/// ImplantChange and ImplantDelete follow the same read and write pattern as the
			/// entries above, each bound to its own field.
			/// </summary>
			public static bool ImplantChange
			{
				get { return getBool(_strMenu_IMPLANT_CHANGE); }
				set { _strMenu_IMPLANT_CHANGE = getBoolStr(value); }
			}
			public static bool ImplantDelete
			{
				get { return getBool(_strMenu_IMPLANT_DELETE); }
				set { _strMenu_IMPLANT_DELETE = getBoolStr(value); }
			}
			/// <summary>
			/// メニュー：セパレータ２ 
			/// </summary>
			public static bool ImplantSeparator2
			{
				// Separators are toggled like ordinary entries, so a separator's visibility is
				// stored apart from the entries on either side of it.
				get { return getBool(_strMenu_IMPLANT_SEPARATOR2); }
				set { _strMenu_IMPLANT_SEPARATOR2 = getBoolStr(value); }
			}
			/// <summary>
			/// プラン全体表示
			/// </summary>
			public static bool ImplantViewOutline
			{
				get { return getBool(_strMenu_IMPLANT_VIEWOUTLINE); }
				set { _strMenu_IMPLANT_VIEWOUTLINE = getBoolStr(value); }
			}
			/// <summary>
			/// インプラント表示
			/// </summary>
			public static bool ImplantViewImplant
			{
				get { return getBool(_strMenu_IMPLANT_VIEWIMPLANT); }
				set { _strMenu_IMPLANT_VIEWIMPLANT = getBoolStr(value); }
			}
			/// <summary>
			/// ハクダマーク表示
			/// </summary>
			public static bool ImplantViewHacdaMark
			{
				get { return getBool(_strMenu_IMPLANT_VIEWHACDAMARK); }
				set { _strMenu_IMPLANT_VIEWHACDAMARK = getBoolStr(value); }
			}
			/// <summary>
			/// "安全側のみ"表示
			/// </summary>
			public static bool ImplantViewSafetyMargin
			{
				get { return getBool(_strMenu_IMPLANT_VIEWSAFETYMARGIN); }
				set { _strMenu_IMPLANT_VIEWSAFETYMARGIN = getBoolStr(value); }
			}
			/// <summary>
			/// メニュー：セパレータ３
			/// </summary>
			public static bool ImplantSeparator3
			{
				get { return getBool(_strMenu_IMPLANT_SEPARATOR3); }
				set { _strMenu_IMPLANT_SEPARATOR3 = getBoolStr(value); }
			}
			/// <summary>
			/// ハクダマークの設定（プロパティ）
			/// </summary>
			public static bool ImplantPropertiesHacdaMark
			{
				get { return getBool(_strMenu_IMPLANT_PROPERTIESHACDAMARK); }
				set { _strMenu_IMPLANT_PROPERTIESHACDAMARK = getBoolStr(value); }
			}
			/// <summary>
			/// セーフティマージンの設定（プロパティ）
			/// </summary>
			public static bool ImplantPropertiesSafetyMargin
			{
				get { return getBool(_strMenu_IMPLANT_PROPERTIESSAFETYMARGIN); }
				set { _strMenu_IMPLANT_PROPERTIESSAFETYMARGIN = getBoolStr(value); }
			}

			/// <summary>
			/// メニューの表示設定
			/// </summary>
			public static bool Explanation
			{
				// Explanation heads the group of explanation-menu flags. Each flag has its own
				// field, so setting this one leaves the stored values of the entries below it
				// unchanged.
				get { return getBool(_strMenu_EXPLANATION); }
				set { _strMenu_EXPLANATION = getBoolStr(value); }
			}
			/// <summary>
			/// デスクトップ描画
			/// </summary>
			public static bool ExplanationDrawDesktop
			{
				get { return getBool(_strMenu_EXPLANATION_DRAWDESKTOP); }
				set { _strMenu_EXPLANATION_DRAWDESKTOP = getBoolStr(value); }
			}
			/// <summary>
			/// セパレータ１
			/// </summary>
			public static bool ExplanationSeparator1
			{
				get { return getBool(_strMenu_EXPLANATION_SEPARATOR1); }
				set { _strMenu_EXPLANATION_SEPARATOR1 = getBoolStr(value); }
			}
			/// <summary>
			/// CT画面　"To 3D Data"
			/// </summary>
			public static bool ExplanationStart3Ddata
			{
				get { return getBool(_strMenu_EXPLANATION_START3DDATA); }
				set { _strMenu_EXPLANATION_START3DDATA = getBoolStr(value); }
			}
			/// <summary>
			/// 3Dデータ画面　"DentalViewerFICs"
			/// </summary>
			public static bool ExplanationStartDental
			{
				get { return getBool(_strMenu_EXPLANATION_STARTDENTAL); }
				set { _strMenu_EXPLANATION_STARTDENTAL = getBoolStr(value); }
			}
			/// <summary>
			/// 3Dデータ画面　"Hygine"
			/// </summary>
			public static bool ExplanationStartHygine
			{
				get { return getBool(_strMenu_EXPLANATION_STARTHYGINE); }
				set { _strMenu_EXPLANATION_STARTHYGINE = getBoolStr(value); }
			}
			/// <summary>
			/// 3Dデータ画面　"AICEPH"
			/// </summary>
			public static bool ExplanationStartAICeph
			{
				get { return getBool(_strMenu_EXPLANATION_STARTAICEPH); }
				set { _strMenu_EXPLANATION_STARTAICEPH = getBoolStr(value); }
			}
			/// <summary>
			/// CT画面　chkbox内部の「AICEPH結果作成」メニューの非表示　Add 2017/12/05 
			/// </summary>
			public static bool ExplanationStartAICephOutput
			{
				get { return getBool(_strMenu_EXPLANATION_STARTAICEPHOUTPUT); }
				set { _strMenu_EXPLANATION_STARTAICEPHOUTPUT = getBoolStr(value); }
			}
			
			



			/// <summary>
			/// メニュー：ヘルプ
			/// </summary>
			public static bool Help
			{
				get { return getBool(_strMenu_HELP); }
				set { _strMenu_HELP = getBoolStr(value); }
			}
			/// <summary>
			/// バージョンの表示
			/// </summary>
			public static bool HelpVersion
			{
				get { return getBool(_strMenu_HELP_VERSION); }
				set { _strMenu_HELP_VERSION = getBoolStr(value); }
			}
			/// <summary>
			/// HelpSeparator1 has no summary, but it is handled exactly like the other help flags,
			/// through its own field.
			/// </summary>
			public static bool HelpSeparator1
			{
				get { return getBool(_strMenu_HELP_SEPARATOR1); }
				set { _strMenu_HELP_SEPARATOR1 = getBoolStr(value); }
			}
			/// <summary>
			/// HelpNeo.exeを実行する
			/// </summary>
			public static bool HelpHelpNeo
			{
				get { return getBool(_strMenu_HELP_HELPNEO); }
				set { _strMenu_HELP_HELPNEO = getBoolStr(value); }
			}

			
		}
	}
}

// end of namespace
