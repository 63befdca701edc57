using System;
using System.IO;
using System.Text;

namespace LanvoTor
{
    /// <summary>
    /// デジタルセファロ装置の設定と撮影状態
    /// NEO_CEPH_C.ini の [DIGICEPH] から撮影条件を読み込み、選択中の撮影方法から装置の撮影モード・撮影時間を求める
    /// </summary>
    public class clsCCD
    {
        #region 定数

        /// <summary>設定ファイル</summary>
        private const string INI_FILE = "NEO_CEPH_C.ini";
        /// <summary>撮影設定のセクション</summary>
        private const string INI_SECTION = "DIGICEPH";
        /// <summary>撮影モード数（i_GetMode の値 0～20）</summary>
        private const int MODE_CNT = 21;
        /// <summary>サイズ数（0:L 1:M 2:S）</summary>
        private const int SIZE_CNT = 3;
        /// <summary>1秒あたりのフレーム数（最大フレーム数の既定値に使う）</summary>
        private const int DEF_FPS = 300;

        /// <summary>撮影モード 0～20 の装置コマンド</summary>
        private static readonly string[] MODE_COMMAND = {
            "P2_C", "P2_A", "P2_V", "P1_C", "P1_A", "P1_V", "T4", "T2", "MS", "CE_S_1", "CE_S_2",
            "CE_F_1", "CE_F_2", "TL_1", "TL_3", "TR_1", "TR_3", "P4_C", "P4_A", "P3_C", "P3_A" };
        /// <summary>撮影モード 0～20 の撮影時間[ms]</summary>
        private static readonly int[] MODE_TIME = {
            12000, 12000, 12000, 7000, 7000, 7000, 12000, 6000, 8000, 4000, 2900,
            4000, 4000, 8000, 24000, 8000, 24000, 12000, 12000, 7000, 7000 };
        /// <summary>サイズ L/M/S の管電圧の既定値（小児パノラマ、その他、セファロ）</summary>
        private static readonly int[,] DEF_VOLT = { { 70, 65, 60 }, { 75, 70, 65 }, { 80, 75, 70 } };
        /// <summary>サイズ L/M/S の管電流の既定値（小児パノラマ、その他、セファロ）</summary>
        private static readonly int[,] DEF_ELEC = { { 8, 8, 6 }, { 10, 10, 8 }, { 10, 10, 8 } };

        #endregion 定数

        #region 変数

        /// <summary>管電圧の最小値[kV]</summary>
        public int DEF_VOLT_MIN = 60;
        /// <summary>管電圧の最大値[kV]</summary>
        public int DEF_VOLT_MAX = 90;
        /// <summary>管電流の最小値[mA]</summary>
        public int DEF_ELEC_MIN = 2;
        /// <summary>管電流の最大値[mA]</summary>
        public int DEF_ELEC_MAX = 12;
        /// <summary>装置エラー e1 のメッセージID（e n は RES_STR_ERRCMD_1 + n - 1）</summary>
        public int RES_STR_ERRCMD_1 = (int)E_RESOURCEID.E01;

        /// <summary>選択中の撮影方法（0:小児 1:成人 2:オルソ 3:顎関節側面 4:顎関節正面 5:上顎洞 6:セファロ側面 7:側面短時間 8:正面 9:手根骨 10:断層）</summary>
        public int pri_iSelectMode;
        /// <summary>状態</summary>
        public long pub_lStat;
        /// <summary>装置の位置（0:不明 1:パノラマ原点 2:セファロ位置 3,4）</summary>
        public long pub_lPlace;
        /// <summary>撮影時の撮影モード（i_GetMode の値）</summary>
        public int iMode;
        /// <summary>撮影回数</summary>
        public int g_iCnt;
        /// <summary>撮影済みの枚数</summary>
        public int g_iRealPictTime;
        /// <summary>撮影する枚数</summary>
        public int g_iPlanPictTime;
        /// <summary>撮影準備完了から X線照射までの待ち時間[ms]</summary>
        public int g_iWaitTime;
        /// <summary>起動時の初期化を繰り返す時間[s]</summary>
        public int g_iInitRetryTime_Boot;
        /// <summary>FPGAファイル読込フラグ（1:読込実施 0:読込後）</summary>
        public int m_iLoadFpgaFileFlg;
        /// <summary>受信中フラグ</summary>
        public bool g_b232Recvng;
        /// <summary>センサのフレームレート（装置設定 ds の応答）</summary>
        public long pri_lFPS = DEF_FPS;
        /// <summary>装置に送る撮影モードコマンド（i_GetMode で決まる）</summary>
        public string g_strPictCommand = "";

        /// <summary>撮影モード別の最大フレーム数</summary>
        public int g_iMaxFramePanC;
        public int g_iMaxFramePanA;
        public int g_iMaxFramePanO;
        public int g_iMaxFramePanCs;
        public int g_iMaxFramePanAs;
        public int g_iMaxFramePanOs;
        public int g_iMaxFrameTMJ;
        public int g_iMaxFrameMS;
        public int g_iMaxFrameCEPH_LA;
        public int g_iMaxFrameCEPH_LAs;
        public int g_iMaxFrameCEPH_PA;
        public int g_iMaxFrameCEPH_OC;
        public int g_iMaxFrameTOMO;

        /// <summary>キャリブレーションデータ（0001.raw, 0002.raw）のフォルダ</summary>
        public string g_strMax_DataFilePath_P;
        public string g_strMax_DataFilePath_CE_LA;
        public string g_strMax_DataFilePath_CE_PA;
        public string g_strMax_DataFilePath_CE_OC;
        public string g_strMax_DataFilePath_TOMO;

        /// <summary>撮影設定</summary>
        public DigicephInf typDigicephInf = new DigicephInf();

        #endregion 変数

        #region 構造体

        /// <summary>
        /// 撮影設定
        /// </summary>
        public class DigicephInf
        {
            /// <summary>起動時・現在の撮影方法（pri_iSelectMode と同じ番号、-1:未選択）</summary>
            public int iDefMode;
            /// <summary>パノラマの速度（0:通常 1:高速 2:BiteWing 通常 3:BiteWing 高速）</summary>
            public int iPanoMode;
            /// <summary>断層（0:左1枚 1:左3枚 2:右1枚 3:右3枚）</summary>
            public int iTomoMode;
            /// <summary>撮影時間[ms]</summary>
            public int iXrayTime;
            /// <summary>PS/PE コマンド（0:装置が未対応）</summary>
            public int iPS_PEcmd;
            /// <summary>断層オプション（1:有り）</summary>
            public int imodeTomo;
            /// <summary>手根骨オプション（1:有り）</summary>
            public int imodeShukon;
            /// <summary>管電圧[kV]</summary>
            public long lVolt;
            /// <summary>管電流[mA]</summary>
            public long lElec;
            /// <summary>テストモード（1:有効）</summary>
            public long lModeTest;
            /// <summary>ハーフモード（1:有効）</summary>
            public long lModeHalf;
            /// <summary>パッケージモード（1:有効）</summary>
            public long lModePack;
            /// <summary>セファロオプション（0:無し）</summary>
            public long lModeCefa;
            /// <summary>原画像を保存する</summary>
            public bool bSaveOrgPic;
            /// <summary>装置のCOMポート番号</summary>
            public string g_strCOMPortNum;
            /// <summary>撮影装置のデバイスID</summary>
            public string strDeviceId;
            public string strDeviceIdPano;
            public string strDeviceIdTMJ;
            public string strDeviceIdCeph;
            public string strDeviceIdTomo;
            /// <summary>撮影モード別の撮影条件</summary>
            public DefSetting[] typDefSetting = new DefSetting[MODE_CNT];
        }

        /// <summary>
        /// 撮影モード別の撮影条件
        /// </summary>
        public class DefSetting
        {
            /// <summary>手動で設定した管電圧[kV]</summary>
            public int iVolt;
            /// <summary>手動で設定した管電流[mA]</summary>
            public int iElec;
            /// <summary>選択中のサイズ（-1:手動 0:L 1:M 2:S）</summary>
            public int iSelectDef;
            /// <summary>サイズ L/M/S の管電圧[kV]</summary>
            public int[] iVoltDef = new int[SIZE_CNT];
            /// <summary>サイズ L/M/S の管電流[mA]</summary>
            public int[] iElecDef = new int[SIZE_CNT];
        }

        #endregion 構造体

        #region メソッド

        /// <summary>
        /// INIファイルから数値を読み込む（SavePanoImageCeph の画像処理設定）
        /// </summary>
        /// <param name="strSection">セクション</param>
        /// <param name="strKey">キー</param>
        /// <param name="iDefault">キーが無い時の値</param>
        /// <param name="strFile">INIファイル名</param>
        /// <returns>読み込んだ値</returns>
        public static int GetPrivateProfileInt(string strSection, string strKey, int iDefault, string strFile)
        {
            return (int)IniFileHandler.GetPrivateProfileInt(strSection, strKey, iDefault, strFile);
        }

        /// <summary>
        /// NEO_CEPH_C.ini から撮影設定を読み込む
        /// </summary>
        /// <returns>成功:true 設定ファイルが無い:false</returns>
        public bool ReadDigiCephIniString()
        {
            string strAppPath = AdrCommon.GetAppPath();
            string strIni = Path.Combine(strAppPath, INI_FILE);
            if (!File.Exists(strIni))
            {
                return false;
            }

            typDigicephInf.g_strCOMPortNum = ReadIniString("COMPort", "1", strIni);
            typDigicephInf.iDefMode = ReadIniInt("DefMode", 1, strIni);
            typDigicephInf.iPanoMode = ReadIniInt("PanoMode", 0, strIni);
            typDigicephInf.iTomoMode = ReadIniInt("TomoMode", 0, strIni);
            typDigicephInf.iPS_PEcmd = ReadIniInt("PS_PEcmd", 1, strIni);
            typDigicephInf.imodeTomo = ReadIniInt("ModeTomo", 0, strIni);
            typDigicephInf.imodeShukon = ReadIniInt("ModeShukon", 0, strIni);
            typDigicephInf.lModeCefa = ReadIniInt("ModeCefa", 1, strIni);
            typDigicephInf.bSaveOrgPic = ReadIniInt("SaveOrgPic", 0, strIni) == 1;
            typDigicephInf.strDeviceId = ReadIniString("DeviceId", "0", strIni);
            typDigicephInf.strDeviceIdPano = ReadIniString("DeviceIdPano", typDigicephInf.strDeviceId, strIni);
            typDigicephInf.strDeviceIdTMJ = ReadIniString("DeviceIdTMJ", typDigicephInf.strDeviceIdPano, strIni);
            typDigicephInf.strDeviceIdCeph = ReadIniString("DeviceIdCeph", typDigicephInf.strDeviceId, strIni);
            typDigicephInf.strDeviceIdTomo = ReadIniString("DeviceIdTomo", typDigicephInf.strDeviceIdPano, strIni);

            g_iWaitTime = ReadIniInt("WaitTime", 30000, strIni);
            g_iInitRetryTime_Boot = ReadIniInt("InitRetryTime", 30, strIni);

            // 最大フレーム数（既定値は撮影時間分。顎関節は2枚分、断層3枚は3枚分を一度に取り込むので、それがフレームバッファ NeoPleoraSDK._cnMaxFrames に収まる数まで）
            g_iMaxFramePanC = ReadIniInt("MaxFramePanC", MODE_TIME[0] * DEF_FPS / 1000, strIni);
            g_iMaxFramePanA = ReadIniInt("MaxFramePanA", MODE_TIME[1] * DEF_FPS / 1000, strIni);
            g_iMaxFramePanO = ReadIniInt("MaxFramePanO", MODE_TIME[2] * DEF_FPS / 1000, strIni);
            g_iMaxFramePanCs = ReadIniInt("MaxFramePanCs", MODE_TIME[3] * DEF_FPS / 1000, strIni);
            g_iMaxFramePanAs = ReadIniInt("MaxFramePanAs", MODE_TIME[4] * DEF_FPS / 1000, strIni);
            g_iMaxFramePanOs = ReadIniInt("MaxFramePanOs", MODE_TIME[5] * DEF_FPS / 1000, strIni);
            g_iMaxFrameTMJ = ReadIniInt("MaxFrameTMJ", Math.Min(MODE_TIME[6] * DEF_FPS / 1000, NeoPleoraSDK._cnMaxFrames / 2), strIni);
            g_iMaxFrameMS = ReadIniInt("MaxFrameMS", MODE_TIME[8] * DEF_FPS / 1000, strIni);
            g_iMaxFrameCEPH_LA = ReadIniInt("MaxFrameCEPH_LA", MODE_TIME[9] * DEF_FPS / 1000, strIni);
            g_iMaxFrameCEPH_LAs = ReadIniInt("MaxFrameCEPH_LAs", MODE_TIME[10] * DEF_FPS / 1000, strIni);
            g_iMaxFrameCEPH_PA = ReadIniInt("MaxFrameCEPH_PA", MODE_TIME[11] * DEF_FPS / 1000, strIni);
            g_iMaxFrameCEPH_OC = ReadIniInt("MaxFrameCEPH_OC", MODE_TIME[12] * DEF_FPS / 1000, strIni);
            g_iMaxFrameTOMO = ReadIniInt("MaxFrameTOMO", Math.Min(MODE_TIME[13] * DEF_FPS / 1000, NeoPleoraSDK._cnMaxFrames / 3), strIni);

            // キャリブレーションデータのフォルダ
            string strMaxData = Path.Combine(strAppPath, "MAX_DATA");
            g_strMax_DataFilePath_P = ReadIniString("MaxDataPath_P", Path.Combine(strMaxData, "PANO"), strIni);
            g_strMax_DataFilePath_CE_LA = ReadIniString("MaxDataPath_CE_LA", Path.Combine(strMaxData, "CEPH_LA"), strIni);
            g_strMax_DataFilePath_CE_PA = ReadIniString("MaxDataPath_CE_PA", Path.Combine(strMaxData, "CEPH_PA"), strIni);
            g_strMax_DataFilePath_CE_OC = ReadIniString("MaxDataPath_CE_OC", Path.Combine(strMaxData, "CEPH_OC"), strIni);
            g_strMax_DataFilePath_TOMO = ReadIniString("MaxDataPath_TOMO", Path.Combine(strMaxData, "TOMO"), strIni);

            // 撮影モード別の撮影条件（キーが無ければサイズ別の既定値、手動値はサイズMの値）
            for (int iMode = 0; iMode < MODE_CNT; iMode++)
            {
                int iGroup = (iMode == 0 || iMode == 3 || iMode == 17 || iMode == 19) ? 0 : ((9 <= iMode && iMode <= 12) ? 2 : 1);
                DefSetting typSet = new DefSetting();
                for (int iSize = 0; iSize < SIZE_CNT; iSize++)
                {
                    typSet.iVoltDef[iSize] = ReadIniInt("M" + iMode + "_VoltDef" + iSize, DEF_VOLT[iGroup, iSize], strIni);
                    typSet.iElecDef[iSize] = ReadIniInt("M" + iMode + "_ElecDef" + iSize, DEF_ELEC[iGroup, iSize], strIni);
                }
                typSet.iVolt = ReadIniInt("M" + iMode + "_Volt", typSet.iVoltDef[1], strIni);
                typSet.iElec = ReadIniInt("M" + iMode + "_Elec", typSet.iElecDef[1], strIni);
                typSet.iSelectDef = ReadIniInt("M" + iMode + "_SelectDef", 1, strIni);
                typDigicephInf.typDefSetting[iMode] = typSet;
            }
            return true;
        }

        /// <summary>
        /// 撮影設定を読み直す
        /// </summary>
        public void ReloadReadDigiCephIniString()
        {
            ReadDigiCephIniString();
        }

        /// <summary>
        /// 選択中の撮影方法・速度・断層の設定から撮影モードを求め、装置に送るコマンドを g_strPictCommand に入れる
        /// </summary>
        /// <returns>撮影モード（0～2:パノラマ12秒 3～5:パノラマ7秒 6:顎関節側面 7:顎関節正面 8:上顎洞
        /// 9～12:セファロ 13～16:断層 17,18:BiteWing12秒 19,20:BiteWing7秒）</returns>
        public int i_GetMode()
        {
            int iSelect = pri_iSelectMode;
            int iRet;

            if (iSelect < 0 || 10 < iSelect)
            {
                iSelect = 1;
            }

            if (iSelect <= 2)
            {
                // パノラマ：速度・BiteWing で分かれる（BiteWing にオルソは無い）
                if (typDigicephInf.iPanoMode == 1)
                {
                    iRet = iSelect + 3;
                }
                else if (typDigicephInf.iPanoMode == 2 && iSelect <= 1)
                {
                    iRet = iSelect + 17;
                }
                else if (typDigicephInf.iPanoMode == 3 && iSelect <= 1)
                {
                    iRet = iSelect + 19;
                }
                else if (typDigicephInf.iPanoMode == 3)
                {
                    iRet = iSelect + 3;
                }
                else
                {
                    iRet = iSelect;
                }
            }
            else if (iSelect == 10)
            {
                // 断層：左右・枚数
                iRet = 13 + Math.Max(0, Math.Min(3, typDigicephInf.iTomoMode));
            }
            else
            {
                // 顎関節・上顎洞・セファロ
                iRet = iSelect + 3;
            }

            g_strPictCommand = MODE_COMMAND[iRet];
            return iRet;
        }

        /// <summary>
        /// 撮影モードの撮影時間を返す
        /// </summary>
        /// <param name="iMode">撮影モード（i_GetMode の値）</param>
        /// <returns>撮影時間[0.1秒]</returns>
        public int i_GetPhotoTime(int iMode)
        {
            if (iMode < 0 || MODE_CNT <= iMode)
            {
                return 0;
            }
            return MODE_TIME[iMode] / 100;
        }

        /// <summary>
        /// NEO_CEPH_C.ini の撮影設定に書き込む
        /// </summary>
        /// <param name="strKey">キー</param>
        /// <param name="strValue">値</param>
        /// <returns>成功:true</returns>
        public bool i_IniWriteDigiceph(string strKey, string strValue)
        {
            string strIni = Path.Combine(AdrCommon.GetAppPath(), INI_FILE);
            return IniFileHandler.WritePrivateProfileString(INI_SECTION, strKey, strValue, strIni);
        }

        /// <summary>
        /// 撮影モードの管電圧・管電流と選択中のサイズを保存する
        /// </summary>
        /// <param name="iMode">撮影モード（i_GetMode の値）</param>
        public void SaveXrayParameter(int iMode)
        {
            DefSetting typSet = typDigicephInf.typDefSetting[iMode];
            // 手動の時はダイヤルの値（SetParam・レディで lVolt/lElec に入る）を手動の値とする
            if (typSet.iSelectDef == -1)
            {
                typSet.iVolt = (int)typDigicephInf.lVolt;
                typSet.iElec = (int)typDigicephInf.lElec;
            }
            i_IniWriteDigiceph("M" + iMode + "_Volt", typSet.iVolt.ToString());
            i_IniWriteDigiceph("M" + iMode + "_Elec", typSet.iElec.ToString());
            i_IniWriteDigiceph("M" + iMode + "_SelectDef", typSet.iSelectDef.ToString());
        }

        /// <summary>
        /// クリック音
        /// </summary>
        public void voi_ClickBeep()
        {
            Console.Beep(2000, 30);
        }

        /// <summary>
        /// 撮影準備完了の音（スレッドから呼ぶ）
        /// </summary>
        public void voi_StartBeep()
        {
            for (int i = 0; i < 3; i++)
            {
                Console.Beep(1000, 200);
                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>
        /// 撮影画像のファイル名（撮影日時）を作る
        /// </summary>
        /// <param name="strFilmName">ファイル名</param>
        public void vMakeFilmName(ref string strFilmName)
        {
            strFilmName = DateTime.Now.ToString("yyyyMMddHHmmss");
        }

        /// <summary>
        /// フォルダを中のファイルごと削除する
        /// </summary>
        /// <param name="strPath">フォルダ</param>
        public void DeleteDirectory(string strPath)
        {
            if (Directory.Exists(strPath))
            {
                Directory.Delete(strPath, true);
            }
        }

        /// <summary>
        /// 撮影設定の数値を読み込む
        /// </summary>
        private int ReadIniInt(string strKey, int iDefault, string strIni)
        {
            return (int)IniFileHandler.GetPrivateProfileInt(INI_SECTION, strKey, iDefault, strIni);
        }

        /// <summary>
        /// 撮影設定の文字列を読み込む
        /// </summary>
        private string ReadIniString(string strKey, string strDefault, string strIni)
        {
            StringBuilder sbValue = new StringBuilder(1024);
            IniFileHandler.GetPrivateProfileString(INI_SECTION, strKey, strDefault, sbValue, (uint)sbValue.Capacity, strIni);
            return sbValue.ToString();
        }

        #endregion メソッド
    }
}
