/*
 * Loads application settings from an ini file beside the entry executable and exposes them as
 * static properties. The nested Param class builds the file path once in its static constructor
 * and, if the file exists, calls Read. Read pulls every key through getString, a wrapper over the
 * Win32 GetPrivateProfileString call, and uses a hard-coded default for any absent key. Each value
 * is kept as raw text in a private static field. Typed properties convert that text on every get
 * and set: getBool and getBoolStr map between bool and "1"/"0", and Convert or a format string
 * handles numbers. Setters change only these in-memory fields.
 */
using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Runtime.InteropServices;

namespace LanvoTor
{
    /// <summary>
    /// 設定情報クラス
    /// </summary>
    public static partial class AdrIni
    {
        // iniファイル読み込み用関数
        [DllImport("KERNEL32.DLL")]
        private static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName);

        // iniファイル書き込み用関数
        [DllImport("KERNEL32.DLL")]
        private static extern uint WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);

        #region プライベートメソッド

        /// <summary>
        /// iniファイルから文字列を読み取る
        /// </summary>
        /// <param name="strPath">iniファイルパス</param>
        /// <param name="strSection">セクション</param>
        /// <param name="strKey">キー</param>
        /// <param name="strDefault">デフォルト値</param>
        /// <returns></returns>
        private static string getString(string strPath, string strSection, string strKey, string strDefault)
        {
            // The buffer holds 1024 characters, and its capacity is passed as nSize so the API
            // never writes past it. A stored value longer than the buffer comes back truncated
            // rather than failing.
            StringBuilder sbReturn = new StringBuilder(1024);
            // The API's return value, the copied character count, is ignored. A missing key,
            // section or file all yield strDefault in the buffer, so the caller cannot tell a
            // stored value from the default. With no CharSet on the DllImport, C# marshals these
            // strings as ANSI, through the system code page.
            GetPrivateProfileString(strSection, strKey, strDefault, sbReturn, (uint)sbReturn.Capacity, strPath);
            // The result is never null, though it can be empty when both the stored value and the
            // default are empty.
            return sbReturn.ToString();
        }

        /// <summary>
        /// iniファイルに文字列を書き出す
        /// </summary>
        /// <param name="strPath">iniファイルパス</param>
        /// <param name="strSection">セクション</param>
        /// <param name="strKey">キー</param>
        /// <param name="strValue">値</param>
        private static void setString(string strPath, string strSection, string strKey, string strValue)
        {
            // WritePrivateProfileString returns zero on failure, for example when the path cannot
            // be written. On success it writes the key, creating the section or file if needed.
            // Under the Win32 contract a null strValue deletes the key instead.
            if ((uint)WritePrivateProfileString(strSection, strKey, strValue, strPath) == 0)
            {
                // The exception carries only this fixed message; no Win32 error code is captured
                // with it.
                throw new Exception("Error:WritePrivateProfileString");
            }
        }

        /// <summary>
        /// 文字列から論理値に変換
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        private static bool getBool(string strValue)
        {
            // Only the exact string "1" is true. "0", "true", " 1", an empty string and null all
            // give false, and null does not throw because string equality handles it. This is why
            // every bool property reads false when Read has never run.
            if (strValue == "1")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 論理値から文字列に変換
        /// </summary>
        /// <param name="bValue"></param>
        /// <returns></returns>
        private static string getBoolStr(bool bValue)
        {
            // Produces the only two strings getBool distinguishes, so a set followed by a get
            // returns the same bool.
            if (bValue)
            {
                return "1";
            }
            return "0";
        }
        #endregion

        /// <summary>
        /// 設定情報クラス
        /// </summary>
        public static partial class Param
        {
            #region 変数

            /// <summary>
            /// The static constructor joins this name to the entry assembly's directory, so the
            /// file is looked up beside the executable, not in the working directory.
            /// </summary>
            private const string INI_NAME = "Neo_Param.ini";
            /// <summary>
            /// Set once by the static constructor; Read passes it to every getString call.
            /// </summary>
            private static string _strIniFilePath;      // 設定情報iniファイルパス
            /// <summary>
            /// Captured once at type initialization. Read does not refresh it, so a file created
            /// later still leaves Exists false.
            /// </summary>
            private static bool _IniExists;             // 設定情報iniファイル存在有無

            /// <summary>
            /// Each field holds the raw ini text for one key and is assigned only in Read or in a
            /// property setter. The fields stay null until Read runs, which happens automatically
            /// only when the file existed at startup. Before that, string properties return null,
            /// bool properties false, and int and double properties 0.
            /// </summary>
            private static string _strParam_COMMON_OUTPUTFILETYPE;                      // 共通出力ファイルタイプ
            private static string _strParam_COMMON_OUTPUTFILEFORMAT;                    // 出力ファイルフォーマット
            private static string _strParam_JPGOUTPUT_PANORAMA;                         // ＪＰＧ出力可否_パノラマ
            private static string _strParam_JPGOUTPUT_DENTAL;                           // ＪＰＧ出力可否_デンタル
            private static string _strParam_JPGOUTPUT_CAMERA;                           // ＪＰＧ出力可否_口腔内写真
            private static string _strParam_JPGOUTPUT_CEPHALO;                          // ＪＰＧ出力可否_頭部X線
            private static string _strParam_JPGOUTPUT_QUALITY;                          // ＪＰＧ出力品質
            private static string _strParam_JPGOUTPUT_PATH;                             // ＪＰＧ出力先
            private static string _strParam_BMPOUTPUT_PANORAMA;                         // ＢＩＴＭＡＰ出力可否_パノラマ
            private static string _strParam_BMPOUTPUT_DENTAL;                           // ＢＩＴＭＡＰ出力可否_デンタル
            private static string _strParam_BMPOUTPUT_CAMERA;                           // ＢＩＴＭＡＰ出力可否_口腔内写真
            private static string _strParam_BMPOUTPUT_CEPHALO;                          // ＢＩＴＭＡＰ出力可否_頭部X線
            private static string _strParam_BMPOUTPUT_PATH;                             // ＢＩＴＭＡＰ出力先
            private static string _strParam_FILE_DEVICEID;                              // ファイルデバイスＩＤ
            private static string _strParam_TWAIN_DEVICEID;                             // ＴＷＡＩＮデバイスＩＤ
            private static string _strParam_NENGO_NENGO1;                               // 元号１_元号
            private static string _strParam_NENGO_YEAR1;                                // 元号１_元年
            private static string _strParam_NENGO_NENGO2;                               // 元号２_元号
            private static string _strParam_NENGO_YEAR2;                                // 元号２_元年
            private static string _strParam_NENGO_NENGO3;                               // 元号３_元号
            private static string _strParam_NENGO_YEAR3;                                // 元号３_元年
            private static string _strParam_NENGO_NENGO4;                               // 元号４_元号
            private static string _strParam_NENGO_YEAR4;                                // 元号４_元年
            private static string _strParam_NENGO_NENGO5;                               // 元号５_元号
            private static string _strParam_NENGO_YEAR5;                                // 元号５_元年
            private static string _strParam_APPMODE_MODE;                               // モード
            private static string _strParam_SERVICE_REFRESHTIME;                        // 改定時間（予約リストの更新間隔）
            private static string _strParam_SERVICE_EXISTS;                             // 改定存在
            private static string _strParam_ORDER_REFRESHTIME;                          // 取得間隔（オーダの取得間隔）
            private static string _strParam_ORDERLIST_REFRESHTIME;                      // 取得間隔（オーダ一覧表示の更新間隔）
            private static string _strParam_ALBUM_GRIDSPACE;                            // グリッド間隔 
            private static string _strParam_ALBUM_ZOOM_MODE;                            // ズームモード
            private static string _strParam_DATABASE_RETRY;                             // リトライ回数
            private static string _strParam_CAMERA_MAXRECTIME;                          // カメラ最大録画時間
            private static string _strParam_CAMERA_DEVICEID;                            // カメラデバイスＩＤ
            private static string _strParam_DENTALI_DEVICEID;                           // デンタルイメージアスカデバイスＩＤ
            private static string _strParam_HELP_PDF;                                   // ヘルプPDF
            private static string _strParam_GIJICOLOR_PALETTE;                          // パレットファイル（フルパス指定）
            private static string _strParam_STARTUP_HIDDEN;                             // RecinCommServerExeを非表示とするかを設定
            private static string _strParam_SHOOT_EXE_CALLMODE;                         // RecinCommServerExeの呼び出し方法を設定
            private static string _strParam_DISP_PTT_ID_VALID;                          // 撮影メニュー起動時の患者情報の自動表示する有効桁数の設定
            private static string _strParam_CORRECTINGRATE_WIDTHFIX;                    // 画素補正倍率_横倍率固定値（歯科用）
            private static string _strParam_CORRECTINGRATE_HEIGHTFIX;                   // 画素補正倍率_縦倍率固定値（歯科用）
            private static string _strParam_AUTO_DISP;                                  // 自動表示
            private static string _strParam_AUTONEO3D_AUTO_DISP;                        // Neo3D自動表示
            private static string _strParam_ONDEMANDFUSION_FUSION;                      // 合成
            private static string _strParam_CORRECTINGRATE_MINFIX;                      // 画素補正倍率_最小固定値
            private static string _strParam_CORRECTINGRATE_MAXFIX;                      // 画素補正倍率_最大固定値
            private static string _strParam_IMAGEINFO_PHOTO;                            // 患者データが写真データか否か（1:写真データ）
            private static string _strParam_DISPLAY_PRIMARYDISPLAY;                     // プライマリディスプレイ番号
            private static string _strParam_DISPLAY_IMAGEDISPLAY2D;                     // プライマリディスプレイ操作中に2D画像を表示するディスプレイ番号
            private static string _strParam_DISPLAY_IMAGEDISPLAY3D;                     // プライマリディスプレイ操作中に3D画像を表示するディスプレイ番号
            private static string _strParam_DISPLAY_MULTI_DISPLAY_MODE;                 // マルチ間隔モード
            private static string _strParam_IRRADIATION_FILEPATH;                       // 照射条件自動設定ファイルパス
            private static string _strParam_MAGNIFICATION_MEMORY;                       // 倍率メモリありなし
            private static string _strParam_SEARCHINFO_MAXIMIZED;                       // 自動表示の最大化
            #endregion

            #region プロパティ

            /// <summary>
            /// iniファイル存在有無
            /// </summary>
            public static bool Exists
            {
                // Reflects only the check made in the static constructor. It is not a live file
                // check.
                get { return _IniExists; }
            }

            /// <summary>
            /// 共通出力ファイルタイプ
            /// </summary>
            public static string CommonOutputFileType
            {
                // 未加工：0、加工済み：1、両方：2
                get { return _strParam_COMMON_OUTPUTFILETYPE; }
                // No check is made that the value is one of the listed codes; any string is stored
                // and returned as is. Read's default for a missing key is "0".
                set { _strParam_COMMON_OUTPUTFILETYPE = value; }
            }

            /// <summary>
            /// 出力ファイルフォーマット
            /// </summary>
            public static string CommonOutputFileFormat
            {
                // JPG：0、TIFF：1
                get { return _strParam_COMMON_OUTPUTFILEFORMAT; }
                // Read's default for a missing key is "1", which the comment above maps to TIFF.
                set { _strParam_COMMON_OUTPUTFILEFORMAT = value; }
            }

            /// <summary>
            /// ＪＰＧ出力可否_パノラマ
            /// </summary>
            public static bool JpgOutputPanorama
            {
                // The text is converted on every access, so only a stored "1" is true, and a value
                // of "true" or "yes" edited into the ini reads false. Setting true stores "1" and
                // setting false stores "0". The other bool properties below follow the same rule.
                get { return getBool(_strParam_JPGOUTPUT_PANORAMA); }
                set { _strParam_JPGOUTPUT_PANORAMA = getBoolStr(value); }
            }

            /// <summary>
            /// ＪＰＧ出力可否_デンタル
            /// </summary>
            public static bool JpgOutputDental
            {
                get { return getBool(_strParam_JPGOUTPUT_DENTAL); }
                set { _strParam_JPGOUTPUT_DENTAL = getBoolStr(value); }
            }

            /// <summary>
            /// ＪＰＧ出力可否_口腔内写真
            /// </summary>
            public static bool JpgOutputCamera
            {
                get { return getBool(_strParam_JPGOUTPUT_CAMERA); }
                set { _strParam_JPGOUTPUT_CAMERA = getBoolStr(value); }
            }

            /// <summary>
            /// ＪＰＧ出力可否_頭部X線
            /// </summary>
            public static bool JpgOutputCephalo
            {
                get { return getBool(_strParam_JPGOUTPUT_CEPHALO); }
                set { _strParam_JPGOUTPUT_CEPHALO = getBoolStr(value); }
            }

            /// <summary>
            /// ＪＰＧ出力品質
            /// </summary>
            public static string JpgOutputQuality
            {
                // Kept as text with Read's default "100"; nothing here parses it or checks a
                // range.
                get { return _strParam_JPGOUTPUT_QUALITY; }
                set { _strParam_JPGOUTPUT_QUALITY = value; }
            }

            /// <summary>
            /// ＪＰＧ出力先
            /// </summary>
            public static string JpgOutputPath
            {
                // Read substitutes @"C:\" when the key is absent. The value is returned without
                // any check that the folder exists.
                get { return _strParam_JPGOUTPUT_PATH; }
                set { _strParam_JPGOUTPUT_PATH = value; }
            }

            /// <summary>
            /// ＢＩＴＭＡＰ出力可否_パノラマ
            /// </summary>
            public static bool BmpOutputPanorama
            {
                // Like the JPG flags, each of the four BMP flags defaults to "0" in Read and so
                // reads false unless the ini holds "1".
                get { return getBool(_strParam_BMPOUTPUT_PANORAMA); }
                set { _strParam_BMPOUTPUT_PANORAMA = getBoolStr(value); }
            }

            /// <summary>
            /// ＢＩＴＭＡＰ出力可否_デンタル
            /// </summary>
            public static bool BmpOutputDental
            {
                get { return getBool(_strParam_BMPOUTPUT_DENTAL); }
                set { _strParam_BMPOUTPUT_DENTAL = getBoolStr(value); }
            }

            /// <summary>
            /// ＢＩＴＭＡＰ出力可否_口腔内写真
            /// </summary>
            public static bool BmpOutputCamera
            {
                get { return getBool(_strParam_BMPOUTPUT_CAMERA); }
                set { _strParam_BMPOUTPUT_CAMERA = getBoolStr(value); }
            }

            /// <summary>
            /// ＢＩＴＭＡＰ出力可否_頭部X線
            /// </summary>
            public static bool BmpOutputCephalo
            {
                get { return getBool(_strParam_BMPOUTPUT_CEPHALO); }
                set { _strParam_BMPOUTPUT_CEPHALO = getBoolStr(value); }
            }

            /// <summary>
            /// ＢＩＴＭＡＰ出力先
            /// </summary>
            public static string BmpOutputPath
            {
                // Defaults to @"C:\" in Read, like the JPG output path.
                get { return _strParam_BMPOUTPUT_PATH; }
                set { _strParam_BMPOUTPUT_PATH = value; }
            }

            /// <summary>
            /// ファイルデバイスＩＤ
            /// </summary>
            public static string FileDeviceId
            {
                // Read's default is "998". The value stays a string, so any comparison with a
                // number must parse it first.
                get { return _strParam_FILE_DEVICEID; }
                set { _strParam_FILE_DEVICEID = value; }
            }

            /// <summary>
            /// ＴＷＡＩＮデバイスＩＤ
            /// </summary>
            public static string TWAINDeviceId
            {
                // Read's default is "999", held as text like the file device ID.
                get { return _strParam_TWAIN_DEVICEID; }
                set { _strParam_TWAIN_DEVICEID = value; }
            }

            /// <summary>
            /// 元号１_元号
            /// </summary>
            public static string NengoNengo1
            {
                // The five era slots are independent name/year string pairs. Read fills slots one
                // to four with defaults and leaves slot five as empty strings. Nothing here checks
                // that a year is numeric or that the years ascend.
                get { return _strParam_NENGO_NENGO1; }
                set { _strParam_NENGO_NENGO1 = value; }
            }

            /// <summary>
            /// 元号１_元年
            /// </summary>
            public static string NengoYear1
            {
                get { return _strParam_NENGO_YEAR1; }
                set { _strParam_NENGO_YEAR1 = value; }
            }

            /// <summary>
            /// 元号２_元号
            /// </summary>
            public static string NengoNengo2
            {
                get { return _strParam_NENGO_NENGO2; }
                set { _strParam_NENGO_NENGO2 = value; }
            }

            /// <summary>
            /// 元号２_元年
            /// </summary>
            public static string NengoYear2
            {
                get { return _strParam_NENGO_YEAR2; }
                set { _strParam_NENGO_YEAR2 = value; }
            }

            /// <summary>
            /// 元号３_元号
            /// </summary>
            public static string NengoNengo3
            {
                get { return _strParam_NENGO_NENGO3; }
                set { _strParam_NENGO_NENGO3 = value; }
            }

            /// <summary>
            /// 元号３_元年
            /// </summary>
            public static string NengoYear3
            {
                get { return _strParam_NENGO_YEAR3; }
                set { _strParam_NENGO_YEAR3 = value; }
            }

            /// <summary>
            /// 元号４_元号
            /// </summary>
            public static string NengoNengo4
            {
                get { return _strParam_NENGO_NENGO4; }
                set { _strParam_NENGO_NENGO4 = value; }
            }

            /// <summary>
            /// 元号４_元年
            /// </summary>
            public static string NengoYear4
            {
                get { return _strParam_NENGO_YEAR4; }
                set { _strParam_NENGO_YEAR4 = value; }
            }

            /// <summary>
            /// 元号５_元号
            /// </summary>
            public static string NengoNengo5
            {
                get { return _strParam_NENGO_NENGO5; }
                set { _strParam_NENGO_NENGO5 = value; }
            }

            /// <summary>
            /// 元号５_元年
            /// </summary>
            public static string NengoYear5
            {
                get { return _strParam_NENGO_YEAR5; }
                set { _strParam_NENGO_YEAR5 = value; }
            }

            /// <summary>
            /// モード
            /// </summary>
            public static string AppModeMode
            {
                // Read loads this from section APPMODE, key MODE, default "1". Shoot_CallMode uses
                // key MODE in a different section, so the two never share a value.
                get { return _strParam_APPMODE_MODE; }
                set { _strParam_APPMODE_MODE = value; }
            }

            /// <summary>
            /// 改定時間（予約リストの更新間隔）
            /// </summary>
            public static string ServiceRefreshTime
            {
                // Held as text with Read's default "15"; callers parse it themselves.
                get { return _strParam_SERVICE_REFRESHTIME; }
                set { _strParam_SERVICE_REFRESHTIME = value; }
            }

            /// <summary>
            /// 改定存在
            /// </summary>
            public static bool ServiceExists
            {
                // 0 = 停止
                // 1 = 起動

                get { return getBool(_strParam_SERVICE_EXISTS); }
                // With the file present but the key missing, Read's default "1" makes this true.
                // With no file at startup, Read never runs and it reads false, so the two cases
                // differ.
                set { _strParam_SERVICE_EXISTS = getBoolStr(value); }
            }

            /// <summary>
            /// 取得間隔（オーダの取得間隔）
            /// </summary>
            public static string OrderRefreshTime
            {
                // Read's default is "5", stored as text.
                get { return _strParam_ORDER_REFRESHTIME; }
                set { _strParam_ORDER_REFRESHTIME = value; }
            }

            /// <summary>
            /// 取得間隔（オーダ一覧表示の更新間隔）
            /// </summary>
            public static string OrderlistRefreshTime
            {
                // Read loads this from its own ORDERLIST section, default "5", independent of the
                // ORDER value above.
                get { return _strParam_ORDERLIST_REFRESHTIME; }
                set { _strParam_ORDERLIST_REFRESHTIME = value; }
            }

            /// <summary>
            /// グリッド間隔 
            /// </summary>
            public static string AlbumGridSpace
            {
                // Read's default is "15"; the string is returned unparsed.
                get { return _strParam_ALBUM_GRIDSPACE; }
                set { _strParam_ALBUM_GRIDSPACE = value; }
            }

            /// <summary>
            /// ズームモード
            /// </summary>
            public static string AlbumZoomMode
            {
                // Read's default is "1", from section ALBUM key ZOOM_MODE.
                get { return _strParam_ALBUM_ZOOM_MODE; }
                set { _strParam_ALBUM_ZOOM_MODE = value; }
            }

            /// <summary>
            /// リトライ回数
            /// </summary>
            public static string DataBaseRetry
            {
                // A count held as text (default "3"), so a caller looping on it must convert it
                // first.
                get { return _strParam_DATABASE_RETRY; }
                set { _strParam_DATABASE_RETRY = value; }
            }

            /// <summary>
            /// カメラ最大録画時間
            /// </summary>
            public static string CameraMaxRecTime
            {
                // Read's default is "60", returned as text.
                get { return _strParam_CAMERA_MAXRECTIME; }
                set { _strParam_CAMERA_MAXRECTIME = value; }
            }

            /// <summary>
            /// カメラデバイスＩＤ
            /// </summary>
            public static string CameraDeviceId
            {
                // Read's default is "160", returned as text like the other device IDs.
                get { return _strParam_CAMERA_DEVICEID; }
                set { _strParam_CAMERA_DEVICEID = value; }
            }

            /// <summary>
            /// デンタルイメージアスカデバイスＩＤ
            /// </summary>
            public static string DentalIDeviceId
            {
                // Read's default is "997", taken from section DENTALI.
                get { return _strParam_DENTALI_DEVICEID; }
                set { _strParam_DENTALI_DEVICEID = value; }
            }

            /// <summary>
            /// ヘルプＰＤＦファイル
            /// </summary>
            public static string HelpPDF
            {
                // After Read an absent key gives an empty string, not null. Null appears only when
                // Read never ran.
                get { return _strParam_HELP_PDF; }
                set { _strParam_HELP_PDF = value; }
            }

            /// <summary>
            /// パレットファイル
            /// </summary>
            public static string GijiColor_PaletteFile
            {
                // Read takes this from section GIJICOLOR, key PALETTE_FILE, default empty. The
                // path is returned exactly as stored, not combined with any directory.
                get { return _strParam_GIJICOLOR_PALETTE; }
                set { _strParam_GIJICOLOR_PALETTE = value; }
            }

            /// <summary>
            /// RecinCommServerExeを非表示とするかを設定
            /// </summary>
            public static bool Startup_Hidden
            {
                // Read's default "1" makes this true when the key is absent.
                get { return getBool(_strParam_STARTUP_HIDDEN); }
                set { _strParam_STARTUP_HIDDEN = getBoolStr(value); }
            }
            /// <summary>
            /// RecinCommServerExeの呼び出し方法を設定
            /// </summary>
            public static string Shoot_CallMode
            {
                // 0:非表示EXEで呼び出す
                // 1:通常EXEで呼び出す
                get { return _strParam_SHOOT_EXE_CALLMODE; }
                // Read loads this from section CALLMODE, key MODE, default "0". The value is not
                // checked against the two codes listed above.
                set { _strParam_SHOOT_EXE_CALLMODE = value; }
            }

            /// <summary>
            /// 撮影メニュー起動時の患者情報の自動表示する有効桁数の設定
            /// </summary>
            public static int DispPttID_ValidDigits
            {
                // Convert.ToInt32 parses the stored text on every get: Read's default "10" gives
                // 10, and a null field before Read gives 0. Non-numeric or out-of-range text
                // throws FormatException or OverflowException from the getter itself.
                get { return Convert.ToInt32(_strParam_DISP_PTT_ID_VALID); }
                set { _strParam_DISP_PTT_ID_VALID = Convert.ToString(value); }
            }
            /// <summary>
            /// 画素補正倍率_横倍率固定値
            /// </summary>
            public static double CorrectingWidthFixRate
            {
                get { return Convert.ToDouble(_strParam_CORRECTINGRATE_WIDTHFIX); }
                set { _strParam_CORRECTINGRATE_WIDTHFIX = Convert.ToString(value); }
            }

            /// <summary>
            /// 画素補正倍率_縦倍率固定値
            /// </summary>
            public static double CorrectingHeightFixRate
            {
                // Parsed and written the same way as the width rate, with the same Read default of
                // "1.05".
                get { return Convert.ToDouble(_strParam_CORRECTINGRATE_HEIGHTFIX); }
                set { _strParam_CORRECTINGRATE_HEIGHTFIX = Convert.ToString(value); }
            }

            /// <summary>
            /// 自動表示
            /// 0=表示しない、1=表示する
            /// </summary>
            public static bool AutoDisp
            {
                // Read takes this from section AUTOONDEMAND, key AUTO_DISP, default "0". The
                // AUTONEO3D flag below uses the same key name in its own section.
                get { return getBool(_strParam_AUTO_DISP); }
                set { _strParam_AUTO_DISP = getBoolStr(value); }
            }
            /// <summary>
            /// Neo3D自動表示
            /// 0=表示しない、1=表示する
            /// </summary>
            public static bool AutoNeo3dAutoDisp
            {
                // Independent of AutoDisp despite the shared key name AUTO_DISP, because Read
                // looks it up in section AUTONEO3D.
                get { return getBool(_strParam_AUTONEO3D_AUTO_DISP); }
                set { _strParam_AUTONEO3D_AUTO_DISP = getBoolStr(value); }
            }

            /// <summary>
            /// 合成
            /// 0=表示しない、1=表示する
            /// </summary>
            public static bool Fusion
            {
                // Read's default "0" leaves this false unless the ini sets ONDEMANDFUSION/FUSION
                // to "1".
                get { return getBool(_strParam_ONDEMANDFUSION_FUSION); }
                set { _strParam_ONDEMANDFUSION_FUSION = getBoolStr(value); }
            }

            /// <summary>
            /// 画素補正倍率_最小固定値
            /// </summary>
            public static double CorrectingMinFixRate
            {
                get { return Convert.ToDouble(_strParam_CORRECTINGRATE_MINFIX); }
                // Unlike the width and height rates, this setter rounds to at most two decimals
                // and drops trailing zeros. For example 0.904 is stored as "0.9", 1.1 as "1.1" and
                // 2.0 as "2", so a get after a set can differ from the value assigned.
                set { _strParam_CORRECTINGRATE_MINFIX = value.ToString("0.##"); }
            }

            /// <summary>
            /// 画素補正倍率_最大固定値
            /// </summary>
            public static double CorrectingMaxFixRate
            {
                get { return Convert.ToDouble(_strParam_CORRECTINGRATE_MAXFIX); }
                // Formatted like the minimum rate, with Read's default "1.1" against the minimum's
                // "0.9". Nothing here enforces that the minimum stays below the maximum.
                set { _strParam_CORRECTINGRATE_MAXFIX = value.ToString("0.##"); }
            }


            /// <summary>
            /// 患者データが写真データか否か（1:写真データ）
            /// </summary>
            public static bool ImageInfo
            {
                // Read takes this from section IMAGEINFO, key PHOTO, default "0".
                get { return getBool(_strParam_IMAGEINFO_PHOTO); }
                set { _strParam_IMAGEINFO_PHOTO = getBoolStr(value); }
            }

            /// <summary>
            /// プライマリディスプレイ番号
            /// </summary>
            public static int Primary_Display
            {
                //「プライマリディスプレイ」、「オーダー一覧」、「全画面初期表示」同じモニター指定
                get { return Convert.ToInt32(_strParam_DISPLAY_PRIMARYDISPLAY); }
                // Parsed like the other int properties. Read defaults this and both image display
                // numbers to "1", so all three point to the same display unless the ini says
                // otherwise.
                set { _strParam_DISPLAY_PRIMARYDISPLAY = Convert.ToString(value); }
            }

            /// <summary>
            /// プライマリディスプレイ操作中に2D画像を表示するディスプレイ番号
            /// </summary>
            public static int Image_Display_2D
            {
                //2D画像専用モニタ指定
                get { return Convert.ToInt32(_strParam_DISPLAY_IMAGEDISPLAY2D); }
                // A null field before Read gives 0 here, while Read's default gives 1.
                set { _strParam_DISPLAY_IMAGEDISPLAY2D = Convert.ToString(value); }
            }

            /// <summary>
            /// プライマリディスプレイ操作中に3D画像を表示するディスプレイ番号
            /// </summary>
            public static int Image_Display_3D
            {
                //3D画像専用モニタ指定
                get { return Convert.ToInt32(_strParam_DISPLAY_IMAGEDISPLAY3D); }
                // Converted the same way as the 2D display number, from key IMAGE_DISPLAY_3D.
                set { _strParam_DISPLAY_IMAGEDISPLAY3D = Convert.ToString(value); }
            }

            /// <summary>
            /// Stored under DISPLAY/MULTI_DISPLAY_MODE with Read's default "0". It is parsed like
            /// the display numbers, so it returns 0 both by default and before Read.
            /// </summary>
            public static int Multi_Display_Mode
            {//マルチディスプレイモード

                get { return Convert.ToInt32(_strParam_DISPLAY_MULTI_DISPLAY_MODE); }
                set { _strParam_DISPLAY_MULTI_DISPLAY_MODE = Convert.ToString(value); }
            }

            /// <summary>
            /// 照射条件自動設定ファイルパス
            /// </summary>
            public static string IrradiationFilePath
            {
                get {
                    // The base directory comes from WPF's Application.ResourceAssembly, not from
                    // the entry assembly the static constructor uses for the ini path.
                    string dir = global::System.IO.Path.GetDirectoryName(global::System.Windows.Application.ResourceAssembly.Location);
                    // Path.Combine appends a relative stored value to that directory:
                    // "conf\irr.xml" under "C:\App" gives "C:\App\conf\irr.xml". A rooted stored
                    // value is returned unchanged, and ?? "" turns a null field into the directory
                    // itself. The setter stores the raw text, so reading back after a set returns
                    // the combined path, not what was assigned.
                    return global::System.IO.Path.Combine(dir, _strParam_IRRADIATION_FILEPATH ?? "");
                }
                set { _strParam_IRRADIATION_FILEPATH = value;
                }
            }

            /// <summary>
            /// 倍率メモリありなし
            /// </summary>
            public static bool MagnificationMemory
            {
                // Read's default "1" makes this true when the key is absent, while a missing file
                // leaves it false.
                get { return getBool(_strParam_MAGNIFICATION_MEMORY); }
                set { _strParam_MAGNIFICATION_MEMORY = getBoolStr(value); }
            }

            public static bool Maximized
            {
                // Stored under SEARCHINFO/MAXIMIZED with Read's default "0", and read with the
                // same "1"-only bool rule as the other flags.
                get { return getBool(_strParam_SEARCHINFO_MAXIMIZED); }
                set { _strParam_SEARCHINFO_MAXIMIZED = getBoolStr(value); }
            }


            #endregion
            /// <summary>
            /// 静的コンストラクタ
            /// </summary>
            static Param()
            {
                // iniファイルパス
                string dir = global::System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                // Runs once, on first use of any Param member. The path is fixed from here on and
                // does not depend on the current working directory.
                _strIniFilePath = Path.Combine(dir, INI_NAME);

                // iniファイル存在チェック
                _IniExists = File.Exists(_strIniFilePath);

                // When the file is absent, Read is skipped and every field stays null. Calling
                // Read later still fills each field with its default, because
                // GetPrivateProfileString returns the default for a missing file. Read's bool
                // result is discarded here.
                if (_IniExists)
                {
                    // 設定情報取得
                    Read();
                }
            }

            /// <summary>
            /// 読み込み
            /// </summary>
            public static bool Read()
            {
                // Fields are assigned one by one. If a call throws, earlier fields keep their new
                // values and later ones keep their previous values, and the failure is reported
                // only as false. Each call also overwrites any value assigned through a setter
                // since the last read.
                try
                {
                    // Each line names the section, the key and the default used when the key is
                    // absent. A default must be text the matching property can convert, since the
                    // numeric getters parse it on every access.
                    _strParam_COMMON_OUTPUTFILETYPE = getString(_strIniFilePath, "COMMON", "OUTPUTFILETYPE", "0");
                    _strParam_COMMON_OUTPUTFILEFORMAT = getString(_strIniFilePath, "COMMON", "OUTPUTFILEFORMAT", "1");
                    _strParam_JPGOUTPUT_PANORAMA = getString(_strIniFilePath, "JPGOUTPUT", "PANORAMA", "0");
                    _strParam_JPGOUTPUT_DENTAL = getString(_strIniFilePath, "JPGOUTPUT", "DENTAL", "0");
                    _strParam_JPGOUTPUT_CAMERA = getString(_strIniFilePath, "JPGOUTPUT", "CAMERA", "0");
                    _strParam_JPGOUTPUT_CEPHALO = getString(_strIniFilePath, "JPGOUTPUT", "CEPHALO", "0");
                    _strParam_JPGOUTPUT_QUALITY = getString(_strIniFilePath, "JPGOUTPUT", "QUALITY", "100");
                    _strParam_JPGOUTPUT_PATH = getString(_strIniFilePath, "JPGOUTPUT", "PATH", @"C:\");
                    _strParam_BMPOUTPUT_PANORAMA = getString(_strIniFilePath, "BMPOUTPUT", "PANORAMA", "0");
                    _strParam_BMPOUTPUT_DENTAL = getString(_strIniFilePath, "BMPOUTPUT", "DENTAL", "0");
                    _strParam_BMPOUTPUT_CAMERA = getString(_strIniFilePath, "BMPOUTPUT", "CAMERA", "0");
                    _strParam_BMPOUTPUT_CEPHALO = getString(_strIniFilePath, "BMPOUTPUT", "CEPHALO", "0");
                    _strParam_BMPOUTPUT_PATH = getString(_strIniFilePath, "BMPOUTPUT", "PATH", @"C:\");
                    _strParam_FILE_DEVICEID = getString(_strIniFilePath, "FILE", "DEVICEID", "998");
                    _strParam_TWAIN_DEVICEID = getString(_strIniFilePath, "TWAIN", "DEVICEID", "999");
                    // Slots one to four get era name and year defaults. Slot five's name and year
                    // both default to empty strings.
                    _strParam_NENGO_NENGO1 = getString(_strIniFilePath, "NENGO", "NENGO1", "明治");
                    _strParam_NENGO_YEAR1 = getString(_strIniFilePath, "NENGO", "YEAR1", "1867");
                    _strParam_NENGO_NENGO2 = getString(_strIniFilePath, "NENGO", "NENGO2", "大正");
                    _strParam_NENGO_YEAR2 = getString(_strIniFilePath, "NENGO", "YEAR2", "1911");
                    _strParam_NENGO_NENGO3 = getString(_strIniFilePath, "NENGO", "NENGO3", "昭和");
                    _strParam_NENGO_YEAR3 = getString(_strIniFilePath, "NENGO", "YEAR3", "1925");
                    _strParam_NENGO_NENGO4 = getString(_strIniFilePath, "NENGO", "NENGO4", "平成");
                    _strParam_NENGO_YEAR4 = getString(_strIniFilePath, "NENGO", "YEAR4", "1988");
                    _strParam_NENGO_NENGO5 = getString(_strIniFilePath, "NENGO", "NENGO5", "");
                    _strParam_NENGO_YEAR5 = getString(_strIniFilePath, "NENGO", "YEAR5", "");
                    _strParam_APPMODE_MODE = getString(_strIniFilePath, "APPMODE", "MODE", "1");
                    _strParam_SERVICE_REFRESHTIME = getString(_strIniFilePath, "SERVICE", "REFRESHTIME", "15");
                    _strParam_SERVICE_EXISTS = getString(_strIniFilePath, "SERVICE", "EXISTS", "1");
                    _strParam_ORDER_REFRESHTIME = getString(_strIniFilePath, "ORDER", "REFRESHTIME", "5");
                    _strParam_ORDERLIST_REFRESHTIME = getString(_strIniFilePath, "ORDERLIST", "REFRESHTIME", "5");
                    _strParam_ALBUM_GRIDSPACE = getString(_strIniFilePath, "ALBUM", "GRIDSPACE", "15");
                    _strParam_ALBUM_ZOOM_MODE = getString(_strIniFilePath, "ALBUM", "ZOOM_MODE", "1");
                    _strParam_DATABASE_RETRY = getString(_strIniFilePath, "DATABASE", "RETRY", "3");
                    _strParam_CAMERA_MAXRECTIME = getString(_strIniFilePath, "CAMERA", "MAXRECTIME", "60");
                    _strParam_CAMERA_DEVICEID = getString(_strIniFilePath, "CAMERA", "DEVICEID", "160");
                    _strParam_DENTALI_DEVICEID = getString(_strIniFilePath, "DENTALI", "DEVICEID", "997");
                    _strParam_HELP_PDF = getString(_strIniFilePath, "HELP", "PDF", "");
                    _strParam_GIJICOLOR_PALETTE = getString(_strIniFilePath, "GIJICOLOR", "PALETTE_FILE", "");
                    _strParam_STARTUP_HIDDEN = getString(_strIniFilePath, "STARTUP", "HIDDEN", "1");
                    // Key MODE again, but in section CALLMODE, so this value is independent of
                    // APPMODE/MODE read above.
                    _strParam_SHOOT_EXE_CALLMODE = getString(_strIniFilePath, "CALLMODE", "MODE", "0");
                    _strParam_DISP_PTT_ID_VALID = getString(_strIniFilePath, "PATIENT", "DISP_PTT_ID_VALID", "10");
                    // Kept as the text "1.05"; conversion to double happens only in the
                    // properties, under the current culture at that moment.
                    _strParam_CORRECTINGRATE_WIDTHFIX = getString(_strIniFilePath, "CORRECTINGRATE", "WIDTH_FIX", "1.05");
                    _strParam_CORRECTINGRATE_HEIGHTFIX = getString(_strIniFilePath, "CORRECTINGRATE", "HEIGHT_FIX", "1.05");
                    _strParam_AUTO_DISP = getString(_strIniFilePath, "AUTOONDEMAND", "AUTO_DISP", "0");
                    _strParam_AUTONEO3D_AUTO_DISP = getString(_strIniFilePath, "AUTONEO3D", "AUTO_DISP", "0");
                    _strParam_ONDEMANDFUSION_FUSION = getString(_strIniFilePath, "ONDEMANDFUSION", "FUSION", "0");
                    // Read's default "0.9" matches the two-decimal form the setter writes back.
                    _strParam_CORRECTINGRATE_MINFIX = getString(_strIniFilePath, "CORRECTINGRATE", "MIN_FIX", "0.9");
                    _strParam_CORRECTINGRATE_MAXFIX = getString(_strIniFilePath, "CORRECTINGRATE", "MAX_FIX", "1.1");
                    _strParam_IMAGEINFO_PHOTO = getString(_strIniFilePath, "IMAGEINFO", "PHOTO", "0");
                    _strParam_DISPLAY_PRIMARYDISPLAY = getString(_strIniFilePath, "DISPLAY", "PRIMARY_DISPLAY", "1");
                    _strParam_DISPLAY_IMAGEDISPLAY2D = getString(_strIniFilePath, "DISPLAY", "IMAGE_DISPLAY_2D", "1");
                    _strParam_DISPLAY_IMAGEDISPLAY3D = getString(_strIniFilePath, "DISPLAY", "IMAGE_DISPLAY_3D", "1");
                    _strParam_DISPLAY_MULTI_DISPLAY_MODE = getString(_strIniFilePath, "DISPLAY", "MULTI_DISPLAY_MODE", "0");
                    // The empty default makes IrradiationFilePath resolve to the application
                    // directory itself.
                    _strParam_IRRADIATION_FILEPATH = getString(_strIniFilePath, "IRRADIATION", "FILEPATH", "");
                    _strParam_MAGNIFICATION_MEMORY = getString(_strIniFilePath, "MAGNIFICATION", "MAGNIFICATION_MEMORY", "1");
                    _strParam_SEARCHINFO_MAXIMIZED = getString(_strIniFilePath, "SEARCHINFO", "MAXIMIZED", "0");
                    // True means every assignment ran. It does not mean the file exists or that
                    // any key was found.
                    return true;
                }
                catch (Exception)
                {
                    // Any exception is swallowed here, and fields assigned before it keep their
                    // new values.
                    return false;
                }
            }
        }
    }
}
