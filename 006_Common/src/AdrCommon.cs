/*
 * Static helpers shared by the screens: app-folder paths and Shift-JIS logging, age and date
 * formatting, Shift-JIS byte checks, resource-based message text, message boxes and the wait
 * cursor, drive space and content deletion, reading the irradiation CSV, and loading images and
 * JPEG thumbnails for WPF Image controls. The static fields are built once and shared by every
 * call: one Shift-JIS encoding for logging, byte counting and the CSV read, and one regex for
 * inline message IDs. LogOutput builds on GetAppPath and FormatDateTime, ShowNoIniMsgBox and
 * CheckPatientID go through ShowMsgBox, and GetLangMessage falls back on the same resource lookup
 * as GetLangText. The only state kept between calls is the global cursor override that
 * ChangeCursor toggles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace LanvoTor
{
    /// <summary>
    /// 共通処理クラス
    /// </summary>
    public static class AdrCommon
    {
        /// <summary>
        /// タブ区切り（CSVの分割用）
        /// </summary>
        public static readonly char[] TABs = { '\t' };

        /// <summary>
        /// サムネイルの長辺のピクセル数
        /// </summary>
        private const int THUMBNAIL_SIZE = 128;

        // 日本語エンコーディング用
        private static Encoding _encSJIS = Encoding.GetEncoding("Shift-JIS");

        // {ID}形式のメッセージID
        private static Regex _reMsgId = new Regex(@"\{([0-9]{4})\}");

        /// <summary>
        /// 実行ファイルのフォルダを返す（末尾の区切りなし）
        /// </summary>
        public static string GetAppPath()
        {
            // BaseDirectory can end in a separator; trimming both kinds lets callers join with
            // Path.Combine or their own separator without doubling it.
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        }

        /// <summary>
        /// 実行ファイルのフォルダのログファイルに日時付きで追記する
        /// </summary>
        /// <param name="strText">ログ内容</param>
        /// <param name="strLogFileName">ログファイル名</param>
        public static void LogOutput(string strText, string strLogFileName)
        {
            // The line is the date-time, one space, the text and a newline, in Shift-JIS;
            // AppendAllText creates the file when absent. Any failure, such as a locked file or no
            // write permission, is swallowed so logging never aborts the caller.
            try
            {
                File.AppendAllText(Path.Combine(GetAppPath(), strLogFileName),
                    FormatDateTime(DateTime.Now) + " " + strText + Environment.NewLine, _encSJIS);
            }
            catch (Exception)
            {
                // ログが書けなくても処理は続ける
            }
        }

        /// <summary>
        /// 生年月日から今日時点の年齢（年と残りの月数）を求める
        /// </summary>
        public static void GetAge(int nYear, int nMonth, int nDay, out int nAgeYear, out int nAgeMonth)
        {
            DateTime dtToday = DateTime.Today;
            // Counts whole calendar months first: birth month 11 and today in month 2 two years
            // later gives 2*12 + (2 - 11) = 15.
            int nMonths = (dtToday.Year - nYear) * 12 + (dtToday.Month - nMonth);
            // 今月の誕生日前ならまだ1か月に満たない
            if (dtToday.Day < nDay)
            {
                // When today's day number is below the birth day, the current month is not
                // complete and one month is taken off: birthday on the 20th, today the 19th of the
                // same month five years later, gives 60 - 1 = 59, so 4 years 11 months.
                nMonths--;
            }
            if (nMonths < 0)
            {
                // A birth date after today would give a negative count; clamping makes both
                // outputs zero instead.
                nMonths = 0;
            }
            // Example: 123 months gives 10 years and 3 months.
            nAgeYear = nMonths / 12;
            nAgeMonth = nMonths % 12;
        }

        /// <summary>
        /// 日付の表示形式(yyyy/MM/dd)
        /// </summary>
        public static string FormatDate(DateTime dtValue)
        {
            // The '/' in a .NET format pattern is the current culture's date separator, so the
            // output follows the thread culture.
            return dtValue.ToString("yyyy/MM/dd");
        }

        /// <summary>
        /// 日時の表示形式(yyyy/MM/dd HH:mm:ss)
        /// </summary>
        public static string FormatDateTime(DateTime dtValue)
        {
            return dtValue.ToString("yyyy/MM/dd HH:mm:ss");
        }

        /// <summary>
        /// 文字列が１バイト文字だけで構成されているか判定
        /// </summary>
        public static bool CheckSingleByte(string strValue)
        {
            // Every character Shift-JIS encodes in one byte adds one byte, so equality means no
            // character needed two; half-width katakana are one byte in Shift-JIS and pass, while
            // full-width letters and kanji fail. An empty string passes.
            return _encSJIS.GetByteCount(strValue) == strValue.Length;
        }

        /// <summary>
        /// 文字列のバイト数（Shift-JIS）
        /// </summary>
        public static int GetStrByteCnt(string strValue)
        {
            // A full-width character counts as two bytes: two kanji and "A" give 5.
            return _encSJIS.GetByteCount(strValue);
        }

        /// <summary>
        /// 四捨五入
        /// </summary>
        public static double RoundOff(double dblValue, int nDigits)
        {
            // AwayFromZero turns a midpoint such as 2.5 into 3 and -2.5 into -3, where the default
            // banker's rounding would give 2 and -2.
            return Math.Round(dblValue, nDigits, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// このPCの名前
        /// </summary>
        public static string GetPcName()
        {
            return Environment.MachineName;
        }

        /// <summary>
        /// 性別コード("1":男,"2":女)の表示文字列
        /// </summary>
        public static string GetSeibetsu(string strSex)
        {
            // Any code other than exactly "1" or "2", including null, falls to the empty string.
            switch (strSex)
            {
                case "1": return "男";
                case "2": return "女";
                default: return "";
            }
        }

        /// <summary>
        /// リソースの文字列を返す（リソースがなければキーをそのまま返す）
        /// </summary>
        /// <param name="strKey">リソースキー</param>
        public static string GetLangText(string strKey)
        {
            // Application.Current is null when no WPF application runs, as in tests, and the
            // lookup is skipped; a resource that exists but is not a string also counts as missing
            // because of the 'as' cast.
            string strText = Application.Current == null ? null : Application.Current.TryFindResource(strKey) as string;
            // Falling back to the key makes an unknown key show as its own text instead of a
            // blank.
            return strText ?? strKey;
        }

        /// <summary>
        /// メッセージIDの文字列を返す
        /// "LangMsg0000"はそのリソース、文中の"{0000}"は"LangMsg0000"のリソースに置き換える
        /// </summary>
        /// <param name="strMsgID">メッセージID、またはメッセージ</param>
        public static string GetLangMessage(string strMsgID)
        {
            if (strMsgID == null)
            {
                return "";
            }
            // A whole message ID is resolved as one resource key with GetLangText's fallback.
            if (strMsgID.StartsWith("LangMsg"))
            {
                return GetLangText(strMsgID);
            }
            // Otherwise each "{dddd}" with exactly four digits is replaced by the text of resource
            // "LangMsgdddd", or left as it is when there is none: "{0012} ok" becomes that
            // resource's text followed by " ok". Format placeholders such as "{0}" do not match
            // and survive.
            return _reMsgId.Replace(strMsgID, m => (Application.Current == null ? null : Application.Current.TryFindResource("LangMsg" + m.Groups[1].Value) as string) ?? m.Value);
        }

        /// <summary>
        /// メッセージを表示する（OKのみ）
        /// </summary>
        /// <returns>常にfalse（エラー時にそのまま返せるように）</returns>
        public static bool ShowMsgBox(string strMsgID)
        {
            // The ID goes straight to the message box with an empty title and only an OK button.
            AdrMessageBox.ShowMiddle(strMsgID, "", AdrMessageBox.EnBtnFlag.EnBtnOK);
            // Returning false lets a validation method end with "return ShowMsgBox(...)".
            return false;
        }

        /// <summary>
        /// INIファイルがない旨のメッセージを表示する
        /// </summary>
        public static void ShowNoIniMsgBox(string strIniFile)
        {
            // The INI path is shown on its own line above the fixed text.
            ShowMsgBox(strIniFile + Environment.NewLine + "INIファイルが見つかりません。");
        }

        /// <summary>
        /// カーソルを砂時計と元のカーソルで切り替える
        /// </summary>
        public static void ChangeCursor()
        {
            // Toggle: a wait cursor becomes null (no override) and any other state becomes the
            // wait cursor, so calls must come in pairs around a long job; an odd number of calls
            // leaves the wait cursor on.
            Mouse.OverrideCursor = Mouse.OverrideCursor == Cursors.Wait ? null : Cursors.Wait;
        }

        /// <summary>
        /// 患者IDの入力チェック（１バイト文字のみ）
        /// </summary>
        public static bool CheckPatientID(TextBox txbPttId)
        {
            // Leading and trailing spaces are trimmed before the check, so they never cause a
            // rejection.
            if (!CheckSingleByte(txbPttId.Text.Trim()))
            {
                ShowMsgBox("患者IDに使用できない文字が含まれています。");
                // Focus returns to the box so the user can correct the ID at once.
                txbPttId.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// ドライブの空き容量と全容量を取得する
        /// </summary>
        public static void GetDriveSize(string strPath, ref long lngFreeSpace, ref long lngCapacity)
        {
            // GetFullPath resolves a relative path against the current directory and GetPathRoot
            // cuts it to its root, so any file or folder path on the drive can be passed.
            DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(strPath)));
            // AvailableFreeSpace is the space available to the current user, which can be less
            // than the drive's total free space when quotas apply.
            lngFreeSpace = drive.AvailableFreeSpace;
            lngCapacity = drive.TotalSize;
        }

        /// <summary>
        /// ドライブに必要な空き容量があるか
        /// </summary>
        public static bool CheckDriveSize(string strDrive, long lngNeedSpace)
        {
            long lngFreeSpace = 0;
            long lngCapacity = 0;
            GetDriveSize(strDrive, ref lngFreeSpace, ref lngCapacity);
            // Having exactly the needed amount counts as enough.
            return lngFreeSpace >= lngNeedSpace;
        }

        /// <summary>
        /// コンテンツのファイルまたはフォルダを削除する
        /// </summary>
        public static void DeleteContentFile(string strPath)
        {
            // Null or empty means nothing to delete and returns quietly.
            if (string.IsNullOrEmpty(strPath))
            {
                return;
            }
            if (File.Exists(strPath))
            {
                File.Delete(strPath);
            }
            else if (Directory.Exists(strPath))
            {
                // A folder is removed with everything under it; a path that is neither a file nor
                // a folder is ignored.
                Directory.Delete(strPath, true);
            }
        }

        /// <summary>
        /// 照射条件ファイル（日時,電圧,電流,時間のCSV）を読み込む
        /// </summary>
        public static List<IrradiateInfo> ReadIrradiateInfo()
        {
            List<IrradiateInfo> lstInfo = new List<IrradiateInfo>();
            // The path comes from the loaded INI parameters, so AdrIni must have been read first.
            string strPath = AdrIni.Param.IrradiationFilePath;
            if (!File.Exists(strPath))
            {
                // A missing file gives an empty list, not an error.
                return lstInfo;
            }
            foreach (string strLine in File.ReadAllLines(strPath, _encSJIS))
            {
                string[] strItems = strLine.Split(',');
                // Lines with fewer than four comma-separated fields, blank lines included, are
                // skipped; fields after the fourth are ignored, and values stay unvalidated
                // strings.
                if (strItems.Length < 4)
                {
                    continue;
                }
                lstInfo.Add(new IrradiateInfo { Date = strItems[0], Voltage = strItems[1], Current = strItems[2], Time = strItems[3] });
            }
            return lstInfo;
        }

        /// <summary>
        /// 画像ファイルをImageに読み込む（ファイルをロックしない）
        /// </summary>
        /// <returns>画像のピクセルサイズ</returns>
        public static Size SetImageSource(Image img, string strPath)
        {
            // A missing file clears the control and reports 0 x 0, so callers can tell nothing was
            // loaded.
            if (string.IsNullOrEmpty(strPath) || !File.Exists(strPath))
            {
                img.Source = null;
                return new Size(0, 0);
            }
            BitmapImage bmp = new BitmapImage();
            bmp.BeginInit();
            // OnLoad reads the whole file during EndInit and then releases it, so the file can be
            // moved or deleted while the image is shown.
            bmp.CacheOption = BitmapCacheOption.OnLoad;
            bmp.UriSource = new Uri(strPath);
            bmp.EndInit();
            // Freezing makes the bitmap read-only and usable from other threads.
            bmp.Freeze();
            img.Source = bmp;
            // Pixel size, not the DPI-dependent display size.
            return new Size(bmp.PixelWidth, bmp.PixelHeight);
        }

        /// <summary>
        /// Imageの画像からサムネイル(JPEG)を作る
        /// </summary>
        /// <param name="img">元画像</param>
        /// <param name="blnMirror">左右反転</param>
        /// <param name="nRotation">90度単位の回転数</param>
        public static MemoryStream MakeThumbnail(Image img, bool blnMirror, int nRotation)
        {
            // The caller owns the returned stream; it stays empty when the control has no bitmap
            // source.
            MemoryStream stream = new MemoryStream();
            BitmapSource src = img.Source as BitmapSource;
            if (src == null)
            {
                return stream;
            }
            // Scales so the longer side is at most 128 pixels and never enlarges: 1024 x 512 gives
            // 128/1024 = 0.125 and a 128 x 64 thumbnail, while 100 x 80 keeps scale 1.0.
            double dblScale = Math.Min(1.0, (double)THUMBNAIL_SIZE / Math.Max(src.PixelWidth, src.PixelHeight));
            TransformGroup trans = new TransformGroup();
            // A negative X scale mirrors horizontally, applied before the rotation.
            trans.Children.Add(new ScaleTransform(blnMirror ? -dblScale : dblScale, dblScale));
            // Rotation goes in 90-degree steps, matching TransformedBitmap's support for
            // right-angle transforms only; nRotation 3 gives 270 degrees.
            trans.Children.Add(new RotateTransform(90 * nRotation));
            JpegBitmapEncoder encoder = new JpegBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(new TransformedBitmap(src, trans)));
            encoder.Save(stream);
            // Rewound so the caller reads or saves the JPEG from its start.
            stream.Position = 0;
            return stream;
        }
    }
}
