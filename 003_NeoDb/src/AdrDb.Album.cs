/*
 * Reads and writes the ALBUM and PATIENT tables, and reads one row of display defaults from
 * REF_LIST, over the Oracle connection `_cnn` that every method in this partial class shares. Each
 * public method builds its SQL text, runs it with an OracleCommand on `_cnn`, and returns a Result
 * instead of throwing. Write methods take a list and run one statement per item, adding up the
 * affected-row counts. The album selects clear the caller's list, skip rows to a start position
 * and stop at a count, turning each row into a struct through SetAlbumData. No method here commits
 * or rolls back; that is left to whoever owns `_cnn`.
 */
using System;
using System.Collections.Generic;
using Oracle.DataAccess.Client;

namespace LanvoTor
{
    /// <summary>
    /// DB接続クラス
    /// </summary>
    public static partial class AdrDb
    {

        #region プロパティ情報默認表示データ

        /// <summary>
        /// プロパティ情報默認表示データ検索
        /// </summary>
        /// <param name="propertiesDefault">取得データ</param>
        /// <param name="nCount">データ件数</param>
        /// <returns>処理結果</returns>
        public static Result SelectPropertiesDefaultData(ref TPropertiesDefault propertiesDefault, out int nCount)
        {
            // nCount is 0 unless a row is read. A select from dual with only scalar subqueries
            // always yields exactly one row, so a successful call reports 1 even if some REF_LIST
            // entries are missing.
            nCount = 0;
            // Stays Success unless a catch block replaces it, so callers test the return value
            // rather than catching exceptions.
            Result result = Result.Success;
            try
            {
                // Each column is a scalar subquery on REF_LIST for one LIST_TYPE with LIST_ID '1'.
                // A missing entry gives NULL for that column only. If a LIST_TYPE has more than
                // one row with LIST_ID '1', Oracle raises an error for the whole query and the
                // catch blocks handle it.
                string strSql = "select";
                strSql += "  ( select NAME from REF_LIST where LIST_TYPE = 'ANGLE_RAD' and LIST_ID = '1' ) ANGLE_RAD ";
                strSql += " ,( select NAME from REF_LIST where LIST_TYPE = 'ARROW_SIZE' and LIST_ID = '1') ARROW_SIZE ";
                strSql += " ,( select NAME from REF_LIST where LIST_TYPE = 'ARROW_TYPE' and LIST_ID = '1') ARROW_TYPE ";
                strSql += " ,( select NAME from REF_LIST where LIST_TYPE = 'COLOR_1' and LIST_ID = '1') COLOR_1 ";
                strSql += " ,( select NAME from REF_LIST where LIST_TYPE = 'COLOR_2' and LIST_ID = '1') COLOR_2 ";
                strSql += " ,( select NAME from REF_LIST where LIST_TYPE = 'COLOR_3' and LIST_ID = '1') COLOR_3 ";
                strSql += " ,( select NAME from REF_LIST where LIST_TYPE = 'COLOR_4' and LIST_ID = '1') COLOR_4 ";
                strSql += " ,( select NAME from REF_LIST where LIST_TYPE = 'COLOR_BASE' and LIST_ID = '1') COLOR_BASE ";
                strSql += " ,( select NAME from REF_LIST where LIST_TYPE = 'COLOR_SUB' and LIST_ID = '1') COLOR_SUB ";
                strSql += " ,( select NAME from REF_LIST where LIST_TYPE = 'LINE_SIZE' and LIST_ID = '1') LINE_SIZE ";
                strSql += " ,( select NAME from REF_LIST where LIST_TYPE = 'MK_HILIGHT' and LIST_ID = '1') MK_HILIGHT ";
                strSql += " ,( select NAME from REF_LIST where LIST_TYPE = 'TXT_DLINE' and LIST_ID = '1') TXT_DLINE ";
                strSql += " ,( select NAME from REF_LIST where LIST_TYPE = 'TXT_FONT' and LIST_ID = '1') TXT_FONT ";
                strSql += " ,( select NAME from REF_LIST where LIST_TYPE = 'TXT_SIZE' and LIST_ID = '1') TXT_SIZE ";
                strSql += " ,( select NAME from REF_LIST where LIST_TYPE = 'TXT_STYLE' and LIST_ID = '1') TXT_STYLE ";
                strSql += " ,( select NAME from REF_LIST where LIST_TYPE = 'TXT_ULINE' and LIST_ID = '1') TXT_ULINE ";
                // The alias TXT_STAMP differs from the LIST_TYPE 'TEXTSTAMP', but the reader below
                // reads by column index, so aliases do not affect which field gets which value.
                strSql += " ,( select NAME from REF_LIST where LIST_TYPE = 'TEXTSTAMP' and LIST_ID = '1') TXT_STAMP ";
                // dual supplies the single row that the subqueries hang on.
                strSql += " from dual ";

                //SELECTの実行
                using (var cmd = new OracleCommand(strSql, _cnn))
                {
                    // The reader and command are disposed by their using blocks even when mapping
                    // a column throws.
                    using (var reader = cmd.ExecuteReader())
                    {
                        // Read is called only once because the dual query cannot return a second
                        // row.
                        if (reader.Read())
                        {
                            nCount = 1;
                            // Indexes follow the select list order, so adding or reordering a
                            // subquery means shifting every index after it. The NAME text of most
                            // columns is converted with GetIntData; only TXT_FONT (12) and
                            // TXT_STAMP (16) are read as strings.
                            propertiesDefault.nAngleRad     = GetIntData(reader, 0);
                            propertiesDefault.nArrowSize    = GetIntData(reader, 1);
                            propertiesDefault.nArrowType    = GetIntData(reader, 2);
                            propertiesDefault.nColor1       = GetIntData(reader, 3);
                            propertiesDefault.nColor2       = GetIntData(reader, 4);
                            propertiesDefault.nColor3       = GetIntData(reader, 5);
                            propertiesDefault.nColor4       = GetIntData(reader, 6);
                            propertiesDefault.nColorBase    = GetIntData(reader, 7);
                            // Index 8 is the COLOR_SUB column, so the COLOR_SUB entry is stored in
                            // nColorBack.
                            propertiesDefault.nColorBack    = GetIntData(reader, 8);
                            propertiesDefault.nLineSize     = GetIntData(reader, 9);
                            propertiesDefault.nHilight      = GetIntData(reader, 10);
                            propertiesDefault.nTxtDline     = GetIntData(reader, 11);
                            propertiesDefault.strTxtFont    = GetStringData(reader, 12);
                            propertiesDefault.nTxtSize      = GetIntData(reader, 13);
                            propertiesDefault.nTxtStyle     = GetIntData(reader, 14);
                            propertiesDefault.nTxtUline     = GetIntData(reader, 15);
                            // propertiesDefault is passed by ref. If a conversion fails partway
                            // through, the fields already assigned keep their new values and the
                            // rest keep what the caller passed in.
                            propertiesDefault.strTextStamp  = GetStringData(reader, 16);
                        }
                    }
                }
            }
            catch (OracleException ex)
            {
                // Oracle errors are turned into a Result by ProcOracleException, which is shared
                // with the other methods of AdrDb.
                result = ProcOracleException(ex);
            }
            catch (Exception ex)
            {
                // Other exceptions, such as a failed conversion in the getters, go through the
                // same handler, so callers see one kind of failure result for both.
                result = ProcOracleException(ex);
            }
            return result;
        }

        #endregion

        #region アルバムテーブル情報default表示設定

        /// <summary>
        /// アルバムテーブル情報のReaderからTAlbum構造体へ変換
        /// </summary>
        /// <param name="tAlbum">アルバムテーブル情報データ設定パラメータ</param>
        /// <param name="reader">データリーダー</param>

        private static void SetAlbumData(
                ref TAlbum tAlbum,
                OracleDataReader reader
            )
        {
            // Indexes 0–8 must match the select lists of both SelectAlbum overloads: eight ALBUM
            // columns, then FILE_NAME from the left-joined CONTENT table. FILE_NAME is NULL when
            // no CONTENT row matches IMG_ID.
            tAlbum.nPttId = GetIntData(reader, 0);
            tAlbum.nAlbumId = GetIntData(reader, 1);
            tAlbum.strName = GetStringData(reader, 2);
            tAlbum.strImgId = GetStringData(reader, 3);
            tAlbum.dtEntryDate = GetDateTimeData(reader, 4);
            // Y is read before X because SCREEN_SIZEY comes before SCREEN_SIZEX in the select
            // list.
            tAlbum.nScreenSizey = GetIntData(reader, 5);
            tAlbum.nScreenSizex = GetIntData(reader, 6);
            tAlbum.nDisplayInfo = GetIntData(reader, 7);
            // strImgFileName comes only from the CONTENT join. The insert and update methods never
            // write it back to ALBUM.
            tAlbum.strImgFileName = GetStringData(reader, 8);
        }

        #endregion

        #region アルバムテーブルINSERT

        /// <summary>
        /// アルバムテーブル情報INSERT
        /// ※複数データ対応
        /// </summary>
        /// <param name="lstGetData">アルバムテーブル情報リスト</param>
        /// <param name="nUpdateRows">更新結果</param>
        /// <returns>処理結果</returns>
        public static Result InsertAlbum(List<TAlbum> lstGetData, out int nUpdateRows)
        {
            // With an empty list no statement runs, and the method returns Success with
            // nUpdateRows 0.
            Result result = Result.Success;
            nUpdateRows = 0;
            try
            {
                // ENTRY_DATE is set by the database with SYSDATE, so the dtEntryDate of each
                // TAlbum is ignored here; InsertAlbumNoAdjust is the variant that keeps the
                // caller's date.
                string strSql = "insert into ALBUM(";
                strSql += "  PTT_ID";
                strSql += ", ALBUM_ID";
                strSql += ", NAME";
                strSql += ", IMG_ID";
                strSql += ", ENTRY_DATE";
                strSql += ", SCREEN_SIZEY";
                strSql += ", SCREEN_SIZEX";
                strSql += ", DISPLAY_INFO";
                strSql += ")values(";
                strSql += "  :PTT_ID";
                strSql += ", :ALBUM_ID";
                strSql += ", :NAME";
                strSql += ", :IMG_ID";
                strSql += ", SYSDATE";
                strSql += ", :SCREEN_SIZEY";
                strSql += ", :SCREEN_SIZEX";
                strSql += ", :DISPLAY_INFO";
                strSql += ")";
                // One command is built once and reused for every list item; only the bound values
                // change between executions.
                using (var cmd = new OracleCommand(strSql, _cnn))
                {
                    foreach (var parameter in lstGetData)
                    {
                        // Binding by name lets the parameter names, not the order they are added
                        // in, decide which placeholder gets which value.
                        cmd.BindByName = true;
                        // Parameters.Add appends, so without this Clear the second item would
                        // carry a duplicate set of parameters from the first.
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(":PTT_ID", parameter.nPttId);
                        cmd.Parameters.Add(":ALBUM_ID", parameter.nAlbumId);
                        cmd.Parameters.Add(":NAME", parameter.strName);
                        cmd.Parameters.Add(":IMG_ID", parameter.strImgId);
                        cmd.Parameters.Add(":SCREEN_SIZEY", parameter.nScreenSizey);
                        cmd.Parameters.Add(":SCREEN_SIZEX", parameter.nScreenSizex);
                        cmd.Parameters.Add(":DISPLAY_INFO", parameter.nDisplayInfo);
                        // Each successful insert adds 1. For three items where the third fails,
                        // nUpdateRows is left at 2, the error becomes the result, and the first
                        // two inserted rows are not undone here.
                        nUpdateRows += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException ex)
            {
                // A duplicate key or any other Oracle error on one item stops the loop; the items
                // after it are not attempted.
                result = ProcOracleException(ex);
            }
            catch (Exception ex)
            {
                result = ProcOracleException(ex);
            }
            return result;
        }

        /// <summary>
        /// アルバムテーブル情報INSERT
        /// ※複数データ対応
        /// </summary>
        /// <param name="lstGetData">アルバムテーブル情報リスト</param>
        /// <param name="nUpdateRows">更新結果</param>
        /// <returns>処理結果</returns>
        public static Result InsertAlbumNoAdjust(List<TAlbum> lstGetData, out int nUpdateRows)
        {
            // Same flow as InsertAlbum, except that ENTRY_DATE is bound from the caller. This lets
            // copied rows keep their original timestamp.
            Result result = Result.Success;
            nUpdateRows = 0;
            try
            {
                string strSql = "insert into ALBUM(";
                strSql += "  PTT_ID";
                strSql += ", ALBUM_ID";
                strSql += ", NAME";
                strSql += ", IMG_ID";
                strSql += ", ENTRY_DATE";
                strSql += ", SCREEN_SIZEY";
                strSql += ", SCREEN_SIZEX";
                strSql += ", DISPLAY_INFO";
                strSql += ")values(";
                strSql += "  :PTT_ID";
                strSql += ", :ALBUM_ID";
                strSql += ", :NAME";
                strSql += ", :IMG_ID";
                // This bind replaces the SYSDATE that InsertAlbum uses at this position.
                strSql += ", :ENTRY_DATE";
                strSql += ", :SCREEN_SIZEY";
                strSql += ", :SCREEN_SIZEX";
                strSql += ", :DISPLAY_INFO";
                strSql += ")";
                using (var cmd = new OracleCommand(strSql, _cnn))
                {
                    foreach (var parameter in lstGetData)
                    {
                        cmd.BindByName = true;
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(":PTT_ID", parameter.nPttId);
                        cmd.Parameters.Add(":ALBUM_ID", parameter.nAlbumId);
                        cmd.Parameters.Add(":NAME", parameter.strName);
                        cmd.Parameters.Add(":IMG_ID", parameter.strImgId);
                        // dtEntryDate is passed as-is; this method does not check or default it.
                        cmd.Parameters.Add(":ENTRY_DATE", parameter.dtEntryDate);
                        cmd.Parameters.Add(":SCREEN_SIZEY", parameter.nScreenSizey);
                        cmd.Parameters.Add(":SCREEN_SIZEX", parameter.nScreenSizex);
                        cmd.Parameters.Add(":DISPLAY_INFO", parameter.nDisplayInfo);
                        // Rows already inserted before a failing item stay executed, as in
                        // InsertAlbum.
                        nUpdateRows += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException ex)
            {
                result = ProcOracleException(ex);
            }
            catch (Exception ex)
            {
                result = ProcOracleException(ex);
            }
            return result;
        }

        #endregion

        #region アルバムテーブルUPDATE

        /// <summary>
        /// アルバムテーブル情報UPDATE
        /// ※複数データ対応
        /// </summary>
        /// <param name="lstGetData">アルバムテーブル情報リスト</param>
        /// <param name="nUpdateRows">更新結果</param>
        /// <returns>処理結果</returns>
        public static Result UpdateAlbum(List<TAlbum> lstGetData, out int nUpdateRows)
        {
            // With an empty list nothing is executed, and the result is Success with 0 rows.
            Result result = Result.Success;
            nUpdateRows = 0;
            try
            {
                // The key columns PTT_ID and ALBUM_ID are only in the WHERE clause, so this update
                // cannot change an album's key.
                string strSql = "update ALBUM";
                strSql += " set";
                strSql += "  NAME            = :NAME";
                strSql += ", IMG_ID          = :IMG_ID";
                // Every update stamps ENTRY_DATE with the database time; the caller's dtEntryDate
                // is not used.
                strSql += ", ENTRY_DATE      = SYSDATE";
                strSql += ", SCREEN_SIZEY   = :SCREEN_SIZEY";
                strSql += ", SCREEN_SIZEX   = :SCREEN_SIZEX";
                strSql += ",DISPLAY_INFO    = :DISPLAY_INFO";
                // Rows match on both PTT_ID and ALBUM_ID. An item with no matching row adds 0 to
                // nUpdateRows and is not treated as an error, so for two items with only one match
                // the result is Success and 1 row.
                strSql += " where PTT_ID = :PTT_ID";
                strSql += " AND ALBUM_ID = :ALBUM_ID";

                // 更新実行
                using (var cmd = new OracleCommand(strSql, _cnn))
                {
                    // Each item is a separate UPDATE on the same command, so one failure leaves
                    // earlier updates executed.
                    foreach (var parameter in lstGetData)
                    {
                        cmd.BindByName = true;
                        cmd.Parameters.Clear();
                        // The key parameters are added first although they appear last in the SQL.
                        // This works only because BindByName is set above.
                        cmd.Parameters.Add(":PTT_ID", parameter.nPttId);
                        cmd.Parameters.Add(":ALBUM_ID", parameter.nAlbumId);
                        cmd.Parameters.Add(":NAME", parameter.strName);
                        cmd.Parameters.Add(":IMG_ID", parameter.strImgId);
                        cmd.Parameters.Add(":SCREEN_SIZEY", parameter.nScreenSizey);
                        cmd.Parameters.Add(":SCREEN_SIZEX", parameter.nScreenSizex);
                        cmd.Parameters.Add(":DISPLAY_INFO", parameter.nDisplayInfo);
                        // The sum counts rows actually changed. Callers that need every item to
                        // exist must compare it with the list count themselves.
                        nUpdateRows += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException ex)
            {
                result = ProcOracleException(ex);
            }
            catch (Exception ex)
            {
                result = ProcOracleException(ex);
            }
            return result;
        }

        #endregion

        #region アルバムテーブルDELETE

        /// <summary>
        /// アルバムテーブル情報DELETE
        /// ※複数データ対応
        /// </summary>
        /// <param name="lstGetData">アルバムテーブル情報リスト</param>
        /// <param name="nDeleteRows">削除した件数</param>
        /// <returns>処理結果</returns>
        public static Result DeleteAlbum(List<TAlbum> lstGetData, out int nDeleteRows)
        {
            // nDeleteRows counts all rows removed across every item, not the number of items.
            Result result = Result.Success;
            nDeleteRows = 0;
            try
            {
                // Only PTT_ID is in the condition, so each item removes every album row of that
                // PTT_ID. Its nAlbumId and other fields are not used.
                string strSql = "delete from ALBUM";
                strSql += " where PTT_ID = :PTT_ID";

                //削除の実行

                using (var cmd = new OracleCommand(strSql, _cnn))
                {
                    // If two items share a PTT_ID, the first removes all matching rows and the
                    // second adds 0. For example, items {5,1} and {5,2} with two albums under 5
                    // give nDeleteRows 2.
                    foreach (var parameter in lstGetData)
                    {
                        cmd.BindByName = true;
                        cmd.Parameters.Clear();
                        // Only the PTT_ID parameter is bound, matching the single placeholder in
                        // the SQL.
                        cmd.Parameters.Add(":PTT_ID", parameter.nPttId);
                        // Deletes already executed are not undone if a later item fails.
                        nDeleteRows += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException ex)
            {
                result = ProcOracleException(ex);
            }
            catch (Exception ex)
            {
                result = ProcOracleException(ex);
            }
            return result;
        }

        /// <summary>
        /// アルバムテーブル情報DELETE
        /// </summary>
        /// <param name="nAlbumId">削除アルバムID</param>
        /// <param name="nDeletedRows">削除した件数</param>
        /// <returns>処理結果</returns>
        public static Result DeleteAlbum(int nAlbumId, out int nDeletedRows)
        {
            // Deletes by ALBUM_ID alone, so every row with that ALBUM_ID is removed whatever its
            // PTT_ID.
            Result result = Result.Success;
            nDeletedRows = 0;
            try
            {
                string strSql = "delete from ALBUM";
                // A non-existent ALBUM_ID deletes nothing and still returns Success with
                // nDeletedRows 0.
                strSql += " where ALBUM_ID  = :ALBUM_ID";

                //削除の実行

                using (var cmd = new OracleCommand(strSql, _cnn))
                {
                    // With a single placeholder, binding by name or position gives the same
                    // result; the Clear on a fresh command has nothing to remove.
                    cmd.BindByName = true;
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(":ALBUM_ID", nAlbumId);
                    // The += starts from the 0 set above, so nDeletedRows is just this statement's
                    // row count.
                    nDeletedRows += cmd.ExecuteNonQuery();
                }
            }
            catch (OracleException ex)
            {
                result = ProcOracleException(ex);
            }
            catch (Exception ex)
            {
                // Here non-Oracle exceptions skip ProcOracleException: the message is stored in
                // _strLastErrMessage and Result.Error is returned directly.
                _strLastErrMessage = ex.Message;
                result = Result.Error;
            }
            return result;
        }
        #endregion

        #region アルバムテーブルSELECT

        /// <summary>
        /// アルバムテーブル情報を検索
        /// ※複数データ
        /// </summary>
        /// <param name="lstGetData">アルバムデータクラスリスト</param>
        /// <param name="nRecNo">取得開始位置</param>
        /// <param name="nCount">取得件数</param>
        /// <param name="option">検索オプション</param>
        /// <returns>処理結果</returns>
        public static Result SelectAlbum(List<TAlbum> lstGetData, int nRecNo, int nCount, SelectOption option)
        {
            // lstGetData is both the filter input and the output. It is read to build the WHERE
            // clause, then cleared and filled with results.
            Result result = Result.Success;
            try
            {
                // SELECT文の作成
                string strWhere;
                // Despite its name, bAnd records whether the WHERE keyword has been written yet:
                // the first filter group opens with "where" and every later one is joined with
                // "or".
                bool bAnd = false;

                // The column order here is the index order that SetAlbumData depends on.
                string strSql = "select";
                strSql += "  PTT_ID";
                strSql += ", ALBUM_ID";
                strSql += ", NAME";
                strSql += ", IMG_ID";
                strSql += ", ENTRY_DATE";
                strSql += ", SCREEN_SIZEY";
                strSql += ", SCREEN_SIZEX";
                strSql += ", DISPLAY_INFO";
                strSql += ", FILE_NAME";
                // A left join keeps albums that have no matching CONTENT row; FILE_NAME is NULL
                // for them.
                strSql += " from (ALBUM left join CONTENT C on ALBUM.IMG_ID = C.CONTENT_ID) ";
                // Each list item becomes one bracketed group, and the groups are joined by OR.
                // Items {5,-1} and {7,3} give: where ( PTT_ID = 5 ) or ( PTT_ID = 7 AND ALBUM_ID =
                // 3 ).
                for (int i = 0; i < lstGetData.Count; i++)
                {
                    // WHERE文の作成
                    strWhere = "";
                    // -1 means "no condition on this column".
                    if (lstGetData[i].nPttId != -1)
                    {
                        strWhere = " PTT_ID = " + lstGetData[i].nPttId.ToString();
                    }
                    // The " AND " is added only if a PTT_ID condition was already written, so an
                    // item with only an ALBUM_ID gives a group with no leading AND.
                    if (lstGetData[i].nAlbumId != -1)
                    {
                        if (strWhere != "") { strWhere += " AND "; }
                        strWhere += " ALBUM_ID = " + lstGetData[i].nAlbumId.ToString();
                    }
                    // An item with both ids -1 adds no group. If every item is like that, or the
                    // list is empty, no WHERE clause is written and every album row is selected.
                    if (strWhere != "")
                    {
                        // The first non-empty group must start with "where"; writing "or" first
                        // would give invalid SQL.
                        if (!bAnd)
                        {
                            strSql += " where ( " + strWhere + " ) ";
                            bAnd = true;
                        }
                        else
                        {
                            // The values are ints turned into text, so each group contains only
                            // digits and an optional minus sign.
                            strSql += " or ( " + strWhere + " ) ";
                        }
                    }
                }
                // A fixed order keeps nRecNo paging repeatable between calls; without it, skipped
                // rows could differ from one run to the next.
                strSql += " order by PTT_ID, ALBUM_ID";
                // With WithLock, the selected rows stay locked until the transaction on _cnn ends.
                if (option == SelectOption.WithLock)
                {
                    // NOWAIT makes Oracle raise an error at once if another session already holds
                    // a lock, instead of waiting. That error comes back as the result through the
                    // catch block. Because there is no OF clause, the joined CONTENT rows are
                    // locked as well.
                    strSql += " for update nowait";
                }

                // SELECTの実行
                lstGetData.Clear();
                // The list was cleared just above, after the filter loop. Clearing it earlier
                // would remove the filters before the WHERE clause was built.
                using (var cmd = new OracleCommand(strSql, _cnn))
                {
                    using (var reader = cmd.ExecuteReader())
                    {
                        // 指定位置までデータを取得しない
                        for (int i = 0; i < nRecNo; i++)
                        {
                            // The return value of Read is ignored. If nRecNo is larger than the
                            // row count, the extra calls return false, the loop below ends at
                            // once, and the list stays empty.
                            reader.Read();
                        }
                        // Rows are read in the ORDER BY sequence. With nRecNo 10 and nCount 5,
                        // rows 11 to 15 are returned.
                        while (reader.Read())
                        {
                            // 取得したデータを構造体に移す
                            TAlbum tGetData = new TAlbum();
                            // A new struct for each row keeps the list entries separate from each
                            // other.
                            SetAlbumData(ref tGetData, reader);
                            lstGetData.Add(tGetData);
                            // The check runs only after an Add, so Count is at least 1. With
                            // nCount 0 or negative it never matches, and all remaining rows are
                            // returned.
                            if (lstGetData.Count == nCount)
                            {
                                // 取得件数がパラメータで指定した件数まで満たしたなら終了
                                break;
                            }
                        }
                    }
                }
            }
            catch (OracleException ex)
            {
               // If a failure happens while reading, the list holds only the rows added so far, or
               // none if the query itself failed.
               result = ProcOracleException(ex);
            }
            catch (Exception ex)
            {
                result = ProcOracleException(ex);
            }
            return result;
        }

        /// <summary>
        /// アルバムテーブル情報を取得
        /// </summary>
        /// <param name="nPatientId">患者ID</param>
        /// <param name="lstGetData">取得データ</param>
        /// <param name="nRecNo">取得開始位置</param>
        /// <param name="nCount">取得件数</param>
        /// <param name="option">検索オプション</param>
        /// <returns>処理結果</returns>
        public static Result SelectAlbumByPatientId(int nPatientId, List<TAlbum> lstGetData, int nRecNo, int nCount, SelectOption option)
        {
            // The filter struct starts from default values, and only its two id fields are set
            // before use.
            TAlbum param = new TAlbum();

            param.nPttId = nPatientId;
            // -1 removes the ALBUM_ID condition, so only the PTT_ID filter applies.
            param.nAlbumId = -1;

            // Whatever the caller had in the list is discarded. It is replaced by this single
            // filter item and then by the query results.
            lstGetData.Clear();
            lstGetData.Add(param);

            // All paging, locking and error handling come from the list-based SelectAlbum.
            return SelectAlbum(lstGetData, nRecNo, nCount, option);
        }

        /// <summary>
        /// アルバムテーブル情報の取得
        /// </summary>
        /// <param name="nAlbumId">キーとなるアルバムID</param>
        /// <param name="lstGetData">アルバムデータリスト</param>
        /// <param name="nRecNo">取得開始位置</param>
        /// <param name="nCount">取得件数</param>
        /// <param name="option">検索オプション</param>
        /// <returns>処理結果</returns>
        public static Result SelectAlbum(int nAlbumId, List<TAlbum> lstGetData, int nRecNo, int nCount, SelectOption option)
        {
            // The select list and join are the same as in the list-based overload, so
            // SetAlbumData's indexes fit both.
            Result result = Result.Success;
            try
            {
                // SELECT文の作成
                string strSql = "select";
                strSql += "  PTT_ID";
                strSql += ", ALBUM_ID";
                strSql += ", NAME";
                strSql += ", IMG_ID";
                strSql += ", ENTRY_DATE";
                strSql += ", SCREEN_SIZEY";
                strSql += ", SCREEN_SIZEX";
                strSql += ", DISPLAY_INFO";
                strSql += ", FILE_NAME";
                strSql += " from (ALBUM left join CONTENT C on ALBUM.IMG_ID = C.CONTENT_ID) ";
                strSql += " where ( ";
                // There is no -1 wildcard here: passing -1 searches for ALBUM_ID = -1.
                strSql += " ALBUM_ID = " + Convert.ToString(nAlbumId);
                strSql += " )";
                // Rows are ordered only by ALBUM_ID, so rows that share an ALBUM_ID come in no
                // fixed order, and nRecNo paging over them can differ between calls.
                strSql += " order by ALBUM_ID";

                // Locking works as in the list-based overload, including the immediate error when
                // another session holds the rows.
                if (option == SelectOption.WithLock)
                {
                    strSql += " for update nowait";
                }

                // SELECTの実行
                lstGetData.Clear();
                using (var cmd = new OracleCommand(strSql, _cnn))
                {
                    using (var reader = cmd.ExecuteReader())
                    {
                        // 指定位置までデータを取得しない
                        for (int i = 0; i < nRecNo; i++)
                        {
                            // Skipping past the end leaves an empty list, as in the other
                            // overload.
                            reader.Read();
                        }
                        while (reader.Read())
                        {
                            // 取得したデータを構造体に移す
                            TAlbum tGetData = new TAlbum();
                            SetAlbumData(ref tGetData, reader);
                            lstGetData.Add(tGetData);
                            // nCount values below 1 return every remaining row, because Count is
                            // at least 1 when checked.
                            if (lstGetData.Count == nCount)
                            {
                                // 取得件数がパラメータで指定した件数まで満たしたなら終了
                                break;
                            }
                        }
                    }
                }
            }
            catch (OracleException ex)
            {
                result = ProcOracleException(ex);
            }
            catch (Exception ex)
            {
                // Like DeleteAlbum(int), non-Oracle errors are stored in _strLastErrMessage and
                // returned as Result.Error without calling ProcOracleException.
                _strLastErrMessage = ex.Message;
                result = Result.Error;
            }
            return result;
        }
        #endregion

        #region 患者テーブルINSERT

        /// <summary>
        /// 患者テーブルのテンプレートのReaderからTPatient構造体へ変換
        /// </summary>
        /// <param name="tPttData">患者テーブルのテンプレート構造体</param>
        /// <param name="reader">データリーダー</param>
        private static void SetPatientData(
                ref TPatient tPttData,
                OracleDataReader reader
             )
        {
            // Indexes 0–24 must match the column order of whatever query feeds this reader. Index
            // 24, strFContentFileName, needs a content file name column after UPD_DATE, which the
            // PATIENT insert statements do not write.
            tPttData.nPttId = GetIntData(reader, 0);
            tPttData.strDispPttId = GetStringData(reader, 1);
            tPttData.strName = GetStringData(reader, 2);
            tPttData.strNameK = GetStringData(reader, 3);
            tPttData.strNameR = GetStringData(reader, 4);
            tPttData.strZipCode1 = GetStringData(reader, 5);
            tPttData.strZipCode2 = GetStringData(reader, 6);
            tPttData.strAddress1 = GetStringData(reader, 7);
            tPttData.strAddress2 = GetStringData(reader, 8);
            tPttData.strAddress3 = GetStringData(reader, 9);
            tPttData.strTelNo = GetStringData(reader, 10);
            tPttData.strTelNo2 = GetStringData(reader, 11);
            tPttData.strEMail = GetStringData(reader, 12);
            tPttData.dtBirthDay = GetDateTimeData(reader, 13);
            tPttData.strSex = GetStringData(reader, 14);
            tPttData.strNote = GetStringData(reader, 15);
            tPttData.strEntryFlg = GetStringData(reader, 16);
            tPttData.dtEntryDate = GetDateTimeData(reader, 17);
            // F_CONTENT_ID is read as a string, as IMG_ID is for albums.
            tPttData.strFContentId = GetStringData(reader, 18);
            tPttData.nMark = GetIntData(reader, 19);
            tPttData.nFiller1 = GetIntData(reader, 20);
            tPttData.nFiller2 = GetIntData(reader, 21);
            tPttData.dtInsDate = GetDateTimeData(reader, 22);
            tPttData.dtUpdDate = GetDateTimeData(reader, 23);
            // A reordered or extra column in the feeding query shifts every index after the
            // change.
            tPttData.strFContentFileName = GetStringData(reader, 24);
        }
        #endregion

        #region 患者テーブルINSERT

        /// <summary>
        /// 患者テーブルのテンプレートINSERT
        /// ※複数データ対応
        /// </summary>
        /// <param name="lstGetData">DB設定データ</param>
        /// <param name="nUpdateRows">更新結果</param>
        /// <returns>処理結果</returns>
        public static Result InsertPatient(List<TPatient> lstGetData, out int nUpdateRows)
        {
            // With an empty list nothing is executed, and the result is Success with 0 rows.
            Result result = Result.Success;
            nUpdateRows = 0;
            try
            {
                string strSql = "insert into PATIENT(";
                strSql += "  PTT_ID";
                strSql += ", DISP_PTT_ID";
                strSql += ", NAME";
                strSql += ", NAME_K";
                strSql += ", NAME_R";
                strSql += ", ZIP_CODE1";
                strSql += ", ZIP_CODE2";
                strSql += ", ADDRESS1";
                strSql += ", ADDRESS2";
                strSql += ", ADDRESS3";
                strSql += ", TEL_NO";
                strSql += ", TEL_NO2";
                strSql += ", E_MAIL";
                strSql += ", BIRTHDAY";
                strSql += ", SEX";
                strSql += ", NOTE";
                strSql += ", ENTRY_FLG";
                // ENTRY_DATE is bound from the caller here, unlike in InsertAlbum, while INS_DATE
                // and UPD_DATE are filled by the database.
                strSql += ", ENTRY_DATE";
                strSql += ", F_CONTENT_ID";
                strSql += ", MARK";
                strSql += ", FILLER1";
                strSql += ", FILLER2";
                strSql += ", INS_DATE";
                strSql += ", UPD_DATE";
                strSql += ")values(";
                strSql += "  :PTT_ID";
                strSql += ", :DISP_PTT_ID";
                strSql += ", :NAME";
                strSql += ", :NAME_K";
                strSql += ", :NAME_R";
                strSql += ", :ZIP_CODE1";
                strSql += ", :ZIP_CODE2";
                strSql += ", :ADDRESS1";
                strSql += ", :ADDRESS2";
                strSql += ", :ADDRESS3";
                strSql += ", :TEL_NO";
                strSql += ", :TEL_NO2";
                strSql += ", :E_MAIL";
                strSql += ", :BIRTHDAY";
                strSql += ", :SEX";
                strSql += ", :NOTE";
                strSql += ", :ENTRY_FLG";
                // The placeholders are listed in the same order as the columns above; with
                // BindByName only the names have to match.
                strSql += ", :ENTRY_DATE";
                strSql += ", :F_CONTENT_ID";
                strSql += ", :MARK";
                strSql += ", :FILLER1";
                strSql += ", :FILLER2";
                // INS_DATE and UPD_DATE both get SYSDATE, so dtInsDate and dtUpdDate of the struct
                // are ignored in this method.
                strSql += ", SYSDATE";
                strSql += ", SYSDATE";
                strSql += ")";

                //INSERTの実行
                using (var cmd = new OracleCommand(strSql, _cnn))
                {
                    // Each patient is one INSERT on the reused command, so a failure leaves the
                    // earlier patients inserted and skips the later ones.
                    foreach (var parameter in lstGetData)
                    {
                        cmd.BindByName = true;
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(":PTT_ID", parameter.nPttId);
                        cmd.Parameters.Add(":DISP_PTT_ID", parameter.strDispPttId);
                        cmd.Parameters.Add(":NAME", parameter.strName);
                        cmd.Parameters.Add(":NAME_K", parameter.strNameK);
                        cmd.Parameters.Add(":NAME_R", parameter.strNameR);
                        cmd.Parameters.Add(":ZIP_CODE1", parameter.strZipCode1);
                        cmd.Parameters.Add(":ZIP_CODE2", parameter.strZipCode2);
                        cmd.Parameters.Add(":ADDRESS1", parameter.strAddress1);
                        cmd.Parameters.Add(":ADDRESS2", parameter.strAddress2);
                        cmd.Parameters.Add(":ADDRESS3", parameter.strAddress3);
                        cmd.Parameters.Add(":TEL_NO", parameter.strTelNo);
                        cmd.Parameters.Add(":TEL_NO2", parameter.strTelNo2);
                        cmd.Parameters.Add(":E_MAIL", parameter.strEMail);
                        cmd.Parameters.Add(":BIRTHDAY", parameter.dtBirthDay);
                        cmd.Parameters.Add(":SEX", parameter.strSex);
                        cmd.Parameters.Add(":NOTE", parameter.strNote);
                        cmd.Parameters.Add(":ENTRY_FLG", parameter.strEntryFlg);
                        cmd.Parameters.Add(":ENTRY_DATE", parameter.dtEntryDate);
                        cmd.Parameters.Add(":F_CONTENT_ID", parameter.strFContentId);
                        cmd.Parameters.Add(":MARK", parameter.nMark);
                        cmd.Parameters.Add(":FILLER1", parameter.nFiller1);
                        cmd.Parameters.Add(":FILLER2", parameter.nFiller2);
                        // Adds 1 for each inserted row. On a failure at the nth item, nUpdateRows
                        // holds n-1.
                        nUpdateRows += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException ex)
            {
                result = ProcOracleException(ex);
            }
            catch (Exception ex)
            {
                result = ProcOracleException(ex);
        }
            return result;
        }

        /// <summary>
        /// 患者テーブルのテンプレートINSERT
        /// ※複数データ対応
        /// ※DBの日付は書き換えない(adjust_dateが処理が入っている為入力値をそのまま入れる)
        /// </summary>
        /// <param name="lstGetData">DB設定データ</param>
        /// <param name="nUpdateRows">更新結果</param>
        /// <returns>処理結果</returns>
        public static Result InsertPatientNoAdjust(List<TPatient> lstGetData, out int nUpdateRows)
        {
            // Same as InsertPatient, except that INS_DATE and UPD_DATE are bound from the struct,
            // so the caller must fill dtInsDate and dtUpdDate.
            Result result = Result.Success;
            nUpdateRows = 0;
            try
            {
                string strSql = "insert into PATIENT(";
                strSql += "  PTT_ID";
                strSql += ", DISP_PTT_ID";
                strSql += ", NAME";
                strSql += ", NAME_K";
                strSql += ", NAME_R";
                strSql += ", ZIP_CODE1";
                strSql += ", ZIP_CODE2";
                strSql += ", ADDRESS1";
                strSql += ", ADDRESS2";
                strSql += ", ADDRESS3";
                strSql += ", TEL_NO";
                strSql += ", TEL_NO2";
                strSql += ", E_MAIL";
                strSql += ", BIRTHDAY";
                strSql += ", SEX";
                strSql += ", NOTE";
                strSql += ", ENTRY_FLG";
                strSql += ", ENTRY_DATE";
                strSql += ", F_CONTENT_ID";
                strSql += ", MARK";
                strSql += ", FILLER1";
                strSql += ", FILLER2";
                // The column list matches InsertPatient's exactly; only the source of the two
                // timestamp values differs.
                strSql += ", INS_DATE";
                strSql += ", UPD_DATE";
                strSql += ")values(";
                strSql += "  :PTT_ID";
                strSql += ", :DISP_PTT_ID";
                strSql += ", :NAME";
                strSql += ", :NAME_K";
                strSql += ", :NAME_R";
                strSql += ", :ZIP_CODE1";
                strSql += ", :ZIP_CODE2";
                strSql += ", :ADDRESS1";
                strSql += ", :ADDRESS2";
                strSql += ", :ADDRESS3";
                strSql += ", :TEL_NO";
                strSql += ", :TEL_NO2";
                strSql += ", :E_MAIL";
                strSql += ", :BIRTHDAY";
                strSql += ", :SEX";
                strSql += ", :NOTE";
                strSql += ", :ENTRY_FLG";
                strSql += ", :ENTRY_DATE";
                strSql += ", :F_CONTENT_ID";
                strSql += ", :MARK";
                strSql += ", :FILLER1";
                strSql += ", :FILLER2";
                // These two binds take the place of the SYSDATE values used in InsertPatient.
                strSql += ", :INS_DATE";
                strSql += ", :UPD_DATE";
                strSql += ")";

                //INSERTの実行
                using (var cmd = new OracleCommand(strSql, _cnn))
                {
                    foreach (var parameter in lstGetData)
                    {
                        cmd.BindByName = true;
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(":PTT_ID", parameter.nPttId);
                        cmd.Parameters.Add(":DISP_PTT_ID", parameter.strDispPttId);
                        cmd.Parameters.Add(":NAME", parameter.strName);
                        cmd.Parameters.Add(":NAME_K", parameter.strNameK);
                        cmd.Parameters.Add(":NAME_R", parameter.strNameR);
                        cmd.Parameters.Add(":ZIP_CODE1", parameter.strZipCode1);
                        cmd.Parameters.Add(":ZIP_CODE2", parameter.strZipCode2);
                        cmd.Parameters.Add(":ADDRESS1", parameter.strAddress1);
                        cmd.Parameters.Add(":ADDRESS2", parameter.strAddress2);
                        cmd.Parameters.Add(":ADDRESS3", parameter.strAddress3);
                        cmd.Parameters.Add(":TEL_NO", parameter.strTelNo);
                        cmd.Parameters.Add(":TEL_NO2", parameter.strTelNo2);
                        cmd.Parameters.Add(":E_MAIL", parameter.strEMail);
                        cmd.Parameters.Add(":BIRTHDAY", parameter.dtBirthDay);
                        cmd.Parameters.Add(":SEX", parameter.strSex);
                        cmd.Parameters.Add(":NOTE", parameter.strNote);
                        cmd.Parameters.Add(":ENTRY_FLG", parameter.strEntryFlg);
                        cmd.Parameters.Add(":ENTRY_DATE", parameter.dtEntryDate);
                        cmd.Parameters.Add(":F_CONTENT_ID", parameter.strFContentId);
                        cmd.Parameters.Add(":MARK", parameter.nMark);
                        cmd.Parameters.Add(":FILLER1", parameter.nFiller1);
                        cmd.Parameters.Add(":FILLER2", parameter.nFiller2);
                        // dtInsDate and dtUpdDate are passed through unchanged, with no check or
                        // default applied here.
                        cmd.Parameters.Add(":INS_DATE", parameter.dtInsDate);
                        cmd.Parameters.Add(":UPD_DATE", parameter.dtUpdDate);
                        // The row count adds up per item as in InsertPatient, and earlier rows
                        // stay executed if a later item fails.
                        nUpdateRows += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException ex)
            {
                result = ProcOracleException(ex);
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
