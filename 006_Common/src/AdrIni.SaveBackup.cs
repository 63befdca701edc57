/*
 * Holds the settings of five INI files that sit next to the entry executable, with one nested
 * static class per file. Each class's static constructor builds the file path, records whether the
 * file exists and calls Read only when it does, so the first touch of any member loads that file.
 * Properties read and write private string fields, and some convert to bool, int or double on the
 * way. Nothing reaches disk until Write is called. Read and Write pass section and key names to
 * AdrIni.getString and AdrIni.setString, and return false instead of throwing when a call fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;

namespace LanvoTor {

    public static partial class AdrIni {

        /// <summary>Save.ini</summary>
        public static class Save {

            // ******************************************************************************
            // iniファイル名
            const string INI_NAME = @"Neo_Save.ini";
            // ******************************************************************************

            // iniファイルパス
            static string _strIniFilePath;

            // iniファイル存在フラグ
            static bool _IniExists;

            #region プロパティ

            // iniファイル存在フラグ
            public static bool Exists {get {return _IniExists;}}

            // ******************************************************************************
            // カスタムレイアウトで読み込むmv4の初期フォルダ
            static string _strSave_MOVIE_DEF_FOLDER;
            // "05;カスタムレイアウトで読み込むmv4の初期フォルダ"
            public static string MovieDefFolder {
                // Plain pass-through to the cached text. An assignment here changes only memory;
                // the value reaches the file under section MOVIE, key DEF_FOLDER, when Write runs.
                get {return _strSave_MOVIE_DEF_FOLDER;}
                set {_strSave_MOVIE_DEF_FOLDER = value;}
            }
            // ******************************************************************************
            // モードフォルダとファイル選択フォルダの保存(DICOM)
            static string _strSave_FILE_DEF_FOLDERDICOM;
            // "13;モードフォルダとファイル選択フォルダの保存(DICOM)"
            public static string FileDefFolderDICOM {
                // Stored under section FILE, key DEF_FOLDERDICOM. This key is separate from the
                // three numbered folder slots below, so setting one never alters the others.
                get { return _strSave_FILE_DEF_FOLDERDICOM; }
                set { _strSave_FILE_DEF_FOLDERDICOM = value; }
            }
            // ******************************************************************************
            // モードフォルダ・ファイル選択フォルダ1
            static string _strSave_FILE_DEF_FOLDER1;
            // "12;モードフォルダ・ファイル選択フォルダ1"
            public static string FileDefFolder1 {
                // First of three numbered folder slots. Read and Write map slot 1 to key
                // DEF_FOLDER1 in section FILE, slot 2 to DEF_FOLDER2 and slot 3 to DEF_FOLDER3.
                get {return _strSave_FILE_DEF_FOLDER1;}
                set {_strSave_FILE_DEF_FOLDER1 = value;}
            }
            // ******************************************************************************
            // モードフォルダ・ファイル選択フォルダ2
            static string _strSave_FILE_DEF_FOLDER2;
            // "12;モードフォルダ・ファイル選択フォルダ2"
            public static string FileDefFolder2 {
                // Slot 2 of section FILE, key DEF_FOLDER2. It has the same plain get and set
                // behaviour as slot 1.
                get {return _strSave_FILE_DEF_FOLDER2;}
                set {_strSave_FILE_DEF_FOLDER2 = value;}
            }
            // ******************************************************************************
            // モードフォルダ・ファイル選択フォルダ3
            static string _strSave_FILE_DEF_FOLDER3;
            // "12;モードフォルダ・ファイル選択フォルダ3"
            public static string FileDefFolder3 {
                // Slot 3 of section FILE, key DEF_FOLDER3.
                get {return _strSave_FILE_DEF_FOLDER3;}
                set {_strSave_FILE_DEF_FOLDER3 = value;}
            }
            // ******************************************************************************
            // 削除確認
            static string _strSave_FILE_DEL_CHECK;
            // "09;削除確認"
            public static string FileDelCheck {
                // Kept as raw text rather than converted to bool, so the property returns whatever
                // string the field holds. Read gives getString the empty string as its last
                // argument here, unlike the "0" used for the flag properties further down.
                get {return _strSave_FILE_DEL_CHECK;}
                set {_strSave_FILE_DEL_CHECK = value;}
            }

            // ******************************************************************************
            // ユーティリティ保存場所初期化
            static string _strSave_UTILITYSAVE_DEF_FOLDER;
            // "11;ユーティリティ保存場所初期化"
            public static string UtilitySaveDefFolder {
                // Uses the same key name, DEF_FOLDER, as MovieDefFolder, but lives in section
                // UTILITYSAVE, so the two entries never overwrite each other in the file.
                get {return _strSave_UTILITYSAVE_DEF_FOLDER;}
                set {_strSave_UTILITYSAVE_DEF_FOLDER = value;}
            }
            // ******************************************************************************
            /// <summary>患者情報選択採用時だけ表示する 0.OFF 1.ON</summary>
            static string _strSave_PATIENTINFO_SELECTPTT;
            public static bool PatientInfoSelectPtt {
                // Stored as text and converted on every access. The getter passes the cached
                // string to getBool, and the setter stores getBoolStr's text, so the field always
                // holds the form Write puts in the file. Read gives "0" as the last argument for
                // PATIENTINFO / SELECTPTT.
                get { return AdrIni.getBool(_strSave_PATIENTINFO_SELECTPTT); }
                set { _strSave_PATIENTINFO_SELECTPTT = AdrIni.getBoolStr(value); }
            }
            // ******************************************************************************
            /// <summary>エンボス処理デフォルト値1</summary>
            static string _strSave_EMBOSS_PARA1_DEF;
            /// <summary>エンボス処理デフォルト値2</summary>
            static string _strSave_EMBOSS_PARA2_DEF;
            /// <summary>エンボス処理ユーザー初期値1</summary>
            static string _strSave_EMBOSS_PARA1_USER;
            /// <summary>エンボス処理ユーザー初期値2</summary>
            static string _strSave_EMBOSS_PARA2_USER;

            /// <summary>
            /// The four emboss values stay as strings, and no number parsing happens in these
            /// properties. Read passes "1" as the last argument for both PARA1 keys and "5" for
            /// both PARA2 keys, so the Def pair and the User pair are loaded with the same
            /// fallbacks.
            /// </summary>
            public static string EmbossPara1Def {
                get { return _strSave_EMBOSS_PARA1_DEF; }
                set { _strSave_EMBOSS_PARA1_DEF = value; }
            }
            /// <summary>
            /// Second default value, section EMBOSS, key PARA2_DEF. It is a plain pass-through like
            /// PARA1_DEF.
            /// </summary>
            public static string EmbossPara2Def {
                get { return _strSave_EMBOSS_PARA2_DEF; }
                set { _strSave_EMBOSS_PARA2_DEF = value; }
            }
            /// <summary>
            /// The User values are saved under keys PARA1_USER and PARA2_USER in section EMBOSS.
            /// Changing them and calling Write leaves the stored PARA1_DEF and PARA2_DEF text as
            /// whatever those fields held.
            /// </summary>
            public static string EmbossPara1User {
                get { return _strSave_EMBOSS_PARA1_USER; }
                set { _strSave_EMBOSS_PARA1_USER = value; }
            }
            public static string EmbossPara2User {
                get { return _strSave_EMBOSS_PARA2_USER; }
                set { _strSave_EMBOSS_PARA2_USER = value; }
            }
            // ******************************************************************************
            // レンズのサイズ
            static string _strSave_LENS_SIZE;
            // "15;レンズのサイズ"
            public static string LensSize {
                // Section LENS holds six raw strings: SIZE, ZOOM, BRIGHTNESS, SHAPE, REVERSE and
                // SPOTLIGHT. No parsing happens here, so the text comes back exactly as the file
                // or the last setter supplied it.
                get {return _strSave_LENS_SIZE;}
                set {_strSave_LENS_SIZE = value;}
            }
            // ******************************************************************************
            // レンズのズーム
            static string _strSave_LENS_ZOOM;
            // "16;レンズのズーム"
            public static string LensZoom {
                // Read passes "1" as the last argument for ZOOM, as it does for SIZE. BRIGHTNESS,
                // SHAPE, REVERSE and SPOTLIGHT get "0".
                get {return _strSave_LENS_ZOOM;}
                set {_strSave_LENS_ZOOM = value;}
            }
            // ******************************************************************************
            // レンズのブライトネス
            static string _strSave_LENS_BRIGHTNESS;
            // "17;レンズのブライトネス"
            public static string LensBrightness {
                get {return _strSave_LENS_BRIGHTNESS;}
                set {_strSave_LENS_BRIGHTNESS = value;}
            }
            // ******************************************************************************
            // レンズの形状
            static string _strSave_LENS_SHAPE;
            // "18;レンズの形状"
            public static string LensShape {
                get {return _strSave_LENS_SHAPE;}
                set {_strSave_LENS_SHAPE = value;}
            }
            // ******************************************************************************
            // レンズの設定を反転
            static string _strSave_LENS_REVERSE;
            // "19;レンズの設定を反転"
            public static string LensReverse {
                // Unlike the patient-search flags, this value is not run through getBool. The
                // property hands back the raw text as stored.
                get {return _strSave_LENS_REVERSE;}
                set {_strSave_LENS_REVERSE = value;}
            }
            // ******************************************************************************
            // レンズのスポットライトを使うか
            static string _strSave_LENS_SPOTLIGHT;
            // "20;レンズのスポットライトを使うか"
            public static string LensSpotLight {
                // Section LENS, key SPOTLIGHT. It is kept as raw text like the other lens values.
                get {return _strSave_LENS_SPOTLIGHT;}
                set {_strSave_LENS_SPOTLIGHT = value;}
            }
            // ******************************************************************************
            // 患者検索ウィンドウの患者ID検索チェック
            static string _strSave_SEARCH_ID;
            // "22;患者検索ウィンドウの患者ID検索チェック"
            public static bool SearchId {
                // The five search checkboxes share section PATIENT_SEARCH, with keys ID_CHECK,
                // KANA_CHECK, KEYWORD_CHECK, TAKINGDATE_CHECK and TYPE_CHECK. Each converts
                // through getBool and getBoolStr, like PatientInfoSelectPtt, and each has "0" as
                // Read's last argument.
                get { return AdrIni.getBool(_strSave_SEARCH_ID); }
                set { _strSave_SEARCH_ID = AdrIni.getBoolStr(value); }
            }
            // ******************************************************************************
            // 患者検索ウィンドウの患者かな検索チェック
            static string _strSave_SEARCH_KANA;
            // "23;患者検索ウィンドウの患者かな検索チェック"
            public static bool SearchKana {
                get { return AdrIni.getBool(_strSave_SEARCH_KANA); }
                set { _strSave_SEARCH_KANA = AdrIni.getBoolStr(value); }
            }
            // ******************************************************************************
            // 患者検索ウィンドウのキーワード検索チェック
            static string _strSave_SEARCH_KEYWORD;
            // "24;患者検索ウィンドウのキーワード検索チェック"
            public static bool SearchKeyword {
                get { return AdrIni.getBool(_strSave_SEARCH_KEYWORD); }
                set { _strSave_SEARCH_KEYWORD = AdrIni.getBoolStr(value); }
            }
            // ******************************************************************************
            // 患者検索ウィンドウの撮影日検索チェック
            static string _strSave_SEARCH_TAKINGDATE;
            // "25;患者検索ウィンドウの撮影日検索チェック"
            public static bool SearchTakingDate {
                get { return AdrIni.getBool(_strSave_SEARCH_TAKINGDATE); }
                set { _strSave_SEARCH_TAKINGDATE = AdrIni.getBoolStr(value); }
            }
            // ******************************************************************************
            // 患者検索ウィンドウの画像種別チェック
            static string _strSave_SEARCH_TYPE;
            // "26;患者検索ウィンドウの画像種別チェック"
            public static bool SearchImageType {
                // The property name SearchImageType, the field name _strSave_SEARCH_TYPE and the
                // key TYPE_CHECK all differ. Renaming one of them does not rename the others.
                get { return AdrIni.getBool(_strSave_SEARCH_TYPE); }
                set { _strSave_SEARCH_TYPE = AdrIni.getBoolStr(value); }
            }
            // ******************************************************************************
            // 計測線タイプの保存
            static string _strSave_MESURE_LINE;
            // "27;計測線タイプの保存"
            public static string MesureLineType {
                // Kept as text under section MESURE_LINE, key LINE_SELECT. The section and key
                // spelled here in Read and in Write must stay identical, or the value is written
                // to one entry and read from another.
                get {return _strSave_MESURE_LINE;}
                set {_strSave_MESURE_LINE = value;}
            }

            // ******************************************************************************
            // ヒストグラム表示モード
            static string _strSave_HISTOGRAM_MODE;
            // "28;ヒストグラム表示モード"
            public static string HistogramMode {
                // Raw text under section HISTOGRAM, key MODE. Read passes "0" as the last
                // argument.
                get { return _strSave_HISTOGRAM_MODE; }
                set { _strSave_HISTOGRAM_MODE = value; }
            }
            // ******************************************************************************
            // CTViewerで開く類似画像（同期切替値番号）を記憶
            static string _strSave_CTVIEWER_SELECT = "0";
            // "29;CTViewerで開く類似画像（同期切替値番号）を記憶"
            public static int CtviewerSelect {
                // int.Parse runs on every get, so text that is not a whole number throws
                // FormatException here, not in Read. The field starts as "0", so the getter
                // returns 0 before any Read. Setting 3 stores "3", which is what Write then puts
                // under CTVIEWER_SELECT / MODE_TYPE.
                get { return int.Parse(_strSave_CTVIEWER_SELECT); }
                set { _strSave_CTVIEWER_SELECT = value.ToString(); }
            }

            #endregion

            #region コンストラクタ

            /// <summary>
            /// Runs once, before the first access to any Save member. The path is the entry
            /// executable's folder joined with INI_NAME; for example, a program in C:\App gives
            /// C:\App\Neo_Save.ini. Exists captures File.Exists at this moment only and is never
            /// refreshed, even after Write.
            /// </summary>
            static Save() {
                // Neo_Save.iniのパスを取得
                string strDir = Path.GetDirectoryName(global::System.Reflection.Assembly.GetEntryAssembly().Location);
                // Path.Combine inserts the separator, so the folder string from GetDirectoryName
                // does not need a trailing backslash.
                _strIniFilePath = Path.Combine(strDir, INI_NAME);

                // Neo_Save.iniの存在を確認
                _IniExists = File.Exists(_strIniFilePath);

                // Neo_Save.iniの読み込み
                if (_IniExists) {
                    // When the file is absent, Read is skipped and each field keeps its initial
                    // value: null for most strings and "0" for the CT viewer selection. The bool
                    // that Read returns is not used here.
                    Read();
                }
            }

            #endregion

            #region メソッド

            /// <summary>読み込み</summary>
            public static bool Read() {

                // All fields load one after another inside a single try. If a call throws, the
                // fields already assigned keep their new values, the rest keep their old ones, and
                // false is returned instead of the exception. Calling Read again later reloads
                // every key and replaces property changes that have not been written.
                try {
                    // Load variables from file
                    _strSave_MOVIE_DEF_FOLDER = AdrIni.getString(_strIniFilePath, "MOVIE", "DEF_FOLDER", "");
                    // The three numbered folder keys, DEF_FOLDERDICOM and DEL_CHECK all sit in
                    // section FILE. Each section and key pair here must match the pair in Write
                    // for a value to round-trip.
                    _strSave_FILE_DEF_FOLDER1 = AdrIni.getString(_strIniFilePath, "FILE", "DEF_FOLDER1", "");
                    _strSave_FILE_DEF_FOLDER2 = AdrIni.getString(_strIniFilePath, "FILE", "DEF_FOLDER2", "");
                    _strSave_FILE_DEF_FOLDER3 = AdrIni.getString(_strIniFilePath, "FILE", "DEF_FOLDER3", "");
                    _strSave_FILE_DEF_FOLDERDICOM = AdrIni.getString(_strIniFilePath, "FILE", "DEF_FOLDERDICOM", "");
                    _strSave_FILE_DEL_CHECK = AdrIni.getString(_strIniFilePath, "FILE", "DEL_CHECK", "");
                    _strSave_UTILITYSAVE_DEF_FOLDER = AdrIni.getString(_strIniFilePath, "UTILITYSAVE", "DEF_FOLDER", "");
                    // The flag values are loaded as text here; the bool properties convert them
                    // only when they are read.
                    _strSave_PATIENTINFO_SELECTPTT = AdrIni.getString(_strIniFilePath, "PATIENTINFO", "SELECTPTT", "0");
                    _strSave_EMBOSS_PARA1_DEF = AdrIni.getString(_strIniFilePath, "EMBOSS", "PARA1_DEF", "1");
                    _strSave_EMBOSS_PARA2_DEF = AdrIni.getString(_strIniFilePath, "EMBOSS", "PARA2_DEF", "5");
                    _strSave_EMBOSS_PARA1_USER = AdrIni.getString(_strIniFilePath, "EMBOSS", "PARA1_USER", "1");
                    _strSave_EMBOSS_PARA2_USER = AdrIni.getString(_strIniFilePath, "EMBOSS", "PARA2_USER", "5");
                    _strSave_LENS_SIZE = AdrIni.getString(_strIniFilePath, "LENS", "SIZE", "1");
                    _strSave_LENS_ZOOM = AdrIni.getString(_strIniFilePath, "LENS", "ZOOM", "1");
                    _strSave_LENS_BRIGHTNESS = AdrIni.getString(_strIniFilePath, "LENS", "BRIGHTNESS", "0");
                    _strSave_LENS_SHAPE = AdrIni.getString(_strIniFilePath, "LENS", "SHAPE", "0");
                    _strSave_LENS_REVERSE = AdrIni.getString(_strIniFilePath, "LENS", "REVERSE", "0");
                    _strSave_LENS_SPOTLIGHT = AdrIni.getString(_strIniFilePath, "LENS", "SPOTLIGHT", "0");
                    _strSave_SEARCH_ID = AdrIni.getString(_strIniFilePath, "PATIENT_SEARCH", "ID_CHECK", "0");
                    _strSave_SEARCH_KANA = AdrIni.getString(_strIniFilePath, "PATIENT_SEARCH", "KANA_CHECK", "0");
                    _strSave_SEARCH_KEYWORD = AdrIni.getString(_strIniFilePath, "PATIENT_SEARCH", "KEYWORD_CHECK", "0");
                    _strSave_SEARCH_TAKINGDATE = AdrIni.getString(_strIniFilePath, "PATIENT_SEARCH", "TAKINGDATE_CHECK", "0");
                    _strSave_SEARCH_TYPE = AdrIni.getString(_strIniFilePath, "PATIENT_SEARCH", "TYPE_CHECK", "0");
                    _strSave_MESURE_LINE = AdrIni.getString(_strIniFilePath, "MESURE_LINE", "LINE_SELECT", "0");
                    _strSave_HISTOGRAM_MODE = AdrIni.getString(_strIniFilePath, "HISTOGRAM", "MODE", "0");
                    // Stored under section CTVIEWER_SELECT, key MODE_TYPE. The section name is
                    // what to search for in the file when tracing this value.
                    _strSave_CTVIEWER_SELECT = AdrIni.getString(_strIniFilePath, "CTVIEWER_SELECT", "MODE_TYPE", "0");
                    return true;
                } catch (Exception) {
                    return false;
                }
            }
            // ******************************************************************************
            /// <summary>書き込み</summary>
            public static bool Write() {

                // Writes each cached field with one setString call per key, in the same order as
                // Read. A failure part-way leaves the earlier keys updated and the later ones
                // unchanged in the file, and returns false. Fields not changed since the last Read
                // are written back as they were loaded.
                try {
                    // Save variables to file
                    AdrIni.setString(_strIniFilePath, "MOVIE", "DEF_FOLDER", _strSave_MOVIE_DEF_FOLDER);
                    AdrIni.setString(_strIniFilePath, "FILE", "DEF_FOLDER1", _strSave_FILE_DEF_FOLDER1);
                    AdrIni.setString(_strIniFilePath, "FILE", "DEF_FOLDER2", _strSave_FILE_DEF_FOLDER2);
                    AdrIni.setString(_strIniFilePath, "FILE", "DEF_FOLDER3", _strSave_FILE_DEF_FOLDER3);
                    AdrIni.setString(_strIniFilePath, "FILE", "DEF_FOLDERDICOM", _strSave_FILE_DEF_FOLDERDICOM);
                    AdrIni.setString(_strIniFilePath, "FILE", "DEL_CHECK", _strSave_FILE_DEL_CHECK);
                    AdrIni.setString(_strIniFilePath, "UTILITYSAVE", "DEF_FOLDER", _strSave_UTILITYSAVE_DEF_FOLDER);
                    AdrIni.setString(_strIniFilePath, "PATIENTINFO", "SELECTPTT", _strSave_PATIENTINFO_SELECTPTT);
                    AdrIni.setString(_strIniFilePath, "EMBOSS", "PARA1_DEF", _strSave_EMBOSS_PARA1_DEF);
                    AdrIni.setString(_strIniFilePath, "EMBOSS", "PARA2_DEF", _strSave_EMBOSS_PARA2_DEF);
                    AdrIni.setString(_strIniFilePath, "EMBOSS", "PARA1_USER", _strSave_EMBOSS_PARA1_USER);
                    AdrIni.setString(_strIniFilePath, "EMBOSS", "PARA2_USER", _strSave_EMBOSS_PARA2_USER);
                    AdrIni.setString(_strIniFilePath, "LENS", "SIZE", _strSave_LENS_SIZE);
                    AdrIni.setString(_strIniFilePath, "LENS", "ZOOM", _strSave_LENS_ZOOM);
                    AdrIni.setString(_strIniFilePath, "LENS", "BRIGHTNESS", _strSave_LENS_BRIGHTNESS);
                    AdrIni.setString(_strIniFilePath, "LENS", "SHAPE", _strSave_LENS_SHAPE);
                    AdrIni.setString(_strIniFilePath, "LENS", "REVERSE", _strSave_LENS_REVERSE);
                    AdrIni.setString(_strIniFilePath, "LENS", "SPOTLIGHT", _strSave_LENS_SPOTLIGHT);
                    AdrIni.setString(_strIniFilePath, "PATIENT_SEARCH", "ID_CHECK", _strSave_SEARCH_ID);
                    AdrIni.setString(_strIniFilePath, "PATIENT_SEARCH", "KANA_CHECK", _strSave_SEARCH_KANA);
                    AdrIni.setString(_strIniFilePath, "PATIENT_SEARCH", "KEYWORD_CHECK", _strSave_SEARCH_KEYWORD);
                    AdrIni.setString(_strIniFilePath, "PATIENT_SEARCH", "TAKINGDATE_CHECK", _strSave_SEARCH_TAKINGDATE);
                    AdrIni.setString(_strIniFilePath, "PATIENT_SEARCH", "TYPE_CHECK", _strSave_SEARCH_TYPE);
                    AdrIni.setString(_strIniFilePath, "MESURE_LINE", "LINE_SELECT", _strSave_MESURE_LINE);
                    AdrIni.setString(_strIniFilePath, "HISTOGRAM", "MODE", _strSave_HISTOGRAM_MODE);
                    // Writes the string kept by CtviewerSelect's setter, so the file holds exactly
                    // the digits produced by int.ToString.
                    AdrIni.setString(_strIniFilePath, "CTVIEWER_SELECT", "MODE_TYPE", _strSave_CTVIEWER_SELECT);
                    return true;
                } catch (Exception) {
                    // False means some keys may not have been saved; the exception itself is
                    // discarded.
                    return false;
                }
            }

            #endregion
        }

        /// <summary>PrintManager.ini</summary>
        public static class Print {

            // ******************************************************************************
            // iniファイル名
            const string INI_NAME = @"Neo_PrintManager.ini";
            // ******************************************************************************

            // iniファイルパス
            static string _strIniFilePath;

            // iniファイル存在フラグ
            static bool _IniExists;

            #region プロパティ

            // iniファイル存在フラグ
            public static bool Exists {get {return _IniExists;}}

            // ******************************************************************************
            // カスタムレイアウト設定時のグリッド線表示デフォルト値
            static string _strPrint_CUSTOM_LAYOUT_GRID_DISP_DEF;
            // "06;カスタムレイアウト設定時のグリッド線表示デフォルト値"
            public static bool CustomLayoutGridDispDef {
                // Text-backed flag under CUSTOM_LAYOUT / GRID_DISP_DEF. getBool converts on get
                // and getBoolStr on set, so Write stores the text form.
                get {return AdrIni.getBool(_strPrint_CUSTOM_LAYOUT_GRID_DISP_DEF);}
                set {_strPrint_CUSTOM_LAYOUT_GRID_DISP_DEF = AdrIni.getBoolStr(value);}
            }
            // ******************************************************************************
            // カスタムレイアウト設定時の「フィット=デフォルトサイズ」チェック初期値
            static string _strPrint_CUSTOM_LAYOUT_FIT_DEFAULT;
            // "07;カスタムレイアウト設定時の「フィット＝デフォルトサイズ」チェック初期値"
            public static bool CustomLayoutFitDefault {
                // Same flag pattern, under key FIT_DEFAULT in section CUSTOM_LAYOUT.
                get {return AdrIni.getBool(_strPrint_CUSTOM_LAYOUT_FIT_DEFAULT);}
                set {_strPrint_CUSTOM_LAYOUT_FIT_DEFAULT = AdrIni.getBoolStr(value);}
            }
            // ******************************************************************************
            // カスタムレイアウト設定時の「撮影日表示」チェック初期値
            static string _strPrint_CUSTOM_LAYOUT_TAKING_DATE;
            // "08;カスタムレイアウト設定時の「撮影日表示」チェック初期値"
            public static bool CustomLayoutTakingDate {
                // Same flag pattern, under key TAKING_DATE.
                get { return AdrIni.getBool(_strPrint_CUSTOM_LAYOUT_TAKING_DATE); }
                set { _strPrint_CUSTOM_LAYOUT_TAKING_DATE = AdrIni.getBoolStr(value); }
            }
            // ******************************************************************************
            // コメント表示フォントのスタイル
            static string _strPrint_FONT_STYLE;
            // "21;コメント表示フォントのスタイル"
            public static string FontStyle {
                // The four FONT values, STYLE, WEIGHT, FAMILY and SIZE, are cached separately.
                // Only SIZE is converted, to double; the other three pass text through unchanged.
                get {return _strPrint_FONT_STYLE;}
                set {_strPrint_FONT_STYLE = value;}
            }
            // ******************************************************************************
            // コメント表示フォントのウェイト
            static string _strPrint_FONT_WEIGHT;
            // "22;コメント表示フォントのウェイト"
            public static string FontWeight {
                get {return _strPrint_FONT_WEIGHT;}
                set {_strPrint_FONT_WEIGHT = value;}
            }
            // ******************************************************************************
            // コメント表示フォントのファミリー
            static string _strPrint_FONT_FAMILY;
            // "23;コメント表示フォントのファミリー"
            public static string FontFamily {
                get {return _strPrint_FONT_FAMILY;}
                set {_strPrint_FONT_FAMILY = value;}
            }
            // ******************************************************************************
            // コメント表示フォントのサイズ
            static string _strPrint_FONT_SIZE;
            // "24;コメント表示フォントのサイズ"
            public static double FontSize {
                // double.Parse runs on every get and throws FormatException when the stored text
                // is not a number. The setter formats with "##.#", which keeps at most one decimal
                // digit and drops trailing zeros: 12.0 becomes "12" and 9.76 becomes "9.8".
                // Reading back after a set can therefore return a rounded value. Parse and
                // ToString both follow the current culture's decimal separator.
                get { return double.Parse(_strPrint_FONT_SIZE); }
                set { _strPrint_FONT_SIZE = value.ToString("##.#"); }
            }
            // ******************************************************************************
            // プレビューの移動量
            static string _strPrint_PREVIEW_MOVE_MM = "10";
            // "25;プレビューの移動量"
            public static double PreviewMoveMM {
                // The field starts as "10", so the getter returns 10 until Read replaces it. The
                // setter uses plain ToString without FontSize's one-decimal format, so 2.25 is
                // stored as "2.25".
                get {return double.Parse(_strPrint_PREVIEW_MOVE_MM);}
                set {_strPrint_PREVIEW_MOVE_MM = value.ToString();}
            }

            #endregion

            #region コンストラクタ

            /// <summary>
            /// Same startup sequence as Save, for Neo_PrintManager.ini in the entry executable's
            /// folder. Read runs only when the file exists at first access.
            /// </summary>
            static Print() {
                // Neo_PrintManager.iniのパスを取得
                string strDir = Path.GetDirectoryName(global::System.Reflection.Assembly.GetEntryAssembly().Location);
                _strIniFilePath = Path.Combine(strDir, INI_NAME);

                // Neo_PrintManager.iniの存在を確認
                _IniExists = File.Exists(_strIniFilePath);

                // Neo_PrintManager.iniの読み込み
                if (_IniExists) {
                    Read();
                }
            }

            #endregion

            #region メソッド

            /// <summary>読み込み</summary>
            public static bool Read() {

                // A single try surrounds all eight reads. On an exception, the remaining fields
                // keep their previous text and false is returned.
                try {
                    // Load variables from file
                    _strPrint_CUSTOM_LAYOUT_GRID_DISP_DEF = AdrIni.getString(_strIniFilePath, "CUSTOM_LAYOUT", "GRID_DISP_DEF", "1"); // 既定のグリッド線表示ON
                    _strPrint_CUSTOM_LAYOUT_FIT_DEFAULT = AdrIni.getString(_strIniFilePath, "CUSTOM_LAYOUT", "FIT_DEFAULT", "1"); // フィット=デフォルトサイズ ON
                    _strPrint_CUSTOM_LAYOUT_TAKING_DATE = AdrIni.getString(_strIniFilePath, "CUSTOM_LAYOUT", "TAKING_DATE", "0"); // 撮影日表示 OFF
                    // The four FONT keys get a one-space string as getString's last argument, not
                    // the empty string used in Save.
                    _strPrint_FONT_STYLE = AdrIni.getString(_strIniFilePath, "FONT", "STYLE", " ");
                    _strPrint_FONT_WEIGHT = AdrIni.getString(_strIniFilePath, "FONT", "WEIGHT", " ");
                    _strPrint_FONT_FAMILY = AdrIni.getString(_strIniFilePath, "FONT", "FAMILY", " ");
                    _strPrint_FONT_SIZE = AdrIni.getString(_strIniFilePath, "FONT", "SIZE",  " ");
                    // Read's last argument "10" matches the field's initial text.
                    _strPrint_PREVIEW_MOVE_MM = AdrIni.getString(_strIniFilePath, "PREVIEW", "MOVE_MM", "10");
                    return true;
                } catch (Exception) {
                    return false;
                }
            }
            // ******************************************************************************
            /// <summary>書き込み</summary>
            public static bool Write() {

                // Mirrors Read key for key. The font size is written as the "##.#" text the
                // FontSize setter produced, with no re-formatting here.
                try {
                    // Save variables to file
                    AdrIni.setString(_strIniFilePath, "CUSTOM_LAYOUT", "GRID_DISP_DEF", _strPrint_CUSTOM_LAYOUT_GRID_DISP_DEF);
                    AdrIni.setString(_strIniFilePath, "CUSTOM_LAYOUT", "FIT_DEFAULT", _strPrint_CUSTOM_LAYOUT_FIT_DEFAULT);
                    AdrIni.setString(_strIniFilePath, "CUSTOM_LAYOUT", "TAKING_DATE", _strPrint_CUSTOM_LAYOUT_TAKING_DATE);
                    AdrIni.setString(_strIniFilePath, "FONT", "STYLE", _strPrint_FONT_STYLE);
                    AdrIni.setString(_strIniFilePath, "FONT", "WEIGHT", _strPrint_FONT_WEIGHT);
                    AdrIni.setString(_strIniFilePath, "FONT", "FAMILY", _strPrint_FONT_FAMILY);
                    AdrIni.setString(_strIniFilePath, "FONT", "SIZE", _strPrint_FONT_SIZE);
                    AdrIni.setString(_strIniFilePath, "PREVIEW", "MOVE_MM", _strPrint_PREVIEW_MOVE_MM);
                    return true;
                } catch (Exception) {
                    return false;
                }
            }

            #endregion
        }

        /// <summary>BackUp.ini</summary>
        public static class BackUp {

            // ******************************************************************************
            // iniファイル名
            const string INI_NAME = @"Neo_BackUp.ini";
            // ******************************************************************************

            // iniファイルパス
            static string _strIniFilePath;

            // iniファイル存在フラグ
            static bool _IniExists;

            #region プロパティ

            // iniファイル存在フラグ
            public static bool Exists {get {return _IniExists;}}

            // ******************************************************************************
            // Neo_System.iniのフルパス
            static string _strBackUp_FILEPATH_NEO_FILEPATH;
            // "01;Neo_System.iniのフルパス"
            public static string FilePathNeoFilePath {
                // Raw string with no conversion. Read's last argument is an absolute path under
                // C:\LanvoTor, not a path relative to the executable.
                get {return _strBackUp_FILEPATH_NEO_FILEPATH;}
                set {_strBackUp_FILEPATH_NEO_FILEPATH = value;}
            }
            // ******************************************************************************
            // ログファイルが保存予定のフォルダ
            static string _strBackUp_FILEPATH_LOG_FILEPATH;
            // "02;ログファイルが保存予定のフォルダ"
            public static string FilePathLogFilePath {
                // Read's last argument here is a folder path ending in a backslash. The text
                // passes through untouched, so it comes back exactly as stored.
                get {return _strBackUp_FILEPATH_LOG_FILEPATH;}
                set {_strBackUp_FILEPATH_LOG_FILEPATH = value;}
            }
            // ******************************************************************************
            // shutdown.batファイルのフルパス
            static string _strBackUp_FILEPATH_BAT_FILEPATH;
            // "03;shutdown.batファイルのフルパス"
            public static string FilePathBatFilePath {
                // The two batch paths use keys BAT_FILEPATH and BAT_FILEPATH2 in section FILEPATH.
                // Each has its own wait value in section TIME.
                get {return _strBackUp_FILEPATH_BAT_FILEPATH;}
                set {_strBackUp_FILEPATH_BAT_FILEPATH = value;}
            }
            // ******************************************************************************
            // DB シャットダウン待ち時間
            static string _strDBShutDownWait;
            // "04;DB シャットダウン待ち時間"
            public static string DBShutDownWait {
                // The wait time stays a string. Read passes "90" for DB_SHUTDOWN_WAIT and "60" for
                // DB_SHUTDOWN_WAIT2, and nothing here parses or range-checks either value.
                get {return _strDBShutDownWait;}
                set {_strDBShutDownWait = value;}
            }
            // ******************************************************************************
            // shutdown2.batファイルのフルパス
            static string _strBackUp_FILEPATH_BAT_FILEPATH2;
            // "05;shutdown2.batファイルのフルパス"
            public static string FilePathBatFilePath2 {
                get { return _strBackUp_FILEPATH_BAT_FILEPATH2; }
                set { _strBackUp_FILEPATH_BAT_FILEPATH2 = value; }
            }
            // ******************************************************************************
            // DB シャットダウン待ち時間
            static string _strDBShutDownWait2;
            // "06;DB シャットダウン待ち時間2"
            public static string DBShutDownWait2 {
                // Second wait value, section TIME, key DB_SHUTDOWN_WAIT2. It is paired with
                // FilePathBatFilePath2 in the same way the first wait is paired with the first
                // batch path.
                get { return _strDBShutDownWait2; }
                set { _strDBShutDownWait2 = value; }
            }
            // ******************************************************************************
            // システムログの出力日付
            static string _strBackUp_DATE_SYSTEMEVENTLOG;
            // "11;システムログの出力日付"
            public static string DateSystemEventLog {
                // The two DATE values are plain strings with the empty string as Read's last
                // argument. The text format is whatever setters store; nothing here parses it as a
                // date.
                get {return _strBackUp_DATE_SYSTEMEVENTLOG;}
                set {_strBackUp_DATE_SYSTEMEVENTLOG = value;}
            }
            // ******************************************************************************
            // バックアップの出力日付
            static string _strBackUp_DATE_BACKUP_DATE;
            // "12;バックアップの出力日付"
            public static string DateBackupDate {
                get {return _strBackUp_DATE_BACKUP_DATE;}
                set {_strBackUp_DATE_BACKUP_DATE = value;}
            }

            #endregion

            #region コンストラクタ

            /// <summary>
            /// Same startup as Save, for Neo_BackUp.ini. Existence is captured once, and Read runs
            /// only when the file is present.
            /// </summary>
            static BackUp() {
                // Neo_BackUp.iniのパスを取得
                string strDir = Path.GetDirectoryName(global::System.Reflection.Assembly.GetEntryAssembly().Location);
                _strIniFilePath = Path.Combine(strDir, INI_NAME);

                // Neo_BackUp.iniの存在を確認
                _IniExists = File.Exists(_strIniFilePath);

                // Neo_BackUp.iniの読み込み
                if (_IniExists) {
                    Read();
                }
            }

            #endregion

            #region メソッド

            /// <summary>読み込み</summary>
            public static bool Read() {

                // All eight values load inside one try. An exception leaves some fields loaded
                // from the file and the rest unchanged, and false is returned.
                try {
                    // Load variables from file
                    _strBackUp_FILEPATH_NEO_FILEPATH = AdrIni.getString(_strIniFilePath, "FILEPATH", "NEO_FILEPATH", @"C:\LanvoTor\Neo_System.ini");
                    _strBackUp_FILEPATH_LOG_FILEPATH = AdrIni.getString(_strIniFilePath, "FILEPATH", "LOG_FILEPATH", @"G:\Backup\");
                    _strBackUp_FILEPATH_BAT_FILEPATH = AdrIni.getString(_strIniFilePath, "FILEPATH", "BAT_FILEPATH", @"C:\LanvoTor\shutdown.bat");
                    _strBackUp_FILEPATH_BAT_FILEPATH2 = AdrIni.getString(_strIniFilePath, "FILEPATH", "BAT_FILEPATH2", @"C:\LanvoTor\shutdown2.bat");
                    _strDBShutDownWait = AdrIni.getString(_strIniFilePath, "TIME", "DB_SHUTDOWN_WAIT", "90");
                    _strDBShutDownWait2 = AdrIni.getString(_strIniFilePath, "TIME", "DB_SHUTDOWN_WAIT2", "60");
                    _strBackUp_DATE_SYSTEMEVENTLOG = AdrIni.getString(_strIniFilePath, "DATE", "SYSTEMEVENTLOG", @"");
                    _strBackUp_DATE_BACKUP_DATE = AdrIni.getString(_strIniFilePath, "DATE", "BACKUP_DATE", @"");
                    return true;
                }
                    catch (Exception) {
                    return false;
                }
            }
            // ******************************************************************************
            /// <summary>書き込み</summary>
            public static bool Write() {

                // Writes back all eight cached strings in Read's order. Values not set since the
                // last Read are written with the text they were loaded with.
                try {
                    // Save variables to file
                    AdrIni.setString(_strIniFilePath, "FILEPATH", "NEO_FILEPATH", _strBackUp_FILEPATH_NEO_FILEPATH);
                    AdrIni.setString(_strIniFilePath, "FILEPATH", "LOG_FILEPATH", _strBackUp_FILEPATH_LOG_FILEPATH);
                    AdrIni.setString(_strIniFilePath, "FILEPATH", "BAT_FILEPATH", _strBackUp_FILEPATH_BAT_FILEPATH);
                    AdrIni.setString(_strIniFilePath, "FILEPATH", "BAT_FILEPATH2", _strBackUp_FILEPATH_BAT_FILEPATH2);
                    AdrIni.setString(_strIniFilePath, "TIME", "DB_SHUTDOWN_WAIT", _strDBShutDownWait);
                    AdrIni.setString(_strIniFilePath, "TIME", "DB_SHUTDOWN_WAIT2", _strDBShutDownWait2);
                    AdrIni.setString(_strIniFilePath, "DATE", "SYSTEMEVENTLOG", _strBackUp_DATE_SYSTEMEVENTLOG);
                    AdrIni.setString(_strIniFilePath, "DATE", "BACKUP_DATE", _strBackUp_DATE_BACKUP_DATE);
                    return true;
                }
                catch (Exception) {
                    return false;
                }
            }

            #endregion
        }

        /// <summary>BackUpErr.ini</summary>
        public static class BackUpErr {

            // ******************************************************************************
            // iniファイル名
            const string INI_NAME = @"Neo_BackUpErr.ini";
            // ******************************************************************************

            // iniファイルパス
            static string _strIniFilePath;

            // iniファイル存在フラグ
            static bool _IniExists;

            #region プロパティ

            // iniファイル存在フラグ
            public static bool Exists {get {return _IniExists;}}

            // ******************************************************************************
            // システムログの発生元
            static string[] _strBackUpErr_SYSTEM_SOURCE_SOURCE = new string[50];
            // "11;システムログの発生元"
            public static string GetSystemSource(int nIndex) {
                // The array has 50 slots, indexes 0 to 49; index 0 maps to key SOURCE_01. An index
                // that is negative or 50 or above returns the empty string instead of throwing. A
                // slot in range that was never loaded or set returns null.
                if (nIndex >= 0 && nIndex < _strBackUpErr_SYSTEM_SOURCE_SOURCE.Length) {
                    return _strBackUpErr_SYSTEM_SOURCE_SOURCE[nIndex];
                } else {
                    return "";
                }
            }
            public static void SetSystemSource(int nIndex, string strKey) {
                // Indexes out of range are ignored without notice. This changes only the array:
                // _lstSource, which GetSourceIndex searches, is rebuilt only by Read, so a newly
                // set source is not found by GetSourceIndex until Read runs again.
                if (nIndex >= 0 && nIndex < _strBackUpErr_SYSTEM_SOURCE_SOURCE.Length) {
                    _strBackUpErr_SYSTEM_SOURCE_SOURCE[nIndex] = strKey;
                }
            }

            // ******************************************************************************
            // システムログの発生元の種別
            static string[] _strBackUpErr_SYSTEM_SOURCE_KIND = new string[50];
            // "52;システムログの発生元の種別"
            public static string GetSystemSourceKind(int nIndex) {
                // Same bounds rule as GetSystemSource, on the parallel KIND array; slot i here
                // belongs with slot i of the source array.
                if (nIndex >= 0 && nIndex < _strBackUpErr_SYSTEM_SOURCE_KIND.Length) {
                    return _strBackUpErr_SYSTEM_SOURCE_KIND[nIndex];
                } else {
                    return "";
                }
            }
            public static void SetSystemSourceKind(int nIndex, string strKind) {
                // Indexes out of range are ignored, as in SetSystemSource.
                if (nIndex >= 0 && nIndex < _strBackUpErr_SYSTEM_SOURCE_KIND.Length) {
                    _strBackUpErr_SYSTEM_SOURCE_KIND[nIndex] = strKind;
                }
            }
            #endregion

            #region コンストラクタ

            /// <summary>
            /// Static field initializers, including both 50-slot arrays and the empty _lstSource
            /// list declared further down, run before this body. This ordering lets Read fill the
            /// arrays and replace the list.
            /// </summary>
            static BackUpErr() {
                // Neo_BackUpErr.iniのパスを取得
                string strDir = Path.GetDirectoryName(global::System.Reflection.Assembly.GetEntryAssembly().Location);
                _strIniFilePath = Path.Combine(strDir, INI_NAME);

                // Neo_BackUpErr.iniの存在を確認
                _IniExists = File.Exists(_strIniFilePath);

                // Neo_BackUpErr.iniの読み込み
                if (_IniExists) {
                    Read();
                }
            }

            #endregion

            #region メソッド

            /// <summary>読み込み</summary>
            public static bool Read() {

                // Loads 100 keys from section SYSTEM_SOURCE: SOURCE_01 to SOURCE_50, then KIND_01
                // to KIND_50.
                try {
                    // Load variables from file
                    for (int i = 0; i < _strBackUpErr_SYSTEM_SOURCE_SOURCE.Length; i++) {
                        // (i + 1).ToString("00") produces a two-digit, one-based suffix: i = 0
                        // gives SOURCE_01, i = 9 gives SOURCE_10 and i = 49 gives SOURCE_50.
                        _strBackUpErr_SYSTEM_SOURCE_SOURCE[i] = AdrIni.getString(_strIniFilePath, "SYSTEM_SOURCE", "SOURCE_" + (i + 1).ToString("00"), "");
                    }
                    for (int i = 0; i < _strBackUpErr_SYSTEM_SOURCE_KIND.Length; i++) {
                        _strBackUpErr_SYSTEM_SOURCE_KIND[i] = AdrIni.getString(_strIniFilePath, "SYSTEM_SOURCE", "KIND_" + (i + 1).ToString("00"), "");
                    }
                    // Takes a snapshot of the source array after both loops. It is a separate
                    // list, so later SetSystemSource calls do not change it. If any getString call
                    // throws, this line is skipped and the previous list stays.
                    _lstSource = _strBackUpErr_SYSTEM_SOURCE_SOURCE.ToList<string>();
                    return true;
                } catch (Exception) {
                    return false;
                }
            }
            // ******************************************************************************
            /// <summary>書き込み</summary>
            public static bool Write() {

                // Writes all 50 SOURCE keys and all 50 KIND keys, including slots never assigned,
                // with the same two-digit numbering as Read.
                try {
                    // Save variables to file
                    for (int i = 0; i < _strBackUpErr_SYSTEM_SOURCE_SOURCE.Length; i++) {
                        AdrIni.setString(_strIniFilePath, "SYSTEM_SOURCE", "SOURCE_" + (i + 1).ToString("00"), _strBackUpErr_SYSTEM_SOURCE_SOURCE[i]);
                    }
                    for (int i = 0; i < _strBackUpErr_SYSTEM_SOURCE_KIND.Length; i++) {
                        AdrIni.setString(_strIniFilePath, "SYSTEM_SOURCE", "KIND_" + (i + 1).ToString("00"), _strBackUpErr_SYSTEM_SOURCE_KIND[i]);
                    }
                    return true;
                } catch (Exception) {
                    return false;
                }
            }

            #endregion

            // ******************************************************************************
            static List<string> _lstSource = new List<string>();
            /// <summary>
            /// Returns the zero-based position of the first entry equal to strSource in the list
            /// captured by the last Read, and that position can be used as the index for
            /// GetSystemSource and GetSystemSourceKind. The result is -1 when no entry matches, and
            /// whenever Read has not run, because the list then stays empty. List.IndexOf compares
            /// strings ordinally and is case-sensitive.
            /// </summary>
            public static int GetSourceIndex(string strSource) {
                return _lstSource.IndexOf(strSource);
            }
        }

        /// <summary>Restore.ini</summary>
        public static partial class Restore {

            #region フィールド

            // ******************************************************************************
            // iniファイル名
            const string INI_NAME = @"Neo_Restore.ini";
            // ******************************************************************************

            // iniファイルパス
            static string _strIniFilePath;

            // iniファイル存在フラグ
            static bool _IniExists;

            #endregion

            #region プロパティ

            // iniファイル存在フラグ
            public static bool Exists {get {return _IniExists;}}

            // ******************************************************************************
            // Neo_System.iniの復元先ファイルパス
            static string _strRestore_FILEPATH_NEO_FILEPATH;
            // "01;Neo_System.iniの復元先ファイルパス"
            public static string FilePathNeoFilePath {
                // Raw string pass-through, like the backup paths. The path text is not checked or
                // converted.
                get {return _strRestore_FILEPATH_NEO_FILEPATH;}
                set {_strRestore_FILEPATH_NEO_FILEPATH = value;}
            }
            // ******************************************************************************
            // データの復元先ファイルパス
            static string _strRestore_FILEPATH_DATA_FILEPATH;
            // "02;データの復元先ファイルパス"
            public static string FilePathDataFilePath {
                // Plain pass-through for the data path, with no conversion.
                get {return _strRestore_FILEPATH_DATA_FILEPATH;}
                set {_strRestore_FILEPATH_DATA_FILEPATH = value;}
            }
            // ******************************************************************************
            // 復元ログの保存予定フォルダ
            static string _strRestore_FILEPATH_LOG_FILEPATH;
            // "03;復元ログの保存予定フォルダ"
            public static string FilePathLogFilePath {
                // Plain pass-through for the log folder text.
                get { return _strRestore_FILEPATH_LOG_FILEPATH; }
                set { _strRestore_FILEPATH_LOG_FILEPATH = value; }
            }
            #endregion

            #region コンストラクタ

            /// <summary>
            /// Same startup sequence as the other classes, for Neo_Restore.ini. Exists is fixed at
            /// first access, and Read runs only when the file is present.
            /// </summary>
            static Restore() {
                // Neo_Restore.iniのパスを取得
                string strDir = Path.GetDirectoryName(global::System.Reflection.Assembly.GetEntryAssembly().Location);
                _strIniFilePath = Path.Combine(strDir, INI_NAME);

                // Neo_Restore.iniの存在を確認
                _IniExists = File.Exists(_strIniFilePath);

                // Neo_Restore.iniの読み込み
                if (_IniExists) {
                    Read();
                }
            }

            #endregion
        }
    }
}
