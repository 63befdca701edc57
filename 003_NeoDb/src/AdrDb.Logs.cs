/*
 * Reads and writes three Oracle tables, IMG_ANALYSIS, LOGS and REF_LIST, as part of the static
 * AdrDb class, mostly through the shared connection _cnn. The write methods take a list, rebind
 * the parameters for each item on one reused command and add up the ExecuteNonQuery counts. The
 * select methods that take a list first turn each entry into one parenthesized condition group
 * joined by OR, then clear that same list and refill it from the reader, skipping nRecNo rows and
 * stopping at nCount. AddLogs puts an entry on the shared queue _queLogs and starts a thread;
 * DoWorkAddLogs takes one entry, opens a connection of its own and writes it through the
 * InsertLogs overload that accepts a connection. GetRefList, SetRefList and the Time/Mode wrappers
 * reduce SelectRefList and UpdateRefList to a single key and NAME value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Oracle.DataAccess.Client;
using LanvoTor;

namespace LanvoTor {
    /// <summary>
    /// 電子カルテ共通：データベース操作のクラス(ADO.NET使用)
    /// </summary>
    public static partial class AdrDb {
        /// <summary>
        /// 画像解析情報の削除(テーブルの一つのPKが指定されていない場合)
        /// </summary>
        /// <param name="lstGetData">画像解析情報リスト</param>
        /// <param name="nDeleteRows">削除件数</param>
        /// <returns>AdrDb.Result</returns>
        public static Result DeleteImgAnalysis(List<TImgAnalysis> lstGetData, out int nDeleteRows) {
            // rtn stays Success unless a catch block replaces it; nDeleteRows is an out parameter,
            // so it is set before the try and then holds the rows deleted before any failing item.
            Result rtn = Result.Success;
            nDeleteRows = 0;
            try {
                // sql文
                var strSql = "delete " + "from IMG_ANALYSIS";
                // Removes every IMG_ANALYSIS row with the given IMG_ID whatever its PTT_ID; the
                // statement text is built once and reused for every list item.
                strSql += " where IMG_ID = :IMG_ID";
                // One command serves the whole list, and the using block disposes it even when an
                // exception leaves the loop for the catch blocks.
                using(OracleCommand cmd = new OracleCommand(strSql, _cnn)) {

                    // An empty list runs no delete and returns Success with 0 rows; each element
                    // runs its own delete and this method rolls back none of those already run if
                    // a later one throws.
                    foreach(TImgAnalysis tData in lstGetData) {
                        // BindByName makes ODP.NET match ":IMG_ID" by name rather than by
                        // position; the value is the same on every pass.
                        cmd.BindByName = true;

                        // Parameters初期化
                        cmd.Parameters.Clear();
                        // パラメータ設定
                        cmd.Parameters.Add(":IMG_ID", tData.nImgId);

                        // delete実行
                        nDeleteRows += cmd.ExecuteNonQuery();
                    }
                }
            } catch(OracleException ex) {
                // OracleException and any other exception both go through ProcOracleException, and
                // its Result becomes the return value.
                rtn = ProcOracleException(ex);
            } catch(Exception ex) {
                rtn = ProcOracleException(ex);
            } finally {
            }

            // The caller must check this Result, because nDeleteRows alone cannot tell a partial
            // run from a complete one.
            return rtn;
        }
        /// <summary>
        /// 画像解析情報の削除(テーブルの一つのPKが指定されていない場合)
        /// </summary>
        /// <param name="lstGetData">画像解析情報リスト</param>
        /// <param name="nDeleteRows">削除件数</param>
        /// <returns>AdrDb.Result</returns>
        public static Result DeleteImgAnalysisByPatientId(List<TImgAnalysis> lstGetData, out int nDeleteRows) {
            // Same flow as DeleteImgAnalysis, but the key is the patient rather than the image.
            Result rtn = Result.Success;
            nDeleteRows = 0;
            try {
                // sql文
                var strSql = "delete " + "from IMG_ANALYSIS";
                // Deletes all rows for the patient and ignores nImgId, so one list element per
                // patient is enough; a patient listed twice adds 0 on its second pass because its
                // rows are already gone.
                strSql += " where PTT_ID = :PTT_ID";
                using(OracleCommand cmd = new OracleCommand(strSql, _cnn)) {

                    // Rows deleted for each element are summed, so for two patients with 3 and 2
                    // rows nDeleteRows ends at 5.
                    foreach(TImgAnalysis tData in lstGetData) {
                        cmd.BindByName = true;

                        // Parameters初期化
                        cmd.Parameters.Clear();
                        // パラメータ設定
                        cmd.Parameters.Add(":PTT_ID", tData.nPttId);

                        // delete実行
                        nDeleteRows += cmd.ExecuteNonQuery();
                    }
                }
            } catch(OracleException ex) {
                // Failures become the Result through ProcOracleException, just as in the other
                // delete methods.
                rtn = ProcOracleException(ex);
            } catch (Exception ex) {
                rtn = ProcOracleException(ex);
            } finally {
            }

            return rtn;
        }
        /// <summary>
        /// 画像解析情報の削除(テーブルの一つのPKが指定されていない場合)
        /// </summary>
        /// <param name="lstGetData">画像解析情報リスト</param>
        /// <param name="nDeleteRows">削除件数</param>
        /// <returns>AdrDb.Result</returns>
        public static Result DeleteImgAnalysisByPttImgId(List<TImgAnalysis> lstGetData, out int nDeleteRows) {
            // Same flow as the two deletes above, with both key columns in the condition.
            Result rtn = Result.Success;
            nDeleteRows = 0;
            try {
                // sql文
                var strSql = "delete " + "from IMG_ANALYSIS";
                // With both PTT_ID and IMG_ID in the condition, an element {PTT 5, IMG 7} removes
                // only the row that has both values and leaves other images of patient 5.
                strSql += " where PTT_ID = :PTT_ID";
                strSql += " and IMG_ID = :IMG_ID";
                using(OracleCommand cmd = new OracleCommand(strSql, _cnn)) {

                    foreach(TImgAnalysis tData in lstGetData) {
                        cmd.BindByName = true;

                        // Parameters初期化
                        cmd.Parameters.Clear();
                        // パラメータ設定
                        cmd.Parameters.Add(":PTT_ID", tData.nPttId);
                        // With BindByName set, the order of these two Add calls does not have to
                        // follow the order of the placeholders in the SQL.
                        cmd.Parameters.Add(":IMG_ID", tData.nImgId);

                        // delete実行
                        nDeleteRows += cmd.ExecuteNonQuery();
                    }
                }
            } catch(OracleException ex) {
                // Rows deleted before the failure stay counted in nDeleteRows.
                rtn = ProcOracleException(ex);
            } catch (Exception ex) {
                rtn = ProcOracleException(ex);
            } finally {
            }

            return rtn;
        }
        /// <summary>
        /// 画像解析情報情報の取得
        /// </summary>
        /// <param name="lstGetData">取得した画像解析情報情報が格納されるリスト</param>
        /// <param name="nRecNo">検索開始レコード</param>
        /// <param name="nCount">取得する画像解析情報情報の件数(0⇒指定なし)</param>
        /// <param name="option">排他処理(nowait)を行うかどうか</param>
        public static Result SelectImgAnalysis(List<TImgAnalysis> lstGetData, int nRecNo, int nCount,
                                                SelectOption option) {
            // lstGetData is both the search criteria on entry and the result on return.
            Result rtn = Result.Success;

            try {
                // sql文作成
                var strSql = "select";
                strSql += "  PTT_ID";
                strSql += ", IMG_ID";
                strSql += ", WINDOW_ID";
                strSql += ", CALIBRATION";
                strSql += ", ROTATION";
                strSql += ", MIRROR";
                strSql += ", BRIGHTNESS";
                strSql += ", CONTRAST";
                strSql += ", GAMMA";
                strSql += ", SHARP";
                strSql += ", SMOOTH";
                strSql += ", REVERSE_FLG";
                strSql += ", COLOR_FLG";
                strSql += ", LAYER_FLG";
                strSql += ", WINDOW_TOP";
                strSql += ", WINDOW_LEFT";
                strSql += ", WINDOW_RIGHT";
                strSql += ", WINDOW_BOTTOM";
                strSql += ", DISP_STATUS";
                strSql += ", DISP_FLG";
                strSql += ", FILLER1";
                strSql += ", FILLER2";
                strSql += ", RADIUS";
                strSql += ", AMOUNT";
                strSql += " from IMG_ANALYSIS";

                // strWk collects the AND conditions of one entry; bSet records whether "where" has
                // already been written, so later groups start with "or".
                String strWk = "";
                bool bSet = false;
                List<OracleParameter> lstParam = new List<OracleParameter>();
                // Each entry becomes one group. For example, {PTT 5, IMG -1, DispFlg null}
                // followed by {PTT -1, IMG 7, DispFlg "1"} gives " where (  PTT_ID = 5 )  or (
                // IMG_ID = 7 AND  DISP_FLG = :DISP_FLG1 ) ".
                for(int i = 0; i < lstGetData.Count; i++) {
                    strWk = "";
                    // -1 means "no filter on this column"; any other value is written into the SQL
                    // text as a decimal literal.
                    if(lstGetData[i].nPttId != -1) {
                        strWk += " PTT_ID = " + Convert.ToString(lstGetData[i].nPttId);
                    }
                    // The " AND " joiner is added only when an earlier condition already sits in
                    // strWk, so a group never starts with AND.
                    if(lstGetData[i].nImgId != -1) {
                        if(strWk != "") {
                            strWk += " AND ";
                        }
                        strWk += " IMG_ID = " + Convert.ToString(lstGetData[i].nImgId);

                    }
                    // Only null skips the DISP_FLG filter; an empty string is still bound and
                    // compared.
                    if(lstGetData[i].strDispFlg != null) {
                        if(strWk != "") {
                            strWk += " AND ";
                        }
                        // The suffix i makes each placeholder name unique across groups, so that
                        // under BindByName every group binds its own value.
                        strWk += " DISP_FLG = :DISP_FLG" + Convert.ToString(i);
                        // The parameters are kept in lstParam and added to the command later,
                        // because the command can only be created once the SQL text is complete.
                        lstParam.Add(new OracleParameter(":DISP_FLG" + Convert.ToString(i), OracleDbType.Char) { Value = lstGetData[i].strDispFlg });
                    }
                    // An entry with every field unset adds nothing; if every entry is like that,
                    // or the list is empty, no where clause is written and all rows come back.
                    if(strWk != "") {
                        if(bSet == false) {
                            strSql += " where ( " + strWk + " ) ";
                            bSet = true;
                        } else {
                            strSql += " or ( " + strWk + " ) ";
                        }
                    }
                }

                // A fixed order makes the nRecNo skip and the nCount limit select the same slice
                // on repeated calls.
                strSql += " order by PTT_ID, IMG_ID";

                // With Lock, "for update nowait" locks the selected rows; if another session
                // already holds them Oracle raises an error at once, which the catch blocks turn
                // into the Result.
                if(option == SelectOption.Lock) {
                    strSql += " for update nowait";
                }
                // The criteria have already been copied into the SQL, so the list can now be
                // emptied for the results; if the query then fails, the caller gets an empty or
                // partly filled list.
                lstGetData.Clear();

                using(OracleCommand cmd = new OracleCommand(strSql, _cnn)) {
                    // Needed so that the indexed ":DISP_FLGn" parameters are matched by name.
                    cmd.BindByName = true;
                    foreach(OracleParameter param in lstParam) {
                        cmd.Parameters.Add(param);
                    }
                    // The reader is disposed when the block ends, including the early exit on
                    // nCount.
                    using(OracleDataReader reader = cmd.ExecuteReader()) {
                        // 検索開始行まで読飛ばし
                        for(int i = 0; i < nRecNo; i++) {
                            // The return value of Read is ignored; with fewer than nRecNo rows the
                            // skip just uses up the reader and the loop below adds nothing.
                            reader.Read();
                        }

                        // For example, nRecNo 10 and nCount 5 return rows 11 to 15 of the ordered
                        // result.
                        while(reader.Read()) {
                            // Each row gets a fresh TImgAnalysis, filled from the current reader
                            // row through SetImgAnalysisData.
                            TImgAnalysis tImgAnalysis = new TImgAnalysis();
                            SetImgAnalysisData(ref tImgAnalysis, reader);
                            lstGetData.Add(tImgAnalysis);

                            // 取得件数判定．取得件数＝０は無条件に繰り返し
                            if(lstGetData.Count == nCount) {
                                // The count is tested after the add, so nCount 0 (or a negative
                                // value) never matches and every remaining row is read.
                                break;
                            }
                        }
                    }
                }
            } catch(OracleException ex) {
                // Both exception kinds turn into the Result through ProcOracleException, as in the
                // delete methods.
                rtn = ProcOracleException(ex);
            } catch (Exception ex) {
                rtn = ProcOracleException(ex);
            } finally {
            }
            // On failure, lstGetData holds whatever was read before the error.
            return rtn;
        }
        /// <summary>
        /// 一覧データ(時間給食)の取得
        /// </summary>
        /// <param name="strListId">リストID</param>
        /// <param name="strGetStr">一覧データ(時間給食)情報</param>
        public static Result GetRefListTime(string strListId, out string strGetStr) {
            // Fixes the list type to _strListTypeTime and returns the NAME of the first matching
            // REF_LIST row, or "" when there is none.
            return GetRefList(_strListTypeTime, strListId, out strGetStr);
        }
        /// <summary>
        /// 一覧データ(時間給食)の設定
        /// </summary>
        /// <param name="strListId">リストID</param>
        /// <param name="strSetStr">一覧データ(時間給食)情報</param>
        public static Result SetRefListTime(string strListId, string strSetStr) {
            // Only updates; if no row has this type and ID, nothing changes and the Result is
            // still Success.
            return SetRefList(_strListTypeTime, strListId, strSetStr);
        }
        /// <summary>
        /// 一覧データ(撮影モード)の取得
        /// </summary>
        /// <param name="strListId">リストID</param>
        /// <param name="strGetStr">一覧データ(撮影モード)情報</param>
        public static Result GetRefListMode(string strListId, out string strGetStr) {
            // Same as GetRefListTime, but with list type _strListTypeMode.
            return GetRefList(_strListTypeMode, strListId, out strGetStr);
        }
        /// <summary>
        /// データをサーバーから取得したデータを構造体にセット
        /// </summary>
        /// <param name="tLogs">構造体</param>
        /// <param name="reader">リーダー</param>
        private static void SetLogsData(ref TLogs tLogs, OracleDataReader reader) {
            // Indices 0 to 6 must match the column order LOG_ID, OP_DATE, OP_PC, PTT_ID, PROC_ID,
            // RESULT, MESSAGE in both SelectLogs overloads; inserting a column in the middle of
            // those selects would shift every later field.
            tLogs.nLogId        = GetIntData(reader, 0);		// サーバーから取得 int）
            tLogs.dtOpDate      = GetDateTimeData(reader, 1);		// サーバーから取得 DATETIME）
            tLogs.strOpPc       = GetStringData(reader, 2);		// サーバーから取得 char（128）
            tLogs.nPttId        = GetIntData(reader, 3);		// サーバーから取得 int）
            tLogs.strProcId     = GetStringData(reader, 4);		// サーバーから取得 char（5）
            tLogs.strResult     = GetStringData(reader, 5);		// サーバーから取得 char（4）
            tLogs.strMessage    = GetStringData(reader, 6);		// サーバーから取得 varchar2（128）
        }
        /// <summary>
        /// ログ情報の追加
        /// </summary>
        /// <param name="lstGetData">ログ情報情報が格納されているリスト</param>
        /// <param name="nUpdateRows">更新件数</param>
        /// <returns>AdrDb.Result</returns>
        public static Result InsertLogs(List<TLogs> lstGetData, out int nUpdateRows) {
            // Writes through the shared connection _cnn.
            return InsertLogs(lstGetData, out nUpdateRows, _cnn);
        }
        /// <summary>
        /// ログ情報の追加(外部から別にｺﾈｸｼｮﾝさせる)
        /// </summary>
        /// <param name="lstGetData">ログ情報情報が格納されているリスト</param>
        /// <param name="nUpdateRows">更新件数</param>
        /// <param name="cnn">ｺﾈｸｼｮﾝ</param>
        /// <returns>AdrDb.Result</returns>
        public static Result InsertLogs(List<TLogs> lstGetData, out int nUpdateRows
                                        , OracleConnection cnn) {
            // Unlike most methods here, every failure in this overload returns Result.Error
            // without going through ProcOracleException.
            Result rtn = Result.Success;
            nUpdateRows = 0;
            try {
                // sql文
                String strSql = "insert " + "into LOGS(";
                strSql += "  LOG_ID";
                strSql += ", OP_DATE";
                strSql += ", OP_PC";
                strSql += ", PTT_ID";
                strSql += ", PROC_ID";
                strSql += ", RESULT";
                strSql += ", MESSAGE";
                strSql += ")values(";
                // LOG_ID comes from SEQ_LOG_ID.NEXTVAL, so tData.nLogId is ignored and each
                // inserted row gets the next sequence value.
                strSql += "  SEQ_LOG_ID.NEXTVAL";
                strSql += ", :OP_DATE";
                strSql += ", :OP_PC";
                strSql += ", :PTT_ID";
                strSql += ", :PROC_ID";
                strSql += ", :RESULT";
                strSql += ", :MESSAGE";
                strSql += ")";
                // Uses the connection passed in, which lets DoWorkAddLogs insert on its own
                // connection instead of _cnn.
                using(OracleCommand cmd = new OracleCommand(strSql, cnn)) {

                    // An empty list inserts nothing and returns Success with 0 rows.
                    foreach(TLogs tData in lstGetData) {
                        // BindByName lets the six named placeholders be bound in the order of the
                        // Add calls.
                        cmd.BindByName = true;

                        // Parameters初期化
                        cmd.Parameters.Clear();
                        // パラメータ設定
                        cmd.Parameters.Add(":OP_DATE", tData.dtOpDate);
                        cmd.Parameters.Add(":OP_PC", tData.strOpPc);
                        cmd.Parameters.Add(":PTT_ID", tData.nPttId);
                        cmd.Parameters.Add(":PROC_ID", tData.strProcId);
                        cmd.Parameters.Add(":RESULT", tData.strResult);
                        cmd.Parameters.Add(":MESSAGE", tData.strMessage);

                        // insert実行
                        nUpdateRows += cmd.ExecuteNonQuery();
                    }
                }
            } catch {
                // Any exception goes here; nUpdateRows keeps the rows inserted before the failure.
                return Result.Error;
            } finally {
            }
            return rtn;
        }
        /// <summary>
        /// Inserts the same columns as InsertLogs, but takes LOG_ID from tData.nLogId instead of
        /// the sequence and always uses _cnn.
        /// </summary>
        public static Result InsertLogsNoAdjust(List<TLogs> lstGetData, out int nUpdateRows) {
            Result rtn = Result.Success;
            nUpdateRows = 0;
            try {
                // sql文
                String strSql = "insert " + "into LOGS(";
                strSql += "  LOG_ID";
                strSql += ", OP_DATE";
                strSql += ", OP_PC";
                strSql += ", PTT_ID";
                strSql += ", PROC_ID";
                strSql += ", RESULT";
                strSql += ", MESSAGE";
                strSql += ")values(";
                // The caller's LOG_ID is written as given, so the sequence is neither used nor
                // advanced.
                strSql += "  :LOG_ID";
                strSql += ", :OP_DATE";
                strSql += ", :OP_PC";
                strSql += ", :PTT_ID";
                strSql += ", :PROC_ID";
                strSql += ", :RESULT";
                strSql += ", :MESSAGE";
                strSql += ")";
                // Unlike InsertLogs, this method has no overload that takes a connection, so it
                // always writes through _cnn.
                using(OracleCommand cmd = new OracleCommand(strSql, _cnn)) {

                    foreach(TLogs tData in lstGetData) {
                        cmd.BindByName = true;

                        // Parameters初期化
                        cmd.Parameters.Clear();
                        // パラメータ設定
                        cmd.Parameters.Add(":LOG_ID", tData.nLogId);
                        cmd.Parameters.Add(":OP_DATE", tData.dtOpDate);
                        cmd.Parameters.Add(":OP_PC", tData.strOpPc);
                        cmd.Parameters.Add(":PTT_ID", tData.nPttId);
                        cmd.Parameters.Add(":PROC_ID", tData.strProcId);
                        cmd.Parameters.Add(":RESULT", tData.strResult);
                        cmd.Parameters.Add(":MESSAGE", tData.strMessage);

                        // insert実行
                        nUpdateRows += cmd.ExecuteNonQuery();
                    }
                }
            } catch {
                // Failures return Result.Error directly, as in InsertLogs.
                return Result.Error;
            } finally {
            }
            return rtn;
        }
        /// <summary>
        /// ログ情報の更新
        /// </summary>
        /// <param name="lstGetData">ログ情報情報が格納されているリスト</param>
        /// <param name="nUpdateRows">更新件数</param>
        /// <returns>AdrDb.Result</returns>
        public static Result UpdateLogs(List<TLogs> lstGetData, out int nUpdateRows) {
            // Overwrites every column except LOG_ID of the row whose LOG_ID matches; an ID with no
            // row adds 0 to nUpdateRows and is not an error.
            Result rtn = Result.Success;
            nUpdateRows = 0;

            try {
                // sql文

                var strSql = "update " + "LOGS";
                strSql += " set";
                strSql += "  OP_DATE = :OP_DATE";
                strSql += ", OP_PC   = :OP_PC";
                strSql += ", PTT_ID  = :PTT_ID";
                strSql += ", PROC_ID = :PROC_ID";
                strSql += ", RESULT  = :RESULT";
                strSql += ", MESSAGE = :MESSAGE";
                // LOG_ID is used only as the key, so it cannot be changed through this method.
                strSql += " where LOG_ID = :LOG_ID";
                using(OracleCommand cmd = new OracleCommand(strSql, _cnn)) {

                    // Each element runs one update on the reused command, and the counts are
                    // summed.
                    foreach(TLogs tData in lstGetData) {
                        cmd.BindByName = true;

                        // Parameters初期化
                        cmd.Parameters.Clear();
                        // パラメータ設定
                        cmd.Parameters.Add(":LOG_ID", tData.nLogId);
                        cmd.Parameters.Add(":OP_DATE", tData.dtOpDate);
                        cmd.Parameters.Add(":OP_PC", tData.strOpPc);
                        cmd.Parameters.Add(":PTT_ID", tData.nPttId);
                        cmd.Parameters.Add(":PROC_ID", tData.strProcId);
                        cmd.Parameters.Add(":RESULT", tData.strResult);
                        cmd.Parameters.Add(":MESSAGE", tData.strMessage);

                        // update実行
                        nUpdateRows += cmd.ExecuteNonQuery();
                    }
                }
            } catch(OracleException ex) {
                // Failures turn into the Result through ProcOracleException.
                rtn = ProcOracleException(ex);
            } catch (Exception ex) {
                rtn = ProcOracleException(ex);
            } finally {
            }
            return rtn;
        }
        /// <summary>
        /// ログ情報情報の取得
        /// </summary>
        /// <param name="lstGetData">取得したログ情報情報が格納されるリスト</param>
        /// <param name="nRecNo">検索開始レコード</param>
        /// <param name="nCount">取得するログ情報情報の件数(0⇒指定なし)</param>
        /// <param name="option">排他処理(nowait)を行うかどうか</param>
        public static Result SelectLogs(List<TLogs> lstGetData, int nRecNo, int nCount,
                                                SelectOption option) {
            // Only nLogId of each entry is used as a criterion, and each entry is matched by ID
            // alone.
            Result rtn = Result.Success;

            try {
                // sql文作成
                var strSql = "select";
                strSql += "  LOG_ID";
                strSql += ", OP_DATE";
                strSql += ", OP_PC";
                strSql += ", PTT_ID";
                strSql += ", PROC_ID";
                strSql += ", RESULT";
                strSql += ", MESSAGE";
                strSql += " from LOGS";

                // For IDs 3 and 8 this gives " where  (   LOG_ID = 3 ) or  (   LOG_ID = 8 )"; an
                // empty list adds no where clause and selects all rows.
                for(int i = 0; i < lstGetData.Count; i++) {
                    if(i == 0) {
                        strSql += " where ";
                    } else {
                        strSql += " or ";
                    }
                    // The ID is written into the SQL text, so this query binds no parameters.
                    strSql += " (   LOG_ID = " + Convert.ToString(lstGetData[i].nLogId);
                    strSql += " )";
                }

                // Ordering by LOG_ID keeps the nRecNo and nCount paging stable.
                strSql += " order by LOG_ID";

                // Lock appends "for update nowait", which fails at once if another session holds
                // the rows.
                if(option == SelectOption.Lock) {
                    strSql += " for update nowait";
                }
                // The IDs are already in the SQL, so the list is cleared to receive the results.
                lstGetData.Clear();

                // No parameters are bound, so BindByName is not set on this command.
                using(OracleCommand cmd = new OracleCommand(strSql, _cnn)) {
                    using(OracleDataReader reader = cmd.ExecuteReader()) {
                        // 検索開始行まで読飛ばし
                        for(int i = 0; i < nRecNo; i++) {
                            // Skips the first nRecNo rows; if there are fewer, the reader is
                            // simply used up.
                            reader.Read();
                        }

                        // Each row is copied into a new TLogs through SetLogsData.
                        while(reader.Read()) {
                            TLogs tLogs = new TLogs();
                            SetLogsData(ref tLogs, reader);
                            lstGetData.Add(tLogs);

                            // 取得件数判定．取得件数＝０は無条件に繰り返し
                            if(lstGetData.Count == nCount) {
                                // With nCount 0 this never matches, and every remaining row is
                                // returned.
                                break;
                            }
                        }
                    }
                }
            } catch(OracleException ex) {
                rtn = ProcOracleException(ex);
            } catch (Exception ex) {
                rtn = ProcOracleException(ex);
            } finally {
            }
            // On failure the list keeps the rows read so far.
            return rtn;
        }
        /// <summary>
        /// ログ情報情報の取得
        /// </summary>
        /// <param name="bOpDateUse">操作日取得有無</param>
        /// <param name="dtOpDate">操作日</param>
        /// <param name="strOpPc">操作端末</param>
        /// <param name="strPttId">患者ID</param>
        /// <returns>AdrDb.Result</returns>
        public static Result GetLogsCount(Boolean bOpDateUse, DateTime dtOpDate, String strOpPc, String strPttId
                                                , out Int32 nLogsCount) {
            // nLogsCount is set to 0 up front, so a failure reports 0 alongside the error Result.
            Result rtn = Result.Success;

            nLogsCount = 0;
            try {
                // sql文作成
                var strSql = "select";
                strSql += "  count(LOG_ID)";
                strSql += "  from LOGS";
                // "1 = 1" lets each optional filter be appended with "and" without tracking
                // whether one came first.
                strSql += "  where 1 = 1 ";
                if(bOpDateUse) {
                    // Compares only the calendar day: both sides are reduced to an eight-digit
                    // year-month-day string, so the time of day is ignored.
                    strSql += "  and to_char(OP_DATE,'YYYYMMDD') = '" + dtOpDate.ToString("yyyyMMdd") + "'";
                }
                // An empty strOpPc means no PC filter; a null one throws on Length, and that ends
                // in ProcOracleException. Doubling single quotes keeps the value one SQL literal,
                // so PC'1 becomes 'PC''1'.
                if(strOpPc.Length > 0) {
                    strSql += "  and OP_PC = '" + strOpPc.Replace("'", "''") + "'";
                }
                if(strPttId.Length > 0) {
                    // An empty strPttId means no patient filter; otherwise the string is bound as
                    // the PTT_ID value.
                    strSql += "  and PTT_ID = :PTT_ID";
                }

                using(OracleCommand cmd = new OracleCommand(strSql, _cnn)) {
                    // BindByName matches the single ":PTT_ID" placeholder by name.
                    cmd.BindByName = true;
                    // Must test the same condition as the where clause above, so that a parameter
                    // is added exactly when its placeholder exists.
                    if(strPttId.Length > 0) {
                        cmd.Parameters.Add(":PTT_ID", strPttId);
                    }
                    using(OracleDataReader reader = cmd.ExecuteReader()) {
                        // A count query with no group by returns one row, so this loop reads that
                        // single value.
                        while(reader.Read()) {
                            nLogsCount = GetIntData(reader, 0);
                        }
                    }
                }
            } catch(OracleException ex) {
                // Failures turn into the Result through ProcOracleException, with nLogsCount left
                // at 0 or at the value already read.
                rtn = ProcOracleException(ex);
            } catch (Exception ex) {
                rtn = ProcOracleException(ex);
            } finally {
            }
            return rtn;
        }
        /// <summary>
        /// ログ情報情報の取得
        /// </summary>
        /// <param name="lstGetData">取得したログ情報情報が格納されるリスト</param>
        /// <param name="nRecNo">検索開始レコード</param>
        /// <param name="nCount">取得するログ情報情報の件数(0⇒指定なし)</param>
        /// <param name="bOpDateUse">操作日取得有無</param>
        /// <param name="dtOpDate">操作日</param>
        /// <param name="strOpPc">操作端末</param>
        /// <param name="strPttId">患者ID</param>
        /// <returns>AdrDb.Result</returns>
        public static Result SelectLogs(List<TLogs> lstGetData, int nRecNo, int nCount,
                                                Boolean bOpDateUse, DateTime dtOpDate, String strOpPc, String strPttId) {
            // The filters work exactly as in GetLogsCount; here lstGetData is output only, and its
            // old contents are discarded.
            Result rtn = Result.Success;

            try {
                // sql文作成
                var strSql = "select";
                strSql += "  LOG_ID";
                strSql += ", OP_DATE";
                strSql += ", OP_PC";
                strSql += ", PTT_ID";
                strSql += ", PROC_ID";
                strSql += ", RESULT";
                strSql += ", MESSAGE";
                strSql += " from LOGS";

                // "1 = 1" lets each optional filter be appended with "and".
                strSql += "  where 1 = 1 ";
                if(bOpDateUse) {
                    // Matches the whole calendar day of dtOpDate, whatever its time part.
                    strSql += "  and to_char(OP_DATE,'YYYYMMDD') = '" + dtOpDate.ToString("yyyyMMdd") + "'";
                }
                if(strOpPc.Length > 0) {
                    // Single quotes are doubled so the PC name stays one literal.
                    strSql += "  and OP_PC = '" + strOpPc.Replace("'", "''") + "'";
                }
                if(strPttId.Length > 0) {
                    // An empty strPttId leaves out the patient filter.
                    strSql += "  and PTT_ID = :PTT_ID";
                }

                // Newest first, so nRecNo 0 with nCount 20 returns the 20 most recent matching
                // entries.
                strSql += " order by OP_DATE desc";

                // Cleared before the query, so a failure returns an empty or partly filled list.
                lstGetData.Clear();

                using(OracleCommand cmd = new OracleCommand(strSql, _cnn)) {
                    cmd.BindByName = true;
                    // Must match the condition that wrote the ":PTT_ID" placeholder.
                    if(strPttId.Length > 0) {
                        cmd.Parameters.Add(":PTT_ID", strPttId);
                    }
                    using(OracleDataReader reader = cmd.ExecuteReader()) {
                        // 検索開始行まで読飛ばし
                        for(int i = 0; i < nRecNo; i++) {
                            // Skips nRecNo rows; the result of Read is not checked.
                            reader.Read();
                        }

                        // Each row is copied into a new TLogs through SetLogsData, in the column
                        // order of the select above.
                        while(reader.Read()) {
                            TLogs tLogs = new TLogs();
                            SetLogsData(ref tLogs, reader);
                            lstGetData.Add(tLogs);

                            // 取得件数判定．取得件数＝０は無条件に繰り返し
                            if(lstGetData.Count == nCount) {
                                // With nCount 0 this break never happens.
                                break;
                            }
                        }
                    }
                }
            } catch(OracleException ex) {
                rtn = ProcOracleException(ex);
            } catch (Exception ex) {
                rtn = ProcOracleException(ex);
            } finally {
            }
            // The caller gets the Result; the list holds whatever was read.
            return rtn;
        }
        /// <summary>
        /// ログ情報情報の追加
        /// </summary>
        /// <param name="dtOpDate">操作日</param>
        /// <param name="nPatientId">患者ID</param>
        /// <param name="nProcId">処理ID</param>
        /// <param name="nResult">結果</param>
        /// <param name="strMsg">メッセージ</param>
        public static void AddLogs(DateTime dtOpDate, Int32 nPatientId, Int32 nProcId, Int32 nResult, String strMsg) {
            // Builds the entry on the calling thread and returns without waiting for the database
            // write or reporting its outcome.
            TLogs tLogs = new TLogs();
            tLogs.dtOpDate = dtOpDate;
            // OP_PC is filled with the value from AdrCommon.GetPcName, not supplied by the caller.
            tLogs.strOpPc = AdrCommon.GetPcName();
            tLogs.nPttId = nPatientId;
            // The numeric process ID and result are stored as decimal strings, so 12 becomes "12".
            tLogs.strProcId = nProcId.ToString();
            tLogs.strResult = nResult.ToString();
            // The message is passed through AdrCommon.GetLangMessage before it is stored.
            tLogs.strMessage = AdrCommon.GetLangMessage(strMsg);
            // The entry goes on the shared queue _queLogs, which the worker thread reads with
            // TryDequeue.
            _queLogs.Enqueue(tLogs);

            // Each call starts one thread that takes one entry, not necessarily this one, so
            // entries queued close together may be inserted in a different order than they were
            // added.
            System.Threading.Thread th = new System.Threading.Thread(new System.Threading.ThreadStart(DoWorkAddLogs));
            th.Start();
        }
        /// <summary>
        /// ログ情報情報の追加
        /// </summary>
        /// <param name="nPatientId">患者ID</param>
        /// <param name="nProcId">処理ID</param>
        /// <param name="nResult">結果</param>
        /// <param name="strMsg">メッセージ</param>
        public static void AddLogs( Int32 nPatientId, Int32 nProcId, Int32 nResult, String strMsg) {
            // The timestamp is DateTime.Now at call time, taken before the entry is queued.
            AddLogs(DateTime.Now, nPatientId, nProcId, nResult, strMsg);
        }
        /// <summary>
        /// ログ情報情報の追加の実行ﾒｿｯﾄﾞ
        /// </summary>
        private static void DoWorkAddLogs() {
            // Runs on the thread started by AddLogs and handles at most one queued entry.
            try {
                TLogs tLogs;
                // If another thread has already emptied the queue, there is nothing to write.
                if(!_queLogs.TryDequeue(out tLogs)) {
                    return;
                }
                // A new connection for each entry keeps the insert off the shared _cnn.
                OracleConnection cnnTh = new OracleConnection();

                // 初回はDB接続
                if(cnnTh.State == System.Data.ConnectionState.Closed) {
                    // The connection string is built from _strUser, _strPass and _strDBName; a new
                    // connection starts Closed, so this branch opens it.
                    cnnTh.ConnectionString = "User Id=" + _strUser + "; Password=" + _strPass + "; Data Source=" + _strDBName + "";
                    cnnTh.Open();
                }
                // Leaves without writing if Open did not reach the Open state.
                if(cnnTh.State != System.Data.ConnectionState.Open) {
                    return;
                }

                // InsertLogs takes a list, so the single entry is wrapped in one.
                int nUpdateRows;
                List<TLogs> lstLogs = new List<TLogs>();
                // ログ情報テーブル読み込み
                lstLogs.Add(tLogs);

                // The Result and row count are not checked; the connection-taking InsertLogs
                // catches its own errors and returns Result.Error.
                InsertLogs(lstLogs, out nUpdateRows, cnnTh);

                // Closes and disposes the thread's connection once the insert has been attempted.
                cnnTh.Close();
                cnnTh.Dispose();
                cnnTh = null;
            } catch (OracleException) {
                // Exceptions from opening or closing are swallowed, and the dequeued entry is not
                // written.
                return;
            } catch (Exception) {
                return;
            }
        }
        /// <summary>
        /// データをサーバーから取得したデータを構造体にセット
        /// </summary>
        /// <param name="tRefList">構造体</param>
        /// <param name="reader">リーダー</param>
        private static void SetRefListData(ref TRefList tRefList, OracleDataReader reader) {
            // Indices 0 to 2 must match the LIST_TYPE, LIST_ID, NAME order of SelectRefList.
            tRefList.strListType = GetStringData(reader, 0);		// サーバーから取得 char（2）
            tRefList.strListId = GetStringData(reader, 1);		// サーバーから取得 char（6）
            tRefList.strName = GetStringData(reader, 2);		// サーバーから取得 varchar2（15）
        }
        /// <summary>
        /// 一覧情報の追加
        /// </summary>
        /// <param name="lstGetData">一覧情報情報が格納されているリスト</param>
        /// <param name="nUpdateRows">更新件数</param>
        /// <returns>AdrDb.Result</returns>
        public static Result InsertRefList(List<TRefList> lstGetData, out int nUpdateRows) {
            // All three columns come from each element; no values are generated.
            Result rtn = Result.Success;
            nUpdateRows = 0;
            try {
                // sql文
                var strSql = "insert " + "into REF_LIST(";
                strSql += "  LIST_TYPE";
                strSql += ", LIST_ID";
                strSql += ", NAME";
                strSql += ")values(";
                strSql += "  :LIST_TYPE";
                strSql += ", :LIST_ID";
                strSql += ", :NAME";
                strSql += ")";
                // One command is reused for every element, with its parameters cleared and rebound
                // each time.
                using(OracleCommand cmd = new OracleCommand(strSql, _cnn)) {

                    foreach(TRefList tData in lstGetData) {
                        cmd.BindByName = true;

                        // Parameters初期化
                        cmd.Parameters.Clear();
                        // パラメータ設定
                        cmd.Parameters.Add(":LIST_TYPE", tData.strListType);
                        cmd.Parameters.Add(":LIST_ID", tData.strListId);
                        cmd.Parameters.Add(":NAME", tData.strName);

                        // insert実行
                        nUpdateRows += cmd.ExecuteNonQuery();
                    }
                }
            } catch(OracleException ex) {
                // Failures turn into the Result through ProcOracleException, with nUpdateRows
                // holding the rows inserted so far.
                rtn = ProcOracleException(ex);
            } catch (Exception ex) {
                rtn = ProcOracleException(ex);
            } finally {
            }
            return rtn;
        }
        /// <summary>
        /// Runs the same insert as InsertRefList, with all three columns taken from each element.
        /// </summary>
        public static Result InsertRefListNoAdjust(List<TRefList> lstGetData, out int nUpdateRows) {
            Result rtn = Result.Success;
            nUpdateRows = 0;
            try {
                // sql文
                var strSql = "insert " + "into REF_LIST(";
                strSql += "  LIST_TYPE";
                strSql += ", LIST_ID";
                strSql += ", NAME";
                strSql += ")values(";
                strSql += "  :LIST_TYPE";
                strSql += ", :LIST_ID";
                strSql += ", :NAME";
                strSql += ")";
                // Uses the shared _cnn, the same as InsertRefList.
                using(OracleCommand cmd = new OracleCommand(strSql, _cnn)) {

                    foreach(TRefList tData in lstGetData) {
                        cmd.BindByName = true;

                        // Parameters初期化
                        cmd.Parameters.Clear();
                        // パラメータ設定
                        cmd.Parameters.Add(":LIST_TYPE", tData.strListType);
                        cmd.Parameters.Add(":LIST_ID", tData.strListId);
                        cmd.Parameters.Add(":NAME", tData.strName);

                        // insert実行
                        nUpdateRows += cmd.ExecuteNonQuery();
                    }
                }
            } catch(OracleException ex) {
                // Failures are handled the same way as in InsertRefList.
                rtn = ProcOracleException(ex);
            } catch (Exception ex) {
                rtn = ProcOracleException(ex);
            } finally {
            }
            return rtn;
        }
        /// <summary>
        /// 一覧情報の更新
        /// </summary>
        /// <param name="lstGetData">一覧情報情報が格納されているリスト</param>
        /// <param name="nUpdateRows">更新件数</param>
        /// <returns>AdrDb.Result</returns>
        public static Result UpdateRefList(List<TRefList> lstGetData, out int nUpdateRows) {
            // Only NAME is changed; LIST_TYPE and LIST_ID together pick the row.
            Result rtn = Result.Success;
            nUpdateRows = 0;

            try {
                // sql文

                var strSql = "update " + "REF_LIST";
                strSql += " set";
                strSql += " NAME        = :NAME";
                // A pair with no row matches nothing and adds 0 without an error.
                strSql += " where LIST_TYPE = :LIST_TYPE";
                strSql += " AND LIST_ID = :LIST_ID";
                using(OracleCommand cmd = new OracleCommand(strSql, _cnn)) {

                    // Each element runs one update, and the counts are summed into nUpdateRows.
                    foreach(TRefList tData in lstGetData) {
                        cmd.BindByName = true;

                        // Parameters初期化
                        cmd.Parameters.Clear();
                        // パラメータ設定
                        cmd.Parameters.Add(":LIST_TYPE", tData.strListType);
                        cmd.Parameters.Add(":LIST_ID", tData.strListId);
                        cmd.Parameters.Add(":NAME", tData.strName);

                        // update実行
                        nUpdateRows += cmd.ExecuteNonQuery();
                    }
                }
            } catch(OracleException ex) {
                // Failures turn into the Result through ProcOracleException.
                rtn = ProcOracleException(ex);
            } catch (Exception ex) {
                rtn = ProcOracleException(ex);
            } finally {
            }
            return rtn;
        }
        /// <summary>
        /// 一覧情報情報の取得
        /// </summary>
        /// <param name="lstGetData">取得した一覧情報情報が格納されるリスト</param>
        /// <param name="nRecNo">検索開始レコード</param>
        /// <param name="nCount">取得する一覧情報情報の件数(0⇒指定なし)</param>
        /// <param name="option">排他処理(nowait)を行うかどうか</param>
        public static Result SelectRefList(List<TRefList> lstGetData, int nRecNo, int nCount,
                                                SelectOption option) {
            // As in the other selects, lstGetData holds the criteria on entry and the rows found
            // on return.
            Result rtn = Result.Success;

            try {
                // sql文作成
                var strSql = "select";
                strSql += "  LIST_TYPE";
                strSql += ", LIST_ID";
                strSql += ", NAME";
                strSql += " from REF_LIST";

                List<OracleParameter> lstParam = new List<OracleParameter>();
                // Each entry becomes "(1 = 1 ...)" joined by OR; for an entry with type "A" and ID
                // "" the text is " where  (   1 = 1  AND LIST_TYPE = :LIST_TYPE0 )".
                for(int i = 0; i < lstGetData.Count; i++) {
                    if(i == 0) {
                        strSql += " where ";
                    } else {
                        strSql += " or ";
                    }
                    // A null or empty type and ID leave the group as "(1 = 1)", which matches
                    // every row.
                    strSql += " (   1 = 1 ";
                    if(lstGetData[i].strListType != null && lstGetData[i].strListType != "") {
                        strSql += " AND LIST_TYPE = :LIST_TYPE" + Convert.ToString(i);
                        // The index suffix keeps placeholder names unique across groups under
                        // BindByName; the value is bound with type Char.
                        lstParam.Add(new OracleParameter(":LIST_TYPE" + Convert.ToString(i), OracleDbType.Char) { Value = lstGetData[i].strListType });
                    }
                    if(lstGetData[i].strListId != null && lstGetData[i].strListId != "") {
                        strSql += " AND LIST_ID = :LIST_ID" + Convert.ToString(i);
                        // The list ID is bound the same way, under its own indexed name.
                        lstParam.Add(new OracleParameter(":LIST_ID" + Convert.ToString(i), OracleDbType.Char) { Value = lstGetData[i].strListId });
                    }
                    strSql += " )";
                }

                // Ordering by type then ID makes paging stable and decides which row GetRefList
                // treats as first.
                strSql += " order by LIST_TYPE, LIST_ID";

                if(option == SelectOption.Lock) {
                    // Lock locks the matched rows, failing at once if they are held elsewhere.
                    strSql += " for update nowait";
                }
                // The criteria are already in the SQL and parameters, so the list is emptied for
                // the results.
                lstGetData.Clear();

                using(OracleCommand cmd = new OracleCommand(strSql, _cnn)) {
                    // Needed so that the indexed placeholders bind by name.
                    cmd.BindByName = true;
                    foreach(OracleParameter param in lstParam) {
                        cmd.Parameters.Add(param);
                    }
                    using(OracleDataReader reader = cmd.ExecuteReader()) {
                        // 検索開始行まで読飛ばし
                        for(int i = 0; i < nRecNo; i++) {
                            // Skips nRecNo rows without checking the result of Read.
                            reader.Read();
                        }

                        while(reader.Read()) {
                            TRefList tRefList = new TRefList();
                            // Fills a new TRefList from the current row through SetRefListData.
                            SetRefListData(ref tRefList, reader);
                            lstGetData.Add(tRefList);

                            // 取得件数判定．取得件数＝０は無条件に繰り返し
                            if(lstGetData.Count == nCount) {
                                // nCount 0 never matches, so every row is read.
                                break;
                            }
                        }
                    }
                }
            } catch(OracleException ex) {
                rtn = ProcOracleException(ex);
            } catch (Exception ex) {
                rtn = ProcOracleException(ex);
            } finally {
            }
            return rtn;
        }
        /// <summary>
        /// 一覧情報情報の取得
        /// </summary>
        /// <param name="strListType">リスト区分</param>
        /// <param name="strListId">リストID</param>
        /// <param name="strGetStr">一覧情報(時間給食)情報</param>
        public static Result GetRefList(String strListType, String strListId, out String strGetStr) {
            // Builds a one-entry criteria list that SelectRefList then replaces with the matching
            // rows.
            List<TRefList> lstGetData = new List<TRefList>();
            TRefList tData = new TRefList();
            var rtn = Result.Success;
            strGetStr = "";

            tData.strListType = strListType;
            tData.strListId = strListId;
            lstGetData.Add(tData);

            // No skip, no limit and no lock.
            rtn = SelectRefList(lstGetData, 0, 0, SelectOption.None);
            // On error or with no match, strGetStr stays "". A null or empty strListId matches
            // every ID of the type, and the lowest LIST_ID then wins.
            if(rtn == Result.Success && lstGetData.Count > 0) {
                strGetStr = lstGetData[0].strName;
            }

            return rtn;
        }
        /// <summary>
        /// 一覧情報情報の設定
        /// </summary>
        /// <param name="strListType">リスト区分</param>
        /// <param name="strListId">リストID</param>
        /// <param name="strSetStr">一覧情報(時間給食)情報</param>
        public static Result SetRefList(String strListType, String strListId, String strSetStr) {
            // Wraps one type, ID and name in a list for UpdateRefList.
            List<TRefList> lstGetData = new List<TRefList>();
            TRefList tData = new TRefList();
            var rtn = Result.Success;

            tData.strListType = strListType;
            tData.strListId = strListId;
            tData.strName = strSetStr;
            lstGetData.Add(tData);
            var nCnt = 0;
            // nCnt is not checked, so a key that matches no row still returns Success.
            rtn = UpdateRefList(lstGetData, out nCnt);

            return rtn;
        }
        /// <summary>
        /// 一覧情報情報の件数取得
        /// </summary>
        /// <param name="strListType">区分</param>
        /// <param name="blnRet">件数有無</param>
        public static Result GetRefListCount(String strListType, ref bool blnRet) {
            // blnRet is set only after the count is read, so on failure the caller's value is
            // kept, which is why it is ref rather than out.
            Result rtn = Result.Success;

            try {
                // sql文作成
                var strSql = "select count(*)";
                strSql += " from REF_LIST";
                strSql += " where ";
                // Filters on the type only, so any row of that type counts.
                strSql += " LIST_TYPE = :LIST_TYPE";

                using(OracleCommand cmd = new OracleCommand(strSql, _cnn)) {
                    cmd.BindByName = true;
                    // A null strListType is bound as DBNull; comparing with NULL matches no row,
                    // so the count is 0 and blnRet becomes false.
                    cmd.Parameters.Add(new OracleParameter(":LIST_TYPE", OracleDbType.Char) { Value = (object)strListType ?? DBNull.Value });
                    using(OracleDataReader reader = cmd.ExecuteReader()) {
                        // count(*) without group by always returns one row, so a single Read is
                        // enough.
                        reader.Read();
                        // Any count above zero sets true; for example, 3 rows give true and 0 rows
                        // give false.
                        blnRet = (GetIntData(reader, 0) > 0);
                    }
                }
            } catch(OracleException ex) {
                rtn = ProcOracleException(ex);
            } catch (Exception ex) {
                rtn = ProcOracleException(ex);
            } finally {
            }
            return rtn;
        }
    }
}
