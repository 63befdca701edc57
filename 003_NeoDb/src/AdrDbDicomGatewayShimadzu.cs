/*
 * Converts one parsed order-file record into a TPatient and passes it to
 * AdrDbDicomGateway.InsertPatient. The nPttId property reads and writes that class's current
 * patient ID. Unlike the three-part name split used for the other order format, this format gives
 * the kanji, kana and roman names in separate columns. Only the kana is narrowed and filtered.
 * InsertPatient reports any exception from conversion or insertion and shows a message, but does
 * not rethrow.
 */
using System;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Windows;
using Microsoft.VisualBasic;


namespace LanvoTor
{
    /// <summary>
    /// カメラゲートウェイ用データベース操作クラス
    /// </summary>
    public static class AdrDbDicomGatewayShimadzu
    {
        ///<summary>患者ID</summary>
        public static Int32 nPttId
        {
            // Shares the static ID on AdrDbDicomGateway, so setting it here changes the value that
            // class uses.
            get { return AdrDbDicomGateway.nPttId; }
            set { AdrDbDicomGateway.nPttId = value; }
        }

        /// <summary>
        /// 患者情報入力
        /// </summary>
        public static AdrDb.Result InsertPatient(OrderFileAccessShimadzu orderinfo)
        {
            AdrDb.Result ret = AdrDb.Result.Success;
            try
            {
                // Conversion errors, such as a missing column key, are also caught here because
                // OrderInfoToTPatient is called inside the try.
                ret = AdrDbDicomGateway.InsertPatient(OrderInfoToTPatient(orderinfo));
                if (ret != AdrDb.Result.Success) return ret;
            }
            catch(Exception e)
            {
                AdrException.Process(e);
                AdrMessageBox.ShowSmall("撮影を継続します。");

                // 撮影継続可能な場合もあるため、return しない
            }
            return ret;
        }

        public static TPatient OrderInfoToTPatient(OrderFileAccessShimadzu orderinfo)
        {
            //PatNameK  PatNameRを作りだす
            String kana = Strings.StrConv(orderinfo._dicOrderData[OrderFileAccessBase.enOrderListColumn.PatNameKana.ToString()], VbStrConv.Narrow, 0);

            //ｶﾅからわからぬものを除く
            string ok = "";
            // Tests one character at a time: a half-width katakana from ｦ to ﾟ or a space is kept,
            // and any other character becomes a space. The string length therefore never changes;
            // "ｽｽﾞｷ" stays as it is, while "ｽｽﾞｷA" ends in a space.
            Regex rxOk = new Regex("^[ｦ-ﾟ ]+$"); //使える文字列
            for (int i = 0; i < kana.Length; ++i)
            {
                string part = kana.Substring(i, 1);
                if (rxOk.IsMatch(part))
                {
                    ok += part;
                }
                else
                {
                    ok += " ";
                }
            }

            String strSex;
            // Upper-casing first maps "m"/"M" to "1" and "f"/"F" to "2"; every other value, empty
            // included, falls to "0".
            switch (orderinfo._dicOrderData[OrderFileAccessBase.enOrderListColumn.PatSex.ToString()].ToUpper())
            {
                case "M":
                    strSex = "1";
                    break;
                case "F":
                    strSex = "2";
                    break;
                default:
                    strSex = "0";
                    break;
            }

            //TPATIENT作成
            TPatient refPat = new TPatient();
            // The patient ID is set to -1 here, and this method assigns no other ID.
            refPat.nPttId = -1; //これを書き換えれないと意味がないよね

            // Each name column is copied as it is, with no narrowing or filtering, so only
            // strNameK is normalised.
            refPat.strDispPttId = orderinfo._dicOrderData[OrderFileAccessBase.enOrderListColumn.PatID.ToString()];
            refPat.strName = orderinfo._dicOrderData[OrderFileAccessBase.enOrderListColumn.PatNameKanji.ToString()];
            refPat.strNameK = ok;
            refPat.strNameR = orderinfo._dicOrderData[OrderFileAccessBase.enOrderListColumn.PatNameRoma.ToString()];
            refPat.dtBirthDay = orderinfo.GetPttBirthdate();
            refPat.strSex = strSex;
            refPat.strEntryFlg = "2";       //TCP/IP経由を表す
            refPat.dtEntryDate = DateTime.Now;

            return refPat;
        }
    }
}
