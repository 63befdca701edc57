/*
 * Exports patient, image and image-analysis records as tab-separated text files named PATIENT.csv,
 * IMAGE.csv and IMG_ANALYSIS.csv, encoded as Shift-JIS. Each OutputCsv_ method reads the table
 * through AdrDb. Only when that select returns Ok does it hand the list to the matching ListToCsv_
 * method with append off, so the file is rewritten from scratch. The ListToCsv_ methods can also
 * be called directly with append on, to add rows to an existing file. Each record becomes one line
 * whose fields are formatted by the private csv helpers, which keep tabs and line breaks out of
 * the values so the column and row layout survives. Failures go to AdrException.Process and come
 * back as false rather than as exceptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LanvoTor
{
    /// <summary>
    /// All members are static and share no fields, so the methods can be called in any order, and
    /// each call opens and closes its own file.
    /// </summary>
    public static class DbToCsv
    {
        /*=================================================
         * 値を CSV 出力形式に変換する
         *-------------------------------------------------
         *[引数]
         * strValue : 対象文字列
         *[戻り値]
         * 文字列
         *==================================================*/
        private static string csvStr(string strValue)
        {
            // A null string becomes an empty field, so the column count of the line stays the
            // same.
            if (strValue == null)
            {
                return "";
            }

            string outStr = strValue;

            // CRLF must be replaced before the lone CR and LF; otherwise "a\r\nb" would come out
            // as "a<CR><LF>b" instead of "a<CRLF>b".
            outStr = outStr.Replace("\r\n", "<CRLF>");
            // Tab is the field separator, so one left inside a value would shift every later
            // column; "x\ty" is written as "x<TAB>y".
            outStr = outStr.Replace("\t", "<TAB>");
            // Any CR or LF left after the pair above is replaced on its own, so a value can never
            // end a row early.
            outStr = outStr.Replace("\r", "<CR>");
            outStr = outStr.Replace("\n", "<LF>");

            return outStr;
        }

        /*=================================================
         * 値を CSV 出力形式に変換する
         *-------------------------------------------------
         *[引数]
         * nValue : 対象数値
         *[戻り値]
         * 文字列
         *==================================================*/
        private static string csvInt(int nValue)
        {
            // Plain ToString with no format string; a zero value is written as 0, never as an
            // empty field.
            return (nValue.ToString());
        }

        /*=================================================
         * 値を CSV 出力形式に変換する(Nullable型)
         *-------------------------------------------------
         *[引数]
         * nValue : 対象数値
         *[戻り値]
         * 文字列
         *==================================================*/
        private static string csvIntN(int? nValue)
        {
            // Null maps to an empty field, the same as a null string in csvStr, so a reader can
            // tell a missing value from 0.
            if (nValue == null)
            {
                return "";
            }
            else
            {
                return (nValue.ToString());
            }
        }

        /*=================================================
         * 値を CSV 出力形式に変換する
         *-------------------------------------------------
         *[引数]
         * decValue : 対象数値
         *[戻り値]
         * 文字列
         *==================================================*/
        private static string csvDec(decimal dValue, string strFormat)
        {
            // Formats with the given .NET format string and the current culture's decimal
            // separator; with "0.000", 1.5 becomes "1.500" and 1.23456 is rounded to "1.235".
            return (dValue.ToString(strFormat));
        }

        /*=================================================
         * 値を CSV 出力形式に変換する
         *-------------------------------------------------
         *[引数]
         * dtmValue : 対象日時
         *[戻り値]
         * 文字列
         *==================================================*/
        private static string csvDate(DateTime dtmValue)
        {
            // The text is whatever AdrCommon.FormatDate produces; nothing is checked here, so a
            // default DateTime.MinValue is formatted like any other date.
            return (AdrCommon.FormatDate(dtmValue));
        }

        /*=================================================
         * 値を CSV 出力形式に変換する
         *-------------------------------------------------
         *[引数]
         * dtmValue : 対象日時
         *[戻り値]
         * 文字列
         *==================================================*/
        private static string csvDateTime(DateTime dtmValue)
        {
            // Same as csvDate but goes through AdrCommon.FormatDateTime; it is used for the
            // columns that carry a time, such as the insert and update stamps.
            return (AdrCommon.FormatDateTime(dtmValue));
        }

        /*=================================================
         * CSVファイルを削除
         *-------------------------------------------------
         *[引数]
         * strFilePath : 対象ファイル名
         *[戻り値]
         * 成功 : true, 失敗 : false
         *==================================================*/
        private static bool deleteFile(string strFilePath)
        {
            // Returns true both when the file was deleted and when it did not exist, so true only
            // means no such file remains.
            try
            {
                if (File.Exists(strFilePath))
                {
                    File.Delete(strFilePath);
                }
                return true;
            }
            catch 
            {
                // Any failure, such as a locked file, denied access or a bad path, is reported
                // only as false, without a call to AdrException.Process.
                return false;
            }
        }

        /*=================================================
         * データベースから患者情報を CSV 出力する
         *-------------------------------------------------
         *[引数]
         * strCsvRoot : CSV ファイルの出力先パス
         *[戻り値]
         * 成功 : true, 失敗 : false
         *==================================================*/
        public static bool OutputCsv_PATIENT(string strCsvRoot)
        {
            AdrDb.Result enmResult = AdrDb.Result.Ok;        //DB処理結果
            List<TPatient> lstPatient = new List<TPatient>();

            try
            {
                // 患者情報を取得
                enmResult = AdrDb.SelectPatient(lstPatient, 0, 0, AdrDb.SelectOption.None);
                // On any result other than Ok the method returns false before the file is opened,
                // so an existing PATIENT.csv is left as it was.
                if (enmResult != AdrDb.Result.Ok)
                {
                    return false;
                }

                // Append is off, so the file is truncated and then holds exactly the rows just
                // selected; an empty table yields an empty file.
                return ListToCsv_PATIENT(strCsvRoot, lstPatient, false);
            }
            catch (Exception ex)
            {
                // Exceptions raised by the select are handed to AdrException.Process and turned
                // into false, so callers only need to check the return value.
                AdrException.Process(ex);
                return false;
            }
        }

        /*=================================================
         * 患者情報のリストを CSV 出力する
         *-------------------------------------------------
         *[引数]
         * strCsvRoot : CSV ファイルの出力先パス
         * lstPatient : 患者情報のリスト
         * bAppend : 追記モードで出力する（TRUE）、上書きモードで出力する（FALSE）
         *[戻り値]
         * 成功 : true, 失敗 : false
         *==================================================*/
        public static bool ListToCsv_PATIENT(string strCsvRoot, List<TPatient> lstPatient, bool bAppend)
        {
            string strFileName;                                     //CSV出力先のファイル名
            StreamWriter objWriter = null;                          //CSV出力処理
            StringBuilder strbData;                                 //データ

            // The file name is fixed and only the folder comes from the caller; Path.Combine
            // inserts the separator if strCsvRoot lacks a trailing one.
            strFileName = Path.Combine(strCsvRoot, "PATIENT.csv");

            try
            {
                // With bAppend true, lines are added after the existing content; with false, the
                // file is created or truncated. Every line is written in the Shift-JIS encoding.
                objWriter = new StreamWriter(strFileName, bAppend, System.Text.Encoding.GetEncoding("Shift-JIS"));

                // One output line per list element, in list order; nothing is sorted or filtered
                // here.
                for (var i = 0; i <  lstPatient.Count; i++)
                {
	                // A fresh builder for each row keeps one record's fields from leaking into the
	                // next line.
	                strbData = new StringBuilder();

                    // The first field has no leading tab and every later field is prefixed with
                    // one, giving 24 columns from nPttId to dtUpdDate. The order of these appends
                    // is the file's column order, so moving one shifts the columns that readers of
                    // the file see.
                    strbData.Append(csvInt(lstPatient[i].nPttId));
                    strbData.Append("\t" + csvStr(lstPatient[i].strDispPttId));
                    strbData.Append("\t" + csvStr(lstPatient[i].strName));
                    strbData.Append("\t" + csvStr(lstPatient[i].strNameK));
                    strbData.Append("\t" + csvStr(lstPatient[i].strNameR));
                    strbData.Append("\t" + csvStr(lstPatient[i].strZipCode1));
                    strbData.Append("\t" + csvStr(lstPatient[i].strZipCode2));
                    strbData.Append("\t" + csvStr(lstPatient[i].strAddress1));
                    strbData.Append("\t" + csvStr(lstPatient[i].strAddress2));
                    strbData.Append("\t" + csvStr(lstPatient[i].strAddress3));
                    strbData.Append("\t" + csvStr(lstPatient[i].strTelNo));
                    strbData.Append("\t" + csvStr(lstPatient[i].strTelNo2));
                    strbData.Append("\t" + csvStr(lstPatient[i].strEMail));
                    // The birthday is a date-only column; the entry, insert and update stamps go
                    // through csvDateTime instead.
                    strbData.Append("\t" + csvDate(lstPatient[i].dtBirthDay));
                    strbData.Append("\t" + csvStr(lstPatient[i].strSex));
                    strbData.Append("\t" + csvStr(lstPatient[i].strNote));
                    strbData.Append("\t" + csvStr(lstPatient[i].strEntryFlg));
                    strbData.Append("\t" + csvDateTime(lstPatient[i].dtEntryDate));
                    strbData.Append("\t" + csvStr(lstPatient[i].strFContentId));
                    // nMark and both filler fields are plain ints, written as numbers even when
                    // they are zero.
                    strbData.Append("\t" + csvInt(lstPatient[i].nMark));
                    strbData.Append("\t" + csvInt(lstPatient[i].nFiller1));
                    strbData.Append("\t" + csvInt(lstPatient[i].nFiller2));
                    strbData.Append("\t" + csvDateTime(lstPatient[i].dtInsDate));
                    // The line ends with the update stamp; strFContentFileName of TPatient is not
                    // part of the row.
                    strbData.Append("\t" + csvDateTime(lstPatient[i].dtUpdDate));

	                // WriteLine appends the writer's newline after the last field; because csvStr
	                // replaced every CR and LF, this is the only line break in the record.
	                objWriter.WriteLine(strbData.ToString());
                }

                // Reached after every row has been buffered; the text reaches the file when Close
                // runs in finally.
                return true;
            }
            catch (Exception ex)
            {
                // If a row fails partway through, the rows already written stay in the file once
                // finally closes it, and false is returned.
                AdrException.Process(ex);
                return false;
            }
            finally
            {
                if (objWriter != null)
                {
                    // Close flushes any buffered text and releases the file on both the success
                    // path and the failure path, so a later export can open it again.
                    objWriter.Close();
                    objWriter = null;
                }
            }
        }


        /*=================================================
         * データベースから画像情報を CSV 出力する
         *-------------------------------------------------
         *[引数]
         * strCsvRoot : CSV ファイルの出力先パス
         *[戻り値]
         * 成功 : true, 失敗 : false
         *==================================================*/
        public static bool OutputCsv_IMAGE(string strCsvRoot)
        {
            AdrDb.Result enmResult = AdrDb.Result.Ok;        //DB処理結果
            List<TImage> lstImage = new List<TImage>();

            try
            {
                // 画像情報を取得
                enmResult = AdrDb.SelectImage(lstImage, 0, 0, AdrDb.SelectOption.None);
                // Same flow as OutputCsv_PATIENT: a select result other than Ok ends the method
                // before IMAGE.csv is opened.
                if (enmResult != AdrDb.Result.Ok)
                {
                    return false;
                }

                // Rewrites IMAGE.csv with every selected image row.
                return ListToCsv_IMAGE(strCsvRoot, lstImage, false);
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
                return false;
            }
        }
   

        /*=================================================
         * 画像情報のリストを CSV 出力する
         *-------------------------------------------------
         *[引数]
         * strCsvRoot : CSV ファイルの出力先パス
         * lstImage : 画像情報のリスト
         * bAppend : 追記モードで出力する（TRUE）、上書きモードで出力する（FALSE）
         *[戻り値]
         * 成功 : true, 失敗 : false
         *==================================================*/
        public static bool ListToCsv_IMAGE(string strCsvRoot, List<TImage> lstImage, bool bAppend)
        {
            string strFileName;                                     //CSV出力先のファイル名
            StreamWriter objWriter = null;                          //CSV出力処理
            StringBuilder strbData;                                 //データ

            // Only the file name and the columns differ from ListToCsv_PATIENT; opening, looping,
            // error handling and closing work the same way.
            strFileName = Path.Combine(strCsvRoot, "IMAGE.csv");	

            try
            {
                objWriter = new StreamWriter(strFileName, bAppend, System.Text.Encoding.GetEncoding("Shift-JIS"));

                for (var i = 0; i <  lstImage.Count; i++)
                {
	                strbData = new StringBuilder();

                    // 34 tab-separated columns from nPttId to dtUpdDate; the order of these
                    // appends is the column order in the file.
                    strbData.Append(csvInt(lstImage[i].nPttId));
                    strbData.Append("\t" + csvInt(lstImage[i].nImgId));
                    strbData.Append("\t" + csvInt(lstImage[i].nImgType));
                    strbData.Append("\t" + csvInt(lstImage[i].nDentalPos));
                    strbData.Append("\t" + csvInt(lstImage[i].nDeviceId));
                    // nImgSizeY is written before nImgSizeX, so a reader must take the Y value
                    // first.
                    strbData.Append("\t" + csvInt(lstImage[i].nImgSizeY));
                    strbData.Append("\t" + csvInt(lstImage[i].nImgSizeX));
                    // The taking date keeps its time part, like the two stamps at the end of the
                    // row.
                    strbData.Append("\t" + csvDateTime(lstImage[i].dtTakingDate));
                    strbData.Append("\t" + csvStr(lstImage[i].strPMode));
                    strbData.Append("\t" + csvInt(lstImage[i].nCtPMode));
                    strbData.Append("\t" + csvStr(lstImage[i].strPOrbit));
                    strbData.Append("\t" + csvInt(lstImage[i].nVoltage));
                    strbData.Append("\t" + csvInt(lstImage[i].nECurrent));
                    strbData.Append("\t" + csvInt(lstImage[i].nApplyTime));
                    // Text fields such as the note and the keywords pass through csvStr, so any
                    // embedded tab or line break appears as a marker like <TAB>.
                    strbData.Append("\t" + csvStr(lstImage[i].strImputType));
                    strbData.Append("\t" + csvInt(lstImage[i].nResolution));
                    strbData.Append("\t" + csvStr(lstImage[i].strNote));
                    strbData.Append("\t" + csvStr(lstImage[i].strOContentId));
                    strbData.Append("\t" + csvStr(lstImage[i].strTContentId));
                    strbData.Append("\t" + csvStr(lstImage[i].strMContentId));
                    strbData.Append("\t" + csvStr(lstImage[i].strKeyword1));
                    strbData.Append("\t" + csvStr(lstImage[i].strKeyword2)); 
                    strbData.Append("\t" + csvStr(lstImage[i].strKeyword3));
                    strbData.Append("\t" + csvStr(lstImage[i].strDelFlg));
                    strbData.Append("\t" + csvInt(lstImage[i].nBkMediaNo));
                    strbData.Append("\t" + csvStr(lstImage[i].strVolLabel));
                    strbData.Append("\t" + csvStr(lstImage[i].strPhotoer));
                    strbData.Append("\t" + csvInt(lstImage[i].nImgFilter));
                    strbData.Append("\t" + csvInt(lstImage[i].nImgCalcFlag));
                    strbData.Append("\t" + csvInt(lstImage[i].nExpCorX));
                    strbData.Append("\t" + csvInt(lstImage[i].nExpCorY));
                    strbData.Append("\t" + csvInt(lstImage[i].nExpNum));
                    strbData.Append("\t" + csvDateTime(lstImage[i].dtInsDate));
                    strbData.Append("\t" + csvDateTime(lstImage[i].dtUpdDate));

	                objWriter.WriteLine(strbData.ToString());
                }

                return true;
            }
            catch (Exception ex)
            {
                // Logged and returned as false; rows written before the failure remain once the
                // writer is closed.
                AdrException.Process(ex);
                return false;
            }
            finally
            {
                if (objWriter != null)
                {
                    objWriter.Close();
                    objWriter = null;
                }
            }
        }


        /*=================================================
         * データベースから作業情報を CSV 出力する
         *-------------------------------------------------
         *[引数]
         * strCsvRoot : CSV ファイルの出力先パス
         *[戻り値]
         * 成功 : true, 失敗 : false
         *==================================================*/
        public static bool OutputCsv_IMG_ANALYSIS(string strCsvRoot)
        {
            AdrDb.Result enmResult = AdrDb.Result.Ok;        //DB処理結果
            List<TImgAnalysis> lstImgAnls = new List<TImgAnalysis>();

            try
            {
                // 作業情報を取得
                enmResult = AdrDb.SelectImgAnalysis(lstImgAnls, 0, 0, AdrDb.SelectOption.None);
                // A select result other than Ok leaves IMG_ANALYSIS.csv untouched and returns
                // false.
                if (enmResult != AdrDb.Result.Ok)
                {
                    return false;
                }

                // Overwrites the file with the full analysis list.
                return ListToCsv_IMG_ANALYSIS(strCsvRoot, lstImgAnls, false);
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
                return false;
            }
        }
   

        /*=================================================
         * 作業情報のリストを CSV 出力する
         *-------------------------------------------------
         *[引数]
         * strCsvRoot : CSV ファイルの出力先パス
         * lstImgAnls : 作業情報のリスト
         * bAppend : 追記モードで出力する（TRUE）、上書きモードで出力する（FALSE）
         *[戻り値]
         * 成功 : true, 失敗 : false
         *==================================================*/
        public static bool ListToCsv_IMG_ANALYSIS(string strCsvRoot, List<TImgAnalysis> lstImgAnls, bool bAppend)
        {
            string strFileName;                                     //CSV出力先のファイル名
            StreamWriter objWriter = null;                          //CSV出力処理
            StringBuilder strbData;                                 //データ

            // Target is IMG_ANALYSIS.csv under strCsvRoot; the rest follows the same pattern as
            // the other two writers.
            strFileName = Path.Combine(strCsvRoot, "IMG_ANALYSIS.csv");	

            try
            {
                objWriter = new StreamWriter(strFileName, bAppend, System.Text.Encoding.GetEncoding("Shift-JIS"));

                for (var i = 0; i <  lstImgAnls.Count; i++)
                {
	                strbData = new StringBuilder();

                    // 24 columns, one for each TImgAnalysis field in declaration order; a field
                    // added to the struct is not exported until a matching append is added here.
                    strbData.Append(csvInt(lstImgAnls[i].nPttId));
                    strbData.Append("\t" + csvInt(lstImgAnls[i].nImgId));
                    strbData.Append("\t" + csvInt(lstImgAnls[i].nWindowId));
                    // Calibration, contrast and gamma are decimals written with exactly three
                    // fractional digits; a contrast of 1 becomes "1.000" and 0.12345 becomes
                    // "0.123".
                    strbData.Append("\t" + csvDec(lstImgAnls[i].nCalibration, "0.000"));
                    strbData.Append("\t" + csvInt(lstImgAnls[i].nRotation));
                    strbData.Append("\t" + csvStr(lstImgAnls[i].strMirror));
                    strbData.Append("\t" + csvInt(lstImgAnls[i].nBrightness));
                    strbData.Append("\t" + csvDec(lstImgAnls[i].nContrast, "0.000"));
                    strbData.Append("\t" + csvDec(lstImgAnls[i].nGamma, "0.000"));
                    strbData.Append("\t" + csvInt(lstImgAnls[i].nSharp));
                    strbData.Append("\t" + csvInt(lstImgAnls[i].nSmooth));
                    strbData.Append("\t" + csvStr(lstImgAnls[i].strReverseFlg));
                    strbData.Append("\t" + csvStr(lstImgAnls[i].strColorFlg));
                    strbData.Append("\t" + csvStr(lstImgAnls[i].strLayerFlg));
                    // The four window edges are written in the order top, left, right, bottom.
                    strbData.Append("\t" + csvInt(lstImgAnls[i].nWindowTop));
                    strbData.Append("\t" + csvInt(lstImgAnls[i].nWindowLeft));
                    strbData.Append("\t" + csvInt(lstImgAnls[i].nWindowRight));
                    strbData.Append("\t" + csvInt(lstImgAnls[i].nWindowBottom));
                    strbData.Append("\t" + csvStr(lstImgAnls[i].strDispStatus));
                    strbData.Append("\t" + csvStr(lstImgAnls[i].strDispFlg));
                    strbData.Append("\t" + csvInt(lstImgAnls[i].nRadius));
                    strbData.Append("\t" + csvInt(lstImgAnls[i].nAmount));
                    strbData.Append("\t" + csvInt(lstImgAnls[i].nFiller1));
                    strbData.Append("\t" + csvInt(lstImgAnls[i].nFiller2));

	                objWriter.WriteLine(strbData.ToString());
                }

                return true;
            }
            catch (Exception ex)
            {
                // Logged and returned as false; rows written before the failure remain in the
                // file.
                AdrException.Process(ex);
                return false;
            }
            finally
            {
                if (objWriter != null)
                {
                    // Closing here flushes and frees the file whether the loop finished or threw.
                    objWriter.Close();
                    objWriter = null;
                }
            }
        }
    }
}
