/*
 * Declares shared data shapes and has almost no behaviour. MainWindow gets nested structs and
 * enums for dates, ages, sizes, capture modes, run states, send modes and part numbers. CommonInfo
 * holds Japanese and English label tables, dialog and language codes, and defaults for image
 * sizes, pitches, counts and times. The remaining classes are field-only records whose date
 * strings follow the commented formats. Several numbering schemes line up by index: PART_S_CT
 * values 1 to 19 match positions in PartText_S_CT, and each Japanese array has an English array of
 * the same length and order.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace LanvoTor
{
	public partial class MainWindow : Window
	{
		/// <summary>
		/// A value type, so assigning it copies all three fields. Nothing checks ranges, and
		/// default(typBirthday) is 0/0/0, which is not a calendar date.
		/// </summary>
		public struct typBirthday
		{
			public int iYear;
			public int iMonth;
			public int iDay;
		}
		/// <summary>
		/// Holds the same year/month pair as PatientInfoData.iAgeYear and iAgeMonth. Nothing here
		/// normalises it, so iAgeMonth is not kept within 0 to 11.
		/// </summary>
		public struct typAge
		{
			public int iAgeYear;
			public int iAgeMonth;
		}
		/// <summary>
		/// Values are implicit: None 0, SizeS 1, SizeM 2, SizeL 3.
		/// </summary>
		enum SizeOption
		{
			None = 0,
			SizeS,
			SizeM,
			SizeL,
		}
		enum TimeOption
		{
			None = 0,
			TimeCTStd,
			TimeCTHigh = 0
		}
		/// <summary>
		/// Only None has an explicit value, so the rest count up from 1 through Shukonkotu at 33.
		/// Inserting a member shifts every later value and breaks any number that was stored or
		/// compared.
		/// </summary>
		enum PictureMode
		{
			None = 0,
			CTIMode,
			CTDMode,
			CTIModeR,
			CTIModeC,
			CTIModeL,
			CTDModeR1,
			CTDModeR2,
			CTDModeR3,
			CTDModeR4,
			CTDModeR5,
			CTDModeR6,
			CTDModeR7,
			CTDModeR8,
			CTDModeL1,
			CTDModeL2,
			CTDModeL3,
			CTDModeL4,
			CTDModeL5,
			CTDModeL6,
			CTDModeL7,
			CTDModeL8,
			CTDModeSeichu,
			PanoramaShoni,
			PanoramaSeijin,
			PanoramaOrtho,
			AgoYoko,
			AgoShomen,
			Jyogakudou,
			Tomography,
			CephaloYoko,
			CephaloYokoTan,
			CephaloShomen,
			Shukonkotu,
		}
		/// <summary>
		/// Normal is 0, so an unassigned field of this type reads as Normal, not Initializing.
		/// </summary>
		enum RunningMode
		{
			Normal = 0,
			Initializing,
			InitComplete,
			TakingPicture,
			DataTranslation,
		}
		/// <summary>
		/// Starts at 1, so default(PanoTimeOption) is 0, which is not a named member and fails
		/// Enum.IsDefined.
		/// </summary>
		public enum PanoTimeOption
		{
			ShortTime = 1,
			Normal = 2,
		}

		public enum SEND_EXP_MODE
		{
			Send_Mode_None = 0,
			/// <summary>
			/// C_CT to D_CT take 1 to 4 implicitly after None. Later members use explicit values
			/// with gaps (7, 11, 14, 15).
			/// </summary>
			Send_Mode_C_CT,
			Send_Mode_P_CT,
			Send_Mode_I_CT,
			Send_Mode_D_CT,
			Send_Mode_TMJ4 = 7,
			Send_Mode_DigiPano = 11,
			/// <summary>備考2D：VRECOモード</summary>
			Send_Mode_Ceph_LA = 14,
			/// <summary>
			/// Members with equal values are equal at run time: Send_Mode_Ceph_LA and
			/// Send_Mode_Ceph_LAs are both 14, and PA and OC are both 15. ToString on such a value
			/// can return either name.
			/// </summary>
			Send_Mode_Ceph_LAs = 14,
			Send_Mode_Ceph_PA = 15,
			/// <summary>備考2D：パスモード</summary>
			Send_Mode_Ceph_OC = 15,
			Send_Mode_Dent_CT = 0,		//開発のみ確認
			Send_Mode_Pano_CT = 0,		//開発のみ確認
			Send_Mode_Block_CT = 0,     //開発のみ確認
		}
		private enum PART_X_CT
		{
			Part_X_CT = 0,
		}
		/// <summary>
		/// Runs from PART_D_CT_L = 1 up to PART_D_CT_R = 19, with PART_D_CT_M at 10. Each value
		/// indexes PartText_S_CT: PART_D_CT_L8 is 2 and PartText_S_CT[2] is "L8", and PART_D_CT_M
		/// gives "正中" or "Median".
		/// </summary>
		private enum PART_S_CT
		{
			PART_D_CT_L = 1,
			PART_D_CT_L8,
			PART_D_CT_L7,
			PART_D_CT_L6,
			PART_D_CT_L5,
			PART_D_CT_L4,
			PART_D_CT_L3,
			PART_D_CT_L2,
			PART_D_CT_L1,
			PART_D_CT_M,
			PART_D_CT_R1,
			PART_D_CT_R2,
			PART_D_CT_R3,
			PART_D_CT_R4,
			PART_D_CT_R5,
			PART_D_CT_R6,
			PART_D_CT_R7,
			PART_D_CT_R8,
			PART_D_CT_R
		}
		enum PART_TMJ4
		{
			Part_TMJ4 = 0,
		}
		/// <summary>
		/// Implicit values 0 to 3, in the order of the commented uses.
		/// </summary>
		public enum emSaveImagePath
		{
			PATH2D = 0,				//２Dイメージ用
			PATH3D,					//３Dイメージ用
			PATHMOVIE,				//メモリムービー用
			PATHBACKUP,				//バックアップ用

		}

	}
	/// <summary>
	/// Every field is an instance field, not const or static. Each new CommonInfo runs these
	/// initializers again and gets its own copy, and any holder of an instance can overwrite a
	/// value.
	/// </summary>
	public class CommonInfo
	{
		public int iLanguage;
		/// <summary>
		/// JPN and OK have no initializer, so they rely on the default 0 to differ from ENG = 1 and
		/// CANCEL = 1.
		/// </summary>
		public int JPN;
		public int ENG = 1;
		public int OK;
		public int CANCEL = 1;		//JPN
		public int STARTSAVE = 2;	//JPN
		public int WAITSAVE = 3;	//JPN
		public int WAITRECEIVE = 4;
		/// <summary>
		/// These three shorts have no initializer and start at 0.
		/// </summary>
		public short GET_PIC_M_BTM_CUT_PRE;		//BTM_CUT_MED = GET_PROJECT_NUM_HALF-BTM_CUT_MED_PRE
		public short GET_PIC_S_BTM_CUT_PRE;		//BTM_CUT_SML = GET_PROJECT_NUM_HALF-BTM_CUT_SML_PRE
		public short TRASH_NUMBER;				//使用しない画像の垂直方向ルーチンが必要な数
		public short Time_None = 0;

		public string MainTitleStr = "Auge";
		/// <summary>
		/// 14 entries with blank slots at 0, 8, 9 and 13. ModeText_ENG has the same length and
		/// order, so edits must be made to both arrays in step.
		/// </summary>
		public string[] ModeText = new string[]
		{
			"",
			"Ｃモード",
			"Ｐモード",
			"Ｉモード",
			"Ｄモード",
			"デジタルパノラマ",
			"ＴＭＪ４分割",
			"セファロ",
			"",
			"",
			"パノラマＣＴ",
			"ブロックＣＴ",
			"デンタルＣＴ",
			"",
		};
		public string[] ModeText_ENG = new string[]
		{
			"",
			"C-MODE",
			"P-MODE",
			"I-MODE",
			"D-MODE",
			"DigitalPanorama",
			"4 Division TMJ",
			"Cephalo",
			"",
			"",
			"Panorama CT",
			"Block CT",
			"Dental CT",
			"",
		};

		/// <summary>
		/// A single "ALL" entry at index 0, the only value of PART_X_CT. PartText_L_CT,
		/// PartText_DigiPano and PartText_TMJ4 are one-entry arrays in the same way.
		/// </summary>
		public string[] PartText_X_CT = new string[]
{
			"ALL",
};
		public string[] PartText_L_CT = new string[]
{
			"ALL",
};
		/// <summary>
		/// Four entries with index 0 blank, the same count as I_Xpos and I_Ypos. PartText_M_CT_ENG
		/// matches it position by position.
		/// </summary>
		public string[] PartText_M_CT = new string[]{
			"",
			"L-TMJ",
			"正中",
			"R-TMJ"
		};
		public string[] PartText_M_CT_ENG = new string[]{
			"",
			"L-TMJ",
			"Median",
			"R-TMJ"
		};
		/// <summary>
		/// 20 entries with index 0 blank, so PART_S_CT values 1 to 19 all land on a label. The
		/// English twin below has the same order.
		/// </summary>
		public string[] PartText_S_CT = new string[]{
			"",
			"L-TMJ",
			"L8",
			"L7",
			"L6",
			"L5",
			"L4",
			"L3",
			"L2",
			"L1",
			"正中",
			"R1",
			"R2",
			"R3",
			"R4",
			"R5",
			"R6",
			"R7",
			"R8",
			"R-TMJ"
		};
		public string[] PartText_S_CT_ENG = new string[]{
			"",
			"L-TMJ",
			"L8",
			"L7",
			"L6",
			"L5",
			"L4",
			"L3",
			"L2",
			"L1",
			"Median",
			"R1",
			"R2",
			"R3",
			"R4",
			"R5",
			"R6",
			"R7",
			"R8",
			"R-TMJ"
		};
		public string[] PartText_DigiPano = new string[]
{
			"ALL",
};
		public string[] PartText_TMJ4 = new string[]{
			"LR-TMJ"
		};
		/// <summary>
		/// Five entries with index 0 blank, and PartText_Ceph_ENG is parallel.
		/// </summary>
		public string[] PartText_Ceph = new string[]
		{
			"",
			"側面",
			"側面(短時間)",
			"正面",
			"手根骨"
		};
		public string[] PartText_Ceph_ENG = new string[]
		{
			"",
			"LA",
			"LA(Short)",
			"PA",
			"Carpus"
		};

		/// <summary>
		/// Three entries with a "---" placeholder at 0, and the English array matches.
		/// </summary>
		public string[] OrbitText_DigiPano = new string[]
		{
			"---",
			"成人",
			"小児",
		};
		public string[] OrbitText_DigiPano_ENG = new string[]
		{
			"---",
			"Adult",
			"Child",
		};

		/// <summary>
		/// D_Xpos and D_Ypos each have 20 entries, the same count as PartText_S_CT. An index used
		/// on one array must be valid for the other.
		/// </summary>
		public short[] D_Xpos = new short[]{
			0,0,10,12,15,17,20,25,30,35,40,45,50,55,60,63,65,68,70,80
		};
		public short[] D_Ypos = new short[]{
			0,0,25,30,35,40,45,50,55,60,60,60,55,50,45,40,35,30,25,0
		};
		/// <summary>
		/// I_Xpos and I_Ypos each have 4 entries, matching PartText_M_CT.
		/// </summary>
		public short[] I_Xpos = new short[]{
			0,0,40,80
		};
		public short[] I_Ypos = new short[]{
			0,0,50,0
		};

		public bool UserSync = true;

		//パネル
		public int OFFSET_CALIB_WAIT = 20;		//用途不明（オフセット補正のために画像取得待ちに使われていた時間[msec]）
		public int FPS_CT = 30;

		public int FPS_DigiPano = 95;                           // デジタルパノラマの取り込みプロジェクションのデフォルト値
		public int FPS_CEPH = 10;                               // セファロの取り込みプロジェクションのデフォルト値

		// X
		public double dPixelPitch = 0.254;   // 撮影モードに因らない共通の画素ピッチ（CeshImage.getMat_FixCorImgMedで使用　値は仮想からのコピー）

		// CT
		public int CT_PIC_WIDTH = 512;
		public int CT_PIC_HEIGHT = 512;
		public int CT_PIC_BPP = 2;
		/// <summary>
		/// Computed from literals, not from CT_PIC_WIDTH, CT_PIC_HEIGHT or CT_PIC_BPP: 512 * 512 *
		/// 2 = 524288. Changing those fields leaves this value unchanged.
		/// </summary>
		public int CT_PIC_SIZE = (512 * 512 * 2);               // サイズはCT撮影の所でのみ使用しているので、そもそも不要

		public int GET_PROJECT_NUM = 510;                       // 取得する画像の投影枚数、VRECO量子化の最初に行われる画像間差分処理では1枚ずつ減るので、末尾の1枚は総数から除外
		/// <summary>
		/// Integer division from the literal 510, giving 255. It does not follow later changes to
		/// GET_PROJECT_NUM.
		/// </summary>
		public int GET_PROJECT_NUM_HALF = (510 / 2);                // 疑似フレームの基準となるOC側画像の枚数
		public short GET_PIC_WIDTH = 512;            // 画像処理の撮影時の画像バッファサイズ（水平）
		public short GET_PIC_HEIGHT = 512;           // 画像処理の撮影時の画像バッファサイズ（垂直）
		public short GET_PIC_M_WIDTH = 500;          // 画像処理の作業バッファサイズのL,M（水平）
		public short GET_PIC_S_WIDTH = 322;          // 画像処理の作業バッファサイズのS（水平）
		public short GET_PIC_M_HEIGHT_PRE = 449;     // 画像処理の作業バッファサイズのL,M（垂直）GET_PIC_HEIGHTから減らした枚数
		public short GET_PIC_S_HEIGHT_PRE = 322;     // 画像処理の作業バッファサイズのS（垂直）GET_PIC_HEIGHTから減らした枚数
		public short DST_PIC_M_HEIGHT = 504;         // VRECO量子化後の画像バッファサイズのL,M（垂直）
		public short DST_PIC_M_WIDTH = 503;          // VRECO量子化後の画像バッファサイズのL,M（水平）
		public short DST_PIC_S_HEIGHT = 356;         // VRECO量子化後の画像バッファサイズのS（垂直）
		public short DST_PIC_S_WIDTH = 329;          // VRECO量子化後の画像バッファサイズのS（水平）

		public short CT_PIC_X_NUM = 460;             // X枚数
		public short CT_PIC_L_NUM = 460;             // L枚数
		public short CT_PIC_M_NUM = 460;             // M枚数
		public short CT_PIC_S_NUM = 512;             // S枚数

		public double CT_PIC_X_VOXEL = 0.39;         // X画素ピッチ
		public double CT_PIC_L_VOXEL = 0.33;         // L画素ピッチ
		public double CT_PIC_M_VOXEL = 0.15524;      // M画素ピッチ
		public double CT_PIC_S_VOXEL = 0.1;          // S画素ピッチ

		// Panorama
		public short GET_PIC_TOP_CUT = 1;                                     // パノラマで画像の先頭に付与されている識別用の画素を削除する行数
		public int GET_PROJECT_NUM_PANO = 1596;                              // パノラマで取得する画像の撮影枚数
		public short GET_PIC_WIDTH_PANO = 64;                                 // パノラマの画像バッファのサイズ（水平）
		public short GET_PIC_HEIGHT_PANO = 1024;                              // パノラマの画像バッファのサイズ（垂直）
		public double VOXEL_PANO = 0.11806536158691736;                       // パノラマの画素ピッチ
		private short PIC_WIDTH_PANO_A = 2390; // 厳密にはCeshImage.cs: CLC_PICK_WIDTH_PANO   // パノラマの再構成時に水平方向に切り出す枚数（VOLSTOP_HORZのかかった後のサイズに対応 VOLMLTも参照）
		private short PIC_HEIGHT_PANO_A = 1024;  // 厳密にはCeshImage.cs: CLC_PICK_WIDTH_PANO   // パノラマの再構成時に垂直方向に切り出す枚数（VOLSTOP_VERTのかかった後のサイズに対応 Vol_Panoの表も参照）
		private short PIC_WIDTH_PANO_C = 2052; // 厳密にはCeshImage.cs: CLC_PICK_WIDTH_PANO   // パノラマの再構成時に水平方向に切り出す枚数（VOLSTOP_HORZのかかった後のサイズに対応 VOLMLTも参照）
		private short PIC_HEIGHT_PANO_C = 1024;  // 厳密にはCeshImage.cs: CLC_PICK_WIDTH_PANO   // パノラマの再構成時に垂直方向に切り出す枚数（VOLSTOP_VERTのかかった後のサイズに対応 Vol_Panoの表も参照）
																			  // TMJ
		public int GET_PROJECT_NUM_TMJ4 = 1331;                              // TMJで取得する画像の撮影枚数
		public int SAVE_PROJECT_NUM_TMJ4 = 572;                              // TMJで取得するOC側画像の枚数
		/// <summary>
		/// SAVE_PROJECT_NUM_TMJ4 + BLANK_PROJECT_NUM_TMJ4 = 572 + 759 = 1331, which equals
		/// GET_PROJECT_NUM_TMJ4. Nothing keeps the three in step.
		/// </summary>
		public int BLANK_PROJECT_NUM_TMJ4 = 759;
		public short GET_PIC_WIDTH_TMJ4 = 64;                                // TMJの画像バッファのサイズ（水平）
		public short GET_PIC_HEIGHT_TMJ4 = 1024;                             // TMJの画像バッファのサイズ（垂直）
		public double VOXEL_TMJ4 = 0.11664217529797019;                       // TMJの画素ピッチ
		private short PIC_WIDTH_TMJ4 = 2154;                                  // TMJの再構成時に水平方向に切り出す枚数（VOLMLTの関係で、出力用のビットマップ画像の水平サイズにに対応）
		private short PIC_HEIGHT_TMJ4 = 1024;                                 // TMJの再構成時に垂直方向に切り出す枚数（VOLSTOP_VERTのかかった後のサイズに対応）

		// Ceph
		public int GET_PROJECT_NUM_CEPH = 1;                               // セファロで取得する画像の撮影枚数
		public short GET_PIC_WIDTH_CEPH = 64;                               // セファロの画像バッファのサイズ（水平）
		public short GET_PIC_HEIGHT_CEPH = 1024;                              // セファロの画像バッファのサイズ（垂直）

		public double VOXEL_FPD_CEPH = 0.09584905660377359;   // セファロのＦＰＤの画素ピッチ
		private short PIC_WIDTH_FPD_CEPH_LA = 1024;    // セファロのＦＰＤの再構成時に切り出す枚数（VOLSTOP_HORZのかかった後のサイズに対応）
		private short PIC_HEIGHT_FPD_CEPH_LA = 1024;    // セファロのＦＰＤの再構成時に切り出す枚数（VOLSTOP_VERTのかかった後のサイズに対応 Vol_Panoの表も参照）
													    // 以下の2つは備考のみ
		private short PIC_WIDTH_FPD_CEPH_PA = 1024; // セファロのＦＰＤの再構成時に切り出す枚数（VOLSTOP_HORZのかかった後のサイズに対応）
		private short PIC_HEIGHT_FPD_CEPH_PA = 1024;    // セファロのＦＰＤの再構成時に切り出す枚数（VOLSTOP_VERTのかかった後のサイズに対応 Vol_Panoの表も参照）

		public double VOXEL_CCD_CEPH = 0.09584905660377359;     // セファロのＣＣＤの画素ピッチ
		public short GET_PIC_WIDTH_CEPH_LA = 2604;   // LA再構成時の画像の切り出しバッファサイズ（水平）（パノラマで使う202枚の再構成時間延長のために不使用）
		public short GET_PIC_HEIGHT_CEPH_LA = 2303;  // LA再構成時の画像の切り出しバッファサイズ（垂直）
		public short GET_PIC_WIDTH_CEPH_LAs = 1888;  // LAs?再構成時の画像の切り出しバッファサイズ（水平）（パノラマで使う202枚の再構成時間延長のために使用）
		public short GET_PIC_HEIGHT_CEPH_LAs = 2303; // LAs?再構成時の画像の切り出しバッファサイズ（垂直）
		public short GET_PIC_WIDTH_CEPH_PA = 2092;   // PA再構成時の画像の切り出しバッファサイズ（水平）
		public short GET_PIC_HEIGHT_CEPH_PA = 2303;  // PA再構成時の画像の切り出しバッファサイズ（垂直）
		public short GET_PIC_WIDTH_CEPH_OC = 2092;   // OC再構成時の画像の切り出しバッファサイズ（水平）
		public short GET_PIC_HEIGHT_CEPH_OC = 2303;  // OC再構成時の画像の切り出しバッファサイズ（垂直）

		public short STABLE_TIME = 50;               // パノラマで撮影動画が自然となるように、1枚めに戻る前に静止させる時間（比率でなく時間なのはconst）
		public int LOG_VALUE = 741;

		/// <summary>
		/// All time values are short, so they cannot exceed 32767. The largest here is 30000, and
		/// Time_CT_High is twice Time_CT_Std (2 × 8500 = 17000).
		/// </summary>
		public short Time_CT_Std = 8500;
		public short Time_CT_High = 17000;
		public short Time_DigiPano_Normal = 17000;
		public short Time_TMJ4 = 12000;
		public short Time_Ceph = 500;                //備考
		public short Time_CCD_Ceph = 4000;
		public short Time_CCD_Ceph_S = 2900;
		public short Time_Dent_CT = 13300;
		public short Time_Pano_CT = 30000;
		public short Time_Block_CT = 30000;
	}

	/// <summary>
	/// A field-only record: numbers start at 0 and strings at null until something assigns them.
	/// </summary>
	public class ExposeInfoData
	{
		public long iExpID;        // AUTOINCREMENT
		public long iPatientID;
		public long iOrdNo;
		public string cExpDate;    // YYYY/MM/DD HH:MM:SS
		public short sExpMode;
		public short sSendMode;
		public short sExpPart;
		public short sExpKv;
		public short sExpMa;
		public short sExpTime;
		public short sExpTimeNo; // sExpTimeNoは現状でnullが書かれるから注意。sExpTimeから設定するようにしたら良いで無い？
		public short sExpCorX;
		public short sExpCorY;
		public short sExpNum;
		public short sExpX;        //Logはshortのまま
		public short sExpY;
		public int iExpFps;
		public short sExpSave;
		public short sExpRmdSave;
		public int iExpDiskId;
		public short sOrbit;
		public short sExpYobi1;
		public short sExpYobi2;
		public string szIDate;      // YYYY/MM/DD HH:MM:SS
		public string szUDate;      // YYYY/MM/DD HH:MM:SS

		/// <summary>受信データからセットする必要の有るメンバだけコピー（Log.cs用　RecvExpで作成したDBのログに、送信モードのセット漏れがあった）</summary>
		public void CopyExpInfoData( ExposeInfoData SrcExpInfoData )
		{
			// Copies only these eight fields from the source. The ids, dates, sSendMode and all
			// other fields keep this instance's values, and a null source throws
			// NullReferenceException at this first read.
			this.sExpMode	= SrcExpInfoData.sExpMode;
			this.sExpPart	= SrcExpInfoData.sExpPart;
			this.sExpKv	    = SrcExpInfoData.sExpKv;
			this.sExpMa	    = SrcExpInfoData.sExpMa;
			this.sExpTime	= SrcExpInfoData.sExpTime;
			this.sExpCorX	= SrcExpInfoData.sExpCorX;
			this.sExpCorY	= SrcExpInfoData.sExpCorY;
			this.sOrbit	    = SrcExpInfoData.sOrbit;
		}
	}
	/// <summary>
	/// A field-only record; the date strings are neither parsed nor checked here.
	/// </summary>
	public class ImageInfoData
	{
		public long iImageID;      // AUTOINCREMENT
		public long iPatientID;
		public long iExpID;
		public string szCalcDate;  // YYYY/MM/DD HH:MM:SS
		public short iTakingMode;
		public short iMesNum;
		public short iMesX;
		public short iMesY;
		public short iFilter;
		public short iCalcFlag;
		public string szMemo;
		public int iDiskId;
		public short iHdExist;
		public short sImgDelFlag;
		public short sImgRmdExist;
		public short sImgRmdSaveFlag;
		public short sExecCalcFlag;
		public double dVoxelSize;
		public short sImgYobi1;
		public short sImgYobi2;
		public string szIDate;     // YYYY/MM/DD HH:MM:SS
		public string szUDate;     // YYYY/MM/DD HH:MM:SS
	}

	/// <summary>
	/// szDateOfBirth is a string in YYYY/MM/DD form, while typBirthday holds the same parts as
	/// ints. Nothing in this class converts between the two or fills the age fields.
	/// </summary>
	public class PatientInfoData
	{
		public long   iPatientID;
		public string szKarteNo;
		public string szPatientName;
		public string szKanjiName;
		public string szKanaName;
		public string szUZip;
		public string szLZip;
		public string szAddress;
		public string szPhone;
		public string szDateOfBirth;  // YYYY/MM/DD
		public int    iAgeYear;
		public int    iAgeMonth;
		public int    iMaleFemaleCode;
		public string szNote;
		public int    iXCtNum;
		public int    iLCtNum;
		public int    iMCtNum;
		public int    iSCtNum;
		public int    iPanoNum;
		public int    iTMJ4NUM;
		public int    iCephNum;
		public int    iDentCtNum;
		public int	  iPanoCtNum;
		public int	  iBlockCtNum;
		public int    iSelect;
		public string sPttYobi1;
		public string sPttYobi2;
		public string szIDate;      // YYYY/MM/DD HH:MM:SS
		public string szUDate;      // YYYY/MM/DD HH:MM:SS
	}

	/// <summary>
	/// A field-only record with no defaults, so every int is 0 and every string is null until
	/// assigned.
	/// </summary>
	public class SystemInfoData
	{
		public string szSysName;
		public string szSysVer;
		public int    iSysDiskId;
		public int    iSysOrgDiskId;
		public int    iSysPttId;
		public int    iSysImgId;
		public int    iSysExpId;
		public int    iSysOrdId;
		public int	  iComposition;

		public short  sSysYobi1;
		public short  sSysYobi2;
		public string szSysIDate;      // YYYY/MM/DD HH:MM:SS
		public string szSysUDate;      // YYYY/MM/DD HH:MM:SS
	}

}
