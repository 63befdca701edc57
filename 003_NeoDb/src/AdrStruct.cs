/*
 * Declares the plain data records that carry table rows and screen state between AdrDb and the
 * rest of the program. Every type is a struct of public fields with no methods or constructors. A
 * value is therefore copied on assignment and when read from a List<T> element, so a change has to
 * be made on a local copy and stored back. Strings and the byte array are references shared
 * between copies. Unset fields take the type defaults: 0 for numbers, null for strings and arrays,
 * and DateTime.MinValue for dates.
 */
using System;

namespace LanvoTor
{
    /// ----------------------------------------------------------------------
    /// <summary>
    /// アルバム情報
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TAlbum
    {
        /// <summary>
        /// Album header row; TAlbumDetail carries the same nPttId and nAlbumId pair.
        /// </summary>
        public int nPttId;
        public int nAlbumId;
        public string strName;
        public string strImgId;
        public DateTime dtEntryDate;
        /// <summary>
        /// The y size is declared before the x size, as in TAlbumlayout.
        /// </summary>
        public int nScreenSizey;
        public int nScreenSizex;
        public int nDisplayInfo;
        /// <summary>
        /// strImgFileName sits beside strImgId, the same id and file pairing that TAlbumFile holds
        /// as strImgId and strImgFile.
        /// </summary>
        public string strImgFileName;
    }

    /// ----------------------------------------------------------------------
    /// <summary>
    /// アルバム明細情報
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TAlbumDetail
    {
        /// <summary>
        /// One placed object of an album: window position and size as ints, plus the int image id
        /// shown in it.
        /// </summary>
        public int nPttId;
        public int nAlbumId;
        public int nObject;
        public int nWindowTop;
        public int nWindowLeft;
        public int nWindowWidth;
        public int nWindowHeight;
        public int nImgId;
    }

    /// ----------------------------------------------------------------------
    /// <summary>
    /// アルバムファイル情報
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TAlbumFile
    {
        /// <summary>
        /// File record for an album image, keyed by patient id and a string image id, while
        /// TAlbumDetail holds an int nImgId.
        /// </summary>
        public int nPttId;
        public string strImgId;
        public string strImgFile;
        public DateTime dtEntryDate;
    }

    /// ----------------------------------------------------------------------
    /// <summary>
    /// アルバムレイアウト情報
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TAlbumlayout
    {
        /// <summary>
        /// Layout counterpart of TAlbum, keyed by nLayoutId alone and carrying insert and update
        /// stamps instead of an entry date.
        /// </summary>
        public int nLayoutId;
        public string strImgId;
        public DateTime dtInsDate;
        public DateTime dtUpdDate;
        public int nScreenSizey;
        public int nScreenSizex;
        public int nDisplayInfo;
        public string strImgFileName;
    }

    /// ----------------------------------------------------------------------
    /// <summary>
    /// アルバムレイアウト明細情報
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TAlbumlayoutDetail
    {
        /// <summary>
        /// Objects of a layout, addressed by nLayoutId and nObjectId; nObjectType stands where
        /// TAlbumDetail has an image id.
        /// </summary>
        public int nLayoutId;
        public int nObjectId;
        public int nWindowTop;
        public int nWindowLeft;
        public int nWindowWidth;
        public int nWindowHeight;
        public int nObjectType;
    }

    /// ----------------------------------------------------------------------
    /// <summary>
    /// アルバムレイアウトファイル情報
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TAlbumlayoutFile
    {
        /// <summary>
        /// No layout id here: the row is identified only by strImgId.
        /// </summary>
        public string strImgId;
        public string strImgFile;
        public DateTime dtInsDate;
        public DateTime dtUpdDate;
    }

    /// ----------------------------------------------------------------------
    /// <summary>
    /// コンテントマスタファイル情報
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TContent
    {
        /// <summary>
        /// Pairs a content id with a file name; ContentIdImageSourceConverter gets this kind of
        /// file name from AdrDb.SelectContent before loading the image.
        /// </summary>
        public string strContentId;
        public string strFileName;
    }

    /// ----------------------------------------------------------------------
    /// <summary>
    /// デバイスマスタ
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TDevice
    {
        /// <summary>
        /// Device master row holding the initial image settings of a device.
        /// </summary>
        public int nDeviceId;
        public string strName;
        public string strSensorType;
        public int nInitBrightness;
        /// <summary>
        /// Contrast, gamma and calibration are decimal while the other initial values are int,
        /// matching the decimal nContrast, nGamma and nCalibration of TImgAnalysis.
        /// </summary>
        public decimal nInitContrast;
        public decimal nInitGamma;
        public int nInitSharp;
        public int nInitSmooth;
        public int nInitRadius;
        public int nInitAmount;
        public decimal nInitCal;
        public int nInitZoom;
        public int nInitRes;
        public int nApplyCnt;
        /// <summary>
        /// A new value holds DateTime.MinValue here until a date is assigned.
        /// </summary>
        public DateTime dtCntClrtDate;
        public string strModelCd;
    }

    /// ----------------------------------------------------------------------
    /// <summary>
    /// 環境設定ファイル情報
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TEnv
    {
        /// <summary>
        /// Settings row with the clinic name, the chair count and several save folders as plain
        /// strings; no path is checked or normalised here.
        /// </summary>
        public int nNo;
        public string strClinicName;
        public int nChairCnt;
        public string strSavePathMovie;
        public string strSavePath2d;
        public string strSavePath3d;
        public string strSavePathBackup;
        public string strSavePathBackup3d;
        public string strSavePathBackupMovie;
    }

    /// ----------------------------------------------------------------------
    /// <summary>
    /// 登録ファイル数
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TImageCount
    {
        /// <summary>
        /// Nine independent counters, one for each image category, each starting at 0 in a new
        /// value.
        /// </summary>
        public int nPanoramaCount;
        public int nDentalCount;
        public int nCameraCount;
        public int nCephCount;
        public int nMovieCount;
        public int nIPScanCount;
        public int nFreeCount;
        public int nCTCount;
        public int nEtcCount;
    }

    /// ----------------------------------------------------------------------
    /// <summary>
    /// 画像ファイル情報
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TImageFile
    {
        /// <summary>
        /// Three content id and file name pairs with the prefixes O, T and M, plus the image type
        /// and the insert and update stamps.
        /// </summary>
        public int nPttId;
        public string strOContentId;
        public string strOContentFile;
        public string strTContentId;
        public string strTContentFile;
        public string strMContentId;
        public string strMContentFile;
        public DateTime dtInsDate;
        public DateTime dtUpdDate;
        public int nImgType;
    }

    /// ----------------------------------------------------------------------
    /// <summary>
    /// 画像解析（作業）情報
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TImgAnalysis
    {
        /// <summary>
        /// Row exported field by field, in this order, by DbToCsv.ListToCsv_IMG_ANALYSIS.
        /// </summary>
        public int nPttId;
        public int nImgId;
        public int nWindowId;
        /// <summary>
        /// The decimal fields are written with three decimal places in the export, so finer
        /// precision is rounded in the file.
        /// </summary>
        public decimal nCalibration;
        public int nRotation;
        public string strMirror;
        public int nBrightness;
        public decimal nContrast;
        public decimal nGamma;
        public int nSharp;
        public int nSmooth;
        public string strReverseFlg;
        public string strColorFlg;
        public string strLayerFlg;
        /// <summary>
        /// Window bounds are held as four edges, unlike the album structs, which use left and top
        /// plus width and height.
        /// </summary>
        public int nWindowTop;
        public int nWindowLeft;
        public int nWindowRight;
        public int nWindowBottom;
        public string strDispStatus;
        public string strDispFlg;
        public int nRadius;
        public int nAmount;
        public int nFiller1;
        public int nFiller2;
    }

    /// ----------------------------------------------------------------------
    /// <summary>
    /// ログインユーザー情報
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TLoginUser
    {
        /// <summary>
        /// bPassword is a byte array, so copying the struct shares the same array; changing its
        /// bytes through one copy changes them in every copy.
        /// </summary>
        public int nId;
        public string strUserName;
        public byte[] bPassword;
    }

    /// ----------------------------------------------------------------------
    /// <summary>
    /// データ通信ログ情報
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TLogs
    {
        /// <summary>
        /// Log row with operation time, PC, patient, process id, result and message; strResult is
        /// text, not a number or bool.
        /// </summary>
        public int nLogId;
        public DateTime dtOpDate;
        public string strOpPc;
        public int nPttId;
        public string strProcId;
        public string strResult;
        public string strMessage;
    }

    /// ----------------------------------------------------------------------
    /// <summary>
    /// オーダリスト情報
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TOrderList
    {
        /// <summary>
        /// Order row whose exposure settings, status and mode values are plain ints with no enum
        /// attached.
        /// </summary>
        public DateTime dtOrderTime;
        public int nPttId;
        public int nImgType;
        public string strOrderPC;
        public string strTakingPC;
        public int nStatus;
        public int nImgId;
        public int nDentalPos;
        public int nOrderNo;
        public int nVoltage;
        public int nECurrent;
        public int nApplyTime;
        public int nPCond;
        public int nPhotoMode;
        public int nPhotoMode2;
        public int nPOrbit;
        public string strPhotoer;
    }

    /// ----------------------------------------------------------------------
    /// <summary>
    /// プリントレイアウト明細ファイル情報
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TPLayoutDetailFile
    {
        /// <summary>
        /// Print layout detail file, identified by content id only.
        /// </summary>
        public string strContentId;
        public string strContentFile;
        public DateTime dtInsDate;
        public DateTime dtUpdDate;
    }

    /// ----------------------------------------------------------------------
    /// <summary>
    /// プリントレイアウトファイル情報
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TPLayoutFile
    {
        /// <summary>
        /// Print layout file keyed by nPLayoutId and strImgId, with insert and update stamps.
        /// </summary>
        public int nPLayoutId;
        public string strImgId;
        public string strImgFile;
        public DateTime dtInsDate;
        public DateTime dtUpdDate;        
    }

    /// ----------------------------------------------------------------------
    /// <summary>
    /// 患者情報
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TPatient
    {
        /// <summary>
        /// Patient row; ListToCsv_PATIENT writes every field from nPttId to dtUpdDate, in this
        /// order.
        /// </summary>
        public int nPttId;
        public string strDispPttId;
        public string strName;
        public string strNameK;
        public string strNameR;
        public string strZipCode1;
        public string strZipCode2;
        public string strAddress1;
        public string strAddress2;
        public string strAddress3;
        public string strTelNo;
        public string strTelNo2;
        public string strEMail;
        /// <summary>
        /// The birthday is exported as a date only, while dtEntryDate, dtInsDate and dtUpdDate are
        /// written with their time.
        /// </summary>
        public DateTime dtBirthDay;
        public string strSex;
        public string strNote;
        public string strEntryFlg;
        public DateTime dtEntryDate;
        public string strFContentId;
        public int nMark;
        public int nFiller1;
        public int nFiller2;
        public DateTime dtInsDate;
        public DateTime dtUpdDate;
        /// <summary>
        /// Declared after the exported fields and not written by ListToCsv_PATIENT.
        /// </summary>
        public string strFContentFileName;
    }

    /// ----------------------------------------------------------------------
    /// <summary>
    /// 患者フォトファイル情報
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TPatientFile
    {
        /// <summary>
        /// Patient photo file, pairing the same strFContentId as TPatient with a file name.
        /// </summary>
        public int nPttId;
        public string strFContentId;
        public string strFContentFile;
        public DateTime dtInsDate;
        public DateTime dtUpdDate;
    }

    /// ----------------------------------------------------------------------
    /// <summary>
    /// 印刷履歴情報
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TPrintHistory
    {
        /// <summary>
        /// Print history row; strContentFileName sits beside the content id it belongs to, as in
        /// TPatient.
        /// </summary>
        public int nPttId;
        public int nPrintId;
        public int nPrintLayout;
        public string strContentId;
        public DateTime dtPrintDate;
        public int nFiller1;
        public int nFiller2;
        public DateTime dtInsDate;
        public DateTime dtUpdDate;
        public string strContentFileName;
    }

    /// ----------------------------------------------------------------------
    /// <summary>
    /// 印刷履歴フォトファイル情報
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TPrintHistoryFile
    {
        public int nPttId;
        public string strContentId;
        public string strContentFile;
        public DateTime dtInsDate;
        public DateTime dtUpdDate;
    }

    /// ----------------------------------------------------------------------
    /// <summary>
    /// プリントレイアウト情報
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TPrintLayout
    {
        /// <summary>
        /// nPaperSizeX is declared before nPaperSizeY here, the reverse of the y-first order in the
        /// album structs.
        /// </summary>
        public int nPLayoutId;
        public string strPDirection;
        public string strImgId;
        public int nPaperSizeX;
        public int nPaperSizeY;
        public int nFiller1;
        public int nFiller2;
        public DateTime dtInsDate;
        public DateTime dtUpdDate;
        public string strImgFileName;
    }

    /// ----------------------------------------------------------------------
    /// <summary>
    /// 受信情報テーブル
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TReceipt
    {
        /// <summary>
        /// The only nullable id among these structs: a new TReceipt holds null rather than 0, so a
        /// reader has to check HasValue before using it.
        /// </summary>
        public int nChairNo;
        public int? nPttId;
        public string strMacAdt;
        public string strPcName;
        public DateTime dtInsDate;
        public DateTime dtUpdDate;
    }

    /// ----------------------------------------------------------------------
    /// <summary>
    /// 共通リスト情報
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TRefList
    {
        /// <summary>
        /// KeywordConverter fills strListType with "KEYWORD" and strListId with the keyword id,
        /// calls AdrDb.SelectRefList, then shows strName of the first entry.
        /// </summary>
        public string strListType;
        public string strListId;
        public string strName;
    }

    /// ----------------------------------------------------------------------
    /// <summary>
    /// 患者検索画面情報
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TSearch
    {
        /// <summary>
        /// Five flags come first, then the values they sit beside; the struct itself does not tie a
        /// flag to its value.
        /// </summary>
        public bool blnDispPttId;
        public bool blnNameK;
        public bool blnKeyword;
        public bool blnTakingDate;
        public bool blnImgType;

        public bool blnPttId;
        public string strDispPttId;

        public string strNameK;
        public string strKeyword1;
        public string strKeyword2;
        public string strKeyword3;

        /// <summary>
        /// Both range bounds default to DateTime.MinValue when not assigned.
        /// </summary>
        public DateTime dtFromTakingDate;
        public DateTime dtToTakingDate;

        public int nImgType;

        public int nPttId;

        public bool blnRegisterToday;

        /// <summary>
        /// Two and/or switches for the three keyword values, held as bools.
        /// </summary>
        public bool blnKeywordAndOr1;
        public bool blnKeywordAndOr2;
    }

    /// ----------------------------------------------------------------------
    /// <summary>
    /// 患者検索結果情報
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TSearchResult
    {
        /// <summary>
        /// Combined patient and image row; each of the O, T and M content ids has a matching
        /// file-name field further down.
        /// </summary>
        public int nPttId;
        public string strDispPttId;
        public string strName;
        public string strNameK;
        public string strSex;
        public DateTime dtBirthDay;

        public int nImgId;
        public int nImgType;
        public int nDentalPos;
        /// <summary>
        /// Height is declared before width, as nImgSizey and nImgSizex.
        /// </summary>
        public int nImgSizey;
        public int nImgSizex;
        public DateTime dtTakingDate;
        public DateTime dtInsDate;
        public string strInputType;
        public string strNote;
        public string strPMode;
        public string strCTPMode;
        public int nResolution;
        public string strVolLabel;
        public string strOContentId;
        public string strTContentId;
        public string strMContentId;
        public string strOContentFileName;
        public string strTContentFileName;
        public string strMContentFileName;
        public string strKeywordValue1;
        public string strKeywordValue2;
        public string strKeywordValue3;
    }

    /// ----------------------------------------------------------------------
    /// <summary>
    /// 手技情報
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TTeikei
    {
        /// <summary>
        /// Numbered name entry: nNo plus strTeikeiName.
        /// </summary>
        public int nNo;
        public string strTeikeiName;
    }

    /// ----------------------------------------------------------------------
    /// <summary>
    /// ユーザー接続名 & パスワード
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TUserDbDetail
    {
        /// <summary>
        /// User name and password, both held as plain strings.
        /// </summary>
        public string userName;
        public string password;
    }

    /// ----------------------------------------------------------------------
    /// <summary>
    /// 郵便番号情報
    /// </summary>
    /// ----------------------------------------------------------------------
    public struct TYubin
    {
        /// <summary>
        /// Postal row: the zip code is split into two string parts and the address is one string,
        /// whereas TPatient holds three address fields.
        /// </summary>
        public int nYubinId;
        public string strZipCode1;
        public string strZipCode2;
        public string strAddress;
    }
}
