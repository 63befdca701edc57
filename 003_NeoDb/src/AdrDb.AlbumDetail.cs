/*
 * Oracle data access for the shared AdrDb helper: reference-list wrappers, ALBUM_DETAIL insert,
 * update, delete and select, YUBIN postal-code queries and reload from YUBIN_WORK, sequence
 * numbering and reset, and LOGIN_USER insert and delete. Every statement runs on the shared
 * connection AdrDb._cnn, and success or failure comes back as an AdrDb.Result, with data returned
 * through out or list parameters. The try/catch methods turn exceptions into a Result, in most of
 * them through ProcOracleException. The select methods use their list argument twice: its entries
 * are first read as filters and turned into OR-joined WHERE groups, then the list is cleared and
 * refilled with result rows, after skipping nRecNo rows and stopping at nCount.
 */
using System;
using System.Collections.Generic;

// inport Oracle
using Oracle.DataAccess.Client;

namespace LanvoTor
{
	/// <summary>
	/// adrDb クラス
	/// </summary>
	public static partial class AdrDb
	{
        #region 参照リスト

        /// <summary>
        /// Loads every entry of the PMode reference list into a dictionary keyed by list id and
        /// sorted by that key. The dictionary is created before the query, so callers get an empty
        /// one, not null, when the select fails.
        /// </summary>
        public static AdrDb.Result GetRefListPModeAll(out SortedDictionary<string, string> srdRefList)
        {
            srdRefList = new SortedDictionary<string, string>();

            System.Collections.Generic.List<TRefList> listRefList = new System.Collections.Generic.List<TRefList>();
            // The single filter entry sets only strListType, which asks SelectRefList for the
            // PMode list type alone. After the call, listRefList is read back as the result set.
            listRefList.Add(new TRefList() { strListType = _strListTypePMode });
            Result enResult = SelectRefList(
                listRefList, 0, 0, SelectOption.None);

            if (enResult == Result.Success)
            {
                for (int i = 0; i < listRefList.Count; i++)
                {
                    // SortedDictionary.Add throws on a repeated key, and this method has no try
                    // block, so two rows with the same strListId would raise an exception to the
                    // caller instead of returning a Result.
                    srdRefList.Add(listRefList[i].strListId, listRefList[i].strName);
                }
            }

            return enResult;
        }

        public static Result SetRefListPMode(EnListIdPMode enListIdPMode, string strSetStr)
        {
            // The D2 format zero-pads the enum value to two digits, so an enum value of 3 is
            // stored under list id "03". This differs from the DentPc wrappers, which use no
            // padding.
            return SetRefList(_strListTypePMode, string.Format("{0,0:D2}",(int)enListIdPMode), strSetStr);
        }

        public static Result GetRefListVisualix(string strListId, out string strGetStr)
        {
            return GetRefList(_strListTypeVisualix, strListId, out strGetStr);
        }

        public static Result SetRefListVisualix(string strListId, string strSetStr)
        {
            return SetRefList(_strListTypeVisualix, strListId, strSetStr);
        }

		public static Result GetRefListDentPc(
			EnListIdDentPc enListIdDentPc, out string strGetStr)
		{
			// Format "D" writes the enum value with no padding, so value 3 becomes list id "3".
			// Reads and writes must use the same format or they address different rows.
			return GetRefList(
				_strListTypeDentPc, ((int)enListIdDentPc).ToString("D"), out strGetStr);
		}

		public static Result SetRefListDentPc(
			EnListIdDentPc enListIdDentPc, string strSetStr)
		{
			// Uses the same id formatting as GetRefListDentPc, so a value written here is read
			// back under the same key.
			return SetRefList(
				_strListTypeDentPc, ((int)enListIdDentPc).ToString("D"), strSetStr);
		}

        #endregion

        #region アルバム詳細 

        /// <summary>
        /// アルバム(アルバム詳細)データの取得
        /// </summary>
        private static void SetAlbumDetailData(
			ref TAlbumDetail tAlbumDetail, OracleDataReader reader)
        {
			// Columns are read by ordinal. The SELECT list in SelectAlbumDetail must keep this
			// order: PTT_ID, ALBUM_ID, OBJECT_ID, WINDOW_TOP, WINDOW_LEFT, WINDOW_WIDTH,
			// WINDOW_HEIGHT, IMG_ID. OBJECT_ID lands in nObject.
			tAlbumDetail.nPttId			= GetIntData(reader, 0);
			tAlbumDetail.nAlbumId		= GetIntData(reader, 1);
			tAlbumDetail.nObject		= GetIntData(reader, 2);
			tAlbumDetail.nWindowTop		= GetIntData(reader, 3);
			tAlbumDetail.nWindowLeft	= GetIntData(reader, 4);
			tAlbumDetail.nWindowWidth	= GetIntData(reader, 5);
			tAlbumDetail.nWindowHeight	= GetIntData(reader, 6);
			tAlbumDetail.nImgId			= GetIntData(reader, 7);
        }

        /// <summary>
        /// アルバム(アルバム詳細)の登録
        /// </summary>
        public static AdrDb.Result InsertAlbumDetail(
			List<TAlbumDetail> lstGetData, out int nUpdateRows)
        {
            AdrDb.Result enResult = AdrDb.Result.Success;
            nUpdateRows = 0;

            try
            {

				// The SQL text is built once, and a single command runs it once for each list item
				// with fresh bound values.
				string strExecuteSql = "insert into ALBUM_DETAIL(";
					   strExecuteSql += "  PTT_ID";
					   strExecuteSql += ", ALBUM_ID";
					   strExecuteSql += ", OBJECT_ID";
					   strExecuteSql += ", WINDOW_TOP";
					   strExecuteSql += ", WINDOW_LEFT";
					   strExecuteSql += ", WINDOW_WIDTH";
					   strExecuteSql += ", WINDOW_HEIGHT";
					   strExecuteSql += ", IMG_ID";
					   strExecuteSql += ")values(";
					   strExecuteSql += "  :PTT_ID";
					   strExecuteSql += ", :ALBUM_ID";
					   strExecuteSql += ", :OBJECT_ID";
					   strExecuteSql += ", :WINDOW_TOP";
					   strExecuteSql += ", :WINDOW_LEFT";
					   strExecuteSql += ", :WINDOW_WIDTH";
					   strExecuteSql += ", :WINDOW_HEIGHT";
					   strExecuteSql += ", :IMG_ID";
					   strExecuteSql += ")";

				// One OracleCommand is reused for the whole list. An empty list runs no statement,
				// returns Success and leaves nUpdateRows at 0.
				using(OracleCommand command = new OracleCommand(strExecuteSql, AdrDb._cnn))
				{
					foreach(TAlbumDetail tAlbumDetail in lstGetData)
					{
						// Parameters are cleared on every pass. Without the Clear, the second item
						// would add a second set of same-named parameters to the command.
						command.BindByName = true;
						command.Parameters.Clear();
						command.Parameters.Add(":PTT_ID"       , tAlbumDetail.nPttId);
						command.Parameters.Add(":ALBUM_ID"     , tAlbumDetail.nAlbumId);
						command.Parameters.Add(":OBJECT_ID"    , tAlbumDetail.nObject);
						command.Parameters.Add(":WINDOW_TOP"   , tAlbumDetail.nWindowTop);
						command.Parameters.Add(":WINDOW_LEFT"  , tAlbumDetail.nWindowLeft);
						command.Parameters.Add(":WINDOW_WIDTH" , tAlbumDetail.nWindowWidth);
						command.Parameters.Add(":WINDOW_HEIGHT", tAlbumDetail.nWindowHeight);
						command.Parameters.Add(":IMG_ID"       , tAlbumDetail.nImgId);

						// Affected-row counts add up across items. If item three of five throws,
						// the loop stops, the first two inserts are not undone here, and
						// nUpdateRows still reports 2 alongside the error Result.
						nUpdateRows += command.ExecuteNonQuery();
					}
				}

			}
			catch (OracleException e)
			{
				// OracleException and any other exception both go to ProcOracleException, so the
				// caller sees a Result and never an exception from the insert loop.
				enResult = ProcOracleException(e);
			}
			catch (Exception ex)
			{
				enResult = ProcOracleException(ex);
			}

			return enResult;
        }

        /// <summary>
        /// アルバム(アルバム詳細)の登録
        /// </summary>
        public static AdrDb.Result InsertAlbumDetailNoAdjust(
			List<TAlbumDetail> lstGetData, out int nUpdateRows)
        {
            AdrDb.Result enResult = AdrDb.Result.Success;
            nUpdateRows = 0;

            try
            {

				// Builds the same statement and binds the same values as InsertAlbumDetail, so the
				// rows written and the counts returned are the same.
				string strExecuteSql = "insert into ALBUM_DETAIL(";
					   strExecuteSql += "  PTT_ID";
					   strExecuteSql += ", ALBUM_ID";
					   strExecuteSql += ", OBJECT_ID";
					   strExecuteSql += ", WINDOW_TOP";
					   strExecuteSql += ", WINDOW_LEFT";
					   strExecuteSql += ", WINDOW_WIDTH";
					   strExecuteSql += ", WINDOW_HEIGHT";
					   strExecuteSql += ", IMG_ID";
					   strExecuteSql += ")values(";
					   strExecuteSql += "  :PTT_ID";
					   strExecuteSql += ", :ALBUM_ID";
					   strExecuteSql += ", :OBJECT_ID";
					   strExecuteSql += ", :WINDOW_TOP";
					   strExecuteSql += ", :WINDOW_LEFT";
					   strExecuteSql += ", :WINDOW_WIDTH";
					   strExecuteSql += ", :WINDOW_HEIGHT";
					   strExecuteSql += ", :IMG_ID";
					   strExecuteSql += ")";

				using(OracleCommand command = new OracleCommand(strExecuteSql, AdrDb._cnn))
				{
					foreach(TAlbumDetail tAlbumDetail in lstGetData)
					{
						command.BindByName = true;
						command.Parameters.Clear();
						command.Parameters.Add(":PTT_ID"       , tAlbumDetail.nPttId);
						command.Parameters.Add(":ALBUM_ID"     , tAlbumDetail.nAlbumId);
						command.Parameters.Add(":OBJECT_ID"    , tAlbumDetail.nObject);
						command.Parameters.Add(":WINDOW_TOP"   , tAlbumDetail.nWindowTop);
						command.Parameters.Add(":WINDOW_LEFT"  , tAlbumDetail.nWindowLeft);
						command.Parameters.Add(":WINDOW_WIDTH" , tAlbumDetail.nWindowWidth);
						command.Parameters.Add(":WINDOW_HEIGHT", tAlbumDetail.nWindowHeight);
						command.Parameters.Add(":IMG_ID"       , tAlbumDetail.nImgId);

						nUpdateRows += command.ExecuteNonQuery();
					}
				}

			}
			catch (OracleException e)
			{
				enResult = ProcOracleException(e);
			}
			catch (Exception ex)
			{
				enResult = ProcOracleException(ex);
			}

			return enResult;
        }

        /// <summary>
        /// アルバム(アルバム詳細)の更新
        /// </summary>
        public static AdrDb.Result UpdateAlbumDetail(List<TAlbumDetail> lstGetData, out int nUpdateRows)
        {
            AdrDb.Result enResult = AdrDb.Result.Success;
            nUpdateRows = 0;

            try
            {

				// PTT_ID, ALBUM_ID and OBJECT_ID together pick the row. Only the window geometry
				// and IMG_ID change, so the key fields of each item must already match a stored
				// row.
				string strExecuteSql = "update ALBUM_DETAIL";
					   strExecuteSql += " set";
					   strExecuteSql += "  WINDOW_TOP     = :WINDOW_TOP";
					   strExecuteSql += ", WINDOW_LEFT    = :WINDOW_LEFT";
					   strExecuteSql += ", WINDOW_WIDTH   = :WINDOW_WIDTH";
					   strExecuteSql += ", WINDOW_HEIGHT  = :WINDOW_HEIGHT";
					   strExecuteSql += ", IMG_ID         = :IMG_ID";
					   strExecuteSql += " where PTT_ID  = :PTT_ID";
					   strExecuteSql += " AND ALBUM_ID  = :ALBUM_ID";
					   strExecuteSql += " AND OBJECT_ID = :OBJECT_ID";

				using(OracleCommand command = new OracleCommand(strExecuteSql, AdrDb._cnn))
				{
					foreach(TAlbumDetail tAlbumDetail in lstGetData)
					{
						command.BindByName = true;
						command.Parameters.Clear();
						command.Parameters.Add(":PTT_ID"       , tAlbumDetail.nPttId);
						command.Parameters.Add(":ALBUM_ID"     , tAlbumDetail.nAlbumId);
						command.Parameters.Add(":OBJECT_ID"    , tAlbumDetail.nObject);
						command.Parameters.Add(":WINDOW_TOP"   , tAlbumDetail.nWindowTop);
						command.Parameters.Add(":WINDOW_LEFT"  , tAlbumDetail.nWindowLeft);
						command.Parameters.Add(":WINDOW_WIDTH" , tAlbumDetail.nWindowWidth);
						command.Parameters.Add(":WINDOW_HEIGHT", tAlbumDetail.nWindowHeight);
						command.Parameters.Add(":IMG_ID"       , tAlbumDetail.nImgId);

						// An item whose key matches no row adds 0 without error, so callers can
						// compare nUpdateRows with lstGetData.Count to see how many items took
						// effect.
						nUpdateRows += command.ExecuteNonQuery();
					}
				}

			}
			catch (OracleException e)
			{
				enResult = ProcOracleException(e);
			}
			catch (Exception ex)
			{
				enResult = ProcOracleException(ex);
			}

			return enResult;
        }

        /// <summary>
        /// アルバム(アルバム詳細)の削除
        /// </summary>
        public static AdrDb.Result DeleteAlbumDetail(List<TAlbumDetail> lstGetData, out int nDeleteRows)
        {
            AdrDb.Result enResult = AdrDb.Result.Success;
            nDeleteRows = 0;

            try
            {

				// Deletes by the same three-part key as UpdateAlbumDetail. Only the key fields of
				// each item are bound, and the window and IMG_ID values are ignored.
				string strExecuteSql = "delete from ALBUM_DETAIL";
					   strExecuteSql += " where PTT_ID  = :PTT_ID";
					   strExecuteSql += " AND ALBUM_ID  = :ALBUM_ID";
					   strExecuteSql += " AND OBJECT_ID = :OBJECT_ID";

				using(OracleCommand command = new OracleCommand(strExecuteSql, AdrDb._cnn))
				{
					foreach(TAlbumDetail tAlbumDetail in lstGetData)
					{
						command.BindByName = true;
						command.Parameters.Clear();
						command.Parameters.Add(":PTT_ID"       , tAlbumDetail.nPttId);
						command.Parameters.Add(":ALBUM_ID"     , tAlbumDetail.nAlbumId);
						command.Parameters.Add(":OBJECT_ID"    , tAlbumDetail.nObject);

						// Items with no matching row add 0 to nDeleteRows, and a failure mid-list
						// keeps the deletes already done along with the partial count.
						nDeleteRows += command.ExecuteNonQuery();
					}
				}

			}
			catch (OracleException e)
			{
				enResult = ProcOracleException(e);
			}
			catch (Exception ex)
			{
				enResult = ProcOracleException(ex);
			}

			return enResult;
        }

        /// <summary>
        /// アルバム(アルバム詳細)の削除
        /// </summary>
        public static AdrDb.Result DeleteAlbumDetail(int nAlbumId, out int nDeletedRows)
        {
            AdrDb.Result enResult = AdrDb.Result.Success;
            nDeletedRows = 0;

            try
            {
				// This overload removes every detail row of one album in a single statement,
				// whatever the patient or object.
				string strExecuteSql = "delete from ALBUM_DETAIL";
					   strExecuteSql += " where ALBUM_ID  = :ALBUM_ID";

				using(OracleCommand cmd = new OracleCommand(strExecuteSql, AdrDb._cnn))
				{
					cmd.BindByName = true;
					cmd.Parameters.Clear();
					cmd.Parameters.Add(":ALBUM_ID", nAlbumId);

					// Yields 0 when the album has no detail rows, which still counts as Success.
					nDeletedRows += cmd.ExecuteNonQuery();
				}

			}
			catch (OracleException e)
			{
				enResult = ProcOracleException(e);
			}
			catch (Exception ex)
			{
				// Non-Oracle exceptions here skip ProcOracleException: the message goes straight
				// into _strLastErrMessage and the result is set to Error.
				_strLastErrMessage = ex.Message;
				enResult           = AdrDb.Result.Error;
			}

			return enResult;
        }


        /// <summary>
        /// アルバム(アルバム詳細)の取得
        /// </summary>
        public static AdrDb.Result SelectAlbumDetail(
			List<TAlbumDetail> lstGetData, int nRecNo, int nCount,
			AdrDb.SelectOption option)
        {
			// Builds a filtered SELECT from the entries of lstGetData, then replaces the list
			// contents with the matching rows, ordered by OBJECT_ID and paged by nRecNo and
			// nCount.
			AdrDb.Result enResult = AdrDb.Result.Success;

			try
			{

				// str条件
				string strWhere = "";
				// Tracks whether WHERE has been emitted yet, so the first non-empty filter group
				// opens with "where" and later groups join with "or".
				bool bIsWhereSet = false;

				// SQL文
				string strExecuteSql = "select";
					   strExecuteSql += "  PTT_ID";
					   strExecuteSql += ", ALBUM_ID";
					   strExecuteSql += ", OBJECT_ID";
					   strExecuteSql += ", WINDOW_TOP";
					   strExecuteSql += ", WINDOW_LEFT";
					   strExecuteSql += ", WINDOW_WIDTH";
					   strExecuteSql += ", WINDOW_HEIGHT";
					   strExecuteSql += ", IMG_ID";
					   strExecuteSql += " from ALBUM_DETAIL";

				// Each entry becomes one parenthesized group whose fields are joined with AND. For
				// entries {PTT 5, album -1} and {PTT -1, album 7}, the SQL gets "where ( PTT_ID =
				// 5 ) or ( ALBUM_ID = 7 )".
				for (int nLst = 0; nLst < lstGetData.Count; ++nLst)
				{
					// 条件の作成
					strWhere = "";
					// A value of -1 means the field is left out of the filter. Any other value, 0
					// included, becomes an equality test.
					if (lstGetData[nLst].nPttId != -1)
					{
						// The integer ids are written into the SQL text as literals rather than
						// bound as parameters. Only the two id fields take part in filtering.
						strWhere = " PTT_ID = "       + lstGetData[nLst].nPttId.ToString();
					}
					if (lstGetData[nLst].nAlbumId != -1)
					{
						if (strWhere != "")
						{
							strWhere += " AND ";
						}
						strWhere += " ALBUM_ID = "      + lstGetData[nLst].nAlbumId.ToString();
					}
					
					// An entry with both ids at -1 adds no group. If every entry is like that, or
					// the list is empty, no WHERE is emitted and the whole table is returned.
					if (strWhere != "")
					{
						if (!bIsWhereSet)
						{
							strExecuteSql += " where ( " + strWhere + " ) ";
							bIsWhereSet = true;
						}
						else
						{
							strExecuteSql += " or ( " + strWhere + " ) ";
						}
					}
				}
				// The fixed order by OBJECT_ID is what makes nRecNo paging repeatable. Without it,
				// skipped rows could differ between calls.
				strExecuteSql += " order by OBJECT_ID";
				if (option == AdrDb.SelectOption.WriteLock) 
				{
					// With WriteLock the selected rows are locked for update. NOWAIT makes Oracle
					// raise an error at once if another session holds a lock, and that error comes
					// back as a Result.
					strExecuteSql += " for update nowait";
				}

				// The list is cleared only after the WHERE clause has been built, because until
				// then its entries are the filter input.
				lstGetData.Clear();

				using(OracleCommand cmd = new OracleCommand(strExecuteSql, AdrDb._cnn))
				{
					using(OracleDataReader reader = cmd.ExecuteReader())
					{
						// 指定した件数を読み飛ばす（0件目から取得する場合は本処理は通らない）
						for (int nSkip = 0; nSkip < nRecNo; nSkip++)
						{
							// Paging is done on the client: the first nRecNo rows are fetched and
							// thrown away. If fewer rows exist, Read just returns false and the
							// loop below adds nothing.
							reader.Read();
						}

						// With nRecNo 10 and nCount 5, rows 11 to 15 in OBJECT_ID order are
						// returned. With nCount 0, every row from row 11 on is returned.
						while(reader.Read())
						{
							TAlbumDetail tData = new TAlbumDetail();
							SetAlbumDetailData(ref tData, reader);
							lstGetData.Add(tData);

							// nCountが0(指定なし)のときは初期化時に（0より小さい値になるため）処理は通らない
							if (lstGetData.Count == nCount)
							{
								break;
							}
						}
					}
				}

			}
			catch (OracleException e)
			{
				enResult = ProcOracleException(e);
			}
			catch (Exception ex)
			{
				enResult = ProcOracleException(ex);
			}

			return enResult;
		}
		
		
		/// <summary>
		/// 患者IDによるアルバム(アルバム詳細)の取得
		/// </summary>
		public static AdrDb.Result SelectAlbumDetailByPatientId(
			int nPatientId, List<TAlbumDetail> lstGetData, 
			int nRecNo, int nCount, AdrDb.SelectOption option)
		{
			// tAlbumDetail
			TAlbumDetail tAlbumDetail = new TAlbumDetail();
			// Builds a one-entry filter list whose album id is -1, so only PTT_ID constrains the
			// select. Any entries the caller left in lstGetData are discarded first.
			tAlbumDetail.nPttId = nPatientId;
			tAlbumDetail.nAlbumId = -1;

			lstGetData.Clear();
			lstGetData.Add(tAlbumDetail);

			return SelectAlbumDetail(lstGetData, nRecNo, nCount, option);
		}

		/// <summary>
		/// アルバムIDによるアルバム(アルバム詳細)の取得
		/// </summary>
		public static AdrDb.Result SelectAlbumDetailByAlbumId(
			int nAlbumId, List<TAlbumDetail> lstGetData, 
			int nRecNo, int nCount, AdrDb.SelectOption option)
		{
			// tAlbumDetail
			TAlbumDetail tAlbumDetail = new TAlbumDetail();
			// Mirror of the patient case: the patient id is -1, so the filter is ALBUM_ID alone.
			tAlbumDetail.nPttId = -1;
			tAlbumDetail.nAlbumId = nAlbumId;

			lstGetData.Clear();
			lstGetData.Add(tAlbumDetail);

			return SelectAlbumDetail(lstGetData, nRecNo, nCount, option);
		}


		#endregion

		#region 郵便番号マスタ

		/// <summary>
		///  郵便番号マスタデータの取得
		/// </summary>
		private static void SetYubinData(
			ref TYubin tYubinData, OracleDataReader reader)
		{
			// Ordinal reads match the SELECT order in SelectYubin: YUBIN_ID, ZIP_CODE1, ZIP_CODE2,
			// ADDRESS.
			tYubinData.nYubinId		= GetIntData   (reader, 0);
			tYubinData.strZipCode1	= GetStringData(reader, 1);
			tYubinData.strZipCode2	= GetStringData(reader, 2);
			tYubinData.strAddress	= GetStringData(reader, 3);
		}

		/// <summary>
		/// Same filter-then-refill pattern as SelectAlbumDetail, but the zip values are bound
		/// parameters. A null zip field means the field is not filtered.
		/// </summary>
		public static AdrDb.Result SelectYubin(List<TYubin> lstGetData, int nRecNo, int nCount,
			AdrDb.SelectOption option)
		{
			AdrDb.Result enResult = AdrDb.Result.Success;

			try
			{
				// str条件
				string strWhere = "";
				bool bIsWhereSet = false;
				// Parameters are collected while the SQL is built and attached to the command only
				// when it is created.
				List<OracleParameter> lstParam = new List<OracleParameter>();

				// SQL文
				string strExecuteSql = "select";
					   strExecuteSql += "  YUBIN_ID";
					   strExecuteSql += ", ZIP_CODE1";
					   strExecuteSql += ", ZIP_CODE2";
					   strExecuteSql += ", ADDRESS";
					   strExecuteSql += " from YUBIN";

				for (int nLst = 0; nLst < lstGetData.Count; ++nLst)
				{
					// 条件の作成
					strWhere = "";
					if (lstGetData[nLst].strZipCode1 != null)
					{
						if (strWhere != "")
						{
							strWhere += " AND ";
						}
						// Each placeholder gets the entry index as a suffix, so entries 0 and 1
						// bind ZIP_CODE1_0 and ZIP_CODE1_1 separately. With BindByName set,
						// repeated names would clash.
						strWhere = strWhere + " ZIP_CODE1 = :ZIP_CODE1_" + nLst.ToString();
						lstParam.Add(new OracleParameter(":ZIP_CODE1_" + nLst.ToString(), lstGetData[nLst].strZipCode1));
					}
					if (lstGetData[nLst].strZipCode2 != null)
					{
						if (strWhere != "")
						{
							strWhere += " AND ";
						}
						strWhere = strWhere + " ZIP_CODE2 = :ZIP_CODE2_" + nLst.ToString();
						lstParam.Add(new OracleParameter(":ZIP_CODE2_" + nLst.ToString(), lstGetData[nLst].strZipCode2));
					}
					if (strWhere != "")
					{
						if (!bIsWhereSet)
						{
							strExecuteSql += " where ( " + strWhere + " ) ";
							bIsWhereSet = true;
						}
						else
						{
							strExecuteSql += " or ( " + strWhere + " ) ";
						}
					}
				}
				strExecuteSql += " order by YUBIN_ID";
				if (option == AdrDb.SelectOption.WriteLock) 
				{
					strExecuteSql += " for update nowait";
				}

				lstGetData.Clear();

				using(OracleCommand command = new OracleCommand(strExecuteSql, AdrDb._cnn))
				{
					command.BindByName = true;
					foreach (OracleParameter param in lstParam)
					{
						command.Parameters.Add(param);
					}

					using(OracleDataReader reader = command.ExecuteReader())
					{
						// 指定した件数を読み飛ばす（0件目から取得する場合は本処理は通らない）
						for (int nSkip = 0; nSkip < nRecNo; nSkip++)
						{
							reader.Read();
						}

						while(reader.Read())
						{
							TYubin tData = new TYubin();
							SetYubinData(ref tData, reader);
							lstGetData.Add(tData);

							// Unlike SelectAlbumDetail, nCount 0 is tested for explicitly, and it
							// means no limit.
							if (nCount != 0)
							{
								if (lstGetData.Count == nCount)
								{
									break;
								}
							}
						}
					}
				}
			}
			catch (OracleException e)
			{
				enResult = ProcOracleException(e);
			}
			catch (Exception ex)
			{
				enResult = ProcOracleException(ex);
			}

			return enResult;
		}

		/// <summary>
		/// 郵便番号マスタの件数取得
		/// </summary>
		public static AdrDb.Result GetYubinCount(List<TYubin> lstGetData, 
			out int nYubinCount)
		{
			AdrDb.Result enResult = AdrDb.Result.Success;
			nYubinCount = 0;

			try
			{
				List<OracleParameter> lstParam = new List<OracleParameter>();

				// SQL文
				string strExecuteSql = "select";
					   // Counts YUBIN rows that match the filter list. An empty list emits no
					   // WHERE and counts the whole table.
					   strExecuteSql += "  count(YUBIN_ID)";
					   strExecuteSql += "  from YUBIN";

				for (int nLst = 0; nLst < lstGetData.Count; ++nLst)
				{
					// 条件の作成
					if (nLst == 0)
					{
						strExecuteSql += " WHERE ";
					}
					else
					{
						strExecuteSql += " OR ";
					}
					// A null field turns its test into "(ZIP_CODE1 = :ZIP_CODE1_0 OR 1 = 1)",
					// which is always true, so the placeholder still exists but does not filter.
					// With only ZIP_CODE1 "100" set, entry 0 counts every row whose ZIP_CODE1 is
					// 100.
					strExecuteSql = strExecuteSql + " ((ZIP_CODE1 = :ZIP_CODE1_" + nLst.ToString() + (lstGetData[nLst].strZipCode1 == null ? " OR 1 = 1)" : ")");
					strExecuteSql = strExecuteSql + " AND (ZIP_CODE2 = :ZIP_CODE2_" + nLst.ToString() + (lstGetData[nLst].strZipCode2 == null ? " OR 1 = 1)" : ")");
					strExecuteSql = strExecuteSql + " ) ";
					// Both parameters are always added so that every placeholder in the SQL has a
					// binding. A null string goes through Convert.ToString unchanged, and the ??
					// then binds DBNull.Value.
					lstParam.Add(new OracleParameter(":ZIP_CODE1_" + nLst.ToString(), (object)Convert.ToString(lstGetData[nLst].strZipCode1) ?? DBNull.Value));
					lstParam.Add(new OracleParameter(":ZIP_CODE2_" + nLst.ToString(), (object)Convert.ToString(lstGetData[nLst].strZipCode2) ?? DBNull.Value));
				}

				using(OracleCommand command = new OracleCommand(strExecuteSql, AdrDb._cnn))
				{
					command.BindByName = true;
					foreach (OracleParameter param in lstParam)
					{
						command.Parameters.Add(param);
					}

					using(OracleDataReader reader = command.ExecuteReader())
					{
						// レジストリの取得
						while(reader.Read())
						{
							// 件数の取得
							nYubinCount = GetIntData(reader, 0);
						}
					}
				}
			}
			catch (OracleException e)
			{
				enResult = ProcOracleException(e);
			}
			catch (Exception ex)
			{
				enResult = ProcOracleException(ex);
			}

			return enResult;
		}

		/// <summary>
		/// ディスプレイIDの件数取得
		/// </summary>
		public static AdrDb.Result GetDispIDCount(string strPttID,
			out int nDispIDCount)
		{
			AdrDb.Result enResult = AdrDb.Result.Success;
			nDispIDCount = 0;

			try
			{

				// SQL文
				string strExecuteSql = "select";
				// Counts PATIENT rows whose DISP_PTT_ID equals the given string. The aggregate
				// returns a single row, so 0 means no patient uses that value.
				strExecuteSql += "  count(DISP_PTT_ID)";
				strExecuteSql += " from PATIENT";
				strExecuteSql += " WHERE DISP_PTT_ID = :DISP_PTT_ID ";

				using(OracleCommand cmd = new OracleCommand(strExecuteSql, AdrDb._cnn))
				{
					cmd.BindByName = true;
					cmd.Parameters.Clear();
					cmd.Parameters.Add(":DISP_PTT_ID", strPttID);

					using(OracleDataReader reader = cmd.ExecuteReader())
					{
						// レジストリの取得
						while(reader.Read())
						{
							// 件数の取得
							nDispIDCount = GetIntData(reader, 0);
						}
					}
				}
			}
			catch (OracleException e)
			{
				enResult = ProcOracleException(e);
			}
			catch (Exception ex)
			{
				enResult = ProcOracleException(ex);
			}

			return enResult;
		}

		/// <summary>
		/// 郵便番号マスタの全削除
		/// </summary>
		public static AdrDb.Result DeleteYubinAll(out int nDeleteRows)
		{
			AdrDb.Result enResult = AdrDb.Result.Success;
			nDeleteRows = 0;

			try
			{

				// SQL文

				string strExecuteSql = "delete from YUBIN";

				using(OracleCommand command = new OracleCommand(strExecuteSql, AdrDb._cnn))
				{
					// Removes every YUBIN row, and nDeleteRows holds the number removed.
					nDeleteRows += command.ExecuteNonQuery();
				}

			}
			catch (OracleException e)
			{
				enResult = ProcOracleException(e);
			}
			catch (Exception ex)
			{
				enResult = ProcOracleException(ex);
			}

			return enResult;
		}

		/// <summary>
		/// 郵便番号データの作業テーブルから登録
		/// </summary>
		public static AdrDb.Result InsertYubinFromWork(out int nUpdateRows)
		{
			AdrDb.Result enResult = AdrDb.Result.Success;
			nUpdateRows = 0;

			try
			{

				// SQL文
				string strExecuteSql = "insert into YUBIN ";
					   // Copies YUBIN_WORK into YUBIN with YUBIN_ID unchanged. Rows already in
					   // YUBIN are kept, and DeleteYubinAll is the method that empties the table.
					   strExecuteSql += "( ";
					   strExecuteSql += "  YUBIN_ID ";
					   strExecuteSql += ", ZIP_CODE1 ";
					   strExecuteSql += ", ZIP_CODE2 ";
					   strExecuteSql += ", ADDRESS ";
					   strExecuteSql += ") ";
					   strExecuteSql += "select ";
					   strExecuteSql += "  YUBIN_ID ";
					   // SUBSTR is 1-based: a ZIP_CODE of "1234567" gives ZIP_CODE1 "123"
					   // (characters 1 to 3) and ZIP_CODE2 "4567" (characters 4 to 7).
					   strExecuteSql += ", SUBSTR(ZIP_CODE, 1, 3) AS ZIP_CODE1 ";
					   strExecuteSql += ", SUBSTR(ZIP_CODE, 4, 4) AS ZIP_CODE2 ";
					   // Oracle's || treats NULL as an empty string, so a missing address part
					   // drops out of the joined ADDRESS instead of nulling it.
					   strExecuteSql += ", ADDRESS1 || ADDRESS2 || ADDRESS3 AS ADDRESS ";
					   strExecuteSql += "from YUBIN_WORK ";

				using(OracleCommand command = new OracleCommand(strExecuteSql, AdrDb._cnn))
				{
					nUpdateRows += command.ExecuteNonQuery();
				}

			}
			catch (OracleException e)
			{
				enResult = ProcOracleException(e);
			}
			catch (Exception ex)
			{
				enResult = ProcOracleException(ex);
			}

			return enResult;
		}
        #endregion

        #region Sequence

        // 数値のみの採番
        public static AdrDb.Result GetNewIdByInt(AdrDb.EnSequence enSequence, out int nId)
        {
            // Unboxes the value from GetNewId with Convert.ToInt32. On any failure, nId stays 0
            // and the failing Result is returned.
            AdrDb.Result enResult = AdrDb.Result.Success;
            object objId = null;
            nId = 0;

            enResult = AdrDb.GetNewId(enSequence, out objId);
            if (enResult == AdrDb.Result.Success)
            {
                // For sequences GetNewId types as string, objId holds a zero-padded digit string,
                // which Convert.ToInt32 parses as a number.
                nId = Convert.ToInt32(objId);
            }
            return enResult;
        }

        // 文字列の採番
        public static AdrDb.Result GetNewIdByString(AdrDb.EnSequence enSequence, out string strId)
        {
            AdrDb.Result enResult = AdrDb.Result.Success;
            object objId;
            strId = "";

            enResult = AdrDb.GetNewId(enSequence, out objId);
            if (enResult == AdrDb.Result.Success)
            {
                // For int-typed sequences the boxed int becomes its plain decimal text, with none
                // of the 15-digit padding used for content ids.
                strId = Convert.ToString(objId);
            }
            return enResult;
        }

        /// <summary>
        /// IDの取得
        /// </summary>
        public static AdrDb.Result GetNewId(AdrDb.EnSequence enSequence, out object objId)
        {
			AdrDb.Result enResult = AdrDb.Result.Success;
            objId = null;
            int nId = 0;
            string strId = "";

            string strDataType = "";
			string strSeqId    = "";
			string strExecuteSql;

			try
			{
                #region シーケンス名の設定
                // Maps the enum to an Oracle sequence name. The NEXTVAL query below draws one
                // value per call, so every call uses up a number even if the caller discards it.
                switch (enSequence)
                {
                    case EnSequence.EnAlbumId:
                        strSeqId = "SEQ_ALBUM_ID";
                        break;
                    case EnSequence.EnContentId:
                        strSeqId = "SEQ_CONTENT_ID";
                        break;
                    case EnSequence.EnImgId:
                        strSeqId = "SEQ_IMG_ID";
                        break;
                    case EnSequence.EnLogId:
                        strSeqId = "SEQ_LOG_ID";
                        break;

                    case EnSequence.EnOrderNo:
                        strSeqId = "SEQ_ORDER_NO";
                        break;
					case EnSequence.EnPatientId:
						strSeqId = "SEQ_PTT_ID";
                        break;
                    case EnSequence.EnPrintId:
                        strSeqId = "SEQ_PRINT_ID";
                        break;
              
                }
                #endregion

                // DUAL returns exactly one row, so the read loop below runs once.
                strExecuteSql = "select " + strSeqId + ".NEXTVAL from DUAL";

                using (OracleCommand command = new OracleCommand(strExecuteSql, AdrDb._cnn))
                {
                    using (OracleDataReader reader = command.ExecuteReader())
                    {
                        while( reader.Read() )
                        {
                            // Picks the return type: content ids come back as strings, and all
                            // other listed sequences as ints.
                            switch (enSequence)
                            {
                                case EnSequence.EnAlbumId:strDataType = "int";
                                    break;
                                case EnSequence.EnContentId:strDataType = "string";
                                    break;
                                case EnSequence.EnImgId:strDataType = "int";
                                    break;
                                case EnSequence.EnLogId:strDataType = "int";
                                    break;

                                case EnSequence.EnOrderNo:strDataType = "int";
                                    break;
                                case EnSequence.EnPatientId:strDataType = "int";
                                    break;
                                case EnSequence.EnPrintId:strDataType = "int";
                                    break;
                            }

                            // int, stringにボクシングして返す
                            switch (strDataType)
                            {
                                case "string" :
                                    strId = GetStringData(reader, 0);
                                    // Content ids are padded to 15 digits: a sequence value of 42
                                    // becomes "000000000000042". This width matches the 15-digit
                                    // MAXVALUE that ResetSequence gives SEQ_CONTENT_ID.
                                    strId = Convert.ToInt64(strId).ToString("000000000000000");
                                    objId = strId;
                                    break;

                                case "int":
                                    nId = GetIntData(reader, 0);
                                    objId = nId;
                                    break;
                            }
                        }
                    }
                }
			}
			catch(OracleException e)
			{
				enResult = ProcOracleException(e);
			}
			catch(Exception ex)
			{
				enResult = ProcOracleException(ex);
			}

			return enResult;
		}

        //コンテンツIDの採番
        public static AdrDb.Result GetNewContentId(out string strContentId)
        {
            AdrDb.Result enResult = AdrDb.Result.Success;
            strContentId = "";
            string strExecuteSql;

			try
			{
                // Draws from the same sequence as GetNewId with EnContentId and formats the value
                // the same way, but returns it as a string directly.
                strExecuteSql = "select SEQ_CONTENT_ID.NEXTVAL from DUAL";

                using (OracleCommand command = new OracleCommand(strExecuteSql, AdrDb._cnn))
                {
                    using (OracleDataReader reader = command.ExecuteReader())
                    {
                        while( reader.Read() )
                        {
                            // stringにボクシングして返す
                            strContentId = GetStringData(reader, 0);
                            // The value is read as a string, parsed to Int64 and re-padded to 15
                            // digits. On failure strContentId stays "".
                            strContentId = Convert.ToInt64(strContentId).ToString("000000000000000");
                        }
                    }
                }
            }
			catch(OracleException e)
			{
				enResult = ProcOracleException(e);
			}
			catch(Exception ex)
			{
				enResult = ProcOracleException(ex);
			}

			return enResult;
		}

        //シーケンスの再作成
        public static AdrDb.Result ResetSequence(AdrDb.EnSequence enSequence, long nStart)
        {
            AdrDb.Result enResult = AdrDb.Result.Success;
            string strSeqId;
            long nMin;
            long nMax;

			try
			{
                strSeqId = "";
                nMin = 0;
                nMax = 0;
                // Each case sets the sequence name and its value range. All ranges start at 1, and
                // the maximum is a run of nines sized to the id's width.
                switch (enSequence)
                {
                    case EnSequence.EnAlbumId:
                        strSeqId = "SEQ_ALBUM_ID";
                        nMin = 1;
                        // Nine digits fit within Int32, which GetIntData-based ids need.
                        nMax = ((long)999999999);
                        break;
                    case EnSequence.EnContentId:
                        strSeqId = "SEQ_CONTENT_ID";
                        nMin = 1;
                        // Fifteen nines, the largest value that fits the 15-digit content id
                        // format.
                        nMax = ((long)999999999999999);
                        break;
                    case EnSequence.EnImgId:
                        strSeqId = "SEQ_IMG_ID";
                        nMin = 1;
                        nMax = ((long)999999999);
                        break;
                    case EnSequence.EnLogId:
                        strSeqId = "SEQ_LOG_ID";
                        nMin = 1;
                        nMax = ((long)999999999);
                        break;

                    case EnSequence.EnOrderNo:
                        strSeqId = "SEQ_ORDER_NO";
                        nMin = 1;
                        nMax = ((long)999999999999);
                        break;
                    case EnSequence.EnPatientId:
                        strSeqId = "SEQ_PTT_ID";
                        nMin = 1;
                        nMax = ((long)999999999);
                        break;
                    case EnSequence.EnPrintId:
                        strSeqId = "SEQ_PRINT_ID";
                        nMin = 1;
                        nMax = ((long)999999999);
                        break;

                    default:
                        // An unlisted enum value returns Error before any SQL runs, so no sequence
                        // is dropped.
                        return Result.Error;
                }

                string strExecuteSql1;
                string strExecuteSql2;
                strExecuteSql1 = "";
                strExecuteSql2 = "";

                // The drop has to come first, because CREATE SEQUENCE fails while a sequence of
                // that name exists. Both are DDL, which Oracle commits implicitly.
                strExecuteSql1 = " DROP SEQUENCE " + strSeqId;

                strExecuteSql2 = " CREATE SEQUENCE " + strSeqId;
                strExecuteSql2 = strExecuteSql2 + " MINVALUE " + nMin.ToString();
                strExecuteSql2 = strExecuteSql2 + " MAXVALUE " + nMax.ToString();
                // nStart is used as given. The next NEXTVAL after the reset returns nStart, for
                // example 1000 when nStart is 1000.
                strExecuteSql2 = strExecuteSql2 + " START WITH " + nStart.ToString();

                using( OracleCommand command = new OracleCommand() )
                {
                    command.Connection  = _cnn;

                    // If the drop throws, the create never runs. If the create throws after a
                    // successful drop, the sequence is gone until it is created again. Either way
                    // the caller gets the Result from ProcOracleException.
                    command.CommandText = strExecuteSql1;
                    command.ExecuteNonQuery();

                    command.CommandText = strExecuteSql2;
                    command.ExecuteNonQuery();
                }
			}
			catch(OracleException e)
			{
				enResult = ProcOracleException(e);
			}
			catch(Exception ex)
			{
				enResult = ProcOracleException(ex);
			}

			return enResult;
		}
        #endregion

        #region and...

        public static AdrDb.Result GetRefListVollabel(out string strGetStr)
        {
            // Both the list type and the list id are fixed fields, so this reads one specific
            // reference entry.
            return GetRefList(_strListTypeVollabel, _strListIdVollabel, out strGetStr);
        }

        public static AdrDb.Result SetRefListVollabel(string strSetStr)
        {
            return SetRefList(_strListTypeVollabel, _strListIdVollabel, strSetStr);
        }


        #endregion
        #region ログインユーザ
        /// <summary>
        /// ログインユーザデータの取得
        /// </summary>
        private static void SetLoginUserData(
            ref TLoginUser tLoginUser, OracleDataReader reader)
        {
            // Reads by ordinal: ID, USERNAME, then PASSWORD as a byte array.
            tLoginUser.nId = GetIntData(reader, 0);
            tLoginUser.strUserName = GetStringData(reader, 1);
            tLoginUser.bPassword = GetBytesData(reader, 2);
        }

        /// <summary>
        /// ログインユーザの登録
        /// </summary>
        public static AdrDb.Result InsertLoginUser(List<TLoginUser> lstGetData, out int nUpdateRows)
        {
            AdrDb.Result enResult = AdrDb.Result.Success;
            nUpdateRows = 0;

            try
            {

                string strExecuteSql = "insert into LOGIN_USER(";
                       strExecuteSql += "  ID ";
                       strExecuteSql += ", USERNAME ";
                       strExecuteSql += ", PASSWORD ";
                       strExecuteSql += ")values(";
                       strExecuteSql += "  :ID ";
                       strExecuteSql += ", :USERNAME ";
                       strExecuteSql += ", :PASSWORD ";
                       strExecuteSql += ")";

                using (OracleCommand command = new OracleCommand(strExecuteSql, AdrDb._cnn))
                {
                    // Same per-item pattern as the album inserts: one command, parameters cleared
                    // and rebound on each pass, and row counts summed.
                    foreach (TLoginUser tLoginUser in lstGetData)
                    {
                        command.BindByName = true;
                        command.Parameters.Clear();
                        command.Parameters.Add(":ID", tLoginUser.nId);
                        command.Parameters.Add(":USERNAME", tLoginUser.strUserName);
                        // The password is bound as the byte array held in bPassword.
                        command.Parameters.Add(":PASSWORD", tLoginUser.bPassword);

                        nUpdateRows += command.ExecuteNonQuery();
                    }
                }

            }
            catch (OracleException e)
            {
                enResult = ProcOracleException(e);
            }
            catch (Exception ex)
            {
                enResult = ProcOracleException(ex);
            }

            return enResult;
        }
        #endregion

        #region 共通処理
        /// <summary>
        /// ログインユーザの削除
        /// </summary>
        public static AdrDb.Result DeleteAllLoginUser(out int nUpdateRows)
        {
            AdrDb.Result enResult = AdrDb.Result.Success;
            nUpdateRows = 0;

            try
            {

                // Removes every LOGIN_USER row with no filter, and nUpdateRows reports how many
                // were deleted.
                string strExecuteSql = "delete from LOGIN_USER";

                using (OracleCommand command = new OracleCommand(strExecuteSql, AdrDb._cnn))
                {
                    nUpdateRows += command.ExecuteNonQuery();
                }
            }
            catch (OracleException e)
            {
                enResult = ProcOracleException(e);
            }
            catch (Exception ex)
            {
                enResult = ProcOracleException(ex);
            }

            return enResult;
        }
        #endregion
    }
}
