/*
 * Reads and writes Oracle tables for login users, devices, fixed texts (TEIKEI), reference-list
 * entries and receipts, all over the shared connection _cnn. Each method builds its SQL text, runs
 * it, and turns any exception into a Result through ProcOracleException instead of throwing, so
 * callers must check the returned value. Select methods use the caller's list two ways: its
 * entries first form the where clause, then the list is cleared and refilled with the rows read.
 * Write methods reuse one command for a whole list, rebinding parameters per item and summing the
 * affected-row counts into an out value. Only IncrementApplyCnt opens and ends a transaction
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Oracle.DataAccess.Client;

namespace LanvoTor
{
    public static partial class AdrDb
    {
        #region SelectLoginUser
        /// <summary>
        /// Reads LOGIN_USER rows into lstGetData, with paging: the list entries act as an ID
        /// filter, nRecNo rows are skipped and at most nCount rows are kept. Rows come back in
        /// ascending ID order, so a page means the same thing from call to call.
        /// </summary>
        public static Result SelectLoginUser(
            List<TLoginUser> lstGetData
            , int nRecNo
            , int nCount
            , SelectOption option
            )
        {
            // Stays Success unless an exception is caught, so an empty result is still Success.
            Result Res = Result.Success;

            try
            {
                string strSQL, strWhere;
                // Records whether " where " has already been written, so that later filters are
                // joined with " or " instead.
                bool bWhereFrag = false;

                strSQL = "select";
                strSQL += "  ID";
                strSQL += ", USERNAME";
                strSQL += ", PASSWORD";
                strSQL += " from LOGIN_USER";

                // Each entry whose nId is set adds one "ID = n" group. For ids {3, -1, 7} the text
                // becomes "where ( ID = 3 ) or ( ID = 7 )". If the list is empty or every nId is
                // -1, no where clause is written and all users are read.
                for (int nIdx = 0; nIdx < lstGetData.Count; nIdx++)
                {
                    strWhere = "";
                    // -1 means that entry carries no filter, so it adds nothing to the query.
                    if (lstGetData[nIdx].nId != -1)
                    {
                        strWhere += " ID = ";
                        // The integer goes straight into the SQL text rather than through a bind
                        // parameter. As an int it can only add digits and a minus sign.
                        strWhere += Convert.ToString(lstGetData[nIdx].nId);
                    }

                    if (strWhere != "")
                    {
                        if (bWhereFrag == false)
                        {
                            strSQL += " where ( " + strWhere + " ) ";
                            bWhereFrag = true;
                        }
                        else
                        {
                            strSQL += " or ( " + strWhere + " ) ";
                        }
                    }
                }

                // A fixed order keeps the row skipping below consistent between calls.
                strSQL += " order by id asc ";

                if (option == SelectOption.ForUpdate)
                {
                    // With nowait, Oracle raises an error at once instead of waiting if another
                    // session holds a lock on one of the rows. That error ends up in the catch
                    // below as a non-success Result.
                    strSQL += " for update nowait";
                }

                // The filter is already part of strSQL, so the list can now collect results. If
                // execution fails after this point, the caller receives whatever rows were added
                // so far together with the error Result.
                lstGetData.Clear();

                // SQLコマンドオブジェクトを生成
                using (var command = new OracleCommand(strSQL, _cnn))
                {

                    // SQL(SELECT文)を実行
                    using (var reader = command.ExecuteReader())
                    {
                        // Reads and throws away the first nRecNo rows, so nRecNo is a 0-based
                        // start offset. With nRecNo 20 and nCount 10 the list gets the 21st to
                        // 30th rows.
                        for (int i = 0; i < nRecNo; i++)
                        {
                            reader.Read();
                        }

                        while (reader.Read())
                        {
                            TLoginUser tLoginUser = new TLoginUser();

                            SetLoginUserData(ref tLoginUser, reader);
                            lstGetData.Add(tLoginUser);

                            //指定件数で抜ける
                            if (lstGetData.Count == nCount)
                            {
                                // Stops once nCount rows are collected. Count is already at least
                                // 1 when this is checked, so an nCount of 0 or less never matches
                                // and every remaining row is read.
                                break;
                            }
                        }
                    }
                }
            }
            catch (OracleException oe)
            {
                // Both handlers pass the exception to ProcOracleException, which decides the
                // Result returned to the caller.
                Res = ProcOracleException(oe);
            }
            catch (Exception e)
            {
                Res = ProcOracleException(e);
            }

            return Res;
        }
        #endregion

        #region DEVICE
        #region DEVICE共通

        /// <summary>
        /// Copies one DEVICE row from the reader into tDevice. The column indexes 0 to 15 must
        /// match the select list order in SelectDevice, from DEVICE_ID to MODEL_CD, so reordering
        /// that list means changing these indexes too. Contrast, gamma and calibration are read as
        /// decimals and the other numeric settings as integers.
        /// </summary>
        private static void SetDeviceData(ref TDevice tDevice, OracleDataReader reader)
        {
            tDevice.nDeviceId = GetIntData(reader, 0);
            tDevice.strName = GetStringData(reader, 1);
            tDevice.strSensorType = GetStringData(reader, 2);

            tDevice.nInitBrightness = GetIntData(reader, 3);
            tDevice.nInitContrast = GetDecimalData(reader, 4);
            tDevice.nInitGamma = GetDecimalData(reader, 5);
            tDevice.nInitSharp = GetIntData(reader, 6);
            tDevice.nInitSmooth = GetIntData(reader, 7);
            tDevice.nInitRadius = GetIntData(reader, 8);
            tDevice.nInitAmount = GetIntData(reader, 9);
            tDevice.nInitCal = GetDecimalData(reader, 10);
            tDevice.nInitZoom = GetIntData(reader, 11);
            tDevice.nInitRes = GetIntData(reader, 12);
            tDevice.nApplyCnt = GetIntData(reader, 13);
            // Index 14 is CNT_CLRT_DATE, the time that ClearDeviceApplyCnt last reset APPLY_CNT.
            tDevice.dtCntClrtDate = GetDateTimeData(reader, 14);
            tDevice.strModelCd = GetStringData(reader, 15);
        }
        #endregion

        #region insert

        #region insertDevice
        /// <summary>
        /// Inserts one DEVICE row per list entry, writing all sixteen columns from the entry.
        /// nUpdateRows returns the sum of inserted rows. The method neither commits nor rolls back,
        /// so rows inserted before a failing entry are left to the caller's transaction handling.
        /// </summary>
        public static Result InsertDevice(List<TDevice> lstGetData, out int nUpdateRows)
        {
            Result Res = Result.Success;
            nUpdateRows = 0;

            try
            {
                string strSQL;

                // whereフレーズ
                strSQL = "insert into DEVICE(";
                strSQL += "  DEVICE_ID";
                strSQL += ", NAME";
                strSQL += ", SENSOR_TYPE";
                strSQL += ", INIT_BRIGHTNESS";
                strSQL += ", INIT_CONTRAST";
                strSQL += ", INIT_GAMMA";
                strSQL += ", INIT_SHARP";
                strSQL += ", INIT_SMOOTH";
                strSQL += ", INIT_RADIUS";
                strSQL += ", INIT_AMOUNT";
                strSQL += ", INIT_CAL";
                strSQL += ", INIT_ZOOM";
                strSQL += ", INIT_RES";
                strSQL += ", APPLY_CNT";
                strSQL += ", CNT_CLRT_DATE";
                strSQL += ", MODEL_CD";
                strSQL += ")values(";
                strSQL += "  :DEVICE_ID";
                strSQL += ", :NAME";
                strSQL += ", :SENSOR_TYPE";
                strSQL += ", :INIT_BRIGHTNESS";
                strSQL += ", :INIT_CONTRAST";
                strSQL += ", :INIT_GAMMA";
                strSQL += ", :INIT_SHARP";
                strSQL += ", :INIT_SMOOTH";
                strSQL += ", :INIT_RADIUS";
                strSQL += ", :INIT_AMOUNT";
                strSQL += ", :INIT_CAL";
                strSQL += ", :INIT_ZOOM";
                strSQL += ", :INIT_RES";
                strSQL += ", :APPLY_CNT";
                strSQL += ", :CNT_CLRT_DATE";
                strSQL += ", :MODEL_CD";
                strSQL += ")";

                // SQLコマンドオブジェクトを生成
                using (var command = new OracleCommand(strSQL, _cnn))
                {
                    foreach (var dv in lstGetData)
                    {
                        // With BindByName set, ODP.NET matches parameters by their names instead
                        // of by the order they are added. This is what lets the Add calls follow
                        // any order.
                        command.BindByName = true; // コマンドバインディングモードを修正
                        // The same command is reused for every entry, so the previous entry's
                        // parameters must be removed before new ones are added.
                        command.Parameters.Clear();

                        command.Parameters.Add(":DEVICE_ID", dv.nDeviceId);
                        command.Parameters.Add(":NAME", dv.strName);
                        command.Parameters.Add(":SENSOR_TYPE", dv.strSensorType);
                        command.Parameters.Add(":INIT_BRIGHTNESS", dv.nInitBrightness);
                        command.Parameters.Add(":INIT_CONTRAST", dv.nInitContrast);
                        command.Parameters.Add(":INIT_GAMMA", dv.nInitGamma);
                        command.Parameters.Add(":INIT_SHARP", dv.nInitSharp);
                        command.Parameters.Add(":INIT_SMOOTH", dv.nInitSmooth);
                        command.Parameters.Add(":INIT_RADIUS", dv.nInitRadius);
                        command.Parameters.Add(":INIT_AMOUNT", dv.nInitAmount);
                        command.Parameters.Add(":INIT_CAL", dv.nInitCal);
                        command.Parameters.Add(":INIT_ZOOM", dv.nInitZoom);
                        command.Parameters.Add(":INIT_RES", dv.nInitRes);
                        command.Parameters.Add(":APPLY_CNT", dv.nApplyCnt);
                        command.Parameters.Add(":CNT_CLRT_DATE", dv.dtCntClrtDate);
                        command.Parameters.Add(":MODEL_CD", dv.strModelCd);

                        // SQL(更新系)を実行 追加レコード数を返す
                        nUpdateRows += command.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException oe)
            {
                Res = ProcOracleException(oe);
            }
            catch (Exception e)
            {
                Res = ProcOracleException(e);
            }

            return Res;
        }
        #endregion

        #region insertDeviceNoAdjust
        /// <summary>
        /// Builds the same INSERT statement and binds the same sixteen values as InsertDevice, and
        /// also sums the inserted rows into nUpdateRows.
        /// </summary>
        public static Result InsertDeviceNoAdjust(List<TDevice> lstGetData, out int nUpdateRows)
        {
            Result Res = Result.Success;
            nUpdateRows = 0;

            try
            {
                string strSQL;

                // whereフレーズ
                strSQL = "insert into DEVICE(";
                strSQL += "  DEVICE_ID";
                strSQL += ", NAME";
                strSQL += ", SENSOR_TYPE";
                strSQL += ", INIT_BRIGHTNESS";
                strSQL += ", INIT_CONTRAST";
                strSQL += ", INIT_GAMMA";
                strSQL += ", INIT_SHARP";
                strSQL += ", INIT_SMOOTH";
                strSQL += ", INIT_RADIUS";
                strSQL += ", INIT_AMOUNT";
                strSQL += ", INIT_CAL";
                strSQL += ", INIT_ZOOM";
                strSQL += ", INIT_RES";
                strSQL += ", APPLY_CNT";
                strSQL += ", CNT_CLRT_DATE";
                strSQL += ", MODEL_CD";
                strSQL += ")values(";
                strSQL += "  :DEVICE_ID";
                strSQL += ", :NAME";
                strSQL += ", :SENSOR_TYPE";
                strSQL += ", :INIT_BRIGHTNESS";
                strSQL += ", :INIT_CONTRAST";
                strSQL += ", :INIT_GAMMA";
                strSQL += ", :INIT_SHARP";
                strSQL += ", :INIT_SMOOTH";
                strSQL += ", :INIT_RADIUS";
                strSQL += ", :INIT_AMOUNT";
                strSQL += ", :INIT_CAL";
                strSQL += ", :INIT_ZOOM";
                strSQL += ", :INIT_RES";
                strSQL += ", :APPLY_CNT";
                strSQL += ", :CNT_CLRT_DATE";
                strSQL += ", :MODEL_CD";
                strSQL += ")";

                // SQLコマンドオブジェクトを生成
                using (var command = new OracleCommand(strSQL, _cnn))
                {
                    foreach (var dv in lstGetData)
                    {
                        command.BindByName = true; // コマンドバインディングモードを修正
                        command.Parameters.Clear();

                        command.Parameters.Add(":DEVICE_ID", dv.nDeviceId);
                        command.Parameters.Add(":NAME", dv.strName);
                        command.Parameters.Add(":SENSOR_TYPE", dv.strSensorType);
                        command.Parameters.Add(":INIT_BRIGHTNESS", dv.nInitBrightness);
                        command.Parameters.Add(":INIT_CONTRAST", dv.nInitContrast);
                        command.Parameters.Add(":INIT_GAMMA", dv.nInitGamma);
                        command.Parameters.Add(":INIT_SHARP", dv.nInitSharp);
                        command.Parameters.Add(":INIT_SMOOTH", dv.nInitSmooth);
                        command.Parameters.Add(":INIT_RADIUS", dv.nInitRadius);
                        command.Parameters.Add(":INIT_AMOUNT", dv.nInitAmount);
                        command.Parameters.Add(":INIT_CAL", dv.nInitCal);
                        command.Parameters.Add(":INIT_ZOOM", dv.nInitZoom);
                        command.Parameters.Add(":INIT_RES", dv.nInitRes);
                        command.Parameters.Add(":APPLY_CNT", dv.nApplyCnt);
                        command.Parameters.Add(":CNT_CLRT_DATE", dv.dtCntClrtDate);
                        command.Parameters.Add(":MODEL_CD", dv.strModelCd);

                        // SQL(更新系)を実行 追加レコード数を返す
                        nUpdateRows += command.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException oe)
            {
                Res = ProcOracleException(oe);
            }
            catch (Exception e)
            {
                Res = ProcOracleException(e);
            }

            return Res;
        }
        #endregion
        #endregion

        #region update

        #region updateDevice
        /// <summary>
        /// Overwrites every non-key column of each device matched by DEVICE_ID with the entry's
        /// values. Fields that the caller did not fill are written as their defaults. nUpdateRows
        /// sums the matched rows, so an ID that is not in the table adds 0 and raises no error.
        /// </summary>
        public static Result UpdateDevice(List<TDevice> lstGetData, out int nUpdateRows)
        {
            Result Res = Result.Success;
            nUpdateRows = 0;

            try
            {
                string strSQL;

                // whereフレーズ
                strSQL = "update DEVICE";
                strSQL += " set";
                strSQL += "  NAME            = :NAME";
                strSQL += ", SENSOR_TYPE     = :SENSOR_TYPE";
                strSQL += ", INIT_BRIGHTNESS = :INIT_BRIGHTNESS";
                strSQL += ", INIT_CONTRAST   = :INIT_CONTRAST";
                strSQL += ", INIT_GAMMA      = :INIT_GAMMA";
                strSQL += ", INIT_SHARP      = :INIT_SHARP";
                strSQL += ", INIT_SMOOTH     = :INIT_SMOOTH";
                strSQL += ", INIT_RADIUS     = :INIT_RADIUS";
                strSQL += ", INIT_AMOUNT     = :INIT_AMOUNT";
                strSQL += ", INIT_CAL        = :INIT_CAL";
                strSQL += ", INIT_ZOOM       = :INIT_ZOOM";
                strSQL += ", INIT_RES        = :INIT_RES";
                strSQL += ", APPLY_CNT       = :APPLY_CNT";
                strSQL += ", CNT_CLRT_DATE   = :CNT_CLRT_DATE";
                strSQL += ", MODEL_CD        = :MODEL_CD";
                strSQL += " where DEVICE_ID = :DEVICE_ID";

                // SQLコマンドオブジェクトを生成
                using (var command = new OracleCommand(strSQL, _cnn))
                {
                    foreach (var dv in lstGetData)
                    {
                        command.BindByName = true; // コマンドバインディングモードを修正
                        command.Parameters.Clear();

                        // DEVICE_ID comes first here while it is last in the SQL, and gamma is
                        // added before brightness. Both orders work only because BindByName
                        // matches parameters by name.
                        command.Parameters.Add(":DEVICE_ID", dv.nDeviceId);
                        command.Parameters.Add(":NAME", dv.strName);
                        command.Parameters.Add(":SENSOR_TYPE", dv.strSensorType);
                        command.Parameters.Add(":INIT_GAMMA", dv.nInitGamma);
                        command.Parameters.Add(":INIT_BRIGHTNESS", dv.nInitBrightness);
                        command.Parameters.Add(":INIT_CONTRAST", dv.nInitContrast);
                        command.Parameters.Add(":INIT_SHARP", dv.nInitSharp);
                        command.Parameters.Add(":INIT_SMOOTH", dv.nInitSmooth);
                        command.Parameters.Add(":INIT_RADIUS", dv.nInitRadius);
                        command.Parameters.Add(":INIT_AMOUNT", dv.nInitAmount);
                        command.Parameters.Add(":INIT_CAL", dv.nInitCal);
                        command.Parameters.Add(":INIT_ZOOM", dv.nInitZoom);
                        command.Parameters.Add(":INIT_RES", dv.nInitRes);
                        command.Parameters.Add(":APPLY_CNT", dv.nApplyCnt);
                        command.Parameters.Add(":CNT_CLRT_DATE", dv.dtCntClrtDate);
                        command.Parameters.Add(":MODEL_CD", dv.strModelCd);

                        // SQL(更新系)を実行 更新レコード数を返す
                        nUpdateRows += command.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException oe)
            {
                Res = ProcOracleException(oe);
            }
            catch (Exception e)
            {
                Res = ProcOracleException(e);
            }

            return Res;
        }
        #endregion
        #endregion

        #region select

        #region selectDevice
        /// <summary>
        /// Reads DEVICE rows ordered by DEVICE_ID, skipping nRecNo rows and keeping at most nCount
        /// of them. The incoming entries select which devices to read. Unlike SelectLoginUser there
        /// is no -1 marker: every entry adds a DEVICE_ID group, and an empty list reads all
        /// devices.
        /// </summary>
        public static Result SelectDevice(List<TDevice> lstGetData, int nRecNo, int nCount, SelectOption option)
        {
            Result Res = Result.Success;

            try
            {
                string strSQL;

                // selectSQL文
                strSQL = "select";
                strSQL += "  DEVICE_ID";
                strSQL += ", NAME";
                strSQL += ", SENSOR_TYPE";
                strSQL += ", INIT_BRIGHTNESS";
                strSQL += ", INIT_CONTRAST";
                strSQL += ", INIT_GAMMA";
                strSQL += ", INIT_SHARP";
                strSQL += ", INIT_SMOOTH";
                strSQL += ", INIT_RADIUS";
                strSQL += ", INIT_AMOUNT";
                strSQL += ", INIT_CAL";
                strSQL += ", INIT_ZOOM";
                strSQL += ", INIT_RES";
                strSQL += ", APPLY_CNT";
                strSQL += ", CNT_CLRT_DATE";
                strSQL += ", MODEL_CD";
                strSQL += " from DEVICE";

                // where句
                for (int nIdx = 0; nIdx < lstGetData.Count; nIdx++)
                {
                    // The first entry opens the where clause and the rest are joined with or. For
                    // ids 5 and 9 the text reads " where  (   DEVICE_ID = 5 ) or  (   DEVICE_ID =
                    // 9 )".
                    if (nIdx == 0)
                    {
                        strSQL += " where ";
                    }
                    else
                    {
                        strSQL += " or ";
                    }
                    strSQL += " (";
                    strSQL += "   DEVICE_ID = " + Convert.ToString(lstGetData[nIdx].nDeviceId);
                    strSQL += " )";
                }

                // order by句
                strSQL += " order by DEVICE_ID";

                if (option == SelectOption.ForUpdate)
                {
                    // Same nowait locking as in SelectLoginUser: a row locked by another session
                    // makes the query fail at once rather than wait.
                    strSQL += " for update nowait";
                }

                // コレクションをクリア
                lstGetData.Clear();

                // SQLコマンドオブジェクトを生成
                using (var command = new OracleCommand(strSQL, _cnn))
                {

                    // SQL(SELECT文)を実行
                    using (var reader = command.ExecuteReader())
                    {
                        // Discards the first nRecNo rows, so paging starts at 0-based row nRecNo.
                        for (int i = 0; i < nRecNo; i++)
                        {
                            reader.Read();
                        }

                        while (reader.Read())
                        {
                            TDevice tDevice = new TDevice();

                            SetDeviceData(ref tDevice, reader);

                            lstGetData.Add(tDevice);

                            //指定件数で抜ける
                            if (lstGetData.Count == nCount)
                            {
                                // An nCount of 0 or less never equals Count, which is at least 1
                                // here, so every remaining row is read.
                                break;
                            }
                        }
                    }
                }
            }
            catch (OracleException oe)
            {
                Res = ProcOracleException(oe);
            }
            catch (Exception e)
            {
                Res = ProcOracleException(e);
            }

            return Res;
        }
        #endregion

        #region GetDeviceCount
        /// <summary>
        /// Returns the number of DEVICE rows through nDeviceCount. It stays 0 if the query fails.
        /// count(DEVICE_ID) counts rows whose DEVICE_ID is not null, and the query always yields
        /// exactly one row.
        /// </summary>
        public static Result GetDeviceCount(out int nDeviceCount)
        {
            Result Res = Result.Success;
            nDeviceCount = 0;

            try
            {
                string strSQL;

                // selectSQL文
                strSQL = "select";
                strSQL += "  count(DEVICE_ID)";
                strSQL += "  from DEVICE";

                // SQLコマンドオブジェクトを生成
                using (var command = new OracleCommand(strSQL, _cnn))
                {
                    // SQL(SELECT文)を実行
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // count() always returns one row, so this loop runs exactly once.
                            nDeviceCount = GetIntData(reader, 0);
                        }
                    }
                }
            }
            catch (OracleException oe)
            {
                Res = ProcOracleException(oe);
            }
            catch (Exception e)
            {
                Res = ProcOracleException(e);
            }

            return Res;
        }
        #endregion
        #endregion

        /// <summary>
        /// Resets a device's APPLY_CNT to 0 and stamps CNT_CLRT_DATE with the database server's
        /// SYSDATE rather than the client clock. nUpdateRows is 0 when no device has that ID, and
        /// the Result is still Success in that case.
        /// </summary>
        public static Result ClearDeviceApplyCnt(int nDeviceId, out int nUpdateRows)
        {
            Result Res = Result.Success;
            nUpdateRows = 0;

            try
            {
                string strSQL;

                // whereフレーズ
                strSQL = "update DEVICE";
                strSQL += " set";
                strSQL += "  APPLY_CNT      = 0";
                strSQL += ", CNT_CLRT_DATE  = SYSDATE";
                strSQL += " where DEVICE_ID = :DEVICE_ID";

                // SQLコマンドオブジェクトを生成
                using (var command = new OracleCommand(strSQL, _cnn))
                {
                    command.BindByName = true; // コマンドバインディングモードを修正
                    command.Parameters.Clear();

                    command.Parameters.Add(":DEVICE_ID", nDeviceId);

                    // SQL(更新系)を実行 更新レコード数を返す
                    nUpdateRows = command.ExecuteNonQuery();
                }
            }
            catch (OracleException oe)
            {
                Res = ProcOracleException(oe);
            }
            catch (Exception e)
            {
                Res = ProcOracleException(e);
            }

            return Res;
        }

        #region delete

        #region deleteDevice
        /// <summary>
        /// Deletes each device in the list by its DEVICE_ID only; the entries' other fields are
        /// ignored. nDeleteRows sums the deleted rows, so IDs that are not present add 0.
        /// </summary>
        public static Result DeleteDevice(List<TDevice> lstGetData, out int nDeleteRows)
        {
            Result Res = Result.Success;
            nDeleteRows = 0;

            try
            {
                string strSQL;

                // whereフレーズ
                strSQL = "delete from DEVICE";
                strSQL += " where DEVICE_ID = :DEVICE_ID";

                // SQLコマンドオブジェクトを生成
                using (var command = new OracleCommand(strSQL, _cnn))
                {
                    foreach (var dv in lstGetData)
                    {
                        command.BindByName = true; // コマンドバインディングモードを修正
                        command.Parameters.Clear();

                        command.Parameters.Add(":DEVICE_ID", dv.nDeviceId);

                        // SQL(更新系)を実行 削除レコード数を返す
                        nDeleteRows += command.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException oe)
            {
                Res = ProcOracleException(oe);
            }
            catch (Exception e)
            {
                Res = ProcOracleException(e);
            }

            return Res;
        }
        #endregion

        #endregion

        /// <summary>
        /// DEVICE情報の適用回数を更新
        /// </summary>
        /// <param name="nDevId"></param>
        /// <returns></returns>
        public static Result IncrementApplyCnt(int nDevId)
        {
            // Adds one to a device's apply count by reading the whole record, changing the count
            // in memory and writing the record back through UpdateDevice. For example, a stored
            // APPLY_CNT of 4 becomes 5.
            int nRow = 0;
            Result Res;

            TDevice tDevice = new TDevice() { nDeviceId = nDevId };
            List<TDevice> lstDevice = new List<TDevice>() { tDevice };
            // Reads the single device whose ID is nDevId, using no row lock. If the read fails or
            // finds no device, the method returns Error before any transaction is opened.
            Res = SelectDevice(lstDevice, 0, 1, SelectOption.None);
            if (!CheckResult(Res) || lstDevice.Count <= 0)
            {
                return Result.Error;
            }

            tDevice = lstDevice[0];
            tDevice.nApplyCnt++;

            // Clearing and re-adding makes the list hold exactly the incremented record, which is
            // then passed to UpdateDevice.
            lstDevice.Clear();
            lstDevice.Add(tDevice);

            try
            {
                BeginTrans();

                Res = UpdateDevice(lstDevice, out nRow);
                // If CheckResult rejects the update result, or no row matched, the method returns
                // Error from inside the try. The finally block below then undoes the open
                // transaction.
                if (!CheckResult(Res) || nRow <= 0)
                {
                    return Result.Error;
                }

                Commit();
            }
            finally
            {
                // Runs on every exit from the try, including the early return of Error. It rolls
                // back whenever IsBeginTrans reports an open transaction.
                if (IsBeginTrans)
                {
                    Rollback();
                }
            }
            return Result.Success;
        }
        #endregion

        #region TEIKEI
        #region 
        /// <summary>
        /// teikeiのset
        /// </summary>
        /// <returns></returns>
        private static void SetTeikeiData(ref TTeikei tTeikei, OracleDataReader reader)
        {
            // Index 0 is NO and index 1 is TEXT, the select order used in SelectTeikei. The TEXT
            // column is stored in strTeikeiName.
            tTeikei.nNo = GetIntData(reader, 0);
            tTeikei.strTeikeiName = GetStringData(reader, 1);
        }
        #endregion

        /// <summary>
        /// 定型文をinsert
        /// </summary>
        /// <param name="tTeikei"></param>
        /// <returns></returns>
        public static Result InsertTeikei(TTeikei tTeikei)
        {
            // Inserts a single TEIKEI row. The affected-row count is discarded, so the Result only
            // reports whether an exception occurred.
            Result Res = Result.Success;

            try
            {
                string strSQL;

                // whereフレーズ
                strSQL = "insert into TEIKEI(";
                strSQL += "  NO";
                strSQL += ", TEXT";
                strSQL += ")values(";
                strSQL += "  :NO";
                strSQL += ", :TEXT";
                strSQL += ")";

                // SQLコマンドオブジェクトを生成
                using (var command = new OracleCommand(strSQL, _cnn))
                {
                    command.BindByName = true; // コマンドバインディングモードを修正
                    command.Parameters.Clear();

                    command.Parameters.Add(":NO", tTeikei.nNo);
                    command.Parameters.Add(":TEXT", tTeikei.strTeikeiName);

                    // SQL(更新系)を実行 追加レコード数を返す
                    command.ExecuteNonQuery();
                }
            }
            catch (OracleException oe)
            {
                Res = ProcOracleException(oe);
            }
            catch (Exception e)
            {
                Res = ProcOracleException(e);
            }

            return Res;
        }

        /// <summary>
        /// 定型文をinsert（更新系を返す）
        /// </summary>
        /// <param name="tTeikei"></param>
        /// <returns></returns>
        public static Result InsertTeikeiNoAdjust(List<TTeikei> tTeikei, out int nUpdateRows)
        {
            // Inserts one TEIKEI row per list entry and sums the inserted rows into nUpdateRows. A
            // failing entry stops the loop, leaving the earlier rows inserted and counted.
            Result Res = Result.Success;
            nUpdateRows = 0;

            try
            {
                string strSQL;


                // whereフレーズ
                strSQL = "insert into TEIKEI(";
                strSQL += "  NO";
                strSQL += ", TEXT";
                strSQL += ")values(";
                strSQL += "  :NO";
                strSQL += ", :TEXT ";
                strSQL += ")";

                // SQLコマンドオブジェクトを生成
                using (var command = new OracleCommand(strSQL, _cnn))
                {
                    foreach (var tei in tTeikei)
                    {
                        command.BindByName = true; // コマンドバインディングモードを修正
                        command.Parameters.Clear();

                        command.Parameters.Add(":NO", tei.nNo);
                        command.Parameters.Add(":TEXT", tei.strTeikeiName);

                        // SQL(更新系)を実行 追加レコード数を返す
                        nUpdateRows += command.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException oe)
            {
                Res = ProcOracleException(oe);
            }
            catch (Exception e)
            {
                Res = ProcOracleException(e);
            }

            return Res;
        }

        /// <summary>
        /// 定型文をupdate
        /// </summary>
        /// <param name="tTeikei"></param>
        /// <returns></returns>
        public static Result UpdateTeikei(TTeikei tTeikei)
        {
            // Replaces the TEXT of the row keyed by NO. If no row has that NO, nothing changes and
            // the Result is still Success, because the row count is not checked.
            Result Res = Result.Success;

            try
            {
                string strSQL;

                // whereフレーズ
                strSQL = "update TEIKEI";

                strSQL += " set";
                strSQL += " TEXT = :TEXT";
                strSQL += " where NO = :NO";

                // SQLコマンドオブジェクトを生成
                using (var command = new OracleCommand(strSQL, _cnn))
                {
                    command.BindByName = true; // コマンドバインディングモードを修正
                    command.Parameters.Clear();

                    command.Parameters.Add(":NO", tTeikei.nNo);
                    command.Parameters.Add(":TEXT", tTeikei.strTeikeiName);

                    // SQL(更新系)を実行 更新レコード数を返す
                    command.ExecuteNonQuery();
                }
            }
            catch (OracleException oe)
            {
                Res = ProcOracleException(oe);
            }
            catch (Exception e)
            {
                Res = ProcOracleException(e);
            }

            return Res;
        }

        /// <summary>
        /// 定型文をdelete
        /// </summary>
        /// <param name="tTeikei"></param>
        /// <returns></returns>
        public static Result DeleteTeikei(TTeikei tTeikei)
        {
            // Deletes the row keyed by tTeikei.nNo; only that field is used. A NO that does not
            // exist still yields Success.
            Result Res = Result.Success;

            try
            {
                string strSQL;

                // whereフレーズ

                strSQL = "delete from TEIKEI";
                strSQL += " where NO = :NO";

                // SQLコマンドオブジェクトを生成
                using (var command = new OracleCommand(strSQL, _cnn))
                {
                    command.BindByName = true; // コマンドバインディングモードを修正
                    command.Parameters.Clear();

                    command.Parameters.Add(":NO", tTeikei.nNo);

                    // SQL(更新系)を実行 更新レコード数を返す
                    command.ExecuteNonQuery();
                }
            }
            catch (OracleException oe)
            {
                Res = ProcOracleException(oe);
            }
            catch (Exception e)
            {
                Res = ProcOracleException(e);
            }

            return Res;
        }

        /// <summary>
        /// 定型文をselect
        /// </summary>
        /// <param name="tTeikei"></param>
        /// <returns></returns>
        public static Result SelectTeikei(List<TTeikei> tTeikei, int ncount, SelectOption option)
        {
            // Reads all TEIKEI rows ordered by NO, with no filter and no row skipping. The list is
            // not cleared first, so rows are appended after what the caller passed, and those
            // entries count toward ncount. A list already holding 2 items with ncount 5 receives 3
            // more rows.
            Result Res = Result.Success;

            try
            {
                string strSQL;

                // selectSQL文
                strSQL = "select";
                strSQL += "  NO";
                strSQL += ", TEXT";
                strSQL += " from TEIKEI";
                strSQL += " order by NO";

                if (option == SelectOption.ForUpdate)
                {
                    strSQL += " for update nowait";
                }

                // SQLコマンドオブジェクトを生成
                using (var command = new OracleCommand(strSQL, _cnn))
                {

                    // SQL(SELECT文)を実行
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            TTeikei tTei = new TTeikei();

                            SetTeikeiData(ref tTei, reader);
                            tTeikei.Add(tTei);

                            //指定件数で抜ける
                            if (tTeikei.Count == ncount)
                            {
                                // The check uses the list's total Count. If ncount is 0 or less,
                                // or below the number of entries already in the list, it never
                                // matches and every row is read.
                                break;
                            }
                        }
                    }
                }
            }
            catch (OracleException oe)
            {
                Res = ProcOracleException(oe);
            }
            catch (Exception e)
            {
                Res = ProcOracleException(e);
            }

            return Res;

        }
        #endregion

        #region REFLIST
        /// <summary>
        /// 作業者IDの登録
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public static bool RegistLogon(int UserID)
        {
            // Records the user ID as a reference-list entry of type _LOGON, keyed by this PC's
            // name, with the ID as text. For UserID 12 the entry's name is "12".
            TRefList List = new TRefList();

            List.strListType = _LOGON;
            List.strListId = AdrCommon.GetPcName();
            List.strName = UserID.ToString();

            int uprow;
            var lstList = new List<TRefList>();
            // Two lists hold the same entry: lstList goes to SelectRefList and is judged only by
            // its Count afterwards, while lstListup keeps the entry to write.
            var lstListup = new List<TRefList>();
            lstList.Add(List);
            lstListup.Add(List);

            Result Res = SelectRefList(lstList, 0, 0, SelectOption.None);
            // If the PC already has a logon entry it is updated, otherwise one is inserted. A
            // failed select also leads to the insert branch. The row count in uprow is ignored.
            if (Res == Result.Success && lstList.Count > 0)
            {
                // Selectで取得できた場合はUpdate
                Res = UpdateRefList(lstListup, out uprow);
            }
            else
            {
                Res = InsertRefList(lstListup, out uprow);
            }
            // 取得確認
            if (Res == Result.Success)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 作業者IDの取得
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public static bool GetLogonUserID(out int UserID)
        {
            // Starts at -1 so the value is defined even when the lookup fails.
            UserID = -1;

            // 参照リストより、自分がlogonしている作業者IDを取り出す(PCNameで比較）
            string logonno;
            Result Res = GetRefList(_LOGON, AdrCommon.GetPcName(), out logonno);
            if (Res == Result.Success)
            {
                // TryParse sets UserID to 0 when the text is not a number, so it is put back to
                // -1. The method still returns true in that case, because true only means that
                // GetRefList succeeded.
                if (int.TryParse(logonno, out UserID) == false)
                {
                    UserID = -1;
                }
                return true;
            }
            return false;
        }
        #endregion

        #region 参照リスト未登録
        #region GetRefListFree
        /// <summary>
        /// 参照リストから未登録用文字列を取得
        /// </summary>
        /// <param name="strGetStr"></param>
        /// <returns></returns>
        public static Result GetRefListFree(out string strGetStr)
        {
            // Reads the entry under the fixed type and ID pair _strListTypeFree and
            // _strListIdFree. SetRefListFree writes to the same pair.
            return GetRefList(_strListTypeFree, _strListIdFree, out strGetStr);
        }
        #endregion

        #region SetRefListFree
        /// <summary>
        /// 参照リストから未登録用文字列を設定
        /// </summary>
        /// <param name="strSetStr"></param>
        /// <returns></returns>
        public static Result SetRefListFree(string strSetStr)
        {
            return SetRefList(_strListTypeFree, _strListIdFree, strSetStr);
        }
        #endregion
        #endregion

        #region 参照リスト未登録キーワード
        #region GetRefListKeyword
        /// <summary>
        /// 参照リストから未登録キーワードを取得
        /// </summary>
        /// <param name="enListIdKeyword"></param>
        /// <param name="strGetStr"></param>
        /// <returns></returns>
        /// <remarks>
        /// 参照リストから設定を取得する单一メソッド
        /// </remarks>
        public static Result GetRefListKeyword(EnListIdKeyword enListIdKeyword, out string strGetStr)
        {
            // The list ID is the enum value formatted with at least two digits: 3 becomes "03", 12
            // stays "12" and 123 stays "123". SetRefListKeyword uses the same format, so a value
            // written for one enum member can be read back under that member.
            return GetRefList(_strListTypeKeyword, string.Format("{0,0:D2}", (int)enListIdKeyword), out strGetStr);
        }
        #endregion

        #region GetRefListKeywordAll
        /// <summary>
        /// 参照リストから設定を取得する全体メソッド
        /// </summary>
        /// <param name="srdRefList"></param>
        /// <returns></returns>
        public static Result GetRefListKeywordAll(out SortedDictionary<string, string> srdRefList)
        {
            // Loads every keyword entry into a dictionary keyed by list ID. The selection is
            // passed as one entry that carries only the keyword list type.
            List<TRefList> lstRefList = new List<TRefList>();

            TRefList tRefList = new TRefList();
            // The dictionary is created before the select, so on failure the caller still gets an
            // empty dictionary along with Error.
            srdRefList = new SortedDictionary<string, string>();

            tRefList.strListType = _strListTypeKeyword;
            lstRefList.Add(tRefList);

            // Any Result other than Success is reported as Error, which loses the specific error
            // value.
            if (SelectRefList(lstRefList, 0, 0, SelectOption.None) != Result.Success)
            {
                return Result.Error;
            }

            for (int i = 0; i < lstRefList.Count; i++)
            {
                // List IDs must be distinct and not null: SortedDictionary.Add throws on a
                // repeated or null key, and this method does not catch it. Keys are kept sorted,
                // so "03" comes before "12".
                srdRefList.Add(lstRefList[i].strListId, lstRefList[i].strName);
            }
            return Result.Success;
        }
        #endregion

        #region SetRefListKeyword
        /// <summary>
        /// 参照リストに設定を登録
        /// </summary>
        /// <param name="enListIdKeyword"></param>
        /// <param name="strSetStr"></param>
        /// <returns></returns>
        public static Result SetRefListKeyword(EnListIdKeyword enListIdKeyword, string strSetStr)
        {
            // Uses the same two-digit ID format as GetRefListKeyword, so both methods address the
            // same entry for a given enum value.
            return SetRefList(_strListTypeKeyword, string.Format("{0,0:D2}", (int)enListIdKeyword), strSetStr);
        }
        #endregion
        #endregion


        #region non other
        /// <summary>
        /// Copies one RECEIPT row into tReceipt. Indexes 0 to 5 follow the column order CHAIR_NO,
        /// PTT_ID, MAC_ADR, PC_NAME, INS_DATE, UPD_DATE, which is the order the inserts below use.
        /// PTT_ID is read as a nullable integer, so a null column stays null instead of becoming a
        /// number.
        /// </summary>
        private static void SetReceiptData(ref TReceipt tReceipt, OracleDataReader reader)
        {
            tReceipt.nChairNo = GetIntData(reader, 0);
            tReceipt.nPttId = GetIntDataNullable(reader, 1);
            tReceipt.strMacAdt = GetStringData(reader, 2);
            tReceipt.strPcName = GetStringData(reader, 3);
            tReceipt.dtInsDate = GetDateTimeData(reader, 4);
            tReceipt.dtUpdDate = GetDateTimeData(reader, 5);
        }
        #endregion


        #region insert

        #region insertReceipt
        /// <summary>
        /// Inserts one RECEIPT row per entry, and both dates come from the database's SYSDATE. The
        /// entry's dtInsDate and dtUpdDate are therefore ignored. nUpdateRows sums the inserted
        /// rows.
        /// </summary>
        public static Result InsertReceipt(List<TReceipt> lstGetData, out int nUpdateRows)
        {
            Result Res = Result.Success;
            nUpdateRows = 0;

            try
            {
                string strSQL;

                // whereフレーズ
                strSQL = "insert into RECEIPT(";
                strSQL += "  CHAIR_NO";
                strSQL += ", PTT_ID";
                strSQL += ", MAC_ADR";
                strSQL += ", PC_NAME";
                strSQL += ", INS_DATE";
                strSQL += ", UPD_DATE";
                strSQL += ")values(";
                strSQL += "  :CHAIR_NO";
                strSQL += ", :PTT_ID";
                strSQL += ", :MAC_ADR";
                strSQL += ", :PC_NAME";
                // INS_DATE and UPD_DATE both receive the server's SYSDATE, which is why only four
                // parameters are bound below.
                strSQL += ", SYSDATE";
                strSQL += ", SYSDATE";
                strSQL += ")";

                // SQLコマンドオブジェクトを生成
                using (var command = new OracleCommand(strSQL, _cnn))
                {
                    foreach (var dv in lstGetData)
                    {
                        command.BindByName = true; // コマンドバインディングモードを修正
                        command.Parameters.Clear();

                        command.Parameters.Add(":CHAIR_NO", dv.nChairNo);
                        command.Parameters.Add(":PTT_ID", dv.nPttId);
                        command.Parameters.Add(":MAC_ADR", dv.strMacAdt);
                        command.Parameters.Add(":PC_NAME", dv.strPcName);

                        // SQL(更新系)を実行 追加レコード数を返す
                        nUpdateRows += command.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException oe)
            {
                Res = ProcOracleException(oe);
            }
            catch (Exception e)
            {
                Res = ProcOracleException(e);
            }

            return Res;
        }
        #endregion

        #region insertReceiptNoAdjust
        /// <summary>
        /// 自動で日付調整しない版
        /// </summary>
        /// <param name="lstGetData"></param>
        /// <param name="nUpdateRows"></param>
        /// <returns></returns>
        public static Result InsertReceiptNoAdjust(List<TReceipt> lstGetData, out int nUpdateRows)
        {
            // Unlike InsertReceipt, this binds the entry's own dtInsDate and dtUpdDate. The stored
            // dates are exactly the ones the caller supplied.
            Result Res = Result.Success;
            nUpdateRows = 0;

            try
            {
                string strSQL;

                // whereフレーズ
                strSQL = "insert into RECEIPT(";
                strSQL += "  CHAIR_NO";
                strSQL += ", PTT_ID";
                strSQL += ", MAC_ADR";
                strSQL += ", PC_NAME";
                strSQL += ", INS_DATE";
                strSQL += ", UPD_DATE";
                strSQL += ")values(";
                strSQL += "  :CHAIR_NO";
                strSQL += ", :PTT_ID";
                strSQL += ", :MAC_ADR";
                strSQL += ", :PC_NAME";
                strSQL += ", :INS_DATE";
                strSQL += ", :UPD_DATE";
                strSQL += ")";

                // SQLコマンドオブジェクトを生成
                using (var command = new OracleCommand(strSQL, _cnn))
                {
                    foreach (var dv in lstGetData)
                    {
                        command.BindByName = true; // コマンドバインディングモードを修正
                        command.Parameters.Clear();

                        command.Parameters.Add(":CHAIR_NO", dv.nChairNo);
                        command.Parameters.Add(":PTT_ID", dv.nPttId);
                        command.Parameters.Add(":MAC_ADR", dv.strMacAdt);
                        command.Parameters.Add(":PC_NAME", dv.strPcName);
                        // These two extra parameters take the place of the SYSDATE values used in
                        // InsertReceipt.
                        command.Parameters.Add(":INS_DATE", dv.dtInsDate);
                        command.Parameters.Add(":UPD_DATE", dv.dtUpdDate);

                        // SQL(更新系)を実行 追加レコード数を返す
                        nUpdateRows += command.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException oe)
            {
                Res = ProcOracleException(oe);
            }
            catch (Exception e)
            {
                Res = ProcOracleException(e);
            }

            return Res;
        }
        #endregion

        #endregion
    }
}
