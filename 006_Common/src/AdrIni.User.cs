/*
 * Keeps settings for three groups as strings in static fields and moves them between those fields
 * and INI files through AdrIni.getString and AdrIni.setString. The User and PanelIcon classes each
 * fix their file path in a static constructor, using the folder of the entry assembly, and call
 * their own Read only when that file already exists. The System part shown here only writes.
 * Boolean settings are stored as text and converted by getBool and getBoolStr inside the
 * properties, so Write saves the same text that Read loaded or that a setter produced. PanelIcon
 * can also export its panel layout to a separate file, and it can check a candidate file before
 * importing it, with a flag carried from the check to the import.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Text.RegularExpressions;


namespace LanvoTor
{
    // **************************************************************************
    /// <summary>
    /// iniファイル読み込み書き込みクラス
    /// </summary>
    // **************************************************************************
    public static partial class AdrIni
    {
        #region システム設定ファイル

        // **************************************************************************
        /// <summary>
        /// システム設定用iniファイル読み込み書き込みクラス
        /// </summary>
        // **************************************************************************
        public static partial class System
        {

            // **************************************************************************
            /// <summary>
            /// iniファイル書き込みを行う。
            /// </summary>
            /// <returns>成否</returns> 
            // **************************************************************************
            public static bool Write()
            {
                // All keys are written inside one try block. The first exception ends the method
                // with false, and keys already handed to setString before that call are not undone
                // here. Callers receive only the bool, never the exception, so they cannot tell
                // which key failed.
                try
                {
                    // The DATABASE values, including the password field, go to setString exactly
                    // as they are held in the fields; this method applies no conversion or
                    // encoding to any of them.
                    AdrIni.setString(_strIniFilePath, "DATABASE", "DB", _strSystem_DATABASE_DB);
                    AdrIni.setString(_strIniFilePath, "DATABASE", "USER", _strSystem_DATABASE_USER);
                    AdrIni.setString(_strIniFilePath, "DATABASE", "PASSWORD", _strSystem_DATABASE_PASSWORD);

                    // Each device gets one key under XRAY, and the same device names repeat below
                    // under XRAYEXE and XRAYORDER. XRAYORDER has only five of them, with no CAMERA
                    // or MOVIE key, so a new device must be added to each section separately.
                    AdrIni.setString(_strIniFilePath, "XRAY", "PANORAMA", _strSystem_XRAY_PANORAMA);
                    AdrIni.setString(_strIniFilePath, "XRAY", "DENTAL", _strSystem_XRAY_DENTAL);
                    AdrIni.setString(_strIniFilePath, "XRAY", "CEPHAL", _strSystem_XRAY_CEPHAL);
                    AdrIni.setString(_strIniFilePath, "XRAY", "CT", _strSystem_XRAY_CT);
                    AdrIni.setString(_strIniFilePath, "XRAY", "IPSCANER", _strSystem_XRAY_IPSCANER);
                    AdrIni.setString(_strIniFilePath, "XRAY", "CAMERA", _strSystem_XRAY_CAMERA);
                    AdrIni.setString(_strIniFilePath, "XRAY", "MOVIE", _strSystem_XRAY_MOVIE);

                    // The XRAYMENU keys are written between the XRAY and XRAYEXE groups. The order
                    // of these calls has no effect on which values are stored, because every call
                    // names its own section and key.
                    AdrIni.setString(_strIniFilePath, "XRAYMENU", "DELETEMODE", _strSystem_XRAYMENU_DELETEMODE);
                    AdrIni.setString(_strIniFilePath, "XRAYMENU", "ORDERINFO", _strSystem_XRAYMENU_ORDERINFO);
                    AdrIni.setString(_strIniFilePath, "XRAYMENU", "ORDERINFOLIST", _strSystem_XRAYMENU_ORDERINFOLIST);

                    AdrIni.setString(_strIniFilePath, "XRAYEXE", "PANORAMA", _strSystem_XRAYEXE_PANORAMA);
                    AdrIni.setString(_strIniFilePath, "XRAYEXE", "DENTAL", _strSystem_XRAYEXE_DENTAL);
                    AdrIni.setString(_strIniFilePath, "XRAYEXE", "CEPHAL", _strSystem_XRAYEXE_CEPHAL);
                    AdrIni.setString(_strIniFilePath, "XRAYEXE", "CT", _strSystem_XRAYEXE_CT);
                    AdrIni.setString(_strIniFilePath, "XRAYEXE", "IPSCANER", _strSystem_XRAYEXE_IPSCANER);
                    AdrIni.setString(_strIniFilePath, "XRAYEXE", "CAMERA", _strSystem_XRAYEXE_CAMERA);
                    AdrIni.setString(_strIniFilePath, "XRAYEXE", "MOVIE", _strSystem_XRAYEXE_MOVIE);

                    AdrIni.setString(_strIniFilePath, "XRAYORDER", "PANORAMA", _strSystem_XRAYORDER_PANORAMA);
                    AdrIni.setString(_strIniFilePath, "XRAYORDER", "DENTAL", _strSystem_XRAYORDER_DENTAL);
                    AdrIni.setString(_strIniFilePath, "XRAYORDER", "CEPHAL", _strSystem_XRAYORDER_CEPHAL);
                    AdrIni.setString(_strIniFilePath, "XRAYORDER", "CT", _strSystem_XRAYORDER_CT);
                    AdrIni.setString(_strIniFilePath, "XRAYORDER", "IPSCANER", _strSystem_XRAYORDER_IPSCANER);

                    // The PATIENTINFO keys in this system file are different from the PATIENTINFO
                    // keys the User class writes. They go to _strIniFilePath of this class, not to
                    // Neo_User.ini, so a section with the same name in the two files does not
                    // collide.
                    AdrIni.setString(_strIniFilePath, "PATIENTINFO", "DELETE", _strSystem_PATIENTINFO_DELETE);
                    AdrIni.setString(_strIniFilePath, "PATIENTINFO", "NOOVERLAPID", _strSystem_PATIENTINFO_NOOVERLAPID);
                    AdrIni.setString(_strIniFilePath, "PATIENTINFO", "NOCHANGEID", _strSystem_PATIENTINFO_NOCHANGEID);
                    AdrIni.setString(_strIniFilePath, "PATIENTINFO", "PICDELETE", _strSystem_PATIENTINFO_PICDELETE);

                    AdrIni.setString(_strIniFilePath, "MENU", "IMAGEDATAMOVE", _strSystem_MENU_IMAGEDATAMOVE);
                    AdrIni.setString(_strIniFilePath, "MENU", "UTILITY", _strSystem_MENU_UTILITY);
                    AdrIni.setString(_strIniFilePath, "MENU", "USER", _strSystem_MENU_USER);

                    AdrIni.setString(_strIniFilePath, "BACKUP", "AUTO", _strSystem_BACKUP_AUTO);

                    AdrIni.setString(_strIniFilePath, "AICEPH", "OUTPUT", _strSystem_AICEPH_OUTPUT);
                    AdrIni.setString(_strIniFilePath, "AICEPH", "STARTUP", _strSystem_AICEPH_STARTUP);
                    AdrIni.setString(_strIniFilePath, "AICEPH", "DATADRIVE", _strSystem_AICEPH_DATADRIVE);
                    AdrIni.setString(_strIniFilePath, "AICEPH", "EXE", _strSystem_AICEPH_EXE);

                    AdrIni.setString(_strIniFilePath, "HYGIENE", "EXE", _strSystem_HYGIENE_EXE);

                    AdrIni.setString(_strIniFilePath, "DENTALI", "EXE", _strSystem_DENTALI_EXE);
                    AdrIni.setString(_strIniFilePath, "DENTALI", "PICPATH", _strSystem_DENTALI_PICPATH);

                    AdrIni.setString(_strIniFilePath, "YUBIN", "CSVYUBIN", _strSystem_YUBIN_CSVYUBIN);
                    AdrIni.setString(_strIniFilePath, "YUBIN", "ZIPCODE3", _strSystem_YUBIN_ZIPCODE3);

                    AdrIni.setString(_strIniFilePath, "MOVE", "DRIVE", _strSystem_MOVE_DRIVE);

                    AdrIni.setString(_strIniFilePath, "USECTVIEWER", "TYPE", _strSystem_USECTVIEWER_TYPE);

                    AdrIni.setString(_strIniFilePath, "ORDERMODE", "EASY", _strSystem_ORDERMODE_EASY);

                    AdrIni.setString(_strIniFilePath, "ORDERPLURALIPSCAN", "PLURALIPSCAN", _strSystem_ORDERPLURALIPSCAN_PLURALIPSCAN);

                    // LOG/GENERATION and MULTIDISPLAY/DIFFERENTSIZE take their values from fields
                    // whose names do not follow the _strSystem_SECTION_KEY pattern used above.
                    // Searching by section name will not find their backing fields.
                    AdrIni.setString(_strIniFilePath, "LOG", "GENERATION", _strLogGenaration);

                    AdrIni.setString(_strIniFilePath, "MULTIDISPLAY", "DIFFERENTSIZE", _strDisplaySizeErrorMessageFlag);

                    // True means only that none of the setString calls threw. This method does not
                    // read any value back to confirm that it was stored.
                    return true;
                }
                catch (Exception )
                {
                    // The exception is discarded, and false is the only sign of failure. A caller
                    // that ignores the result keeps running with the values in memory even though
                    // the file may hold only part of them.
                    return false;
                }
            }

        }
        #endregion

        #region ユーザー設定ファイル

        // **************************************************************************
        /// <summary>
        /// ユーザー設定用iniファイル
        /// </summary>
        // **************************************************************************
        public static class User
        {
            #region 定数定義

            // INIファイル名
            private const string INI_NAME = "Neo_User.ini";

            #endregion

            #region フィールド変数定義

            // INIファイルのパス
            private static string _strIniFilePath;

            // INIファイル存在
            private static bool _IniExists;

            // 変数値
            private static string _strUser_PATIENTINFO_REGISTRATION;
            /// <summary>
            /// These fields, together with the one above, hold each user setting as text in its INI
            /// form. When Neo_User.ini is missing at startup, Read is never called and every field
            /// stays null until a setter or an explicit Read call assigns it.
            /// </summary>
            private static string _strUser_PATIENTINFO_AUTOID;
            private static string _strUser_PATIENTINFO_EDIT;
            private static string _strUser_PATIENTINFO_WINDOWMEMORY;
            private static string _strUser_PATIENTINFO_PATIENTDISPLAY;
            private static string _strUser_PATIENTINFO_PATIENTDISPLAYNAME;
            private static string _strUser_PATIENTINFO_PATIENTDISPLAYAGE;
            private static string _strUser_STARTUP_ON;
            private static string _strUser_SELECTIMAGE_TIME;
            private static string _strUser_SEARCH_KEYBOARD;
            private static string _strUser_SEARCH_KEYBOARDTYPE;
            private static string _strUser_SEARCH_SIMPLE;
            private static string _strUser_MOVIE_MOVIESIZE;
            private static string _strUser_HTML_FNAME1;
            private static string _strUser_HTML_FNAME2;
            private static string _strUser_GAIBU_GAIBUEXE;
            private static string _strUser_PURIBUTTON_LEFT;
            private static string _strUser_PURIBUTTON_CENTER;
            private static string _strUser_PURIBUTTON_RIGHT;
            private static string _strUser_TITLEBAR_ID;
            private static string _strUser_TITLEBAR_NAME;
            private static string _strUser_TITLEBAR_DATE;
            private static string _strUser_TITLEBAR_AGE;
            private static string _strUser_TITLEBAR_ZOOM;
            private static string _strUser_UTILITY_OUTPUTFILEFORMAT;

            #endregion

            #region プロパティ定義

            // **************************************************************************
            /// <summary>
            /// iniファイル存在チェック
            /// </summary>
            /// <returns>iniファイル存在</returns> 
            // **************************************************************************
            public static bool Exists { get { return _IniExists; } }

            // **************************************************************************
            /// <summary>
            /// 患者情報_登録
            /// </summary>
            /// <returns>患者情報_登録</returns> 
            // **************************************************************************
            public static bool PatientInfoRegistration
            {
                // The getter converts the stored text on every call and does not cache a bool. The
                // setter stores the text from getBoolStr, so Write later saves that text and not
                // the bool itself.
                get { return AdrIni.getBool(_strUser_PATIENTINFO_REGISTRATION); }
                set { _strUser_PATIENTINFO_REGISTRATION = AdrIni.getBoolStr(value); }
            }

            // **************************************************************************
            /// <summary>
            /// 患者情報_ID自動取得
            /// </summary>
            /// <returns>患者情報_ID自動取得</returns> 
            // **************************************************************************
            public static bool PatientInfoAutoID
            {
                // Read supplies "0" as the default for AUTOID, while REGISTRATION and EDIT get
                // "1". The bool seen here before any setter call depends on that text and on
                // getBool.
                get { return AdrIni.getBool(_strUser_PATIENTINFO_AUTOID); }
                set { _strUser_PATIENTINFO_AUTOID = AdrIni.getBoolStr(value); }
            }

            // **************************************************************************
            /// <summary>
            /// 患者情報_編集
            /// </summary>
            /// <returns>患者情報_編集</returns> 
            // **************************************************************************
            public static bool PatientInfoEdit
            {
                get { return AdrIni.getBool(_strUser_PATIENTINFO_EDIT); }
                set { _strUser_PATIENTINFO_EDIT = AdrIni.getBoolStr(value); }
            }

            // **************************************************************************
            /// <summary>
            /// 患者情報_ウインドの大きさ位置の記憶
            /// </summary>
            /// <returns>患者情報_ウインドの大きさ位置の記憶</returns> 
            // **************************************************************************
            public static bool PatientInfoWindowMemory
            {
                // The same bool-to-text pattern applies here. The window size and position
                // themselves are not stored in this class, only this on/off value under
                // PATIENTINFO/WINDOWMEMORY.
                get { return AdrIni.getBool(_strUser_PATIENTINFO_WINDOWMEMORY); }
                set { _strUser_PATIENTINFO_WINDOWMEMORY = AdrIni.getBoolStr(value); }
            }

            // **************************************************************************
            /// <summary>
            /// 画像表示用患者情報_表示
            /// </summary>
            /// <returns>画像表示用患者情報_表示</returns> 
            // **************************************************************************
            public static string PatientInfoPatientDisplay
            {
                // Unlike the neighbouring display settings, this one is a plain string and is
                // neither parsed nor checked. Read gives "4" as its default, and callers must
                // interpret the text themselves.
                get { return _strUser_PATIENTINFO_PATIENTDISPLAY; }
                set { _strUser_PATIENTINFO_PATIENTDISPLAY = value; }
            }

            // **************************************************************************
            /// <summary>
            /// 画像表示用患者情報_表示氏名
            /// </summary>
            /// <returns>画像表示用患者情報_表示氏名</returns> 
            // **************************************************************************
            public static bool PatientInfoPatientDisplayName
            {
                // These two bool properties and PatientInfoPatientDisplay above are three separate
                // keys under PATIENTINFO. Changing one does not update the others.
                get { return AdrIni.getBool(_strUser_PATIENTINFO_PATIENTDISPLAYNAME); }
                set { _strUser_PATIENTINFO_PATIENTDISPLAYNAME = AdrIni.getBoolStr(value); }
            }

            // **************************************************************************
            /// <summary>
            /// 画像表示用患者情報_表示年齢
            /// </summary>
            /// <returns>画像表示用患者情報_表示年齢</returns> 
            // **************************************************************************
            public static bool PatientInfoPatientDisplayAge
            {
                get { return AdrIni.getBool(_strUser_PATIENTINFO_PATIENTDISPLAYAGE); }
                set { _strUser_PATIENTINFO_PATIENTDISPLAYAGE = AdrIni.getBoolStr(value); }
            }

            // **************************************************************************
            /// <summary>
            /// スタートアップ_ON
            /// </summary>
            /// <returns>スタートアップ_ON</returns> 
            // **************************************************************************
            public static bool StartupOn
            {
                // StartupOn reads and writes STARTUP/ON. Read supplies "1" as the default, so its
                // value does not come from any other setting.
                get { return AdrIni.getBool(_strUser_STARTUP_ON); }
                set { _strUser_STARTUP_ON = AdrIni.getBoolStr(value); }
            }

            // **************************************************************************
            /// <summary>
            /// 画像選択窓表示時間
            /// </summary>
            /// <returns>画像選択窓表示時間</returns> 
            // **************************************************************************
            public static string SelectImageTime
            {
                // The display time is kept as text and never converted to a number here. Read
                // supplies "0" as the default, and any text a setter stores is written back
                // unchanged.
                get { return _strUser_SELECTIMAGE_TIME; }
                set { _strUser_SELECTIMAGE_TIME = value; }
            }

            // **************************************************************************
            /// <summary>
            /// 詳細検索時キーボード表示
            /// </summary>
            /// <returns>詳細検索時キーボード表示</returns> 
            // **************************************************************************
            public static bool SearchKeybord
            {
                // SearchKeybord is exposed as a bool, but SearchSimple and SearchKeybordType below
                // stay strings. The three map to the SEARCH keys KEYBOARD, SIMPLE and KEYBOARDTYPE
                // respectively.
                get { return AdrIni.getBool(_strUser_SEARCH_KEYBOARD); }
                set { _strUser_SEARCH_KEYBOARD = AdrIni.getBoolStr(value); }
            }

            // **************************************************************************
            /// <summary>
            /// 簡易検索時キーボード表示
            /// </summary>
            /// <returns>簡易検索時キーボード表示</returns> 
            // **************************************************************************
            public static string SearchSimple
            {
                // SearchSimple is returned as raw text, with "0" as Read's default. Any conversion
                // to a flag happens in the caller, not in this class.
                get { return _strUser_SEARCH_SIMPLE; }
                set { _strUser_SEARCH_SIMPLE = value; }
            }

            // **************************************************************************
            /// <summary>
            /// 検索時キーボード種別
            /// </summary>
            /// <returns>検索時キーボード種別</returns> 
            // **************************************************************************
            public static string SearchKeybordType
            {
                // The property name is spelled SearchKeybordType, but the INI key it maps to
                // through Read and Write is KEYBOARDTYPE.
                get { return _strUser_SEARCH_KEYBOARDTYPE; }
                set { _strUser_SEARCH_KEYBOARDTYPE = value; }
            }

            // **************************************************************************
            /// <summary>
            /// 動画サイズ
            /// </summary>
            /// <returns>動画サイズ</returns> 
            // **************************************************************************
            public static string MovieSize
            {
                // The movie size is passed through as text, with "0" as the default in Read. Write
                // stores whatever string is held, including one a setter assigned without
                // validation.
                get { return _strUser_MOVIE_MOVIESIZE; }
                set { _strUser_MOVIE_MOVIESIZE = value; }
            }

            // **************************************************************************
            /// <summary>
            /// 作業指示書ファイル絶対パス
            /// </summary>
            /// <returns>作業指示書ファイル絶対パス</returns> 
            // **************************************************************************
            public static string HTMLFName1
            {
                // Read gives an empty string as the default for FNAME1 and FNAME2, so an unset
                // path shows up here as "" rather than null, provided the file existed at startup.
                get { return _strUser_HTML_FNAME1; }
                set { _strUser_HTML_FNAME1 = value; }
            }

            // **************************************************************************
            /// <summary>
            /// 作業指示書ファイル絶対パス2
            /// </summary>
            /// <returns>作業指示書ファイル絶対パス2</returns> 
            // **************************************************************************
            public static string HTMLFName2
            {
                get { return _strUser_HTML_FNAME2; }
                set { _strUser_HTML_FNAME2 = value; }
            }

            // **************************************************************************
            /// <summary>
            /// 外部アプリケーションfilepath
            /// </summary>
            /// <returns>外部アプリケーションfilepath</returns> 
            // **************************************************************************
            public static string GAIBUEXE
            {
                // The backing key is GAIBU_EXE in the ETC section, not a GAIBU section. Read and
                // Write both use ETC, so the two stay consistent.
                get { return _strUser_GAIBU_GAIBUEXE; }
                set { _strUser_GAIBU_GAIBUEXE = value; }
            }

            // **************************************************************************
            /// <summary>
            /// プリントボタンの左側のボタン表示内容
            /// </summary>
            /// <returns>プリントボタンの左側のボタン表示内容</returns> 
            // **************************************************************************
            public static string PuriButtonLeft
            {
                // The three PURIBUTTON values have the text defaults "15", "25" and "50" in Read.
                // They are returned as strings and never parsed here.
                get { return _strUser_PURIBUTTON_LEFT; }
                set { _strUser_PURIBUTTON_LEFT = value; }
            }

            // **************************************************************************
            /// <summary>
            /// プリントボタンの中央のボタン表示内容
            /// </summary>
            /// <returns>プリントボタンの中央のボタン表示内容</returns> 
            // **************************************************************************
            public static string PuriButtonCenter
            {
                get { return _strUser_PURIBUTTON_CENTER; }
                set { _strUser_PURIBUTTON_CENTER = value; }
            }

            // **************************************************************************
            /// <summary>
            /// プリントボタンの右側のボタン表示内容
            /// </summary>
            /// <returns>プリントボタンの右側のボタン表示内容</returns> 
            // **************************************************************************
            public static string PuriButtonRight
            {
                get { return _strUser_PURIBUTTON_RIGHT; }
                set { _strUser_PURIBUTTON_RIGHT = value; }
            }

            // **************************************************************************
            /// <summary>
            /// タイトルバーID      
            /// </summary>
            /// <returns>タイトルバーID      </returns> 
            // **************************************************************************
            public static string TitleBarID
            {
                // The title bar values are strings. Read gives ID, NAME, DATE, AGE and ZOOM the
                // defaults "1", "2", "3", "0" and "0", and this class keeps no further rule
                // linking them.
                get { return _strUser_TITLEBAR_ID; }
                set { _strUser_TITLEBAR_ID = value; }
            }

            // **************************************************************************
            /// <summary>
            /// ユーザー設定_タイトルバー氏名
            /// </summary>
            /// <returns>ユーザー設定_タイトルバー氏名</returns> 
            // **************************************************************************
            public static string TitleBarName
            {
                get { return _strUser_TITLEBAR_NAME; }
                set { _strUser_TITLEBAR_NAME = value; }
            }

            // **************************************************************************
            /// <summary>
            /// ユーザー設定_タイトルバー日付      
            /// </summary>
            /// <returns>ユーザー設定_タイトルバー日付      </returns> 
            // **************************************************************************
            public static string TitleBarDate
            {
                get { return _strUser_TITLEBAR_DATE; }
                set { _strUser_TITLEBAR_DATE = value; }
            }

            // **************************************************************************
            /// <summary>
            /// ユーザー設定_タイトルバー年令      
            /// </summary>
            /// <returns>ユーザー設定_タイトルバー年令      </returns> 
            // **************************************************************************
            public static string TitleBarAge
            {
                get { return _strUser_TITLEBAR_AGE; }
                set { _strUser_TITLEBAR_AGE = value; }
            }

            // **************************************************************************
            /// <summary>
            /// ユーザー設定_タイトルバー撮影情報
            /// </summary>
            /// <returns>ユーザー設定_タイトルバー撮影情報</returns> 
            // **************************************************************************
            public static string TitleBarZoom
            {
                get { return _strUser_TITLEBAR_ZOOM; }
                set { _strUser_TITLEBAR_ZOOM = value; }
            }

            // **************************************************************************
            /// <summary>
            /// ユーザー設定_その他_出力ファイル形式
            /// </summary>
            /// <returns>ユーザー設定_その他_出力ファイル形式</returns> 
            // **************************************************************************
            public static bool UtilityOutPutFileFormat
            {
                // The OUTPUTFILEFORMAT key is handled as a bool through getBool and getBoolStr,
                // with "0" as its default in Read, even though the key name suggests a format
                // choice.
                get { return AdrIni.getBool(_strUser_UTILITY_OUTPUTFILEFORMAT); }
                set { _strUser_UTILITY_OUTPUTFILEFORMAT = AdrIni.getBoolStr(value); }
            }

            #endregion

            #region 初期化

            // **************************************************************************
            /// <summary>
            /// 起動時処理
            /// </summary>
            // **************************************************************************
            static User()
            {
                // The path comes from the folder of the entry assembly, not from the current
                // working directory. For an executable at D:\Tools\Run.exe, the file path becomes
                // D:\Tools\Neo_User.ini.
                string strModulePath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                _strIniFilePath = Path.Combine(strModulePath, User.INI_NAME);

                // ユーザー設定iniファイルが存在するかチェック                
                _IniExists = File.Exists(_strIniFilePath);

                // ユーザー設定iniファイルの読込と文字の取得を行う
                if (_IniExists)
                {
                    // This runs once, when the type is first used. Exists keeps the answer from
                    // that moment and is not refreshed if the file is created or deleted later.
                    // The bool result of Read is ignored here.
                    User.Read();
                }

            }

            #endregion

            #region 後から呼ばれるメソッドの定義

            // **************************************************************************
            /// <summary>
            /// iniファイル読み込みを行う。
            /// </summary>
            /// <returns>成否</returns> 
            // **************************************************************************
            public static bool Read()
            {
                // Fields are assigned one by one inside a single try block. If a call throws
                // partway through, the fields already assigned keep their new values and the rest
                // keep their old ones, and the method returns false.
                try
                {
                    // 患者情報用を更新する
                    _strUser_PATIENTINFO_REGISTRATION = AdrIni.getString(_strIniFilePath, "PATIENTINFO", "REGISTRATION", "1"); ;
                    // The last argument of each getString call is the default supplied for that
                    // key. REGISTRATION "1", AUTOID "0", EDIT "1" and WINDOWMEMORY "0" are the
                    // texts that the bool properties then convert.
                    _strUser_PATIENTINFO_AUTOID = AdrIni.getString(_strIniFilePath, "PATIENTINFO", "AUTOID", "0"); ;
                    _strUser_PATIENTINFO_EDIT = AdrIni.getString(_strIniFilePath, "PATIENTINFO", "EDIT", "1"); ;
                    _strUser_PATIENTINFO_WINDOWMEMORY = AdrIni.getString(_strIniFilePath, "PATIENTINFO", "WINDOWMEMORY", "0"); ;
                    // PATIENTDISPLAY is the only key in this group with a default that is not "0"
                    // or "1". It matches the string-typed PatientInfoPatientDisplay property.
                    _strUser_PATIENTINFO_PATIENTDISPLAY = AdrIni.getString(_strIniFilePath, "PATIENTINFO", "PATIENTDISPLAY", "4"); ;
                    _strUser_PATIENTINFO_PATIENTDISPLAYNAME = AdrIni.getString(_strIniFilePath, "PATIENTINFO", "PATIENTDISPLAYNAME", "1"); ;
                    _strUser_PATIENTINFO_PATIENTDISPLAYAGE = AdrIni.getString(_strIniFilePath, "PATIENTINFO", "PATIENTDISPLAYAGE", "1"); ;

                    // スタートアップ用を更新する
                    _strUser_STARTUP_ON = AdrIni.getString(_strIniFilePath, "STARTUP", "ON", "1"); ;

                    // 画像一覧画面用を更新する
                    _strUser_SELECTIMAGE_TIME = AdrIni.getString(_strIniFilePath, "SELECTIMAGE", "TIME", "0"); ;

                    // 詳細検索/簡易検索用を更新する
                    _strUser_SEARCH_KEYBOARD = AdrIni.getString(_strIniFilePath, "SEARCH", "KEYBOARD", "1"); ;
                    // Both KEYBOARDTYPE and SIMPLE default to "0", while KEYBOARD above defaults
                    // to "1".
                    _strUser_SEARCH_KEYBOARDTYPE = AdrIni.getString(_strIniFilePath, "SEARCH", "KEYBOARDTYPE", "0"); ;
                    _strUser_SEARCH_SIMPLE = AdrIni.getString(_strIniFilePath, "SEARCH", "SIMPLE", "0"); ;

                    // 動画表示用を更新する
                    _strUser_MOVIE_MOVIESIZE = AdrIni.getString(_strIniFilePath, "MOVIE", "MOVIESIZE", "0"); ;

                    // 作業指示書用を更新する
                    _strUser_HTML_FNAME1 = AdrIni.getString(_strIniFilePath, "HTML", "FNAME1", ""); ;
                    // An empty-string default means both HTML file names read as "" when they are
                    // absent, never as null.
                    _strUser_HTML_FNAME2 = AdrIni.getString(_strIniFilePath, "HTML", "FNAME2", ""); ;

                    // 外部アプリケーション用を更新する
                    _strUser_GAIBU_GAIBUEXE = AdrIni.getString(_strIniFilePath, "ETC", "GAIBU_EXE", ""); ;

                    // プリントボタン用を更新する
                    _strUser_PURIBUTTON_LEFT = AdrIni.getString(_strIniFilePath, "PURIBUTTON", "LEFT", "15"); ;
                    // These defaults are the only numbers above one among the user settings, apart
                    // from PATIENTDISPLAY and the TITLEBAR values. They are stored as text exactly
                    // as written.
                    _strUser_PURIBUTTON_CENTER = AdrIni.getString(_strIniFilePath, "PURIBUTTON", "CENTER", "25"); ;
                    _strUser_PURIBUTTON_RIGHT = AdrIni.getString(_strIniFilePath, "PURIBUTTON", "RIGHT", "50"); ;

                    // タイトルバー用を更新する
                    _strUser_TITLEBAR_ID = AdrIni.getString(_strIniFilePath, "TITLEBAR", "ID", "1");
                    // The TITLEBAR defaults continue from ID "1" with NAME "2" and DATE "3", while
                    // AGE and ZOOM default to "0".
                    _strUser_TITLEBAR_NAME = AdrIni.getString(_strIniFilePath, "TITLEBAR", "NAME", "2"); ;
                    _strUser_TITLEBAR_DATE = AdrIni.getString(_strIniFilePath, "TITLEBAR", "DATE", "3"); ;
                    _strUser_TITLEBAR_AGE = AdrIni.getString(_strIniFilePath, "TITLEBAR", "AGE", "0"); ;
                    _strUser_TITLEBAR_ZOOM = AdrIni.getString(_strIniFilePath, "TITLEBAR", "ZOOM", "0"); ;

                    // その他用を更新する
                    _strUser_UTILITY_OUTPUTFILEFORMAT = AdrIni.getString(_strIniFilePath, "UTILITY", "OUTPUTFILEFORMAT", "0"); ;

                    // True means every getString call returned without throwing. It says nothing
                    // about whether a key was actually present in the file.
                    return true;
                }
                catch (Exception )
                {
                    // Any exception is discarded, and the fields keep whatever mix of old and new
                    // values they had when it was thrown.
                    return false;
                }
            }

            // **************************************************************************
            /// <summary>
            /// iniファイル書き込みを行う。
            /// </summary>
            /// <returns>成否</returns> 
            // **************************************************************************
            public static bool Write()
            {
                // Each field is written whether or not it was ever loaded or set. The sections and
                // keys match Read's exactly, so a Write followed by a Read returns the same text.
                try
                {
                    // 患者情報用を更新する
                    AdrIni.setString(User._strIniFilePath, "PATIENTINFO", "REGISTRATION", _strUser_PATIENTINFO_REGISTRATION);
                    // User._strIniFilePath is qualified explicitly here, but it is the same static
                    // field Read uses without the class prefix.
                    AdrIni.setString(User._strIniFilePath, "PATIENTINFO", "AUTOID", _strUser_PATIENTINFO_AUTOID);
                    AdrIni.setString(User._strIniFilePath, "PATIENTINFO", "EDIT", _strUser_PATIENTINFO_EDIT);
                    AdrIni.setString(User._strIniFilePath, "PATIENTINFO", "WINDOWMEMORY", _strUser_PATIENTINFO_WINDOWMEMORY);
                    AdrIni.setString(User._strIniFilePath, "PATIENTINFO", "PATIENTDISPLAY", _strUser_PATIENTINFO_PATIENTDISPLAY);
                    AdrIni.setString(User._strIniFilePath, "PATIENTINFO", "PATIENTDISPLAYNAME", _strUser_PATIENTINFO_PATIENTDISPLAYNAME);
                    AdrIni.setString(User._strIniFilePath, "PATIENTINFO", "PATIENTDISPLAYAGE", _strUser_PATIENTINFO_PATIENTDISPLAYAGE);

                    // スタートアップ用を更新する
                    AdrIni.setString(User._strIniFilePath, "STARTUP", "ON", _strUser_STARTUP_ON);

                    // 画像一覧画面用を更新する
                    AdrIni.setString(User._strIniFilePath, "SELECTIMAGE", "TIME", _strUser_SELECTIMAGE_TIME);

                    // 詳細検索/簡易検索用を更新する
                    AdrIni.setString(User._strIniFilePath, "SEARCH", "KEYBOARD", _strUser_SEARCH_KEYBOARD);
                    AdrIni.setString(User._strIniFilePath, "SEARCH", "KEYBOARDTYPE", _strUser_SEARCH_KEYBOARDTYPE);
                    AdrIni.setString(User._strIniFilePath, "SEARCH", "SIMPLE", _strUser_SEARCH_SIMPLE);

                    // 動画表示用を更新する
                    AdrIni.setString(User._strIniFilePath, "MOVIE", "MOVIESIZE", _strUser_MOVIE_MOVIESIZE);

                    // 作業指示書用を更新する
                    AdrIni.setString(User._strIniFilePath, "HTML", "FNAME1", _strUser_HTML_FNAME1);
                    AdrIni.setString(User._strIniFilePath, "HTML", "FNAME2", _strUser_HTML_FNAME2);

                    // 外部アプリケーション用を更新する
                    AdrIni.setString(User._strIniFilePath, "ETC", "GAIBU_EXE", _strUser_GAIBU_GAIBUEXE);

                    // プリントボタン用を更新する
                    AdrIni.setString(User._strIniFilePath, "PURIBUTTON", "LEFT", _strUser_PURIBUTTON_LEFT);
                    AdrIni.setString(User._strIniFilePath, "PURIBUTTON", "CENTER", _strUser_PURIBUTTON_CENTER);
                    AdrIni.setString(User._strIniFilePath, "PURIBUTTON", "RIGHT", _strUser_PURIBUTTON_RIGHT);

                    // タイトルバー用を更新する
                    AdrIni.setString(User._strIniFilePath, "TITLEBAR", "ID", _strUser_TITLEBAR_ID);
                    AdrIni.setString(User._strIniFilePath, "TITLEBAR", "NAME", _strUser_TITLEBAR_NAME);
                    AdrIni.setString(User._strIniFilePath, "TITLEBAR", "DATE", _strUser_TITLEBAR_DATE);
                    AdrIni.setString(User._strIniFilePath, "TITLEBAR", "AGE", _strUser_TITLEBAR_AGE);
                    AdrIni.setString(User._strIniFilePath, "TITLEBAR", "ZOOM", _strUser_TITLEBAR_ZOOM);

                    // その他用を更新する
                    AdrIni.setString(User._strIniFilePath, "UTILITY", "OUTPUTFILEFORMAT", _strUser_UTILITY_OUTPUTFILEFORMAT);
                    
                    // As in Read, true only means no call threw. Keys written before a failure are
                    // not rolled back.
                    return true;
                }
                catch (Exception )
                {
                    // The exception is swallowed here as well, and the caller sees only false.
                    return false;
                }
            }


            #endregion
        }
        #endregion

        #region パネルアイコン設定ファイル

        // **************************************************************************
        /// <summary>
        /// パネルアイコン設定用iniファイル
        /// </summary>
        // **************************************************************************
        public static class PanelIcon
        {

            #region 定数定義

            // INIファイル名
            private const string INI_NAME = "Neo_PanelIcon.ini";

            #endregion

            #region フィールド変数定義

            // INIファイルのパス
            private static string _strIniFilePath;


            // INIファイル存在
            private static bool _IniExists;

            // 一時的な変数
            private static bool _RPanelflg;


            // 変数値
            private static string _strPanelIcon_PANELBUTTON_LPANELDISPLAY;
            /// <summary>
            /// Both position arrays are created with 100 entries in the static constructor. Index i
            /// corresponds to the INI key LPOS or RPOS followed by i+1 as three digits, so index 0
            /// is LPOS001 and index 99 is LPOS100.
            /// </summary>
            private static string _strPanelIcon_PANELBUTTON_RPANELDISPLAY;
            private static string[] _strPanelIcon_PANELBUTTON_LPOS;
            private static string[] _strPanelIcon_PANELBUTTON_RPOS;



            #endregion

            #region プロパティ定義

            // **************************************************************************
            /// <summary>
            /// iniファイル存在チェック
            /// </summary>
            /// <returns>iniファイル存在</returns> 
            // **************************************************************************
            public static bool Exists { get { return _IniExists; } }

            // **************************************************************************
            /// <summary>
            /// パネルボタン設定_左パネル表示
            /// </summary>
            /// <returns>パネルボタン設定_左パネル表示</returns> 
            // **************************************************************************
            public static bool PanelButtonLPanelDisplay
            {
                // The left panel display flag is stored as text and converted on each get. Read
                // and the import both default it to "0".
                get { return AdrIni.getBool(_strPanelIcon_PANELBUTTON_LPANELDISPLAY); }
                set { _strPanelIcon_PANELBUTTON_LPANELDISPLAY = AdrIni.getBoolStr(value); }
            }

            // **************************************************************************
            /// <summary>
            /// パネルボタン設定_左パネル_二次元番目の値の取得
            /// </summary>
            /// <returns>パネルボタン設定_左パネル_二次元番目の値</returns> 
            // **************************************************************************
            public static string GetPanelButtonLPos(int nIndex)
            {
                // An index outside 0 to 99 returns "" instead of throwing. An index in range can
                // still return null if the file was missing at startup, because the array entries
                // are only filled by Read or an import.
                if (nIndex >= 0 && nIndex < _strPanelIcon_PANELBUTTON_LPOS.Length)
                {
                    return _strPanelIcon_PANELBUTTON_LPOS[nIndex];
                }

                return "";
            }

            // **************************************************************************
            /// <summary>
            /// パネルボタン設定_左パネル_二次元番目の値の保存
            /// </summary>
            /// <param name="nIndex">数</param>
            /// <param name="strIconId">値</param>
            // **************************************************************************
            public static void SetPanelButtonLPos(int nIndex, string strIconId)
            {
                // An out-of-range index is ignored without any signal, so callers cannot tell a
                // rejected write from an accepted one. Nothing is saved until Write is called.
                if (nIndex >= 0 && nIndex < _strPanelIcon_PANELBUTTON_LPOS.Length)
                {
                    _strPanelIcon_PANELBUTTON_LPOS[nIndex] = strIconId;
                }
            }

            // **************************************************************************
            /// <summary>
            /// パネルボタン設定_右パネル表示
            /// </summary>
            /// <returns>パネルボタン設定_右パネル表示</returns> 
            // **************************************************************************
            public static bool PanelButtonRPanelDisplay
            {
                // Works like the left flag. An import can force this value to "1" when the
                // preceding check found no valid RPANELDISPLAY.
                get { return AdrIni.getBool(_strPanelIcon_PANELBUTTON_RPANELDISPLAY); }
                set { _strPanelIcon_PANELBUTTON_RPANELDISPLAY = AdrIni.getBoolStr(value); }
            }

            // **************************************************************************
            /// <summary>
            /// パネルボタン設定_右パネル_二次元番目の値の取得
            /// </summary>
            /// <returns>パネルボタン設定_右パネル_二次元番目の値</returns> 
            // **************************************************************************
            public static string GetPanelButtonRPos(int nIndex)
            {
                // Same bounds rule as GetPanelButtonLPos. For example, nIndex -1 or 100 gives "",
                // and nIndex 99 gives the value for key RPOS100.
                if (nIndex >= 0 && nIndex < _strPanelIcon_PANELBUTTON_RPOS.Length)
                {
                    return _strPanelIcon_PANELBUTTON_RPOS[nIndex];
                }

                return "";
            }

            // **************************************************************************
            /// <summary>
            /// パネルボタン設定_右パネル_二次元番目の値の保存
            /// </summary>
            /// <param name="nIndex">数</param>
            /// <param name="strIconId">値</param>
            // **************************************************************************
            public static void SetPanelButtonRPos(int nIndex, string strIconId)
            {
                // Same bounds rule as the left setter. A value stored here reaches the file only
                // through Write, or through ExportPanelButtonSettings to a separate path.
                if (nIndex >= 0 && nIndex < _strPanelIcon_PANELBUTTON_RPOS.Length)
                {
                    _strPanelIcon_PANELBUTTON_RPOS[nIndex] = strIconId;
                }
            }


            #endregion

            #region 初期化

            // **************************************************************************
            /// <summary>
            /// 起動時処理
            /// </summary>
            // **************************************************************************
            static PanelIcon()
            {

                // 一時的な変数の初期化
                _RPanelflg = false;

                // 配列の初期化
                _strPanelIcon_PANELBUTTON_LPOS = new string[100];
                // The arrays are allocated before Read is called below. Read, Write, the import
                // and the check all loop up to their Length, so this fixes the count of positions
                // at 100 for every one of them.
                _strPanelIcon_PANELBUTTON_RPOS = new string[100];

                // The path is built the same way as for the User settings, from the entry
                // assembly's folder, but with the file name Neo_PanelIcon.ini.
                string strModulePath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                _strIniFilePath = Path.Combine(strModulePath, PanelIcon.INI_NAME);

                // パネルアイコン設定iniファイルが存在するかチェック                
                _IniExists = File.Exists(PanelIcon._strIniFilePath);

                // パネルアイコン設定iniファイルの読込と文字の取得を行う
                if (_IniExists)
                {
                    // Read is called only if the file existed when the type was initialised.
                    // Otherwise the arrays keep 100 null entries and the display flags stay null.
                    PanelIcon.Read();
                }

            }

            #endregion

            #region 後から呼ばれるメソッドの定義

            // **************************************************************************
            /// <summary>
            /// iniファイル読み込みを行う。
            /// </summary>
            /// <returns>成否</returns> 
            // **************************************************************************
            public static bool Read()
            {
                // All 202 values are read inside one try block. An exception partway through
                // leaves the earlier entries updated and the later ones unchanged, and the method
                // returns false.
                try
                {
                    // パネルボタン用を更新する
                    _strPanelIcon_PANELBUTTON_LPANELDISPLAY = AdrIni.getString(_strIniFilePath, "PANELBUTTON", "LPANELDISPLAY", "0");

                    // The key suffix is i+1 formatted with "000". For example, i=0 reads LPOS001,
                    // i=9 reads LPOS010 and i=99 reads LPOS100.
                    for (int i = 0; i < _strPanelIcon_PANELBUTTON_LPOS.Length; i++)
                    {
                        _strPanelIcon_PANELBUTTON_LPOS[i] = AdrIni.getString(_strIniFilePath, "PANELBUTTON", "LPOS" + (i + 1).ToString("000"), "");
                    }
                    // RPANELDISPLAY is read after all left positions. Its default of "0" matches
                    // that of LPANELDISPLAY.
                    _strPanelIcon_PANELBUTTON_RPANELDISPLAY = AdrIni.getString(_strIniFilePath, "PANELBUTTON", "RPANELDISPLAY", "0");

                    for (int i = 0; i < _strPanelIcon_PANELBUTTON_RPOS.Length; i++)
                    {
                        _strPanelIcon_PANELBUTTON_RPOS[i] = AdrIni.getString(_strIniFilePath, "PANELBUTTON", "RPOS" + (i + 1).ToString("000"), "");
                    }

                    // True means no call threw. Absent position keys are filled with the
                    // empty-string default and do not count as failures.
                    return true;
                }
                catch (Exception )
                {
                    // The exception is discarded, and the caller sees only false.
                    return false;
                }
            }

            // **************************************************************************
            /// <summary>
            /// iniファイル書き込みを行う。
            /// </summary>
            /// <returns>成否</returns> 
            // **************************************************************************
            public static bool Write()
            {
                try
                {
                    // パネルボタン用を更新する
                    AdrIni.setString(PanelIcon._strIniFilePath, "PANELBUTTON", "LPANELDISPLAY", _strPanelIcon_PANELBUTTON_LPANELDISPLAY);

                    // Every one of the 100 left entries is written, including empty ones, so slots
                    // cleared in memory are also cleared in the file under the same LPOS keys that
                    // Read uses.
                    for (int i = 0; i < _strPanelIcon_PANELBUTTON_LPOS.Length; i++)
                    {
                        AdrIni.setString(PanelIcon._strIniFilePath, "PANELBUTTON", "LPOS" + (i + 1).ToString("000"), _strPanelIcon_PANELBUTTON_LPOS[i]);
                    }
                    AdrIni.setString(PanelIcon._strIniFilePath, "PANELBUTTON", "RPANELDISPLAY", _strPanelIcon_PANELBUTTON_RPANELDISPLAY);

                    // The right positions are written after RPANELDISPLAY, in the same key order
                    // that Read and ExportPanelButtonSettings use.
                    for (int i = 0; i < _strPanelIcon_PANELBUTTON_RPOS.Length; i++)
                    {
                        AdrIni.setString(PanelIcon._strIniFilePath, "PANELBUTTON", "RPOS" + (i + 1).ToString("000"), _strPanelIcon_PANELBUTTON_RPOS[i]);
                    }

                    // As in Read, true only means no setString call threw.
                    return true;
                }
                catch (Exception )
                {
                    return false;
                }
            }

            // **************************************************************************
            /// <summary>
            /// パネルボタン設定のエクスポート
            /// </summary>
            /// <param name="strPath">パネルボタン設定エクスポートファイルのパス</param>
            /// <returns>成否</returns> 
            // **************************************************************************
            public static bool ExportPanelButtonSettings(string strPath)
            {

                // The writer is declared outside the try block so that the finally block can close
                // it on both the success and the failure path.
                StreamWriter objSw = null;

                try
                {

                    // Passing false for append overwrites any existing file, and the text is
                    // encoded as Shift-JIS. The file uses the same PANELBUTTON section and key
                    // names that ImportPanelButtonSettings and CheckImportPanelButtonSettings
                    // read.
                    objSw = new StreamWriter(strPath, false, global::System.Text.Encoding.GetEncoding("Shift-JIS"));
                    objSw.WriteLine(("[PANELBUTTON]"));
                    objSw.WriteLine(("")); // 空行

                    // Both display flags are written before any position, unlike Write, which
                    // places RPANELDISPLAY after the left positions. Key order has no effect on
                    // lookup by name.
                    objSw.WriteLine(("LPANELDISPLAY=" + _strPanelIcon_PANELBUTTON_LPANELDISPLAY));
                    objSw.WriteLine(("")); // 空行

                    objSw.WriteLine(("RPANELDISPLAY=" + _strPanelIcon_PANELBUTTON_RPANELDISPLAY));
                    objSw.WriteLine(("")); // 空行

                    // This writes 100 lines, LPOS001 through LPOS100. An entry that is null is
                    // concatenated as an empty string, so it appears as a line such as "LPOS005=",
                    // which the check then skips as blank.
                    for (int i = 0; i < _strPanelIcon_PANELBUTTON_LPOS.Length; i++)
                    {
                        objSw.WriteLine(("LPOS" + (i + 1).ToString("000") + "=" + _strPanelIcon_PANELBUTTON_LPOS[i]));
                    }

                    objSw.WriteLine(("")); // 空行

                    // The right positions follow a blank line and use the same three-digit
                    // numbering, from RPOS001 to RPOS100.
                    for (int i = 0; i < _strPanelIcon_PANELBUTTON_RPOS.Length; i++)
                    {
                        objSw.WriteLine(("RPOS" + (i + 1).ToString("000") + "=" + _strPanelIcon_PANELBUTTON_RPOS[i]));
                    }

                    objSw.WriteLine(("")); // 空行

                }
                catch (Exception )
                {
                    // The finally block still runs before this false is returned, so a writer that
                    // was opened is closed even when a write fails.
                    return false;
                }
                finally
                {
                    // objSw stays null only if the StreamWriter constructor itself threw, for
                    // example on an invalid path. In that case there is nothing to close.
                    if (objSw != null)
                    {
                        objSw.Close();
                    }
                }

                // Success is reported only after the finally block has closed the writer, so the
                // file is complete by the time true is returned.
                return true;
            }

            // **************************************************************************
            /// <summary>
            /// パネルアイコン設定のインポート
            /// </summary>
            /// <param name="strPath">パネルアイコン設定インポートファイルのパス</param>
            /// <returns>成否</returns> 
            // **************************************************************************
            public static bool ImportPanelButtonSettings(string strPath)
            {
                // パネルアイコン情報を取得＆保存
                if (File.Exists(strPath) == false)
                {
                    // A missing file returns false before any field is touched, so the current
                    // settings remain as they were.
                    return false;
                }

                // No validation happens here; CheckImportPanelButtonSettings performs the checks.
                // The values read replace the in-memory settings directly, and nothing is saved to
                // Neo_PanelIcon.ini until Write is called.
                _strPanelIcon_PANELBUTTON_LPANELDISPLAY = AdrIni.getString(strPath, "PANELBUTTON", "LPANELDISPLAY", "0");

                for (int i = 0; i < _strPanelIcon_PANELBUTTON_LPOS.Length; i++)
                {
                    _strPanelIcon_PANELBUTTON_LPOS[i] = AdrIni.getString(strPath, "PANELBUTTON", "LPOS" + (i + 1).ToString("000"), "");
                }

                // ※右側パネルがない場合は左側に表示する
                if (_RPanelflg == true)
                {
                    // The flag comes from CheckImportPanelButtonSettings, which sets it when the
                    // file's RPANELDISPLAY is neither "0" nor "1". The imported file's right
                    // display value is then ignored and "1" is used instead.
                    _strPanelIcon_PANELBUTTON_RPANELDISPLAY = "1";
                    // Resetting the flag makes it apply to this one import only. The next import
                    // reads RPANELDISPLAY from its file unless a new check sets the flag again.
                    _RPanelflg = false;
                }
                else
                {
                    _strPanelIcon_PANELBUTTON_RPANELDISPLAY = AdrIni.getString(strPath, "PANELBUTTON", "RPANELDISPLAY", "0");
                }

                // The right positions are read even when the display flag was forced. A file
                // without RPOS keys leaves all 100 entries as the empty-string default.
                for (int i = 0; i < _strPanelIcon_PANELBUTTON_RPOS.Length; i++)
                {
                    _strPanelIcon_PANELBUTTON_RPOS[i] = AdrIni.getString(strPath, "PANELBUTTON", "RPOS" + (i + 1).ToString("000"), "");
                }

                // Once the file exists, the method always returns true. There is no try block
                // here, so an exception thrown by getString passes to the caller, and the fields
                // assigned before it stay changed.
                return true;

            }

            // **************************************************************************
            /// <summary>
            /// パネルアイコン設定内容のインポートのチェック
            /// </summary>
            /// <param name="strPath">パネルアイコン設定インポートファイルのパス</param>
            /// <returns>成否</returns> 
            // **************************************************************************
            public static bool CheckImportPanelButtonSettings(string strPath)
            {
                // filePath is reused to hold every value read from the file, whether a flag or an
                // icon id, not only paths.
                string filePath = "";
                int i = 0;
                bool menu_On = false;

                // パネルアイコン情報を取得＆保存
                if (File.Exists(strPath) == false)
                {
                    return false;
                }

                // 左パネル表示のエラーチェック
                filePath = AdrIni.getString(strPath, "PANELBUTTON", "LPANELDISPLAY", "");

                // A missing LPANELDISPLAY key yields the "" default and fails this test. Only the
                // exact texts "0" and "1" let the check continue.
                if (filePath != "0" && filePath != "1")
                {
                    return false;
                }

                // 数値チェック
                for (int n = 0; n < _strPanelIcon_PANELBUTTON_LPOS.Length; n++)
                {
                    // "nothing" is passed as the default, so an absent key that yields it cannot
                    // match the four-digit pattern below. Only a value that is present but blank
                    // is skipped.
                    filePath = AdrIni.getString(strPath, "PANELBUTTON", "LPOS" + (n + 1).ToString("000"), "nothing");

                    // Blank or whitespace-only entries are accepted as empty slots. All other
                    // values are trimmed before both the pattern test and the table lookup.
                    if (filePath.Trim() != "")
                    {
                        // The trimmed value must be exactly four characters in the range 0 to 9.
                        // For example, "0123" passes, while "123", "12345" and "12a4" make the
                        // whole check return false.
                        if (global::System.Text.RegularExpressions.Regex.IsMatch(filePath.Trim(), "^[0-9]{4}$") == false)
                        {
                            return false;

                        }

                        // ステータス管理を行っているメニュー＆アイコンか
                        menu_On = false;
                        i = 0;
                        // This is a linear scan over the rows of AdrDefine.strMenuAndIconStatus,
                        // comparing column 1 with the id. With up to 200 ids, each id costs one
                        // full pass in the worst case.
                        while (i < AdrDefine.strMenuAndIconStatus.GetLength(0))
                        {

                            if (AdrDefine.strMenuAndIconStatus[i, 1] == filePath.Trim())
                            {
                                menu_On = true;
                                break;
                            }

                            i = i + 1;
                        }

                        // A four-digit id that is not in the table fails the whole file. One
                        // unknown icon anywhere rejects the import.
                        if (menu_On == false)
                        {
                            return false;
                        }

                    }
                }

                // 右パネル表示のチェック
                filePath = AdrIni.getString(strPath, "PANELBUTTON", "RPANELDISPLAY", "");

                // Only "0" and "1" are valid values. Any other value, including the "" returned
                // when the key is absent, enters this branch.
                if (filePath != "0" && filePath != "1")
                {
                    // ※左パネル表示が0,1の場合は右パネル表示をインポート時に補う
                    if (AdrIni.getString(strPath, "PANELBUTTON", "LPANELDISPLAY", "") == "0" || AdrIni.getString(strPath, "PANELBUTTON", "LPANELDISPLAY", "") == "1")
                    {
                        // LPANELDISPLAY already passed the same test above, so the inner condition
                        // holds whenever this branch is reached. An invalid or missing
                        // RPANELDISPLAY therefore sets the flag and returns true without checking
                        // any RPOS entry.
                        _RPanelflg = true;
                        // The true returned here tells the caller the file may be imported.
                        // ImportPanelButtonSettings then uses the flag to replace RPANELDISPLAY
                        // with "1".
                        return true;
                    }
                }

                // 数値チェック
                for (int n = 0; n < _strPanelIcon_PANELBUTTON_RPOS.Length; n++)
                {
                    // The right positions get the same "nothing" default as the left ones, so the
                    // same pattern and table rules apply to RPOS001 through RPOS100.
                    filePath = AdrIni.getString(strPath, "PANELBUTTON", "RPOS" + (n + 1).ToString("000"), "nothing");

                    if (filePath.Trim() != "")
                    {
                        // The same exact four-digit rule as for the left panel applies here. A
                        // value such as " 0042 " passes because it is trimmed first.
                        if (global::System.Text.RegularExpressions.Regex.IsMatch(filePath.Trim(), "^[0-9]{4}$") == false)
                        {
                            return false;
                        }

                        // ステータス管理を行っているメニュー＆アイコンか
                        menu_On = false;
                        i = 0;
                        // The same linear table lookup as for the left ids, again comparing column
                        // 1 of each row with the trimmed id.
                        while (i < AdrDefine.strMenuAndIconStatus.GetLength(0))
                        {

                            if (AdrDefine.strMenuAndIconStatus[i, 1] == filePath.Trim())
                            {
                                menu_On = true;
                                break;
                            }

                            i = i + 1;

                        }

                        // Any right-panel id missing from the table rejects the file, even though
                        // every left-panel id was valid.
                        if (menu_On == false)
                        {
                            return false;
                        }

                    }
                }

                // Every check passed. The flag is not touched on this path, so a value set by an
                // earlier check whose import never ran still applies to the next
                // ImportPanelButtonSettings call.
                return true;

            }



            #endregion
        }
        #endregion

    }
}
