/*
 * Reads and writes the ENV settings row and IMG_ANALYSIS records in Oracle, checks table columns
 * through the user_tab_columns view, and shows a settings-screen error dialog for a Result. Each
 * method that issues SQL builds the statement as a string and runs it through a new OracleCommand
 * on the shared connection _cnn. It catches exceptions and returns the Result from
 * ProcOracleException rather than throwing. ENV is read, updated and normally inserted at NO = 1;
 * SelectEnv is its single reader, and each GetSavePath method calls it and keeps one path field.
 * IMG_ANALYSIS methods take a list, run one statement per element and add up the affected rows in
 * nUpdateRows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Oracle.DataAccess.Client;
using System.Windows.Forms;

namespace LanvoTor
{
    public static partial class AdrDb
    {
        #region //-----< DB内容に関する処理 >-----
        //--------------------------------------------------
        //  ApolloDB メソッド
        //--------------------------------------------------
        #region 内部メソッド

        //--------------------------------------------------
        //  設定画面用 データベースの戻り値をメッセージ出力
        //--------------------------------------------------
        public static bool CheckResultForSystemSetting(Result result, string strTitle)
        {   
            // Only Result.Success returns true. Every other value shows a modal error dialog
            // titled strTitle, which blocks until the user closes it, and then returns false. A
            // caller can therefore stop on a false return without showing a message of its own.
            switch (result)
            {
                case Result.Success:        //  正常終了
                    return true;

                // A transaction that has already begun gets its own message key, separate from the
                // lock case and from the generic failure.
                case Result.AlreadyBeginTrans:
                    MessageBox.Show(AdrCommon.GetLangText("LangMsg0912"), strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error );   //  "すでにトランザクション対象になっています"
                    break;
                    
                // DataLocked has a message key of its own. Any Result value not listed here falls
                // to the default branch and its generic message.
                case Result.DataLocked:     //  データがロックされている
                    MessageBox.Show(AdrCommon.GetLangText("LangMsg0902"), strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error );    //  "正しいユーザーIDとパスワードを入力してください\n入力したユーザーはすでに使用されています"
                    break;

                default:                    //  その他:更新エラー
                    MessageBox.Show(AdrCommon.GetLangText("LangMsg0900"), strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);    //  "処理中にエラーが発生したため\n処理を中断しました"
                    break;
            }

            // Every non-success branch reaches this line after its dialog has been dismissed.
            return false;
        }
        #endregion
        #region ユーザー関数

        //====================== 主にこちらを使用 ======================
        //--------------------------------------------------
        //  テーブルの項目数取得
        //--------------------------------------------------
        public static Result CountColumnsInTable(string strTableName, out int outnColumns)
        {
            // Only the catch blocks change the result, so a query that matches nothing still
            // reports Success.
            Result result = Result.Success;
            // The out parameter is assigned before the try, so it has a value on every exit path.
            // It stays 0 if the query throws.
            outnColumns = 0;

            try
            {
                // The query counts rows of Oracle's user_tab_columns view, which has one row per
                // column of each table in the current user's schema. The name comparison is exact,
                // so the casing passed in must match the dictionary (unquoted names are stored in
                // uppercase).
                string strSql = "";
                strSql += " select count(*)";
                strSql += " from user_tab_columns";
                strSql += " where";
                strSql += " \ttable_name = :TABLE_NAME";

                // A new command on the shared connection is disposed at the end of the block. The
                // connection itself stays open for the other methods.
                using (OracleCommand command = new OracleCommand(strSql, _cnn))
                {
                    // The table name is bound as a parameter rather than pasted into the SQL text.
                    command.Parameters.Add(":TABLE_NAME", strTableName);

                    // An aggregate count(*) with no group by always returns exactly one row. An
                    // unknown table therefore gives 0, not an empty result.
                    using (OracleDataReader reader = command.ExecuteReader())
                    {
                        // 1行取得
                        if (reader.Read())
                        {
                            // For example, a table with 9 columns yields 9.
                            outnColumns = GetIntData(reader, 0);
                        }
                    }
                }
            }
            catch (OracleException ex) //  OracleDBの例外
            {
                // The OracleException clause must come before the general Exception clause,
                // because C# rejects a catch that can never be reached.
                result = ProcOracleException(ex);
            }
            catch (Exception ex) //  +のその他の例外
            {
                // Any non-Oracle exception, such as one raised when the connection cannot run the
                // command, goes to the same handler. outnColumns stays 0.
                result = ProcOracleException(ex);
            }
            return result;
        }
        #endregion

        //--------------------------------------------------
        //  項目の存在チェック
        //--------------------------------------------------
        public static Result DoesTableColumnExist(string strTableName, string strColumnName, out bool outbColumns)
        {
            Result result = Result.Success;
            // Assigned before the try, so a failed query leaves false. A caller must check the
            // Result before reading false as "column absent".
            outbColumns = false;

            try
            {
                // The query filters on both table and column. Column names are unique within a
                // table, so the count is 0 or 1.
                string strSql = "";
                strSql += " select count(*)";
                strSql += " from user_tab_columns";
                strSql += " where";
                strSql += " \ttable_name = :TABLE_NAME";
                strSql += " and\tcolumn_name = :COLUMN_NAME";

                using (OracleCommand command = new OracleCommand(strSql, _cnn))
                {
                    // BindByName is not set, so ODP.NET binds these parameters by position. The
                    // two Add calls must stay in the order in which :TABLE_NAME and :COLUMN_NAME
                    // appear in the SQL.
                    command.Parameters.Add(":TABLE_NAME", strTableName);
                    command.Parameters.Add(":COLUMN_NAME", strColumnName);

                    using (OracleDataReader reader = command.ExecuteReader())
                    {
                        // 1行取得
                        if (reader.Read())
                        {
                            // The count becomes a flag: 1 gives true and 0 gives false.
                            outbColumns =  GetIntData(reader, 0) > 0;
                        }
                    }
                }
            }
            catch (OracleException ex) //  OracleDBの例外
            {
                // On failure outbColumns keeps the false set before the try.
                result = ProcOracleException(ex);
            }
            catch (Exception ex) //  +のその他の例外
            {
                result = ProcOracleException(ex);
            }
            return result;
        }


        // =========================================
        // CTリスト
        // =========================================
        //--------------------------------------------------
        //  SELECT処理 汎用
        //--------------------------------------------------
        public static Result GetRefListCtPc(EnListIdCtPc enListIdCtPc, out string strGetStr)
        {
            // ToString("D") formats the enum as its underlying integer, so a member whose value is
            // 3 is passed as "3". Together with the list type _strListTypeCtPc, this string is the
            // key handed to GetRefList.
            return GetRefList(_strListTypeCtPc, enListIdCtPc.ToString("D"), out strGetStr);
        }

        //--------------------------------------------------
        //  UPDATE処理 汎用
        //--------------------------------------------------
        public static Result SetRefListCtPc(EnListIdCtPc enListIdCtPc, string strSetStr)
        {
            // This uses the same key shape as GetRefListCtPc, so a value written with an enum
            // member here is read back by that method with the same member.
            return SetRefList(_strListTypeCtPc, enListIdCtPc.ToString("D"), strSetStr);
        }

        //--------------------------------------------------
        //  Selectしたデーターのセット
        //--------------------------------------------------
        private static void SetEnvData(ref TEnv tEnv, OracleDataReader reader)           //  SELECT項目のセット
        {
            // Ordinals 0 to 8 follow the select list in SelectEnv exactly. Adding, removing or
            // reordering a column there needs the same change here, or fields would receive the
            // wrong column.
            tEnv.nNo = GetIntData(reader, 0);
            tEnv.strClinicName = GetStringData(reader, 1);
            tEnv.nChairCnt = GetIntData(reader, 2);
            tEnv.strSavePathMovie = GetStringData(reader, 3);
            tEnv.strSavePath2d = GetStringData(reader, 4);
            tEnv.strSavePath3d = GetStringData(reader, 5);
            tEnv.strSavePathBackup = GetStringData(reader, 6);
            tEnv.strSavePathBackup3d = GetStringData(reader, 7);
            tEnv.strSavePathBackupMovie = GetStringData(reader, 8);
        }

        // =========================================
        // 環境設定
        // =========================================
        //--------------------------------------------------
        //  INSERT処理  環境設定
        //  0件:未更新、                  戻り値Success
        //  0件以上:更新                  戻り値Success
        //  OracleException               戻り値OracleException
        //  上記以外のException          戻り値UnknownException
        //--------------------------------------------------
        public static Result InsertEnv(TEnv tEnv, out int nUpdateRows)
        {
            Result result = Result.Success;
            // nUpdateRows stays 0 if the insert throws.
            nUpdateRows = 0;

            try
            {
                // SQL文作成
                string strSql = "";
                // NO is the literal 1, so tEnv.nNo is ignored and the row created is the one that
                // UpdateEnv and SelectEnv address with where NO = 1. What a second call does when
                // a NO = 1 row already exists depends on the table's constraints.
                strSql += "insert into ENV(";
                strSql += "  NO ";
                strSql += ", CLINIC_NAME ";
                strSql += ", CHAIR_CNT ";
                strSql += ", SAVE_PATH_MOVIE ";
                strSql += ", SAVE_PATH_2D ";
                strSql += ", SAVE_PATH_3D ";
                strSql += ", SAVE_PATH_BACKUP ";
                strSql += ", SAVE_PATH_BACKUP_3D ";
                strSql += ", SAVE_PATH_BACKUP_MOVIE ";
                strSql += ")values(";
                strSql += "  1 ";
                strSql += ", :CLINIC_NAME ";
                strSql += ", :CHAIR_CNT ";
                strSql += ", :SAVE_PATH_MOVIE ";
                strSql += ", :SAVE_PATH_2D ";
                strSql += ", :SAVE_PATH_3D ";
                strSql += ", :SAVE_PATH_BACKUP ";
                strSql += ", :SAVE_PATH_BACKUP_3D ";
                strSql += ", :SAVE_PATH_BACKUP_MOVIE ";
                strSql += ")";

                using (OracleCommand command = new OracleCommand(strSql, _cnn))
                {
                    // With BindByName set to true, parameters are matched to placeholders by name,
                    // so the order of the Add calls below does not matter.
                    command.BindByName = true;          // パラメータバインドをパラメータ名指定にする
                    command.Parameters.Clear();
                    command.Parameters.Add(":CLINIC_NAME", tEnv.strClinicName);
                    command.Parameters.Add(":CHAIR_CNT", tEnv.nChairCnt);
                    command.Parameters.Add(":SAVE_PATH_MOVIE", tEnv.strSavePathMovie);
                    command.Parameters.Add(":SAVE_PATH_2D", tEnv.strSavePath2d);
                    command.Parameters.Add(":SAVE_PATH_3D", tEnv.strSavePath3d);
                    command.Parameters.Add(":SAVE_PATH_BACKUP", tEnv.strSavePathBackup);
                    command.Parameters.Add(":SAVE_PATH_BACKUP_3D", tEnv.strSavePathBackup3d);
                    command.Parameters.Add(":SAVE_PATH_BACKUP_MOVIE", tEnv.strSavePathBackupMovie);

                    // This is a single-row insert, so nUpdateRows is 1 when the statement
                    // succeeds.
                    nUpdateRows += command.ExecuteNonQuery();
                }
            }
            catch (OracleException ex) //  OracleDBの例外
            {
                result = ProcOracleException(ex);
            }
            catch (Exception ex) //  +のその他の例外
            {
                result = ProcOracleException(ex);
            }
            return result;
        }

        //-------------------------------------------------------
        //  INSERT処理  NO Adjust あり  環境設定 
        //  0件:未更新、                  戻り値Success
        //  0件以上:更新                  戻り値Success
        //  OracleException               戻り値OracleException
        //  上記以外のException          戻り値UnknownException
        //-------------------------------------------------------
        public static Result InsertEnvNoAdjust(TEnv tEnv, out int nUpdateRows)
        {
            Result result = Result.Success;
            nUpdateRows = 0;

            try
            {
                // SQL文作成
                string strSql = "";
                strSql += "insert into ENV(";
                strSql += "  NO ";
                strSql += ", CLINIC_NAME ";
                strSql += ", CHAIR_CNT ";
                strSql += ", SAVE_PATH_MOVIE ";
                strSql += ", SAVE_PATH_2D ";
                strSql += ", SAVE_PATH_3D ";
                strSql += ", SAVE_PATH_BACKUP ";
                strSql += ", SAVE_PATH_BACKUP_3D ";
                strSql += ", SAVE_PATH_BACKUP_MOVIE ";
                strSql += ")values(";
                // Unlike InsertEnv, NO is bound from tEnv.nNo, so the row key is whatever the
                // caller supplies. Only a row with NO = 1 is later read by SelectEnv or changed by
                // UpdateEnv.
                strSql += "  :NO ";
                strSql += ", :CLINIC_NAME ";
                strSql += ", :CHAIR_CNT ";
                strSql += ", :SAVE_PATH_MOVIE ";
                strSql += ", :SAVE_PATH_2D ";
                strSql += ", :SAVE_PATH_3D ";
                strSql += ", :SAVE_PATH_BACKUP ";
                strSql += ", :SAVE_PATH_BACKUP_3D ";
                strSql += ", :SAVE_PATH_BACKUP_MOVIE ";
                strSql += ")";

                using (OracleCommand command = new OracleCommand(strSql, _cnn))
                {
                    command.BindByName = true;          // パラメータバインドをパラメータ名指定にする
                    command.Parameters.Clear();
                    // :NO is added first, but with binding by name its position does not matter.
                    command.Parameters.Add(":NO", tEnv.nNo);
                    command.Parameters.Add(":CLINIC_NAME", tEnv.strClinicName);
                    command.Parameters.Add(":CHAIR_CNT", tEnv.nChairCnt);
                    command.Parameters.Add(":SAVE_PATH_MOVIE", tEnv.strSavePathMovie);
                    command.Parameters.Add(":SAVE_PATH_2D", tEnv.strSavePath2d);
                    command.Parameters.Add(":SAVE_PATH_3D", tEnv.strSavePath3d);
                    command.Parameters.Add(":SAVE_PATH_BACKUP", tEnv.strSavePathBackup);
                    command.Parameters.Add(":SAVE_PATH_BACKUP_3D", tEnv.strSavePathBackup3d);
                    command.Parameters.Add(":SAVE_PATH_BACKUP_MOVIE", tEnv.strSavePathBackupMovie);

                    // One row is inserted, so success gives 1. A failure, for example a duplicate
                    // key if the table forbids one, leaves 0 and a non-success Result.
                    nUpdateRows += command.ExecuteNonQuery();
                }
            }
            catch (OracleException ex) //  OracleDBの例外
            {
                result = ProcOracleException(ex);
            }
            catch (Exception ex) //  +のその他の例外
            {
                result = ProcOracleException(ex);
            }
            return result;
        }


        //--------------------------------------------------
        //  UPDATE処理  環境設定  
        //  0件:未更新、                  戻り値Success
        //  0件以上:更新                  戻り値Success
        //  OracleException               戻り値OracleException
        //  上記以外のException           戻り値UnknownException
        //--------------------------------------------------
        public static Result UpdateEnv(TEnv tEnv, out int nUpdateRows)
        {
            Result result = Result.Success;
            nUpdateRows = 0;

            try
            {
                // SQL文作成
                string strSql = "";
                strSql += "update ENV";
                strSql += " set";
                // Setting NO to 1 on the row already selected by NO = 1 leaves the key unchanged.
                strSql += "  NO                 = 1";
                strSql += ", CLINIC_NAME        = :CLINIC_NAME";
                strSql += ", CHAIR_CNT          = :CHAIR_CNT";
                strSql += ", SAVE_PATH_MOVIE    = :SAVE_PATH_MOVIE";
                strSql += ", SAVE_PATH_2D       = :SAVE_PATH_2D";
                strSql += ", SAVE_PATH_3D       = :SAVE_PATH_3D";
                strSql += ", SAVE_PATH_BACKUP   = :SAVE_PATH_BACKUP";
                strSql += ", SAVE_PATH_BACKUP_3D    = :SAVE_PATH_BACKUP_3D";
                strSql += ", SAVE_PATH_BACKUP_MOVIE = :SAVE_PATH_BACKUP_MOVIE";
                // Only the NO = 1 row is targeted. If that row does not exist, ExecuteNonQuery
                // returns 0 and the method still returns Success, so a caller can only tell that
                // nothing was written from nUpdateRows being 0.
                strSql += " where NO = 1";

                using (OracleCommand command = new OracleCommand(strSql, _cnn))
                {
                    command.BindByName = true;          // パラメータバインドをパラメータ名指定にする
                    command.Parameters.Clear();
                    command.Parameters.Add(":CLINIC_NAME", tEnv.strClinicName);
                    command.Parameters.Add(":CHAIR_CNT", tEnv.nChairCnt);
                    command.Parameters.Add(":SAVE_PATH_MOVIE", tEnv.strSavePathMovie);
                    command.Parameters.Add(":SAVE_PATH_2D", tEnv.strSavePath2d);
                    command.Parameters.Add(":SAVE_PATH_3D", tEnv.strSavePath3d);
                    command.Parameters.Add(":SAVE_PATH_BACKUP", tEnv.strSavePathBackup);
                    command.Parameters.Add(":SAVE_PATH_BACKUP_3D", tEnv.strSavePathBackup3d);
                    command.Parameters.Add(":SAVE_PATH_BACKUP_MOVIE", tEnv.strSavePathBackupMovie);

                    // Normally 0 or 1, unless the table holds more than one NO = 1 row.
                    nUpdateRows += command.ExecuteNonQuery();
                }
            }
            catch (OracleException ex) //  OracleDBの例外
            {
                result = ProcOracleException(ex);
            }
            catch (Exception ex) //  +のその他の例外
            {
                result = ProcOracleException(ex);
            }
            return result;
        }
        //--------------------------------------------------
        //  SELECT処理  環境設定
        //  取得データーは１件以上あるのが原則
        //  0件:未更新                    戻り値Success
        //  0件以上:更新                  戻り値Success
        //  OracleException               戻り値OracleException
        //  上記以外のException      戻り値UnknownException
        //--------------------------------------------------
        public static Result SelectEnv(ref TEnv tEnv, SelectOption option)
        {
            // tEnv is passed by ref and is written only when a row is read. If ENV has no NO = 1
            // row, the caller's values stay untouched and Success is returned.
            Result result = Result.Success;
            try
            {
                // SQL文作成
                string strSql = "";
                strSql += "select";
                strSql += "  NO";
                strSql += ", CLINIC_NAME";
                strSql += ", CHAIR_CNT";
                strSql += ", SAVE_PATH_MOVIE";
                strSql += ", SAVE_PATH_2D";
                strSql += ", SAVE_PATH_3D";
                strSql += ", SAVE_PATH_BACKUP";
                strSql += ", SAVE_PATH_BACKUP_3D";
                strSql += ", SAVE_PATH_BACKUP_MOVIE";
                strSql += " from ENV";
                strSql += " where NO = 1";

                // 行ロックする設定なら
                if (option == SelectOption.Lock)
                {
                    // In Oracle, for update nowait locks the selected row until the current
                    // transaction ends. If another session already holds that lock, Oracle raises
                    // an error at once instead of waiting, and the catch below turns that error
                    // into the returned Result.
                    strSql += " for update nowait";
                }

                using (OracleCommand command = new OracleCommand(strSql, _cnn))
                {
                    using (OracleDataReader reader = command.ExecuteReader())
                    {
                        // The loop ends with break, so it copies at most the first row. Any
                        // further rows with NO = 1 are ignored.
                        while (reader.Read())
                        {
                            SetEnvData(ref tEnv, reader);
                            break;
                        }
                    }
                }
            }
            catch (OracleException ex) //  OracleDBの例外
            {
                // If SetEnvData throws partway, tEnv keeps the fields assigned before the failure,
                // even though a non-success Result is returned.
                result = ProcOracleException(ex);
            }
            catch (Exception ex) //  +のその他の例外
            {
                result = ProcOracleException(ex);
            }

            return result;
        }

        //--------------------------------------------------
        //  SELECT処理  保存パスを取得
        //  戻り値 SUCCESS:OK、それ以外はNG 
        //  取得データーは１件以上が原則
        //  0件以上:更新                  戻り値Success
        //  OracleException               戻り値OracleException
        //  上記以外のException      戻り値UnknownException
        //--------------------------------------------------
        public static Result GetSavePath2d(out string strPath)
        {
            Result result = Result.Success;
            // strPath stays "" only when SelectEnv fails.
            strPath = "";

            // A fresh TEnv is the target. If ENV has no NO = 1 row, SelectEnv still succeeds, and
            // strPath then gets whatever strSavePath2d holds in a newly created TEnv rather than
            // the "" assigned above.
            TEnv tGetData = new TEnv();

            // SelectOption.None adds no for update clause, so reading a path takes no row lock.
            result = SelectEnv(ref tGetData, SelectOption.None);

            // Any failure from SelectEnv is passed straight back to the caller.
            if (result != Result.Success)
            { return result; }

            strPath = tGetData.strSavePath2d;

            return Result.Success;
        }
        /// <summary>
        /// This follows the same steps as GetSavePath2d but returns strSavePath3d. Each GetSavePath
        /// call runs its own full SELECT, so reading several paths costs one query per path.
        /// </summary>
        public static Result GetSavePath3d(out string strPath)
        {
            Result result = Result.Success;
            strPath = "";

            TEnv tGetData = new TEnv();

            result = SelectEnv(ref tGetData, SelectOption.None);

            if (result != Result.Success)
            { return result; }

            strPath = tGetData.strSavePath3d;

            return Result.Success;
        }
        /// <summary>
        /// Same steps as GetSavePath2d, returning strSavePathMovie. If no row exists it returns the
        /// value a new TEnv holds for that field.
        /// </summary>
        public static Result GetSavePathMovie(out string strPath)
        {
            Result result = Result.Success;
            strPath = "";

            TEnv tGetData = new TEnv();

            result = SelectEnv(ref tGetData, SelectOption.None);

            if (result != Result.Success)
            { return result; }

            strPath = tGetData.strSavePathMovie;

            return Result.Success;
        }
        /// <summary>
        /// Same steps as GetSavePath2d, returning strSavePathBackup from the NO = 1 row.
        /// </summary>
        public static Result GetSavePathBackup(out string strPath)
        {
            Result result = Result.Success;
            strPath = "";

            TEnv tGetData = new TEnv();

            result = SelectEnv(ref tGetData, SelectOption.None);

            if (result != Result.Success)
            { return result; }

            strPath = tGetData.strSavePathBackup;

            return Result.Success;
        }
        /// <summary>
        /// Same steps as GetSavePath2d, returning strSavePathBackup3d. Any error Result from
        /// SelectEnv is returned with strPath left as "".
        /// </summary>
        public static Result GetSavePathBackup3D(out string strPath)
        {
            Result result = Result.Success;
            strPath = "";

            TEnv tGetData = new TEnv();

            result = SelectEnv(ref tGetData, SelectOption.None);

            if (result != Result.Success)
            { return result; }

            strPath = tGetData.strSavePathBackup3d;

            return Result.Success;
        }
        /// <summary>
        /// Same steps as GetSavePath2d, returning strSavePathBackupMovie.
        /// </summary>
        public static Result GetSavePathBackupMovie(out string strPath)
        {
            Result result = Result.Success;
            strPath = "";

            TEnv tGetData = new TEnv();

            result = SelectEnv(ref tGetData, SelectOption.None);

            if (result != Result.Success)
            { return result; }

            strPath = tGetData.strSavePathBackupMovie;

            return Result.Success;
        }

        //--------------------------------------------------
        //  Selectしたデーターのセット
        //  2D画像解析設定
        //--------------------------------------------------
        private static void SetImgAnalysisData(ref TImgAnalysis tImgAnalysis, OracleDataReader reader)           //  SELECT項目のセット
        {
            // Ordinals 0 to 23 follow the IMG_ANALYSIS column order used by the inserts below,
            // from PTT_ID first to AMOUNT last. Any query whose reader is passed here must list
            // its columns in that order.
            tImgAnalysis.nPttId = GetIntData(reader, 0);
            tImgAnalysis.nImgId = GetIntData(reader, 1);
            tImgAnalysis.nWindowId = GetIntData(reader, 2);
            // CALIBRATION, CONTRAST and GAMMA are read with GetDecimalData. The other numeric
            // columns are read as integers.
            tImgAnalysis.nCalibration = GetDecimalData(reader, 3);
            tImgAnalysis.nRotation = GetIntData(reader, 4);
            tImgAnalysis.strMirror = GetStringData(reader, 5);
            tImgAnalysis.nBrightness = GetIntData(reader, 6);
            tImgAnalysis.nContrast = GetDecimalData(reader, 7);
            tImgAnalysis.nGamma = GetDecimalData(reader, 8);
            tImgAnalysis.nSharp = GetIntData(reader, 9);
            tImgAnalysis.nSmooth = GetIntData(reader, 10);
            tImgAnalysis.strReverseFlg = GetStringData(reader, 11);
            tImgAnalysis.strColorFlg = GetStringData(reader, 12);
            tImgAnalysis.strLayerFlg = GetStringData(reader, 13);
            tImgAnalysis.nWindowTop = GetIntData(reader, 14);
            tImgAnalysis.nWindowLeft = GetIntData(reader, 15);
            tImgAnalysis.nWindowRight = GetIntData(reader, 16);
            tImgAnalysis.nWindowBottom = GetIntData(reader, 17);
            tImgAnalysis.strDispStatus = GetStringData(reader, 18);
            tImgAnalysis.strDispFlg = GetStringData(reader, 19);
            tImgAnalysis.nFiller1 = GetIntData(reader, 20);
            tImgAnalysis.nFiller2 = GetIntData(reader, 21);
            tImgAnalysis.nRadius = GetIntData(reader, 22);
            tImgAnalysis.nAmount = GetIntData(reader, 23);
        }

        // =========================================
        // 2D画像解析記録
        // =========================================
        //--------------------------------------------------
        //  INSERT処理 2D画像解析記録
        //  0件:未更新、                  戻り値Success
        //  0件以上:更新                  戻り値Success
        //  OracleException               戻り値OracleException
        //  上記以外のException          戻り値UnknownException
        //--------------------------------------------------
        public static Result InsertImgAnalysis(List<TImgAnalysis> lstGetData, out int nUpdateRows)
        {
            Result result = Result.Success;
            // This holds the running total of affected rows across all list elements. It is 0
            // before any statement runs.
            nUpdateRows = 0;

            try
            {
                // SQL文作成
                string strSql = "";
                // The statement text is built once and reused for every list element; only the
                // bound values change between executions.
                strSql += "insert into IMG_ANALYSIS(";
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
                strSql += ")values(";
                strSql += "  :PTT_ID";
                strSql += ", :IMG_ID";
                strSql += ", :WINDOW_ID";
                strSql += ", :CALIBRATION";
                strSql += ", :ROTATION";
                strSql += ", :MIRROR";
                strSql += ", :BRIGHTNESS";
                strSql += ", :CONTRAST";
                strSql += ", :GAMMA";
                strSql += ", :SHARP";
                strSql += ", :SMOOTH";
                strSql += ", :REVERSE_FLG";
                strSql += ", :COLOR_FLG";
                strSql += ", :LAYER_FLG";
                strSql += ", :WINDOW_TOP";
                strSql += ", :WINDOW_LEFT";
                strSql += ", :WINDOW_RIGHT";
                strSql += ", :WINDOW_BOTTOM";
                strSql += ", :DISP_STATUS";
                strSql += ", :DISP_FLG";
                strSql += ", :FILLER1";
                strSql += ", :FILLER2";
                strSql += ", :RADIUS";
                strSql += ", :AMOUNT";
                strSql += ")";

                using (OracleCommand command = new OracleCommand(strSql, _cnn))
                {
                    // An empty list runs nothing and returns Success with 0 rows. A null list
                    // throws inside the try and is handled by the general catch.
                    foreach (TImgAnalysis data in lstGetData)
                    {
                        command.BindByName = true;          // パラメータバインドをパラメータ名指定にする
                        // The command is reused across elements, so clearing is required. Without
                        // it, each pass would add another 24 parameters with duplicate names.
                        command.Parameters.Clear();
                        command.Parameters.Add(":PTT_ID", data.nPttId);
                        command.Parameters.Add(":IMG_ID", data.nImgId);
                        command.Parameters.Add(":WINDOW_ID", data.nWindowId);
                        command.Parameters.Add(":CALIBRATION", data.nCalibration);
                        command.Parameters.Add(":ROTATION", data.nRotation);
                        // Flag normalization: "1" stays "1", and any other value, including null,
                        // "" or "2", becomes "0". The stored MIRROR is therefore always "1" or
                        // "0", and REVERSE_FLG, COLOR_FLG and LAYER_FLG below are treated the same
                        // way.
                        command.Parameters.Add(":MIRROR", (data.strMirror == "1") ? "1" : "0");
                        command.Parameters.Add(":BRIGHTNESS", data.nBrightness);
                        command.Parameters.Add(":CONTRAST", data.nContrast);
                        command.Parameters.Add(":GAMMA", data.nGamma);
                        command.Parameters.Add(":SHARP", data.nSharp);
                        command.Parameters.Add(":SMOOTH", data.nSmooth);
                        command.Parameters.Add(":REVERSE_FLG", (data.strReverseFlg == "1") ? "1" : "0" );
                        command.Parameters.Add(":COLOR_FLG", (data.strColorFlg == "1") ? "1" : "0");
                        command.Parameters.Add(":LAYER_FLG", (data.strLayerFlg == "1") ? "1" : "0" );
                        command.Parameters.Add(":WINDOW_TOP", data.nWindowTop);
                        command.Parameters.Add(":WINDOW_LEFT", data.nWindowLeft);
                        command.Parameters.Add(":WINDOW_RIGHT", data.nWindowRight);
                        command.Parameters.Add(":WINDOW_BOTTOM", data.nWindowBottom);
                        // DISP_STATUS and DISP_FLG are bound as given, without the "1"/"0"
                        // normalization applied to the four flags above.
                        command.Parameters.Add(":DISP_STATUS", data.strDispStatus);
                        command.Parameters.Add(":DISP_FLG", data.strDispFlg);
                        command.Parameters.Add(":FILLER1", data.nFiller1);
                        command.Parameters.Add(":FILLER2", data.nFiller2);
                        command.Parameters.Add(":RADIUS", data.nRadius);
                        command.Parameters.Add(":AMOUNT", data.nAmount);

                        // Each element adds its affected count, so three successful inserts give
                        // 3. If the second element throws, the loop stops with nUpdateRows at 1
                        // and later elements are not attempted. This method neither commits nor
                        // rolls back the first insert.
                        nUpdateRows += command.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException ex) //  OracleDBの例外
            {
                // Both catch clauses end the whole batch, and the count reflects only the
                // statements that completed.
                result = ProcOracleException(ex);
            }
            catch (Exception ex) //  +のその他の例外
            {
                result = ProcOracleException(ex);
            }

            return result;
        }

        //-------------------------------------------------------
        //  INSERT処理 NO Adjust あり 2D画像解析記録
        //  0件:未更新、                  戻り値Success
        //  0件以上:更新                  戻り値Success
        //  OracleException               戻り値OracleException
        //  上記以外のException          戻り値UnknownException
        //-------------------------------------------------------
        public static Result InsertImgAnalysisNoAdjust(List<TImgAnalysis> lstGetData, out int nUpdateRows)
        {
            Result result = Result.Success;
            nUpdateRows = 0;

            try
            {
                // SQL文作成
                string strSql = "";
                // The statement is identical to InsertImgAnalysis; the two methods differ only in
                // how the flag values are bound.
                strSql += "insert into IMG_ANALYSIS(";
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
                strSql += ")values(";
                strSql += "  :PTT_ID";
                strSql += ", :IMG_ID";
                strSql += ", :WINDOW_ID";
                strSql += ", :CALIBRATION";
                strSql += ", :ROTATION";
                strSql += ", :MIRROR";
                strSql += ", :BRIGHTNESS";
                strSql += ", :CONTRAST";
                strSql += ", :GAMMA";
                strSql += ", :SHARP";
                strSql += ", :SMOOTH";
                strSql += ", :REVERSE_FLG";
                strSql += ", :COLOR_FLG";
                strSql += ", :LAYER_FLG";
                strSql += ", :WINDOW_TOP";
                strSql += ", :WINDOW_LEFT";
                strSql += ", :WINDOW_RIGHT";
                strSql += ", :WINDOW_BOTTOM";
                strSql += ", :DISP_STATUS";
                strSql += ", :DISP_FLG";
                strSql += ", :FILLER1";
                strSql += ", :FILLER2";
                strSql += ", :RADIUS";
                strSql += ", :AMOUNT";
                strSql += ")";

                using (OracleCommand command = new OracleCommand(strSql, _cnn))
                {
                    // An empty list executes nothing and returns Success with 0.
                    foreach (TImgAnalysis data in lstGetData)
                    {
                        command.BindByName = true;          // パラメータバインドをパラメータ名指定にする
                        // Clearing is needed for the same reason as in InsertImgAnalysis: the
                        // command object is shared by every iteration.
                        command.Parameters.Clear();
                        command.Parameters.Add(":PTT_ID", data.nPttId);
                        command.Parameters.Add(":IMG_ID", data.nImgId);
                        command.Parameters.Add(":WINDOW_ID", data.nWindowId);
                        command.Parameters.Add(":CALIBRATION", data.nCalibration);
                        command.Parameters.Add(":ROTATION", data.nRotation);
                        // MIRROR, REVERSE_FLG, COLOR_FLG and LAYER_FLG are bound exactly as held
                        // in the record, with no normalization. A null or any other string reaches
                        // the column unchanged, subject to the column's own constraints.
                        command.Parameters.Add(":MIRROR", data.strMirror);
                        command.Parameters.Add(":BRIGHTNESS", data.nBrightness);
                        command.Parameters.Add(":CONTRAST", data.nContrast);
                        command.Parameters.Add(":GAMMA", data.nGamma);
                        command.Parameters.Add(":SHARP", data.nSharp);
                        command.Parameters.Add(":SMOOTH", data.nSmooth);
                        command.Parameters.Add(":REVERSE_FLG", data.strReverseFlg );
                        command.Parameters.Add(":COLOR_FLG", data.strColorFlg );
                        command.Parameters.Add(":LAYER_FLG", data.strLayerFlg );
                        command.Parameters.Add(":WINDOW_TOP", data.nWindowTop);
                        command.Parameters.Add(":WINDOW_LEFT", data.nWindowLeft);
                        command.Parameters.Add(":WINDOW_RIGHT", data.nWindowRight);
                        command.Parameters.Add(":WINDOW_BOTTOM", data.nWindowBottom);
                        command.Parameters.Add(":DISP_STATUS", data.strDispStatus);
                        command.Parameters.Add(":DISP_FLG", data.strDispFlg);
                        command.Parameters.Add(":FILLER1", data.nFiller1);
                        command.Parameters.Add(":FILLER2", data.nFiller2);
                        command.Parameters.Add(":RADIUS", data.nRadius);
                        command.Parameters.Add(":AMOUNT", data.nAmount);

                        // The count adds up per element in the same way as InsertImgAnalysis. A
                        // failure partway leaves the count of the elements that came before it.
                        nUpdateRows += command.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException ex) //  OracleDBの例外
            {
                result = ProcOracleException(ex);
            }
            catch (Exception ex) //  +のその他の例外
            {
                result = ProcOracleException(ex);
            }

            return result;
        }

        //--------------------------------------------------
        //  UPDATE処理 2D画像解析記録
        //  0件:未更新、                  戻り値Success
        //  0件以上:更新                  戻り値Success
        //  OracleException               戻り値OracleException
        //  上記以外のException           戻り値UnknownException
        //--------------------------------------------------
        public static Result UpdateImgAnalysis(List<TImgAnalysis> lstGetData, out int nUpdateRows)
        {
            Result result = Result.Success;
            nUpdateRows = 0;
            try
            {
                // SQL文作成
                string strSql = "";
                // PTT_ID and IMG_ID appear only in the where clause and are not in the set list,
                // so this method cannot change the key of an existing record.
                strSql += "update IMG_ANALYSIS";
                strSql += " set";
                strSql += "  WINDOW_ID       = :WINDOW_ID";
                strSql += ", CALIBRATION     = :CALIBRATION";
                strSql += ", ROTATION        = :ROTATION";
                strSql += ", MIRROR          = :MIRROR";
                strSql += ", BRIGHTNESS      = :BRIGHTNESS";
                strSql += ", CONTRAST        = :CONTRAST";
                strSql += ", GAMMA           = :GAMMA";
                strSql += ", SHARP           = :SHARP";
                strSql += ", SMOOTH          = :SMOOTH";
                strSql += ", REVERSE_FLG     = :REVERSE_FLG";
                strSql += ", COLOR_FLG       = :COLOR_FLG";
                strSql += ", LAYER_FLG       = :LAYER_FLG";
                strSql += ", WINDOW_TOP      = :WINDOW_TOP";
                strSql += ", WINDOW_LEFT     = :WINDOW_LEFT";
                strSql += ", WINDOW_RIGHT    = :WINDOW_RIGHT";
                strSql += ", WINDOW_BOTTOM   = :WINDOW_BOTTOM";
                strSql += ", DISP_STATUS     = :DISP_STATUS";
                strSql += ", DISP_FLG        = :DISP_FLG";
                strSql += ", FILLER1         = :FILLER1";
                strSql += ", FILLER2         = :FILLER2";
                strSql += ", RADIUS          = :RADIUS";
                strSql += ", AMOUNT          = :AMOUNT";
                // Each element updates every row that matches its PTT_ID and IMG_ID pair. A pair
                // with no row adds 0 without raising an error, so a total lower than the list
                // length shows that some records were missing.
                strSql += " where PTT_ID = :PTT_ID";
                strSql += " AND IMG_ID = :IMG_ID";

                using (OracleCommand command = new OracleCommand(strSql, _cnn))
                {
                    // Elements are applied in list order. If two elements share a key pair, the
                    // later one's values are the ones left in the row.
                    foreach (TImgAnalysis data in lstGetData)
                    {
                        command.BindByName = true;          // パラメータバインドをパラメータ名指定にする
                        command.Parameters.Clear();
                        // The key values are bound first, but with binding by name their position
                        // relative to the set parameters does not matter.
                        command.Parameters.Add(":PTT_ID", data.nPttId);
                        command.Parameters.Add(":IMG_ID", data.nImgId);
                        command.Parameters.Add(":WINDOW_ID", data.nWindowId);
                        command.Parameters.Add(":CALIBRATION", data.nCalibration);
                        command.Parameters.Add(":ROTATION", data.nRotation);
                        // Flags are bound as given, as in InsertImgAnalysisNoAdjust. An update can
                        // therefore store a value other than "1" or "0", unlike InsertImgAnalysis.
                        command.Parameters.Add(":MIRROR", data.strMirror);
                        command.Parameters.Add(":BRIGHTNESS", data.nBrightness);
                        command.Parameters.Add(":CONTRAST", data.nContrast);
                        command.Parameters.Add(":GAMMA", data.nGamma);
                        command.Parameters.Add(":SHARP", data.nSharp);
                        command.Parameters.Add(":SMOOTH", data.nSmooth);
                        command.Parameters.Add(":REVERSE_FLG", data.strReverseFlg);
                        command.Parameters.Add(":COLOR_FLG", data.strColorFlg);
                        command.Parameters.Add(":LAYER_FLG", data.strLayerFlg);
                        command.Parameters.Add(":WINDOW_TOP", data.nWindowTop);
                        command.Parameters.Add(":WINDOW_LEFT", data.nWindowLeft);
                        command.Parameters.Add(":WINDOW_RIGHT", data.nWindowRight);
                        command.Parameters.Add(":WINDOW_BOTTOM", data.nWindowBottom);
                        command.Parameters.Add(":DISP_STATUS", data.strDispStatus);
                        command.Parameters.Add(":DISP_FLG", data.strDispFlg);
                        command.Parameters.Add(":FILLER1", data.nFiller1);
                        command.Parameters.Add(":FILLER2", data.nFiller2);
                        command.Parameters.Add(":RADIUS", data.nRadius);
                        command.Parameters.Add(":AMOUNT", data.nAmount);

                        // ExecuteNonQuery returns the number of rows this element's update
                        // touched, normally 0 or 1 per key pair.
                        nUpdateRows += command.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException ex) //  OracleDBの例外
            {
                // An Oracle error stops the loop. Rows updated by earlier elements are neither
                // committed nor rolled back here.
                result = ProcOracleException(ex);
            }
            catch (Exception ex) //  +のその他の例外
            {
                // A null list or any other non-Oracle failure is reported through the same
                // handler, with nUpdateRows holding the rows counted so far.
                result = ProcOracleException(ex);
            }

            return result;
        }
        #endregion
    }
}
