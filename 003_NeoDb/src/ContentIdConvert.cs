/*
 * Supplies four WPF binding converters. Two turn a content id or a file path into an ImageSource
 * by decoding the image file, one turns a keyword id into its display name through AdrDb, and one
 * formats a DateTime as text. Each catches its own errors and returns a fallback, either an error
 * image or " * * * ", instead of letting the binding fail. Only DateTimeConverter converts back;
 * the others return UnsetValue from ConvertBack, so a two-way binding leaves its source unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace LanvoTor
{
    /// <summary>
    /// Looks up the file behind a content id through AdrDb.SelectContent and shows the first frame
    /// of that image.
    /// </summary>
    [ValueConversion(typeof(string), typeof(ImageSource))]
    public class ContentIdImageSourceConverter : IValueConverter
    {
        /*-------------------------------------------------
         * 機能: Binding元の型をBinde先の型に変換してBinding先へ返す
         * 引数: ①Binding元の値
         *       ②Binde先の型
         *       ③変換の為に使用する識別情報
         *       ④CultureInfo
         * 戻値: Binding元の変換後の値
         *-------------------------------------------------*/
        public object Convert
            (object value, Type targetType, object parameter, CultureInfo culture)
        {
            ImageSource imgData = null;

            try
            {
                string strContentFileName = "";

                //コンテンツファイル名取得
                AdrDb.SelectContent((string)value, out strContentFileName, AdrDb.SelectOption.None);

                // An empty file name yields null, so the target shows nothing rather than the
                // error image.
                if (strContentFileName != "")
                {
                    // 画像の情報を読み込む
                    FileStream fs = new FileStream(strContentFileName, FileMode.Open, FileAccess.Read);
                    // BitmapCacheOption.OnLoad decodes the whole image into memory during Create,
                    // which is why the stream can be closed on the next line without losing the
                    // picture.
                    BitmapDecoder decoder = BitmapDecoder.Create(fs, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                    fs.Close();
                
                    // Only the first frame is used; a multi-frame file shows its first frame.
                    imgData = decoder.Frames[0];
                }

            }
            catch (System.Exception)
            {
                //エラー時はエラーイメージを返す
                return new BitmapImage(new Uri(@"/NeoResource;component/Resource/x.png", UriKind.Relative));
            }

            return imgData;
        }

        /*-------------------------------------------------
         * 機能: Binding先の型をBinding元の型に変換してBinding元へ返す
         * 引数: ①Binding先の値
         *       ②Binding元の型
         *       ③変換の為に使用する識別情報
         *       ④CultureInfo（同上）
         * 戻値: 変換しない（UnsetValue）
         *-------------------------------------------------*/
        public object ConvertBack
            (object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Windows.DependencyProperty.UnsetValue;
        }
    }

    /// <summary>
    /// Same as the content-id converter, but the bound value is already a file path, so no database
    /// lookup happens; a null or missing path ends in the catch and shows the error image.
    /// </summary>
    [ValueConversion(typeof(string), typeof(ImageSource))]
    public class FileNameImageSourceConverter : IValueConverter
    {
        /*-------------------------------------------------
         * 機能: Binding元の型をBinde先の型に変換してBinding先へ返す
         * 引数: ①Binding元の値
         *       ②Binde先の型
         *       ③変換の為に使用する識別情報
         *       ④CultureInfo
         * 戻値: Binding元の変換後の値
         *-------------------------------------------------*/
        public object Convert
            (object value, Type targetType, object parameter, CultureInfo culture)
        {
            ImageSource imgData = null;

            try
            {
                //取得したファイルパスを元にイメージ作成
                FileStream fs = new FileStream((string)value, FileMode.Open, FileAccess.Read);
                BitmapDecoder decoder = BitmapDecoder.Create(fs, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                fs.Close();
                
                imgData = decoder.Frames[0];

            }
            catch (Exception)
            {
                //エラー時はエラーイメージを返す
                return new BitmapImage(new Uri(@"/NeoResource;component/Resource/x.png", UriKind.Relative));
            }

            return imgData;
        }

        /*-------------------------------------------------
         * 機能: Binding先の型をBinding元の型に変換してBinding元へ返す
         * 引数: ①Binding先の値
         *       ②Binding元の型
         *       ③変換の為に使用する識別情報
         *       ④CultureInfo（同上）
         * 戻値: 変換しない（UnsetValue）
         *-------------------------------------------------*/
        public object ConvertBack
            (object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Windows.DependencyProperty.UnsetValue;
        }
    }

    /// <summary>
    /// Turns a keyword id into its display name from the KEYWORD reference list.
    /// </summary>
    [ValueConversion(typeof(string), typeof(string))]
    public class KeywordConverter : IValueConverter
    {
        /*-------------------------------------------------
         * 機能: Binding元の型をBinde先の型に変換してBinding先へ返す
         * 引数: ①Binding元の値
         *       ②Binde先の型
         *       ③変換の為に使用する識別情報
         *       ④CultureInfo
         * 戻値: Binding元の変換後の値
         *-------------------------------------------------*/
        public object Convert
            (object value, Type targetType, object parameter, CultureInfo culture)
        {
            string strReturn;

            try
            {
                // Null and empty values show the placeholder without a database call.
                if (value == null || (string)value == "")
                {
                    strReturn = " * * * ";
                }
                else
                {
                    List<TRefList> lstRefList;

                    lstRefList = new List<TRefList>();
                    lstRefList.Add(
                        new TRefList()
                        {
                            strListType = "KEYWORD",
                            strListId   = (string)value
                        }
                    );

                    // The one-element list carries the query key. Afterwards strName of its first
                    // entry is shown; if the list comes back empty, the index throws and the catch
                    // supplies the placeholder.
                    AdrDb.SelectRefList(lstRefList, 0, 0, AdrDb.SelectOption.None);

                    strReturn = lstRefList[0].strName;
                }
            }
            catch (System.Exception)
            {
                //エラー時は " * * * " を返す
                strReturn = " * * * ";
            }

            return strReturn;
        }

        /*-------------------------------------------------
         * 機能: Binding先の型をBinding元の型に変換してBinding元へ返す
         * 引数: ①Binding先の値
         *       ②Binding元の型
         *       ③変換の為に使用する識別情報
         *       ④CultureInfo（同上）
         * 戻値: 変換しない（UnsetValue）
         *-------------------------------------------------*/
        public object ConvertBack
            (object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Windows.DependencyProperty.UnsetValue;
        }
    }

    /// <summary>
    /// Two-way converter between a DateTime and its display text.
    /// </summary>
    [ValueConversion(typeof(DateTime), typeof(string))]
    public class DateTimeConverter : IValueConverter
    {
        /*-------------------------------------------------
         * 機能: Binding元の型をBinde先の型に変換してBinding先へ返す
         * 引数: ①Binding元の値
         *       ②Binde先の型
         *       ③変換の為に使用する識別情報
         *       ④CultureInfo
         * 戻値: Binding元の変換後の値
         *-------------------------------------------------*/
        public object Convert
            (object value, Type targetType, object parameter, CultureInfo culture)
        {
            object strReturn;

            try
            {
                // In this custom format, "/" and ":" take the current culture's date and time
                // separators and HH gives a 24-hour clock; a value that is not a DateTime fails
                // the cast and shows " * * * ".
                strReturn = ((DateTime)value).ToString("yyyy/MM/dd HH:mm:ss");
            }
            catch (System.Exception)
            {
                //エラー時は " * * * " を返す
                strReturn = " * * * ";
            }

            return strReturn;
        }

        /*-------------------------------------------------
         * 機能: Binding先の型をBinding元の型に変換してBinding元へ返す
         * 引数: ①Binding先の値
         *       ②Binding元の型
         *       ③変換の為に使用する識別情報
         *       ④CultureInfo（同上）
         * 戻値: Binding先の変換後の値
         *-------------------------------------------------*/
        public object ConvertBack
            (object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Parses with the current culture; text that cannot be read returns UnsetValue, so
                // no value is written back to the source.
                return DateTime.Parse((string)value);
            }
            catch (Exception)
            {
                return System.Windows.DependencyProperty.UnsetValue;
            }
        }

    }
}
