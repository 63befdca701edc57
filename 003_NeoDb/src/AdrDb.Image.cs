/*
 * Counts rows in ORDER_LIST, reads and writes rows of the IMAGE table, and reads or writes
 * reference-list entries through GetRefList and SetRefList using fixed type and id pairs. Every
 * public method follows the same pattern. It sets its out value to zero and result to Success,
 * builds SQL text, and runs it on the shared connection _cnn. Any exception is handed to
 * ProcOracleException, and that Result is returned instead. The insert, update and delete methods
 * each take a list of TImage records and run one statement per record, summing the affected-row
 * counts. SetImageData maps a reader row onto a TImage by fixed column positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using Oracle.DataAccess.Client;

namespace LanvoTor
{
    public static partial class AdrDb
    {
        #region オーダーリスト取得処理

        /// <summary>
        /// オーダリスト データ数を取得
        /// </summary>
        /// <param name="nPttId">患者ID</param>
        /// <param name="nOrderListCount">オーダリスト取得数</param>
        /// <returns>処理結果</returns>
        public static Result GetOrderListCount(int nPttId, out int nOrderListCount)
        {
            // Success is returned unless one of the catch blocks replaces it.
            Result result = Result.Success;
            // The out value is assigned before the try, so a caller still gets 0 when the query
            // fails.
            nOrderListCount = 0;

            try
            {
                //オーダーリスト取得SQL-SELECT文作成
                string strSelect = "select";
                // COUNT(ORDER_NO) skips rows whose ORDER_NO is NULL, unlike COUNT(*).
                strSelect += "  count(ORDER_NO)";
                strSelect += "  from ORDER_LIST";
                // With the inner join, orders whose PTT_ID has no matching PATIENT row are not
                // counted.
                strSelect += "  inner join PATIENT on PATIENT.PTT_ID = ORDER_LIST.PTT_ID ";
                // The id is appended as decimal text, for example 1234 becomes "where
                // ORDER_LIST.PTT_ID = 1234".
                strSelect += "  where ORDER_LIST.PTT_ID = " + nPttId.ToString();

                using (OracleCommand cmd = new OracleCommand(strSelect, _cnn))
                {
                    using (OracleDataReader reader = cmd.ExecuteReader())
                    {
                        // A COUNT without GROUP BY yields exactly one row, so this loop assigns
                        // once; the while form just tolerates an empty result, leaving 0.
                        while (reader.Read())
                        {
                            nOrderListCount = GetIntData(reader, 0);
                        }
                    }
                }
            }
            catch (OracleException oe)
            {
                // Oracle-specific failures are converted first; the general handler below covers
                // everything else, including errors thrown while building parameters.
                result = ProcOracleException(oe);
            }
            catch (Exception ex)
            {
                // The same converter receives non-Oracle exceptions, so callers see one Result
                // type for all failures.
                result = ProcOracleException(ex);
            }
            return result;
        }

        /// <summary>
        /// オーダーリスト一覧用のオーダリスト データ数を取得
        /// </summary>
        /// <param name="nStatus">ステータス</param>
        /// <param name="strTakingPc">撮影端末ip</param>
        /// <param name="nOrderListCount">オーダリスト取得数</param>
        /// <returns>処理結果</returns>
        public static Result GetOrderListCountForOrderList(int nStatus, string strTakingPc, out int nOrderListCount)
        {
            // Defaults mirror the other count methods: Success and 0 unless the query succeeds.
            Result result = Result.Success;
            // Left at 0 if an exception occurs before the reader returns a row.
            nOrderListCount = 0;

            try
            {
                //オーダーリスト取得SQL-SELECT文作成(ORDER_TIME, PTT_ID, IMG_TYPE, ORDER_PC, TAKING_PCでグループ化))
                // ※時間が早すぎる(オーダー日時が同一)かつ同患者の同撮影種ならひとつのオーダーにまとめる為
                string strSelect = "select";
                // The five selected expressions match the GROUP BY list exactly, which Oracle
                // requires for a grouped query without aggregates.
                strSelect += "  ORDER_TIME";
                strSelect += ", ORDER_LIST.PTT_ID PTT_ID";
                strSelect += ", IMG_TYPE";
                // UPPER makes PC names that differ only in letter case fall into the same group.
                strSelect += ", UPPER(ORDER_PC)";
                strSelect += ", UPPER(TAKING_PC)";
                strSelect += " from ORDER_LIST";
                strSelect += " inner join PATIENT on PATIENT.PTT_ID = ORDER_LIST.PTT_ID ";
                // Only rows with STATUS 0 take part in the grouping.
                strSelect += " where STATUS = 0";
                // An empty string means no PC filter, so orders for every taking PC are counted. A
                // null string passes this test too, and the later ToUpper call then throws, which
                // the general catch turns into the returned Result.
                if (strTakingPc != "")
                {
                    // The placeholder is added only together with the parameter below, so SQL text
                    // and bound parameters stay in step.
                    strSelect += " AND UPPER(TAKING_PC) = :TAKING_PC ";
                }
                // Example: two rows with the same ORDER_TIME, PTT_ID and IMG_TYPE, and PC names
                // "pc1" and "PC1" in both PC columns, form one group and are counted once.
                strSelect += " group by ";
                strSelect += "   ORDER_TIME";
                strSelect += "  ,ORDER_LIST.PTT_ID ";
                strSelect += "  ,IMG_TYPE ";
                strSelect += "  ,UPPER(ORDER_PC) ";
                strSelect += "  ,UPPER(TAKING_PC) ";

                //数取得SQL-SELECT文作成
                string strSelectCount = "select";
                strSelectCount += "  count(*)";
                // Wrapping the grouped query as a subquery makes the result the number of groups,
                // not the number of rows; three rows where two share all five keys give 2.
                strSelectCount += "  from (" + strSelect + ")";

                using (OracleCommand cmd = new OracleCommand(strSelectCount, _cnn))
                {
                    if (strTakingPc != "")
                    {
                        // BindByName makes the driver match :TAKING_PC by name instead of by
                        // position.
                        cmd.BindByName = true;
                        // The value is upper-cased on the client to match UPPER(TAKING_PC) in SQL,
                        // so "pc01" finds a stored "PC01".
                        cmd.Parameters.Add(":TAKING_PC", strTakingPc.ToUpper());
                    }

                    using (OracleDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The outer COUNT(*) always returns one row, even when no group
                            // matches, giving 0.
                            nOrderListCount = GetIntData(reader, 0);
                        }
                    }
                }

            }
            catch (OracleException oe)
            {
                // Any failure leaves nOrderListCount at 0 and returns the converted Result.
                result = ProcOracleException(oe);
            }
            catch (Exception ex)
            {
                result = ProcOracleException(ex);
            }
            return result;
        }


        /// <summary>
        /// オーダリスト アプリケーション用のオーダリスト データ数を取得
        /// </summary>
        /// <param name="nPttId">患者ID</param>
        /// <param name="nStatus">ステータス</param>
        /// <param name="nOrderListCount">オーダリスト取得数</param>
        /// <returns>処理結果</returns>
        public static Result GetOrderListCount(int nPttId, int nStatus, out int nOrderListCount)
        {
            // Same defaults as the other overloads; the out value is 0 on failure.
            Result result = Result.Success;
            nOrderListCount = 0;

            try
            {
                //オーダーリスト取得SQL-SELECT文作成
                string strSelect = "select";
                strSelect += "  count(ORDER_NO)";
                strSelect += "  from ORDER_LIST";
                // This overload has no PATIENT join, so orders are counted even when no PATIENT
                // row matches PTT_ID.
                strSelect += "  where PTT_ID = " + nPttId.ToString();
                // Both integers are inlined as decimal text, so the query text differs for each
                // patient and status pair.
                strSelect += "  and   STATUS = " + nStatus.ToString();

                using (OracleCommand cmd = new OracleCommand(strSelect, _cnn))
                {
                    using (OracleDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // One row is expected from the aggregate; the value read replaces the
                            // initial 0.
                            nOrderListCount = GetIntData(reader, 0);
                        }
                    }
                }
            }
            catch (OracleException oe)
            {
                // Errors from either the command or the reader end up here and set the returned
                // Result.
                result = ProcOracleException(oe);
            }
            catch (Exception ex)
            {
                result = ProcOracleException(ex);
            }
            return result;
        }

        /// <summary>
        /// オーダリスト データ数を取得
        /// </summary>
        /// <param name="nStatus">ステータス</param>
        /// <param name="strTakingPc">撮影端末ip</param>
        /// <param name="nOrderListCount">オーダリスト取得数</param>
        /// <returns>処理結果</returns>
        public static Result GetOrderListCount(int nStatus, string strTakingPc, out int nOrderListCount)
        {
            // Unlike GetOrderListCountForOrderList, this counts individual orders, not grouped
            // ones.
            Result result = Result.Success;
            nOrderListCount = 0;

            try
            {
                //オーダーリスト取得SQL-SELECT文作成
                string strSelect = "select";
                strSelect += "  count(ORDER_NO)";
                // The join restricts the count to orders that have a PATIENT row.
                strSelect += "  from ORDER_LIST inner join PATIENT ON (ORDER_LIST.PTT_ID = PATIENT.PTT_ID) ";
                strSelect += "  where STATUS = " + nStatus.ToString();
                // The PC filter is always applied here, with no empty-string shortcut.
                strSelect += "  and   UPPER(TAKING_PC) = :TAKING_PC";

                using (OracleCommand cmd = new OracleCommand(strSelect, _cnn))
                {
                    // Named binding ties the single parameter to :TAKING_PC.
                    cmd.BindByName = true;
                    // Upper-casing the argument matches the UPPER in the WHERE clause for a
                    // case-insensitive comparison. A null strTakingPc throws here and is reported
                    // through the catch.
                    cmd.Parameters.Add(":TAKING_PC", strTakingPc.ToUpper());

                    using (OracleDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The aggregate row is read once; the count stays 0 only if no row is
                            // returned.
                            nOrderListCount = GetIntData(reader, 0);
                        }
                    }
                }
            }
            catch (OracleException oe)
            {
                result = ProcOracleException(oe);
            }
            catch (Exception ex)
            {
                result = ProcOracleException(ex);
            }
            return result;
        }

        /// <summary>
        /// オーダリスト 処置中のオーダリスト データ数を取得
        /// </summary>
        /// <param name="nPatientId">患者ID</param>
        /// <param name="enImgType">画像タイプ</param>
        /// <param name="nOrderListCount">オーダリスト取得数</param>
        /// <returns>処理結果</returns>
        public static Result GetOrderListNotCompleteCount(int nPatientId, EnImgType enImgType, out int nOrderListCount )
        {
            // The defaults hold if the query throws.
            Result result = Result.Success;
            nOrderListCount = 0;

            try
            {
                //オーダーリスト取得SQL-SELECT文作成
                string strSelect = "select";
                strSelect += "  count(ORDER_NO)";
                strSelect += "  from ORDER_LIST";
                strSelect += "  where PTT_ID = " + nPatientId.ToString();
                // The enum is cast to its underlying int, and that number is written into the SQL.
                strSelect += "  and IMG_TYPE = " + ((int)enImgType).ToString();
                // Rows with any of these three statuses are excluded. SQL "!=" is never true for a
                // NULL STATUS, so rows with NULL STATUS are excluded too.
                strSelect += "  and STATUS != " + ((int)EnStatus.Finish).ToString();
                strSelect += "  and STATUS != " + ((int)EnStatus.Error).ToString();
                strSelect += "  and STATUS != " + ((int)EnStatus.Forward).ToString();

                // There are no bind parameters; every value is already in the text.
                using (OracleCommand cmd = new OracleCommand(strSelect, _cnn))
                {

                    using (OracleDataReader reader = cmd.ExecuteReader())
                    {

                        while (reader.Read())
                        {
                            // The single count row overwrites the 0 set above.
                            nOrderListCount = GetIntData(reader, 0);
                        }
                    }
                }
            }
            catch (OracleException oe)
            {
                // A failure returns the converted Result with the count still 0.
                result = ProcOracleException(oe);
            }
            catch (Exception ex)
            {
                result = ProcOracleException(ex);
            }
            return result;
        }

        /// <summary>
        /// オーダリスト 処置完了のオーダリスト データ数を取得
        /// </summary>
        /// <param name="nPatientId">患者ID</param>
        /// <param name="nOrderListCount">オーダリスト取得数</param>
        /// <returns>処理結果</returns>
        public static Result GetOrderListCompleteCount(int nPatientId, out int nOrderListCount)
        {
            // The defaults hold if the query throws.
            Result result = Result.Success;
            nOrderListCount = 0;

            try
            {
                //オーダーリスト取得SQL-SELECT文作成
                string strSelect = "select";
                strSelect += "  count(ORDER_NO)";
                strSelect += "  from ORDER_LIST";
                strSelect += "  where PTT_ID = " + nPatientId.ToString();
                // The IN list uses the same three statuses that GetOrderListNotCompleteCount
                // excludes. For a given patient and image type, every row with a non-NULL STATUS
                // falls into exactly one of the two counts. This query does not filter on
                // IMG_TYPE.
                strSelect += "  and STATUS in (";
                // Each enum value is cast to int. The resulting text looks like "STATUS in
                // (a,b,c)", where a, b and c are the numeric values of the three statuses.
                strSelect += ((int)EnStatus.Finish).ToString();
                strSelect += "," + ((int)EnStatus.Error).ToString();
                strSelect += "," + ((int)EnStatus.Forward).ToString();
                strSelect += "  ) ";

                using (OracleCommand cmd = new OracleCommand(strSelect, _cnn))
                {

                    using (OracleDataReader reader = cmd.ExecuteReader())
                    {

                        while (reader.Read())
                        {
                            // The value read replaces the initial 0.
                            nOrderListCount = GetIntData(reader, 0);
                        }
                    }
                }
            }
            catch (OracleException oe)
            {
                // Oracle errors are converted the same way as in the other count methods.
                result = ProcOracleException(oe);
            }
            catch (Exception ex)
            {
                result = ProcOracleException(ex);
            }
            return result;
        }

        #endregion

        #region ReferenceList

        /// <summary>
        /// 参照データリスト 取得処理
        /// </summary>
        /// <param name="strGetStr">参照データリスト</param>
        /// <returns>AdrDb処理結果</returns>
        public static Result GetRefListPttId(out string strGetStr)
        {
            // Delegates to GetRefList with the list type and id fields for patient ids; the
            // fetched text comes back through strGetStr.
            return GetRefList(_strListTypePttId, _strListIdPttId, out strGetStr);
        }

        /// <summary>
        /// 参照データリスト 設定処理
        /// </summary>
        /// <param name="strSetStr">参照データリスト</param>
        /// <returns>AdrDb処理結果</returns>
        public static Result SetRefListPttId(string strSetStr)
        {
            // Writes through the same type and id pair that GetRefListPttId reads.
            return SetRefList(_strListTypePttId, _strListIdPttId, strSetStr);
        }

        /// <summary>
        /// 参照データリスト 取得処理：永久歯年齢（追加）
        /// </summary>
        /// <param name="strGetStr">参照データリスト</param>
        /// <returns>AdrDb処理結果</returns>
        public static Result GetRefListAToothAge(out string strGetStr)
        {
            // The same delegation as the patient-id list, using the permanent-tooth-age type and
            // id fields.
            return GetRefList(_strListTypeAToothAge, _strListIdAToothAge, out strGetStr);
        }

        /// <summary>
        /// 参照データリスト 設定処理：永久歯年齢(追加)
        /// </summary>
        /// <param name="strSetStr">参照データリスト</param>
        /// <returns>AdrDb処理結果</returns>
        public static Result SetRefListAToothAge(string strSetStr)
        {
            // Uses the same type and id pair as GetRefListAToothAge.
            return SetRefList(_strListTypeAToothAge, _strListIdAToothAge, strSetStr);
        }

        /// <summary>
        /// 参照データリスト 取得処理：歯学IPscann撮影PC
        /// </summary>
        /// <param name="enListIdIpscanPc">参照データリスト</param>
        /// <param name="strGetStr">参照データリスト</param>
        /// <returns>AdrDb処理結果</returns>
        public static Result GetRefListIpscanPc(EnListIdIpscanPc enListIdIpscanPc, out string strGetStr)
        {
            // ToString("D") gives the enum's numeric value as decimal text; an enum member with
            // value 2 becomes the id "2". Each enum member therefore selects its own entry under
            // the IPscan PC list type.
            return GetRefList(_strListTypeIpscanPc, enListIdIpscanPc.ToString("D"), out strGetStr);
        }

        /// <summary>
        /// 参照データリスト 設定処理：歯学IPscann撮影PC
        /// </summary>
        /// <param name="enListIdIpscanPc">参照データリスト</param>
        /// <param name="strSetStr">参照データリスト</param>
        /// <returns>AdrDb処理結果</returns>
        public static Result SetRefListIpscanPc(EnListIdIpscanPc enListIdIpscanPc, string strSetStr)
        {
            // Uses the same numeric-id conversion as GetRefListIpscanPc, so both address the same
            // entry for a given enum member.
            return SetRefList(_strListTypeIpscanPc, enListIdIpscanPc.ToString("D"), strSetStr);
        }

        /// <summary>
        /// 参照データリスト 取得処理：パノラマ撮影PC
        /// </summary>
        /// <param name="enListIdPanoPc">参照データリスト</param>
        /// <param name="strGetStr">参照データリスト</param>
        /// <returns>AdrDb処理結果</returns>
        public static Result GetRefListPanoPc(EnListIdPanoPc enListIdPanoPc, out string strGetStr)
        {
            // The panorama PC list uses the enum's numeric value as its id, like the IPscan
            // variant.
            return GetRefList(_strListTypePanoPc, enListIdPanoPc.ToString("D"), out strGetStr);
        }

        /// <summary>
        /// 参照データリスト 設定処理：パノラマ撮影PC
        /// </summary>
        /// <param name="enListIdPanoPc">参照データリスト</param>
        /// <param name="strSetStr">参照データリスト</param>
        /// <returns>AdrDb処理結果</returns>
        public static Result SetRefListPanoPc(EnListIdPanoPc enListIdPanoPc, string strSetStr)
        {
            // Writes to the entry that GetRefListPanoPc reads for the same enum member.
            return SetRefList(_strListTypePanoPc, enListIdPanoPc.ToString("D"), strSetStr);
        }

        #endregion

        #region 画像データ

        /// <summary>
        /// 画像データ 取得処理
        /// </summary>
        /// <param name="tImageData">画像データ</param>
        /// <param name="reader">DBリーダー</param>
        private static void SetImageData(ref TImage tImageData, OracleDataReader reader)
        {
            // Values are read by column position 0 to 37, so the reader's SELECT list must use
            // exactly this order. A shifted column would silently fill the wrong fields. The
            // record is passed by ref so the assignments land in the caller's variable.
            tImageData.nPttId = GetIntData(reader, 0);
            tImageData.nImgId = GetIntData(reader, 1);
            tImageData.nImgType = GetIntData(reader, 2);
            tImageData.nDentalPos = GetIntData(reader, 3);
            tImageData.nDeviceId = GetIntData(reader, 4);
            tImageData.nImgSizeY = GetIntData(reader, 5);
            tImageData.nImgSizeX = GetIntData(reader, 6);
            // Column 7 is read as a date; the insert methods write this value to TAKING_DATE.
            tImageData.dtTakingDate = GetDateTimeData(reader, 7);
            // Text columns go through GetStringData; the numeric columns around them use
            // GetIntData.
            tImageData.strPMode = GetStringData(reader, 8);
            tImageData.nCtPMode = GetIntData(reader, 9);
            tImageData.strPOrbit = GetStringData(reader, 10);
            tImageData.nVoltage = GetIntData(reader, 11);
            tImageData.nECurrent = GetIntData(reader, 12);
            tImageData.nApplyTime = GetIntData(reader, 13);
            // Column 14 is stored in strImputType; the insert and update statements write this
            // field to INPUT_TYPE.
            tImageData.strImputType = GetStringData(reader, 14);
            tImageData.nResolution = GetIntData(reader, 15);
            tImageData.strNote = GetStringData(reader, 16);
            tImageData.strOContentId = GetStringData(reader, 17);
            tImageData.strTContentId = GetStringData(reader, 18);
            tImageData.strMContentId = GetStringData(reader, 19);
            tImageData.strKeyword1 = GetStringData(reader, 20);
            tImageData.strKeyword2 = GetStringData(reader, 21);
            tImageData.strKeyword3 = GetStringData(reader, 22);
            tImageData.strDelFlg = GetStringData(reader, 23);
            tImageData.nBkMediaNo = GetIntData(reader, 24);
            tImageData.strVolLabel = GetStringData(reader, 25);
            tImageData.strPhotoer = GetStringData(reader, 26);
            tImageData.nImgFilter = GetIntData(reader, 27);
            tImageData.nImgCalcFlag = GetIntData(reader, 28);
            tImageData.nExpCorX = GetIntData(reader, 29);
            tImageData.nExpCorY = GetIntData(reader, 30);
            tImageData.nExpNum = GetIntData(reader, 31);
            // INS_DATE and UPD_DATE are read back here. InsertImage fills them with SYSDATE, while
            // InsertImageNoAdjust uses the caller's values.
            tImageData.dtInsDate = GetDateTimeData(reader, 32);
            tImageData.dtUpdDate = GetDateTimeData(reader, 33);
            // Columns 34 to 37 have no counterpart in the insert and update statements in this
            // file.
            tImageData.strOContentFileName = GetStringData(reader, 34);
            tImageData.strTContentFileName = GetStringData(reader, 35);
            tImageData.strMContentFileName = GetStringData(reader, 36);
            // The last column, 37, is read as a bool through GetBoolData.
            tImageData.blnAlbumDataFlg = GetBoolData(reader, 37);
        }

        /// <summary>
        /// 画像データ 登録処理
        /// </summary>
        /// <param name="lstGetData">ADRデータ</param>
        /// <param name="nUpdateRows">処理行数</param>
        /// <returns>処理結果</returns>
        public static Result InsertImage(List<TImage> lstGetData, out int nUpdateRows)
        {
            // Success and 0 rows are the result for an empty list.
            Result result = Result.Success;
            // Assigned before the try, so after a failure it still holds the rows inserted before
            // the failing record.
            nUpdateRows = 0;
            try
            {
                //登録SQL-INSERT文作成
                string strInsert = ("insert into IMAGE(");
                strInsert += ("  PTT_ID");
                strInsert += (", IMG_ID");
                strInsert += (", IMG_TYPE");
                strInsert += (", DENTAL_POS");
                strInsert += (", DEVICE_ID");
                strInsert += (", IMG_SIZEY");
                strInsert += (", IMG_SIZEX");
                strInsert += (", TAKING_DATE");
                strInsert += (", P_MODE");
                strInsert += (", CT_P_MODE");
                strInsert += (", P_ORBIT");
                strInsert += (", VOLTAGE");
                strInsert += (", E_CURRENT");
                strInsert += (", APPLY_TIME");
                strInsert += (", INPUT_TYPE");
                strInsert += (", RESOLUTION");
                strInsert += (", NOTE");
                strInsert += (", O_CONTENT_ID");
                strInsert += (", T_CONTENT_ID");
                strInsert += (", M_CONTENT_ID");
                strInsert += (", KEYWORD1");
                strInsert += (", KEYWORD2");
                strInsert += (", KEYWORD3");
                strInsert += (", DEL_FLG");
                strInsert += (", BK_MEDIA_NO");
                strInsert += (", VOL_LABEL");
                strInsert += (", PHOTOER");
                strInsert += (", IMG_FILTER");
                strInsert += (", IMG_CALC_FLAG");
                strInsert += (", EXP_COR_X");
                strInsert += (", EXP_COR_Y");
                strInsert += (", EXP_NUM");
                strInsert += (", INS_DATE");
                strInsert += (", UPD_DATE");
                strInsert += (")values(");
                strInsert += ("  :PTT_ID");
                strInsert += (", :IMG_ID");
                strInsert += (", :IMG_TYPE");
                strInsert += (", :DENTAL_POS");
                strInsert += (", :DEVICE_ID");
                strInsert += (", :IMG_SIZEY");
                strInsert += (", :IMG_SIZEX");
                strInsert += (", :TAKING_DATE");
                strInsert += (", :P_MODE");
                strInsert += (", :CT_P_MODE");
                strInsert += (", :P_ORBIT");
                strInsert += (", :VOLTAGE");
                strInsert += (", :E_CURRENT");
                strInsert += (", :APPLY_TIME");
                strInsert += (", :INPUT_TYPE");
                strInsert += (", :RESOLUTION");
                strInsert += (", :NOTE");
                strInsert += (", :O_CONTENT_ID");
                strInsert += (", :T_CONTENT_ID");
                strInsert += (", :M_CONTENT_ID");
                strInsert += (", :KEYWORD1");
                strInsert += (", :KEYWORD2");
                strInsert += (", :KEYWORD3");
                strInsert += (", :DEL_FLG");
                strInsert += (", :BK_MEDIA_NO");
                strInsert += (", :VOL_LABEL");
                strInsert += (", :PHOTOER");
                strInsert += (", :IMG_FILTER");
                strInsert += (", :IMG_CALC_FLAG");
                strInsert += (", :EXP_COR_X");
                strInsert += (", :EXP_COR_Y");
                strInsert += (", :EXP_NUM");
                // INS_DATE and UPD_DATE take the server's current time, so the record's dtInsDate
                // and dtUpdDate are not used by this method.
                strInsert += (", SYSDATE");
                strInsert += (", SYSDATE");
                strInsert += (")");

                // Each record is inserted by its own statement; an empty list runs nothing.
                foreach (TImage tInsData in lstGetData)
                {
                    string sqlCmd;
                    // A DateTime left at its default value is treated as "no taking date".
                    if(tInsData.dtTakingDate == default(DateTime))
                    {
                        // 撮影日時が未設定の時はSYSDATE
                        sqlCmd = strInsert.Replace(":TAKING_DATE", "SYSDATE");
                    }
                    else
                    {
                        // With a real taking date, the placeholder text is kept and bound below.
                        sqlCmd = strInsert;
                    }

                    // A new command is created per record because the SQL text can differ between
                    // records.
                    using (OracleCommand cmd = new OracleCommand(sqlCmd, _cnn))
                    {
                        cmd.BindByName = true;
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(":PTT_ID", tInsData.nPttId);
                        cmd.Parameters.Add(":IMG_ID", tInsData.nImgId);
                        cmd.Parameters.Add(":IMG_TYPE", tInsData.nImgType);
                        cmd.Parameters.Add(":DENTAL_POS", tInsData.nDentalPos);
                        cmd.Parameters.Add(":DEVICE_ID", tInsData.nDeviceId);
                        cmd.Parameters.Add(":IMG_SIZEY", tInsData.nImgSizeY);
                        cmd.Parameters.Add(":IMG_SIZEX", tInsData.nImgSizeX);
                        // The taking date is bound only when its placeholder is still in the text,
                        // so the bound names always match the placeholders.
                        if (tInsData.dtTakingDate != default(DateTime))
                        {
                            cmd.Parameters.Add(":TAKING_DATE", tInsData.dtTakingDate);
                        }

                        cmd.Parameters.Add(":P_MODE", tInsData.strPMode);
                        cmd.Parameters.Add(":CT_P_MODE", tInsData.nCtPMode);
                        cmd.Parameters.Add(":P_ORBIT", tInsData.strPOrbit);
                        cmd.Parameters.Add(":VOLTAGE", tInsData.nVoltage);
                        cmd.Parameters.Add(":E_CURRENT", tInsData.nECurrent);
                        cmd.Parameters.Add(":APPLY_TIME", tInsData.nApplyTime);
                        cmd.Parameters.Add(":INPUT_TYPE", tInsData.strImputType);
                        cmd.Parameters.Add(":RESOLUTION", tInsData.nResolution);
                        cmd.Parameters.Add(":NOTE", tInsData.strNote);
                        cmd.Parameters.Add(":O_CONTENT_ID", tInsData.strOContentId);
                        cmd.Parameters.Add(":T_CONTENT_ID", tInsData.strTContentId);
                        cmd.Parameters.Add(":M_CONTENT_ID", tInsData.strMContentId);
                        cmd.Parameters.Add(":KEYWORD1", tInsData.strKeyword1);
                        cmd.Parameters.Add(":KEYWORD2", tInsData.strKeyword2);
                        cmd.Parameters.Add(":KEYWORD3", tInsData.strKeyword3);
                        cmd.Parameters.Add(":DEL_FLG", tInsData.strDelFlg);
                        cmd.Parameters.Add(":BK_MEDIA_NO", tInsData.nBkMediaNo);
                        cmd.Parameters.Add(":VOL_LABEL", tInsData.strVolLabel);
                        cmd.Parameters.Add(":PHOTOER", tInsData.strPhotoer);
                        cmd.Parameters.Add(":IMG_FILTER", tInsData.nImgFilter);
                        cmd.Parameters.Add(":IMG_CALC_FLAG", tInsData.nImgCalcFlag);
                        cmd.Parameters.Add(":EXP_COR_X", tInsData.nExpCorX);
                        cmd.Parameters.Add(":EXP_COR_Y", tInsData.nExpCorY);
                        cmd.Parameters.Add(":EXP_NUM", tInsData.nExpNum);

                        // ExecuteNonQuery returns the number of affected rows, normally 1 per
                        // insert. If a record throws, the loop stops, and earlier inserts have
                        // already run.
                        nUpdateRows += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException oe)
            {
                result = ProcOracleException(oe);
            }
            catch (Exception ex)
            {
                result = ProcOracleException(ex);
            }
            return result;
        }

        /// <summary>
        /// 画像データ 登録処理
        /// </summary>
        /// <param name="lstGetData">ADRデータ</param>
        /// <param name="nUpdateRows">処理行数</param>
        /// <returns>処理結果</returns>
        public static Result InsertImageNoAdjust(List<TImage> lstGetData, out int nUpdateRows)
        {
            // Same defaults as InsertImage: Success, and 0 rows until statements run.
            Result result = Result.Success;
            nUpdateRows = 0;
            try
            {
                //登録SQL-INSERT文作成
                string strInsert = ("insert into IMAGE(");
                strInsert += ("  PTT_ID");
                strInsert += (", IMG_ID");
                strInsert += (", IMG_TYPE");
                strInsert += (", DENTAL_POS");
                strInsert += (", DEVICE_ID");
                strInsert += (", IMG_SIZEY");
                strInsert += (", IMG_SIZEX");
                strInsert += (", TAKING_DATE");
                strInsert += (", P_MODE");
                strInsert += (", CT_P_MODE");
                strInsert += (", P_ORBIT");
                strInsert += (", VOLTAGE");
                strInsert += (", E_CURRENT");
                strInsert += (", APPLY_TIME");
                strInsert += (", INPUT_TYPE");
                strInsert += (", RESOLUTION");
                strInsert += (", NOTE");
                strInsert += (", O_CONTENT_ID");
                strInsert += (", T_CONTENT_ID");
                strInsert += (", M_CONTENT_ID");
                strInsert += (", KEYWORD1");
                strInsert += (", KEYWORD2");
                strInsert += (", KEYWORD3");
                strInsert += (", DEL_FLG");
                strInsert += (", BK_MEDIA_NO");
                strInsert += (", VOL_LABEL");
                strInsert += (", PHOTOER");
                strInsert += (", IMG_FILTER");
                strInsert += (", IMG_CALC_FLAG");
                strInsert += (", EXP_COR_X");
                strInsert += (", EXP_COR_Y");
                strInsert += (", EXP_NUM");
                strInsert += (", INS_DATE");
                strInsert += (", UPD_DATE");
                strInsert += (")values(");
                strInsert += ("  :PTT_ID");
                strInsert += (", :IMG_ID");
                strInsert += (", :IMG_TYPE");
                strInsert += (", :DENTAL_POS");
                strInsert += (", :DEVICE_ID");
                strInsert += (", :IMG_SIZEY");
                strInsert += (", :IMG_SIZEX");
                strInsert += (", :TAKING_DATE");
                strInsert += (", :P_MODE");
                strInsert += (", :CT_P_MODE");
                strInsert += (", :P_ORBIT");
                strInsert += (", :VOLTAGE");
                strInsert += (", :E_CURRENT");
                strInsert += (", :APPLY_TIME");
                strInsert += (", :INPUT_TYPE");
                strInsert += (", :RESOLUTION");
                strInsert += (", :NOTE");
                strInsert += (", :O_CONTENT_ID");
                strInsert += (", :T_CONTENT_ID");
                strInsert += (", :M_CONTENT_ID");
                strInsert += (", :KEYWORD1");
                strInsert += (", :KEYWORD2");
                strInsert += (", :KEYWORD3");
                strInsert += (", :DEL_FLG");
                strInsert += (", :BK_MEDIA_NO");
                strInsert += (", :VOL_LABEL");
                strInsert += (", :PHOTOER");
                strInsert += (", :IMG_FILTER");
                strInsert += (", :IMG_CALC_FLAG");
                strInsert += (", :EXP_COR_X");
                strInsert += (", :EXP_COR_Y");
                strInsert += (", :EXP_NUM");
                // INS_DATE and UPD_DATE come from the caller, so copied records can keep their
                // original timestamps.
                strInsert += (", :INS_DATE");
                strInsert += (", :UPD_DATE");
                strInsert += (")");

                // The SQL text never changes here, so one command is reused for every record.
                using (OracleCommand cmd = new OracleCommand(strInsert, _cnn))
                {
                    foreach (TImage tInsData in lstGetData)
                    {
                        // Set on each pass; the value stays the same across records.
                        cmd.BindByName = true;
                        // Clearing first is required because the command is reused; otherwise each
                        // record's parameters would be appended to the previous ones.
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(":PTT_ID", tInsData.nPttId);
                        cmd.Parameters.Add(":IMG_ID", tInsData.nImgId);
                        cmd.Parameters.Add(":IMG_TYPE", tInsData.nImgType);
                        cmd.Parameters.Add(":DENTAL_POS", tInsData.nDentalPos);
                        cmd.Parameters.Add(":DEVICE_ID", tInsData.nDeviceId);
                        cmd.Parameters.Add(":IMG_SIZEY", tInsData.nImgSizeY);
                        cmd.Parameters.Add(":IMG_SIZEX", tInsData.nImgSizeX);
                        // The taking date is bound as given, including a default DateTime, which
                        // InsertImage would have replaced with SYSDATE.
                        cmd.Parameters.Add(":TAKING_DATE", tInsData.dtTakingDate);
                        cmd.Parameters.Add(":P_MODE", tInsData.strPMode);
                        cmd.Parameters.Add(":CT_P_MODE", tInsData.nCtPMode);
                        cmd.Parameters.Add(":P_ORBIT", tInsData.strPOrbit);
                        cmd.Parameters.Add(":VOLTAGE", tInsData.nVoltage);
                        cmd.Parameters.Add(":E_CURRENT", tInsData.nECurrent);
                        cmd.Parameters.Add(":APPLY_TIME", tInsData.nApplyTime);
                        cmd.Parameters.Add(":INPUT_TYPE", tInsData.strImputType);
                        cmd.Parameters.Add(":RESOLUTION", tInsData.nResolution);
                        cmd.Parameters.Add(":NOTE", tInsData.strNote);
                        cmd.Parameters.Add(":O_CONTENT_ID", tInsData.strOContentId);
                        cmd.Parameters.Add(":T_CONTENT_ID", tInsData.strTContentId);
                        cmd.Parameters.Add(":M_CONTENT_ID", tInsData.strMContentId);
                        cmd.Parameters.Add(":KEYWORD1", tInsData.strKeyword1);
                        cmd.Parameters.Add(":KEYWORD2", tInsData.strKeyword2);
                        cmd.Parameters.Add(":KEYWORD3", tInsData.strKeyword3);
                        cmd.Parameters.Add(":DEL_FLG", tInsData.strDelFlg);
                        cmd.Parameters.Add(":BK_MEDIA_NO", tInsData.nBkMediaNo);
                        cmd.Parameters.Add(":VOL_LABEL", tInsData.strVolLabel);
                        cmd.Parameters.Add(":PHOTOER", tInsData.strPhotoer);
                        cmd.Parameters.Add(":IMG_FILTER", tInsData.nImgFilter);
                        cmd.Parameters.Add(":IMG_CALC_FLAG", tInsData.nImgCalcFlag);
                        cmd.Parameters.Add(":EXP_COR_X", tInsData.nExpCorX);
                        cmd.Parameters.Add(":EXP_COR_Y", tInsData.nExpCorY);
                        cmd.Parameters.Add(":EXP_NUM", tInsData.nExpNum);
                        // The record's own insert and update dates are bound here, unlike in
                        // InsertImage.
                        cmd.Parameters.Add(":INS_DATE", tInsData.dtInsDate);
                        cmd.Parameters.Add(":UPD_DATE", tInsData.dtUpdDate);

                        // The affected rows are summed; after a failure the out value holds the
                        // count from earlier records.
                        nUpdateRows += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException oe)
            {
                result = ProcOracleException(oe);
            }
            catch (Exception ex)
            {
                result = ProcOracleException(ex);
            }
            return result;
        }

        /// <summary>
        /// 画像データ 更新処理
        /// </summary>
        /// <param name="lstGetData">ADRデータ</param>
        /// <param name="nUpdateRows">更新行数</param>
        /// <returns>処理結果</returns>
        public static Result UpdateImage( List<TImage> lstGetData, out int nUpdateRows)
        {
            // Success and 0 rows are returned for an empty list.
            Result result = Result.Success;
            nUpdateRows = 0;
            try
            {
                //更新SQL-UPDATE文作成
                string strUpdate = ("update IMAGE");
                strUpdate += (" set");
                strUpdate += ("  PTT_ID = :PTT_ID");
                // IMG_ID is set to the same value it is matched by, so it does not actually
                // change.
                strUpdate += (", IMG_ID = :IMG_ID");
                strUpdate += (", IMG_TYPE = :IMG_TYPE");
                strUpdate += (", DENTAL_POS = :DENTAL_POS");
                strUpdate += (", DEVICE_ID = :DEVICE_ID");
                strUpdate += (", IMG_SIZEY = :IMG_SIZEY");
                strUpdate += (", IMG_SIZEX = :IMG_SIZEX");
                strUpdate += (", TAKING_DATE = :TAKING_DATE");
                strUpdate += (", P_MODE = :P_MODE");
                strUpdate += (", CT_P_MODE = :CT_P_MODE");
                strUpdate += (", P_ORBIT = :P_ORBIT");
                strUpdate += (", VOLTAGE = :VOLTAGE");
                strUpdate += (", E_CURRENT = :E_CURRENT");
                strUpdate += (", APPLY_TIME = :APPLY_TIME");
                strUpdate += (", INPUT_TYPE = :INPUT_TYPE");
                strUpdate += (", RESOLUTION = :RESOLUTION");
                strUpdate += (", NOTE = :NOTE");
                strUpdate += (", O_CONTENT_ID = :O_CONTENT_ID");
                strUpdate += (", T_CONTENT_ID = :T_CONTENT_ID");
                strUpdate += (", M_CONTENT_ID = :M_CONTENT_ID");
                strUpdate += (", KEYWORD1 = :KEYWORD1");
                strUpdate += (", KEYWORD2 = :KEYWORD2");
                strUpdate += (", KEYWORD3 = :KEYWORD3");
                strUpdate += (", DEL_FLG = :DEL_FLG");
                strUpdate += (", BK_MEDIA_NO = :BK_MEDIA_NO");
                strUpdate += (", VOL_LABEL = :VOL_LABEL");
                strUpdate += (", PHOTOER = :PHOTOER");
                strUpdate += (", IMG_FILTER = :IMG_FILTER");
                strUpdate += (", IMG_CALC_FLAG = :IMG_CALC_FLAG");
                strUpdate += (", EXP_COR_X = :EXP_COR_X");
                strUpdate += (", EXP_COR_Y = :EXP_COR_Y");
                strUpdate += (", EXP_NUM = :EXP_NUM");
                // Only UPD_DATE takes the server time; INS_DATE keeps its stored value.
                strUpdate += (", UPD_DATE = SYSDATE");
                // Rows are matched by IMG_ID alone, with no PTT_ID condition, so PTT_ID can be
                // moved to another patient by this update.
                strUpdate += (" where IMG_ID = :IMG_ID");



                // The SQL text is fixed, so one command serves every record.
                using (OracleCommand cmd = new OracleCommand(strUpdate, _cnn))
                {
                    foreach (TImage tInsData in lstGetData)
                    {
                        cmd.BindByName = true;
                        // The parameters are reset per record because the command is reused.
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(":PTT_ID", tInsData.nPttId);
                        cmd.Parameters.Add(":IMG_ID", tInsData.nImgId);
                        cmd.Parameters.Add(":IMG_TYPE", tInsData.nImgType);
                        cmd.Parameters.Add(":DENTAL_POS", tInsData.nDentalPos);
                        cmd.Parameters.Add(":DEVICE_ID", tInsData.nDeviceId);
                        cmd.Parameters.Add(":IMG_SIZEY", tInsData.nImgSizeY);
                        cmd.Parameters.Add(":IMG_SIZEX", tInsData.nImgSizeX);
                        // The taking date is bound as given, with no SYSDATE substitution for a
                        // default value.
                        cmd.Parameters.Add(":TAKING_DATE", tInsData.dtTakingDate);
                        cmd.Parameters.Add(":P_MODE", tInsData.strPMode);
                        cmd.Parameters.Add(":CT_P_MODE", tInsData.nCtPMode);
                        cmd.Parameters.Add(":P_ORBIT", tInsData.strPOrbit);
                        cmd.Parameters.Add(":VOLTAGE", tInsData.nVoltage);
                        cmd.Parameters.Add(":E_CURRENT", tInsData.nECurrent);
                        cmd.Parameters.Add(":APPLY_TIME", tInsData.nApplyTime);
                        cmd.Parameters.Add(":INPUT_TYPE", tInsData.strImputType);
                        cmd.Parameters.Add(":RESOLUTION", tInsData.nResolution);
                        cmd.Parameters.Add(":NOTE", tInsData.strNote);
                        cmd.Parameters.Add(":O_CONTENT_ID", tInsData.strOContentId);
                        cmd.Parameters.Add(":T_CONTENT_ID", tInsData.strTContentId);
                        cmd.Parameters.Add(":M_CONTENT_ID", tInsData.strMContentId);
                        cmd.Parameters.Add(":KEYWORD1", tInsData.strKeyword1);
                        cmd.Parameters.Add(":KEYWORD2", tInsData.strKeyword2);
                        cmd.Parameters.Add(":KEYWORD3", tInsData.strKeyword3);
                        cmd.Parameters.Add(":DEL_FLG", tInsData.strDelFlg);
                        cmd.Parameters.Add(":BK_MEDIA_NO", tInsData.nBkMediaNo);
                        cmd.Parameters.Add(":VOL_LABEL", tInsData.strVolLabel);
                        cmd.Parameters.Add(":PHOTOER", tInsData.strPhotoer);
                        cmd.Parameters.Add(":IMG_FILTER", tInsData.nImgFilter);
                        cmd.Parameters.Add(":IMG_CALC_FLAG", tInsData.nImgCalcFlag);
                        cmd.Parameters.Add(":EXP_COR_X", tInsData.nExpCorX);
                        cmd.Parameters.Add(":EXP_COR_Y", tInsData.nExpCorY);
                        cmd.Parameters.Add(":EXP_NUM", tInsData.nExpNum);

                        // A record whose IMG_ID matches no row adds 0 and inserts nothing; a
                        // record matching several rows adds all of them.
                        nUpdateRows += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException oe)
            {
                // Statements already executed for earlier records have run; nUpdateRows holds
                // their total.
                result = ProcOracleException(oe);
            }
            catch (Exception ex)
            {
                result = ProcOracleException(ex);
            }
            return result;
        }

        /// <summary>
        /// 画像データ 削除処理
        /// </summary>
        /// <param name="lstGetData">ADRデータ</param>
        /// <param name="nDeleteRows">削除行数</param>
        /// <returns>処理結果</returns>
        public static Result DeleteImage(List<TImage> lstGetData, out int nDeleteRows)
        {
            // Success and 0 rows are returned for an empty list.
            Result result = Result.Success;
            nDeleteRows = 0;
            try
            {
                //削除SQL-DELETE文作成
                string strDelete = ("delete from IMAGE");
                // Both PTT_ID and IMG_ID must match for a row to be deleted.
                strDelete += (" where PTT_ID = :PTT_ID AND IMG_ID = :IMG_ID");

                // The command is reused for every record because the text is fixed.
                using (OracleCommand cmd = new OracleCommand(strDelete, _cnn))
                {
                    foreach (TImage tInsData in lstGetData)
                    {
                        cmd.BindByName = true;
                        // The previous record's parameters are removed before binding the next
                        // pair.
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(":PTT_ID", tInsData.nPttId);
                        cmd.Parameters.Add(":IMG_ID", tInsData.nImgId);

                        // A pair with no matching row adds 0, so nDeleteRows can be smaller than
                        // the list size without any error.
                        nDeleteRows += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException oe)
            {
                // A failure stops the loop; deletions for earlier records have already run and are
                // counted.
                result = ProcOracleException(oe);
            }
            catch (Exception ex)
            {
                result = ProcOracleException(ex);
            }
            return result;
        }

        #endregion

    }
}
