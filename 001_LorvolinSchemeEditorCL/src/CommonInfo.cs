/*
 * Holds the program's shared settings as plain instance fields. These cover mode and part label
 * tables with Japanese and English variants at matching indices, plus image sizes, projection
 * counts, voxel sizes, frame rates and exposure times for each mode. Every value is a literal, a
 * constant expression or the type's default. None of the fields is const or readonly, so each
 * instance carries its own copy that can be changed.
 */
using System;

namespace LanvoTor
{
    public class CommonInfo
    {
        /// <summary>
        /// ENG and CANCEL both equal 1, so the value alone cannot tell them apart; STARTSAVE,
        /// WAITSAVE and WAITRECEIVE continue at 2, 3 and 4.
        /// </summary>
        public Int32 ENG = 1;
        public Int32 CANCEL = 1;
        public Int32 STARTSAVE = 2;
        public Int32 WAITSAVE = 3;
        public Int32 WAITRECEIVE = 4;

        /// <summary>
        /// iLanguage, JPN and OK have no initializer and start at 0, so on a fresh instance
        /// iLanguage equals JPN, not ENG.
        /// </summary>
        public int iLanguage;

        public int JPN;
        public int OK;
        



        /// <summary>
        /// These four shorts also stay 0 until assigned.
        /// </summary>
        public short GET_PIC_M_BTM_CUT_PRE;
        public short GET_PIC_S_BTM_CUT_PRE;
        public short TRASH_NUMBER;
        public short Time_None;

        public string MainTitleStr = "Auge";
        /// <summary>
        /// Indexed by mode number: 14 entries, with indices 0, 8, 9 and 13 empty; ModeText_ENG has
        /// the same length, so the same index gives the English label.
        /// </summary>
        public string[] ModeText = new string[] { "", "Ｃモード", "Ｐモード", "Ｉモード", "Ｄモード", "デジタルパノラマ", "ＴＭＪ４分割", "セファロ", "", "", "パノラマＣＴ", "ブロックＣＴ", "デンタルＣＴ", "" };
        public string[] ModeText_ENG = new string[] { "", "C-MODE", "P-MODE", "I-MODE", "D-MODE", "DigitalPanorama", "4 Division TMJ", "Cephalo", "", "", "Panorama CT", "Block CT", "Dental CT", "" };

        public string[] PartText_X_CT = new string[] { "ALL" };
        public string[] PartText_L_CT = new string[] { "ALL" };
        /// <summary>
        /// Index 0 is empty in every part table with more than one entry, so real parts start at 1,
        /// and each _ENG table keeps the same indices.
        /// </summary>
        public string[] PartText_M_CT = new string[] { "", "L-TMJ", "正中", "R-TMJ" };
        public string[] PartText_M_CT_ENG = new string[] { "", "L-TMJ", "Median", "R-TMJ" };
        public string[] PartText_S_CT = new string[] { "", "L-TMJ", "L8", "L7", "L6", "L5", "L4", "L3", "L2", "L1", "正中", "R1", "R2", "R3", "R4", "R5", "R6", "R7", "R8", "R-TMJ" };
        public string[] PartText_S_CT_ENG = new string[] { "", "L-TMJ", "L8", "L7", "L6", "L5", "L4", "L3", "L2", "L1", "Median", "R1", "R2", "R3", "R4", "R5", "R6", "R7", "R8", "R-TMJ" };
        public string[] PartText_DigiPano = new string[] { "ALL" };
        public string[] PartText_TMJ4 = new string[] { "LR-TMJ" };
        public string[] PartText_Ceph = new string[] { "", "側面", "側面(短時間)", "正面", "手根骨" };
        public string[] PartText_Ceph_ENG = new string[] { "", "LA", "LA(Short)", "PA", "Carpus" };
        public string[] OrbitText_DigiPano = new string[] { "---", "成人", "小児" };
        public string[] OrbitText_DigiPano_ENG = new string[] { "---", "Adult", "Child" };

        /// <summary>
        /// D_Xpos and D_Ypos have 20 entries like PartText_S_CT, and I_Xpos and I_Ypos have 4 like
        /// PartText_M_CT, so an index valid for that part table is in range here.
        /// </summary>
        public short[] D_Xpos = new short[] { 0, 0, 10, 12, 15, 17, 20, 25, 30, 35, 40, 45, 50, 55, 60, 63, 65, 68, 70, 80 };
        public short[] D_Ypos = new short[] { 0, 0, 25, 30, 35, 40, 45, 50, 55, 60, 60, 60, 55, 50, 45, 40, 35, 30, 25, 0 };
        public short[] I_Xpos = new short[] { 0, 0, 40, 80 };
        public short[] I_Ypos = new short[] { 0, 0, 50, 0 };

        public bool UserSync = true;

        public int OFFSET_CALIB_WAIT = 20;

        public int FPS_CT = 30;
        public int FPS_DigiPano = 95;
        public int FPS_CEPH = 10;

        public double dPixelPitch = 0.254;

        public int CT_PIC_WIDTH = 512;
        public int CT_PIC_HEIGHT = 512;
        public int CT_PIC_BPP = 2;
        /// <summary>
        /// 512 * 512 * 2 = 524288 equals CT_PIC_WIDTH * CT_PIC_HEIGHT * CT_PIC_BPP but is not
        /// computed from them, so changing one of those leaves this field unchanged.
        /// </summary>
        public int CT_PIC_SIZE = 512 * 512 * 2;
        public int GET_PROJECT_NUM = 510;
        /// <summary>
        /// A literal equal to GET_PROJECT_NUM / 2 (510 / 2 = 255); it must be kept in step by hand.
        /// </summary>
        public int GET_PROJECT_NUM_HALF = 255;

        public short GET_PIC_WIDTH = 512;
        public short GET_PIC_HEIGHT = 512;

        public short GET_PIC_M_WIDTH = 500;
        public short GET_PIC_S_WIDTH = 322;
        public short GET_PIC_M_HEIGHT_PRE = 449;
        public short GET_PIC_S_HEIGHT_PRE = 322;

        public short DST_PIC_M_HEIGHT = 504;
        public short DST_PIC_M_WIDTH = 503;
        public short DST_PIC_S_HEIGHT = 356;
        public short DST_PIC_S_WIDTH = 329;

        /// <summary>
        /// The cast binds only to 512.0, so the rest is integer arithmetic: 512 * 90 / 100 = 46080
        /// / 100 = 460 after truncation, a constant that fits in short.
        /// </summary>
        public short CT_PIC_X_NUM = (int)512.0 * 90 / 100;
        public short CT_PIC_L_NUM = (int)512.0 * 90 / 100;
        public short CT_PIC_M_NUM = (int)512.0 * 90 / 100;
        public short CT_PIC_S_NUM = (int)512.0;
        public double CT_PIC_X_VOXEL = 0.390;
        public double CT_PIC_L_VOXEL = 0.330;
        public double CT_PIC_M_VOXEL = 0.15524;
        public double CT_PIC_S_VOXEL = 0.100;

        public short GET_PIC_TOP_CUT = 1;

        public int GET_PROJECT_NUM_PANO = 798 * 2;

        public short GET_PIC_WIDTH_PANO = 64;
        public short GET_PIC_HEIGHT_PANO = 1024;

        public double VOXEL_PANO = 0.11806536158691736;

        private short PIC_WIDTH_PANO_A = 2390;
        private short PIC_HEIGHT_PANO_A = 1024;

        private short PIC_WIDTH_PANO_C = 2052;
        private short PIC_HEIGHT_PANO_C = 1024;

        public int GET_PROJECT_NUM_TMJ4 = 1331;
        public int SAVE_PROJECT_NUM_TMJ4 = 572;
        /// <summary>
        /// 572 saved plus 759 blank gives 1331, equal to GET_PROJECT_NUM_TMJ4.
        /// </summary>
        public int BLANK_PROJECT_NUM_TMJ4 = 759;

        public short GET_PIC_WIDTH_TMJ4 = 64;
        public short GET_PIC_HEIGHT_TMJ4 = 1024;

        public double VOXEL_TMJ4 = 0.11664217529797019;
        private short PIC_WIDTH_TMJ4 = 2154;
        private short PIC_HEIGHT_TMJ4 = 1024;

        public int GET_PROJECT_NUM_CEPH = 1;

        public short GET_PIC_WIDTH_CEPH = 64;
        public short GET_PIC_HEIGHT_CEPH = 1024;

        public double VOXEL_FPD_CEPH = 0.09584905660377359;
        private short PIC_WIDTH_FPD_CEPH_LA = 1024;
        private short PIC_HEIGHT_FPD_CEPH_LA = 1024;
        private short PIC_WIDTH_FPD_CEPH_PA = 1024;
        private short PIC_HEIGHT_FPD_CEPH_PA = 1024;

        public double VOXEL_CCD_CEPH = 0.09584905660377359;

        public short GET_PIC_WIDTH_CEPH_LA = 2604;
        public short GET_PIC_HEIGHT_CEPH_LA = 2303;
        public short GET_PIC_WIDTH_CEPH_LAs = 1888;
        public short GET_PIC_HEIGHT_CEPH_LAs = 2303;

        public short GET_PIC_WIDTH_CEPH_PA = 2092;
        public short GET_PIC_HEIGHT_CEPH_PA = 2303;

        public short GET_PIC_WIDTH_CEPH_OC = 2092;
        public short GET_PIC_HEIGHT_CEPH_OC = 2303;



        public short STABLE_TIME = 50;

        public int LOG_VALUE = 741;

        /// <summary>
        /// These times are shorts, so no value may exceed 32767.
        /// </summary>
        public short Time_CT_Std = 8500;
        public short Time_CT_High = 17000;
        public short Time_DigiPano_Normal = 17000;
        public short Time_TMJ4 = 12000;
        public short Time_Ceph = 500;
        public short Time_CCD_Ceph = 4000;
        public short Time_CCD_Ceph_S = 2900;        
        public short Time_Dent_CT = 13300;
        public short Time_Pano_CT = 30000;
        public short Time_Block_CT = 30000;


        
    }
}
