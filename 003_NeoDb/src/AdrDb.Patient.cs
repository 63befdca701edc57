//*****************************************
//  AdrDb
//  アドレスデータベース用
//*****************************************
using System;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;

using Oracle.DataAccess.Client;

namespace LanvoTor
{
    public static partial class AdrDb
    {
        #region 患者テーブル
        //========================================
        //  患者の更新
        //========================================
        public static Result UpdatePatient(List<TPatient> lstGetData, out int nUpdateRows)
        {
            // The result stays Success unless one of the two catches replaces it with what
            // ProcOracleException returns. Exceptions raised in the body are reported through the
            // Result, not passed on to the caller.
            Result result = Result.Success;
            nUpdateRows = 0; //更新件数の初期化

            try
            {
                //DB更新を行う
                string strSql = "update PATIENT";
                strSql += " set";
                strSql += "   DISP_PTT_ID  = :DISP_PTT_ID";
                strSql += " , NAME         = :NAME";
                strSql += " , NAME_K       = :NAME_K";
                strSql += " , NAME_R       = :NAME_R";
                strSql += " , ZIP_CODE1    = :ZIP_CODE1";
                strSql += " , ZIP_CODE2    = :ZIP_CODE2";
                strSql += " , ADDRESS1     = :ADDRESS1";
                strSql += " , ADDRESS2     = :ADDRESS2";
                strSql += " , ADDRESS3     = :ADDRESS3";
                strSql += " , TEL_NO       = :TEL_NO";
                strSql += " , TEL_NO2      = :TEL_NO2";
                strSql += " , E_MAIL       = :E_MAIL";
                strSql += " , BIRTHDAY     = :BIRTHDAY";
                strSql += " , SEX          = :SEX";
                strSql += " , NOTE         = :NOTE";
                strSql += " , ENTRY_FLG    = :ENTRY_FLG";
                strSql += " , ENTRY_DATE   = :ENTRY_DATE";
                strSql += " , F_CONTENT_ID = :F_CONTENT_ID";
                strSql += " , MARK         = :MARK";
                strSql += " , FILLER1      = :FILLER1";
                strSql += " , FILLER2      = :FILLER2";
                strSql += " , INS_DATE     = :INS_DATE";
                // UPD_DATE is taken from the database server's clock, not from tPatient. INS_DATE
                // is written from the caller's value, so a caller that wants to keep the insert
                // date must pass the stored INS_DATE back in.
                strSql += " , UPD_DATE     = SYSDATE";
                // Rows are matched on PTT_ID alone. A PTT_ID with no row updates nothing and
                // raises no error; it only shows up as a smaller nUpdateRows.
                strSql += " where PTT_ID = :PTT_ID";
                // One command and one SQL text serve the whole list; only the bound values change
                // from one patient to the next.
                using (OracleCommand command = new OracleCommand(strSql, _cnn))
                {
                    // Patients are written one statement at a time, in list order. If the third of
                    // five throws, the loop ends there: the last two are not touched, and
                    // nUpdateRows keeps the rows counted for the first two. An empty list executes
                    // nothing and returns Success with 0.
                    foreach (TPatient tPatient in lstGetData)
                    {
                        //パラメータのバインド
                        command.BindByName = true;
                        // Emptying the collection before each patient ensures that each execution
                        // binds only this patient's values, not those left over from the previous
                        // pass.
                        command.Parameters.Clear();
                        //パラメータの設定
                        command.Parameters.Add(":PTT_ID", tPatient.nPttId);
                        command.Parameters.Add(":DISP_PTT_ID", tPatient.strDispPttId);
                        command.Parameters.Add(":NAME", tPatient.strName);
                        command.Parameters.Add(":NAME_K", tPatient.strNameK);
                        command.Parameters.Add(":NAME_R", tPatient.strNameR);
                        command.Parameters.Add(":ZIP_CODE1", tPatient.strZipCode1);
                        command.Parameters.Add(":ZIP_CODE2", tPatient.strZipCode2);
                        command.Parameters.Add(":ADDRESS1", tPatient.strAddress1);
                        command.Parameters.Add(":ADDRESS2", tPatient.strAddress2);
                        command.Parameters.Add(":ADDRESS3", tPatient.strAddress3);
                        command.Parameters.Add(":TEL_NO", tPatient.strTelNo);
                        command.Parameters.Add(":TEL_NO2", tPatient.strTelNo2);
                        command.Parameters.Add(":E_MAIL", tPatient.strEMail);
                        command.Parameters.Add(":BIRTHDAY", tPatient.dtBirthDay);
                        command.Parameters.Add(":SEX", tPatient.strSex);
                        command.Parameters.Add(":NOTE", tPatient.strNote);
                        command.Parameters.Add(":ENTRY_FLG", tPatient.strEntryFlg);
                        command.Parameters.Add(":ENTRY_DATE", tPatient.dtEntryDate);
                        command.Parameters.Add(":F_CONTENT_ID", tPatient.strFContentId);
                        command.Parameters.Add(":MARK", tPatient.nMark);
                        command.Parameters.Add(":FILLER1", tPatient.nFiller1);
                        command.Parameters.Add(":FILLER2", tPatient.nFiller2);
                        command.Parameters.Add(":INS_DATE", tPatient.dtInsDate);

                        //更新を実行
                        nUpdateRows += command.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException exp)
            {
                result = ProcOracleException(exp);
            }
            catch (Exception exp)
            {
                result = ProcOracleException(exp);
            }
            return result;
        }

        //========================================
        //  患者の削除
        //========================================
        public static Result DeletePatient(List<TPatient> lstGetData, out int nDeleteRows)
        {
            // This uses the same error handling as UpdatePatient: exceptions become the returned
            // Result, and nDeleteRows keeps what was counted before the failure.
            Result result = Result.Success;
            nDeleteRows = 0; //削除件数の初期化

            try
            {
                //DB更新を行う
                string strSql = "delete from PATIENT";
                // Only nPttId is read from each TPatient; every other field is ignored when
                // deleting.
                strSql += " where PTT_ID = :PTT_ID";

                using (OracleCommand command = new OracleCommand(strSql, _cnn))
                {
                    // One DELETE runs per list entry. An id with no row adds 0, and a throw stops
                    // the loop with earlier deletes already executed and counted.
                    foreach (TPatient tPatient in lstGetData)
                    {
                        //パラメータのバインド
                        command.BindByName = true;
                        command.Parameters.Clear();
                        //パラメータの設定
                        command.Parameters.Add(":PTT_ID", tPatient.nPttId);

                        //削除を実行
                        nDeleteRows += command.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException exp)
            {
                result = ProcOracleException(exp);
            }
            catch (Exception exp)
            {
                result = ProcOracleException(exp);
            }
            return result;
        }

        //========================================
        //  患者の検索
        //========================================
        //recNo    : 何件目から取得するか
        //count    : 何件取得するか
        public static Result SelectPatient(List<TPatient> lstGetData, int nRecNo, int nCount, SelectOption option)
        {
            // lstGetData is both input and output. Its nPttId values choose the rows, then the
            // list is emptied and refilled with the rows the query returns.
            Result result = Result.Success;
            try
            {
                string strSql = "select";
                strSql += GetPatientColumn();
                strSql += " from (PATIENT left join CONTENT F on PATIENT.F_CONTENT_ID = F.CONTENT_ID) ";
                // The ids are chained with OR. For example, entries with ids 3 and 8 give " where
                // PTT_ID = 3 or PTT_ID = 8", with each id written into the SQL text as a number.
                for (int i = 0; i < lstGetData.Count; i++)
                {
                    if (i == 0)
                        strSql += " where ";
                    else
                        strSql += " or ";

                    strSql += "PTT_ID = " + Convert.ToString(lstGetData[i].nPttId);
                }
                // When the input list is empty, no id condition was added. The always-true "1 = 1"
                // then returns every patient, subject to the paging below.
                if (lstGetData.Count <= 0)
                    strSql += " where 1 = 1 ";

                // A fixed PTT_ID order means skipping nRecNo rows lands on the same records on
                // every call with the same data.
                strSql += " order by PTT_ID";

                // With Lock, Oracle locks the rows this query reads. NOWAIT makes it raise an
                // error at once if another session already holds one of them, and that error
                // arrives here as an OracleException.
                if (option == SelectOption.Lock)
                    strSql += " for update nowait";

                // The list is cleared only after the SQL is built, because the loop above still
                // reads the input ids from it.
                lstGetData.Clear();

                using (OracleCommand command = new OracleCommand(strSql, _cnn))
                {
                    // Paging happens on the client. The first nRecNo rows are fetched and
                    // discarded, then rows are kept until nCount is reached. For example, nRecNo
                    // 20 and nCount 10 keep rows 21 to 30. If fewer than nRecNo rows exist, the
                    // while loop's first Read returns false and the list stays empty.
                    using (OracleDataReader reader = command.ExecuteReader())
                    {
                        //カーソルを指定位置まで移動させる
                        for (int i = 0; i < nRecNo; i++)
                        {
                            reader.Read();
                        }

                        //読み込み
                        while (reader.Read())
                        {
                            // Each row becomes a new TPatient filled by SetPatientData from the
                            // reader's current row.
                            TPatient tPatient = new TPatient();
                            tPatient = default(TPatient);
                            SetPatientData(ref tPatient, reader);
                            // The count is checked only after an add, so nCount 0 never matches
                            // and every remaining row is read.
                            lstGetData.Add(tPatient);

                            //取得数が指定数に達したらbreak
                            if (lstGetData.Count == nCount)
                                break;
                        }
                    }
                }
            }
            catch (OracleException exp)
            {
                result = ProcOracleException(exp);
            }
            catch (Exception exp)
            {
                result = ProcOracleException(exp);
            }
            return result;
        }

        //========================================
        //  患者の検索
        //========================================
        //recNo    : 何件目から取得するか
        //count    : 何件取得するか
        public static Result SelectPatient(List<TPatient> lstGetData, int nRecNo, int nCount, PatientOption pttOpt, PatientSort pttSort)
        {
            // Unlike the overload above, this one pages on the server. Rows are numbered with
            // ROW_NUMBER in the chosen sort, and only the requested window comes back.
            Result retResult = Result.Success;
            try
            {
                // An empty where clause means all patients. Today keeps rows whose ENTRY_DATE,
                // written as yyyyMMdd text, equals the client machine's current date, so the time
                // of day is ignored and the client's clock decides the day.
                string strPttWhere = "";
                string strPttOrder = "";

                //ソート
                strPttOrder = GetPatientOrder(pttSort);

                //条件
                if (pttOpt == PatientOption.Today)
                    strPttWhere = " where to_char(ENTRY_DATE,'YYYYMMDD') = '" + DateTime.Today.ToString("yyyyMMdd") + "'";

                string strRowCount;
                // This sets the upper bound of the window. With nRecNo 20 and nCount 10 the filter
                // reads "ROWCOUNT BETWEEN 21 AND 30". With nCount 0 it reads "BETWEEN 21 AND
                // ROWCOUNT", which every row meets from 21 onward, so the rest of the table is
                // returned.
                if (nCount == 0)
                    strRowCount = "ROWCOUNT";
                else
                    strRowCount = (nRecNo + nCount).ToString();

                //SQLセンテンスを作成する
                string strSql = "select";
                strSql += GetPatientColumn();
                // ROWCOUNT is added after the shared column list as an extra trailing column, so
                // the 25 columns before it keep the same order that every other patient query
                // uses.
                strSql += ", ROWCOUNT";
                strSql += " from (";
                // The sort string from GetPatientOrder goes inside OVER(), so the row numbers
                // follow the chosen sort. The outer "order by ROWCOUNT" then returns the rows in
                // that same order.
                strSql += "SELECT " + GetPatientColumn() + ", ROW_NUMBER() OVER (" + strPttOrder + ") as ROWCOUNT ";
                strSql += " FROM (PATIENT left join CONTENT F on PATIENT.F_CONTENT_ID = F.CONTENT_ID";
                // The IMAGE subquery yields one row per patient, with the lowest IMG_TYPE and the
                // latest TAKING_DATE. The join therefore cannot duplicate patients, yet the
                // ImgType and TakingDate sorts still have IMAGE columns to use. Its key is renamed
                // IMG_PTT_ID so the unqualified PTT_ID in the column list refers only to PATIENT.
                // The where clause sits inside the numbered set, so numbering counts filtered
                // patients only.
                strSql += " left join (select PTT_ID IMG_PTT_ID, min(IMG_TYPE) IMG_TYPE, max(TAKING_DATE) TAKING_DATE from IMAGE group by PTT_ID) IMAGE on PATIENT.PTT_ID = IMAGE.IMG_PTT_ID) " + strPttWhere + ") PATIENT ";
                strSql += " where ";
                strSql += " ROWCOUNT BETWEEN " + (nRecNo + 1).ToString() + " AND " + strRowCount;
                strSql += " order by ROWCOUNT";
                // Clearing here discards whatever the caller passed in; this overload never reads
                // the list's contents as input.
                lstGetData.Clear();

                using (OracleCommand command = new OracleCommand(strSql, _cnn))
                {
                    using (OracleDataReader reader = command.ExecuteReader())
                    {
                        //読み込み
                        while (reader.Read())
                        {
                            TPatient tPatient = new TPatient();
                            tPatient = default(TPatient);
                            SetPatientData(ref tPatient, reader);
                            // The window already limits the row count, so this break only ends
                            // early when nCount is nonzero; with nCount 0 every returned row is
                            // added.
                            lstGetData.Add(tPatient);

                            //取得数が指定数に達したらbreak
                            if (lstGetData.Count == nCount)
                                break;
                        }
                    }
                }
            }
            catch (OracleException exp)
            {
                retResult = ProcOracleException(exp);
            }
            catch (Exception exp)
            {
                retResult = ProcOracleException(exp);
            }
            return retResult;
        }

        //========================================
        //  患者のフリガナ検索
        //========================================
        //recNo    : 何件目から取得するか
        //count    : 何件取得するか
        public static Result SelectPatientNameK(List<TPatient> lstGetData, int nRecNo, int nCount, SelectOption option)
        {
            // The strNameK of each entry in lstGetData is a reading prefix. Any patient whose
            // NAME_K starts with one of them is returned, and the list is then refilled with those
            // patients.
            Result result = Result.Success;
            try
            {
                string strSql = "select";
                strSql += GetPatientColumn();
                strSql += " from (PATIENT left join CONTENT F on PATIENT.F_CONTENT_ID = F.CONTENT_ID) ";
                List<string> lstNameK = new List<string>();
                for (int i = 0; i < lstGetData.Count; i++)
                {
                    if (i == 0)
                        strSql += " where ";
                    else
                        strSql += " or ";

                    // Each entry gets its own numbered bind variable. Two entries produce " where
                    // NAME_K like :NAME_K0 || '%' or NAME_K like :NAME_K1 || '%'", so each value
                    // is matched as a leading prefix.
                    strSql += "NAME_K like :NAME_K" + i.ToString() + " || '%'";
                    // The prefixes are copied out because lstGetData is cleared before the
                    // parameters are bound.
                    lstNameK.Add(lstGetData[i].strNameK);
                }
                // Unlike SelectPatient, there is no "where 1 = 1" here. An empty input list simply
                // leaves no where clause, which also returns all patients, ordered by reading and
                // then id.
                strSql += " order by NAME_K, PTT_ID";

                if (option == SelectOption.Lock)
                    strSql += " for update nowait";

                lstGetData.Clear();

                using (OracleCommand command = new OracleCommand(strSql, _cnn))
                {
                    //パラメータの設定
                    command.BindByName = true;
                    // A null prefix is bound as DBNull. Oracle's || treats NULL as an empty
                    // string, so that condition becomes NAME_K like '%' and matches every patient
                    // with a non-null NAME_K.
                    for (int i = 0; i < lstNameK.Count; i++)
                        command.Parameters.Add(":NAME_K" + i.ToString(), (object)lstNameK[i] ?? DBNull.Value);

                    // Paging works as in SelectPatient: nRecNo rows are read and discarded, then
                    // at most nCount are kept, with 0 meaning no limit.
                    using (OracleDataReader reader = command.ExecuteReader())
                    {
                        //カーソルを指定位置まで移動させる
                        for (int i = 0; i < nRecNo; i++)
                        {
                            reader.Read();
                        }

                        //読み込み
                        while (reader.Read())
                        {
                            TPatient tPatient = new TPatient();
                            tPatient = default(TPatient);
                            SetPatientData(ref tPatient, reader);
                            lstGetData.Add(tPatient);

                            //取得数が指定数に達したらbreak
                            if (lstGetData.Count == nCount)
                                break;
                        }
                    }
                }
            }
            catch (OracleException exp)
            {
                result = ProcOracleException(exp);
            }
            catch (Exception exp)
            {
                result = ProcOracleException(exp);
            }
            return result;
        }

        //========================================
        //  患者のＩＤ検索
        //========================================
        //recNo    : 何件目から取得するか
        //count    : 何件取得するか
        public static Result SelectPatientDipsPttID(List<TPatient> lstGetData, int nRecNo, int nCount, SelectOption option)
        {
            // This is an exact match on DISP_PTT_ID for each entry of lstGetData, with the list
            // then refilled with every matching patient; more than one patient can share a
            // displayed id.
            Result result = Result.Success;
            try
            {
                string strSql = "select";
                strSql += GetPatientColumn();
                strSql += " from (PATIENT left join CONTENT F on PATIENT.F_CONTENT_ID = F.CONTENT_ID) ";
                List<string> lstDispPttId = new List<string>();
                for (int i = 0; i < lstGetData.Count; i++)
                {
                    if (i == 0)
                        strSql += " where ";
                    else
                        strSql += " or ";

                    // Two entries give " where DISP_PTT_ID = :DISP_PTT_ID0 or DISP_PTT_ID =
                    // :DISP_PTT_ID1", each bound separately below.
                    strSql += "DISP_PTT_ID = :DISP_PTT_ID" + i.ToString();
                    lstDispPttId.Add(lstGetData[i].strDispPttId);
                }
                // An empty input list leaves no where clause, so all patients are returned in
                // displayed-id order, with PTT_ID settling ties.
                strSql += " order by DISP_PTT_ID, PTT_ID";

                if (option == SelectOption.Lock)
                    strSql += " for update nowait";

                lstGetData.Clear();

                using (OracleCommand command = new OracleCommand(strSql, _cnn))
                {
                    //パラメータの設定
                    command.BindByName = true;
                    // A null DISP_PTT_ID is bound as DBNull. A comparison with NULL is never true
                    // in SQL, so that entry matches no rows.
                    for (int i = 0; i < lstDispPttId.Count; i++)
                        command.Parameters.Add(":DISP_PTT_ID" + i.ToString(), (object)lstDispPttId[i] ?? DBNull.Value);

                    // Client-side paging works as in the other selects: nRecNo rows are skipped,
                    // then up to nCount are kept, with 0 reading all.
                    using (OracleDataReader reader = command.ExecuteReader())
                    {
                        //カーソルを指定位置まで移動させる
                        for (int i = 0; i < nRecNo; i++)
                        {
                            reader.Read();
                        }

                        //読み込み
                        while (reader.Read())
                        {
                            TPatient tPatient = new TPatient();
                            tPatient = default(TPatient);
                            SetPatientData(ref tPatient, reader);
                            lstGetData.Add(tPatient);

                            //取得数が指定数に達したらbreak
                            if (lstGetData.Count == nCount)
                                break;
                        }
                    }
                }
            }
            catch (OracleException exp)
            {
                result = ProcOracleException(exp);
            }
            catch (Exception exp)
            {
                result = ProcOracleException(exp);
            }
            return result;
        }

        //========================================
        //  患者の件数取得
        //========================================
        public static Result GetPatientCount(out int nPatientCount)
        {
            // The parameterless overload counts every patient with no date filter.
            return GetPatientCount(PatientOption.All, out nPatientCount);
        }
        //========================================
        //  患者の件数取得
        //========================================
        public static Result GetPatientCount(PatientOption opt, out int nPatientCount)
        {
            Result result = Result.Success;
            nPatientCount = 0; //初期化

            try
            {
                //患者の件数を取得するように設定する
                string strSql = "select";
                // count(PTT_ID) counts only rows where PTT_ID is not null.
                strSql += "  count(PTT_ID)";
                strSql += "  from PATIENT";
                // Today applies the same client-date match on ENTRY_DATE as the list queries, so
                // counts and pages agree for the same option.
                if (opt == PatientOption.Today)
                    strSql += "  where to_char(ENTRY_DATE,'YYYYMMDD') = '" + DateTime.Today.ToString("yyyyMMdd") + "'";
                using (OracleCommand command = new OracleCommand(strSql, _cnn))
                {
                    //読み込み
                    using (OracleDataReader reader = command.ExecuteReader())
                    {
                        // A count without group by returns exactly one row, so this loop runs
                        // once. On failure nPatientCount stays at the 0 set above.
                        while (reader.Read())
                        {
                            //読み込みデータを取得
                            nPatientCount = GetIntData(reader, 0);
                        }
                    }
                }
            }
            catch (OracleException exp)
            {
                result = ProcOracleException(exp);
            }
            catch (Exception exp)
            {
                result = ProcOracleException(exp);
            }
            return result;
        }

        //========================================
        //  患者の不名TOP取得
        //========================================
        public static Result GetPatientKanaTop(
                    int nCount                  //!< 行あたりの件数
                    , PatientOption pttOpt      //!< 患者出力オプション
                    , PatientKanaTop kanaTop    //!< 不名指定
                    , out int nPageNo           //!< ページ番号
                    , out int nLineNo           //!< 行番号
                    )
        {
            // This works out where the first patient whose reading starts in the chosen kana group
            // falls in a NAME_K-ordered list showing nCount rows per page. It returns that page
            // number and the line within the page, both starting at 1.
            Result retResult = Result.Success;
            nPageNo = 0;
            nLineNo = 0;

            try
            {
                //読み込み
                string strSql = "select";
                strSql += " NAME_K";
                strSql += " from PATIENT";
                if (pttOpt == PatientOption.Today)
                    strSql += "  where to_char(ENTRY_DATE,'YYYYMMDD') = '" + DateTime.Today.ToString("yyyyMMdd") + "'";
                // Positions are counted in this NAME_K order over the same Today filter as the
                // lists, so the page and line refer to that ordering.
                strSql += " order by NAME_K ";

                bool blTopFlg = false;
                nPageNo = 1;
                nLineNo = 0;

                using (OracleCommand command = new OracleCommand(strSql, _cnn))
                {
                    using (OracleDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            nLineNo++;
                            if (nLineNo > nCount)
                            {
                                nLineNo = 1;
                                nPageNo++;
                            }

                            //フリガナ
                            string strName_K = GetStringData(reader, 0);
                            // Each group test takes the reading's first character and checks an
                            // inclusive character-code range. Half-width katakana write the
                            // voicing mark as a separate character, so a reading such as "ｶﾞ..."
                            // still starts with ｶ and counts in the Ka group.
                            switch (kanaTop)
                            {
                                case PatientKanaTop.A:
                                    if (Convert.ToChar(strName_K.Substring(0, 1)) >= Convert.ToChar("ｱ") &&
                                        Convert.ToChar(strName_K.Substring(0, 1)) <= Convert.ToChar("ｵ"))
                                        blTopFlg = true;
                                    break;
                                case PatientKanaTop.Ka:
                                    if (Convert.ToChar(strName_K.Substring(0, 1)) >= Convert.ToChar("ｶ") &&
                                        Convert.ToChar(strName_K.Substring(0, 1)) <= Convert.ToChar("ｺ"))
                                        blTopFlg = true;
                                    break;
                                case PatientKanaTop.Sa:
                                    if (Convert.ToChar(strName_K.Substring(0, 1)) >= Convert.ToChar("ｻ") &&
                                        Convert.ToChar(strName_K.Substring(0, 1)) <= Convert.ToChar("ｿ"))
                                        blTopFlg = true;
                                    break;
                                case PatientKanaTop.Ta:
                                    if (Convert.ToChar(strName_K.Substring(0, 1)) >= Convert.ToChar("ﾀ") &&
                                        Convert.ToChar(strName_K.Substring(0, 1)) <= Convert.ToChar("ﾄ"))
                                        blTopFlg = true;
                                    break;
                                case PatientKanaTop.Na:
                                    if (Convert.ToChar(strName_K.Substring(0, 1)) >= Convert.ToChar("ﾅ") &&
                                        Convert.ToChar(strName_K.Substring(0, 1)) <= Convert.ToChar("ﾉ"))
                                        blTopFlg = true;
                                    break;
                                case PatientKanaTop.Ha:
                                    if (Convert.ToChar(strName_K.Substring(0, 1)) >= Convert.ToChar("ﾊ") &&
                                        Convert.ToChar(strName_K.Substring(0, 1)) <= Convert.ToChar("ﾎ"))
                                        blTopFlg = true;
                                    break;
                                case PatientKanaTop.Ma:
                                    if (Convert.ToChar(strName_K.Substring(0, 1)) >= Convert.ToChar("ﾏ") &&
                                        Convert.ToChar(strName_K.Substring(0, 1)) <= Convert.ToChar("ﾓ"))
                                        blTopFlg = true;
                                    break;
                                case PatientKanaTop.Ya:
                                    if (Convert.ToChar(strName_K.Substring(0, 1)) >= Convert.ToChar("ﾔ") &&
                                        Convert.ToChar(strName_K.Substring(0, 1)) <= Convert.ToChar("ﾖ"))
                                        blTopFlg = true;
                                    break;
                                case PatientKanaTop.Ra:
                                    if (Convert.ToChar(strName_K.Substring(0, 1)) >= Convert.ToChar("ﾗ") &&
                                        Convert.ToChar(strName_K.Substring(0, 1)) <= Convert.ToChar("ﾛ"))
                                        blTopFlg = true;
                                    break;
                                case PatientKanaTop.Wa:
                                    // The Wa group has no single contiguous range, so its three
                                    // leading characters are listed one by one.
                                    switch (strName_K.Substring(0, 1))
                                    {
                                        case "ﾜ":
                                        case "ｦ":
                                        case "ﾝ":
                                            blTopFlg = true;
                                            break;
                                    }
                                    break;
                            }

                            // The loop stops at the first matching row, so the page and line hold
                            // that row's position.
                            if (blTopFlg)
                                break;
                        }

                        if (!blTopFlg)
                        {
                            nPageNo = 1;
                            nLineNo = 0;
                        }
                    }
                }
            }
            catch (OracleException exp)
            {
                retResult = ProcOracleException(exp);
            }
            catch (Exception exp)
            {
                retResult = ProcOracleException(exp);
            }
            return retResult;
        }

        //========================================
        //  患者のIDTOP取得
        //========================================
        public static Result GetPatientIDTop(
                    int nCount              //!< 行あたりの件数
                    , PatientOption pttOpt  //!< 患者出力オプション
                    , PatientSort pttSort   //!< 患者出力ソート
                    , int nPttId            //!< 患者ID
                    , out int nPageNo       //!< ページ番号
                    , out int nLineNo       //!< 行番号
                    )
        {
            // This gives the page and line at which patient nPttId appears in the list for the
            // given filter and sort, with nCount rows per page, counted the same way as in
            // GetPatientKanaTop.
            Result retResult = Result.Success;
            nPageNo = 0;
            nLineNo = 0;

            try
            {
                //SELECTカラムを取得する
                string strSql = "select";
                strSql += " PATIENT.PTT_ID";
                strSql += " from PATIENT";
                // The IMAGE aggregate is joined so that the ImgType and TakingDate sort strings,
                // which name IMAGE columns, can be applied here. Its one row per patient keeps
                // each patient counted once.
                strSql += " left join (select PTT_ID, min(IMG_TYPE) IMG_TYPE, max(TAKING_DATE) TAKING_DATE from IMAGE group by PTT_ID) IMAGE on PATIENT.PTT_ID = IMAGE.PTT_ID";
                if (pttOpt == PatientOption.Today)
                    strSql += "  where to_char(ENTRY_DATE,'YYYYMMDD') = '" + DateTime.Today.ToString("yyyyMMdd") + "'";
                // Here the sort string ends the statement as a plain ORDER BY, matching the
                // ROW_NUMBER order used by the paged SelectPatient.
                strSql += GetPatientOrder(pttSort);

                bool blTopFlg = false;
                nPageNo = 1;
                nLineNo = 0;

                using (OracleCommand command = new OracleCommand(strSql, _cnn))
                {
                    using (OracleDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            nLineNo++;
                            if (nLineNo > nCount)
                            {
                                nLineNo = 1;
                                nPageNo++;
                            }

                            int nPttId_work = GetIntData(reader, 0);
                            if (nPttId_work == nPttId)
                                blTopFlg = true;

                            if (blTopFlg)
                                break;
                        }
                    }
                }
            }
            catch (OracleException exp)
            {
                retResult = ProcOracleException(exp);
            }
            catch (Exception exp)
            {
                retResult = ProcOracleException(exp);
            }
            return retResult;
        }

        //========================================
        //  患者Next
        //========================================
        public static Result SelectPatientNext(
                    ref TPatient tPatient           //!< 取得患者データ
                    , int nPatientId                //!< 対象患者ＩＤ
                    , PatientOption pttOpt          //!< 患者出力オプション
                    , PatientSort pttSort           //!< 患者出力ソート
                    , TSearch tSearch               //!< 検索条件
                    )
        {
            // This runs the "next" query and copies at most its first row into tPatient. When
            // there is no following patient, tPatient keeps what the caller passed in and the
            // result is still Success.
            Result retResult = Result.Success;
            try
            {
                string strSql = GetPatientPrevNextSql(nPatientId, pttOpt, pttSort, tSearch, PatientPrevNext.Next);
                using (OracleCommand command = new OracleCommand(strSql, _cnn))
                {
                    using (OracleDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The query can return at most one row, and the break makes sure only
                            // one is ever copied.
                            SetPatientData(ref tPatient, reader);
                            break;
                        }
                    }
                }
            }
            catch (OracleException exp)
            {
                retResult = ProcOracleException(exp);
            }
            catch (Exception exp)
            {
                retResult = ProcOracleException(exp);
            }
            return retResult;
        }

        //========================================
        //  患者Prev
        //========================================
        public static Result SelectPatientPrev(
                    ref TPatient tPatient           //!< 取得患者データ
                    , int nPatientId                //!< 対象患者ＩＤ
                    , PatientOption pttOpt          //!< 患者出力オプション
                    , PatientSort pttSort           //!< 患者出力ソート
                    , TSearch tSearch               //!< 検索条件
                    )
        {
            // This mirrors SelectPatientNext with the "previous" query. Having no earlier patient
            // leaves tPatient unchanged and returns Success.
            Result retResult = Result.Success;
            try
            {
                string strSql = GetPatientPrevNextSql(nPatientId, pttOpt, pttSort, tSearch, PatientPrevNext.Prev);
                using (OracleCommand command = new OracleCommand(strSql, _cnn))
                {
                    using (OracleDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            SetPatientData(ref tPatient, reader);
                            break;
                        }
                    }
                }
            }
            catch (OracleException exp)
            {
                retResult = ProcOracleException(exp);
            }
            catch (Exception exp)
            {
                retResult = ProcOracleException(exp);
            }
            return retResult;
        }

        //========================================
        //  患者Prev/Next SQL取得
        //========================================
        private static string GetPatientPrevNextSql(
                    int nPatientId                  //!< 対象患者ＩＤ
                    , PatientOption pttOpt          //!< 患者出力オプション
                    , PatientSort pttSort           //!< 患者出力ソート
                    , TSearch tSearch               //!< 検索条件
                    , PatientPrevNext pttPrevNext   //!< 前後の判定
                    )
        {
            // The search filter comes from GetSearchResultWhere. The code below treats an empty
            // string as no filter and otherwise joins the Today condition with " and ".
            string strPttOrder = GetPatientOrder(pttSort);
            string strPttWhere = GetSearchResultWhere(tSearch, EnType.enPatient);
            string strPtt = "";
            string strSql = "";

            //条件
            if (pttOpt == PatientOption.Today)
            {
                if (strPttWhere == "")
                    strPttWhere += " where ";
                else
                    strPttWhere += " and ";

                // The Today condition is the same client-date match on ENTRY_DATE used by the list
                // and count queries.
                strPttWhere += " to_char(ENTRY_DATE,'YYYYMMDD') = '" + DateTime.Today.ToString("yyyyMMdd") + "'";
            }

            //前後の判定
            if (pttPrevNext == PatientPrevNext.Next)
                strPtt = " + 1 ";
            else
                strPtt = " - 1 ";

            // 一覧ソート順に対する次ページ患者情報取得
            strSql += " select";
            // table1 returns the patient's columns in the same order as GetPatientColumn, so
            // SetPatientData receives rows shaped the same as from the list queries.
            strSql += "     table1.ptt_id,";
            strSql += "     table1.disp_ptt_id,";
            strSql += "     table1.name,";
            strSql += "     table1.name_k,";
            strSql += "     table1.name_r,";
            strSql += "     table1.zip_code1,";
            strSql += "     table1.zip_code2,";
            strSql += "     table1.address1,";
            strSql += "     table1.address2,";
            strSql += "     table1.address3,";
            strSql += "     table1.tel_no,";
            strSql += "     table1.tel_no2,";
            strSql += "     table1.e_mail,";
            strSql += "     table1.birthday,";
            strSql += "     table1.sex,";
            strSql += "     table1.note,";
            strSql += "     table1.entry_flg,";
            strSql += "     table1.entry_date,";
            strSql += "     table1.f_content_id,";
            strSql += "     table1.mark,";
            strSql += "     table1.filler1,";
            strSql += "     table1.filler2,";
            strSql += "     table1.ins_date,";
            strSql += "     table1.upd_date,";
            strSql += "     table1.file_name";

            // 次患者の検索
            strSql += " from (";
            // table1 numbers every patient that passes the filter, using the list's sort, and
            // carries all of their columns.
            strSql += "     select ";
            strSql += "         row_number() over (" + strPttOrder + ") rank, ";
            strSql += "         patient.ptt_id,";
            strSql += "         patient.disp_ptt_id,";
            strSql += "         patient.name,";
            strSql += "         patient.name_k,";
            strSql += "         patient.name_r,";
            strSql += "         patient.zip_code1,";
            strSql += "         patient.zip_code2,";
            strSql += "         patient.address1,";
            strSql += "         patient.address2,";
            strSql += "         patient.address3,";
            strSql += "         patient.tel_no,";
            strSql += "         patient.tel_no2,";
            strSql += "         patient.e_mail,";
            strSql += "         patient.birthday,";
            strSql += "         patient.sex,";
            strSql += "         patient.note,";
            strSql += "         patient.entry_flg,";
            strSql += "         patient.entry_date,";
            strSql += "         patient.f_content_id,";
            strSql += "         patient.mark,";
            strSql += "         patient.filler1,";
            strSql += "         patient.filler2,";
            strSql += "         patient.ins_date,";
            strSql += "         patient.upd_date,";
            strSql += "         content.file_name";
            strSql += "     from ";
            strSql += "         patient ";
            strSql += "         left join content on content.content_id = patient.f_content_id";
            strSql += "         left join (select ptt_id, min(img_type) img_type, max(taking_date) taking_date from image group by ptt_id) image on patient.ptt_id = image.ptt_id";
            // The filter is applied over raw joins to image and content, so it can test those
            // tables' columns. The distinct folds a patient with several images back to a single
            // id before ranking.
            strSql += "     where patient.ptt_id in ( ";
            strSql += "         select distinct patient.ptt_id from patient";
            strSql += "         left join image on patient.ptt_id = image.ptt_id";
            strSql += "         left join content on content.content_id = patient.f_content_id";
            strSql += "         " + strPttWhere;
            strSql += "     ) ";
            strSql += " ) table1, ";
            strSql += " (   ";
            strSql += "     select";
            strSql += "         rank,";
            strSql += "         ptt_id";
            strSql += "     from (";
            strSql += "         select";
            // table2 repeats the same sort and filter, so its ranks match table1's. content is
            // left out of the ranking join, which is possible because every GetPatientOrder string
            // names only PATIENT and IMAGE columns.
            strSql += "             row_number() over (" + strPttOrder + ") rank,";
            strSql += "             patient.ptt_id";
            strSql += "         from";
            strSql += "             patient";
            strSql += "             left join (select ptt_id, min(img_type) img_type, max(taking_date) taking_date from image group by ptt_id) image on patient.ptt_id = image.ptt_id";
            strSql += "         where patient.ptt_id in ( ";
            strSql += "             select distinct patient.ptt_id from patient";
            strSql += "             left join image on patient.ptt_id = image.ptt_id";
            strSql += "             left join content on content.content_id = patient.f_content_id";
            strSql += "             " + strPttWhere;
            strSql += "         )";
            strSql += "     )";
            // This picks the target patient's rank. If the target does not pass the filter, table2
            // is empty and no neighbour is returned.
            strSql += "     where ptt_id = " + nPatientId.ToString();
            strSql += " ) table2";
            // The neighbour is the row one rank away. If the target has rank 5, Next returns rank
            // 6 and Prev returns rank 4. Prev on rank 1 looks for rank 0 and finds nothing, and
            // Next on the last rank finds nothing either.
            strSql += " where table1.rank = table2.rank" + strPtt;
            strSql += " and table1.ptt_id != " + nPatientId.ToString();

            return strSql;
        }

        //========================================
        //  患者取得SELECT項目を返す
        //========================================
        private static string GetPatientColumn()
        {
            // These are 25 unqualified column names shared by the patient queries, with FILE_NAME
            // coming from CONTENT. Every FROM that uses them must join CONTENT and must not expose
            // a second PTT_ID. The leading spaces keep "select" and the first name apart.
            string strReturn = "";
            strReturn += "  PTT_ID";
            strReturn += ", DISP_PTT_ID";
            strReturn += ", NAME";
            strReturn += ", NAME_K";
            strReturn += ", NAME_R";
            strReturn += ", ZIP_CODE1";
            strReturn += ", ZIP_CODE2";
            strReturn += ", ADDRESS1";
            strReturn += ", ADDRESS2";
            strReturn += ", ADDRESS3";
            strReturn += ", TEL_NO";
            strReturn += ", TEL_NO2";
            strReturn += ", E_MAIL";
            strReturn += ", BIRTHDAY";
            strReturn += ", SEX";
            strReturn += ", NOTE";
            strReturn += ", ENTRY_FLG";
            strReturn += ", ENTRY_DATE";
            strReturn += ", F_CONTENT_ID";
            strReturn += ", MARK";
            strReturn += ", FILLER1";
            strReturn += ", FILLER2";
            strReturn += ", INS_DATE";
            strReturn += ", UPD_DATE";
            strReturn += ", FILE_NAME";
            return strReturn;
        }

        //========================================
        //  患者出力Orderを返す
        //========================================
        private static string GetPatientOrder(PatientSort pttSort)
        {
            // Every string starts with " order by", so it can be placed inside OVER() for
            // ROW_NUMBER or appended as a final clause. Each sort except PttIdAsc, PttIdDesc and
            // KanaAscTakingDateDesc ends with PTT_ID to break ties. ImgType and TakingDate need
            // the IMAGE alias in the caller's FROM.
            string strReturn = "";
            switch (pttSort)
            {
                case PatientSort.EntryDate:
                    strReturn = " order by PATIENT.ENTRY_DATE asc, PATIENT.PTT_ID asc ";
                    break;
                case PatientSort.PttIdAsc:
                    strReturn = " order by PATIENT.PTT_ID asc ";
                    break;
                case PatientSort.PttIdDesc:
                    strReturn = " order by PATIENT.PTT_ID desc ";
                    break;
                case PatientSort.DispPttIdAsc:
                    strReturn = " order by PATIENT.DISP_PTT_ID asc, PATIENT.PTT_ID asc ";
                    break;
                case PatientSort.DispPttIdDesc:
                    strReturn = " order by PATIENT.DISP_PTT_ID desc, PATIENT.PTT_ID asc ";
                    break;
                case PatientSort.Kana:
                    strReturn = " order by PATIENT.NAME_K asc, PATIENT.PTT_ID asc ";
                    break;
                case PatientSort.ImgType:
                    strReturn = " order by IMAGE.IMG_TYPE asc, PATIENT.PTT_ID asc ";
                    break;
                case PatientSort.TakingDate:
                    strReturn = " order by IMAGE.TAKING_DATE desc, PATIENT.PTT_ID asc ";
                    break;
                case PatientSort.KanaAscTakingDateDesc:
                    strReturn = " order by PATIENT.NAME_K asc, PATIENT.PTT_ID asc, IMAGE.TAKING_DATE desc ";
                    break;
                default:
                    // Any value not listed falls back to ascending PTT_ID.
                    strReturn = " order by PATIENT.PTT_ID asc ";
                    break;
            }
            return strReturn;
        }

        #endregion

        #region 参照リストテーブル

        //************条件付き参照リスト設定用のメソッドです。************/
        //========================================
        //  参照リスト（条件付）取得（ＣＴ撮影モード）
        //========================================
        public static Result GetRefListCTMode(int nListIdCTMode, out string strGetStr)
        {
            // The id is zero-padded to two digits, so 7 becomes "07" while 123 stays "123".
            // SetRefListCTMode formats the same way, so both address the same entry.
            return GetRefList(_strListTypeCTMode, string.Format("{0,0:D2}", nListIdCTMode), out strGetStr);
        }
        //========================================
        //  参照リストの取得（CT撮影モード）
        //========================================
        public static Result GetRefListCTModeAll(out SortedDictionary<string, string> srdRefList)
        {
            // The dictionary is created before the query, so on failure the caller gets an empty
            // dictionary together with the error result.
            srdRefList = new SortedDictionary<string, string>();

            List<TRefList> lstRefList = new List<TRefList>();
            TRefList tRefList = new TRefList();
            // Only strListType is set on the single entry passed in, and the same list is read
            // back below as the results.
            tRefList.strListType = _strListTypeCTMode;
            lstRefList.Add(tRefList);

            // Both paging arguments are 0, and the status of the lookup is returned unchanged to
            // the caller.
            Result result = SelectRefList(lstRefList, 0, 0, SelectOption.None);
            if (result == Result.Success)
            {
                for (int i = 0; i < lstRefList.Count; i++)
                {
                    // Entries are keyed by list id and kept in the default string comparer's
                    // order. SortedDictionary.Add throws ArgumentException for a repeated
                    // strListId, and nothing in this method catches it.
                    srdRefList.Add(lstRefList[i].strListId, lstRefList[i].strName);
                }
            }
            return result;
        }
        //========================================
        //  参照リスト（条件付）設定（ＣＴ撮影モード）
        //========================================
        public static Result SetRefListCTMode(int nListIdCTMode, string strSetStr)
        {
            // This uses the same two-digit formatting as GetRefListCTMode, so a value written here
            // is read back by the same id.
            return SetRefList(_strListTypeCTMode, string.Format("{0,0:D2}", nListIdCTMode), strSetStr);
        }

        //========================================
        //  参照リスト（条件付）取得（（セファロ設定）機器情報）
        //========================================
        public static Result GetRefListCephPc(EnListIdCephPc enListIdCephPc, out string strGetStr)
        {
            // Format "D" writes the enum's numeric value with no padding, so a value of 3 becomes
            // "3", unlike the two-digit ids of the CT mode list.
            return GetRefList(_strListTypeCephPc, enListIdCephPc.ToString("D"), out strGetStr);
        }
        //========================================
        //  参照リスト（条件付）設定（（セファロ設定）機器情報）
        //========================================
        public static Result SetRefListCephPc(EnListIdCephPc enListIdCephPc, string strSetStr)
        {
            // This uses the same "D" formatting as GetRefListCephPc, so set and get match on the
            // unpadded id.
            return SetRefList(_strListTypeCephPc, enListIdCephPc.ToString("D"), strSetStr);
        }

        //========================================
        //  参照リスト（条件付）取得（パノラマ）設定情報
        //========================================
        public static Result GetRefListPMode(EnListIdPMode enListIdPMode, out string strGetStr)
        {
            // Here the enum is cast to int and zero-padded to two digits, so a value of 3 becomes
            // "03", the same shape as the CT mode ids.
            return GetRefList(_strListTypePMode, string.Format("{0,0:D2}", (int)enListIdPMode), out strGetStr);
        }
        #endregion
    }
}
