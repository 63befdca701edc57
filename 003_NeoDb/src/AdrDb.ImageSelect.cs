/*
 * Reads and writes rows of the IMAGE and CONTENT Oracle tables over the shared connection
 * AdrDb._cnn, and reports failures as a Result value instead of throwing. Each write method runs
 * one parameterized command once per list element, clearing and rebinding its parameters each time
 * and adding the affected rows to an out count. The image queries use the caller's list as both
 * filter and result: each element becomes a parenthesized condition, the conditions are joined
 * with or, the list is cleared, and rows are read into it after skipping nRecNo rows, up to nCount
 * rows. Three of the queries share one column list that joins IMAGE to three CONTENT rows and
 * counts ALBUM_DETAIL references, and GetImageOrder supplies their order by clause. Every
 * exception goes to ProcOracleException, and its result becomes the return value.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using Oracle.DataAccess.Client;

namespace LanvoTor
{
    public static partial class AdrDb
    {
        #region メソッド

        /// <summary>
        /// 指定したIMAGEの削除を行う（PTT_ID指定）
        /// </summary>
        /// <param name="lstGetData">IMAGE</param>
        /// <param name="nDeleteRows">更新件数</param>
        /// <returns>エラーコード</returns>
        public static Result DeleteImageByPatientId(List<TImage> lstGetData, out int nDeleteRows)
        {
            // Starts as Success, and only a caught exception replaces it. An empty lstGetData runs
            // no statement and returns Success with nDeleteRows 0.
            Result ret = Result.Success;
            // Set before the try so the out value exists even when the first execution throws.
            // After a failure it keeps the rows deleted by earlier iterations, not zero.
            nDeleteRows = 0;

            try
            {
                string strSQL;

                // SQL文の取得
                strSQL = "delete from IMAGE";
                // Only PTT_ID is matched, so each element removes every IMAGE row of that patient
                // whatever its nImgId. If a PTT_ID appears twice, the second execution deletes
                // nothing and adds 0 to the count. The command is reused, so parameters are
                // cleared before each Add to keep exactly one bound value per run.
                strSQL += " where PTT_ID = :PTT_ID";

                // コマンドの作成
                using (OracleCommand cmd = new OracleCommand(strSQL, AdrDb._cnn))
                {
                    // SQLの実行回数だけループ
                    foreach (TImage tImage in lstGetData)
                    {
                        // パラメータのバインド
                        cmd.BindByName = true;

                        // パラメータのクリア
                        cmd.Parameters.Clear();

                        // パラメータの設定
                        cmd.Parameters.Add(":PTT_ID", tImage.nPttId);

                        // SQLの実行
                        nDeleteRows += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException err)
            {
                // Both catch blocks hand the error to ProcOracleException and return its result,
                // so callers must check the Result rather than rely on an exception reaching them.
                ret = ProcOracleException(err);
            }
            catch (Exception err)
            {
                ret = ProcOracleException(err);
            }

            return ret;
        }

        /// <summary>
        /// 指定したIMAGEの削除を行う（PTT_ID+IMG_ID指定）
        /// </summary>
        /// <param name="lstGetData">IMAGE</param>
        /// <param name="nDeleteRows">更新件数</param>
        /// <returns>エラーコード</returns>
        public static Result DeleteImageByPttImgId(List<TImage> lstGetData, out int nDeleteRows)
        {
            Result ret = Result.Success;
            nDeleteRows = 0;

            try
            {
                string strSQL;

                // SQL文の取得
                strSQL = "delete from IMAGE";
                strSQL += " where PTT_ID = :PTT_ID";
                // Both keys must match, so one element deletes at most the rows of a single image
                // of a single patient. An element whose row is already gone adds 0 to nDeleteRows.
                strSQL += " and IMG_ID = :IMG_ID";

                // コマンドの作成
                using (OracleCommand cmd = new OracleCommand(strSQL, AdrDb._cnn))
                {
                    // SQLの実行回数だけループ
                    foreach (TImage tImage in lstGetData)
                    {
                        // パラメータのバインド
                        cmd.BindByName = true;

                        // パラメータのクリア
                        cmd.Parameters.Clear();

                        // パラメータの設定
                        cmd.Parameters.Add(":PTT_ID", tImage.nPttId);
                        // Because the same command runs for every element, the Clear call before
                        // these Adds matters: without it, each pass would append two more
                        // parameters with the same names to the collection.
                        cmd.Parameters.Add(":IMG_ID", tImage.nImgId);

                        // SQLの実行
                        nDeleteRows += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException err)
            {
                ret = ProcOracleException(err);
            }
            catch (Exception err)
            {
                ret = ProcOracleException(err);
            }

            return ret;
        }

        /// <summary>
        /// 指定したIMAGEのDEL_FLGを'1'で更新
        /// </summary>
        /// <param name="lstGetData">IMAGE</param>
        /// <param name="nDeleteRows">更新件数</param>
        /// <returns>エラーコード</returns>
        public static Result DeleteImageForFlag(List<TImage> lstGetData, out int nDeleteRows)
        {
            Result ret = Result.Success;
            nDeleteRows = 0;

            try
            {
                string strSQL;

                // SQL文の取得
                strSQL = "";
                strSQL = "update IMAGE set ";
                // Marks rows as deleted instead of removing them. The select methods in this file
                // read DEL_FLG '0' as live by default, and SelectImageDeleted returns only the
                // rows flagged '1' here.
                strSQL += "  DEL_FLG = '1' ";

                // UPD_DATE takes the database server's SYSDATE, not the client clock, so the
                // UpdDateAsc and UpdDateDesc orders from GetImageOrder reflect when the flag was
                // set.
                strSQL += ", UPD_DATE = SYSDATE";

                // Only IMG_ID is matched; the elements' nPttId is not used. nDeleteRows counts
                // updated rows, and a row already flagged '1' is updated again and counted again.
                strSQL += " where IMG_ID = :IMG_ID ";

                // コマンドの作成
                using (OracleCommand cmd = new OracleCommand(strSQL, AdrDb._cnn))
                {
                    // SQLの実行回数だけループ
                    foreach (TImage tGetData in lstGetData)
                    {
                        // パラメータのバインド
                        cmd.BindByName = true;

                        // パラメータのクリア
                        cmd.Parameters.Clear();

                        // パラメータの設定
                        cmd.Parameters.Add(":IMG_ID", tGetData.nImgId);

                        // SQLの実行
                        nDeleteRows += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException err)
            {
                ret = ProcOracleException(err);
            }
            catch (Exception err)
            {
                ret = ProcOracleException(err);
            }

            return ret;
        }

        /// <summary>
        /// Replaces the contents of lstGetData with IMAGE rows that match the conditions it held.
        /// It skips nRecNo rows and then keeps at most nCount rows. The list holds at least one row
        /// after each Add, so an nCount of 0 or less never stops the loop and all remaining rows
        /// are returned. Example: nRecNo 10 and nCount 5 return the 11th to 15th rows of the
        /// ordered result.
        /// </summary>
        public static Result SelectImage(List<TImage> lstGetData, int nRecNo, int nCount, EnImageSort enImgSort, SelectOption option)
        {
            Result ret = Result.Success;

            try
            {
                string strWhere;
                // Tracks whether the where keyword has been written, so the first condition group
                // opens the clause and each later group is joined with or.
                bool bWhereFlag = false;
                string strSQL;

                // SQL文の取得
                strSQL = "select";

                // The same column list appears in SelectImageDeleted and SelectImageByCalcFlag,
                // and all three pass each row to SetImageData. Adding, removing or reordering a
                // column therefore means changing all three builders together.
                strSQL += "  PTT_ID";
                strSQL += ", IMG_ID";
                strSQL += ", IMG_TYPE";
                strSQL += ", DENTAL_POS";
                strSQL += ", DEVICE_ID";
                strSQL += ", IMG_SIZEY";
                strSQL += ", IMG_SIZEX";
                strSQL += ", TAKING_DATE";
                strSQL += ", P_MODE";
                strSQL += ", CT_P_MODE";
                strSQL += ", P_ORBIT";
                strSQL += ", VOLTAGE";
                strSQL += ", E_CURRENT";
                strSQL += ", APPLY_TIME";
                strSQL += ", INPUT_TYPE";
                strSQL += ", RESOLUTION";
                strSQL += ", NOTE";
                strSQL += ", O_CONTENT_ID";
                strSQL += ", T_CONTENT_ID";
                strSQL += ", M_CONTENT_ID";
                strSQL += ", KEYWORD1";
                strSQL += ", KEYWORD2";
                strSQL += ", KEYWORD3";
                strSQL += ", DEL_FLG";
                strSQL += ", BK_MEDIA_NO";
                strSQL += ", VOL_LABEL";
                strSQL += ", PHOTOER";
                strSQL += ", IMG_FILTER";
                strSQL += ", IMG_CALC_FLAG";
                strSQL += ", EXP_COR_X";
                strSQL += ", EXP_COR_Y";
                strSQL += ", EXP_NUM";
                strSQL += ", INS_DATE";
                strSQL += ", UPD_DATE";

                // The three FILE_NAME columns come from the CONTENT aliases o, t and m, one per
                // content ID column. Their result names are the same, so they can be told apart
                // only by position.
                strSQL += ", o.FILE_NAME";
                strSQL += ", t.FILE_NAME";
                strSQL += ", m.FILE_NAME";

                // A correlated subquery counting ALBUM_DETAIL rows with the same PTT_ID and IMG_ID
                // as the image row. count(*) gives 0 for an image in no album, never null.
                strSQL += ", (select count(*)   ";
                strSQL += "   from ALBUM_DETAIL ";
                strSQL += "   where IMAGE.PTT_ID = ALBUM_DETAIL.PTT_ID ";
                strSQL += "   and   IMAGE.IMG_ID = ALBUM_DETAIL.IMG_ID ";
                strSQL += "  ) ";

                // Left joins keep an image whose content ID is null or has no CONTENT row. The
                // matching FILE_NAME then comes back null instead of the image being dropped.
                strSQL += " from ((IMAGE left join CONTENT o on IMAGE.O_CONTENT_ID = o.CONTENT_ID)";
                strSQL += "              left join CONTENT t on IMAGE.T_CONTENT_ID = t.CONTENT_ID)";
                strSQL += "              left join CONTENT m on IMAGE.M_CONTENT_ID = m.CONTENT_ID ";

                // Where句の作成
                for (int nCountFields = 0; nCountFields < lstGetData.Count; nCountFields++)
                {
                    // Each element of lstGetData becomes one parenthesized group of conditions
                    // joined with AND.
                    strWhere = "";

                    // -1 means no filter on this key. The IDs are formatted into the SQL text as
                    // integers rather than bound as parameters.
                    if (lstGetData[nCountFields].nPttId != -1)
                    {
                        strWhere += String.Format(" PTT_ID = {0}", Convert.ToString(lstGetData[nCountFields].nPttId));
                    }
                    if (lstGetData[nCountFields].nImgId != -1)
                    {
                        if (strWhere != "")
                        {
                            strWhere += " AND ";
                        }
                        strWhere += String.Format(" IMG_ID = {0}", Convert.ToString(lstGetData[nCountFields].nImgId));
                    }
                    // A null or "0" flag selects live rows (DEL_FLG '0'). Any other value is
                    // escaped and compared as written, so "1" selects flagged rows.
                    if ((lstGetData[nCountFields].strDelFlg != "0") && (lstGetData[nCountFields].strDelFlg != null))
                    {
                        if (strWhere != "")
                        {
                            strWhere += " AND ";
                        }
                        strWhere += String.Format(" DEL_FLG = '{0}' ", EscapeSqlString(lstGetData[nCountFields].strDelFlg));
                    }
                    else
                    {
                        if (strWhere != "")
                        {
                            strWhere += " AND ";
                        }
                        // One of the two DEL_FLG branches always runs, so every element adds a
                        // group. Example: elements (PTT_ID 5, IMG_ID -1, flag null) and (PTT_ID
                        // -1, IMG_ID 9, flag "1") give where ( PTT_ID = 5 AND DEL_FLG = '0' ) or (
                        // IMG_ID = 9 AND DEL_FLG = '1' ).
                        strWhere += " DEL_FLG = '0' ";
                    }

                    if (strWhere != "")
                    {
                        if (bWhereFlag == false)
                        {
                            strSQL += " where ( " + strWhere + " ) ";
                            bWhereFlag = true;
                        }
                        else
                        {
                            // The groups are alternatives, so a row matching several elements is
                            // still returned once. An empty condition list writes no where clause
                            // and returns every IMAGE row whatever its DEL_FLG.
                            strSQL += " or ( " + strWhere + " ) ";
                        }
                    }
                }

                // Order句の作成
                strSQL += GetImageOrder(enImgSort);

                // 「read only」指定
                if (option == SelectOption.ReadOnly)
                {
                    // With SelectOption.ReadOnly the query locks the selected rows for the current
                    // transaction. Because of nowait, Oracle raises an error at once if another
                    // session holds any of them, and that error comes back through
                    // ProcOracleException. This text must follow the order by clause.
                    strSQL += " for update nowait";
                }

                // 引数で渡されたリストの消去
                lstGetData.Clear();

                // コマンドの作成
                using (OracleCommand cmd = new OracleCommand(strSQL, AdrDb._cnn))
                {
                    // SQLの実行
                    using (OracleDataReader reader = cmd.ExecuteReader())
                    {
                        // 開始レコードまで読み飛ばし
                        for (int i = 0; i < nRecNo; i++)
                        {
                            // Rows before nRecNo are read and discarded. The result of Read is not
                            // checked, so an nRecNo past the end leaves nothing for the while
                            // loop, and the list comes back empty with Success.
                            reader.Read();
                        }

                        // 読み込み
                        while (reader.Read())
                        {
                            // The list was cleared only after the SQL had been built from its
                            // elements. If reading fails partway, the list holds the rows added so
                            // far and the original conditions are lost.
                            TImage tAddData = new TImage();
                            // SetImageData fills the new TImage from the reader's current row,
                            // which has the column layout written above.
                            AdrDb.SetImageData(ref tAddData, reader);
                            lstGetData.Add(tAddData);
                            // The check comes after Add, so reading stops as soon as exactly
                            // nCount rows have been collected, and no further row is fetched.
                            if (lstGetData.Count == nCount)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (OracleException err)
            {
                ret = ProcOracleException(err);
            }
            catch (Exception err)
            {
                ret = ProcOracleException(err);
            }

            return ret;
        }
        /// <summary>
        /// 指定したIMAGEの取得
        /// </summary>
        /// <param name="lstGetData">取得条件、取得結果</param>
        /// <param name="nRecNo">レコード番号</param>
        /// <param name="nCount">取得件数</param>
        /// <param name="option">オプション</param>
        /// <returns>エラーコード</returns>
        public static Result SelectImage(List<TImage> lstGetData, int nRecNo, int nCount, SelectOption option)
        {
            // Sorts by ImgIdAsc, which orders by patient and then by image ID, both ascending.
            return SelectImage(lstGetData, nRecNo, nCount, EnImageSort.ImgIdAsc, option);
        }

        /// <summary>
        /// 指定したIMAGEの取得(PTT_ID)
        /// </summary>
        /// <param name="nPatientId">PTT_ID</param>
        /// <param name="lstGetData">取得条件、取得結果</param>
        /// <param name="nRecNo">レコード番号</param>
        /// <param name="nCount">取得件数</param>
        /// <param name="option">オプション</param>
        /// <returns>エラーコード</returns>
        public static Result SelectImageByPatientId(int nPatientId, List<TImage> lstGetData, int nRecNo, int nCount, SelectOption option)
        {
            // 検索のためのパラメータを作成
            TImage tCondition = new TImage();
            // The caller's list is emptied and replaced by this single condition, so anything it
            // held before is discarded. The results later overwrite the condition as well.
            tCondition.nPttId = nPatientId;
            // -1 disables the IMG_ID filter, so every image of the patient matches, subject to the
            // DEL_FLG rule in SelectImage.
            tCondition.nImgId = -1;

            // 引数で渡されたリストの消去
            lstGetData.Clear();

            // 検索のためのパラメータをセット
            lstGetData.Add(tCondition);

            // 検索の実行
            return SelectImage(lstGetData, nRecNo, nCount, option);
        }

        /// <summary>
        /// 指定したIMAGEの取得(PTT_ID)
        /// </summary>
        /// <param name="nPatientId">PTT_ID</param>
        /// <param name="lstGetData">取得条件、取得結果</param>
        /// <param name="nRecNo">レコード番号</param>
        /// <param name="nCount">取得件数</param>
        /// <param name="enImageSort">ソートオプション</param>
        /// <param name="option">オプション</param>
        /// <returns>エラーコード</returns>
        public static Result SelectImageByPatientId(int nPatientId, List<TImage> lstGetData, int nRecNo, int nCount, EnImageSort enImageSort, SelectOption option)
        {
            // 検索のためのパラメータを作成
            TImage tCondition = new TImage();
            // Builds the same single condition as the overload above, but passes the caller's sort
            // order through instead of ImgIdAsc.
            tCondition.nPttId = nPatientId;
            tCondition.nImgId = -1;

            // 引数で渡されたリストの消去
            lstGetData.Clear();

            // 検索のためのパラメータをセット
            lstGetData.Add(tCondition);

            // 検索の実行
            return SelectImage(lstGetData, nRecNo, nCount, enImageSort, option);
        }

        /// <summary>
        /// 指定したIMAGEの取得(IMG_ID)
        /// </summary>
        /// <param name="nImgId">IMG_ID</param>
        /// <param name="lstGetData">取得条件、取得結果</param>
        /// <param name="option">オプション</param>
        /// <returns>エラーコード</returns>
        public static Result SelectImageByImgId(int nImgId, List<TImage> lstGetData, SelectOption option)
        {
            // 検索のためのパラメータを作成
            TImage tCondition = new TImage();
            // -1 disables the PTT_ID filter, so the where clause tests IMG_ID alone, and any row
            // with that IMG_ID matches whatever patient it belongs to.
            tCondition.nPttId = -1;
            // The search later passes nRecNo 0 and nCount 0, which skips nothing and puts no limit
            // on the rows returned.
            tCondition.nImgId = nImgId;

            // 引数で渡されたリストの消去
            lstGetData.Clear();

            // 検索のためのパラメータをセット
            lstGetData.Add(tCondition);

            // 検索の実行
            return SelectImage(lstGetData, 0, 0, option);
        }

        /// <summary>
        /// 指定したIMAGEのカウントを取得
        /// </summary>
        /// <param name="lstPatient">検索対象患者情報</param>
        /// <param name="lstImageCount">取得結果（画像情報カウント）</param>
        /// <param name="option">オプション</param>
        /// <returns>エラーコード</returns>
        /// <remarks>検索対象患者が多い場合パフォーマンスが悪化するので注意</remarks>
        public static Result SelectImageCount(List<TPatient> lstPatient, List<TImageCount> lstImageCount, SelectOption option)
        {
            // Runs one query per patient, so the number of round trips grows with lstPatient, as
            // the remark above warns.
            Result ret = Result.Success;

            try
            {
                // SQL文の作成
                string strSQL;
                // Each of the nine scalar subqueries yields exactly one row, so the from clause
                // produces a single row. Its columns 0 to 8 follow the order in which the
                // subqueries are written. The nine :PTT_ID placeholders share a name, so with
                // BindByName one bound value fills all of them.
                strSQL = "select * from";

                // パノラマ画像カウント用
                strSQL += "  (select count(*) as Panorama from image where PTT_ID = :PTT_ID and img_type = 0 and DEL_FLG = '0')";

                // デンタル画像カウント用
                strSQL += ", (select count(*) as Dental   from image where PTT_ID = :PTT_ID and img_type = 1 and DEL_FLG = '0')";

                // カメラ画像カウント用
                strSQL += ", (select count(*) as Camera   from image where PTT_ID = :PTT_ID and img_type = 2 and DEL_FLG = '0')";

                // セファロ画像カウント用
                strSQL += ", (select count(*) as Ceph     from image where PTT_ID = :PTT_ID and img_type = 3 and DEL_FLG = '0')";

                // ムービー画像カウント用
                strSQL += ", (select count(*) as Movie    from image where PTT_ID = :PTT_ID and img_type = 4 and DEL_FLG = '0')";

                // IPスキャン画像カウント用
                strSQL += ", (select count(*) as IPScan   from image where PTT_ID = :PTT_ID and img_type = 5 and DEL_FLG = '0')";

                // フリー画像カウント用
                strSQL += ", (select count(*) as Free     from image where PTT_ID = :PTT_ID and img_type = 6 and DEL_FLG = '0')";

                // CT画像カウント用
                strSQL += ", (select count(*) as CT       from image where PTT_ID = :PTT_ID and img_type = 7 and DEL_FLG = '0')";

                // その他画像カウント用
                strSQL += ", (select count(*) as Etc      from image where PTT_ID = :PTT_ID and img_type = 99 and DEL_FLG = '0')";

                // 引数で渡された「患者画像カウント包含リスト」を空にする
                lstImageCount.Clear();

                // 患者ごとに画像情報のカウントを取得
                using (OracleCommand cmd = new OracleCommand(strSQL, AdrDb._cnn))
                {
                    // A single TImageCount variable is filled for each patient in turn and added
                    // to lstImageCount after each query.
                    TImageCount tImageCount = new TImageCount();

                    // The output follows lstPatient one entry per patient, duplicates included. An
                    // empty lstPatient leaves lstImageCount empty with Success.
                    foreach (TPatient tPatient in lstPatient)
                    {
                        // パラメータのバインド
                        cmd.BindByName = true;

                        // パラメータのクリア
                        cmd.Parameters.Clear();

                        // 患者IDをセットし患者の画像情報取得
                        cmd.Parameters.Add(":PTT_ID", tPatient.nPttId);

                        // 取得結果を「患者画像カウント情報」に代入するための初期化
                        tImageCount.nPanoramaCount = 0;
                        // The counters are reset before each query, so a patient whose query
                        // returns no row is recorded with zeros instead of the previous patient's
                        // counts.
                        tImageCount.nDentalCount = 0;
                        tImageCount.nCameraCount = 0;
                        tImageCount.nCephCount = 0;
                        tImageCount.nMovieCount = 0;
                        tImageCount.nIPScanCount = 0;
                        tImageCount.nFreeCount = 0;
                        tImageCount.nCTCount = 0;
                        tImageCount.nEtcCount = 0;

                        // 画像情報のカウントデータを取得
                        using (OracleDataReader reader = cmd.ExecuteReader())
                        {
                            // SQLの実行
                            if (reader.Read())
                            {
                                // Columns are read by position, in subquery order: 0 Panorama
                                // (img_type 0) through 7 CT (img_type 7), then 8 Etc (img_type
                                // 99). Only rows with DEL_FLG '0' are counted, and img_type values
                                // outside these nine are counted nowhere.
                                tImageCount.nPanoramaCount = GetIntData(reader, 0);
                                tImageCount.nDentalCount = GetIntData(reader, 1);
                                tImageCount.nCameraCount = GetIntData(reader, 2);
                                tImageCount.nCephCount = GetIntData(reader, 3);
                                tImageCount.nMovieCount = GetIntData(reader, 4);
                                tImageCount.nIPScanCount = GetIntData(reader, 5);
                                tImageCount.nFreeCount = GetIntData(reader, 6);
                                tImageCount.nCTCount = GetIntData(reader, 7);
                                tImageCount.nEtcCount = GetIntData(reader, 8);
                            }
                        }

                        // 引数で渡された「患者画像カウント包含リスト」に取得結果をセット
                        lstImageCount.Add(tImageCount);
                    }
                }
            }
            catch (OracleException err)
            {
                // lstImageCount was cleared before the loop, so after a failure it holds only the
                // entries for patients finished before the error.
                ret = ProcOracleException(err);
            }
            catch (Exception err)
            {
                ret = ProcOracleException(err);
            }

            return ret;
        }

        /// <summary>
        /// 指定したIMAGEの取得
        /// </summary>
        /// <param name="lstGetData">取得条件、取得結果</param>
        /// <param name="nRecNo">レコード番号</param>
        /// <param name="nCount">取得件数</param>
        /// <param name="option">オプション</param>
        /// <param name="strPttId">PTT_ID</param>
        /// <returns>エラーコード</returns>
        public static Result SelectImageDeleted(List<TImage> lstGetData, int nRecNo, int nCount, SelectOption option, string strPttId)
        {
            // Returns only soft-deleted images, optionally for one patient, and replaces the
            // caller's list with the rows read. Paging by nRecNo and nCount works the same way as
            // in SelectImage.
            Result ret = Result.Success;

            try
            {
                // SQL文の取得
                string strSQL = "select";

                // Same columns and joins as SelectImage, so SetImageData reads these rows with the
                // same layout.
                strSQL += "  PTT_ID";
                strSQL += ", IMG_ID";
                strSQL += ", IMG_TYPE";
                strSQL += ", DENTAL_POS";
                strSQL += ", DEVICE_ID";
                strSQL += ", IMG_SIZEY";
                strSQL += ", IMG_SIZEX";
                strSQL += ", TAKING_DATE";
                strSQL += ", P_MODE";
                strSQL += ", CT_P_MODE";
                strSQL += ", P_ORBIT";
                strSQL += ", VOLTAGE";
                strSQL += ", E_CURRENT";
                strSQL += ", APPLY_TIME";
                strSQL += ", INPUT_TYPE";
                strSQL += ", RESOLUTION";
                strSQL += ", NOTE";
                strSQL += ", O_CONTENT_ID";
                strSQL += ", T_CONTENT_ID";
                strSQL += ", M_CONTENT_ID";
                strSQL += ", KEYWORD1";
                strSQL += ", KEYWORD2";
                strSQL += ", KEYWORD3";
                strSQL += ", DEL_FLG";
                strSQL += ", BK_MEDIA_NO";
                strSQL += ", VOL_LABEL";
                strSQL += ", PHOTOER";
                strSQL += ", IMG_FILTER";
                strSQL += ", IMG_CALC_FLAG";
                strSQL += ", EXP_COR_X";
                strSQL += ", EXP_COR_Y";
                strSQL += ", EXP_NUM";
                strSQL += ", INS_DATE";
                strSQL += ", UPD_DATE";

                strSQL += ", o.FILE_NAME";
                strSQL += ", t.FILE_NAME";
                strSQL += ", m.FILE_NAME";

                strSQL += ", (select count(*)   ";
                strSQL += "   from ALBUM_DETAIL ";
                strSQL += "   where IMAGE.PTT_ID = ALBUM_DETAIL.PTT_ID ";
                strSQL += "   and   IMAGE.IMG_ID = ALBUM_DETAIL.IMG_ID ";
                strSQL += "  ) ";

                strSQL += " from ((IMAGE left join CONTENT o on IMAGE.O_CONTENT_ID = o.CONTENT_ID)";
                strSQL += "              left join CONTENT t on IMAGE.T_CONTENT_ID = t.CONTENT_ID)";
                strSQL += "              left join CONTENT m on IMAGE.M_CONTENT_ID = m.CONTENT_ID ";
                // A fixed filter, so only rows with DEL_FLG '1' are ever returned. The strDelFlg
                // of the elements is not used here.
                strSQL += " where DEL_FLG = '1' ";

                // An empty strPttId skips the patient filter. A null strPttId throws on Length,
                // and the error is returned through ProcOracleException. The patient ID is bound
                // as a parameter, not written into the text.
                if (strPttId.Length > 0)
                {
                    strSQL += " and PTT_ID = :PTT_ID";
                }


                // Where句の作成
                if (lstGetData.Count > 0)
                {
                    // Each element becomes a (PTT_ID AND IMG_ID) pair joined with or, and -1 is
                    // compared literally rather than treated as a wildcard. Example: strPttId "12"
                    // with pairs (12,3) and (12,4) gives where DEL_FLG = '1' and PTT_ID = :PTT_ID
                    // and ( ( PTT_ID = 12 AND IMG_ID = 3 ) or ( PTT_ID = 12 AND IMG_ID = 4 ) ).
                    strSQL += " and ( ";
                    // 個別の指定
                    for (int cnt = 0; cnt < lstGetData.Count; cnt++)
                    {
                        if (cnt != 0)
                        {
                            strSQL += " or ";
                        }
                        strSQL += String.Format(" (   PTT_ID = {0}", Convert.ToString(lstGetData[cnt].nPttId));
                        strSQL += String.Format(" AND IMG_ID = {0}", Convert.ToString(lstGetData[cnt].nImgId));
                        strSQL += " )";
                    }
                    strSQL += " ) ";
                }

                // Order句の作成
                strSQL += " order by PTT_ID, IMG_ID";

                // 「read only」指定
                if (option == SelectOption.ReadOnly)
                {
                    // Locks the returned rows, and with nowait fails at once if another session
                    // holds them, as in SelectImage.
                    strSQL += " for update nowait";
                }

                // 引数で渡されたリストの消去
                lstGetData.Clear();

                // コマンドの作成
                using (OracleCommand cmd = new OracleCommand(strSQL, AdrDb._cnn))
                {
                    // パラメータの設定
                    if (strPttId.Length > 0)
                    {
                        // This is added under the same Length test that wrote the placeholder, so
                        // the placeholder and its parameter always appear together. The two tests
                        // must stay in step.
                        cmd.Parameters.Add(":PTT_ID", strPttId);
                    }

                    // SQLの実行
                    using (OracleDataReader reader = cmd.ExecuteReader())
                    {
                        // 開始レコードまで読み飛ばし
                        for (int cnt = 0; cnt < nRecNo; cnt++)
                        {
                            // Discards the first nRecNo rows without checking Read, so an offset
                            // past the end yields an empty list.
                            reader.Read();
                        }

                        // 読み込み
                        while (reader.Read())
                        {
                            TImage tAddData = new TImage();
                            AdrDb.SetImageData(ref tAddData, reader);
                            lstGetData.Add(tAddData);
                            // Checked after each Add; an nCount of 0 or less never matches, so all
                            // remaining deleted rows are returned.
                            if (lstGetData.Count == nCount)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (OracleException err)
            {
                ret = ProcOracleException(err);
            }
            catch (Exception err)
            {
                ret = ProcOracleException(err);
            }

            return ret;
        }

        /// <summary>
        /// 画像の抽出ソート条件を指定する
        /// OrderByの文字列を生成
        /// </summary>
        /// <param name="enImageSort">抽出オプション列挙型</param>
        /// <returns>生成したOrderby文字列</returns>
        private static string GetImageOrder(EnImageSort enImageSort)
        {
            // Starts empty, so a value not listed in the switch adds no order by at all. The row
            // order, and with it which rows nRecNo skips, is then left to the database.
            string strOrder = "";

            // Order句の作成
            switch (enImageSort)
            {
                case EnImageSort.ImgIdAsc:
                    // The image ID, image type and taking date variants sort by patient first, so
                    // results stay grouped per patient, and only the second key changes.
                    strOrder += " order by IMAGE.PTT_ID ASC, IMG_ID ASC ";
                    break;
                case EnImageSort.ImgTypeAsc:
                    strOrder += " order by IMAGE.PTT_ID ASC, IMAGE.IMG_TYPE ASC ";
                    break;
                case EnImageSort.ImgTypeDesc:
                    strOrder += " order by IMAGE.PTT_ID ASC, IMAGE.IMG_TYPE DESC ";
                    break;
                case EnImageSort.TakingDateAsc:
                    strOrder += " order by IMAGE.PTT_ID ASC, IMAGE.TAKING_DATE ASC";
                    break;
                case EnImageSort.TakingDateDesc:
                    strOrder += " order by IMAGE.PTT_ID ASC, IMAGE.TAKING_DATE DESC ";
                    break;
                case EnImageSort.InsDateAsc:
                    // The insert date and update date variants have no patient key, so images of
                    // different patients are interleaved by date.
                    strOrder += " order by IMAGE.INS_DATE ASC";
                    break;
                case EnImageSort.InsDateDesc:
                    strOrder += " order by IMAGE.INS_DATE DESC ";
                    break;
                case EnImageSort.UpdDateAsc:
                    strOrder += " order by IMAGE.UPD_DATE ASC";
                    break;
                case EnImageSort.UpdDateDesc:
                    strOrder += " order by IMAGE.UPD_DATE DESC ";
                    break;
            }
            return strOrder;
        }



        /// <summary>
        /// 指定したIMAGE情報をIMG_CALC_FLAGで抽出する
        /// </summary>
        /// <param name="lstGetData">IMAGE</param>
        /// <param name="nRecNo">開始レコード</param>
        /// <param name="nCount">抽出件数</param>
        /// <param name="option">オプション</param>
        /// <returns>エラー値</returns>
        public static Result SelectImageByCalcFlag(List<TImage> lstGetData, int nRecNo, int nCount, EnImageSort enImgSort, SelectOption option)
        {
            // Like SelectImage, but every condition group requires IMG_CALC_FLAG 0. The list
            // supplies only the DEL_FLG choice for each group and is then replaced by the results.
            Result ret = Result.Success;

            try
            {
                string strWhere;
                bool bWhereFlag = false;
                string strSQL;


                // SQL文の取得
                strSQL = "select";
                strSQL += "  PTT_ID";
                strSQL += ", IMG_ID";
                strSQL += ", IMG_TYPE";
                strSQL += ", DENTAL_POS";
                strSQL += ", DEVICE_ID";
                strSQL += ", IMG_SIZEY";
                strSQL += ", IMG_SIZEX";
                strSQL += ", TAKING_DATE";
                strSQL += ", P_MODE";
                strSQL += ", CT_P_MODE";
                strSQL += ", P_ORBIT";
                strSQL += ", VOLTAGE";
                strSQL += ", E_CURRENT";
                strSQL += ", APPLY_TIME";
                strSQL += ", INPUT_TYPE";
                strSQL += ", RESOLUTION";
                strSQL += ", NOTE";
                strSQL += ", O_CONTENT_ID";
                strSQL += ", T_CONTENT_ID";
                strSQL += ", M_CONTENT_ID";
                strSQL += ", KEYWORD1";
                strSQL += ", KEYWORD2";
                strSQL += ", KEYWORD3";
                strSQL += ", DEL_FLG";
                strSQL += ", BK_MEDIA_NO";
                strSQL += ", VOL_LABEL";
                strSQL += ", PHOTOER";
                strSQL += ", IMG_FILTER";
                strSQL += ", IMG_CALC_FLAG";
                strSQL += ", EXP_COR_X";
                strSQL += ", EXP_COR_Y";
                strSQL += ", EXP_NUM";
                strSQL += ", INS_DATE";
                strSQL += ", UPD_DATE";

                strSQL += ", o.FILE_NAME";
                strSQL += ", t.FILE_NAME";
                strSQL += ", m.FILE_NAME";

                strSQL += ", (select count(*)   ";
                strSQL += "   from ALBUM_DETAIL ";
                strSQL += "   where IMAGE.PTT_ID = ALBUM_DETAIL.PTT_ID ";
                strSQL += "   and   IMAGE.IMG_ID = ALBUM_DETAIL.IMG_ID ";
                strSQL += "  ) ";

                strSQL += " from ((IMAGE left join CONTENT o on IMAGE.O_CONTENT_ID = o.CONTENT_ID)";
                strSQL += "              left join CONTENT t on IMAGE.T_CONTENT_ID = t.CONTENT_ID)";
                strSQL += "              left join CONTENT m on IMAGE.M_CONTENT_ID = m.CONTENT_ID ";

                // Where句の作成

                for (int nCountFields = 0; nCountFields < lstGetData.Count; nCountFields++)
                {
                    strWhere = "";

                    // The elements' nPttId and nImgId are not used, so a group differs from
                    // another only in its DEL_FLG test.
                    strWhere += " IMG_CALC_FLAG = 0";

                    if ((lstGetData[nCountFields].strDelFlg != "0") && (lstGetData[nCountFields].strDelFlg != null))
                    {
                        if (strWhere != "")
                        {
                            strWhere += " AND ";
                        }
                        strWhere += String.Format(" DEL_FLG = '{0}' ", EscapeSqlString(lstGetData[nCountFields].strDelFlg));
                    }
                    else
                    {
                        if (strWhere != "")
                        {
                            strWhere += " AND ";
                        }
                        // Example: elements with flags null and "1" give where ( IMG_CALC_FLAG = 0
                        // AND DEL_FLG = '0' ) or ( IMG_CALC_FLAG = 0 AND DEL_FLG = '1' ).
                        strWhere += " DEL_FLG = '0' ";
                    }


                    // strWhere is never empty at this point, so each element adds a group. With an
                    // empty list no where clause is written, and every row is returned whatever
                    // its IMG_CALC_FLAG or DEL_FLG.
                    if (strWhere != "")
                    {
                        if (bWhereFlag == false)
                        {
                            strSQL += " where ( " + strWhere + " ) ";
                            bWhereFlag = true;
                        }
                        else
                        {
                            strSQL += " or ( " + strWhere + " ) ";
                        }
                    }
                }
                // Order句の作成
                strSQL += GetImageOrder(enImgSort);

                // 「read only」指定
                if (option == SelectOption.ReadOnly)
                {
                    // Locks the selected rows with nowait, as in SelectImage; if another session
                    // holds them, the error is returned as a Result.
                    strSQL += " for update nowait";
                }

                // 引数で渡されたリストの消去
                lstGetData.Clear();

                // コマンドの作成
                using (OracleCommand cmd = new OracleCommand(strSQL, AdrDb._cnn))
                {
                    // SQLの実行
                    using (OracleDataReader reader = cmd.ExecuteReader())
                    {
                        // 開始レコードまで読み飛ばし
                        for (int i = 0; i < nRecNo; i++)
                        {
                            // Skips the first nRecNo rows of the ordered result; an offset past
                            // the end returns an empty list.
                            reader.Read();
                        }

                        // 読み込み
                        while (reader.Read())
                        {
                            TImage tAddData = new TImage();
                            AdrDb.SetImageData(ref tAddData, reader);
                            lstGetData.Add(tAddData);
                            // Stops after exactly nCount rows; an nCount of 0 or less returns all
                            // remaining rows.
                            if (lstGetData.Count == nCount)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (OracleException err)
            {
                ret = ProcOracleException(err);
            }
            catch (Exception err)
            {
                ret = ProcOracleException(err);
            }

            return ret;
        }

        /// <summary>
        /// 抽出CONTENTデータをリストへ格納
        /// </summary>
        /// <param name="tContent">コンテンツリストへの格納先</param>
        /// <param name="reader">抽出したコンテンツデータ</param>
        private static void SetContentData(ref TContent tContent, OracleDataReader reader)
        {
            // Reads by position, so every query feeding this method must select CONTENT_ID first
            // and FILE_NAME second, as both SelectContent overloads do.
            tContent.strContentId = AdrDb.GetStringData(reader, 0);
            tContent.strFileName = AdrDb.GetStringData(reader, 1);
        }

        /// <summary>
        /// 指定したCONTENTのINSERTを行う
        /// </summary>
        /// <param name="lstGetData">CONTENT</param>
        /// <param name="nUpdateRows">更新件数</param>
        /// <returns>エラーコード</returns>
        public static Result InsertContent(List<TContent> lstGetData, out int nUpdateRows)
        {
            // Inserts one CONTENT row per element with a caller-supplied CONTENT_ID; nothing here
            // generates IDs.
            Result ret = Result.Success;
            nUpdateRows = 0;

            try
            {
                string strSQL;

                // SQL文の取得
                strSQL = "insert into CONTENT(";
                strSQL += "  CONTENT_ID";
                strSQL += ", FILE_NAME";
                strSQL += ")values(";
                strSQL += "  :CONTENT_ID";
                strSQL += ", :FILE_NAME";
                // On a database error partway through, the rows inserted by earlier elements are
                // already counted in nUpdateRows, and the method returns the Result from
                // ProcOracleException.
                strSQL += ")";

                // コマンドの作成
                using (OracleCommand cmd = new OracleCommand(strSQL, AdrDb._cnn))
                {
                    // SQLの実行回数だけループ
                    foreach (TContent tContent in lstGetData)
                    {
                        // パラメータのバインド
                        cmd.BindByName = true;

                        // パラメータのクリア
                        cmd.Parameters.Clear();

                        // パラメータの設定
                        cmd.Parameters.Add(":CONTENT_ID", tContent.strContentId);
                        cmd.Parameters.Add(":FILE_NAME", tContent.strFileName);

                        // SQLの実行
                        nUpdateRows += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException err)
            {
                ret = ProcOracleException(err);
            }
            catch (Exception err)
            {
                ret = ProcOracleException(err);
            }
            return ret;
        }

        /// <summary>
        /// 指定したCONTENTのINSERTを行う
        /// </summary>
        /// <param name="lstGetData">CONTENT</param>
        /// <param name="nUpdateRows">更新件数</param>
        /// <returns>エラーコード</returns>
        public static Result InsertContentNoAdjust(List<TContent> lstGetData, out int nUpdateRows)
        {
            // Builds and runs the same insert statement and loop as InsertContent, with the same
            // counting and error handling.
            Result ret = Result.Success;
            nUpdateRows = 0;

            try
            {
                string strSQL;

                // SQL文の取得
                strSQL = "insert into CONTENT(";
                strSQL += "  CONTENT_ID";
                strSQL += ", FILE_NAME";
                strSQL += ")values(";
                strSQL += "  :CONTENT_ID";
                strSQL += ", :FILE_NAME";
                strSQL += ")";

                // コマンドの作成
                using (OracleCommand cmd = new OracleCommand(strSQL, AdrDb._cnn))
                {
                    // SQLの実行回数だけループ
                    foreach (TContent tContent in lstGetData)
                    {
                        // パラメータのバインド
                        cmd.BindByName = true;

                        // パラメータのクリア
                        cmd.Parameters.Clear();

                        // パラメータの設定
                        cmd.Parameters.Add(":CONTENT_ID", tContent.strContentId);
                        cmd.Parameters.Add(":FILE_NAME", tContent.strFileName);

                        // SQLの実行
                        nUpdateRows += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException err)
            {
                ret = ProcOracleException(err);
            }
            catch (Exception err)
            {
                ret = ProcOracleException(err);
            }
            return ret;
        }


        /// <summary>
        /// 指定したCONTENTのUPDATEを行う
        /// </summary>
        /// <param name="lstGetData">CONTENT</param>
        /// <param name="nUpdateRows">更新件数</param>
        /// <returns>エラーコード</returns>
        public static Result UpdateContent(List<TContent> lstGetData, out int nUpdateRows)
        {
            Result ret = Result.Success;
            nUpdateRows = 0;

            try
            {
                string strSQL;

                // SQL文の取得
                strSQL = "update CONTENT";
                strSQL += " set";
                strSQL += " FILE_NAME = :FILE_NAME";
                // The placeholders appear FILE_NAME first and CONTENT_ID second, while the
                // parameters are added in the other order. BindByName makes them match by name;
                // positional binding would swap the two values.
                strSQL += " where CONTENT_ID = :CONTENT_ID";

                // コマンドの作成
                using (OracleCommand cmd = new OracleCommand(strSQL, AdrDb._cnn))
                {
                    // SQLの実行回数だけループ
                    foreach (TContent tContent in lstGetData)
                    {
                        // パラメータのバインド
                        cmd.BindByName = true;

                        // パラメータのクリア
                        cmd.Parameters.Clear();

                        // パラメータの設定
                        cmd.Parameters.Add(":CONTENT_ID", tContent.strContentId);
                        cmd.Parameters.Add(":FILE_NAME", tContent.strFileName);

                        // SQLの実行
                        nUpdateRows += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException err)
            {
                // Rows updated before the failure stay counted in nUpdateRows; an element whose
                // CONTENT_ID does not exist adds 0.
                ret = ProcOracleException(err);
            }
            catch (Exception err)
            {
                ret = ProcOracleException(err);
            }
            return ret;
        }

        /// <summary>
        /// 指定したCONTENTのDELETEを行う
        /// </summary>
        /// <param name="lstGetData">CONTENT</param>
        /// <param name="nUpdateRows">更新件数</param>
        /// <returns>エラーコード</returns>
        public static Result DeleteContent(List<TContent> lstGetData, out int nUpdateRows)
        {
            Result ret = Result.Success;
            nUpdateRows = 0;

            try
            {
                string strSQL;

                // SQL文の取得
                strSQL = "delete from CONTENT";
                // Removes CONTENT rows by ID only; IMAGE rows whose content ID columns point at
                // them are not changed here.
                strSQL += " where CONTENT_ID = :CONTENT_ID";

                // コマンドの作成
                using (OracleCommand cmd = new OracleCommand(strSQL, AdrDb._cnn))
                {
                    // SQLの実行回数だけループ
                    foreach (TContent tContent in lstGetData)
                    {
                        // パラメータのバインド
                        cmd.BindByName = true;

                        // パラメータのクリア
                        cmd.Parameters.Clear();

                        // パラメータの設定
                        cmd.Parameters.Add(":CONTENT_ID", tContent.strContentId);

                        // SQLの実行
                        nUpdateRows += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException err)
            {
                ret = ProcOracleException(err);
            }
            catch (Exception err)
            {
                ret = ProcOracleException(err);
            }
            return ret;
        }



        /// <summary>
        /// 指定したCONTENTのDELETEを行う
        /// </summary>
        /// <param name="lststrContentId">CONTENT_ID</param>
        /// <param name="nDeletedRows">削除件数</param>
        /// <returns>エラーコード</returns>
        public static Result DeleteContent(List<string> lststrContentId, out int nDeletedRows)
        {
            Result ret = Result.Success;
            nDeletedRows = 0;

            try
            {
                string strSQL;

                // SQL文の取得
                strSQL = "delete from CONTENT";
                // Same statement as the overload above, taking the IDs directly; a repeated or
                // unknown ID adds 0 to nDeletedRows.
                strSQL += " where CONTENT_ID = :CONTENT_ID";

                // コマンドの作成
                using (OracleCommand cmd = new OracleCommand(strSQL, AdrDb._cnn))
                {
                    // SQLの実行回数だけループ
                    foreach (string strContentId in lststrContentId)
                    {
                        // パラメータのバインド
                        cmd.BindByName = true;

                        // パラメータのクリア
                        cmd.Parameters.Clear();

                        // パラメータの設定
                        cmd.Parameters.Add(":CONTENT_ID", strContentId);

                        // SQLの実行
                        nDeletedRows += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException err)
            {
                ret = ProcOracleException(err);
            }
            catch (Exception err)
            {
                ret = ProcOracleException(err);
            }
            return ret;
        }

        /// <summary>
        /// 指定したCONTENTのDELETEを行う
        /// </summary>
        /// <param name="strContentId">CONTENT_ID</param>
        /// <param name="nDeletedRows">削除行</param>
        /// <returns>エラーコード</returns>
        public static Result DeleteContent(string strContentId, out int nDeletedRows)
        {
            Result ret = Result.Success;
            nDeletedRows = 0;

            try
            {
                string strSQL;

                // SQL文の取得
                strSQL = "delete from CONTENT";
                // Single-ID form: nDeletedRows ends as the number of rows with that CONTENT_ID, or
                // stays 0 if none match or the statement fails.
                strSQL += " where CONTENT_ID = :CONTENT_ID";

                // コマンドの作成
                using (OracleCommand cmd = new OracleCommand(strSQL, AdrDb._cnn))
                {
                    // パラメータのバインド
                    cmd.BindByName = true;

                    // パラメータのクリア
                    cmd.Parameters.Clear();

                    // パラメータの設定
                    cmd.Parameters.Add(":CONTENT_ID", strContentId);

                    // SQLの実行
                    nDeletedRows += cmd.ExecuteNonQuery();
                }
            }
            catch (OracleException err)
            {
                ret = ProcOracleException(err);
            }
            catch (Exception err)
            {
                ret = ProcOracleException(err);
            }
            return ret;
        }
        /// <summary>
        /// 指定したCONTENTの取得
        /// </summary>
        /// <param name="lstGetData">取得条件、取得結果</param>
        /// <param name="nRecNo">レコード番号</param>
        /// <param name="nCount">取得件数</param>
        /// <param name="option">オプション</param>
        /// <returns>エラーコード</returns>
        public static Result SelectContent(List<TContent> lstGetData, int nRecNo, int nCount, SelectOption option)
        {
            Result ret = Result.Success;

            try
            {
                string strSQL;

                // SQL文の取得
                strSQL = "select";

                strSQL += "  CONTENT_ID";
                strSQL += ", FILE_NAME";
                strSQL += " from CONTENT";

                // Where句の作成
                for (int nCountFields = 0; nCountFields < lstGetData.Count; nCountFields++)
                {
                    // The first element opens the where clause and the rest are joined with or. An
                    // empty list adds no where clause, so every CONTENT row is returned.
                    if (nCountFields == 0)
                    {
                        strSQL += " where ";
                    }
                    else
                    {
                        strSQL += " or ";
                    }
                    // IDs are written into the text as quoted literals through EscapeSqlString
                    // rather than bound. Example: an ID a'b becomes CONTENT_ID = 'a''b'.
                    strSQL += " CONTENT_ID = '" + EscapeSqlString(lstGetData[nCountFields].strContentId) + "'";
                }

                // Order句の作成
                strSQL += " order by CONTENT_ID";

                // 「read only」指定
                if (option == SelectOption.ReadOnly)
                {
                    // Locks the returned CONTENT rows, and with nowait fails at once if another
                    // session holds them.
                    strSQL += " for update nowait";
                }

                // 引数で渡されたリストの消去

                lstGetData.Clear();

                // コマンドの作成
                using (OracleCommand cmd = new OracleCommand(strSQL, AdrDb._cnn))
                {
                    // SQLの実行
                    using (OracleDataReader reader = cmd.ExecuteReader())
                    {
                        // 開始レコードまで読み飛ばし
                        for (int i = 0; i < nRecNo; i++)
                        {
                            // Discards the first nRecNo rows of the ID-ordered result without
                            // checking Read.
                            reader.Read();
                        }

                        // 読み込み
                        while (reader.Read())
                        {
                            TContent tAddData = new TContent();
                            AdrDb.SetContentData(ref tAddData, reader);
                            lstGetData.Add(tAddData);
                            // Stops after exactly nCount rows; an nCount of 0 or less returns all
                            // remaining rows.
                            if (lstGetData.Count == nCount)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (OracleException err)
            {
                ret = ProcOracleException(err);
            }
            catch (Exception err)
            {
                ret = ProcOracleException(err);
            }

            return ret;
        }

        /// <summary>
        /// 指定したCONTENTの取得
        /// </summary>
        /// <param name="strContentId">CONTENT_ID</param>
        /// <param name="strFileName">FILE_NAME</param>
        /// <param name="option">オプション</param>
        /// <returns>エラーコード</returns>
        public static Result SelectContent(string strContentId, out string strFileName, SelectOption option)
        {
            Result ret = Result.Success;
            // Set before the query, so it stays empty when no row matches or the query fails.
            strFileName = "";

            try
            {
                string strSQL;

                // SQL文の取得
                strSQL = "select";
                strSQL += "  CONTENT_ID";
                strSQL += ", FILE_NAME";
                strSQL += " from CONTENT";
                // The ID is escaped and quoted into the text, the same way as in the list
                // overload.
                strSQL += " where  CONTENT_ID = '" + EscapeSqlString(strContentId) + "'";

                // 「read only」指定
                if (option == SelectOption.ReadOnly)
                {
                    strSQL += " for update nowait";
                }

                // コマンドの作成
                using (OracleCommand cmd = new OracleCommand(strSQL, AdrDb._cnn))
                {
                    // SQLの実行
                    using (OracleDataReader reader = cmd.ExecuteReader())
                    {
                        // 読み込み
                        while (reader.Read())
                        {
                            // The loop reads every matching row, so if more than one matches, the
                            // file name of the last row read is the one returned.
                            TContent tContent = new TContent();
                            AdrDb.SetContentData(ref tContent, reader);
                            strFileName = tContent.strFileName;
                        }
                    }
                }
            }
            catch (OracleException err)
            {
                ret = ProcOracleException(err);
            }
            catch (Exception err)
            {
                ret = ProcOracleException(err);
            }

            return ret;
        }

        /// <summary>
        /// SQL文字列リテラル用のエスケープ
        /// </summary>
        /// <param name="strValue">対象文字列</param>
        /// <returns>エスケープ後の文字列</returns>
        private static string EscapeSqlString(string strValue)
        {
            // Doubles each single quote so the value stays inside one quoted SQL literal, e.g.
            // it's becomes it''s. A null input is returned as null. This applies only to values
            // placed between single quotes, which is how every caller in this file uses it.
            return (strValue == null) ? null : strValue.Replace("'", "''");
        }

        #endregion
    }
}
