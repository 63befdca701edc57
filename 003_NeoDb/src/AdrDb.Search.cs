/*
 * Builds and runs the Oracle queries behind patient and image searches, and writes batches of
 * P_LAYOUT_DETAIL rows. GetSearchResultWhere turns the flags and values of a TSearch into one
 * WHERE clause. SelectPatientSearch, SelectImageSearch and GetSearchResult all use that clause and
 * add their own columns, joins and ORDER BY. Each Select method reads one page of rows into the
 * caller's list, then reruns its SQL wrapped in count(*). It stores the total in the shared static
 * nSearchResultCount, which GetSearchResultCount returns, so that value reflects only the latest
 * search. The layout methods reuse one command per batch, rebind named parameters for each item
 * and sum the affected rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Oracle.DataAccess.Client;

namespace LanvoTor
{
    public static partial class AdrDb
    {
        /// <summary>
        /// Builds the WHERE text for a search, or "" when no criterion flag is set. enType changes
        /// only the register-today test: enImage compares image taking dates, and anything else
        /// compares patient entry dates. Every criterion is appended only when its bln flag is
        /// true, and all criteria are ANDed together.
        /// </summary>
        private static string GetSearchResultWhere(TSearch tSearch, EnType enType)
        {
            // Starts empty so each block can tell whether an earlier criterion exists. Only then
            // does it prefix " AND ", which keeps the clause from starting with a dangling AND.
            string strWhere = "";

            if (tSearch.blnPttId == true)
            {
                if (strWhere != "")
                {
                    strWhere += " AND ";
                }
                // PTT_ID is compared as a number, so the value goes in unquoted.
                strWhere += " PATIENT.PTT_ID = " + tSearch.nPttId.ToString();
            }

            if (tSearch.blnDispPttId == true)
            {
                if (strWhere != "")
                {
                    strWhere += " AND ";
                }
                // Doubles any single quote so the value stays one SQL string literal, e.g. O'Neil
                // becomes 'O''Neil'. A null value is treated as an empty string.
                strWhere += " PATIENT.DISP_PTT_ID = '" + (tSearch.strDispPttId ?? "").Replace("'", "''") + "' ";
            }

            if (tSearch.blnNameK == true)
            {
                if (strWhere != "")
                {
                    strWhere += " AND ";
                }
                // The trailing % makes this a prefix match. For example, "ABC" matches every
                // NAME_K that starts with ABC.
                strWhere += " PATIENT.NAME_K LIKE '" + (tSearch.strNameK ?? "").Replace("'", "''") + "%' ";
            }

            if (tSearch.blnKeyword == true)
            {
                if (strWhere != "")
                {
                    strWhere += " AND ";
                }

                // The keyword tests sit in their own parentheses so their ORs cannot mix with the
                // ANDs joining the other criteria.
                strWhere += " ( ";

                // A keyword slot takes part only when it is exactly two digits and not "00".
                // Anything else, including "00", leaves that slot out. A used code matches an
                // image whose KEYWORD1, KEYWORD2 or KEYWORD3 equals it.
                if (System.Text.RegularExpressions.Regex.IsMatch(tSearch.strKeyword1, "^[0-9]{2}$") && tSearch.strKeyword1 != "00")
                {
                    strWhere += " (";
                    strWhere += "     image.keyword1 = '" + tSearch.strKeyword1 + "'";
                    strWhere += " or  image.keyword2 = '" + tSearch.strKeyword1 + "'";
                    strWhere += " or  image.keyword3 = '" + tSearch.strKeyword1 + "'";
                    strWhere += " )";
                }

                // The first joiner is written only when slots 1 and 2 are both used.
                // blnKeywordAndOr1 then picks AND, or OR when false.
                if (System.Text.RegularExpressions.Regex.IsMatch(tSearch.strKeyword1,"^[0-9]{2}$") && tSearch.strKeyword1 != "00" &&
                    System.Text.RegularExpressions.Regex.IsMatch(tSearch.strKeyword2, "^[0-9]{2}$") && tSearch.strKeyword2 != "00")
                {
                    strWhere += tSearch.blnKeywordAndOr1 ? " AND " : " OR ";
                }

                if (System.Text.RegularExpressions.Regex.IsMatch(tSearch.strKeyword2, "^[0-9]{2}$") && tSearch.strKeyword2 != "00")
                {
                    strWhere += " (";
                    strWhere += "     image.keyword1 = '" + tSearch.strKeyword2 + "'";
                    strWhere += " or  image.keyword2 = '" + tSearch.strKeyword2 + "'";
                    strWhere += " or  image.keyword3 = '" + tSearch.strKeyword2 + "'";
                    strWhere += " )";
                }

                // The second joiner is needed when slot 3 is used and any earlier slot is used.
                // For example, with slots "05", "00", "12", slot 2 is skipped and the first joiner
                // is skipped too. This joiner then links the 05 group to the 12 group, using
                // blnKeywordAndOr2.
                if (((System.Text.RegularExpressions.Regex.IsMatch(tSearch.strKeyword1, "^[0-9]{2}$") && tSearch.strKeyword1 != "00") ||
                    (System.Text.RegularExpressions.Regex.IsMatch(tSearch.strKeyword2, "^[0-9]{2}$") && tSearch.strKeyword2 != "00")) &&
                    System.Text.RegularExpressions.Regex.IsMatch(tSearch.strKeyword3, "^[0-9]{2}$") && tSearch.strKeyword3 != "00")
                {
                    strWhere += tSearch.blnKeywordAndOr2 ? " AND " : " OR ";
                }

                if (System.Text.RegularExpressions.Regex.IsMatch(tSearch.strKeyword3, "^[0-9]{2}$") && tSearch.strKeyword3 != "00")
                {
                    strWhere += " (";
                    strWhere += "     image.keyword1 = '" + tSearch.strKeyword3 + "'";
                    strWhere += " or  image.keyword2 = '" + tSearch.strKeyword3 + "'";
                    strWhere += " or  image.keyword3 = '" + tSearch.strKeyword3 + "'";
                    strWhere += " )";
                }

                strWhere += " ) ";
            }

            if (tSearch.blnTakingDate == true)
            {
                if (strWhere != "")
                {
                    strWhere += " AND ";
                }

                // Groups the from/to bounds so they stay together as one ANDed criterion.
                strWhere += " ( ";

                // A date of 0001-01-01 (the date part of DateTime's default value) means the bound
                // is unset. The time of day is not checked. Either bound may be given alone, which
                // gives an open-ended range.
                if( tSearch.dtFromTakingDate.Year != 1 ||
                    tSearch.dtFromTakingDate.Month != 1 ||
                    tSearch.dtFromTakingDate.Day != 1 )
                {
                    // The DateTime is turned into text by its default string conversion, and
                    // Oracle parses it back with the given mask.
                    strWhere += " IMAGE.TAKING_DATE >= TO_DATE('" + tSearch.dtFromTakingDate + "', 'YYYY/MM/DD HH24:MI:SS') ";
                }
                                
                // The inner AND is written only when both bounds are set. With one bound, the
                // group holds a single comparison.
                if( (tSearch.dtFromTakingDate.Year != 1 ||
                    tSearch.dtFromTakingDate.Month != 1 ||
                    tSearch.dtFromTakingDate.Day != 1 ) &&
                    (tSearch.dtToTakingDate.Year != 1 ||
                    tSearch.dtToTakingDate.Month != 1 ||
                    tSearch.dtToTakingDate.Day != 1 ))
                {
                    strWhere += " AND ";
                }

                if (tSearch.dtToTakingDate.Year != 1 ||
                    tSearch.dtToTakingDate.Month != 1 ||
                    tSearch.dtToTakingDate.Day != 1)
                {
                    // Adding one day and using < includes the whole To day. For example, a To date
                    // at midnight of day D becomes TAKING_DATE < midnight of day D+1, so images
                    // taken at any time on D match.
                    strWhere += " IMAGE.TAKING_DATE < TO_DATE('" + tSearch.dtToTakingDate.AddDays(1) + "', 'YYYY/MM/DD HH24:MI:SS') ";
                }

                strWhere += " ) ";
            }

            if (tSearch.blnImgType == true)
            {
                if (strWhere != "")
                {
                    strWhere += " AND ";
                }
                // The image type is appended as a bare number.
                strWhere += " IMAGE.IMG_TYPE = " + tSearch.nImgType;
            }

            if (tSearch.blnRegisterToday == true)
            {
                if (strWhere != "")
                {
                    strWhere += " AND ";
                }

                strWhere += " ( ";
                // Both branches compare dates as yyyyMMdd text against today's local date, so the
                // time of day on the stored value does not matter.
                if (enType == EnType.enImage)
                {
                    strWhere += " to_char(IMAGE.TAKING_DATE,'YYYYMMDD') = '" + DateTime.Today.ToString("yyyyMMdd") + "'";
                }
                else
                {
                    strWhere += " to_char(PATIENT.ENTRY_DATE,'YYYYMMDD') = '" + DateTime.Today.ToString("yyyyMMdd") + "'";
                }
                strWhere += " ) ";
            }

            // " where " is prefixed only when some criterion was added. The empty result lets
            // callers decide how to add their own conditions, as SelectImageSearch does with
            // DEL_FLG.
            if (strWhere != "")
            {
                strWhere = " where " + strWhere;
            }

            return strWhere;
        }

        /// <summary>
        /// Fills lstGetData with one page of distinct patients matching tSearch, sorted by pttSort.
        /// nRecNo is the number of rows to skip, and nCount is the page size. Errors come back as a
        /// Result value, not as exceptions.
        /// </summary>
        public static Result SelectPatientSearch(List<TSearchResult> lstGetData, int nRecNo, int nCount, TSearch tSearch, PatientSort pttSort)
        {
            Result Result = Result.Success;

            string strSQL = "";
            string strWhere = "";
            string strOrder = "";

            try
            {
                strWhere = GetSearchResultWhere(tSearch, EnType.enPatient);
                strOrder = GetPatientOrder(pttSort);

                strSQL = "select distinct ";
                strSQL += "  PATIENT.PTT_ID";
                strSQL += ", PATIENT.DISP_PTT_ID";
                strSQL += ", PATIENT.NAME";
                strSQL += ", PATIENT.NAME_K";
                strSQL += ", PATIENT.SEX";
                strSQL += ", PATIENT.BIRTHDAY";
                // The left join keeps patients that have no images and still lets image criteria
                // such as keywords or taking dates filter patients. distinct collapses the
                // repeated patient rows that come from patients with several images.
                strSQL += " from PATIENT left join IMAGE on PATIENT.PTT_ID = IMAGE.PTT_ID ";
                strSQL += strWhere + strOrder;

                // The list is cleared before the query runs. If the query fails, the list may hold
                // no rows or only part of a page.
                lstGetData.Clear();

                using (OracleCommand cmd = new OracleCommand(strSQL, _cnn))
                using (OracleDataReader reader = cmd.ExecuteReader())
                {

                    // Paging happens on the client: the first nRecNo rows are read and dropped, so
                    // the server still sends them.
                    for (int i = 0; i < nRecNo; i++)
                    {
                        reader.Read();
                        nSearchResultCount++;
                    }

                    while (reader.Read())
                    {
                        TSearchResult searchResult = new TSearchResult();

                        searchResult.nPttId         = GetIntData(reader, 0);
                        searchResult.strDispPttId   = GetStringData(reader, 1);
                        searchResult.strName        = GetStringData(reader, 2);
                        searchResult.strNameK       = GetStringData(reader, 3);
                        searchResult.strSex         = GetStringData(reader, 4);
                        searchResult.dtBirthDay     = GetDateTimeData(reader, 5);

                        lstGetData.Add(searchResult);

                        // Stops once the page is full. The count is at least 1 after Add, so
                        // nCount of 0 or less never matches and all remaining rows are read. For
                        // example, nRecNo 20 and nCount 10 return rows 21 to 30.
                        if (lstGetData.Count == nCount)
                        {
                            break;
                        }
                    }
                }

                // Wraps the same query, ORDER BY included, in count(*). This gives the total
                // number of matching patients, regardless of paging.
                strSQL = "select count(*) from (" + strSQL + ")";

                // The stored count is reset only once the page read has succeeded. If an error
                // happens earlier, nSearchResultCount keeps its earlier value.
                nSearchResultCount = 0;

                using (OracleCommand cmd = new OracleCommand(strSQL, _cnn))
                using (OracleDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        nSearchResultCount = GetIntData(reader, 0);
                    }
                }
            }
            catch (OracleException oe)
            {
                // ProcOracleException maps both Oracle and other exceptions into the Result value
                // returned below. Nothing is rethrown.
                Result = ProcOracleException(oe);
            }
            catch (Exception e)
            {
                Result = ProcOracleException(e);
            }

            return Result;
        }
        /// <summary>
        /// Same search, sorted by display patient ID ascending.
        /// </summary>
        public static Result SelectPatientSearch(List<TSearchResult> lstGetData, int nRecNo, int nCount, TSearch tSearch)
        {
            return SelectPatientSearch(lstGetData, nRecNo, nCount, tSearch, PatientSort.DispPttIdAsc);
        }
        /// <summary>
        /// Returns one row per image with its patient data, keyword names and content file names.
        /// Unlike the patient search it has no distinct, so a patient appears once for each
        /// matching image. Paging and counting work the same way as in SelectPatientSearch.
        /// </summary>
        public static Result SelectImageSearch(List<TSearchResult> lstGetData, int nRecNo, int nCount, TSearch tSearch, PatientSort pttSort)
        {
            Result Result = Result.Success;

            string strSQL = "";
            string strWhere = "";
            string strOrder = "";

            try
            {
                strWhere = GetSearchResultWhere(tSearch, EnType.enImage);
                // Images are sorted with the same patient sort helper as the patient search.
                strOrder = GetPatientOrder(pttSort);

                strSQL += " select" ;
                strSQL += " PATIENT.PTT_ID" ;
                strSQL += ", PATIENT.DISP_PTT_ID" ;
                strSQL += ", PATIENT.NAME" ;
                strSQL += ", PATIENT.NAME_K" ;
                strSQL += ", PATIENT.SEX" ;
                strSQL += ", PATIENT.BIRTHDAY" ;
                strSQL += ", IMAGE.IMG_ID" ;
                strSQL += ", IMAGE.IMG_TYPE" ;
                strSQL += ", IMAGE.TAKING_DATE" ;
                strSQL += ", IMAGE.O_CONTENT_ID" ;
                strSQL += ", IMAGE.T_CONTENT_ID" ;
                strSQL += ", IMAGE.M_CONTENT_ID" ;

                // These three placeholder columns keep positions 12 to 14 taken, so the keyword
                // names stay at 15 to 17. The file names themselves are looked up for each row
                // further down.
                strSQL += ", '' as o_FILE_NAME";
                strSQL += ", '' as t_FILE_NAME";
                strSQL += ", '' as m_FILE_NAME";

                strSQL += ", K1.NAME as KEYWORD1_NAME" ;
                strSQL += ", K2.NAME as KEYWORD2_NAME" ;
                strSQL += ", K3.NAME as KEYWORD3_NAME" ;

                strSQL += ", IMAGE.DENTAL_POS" ;
                strSQL += ", IMAGE.IMG_SIZEY" ;
                strSQL += ", IMAGE.IMG_SIZEX" ;
                strSQL += ", IMAGE.INPUT_TYPE" ;
                strSQL += ", IMAGE.NOTE" ;
                strSQL += ", IMAGE.RESOLUTION" ;
                strSQL += ", IMAGE.P_MODE" ;
                strSQL += ", IMAGE.CT_P_MODE" ;
                strSQL += ", IMAGE.INS_DATE" ;
                strSQL += ", IMAGE.VOL_LABEL";
                
                strSQL += " from IMAGE ";
                
                strSQL += " left join PATIENT on PATIENT.PTT_ID = IMAGE.PTT_ID ";
                // Each keyword code is looked up among REF_LIST rows of type KEYWORD. Left joins
                // keep images whose code is empty or unknown; that name then comes back as null.
                strSQL += " left join (select LIST_ID, NAME from REF_LIST where LIST_TYPE = 'KEYWORD') K1 on IMAGE.KEYWORD1 = K1.LIST_ID ";
                strSQL += " left join (select LIST_ID, NAME from REF_LIST where LIST_TYPE = 'KEYWORD') K2 on IMAGE.KEYWORD2 = K2.LIST_ID ";
                strSQL += " left join (select LIST_ID, NAME from REF_LIST where LIST_TYPE = 'KEYWORD') K3 on IMAGE.KEYWORD3 = K3.LIST_ID ";

                // The DEL_FLG = '0' condition is always applied. It is ANDed onto an existing
                // WHERE, or it starts its own WHERE when the search set no criteria.
                if (strWhere != "")
                {
                    strSQL += strWhere + " AND DEL_FLG = '0' ";
                }
                else
                {
                    strSQL += " where DEL_FLG = '0' ";
                }

                strSQL += strOrder;

                lstGetData.Clear();

                using (OracleCommand cmd = new OracleCommand(strSQL, _cnn))
                using (OracleDataReader reader = cmd.ExecuteReader())
                {

                    // Skips the first nRecNo rows on the client, as in the patient search.
                    for (int i = 0; i < nRecNo; i++)
                    {
                        reader.Read();
                    }

                    while (reader.Read())
                    {
                        TSearchResult searchResult = new TSearchResult();

                        searchResult.nPttId = GetIntData(reader, 0);
                        searchResult.strDispPttId = GetStringData(reader, 1);
                        searchResult.strName = GetStringData(reader, 2);
                        searchResult.strNameK = GetStringData(reader, 3);
                        searchResult.strSex = GetStringData(reader, 4);
                        searchResult.dtBirthDay = GetDateTimeData(reader, 5);
                        searchResult.nImgId = GetIntData(reader, 6);
                        searchResult.nImgType = GetIntData(reader, 7);
                        searchResult.dtTakingDate = GetDateTimeData(reader, 8);
                        searchResult.strOContentId = GetStringData(reader, 9);
                        searchResult.strTContentId = GetStringData(reader, 10);
                        searchResult.strMContentId = GetStringData(reader, 11);

                        // Runs three extra queries per row on the same connection while this
                        // reader is still open. A page of 10 images therefore costs 30 lookups.
                        searchResult.strOContentFileName = getContentIdToFileName(searchResult.strOContentId);
                        searchResult.strTContentFileName = getContentIdToFileName(searchResult.strTContentId);
                        searchResult.strMContentFileName = getContentIdToFileName(searchResult.strMContentId);
                        
                        // Reading resumes at index 15, which skips the three placeholder columns
                        // at 12 to 14.
                        searchResult.strKeywordValue1 = GetStringData(reader, 15);
                        searchResult.strKeywordValue2 = GetStringData(reader, 16);
                        searchResult.strKeywordValue3 = GetStringData(reader, 17);

                        searchResult.nDentalPos = GetIntData(reader, 18);
                        searchResult.nImgSizey = GetIntData(reader, 19);
                        searchResult.nImgSizex = GetIntData(reader, 20);
                        searchResult.strInputType = GetStringData(reader, 21);
                        searchResult.strNote = GetStringData(reader, 22);
                        searchResult.nResolution = GetIntData(reader, 23);
                        searchResult.strPMode = GetStringData(reader, 24);
                        searchResult.strCTPMode = GetStringData(reader, 25);
                        searchResult.dtInsDate = GetDateTimeData(reader, 26);
                        searchResult.strVolLabel = GetStringData(reader, 27);

                        lstGetData.Add(searchResult);

                        if (lstGetData.Count == nCount)
                        {
                            break;
                        }
                    }
                }

                // Counts every row of the image query, including all matching non-deleted images,
                // regardless of paging.
                strSQL = "select count(*) from (" + strSQL + ")";

                nSearchResultCount = 0;

                using (OracleCommand cmd = new OracleCommand(strSQL, _cnn))
                using (OracleDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        nSearchResultCount = GetIntData(reader, 0);
                    }
                }
            }
            catch (OracleException oe)
            {
                Result = ProcOracleException(oe);
            }
            catch (Exception e)
            {
                Result = ProcOracleException(e);
            }

            return Result;
        }

        /// <summary>
        /// Returns FILE_NAME from CONTENT for the given content ID, or "" when no row matches. It
        /// uses a bound parameter, so the ID is never spliced into the SQL text.
        /// </summary>
        public static string getContentIdToFileName( string strContentId )
        {
            string strSql = "select FILE_NAME from CONTENT where CONTENT.CONTENT_ID = :CONTENT_ID";

            using (OracleCommand cmd = new OracleCommand(strSql, _cnn))
            {
                cmd.BindByName = true;
                // A null ID is sent as DBNull. In SQL, comparing with = NULL matches no row, so a
                // null ID returns "".
                cmd.Parameters.Add(":CONTENT_ID", (object)strContentId ?? DBNull.Value);

                using (OracleDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // Only the first matching row is used.
                        return AdrDb.GetStringData(reader, 0);
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Same image search, sorted by display patient ID ascending.
        /// </summary>
        public static Result SelectImageSearch( List<TSearchResult> lstGetData, int nRecNo, int nCount, TSearch tSearch)
        {
            return SelectImageSearch(lstGetData, nRecNo, nCount, tSearch, PatientSort.DispPttIdAsc);
        }

        /// <summary>
        /// Returns the total stored by the most recent count query from either Select method or
        /// GetSearchResult.
        /// </summary>
        public static int GetSearchResultCount()
        {
            return nSearchResultCount;
        }

        /// <summary>
        /// Counts the distinct patients matching tSearch without fetching them, and stores the
        /// total in nSearchResultCount as well as returning it. It uses no ORDER BY and no paging.
        /// It has no try/catch, so database errors reach the caller instead of becoming a Result.
        /// </summary>
        public static int GetSearchResult(TSearch tSearch)
        {

            string strSQL = "";
            string strWhere = "";

            // Passing enPatient here, as SelectPatientSearch does, keeps the register-today test
            // on ENTRY_DATE, so this count agrees with the patient search.
            strWhere = GetSearchResultWhere(tSearch, EnType.enPatient);

            strSQL = "select distinct ";
            strSQL += "  PATIENT.PTT_ID";
            strSQL += ", PATIENT.DISP_PTT_ID";
            strSQL += ", PATIENT.NAME";
            strSQL += ", PATIENT.NAME_K";
            strSQL += ", PATIENT.SEX";
            strSQL += ", PATIENT.BIRTHDAY";
            strSQL += " from PATIENT left join IMAGE on PATIENT.PTT_ID = IMAGE.PTT_ID ";
            strSQL += strWhere;

            strSQL = "select count(*) from (" + strSQL + ")";

            nSearchResultCount = 0;

            using (OracleCommand cmd = new OracleCommand(strSQL, _cnn))
            using (OracleDataReader reader = cmd.ExecuteReader())
            {
                if (reader.Read())
                {
                    nSearchResultCount = GetIntData(reader, 0);
                }
            }

            return nSearchResultCount;

        }

        /// <summary>
        /// Copies one reader row into the caller's TPLayoutDetail by column position. The reader's
        /// SELECT must list its 20 columns in exactly this order; reordering the query without
        /// changing these indexes misplaces fields.
        /// </summary>
        private static void SetPLayoutDetailData(ref TPLayoutDetail tPLayoutDetail, OracleDataReader reader)
        {
            tPLayoutDetail.nPLayoutId       = GetIntData(reader, 0);
            tPLayoutDetail.nPObjectId       = GetIntData(reader, 1);
            tPLayoutDetail.nObjectType      = GetIntData(reader, 2);
            tPLayoutDetail.strContentId     = GetStringData(reader, 3);
            tPLayoutDetail.nWindowTop       = GetIntData(reader, 4);
            tPLayoutDetail.nWindowLeft      = GetIntData(reader, 5);
            tPLayoutDetail.nWindowWidth     = GetIntData(reader, 6);
            tPLayoutDetail.nWindowHeight    = GetIntData(reader, 7);
            tPLayoutDetail.strFontName      = GetStringData(reader, 8);
            tPLayoutDetail.decFontSize      = GetDecimalData(reader, 9);
            tPLayoutDetail.strBold          = GetStringData(reader, 10);
            tPLayoutDetail.strItalc         = GetStringData(reader, 11);
            tPLayoutDetail.strUnderLine     = GetStringData(reader, 12);
            tPLayoutDetail.strCancelLine    = GetStringData(reader, 13);
            tPLayoutDetail.nTextColor       = GetIntData(reader, 14);
            tPLayoutDetail.nBgColor         = GetIntData(reader, 15);
            tPLayoutDetail.strTextData      = GetStringData(reader, 16);
            tPLayoutDetail.dtInsDate        = GetDateTimeData(reader, 17);
            tPLayoutDetail.dtUpdDate        = GetDateTimeData(reader, 18);
            // Column 19 must carry the content's file name, so the query behind the reader has to
            // supply a 20th column.
            tPLayoutDetail.strContentFileName = GetStringData(reader, 19);
        }
        
        /// <summary>
        /// Inserts every item in lstGetData into P_LAYOUT_DETAIL and returns the total rows
        /// inserted through nUpdateRows. An empty list gives Success with 0.
        /// </summary>
        public static Result InsertPLayoutDetail(List<TPLayoutDetail> lstGetData, out int nUpdateRows)
        {
            Result Result = Result.Success;
            string strSQL = "";

            nUpdateRows = 0;

            try
            {
                strSQL = "insert into P_LAYOUT_DETAIL(";
                strSQL += "  P_LAYOUT_ID" ;
                strSQL += ", P_OBJECT_ID" ;
                strSQL += ", OBJECT_TYPE" ;
                strSQL += ", CONTENT_ID" ;
                strSQL += ", WINDOW_TOP" ;
                strSQL += ", WINDOW_LEFT" ;
                strSQL += ", WINDOW_WIDTH" ;
                strSQL += ", WINDOW_HEIGHT" ;
                strSQL += ", FONT_NAME" ;
                strSQL += ", FONT_SIZE" ;
                strSQL += ", BOLD" ;
                strSQL += ", ITALIC" ;
                strSQL += ", UNDER_LINE" ;
                strSQL += ", CANCEL_LINE" ;
                strSQL += ", TEXT_COLOR" ;
                strSQL += ", BG_COLOR" ;
                strSQL += ", TEXT_DATA" ;
                strSQL += ", INS_DATE" ;
                strSQL += ", UPD_DATE" ;
                strSQL += ")values(" ; 
                strSQL += "  :P_LAYOUT_ID" ;
                strSQL += ", :P_OBJECT_ID" ;
                strSQL += ", :OBJECT_TYPE" ;
                strSQL += ", :CONTENT_ID" ;
                strSQL += ", :WINDOW_TOP" ;
                strSQL += ", :WINDOW_LEFT" ;
                strSQL += ", :WINDOW_WIDTH" ;
                strSQL += ", :WINDOW_HEIGHT" ;
                strSQL += ", :FONT_NAME" ;
                strSQL += ", :FONT_SIZE" ;
                strSQL += ", :BOLD" ;
                strSQL += ", :ITALIC" ;
                strSQL += ", :UNDER_LINE" ;
                strSQL += ", :CANCEL_LINE" ;
                strSQL += ", :TEXT_COLOR" ;
                strSQL += ", :BG_COLOR" ;
                strSQL += ", :TEXT_DATA" ;
                // INS_DATE and UPD_DATE both take the database server's SYSDATE. The item's own
                // dtInsDate and dtUpdDate are ignored here.
                strSQL += ", SYSDATE" ;
                strSQL += ", SYSDATE" ;
                strSQL += ")";

                using (OracleCommand cmd = new OracleCommand(strSQL, _cnn))
                {
                    foreach (TPLayoutDetail tPLayoutDetail in lstGetData)
                    {
                        // BindByName matches parameters by their names. By default, ODP.NET binds
                        // them by position.
                        cmd.BindByName = true;

                        // Parameters.Add appends to the list, so clearing it first stops each item
                        // from stacking a second set of same-named parameters.
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(":P_LAYOUT_ID"   , tPLayoutDetail.nPLayoutId);
                        cmd.Parameters.Add(":P_OBJECT_ID"   , tPLayoutDetail.nPObjectId);
                        cmd.Parameters.Add(":OBJECT_TYPE"   , tPLayoutDetail.nObjectType);
                        cmd.Parameters.Add(":CONTENT_ID"    , tPLayoutDetail.strContentId);
                        cmd.Parameters.Add(":WINDOW_TOP"    , tPLayoutDetail.nWindowTop);
                        cmd.Parameters.Add(":WINDOW_LEFT"   , tPLayoutDetail.nWindowLeft);
                        cmd.Parameters.Add(":WINDOW_WIDTH"  , tPLayoutDetail.nWindowWidth);
                        cmd.Parameters.Add(":WINDOW_HEIGHT" , tPLayoutDetail.nWindowHeight);
                        cmd.Parameters.Add(":FONT_NAME"     , tPLayoutDetail.strFontName);
                        cmd.Parameters.Add(":FONT_SIZE"     , tPLayoutDetail.decFontSize);
                        cmd.Parameters.Add(":BOLD"          , tPLayoutDetail.strBold);
                        cmd.Parameters.Add(":ITALIC"        , tPLayoutDetail.strItalc);
                        cmd.Parameters.Add(":UNDER_LINE"    , tPLayoutDetail.strUnderLine);
                        cmd.Parameters.Add(":CANCEL_LINE"   , tPLayoutDetail.strCancelLine);
                        cmd.Parameters.Add(":TEXT_COLOR"    , tPLayoutDetail.nTextColor);
                        cmd.Parameters.Add(":BG_COLOR"      , tPLayoutDetail.nBgColor);
                        cmd.Parameters.Add(":TEXT_DATA"     , tPLayoutDetail.strTextData);

                        // Rows are added one at a time. If one fails, the loop stops, earlier
                        // inserts have already run, and nUpdateRows holds their count.
                        nUpdateRows += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException oe)
            {
                Result = ProcOracleException(oe);
            }
            catch (Exception e)
            {
                Result = ProcOracleException(e);
            }

            return Result;
        }


        /// <summary>
        /// Same insert as InsertPLayoutDetail, except INS_DATE and UPD_DATE come from each item
        /// rather than from SYSDATE. Existing timestamps are therefore kept as given.
        /// </summary>
        public static Result InsertPLayoutDetailNoAdjust(List<TPLayoutDetail> lstGetData, out int nUpdateRows)
        {
            Result Result = Result.Success;
            string strSQL = "";

            nUpdateRows = 0;

            try
            {
                strSQL = "insert into P_LAYOUT_DETAIL(";
                strSQL += "  P_LAYOUT_ID";
                strSQL += ", P_OBJECT_ID";
                strSQL += ", OBJECT_TYPE";
                strSQL += ", CONTENT_ID";
                strSQL += ", WINDOW_TOP";
                strSQL += ", WINDOW_LEFT";
                strSQL += ", WINDOW_WIDTH";
                strSQL += ", WINDOW_HEIGHT";
                strSQL += ", FONT_NAME";
                strSQL += ", FONT_SIZE";
                strSQL += ", BOLD";
                strSQL += ", ITALIC";
                strSQL += ", UNDER_LINE";
                strSQL += ", CANCEL_LINE";
                strSQL += ", TEXT_COLOR";
                strSQL += ", BG_COLOR";
                strSQL += ", TEXT_DATA";
                strSQL += ", INS_DATE";
                strSQL += ", UPD_DATE";
                strSQL += ")values(";
                strSQL += "  :P_LAYOUT_ID";
                strSQL += ", :P_OBJECT_ID";
                strSQL += ", :OBJECT_TYPE";
                strSQL += ", :CONTENT_ID";
                strSQL += ", :WINDOW_TOP";
                strSQL += ", :WINDOW_LEFT";
                strSQL += ", :WINDOW_WIDTH";
                strSQL += ", :WINDOW_HEIGHT";
                strSQL += ", :FONT_NAME";
                strSQL += ", :FONT_SIZE";
                strSQL += ", :BOLD";
                strSQL += ", :ITALIC";
                strSQL += ", :UNDER_LINE";
                strSQL += ", :CANCEL_LINE";
                strSQL += ", :TEXT_COLOR";
                strSQL += ", :BG_COLOR";
                strSQL += ", :TEXT_DATA";
                strSQL += ", :INS_DATE";
                strSQL += ", :UPD_DATE";
                strSQL += ")";

                using (OracleCommand cmd = new OracleCommand(strSQL, _cnn))
                {
                    foreach (TPLayoutDetail tPLayoutDetail in lstGetData)
                    {
                        cmd.BindByName = true;

                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(":P_LAYOUT_ID", tPLayoutDetail.nPLayoutId);
                        cmd.Parameters.Add(":P_OBJECT_ID", tPLayoutDetail.nPObjectId);
                        cmd.Parameters.Add(":OBJECT_TYPE", tPLayoutDetail.nObjectType);
                        cmd.Parameters.Add(":CONTENT_ID", tPLayoutDetail.strContentId);
                        cmd.Parameters.Add(":WINDOW_TOP", tPLayoutDetail.nWindowTop);
                        cmd.Parameters.Add(":WINDOW_LEFT", tPLayoutDetail.nWindowLeft);
                        cmd.Parameters.Add(":WINDOW_WIDTH", tPLayoutDetail.nWindowWidth);
                        cmd.Parameters.Add(":WINDOW_HEIGHT", tPLayoutDetail.nWindowHeight);
                        cmd.Parameters.Add(":FONT_NAME", tPLayoutDetail.strFontName);
                        cmd.Parameters.Add(":FONT_SIZE", tPLayoutDetail.decFontSize);
                        cmd.Parameters.Add(":BOLD", tPLayoutDetail.strBold);
                        cmd.Parameters.Add(":ITALIC", tPLayoutDetail.strItalc);
                        cmd.Parameters.Add(":UNDER_LINE", tPLayoutDetail.strUnderLine);
                        cmd.Parameters.Add(":CANCEL_LINE", tPLayoutDetail.strCancelLine);
                        cmd.Parameters.Add(":TEXT_COLOR", tPLayoutDetail.nTextColor);
                        cmd.Parameters.Add(":BG_COLOR", tPLayoutDetail.nBgColor);
                        cmd.Parameters.Add(":TEXT_DATA", tPLayoutDetail.strTextData);
                        // Binds the item's own dates, so a default DateTime in the item is written
                        // as it is.
                        cmd.Parameters.Add(":INS_DATE", tPLayoutDetail.dtInsDate);
                        cmd.Parameters.Add(":UPD_DATE", tPLayoutDetail.dtUpdDate);

                        nUpdateRows += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException oe)
            {
                Result = ProcOracleException(oe);
            }
            catch (Exception e)
            {
                Result = ProcOracleException(e);
            }

            return Result;
        }

        /// <summary>
        /// Updates existing P_LAYOUT_DETAIL rows, matched by layout ID plus object ID, and returns
        /// the total rows changed through nUpdateRows.
        /// </summary>
        public static Result UpdatePLayoutDetail(List<TPLayoutDetail> lstGetData, out int nUpdateRows)
        {
            Result Result = Result.Success;
            string strSQL = "";

            nUpdateRows = 0;

            try
            {
                strSQL = "update P_LAYOUT_DETAIL";
                strSQL += " set" ;
                strSQL += "  OBJECT_TYPE    = :OBJECT_TYPE";
                strSQL += ", CONTENT_ID     = :CONTENT_ID";
                strSQL += ", WINDOW_TOP     = :WINDOW_TOP";
                strSQL += ", WINDOW_LEFT    = :WINDOW_LEFT";
                strSQL += ", WINDOW_WIDTH   = :WINDOW_WIDTH";
                strSQL += ", WINDOW_HEIGHT  = :WINDOW_HEIGHT";
                strSQL += ", FONT_NAME      = :FONT_NAME";
                strSQL += ", FONT_SIZE      = :FONT_SIZE";
                strSQL += ", BOLD           = :BOLD";
                strSQL += ", ITALIC         = :ITALIC";
                strSQL += ", UNDER_LINE     = :UNDER_LINE";
                strSQL += ", CANCEL_LINE    = :CANCEL_LINE";
                strSQL += ", TEXT_COLOR     = :TEXT_COLOR";
                strSQL += ", BG_COLOR       = :BG_COLOR";
                strSQL += ", TEXT_DATA      = :TEXT_DATA";
                // Refreshes UPD_DATE with the server time. INS_DATE is left untouched.
                strSQL += ", UPD_DATE       = SYSDATE";
                // An item with no matching row adds 0 to nUpdateRows and raises no error, so
                // callers can compare the total against lstGetData.Count.
                strSQL += " where P_LAYOUT_ID = :P_LAYOUT_ID";
                strSQL += " AND P_OBJECT_ID = :P_OBJECT_ID";

                using (OracleCommand cmd = new OracleCommand(strSQL, _cnn))
                {
                    foreach (TPLayoutDetail tPLayoutDetail in lstGetData)
                    {
                        // Name binding is required here because parameters are added key-first,
                        // while the key placeholders come last in the SQL text.
                        cmd.BindByName = true;

                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(":P_LAYOUT_ID"   , tPLayoutDetail.nPLayoutId);
                        cmd.Parameters.Add(":P_OBJECT_ID"   , tPLayoutDetail.nPObjectId);
                        cmd.Parameters.Add(":OBJECT_TYPE"   , tPLayoutDetail.nObjectType);
                        cmd.Parameters.Add(":CONTENT_ID"    , tPLayoutDetail.strContentId);
                        cmd.Parameters.Add(":WINDOW_TOP"    , tPLayoutDetail.nWindowTop);
                        cmd.Parameters.Add(":WINDOW_LEFT"   , tPLayoutDetail.nWindowLeft);
                        cmd.Parameters.Add(":WINDOW_WIDTH"  , tPLayoutDetail.nWindowWidth);
                        cmd.Parameters.Add(":WINDOW_HEIGHT" , tPLayoutDetail.nWindowHeight);
                        cmd.Parameters.Add(":FONT_NAME"     , tPLayoutDetail.strFontName);
                        cmd.Parameters.Add(":FONT_SIZE"     , tPLayoutDetail.decFontSize);
                        cmd.Parameters.Add(":BOLD"          , tPLayoutDetail.strBold);
                        cmd.Parameters.Add(":ITALIC"        , tPLayoutDetail.strItalc);
                        cmd.Parameters.Add(":UNDER_LINE"    , tPLayoutDetail.strUnderLine);
                        cmd.Parameters.Add(":CANCEL_LINE"   , tPLayoutDetail.strCancelLine);
                        cmd.Parameters.Add(":TEXT_COLOR"    , tPLayoutDetail.nTextColor);
                        cmd.Parameters.Add(":BG_COLOR"      , tPLayoutDetail.nBgColor);
                        cmd.Parameters.Add(":TEXT_DATA"     , tPLayoutDetail.strTextData);

                        nUpdateRows += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException oe)
            {
                Result = ProcOracleException(oe);
            }
            catch (Exception e)
            {
                Result = ProcOracleException(e);
            }

            return Result;
        }
    }
}
