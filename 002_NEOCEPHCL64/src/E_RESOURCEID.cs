/*
 * Defines the numeric IDs that screen text is looked up by. E_RESOURCEID holds the general string
 * IDs, E_NEOERR holds the error-message IDs, and e_ResUIMessage re-exposes selected E_RESOURCEID
 * values under setting and edge-enhancement names. Each block starts at an explicit value, and
 * every member after it takes the next number by position, so a member's value comes from where it
 * sits and not from the digits in its name. e_ResUIMessage members are cast from E_RESOURCEID
 * members, so changing an E_RESOURCEID value also moves the matching UI message.
 */
namespace LanvoTor
{
    /// <summary>
    /// 画面文字列のリソースID（MainWindow.strGetString で日本語・英語の文字列に変換する）
    /// 番号は呼び出し元が数値で渡す ID に合わせる（各ブロックは連番）。
    /// 10417:撮影中断 10418:初期化エラー 10425:撮影状態確認エラー、10451～10480:エラーコード 1～30、
    /// 10491:不明なエラー 10493～10499:DLLエラー -93～-99、11001:保存中、11403:撮影待ち時間切れ、11457:画像処理中 11458:装置との通信不可、
    /// 11801～11820:管電圧・管電流・照射時間・ガンマ・コントラスト・明るさ、12407～12416:撮影種別、
    /// 12432～12442:設定・断層、16005:撮影画像の破棄確認、20100～20123:センサ関連メッセージ（20115:手根骨）、
    /// 20200～20216:センサ接続・断層・キャリブレーション、E01 = clsCCD.RES_STR_ERRCMD_1（装置エラー e1～）、
    /// NeoCephError_nnn = 30000 + nnn（MainWindow.vErrCodeMsgBox2）
    /// </summary>
    public enum E_RESOURCEID
    {
        /// <summary>
        /// The block starts explicitly at 10101 and counts up by one, so Sharpen is 10103 and
        /// DenopticsMessage2 is 10108. Inserting a member inside any block shifts every later
        /// implicit value in that block and changes which string those IDs fetch. C# also accepts
        /// two members with the same value, so a block that grows past the next explicit start
        /// creates duplicates without a compile error.
        /// </summary>
        Denoptics = 10101, ScanSetting, Sharpen, DenopticsResolutionInside, DenopticsResolutionOutside,
            DenopticsMessage0, DenopticsMessage1, DenopticsMessage2,
        /// <summary>
        /// The Movie block covers 10201 to 10205.
        /// </summary>
        Movie = 10201, MovieFormat, MovieCompression, MovieMessage1, MovieMessage2,
        /// <summary>
        /// IntraOralCamera is 10301, so IntraOralCameraSize640 is 10306.
        /// </summary>
        IntraOralCamera = 10301, IntraOralCameraFormat, IntraOralCameraCompression, IntraOralCameraSize,
            IntraOralCameraSize320, IntraOralCameraSize640,
        /// <summary>
        /// Panoramic is 10404 and PanoramicMessage0 is 10405, so PanoramicMessageN is 10405 + N up
        /// to PanoramicMessage22 at 10427; for example, PanoramicMessage12 is 10417.
        /// </summary>
        Panoramic = 10404, PanoramicMessage0, PanoramicMessage1, PanoramicMessage2, PanoramicMessage3,
            PanoramicMessage4, PanoramicMessage5, PanoramicMessage6, PanoramicMessage7, PanoramicMessage8,
            PanoramicMessage9, PanoramicMessage10, PanoramicMessage11, PanoramicMessage12, PanoramicMessage13,
            PanoramicMessage14, PanoramicMessage15, PanoramicMessage16, PanoramicMessage17, PanoramicMessage18,
            PanoramicMessage19, PanoramicMessage20, PanoramicMessage21, PanoramicMessage22,
        /// <summary>
        /// The names skip 67 to 69 but the values do not: PanoramicMessage66 is 10467 and
        /// PanoramicMessage70 is 10468. From 70 on, the value is 10398 + N, and PanoramicMessage82
        /// ends the run at 10480, thirty values in all.
        /// </summary>
        PanoramicMessage50 = 10451, PanoramicMessage51, PanoramicMessage52, PanoramicMessage53, PanoramicMessage54,
            PanoramicMessage55, PanoramicMessage56, PanoramicMessage57, PanoramicMessage58, PanoramicMessage59,
            PanoramicMessage60, PanoramicMessage61, PanoramicMessage62, PanoramicMessage63, PanoramicMessage64,
            PanoramicMessage65, PanoramicMessage66, PanoramicMessage70, PanoramicMessage71, PanoramicMessage72,
            PanoramicMessage73, PanoramicMessage74, PanoramicMessage75, PanoramicMessage76, PanoramicMessage77,
            PanoramicMessage78, PanoramicMessage79, PanoramicMessage80, PanoramicMessage81, PanoramicMessage82,
        /// <summary>
        /// Names and values agree again here: PanoramicMessage89 is 10489, up to PanoramicMessage98
        /// at 10498.
        /// </summary>
        PanoramicMessage89 = 10489, PanoramicMessage90, PanoramicMessage91, PanoramicMessage92, PanoramicMessage93,
            PanoramicMessage94, PanoramicMessage95, PanoramicMessage96, PanoramicMessage97, PanoramicMessage98,
        /// <summary>
        /// SavingImage stands alone at 11001.
        /// </summary>
        SavingImage = 11001,
        /// <summary>
        /// Panoramic_Capture_MessageN is 11389 + N for 0 to 11, which spans 11389 to 11400.
        /// </summary>
        Panoramic_Capture_Message0 = 11389, Panoramic_Capture_Message1, Panoramic_Capture_Message2,
            Panoramic_Capture_Message3, Panoramic_Capture_Message4, Panoramic_Capture_Message5,
            Panoramic_Capture_Message6, Panoramic_Capture_Message7, Panoramic_Capture_Message8,
            Panoramic_Capture_Message9, Panoramic_Capture_Message10, Panoramic_Capture_Message11,
        /// <summary>
        /// This is set explicitly to 11403, which is also 11389 + 14.
        /// </summary>
        Panoramic_Capture_Message14 = 11403,
        /// <summary>
        /// The run restarts at 11409, so Panoramic_Capture_MessageN is again 11389 + N for 20 to
        /// 33.
        /// </summary>
        Panoramic_Capture_Message20 = 11409, Panoramic_Capture_Message21, Panoramic_Capture_Message22,
            Panoramic_Capture_Message23, Panoramic_Capture_Message24, Panoramic_Capture_Message25,
            Panoramic_Capture_Message26, Panoramic_Capture_Message27, Panoramic_Capture_Message28,
            Panoramic_Capture_Message29, Panoramic_Capture_Message30, Panoramic_Capture_Message31,
            Panoramic_Capture_Message32, Panoramic_Capture_Message33,
        /// <summary>
        /// The value is 11449 + (N − 60) for 60 to 100, which spans 11449 to 11489.
        /// Panoramic_Capture_Message69 is 11458, the ID MainWindow shows when a device command is
        /// not acknowledged.
        /// </summary>
        Panoramic_Capture_Message60 = 11449, Panoramic_Capture_Message61, Panoramic_Capture_Message62,
            Panoramic_Capture_Message63, Panoramic_Capture_Message64, Panoramic_Capture_Message65,
            Panoramic_Capture_Message66, Panoramic_Capture_Message67, Panoramic_Capture_Message68,
            Panoramic_Capture_Message69, Panoramic_Capture_Message70, Panoramic_Capture_Message71,
            Panoramic_Capture_Message72, Panoramic_Capture_Message73, Panoramic_Capture_Message74,
            Panoramic_Capture_Message75, Panoramic_Capture_Message76, Panoramic_Capture_Message77,
            Panoramic_Capture_Message78, Panoramic_Capture_Message79, Panoramic_Capture_Message80,
            Panoramic_Capture_Message81, Panoramic_Capture_Message82, Panoramic_Capture_Message83,
            Panoramic_Capture_Message84, Panoramic_Capture_Message85, Panoramic_Capture_Message86,
            Panoramic_Capture_Message87, Panoramic_Capture_Message88, Panoramic_Capture_Message89,
            Panoramic_Capture_Message90, Panoramic_Capture_Message91, Panoramic_Capture_Message92,
            Panoramic_Capture_Message93, Panoramic_Capture_Message94, Panoramic_Capture_Message95,
            Panoramic_Capture_Message96, Panoramic_Capture_Message97, Panoramic_Capture_Message98,
            Panoramic_Capture_Message99, Panoramic_Capture_Message100,
        /// <summary>
        /// OrderList1 to OrderList9 are 11501 to 11509.
        /// </summary>
        OrderList1 = 11501, OrderList2, OrderList3, OrderList4, OrderList5, OrderList6, OrderList7, OrderList8,
            OrderList9,
        /// <summary>
        /// IntraOral0 is 11600, and Intra_Oral1 to Intra_Oral6 are 11601 to 11606.
        /// </summary>
        IntraOral0 = 11600, Intra_Oral1, Intra_Oral2, Intra_Oral3, Intra_Oral4, Intra_Oral5, Intra_Oral6,
        /// <summary>
        /// The base is 11771, so Intra_Oral_Exposure_MessageN is 11771 + N for 1 to 11.
        /// </summary>
        Intra_Oral_Exposure = 11771, Intra_Oral_Exposure_Message1, Intra_Oral_Exposure_Message2,
            Intra_Oral_Exposure_Message3, Intra_Oral_Exposure_Message4, Intra_Oral_Exposure_Message5,
            Intra_Oral_Exposure_Message6, Intra_Oral_Exposure_Message7, Intra_Oral_Exposure_Message8,
            Intra_Oral_Exposure_Message9, Intra_Oral_Exposure_Message10, Intra_Oral_Exposure_Message11,
        /// <summary>
        /// These two are 11791 and 11792.
        /// </summary>
        Intra_Oral_Exposure_Message20 = 11791, Intra_Oral_Exposure_Message21,
        /// <summary>
        /// Intra_Oral_Exposure_MessageN is 11771 + N for 30 to 49, so Message37 is 11808 and
        /// Message38 is 11809; e_ResUIMessage reuses both.
        /// </summary>
        Intra_Oral_Exposure_Message30 = 11801, Intra_Oral_Exposure_Message31, Intra_Oral_Exposure_Message32,
            Intra_Oral_Exposure_Message33, Intra_Oral_Exposure_Message34, Intra_Oral_Exposure_Message35,
            Intra_Oral_Exposure_Message36, Intra_Oral_Exposure_Message37, Intra_Oral_Exposure_Message38,
            Intra_Oral_Exposure_Message39, Intra_Oral_Exposure_Message40, Intra_Oral_Exposure_Message41,
            Intra_Oral_Exposure_Message42, Intra_Oral_Exposure_Message43, Intra_Oral_Exposure_Message44,
            Intra_Oral_Exposure_Message45, Intra_Oral_Exposure_Message46, Intra_Oral_Exposure_Message47,
            Intra_Oral_Exposure_Message48, Intra_Oral_Exposure_Message49,
        /// <summary>
        /// IntraOralCCD_Exposure0 to 3 are 11901 to 11904.
        /// </summary>
        IntraOralCCD_Exposure0 = 11901, IntraOralCCD_Exposure1, IntraOralCCD_Exposure2, IntraOralCCD_Exposure3,
        /// <summary>
        /// These two are 11951 and 11952.
        /// </summary>
        IntraOralMainWindow0 = 11951, IntraOralMainWindow1,
        /// <summary>
        /// ADR_MessageN is 12000 + N for 0 to 14.
        /// </summary>
        ADR_Message0 = 12000, ADR_Message1, ADR_Message2, ADR_Message3, ADR_Message4, ADR_Message5, ADR_Message6,
            ADR_Message7, ADR_Message8, ADR_Message9, ADR_Message10, ADR_Message11, ADR_Message12, ADR_Message13,
            ADR_Message14,
        /// <summary>
        /// ADR_Message48 and ADR_Message49 keep the same rule and are 12048 and 12049.
        /// </summary>
        ADR_Message48 = 12048, ADR_Message49,
        /// <summary>
        /// Digital_Ceph_ExposureN is 12401 + N up to Exposure30 at 12431. The run then continues
        /// without a new start, so Setting is 12432 and SettingMessage0 to 4 are 12433 to 12437.
        /// </summary>
        Digital_Ceph_Exposure0 = 12401, Digital_Ceph_Exposure1, Digital_Ceph_Exposure2, Digital_Ceph_Exposure3,
            Digital_Ceph_Exposure4, Digital_Ceph_Exposure5, Digital_Ceph_Exposure6, Digital_Ceph_Exposure7,
            Digital_Ceph_Exposure8, Digital_Ceph_Exposure9, Digital_Ceph_Exposure10, Digital_Ceph_Exposure11,
            Digital_Ceph_Exposure12, Digital_Ceph_Exposure13, Digital_Ceph_Exposure14, Digital_Ceph_Exposure15,
            Digital_Ceph_Exposure16, Digital_Ceph_Exposure17, Digital_Ceph_Exposure18, Digital_Ceph_Exposure19,
            Digital_Ceph_Exposure20, Digital_Ceph_Exposure21, Digital_Ceph_Exposure22, Digital_Ceph_Exposure23,
            Digital_Ceph_Exposure24, Digital_Ceph_Exposure25, Digital_Ceph_Exposure26, Digital_Ceph_Exposure27,
            Digital_Ceph_Exposure28, Digital_Ceph_Exposure29, Digital_Ceph_Exposure30, Setting, SettingMessage0,
            /// <summary>
            /// SettingMessage10 to 14 follow straight on as 12438 to 12442 despite the jump in
            /// their names.
            /// </summary>
            SettingMessage1, SettingMessage2, SettingMessage3, SettingMessage4, SettingMessage10, SettingMessage11,
            SettingMessage12, SettingMessage13, SettingMessage14,
        /// <summary>
        /// Dencal0 stands alone at 12501.
        /// </summary>
        Dencal0 = 12501,
        /// <summary>
        /// MiddlePanTypeDescN is 15000 + N for 0 to 9.
        /// </summary>
        MiddlePanTypeDesc0 = 15000, MiddlePanTypeDesc1, MiddlePanTypeDesc2, MiddlePanTypeDesc3, MiddlePanTypeDesc4,
            MiddlePanTypeDesc5, MiddlePanTypeDesc6, MiddlePanTypeDesc7, MiddlePanTypeDesc8, MiddlePanTypeDesc9,
        /// <summary>
        /// PrintMessageN is 16001 + N, so PrintMessage4 is 16005.
        /// </summary>
        PrintMessage0 = 16001, PrintMessage1, PrintMessage2, PrintMessage3, PrintMessage4,
        /// <summary>
        /// These take 16101, 16102 and 16103 in the order written.
        /// </summary>
        SaveImagePanMessage0 = 16101, SaveImageCephMessage1, SaveImageIntraMessage2,
        /// <summary>
        /// UNIT_MANAGERn is 17000 + n for 1 to 9.
        /// </summary>
        UNIT_MANAGER1 = 17001, UNIT_MANAGER2, UNIT_MANAGER3, UNIT_MANAGER4, UNIT_MANAGER5, UNIT_MANAGER6,
            UNIT_MANAGER7, UNIT_MANAGER8, UNIT_MANAGER9,
        /// <summary>
        /// IntraOralCCD_MessageN is 20100 + N for 0 to 23; e_ResUIMessage reuses
        /// IntraOralCCD_Message15 (20115).
        /// </summary>
        IntraOralCCD_Message0 = 20100, IntraOralCCD_Message1, IntraOralCCD_Message2, IntraOralCCD_Message3,
            IntraOralCCD_Message4, IntraOralCCD_Message5, IntraOralCCD_Message6, IntraOralCCD_Message7,
            IntraOralCCD_Message8, IntraOralCCD_Message9, IntraOralCCD_Message10, IntraOralCCD_Message11,
            IntraOralCCD_Message12, IntraOralCCD_Message13, IntraOralCCD_Message14, IntraOralCCD_Message15,
            IntraOralCCD_Message16, IntraOralCCD_Message17, IntraOralCCD_Message18, IntraOralCCD_Message19,
            IntraOralCCD_Message20, IntraOralCCD_Message21, IntraOralCCD_Message22, IntraOralCCD_Message23,
        /// <summary>
        /// MainWindow1 and MainWindow2 are 20131 and 20132.
        /// </summary>
        MainWindow1 = 20131, MainWindow2,
        /// <summary>
        /// CephSettingN is 20140 + N for 1 to 19, ending at 20159.
        /// </summary>
        CephSetting1 = 20141, CephSetting2, CephSetting3, CephSetting4, CephSetting5, CephSetting6, CephSetting7,
            CephSetting8, CephSetting9, CephSetting10, CephSetting11, CephSetting12, CephSetting13, CephSetting14,
            CephSetting15, CephSetting16, CephSetting17, CephSetting18, CephSetting19,
        /// <summary>
        /// CephModeCtrl0 and CephModeCtrl1 are 20170 and 20171.
        /// </summary>
        CephModeCtrl0 = 20170, CephModeCtrl1,
        /// <summary>
        /// MiddlePan0 to 2 take 20200 to 20202, and CPC00 to CPC13 take 20203 to 20216. The E run
        /// follows directly, so En is 20217 + n and E100 is 20317, still below the next explicit
        /// start at 30507.
        /// </summary>
        MiddlePan0 = 20200, MiddlePan1, MiddlePan2, CPC00, CPC01, CPC02, CPC03, CPC04, CPC05, CPC06, CPC07, CPC08,
            CPC09, CPC10, CPC11, CPC12, CPC13, E00, E01, E02, E03, E04, E05, E06, E07, E08, E09, E10, E11, E12, E13,
            E14, E15, E16, E17, E18, E19, E20, E21, E22, E23, E24, E25, E26, E27, E28, E29, E30, E31, E32, E33, E34,
            E35, E36, E37, E38, E39, E40, E41, E42, E43, E44, E45, E46, E47, E48, E49, E50, E51, E52, E53, E54, E55,
            E56, E57, E58, E59, E60, E61, E62, E63, E64, E65, E66, E67, E68, E69, E70, E71, E72, E73, E74, E75, E76,
            E77, E78, E79, E80, E81, E82, E83, E84, E85, E86, E87, E88, E89, E90, E91, E92, E93, E94, E95, E96, E97,
            E98, E99, E100,
        /// <summary>
        /// The rule NeoCephError_nnn = 30000 + nnn holds only because each gap in the names gets a
        /// new explicit start: 507 and 508, then 513 to 518, then 531 and 1003 on their own.
        /// </summary>
        NeoCephError_507 = 30507, NeoCephError_508,
        NeoCephError_513 = 30513, NeoCephError_514, NeoCephError_515, NeoCephError_516, NeoCephError_517,
            NeoCephError_518,
        NeoCephError_531 = 30531,
        NeoCephError_1003 = 31003,
        /// <summary>
        /// DENODDIAG29 to DENODDIAG31 are 31029 to 31031.
        /// </summary>
        DENODDIAG29 = 31029, DENODDIAG30, DENODDIAG31,
        WClass_WritePrivateProfileSection = 40001,
    }

    /// <summary>
    /// エラーメッセージのID（MainWindow.strGetString で日本語・英語の文字列に変換する）
    /// 70001～70009:インストール先・空き容量・シーケンス・データベース・オーダー・備考長・登録・保存先、70010:設定ファイル読込失敗
    /// </summary>
    public enum E_NEOERR
    {
        /// <summary>
        /// NeoErrSetup is 70010, NeoErrWorkDir is 70011 and NeoErrMax is 70012.
        /// </summary>
        NeoErrSetup = 70010, NeoErrWorkDir, NeoErrMax,
        /// <summary>
        /// NeoErrSuccess is 70100, and each later name through NeoSc11 is one more, so
        /// NeoErrPatIdOver is 70101; the run stays well below the next explicit start at 70535.
        /// </summary>
        NeoErrSuccess = 70100, NeoErrPatIdOver, NeoErrPatNameOver, NeoErrPatBirOver, NeoErrPatPoscOver,
            NeoErrPatLocaOver, NeoErrPatTelOver, NeoErrPatOtoOver, NeoErrPatOtoNo, NeoErrPatOtoOther,
            NeoErrPatPatIdWrong, NeoErrPatPatNameWrong, NeoErrPatPatBirWrong, NeoErrPatPatSexWrong,
            NeoErrPatPoscWrong, NeoErrPatTelWrong, NeoErrPatKeyNotIn, NeoErrPatKeyWrong, NeoErrPatKeyNumWrong,
            NeoErrPatPatIdWrongMinus, NeoErrPatIntOrgImgPathWrong, NeoErrFilePath, NeoErrFaceImgPath,
            NeoErrOrgImgPath, NeoErrThumImgPath, NeoErrMarkImgPath, NeoErrPrnImgPath, NeoimgCSV, NeoErrErrLogPath,
            NeoErrTriCreadWrong, NeoErrTriGruidWrong, NeoErrPatKanaNameOver, NeoErrOtoMotPcNameOver,
            NeoErrOtoSakiPcNameOver, NeoOtoMotoPcNameGet, NeoOtoSakiPcNameGet, NeoOtoA23Get, NeoOtoAWatGet,
            NeoOtoTelSetGet, NeoOtoBGetg, NeoOtoMechGetListC, NeoOtoNoKindGet, NeoOtoFutUpAllGet, NeoOtoIninameGet,
            NeoOtoInininumGet, NeoOtoPhotoFilterListGet, NeoOtoA23WriteWrong, NeoOtoTelSetWriteWrong,
            NeoOtoInininumWirteWrong, NeoOtoPhotoFilterListWriteWrong, NeoFoldParentGet, NeoFoldPhotoGet,
            NeoFoldAnalyGet, NeoFoldOperGet, NeoCntTblGet, NeoInputTblGet, NeoReferencesData, NeoFolderInf,
            NeoFolderDetailInf, NeoLayoutInf, NeoLayoutDetailInf, NeoPrintCurInf, NeoPrintLayout,
            NeoPrintLayoutdetail, NeoArcDBGetLogInf, NeoArcDBDelLogInf, NeoArcDBArcLogInf, NeoArcDBGetMaxListNum,
            /// <summary>
            /// The names skip NeoSc4 and NeoSc5 but the values do not, so NeoSc6 is NeoSc3 + 1.
            /// </summary>
            NeoArcDBArchType, NeoSecSearchLogToTime, NeoSc0, NeoSc1, NeoSc2, NeoSc3, NeoSc6, NeoSc7, NeoSc8, NeoSc9,
            NeoSc10, NeoSc11,
        /// <summary>
        /// NeoFDBError_nnn is 70000 + nnn for 535 to 545.
        /// </summary>
        NeoFDBError_535 = 70535, NeoFDBError_536, NeoFDBError_537, NeoFDBError_538, NeoFDBError_539, NeoFDBError_540,
            NeoFDBError_541, NeoFDBError_542, NeoFDBError_543, NeoFDBError_544, NeoFDBError_545,
        /// <summary>
        /// These are declared last but numbered explicitly, so they take 70001 to 70009. Adding one
        /// more member here would take 70010, which NeoErrSetup already holds.
        /// </summary>
        NeoErrInstallDir = 70001, NeoErrDiskFull, NeoErrSequenceOver, NeoErrDatabase, NeoErrOrderNotFound,
            NeoErrNoteLength, NeoErrRegistered, NeoErrOrderRegistered, NeoErrSaveDir,
    }

    /// <summary>
    /// 設定画面・エッジ強調画面の文字列ID（値は E_RESOURCEID の同じ内容の文字列）
    /// </summary>
    public enum e_ResUIMessage
    {
        /// <summary>設定</summary>
        RES_MSG_SETTING = (int)E_RESOURCEID.Setting,
        /// <summary>設定値を変更します　よろしいですか？</summary>
        RES_MSG_SETTING_CHANGE = (int)E_RESOURCEID.SettingMessage1,
        /// <summary>設定を保存しました</summary>
        RES_MSG_SETTING_SUCCESS = (int)E_RESOURCEID.SettingMessage2,
        /// <summary>設定を保存できませんでした</summary>
        RES_MSG_SETTING_FAILURE = (int)E_RESOURCEID.SettingMessage3,
        /// <summary>キャンセル</summary>
        RES_MSG_CANCEL = (int)E_RESOURCEID.SettingMessage4,
        /// <summary>管電圧</summary>
        RES_ELM_KV = (int)E_RESOURCEID.Digital_Ceph_Exposure1,
        /// <summary>管電流</summary>
        RES_ELM_MA = (int)E_RESOURCEID.Digital_Ceph_Exposure3,
        /// <summary>撮影モード 0～11 の名称（パノラマ12秒 小児 ～ セファロ 正面）</summary>
        RES_ELM_A_SUMMARY_001 = (int)E_RESOURCEID.Digital_Ceph_Exposure16, RES_ELM_A_SUMMARY_002, RES_ELM_A_SUMMARY_003,
            /// <summary>
            /// These continue implicitly from Digital_Ceph_Exposure16 (12417), so
            /// RES_ELM_A_SUMMARY_012 is 12428, the value of Digital_Ceph_Exposure27. The two enums
            /// stay in step only while both runs stay consecutive.
            /// </summary>
            RES_ELM_A_SUMMARY_004, RES_ELM_A_SUMMARY_005, RES_ELM_A_SUMMARY_006, RES_ELM_A_SUMMARY_007,
            RES_ELM_A_SUMMARY_008, RES_ELM_A_SUMMARY_009, RES_ELM_A_SUMMARY_010, RES_ELM_A_SUMMARY_011,
            RES_ELM_A_SUMMARY_012,
        /// <summary>撮影モード 12 の名称（手根骨）</summary>
        RES_ELM_A_SUMMARY_013 = (int)E_RESOURCEID.IntraOralCCD_Message15,
        /// <summary>撮影モード 13～16（断層）の名称の組み立て：断層 + 左／右 + 1枚／3枚</summary>
        RES_ELM_HAIR_REM = (int)E_RESOURCEID.SettingMessage10,
        /// <summary>
        /// Each of these is set explicitly, so their order here need not follow E_RESOURCEID:
        /// HAIR_REM is 12438, ADULT 12439, PEDIATRIC 12440, MILLER 12441 and YASAKA 12442.
        /// </summary>
        RES_ELM_MILLER = (int)E_RESOURCEID.SettingMessage13,
        RES_ELM_YASAKA = (int)E_RESOURCEID.SettingMessage14,
        RES_ELM_ADULT = (int)E_RESOURCEID.SettingMessage11,
        RES_ELM_PEDIATRIC = (int)E_RESOURCEID.SettingMessage12,
        /// <summary>半径</summary>
        RES_MSG_A_WIN_EG_DT_RDS = (int)E_RESOURCEID.Intra_Oral_Exposure_Message37,
        /// <summary>範囲</summary>
        RES_MSG_A_WIN_EG_DT_RNG = (int)E_RESOURCEID.Intra_Oral_Exposure_Message38,
        /// <summary>エッジ強調</summary>
        RES_MSG_EDGE_ENHANCE = (int)E_RESOURCEID.Sharpen,
    }
}
