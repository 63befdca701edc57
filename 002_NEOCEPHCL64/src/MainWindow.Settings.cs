/*
 * Loads and saves device settings kept in the NEO_CEPH section of NEO_CEPH_C.ini beside the
 * executable, sets up the image save folders, wraps the INI read and write calls, and lays out the
 * exam-group panels of the main screen. ReadMainIni fills the public setting fields and writes a
 * default back for each key it finds missing, so after one run the file holds every key.
 * WriteMainIni saves the same fields under the same key names, so the two methods form a round
 * trip. The CheckDataPath overloads bring stored paths in line with the wanted ones through
 * WriteString and create the folders, and DispModeChange shows or collapses groups from option
 * flags and shifts the back panel by the width of the groups shown.
 */
using LanvoTor.Properties;
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace LanvoTor {
    public partial class MainWindow : Window {
        /// <summary>
        /// Win32 call that returns the locale identifier of the calling thread.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern uint GetThreadLocale();
        /// <summary>
        /// Capacity of the StringBuilder that ReadString hands to GetPrivateProfileString;
        /// ReadString also passes the literal 1024 as the size, so the two must be changed
        /// together.
        /// </summary>
        private const int BUFF_SIZE = 1024;
        private const int TIMEK_MINUTE = 1;
        private const int TIMEK_SECOND = 2;
        private const int TIMEK_MILLISEC = 3;
        private const int __CCD_BTN_CNT = 11;
        private const int __FPD_BTN_CNT = 4;
        private int DEVICE_ID_CT;
        private int DEVICE_ID_PANO;
        private int DEVICE_ID_TMJ;
        private int DEVICE_ID_CEPH;
        private int FPD_Composition;
        public string ORG_PIC_PATH;
        private string CT_PIC_PATH;
        private string PIC_PATH_2D;
        private string DB_INI;
        private int iDspSleep;
        public string MANUFACTURER_NAME;
        public string INSTITUTION_NAME;
        public string MODEL_NAME;
        public string UID_NO;
        public string UNIT_NO;
        public string SERIAL_NO;
        public string SETTING_DATE;
        public Int64 STUDY_ID;
        private Int16 sMAIN_STATUS;
        private Int16 sCALC_STATUS;
        public string SAVE_LINK_CT;
        public string SAVE_LINK_PANO;
        public string SAVE_LINK_CEPH;
        /// <summary>
        /// Kv/Ma pairs, one pair for each suffix combination named in the field (M, S, Pano, TMJ4,
        /// Ceph variants and SG/SGS) crossed with A, C or E; this file neither reads nor writes
        /// them.
        /// </summary>
        private Int16 sXrayKv_M_A;
        private Int16 sXrayMa_M_A;
        private Int16 sXrayKv_M_C;
        private Int16 sXrayMa_M_C;
        private Int16 sXrayKv_M_E;
        private Int16 sXrayMa_M_E;
        private Int16 sXrayKv_S_A;
        private Int16 sXrayMa_S_A;
        private Int16 sXrayKv_S_C;
        private Int16 sXrayMa_S_C;
        private Int16 sXrayKv_S_E;
        private Int16 sXrayMa_S_E;
        private Int16 sXrayKv_Pano_A;
        private Int16 sXrayMa_Pano_A;
        private Int16 sXrayKv_Pano_C;
        private Int16 sXrayMa_Pano_C;
        private Int16 sXrayKv_Pano_E;
        private Int16 sXrayMa_Pano_E;
        private Int16 sXrayKv_TMJ4_A;
        private Int16 sXrayMa_TMJ4_A;
        private Int16 sXrayKv_TMJ4_C;
        private Int16 sXrayMa_TMJ4_C;
        private Int16 sXrayKv_TMJ4_E;
        private Int16 sXrayMa_TMJ4_E;
        private Int16 sXrayKv_Ceph_A;
        private Int16 sXrayMa_Ceph_A;
        private Int16 sXrayKv_Ceph_C;
        private Int16 sXrayMa_Ceph_C;
        private Int16 sXrayKv_Ceph_E;
        private Int16 sXrayMa_Ceph_E;
        private Int16 sXrayKv_Ceph_LA_A;
        private Int16 sXrayMa_Ceph_LA_A;
        private Int16 sXrayKv_Ceph_LA_C;
        private Int16 sXrayMa_Ceph_LA_C;
        private Int16 sXrayKv_Ceph_LA_E;
        private Int16 sXrayMa_Ceph_LA_E;
        private Int16 sXrayKv_Ceph_LAs_A;
        private Int16 sXrayMa_Ceph_LAs_A;
        private Int16 sXrayKv_Ceph_LAs_C;
        private Int16 sXrayMa_Ceph_LAs_C;
        private Int16 sXrayKv_Ceph_LAs_E;
        private Int16 sXrayMa_Ceph_LAs_E;
        private Int16 sXrayKv_Ceph_PA_A;
        private Int16 sXrayMa_Ceph_PA_A;
        private Int16 sXrayKv_Ceph_PA_C;
        private Int16 sXrayMa_Ceph_PA_C;
        private Int16 sXrayKv_Ceph_PA_E;
        private Int16 sXrayMa_Ceph_PA_E;
        private Int16 sXrayKv_Ceph_OC_A;
        private Int16 sXrayMa_Ceph_OC_A;
        private Int16 sXrayKv_Ceph_OC_C;
        private Int16 sXrayMa_Ceph_OC_C;
        private Int16 sXrayKv_Ceph_OC_E;
        private Int16 sXrayMa_Ceph_OC_E;
        private Int16 sXrayKv_M_SG;
        private Int16 sXrayMa_M_SG;
        private Int16 sXrayKv_S_SG;
        private Int16 sXrayMa_S_SG;
        private Int16 sXrayKv_M_SGS;
        private Int16 sXrayMa_M_SGS;
        private Int16 sXrayKv_S_SGS;
        private Int16 sXrayMa_S_SGS;
        private Int32 FILTER_NO_1;
        private Int32 FILTER_NO_2;
        private String IMAGERs_1313;
        private String IMAGERs_2520;
        private string IMAGERS_CT;
        private string IMAGERS_PANO;
        private string IMAGERS_CEPH;
        private string GAIN_NAME;
        private string OFST_NAME;
        private int CT_SURPLUS_TIME_BEFORE;
        private int CT_SURPLUS_TIME_AFTER;
        private int PANO_SURPLUS_TIME_BEFORE;
        private int PANO_SURPLUS_TIME_AFTER;
        private int CEPH_SURPLUS_TIME_BEFORE;
        private int CEPH_SURPLUS_TIME_AFTER;
        private int REC_THRESHOLD_CT;
        private int REC_THRESHOLD_PANO;
        private int REC_THRESHOLD_CEPH;
        private int SurgicalGuide_Flag;
        private int D_TMJ_Flag;
        private int Ossacarpi_Flag;
        private Int64 g_CephRotation;
        private int CEPH_CUT_TOP;
        private int CEPH_CUT_BOTTOM;
        private int CEPH_CUT_LEFT;
        private int CEPH_CUT_RIGHT;
        private bool _bDesigneChanging;
        private int FpdEndFlag;
        /// <summary>
        /// Static, so a single instance is shared by every MainWindow in the process.
        /// </summary>
        static private Mutex _mutex = null;
        public string DIR_PATH;
        public string FPD_INI;
        public string EXPOSE_INI;
        public string PATIENT_INI;
        public string CEPH_INI;
        public string EXPOSE_INI_NEXT;
        public string PATIENT_INI_NEXT;
        private bool bool_frmInit = false;
        private int BefMode;
        private int i_HeadspChk;
        private bool booStartFlg = false;
        /// <summary>
        /// These public settings are filled by ReadMainIni and saved by WriteMainIni under keys of
        /// the same name without the leading i, apart from iVoltOffSet, which is stored as
        /// VolOffSet.
        /// </summary>
        public int iCephPlace;
        public int iAutoPower;
        public int iDisplayMode;
        public int iCurOffSet;
        public int iCurMultiVal;
        public int iVoltOffSet;
        public int iCooling;
        public int iFaultRight_Yoffset;
        public int iFaultRight_Roffset;
        public int iFaultLeft_Yoffset;
        public int iFaultLeft_Roffset;
        public int iFaultLeft_ArmOriginAngle;
        public int iFaultCollimator;
        public int iEnabledTomo;
        /// <summary>
        /// Backing value for pub_ComTimer; it starts at 0 and no code in this file changes it.
        /// </summary>
        private int ComTimerNonFlg = 0;
        #region private
        private DispMode _NowMode;
        public bool pri_booActive;
        private int pri_iSenceStat;
        public bool pub_booLanErr = false;
        private bool booSensChging = false;
        private bool booSubCall = false;
        private int pri_iRcvXonFlag;
        private string pri_strTmpDir;
        private string pri_strRcvCommand;
        private int pri_iTomoCount;
        private int pri_iTomoPos;
        private bool pri_IsPointZero;
        private bool boo_initProg = false;
        private bool bSenceChk = false;
        public bool IsSendTMx = false;
        private bool m_bCM = false;
        private int iStartCMtime = 0;
        private int pri_iErrNo;
        private int iCoolingCnt = 0;
        public int m_iPttId;
        private bool m_BooLoad;
        public int iCloseFlg;
        private bool m_bUnload = false;
        private int pri_iOrderNum;
        private bool booInit;
        private int pri_iCoolingTime;
        private bool booCooling;
        private bool pri_booExpEndFlag = false;
        private int iStart;
        private Byte bytPreStat;
        private int iTerm;
        private int iVoltVal;
        private int iElecVal;
        private int iStartTime;
        private bool bCountDown;
        private Boolean booClickBeep;
        public int iChangeAge;
        private bool boo_OrderTomoMode = false;
        private bool boo_TomoCephMoveChk = false;
        public int iDoctorCount;

        #endregion

        #region PRIVATE STRING

        /// <summary>
        /// Message strings kept as fields so they can be filled once and reused when messages are
        /// shown.
        /// </summary>
        private string RES_STR_MES_0;
        private string RES_STR_MES_1;
        private string RES_STR_MES_0_2;
        private string RES_STR_MES_1_2;
        private string RES_STR_MES_2;
        private string RES_STR_MES_2_2;
        private string RES_STR_MES_3;
        private string RES_STR_MES_4;
        private string RES_STR_MES_5;
        private string RES_STR_MES_6;
        private string RES_STR_MES_7;
        private string RES_STR_MES_8;
        private string RES_STR_MES_9;
        private string RES_STR_MES_10;
        private string RES_STR_MES_11;
        private string RES_STR_MES_12;
        private string RES_STR_MES_13;
        private string RES_STR_MES_14;
        private string RES_STR_MES_15;
        private string RES_STR_MES_16;
        private string RES_STR_MES_17;
        private string RES_STR_MES_18;
        private string RES_STR_MES_19;
        private string RES_STR_MES_20;
        private string RES_STR_MES_21;
        private string RES_STR_MES_22;
        private string RES_STR_MES_23;
        private string RES_STR_MES_24;
        private string RES_STR_MES_25;
        private string RES_STR_MES_26;
        private string RES_STR_MES_27;
        private string RES_STR_MES_28;
        private string RES_STR_MES_29;
        private string RES_STR_ERRCMD_1;
        private string RES_STR_ERRCMD_2;
        private string RES_STR_ERRCMD_3;
        private string RES_STR_ERRCMD_4;
        private string RES_STR_ERRCMD_5;
        private string RES_STR_ERRCMD_6;
        private string RES_STR_ERRCMD_7;
        private string RES_STR_ERRCMD_8;
        private string RES_STR_ERRCMD_9;
        private string RES_STR_ERRCMD_10;
        private string RES_STR_ERRCMD_11;
        private string RES_STR_FAIL_DBOPEN;

        private string RES_STR_FRM_CAPTION;

        #endregion
        #region PRIVATE INT32

        private bool _blnSuccess;

        #endregion


        public int g_nImageId;
        public int g_iExpNum;
        public long g_lExpId;
        public int iSaveImageId;
        public ImageSaveThreadClass ImgSave;
        private int iSendCom;
        private bool pri_booCalibModeFlag;
        private static DateTime oldTime_Calib;
        private static DateTime newTime_Calib;
        private static double iModeTime;
        private int nTestMode;
        private bool _readyRunnning;
        private bool _resetRunnning;

        /// <summary>
        /// Reads every setting from NEO_CEPH_C.ini in the folder of the running assembly and always
        /// returns 0. Each key is read with a sentinel default; when the sentinel comes back, the
        /// field takes its built-in default and that default is written to the file right away. A
        /// value really stored as 1000 is therefore treated like a missing key and replaced.
        /// </summary>
        public int ReadMainIni() {
            //指定のCephPlaceを取得

            string local_dir;
            string local_file;

            // ResourceAssembly.Location is the full path of the application's main assembly, so
            // the INI is looked up next to the executable and not in the current working
            // directory.
            local_dir = System.IO.Path.GetDirectoryName(System.Windows.Application.ResourceAssembly.Location);
            local_file = local_dir + "\\NEO_CEPH_C.ini";
            String sSection = "NEO_CEPH";
            String sKey = "CephPlace";
            // 1000 is passed as the default so an absent key can be told apart; for example, with
            // no CephPlace entry the call returns 1000, the field becomes 2, and "2" is written to
            // the file.
            iCephPlace = (int)(IniFileHandler.GetPrivateProfileInt(sSection, sKey, 1000, local_file));
            if (iCephPlace == 1000) {
                iCephPlace = 2;
                IniFileHandler.WritePrivateProfileString(sSection, sKey, "2", local_file);
            }

            //指定のAutoPowerを取得
            sKey = "AutoPower";
            iAutoPower = (int)(IniFileHandler.GetPrivateProfileInt(sSection, sKey, 1000, local_file));
            if (iAutoPower == 1000) {
                iAutoPower = 1;
                IniFileHandler.WritePrivateProfileString(sSection, sKey, "1", local_file);
            }

            //指定のDisplayModeを取得
            sKey = "DisplayMode";
            iDisplayMode = (int)(IniFileHandler.GetPrivateProfileInt(sSection, sKey, 1000, local_file));
            if (iDisplayMode == 1000) {
                iDisplayMode = 1;
                IniFileHandler.WritePrivateProfileString(sSection, sKey, "1", local_file);
            }

            // One setting per array slot; the key name comes from the slot index, so i = 0 reads
            // ElecPP2 and i = 4 reads ElecPP10.
            for (int i = 0; i < iElecPP.Length; i++) {
                //指定のElecPPを取得
                //0=2mA,1=4mA,2=6mA,3=8mA,4=10mA
                int iMA = (i + 1) * 2;
                sKey = "ElecPP" + iMA;
                iElecPP[i] = (int)(IniFileHandler.GetPrivateProfileInt(sSection, sKey, 1000, local_file));

                // Missing entries get a default chosen by index; for example, a missing ElecPP6 (i
                // = 2) is written as "240" and stored as 240. Index 5 (key ElecPP12) also gets
                // "254", and any higher index gets "255".
                if (iElecPP[i] == 1000) {
                    string sVol;
                    if (i == 0) {
                        sVol = "226";
                    } else if (i == 1) {
                        sVol = "234";
                    } else if (i == 2) {
                        sVol = "240";
                    } else if (i == 3) {
                        sVol = "247";
                    } else if (i == 4) {
                        sVol = "254";
                    } else if (i == 5) {
                        sVol = "254";
                    } else {
                        sVol = "255";
                    }

                    IniFileHandler.WritePrivateProfileString(sSection, sKey, sVol, local_file);
                    // The default string is converted back so the field and the file hold the same
                    // number.
                    iElecPP[i] = Convert.ToInt32(sVol);
                }
            }
            //指定のStxCurrComp を取得
            sKey = "CurOffSet";
            iCurOffSet = (int)(IniFileHandler.GetPrivateProfileInt(sSection, sKey, 1000, local_file));
            if (iCurOffSet == 1000) {
                iCurOffSet = 0;
                IniFileHandler.WritePrivateProfileString(sSection, sKey, "0", local_file);
            }
            //指定のStxCurrComp を取得
            sKey = "CurMultiVal";
            iCurMultiVal = (int)(IniFileHandler.GetPrivateProfileInt(sSection, sKey, 1000, local_file));
            if (iCurMultiVal == 1000) {
                // Unlike the offsets, which default to 0, this setting defaults to 100.
                iCurMultiVal = 100;
                IniFileHandler.WritePrivateProfileString(sSection, sKey, "100", local_file);
            }

            //指定のStxVoltComp を取得
            sKey = "VolOffSet";
            iVoltOffSet = (int)(IniFileHandler.GetPrivateProfileInt(sSection, sKey, 1000, local_file));
            if (iVoltOffSet == 1000) {
                iVoltOffSet = 0;
                IniFileHandler.WritePrivateProfileString(sSection, sKey, "0", local_file);
            }

            //指定のStxStandbyFanEn を取得
            sKey = "Cooling";
            iCooling = (int)(IniFileHandler.GetPrivateProfileInt(sSection, sKey, 1000, local_file));
            if (iCooling == 1000) {
                iCooling = 1;
                IniFileHandler.WritePrivateProfileString(sSection, sKey, "1", local_file);
            }

            //故障時の用のオフセット値を取得
            sKey = "FaultRight_Yoffset";
            // The four fault offsets default in left and right pairs: 4 for the Y offsets and 9
            // for the R offsets.
            iFaultRight_Yoffset = (int)(IniFileHandler.GetPrivateProfileInt(sSection, sKey, 1000, local_file));
            if (iFaultRight_Yoffset == 1000) {
                iFaultRight_Yoffset = 4;
                IniFileHandler.WritePrivateProfileString(sSection, sKey, "4", local_file);
            }

            sKey = "FaultRight_Roffset";
            iFaultRight_Roffset = (int)(IniFileHandler.GetPrivateProfileInt(sSection, sKey, 1000, local_file));
            if (iFaultRight_Roffset == 1000) {
                iFaultRight_Roffset = 9;
                IniFileHandler.WritePrivateProfileString(sSection, sKey, "9", local_file);
            }

            sKey = "FaultLeft_Yoffset";
            iFaultLeft_Yoffset = (int)(IniFileHandler.GetPrivateProfileInt(sSection, sKey, 1000, local_file));
            if (iFaultLeft_Yoffset == 1000) {
                iFaultLeft_Yoffset = 4;
                IniFileHandler.WritePrivateProfileString(sSection, sKey, "4", local_file);
            }

            sKey = "FaultLeft_Roffset";
            iFaultLeft_Roffset = (int)(IniFileHandler.GetPrivateProfileInt(sSection, sKey, 1000, local_file));
            if (iFaultLeft_Roffset == 1000) {
                iFaultLeft_Roffset = 9;
                IniFileHandler.WritePrivateProfileString(sSection, sKey, "9", local_file);
            }

            sKey = "FaultLeft_ArmOriginAngle";
            iFaultLeft_ArmOriginAngle = (int)(IniFileHandler.GetPrivateProfileInt(sSection, sKey, 1000, local_file));
            if (iFaultLeft_ArmOriginAngle == 1000) {
                iFaultLeft_ArmOriginAngle = 220;
                IniFileHandler.WritePrivateProfileString(sSection, sKey, "220", local_file);
            }

            sKey = "FaultCollimator";
            iFaultCollimator = (int)(IniFileHandler.GetPrivateProfileInt(sSection, sKey, 1000, local_file));
            if (iFaultCollimator == 1000) {
                // The default is written to the file as the string "2222".
                iFaultCollimator = 2222;
                IniFileHandler.WritePrivateProfileString(sSection, sKey, "2222", local_file);
            }

            sKey = "EnabledTomo";
            // This key uses 9999 as its sentinel instead of 1000, so a stored 1000 is kept here
            // while a stored 9999 is reset to 0.
            iEnabledTomo = (int)IniFileHandler.GetPrivateProfileInt(sSection, sKey, 9999, local_file);
            if (iEnabledTomo == 9999) {
                iEnabledTomo = 0;
                IniFileHandler.WritePrivateProfileString(sSection, sKey, "0", local_file);
            }
            // Nothing in the method changes the result, so callers always get 0.
            return (0);
        }

        /// <summary>
        /// Writes every setting field back to NEO_CEPH_C.ini next to the executable, with the same
        /// section and keys that ReadMainIni uses. Values are written as they stand, with no range
        /// check or sentinel handling, so a field holding 1000 will read back as missing and be
        /// reset to its default on the next ReadMainIni.
        /// </summary>
        public void WriteMainIni() {
            string local_dir;
            string local_file;

            local_dir = System.IO.Path.GetDirectoryName(System.Windows.Application.ResourceAssembly.Location);
            local_file = local_dir + "\\NEO_CEPH_C.ini";

            String sSection = "NEO_CEPH";
            String sKey = "CephPlace";
            IniFileHandler.WritePrivateProfileString(sSection, sKey, Convert.ToString(iCephPlace), local_file);

            sKey = "AutoPower";
            IniFileHandler.WritePrivateProfileString(sSection, sKey, Convert.ToString(iAutoPower), local_file);

            sKey = "DisplayMode";
            IniFileHandler.WritePrivateProfileString(sSection, sKey, Convert.ToString(iDisplayMode), local_file);

            // The ElecPP keys are named the same way as in ReadMainIni, (i + 1) * 2, so slot i
            // always goes back to the key it was read from.
            for (int i = 0; i < iElecPP.Length; i++) {
                int iMA = (i + 1) * 2;
                sKey = "ElecPP" + iMA;
                IniFileHandler.WritePrivateProfileString(sSection, sKey, Convert.ToString(iElecPP[i]), local_file);
            }

            sKey = "CurOffSet";
            IniFileHandler.WritePrivateProfileString(sSection, sKey, Convert.ToString(iCurOffSet), local_file);

            sKey = "CurMultiVal";
            IniFileHandler.WritePrivateProfileString(sSection, sKey, Convert.ToString(iCurMultiVal), local_file);

            sKey = "VolOffSet";
            IniFileHandler.WritePrivateProfileString(sSection, sKey, Convert.ToString(iVoltOffSet), local_file);

            sKey = "Cooling";
            IniFileHandler.WritePrivateProfileString(sSection, sKey, Convert.ToString(iCooling), local_file);

            sKey = "FaultRight_Yoffset";
            IniFileHandler.WritePrivateProfileString(sSection, sKey, Convert.ToString(iFaultRight_Yoffset), local_file);
            sKey = "FaultRight_Roffset";
            IniFileHandler.WritePrivateProfileString(sSection, sKey, Convert.ToString(iFaultRight_Roffset), local_file);
            sKey = "FaultLeft_Yoffset";
            IniFileHandler.WritePrivateProfileString(sSection, sKey, Convert.ToString(iFaultLeft_Yoffset), local_file);
            sKey = "FaultLeft_Roffset";
            IniFileHandler.WritePrivateProfileString(sSection, sKey, Convert.ToString(iFaultLeft_Roffset), local_file);
            sKey = "FaultLeft_ArmOriginAngle";
            IniFileHandler.WritePrivateProfileString(sSection, sKey, Convert.ToString(iFaultLeft_ArmOriginAngle), local_file);
            sKey = "FaultCollimator";
            IniFileHandler.WritePrivateProfileString(sSection, sKey, Convert.ToString(iFaultCollimator), local_file);

            sKey = "EnabledTomo";
            IniFileHandler.WritePrivateProfileString(sSection, sKey, Convert.ToString(iEnabledTomo), local_file);
        }

        #region 画像保存パス取得処理（未使用）
        /// <summary>
        /// 撮影時の画像保存パスをチェックする
        /// </summary>
        /// <param name="sPathCt">CT画像分配保存先</param>
        /// <param name="sPath2D">2D画像分配保存先</param>
        /// <param name="sPathCtBackup">CT画像原画像保存先</param>
        public void CheckDataPath(string sPathCt, string sPath2D, string sPathCtBackup) {

            // Creates the CT folder from the argument before the stored setting is checked; the
            // same path is checked again as dir just below.
            if (!System.IO.Directory.Exists(sPathCt)) {
                System.IO.Directory.CreateDirectory(sPathCt);
            }

            string tmp;
            string dir = sPathCt;
            tmp = ReadString("PIC_SAVE", "HD_PATH", "", FPD_INI);
            // The stored value is replaced whenever it differs from the wanted path; for example,
            // a stored "D:\CT" with argument "E:\CT" is overwritten with "E:\CT". The empty-string
            // test only matters when dir itself is empty, in which case an empty value is written
            // again.
            if (tmp != dir || tmp == "") {
                WriteString("PIC_SAVE", "HD_PATH", dir, FPD_INI);
            }
            // CreateDirectory also creates any missing parent folders and throws if the path is
            // invalid or cannot be created.
            if (!System.IO.Directory.Exists(dir)) {
                System.IO.Directory.CreateDirectory(dir);
            }
            // The field is set only after the folder exists, so later code sees a path that is
            // present on disk.
            CT_PIC_PATH = dir;

            dir = sPath2D;
            tmp = ReadString("PIC_SAVE", "HD_PATH_2D", "", FPD_INI);
            if (tmp != dir || tmp == "") {
                WriteString("PIC_SAVE", "HD_PATH_2D", dir, FPD_INI);
            }
            if (!System.IO.Directory.Exists(dir)) {
                System.IO.Directory.CreateDirectory(dir);
            }
            PIC_PATH_2D = dir;

            // The original-image folder is always a fixed subfolder of the backup path; for
            // example, "D:\Backup" becomes "D:\Backup\ORG_PIC".
            dir = sPathCtBackup + "\\ORG_PIC";
            // Uses the ORG_PIC section of FPD_INI, so FPD_INI must already hold a file path before
            // this overload is called.
            tmp = ReadString("ORG_PIC", "PIC_PATH", "", FPD_INI);
            if (tmp != dir || tmp == "") {
                WriteString("ORG_PIC", "PIC_PATH", dir, FPD_INI);
            }
            if (!System.IO.Directory.Exists(dir)) {
                System.IO.Directory.CreateDirectory(dir);
            }
            ORG_PIC_PATH = dir;

        }
        /// <summary>
        /// 撮影時の画像保存パスをチェックする
        /// </summary>
        public void CheckDataPath() {
            // Unlike the three-argument overload, this one reads from NEO_CEPH_C.ini in the
            // application folder, not from FPD_INI.
            CMOS_INI = AdrCommon.GetAppPath() + "\\NEO_CEPH_C.ini";

            // This local variable hides the field of the same name; the field is only set at the
            // end, through this.
            string ORG_PIC_PATH = ReadString("ORG_PIC", "PIC_PATH", "", CMOS_INI);

            // An empty result means the key is missing, because ReadString returns the empty
            // default; C:\ORG_PIC is then written to the file and used.
            if (ORG_PIC_PATH == "") {
                WriteString("ORG_PIC", "PIC_PATH", "C:\\ORG_PIC", CMOS_INI);
                ORG_PIC_PATH = "C:\\ORG_PIC";
            }

            if (!System.IO.Directory.Exists(ORG_PIC_PATH)) {
                System.IO.Directory.CreateDirectory(ORG_PIC_PATH);
            }

            // Publishes the checked path to the field only after the folder has been made to
            // exist.
            this.ORG_PIC_PATH = ORG_PIC_PATH;

        }
        #endregion

        #region セクション、エントリー名を指定してINIファイルを読み込む
        /// <summary>
        /// セクション、エントリー名を指定してINIファイルを読み込む
        /// </summary>
        /// <param name="sSec">セクション</param>
        /// <param name="sKey">キー</param>
        /// <param name="sDefVal">値</param>
        /// <param name="sIniName">INIファイル名(拡張子含む)</param>
        /// <returns>指定条件で取得した値</returns>
        public string ReadString(string sSec, string sKey, string sDefVal, string sIniName) {
            // The buffer holds 1024 characters including the terminator, so longer stored values
            // are cut to fit.
            System.Text.StringBuilder RetVal = new System.Text.StringBuilder(BUFF_SIZE);
            // When the key or section is missing, sDefVal is copied into the buffer, so the caller
            // receives its own default.
            IniFileHandler.GetPrivateProfileString(sSec, sKey, sDefVal, RetVal, 1024, sIniName);
            return RetVal.ToString();
        }
        #endregion
        #region セクション、エントリー名を指定してINIファイルに値を書き込む
        /// <summary>
        /// セクション、エントリー名を指定してINIファイルに値を書き込む
        /// </summary>
        /// <param name="sSec">セクション</param>
        /// <param name="sKey">キー</param>
        /// <param name="sVal">値</param>
        /// <param name="sIniName">INIファイル名(拡張子含む)</param>
        public void WriteString(string sSec, string sKey, string sVal, string sIniName) {
            // Thin wrapper so callers give section, key, value and file in a single call; the
            // return value of the write is not checked.
            IniFileHandler.WritePrivateProfileString(sSec, sKey, sVal, sIniName);
        }
        #endregion
        #region セクション、エントリー名を指定してINIファイルから値を取得する
        /// <summary>
        /// セクション、エントリー名を指定してINIファイルから値を取得する
        /// </summary>
        /// <param name="sSec">セクション</param>
        /// <param name="sKey">キー</param>
        /// <param name="iDefVal">値</param>
        /// <param name="sIniName">INIファイル名(拡張子含む)</param>
        /// <returns>指定条件で取得した値</returns>
        public int ReadInt(string sSec, string sKey, int iDefVal, string sIniName) {
            // Returns iDefVal when the key is absent, which callers can use as a sentinel, as
            // ReadMainIni does with 1000.
            return (int)(IniFileHandler.GetPrivateProfileInt(sSec, sKey, iDefVal, sIniName));

        }
        #endregion

        #region ComTimer:処理
        /// <summary>
        /// Read-only view of ComTimerNonFlg for code outside this class.
        /// </summary>
        public int pub_ComTimer {
            get { return (this.ComTimerNonFlg); }
        }
        #endregion


        #region DispModeChange:対処
        /// <summary>
        /// 表示モード
        /// </summary>
        private void DispModeChange(DispMode enDisp) {
            // Starting left margin of the back panel; the width of each group made visible below
            // is added to it.
            double offset = 40;

            // Only the main display mode changes group visibility; for any other mode the groups
            // keep their current state, but the margin below is still reset to a left offset of
            // 40.
            if (enDisp == DispMode.Disp_Main) {
                if (_bOptionPanorama) {
                    // Group widths are summed from the Width property, so each group needs an
                    // explicit Width for the offset to be a number.
                    grpPano.Visibility = Visibility.Visible;
                    offset += grpPano.Width;
                    // The row count is the guard that keeps repeated calls from adding the extra
                    // row twice: it grows from 2 to 3 only once, and this method never removes it.
                    if (grdPanoButton.RowDefinitions.Count == 2) {
                        System.Windows.Controls.RowDefinition row = new System.Windows.Controls.RowDefinition();
                        row.Height = new GridLength(70, GridUnitType.Star);
                        grdPanoButton.RowDefinitions.Add(row);
                        rbnOlso.Visibility = Visibility.Visible;
                    }
                } else {
                    grpPano.Visibility = Visibility.Collapsed;
                }
                if (_bOptionGakuKansetu) {
                    grpAgo.Visibility = Visibility.Visible;
                    offset += grpAgo.Width;
                    if (_bOptionGakuShomen) {
                        // Adds the second row only while there is just one, so calling the method
                        // again leaves the grid unchanged.
                        if (grdAgoButton.RowDefinitions.Count == 1) {
                            System.Windows.Controls.RowDefinition row = new System.Windows.Controls.RowDefinition();
                            row.Height = new GridLength(100, GridUnitType.Star);
                            grdAgoButton.RowDefinitions.Add(row);
                            rbnShomenAgo.Visibility = Visibility.Visible;
                        }
                    } else {
                        // Removing row 1 and hiding the button undoes the addition above. Hidden
                        // keeps the button's layout slot, while the groups themselves use
                        // Collapsed so they take no space.
                        if (grdAgoButton.RowDefinitions.Count > 1) {
                            grdAgoButton.RowDefinitions.RemoveAt(1);
                            rbnShomenAgo.Visibility = Visibility.Hidden;
                        }
                    }
                } else {
                    grpAgo.Visibility = Visibility.Collapsed;
                }
                // A collapsed group adds nothing to offset, which keeps the back panel next to the
                // last visible group.
                if (_bOptionJyogakudo) {
                    grpUwaAgo.Visibility = Visibility.Visible;
                    offset += grpUwaAgo.Width;
                } else {
                    grpUwaAgo.Visibility = Visibility.Collapsed;
                }
                if (_bOptionTomography) {
                    grpTomo.Visibility = Visibility.Visible;
                    offset += grpTomo.Width;
                } else {
                    grpTomo.Visibility = Visibility.Collapsed;
                }
                if (_bOptionCephalo) {
                    grpCeph.Visibility = Visibility.Visible;
                    offset += grpCeph.Width;

                    if (_bOptionCephaloTan) {
                        // The guard tests the row count, but the branch adds both a column and a
                        // row, so the grid goes from one cell to two columns and two rows.
                        if (grdCephButton.RowDefinitions.Count == 1) {
                            System.Windows.Controls.ColumnDefinition column = new System.Windows.Controls.ColumnDefinition();
                            column.Width = new GridLength(100, GridUnitType.Star);
                            grdCephButton.ColumnDefinitions.Add(column);

                            System.Windows.Controls.RowDefinition row = new System.Windows.Controls.RowDefinition();
                            row.Height = new GridLength(26, GridUnitType.Star);
                            grdCephButton.RowDefinitions.Add(row);
                            rbnCephYokoTan.Visibility = Visibility.Visible;
                            lblCephNorm.Visibility = Visibility.Visible;
                            lblCephTan.Visibility = Visibility.Visible;
                        }
                    } else {
                        // The removal guard tests the column count instead, and removes the second
                        // column and the second row together so the grid returns to a single cell.
                        if (grdCephButton.ColumnDefinitions.Count > 1) {
                            grdCephButton.ColumnDefinitions.RemoveAt(1);
                            grdCephButton.RowDefinitions.RemoveAt(1);
                            rbnCephYokoTan.Visibility = Visibility.Hidden;
                            lblCephNorm.Visibility = Visibility.Hidden;
                            lblCephTan.Visibility = Visibility.Hidden;
                        }
                    }
                } else {
                    grpCeph.Visibility = Visibility.Collapsed;
                }
            }
            // Only the left edge depends on which groups are visible; for example, with only Pano
            // visible and 200 wide, the margin becomes 240, 278, 40, 0.
            grdBackPanel.Margin = new Thickness(offset, 278, 40, 0);
        }
        #endregion

    }
}
