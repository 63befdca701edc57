/*
 * Wraps ImageGear image handles for an image shown in the window _hWnd. It loads an image file
 * into an original handle and three working copies, runs the user's display settings over a handle
 * as a fixed chain of library calls, and reads, edits and saves pixel values, DICOM header
 * elements and ART annotation marks. InitProc has to run first: it sets _nHiGear_Org, _nHiGear,
 * _nHiGear_Lens and _nHiGear_Edge, the _bXYZ flag, the image size and bit depth, and the window
 * values that the settings chains later read. Library calls report failure as a positive count,
 * which is passed to ProcImageGearException; that method logs the library's error stack, keeps the
 * first error code in _nErrCode, clears the stack and yields Result.Error. Structures handed to
 * the library are copied into AllocCoTaskMem blocks that are freed in finally blocks, while the
 * ART export buffer _ArtDataBuffer lives on between calls until it is replaced or freed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using DrariVan.ImageGear;
using DrariVan.ImageGear.Library;
using System.Diagnostics;
using System.Windows.Media.Imaging;
using System.Windows;


namespace LanvoTor
{
    public partial class AdrImageGear : IGBase
    {
        #region public method

        /// <summary>
        /// Applies the current settings to nHiGear_target in a fixed order: rotation,
        /// contrast/brightness and gamma, smoothing, sharpening, unsharp mask, horizontal flip,
        /// inversion, emboss, zoom, grayscale, XYZ gamma and window/level, then the pseudo-color
        /// palette. It returns at the first positive library result, and steps already done stay
        /// applied, so a failure leaves the handle partly processed. blnEdgeFlg only gates the
        /// unsharp mask, and bDispRawMode only picks which XYZ window/level call runs.
        /// </summary>
        private unsafe Result SetAnalysisInfo(uint nHiGear_target, bool blnEdgeFlg, bool bDispRawMode = true)
        {
            int nResVal = 0;
            uint flg;

            // Rotation is turned into quarter turns by integer division: 270 gives 3 and 90 gives
            // 1, while a value that is not a multiple of 90, such as 100, is truncated to 1.
            if (Rotation != 0)
            {
                UInt32 rot = (UInt32)(Rotation / 90);
                nResVal = IGLib.IG_IP_rotate_multiple_90(nHiGear_target, rot);
                if (nResVal > 0)
                {
                    return ProcImageGearException(nResVal);
                }
            }

            // flg is 0 while pseudo-color is on and 1 otherwise, and the same flag goes to the
            // contrast, gamma and invert calls below.
            flg = GijiColor ? 0u : 1u;
            if (!GijiColor || CurColoring == 0)                                                                                                /* イメージアートと合わせて修正 START */
            {                                                                                                                                                /* YX-025：温度モニターで疑似カラー表示しながら、濃度変更してもステージ界面と見た目が表示しない不具合が修正 */
                // Contrast 1 with brightness 0 is the neutral pair, so the library call is skipped
                // for it.
                if (Contrast != 1 || Brightness != 0)
                {
                    nResVal = IGLib.IG_IP_contrast_adjust(nHiGear_target, null, flg, Contrast, Brightness);
                    if (nResVal > 0)
                    {
                        return ProcImageGearException(nResVal);
                    }
                }
                // XYZ images get their gamma in the later XYZ step, after zoom and grayscale, so
                // leaving them out here means gamma is applied to them once.
                if (!_bXYZ && Gamma != 1)
                {
                    nResVal = IGLib.IG_IP_contrast_gamma(nHiGear_target, null, flg, Gamma);
                    if (nResVal > 0)
                    {
                        return ProcImageGearException(nResVal);
                    }
                }
            }                                                                    /* イメージアートと合わせて修正 END */

            // Smooth and Sharp at 0 or below switch their steps off, and a positive value is
            // passed to the library unchanged.
            if (Smooth > 0)
            {
                nResVal = IGLib.IG_IP_smooth(nHiGear_target, null, Smooth);
                if (nResVal > 0)                {
                    return ProcImageGearException(nResVal);
                }
            }

            if (Sharp > 0)
            {
                nResVal = IGLib.IG_IP_sharpen(nHiGear_target, null, Sharp);
                if (nResVal > 0)                {
                    return ProcImageGearException(nResVal);
                }
            }

            // The unsharp mask needs the caller's edge flag as well as positive Radius and Amount.
            // Amount is cast to uint, and the last two arguments are fixed at 0.
            if (blnEdgeFlg && Radius > 0 && Amount > 0)
            {
                nResVal = IGLib.IG_IP_unsharp_mask(nHiGear_target, null, Radius, (uint)Amount, 0, 0);
                if (nResVal > 0)                {
                    return ProcImageGearException(nResVal);
                }
            }

            if (Mirror)
            {
                // Argument 0 is the flip used for Mirror; SetAnalysisInfo2 passes 1 for its VFlip
                // step.
                nResVal = IGLib.IG_IP_flip(nHiGear_target, 0);
                if (nResVal > 0)                {
                    return ProcImageGearException(nResVal);
                }
            }

            if (Reverse)
            {
                nResVal = IGLib.IG_IP_contrast_invert(nHiGear_target, null, flg);
                if (nResVal > 0)
                {
                    return ProcImageGearException(nResVal);
                }
            }

            // Emboss runs only when both Strength and CompassDir are positive. A set _EmbossRect
            // is copied into an unmanaged block sized by Marshal.SizeOf; when it is null,
            // IntPtr.Zero goes to the library instead.
            if (Strength > 0 && CompassDir > 0)
            {
                uint uiSz = 0;
                IntPtr ptrParam = IntPtr.Zero;
                try
                {
                    if (_EmbossRect != null)
                    {
                        uiSz = (uint)Marshal.SizeOf(_EmbossRect);
                        ptrParam = Marshal.AllocCoTaskMem((int)uiSz);
                        Marshal.StructureToPtr(_EmbossRect, ptrParam, false);
                    }
                    nResVal = IGLib.IG_FX_emboss(nHiGear_target, ptrParam, Strength, CompassDir);
                    if (nResVal > 0)
                    {
                        return ProcImageGearException(nResVal);
                    }
                }
                finally
                {
                    // The block is freed on every exit from the try, including the early error
                    // return, and only when it was allocated.
                    if (ptrParam != IntPtr.Zero)
                    {
                       Marshal.FreeCoTaskMem(ptrParam);
                    }
                    ptrParam = IntPtr.Zero;
                }
            }

            // The zoom step runs whatever the other settings are, with Zoom used for both axes; 17
            // is passed unchanged as the index argument.
            uint uiIndex = 17;
            nResVal = IGLib.IG_dspl_zoom_set(nHiGear_target, 0u, uiIndex, Zoom, Zoom);
            if (nResVal > 0)
            {
                return ProcImageGearException(nResVal);
            }

            if (SetGrayScale)
            {
                nResVal = IGLib.IG_IP_convert_to_gray(nHiGear_target);
                if (nResVal > 0)
                {
                    return ProcImageGearException(nResVal);
                }
            }

            // This step runs only for XYZ images: gamma first, then window/level using
            // Rescale_Slope, Rescale_Intercept, Window_Center and Window_Width, all after zoom and
            // grayscale.
            if (_bXYZ)
            {
                if (Gamma != 1)
                {
                    nResVal = IGLib.IG_IP_contrast_gamma(nHiGear_target, null, flg, Gamma);
                    if (nResVal > 0)                    {
                        return ProcImageGearException(nResVal);
                    }
                }

                // With bDispRawMode false MED_IP_contrast is called, and with true (the default)
                // MED_display_contrast is called; both take the same arguments and a final 1.0.
                if (!bDispRawMode)
                {
                    nResVal = IGLib.MED_IP_contrast(nHiGear_target, Rescale_Slope, Rescale_Intercept, Window_Center, Window_Width, 1.0);
                }
                else
                {
                    nResVal = IGLib.MED_display_contrast(nHiGear_target, Rescale_Slope, Rescale_Intercept, Window_Center, Window_Width, 1.0);
                }
                if (nResVal > 0)                {
                    return ProcImageGearException(nResVal);
                }
            }

            // The palette is set last, after all pixel changes. GijiColorProc has already logged
            // any library error, so only Result.Error is passed on here.
            if (GijiColor)
            {
                if (GijiColorProc(nHiGear_target) == Result.Error)
                {
                    return Result.Error;
                }
            }

            return Result.Success;
        }

        /// <summary>
        /// Short form: the unsharp mask is allowed and bDispRawMode keeps its default of true.
        /// </summary>
        private Result SetAnalysisInfo(uint nHiGear_target)
        {
            return SetAnalysisInfo(nHiGear_target, true);
        }

        /// <summary>
        /// Short form of SetAnalysisInfo2 with the unsharp mask allowed.
        /// </summary>
        private Result SetAnalysisInfo2(uint nHiGear_target)
        {
            return SetAnalysisInfo2(nHiGear_target, true);
        }

        /// <summary>
        /// Passes bDispRawMode true explicitly to the three-argument form.
        /// </summary>
        private Result SetAnalysisInfo2(uint nHiGear_target, bool blnEdgeFlg)
        {
            return SetAnalysisInfo2(nHiGear_target, blnEdgeFlg, true);
        }

        /// <summary>
        /// A variant of SetAnalysisInfo with these differences: a fixed 180-degree turn,
        /// contrast/brightness, smoothing, sharpening and unsharp mask skipped for 16-bit images,
        /// an added vertical flip, and no gamma step at all, whether the image is XYZ or not.
        /// </summary>
        private unsafe Result SetAnalysisInfo2(uint nHiGear_target, bool blnEdgeFlg, bool bDispRawMode = true)
        {
            int nResVal = 0;
            uint flg;
            // 2 quarter turns, so the image is turned 180 degrees whatever Rotation holds.
            uint rot = 2;

            //180°回転
            nResVal = IGLib.IG_IP_rotate_multiple_90(nHiGear_target, rot);
            if (nResVal > 0)
            {
                return ProcImageGearException(nResVal);
            }

            flg = GijiColor ? 0u : 1u;
            if (!GijiColor || CurColoring == 0)                                                                                                /* イメージアートと合わせて修正 START */
            {                                                                                                   /* YX-025：温度モニターで疑似カラー表示しながら、濃度変更してもステージ界面と見た目が表示しない不具合が修正 */
                // For a 16-bit image (nImageBpp 16), this step and the three filters below are
                // skipped, so such an image only gets the flips, invert, emboss, zoom, grayscale,
                // window/level and palette steps.
                if ((Contrast != 1 || Brightness != 0) && (nImageBpp != 16))
                {
                    nResVal = IGLib.IG_IP_contrast_adjust(nHiGear_target, null, flg, Contrast, Brightness);
                    if (nResVal > 0)
                    {
                        return ProcImageGearException(nResVal);
                    }
                }
            }                                 

            if (Smooth > 0 && nImageBpp != 16)
            {
                nResVal = IGLib.IG_IP_smooth(nHiGear_target, null, Smooth);
                if (nResVal > 0)
                {
                    return ProcImageGearException(nResVal);
                }
            }

            if (Sharp > 0 && nImageBpp != 16)
            {
                nResVal = IGLib.IG_IP_sharpen(nHiGear_target, null, Sharp);
                if (nResVal > 0)
                {
                    return ProcImageGearException(nResVal);
                }
            }

            if (blnEdgeFlg && (Radius > 0 && Amount > 0) && nImageBpp != 16)
            {
                nResVal = IGLib.IG_IP_unsharp_mask(nHiGear_target, null, Radius, (uint)Amount, 0, 0);
                if (nResVal > 0)
                {
                    return ProcImageGearException(nResVal);
                }
            }

            if (Mirror)
            {
                nResVal = IGLib.IG_IP_flip(nHiGear_target, 0);
                if (nResVal > 0)
                {
                    return ProcImageGearException(nResVal);
                }
            }

            // 上下反転
            if (VFlip)
            {
                // Argument 1 gives the flip used for VFlip, the other direction from Mirror's 0.
                nResVal = IGLib.IG_IP_flip(nHiGear_target, 1);
                if (nResVal > 0)
                {
                    return ProcImageGearException(nResVal);
                }
            }

            if (Reverse)
            {
                nResVal = IGLib.IG_IP_contrast_invert(nHiGear_target, null, flg);
                if (nResVal > 0)
                {
                    return ProcImageGearException(nResVal);
                }
            }

            if (Strength > 0 && CompassDir > 0)
            {
                uint uiSz = 0;
                IntPtr ptrParam = IntPtr.Zero;
                try
                {
                    if (_EmbossRect != null)
                    {
                        uiSz = (uint)Marshal.SizeOf(_EmbossRect);
                        ptrParam = Marshal.AllocCoTaskMem((int)uiSz);
                        Marshal.StructureToPtr(_EmbossRect, ptrParam, false);
                    }
                    nResVal = IGLib.IG_FX_emboss(nHiGear_target, ptrParam, Strength, CompassDir);
                    if (nResVal > 0)
                    {
                        return ProcImageGearException(nResVal);
                    }
                }
                finally
                {
                    if (ptrParam != IntPtr.Zero)
                    {
                        Marshal.FreeCoTaskMem(ptrParam);
                    }
                    ptrParam = IntPtr.Zero;
                }
            }

            uint uiIndex = 17;
            nResVal = IGLib.IG_dspl_zoom_set(nHiGear_target, 0u, uiIndex, Zoom, Zoom);       
            if (nResVal > 0)
            {
                return ProcImageGearException(nResVal);
            }

            if (SetGrayScale)
            {
                nResVal = IGLib.IG_IP_convert_to_gray(nHiGear_target);
                if (nResVal > 0)
                {
                    return ProcImageGearException(nResVal);
                }
            }                                                        

            // For XYZ images only window/level is applied here; unlike SetAnalysisInfo, no gamma
            // comes before it.
            if (_bXYZ)
            {
                //Rescale_SlopeとRescale_Interceptは画像の出力値と入力値の変換係数
                //出力値＝入力値 * Rescale_Slope + Rescale_Intercept
                if (!bDispRawMode)
                {
                    nResVal = IGLib.MED_IP_contrast(nHiGear_target, Rescale_Slope, Rescale_Intercept, Window_Center, Window_Width, 1.0);
                }
                else
                {
                    nResVal = IGLib.MED_display_contrast(nHiGear_target, Rescale_Slope, Rescale_Intercept, Window_Center, Window_Width, 1.0);
                }
                if (nResVal > 0)
                {
                    return ProcImageGearException(nResVal);
                }
            }

            if (GijiColor)
            {
                if (GijiColorProc(nHiGear_target) == Result.Error)
                {
                    return Result.Error;
                }
            }

            return Result.Success;
        }

        /// <summary>
        /// Fills _RGBPalette_Giji from the palette file named in the settings, which is resolved
        /// against the application folder.
        /// </summary>
        private Result ReadGijiColorPalette()
        {
            // Without the settings file, the palette is left as it was and the call still
            // succeeds.
            if (!AdrIni.Param.Exists)
            {
                return Result.Success;
            }

            string strFile = AdrCommon.GetAppPath() + "\\" + AdrIni.Param.GijiColor_PaletteFile;

            // A configured palette file that does not exist is an error, and the existing palette
            // is kept.
            if (!System.IO.File.Exists(strFile))
            {
                return Result.Error;
            }

            FileStream fs = new FileStream(strFile, FileMode.Open, FileAccess.Read);

            // A fresh 256-entry array replaces any earlier palette before reading, so a short file
            // leaves it partly filled with zeros.
            _RGBPalette_Giji.atRGB = new AT_RGBQUAD[256];

            int nOffset = 0;
            int n = 0;
            byte[] byData = new byte[3];
            // The file holds 256 three-byte entries, 768 bytes in all, and anything after that is
            // not read. nOffset stays 0, so each read fills byData from its start.
            for (int ii = 0; ii < 256; ii++)
            {
                n = fs.Read(byData, nOffset, byData.Length);
                // A read of fewer than 3 bytes, as at end of file, ends the load with
                // Result.Error.
                if (n != 3)
                {
                    return Result.Error;
                }
                // Each entry is stored as green, red, blue in that byte order, and the reserved
                // byte is set to 0.
                _RGBPalette_Giji.atRGB[ii].rgbGreen = byData[0];
                _RGBPalette_Giji.atRGB[ii].rgbRed = byData[1];
                _RGBPalette_Giji.atRGB[ii].rgbBlue = byData[2];
                _RGBPalette_Giji.atRGB[ii].rgbReserved = 0;
            }

            fs.Dispose();

            return Result.Success;
        }

        /// <summary>
        /// Copies the whole _RGBPalette_Giji structure into an unmanaged block and sets it as the
        /// palette of nHiGear_target. The colors come from whatever ReadGijiColorPalette last
        /// loaded into atRGB.
        /// </summary>
        private Result GijiColorProc(uint nHiGear_target)
        {
            int nResVal = 0;
            uint uiSz;
            IntPtr ptrParam = IntPtr.Zero;
            try
            {
                uiSz = (uint)Marshal.SizeOf(this._RGBPalette_Giji);
                ptrParam = Marshal.AllocCoTaskMem((int)uiSz);

                Marshal.StructureToPtr(this._RGBPalette_Giji, ptrParam, false);
                nResVal = IGLib.IG_palette_set(nHiGear_target, ptrParam);
                if (nResVal > 0)                {
                    return ProcImageGearException(nResVal);
                }
            }
            finally
            {
                // Freed in finally, so the block is released on both the success and the error
                // return.
                Marshal.FreeCoTaskMem(ptrParam);
                ptrParam = IntPtr.Zero;
            }

            return Result.Success;
        }
                
        /// <summary>
        /// Converts the window coordinates in pt into image coordinates of _nHiGear for the window
        /// _hWnd, in place. pt needs at least one element, because its first element sizes the
        /// block.
        /// </summary>
        private Result ChangePoint(ref AT_POINT[] pt)
        {
            int nResVal = 0;
            uint unSize = 0;

            //メモリ確保
            IntPtr ptrParam = IntPtr.Zero;
            try
            {
                // Allocates one contiguous block of Length times the size of one AT_POINT; 2
                // points take twice the size of one.
                unSize = (uint)(Marshal.SizeOf(pt[0]) * pt.Length);
                ptrParam = Marshal.AllocCoTaskMem((int)unSize);

                int nOffset = Marshal.SizeOf(typeof(AT_POINT));
                for (int nCnt = 0; nCnt < pt.Length; nCnt++)
                {
                    // Each point is written at index times nOffset, so the points lie back to back
                    // as the library reads them.
                    IntPtr ptrTmp = new IntPtr(ptrParam.ToInt64() + (nOffset * nCnt));
                    Marshal.StructureToPtr(pt[nCnt], ptrTmp, false);
                }

                // All points are converted in one call. On failure the method returns before the
                // copy-back, so pt keeps its original values.
                nResVal = IGLib.IG_dspl_device_to_image(_nHiGear, 0, _hWnd, IntPtr.Zero, ptrParam, (uint)pt.Length);
                if (nResVal > 0)
                {
                    return ProcImageGearException(nResVal);
                }

                //取得した結果の整理
                for (int nCnt = 0; nCnt < pt.Length; nCnt++)
                {
                    // The converted values are read back into the same array slots, replacing the
                    // inputs.
                    IntPtr ptrTmp = new IntPtr(ptrParam.ToInt64() + (nOffset * nCnt));
                    pt[nCnt] = (AT_POINT)Marshal.PtrToStructure(ptrTmp, typeof(AT_POINT));
                }
            }
            finally
            {
                // The block is freed on every exit, including the error return.
                Marshal.FreeCoTaskMem(ptrParam);
                ptrParam = IntPtr.Zero;
            }

            return Result.Success;
        }

        /// <summary>
        /// Converts a rectangle by treating its corners (left, top) and (right, bottom) as two
        /// points.
        /// </summary>
        private Result ChangePoint(ref AT_RECT rect)
        {
            AT_POINT[] pt = new AT_POINT[2];

            // The uint edges are cast to int for the conversion.
            pt[0].x = (int)rect.left;
            pt[0].y = (int)rect.top;
            pt[1].x = (int)rect.right;
            pt[1].y = (int)rect.bottom;

            if (ChangePoint(ref pt) == Result.Error)
            {
                return Result.Error;
            }

            // Results are cast back to uint, so a corner that converts to a negative image
            // coordinate wraps around: -5 becomes 4294967291.
            rect.left = (uint)pt[0].x;
            rect.top = (uint)pt[0].y;
            rect.right = (uint)pt[1].x;
            rect.bottom = (uint)pt[1].y;

            return Result.Success;
        }

        //
        // Proc Image Gear Exception
        //
        public static unsafe Result ProcImageGearException(int nErrCount)      /* YX-003：MM座標エラー時、各端末のイメージゲアログを出力するように修正 START/END*/
        {
            // Reads the first nErrCount entries of the library's error stack and formats each as
            // error number, module name and line. It logs them as one message, clears the stack
            // and returns Result.Error for any count; with a count of 0 an empty string is passed
            // to the log.
            int ii;

            // s receives the module name, and its capacity of 30 matches the length nOffset passed
            // to IG_error_get.
            var s = new StringBuilder(30);
            int nOffset = 30;
            int pLine = 0, nErrVal = 0;
            var sb = new StringBuilder();

            for (ii = 0; ii < nErrCount; ii++)
            {
                IGLib.IG_error_get(ii, s, nOffset, &pLine, &nErrVal, null, null);
                sb.AppendFormat("ErrorNo {0} in Module {1} at Line {2}\n", nErrVal, s, pLine);
                // Only the first entry's code is kept in the shared _nErrCode; with a count of 0
                // it keeps its earlier value.
                if (ii == 0)                        /* YX-003：ステージを飛ばしたときのエラーコードを止め絵に送るように処理追加 START */
                    _nErrCode = nErrVal;
            }                                       /* YX-003：ステージを飛ばしたときのエラーコードを止め絵に送るように処理追加 END */

            AdrCommon.LogOutput(sb.ToString(), IMAGEGEAR_ERR_LOG_FILENAME);

            IGLib.IG_error_clear();
            return Result.Error;
        }

        /// <summary>
        /// Logs an exception as its inner message (if any), its message and its stack trace to the
        /// ImageGear error log.
        /// </summary>
        private static Result ProcImageGearException(Exception e)
        {
            string strMsg = "";
            try
            {
                // The inner message is added only when an inner exception exists and its message
                // is not blank.
                if (e.InnerException != null && e.InnerException.Message.Trim() != "")
                {
                    strMsg = strMsg + e.InnerException.Message + Environment.NewLine;
                }
                strMsg = strMsg + e.Message + Environment.NewLine;
                strMsg = strMsg + e.StackTrace;

                AdrCommon.LogOutput(strMsg, IMAGEGEAR_ERR_LOG_FILENAME);

                return Result.Error;
            }
            catch (Exception)
            {
                // A failure while building or writing the message is swallowed, so this method
                // reports Error instead of throwing.
                return Result.Error;
            }
        }

        /// <summary>
        /// Scans the 16-bit pixels of an XYZ file for their smallest and largest values. The file
        /// layout is a 2-byte width, a 2-byte height, then width times height little-endian pixels.
        /// </summary>
        private static void FigureXYZMinMaxValue(string strSrcXYZPath, out ushort usMin, out ushort usMax)
        {
            using (BinaryReader binaryReader = new BinaryReader(File.OpenRead(strSrcXYZPath)))
            {
                ushort usWidth = 0;
                usWidth = ByteArrayToUShort(binaryReader.ReadBytes(2));
                ushort usHeight = 0;
                usHeight = ByteArrayToUShort(binaryReader.ReadBytes(2));

                // Width and height are multiplied as uint: 640 x 480 gives 307200 pixels, or
                // 614400 bytes to read.
                uint nDataCnt = (uint)usWidth * (uint)usHeight;

                // ReadBytes returns fewer bytes at end of file, so the file must hold all width x
                // height pixels after the header, or the loop below indexes past the end of
                // usData.
                ushort[] usData = ByteArrayToUShortArray(binaryReader.ReadBytes(2 * (int)nDataCnt));
                // Starting at the opposite extremes lets the first pixel set both values; an image
                // with width or height 0 leaves usMin at 65535 and usMax at 0.
                usMin = ushort.MaxValue;
                usMax = ushort.MinValue;
                for (int i = 0; i < nDataCnt; i++)
                {
                    if (usData[i] < usMin)
                    {
                        usMin = usData[i];
                    }
                    if (usData[i] > usMax)
                    {
                        usMax = usData[i];
                    }
                }
            }
        }

        private static ushort ByteArrayToUShort(byte[] bytes)
        {
            // Little-endian: bytes {0x34, 0x12} give 0x1234, which is 4660. The array needs at
            // least 2 elements.
            return (ushort)(bytes[0] | (bytes[1] << 8));
        }

        /// <summary>
        /// Pairs bytes little-endian, as ByteArrayToUShort does. An odd trailing byte is dropped
        /// because count is Length / 2, so 5 bytes give 2 values.
        /// </summary>
        private static ushort[] ByteArrayToUShortArray(byte[] bytes)
        {
            int size = sizeof(ushort);
            int count = bytes.Length / size;
            ushort[] result = new ushort[count];
            for (int i = 0; i < count; i++)
            {
                result[i] = (ushort)(bytes[i * size] | (bytes[i * size + 1] << 8));
            }
            return result;
        }

        /// <summary>
        /// 画像ファイルを読み込み、画像情報と作業用ハンドルを初期化する
        /// </summary>
        /// <param name="strFileName">画像ファイル名</param>
        /// <returns>ImageGearのエラー数（0:正常）</returns>
        private int InitProc(string strFileName)
        {
            // Loads the file with no RAW size and with XYZ inversion switched on.
            return InitProc(strFileName, 0, 0, false);
        }

        /// <summary>
        /// 画像ファイルを読み込み、画像情報と作業用ハンドルを初期化する
        /// </summary>
        /// <param name="strFileName">画像ファイル名（XYZ、RAW、DICOM、その他ImageGearで読める形式）</param>
        /// <param name="nRawWidth">RAW画像の幅（0:RAW画像ではない）</param>
        /// <param name="nRawHeight">RAW画像の高さ（0:RAW画像ではない）</param>
        /// <param name="bNotInvertedXYZ">true:XYZ画像の濃度を反転しない</param>
        /// <returns>ImageGearのエラー数（0:正常）</returns>
        private unsafe int InitProc(string strFileName, int nRawWidth, int nRawHeight, bool bNotInvertedXYZ)
        {
            // Chooses a loader by file kind: XYZ by extension, RAW when both sizes are given,
            // otherwise by detected format with DICOM handled apart. It then fills the size, bit
            // depth and window fields and makes three copies of the loaded image. Failures return
            // the library's error count as is, without logging it.
            int nResVal = 0;
            uint nGear = 0;
            bool bDicom = false;

            // _bXYZ is reset on every call, from the extension alone and compared without regard
            // to case; it later steers SetAnalysisInfo, the inversion and the window defaults
            // below.
            _bXYZ = string.Equals(Path.GetExtension(strFileName), ".xyz", StringComparison.OrdinalIgnoreCase);
            if (_bXYZ)
            {
                // XYZ形式：幅・高さ（各2バイト）に続いて16bitの画素
                ushort usWidth, usHeight;
                // The header is read here to get the load size. FigureXYZMinMaxValue then opens
                // the file again to scan the pixels into nMinPixelValue and nMaxPixelValue.
                using (BinaryReader binaryReader = new BinaryReader(File.OpenRead(strFileName)))
                {
                    usWidth = ByteArrayToUShort(binaryReader.ReadBytes(2));
                    usHeight = ByteArrayToUShort(binaryReader.ReadBytes(2));
                }
                FigureXYZMinMaxValue(strFileName, out nMinPixelValue, out nMaxPixelValue);

                // 4 is passed where the RAW path passes 0, and it equals the 4-byte width/height
                // header ahead of the 16-bit, least-significant-first pixels.
                nResVal = IGLib.IG_load_raw_file(strFileName, 4, usWidth, usHeight, 16, (uint)enumFillOrder.IG_FILL_LSB, (uint)enumCompressions.IG_COMPRESSION_NONE, &nGear);
            }
            else if (nRawWidth > 0 && nRawHeight > 0)
            {
                // RAW needs both sizes positive, and because this is an else-if, a file with the
                // .xyz extension is never loaded as RAW.
                nResVal = IGLib.IG_load_raw_file(strFileName, 0, (uint)nRawWidth, (uint)nRawHeight, 16, (uint)enumFillOrder.IG_FILL_LSB, (uint)enumCompressions.IG_COMPRESSION_NONE, &nGear);
            }
            else
            {
                enumFormats enFormat = enumFormats.IG_FORMAT_UNKNOWN;
                uint nCompression = 0;
                // Format detection also fills _atBit. Only this path calls it, so the XYZ and RAW
                // paths leave _atBit's other fields as they were; the size fields are overwritten
                // below in every case.
                nResVal = IGLib.IG_info_get(strFileName, ref enFormat, ref nCompression, ref _atBit);
                if (nResVal > 0)
                {
                    return nResVal;
                }

                // DICOM files go through the medical loader with the transfer syntax
                // auto-detected; every other detected format uses the general loader.
                bDicom = (enFormat == enumFormats.IG_FORMAT_DCM);
                if (bDicom)
                {
                    nResVal = IGLib.MED_DCM_load_DICOM(strFileName, &nGear, (uint)enumIGMedTS.MED_DCM_TS_AUTODETECT, 1);
                }
                else
                {
                    nResVal = IGLib.IG_load_file(strFileName, &nGear);
                }
            }
            if (nResVal > 0)
            {
                return nResVal;
            }
            // The handle is stored before the inversion and the checks below, so an early return
            // after this point still leaves _nHiGear_Org set to the loaded image.
            _nHiGear_Org = nGear;

            // XYZ画像は濃度を反転して表示する
            if (_bXYZ && !bNotInvertedXYZ)
            {
                // Inverting the original means the three working copies made later start out
                // inverted too; bNotInvertedXYZ true skips this.
                nResVal = IGLib.IG_IP_contrast_invert(_nHiGear_Org, null, 1);
                if (nResVal > 0)
                {
                    return nResVal;
                }
            }

            // 画像サイズ・bpp・解像度・モノクロかどうか
            int nWidth, nHeight, nBpp;
            // The three results are added together. Each failure is a positive count, so any
            // failed call makes the sum positive and the method returns it.
            nResVal = IGLib.IG_image_dimensions_get(_nHiGear_Org, &nWidth, &nHeight, &nBpp);
            nResVal += IGLib.IG_image_resolution_get(_nHiGear_Org, ref lpXResNumerator, ref lpXResDenominator, ref lpYResNumerator, ref lpYResDenominator, ref lpUnits);
            nResVal += IGLib.IG_image_is_gray(_nHiGear_Org, ref isGrayScale);
            if (nResVal > 0)
            {
                return nResVal;
            }
            nImageWidth = nWidth;
            nImageHeight = nHeight;
            nImageBpp = nBpp;
            // _atBit is filled in as a bitmap header: its own size, the width, the height, one
            // plane and the bit depth.
            _atBit.biSize = (uint)Marshal.SizeOf(typeof(AT_DIB));
            _atBit.biWidth = nWidth;
            _atBit.biHeight = nHeight;
            _atBit.biPlanes = 1;
            _atBit.biBitCount = (ushort)nBpp;

            // ローレベル・ハイレベルの強調の初期値（XYZは画素の最小・最大、DICOMはヘッダの値）
            if (_bXYZ)
            {
                // The default window covers the full pixel range: a minimum of 100 and a maximum
                // of 900 give width 801 and center 500 by integer division.
                Window_Width_Default = nMaxPixelValue - nMinPixelValue + 1;
                Window_Center_Default = (nMaxPixelValue + nMinPixelValue) / 2;
            }
            else if (bDicom)
            {
                double dblSlope, dblIntercept;
                int nWindowWidth, nWindowCenter;
                bool bFound;

                // Rescale and window values are taken only when the header has them. Otherwise
                // Rescale_Slope, Rescale_Intercept and the window defaults keep whatever they held
                // before this call, and a non-DICOM, non-XYZ image keeps them as well.
                nResVal = IGLib.MED_DCM_DS_Rescale_get(_nHiGear_Org, &dblSlope, &dblIntercept, out bFound);
                if (nResVal > 0)
                {
                    return nResVal;
                }
                if (bFound)
                {
                    Rescale_Slope = dblSlope;
                    Rescale_Intercept = dblIntercept;
                }

                nResVal = IGLib.MED_DCM_DS_Window_Level_get(_nHiGear_Org, &nWindowWidth, &nWindowCenter, out bFound);
                if (nResVal > 0)
                {
                    return nResVal;
                }
                if (bFound)
                {
                    Window_Width_Default = nWindowWidth;
                    Window_Center_Default = nWindowCenter;
                }
            }
            // The active window restarts from the defaults, so window changes made to a previous
            // image are dropped.
            Window_Width = Window_Width_Default;
            Window_Center = Window_Center_Default;

            // 作業用ハンドル（編集用・拡大鏡用・エッジ強調用）
            nResVal = IGLib.IG_image_duplicate(_nHiGear_Org, &nGear);
            if (nResVal > 0)
            {
                return nResVal;
            }
            _nHiGear = nGear;

            nResVal = IGLib.IG_image_duplicate(_nHiGear_Org, &nGear);
            if (nResVal > 0)
            {
                return nResVal;
            }
            _nHiGear_Lens = nGear;

            nResVal = IGLib.IG_image_duplicate(_nHiGear_Org, &nGear);
            if (nResVal > 0)
            {
                return nResVal;
            }
            _nHiGear_Edge = nGear;

            // 0 means success; callers get raw error counts from this method rather than a Result.
            return 0;
        }
        #endregion

        #region Pixel

        /// <summary>
        /// Reads one pixel of _nHiGear (not the original) at (x, y) through a 2-byte unmanaged
        /// buffer sized from short, and returns it as a signed 16-bit value. The buffer is freed in
        /// finally on both the success and the error path.
        /// </summary>
        public Result getPixel(int x, int y, ref short nVal)
        {
            int nResVal = 0;
            uint unSize = 0;
            IntPtr ptrParam = IntPtr.Zero;
            try
            {
                unSize = (uint)Marshal.SizeOf(nVal);
                ptrParam = Marshal.AllocCoTaskMem((int)unSize);

                nResVal = IGLib.IG_DIB_pixel_get(_nHiGear, x, y, ptrParam);
                if (nResVal > 0)
                {
                    return ProcImageGearException(nResVal);
                }

                // nVal is changed only after a successful read.
                nVal = (short)Marshal.PtrToStructure(ptrParam, typeof(short));
                return Result.Success;
            }
            finally
            {
                Marshal.FreeCoTaskMem(ptrParam);
                ptrParam = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Writes a signed 16-bit value into one pixel of _nHiGear at (x, y) through a 2-byte
        /// unmanaged buffer, which is freed on every exit.
        /// </summary>
        public Result setPixel(int x, int y, short nVal)
        {
            int nResVal = 0;
            uint unSize = 0;
            IntPtr ptrParam = IntPtr.Zero;
            try
            {
                unSize = (uint)Marshal.SizeOf(nVal);
                ptrParam = Marshal.AllocCoTaskMem((int)unSize);

                Marshal.WriteInt16(ptrParam, nVal);

                nResVal = IGLib.IG_DIB_pixel_set(_nHiGear, x, y, ptrParam);
                if (nResVal > 0)
                {
                    return ProcImageGearException(nResVal);
                }

                return Result.Success;
            }
            finally
            {
                Marshal.FreeCoTaskMem(ptrParam);
                ptrParam = IntPtr.Zero;
            }
        }
        #endregion

        #region DICOM
        /// <summary>
        /// Saves _nHiGear, not the original, as a DICOM file with implicit VR little-endian
        /// transfer syntax; the planar option, the flags, 100 and 0 are fixed.
        /// </summary>
        public Result saveDicom(string strDicomFilePath)
        {
            int nResVal = DrariVan.ImageGear.NativeMethods.MED_DCM_save_DICOM(strDicomFilePath, _nHiGear,
                enumIGMedTS.MED_DCM_TS_IMPLICIT_VR_LE, true, true, enumIGMedPlanarConfig.MED_DCM_PLANAR_PIXEL_BY_PIXEL,
                true, 100, 0);
            if (nResVal > 0)
            {
                return ProcImageGearException(nResVal);
            }
            return Result.Success;
        }
        /// <summary>
        /// Fusion後のファイルのDicomHeaderを作成する
        /// </summary>
        public Result RestoreOnDemandFusionedDicomHeader(string strUIDInfo, string strCurrentDateTime)
        {
            // Rewrites header elements of _nHiGear's DICOM data. Each insert stops the method on
            // failure, and the elements already inserted stay in place.
            int nResVal = 0;
            // Intercept "0" and slope "1" make the stored rescale an identity, since output =
            // input x 1 + 0.
            nResVal = DrariVan.ImageGear.NativeMethods.MED_DCM_DS_DE_insert(_nHiGear,
                enumDcmTag.DCM_TAG_RescaleIntercept, enumIGMedVR.MED_DCM_VR_DS, "0");
            if (nResVal > 0)
            {
                return ProcImageGearException(nResVal);
            }

            nResVal = DrariVan.ImageGear.NativeMethods.MED_DCM_DS_DE_insert(_nHiGear,
                enumDcmTag.DCM_TAG_RescaleSlope, enumIGMedVR.MED_DCM_VR_DS, "1");
            if (nResVal > 0)
            {
                return ProcImageGearException(nResVal);
            }

            // The smallest and largest pixel values are written as fixed signed 16-bit elements,
            // -1024 and 3071, one value each.
            nResVal = DrariVan.ImageGear.NativeMethods.MED_DCM_DS_DE_insert(_nHiGear,
                enumDcmTag.DCM_TAG_SmallestImagePixelValue, enumIGMedVR.MED_DCM_VR_SS, new short[1] { -1024 });
            if (nResVal > 0)
            {
                return ProcImageGearException(nResVal);
            }

            nResVal = DrariVan.ImageGear.NativeMethods.MED_DCM_DS_DE_insert(_nHiGear,
                enumDcmTag.DCM_TAG_LargestImagePixelValue, enumIGMedVR.MED_DCM_VR_SS, new short[1] { 3071 });
            if (nResVal > 0)
            {
                return ProcImageGearException(nResVal);
            }

            // The caller's UID string is stored unchanged as the instance creator UID.
            nResVal = DrariVan.ImageGear.NativeMethods.MED_DCM_DS_DE_insert(_nHiGear,
               enumDcmTag.DCM_TAG_InstanceCreatorUID, enumIGMedVR.MED_DCM_VR_UI, strUIDInfo);
            if (nResVal > 0)
            {
                return ProcImageGearException(nResVal);
            }

            string strNewUID = strUIDInfo + "." + strCurrentDateTime;
            nResVal = DrariVan.ImageGear.NativeMethods.MED_DCM_DS_DE_insert(_nHiGear,
                enumDcmTag.DCM_TAG_SOPInstanceUID, enumIGMedVR.MED_DCM_VR_UI, strNewUID);
            if (nResVal > 0)
            {
                return ProcImageGearException(nResVal);
            }

            nResVal = DrariVan.ImageGear.NativeMethods.MED_DCM_DS_DE_insert(_nHiGear,
                enumDcmTag.DCM_TAG_StudyInstanceUID, enumIGMedVR.MED_DCM_VR_UI, strNewUID);
            if (nResVal > 0)
            {
                return ProcImageGearException(nResVal);
            }

            nResVal = DrariVan.ImageGear.NativeMethods.MED_DCM_DS_DE_insert(_nHiGear,
                enumDcmTag.DCM_TAG_SeriesInstanceUID, enumIGMedVR.MED_DCM_VR_UI, strNewUID);
            if (nResVal > 0)
            {
                return ProcImageGearException(nResVal);
            }

            return Result.Success;
        }
        /// <summary>
        /// Dicomヘッダのタグを削除する
        /// </summary>
        public int deleteTag(enumDcmTag tag)
        {
            // Returns the library's raw status rather than a Result and does not log. The status
            // is 0 both when the tag is not found and when it is removed.
            int nResVal = 0;

            enumIGMedVR enumVR;
            uint unGroup, unElement, nsDEIndex;
            bool bRemoved;

            nResVal = DrariVan.ImageGear.NativeMethods.MED_DCM_DS_move_find(_nHiGear, enumIGMedLevelOption.MED_DCM_MOVE_LEVEL_FIXED, tag,
                out enumVR, out unGroup, out unElement, out nsDEIndex, out bRemoved);

            // Any non-zero status, not only a positive one, ends the method here.
            if (nResVal != 0)
            {
                return nResVal;
            }
            bool bElement;
            // Removal runs only when the find sets the flag named bRemoved; the element flag
            // returned by the removal itself is not used.
            if (bRemoved)
            {
                nResVal = DrariVan.ImageGear.NativeMethods.MED_DCM_DS_curr_remove(_nHiGear, out bElement);

                if (nResVal != 0)
                {
                    return nResVal;
                }
            }
            return nResVal;
        }
        #endregion

        #region IP
        public Result IP_normalize(long lMin)
        {
            int nResVal = 0;
            // lMin is passed to the library unchanged; a positive result is logged and reported as
            // Error.
            nResVal = IGLib.MED_IP_normalize(_nHiGear, lMin);
            if (nResVal > 0)
            {
                return ProcImageGearException(nResVal);
            }

            return Result.Success;
        }

        /// <summary>
        /// ImageGearは符号有で読みこんだ時。見習を見習いイメージで使用するため、負項以下は0として表示させるための処理
        /// </summary>
        /// <param name="bSigned"></param>
        /// <returns></returns>
        public Result image_is_signed_set(bool bSigned)
        {
            // Sets the signed flag on the working handle _nHiGear only, not on the original or the
            // other copies.
            int nResVal = 0;
            nResVal = IGLib.IG_image_is_signed_set(_nHiGear, bSigned);
            if (nResVal > 0)
            {
                return ProcImageGearException(nResVal);
            }

            return Result.Success;
        }
        #endregion

        #region MED_DCM_DS
        /// <summary>
        /// DICOM DATA SET を作成する
        /// </summary>
        /// <param name="Transfer_syntax"></param>
        /// <returns></returns>
        public Result DCM_DS_create(int Transfer_syntax)
        {
            int nResVal = 0;
            // Transfer_syntax is passed through unchanged, and the data set is created on
            // _nHiGear.
            nResVal = IGLib.MED_DCM_DS_create(_nHiGear, Transfer_syntax);
            if (nResVal > 0)
            {
                return ProcImageGearException(nResVal);
            }

            return Result.Success;
        }
        /// <summary>
        /// DICOM DATA SET を破棄する
        /// </summary>
        /// <returns></returns>
        public Result DCM_DS_destroy()
        {
            int nResVal = 0;
            // Destroys the DICOM data set attached to _nHiGear; a positive library result is
            // logged and returned as Error.
            nResVal = IGLib.MED_DCM_DS_destroy(_nHiGear);
            if (nResVal > 0)
            {
                return ProcImageGearException(nResVal);
            }

            return Result.Success;
        }
        #endregion
        /// <summary>
        /// ミリメートルをインチに変換して設定
        /// </summary>
        public double Resolution
        {
            set
            {
                // The setter stores value / 0.0254, so 0.0254 becomes 1 and 0.254 becomes 10. A
                // value of 0 is ignored and the previous value is kept, and the property has no
                // getter.
                if (value != 0)
                {
                    _nResolution = value / 0.0254;
                }
            }
        }

        /// <summary>
        /// GUIマークを描画
        /// </summary>
        /// <returns></returns>
        public Result GUI_mark_paint()
        {
            int nResVal = 0;
            // Paints the marks of _nHiGear into _hWnd, with uint.MaxValue and 1 passed as fixed
            // arguments.
            nResVal += IGARTLib.ART_GUI_mark_paint(_nHiGear, 0, uint.MaxValue, _hWnd, 1);
            if (nResVal > 0)
            {
                return ProcImageGearException(nResVal);
            }

            return Result.Success;
        }

        #region ART

        /// <summary>
        /// ARTファイルを、メモリ内の_ArtDataBufferに読み込む
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public unsafe Result LoadArtFile(string strFileName)
        {
            // Loads an ART file's marks into _ArtDataBuffer by going through a temporary image. An
            // empty file name only releases the buffer. Exceptions are logged and turned into
            // Result.Error.
            int nResVal = 0;

            uint nTempHiGear = 0;

            try
            {

                // An empty name is a request to drop the loaded marks: the buffer is freed and
                // zeroed, and the call succeeds.
                if (strFileName == "")
                {
                    // _ArtDataBufferの開放を行う
                    if (_ArtDataBuffer != IntPtr.Zero)
                    {
                        Marshal.FreeCoTaskMem(_ArtDataBuffer);
                        _ArtDataBuffer = IntPtr.Zero;
                    }

                    return Result.Success;
                }

                //---
                //ArtをDICOMに埋めるための準備作業

                //nTempHiGear ← _nHiGear_Org
                nResVal = IGLib.IG_image_duplicate(_nHiGear_Org, &nTempHiGear);
                if (nResVal > 0)
                {
                    return ProcImageGearException(nResVal);
                }

                //ActImageのオリエンテーションと一置合わせるため、nTempHiGearを左上基準に強制的に変更する
                //1=左上、3=右上、6=左下、8=右下 左基準で見たばあいにスケール目盛りが右側に描画されるように秒だ印を調整する。
                enumOrientation orient = enumOrientation.IG_ORIENT_TOP_LEFT;
                // The temporary copy is forced to top-left orientation before the import, whatever
                // orientation the original has.
                nResVal = IGLib.IG_dspl_orientation_set(nTempHiGear, 0, (uint)orient);
                if (nResVal > 0)
                {
                    return ProcImageGearException(nResVal);
                }
                
                //---
                //掲示したARTファイルをnTempHiGearに描画する
                nResVal = IGARTLib.ART_file_import(nTempHiGear, _hWnd, 0, strFileName, 1);
                if (nResVal > 0)
                {
                    return ProcImageGearException(nResVal);
                }

                // The marks are copied into _ArtDataBuffer before finally deletes the temporary
                // copy.
                return  ExportMemoryArtData(nTempHiGear);
            }
            catch (Exception e)
            {
                ProcImageGearException(e);
                return Result.Error;
            }
            finally
            {
                // The copy is deleted only if the duplicate produced a handle, since 0 means none
                // was made.
                if(nTempHiGear != 0)
                {
                    IGLib.IG_image_delete(nTempHiGear);
                }
            }
        }

        public Result ExportMemoryArtData()
        {
            // Exports the marks of the working handle _nHiGear.
            return ExportMemoryArtData(_nHiGear);
        }

        /// <summary>
        /// Replaces _ArtDataBuffer with the marks of nHiGear in three steps: it asks the library
        /// for the size, allocates that many bytes, then exports into the block. The buffer belongs
        /// to this class and is freed here or by LoadArtFile with an empty name.
        /// </summary>
        public Result ExportMemoryArtData(uint nHiGear)
        {
            int nResVal = 0;

            try
            {
                // _ArtDataBufferの開放を行う
                if (_ArtDataBuffer != IntPtr.Zero)
                {
                    // The old buffer is freed first. A failed size calculation therefore leaves
                    // _ArtDataBuffer as IntPtr.Zero, and a failed export leaves it holding an
                    // allocated block that was never filled.
                    Marshal.FreeCoTaskMem(_ArtDataBuffer);
                    _ArtDataBuffer = IntPtr.Zero;
                }

                //引数nHiGearの保存データのサイズを計算し、memsizにセットする
                uint memsiz = 0;
                nResVal = IGARTLib.ART_memory_export_size_calc(nHiGear, ref memsiz);
                if (nResVal > 0)
                {
                    return ProcImageGearException(nResVal);
                }

                //_ArtDataBufferにgmemsitzのメモリ領域を確保する
                _ArtDataBuffer = Marshal.AllocCoTaskMem((int)memsiz);

                //引数nHiGearの情報を、_ArtDataBufferに保存する
                nResVal = IGARTLib.ART_memory_export(nHiGear, _ArtDataBuffer, memsiz);

                if (nResVal > 0)
                {
                    return ProcImageGearException(nResVal);
                }

                return Result.Success;
            }
            catch (Exception e)
            {
                // Exceptions, such as a failed allocation, are logged and returned as Error.
                ProcImageGearException(e);
                return Result.Error;
            }
        }
        /// <summary>
        /// Writes the marks registered on _nHiGear to strFileName; 1 and true are fixed export
        /// arguments.
        /// </summary>
        public Result SaveArtFile(string strFileName)
        {
            int nResVal = 0;

            //nHigearに登録済みのマーク情報（メモリ）を、ARTファイルに保存する
            nResVal = IGARTLib.ART_file_export(_nHiGear, strFileName, 1, true);

            if (nResVal > 0)
            {
                return ProcImageGearException(nResVal);
            }

            return Result.Success;
        }

        /// <summary>
        /// ユーザーツールと校正マーク（GROUP_NAME_CALIBRATION）以外の表示非表示
        /// </summary>
        /// <param name="visibleStatus"></param>
        /// <returns></returns>
        public Result ArtMarkAllVisible(bool visibleStatus)
        {
            // Applies the change to the working handle _nHiGear.
            return ArtMarkAllVisible(visibleStatus, _nHiGear);
        }

        /// <summary>
        /// ユーザーツールと校正マーク（GROUP_NAME_CALIBRATION）以外の表示非表示
        /// </summary>
        /// <param name="visibleStatus"></param>
        /// <param name="nHiGear"></param>
        /// <returns></returns>
        public Result ArtMarkAllVisible(bool visibleStatus, uint nHiGear)
        {
            // Sets every mark's visibility flag on nHiGear, then sets the calibration group's
            // visibility to 0 and repaints into _hWnd.
            int nResVal = 0;
            uint unMarkID = 0;
            ART_MARK_ATTRIBUTES atMarkAttr = new ART_MARK_ATTRIBUTES();

            // Marks are walked with first/next, and an ID of uint.MaxValue ends the walk, so an
            // image with no marks skips the loop.
            nResVal = IGARTLib.ART_mark_first(nHiGear, ref unMarkID, ref atMarkAttr);
            if (nResVal > 0)
            {
                return ProcImageGearException(nResVal);
            }

            //変更したい際にUndo、ReDoの記録を無効にする
            nResVal = IGARTLib.ART_edit_undo_enable(_nHiGear, 0);

            // Undo recording was switched off just before on _nHiGear, whichever handle is being
            // walked.
            while (unMarkID != uint.MaxValue)
            {
                // 表示値を変更
                atMarkAttr.bVisible = (UInt32)(visibleStatus ? 1 : 0);

                // Each mark is written back with the attributes first/next returned for it, with
                // only bVisible changed (1 or 0).
                nResVal = IGARTLib.ART_mark_modify(nHiGear, unMarkID, ref atMarkAttr);

                if (nResVal > 0)
                {
                    return ProcImageGearException(nResVal);
                }

                nResVal = IGARTLib.ART_mark_next(nHiGear, ref unMarkID, ref atMarkAttr);
                if (nResVal > 0)
                {
                    return ProcImageGearException(nResVal);
                }
            }

            // The calibration group's visibility is set to 0 after the loop, whatever
            // visibleStatus is, and the marks are then repainted into _hWnd.
            nResVal = IGARTLib.ART_group_visible(nHiGear, GROUP_NAME_CALIBRATION, 0);
            nResVal = IGARTLib.ART_GUI_mark_paint(nHiGear, 0, uint.MaxValue, _hWnd, 1);

            return Result.Success;
        }

        /// <summary>
        /// 校正マーク以外のARTマークの登録数を返すメソッド
        /// </summary>
        /// <returns></returns>
        public int ArtMarkCount()
        {
            int nResVal = 0;
            int nCount = 0;

            // A failure is logged and reported as 0, the same value as no marks.
            nResVal = IGARTLib.ART_mark_count(_nHiGear, ref nCount);
            if (nResVal > 0)
            {
                ProcImageGearException(nResVal);
                return 0;
            }

            return nCount;
        }

        /// <summary>
        /// ARTマークの選択数
        /// </summary>
        /// <returns></returns>
        public int SelectArtCount()
        {
            // Returns -1 when _nHiGear is not a valid image or a library call fails. Otherwise it
            // returns the number of selected marks, counted by walking selected-first/next until
            // the ID is uint.MaxValue.
            int nResVal = 0;
            int nCount = 0;
            uint unID = uint.MaxValue;

            if (!IGLib.IG_image_is_valid(_nHiGear))
            {
                return -1;
            }
            nResVal = IGARTLib.ART_mark_selected_first(_nHiGear, ref unID);
            if (nResVal > 0)
            {
                ProcImageGearException(nResVal);
                return -1;
            }

            while (unID != uint.MaxValue)
            {
                nCount++;
                nResVal = IGARTLib.ART_mark_selected_next(_nHiGear, ref unID);
                if (nResVal > 0)
                {
                    ProcImageGearException(nResVal);
                    return -1;
                }
            }

            return nCount;
        }

        /// <summary>
        /// ARTマークが選ばれたか（ビジュアルだけ）
        /// </summary>
        /// <returns></returns>
        public bool IsSelectArt()
        {
            // Looks only at the first selected mark. false covers an invalid image, a logged
            // failure and an empty selection alike.
            int nResVal = 0;
            uint unID = uint.MaxValue;

            if (!IGLib.IG_image_is_valid(_nHiGear))
            {
                return false;
            }

            nResVal = IGARTLib.ART_mark_selected_first(_nHiGear, ref unID);
            if (nResVal > 0)
            {
                ProcImageGearException(nResVal);
                return false;
            }

            if (unID == uint.MaxValue)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// ARTマークの選択状態を解除する。選択状態解除するマークの数を返す
        /// </summary>
        /// <param name="nMarkCnt">解除するマークの数</param>
        /// <returns></returns>
        public Result SetNoSelect(ref int nMarkCnt)
        {
            // A fresh list is passed to the fuller overload and dropped afterwards, so only
            // nMarkCnt reaches the caller.
            List<uint> listMarkId = new List<uint>();
            return SetNoSelect(ref nMarkCnt, ref listMarkId);
        }

        #endregion
    }
}
