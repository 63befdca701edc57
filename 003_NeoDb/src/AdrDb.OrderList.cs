/*
 * Reads and writes the ORDER_LIST table over the shared connection _cnn, and wraps the
 * reference-list helpers for entries of the list type _strListTypeCMode. Each ORDER_LIST method
 * builds its SQL as text, binds values by name, runs the statement once per element of the
 * caller's list, adds up the affected rows, and turns any exception into a Result through
 * ProcOracleException instead of throwing. The select methods use the caller's list both for
 * search conditions and for results: they clear it, skip nRecNo rows, and then collect up to
 * nCount rows. Rows are copied into TOrderList by column position through SetOrderListData or
 * SetOrderListDataForOrderList, so each SELECT must list its columns in the order those two
 * methods read them.
 */
using Oracle.DataAccess.Client;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LanvoTor
{
    public static partial class AdrDb
    {

        public const int AllData = 0;     //すべて
        /// <summary>
        /// Marks an int field of a search-key TOrderList as "no condition". SelectOrderList and
        /// SelectOrderListForOrderList add no predicate for a field equal to -1, and
        /// ClearOrderListData sets the key fields to this value.
        /// </summary>
        public const int NO_SELECT = -1;  //未選択
        public const int MAINTE_USER_ID = 10000;//メンテユーザID
        public const int USER_NOT_SELECT = -1;

        /// <summary>
        /// ログオン操作
        /// </summary>
        private const string _LOGON = "LOGON";

        /// <summary>
        /// データベース名
        /// </summary>
        private static string _strDBName;

        /// <summary>
        /// ユーザ名
        /// </summary>
        private static string _strUser;

        /// <summary>
        /// パスワード
        /// </summary>
        private static string _strPass;

        /// <summary>
        /// 最終エラー番号
        /// </summary>
        private static int _nLastErrNumber;

        /// <summary>
        /// 最終エラーメッセージ
        /// </summary>
        private static string _strLastErrMessage;
        public static int nPatinetId;
        public static int nProcId;

        /// <summary>
        /// ログ情報
        /// </summary>
        private static readonly System.Collections.Concurrent.ConcurrentQueue<TLogs> _queLogs = new System.Collections.Concurrent.ConcurrentQueue<TLogs>();

        /// <summary>
        /// 撮影モードリストテーブルに登録されているデータを取得する
        /// </summary>
        /// <param name="enListIdCMode">[I] 値 Enum</param>
        /// <param name="strGetStr">[O] 取得データ</param>
        /// <returns>Error 番号</returns>
        public static Result GetRefListCMode(EnListIdCMode enListIdCMode, out string strGetStr)
        {
            // The enum's int value is zero-padded to two digits to form the list id, so value 3
            // becomes "03" and value 12 becomes "12"; values of 100 or more keep all their digits.
            return GetRefList(_strListTypeCMode, string.Format("{0,0:D2}", (int)enListIdCMode), out strGetStr);
        }

        /// <summary>
        /// 撮影モードリストテーブルに登録されているデータを全て取得する
        /// </summary>
        /// <param name="srdRefList">[O] 取得データ</param>
        /// <returns>Error 番号</returns>
        public static Result GetRefListCModeAll(out SortedDictionary<string, string> srdRefList)
        {
            // The dictionary is created before the query runs, so the out parameter is set even
            // when SelectRefList fails, and the caller then gets an empty dictionary along with
            // the error Result.
            srdRefList = new SortedDictionary<string, string>();
            List<TRefList> lst;
            Result nRet;
            int nCnt;

            List<TRefList> lstSelect = new List<TRefList>();
            // The only condition element sets nothing but strListType, so the request covers every
            // entry of that list type.
            lstSelect.Add(new TRefList { strListType = _strListTypeCMode });

            lst = lstSelect;

            // The entries are read back from lst after this call, so the method depends on
            // SelectRefList leaving its results in the same list object it was given.
            nRet = SelectRefList(lst, 0, 0, SelectOption.None);
            if (nRet == Result.Success)
            {
                for (nCnt = 0; nCnt < lst.Count; nCnt++)
                {
                    // Keys are strListId strings held in the default string order. A repeated
                    // strListId makes SortedDictionary.Add throw ArgumentException, and nothing in
                    // this method catches it.
                    srdRefList.Add(lst[nCnt].strListId, lst[nCnt].strName);
                }
            }
            return nRet;
        }

        /// <summary>
        /// 撮影モードリストテーブルにデータをセットする
        /// </summary>
        /// <param name="enListIdCMode">[I] 値 Enum</param>
        /// <param name="strSetStr">[I] 登録データ</param>
        /// <returns></returns>
        public static Result SetRefListCMode(EnListIdCMode enListIdCMode, string strSetStr)
        {
            // Uses the same two-digit id formatting as GetRefListCMode, so a value written here is
            // found again by the getter for the same enum member.
            return SetRefList(_strListTypeCMode, string.Format("{0,0:D2}", (int)enListIdCMode), strSetStr);
        }

        /// <summary>
        /// データリーダからオーダリストデータへセットする
        /// </summary>
        /// <param name="tOrderListData">[O] データ</param>
        /// <param name="reader">[I] ﾃﾞｰﾀﾘｰﾀﾞ</param>
        private static void SetOrderListData(ref TOrderList tOrderListData, OracleDataReader reader)
        {
            // Ordinals 0 to 16 follow the column order of the SELECT in SelectOrderList and of the
            // outer select in SelectOrderListForWaitOrderList. Both queries return UPPER(ORDER_PC)
            // and UPPER(TAKING_PC) at positions 3 and 4, so the PC names come back upper-case.
            // Moving a column in either query shifts every field after it.
            tOrderListData.dtOrderTime = GetDateTimeData(reader, 0);
            tOrderListData.nPttId = GetIntData(reader, 1);
            tOrderListData.nImgType = GetIntData(reader, 2);
            tOrderListData.strOrderPC = GetStringData(reader, 3);
            tOrderListData.strTakingPC = GetStringData(reader, 4);
            tOrderListData.nStatus = GetIntData(reader, 5);
            tOrderListData.nImgId = GetIntData(reader, 6);
            tOrderListData.nDentalPos = GetIntData(reader, 7);
            tOrderListData.nOrderNo = GetIntData(reader, 8);
            tOrderListData.nVoltage = GetIntData(reader, 9);
            tOrderListData.nECurrent = GetIntData(reader, 10);
            tOrderListData.nApplyTime = GetIntData(reader, 11);
            tOrderListData.nPCond = GetIntData(reader, 12);
            tOrderListData.nPhotoMode = GetIntData(reader, 13);
            tOrderListData.nPhotoMode2 = GetIntData(reader, 14);
            tOrderListData.nPOrbit = GetIntData(reader, 15);
            tOrderListData.strPhotoer = GetStringData(reader, 16);
        }

        /// <summary>
        /// データリーダからオーダリストデータへセットする
        /// </summary>
        /// <param name="tOrderListData">[O] データ</param>
        /// <param name="reader">[I] ﾃﾞｰﾀﾘｰﾀﾞ</param>
        private static void SetOrderListDataForOrderList(ref TOrderList tOrderListData, OracleDataReader reader)
        {
            // Ordinals 0 to 8 follow the outer select (strSql3) of SelectOrderListForOrderList.
            // Position 8 is the correlated MAX(STATUS) subquery, not the raw STATUS column, and
            // only these nine fields are filled.
            tOrderListData.nOrderNo = GetIntData(reader, 0);
            tOrderListData.dtOrderTime = GetDateTimeData(reader, 1);
            tOrderListData.nPttId = GetIntData(reader, 2);
            tOrderListData.nImgType = GetIntData(reader, 3);
            tOrderListData.strOrderPC = GetStringData(reader, 4);
            tOrderListData.strTakingPC = GetStringData(reader, 5);
            tOrderListData.nDentalPos = GetIntData(reader, 6);
            tOrderListData.nPhotoMode = GetIntData(reader, 7);
            tOrderListData.nStatus = GetIntData(reader, 8);
        }

        /// <summary>
        /// オーダリストデータをクリアする
        /// nPttId=-1,nOrderNo=-1,strOrderPC=null,strTakingPC=null,nStatus=-1
        /// </summary>
        /// <param name="tOrderList">[O] データ</param>
        private static void ClearOrderListData(ref TOrderList tOrderList)
        {
            // Only these five fields are reset, and they are the ones the select builders check
            // before adding a predicate. A cleared element therefore contributes no condition
            // until the caller sets one of them. dtOrderTime and the other fields keep whatever
            // the new instance already held.
            tOrderList.nPttId = NO_SELECT;

            tOrderList.nOrderNo = NO_SELECT;
            tOrderList.strOrderPC = null;
            tOrderList.strTakingPC = null;
            tOrderList.nStatus = NO_SELECT;
        }

        #region 追加
        /// <summary>
        /// オーダリストテーブルにデータを登録する
        /// </summary>
        /// <param name="lstGetData">[I] 取得条件データ </param>
        /// <param name="nUpdateRows">[O] 更新件数</param>
        /// <returns>Error番号</returns>
        public static Result InsertOrderList(List<TOrderList> lstGetData, out int nUpdateRows, bool blnNowOrderTime)
        {
            Result nRet = Result.Success;

            // The row count is set to zero before the try block, so it is assigned even when the
            // first statement fails.
            nUpdateRows = 0;

            try
            {
                //SQL文生成
                string strSql = "insert into ORDER_LIST(";

                // This column list and the VALUES list below must stay in the same order; the bind
                // names are matched by name, but the column positions are not.
                strSql += "  ORDER_TIME";
                strSql += ", PTT_ID";
                strSql += ", IMG_TYPE";
                strSql += ", ORDER_PC";
                strSql += ", TAKING_PC";
                strSql += ", STATUS";
                strSql += ", IMG_ID";
                strSql += ", DENTAL_POS";
                strSql += ", ORDER_NO";
                strSql += ", VOLTAGE";
                strSql += ", E_CURRENT";
                strSql += ", APPLY_TIME";
                strSql += ", P_COND";
                strSql += ", PHOTO_MODE";
                strSql += ", PHOTO_MODE2";
                strSql += ", P_ORBIT";
                strSql += ", PHOTOER";
                strSql += ")values(";
                strSql += "  :ORDER_TIME";
                strSql += ", :PTT_ID";
                strSql += ", :IMG_TYPE";
                strSql += ", :ORDER_PC";
                strSql += ", :TAKING_PC";
                strSql += ", :STATUS";
                strSql += ", :IMG_ID";
                strSql += ", :DENTAL_POS";
                // ORDER_NO always comes from the database sequence, so whatever nOrderNo the
                // caller put in an element is ignored on insert.
                strSql += ", SEQ_ORDER_NO.NEXTVAL";
                strSql += ", :VOLTAGE";
                strSql += ", :E_CURRENT";
                strSql += ", :APPLY_TIME";
                strSql += ", :P_COND";
                strSql += ", :PHOTO_MODE";
                strSql += ", :PHOTO_MODE2";
                strSql += ", :P_ORBIT";
                strSql += ", :PHOTOER";
                strSql += ")";

                // The time is taken once, before the loop, so every row inserted in one call with
                // blnNowOrderTime gets the same ORDER_TIME. Other code depends on that shared
                // time: SelectOrderListForWaitOrderList groups IMG_TYPE 1 rows by ORDER_TIME, and
                // UpdateOrderListForOrderList matches rows on it.
                DateTime dtNow = DateTime.Now;

                //コマンド取得
                using (OracleCommand cmd = new OracleCommand(strSql, _cnn))
                {
                    // One INSERT runs per element on the same command. An empty list runs nothing
                    // and returns Success with nUpdateRows at 0.
                    foreach (TOrderList tOrderListData in lstGetData)
                    {
                        //バインド変数をパラメータ名で設定
                        cmd.BindByName = true;

                        // The command object is reused, so the previous element's parameters must
                        // be removed first. Without this, a second set of parameters with the same
                        // names would be added on top of the first.
                        cmd.Parameters.Clear();

                        // When the flag is true, the element's own dtOrderTime is ignored in
                        // favour of the shared time captured above.
                        if (blnNowOrderTime)
                        {
                            cmd.Parameters.Add(":ORDER_TIME", dtNow);
                        }
                        else
                        {
                            cmd.Parameters.Add(":ORDER_TIME", tOrderListData.dtOrderTime);
                        }
                        cmd.Parameters.Add(":PTT_ID", tOrderListData.nPttId);
                        cmd.Parameters.Add(":IMG_TYPE", tOrderListData.nImgType);
                        cmd.Parameters.Add(":ORDER_PC", tOrderListData.strOrderPC);
                        cmd.Parameters.Add(":TAKING_PC", tOrderListData.strTakingPC);
                        cmd.Parameters.Add(":STATUS", tOrderListData.nStatus);
                        cmd.Parameters.Add(":IMG_ID", tOrderListData.nImgId);
                        cmd.Parameters.Add(":DENTAL_POS", tOrderListData.nDentalPos);

                        cmd.Parameters.Add(":VOLTAGE", tOrderListData.nVoltage);
                        cmd.Parameters.Add(":E_CURRENT", tOrderListData.nECurrent);
                        cmd.Parameters.Add(":APPLY_TIME", tOrderListData.nApplyTime);
                        cmd.Parameters.Add(":P_COND", tOrderListData.nPCond);
                        cmd.Parameters.Add(":PHOTO_MODE", tOrderListData.nPhotoMode);

                        cmd.Parameters.Add(":PHOTO_MODE2", tOrderListData.nPhotoMode2);
                        cmd.Parameters.Add(":P_ORBIT", tOrderListData.nPOrbit);
                        cmd.Parameters.Add(":PHOTOER", tOrderListData.strPhotoer);

                        // Each INSERT adds one row, so a full success leaves nUpdateRows equal to
                        // lstGetData.Count.
                        nUpdateRows += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException ex)
            {
                // No transaction is opened here. If a later element fails, the rows already
                // executed stay counted in nUpdateRows and the loop stops at the failing element.
                nRet = ProcOracleException(ex);
            }
            catch (Exception ex)
            {
                // Any other exception goes through the same handler, so this method returns a
                // Result rather than throwing.
                nRet = ProcOracleException(ex);
            }
            return nRet;
        }

        public static Result InsertOrderList(List<TOrderList> lstGetData, out int nUpdateRows)
        {
            // Convenience overload that always stamps every row with the current time.
            return InsertOrderList(lstGetData, out nUpdateRows, true);
        }
        #endregion 追加

        #region 更新
        /// <summary>
        /// オーダリストテーブルのデータを更新する
        /// 検索条件はORDER_NO
        /// </summary>
        /// <param name="lstGetData">[I] 取得条件データ </param>
        /// <param name="nUpdateRows">[O] 更新件数</param>
        /// <returns>Error番号</returns>
        public static Result UpdateOrderList(List<TOrderList> lstGetData, out int nUpdateRows)
        {
            Result nRet = Result.Success;

            nUpdateRows = 0;
            try
            {
                //SQL文生成
                string strSql = "update ORDER_LIST";

                //SET文生成
                strSql += " set";
                // Every column except ORDER_NO is overwritten from the element. A caller changing
                // one field must therefore pass a fully populated TOrderList, or the remaining
                // columns get whatever the element holds.
                strSql += "   ORDER_TIME        = :ORDER_TIME";
                strSql += " , PTT_ID            = :PTT_ID";
                strSql += " , IMG_TYPE          = :IMG_TYPE";
                strSql += " , ORDER_PC          = :ORDER_PC";
                strSql += " , TAKING_PC         = :TAKING_PC";
                strSql += " , STATUS            = :STATUS";
                strSql += " , IMG_ID            = :IMG_ID";
                strSql += " , DENTAL_POS        = :DENTAL_POS";
                strSql += " , VOLTAGE           = :VOLTAGE";
                strSql += " , E_CURRENT         = :E_CURRENT";
                strSql += " , APPLY_TIME        = :APPLY_TIME";
                strSql += " , P_COND            = :P_COND";
                strSql += " , PHOTO_MODE        = :PHOTO_MODE";
                strSql += " , PHOTO_MODE2       = :PHOTO_MODE2";
                strSql += " , P_ORBIT           = :P_ORBIT";
                strSql += " , PHOTOER           = :PHOTOER";


                //WHERE文生成
                strSql += " where ORDER_NO = :ORDER_NO";


                //コマンド取得
                using (OracleCommand cmd = new OracleCommand(strSql, _cnn))
                {
                    // One UPDATE runs per element, matched on ORDER_NO alone. An ORDER_NO that
                    // does not exist updates 0 rows without raising an error.
                    foreach (TOrderList tOrderListData in lstGetData)
                    {
                        //バインド変数をパラメータ名で設定
                        cmd.BindByName = true;

                        cmd.Parameters.Clear();

                        cmd.Parameters.Add(":ORDER_TIME", tOrderListData.dtOrderTime);
                        cmd.Parameters.Add(":PTT_ID", tOrderListData.nPttId);
                        cmd.Parameters.Add(":IMG_TYPE", tOrderListData.nImgType);
                        cmd.Parameters.Add(":ORDER_PC", tOrderListData.strOrderPC);
                        cmd.Parameters.Add(":TAKING_PC", tOrderListData.strTakingPC);
                        cmd.Parameters.Add(":STATUS", tOrderListData.nStatus);
                        cmd.Parameters.Add(":IMG_ID", tOrderListData.nImgId);
                        cmd.Parameters.Add(":DENTAL_POS", tOrderListData.nDentalPos);

                        // ORDER_NO is added in the middle of the other parameters. This works
                        // because BindByName matches values to placeholder names rather than to
                        // their position in the SQL.
                        cmd.Parameters.Add(":ORDER_NO", tOrderListData.nOrderNo);

                        cmd.Parameters.Add(":VOLTAGE", tOrderListData.nVoltage);
                        cmd.Parameters.Add(":E_CURRENT", tOrderListData.nECurrent);
                        cmd.Parameters.Add(":APPLY_TIME", tOrderListData.nApplyTime);
                        cmd.Parameters.Add(":P_COND", tOrderListData.nPCond);
                        cmd.Parameters.Add(":PHOTO_MODE", tOrderListData.nPhotoMode);

                        cmd.Parameters.Add(":PHOTO_MODE2", tOrderListData.nPhotoMode2);
                        cmd.Parameters.Add(":P_ORBIT", tOrderListData.nPOrbit);
                        cmd.Parameters.Add(":PHOTOER", tOrderListData.strPhotoer);

                        // For each element, ExecuteNonQuery returns 0 or 1 here as long as
                        // ORDER_NO is unique in the table.
                        nUpdateRows += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException ex)
            {
                nRet = ProcOracleException(ex);
            }
            catch (Exception ex)
            {
                nRet = ProcOracleException(ex);
            }
            return nRet;
        }

        /// <summary>
        /// オーダリストテーブルのデータを更新する
        /// 未処理とフォーマット時間とIDと装置IDの登録データ以外の再開情報が更新対象
        /// </summary>
        /// <param name="lstGetData">[I] 取得条件データ </param>
        /// <param name="nUpdateRows">[O] 更新件数</param>
        /// <returns>Error番号</returns>
        public static Result UpdateOrderListForOrderList(List<TOrderList> lstGetData, out int nUpdateRows)
        {
            Result nRet = Result.Success;

            nUpdateRows = 0;
            try
            {
                //SQL文生成
                string strSql = "update ORDER_LIST";

                //SET文生成
                strSql += " set";
                // The status is a fixed literal 5; no value from the element is written.
                strSql += " STATUS           = 5";

                //WHERE文生成
                strSql += " where ORDER_TIME        = :ORDER_TIME";
                // The key is order time, patient, image type, order PC and taking PC, not
                // ORDER_NO. All rows sharing that key are updated together. That includes several
                // IMG_TYPE 1 rows with the same time that SelectOrderListForOrderList returned as
                // one merged row.
                strSql += " and   PTT_ID            = :PTT_ID";
                strSql += " and   IMG_TYPE          = :IMG_TYPE";
                // PC names are compared case-insensitively: the column is upper-cased in SQL and
                // the bound value in C#, so "pc01" matches a stored "PC01".
                strSql += " and   UPPER(ORDER_PC)   = :ORDER_PC";
                strSql += " and   UPPER(TAKING_PC)  = :TAKING_PC";

                //コマンド取得
                using (OracleCommand cmd = new OracleCommand(strSql, _cnn))
                {
                    foreach (TOrderList tOrderListData in lstGetData)
                    {
                        //バインド変数をパラメータ名で設定
                        cmd.BindByName = true;

                        cmd.Parameters.Clear();

                        cmd.Parameters.Add(":ORDER_TIME", tOrderListData.dtOrderTime);
                        cmd.Parameters.Add(":PTT_ID", tOrderListData.nPttId);
                        cmd.Parameters.Add(":IMG_TYPE", tOrderListData.nImgType);
                        // A null strOrderPC or strTakingPC throws in ToUpper. The general catch
                        // below turns that into the returned Result, and elements before it have
                        // already been updated.
                        cmd.Parameters.Add(":ORDER_PC", tOrderListData.strOrderPC.ToUpper());
                        cmd.Parameters.Add(":TAKING_PC", tOrderListData.strTakingPC.ToUpper());

                        // The count may grow by more than one per element when several rows share
                        // the key.
                        nUpdateRows += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException ex)
            {
                nRet = ProcOracleException(ex);
            }
            catch (Exception ex)
            {
                nRet = ProcOracleException(ex);
            }
            return nRet;
        }
        #endregion 更新

        #region 削除
        /// <summary>
        /// オーダリストテーブルのデータを削除する
        /// </summary>
        /// <param name="lstGetData">[I] 取得条件データ </param>
        /// <param name="nDeleteRows">[O] 削除件数</param>
        /// <returns>Error番号</returns>
        public static Result DeleteOrderList(List<TOrderList> lstGetData, out int nDeleteRows)
        {
            Result nRet = Result.Success;

            nDeleteRows = 0;

            try
            {
                //DELETE文生成
                string strSql = "delete from ORDER_LIST";

                //WHERE文生成
                strSql += " where PTT_ID = :PTT_ID";

                //コマンド取得
                using (OracleCommand cmd = new OracleCommand(strSql, _cnn))
                {
                    // Deletes every order of each listed patient, not one order. If the same
                    // patient appears twice, the second statement finds nothing: for two elements
                    // with nPttId 7 holding three orders, nDeleteRows ends at 3.
                    foreach (TOrderList tOrderListData in lstGetData)
                    {
                        //バインド変数をパラメータ名で設定
                        cmd.BindByName = true;

                        cmd.Parameters.Clear();

                        // Only nPttId is read from each element; all other fields are ignored.
                        cmd.Parameters.Add(":PTT_ID", tOrderListData.nPttId);

                        nDeleteRows += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException ex)
            {
                nRet = ProcOracleException(ex);
            }
            catch (Exception ex)
            {
                nRet = ProcOracleException(ex);
            }
            return nRet;
        }

        /// <summary>
        /// オーダ番号でオーダリストテーブルのデータを削除する
        /// </summary>
        /// <param name="lstGetData">[I] 取得条件データ </param>
        /// <param name="nDeleteRows">[O] 削除件数</param>
        /// <returns>Error番号</returns>
        public static Result DeleteOrderListByOrderNo(List<TOrderList> lstGetData, out int nDeleteRows)
        {
            Result nRet = Result.Success;

            nDeleteRows = 0;

            try
            {
                //DELETE文生成
                string strSql = "delete from ORDER_LIST";

                //WHERE文生成
                strSql += " where ORDER_NO = :ORDER_NO";

                //コマンド取得
                using (OracleCommand cmd = new OracleCommand(strSql, _cnn))
                {
                    foreach (TOrderList tOrderListData in lstGetData)
                    {
                        //バインド変数をパラメータ名で設定
                        cmd.BindByName = true;

                        cmd.Parameters.Clear();

                        // Only nOrderNo is read. Each element removes at most the one row with
                        // that number, so the count never exceeds the list length as long as
                        // ORDER_NO is unique.
                        cmd.Parameters.Add(":ORDER_NO", tOrderListData.nOrderNo);

                        nDeleteRows += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException ex)
            {
                nRet = ProcOracleException(ex);
            }
            catch (Exception ex)
            {
                nRet = ProcOracleException(ex);
            }

            return nRet;
        }
        #endregion 削除

        #region 参照
        /// <summary>
        /// オーダリストテーブルからデータを取得する
        /// </summary>
        /// <param name="lstGetData">[I] 取得条件データ (Listの先頭要素から条件材料、参照結果を含んでいる)</param>
        /// <param name="nRecNo">[I] 取得開始行番号</param>
        /// <param name="nCount">[I] 取得件数</param>
        /// <param name="option">[I] 行ロック条件</param>
        /// <returns>Error 番号</returns>
        public static Result SelectOrderList(List<TOrderList> lstGetData, int nRecNo, int nCount, SelectOption option)
        {

           Result nRet = Result.Success;


            try
            {
                //SQL文生成
                string strSql;

                string strWhere;
                // Tracks whether a WHERE has been written yet. The first non-empty element opens
                // the clause, and every later one is joined with OR.
                bool bFirstFlg = false;
                // Bound parameters are collected here while the text is built and are attached to
                // the command only after the SQL is complete.
                List<OracleParameter> lstParam = new List<OracleParameter>();

                //SELECT文生成
                strSql = "select";
                strSql += "  ORDER_TIME";
                // PTT_ID exists in both ORDER_LIST and PATIENT after the join below, so it is
                // qualified here and in the WHERE clause.
                strSql += ", ORDER_LIST.PTT_ID PTT_ID";
                strSql += ", IMG_TYPE";
                strSql += ", UPPER(ORDER_PC)";
                strSql += ", UPPER(TAKING_PC)";
                strSql += ", STATUS";
                strSql += ", IMG_ID";
                strSql += ", DENTAL_POS";
                strSql += ", ORDER_NO";
                strSql += ", VOLTAGE";
                strSql += ", E_CURRENT";
                strSql += ", APPLY_TIME";
                strSql += ", P_COND";
                strSql += ", PHOTO_MODE";
                strSql += ", PHOTO_MODE2";
                strSql += ", P_ORBIT";
                strSql += ", PHOTOER";

                //FROM文生成
                strSql += " from ORDER_LIST";
                // The inner join drops any order whose PTT_ID has no PATIENT row, so such orders
                // never appear in the results even though they exist in ORDER_LIST.
                strSql += " inner join PATIENT on PATIENT.PTT_ID = ORDER_LIST.PTT_ID ";

                //WHERE文生成
                for (int nCnt = 0; nCnt < lstGetData.Count; nCnt++)
                {

                    // Conditions inside one element are joined with AND. Each element becomes one
                    // parenthesised group, and the groups are joined with OR.
                    strWhere = "";

                    // Integer keys are written into the SQL as literal text; only the PC names go
                    // through bind variables.
                    if (lstGetData[nCnt].nOrderNo != AdrDb.NO_SELECT)
                    {
                        strWhere += " ORDER_NO = " + Convert.ToString(lstGetData[nCnt].nOrderNo);
                    }
                    if (lstGetData[nCnt].nPttId != AdrDb.NO_SELECT)
                    {
                        if (strWhere != "")
                        {
                            strWhere += " AND ";
                        }

                        strWhere += " ORDER_LIST.PTT_ID = " + Convert.ToString(lstGetData[nCnt].nPttId);
                    }
                    if (lstGetData[nCnt].strOrderPC != null)
                    {
                        if (strWhere != "")
                        {
                            strWhere += " AND ";
                        }

                        // The parameter name carries the element index, so two elements with
                        // different order PCs bind separately: element 0 uses :SEL_ORDER_PC0 and
                        // element 1 uses :SEL_ORDER_PC1.
                        strWhere += " UPPER(ORDER_PC) = :SEL_ORDER_PC" + nCnt + " ";
                        lstParam.Add(new OracleParameter(":SEL_ORDER_PC" + nCnt, lstGetData[nCnt].strOrderPC.ToUpper()));
                    }
                    if (lstGetData[nCnt].strTakingPC != null)
                    {
                        if (strWhere != "")
                        {
                            strWhere += " AND ";
                        }

                        strWhere += " UPPER(TAKING_PC) = :SEL_TAKING_PC" + nCnt + " ";
                        lstParam.Add(new OracleParameter(":SEL_TAKING_PC" + nCnt, lstGetData[nCnt].strTakingPC.ToUpper()));
                    }
                    // Status is a condition only when it is not -1, so a cleared element matches
                    // every status.
                    if (lstGetData[nCnt].nStatus != AdrDb.NO_SELECT)
                    {
                        if (strWhere != "")
                        {
                            strWhere += " AND ";
                        }

                        strWhere += " STATUS = " + Convert.ToString(lstGetData[nCnt].nStatus);
                    }

                    // For example, elements {nOrderNo=5} and {nPttId=7, nStatus=0} produce "where
                    // ( ORDER_NO = 5 ) or ( ORDER_LIST.PTT_ID = 7 AND STATUS = 0 )". If every
                    // element is empty, no WHERE is written and all joined rows are selected.
                    if (strWhere != "")
                    {
                        if (bFirstFlg == false)
                        {
                            strSql += " where ( " + strWhere + " ) ";
                            bFirstFlg = true;
                        }
                        else
                        {
                            strSql += " or ( " + strWhere + " ) ";
                        }
                    }
                }

                //ORDER BY文生成
                strSql += " order by ORDER_TIME asc";

                //行ロック
                if (option == SelectOption.Lock)
                {
                    // With NOWAIT, Oracle fails at once if another session already holds a lock on
                    // a selected row. That error comes back through the catch as a Result, and no
                    // rows are returned.
                    strSql += " for update nowait";
                }

                //リスト初期化
                lstGetData.Clear();
                //コマンドを取得
                using (OracleCommand cmd = new OracleCommand(strSql, _cnn))
                {
                    //バインド変数をパラメータ名で設定
                    cmd.BindByName = true;
                    // Parameters are attached to the command only now, after lstGetData has
                    // already been cleared, so the conditions exist only in the SQL text and
                    // lstParam.
                    foreach (OracleParameter param in lstParam)
                    {
                        cmd.Parameters.Add(param);
                    }

                    //データリーダを取得
                    using (OracleDataReader reader = cmd.ExecuteReader())
                    {
                        //指定の行数だけ移動
                        for (int nCnt = 0; nCnt < nRecNo; nCnt++)
                        {
                            // Skips the first nRecNo rows for paging. If fewer rows exist than
                            // nRecNo, the while loop below reads nothing and the list stays empty.
                            reader.Read();
                        }

                        //データを取得するまでデータリーダを進める
                        while (reader.Read())
                        {
                            //データ格納リストに患者データをセット
                            TOrderList tPatientData = new TOrderList();
                            // Each row becomes a new TOrderList, filled by column position.
                            SetOrderListData(ref tPatientData, reader);
                            lstGetData.Add(tPatientData);

                            //取得件数に達したらブレーク
                            if (lstGetData.Count == nCount)
                            {
                                // The check runs only after an Add, so an nCount of 0 or less
                                // never equals the list size and every remaining row is read.
                                break;
                            }
                        }
                    }
                }
            }
            catch (OracleException ex)
            {
                // On failure the list may already have been cleared or partly filled, so callers
                // should check the Result before using lstGetData.
                nRet = ProcOracleException(ex);
            }
            catch (Exception ex)
            {
                nRet = ProcOracleException(ex);
            }

            return nRet;
        }
        /// <summary>
        /// オーダリストテーブルからデータを取得する
        /// オーダリストのみ
        /// </summary>
        /// <param name="strTakingPc">[I] 取得条件データ StringBox用</param>
        /// <param name="lstGetData">[I] 取得条件データ (Listの先頭要素から条件材料、参照結果を含んでいる)</param>
        /// <param name="nRecNo">[I] 取得開始行番号</param>
        /// <param name="nCount">[I] 取得件数</param>
        /// <param name="option">[I] 行ロック条件</param>
        /// <returns>Error 番号</returns>
        public static Result SelectOrderListForOrderList(string strTakingPc, List<TOrderList> lstGetData, int nRecNo, int nCount, SelectOption option)
        {

           Result nRet = Result.Success;


            try
            {
                //SQL文生成
                string strSql;

                string strWhere;
                // Same AND-within-element, OR-between-elements pattern as SelectOrderList, but
                // applied to the outer query over T_MAIN.
                bool bFirstFlg = false;
                List<OracleParameter> lstParam = new List<OracleParameter>();

                //SELECT文生成
                strSql = "select";
                strSql += "  ORDER_NO";
                strSql += ", ORDER_TIME";
                strSql += ", ORDER_LIST.PTT_ID PTT_ID";
                strSql += ", IMG_TYPE";
                strSql += ", UPPER(ORDER_PC) ORDER_PC";
                strSql += ", UPPER(TAKING_PC) TAKING_PC";
                strSql += ", UPPER(DENTAL_POS) DENTAL_POS";
                strSql += ", UPPER(PHOTO_MODE) PHOTO_MODE";

                //FROM文生成
                strSql += " from ORDER_LIST";
                strSql += " inner join PATIENT on PATIENT.PTT_ID = ORDER_LIST.PTT_ID ";
                // The first branch covers pending (STATUS 0) orders of every image type except 1,
                // one output row per distinct combination of the grouped columns.
                strSql += " where STATUS = 0 AND IMG_TYPE != 1";
                // Only an empty string skips the taking-PC filter. A null goes into ToUpper and
                // throws, and the general catch returns that as a Result.
                if (strTakingPc != "")
                {
                    strSql += " AND UPPER(TAKING_PC) = :SEL_TAKING_PC1 ";
                    lstParam.Add(new OracleParameter(":SEL_TAKING_PC1", strTakingPc.ToUpper()));
                }
                // Grouping by every selected expression has no aggregate, so it only removes
                // duplicate rows from this branch.
                strSql += " group by ";
                strSql += "   ORDER_NO";
                strSql += "  ,ORDER_TIME";
                strSql += "  ,ORDER_LIST.PTT_ID ";
                strSql += "  ,IMG_TYPE ";
                strSql += "  ,UPPER(ORDER_PC) ";
                strSql += "  ,UPPER(TAKING_PC) ";
                strSql += "  ,UPPER(DENTAL_POS) ";
                strSql += "  ,UPPER(PHOTO_MODE) ";

                string strSql2 = "select";
                // The second branch merges pending IMG_TYPE 1 orders that share time, patient and
                // both PCs into one row, keeping the highest ORDER_NO among them.
                strSql2 += "  MAX(ORDER_NO) ORDER_NO";
                strSql2 += ", ORDER_TIME";
                strSql2 += ", ORDER_LIST.PTT_ID PTT_ID";
                strSql2 += ", IMG_TYPE";
                strSql2 += ", UPPER(ORDER_PC) ORDER_PC";
                strSql2 += ", UPPER(TAKING_PC) TAKING_PC";
                // A union takes its column names from its first branch, so the outer query sees
                // these constant columns as DENTAL_POS and PHOTO_MODE.
                strSql2 += ", '0' DELTAL_POS";
                strSql2 += ", '0' PHOTO_MODE";

                //FROM文生成
                strSql2 += " from ORDER_LIST";
                strSql2 += " inner join PATIENT on PATIENT.PTT_ID = ORDER_LIST.PTT_ID ";
                strSql2 += " where STATUS = 0 AND IMG_TYPE = 1";
                if (strTakingPc != "")
                {
                    // Each branch of the union needs its own bind variable, so the same taking-PC
                    // value is added twice under two names.
                    strSql2 += " AND UPPER(TAKING_PC) = :SEL_TAKING_PC2 ";
                    lstParam.Add(new OracleParameter(":SEL_TAKING_PC2", strTakingPc.ToUpper()));
                }
                // ORDER_NO, DENTAL_POS and PHOTO_MODE are left out of the grouping, which is what
                // collapses several IMG_TYPE 1 rows into one.
                strSql2 += " group by ";
                strSql2 += "   ORDER_TIME";
                strSql2 += "  ,ORDER_LIST.PTT_ID ";
                strSql2 += "  ,IMG_TYPE ";
                strSql2 += "  ,UPPER(ORDER_PC) ";
                strSql2 += "  ,UPPER(TAKING_PC) ";

                string strSql3 = "select";
                strSql3 += "  ORDER_NO";
                strSql3 += ", ORDER_TIME";
                strSql3 += ", PTT_ID";
                strSql3 += ", IMG_TYPE";
                strSql3 += ", ORDER_PC";
                strSql3 += ", TAKING_PC";
                strSql3 += ", DENTAL_POS";
                strSql3 += ", PHOTO_MODE";
                // For each T_MAIN row, the correlated subquery looks up the highest STATUS other
                // than 5 and 6 among ORDER_LIST rows whose values equal that row's columns. This
                // value fills position 8 that SetOrderListDataForOrderList reads as nStatus.
                strSql3 += ", (select max(STATUS) from ORDER_LIST ";
                strSql3 += "   where STATUS not in(5,6) ";
                strSql3 += "   and ORDER_NO   = T_MAIN.ORDER_NO";
                strSql3 += "   and ORDER_TIME = T_MAIN.ORDER_TIME";
                strSql3 += "   and PTT_ID     = T_MAIN.PTT_ID";
                strSql3 += "   and IMG_TYPE   = T_MAIN.IMG_TYPE";
                strSql3 += "   and UPPER(ORDER_PC)   = T_MAIN.ORDER_PC";
                strSql3 += "   and UPPER(TAKING_PC)  = T_MAIN.TAKING_PC";
                strSql3 += "   and DENTAL_POS = T_MAIN.DENTAL_POS";
                strSql3 += "   and PHOTO_MODE = T_MAIN.PHOTO_MODE";
                strSql3 += "  )";
                // UNION, not UNION ALL, also removes rows that would appear identically in both
                // branches.
                strSql3 += " from (" + strSql + " union " + strSql2 + ") T_MAIN";
                
                //WHERE文生成
                for (int nCnt = 0; nCnt < lstGetData.Count; nCnt++)
                {

                    strWhere = "";

                    // dtOrderTime is used as a condition only when it is not DateTime.MinValue.
                    if (lstGetData[nCnt].dtOrderTime != DateTime.MinValue)
                    {
                        if (strWhere != "")
                        {
                            strWhere += " AND ";
                        }

                        // The date is made into text by DateTime.ToString under the current
                        // culture. The comparison therefore works only where that text fits the
                        // 'yyyy/mm/dd hh24:mi:ss' mask, such as year/month/day with a 24-hour
                        // time.
                        strWhere += " ORDER_TIME = to_date('" + lstGetData[nCnt].dtOrderTime + "','yyyy/mm/dd hh24:mi:ss') ";
                    }
                    if (lstGetData[nCnt].nPttId != AdrDb.NO_SELECT)
                    {
                        if (strWhere != "")
                        {
                            strWhere += " AND ";
                        }
                        // Setting a patient also adds an IMG_TYPE condition taken from nImgType,
                        // so a caller filtering by patient must set the image type too.
                        strWhere += " PTT_ID = " + Convert.ToString(lstGetData[nCnt].nPttId);
                        if (strWhere != "")
                        {
                            strWhere += " AND ";
                        }
                        strWhere += " IMG_TYPE = " + Convert.ToString(lstGetData[nCnt].nImgType);
                    }
                    if (lstGetData[nCnt].strOrderPC != null)
                    {
                        if (strWhere != "")
                        {
                            strWhere += " AND ";
                        }

                        strWhere += " UPPER(ORDER_PC) = :SEL_ORDER_PC" + nCnt + " ";
                        lstParam.Add(new OracleParameter(":SEL_ORDER_PC" + nCnt, lstGetData[nCnt].strOrderPC.ToUpper()));
                    }
                    if (lstGetData[nCnt].strTakingPC != null)
                    {
                        if (strWhere != "")
                        {
                            strWhere += " AND ";
                        }

                        // The _W suffix keeps these names apart from :SEL_TAKING_PC1 and
                        // :SEL_TAKING_PC2 used inside the union; without it, element index 1 would
                        // reuse :SEL_TAKING_PC1.
                        strWhere += " UPPER(TAKING_PC) = :SEL_TAKING_PC_W" + nCnt + " ";
                        lstParam.Add(new OracleParameter(":SEL_TAKING_PC_W" + nCnt, lstGetData[nCnt].strTakingPC.ToUpper()));
                    }

                    // These groups are appended after the closing "T_MAIN", so they filter the
                    // merged rows, not the raw ORDER_LIST rows.
                    if (strWhere != "")
                    {
                        if (bFirstFlg == false)
                        {
                            strSql3 += " where ( " + strWhere + " ) ";
                            bFirstFlg = true;
                        }
                        else
                        {
                            strSql3 += " or ( " + strWhere + " ) ";
                        }
                    }
                }

                //ORDER BY文生成
                strSql3 += " order by ORDER_TIME asc";

                //行ロック
                if (option == SelectOption.Lock)
                {
                    // The lock clause is appended to the outer query over the union and grouped
                    // subqueries.
                    strSql3 += " for update nowait";
                }

                //リスト初期化
                lstGetData.Clear();
                //コマンドを取得
                using (OracleCommand cmd = new OracleCommand(strSql3, _cnn))
                {
                    //バインド変数をパラメータ名で設定
                    cmd.BindByName = true;
                    // This list holds the union's taking-PC binds (when strTakingPc is not empty)
                    // followed by the per-element binds.
                    foreach (OracleParameter param in lstParam)
                    {
                        cmd.Parameters.Add(param);
                    }

                    //データリーダを取得
                    using (OracleDataReader reader = cmd.ExecuteReader())
                    {
                        //指定の行数だけ移動
                        for (int nCnt = 0; nCnt < nRecNo; nCnt++)
                        {
                            // Paging works as in SelectOrderList: rows are skipped first, then up
                            // to nCount rows are kept.
                            reader.Read();
                        }

                        //データを取得するまでデータリーダを進める
                        while (reader.Read())
                        {
                            //データ格納リストに患者データをセット
                            TOrderList tPatientData = new TOrderList();
                            // Only the nine columns of this query are copied; the other TOrderList
                            // fields stay as constructed.
                            SetOrderListDataForOrderList(ref tPatientData, reader);
                            lstGetData.Add(tPatientData);

                            //取得件数に達したらブレーク
                            if (lstGetData.Count == nCount)
                            {
                                // An nCount of 0 or less reads every remaining row, as in
                                // SelectOrderList.
                                break;
                            }
                        }
                    }
                }
            }
            catch (OracleException ex)
            {
                // Errors come back as a Result, and lstGetData may already have been cleared.
                nRet = ProcOracleException(ex);
            }
            catch (Exception ex)
            {
                nRet = ProcOracleException(ex);
            }

            return nRet;
        }
        /// <summary>
        /// オーダリストテーブルからデータを取得する
        /// オーダリストのみ
        /// </summary>
        /// <param name="nPatientId">[I] 取得条件データ 患者ID</param>
        /// <param name="lstGetData">[I] 取得条件データ (Listの先頭要素から条件材料、参照結果を含んでいる)</param>
        /// <param name="nRecNo">[I] 取得開始行番号</param>
        /// <param name="nCount">[I] 取得件数</param>
        /// <param name="option">[I] 行ロック条件</param>
        /// <returns>Error 番号</returns>
        public static Result SelectOrderListForWaitOrderList(int nPatientId, List<TOrderList> lstGetData, int nRecNo, int nCount, SelectOption option)
        {

           Result nRet = Result.Success;

            try
            {
                //SQL文生成
                string strItemList;
                // The same 17 columns, in the order SetOrderListData reads them, are used for the
                // first branch of the union.
                strItemList = "  ORDER_TIME";
                strItemList += ", PTT_ID";
                strItemList += ", IMG_TYPE";
                strItemList += ", ORDER_PC";
                strItemList += ", TAKING_PC";
                strItemList += ", STATUS";
                strItemList += ", IMG_ID";
                strItemList += ", DENTAL_POS";
                strItemList += ", ORDER_NO";
                strItemList += ", VOLTAGE";
                strItemList += ", E_CURRENT";
                strItemList += ", APPLY_TIME";
                strItemList += ", P_COND";
                strItemList += ", PHOTO_MODE";
                strItemList += ", PHOTO_MODE2";
                strItemList += ", P_ORBIT";
                strItemList += ", PHOTOER";

                //SELECT文生成
                string strSql;
                strSql = "select";
                strSql += strItemList;

                //FROM文生成
                strSql += " from ORDER_LIST";
                // Unlike SelectOrderListForOrderList, there is no STATUS filter and no join to
                // PATIENT, so every order of the patient is returned whatever its state. The
                // patient id is an int written as literal text.
                strSql += " where IMG_TYPE != 1 AND PTT_ID = " + nPatientId.ToString();


                //組み合わせ、同一時刻のIMG_TYPE=1はまとめる
                string strSql2;
                // The columns must stay in the same count and order as strItemList for the union
                // to line up. Each column is aggregated on its own, so the merged row can mix
                // values taken from different source rows.
                strSql2 = " select";
                strSql2 += "  ORDER_TIME";
                strSql2 += ", MAX(PTT_ID)";
                strSql2 += ", MAX(IMG_TYPE)";
                strSql2 += ", MAX(ORDER_PC)";
                strSql2 += ", MAX(TAKING_PC)";
                // STATUS comes from the row with the highest ORDER_NO rather than being the
                // largest status. For example, rows with ORDER_NO 10 (status 2) and ORDER_NO 11
                // (status 0) at the same time give STATUS 0, while MAX(ORDER_NO) gives 11.
                strSql2 += ", MAX(STATUS) keep ( dense_rank first order by ORDER_NO desc ) as STATUS";
                strSql2 += ", MAX(IMG_ID)";
                strSql2 += ", MAX(DENTAL_POS)";
                strSql2 += ", MAX(ORDER_NO)";
                strSql2 += ", MAX(VOLTAGE)";
                strSql2 += ", MAX(E_CURRENT)";
                strSql2 += ", MAX(APPLY_TIME)";
                strSql2 += ", MAX(P_COND)";
                strSql2 += ", MAX(PHOTO_MODE)";
                strSql2 += ", MAX(PHOTO_MODE2)";
                strSql2 += ", MAX(P_ORBIT)";
                strSql2 += ", MAX(PHOTOER)";

                //FROM文生成
                strSql2 += " from ORDER_LIST";
                strSql2 += " where IMG_TYPE = 1 AND PTT_ID = " + nPatientId.ToString();
                // One merged row is produced per ORDER_TIME. That is why rows inserted together
                // with the shared time from InsertOrderList appear here as a single order.
                strSql2 += " group by ORDER_TIME";

                //下の大枠ができるまで、肉付けした文字列
                string strSql3 = "select";

                // The outer select refers to T_MAIN columns by the names of the first branch,
                // because the aggregated second branch has no aliases of its own. PC names are
                // upper-cased here.
                strSql3 += "  ORDER_TIME";
                strSql3 += ", PTT_ID";
                strSql3 += ", IMG_TYPE";
                strSql3 += ", UPPER(ORDER_PC)";
                strSql3 += ", UPPER(TAKING_PC)";
                strSql3 += ", STATUS";
                strSql3 += ", IMG_ID";
                strSql3 += ", DENTAL_POS";
                strSql3 += ", ORDER_NO";
                strSql3 += ", VOLTAGE";
                strSql3 += ", E_CURRENT";
                strSql3 += ", APPLY_TIME";
                strSql3 += ", P_COND";
                strSql3 += ", PHOTO_MODE";
                strSql3 += ", PHOTO_MODE2";
                strSql3 += ", P_ORBIT";
                strSql3 += ", PHOTOER";

                // Any element data passed in lstGetData is discarded by the Clear below, so only
                // nPatientId filters this query. No bind variables are used, so BindByName is not
                // set.
                strSql3 += " from (" + strSql + " union " + strSql2 + ") T_MAIN";

                //ORDER BY文生成
                strSql3 += " order by ORDER_TIME asc";

                //行ロック
                if (option == SelectOption.Lock)
                {
                    // The lock clause is added to the outer select over the union and grouped
                    // subquery.
                    strSql3 += " for update nowait";
                }

                //リスト初期化
                lstGetData.Clear();
                //コマンドを取得
                using (OracleCommand cmd = new OracleCommand(strSql3, _cnn))
                {
                    //データリーダを取得
                    using (OracleDataReader reader = cmd.ExecuteReader())
                    {
                        //指定の行数だけ移動
                        for (int nCnt = 0; nCnt < nRecNo; nCnt++)
                        {
                            // Skips nRecNo rows before reading; a shorter result leaves the list
                            // empty.
                            reader.Read();
                        }

                        //データを取得するまでデータリーダを進める
                        while (reader.Read())
                        {
                            //データ格納リストに患者データをセット
                            TOrderList tPatientData = new TOrderList();
                            // Columns are read by position with the same 17-column layout as
                            // SelectOrderList.
                            SetOrderListData(ref tPatientData, reader);
                            lstGetData.Add(tPatientData);

                            //取得件数に達したらブレーク
                            if (lstGetData.Count == nCount)
                            {
                                // An nCount of 0 or less returns every remaining row.
                                break;
                            }
                        }
                    }
                }
            }
            catch (OracleException ex)
            {
                nRet = ProcOracleException(ex);
            }
            catch (Exception ex)
            {
                nRet = ProcOracleException(ex);
            }

            return nRet;
        }
        /// <summary>
        /// オーダリストテーブルからオーダ番号で検索しデータを取得する
        /// </summary>
        /// <param name="nOrderNo">[I] 取得条件データ </param>
        /// <param name="lstGetData">[O] 取得データ </param>
        /// <param name="nRecNo">[I] 取得開始行番号</param>
        /// <param name="nCount">[I] 取得件数</param>
        /// <param name="option">[I] 行ロック条件</param>
        /// <returns>Error 番号</returns>
        public static Result SelectOrderListByOrderNo(int nOrderNo, List<TOrderList> lstGetData, int nRecNo, int nCount, SelectOption option)
        {
            //取得条件データ作成
            TOrderList tOrderList = new TOrderList();
            // Only nOrderNo is set, so SelectOrderList builds a single predicate; order number 5
            // gives " where ( ORDER_NO = 5 )". Passing -1 leaves the element empty, and every
            // order is returned.
            ClearOrderListData(ref tOrderList);
            tOrderList.nOrderNo = nOrderNo;
            //取得条件データ作成
            lstGetData.Clear();
            // The caller's list is emptied and reused as the condition holder; on return it holds
            // the results instead.
            lstGetData.Add(tOrderList);

            return SelectOrderList(lstGetData, nRecNo, nCount, option);
        }

        /// <summary>
        /// オーダリストテーブルから患者IDで検索しデータを取得する
        /// </summary>
        /// <param name="nPatientId">[I] 取得条件データ 患者ID</param>
        /// <param name="lstGetData">[O] 取得データ </param>
        /// <param name="nRecNo">[I] 取得開始行番号</param>
        /// <param name="nCount">[I] 取得件数</param>
        /// <param name="option">[I] 行ロック条件</param>
        /// <returns>Error 番号</returns>
        public static Result SelectOrderListByPatientId(int nPatientId, List<TOrderList> lstGetData, int nRecNo, int nCount, SelectOption option)
        {
            //取得条件データ作成
            TOrderList tOrderList = new TOrderList();
            // Only nPttId is set, so patient 7 gives " where ( ORDER_LIST.PTT_ID = 7 ) order by
            // ORDER_TIME asc". Passing -1 adds no condition.
            ClearOrderListData(ref tOrderList);
            tOrderList.nPttId = nPatientId;
            //取得条件データ作成
            lstGetData.Clear();
            lstGetData.Add(tOrderList);

            return SelectOrderList(lstGetData, nRecNo, nCount, option);
        }

        /// <summary>
        /// オーダリストテーブルからオーダ情報で検索しデータを取得する
        /// </summary>
        /// <param name="strOrderPc">[I] 取得条件データ オーダ情報</param>
        /// <param name="lstGetData">[O] 取得データ </param>
        /// <param name="nRecNo">[I] 取得開始行番号</param>
        /// <param name="nCount">[I] 取得件数</param>
        /// <param name="option">[I] 行ロック条件</param>
        /// <returns>Error 番号</returns>
        public static Result SelectOrderListByOrderPc(string strOrderPc, List<TOrderList> lstGetData, int nRecNo, int nCount, SelectOption option)
        {
            //取得条件データ作成
            TOrderList tOrderList = new TOrderList();
            // Only strOrderPC is set, and SelectOrderList compares it case-insensitively. A null
            // leaves the element empty, so all orders are returned.
            ClearOrderListData(ref tOrderList);
            tOrderList.strOrderPC = strOrderPc;
            //取得条件データ作成
            lstGetData.Clear();
            lstGetData.Add(tOrderList);

            return SelectOrderList(lstGetData, nRecNo, nCount, option);
        }

        /// <summary>
        /// オーダリストテーブルから撮影情報で検索しデータを取得する
        /// </summary>
        /// <param name="strTakingPc">[I] 取得条件データ 撮影情報</param>
        /// <param name="lstGetData">[O] 取得データ </param>
        /// <param name="nRecNo">[I] 取得開始行番号</param>
        /// <param name="nCount">[I] 取得件数</param>
        /// <param name="option">[I] 行ロック条件</param>
        /// <returns>Error 番号</returns>
        public static Result SelectOrderListByTakingPc(string strTakingPc, List<TOrderList> lstGetData, int nRecNo, int nCount, SelectOption option)
        {
            //取得条件データ作成
            TOrderList tOrderList = new TOrderList();
            // Only strTakingPC is set, and it is compared upper-cased against UPPER(TAKING_PC). A
            // null adds no condition and returns every order joined to a patient.
            ClearOrderListData(ref tOrderList);
            tOrderList.strTakingPC = strTakingPc;
            //取得条件データ作成
            lstGetData.Clear();
            lstGetData.Add(tOrderList);

            return SelectOrderList(lstGetData, nRecNo, nCount, option);
        }
        #endregion 検索



    }
}
