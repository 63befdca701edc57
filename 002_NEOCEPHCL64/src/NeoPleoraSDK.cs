/*
 * Wraps the NeoPleoraCL.dll camera functions and keeps the shared state used to copy acquired
 * frames out of that library. iLoadXml passes the mode and dark current, loads the library with a
 * frame limit, then allocates the pointer array and reads the byte size per image. iStartAcq and
 * iStopAcq track a flag, so the native stop is called only after a start. ImageSaveThreadClass
 * holds one save request. Its iSaveImageThread either saves and copies frames into the shared
 * array, or writes calibration data, and raises static start and end flags around that work.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace LanvoTor
{
    public class NeoPleoraSDK
    {
        /// <summary>
        /// The length of _ppImageData. It is fixed, separately from the lFrameMax passed to the
        /// native load.
        /// </summary>
        public const int _cnMaxFrames = 4500;


        /// <summary>
        /// Allocated by iLoadXml and filled by NeoPleoraSDK_CopyImage.
        /// </summary>
        public static IntPtr[] _ppImageData;      // __in Image data pointer list

        /// <summary>
        /// Written by reference by NeoPleoraSDK_CopyImage in iSaveImageThread.
        /// </summary>
        public static int _nCopiedImages;

        public static int _nByteSizePerImage;

        // Device検索
        [DllImport("NeoPleoraCL.dll")]
        public static extern int NeoPleoraSDK_DeviseChk(int iMode);
        [DllImport("NeoPleoraCL.dll")]
        public static extern void NeoPleoraSDK_LoadMode(int Pv_iMode);

        // NEO-Pleora初期化
        [DllImport("NeoPleoraCL.dll")]
        public static extern int NeoPleoraSDK_Load(long lFrameMax);

        // 撮影開始
        [DllImport("NeoPleoraCL.dll")]
        public static extern int NeoPleoraSDK_StartAcq();

        // NEO-Pleora取得停止
        [DllImport("NeoPleoraCL.dll")]
        public static extern int NeoPleoraSDK_StopAcq();

        // NEO-Pleora解放
        [DllImport("NeoPleoraCL.dll")]
        public static extern int NeoPleoraSDK_Unload();

        // NEO-Pleoraカメラ取得メモリ保存
        [DllImport("NeoPleoraCL.dll")]
        public static extern int NeoPleoraSDK_SaveImage(
            string ImageFilePath,
            UInt32 ExpMode,
            UInt32 ExpCount,
            UInt32 ExpCurrent
        );

        [DllImport("NeoPleoraCL.dll")]
        public static extern int NeoPleoraSDK_GetImageNum();

        // NEO-Pleoraカメラ：キャリブレーション用画像保存
        //放射線画像のimageファイル書き込み
        [DllImport("NeoPleoraCL.dll")]
        public static extern int NeoPleoraSDK_CalibImage(
            string ImageFilePath,
            UInt32 ExpCurrent
        );
        //画像生成情報のiniファイルを書き込み
        [DllImport("NeoPleoraCL.dll")]
        public static extern int NeoPleoraSDK_SaveCalibData(
            string ImageFilePath,
            int ExpRpCount
        );

        // NEO-Pleora取得メモリをDesignView側で指定されたのメモリ指針に一時退避
        [DllImport("NeoPleoraCL.dll")]
        public static extern int NeoPleoraSDK_CopyImage(
            IntPtr[] ppImageData,
            UInt32 ExpMode,
            UInt32 ExpCount,
            ref int refnCopiedImages,
            UInt32 ExpCurrent
        );

        // NEO-Pleora一時保存メモリを解放
        [DllImport("NeoPleoraCL.dll")]
        public static extern int NeoPleoraSDK_ReleaseImageBuffer();

        [DllImport("NeoPleoraCL.dll")]
        public static extern int NeoPleoraSDK_GetByteSizePerImage();


        [DllImport("NeoPleoraCL.dll")]
        public static extern void NeoPleoraSDK_LoadDarkCurrent(int iDarkCurrent);

        /// <summary>
        /// An instance method, but it sets the static flag, so it affects every later iLoadXml.
        /// </summary>
        public void setbFrameRate(bool flg )
        {
            bFrameRate = flg;
        }

        public static int iLoadXml(long lFrameMax, int iMode)
        {
            int iRt = 0;

            // The mode and dark current go to the native side before NeoPleoraSDK_Load; the
            // pointer array and byte size are set up after it. Only Load's result is returned.
            NeoPleoraSDK.NeoPleoraSDK_LoadMode(iMode);

            // The dark current is 150 unless bFrameRate is set and the mode is 1 or 2, which gives
            // 100. For example, bFrameRate true with mode 3 still gives 150.
            int iLoadDarkCurrent = 150;
            if (NeoPleoraSDK.bFrameRate)
            {
                if (iMode == 0x01 || iMode == 0x02)
                {
                    iLoadDarkCurrent = 100;
                }
            }
            NeoPleoraSDK.NeoPleoraSDK_LoadDarkCurrent(iLoadDarkCurrent);
            iRt = NeoPleoraSDK.NeoPleoraSDK_Load(lFrameMax);
            NeoPleoraSDK._ppImageData = new IntPtr[NeoPleoraSDK._cnMaxFrames];

            NeoPleoraSDK._nByteSizePerImage = NeoPleoraSDK.NeoPleoraSDK_GetByteSizePerImage();

            return iRt;
        }
        /// <summary>
        /// True from iStartAcq until the next iStopAcq.
        /// </summary>
        private static bool booStartGetFlag = false;
        public static int iStartAcq()
        {
            int iRt = 0;
            iRt = NeoPleoraSDK.NeoPleoraSDK_StartAcq();
            // The flag is set whatever StartAcq returns, so a later iStopAcq will call the native
            // stop.
            NeoPleoraSDK.booStartGetFlag = true;
            return iRt;
        }
        public static int iStopAcq()
        {
            int iRt = 0;
            // Without a prior start this returns 0 and makes no native call. A second stop in a
            // row also returns 0.
            if (NeoPleoraSDK.booStartGetFlag)
            {
                iRt = NeoPleoraSDK.NeoPleoraSDK_StopAcq();
                NeoPleoraSDK.booStartGetFlag = false;
            }
            return iRt;
        }
        public static bool bFrameRate = false;

        private String INIFILEPATH = "NEO_CEPH_C.ini";

    }



    public class ImageSaveThreadClass
    {

        /// <summary>
        /// Static, so shared by every instance. The start flag is raised on entry to
        /// iSaveImageThread, and the end flag after the native calls return.
        /// </summary>
        unsafe public static bool bThreadStartFlg = false;
        unsafe public static bool bThreadEndFlg = false;

        private string strImageFilePath = "";
        private UInt32 ExpMode = 0x01;
        private UInt32 ExpCount = 0x01;
        private UInt32 ExpCurrent;
        private Boolean ExpCalibMode = false;
        private Boolean bSaveOrgPic;
        /// <summary>
        /// Normal save: mode and count are given, and calibration is off.
        /// </summary>
        unsafe public ImageSaveThreadClass(string Path, UInt32 Mode, UInt32 Count, bool bSaveOrgPic, UInt32 Current)
        {
            strImageFilePath = Path;
            ExpMode = Mode;
            ExpCount = Count;
            this.bSaveOrgPic = bSaveOrgPic;
            ExpCurrent = Current;
            ExpCalibMode = false;
        }
        /// <summary>
        /// Calibration request. ExpMode and ExpCount keep their field defaults of 1.
        /// </summary>
        public ImageSaveThreadClass(string Path, bool bSaveOrgPic, UInt32 Current, bool bExpCalibMode)
        {
            strImageFilePath = Path;
            this.bSaveOrgPic = bSaveOrgPic;
            ExpCurrent = Current;
            ExpCalibMode = bExpCalibMode;
        }

        unsafe public void iSaveImageThread()
        {
            bThreadStartFlg = true;

            if (!ExpCalibMode)
            {
                // bSaveOrgPic decides only whether the file is written. The copy into _ppImageData
                // runs for every normal save.
                if (bSaveOrgPic)
                {
                    NeoPleoraSDK.NeoPleoraSDK_SaveImage(strImageFilePath, ExpMode, ExpCount, ExpCurrent);
                }
                NeoPleoraSDK.NeoPleoraSDK_CopyImage(NeoPleoraSDK._ppImageData, ExpMode, ExpCount, ref NeoPleoraSDK._nCopiedImages, ExpCurrent);
            }
            else
            {
                // In calibration mode the ini data is written only when bSaveOrgPic is set, but
                // the calibration image is written every time.
                if (bSaveOrgPic)
                {
                    NeoPleoraSDK.NeoPleoraSDK_SaveCalibData(strImageFilePath, 800);
                }
                NeoPleoraSDK.NeoPleoraSDK_CalibImage(strImageFilePath, ExpCurrent);
            }

            bThreadEndFlg = true;
        }

    }
}
