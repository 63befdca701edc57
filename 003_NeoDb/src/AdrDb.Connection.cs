/*
 * Wraps one shared Oracle connection (_cnn) and one optional transaction slot (_tran) in static
 * methods that report outcomes as Result values instead of throwing. Connect opens the connection,
 * and the query, delete and max-id methods all run their commands on it. BeginTrans, Commit and
 * Rollback manage the transaction slot. The Select*File methods build a left-joined query per
 * table, optionally limited to rows newer than a given date, and pass each row to a Set*File
 * mapper that reads columns by position through Get*Data helpers, which turn NULL into defaults.
 * Most caught exceptions go to a ProcOracleException overload, which stores the last error,
 * optionally logs, and picks the Result; CheckResult turns that Result into a bool and a user
 * message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Oracle.DataAccess.Client;

namespace LanvoTor
{
    public static partial class AdrDb
    {
        #region DB接続、切断
        /// <summary>
        /// Only the OracleException overload of ProcOracleException sets this. A failure handled by
        /// the general Exception overload leaves the number from the previous Oracle error in
        /// place.
        /// </summary>
        public static int LastErrNumber
        {
            get { return _nLastErrNumber; }
        }
        /// <summary>
        /// Exposes the single connection object held in _cnn, which every command in this class
        /// uses. It is null before the first Connect and after Disconnect.
        /// </summary>
        public static OracleConnection getOracleCnn
        {
            get { return _cnn; }
        }

        /// <summary>
        /// Both ProcOracleException overloads update this, so it holds the message of the most
        /// recent handled failure of either kind. A later successful call does not clear it.
        /// </summary>
        public static string LastErrMessage
        {
            get { return _strLastErrMessage; }
        }

        /// <summary>
        /// True while _tran is set, that is, from a successful BeginTrans until a Commit or
        /// Rollback completes without throwing.
        /// </summary>
        public static bool IsBeginTrans
        {
            get
            {
                if (_tran != null)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Checks only that a connection object exists, not that it is open. Connect creates _cnn
        /// before calling Open, so after a failed Open the object remains and this returns true
        /// until Disconnect clears it.
        /// </summary>
        public static bool IsConnect
        {
            get
            {
                if (_cnn == null)
                {
                    return false;
                }
                return true;
            }
        }
        #endregion

        #region 個別取得処理(Datareader単位で分割)
        /// <summary>
        /// Reads one column of the current row as an int, returning 0 for NULL, so a NULL cannot be
        /// told from a stored 0. Convert.ToInt32 rounds a fractional value to the nearest integer
        /// with ties to even: 2.5 gives 2 and 3.5 gives 4. A value outside the Int32 range throws
        /// OverflowException, which the calling method's catch turns into Result.Error.
        /// </summary>
        private static int GetIntData(OracleDataReader reader, int nColumn)
        {
            if (!reader.IsDBNull(nColumn))
            {
                return Convert.ToInt32(reader.GetValue(nColumn));
            }
            return 0;
        }
        /// <summary>
        /// Same conversion as GetIntData, but a NULL stays null, so callers can tell a missing
        /// value from 0.
        /// </summary>
        private static int? GetIntDataNullable(OracleDataReader reader, int nColumn)
        {
            if (!reader.IsDBNull(nColumn))
            {
                return Convert.ToInt32(reader.GetValue(nColumn));
            }
            return null;
        }
        /// <summary>
        /// 64-bit variant of GetIntData. NULL maps to 0, and values beyond the Int64 range throw.
        /// </summary>
        private static Int64 GetLongData(OracleDataReader reader, int nColumn)
        {
            if (!reader.IsDBNull(nColumn))
            {
                return Convert.ToInt64(reader.GetValue(nColumn));
            }
            return 0;
        }
        /// <summary>
        /// Keeps fractional digits, unlike the integer helpers. NULL maps to 0.
        /// </summary>
        private static decimal GetDecimalData(OracleDataReader reader, int nColumn)
        {
            if (!reader.IsDBNull(nColumn))
            {
                return Convert.ToDecimal(reader.GetValue(nColumn));
            }
            return 0;
        }
        /// <summary>
        /// NULL maps to the empty string. When a left join finds no CONTENT row, the file name
        /// therefore arrives as "" rather than null.
        /// </summary>
        private static string GetStringData(OracleDataReader reader, int nColumn)
        {
            if (!reader.IsDBNull(nColumn))
            {
                return Convert.ToString(reader.GetValue(nColumn));
            }
            return "";
        }

        /// <summary>
        /// Reads the column as an Oracle BLOB and returns its full contents. A database NULL and a
        /// null BLOB value both yield a zero-length array, so this helper never returns null.
        /// </summary>
        private static byte[] GetBytesData(OracleDataReader reader, int nColumn)
        {
            if (!reader.IsDBNull(nColumn))
            {
                Oracle.DataAccess.Types.OracleBlob dataBlob = reader.GetOracleBlob(nColumn);
                if (!dataBlob.IsNull)
                    return dataBlob.Value;
            }
            byte[] bytesData = { };
            return bytesData;
        }
        /// <summary>
        /// NULL maps to new DateTime(), which equals DateTime.MinValue; callers can compare against
        /// that to detect a missing date.
        /// </summary>
        private static DateTime GetDateTimeData(OracleDataReader reader, int nColumn)
        {
            if (!reader.IsDBNull(nColumn))
            {
                return Convert.ToDateTime(reader.GetValue(nColumn));
            }
            return new DateTime();
        }
        /// <summary>
        /// Treats the column as a numeric flag: any nonzero value, such as 1 or 2, gives true, and
        /// 0 or NULL gives false.
        /// </summary>
        private static bool GetBoolData(OracleDataReader reader, int nColumn)
        {
            if (!reader.IsDBNull(nColumn))
            {
                if (Convert.ToInt64(reader.GetValue(nColumn)) == 0)
                    return false;
                else
                    return true;
            }
            return false;
        }
        #endregion

        #region ファイル情報取得

        /// <summary>
        /// PATIENTのファイル情報を取得
        /// </summary>
        public static Result SelectPatientFile(List<TPatientFile> lstGetData, DateTime? dtmUpdDate)
        {
            // Fills lstGetData with one entry per PATIENT row, together with the CONTENT file name
            // for F_CONTENT_ID. When dtmUpdDate is null, every row is read. Otherwise only rows
            // with UPD_DATE strictly after it are read; for example, passing the UPD_DATE of the
            // last entry from an earlier call fetches only rows changed since then. Exceptions are
            // converted to a Result instead of reaching the caller.
            Result retVal = Result.Success;
            try
            {
                string strSql = " select ";
                strSql += "   PTT_ID ";
                strSql += "  ,F_CONTENT_ID ";
                strSql += "  ,F_CON.FILE_NAME as F_CONTENT_FILE ";
                strSql += "  ,INS_DATE ";
                strSql += "  ,UPD_DATE ";
                strSql += " from PATIENT ";
                // The left outer join keeps patients whose F_CONTENT_ID has no matching CONTENT
                // row. Their file name column is NULL and is read as "".
                strSql += " left outer join CONTENT F_CON ";
                strSql += " on PATIENT.F_CONTENT_ID = F_CON.CONTENT_ID ";
                // This where clause and the bind parameter added below depend on the same
                // condition. They must stay paired so that the :UPD_DATE placeholder and the
                // command's parameters match.
                if (dtmUpdDate.HasValue)
                {
                    strSql += " where PATIENT.UPD_DATE > :UPD_DATE ";
                }
                // Ascending order puts the newest UPD_DATE last, so the final list entry carries
                // the value to pass as dtmUpdDate on the next call.
                strSql += " order by UPD_DATE ";

                // The list is cleared before the query runs. On failure it is either empty or
                // holds only the rows read before the error, so check the returned Result rather
                // than the list count.
                lstGetData.Clear();
                using (OracleCommand cmd = new OracleCommand(strSql, _cnn))
                {
                    if (dtmUpdDate.HasValue)
                    {
                        // The date goes in as a bind value rather than as SQL text, so its format
                        // is not affected by session date settings.
                        cmd.Parameters.Add("UPD_DATE", OracleDbType.Date).Value = dtmUpdDate.Value;
                    }
                    using (OracleDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Starts from the type's default value; SetPatientFileData then fills
                            // it field by field through ref before it is added.
                            TPatientFile data = default(TPatientFile);
                            SetPatientFileData(ref data, reader);
                            lstGetData.Add(data);
                        }
                    }
                }
            }
            catch (OracleException e1)
            {
                // The OracleException overload records the error number and returns DataLocked for
                // error 54. The general Exception branch below always yields Error.
                retVal = ProcOracleException(e1);
            }
            catch (Exception e2)
            {
                retVal = ProcOracleException(e2);
            }
            return retVal;
        }

        /// <summary>
        /// IMAGEのファイル情報を取得
        /// </summary>
        public static Result SelectImageFile(List<TImageFile> lstGetData, DateTime? dtmUpdDate)
        {
            // Same read pattern as SelectPatientFile, applied to IMAGE. IMAGE has three content id
            // columns (O_, T_, M_), so CONTENT is joined three times under separate aliases to
            // select the three file names side by side.
            Result retVal = Result.Success;
            try
            {
                string strSql = " select ";
                strSql += "   PTT_ID ";
                strSql += "  ,O_CONTENT_ID ";
                strSql += "  ,O_CON.FILE_NAME as O_CONTENT_FILE ";
                strSql += "  ,T_CONTENT_ID ";
                strSql += "  ,T_CON.FILE_NAME as T_CONTENT_FILE ";
                strSql += "  ,M_CONTENT_ID ";
                strSql += "  ,M_CON.FILE_NAME as M_CONTENT_FILE ";
                strSql += "  ,INS_DATE ";
                strSql += "  ,UPD_DATE ";
                // IMG_TYPE is the last column, read at index 9 by SetImageFileData. Inserting a
                // column before it would shift every later index in that mapper.
                strSql += "  ,IMG_TYPE ";
                strSql += " from IMAGE ";
                strSql += " left outer join CONTENT O_CON ";
                strSql += " on IMAGE.O_CONTENT_ID = O_CON.CONTENT_ID ";
                strSql += " left outer join CONTENT T_CON ";
                strSql += " on IMAGE.T_CONTENT_ID = T_CON.CONTENT_ID ";
                strSql += " left outer join CONTENT M_CON ";
                strSql += " on IMAGE.M_CONTENT_ID = M_CON.CONTENT_ID ";
                if (dtmUpdDate.HasValue)
                {
                    strSql += " where IMAGE.UPD_DATE > :UPD_DATE ";
                }
                strSql += " order by UPD_DATE ";

                lstGetData.Clear();
                using (OracleCommand cmd = new OracleCommand(strSql, _cnn))
                {
                    if (dtmUpdDate.HasValue)
                    {
                        cmd.Parameters.Add("UPD_DATE", OracleDbType.Date).Value = dtmUpdDate.Value;
                    }
                    using (OracleDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            TImageFile data = default(TImageFile);
                            SetImageFileData(ref data, reader);
                            lstGetData.Add(data);
                        }
                    }
                }
            }
            catch (OracleException e1)
            {
                retVal = ProcOracleException(e1);
            }
            catch (Exception e2)
            {
                retVal = ProcOracleException(e2);
            }
            return retVal;
        }

        /// <summary>
        /// ALBUMのファイル情報を取得
        /// </summary>
        public static Result SelectAlbumFile(List<TAlbumFile> lstGetData, DateTime? dtmUpdDate)
        {
            // Same pattern for ALBUM, but both the filter and the sort use ENTRY_DATE. The
            // dtmUpdDate argument is compared against ENTRY_DATE, and the bind parameter is named
            // to match that placeholder.
            Result retVal = Result.Success;
            try
            {
                string strSql = " select ";
                strSql += "   PTT_ID ";
                strSql += "  ,IMG_ID ";
                strSql += "  ,IMG_CON.FILE_NAME as IMG_FILE ";
                strSql += "  ,ENTRY_DATE ";
                strSql += " from ALBUM ";
                strSql += " left outer join CONTENT IMG_CON ";
                strSql += " on ALBUM.IMG_ID = IMG_CON.CONTENT_ID ";
                if (dtmUpdDate.HasValue)
                {
                    // Only rows entered strictly after the given moment qualify; a row whose
                    // ENTRY_DATE equals it exactly is excluded.
                    strSql += " where ALBUM.ENTRY_DATE > :ENTRY_DATE ";
                }
                strSql += " order by ENTRY_DATE ";

                lstGetData.Clear();
                using (OracleCommand cmd = new OracleCommand(strSql, _cnn))
                {
                    if (dtmUpdDate.HasValue)
                    {
                        cmd.Parameters.Add("ENTRY_DATE", OracleDbType.Date).Value = dtmUpdDate.Value;
                    }
                    using (OracleDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            TAlbumFile data = default(TAlbumFile);
                            SetAlbumFileData(ref data, reader);
                            lstGetData.Add(data);
                        }
                    }
                }
            }
            catch (OracleException e1)
            {
                retVal = ProcOracleException(e1);
            }
            catch (Exception e2)
            {
                retVal = ProcOracleException(e2);
            }
            return retVal;
        }

        /// <summary>
        /// ALBUMLAYOUTのファイル情報を取得
        /// </summary>
        public static Result SelectAlbumlayoutFile(List<TAlbumlayoutFile> lstGetData, DateTime? dtmUpdDate)
        {
            // Same pattern for ALBUMLAYOUT. This select has no PTT_ID, so IMG_ID is column 0 in
            // SetAlbumlayoutFileData.
            Result retVal = Result.Success;
            try
            {
                string strSql = " select ";
                strSql += "   IMG_ID ";
                strSql += "  ,IMG_CON.FILE_NAME as IMG_FILE ";
                strSql += "  ,INS_DATE ";
                strSql += "  ,UPD_DATE ";
                strSql += " from ALBUMLAYOUT ";
                strSql += " left outer join CONTENT IMG_CON ";
                strSql += " on ALBUMLAYOUT.IMG_ID = IMG_CON.CONTENT_ID ";
                if (dtmUpdDate.HasValue)
                {
                    strSql += " where ALBUMLAYOUT.UPD_DATE > :UPD_DATE ";
                }
                strSql += " order by UPD_DATE ";

                lstGetData.Clear();
                using (OracleCommand cmd = new OracleCommand(strSql, _cnn))
                {
                    if (dtmUpdDate.HasValue)
                    {
                        cmd.Parameters.Add("UPD_DATE", OracleDbType.Date).Value = dtmUpdDate.Value;
                    }
                    using (OracleDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            TAlbumlayoutFile data = default(TAlbumlayoutFile);
                            SetAlbumlayoutFileData(ref data, reader);
                            lstGetData.Add(data);
                        }
                    }
                }
            }
            catch (OracleException e1)
            {
                retVal = ProcOracleException(e1);
            }
            catch (Exception e2)
            {
                retVal = ProcOracleException(e2);
            }
            return retVal;
        }

        /// <summary>
        /// PRINT_HISTORYのファイル情報を取得
        /// </summary>
        public static Result SelectPrintHistoryFile(List<TPrintHistoryFile> lstGetData, DateTime? dtmUpdDate)
        {
            // Same pattern for PRINT_HISTORY, with the file name taken from CONTENT through
            // CONTENT_ID.
            Result retVal = Result.Success;
            try
            {
                string strSql = " select ";
                strSql += "   PTT_ID ";
                // Qualified with the table name because both PRINT_HISTORY and the joined CONTENT
                // have a CONTENT_ID column. An unqualified name would be ambiguous.
                strSql += "  ,PRINT_HISTORY.CONTENT_ID ";
                strSql += "  ,CONTENT.FILE_NAME as CONTENT_FILE ";
                strSql += "  ,INS_DATE ";
                strSql += "  ,UPD_DATE ";
                strSql += " from PRINT_HISTORY ";
                strSql += " left outer join CONTENT ";
                strSql += " on PRINT_HISTORY.CONTENT_ID = CONTENT.CONTENT_ID ";
                if (dtmUpdDate.HasValue)
                {
                    strSql += " where PRINT_HISTORY.UPD_DATE > :UPD_DATE ";
                }
                strSql += " order by UPD_DATE ";

                lstGetData.Clear();
                using (OracleCommand cmd = new OracleCommand(strSql, _cnn))
                {
                    if (dtmUpdDate.HasValue)
                    {
                        cmd.Parameters.Add("UPD_DATE", OracleDbType.Date).Value = dtmUpdDate.Value;
                    }
                    using (OracleDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            TPrintHistoryFile data = default(TPrintHistoryFile);
                            SetPrintHistoryFileData(ref data, reader);
                            lstGetData.Add(data);
                        }
                    }
                }
            }
            catch (OracleException e1)
            {
                retVal = ProcOracleException(e1);
            }
            catch (Exception e2)
            {
                retVal = ProcOracleException(e2);
            }
            return retVal;
        }

        /// <summary>
        /// PRINT_LAYOUTのファイル情報を取得
        /// </summary>
        public static Result SelectPLayoutFile(List<TPLayoutFile> lstGetData, DateTime? dtmUpdDate)
        {
            // Same pattern for PRINT_LAYOUT. The file name is joined through IMG_ID, and
            // P_LAYOUT_ID is read as an int at index 0.
            Result retVal = Result.Success;
            try
            {
                string strSql = " select ";
                strSql += "   PRINT_LAYOUT.P_LAYOUT_ID ";
                strSql += "  ,PRINT_LAYOUT.IMG_ID ";
                strSql += "  ,CONTENT.FILE_NAME as CONTENT_FILE ";
                strSql += "  ,INS_DATE ";
                strSql += "  ,UPD_DATE ";
                strSql += " from PRINT_LAYOUT ";
                strSql += " left outer join CONTENT ";
                strSql += " on PRINT_LAYOUT.IMG_ID = CONTENT.CONTENT_ID ";
                if (dtmUpdDate.HasValue)
                {
                    strSql += " where PRINT_LAYOUT.UPD_DATE > :UPD_DATE ";
                }
                strSql += " order by UPD_DATE ";

                lstGetData.Clear();
                using (OracleCommand cmd = new OracleCommand(strSql, _cnn))
                {
                    if (dtmUpdDate.HasValue)
                    {
                        cmd.Parameters.Add("UPD_DATE", OracleDbType.Date).Value = dtmUpdDate.Value;
                    }
                    using (OracleDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            TPLayoutFile data = default(TPLayoutFile);
                            SetPLayoutFileData(ref data, reader);
                            lstGetData.Add(data);
                        }
                    }
                }
            }
            catch (OracleException e1)
            {
                retVal = ProcOracleException(e1);
            }
            catch (Exception e2)
            {
                retVal = ProcOracleException(e2);
            }
            return retVal;
        }

        /// <summary>
        /// P_LAYOUT_DETAILのファイル情報を取得
        /// </summary>
        public static Result SelectPLayoutDetailFile(List<TPLayoutDetailFile> lstGetData, DateTime? dtmUpdDate)
        {
            // Same pattern for P_LAYOUT_DETAIL. The select returns four columns, starting with the
            // table-qualified CONTENT_ID.
            Result retVal = Result.Success;
            try
            {
                string strSql = " select ";
                strSql += "   P_LAYOUT_DETAIL.CONTENT_ID ";
                strSql += "  ,CONTENT.FILE_NAME as CONTENT_FILE ";
                strSql += "  ,INS_DATE ";
                strSql += "  ,UPD_DATE ";
                strSql += " from P_LAYOUT_DETAIL ";
                strSql += " left outer join CONTENT ";
                strSql += " on P_LAYOUT_DETAIL.CONTENT_ID = CONTENT.CONTENT_ID ";
                if (dtmUpdDate.HasValue)
                {
                    strSql += " where P_LAYOUT_DETAIL.UPD_DATE > :UPD_DATE ";
                }
                strSql += " order by UPD_DATE ";

                lstGetData.Clear();
                using (OracleCommand cmd = new OracleCommand(strSql, _cnn))
                {
                    if (dtmUpdDate.HasValue)
                    {
                        cmd.Parameters.Add("UPD_DATE", OracleDbType.Date).Value = dtmUpdDate.Value;
                    }
                    using (OracleDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            TPLayoutDetailFile data = default(TPLayoutDetailFile);
                            SetPLayoutDetailFileData(ref data, reader);
                            lstGetData.Add(data);
                        }
                    }
                }
            }
            catch (OracleException e1)
            {
                retVal = ProcOracleException(e1);
            }
            catch (Exception e2)
            {
                retVal = ProcOracleException(e2);
            }
            return retVal;
        }

        /// <summary>
        /// PATIENTのファイル情報をサーバーから取得したデータを構造体にセット
        /// </summary>
        private static void SetPatientFileData(ref TPatientFile tData, OracleDataReader reader)
        {
            // Indexes follow the select list of SelectPatientFile: 0 PTT_ID, 1 F_CONTENT_ID, 2
            // file name, 3 INS_DATE, 4 UPD_DATE. Reads are by position, not by name, so any change
            // to that select must be mirrored here.
            tData.nPttId = GetIntData(reader, 0);
            tData.strFContentId = GetStringData(reader, 1);
            tData.strFContentFile = GetStringData(reader, 2);
            tData.dtInsDate = GetDateTimeData(reader, 3);
            tData.dtUpdDate = GetDateTimeData(reader, 4);
        }

        /// <summary>
        /// IMAGEのファイル情報をサーバーから取得したデータを構造体にセット
        /// </summary>
        private static void SetImageFileData(ref TImageFile tData, OracleDataReader reader)
        {
            // Indexes 0 to 9 follow the SelectImageFile select list. Each content id is followed
            // by its file name, and the dates and IMG_TYPE come last.
            tData.nPttId = GetIntData(reader, 0);
            tData.strOContentId = GetStringData(reader, 1);
            tData.strOContentFile = GetStringData(reader, 2);
            tData.strTContentId = GetStringData(reader, 3);
            tData.strTContentFile = GetStringData(reader, 4);
            tData.strMContentId = GetStringData(reader, 5);
            tData.strMContentFile = GetStringData(reader, 6);
            tData.dtInsDate = GetDateTimeData(reader, 7);
            tData.dtUpdDate = GetDateTimeData(reader, 8);
            tData.nImgType = GetIntData(reader, 9);
        }

        /// <summary>
        /// ALBUMのファイル情報をサーバーから取得したデータを構造体にセット
        /// </summary>
        private static void SetAlbumFileData(ref TAlbumFile tData, OracleDataReader reader)
        {
            // Indexes follow SelectAlbumFile: PTT_ID, IMG_ID, file name, ENTRY_DATE.
            tData.nPttId = GetIntData(reader, 0);
            tData.strImgId = GetStringData(reader, 1);
            tData.strImgFile = GetStringData(reader, 2);
            tData.dtEntryDate = GetDateTimeData(reader, 3);
        }

        /// <summary>
        /// ALBUMLAYOUTのファイル情報をサーバーから取得したデータを構造体にセット
        /// </summary>
        private static void SetAlbumlayoutFileData(ref TAlbumlayoutFile tData, OracleDataReader reader)
        {
            // Indexes follow SelectAlbumlayoutFile, which has no patient id, so IMG_ID is at 0.
            tData.strImgId = GetStringData(reader, 0);
            tData.strImgFile = GetStringData(reader, 1);
            tData.dtInsDate = GetDateTimeData(reader, 2);
            tData.dtUpdDate = GetDateTimeData(reader, 3);
        }

        /// <summary>
        /// PRINT_HISTORYのファイル情報をサーバーから取得したデータを構造体にセット
        /// </summary>
        private static void SetPrintHistoryFileData(ref TPrintHistoryFile tData, OracleDataReader reader)
        {
            // Indexes follow SelectPrintHistoryFile: PTT_ID, CONTENT_ID, file name, INS_DATE,
            // UPD_DATE.
            tData.nPttId = GetIntData(reader, 0);
            tData.strContentId = GetStringData(reader, 1);
            tData.strContentFile = GetStringData(reader, 2);
            tData.dtInsDate = GetDateTimeData(reader, 3);
            tData.dtUpdDate = GetDateTimeData(reader, 4);
        }

        /// <summary>
        /// PRINT_LAYOUTのファイル情報をサーバーから取得したデータを構造体にセット
        /// </summary>
        private static void SetPLayoutFileData(ref TPLayoutFile tData, OracleDataReader reader)
        {
            // Indexes follow SelectPLayoutFile. IMG_ID and its file name go into the strImg*
            // fields.
            tData.nPLayoutId = GetIntData(reader, 0);
            tData.strImgId = GetStringData(reader, 1);
            tData.strImgFile = GetStringData(reader, 2);
            tData.dtInsDate = GetDateTimeData(reader, 3);
            tData.dtUpdDate = GetDateTimeData(reader, 4);
        }

        /// <summary>
        /// P_LAYOUT_DETAILのファイル情報をサーバーから取得したデータを構造体にセット
        /// </summary>
        private static void SetPLayoutDetailFileData(ref TPLayoutDetailFile tData, OracleDataReader reader)
        {
            // Indexes follow SelectPLayoutDetailFile, which starts at CONTENT_ID.
            tData.strContentId = GetStringData(reader, 0);
            tData.strContentFile = GetStringData(reader, 1);
            tData.dtInsDate = GetDateTimeData(reader, 2);
            tData.dtUpdDate = GetDateTimeData(reader, 3);
        }
        #endregion

        #region データベースのログイン/ログアウト(connect、Disconnect)
        /// <summary>
        /// DB接続
        /// </summary>
        /// <param name="strDBName">DB名</param>
        /// <param name="strUser">ユーザー名</param>
        /// <param name="strPass">パスワード</param>
        /// <returns>Result.Success:正常で終了 Result.AlreadyOpen:既に接続されている場合</returns>
        public static Result Connect(string strDBName, string strUser, string strPass)
        {
            Result retVal = Result.Success;
            try
            {
                // The connection object is created once and then reused. After Disconnect sets
                // _cnn to null, the next Connect creates a fresh one.
                if (_cnn == null)
                {
                    _cnn = new OracleConnection();
                }
                // Only a Closed connection is opened. Any other state returns AlreadyOpen without
                // touching the connection string, so calling Connect with other credentials while
                // open keeps the existing session.
                if (_cnn.State == System.Data.ConnectionState.Closed)
                {
                    _cnn.ConnectionString = "User Id=" + strUser + "; Password=" + strPass + "; Data Source=" + strDBName;
                    _cnn.Open();
                }
                else
                {
                    retVal = Result.AlreadyOpen;
                }
                // These are stored after both a fresh open and an AlreadyOpen result. When Open
                // throws, the exception skips these lines and the previous values remain.
                _strDBName = strDBName;
                _strUser = strUser;
                _strPass = strPass;

            }
            catch (OracleException e1)
            {
                retVal = ProcOracleException(e1);
                // ProcOracleException has already recorded and possibly logged the error. Oracle
                // error 1017 is then reported to the caller as InvalidIdPassword instead of the
                // generic result.
                if (e1.Number == 1017)
                {
                    retVal = Result.InvalidIdPassword;
                }
            }
            catch (Exception e2)
            {
                retVal = ProcOracleException(e2);
            }
            return retVal;
        }

        /// <summary>
        /// DB切断
        /// </summary>
        /// <returns>Result.Success:正常で終了</returns>
        public static Result Disconnect()
        {
            // Closes and disposes the shared connection and clears _cnn, so IsConnect turns false.
            // With no connection it does nothing and returns Success. _tran is not touched here.
            Result retVal = Result.Success;
            try
            {
                if (_cnn != null)
                {
                    _cnn.Close();
                    _cnn.Dispose();
                    // If Close or Dispose throws, this assignment is skipped and _cnn keeps the
                    // object.
                    _cnn = null;
                }
            }
            catch (OracleException e1)
            {
                retVal = ProcOracleException(e1);
            }
            catch (Exception e2)
            {
                retVal = ProcOracleException(e2);
            }
            return retVal;
        }
        #endregion

        #region transaction取得、rollback、commit 

        /// <summary>
        /// トランザクションを開始
        /// </summary>
        /// <returns>Result.Success:正常で終了 Result.AlreadyBeginTrans:既にトランザクションを開始されている場合</returns>
        public static Result BeginTrans()
        {
            // Allows one transaction at a time: a second call while _tran is set returns
            // AlreadyBeginTrans and keeps the existing transaction. With no connection, _cnn is
            // null, the call throws, and the general branch returns Error.
            Result retVal = Result.Success;
            try
            {
                if (_tran != null)
                {
                    retVal = Result.AlreadyBeginTrans;
                }
                else
                {
                    _tran = _cnn.BeginTransaction();
                }
            }
            catch (OracleException e1)
            {
                retVal = ProcOracleException(e1);
            }
            catch (Exception e2)
            {
                retVal = ProcOracleException(e2);
            }
            return retVal;
        }

        /// <summary>
        /// ロールバックを実行します。
        /// </summary>
        /// <returns>Result.Success:正常で終了</returns>
        public static Result Rollback()
        {
            Result retVal = Result.Success;
            try
            {
                // With no open transaction this is a no-op that returns Success.
                if (_tran != null)
                {
                    _tran.Rollback();
                    _tran.Dispose();
                    // Cleared only after Rollback and Dispose succeed. If Rollback throws, _tran
                    // stays set and IsBeginTrans remains true.
                    _tran = null;
                }
            }
            catch (OracleException e1)
            {
                retVal = ProcOracleException(e1);
            }
            catch (Exception e2)
            {
                retVal = ProcOracleException(e2);
            }
            return retVal;
        }

        /// <summary>
        /// コミットを実行します。
        /// </summary>
        /// <returns>Result.Success:正常で終了</returns>
        public static Result Commit()
        {
            Result retVal = Result.Success;
            try
            {
                // With no open transaction this is a no-op that returns Success, so a caller
                // cannot tell it from a real commit.
                if (_tran != null)
                {
                    _tran.Commit();
                    _tran.Dispose();
                    // Cleared only after Commit and Dispose succeed. If Commit throws, _tran stays
                    // set, so a following Rollback still acts on the same transaction.
                    _tran = null;
                }
            }
            catch (OracleException e1)
            {
                retVal = ProcOracleException(e1);
            }
            catch (Exception e2)
            {
                retVal = ProcOracleException(e2);
            }
            return retVal;
        }
        #endregion
        #region 削除（Delete)

        #region マスタ系テーブル削除

        /// <summary>
        /// Removes every row of the named table in a single statement with no where clause. The
        /// name is concatenated into the SQL because Oracle cannot bind identifiers; the callers in
        /// this class pass only fixed table names. A failure such as a row lock comes back as Error
        /// or DataLocked through ProcOracleException rather than as an exception.
        /// </summary>
        private static Result DeleteAll(string strTableName)
        {
            Result retVal = Result.Success;
            try
            {
                string strSql = "delete from " + strTableName;

                using (OracleCommand cmd = new OracleCommand(strSql, _cnn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (OracleException e1)
            {
                retVal = ProcOracleException(e1);
            }
            catch (Exception e2)
            {
                retVal = ProcOracleException(e2);
            }
            return retVal;
        }

        /// <summary>
        /// PATIENTデータを削除
        /// </summary>
        public static Result DeletePatient()
        {
            // Each Delete* method below passes one fixed table name to DeleteAll and returns its
            // Result unchanged.
            return DeleteAll("PATIENT");
        }

        /// <summary>
        /// IMAGEデータを削除
        /// </summary>
        public static Result DeleteImage()
        {
            return DeleteAll("IMAGE");
        }

        /// <summary>
        /// ANALYZEデータを削除
        /// </summary>
        public static Result DeleteImgAnalysis()
        {
            // The table name IMG_ANALYSIS differs from the method name.
            return DeleteAll("IMG_ANALYSIS");
        }

        /// <summary>
        /// CONTENTデータを削除
        /// </summary>
        public static Result DeleteContent()
        {
            // CONTENT is the table the Select*File methods join for file names. After it is
            // emptied, those joins find no match and every file name reads as "".
            return DeleteAll("CONTENT");
        }

        #region デバイスマスタ

        /// <summary>
        /// DEVICEデータを削除
        /// </summary>
        public static Result DeleteDevice()
        {
            return DeleteAll("DEVICE");
        }

        #endregion

        #region 閲覧系テーブル
        /// <summary>
        /// 参照一覧表データを削除
        /// </summary>
        public static Result DeleteRefList()
        {
            return DeleteAll("REF_LIST");
        }
        #endregion

        #region アルバムデータ

        /// <summary>
        /// ALBUMデータを削除
        /// </summary>
        public static Result DeleteAlbum()
        {
            return DeleteAll("ALBUM");
        }

        /// <summary>
        /// ALBUM_DETAILDARAを削除
        /// </summary>
        public static Result DeleteAlbumDetail()
        {
            // The table is ALBUM_DETAIL, distinct from the ALBUM table cleared by DeleteAlbum.
            return DeleteAll("ALBUM_DETAIL");
        }
        /// <summary>
        /// ALBUMLAYOUTデータを削除
        /// </summary>
        public static Result DeleteAlbumLayout()
        {
            return DeleteAll("ALBUMLAYOUT");
        }
        /// <summary>
        /// ALBUMLAYOUTDETAILデータを削除
        /// </summary>
        public static Result DeleteAlbumLayoutDetail()
        {
            // The table name ALBUMLAYOUT_DETAIL has an underscore, unlike ALBUMLAYOUT.
            return DeleteAll("ALBUMLAYOUT_DETAIL");
        }

        #endregion

        #region 印刷履歴データ

        /// <summary>
        /// PRINT_HISTORYデータを削除
        /// </summary>
        public static Result DeletePrintHistory()
        {
            return DeleteAll("PRINT_HISTORY");
        }

        #endregion

        #region 印刷レイアウトデータ

        /// <summary>
        /// PRINT_LAYOUTデータを削除
        /// </summary>
        public static Result DeletePrintLayout()
        {
            return DeleteAll("PRINT_LAYOUT");
        }

        /// <summary>
        /// PLAYOUT_DETAILデータを削除
        /// </summary>
        public static Result DeletePLayoutDetail()
        {
            // The table name is P_LAYOUT_DETAIL, the same table that SelectPLayoutDetailFile
            // reads.
            return DeleteAll("P_LAYOUT_DETAIL");
        }
        #endregion

        #region ログ

        /// <summary>
        /// LOGSデータを削除
        /// </summary>
        public static Result DeleteLogs()
        {
            return DeleteAll("LOGS");
        }
        #endregion

        #region レセプト

        /// <summary>
        /// RECEIPTデータを削除
        /// </summary>
        public static Result DeleteReceipt()
        {
            return DeleteAll("RECEIPT");
        }
        #endregion

        #region Environment

        /// <summary>
        /// ENVデータを削除
        /// </summary>
        public static Result DeleteEnv()
        {
            return DeleteAll("ENV");
        }
        #endregion

        #region カルテ連携

        /// <summary>
        /// TEIKEIデータを削除
        /// </summary>
        public static Result DeleteTeikei()
        {
            return DeleteAll("TEIKEI");
        }
        #endregion

        #region オーダーリストデータ

        /// <summary>
        /// ORDER_LISTデータを削除
        /// </summary>
        public static Result DeleteOrderList()
        {
            return DeleteAll("ORDER_LIST");
        }

        #endregion
        #endregion

        #endregion

        #region ID帳最大値取得

        /// <summary>
        /// 患者IDの最大値を取得
        /// </summary>
        public static Result GetMaxPttId(out int nMaxPttId)
        {
            // Reads the highest PTT_ID. On an empty table, max returns one row holding NULL, which
            // GetIntData turns into 0. An empty table and a failure therefore both leave nMaxPttId
            // at 0; the Result tells them apart.
            Result retVal = Result.Success;
            // Assigned before the try so the out parameter has a value even when the query throws.
            nMaxPttId = 0;

            try
            {
                string strSql = "select";
                strSql += "  max(PTT_ID)";
                strSql += "  from PATIENT";

                using (OracleCommand cmd = new OracleCommand(strSql, _cnn))
                {
                    using (OracleDataReader reader = cmd.ExecuteReader())
                    {
                        // An aggregate without group by returns exactly one row, so this loop body
                        // runs once.
                        while (reader.Read())
                        {
                            nMaxPttId = GetIntData(reader, 0);

                        }
                    }
                }
            }
            catch (OracleException e1)
            {
                retVal = ProcOracleException(e1);
            }
            catch (Exception e2)
            {
                retVal = ProcOracleException(e2);
            }
            return retVal;
        }
        /// <summary>
        /// アルバムIDの最大値を取得
        /// </summary>
        public static Result GetMaxAlbumId(out int nMaxAlbumId)
        {
            // Same pattern over ALBUM_ID. An empty ALBUM table gives 0.
            Result retVal = Result.Success;
            nMaxAlbumId = 0;

            try
            {
                string strSql = "select";
                strSql += "  max(ALBUM_ID)";
                strSql += "  from ALBUM";

                using (OracleCommand cmd = new OracleCommand(strSql, _cnn))
                {
                    using (OracleDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            nMaxAlbumId = GetIntData(reader, 0);

                        }
                    }
                }
            }
            catch (OracleException e1)
            {
                retVal = ProcOracleException(e1);
            }
            catch (Exception e2)
            {
                retVal = ProcOracleException(e2);
            }
            return retVal;
        }

        /// <summary>
        /// Reads the highest CONTENT_ID into a long rather than an int. The value is taken as text
        /// and parsed.
        /// </summary>
        public static Result GetMaxContentId(out long nMaxContentId)
        {
            Result retVal = Result.Success;
            nMaxContentId = 0;

            try
            {
                string strSql = "select";
                strSql += "  max(CONTENT_ID)";
                strSql += "  from CONTENT";

                using (OracleCommand cmd = new OracleCommand(strSql, _cnn))
                {
                    using (OracleDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // A NULL maximum becomes "", and long.TryParse then fails and sets
                            // nMaxContentId to 0. Any text that does not parse as a whole number
                            // also gives 0 without an error result. A value such as 12345678901,
                            // too large for an int, parses here.
                            string strSeach = GetStringData(reader, 0);
                            long.TryParse(strSeach, out nMaxContentId);

                        }
                    }
                }
            }
            catch (OracleException e1)
            {
                retVal = ProcOracleException(e1);
            }
            catch (Exception e2)
            {
                retVal = ProcOracleException(e2);
            }
            return retVal;
        }
        /// <summary>
        /// 画像IDの最大値を取得
        /// </summary>
        public static Result GetMaxImgId(out int nMaxImgId)
        {
            // Same pattern over IMG_ID in IMAGE. An empty table gives 0.
            Result retVal = Result.Success;
            nMaxImgId = 0;

            try
            {
                string strSql = "select";
                strSql += "  max(IMG_ID)";
                strSql += "  from IMAGE";

                using (OracleCommand cmd = new OracleCommand(strSql, _cnn))
                {
                    using (OracleDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            nMaxImgId = GetIntData(reader, 0);

                        }
                    }
                }
            }
            catch (OracleException e1)
            {
                retVal = ProcOracleException(e1);
            }
            catch (Exception e2)
            {
                retVal = ProcOracleException(e2);
            }
            return retVal;
        }

        /// <summary>
        /// ログIDの最大値を取得
        /// </summary>
        public static Result GetMaxLogId(out int nMaxLogId)
        {
            // Same pattern over LOG_ID in LOGS. An empty table gives 0.
            Result retVal = Result.Success;
            nMaxLogId = 0;

            try
            {
                string strSql = "select";
                strSql += "  max(LOG_ID)";
                strSql += "  from LOGS";

                using (OracleCommand cmd = new OracleCommand(strSql, _cnn))
                {
                    using (OracleDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            nMaxLogId = GetIntData(reader, 0);

                        }
                    }
                }
            }
            catch (OracleException e1)
            {
                retVal = ProcOracleException(e1);
            }
            catch (Exception e2)
            {
                retVal = ProcOracleException(e2);
            }
            return retVal;
        }

        /// <summary>
        /// 印刷cIDの最大値を取得
        /// </summary>
        public static Result GetMaxPrintId(out int nMaxPrintId)
        {
            // Same pattern over PRINT_ID in PRINT_HISTORY. An empty table gives 0.
            Result retVal = Result.Success;
            nMaxPrintId = 0;

            try
            {
                string strSql = "select";
                strSql += "  max(PRINT_ID)";
                strSql += "  from PRINT_HISTORY";

                using (OracleCommand cmd = new OracleCommand(strSql, _cnn))
                {
                    using (OracleDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            nMaxPrintId = GetIntData(reader, 0);

                        }
                    }
                }
            }
            catch (OracleException e1)
            {
                retVal = ProcOracleException(e1);
            }
            catch (Exception e2)
            {
                retVal = ProcOracleException(e2);
            }
            return retVal;
        }

        #endregion

        #region プロシージャ/共通関数
        /// <summary>
        /// OraClientException時のエラー処理
        /// </summary>
        public static AdrDb.Result ProcOracleException(OracleException e)
        {
            // Chosen by overload resolution for catch blocks typed OracleException. Only this
            // overload stores the Oracle error number.
            _nLastErrNumber = e.Number;
            _strLastErrMessage = e.Message;
            if (IsLogOutput)
            {
                // When IsLogOutput is set, the message goes through AddLogs with the code string
                // kept as written, and the message plus stack trace is written to Adrdb_Err.log.
                AddLogs(nPatinetId, nProcId, 1, "{0830} (" + _strLastErrMessage + ")");
                AdrCommon.LogOutput(_strLastErrMessage + System.Environment.NewLine + e.StackTrace, "Adrdb_Err.log");
            }
            // Error 54 is returned as DataLocked, which CheckResult shows with its own message.
            // Every other Oracle error becomes Error.
            if (e.Number == 54)//Lock error
            {
                return AdrDb.Result.DataLocked;
            }
            return AdrDb.Result.Error;
        }

        /// <summary>
        /// Instance時のエラー処理
        /// </summary>
        public static AdrDb.Result ProcOracleException(Exception e)
        {
            // Handles non-Oracle exceptions. It stores only the message, leaves LastErrNumber
            // unchanged, and always returns Error.
            _strLastErrMessage = e.Message;
            if (IsLogOutput)
            {
                AddLogs(nPatinetId, nProcId, 1, "{0830} (" + _strLastErrMessage + ")");
                AdrCommon.LogOutput(_strLastErrMessage + System.Environment.NewLine + e.StackTrace, "Adrdb_Err.log");
            }
            return AdrDb.Result.Error;
        }
        /// <summary>
        /// DBとのコネクションを確認、コネクションがクローズされている場合、再接続する
        /// </summary>
        public static Result ConnectCheckAndReConnecing()
        {
            // Probes the session with a trivial query. On a lost connection it reopens the
            // existing object and returns Success if that works.
            Result retVal = Result.Success;
            string strSql = "select 1 from dual";

            try
            {
                // ExecuteNonQuery is enough here: the probe only needs to reach the server, not
                // read a row.
                using (OracleCommand cmd = new OracleCommand(strSql, _cnn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (OracleException e1)
            {
                // Only these two error numbers start a reconnect. Any other Oracle error is logged
                // and returned through ProcOracleException.
                if (e1.Number == 3113 || e1.Number == 3114)//ora-3113:通信回線でファイルの終わりが検出されました。 ora-3114：Oracle に接続されていません。
                {
                    try
                    {
                        // Close then Open on the same object reuses its stored connection string,
                        // so the previous credentials apply. Nothing in _tran is restored or
                        // cleared.
                        _cnn.Close();
                        _cnn.Open();
                        retVal = Result.Success;
                    }
                    catch (OracleException)
                    {
                        // Reconnect failures return Error without calling ProcOracleException, so
                        // LastErrMessage, LastErrNumber and the error log are not updated.
                        retVal = Result.Error;
                    }
                    catch (Exception)
                    {
                        retVal = Result.Error;
                    }

                    // This early return skips the SQL logging below, so a reconnect attempt,
                    // successful or not, is not written to Adrdb_Err.log.
                    return retVal;
                }
                retVal = ProcOracleException(e1);
                // After the standard error handling, the probe SQL text is also written to the
                // error log.
                AdrCommon.LogOutput("sql:" + strSql, "Adrdb_Err.log");
            }
            catch (Exception e2)
            {
                retVal = ProcOracleException(e2);
                AdrCommon.LogOutput("sql:" + strSql, "Adrdb_Err.log");
            }
            return retVal;
        }

        /// <summary>
        /// Turns a Result into pass or fail for UI code. Success returns true with no dialog; any
        /// other value shows a message through AdrMessageBox.ShowSmall with an OK button and
        /// returns false.
        /// </summary>
        public static bool CheckResult(AdrDb.Result result)
        {
            bool bRtn = true;

            //DB処理結果がOKで
            switch (result)
            {
                case AdrDb.Result.Success:

                    bRtn = true;
                    break;

                // The message key is passed as-is; only AlreadyBeginTrans selects it.
                case AdrDb.Result.AlreadyBeginTrans:
                    AdrMessageBox.ShowSmall("LangMsg0912", "", AdrMessageBox.EnBtnFlag.Ok);
                    bRtn = false;
                    break;

                // Lock errors, which ProcOracleException reports for error 54, get their own
                // message key.
                case AdrDb.Result.DataLocked:
                    AdrMessageBox.ShowSmall("LangMsg0902", "", AdrMessageBox.EnBtnFlag.Ok);
                    bRtn = false;
                    break;

                // Covers Error, AlreadyOpen, InvalidIdPassword and any other value, so AlreadyOpen
                // from Connect counts as a failure here.
                default:
                    AdrMessageBox.ShowSmall("LangMsg0900", "", AdrMessageBox.EnBtnFlag.Ok);
                    bRtn = false;
                    break;
            }
            return bRtn;
        }

        #endregion
    }
}
