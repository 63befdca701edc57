using System.Collections.Generic;

namespace LanvoTor
{
    /// <summary>
    /// 共通定義クラス
    /// </summary>
    public static class AdrDefine
    {
        /// <summary>
        /// CT装置の種別（装置なしは0）
        /// </summary>
        public enum EnCtDeviceType { NotCt = 0, AUGE, Alioth, AZ3000CT, Alphard3030, Alphard2520, PSR9000N, M1, T4F, X1, X2, RMODEL };

        /// <summary>
        /// ダイアログの返答（同じ意味の名前は同じ値）
        /// </summary>
        public enum EnDialogResult
        {
            None = 0,
            OK, eOK = OK, enOK = OK, UPDATE = OK,
            Cancel, CANCEL = Cancel, cancel = Cancel, eCancel = Cancel, enCancel = Cancel,
            eNo,
            enMove,
            enPatDelete,
            ChangeImageRotationSettings,
            Close,
            Detail,
            Select, FinishSearch = Select,
            selectPatient,
            patientNew,
            patientDetail
        };

        /// <summary>
        /// メッセージ毎の表示設定
        /// </summary>
        public class TMessage
        {
            /// <summary>メッセージ番号(4桁)</summary>
            public string strNo;
            /// <summary>自動クローズ秒数(0は自動クローズしない)</summary>
            public double nTime;
            /// <summary>メッセージボックスの種類</summary>
            public AdrMessageBox.EnMessageBoxType enMessageBoxType;
        }

        /// <summary>
        /// メッセージ毎の表示設定一覧（設定のないメッセージは呼び出し側の指定で表示）
        /// </summary>
        public static List<TMessage> lstMessage = new List<TMessage>();

        /// <summary>
        /// ステータス管理を行うメニュー＆アイコン（[i,0]:メニュー, [i,1]:アイコンID(4桁), [i,2]:必須("True"/"False")）
        /// </summary>
        public static string[,] strMenuAndIconStatus = new string[0, 3];
    }
}
