/*
 * Holds one image row as a mutable value type. A few read-only property wrappers sit over its
 * fields, and settable extended file-name and album fields sit beside the stored columns.
 */
using System;

namespace LanvoTor
{
    /// <summary>
    /// 画像テーブル構造体(共通)
    /// I_PanoramaとI_Dental、I_Photoを継承した構造体
    /// </summary>
    public struct TImage
    {
        //I_Panorama
        public int nPttId;

        /// <summary>
        /// TImage is a struct, so an element read from a List&lt;TImage&gt; is a copy; to change a
        /// field, copy the element out, edit it and store it back.
        /// </summary>
        public int nImgId;

        /// <summary>
        /// Each Property getter reads its field with no conversion, so setting nImgId changes what
        /// nImgIdProperty returns.
        /// </summary>
        public int nImgIdProperty { get { return nImgId; } }

        public int nImgType;

        public int nDentalPos;

        public int nDeviceId;

        public int nImgSizeY;

        public int nImgSizeX;

        /// <summary>
        /// An unset date keeps the default DateTime.MinValue.
        /// </summary>
        public DateTime dtTakingDate;

        public DateTime dtTakingDateProperty { get { return dtTakingDate; } }

        public string strPMode;

        public int nCtPMode;

        public string strPOrbit;

        public int nVoltage;

        public int nECurrent;

        public int nApplyTime;

        public string strImputType;

        public int nResolution;

        public string strNote;

        public string strNoteProperty { get { return strNote; } }

        public string strOContentId;

        public string strTContentId;
        public string strTContentIdProperty { get { return strTContentId; } }

        public string strMContentId;

        public string strKeyword1;

        public string strKeyword1Property { get { return strKeyword1; } }

        public string strKeyword2;

        public string strKeyword2Property { get { return strKeyword2; } }

        public string strKeyword3;

        public string strKeyword3Property { get { return strKeyword3; } }

        public string strDelFlg;

        public int nBkMediaNo;

        public string strVolLabel;

        public string strPhotoer;

        public int nImgFilter;

        public int nImgCalcFlag;

        public int nExpCorX;

        public int nExpCorY;

        public int nExpNum;

        public DateTime dtInsDate;

        public DateTime dtUpdDate;

        /// <summary>
        /// Returns a copy of the whole struct, so changing that copy leaves this instance as it
        /// was.
        /// </summary>
        public TImage timageSelf { get { return this; } }

        // 拡張情報

        /// <summary>原本画像ファイル名</summary>
        public string strOContentFileName { get; set; }

        /// <summary>表示用画像ファイル名</summary>
        public string strTContentFileName { get; set; }

        /// <summary>印刷用画像ファイル名</summary>
        public string strMContentFileName { get; set; }

        /// <summary>アルバムのデータかどうか</summary>
        public bool blnAlbumDataFlg { get; set; }
    }
}
