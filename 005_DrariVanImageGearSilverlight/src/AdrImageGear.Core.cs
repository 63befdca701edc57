/*
 * Wraps one ImageGear image for display, magnifier, edge enhancement and ART measurement marks. It
 * keeps four native image handles: the original, a working copy that is displayed and carries the
 * marks, a lens copy and an edge-enhanced copy. The constructors load the file through InitProc
 * and a palette through ReadGijiColorPalette, and turn every failure into an exception. The
 * rebuild methods re-duplicate the working copy from the original or the edge copy, then restore
 * orientation, scroll position and the saved mark data in that order. Mouse, histogram and profile
 * methods convert window points with ChangePoint and clip them to the stored image size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using DrariVan.ImageGear;
using DrariVan.ImageGear.Library;

namespace LanvoTor
{
    /// <summary>
    /// Imagegear操作クラス
    /// </summary>
	public partial class AdrImageGear : IGBase
	{
		#region 定数定義

        private const string IMAGEGEAR_ERR_LOG_FILENAME = "imeageGear_Err.log";
		/// <summary>
		/// Message used by both constructors when _nErrCode is -1000 after ProcImageGearException,
		/// so callers can tell memory exhaustion apart from other load errors.
		/// </summary>
		private const string __INSUFFICIENT_MEMORY_MESSAGE  = "Insufficient Memory";

		/// <summary>
		/// These names carry an explicit trailing NUL character, so their text forms a
		/// null-terminated string wherever it is copied as raw characters.
		/// </summary>
		private const string ART_BLOCK_USERREF	= "USERREF" + "\0";
		private const string GROUP_NAME_DEFAULT			= "[Untitled]" + "\0";
		private const string GROUP_NAME_CALIBRATION		= "CALIBRATION" + "\0";

		#endregion

		#region フィールド

		/// <summary>
		/// 読み込んだファイル名
		/// </summary>
		private string _strFileName;
        /// <summary>
        /// Error Code
        /// </summary>
        private static int _nErrCode;

		/// <summary>
		/// オリジナル画像ハンドル
		/// </summary>
		private uint _nHiGear_Org;
		/// <summary>
		/// 箇条画像編集用ハンドル
		/// </summary>
		private uint _nHiGear;
		/// <summary>
		/// 拡大鏡用ハンドル
		/// </summary>
		private uint _nHiGear_Lens;
		/// <summary>
		/// エッジ強調（リアルタイム表示用）
		/// </summary>
		private uint _nHiGear_Edge;

		/// <summary>
		/// 画像表示用ハンドル
		/// </summary>
		private IntPtr _hWnd;

		/// <summary>
		/// 計測データ保存用バッファ
		/// </summary>
		private IntPtr _ArtDataBuffer = IntPtr.Zero;

		/// <summary>
		/// Four palette buffers: the current palette, the original one, a backup copy and the Giji
		/// palette that pseudo-colour display uses.
		/// </summary>
		private AT_RGBQUAD_ORG _RGBPalette = new AT_RGBQUAD_ORG();
		private AT_RGBQUAD_ORG _RGBPalette_Org = new AT_RGBQUAD_ORG();
		private AT_RGBQUAD_ORG _RGBPalette_Back = new AT_RGBQUAD_ORG();
		private AT_RGBQUAD_ORG _RGBPalette_Giji = new AT_RGBQUAD_ORG();

		private int _Coloring_back;
		private AT_DIB _atBit;
		
		/// <summary>
		/// Lens edge lengths in pixels, indexed by LensSize - 1, so LensSize must be 1 to 5.
		/// SpotLight halves the entry and divides it by LensZoom: LensSize 3 gives 160, so 80
		/// either side, or 40 at LensZoom 2.
		/// </summary>
		private int[] _nLensSize = new[]{80, 120, 160, 200, 240};

		private bool _bXYZ;

		/// <summary>
		/// 解像度（72dpiをピクセル/メートルに換算した値）
		/// </summary>
		private double _nResolution = 2834.645669291339;

		// ユーザー変更可能プロパティ
		/// <summary>
		/// 左右反転
		/// </summary>
		public bool Mirror;
		/// <summary>
		/// 回転角度
		/// </summary>
		public double Rotation;
		/// <summary>
		/// 明るさ
		/// </summary>
		public int Brightness;
		/// <summary>
		/// シャープ
		/// </summary>
		public int Sharp;
		/// <summary>
		/// コントラスト
		/// </summary>
		public double Contrast = 1.0;
		/// <summary>
		/// ガンマ
		/// </summary>
		public double Gamma = 1.0;
		/// <summary>
		/// ズーム
		/// </summary>
		public double Zoom = 1.0;
		/// <summary>
		/// スムース
		/// </summary>
		public int Smooth;
		/// <summary>
		/// 反転フラグ
		/// </summary>
		public bool Reverse;
		/// <summary>
		/// 疑似カラー表示
		/// </summary>
		public bool GijiColor;
		/// <summary>
		/// Unsharp-mask radius used with Amount by MakeEdgeHandle. The filter runs only when both
		/// values are greater than zero.
		/// </summary>
		public int Radius;
		/// <summary>
		/// キレ
		/// </summary>
		public int Amount;
		/// <summary>
		/// ArtMarkの表示／非表示
		/// </summary>
		public bool ArtMarkDisp;
		public bool SetGrayScale;
		/// <summary>
		/// エンボス範囲
		/// </summary>
		private object _EmbossRect;		
		/// <summary>
		/// MarkObjをコンパスに変換時のコンパス方向
		/// </summary>
		public uint CompassDir;
		/// <summary>
		/// 着色 0:なし
		/// </summary>
		public int CurColoring;

		/// <summary>
		/// 取得していた該当ArtType情報を格納するポインタ
		/// </summary>
		public object PointPos;
		/// <summary>
		/// 拡大鏡形状 0:正方 1:円形
		/// </summary>
		public int LensShape;	
		/// <summary>
		/// 拡大鏡反転
		/// </summary>
		public bool LensReverse;
		/// <summary>
		/// 拡大鏡の倍率
		/// </summary>
		public int LensZoom = 1;
		/// <summary>
		/// 拡大鏡の強さ
		/// </summary>
		public double Strength;
		/// <summary>
		/// 拡大鏡の大きさ
		/// </summary>
		public int LensSize = 1;
		/// <summary>
		/// 拡大鏡の輝度
		/// </summary>
		public double LensBrightness = 1.0;			
		/// <summary>
		/// 拡大鏡のスポットライト
		/// </summary>
		public bool LensSpotLight;					
		/// <summary>
		/// 補正用重要度weight
		/// </summary>
		public int[] nWeight = new int[4];			
		/// <summary>
		/// 読み込み後の画像の幅
		/// </summary>
		public int nImageWidth;
		/// <summary>
		/// 読み込み後の画像の長さ
		/// </summary>
		public int nImageHeight;
		/// <summary>
		/// 読み込み後の画像のbpp
		/// </summary>
		public int nImageBpp;				
		/// <summary>
		/// ローレベル・ハイレベルの強調度合いを指定 ローレベルの時にマイナスを格納
		/// </summary>
		public double Rescale_Slope = 1.0;				
		/// <summary>
		/// ローレベル・ハイレベルの強調を調整する値
		/// </summary>
		public double Rescale_Intercept;
	
		// 編集用プロパティ
		/// <summary>
		/// ローレベル・ハイレベルの強調を行うための値
		/// </summary>
		public int Window_Width = 0xffff;
        /// <summary>
        /// ローレベル・ハイレベルの強調を行うための値
        /// </summary>
        public int Window_Center = 0x7fff;
        /// <summary>
        /// ローレベル・ハイレベルの強調を行うための値
        /// </summary>
        public int Window_Width_Default = 0xffff;
        /// <summary>
        /// ローレベル・ハイレベルの強調を行うための値
        /// </summary>
        public int Window_Center_Default = 0x7fff;
        /// <summary>
        /// 読み込んだ画像の最低値
        /// </summary>
        private ushort nMinPixelValue;
        /// <summary>
        /// 読み込んだ画像の最大値
        /// </summary>
        private ushort nMaxPixelValue;
        /// <summary>
        /// 解像度の単位
        /// </summary>
        public int lpUnits;
        /// <summary>
        /// X解像度
        /// </summary>
        public uint lpXResNumerator;
        /// <summary>
        /// X解像度
        /// </summary>
        public uint lpXResDenominator;
        /// <summary>
        /// Y解像度
        /// </summary>
        public uint lpYResNumerator;
        /// <summary>
        /// Y解像度
        /// </summary>
        public uint lpYResDenominator;
		/// <summary>
		/// ARTのユーザーモード
		/// </summary>
		public uint UserMode = 2;

		/// <summary>
		/// 計測マークのプロパティ情報
		/// </summary>
		public ArtPropertiesInfo ArtProInfo = new ArtPropertiesInfo();

		#region Undo/Redo用プロパティ

        /// <summary>
        /// モノクロ画像か?
        /// </summary>
        public bool isGrayScale;
		/// <summary>
		/// ぼかしUndo用のRadius格納場所
		/// </summary>
		public int Radius_undo;
		/// <summary>
		/// ぼかしUndo用のAmount格納場所
		/// </summary>
		public int Amount_undo;

		#endregion

        /// <summary>
        /// 上下反転行っているか
        /// true ; 反転中
        /// false ; 通常
        /// </summary>
        public bool VFlip;

		/// <summary>
		/// 計測結果印字枠の移動チェック
		/// </summary>
		public bool IsArtMarkChange;
		/// <summary>
		/// コンパス・ジゲージを取得するための、倍率設定処理
		/// </summary>
		public double nCaribration;

		/// <summary>
		/// 計測追加時の保存設定
		/// </summary>
		private uint _nMarkIndex_Before;
		public int nLastSavedXYZWidth;
		public int nLastSavedXYZHeight;

		#endregion

		#region コールバック関数定義

		/// <summary>
		/// Static fields keep a MakeHeaderCallBack delegate reachable while the class is loaded,
		/// which matters when native code keeps a pointer to it.
		/// </summary>
		private static MakeHeaderCallBack d; //global scope
        private static MakeHeaderCallBack f; //global scope

		#endregion
		
		#region プロパティ定義

		/// <summary>
		/// エンボス範囲（画像座標に変換して保持）
		/// </summary>
		public object EmbossRect
		{
			// The setter first stores the raw value and then replaces it with the converted
			// rectangle. If ChangePoint fails, the exception is thrown while _EmbossRect still
			// holds the unconverted rectangle. A null value clears the range.
			set
			{
				_EmbossRect = value;

				AT_RECT rt;
				if(value != null)
				{
					// The value must be a boxed AT_RECT. Any other type throws
					// InvalidCastException during the unboxing.
					rt = (AT_RECT)value;
					if(ChangePoint(ref rt) == Result.Error)
					{
                        throw new imageGearException(1, @"ChangePoint Function Error");
					}
					else
					{
						_EmbossRect = rt;
					}
				}
			}
		}

		/// <summary>
		/// 箇条ハンドル
		/// </summary>
		public uint HiGear
		{
			get
			{
				return _nHiGear;
			}
		}

		#endregion

		#region コンストラクタ

		/// <summary>
		/// The shorter constructors forward raw width and height 0 and bNotInvertedXYZ false to the
		/// full constructor. They set no window handle, so the scroll methods do nothing for these
		/// instances.
		/// </summary>
		public AdrImageGear(string strFileName)
			: this(strFileName, 0, 0, false) { }

		public AdrImageGear(string strFileName, bool bNotInvertedXYZ)
			: this(strFileName, 0, 0, bNotInvertedXYZ) { }

		public AdrImageGear(string strFileName, int nRawWidth, int nRawHeight)
			: this(strFileName, nRawWidth, nRawHeight, false) { }
		
		/// <summary>
		/// アドレーショングラフィック操作クラスコンストラクタ
		/// string アドレーションファイル名
		/// </summary>
        public AdrImageGear(string strFileName, int nRawWidth, int nRawHeight, bool bNotInvertedXYZ)
        {
            int nReturn;
            try
            {
                _strFileName = strFileName;

                // ファイルの初期化
                nReturn = InitProc(strFileName, nRawWidth, nRawHeight, bNotInvertedXYZ);
                // A nonzero code from InitProc goes to ProcImageGearException first. The _nErrCode
                // value read afterwards picks the exception: -1000 becomes the memory exception,
                // and any other value becomes the message text of imageGearException.
                if (nReturn != 0)
                {
                    ProcImageGearException(nReturn);
                    if (_nErrCode == -1000)
                    {
                        throw new AdrImageGearInsufficientMemoryException(nReturn, __INSUFFICIENT_MEMORY_MESSAGE);
                    }
                    else
                    {
                        throw new imageGearException(nReturn, _nErrCode.ToString());
                    }
                }

                // 箇条書き用パレットの取得
                if (ReadGijiColorPalette() == Result.Error)
                {
                    throw new imageGearException(1, @"Giji file Not found");
                }
            }
            catch (imageGearException exIG)
            {
                throw exIG;
            }
            catch (OutOfMemoryException exOOM)
            {
                throw new AdrImageGearInsufficientMemoryException(1, exOOM.Message);
            }
            catch (Exception exGene)
            {
                throw new imageGearException(1, exGene.Message);
            }
        }

        /// <summary>
        /// アドレーショングラフィック操作クラスコンストラクタ
        /// string アドレーションファイル名
        /// IntPtr ウィンドウハンドル
        /// </summary>
		public AdrImageGear(string strFileName, IntPtr hWnd)
		{
			int nReturn;
			try
			{
				_strFileName = strFileName;
				// The window handle is stored before loading. Scrolling, mark interaction and
				// redrawing all pass _hWnd to the library.
				_hWnd = hWnd;

				// ファイルの初期化
				nReturn = InitProc(strFileName);
				if(nReturn != 0){
                    ProcImageGearException(nReturn);
                    if (_nErrCode == -1000)
                    {
                        throw new AdrImageGearInsufficientMemoryException(nReturn, __INSUFFICIENT_MEMORY_MESSAGE);
                    }
                    else
                    {
                        throw new imageGearException(nReturn, _nErrCode.ToString());
                    }
                }

				// 箇条書き用パレットの取得
				if( ReadGijiColorPalette() == Result.Error )
				{
					throw new imageGearException(1,"Giji file Not found");
				}

			}
            catch (imageGearException exIG)
            {
                throw exIG;
            }
            catch (OutOfMemoryException exOOM)
            {
                throw new AdrImageGearInsufficientMemoryException(1, exOOM.Message);
            }
            catch (Exception exGene)
            {
                throw new imageGearException(1, exGene.Message);
            }
        }

		#endregion
	
		#region デストラクタ

		/// <summary>
		/// 終了処理
		/// </summary>
		public Result Dispose()
		{
			// nReturn adds up the return codes of every delete, so any positive code from any of
			// them is reported once after all handles have been processed.
			int nReturn = 0;
			try
			{
				// Freeing the mark buffer and zeroing each field makes a second Dispose call, such
				// as the one the finalizer makes, skip everything.
				if(_ArtDataBuffer != IntPtr.Zero)
				{
					Marshal.FreeCoTaskMem(_ArtDataBuffer);
					_ArtDataBuffer = IntPtr.Zero;
				}
				
				// Each handle is deleted only when it is nonzero and is then reset to 0.
				if(_nHiGear_Org != 0)
				{
					nReturn = IGLib.IG_image_delete(_nHiGear_Org);
					_nHiGear_Org = 0;
				}
				if( _nHiGear != 0 )
				{
					nReturn += IGLib.IG_image_delete(_nHiGear);
					_nHiGear = 0;
				}
				if( _nHiGear_Lens != 0 )
				{
					nReturn += IGLib.IG_image_delete(_nHiGear_Lens);
					_nHiGear_Lens = 0;
				}
				if(_nHiGear_Edge != 0)
				{
					nReturn += IGLib.IG_image_delete(_nHiGear_Edge);
					_nHiGear_Edge = 0;
				}

				if(nReturn > 0 )
				{
					return ProcImageGearException(nReturn);
				}
			}
			catch(Exception exGene)
			{
				return ProcImageGearException(exGene);
			}

			return Result.Success;
		}
		
        /// <summary>
        /// デストラクタ
        /// </summary>
		~AdrImageGear()
		{
			// The finalizer relies on Dispose treating handles that are already zero as nothing to
			// free.
			try
			{
				// 非アクティブ化時に破棄
				Dispose();
			}
            catch (imageGearException exIG)
            {
                throw exIG;
            }
            catch (Exception exGene)
            {
                throw new imageGearException(1, exGene.Message);
            }
		}
		#endregion
	
		#region public処理

		/// <summary>
		/// 描画範囲が変更された時に自動で呼ばれるメッセージを受付
		/// これによりスクロールバーなどの変更を図る
		/// </summary>
        public unsafe int Scroll(uint scType, uint nType, uint nValue)
		{
            // Without a window there is nothing to scroll, so 0 is returned. Otherwise the raw
            // library return value goes back to the caller without being converted to Result.
            if (_hWnd == IntPtr.Zero)
            {
                return 0;
            }

			int progress = IGLib.IG_dspl_scroll_handle(_nHiGear,0,_hWnd,scType,nType,nValue,null);

			return progress;
		}

		/// <summary>
		/// スクロールバー位置のセット
		/// </summary>
        public unsafe Result SetScroll(int h_cur_pos, int v_cur_pos)
		{
            int nReturn = 0;

			// ハンドルがNULLならスクロールバーの操作は行わない
			if(_hWnd == IntPtr.Zero)
			{
				return Result.Success;
			}

			nReturn = IGLib.IG_dspl_scroll_to(_nHiGear, 0, _hWnd, h_cur_pos, v_cur_pos, null);

			if(nReturn > 0){
				return ProcImageGearException(nReturn);
			}
	
			return Result.Success;
		}

		/// <summary>
		/// スクロールバーの状態取得
		/// </summary>
		public Result GetScrollInfo(ref AT_SCROLL_INFO stScrollInfo)
		{
			int nReturn = 0;
			uint nScrollType = 0;

			// With no window, stScrollInfo is left unchanged and Success is returned, so callers
			// must not treat it as filled in.
			if(_hWnd == IntPtr.Zero)
			{
				return Result.Success;
			}

			// スクロールバーの状態を取得する
			nReturn = IGLib.IG_dspl_scroll_get(_nHiGear,0,_hWnd,ref nScrollType,ref stScrollInfo);

			if(nReturn > 0){
				return ProcImageGearException(nReturn);
			}
			
			return Result.Success;
		}


        /// <summary>
        /// 上下反転中にImageGear画像を復元する
        /// </summary>
        public unsafe Result ImageRestructuring()
		{
			// Discards all edits on the working image by rebuilding it from the original. The
			// scroll position is read first because the handle it belongs to is deleted next.
			// After the copy is made, the edge copy and the analysis settings are rebuilt, the
			// scroll position is restored, the saved marks are re-imported and mark visibility is
			// reapplied.
			int nReturn = 0;
			uint nScrollType = 0;
			AT_SCROLL_INFO stScrollInfo = new AT_SCROLL_INFO();

			if(_hWnd != IntPtr.Zero)
			{
				// スクロールバーの状態を取得する
				nReturn = IGLib.IG_dspl_scroll_get(_nHiGear,0,_hWnd,ref nScrollType,ref stScrollInfo);
				if(nReturn > 0){
					return ProcImageGearException(nReturn);
				}
			}


			nReturn = IGLib.IG_image_delete(_nHiGear);
			if(nReturn > 0){
				return ProcImageGearException(nReturn);
			}

            uint _nGear = 0;

            // The library writes the new handle through a pointer. A local variable is used
            // because the address of a field of a managed object cannot be taken here without
            // fixed.
            nReturn = IGLib.IG_image_duplicate(_nHiGear_Org, &_nGear);
            _nHiGear = _nGear;

            
            if (nReturn > 0)
            {
				return ProcImageGearException(nReturn);
			}

			// 拡大鏡が上下反転する現象を解決
			// 並び順の変更、_nHiGearのみ反映する
			enumOrientation enOri = enumOrientation.IG_ORIENT_TOP_LEFT ;				// トップレフト

			// Top-left orientation is set on every fresh copy so that the magnifier does not show
			// the image upside down.
			nReturn = IGLib.IG_dspl_orientation_set( _nHiGear ,0,(uint)enOri);
			if(nReturn > 0)
			{
				return ProcImageGearException(nReturn);
			}

			// エッジ強調用画像作成
			if(MakeEdgeHandle() == Result.Error)
			{
				return Result.Error;
			}

			// 反転の補正
			if(SetAnalysisInfo(_nHiGear) == Result.Error)
			{
				return Result.Error;
			}

			if(_hWnd != IntPtr.Zero)
			{
				// スクロールバーの状態を設定する
				nReturn = IGLib.IG_dspl_scroll_to(_nHiGear,0,_hWnd,stScrollInfo.h_cur_pos,stScrollInfo.v_cur_pos,null);
				if(nReturn > 0){
					return ProcImageGearException(nReturn);
				}
			}

			// 計測データを再描画する
			if(_ArtDataBuffer != IntPtr.Zero)
			{
				// The new working handle starts as a copy of the original, so the saved mark data
				// in _ArtDataBuffer is imported again onto it before visibility is applied.
				nReturn = IGARTLib.ART_memory_import(_nHiGear,_hWnd,0,_ArtDataBuffer); 
				if( nReturn > 0)
				{
					return ProcImageGearException(nReturn);
				}
			}

			// 計測マークの表示／非表示を反映する
			if(ArtMarkAllVisible(ArtMarkDisp) == Result.Error)
			{
				return Result.Error;
			}

			return Result.Success;
		}


		/// <summary>
		/// エッジ強調用画像の作成
		/// </summary>
		public unsafe Result MakeEdgeHandle()
		{
			// Recreates the edge copy from the original. The unsharp mask is applied only when
			// Radius and Amount are both positive, for example Radius 2 and Amount 50. Otherwise
			// the edge copy is a plain copy of the original.
			int nReturn = 0;

			// エッジ用の画像を生成(「箇条書き使用不可になるため」)
			nReturn = IGLib.IG_image_delete(_nHiGear_Edge);
			if(nReturn > 0)
			{
				return ProcImageGearException(nReturn);
			}
			_nHiGear_Edge = 0;
            
            uint _nGear = 0;

            nReturn = IGLib.IG_image_duplicate(_nHiGear_Org, &_nGear);
			
            if (nReturn > 0)
			{
				return ProcImageGearException(nReturn);
			}
            _nHiGear_Edge = _nGear;

			// 拡大鏡が上下反転する現象を解決
			enumOrientation enOri = enumOrientation.IG_ORIENT_TOP_LEFT	;				// トップレフト

			nReturn = IGLib.IG_dspl_orientation_set( _nHiGear_Edge ,0,(uint)enOri);
			if(nReturn > 0)
			{
				return ProcImageGearException(nReturn);
			}

            if (Radius > 0 && Amount > 0)
			{
				nReturn = IGLib.IG_IP_unsharp_mask(_nHiGear_Edge,null,Radius,(uint)Amount,0,0);
				if(nReturn > 0)
				{
					return ProcImageGearException(nReturn);
				}
			}
			return Result.Success;
		}

		/// <summary>
		/// ImageGear画像を複写再構築（通常のmirrorを行った場合）
		/// </summary>
		public unsafe Result ImageRestructuring2()
		{
			// Works like ImageRestructuring, but copies from the edge image, so the unsharp-mask
			// result becomes the displayed image. The edge copy is not rebuilt, and
			// SetAnalysisInfo is called with false.
			int nReturn = 0;
			uint nScrollType = 0;
			// Get scroll bar information 
			AT_SCROLL_INFO stScrollInfo = new AT_SCROLL_INFO();

			if(_hWnd != IntPtr.Zero)
			{
				// スクロールバーの状態を取得する
				nReturn = IGLib.IG_dspl_scroll_get(_nHiGear,0,_hWnd,ref nScrollType,ref stScrollInfo);
				if(nReturn > 0){
					return ProcImageGearException(nReturn);
				}
			}
			nReturn = IGLib.IG_image_delete(_nHiGear);
			if(nReturn > 0)
			{
				return ProcImageGearException(nReturn);
			}
			// The field is cleared right after the delete, so a failed duplicate leaves 0 in it
			// rather than the handle that was just deleted.
			_nHiGear = 0;

            uint _nGear = 0;

            nReturn = IGLib.IG_image_duplicate(_nHiGear_Edge, &_nGear);

			if(nReturn > 0)
			{
				return ProcImageGearException(nReturn);
			}
            _nHiGear = _nGear;

			// 拡大鏡が上下反転する現象を解決
			// 並び順の変更、_nHiGearのみ反映する
			enumOrientation enOri = enumOrientation.IG_ORIENT_TOP_LEFT;				// トップレフト
			nReturn = IGLib.IG_dspl_orientation_set( _nHiGear ,0,(uint)enOri);
			if(nReturn > 0)
			{
				return ProcImageGearException(nReturn);
			}
			if(SetAnalysisInfo(_nHiGear,false) == Result.Error)
			{
				return Result.Error;
			}

			if(_hWnd != IntPtr.Zero)
			{
				// スクロールバーの状態を設定する
				nReturn = IGLib.IG_dspl_scroll_to(_nHiGear,0,_hWnd,stScrollInfo.h_cur_pos,stScrollInfo.v_cur_pos,null);
				if(nReturn > 0){
					return ProcImageGearException(nReturn);
				}
			}

			// 計測データを再描画する
			if(_ArtDataBuffer != System.IntPtr.Zero)
			{
				nReturn = IGARTLib.ART_memory_import(_nHiGear,_hWnd,0,_ArtDataBuffer); 
				if(nReturn > 0)
				{
					return ProcImageGearException(nReturn);
				}
			}

			// 計測マークの表示／非表示を反映する
			if(ArtMarkAllVisible(ArtMarkDisp) == Result.Error)
			{
				return Result.Error;
			}
			return Result.Success;
		}

        /// <summary>
        /// Distance関数と同じ
        /// </summary>
		public Result ActionDrawTool(enumMouseAction enMouseAction,Point point,IntPtr hCursor)
		{
			// Uses mode NONE and local distance variables, so MesureEndProc is never called and no
			// distance is returned.
			double nDistance = 0;			
			double nDistance_org = 0;

			return ActionDrawTool(enMouseAction,point,hCursor,enumMesureMode.NONE,ref nDistance,ref nDistance_org);
		}
		
        /// <summary>
        /// マウスで距離計測用関数
        /// (BitmapControls_DistanceDown　＋　BitmapControls_DistanceUp)
        /// </summary>
		public Result ActionDrawTool(enumMouseAction enMouseAction,Point point,IntPtr hCursor,enumMesureMode enMesureMode,ref double nDistance,ref double nDistance_org)
		{
			// Passes one mouse event to the ART layer at point, given in window coordinates. Undo
			// recording is switched on only for the button-down case, and the finally block always
			// switches it off again.
			int nReturn = 0;
			uint f = 0;
			bool bRepaint = false;
			AT_POINT stPoint;

			stPoint.x = point.X;
			stPoint.y = point.Y;

			try
			{
				// Action on either the MOUSE_DOWN, MOUSE_MOVE or MOUSE_UP events 
				switch(enMouseAction)
				{
					// DOWN
					case enumMouseAction.MOUSE_DOWN:
    					int nUndoCountBox = 0;

						// 直線距離以外は非表示処理を追加
						if(enMesureMode == enumMesureMode.MESURE_CONTINE || enMesureMode == enumMesureMode.MESURE_SINGLE || enMesureMode == enumMesureMode.CALIBRATION || ArtProInfo.ma.dwType == (uint)enumMARK_TYPE.IG_MARK_LINE)
						{
							IGARTLib.ART_edit_undo_count(_nHiGear,ref nUndoCountBox);
							IGARTLib.ART_edit_undo_enable(_nHiGear,0);
						}
						else
						{
							IGARTLib.ART_edit_undo_count(_nHiGear,ref nUndoCountBox);
							IGARTLib.ART_edit_undo_enable(_nHiGear,1);
						}

						// 裏面にあるキャリブレーション印字枠を削除する
						if(enMesureMode == enumMesureMode.CALIBRATION)
						{
							// An existing calibration mark is deleted before the new one is drawn,
							// and the view is marked for a full repaint.
							if(ControlCalibrationMarkObj(enumControlCalibration.DELETE) == Result.Error)
							{
								return Result.Error;
							}
							bRepaint = true;
						}

						// Deliver the MOUSE_DOWN message to the ARTtool.
						f = 513;	// WM_LBUTTONDOWN
						// UserMode, which defaults to 2, tells the ART layer which user mode the
						// press is handled in.
						nReturn = IGARTLib.ART_GUI_interaction_process(_nHiGear,0,_hWnd,f,UserMode,ref stPoint);
						if(nReturn > 0)
						{
							return ProcImageGearException(nReturn);
						}

						// Measuring modes read the resulting distances through MesureEndProc.
						// Otherwise line marks go through AdjustDistance, which may ask for a
						// repaint.
						if(enMesureMode == enumMesureMode.MESURE_CONTINE || enMesureMode == enumMesureMode.MESURE_SINGLE)
						{
							// Do function performed when distance is being measured
							MesureEndProc(ref nDistance,ref nDistance_org);
						}
						else
						{
							if(ArtProInfo.ma.dwType == (uint)enumMARK_TYPE.IG_MARK_LINE)
							{
								bool btmpRepaint = false;
								// ask if we need to make Mark visible
								AdjustDistance(ref btmpRepaint);
								if(btmpRepaint)
								{
									bRepaint = true;
								}
							}	
						}

						// 拡張モードを選択状態にする
						if(ArtProInfo.ma.dwType != (uint)enumMARK_TYPE.IG_MARK_LINE)
						{
							int nCount = 0;
							List<uint> mrkObj = new List<uint>();

							if(SetNoSelect(ref nCount,ref mrkObj) == Result.Error)
							{
								return Result.Error;
							}

							if(nCount == 1)
							{
								nReturn = IGARTLib.ART_GUI_mark_paint(_nHiGear,0,mrkObj[0],_hWnd,1);
								if(nReturn > 0)
								{
									return ProcImageGearException(nReturn);
								}
							}
							else if( nCount > 0 )
							{
								bRepaint = true;
							}
						}
						
						if(bRepaint)
						{
							GUI_mark_paint();
						}
						break;
					case enumMouseAction.MOUSE_MOVE:
						// カーソル状態の取得
						CursorQuery(ref stPoint,ref hCursor);
						break;
					case enumMouseAction.MOUSE_UP:
						// MOUSE_UP
						f = 514;	// WM_LBUTTONUP
						nReturn = IGARTLib.ART_GUI_interaction_process(_nHiGear,0,_hWnd,f,UserMode, ref stPoint);
						if(nReturn > 0)
						{
							return ProcImageGearException(nReturn);
						}
						break;
					default:
						break;
				}
				return Result.Success;
			}
			finally
			{
				// アンドゥ用に実行した処理を元に戻す
				int nUndoCountBox = 0;
				IGARTLib.ART_edit_undo_count(_nHiGear,ref nUndoCountBox);
				IGARTLib.ART_edit_undo_enable(_nHiGear,0);
			}
		}

		/// <summary>
		/// カーソル状態取得関数
		/// </summary>
		private Result CursorQuery(ref AT_POINT pt,ref IntPtr hCursor)
		{
			int nReturn = 0;
			IntPtr lpCursor = IntPtr.Zero;

			// No cursor buffer is passed, so lpCursor stays IntPtr.Zero.
			nReturn = IGARTLib.ART_GUI_cursor_query(_nHiGear,0,_hWnd,UserMode, ref pt,ref hCursor,lpCursor);
			if(nReturn > 0)
			{
				return ProcImageGearException(nReturn);
			}
			return Result.Success;
		}


		/// <summary>
		/// 拡大鏡の追随処理
		/// </summary>
		public Result LensTrackMouse(Point point)
		{
			int nReturn = 0;
			AT_POINT pt;
			pt.x = point.X;
			pt.y = point.Y;
			// Only the lens handle is moved. The window point goes to the library without
			// conversion.
			nReturn = IGLib.IG_GUI_magnify_track_mouse(_nHiGear_Lens,0,_hWnd,pt.x,pt.y);

			if(nReturn > 0)
			{
				return ProcImageGearException(nReturn);
			}
			return Result.Success;
		}

		/// <summary>
		/// スポットライトの処理
		/// </summary>
		public Result SpotLight(Point point)
		{
			// Applies only to 8-bit images with LensSpotLight set. It builds a lens-sized square
			// around the point, takes a histogram of that region of the original image, stretches
			// the palette entries present there, and sets the result on the lens image only.
			int nReturn = 0;
			AT_POINT[] pts = new AT_POINT[3];
			AT_RECT rtData = new AT_RECT();
		    AT_POINT iPoint;

			iPoint.x = point.X;
			iPoint.y = point.Y;

			if(!LensSpotLight)
			{
				return Result.Success;
			}
			if(nImageBpp != 8)  // Gray Only
			{
				return Result.Success;
			}

			pts[0].x = iPoint.x;
			pts[0].y = iPoint.y;
			pts[1].x = iPoint.x - (_nLensSize[LensSize - 1] / 2)/LensZoom;
			pts[1].y = iPoint.y - (_nLensSize[LensSize - 1] / 2)/LensZoom;
			pts[2].x = iPoint.x + (_nLensSize[LensSize - 1] / 2)/LensZoom;
			pts[2].y = iPoint.y + (_nLensSize[LensSize - 1] / 2)/LensZoom;

			uint nBufSize;
			IntPtr lpBuf = IntPtr.Zero;

			// ChangePoint converts all three points to image coordinates before they are used as a
			// rectangle.
			if(ChangePoint(ref pts) == Result.Error)
			{
				return Result.Error;
			}

			rtData.left = (uint)pts[1].x;
			rtData.top = (uint)pts[1].y;
			rtData.right = (uint)pts[2].x;
			rtData.bottom = (uint)pts[2].y;

			// The signed converted values are tested here because casting a negative int to uint
			// above wraps to a large value rather than 0.
			if(pts[1].x < 0)
			{
				rtData.left = 0;
			}
			if(pts[1].y < 0)
			{
				rtData.top = 0;
			}
			// Right and bottom are clamped to the image size read at load time.
			if(nImageWidth < rtData.right) 
			{
				rtData.right = (uint)nImageWidth;
			}
			if(nImageHeight < rtData.bottom)
			{
				rtData.bottom = (uint)nImageHeight;
			}

			int[] nValue = new int[256];
			IntPtr lpPara = IntPtr.Zero;
			uint nSize;

			try
			{
				// 256 int bins, which is 1024 bytes, receive the histogram.
				nBufSize = (uint)(Marshal.SizeOf(nValue[0]) * nValue.Length);
				lpBuf = Marshal.AllocCoTaskMem((int)nBufSize);
				nSize = (uint)Marshal.SizeOf(rtData);
				lpPara = Marshal.AllocCoTaskMem((int)nSize);
				Marshal.StructureToPtr(rtData,lpPara,false);

				// 拡大鏡範囲のヒストグラムを取得する
				nReturn = IGLib.IG_IP_histo_clear(lpBuf,(uint)nValue.Length);
				if(nReturn > 0)
				{
					return ProcImageGearException(nReturn);
				}

				// The histogram is taken from the original, so edits on the working image do not
				// affect it.
				nReturn = IGLib.IG_IP_histo_tabulate(_nHiGear_Org,lpBuf,(uint)nValue.Length,lpPara,1,1);
				if(nReturn > 0)
				{
					return ProcImageGearException(nReturn);
				}
				Marshal.Copy(lpBuf,nValue,0,nValue.Length);

			}
			finally
			{
				//ポインタの解放
				Marshal.FreeCoTaskMem(lpPara);
				lpPara = IntPtr.Zero;
				Marshal.FreeCoTaskMem(lpBuf);
				lpBuf = IntPtr.Zero;
			}

			// 取得したヒストグラムから新しいパレットを作成する
			long min = 0;
			long max = 0xff;
			long nSum = 0;
			for(int i=0;i <= 255;i++)
			{
				if(nValue[i]  != 0)
				{
					break;
				}
				min = i;
			}
			for(int i=255;0 <= i;i--)
			{
				if(nValue[i]  != 0)
				{
					break;
				}
				max = i;
			}
			// nSum is the total pixel count in the region, used to turn each bin into a share of
			// 255.
			for(int i=0;i <= 255;i++)
			{
				nSum += nValue[i];
			}

			byte nValue2 = 0;
			long avg = 0;
			double d;
			double x;

			AT_RGBQUAD_ORG atQuad2 = new AT_RGBQUAD_ORG();
			IntPtr lpQuad = IntPtr.Zero;
			try
			{
				nBufSize = (uint)Marshal.SizeOf(atQuad2);
				lpQuad = Marshal.AllocCoTaskMem((int)nBufSize);

				// 現在のパレットを取得する。
				nReturn = IGLib.IG_palette_get(_nHiGear_Org,lpQuad);
				if(nReturn > 0)
				{
					return ProcImageGearException(nReturn);
				}
				atQuad2 = (AT_RGBQUAD_ORG)Marshal.PtrToStructure(lpQuad,typeof(AT_RGBQUAD_ORG));
			}
			finally
			{
				Marshal.FreeCoTaskMem(lpQuad);
				lpQuad = IntPtr.Zero;
			}

			for(int i=0;i<256;i++)
			{
				if(nValue[i] != 0)
				{
					// Y = (255 * X) + (65024 - (255 * X)^2)^（１／２）
					x = (255 * nValue[i] / nSum);
					x = (double) 65025 - (x * x);
					if(0 < x)
					{
						x = Math.Sqrt(x);
					}
					else
					{
						x = 0;
					}
					d = (double)255 - x;
					avg = (long)d;
					// The entry is rescaled into avg to 255. For example, with avg 0, min 9, max
					// 251 and blue 100: 91 * 256 / 243 = 95. The result is cast to byte.
					nValue2 = (byte)(avg + (((long)atQuad2.atRGB[i].rgbBlue - min) * (255 - avg + 1) / (max - min + 1)));
					atQuad2.atRGB[i].rgbBlue  = nValue2;
					atQuad2.atRGB[i].rgbGreen = nValue2;
					atQuad2.atRGB[i].rgbRed   = nValue2;
					atQuad2.atRGB[i].rgbReserved = 0;
				}
				else
				{
					// Empty bins get an identity grey, so values absent from the lens region keep
					// their plain level.
					atQuad2.atRGB[i].rgbBlue  = (byte)i;
					atQuad2.atRGB[i].rgbGreen = (byte)i;
					atQuad2.atRGB[i].rgbRed   = (byte)i;
					atQuad2.atRGB[i].rgbReserved = 0;
				}
			}

			try
			{
				nBufSize = (uint)Marshal.SizeOf(atQuad2);
				lpQuad = Marshal.AllocCoTaskMem((int)nBufSize);
				Marshal.StructureToPtr(atQuad2,lpQuad,false);

				// 拡大鏡用画像にパレットを設定する。
				nReturn = IGLib.IG_palette_set(_nHiGear_Lens,lpQuad);
				if(nReturn > 0)
				{
					return ProcImageGearException(nReturn);
				}
			}
			finally
			{
				Marshal.FreeCoTaskMem(lpQuad);
				lpQuad = IntPtr.Zero;
			}

			return Result.Success;
		}

        /// <summary>
        /// プロファイル画像作成用
        /// </summary>
        public Result GetProfileData(int iX1, int iY1, int iX2, int iY2, ref byte[] nValue)
        {
            // Samples grey levels along a line between two window points. The sample count is the
            // larger of |dx| and |dy| after conversion, or 2 when both are 0. The values replace
            // nValue, and any exception returns Error.
            AT_POINT[] pts = new AT_POINT[2];
            IntPtr lpBuf = IntPtr.Zero;
            int XLength;
            double XpointNow, YpointNow, XL, YL;
            Image image = null;

            pts[0].x = iX1;
            pts[0].y = iY1;
            pts[1].x = iX2;
            pts[1].y = iY2;

            if (ChangePoint(ref pts) == Result.Error)
            {
                return Result.Error;
            }

            // For converted points (0,0) and (10,4), XLength is 10, the step is 1 in x and 0.4 in
            // y, and samples fall at x 0 to 9, so the end point itself is not read.
            XLength = (Math.Abs(pts[0].x - pts[1].x) < Math.Abs(pts[0].y - pts[1].y)) ? Math.Abs(pts[0].y - pts[1].y) : Math.Abs(pts[0].x - pts[1].x);
            if (XLength <= 0)
            {
                XLength = 2;
            }
            nValue = new byte[XLength];

            try
            {
                //具体的な値を取得
                XpointNow = pts[0].x;
                YpointNow = pts[0].y;
                XL = (double)(pts[1].x - pts[0].x) / XLength;
                YL = (double)(pts[1].y - pts[0].y) / XLength;

                if (GetImageSource(ref image) == AdrImageGear.Result.Error)
                {
                    return Result.Error;
                }
                // GetPixel runs on a Bitmap copy of the image source, built once for each call.
                Bitmap bmp = new Bitmap(image);
                for (int i = 0; i < XLength; i++)
                {
                    // Only the upper edges are clamped. Coordinates that step past the width or
                    // height are held on the last row or column.
                    if (XpointNow >= bmp.Width)
                    {
                        XpointNow = bmp.Width - 1;
                    }
                    if (YpointNow >= bmp.Height)
                    {
                        YpointNow = bmp.Height - 1;
                    }
                    Color c = bmp.GetPixel((int)XpointNow, (int)YpointNow);
                    // Each sample is the integer average of the blue, red and green channels.
                    nValue[i] = (byte)((c.B + c.R + c.G) / 3);
                    XpointNow = XpointNow + XL;
                    YpointNow = YpointNow + YL;
                }
            }
            catch (Exception)
            {
                return Result.Error;
            }
            return Result.Success;
        }

		/// <summary>
		/// ヒストグラム作成用
		/// </summary>
		public Result GetHistogramData(object atRect,ref int[] nValue)
		{
			int nReturn = 0;
            AT_POINT[] pts = new AT_POINT[2];
            AT_RECT rtData = new AT_RECT();
			uint nLen;
			IntPtr lpBuf = IntPtr.Zero;
			uint nLen2;
			IntPtr lpPara = IntPtr.Zero;

			// For anything but 8-bit images, Success is returned and nValue is left untouched.
			if(nImageBpp != 8)  // Gray only
			{
				return Result.Success;
			}
			try
			{
				// With a rectangle, its corners are converted and clipped as in SpotLight. With
				// null, lpPara stays IntPtr.Zero and no region pointer is passed.
				if(atRect != null )
				{
					AT_RECT tmpRt = (AT_RECT)atRect;
					pts[0].x = (int)tmpRt.left;
					pts[0].y = (int)tmpRt.top;
					pts[1].x = (int)tmpRt.right;
					pts[1].y = (int)tmpRt.bottom;
					if(ChangePoint(ref pts) == Result.Error)
					{
						return Result.Error;
					}
					rtData.left = (uint)pts[0].x;
					rtData.top  = (uint)pts[0].y;
					rtData.right = (uint)pts[1].x;
					rtData.bottom = (uint)pts[1].y;

					if(pts[0].x < 0)
					{
						rtData.left = 0;
					}
					if(pts[0].y < 0)
					{
						rtData.top = 0;
					}
					if(nImageWidth < rtData.right) 
					{
						rtData.right = (uint)nImageWidth;
					}
					if(nImageHeight < rtData.bottom)
					{
						rtData.bottom = (uint)nImageHeight;
					}

					nLen2 = (uint)(Marshal.SizeOf(rtData));
					lpPara = Marshal.AllocCoTaskMem((int)nLen2);
					Marshal.StructureToPtr(rtData,lpPara,false);
				}

				// The caller's array length sets both the buffer size and the bin count, so nValue
				// must already be allocated with at least one element.
				nLen = (uint)(Marshal.SizeOf(nValue[0]) * nValue.Length);
				lpBuf = Marshal.AllocCoTaskMem((int)nLen);
				nReturn = IGLib.IG_IP_histo_clear(lpBuf,(uint)nValue.Length);
				if(nReturn > 0)
				{
					return ProcImageGearException(nReturn);
				}
                
				// The histogram is taken from the working image, so it reflects edits, unlike the
				// one in SpotLight.
				nReturn = IGLib.IG_IP_histo_tabulate(_nHiGear,lpBuf,(uint)nValue.Length,lpPara,1,16);
				if(nReturn > 0)
				{
					return ProcImageGearException(nReturn);
				}
				Marshal.Copy(lpBuf,nValue,0,nValue.Length);
			}
			finally
			{
				Marshal.FreeCoTaskMem(lpBuf);
				lpBuf = IntPtr.Zero;
				Marshal.FreeCoTaskMem(lpPara);
				lpPara = IntPtr.Zero;
			}
			return Result.Success;
		}

        #endregion
	}
}
