/*
 * Turns order data from order-file reader objects into patient rows. An order object is converted
 * to a TPatient by a converter chosen by its exact type. InsertPatient then either finds an
 * existing patient by display ID or creates one with a new sequence ID, and both paths store the
 * internal patient ID in the shared static _nPttId, which nPttId exposes.
 */
using System;
using Oracle.DataAccess.Client;

namespace LanvoTor
{
    /// <summary>
    /// AdrDbDicomGateway
    /// </summary>
    public static class AdrDbDicomGateway
    {

        /// <summary>PatientId</summary>
        private static int _nPttId = -1;   //外部から参照

        /// <summary>
        /// This property can also be set from outside, so it holds whatever was written last, by
        /// InsertPatient or by a caller; it is -1 until one of them writes it.
        /// </summary>
        public static int nPttId
        {
            set { _nPttId = value; }
            get { return _nPttId; }
        }

        #region 外部Add（インサート文発行クラス）
        /// <summary>
        /// ＯｒｄｅｒＦｉｌｅ型からＴＰａｔｉｅｎｔ型へのコンバータ
        /// </summary>
        /// <param name="orderinfo"></param>
        /// <returns></returns>
        public static TPatient OrderInfoToTPatient(OrderFileAccessBase orderinfo)
        {
            Type type = orderinfo.GetType();

            // GetType().Equals matches the exact type only, so a subclass of either reader falls
            // to the else branch. Unknown types get an empty TPatient rather than an error, and a
            // null orderinfo throws.
            if (type.Equals(typeof(OrderFileAccessShimadzu))) { return AdrDbDicomGatewayShimadzu.OrderInfoToTPatient((OrderFileAccessShimadzu)orderinfo); }
            else if (type.Equals(typeof(OrderFileAccessMedasys))) { return AdrDbDicomGatewayMedasys.OrderInfoToTPatient((OrderFileAccessMedasys)orderinfo); }
            else { return new TPatient(); }
        }

        /// <summary>
        /// TPatient型を渡し登録する
        /// </summary>
        /// <param name="tPtt"></param>
        /// <returns></returns>
        public static AdrDb.Result InsertPatient(TPatient tPtt)
        {
            System.Collections.Generic.List<TPatient> ary = new System.Collections.Generic.List<TPatient>();
            AdrDb.Result result = AdrDb.Result.Success;
            int nInsertRow = 0;

            try
            {
                // Only strDispPttId is copied into the search key, and the arguments 0, 0 and None
                // ask for all matching rows without a lock.
                ary.Add(new TPatient() { strDispPttId = tPtt.strDispPttId });
                result = AdrDb.SelectPatientDipsPttID(ary, 0, 0, AdrDb.SelectOption.None);   //患者情報テーブルから検索に失敗したとき
                if (result != AdrDb.Result.Success) { return result; }

                //検索に成功すれば抜ける
                if (1 <= ary.Count)
                {
                    // An existing patient wins: its ID is kept, and tPtt is neither inserted nor
                    // updated.
                    _nPttId = ary[0].nPttId;
                    return AdrDb.Result.Success;
                }

                //登録前シーケンスからの取得
                AdrDb.EnSequence seq = AdrDb.EnSequence.EnPatientId;
                int nNewIdByInt = 0;
                result = AdrDb.GetNewIdByInt(seq, out nNewIdByInt);    //ＩＤ作成用番号引き抜き
                if (result != AdrDb.Result.Success) { return result; }
                // DICOMログ
                AdrDb.AddLogs(nNewIdByInt, 201, 0, "{0804}PttId=" + nNewIdByInt.ToString() + " DispPttId=" + tPtt.strDispPttId);

                // _nPttId is assigned before the insert, so it already holds the new ID even when
                // the insert then returns a failure.
                _nPttId = tPtt.nPttId = nNewIdByInt;  //患者レコードをキーに引用
                ary.Clear();
                ary.Add(tPtt);

                //新規で登録
                result = AdrDb.InsertPatient(ary, out nInsertRow);    //実際に登録
                if (result != AdrDb.Result.Success) { return result; }
                // DICOMログ
                AdrDb.AddLogs(tPtt.nPttId, 201, 0, "{0802}");
            }
            catch (Exception err)
            {
                // Any exception, including one from the lookup or the sequence, becomes Error
                // after AdrException.Process has handled it.
                LanvoTor.AdrException.Process(err);
                return AdrDb.Result.Error;
            }

            return result;
        }

        #endregion
    }
}
