/*
 * Writes the current image to files in several ways, working on ImageGear image handles. Each full
 * save method follows the same steps. It checks that the source handle (_nHiGear_Org, or _nHiGear
 * for the .dat save) is valid, duplicates it, and applies the current display settings to the
 * duplicate through SetAnalysisInfo, or calls ImageRestructuring. Some display properties are set
 * to neutral values for that call and then set back. Flip, rotation, crop, thumbnail or depth
 * reduction then run on the duplicate, which is written either by IG_save_file or by saving into
 * an unmanaged buffer and writing its trailing pixel bytes raw. The duplicate handles are deleted
 * in finally blocks, and the short overloads only fill in defaults and forward. Library error
 * codes and exceptions are turned into the returned Result by ProcImageGearException.
 */
#region 名前空間のインポート

using System;
using System.IO;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using DrariVan.ImageGear;
using DrariVan.ImageGear.Library;


#endregion

namespace LanvoTor
{
    /// <summary>
    /// ADR・医療向けにImageGearを拡張するクラス
    /// </summary>
    public partial class AdrImageGear : IGBase
    {
        #region Int列挙型

        public enum enumMouseAction
        {
            MOUSE_DOWN,
            MOUSE_MOVE,
            MOUSE_UP
        }
        public enum enumControlCalibration : int
        {
            NONE,
            DELETE,
            SELECT
        }
        public enum enumMesureMode : int
        {
            NONE,
            MESURE_CONTINE,
            MESURE_SINGLE,
            CALIBRATION
        }
        /// <summary>
        /// The values are explicit and not consecutive: edit is 0 and view-only is 2, so an int
        /// cast into this enum must use those numbers.
        /// </summary>
        public enum enumUSER_MODE : int
        {
            USER_MODE_EDIT = 0,
            USER_MODE_VIEW_ONLY = 2
        };
        public enum enumRotation : int
        {
            ROTATION_LEFT = 0,
            ROTATION_RIGHT = 1
        };
        /// <summary>
        /// ARTの設定（Undo記録など）の有効／無効
        /// </summary>
        public enum Flags : int
        {
            Disable = 0,
            Enable = 1
        }

        #endregion

        #region 列挙型

        /// <summary>
        /// Each value is an ImageGear format ID, cast to uint for IG_save_file. The aliases share
        /// IDs, so BMP, FORMAT_WINDOWS_BMP and AR_FORMAT_WINDOWS_DIB all equal 2, and ToString on
        /// such a value may return any of the names that share it.
        /// </summary>
        public enum enumAdrSaveFormats : int
        {
            SAVE_BMP_UNCOMP = 2,
            SAVE_JPG = 21,
            // 呼び出し側で使われている別名（値はImageGearのフォーマットID）
            BMP = SAVE_BMP_UNCOMP,
            FORMAT_WINDOWS_BMP = SAVE_BMP_UNCOMP,
            AR_FORMAT_WINDOWS_DIB = SAVE_BMP_UNCOMP,
            FORMAT_JPEG2 = SAVE_JPG,
            AR_FORMAT_JFIF = SAVE_JPG,
            TIFF = 40,
        }
        /// <summary>
        /// Callers test results with ==, so Success, SUCCESS and enOK (all 0) are interchangeable,
        /// as are Error and enNG (1).
        /// </summary>
        public enum Result : int
        {
            Success = 0,
            Error = 1,
            // 呼び出し側で使われている別名
            SUCCESS = Success,
            enOK = Success,
            enNG = Error,
        }

        #endregion

        #region Private -- ImageRestructuring
        /// <summary>
        /// SaveFileGray calls this with the image size after rotation and cropping. The returned
        /// bytes overwrite the start of the output; null means the output has no header.
        /// </summary>
        private delegate byte[] MakeHeaderCallBack(int nAdjustWidth, int nAdjustHeight);//トリミング時追加[デジタルシグネチャ画像生成で使用]
        #endregion

        private unsafe Result SaveFileGray(
            string strFileName,
            double nAngle,
            uint nX,
            uint nY,
            uint nWidth,
            uint nHeight,
            MakeHeaderCallBack fnMakeHeader,
            bool bPreserveWindow,
            bool bPreserveGamma,
            bool bPreserveEdge,
            AT_RGB rgbBG
            )
        {
            // nRet holds the last library status; any positive value is treated as an error and
            // mapped through ProcImageGearException.
            int nRet = 0;
            uint hHiGearSave = 0;
            // The same format ID must go to both the size calculation and the memory save, so that
            // the buffer sized by the first call fits the second.
            const uint SAVPREV_PCD = 0x28;
            try
            {
                // When the source handle is invalid, nothing is written and the method still
                // returns Success.
                if (IGLib.IG_image_is_valid(_nHiGear_Org))
                {
                    // All later edits act on this duplicate, and the finally block deletes it on
                    // every exit path, including early returns.
                    nRet = IGLib.IG_image_duplicate(_nHiGear_Org, &hHiGearSave);
                    if (nRet > 0) return ProcImageGearException(nRet);

                    // カラー付き画像の場合はこの時点で
                    if (_ArtDataBuffer != IntPtr.Zero)
                    {
                        nRet = IGARTLib.ART_memory_import(hHiGearSave, _hWnd, 0, _ArtDataBuffer);
                        if (nRet > 0) return ProcImageGearException(nRet);
                        nRet = IGARTLib.ART_image_burn_in(hHiGearSave, _hWnd, 0, ART_FONT.HUGE_FONT, "", null, 0);
                        if (nRet > 0) return ProcImageGearException(nRet);
                    }

                    uint size, size2;

                    // These display properties are captured before being overridden for the
                    // SetAnalysisInfo call and written back right after it, so the on-screen
                    // settings are unchanged once the save succeeds.
                    int nWidthOld = Window_Width;
                    int nCenterOld = Window_Center;
                    double nAngleOld = Rotation;
                    bool reverseOld = Reverse;
                    double gammaOld = Gamma;
                    if (!bPreserveWindow)
                    {
                        // Unless the caller preserves the window, a width of 65535 centred at
                        // 32767 is used, which covers the full 16-bit value range.
                        Window_Width = 65535;
                        Window_Center = 32767;
                    }
                    if (!bPreserveGamma)
                    {
                        Gamma = 1.0;
                    }
                    // With VFlip set, 90 and 270 are swapped for this call only, e.g. Rotation 90
                    // is passed as 270 and is reset to 90 below. Other angles pass through
                    // unchanged.
                    if (VFlip)
                    {
                        if (Rotation == 90) Rotation = 270;
                        else if (Rotation == 270) Rotation = 90;
                    }
                    if (SetAnalysisInfo(hHiGearSave, bPreserveEdge, true) == Result.Error) return Result.Error;
                    Window_Width = nWidthOld;
                    Window_Center = nCenterOld;
                    Rotation = nAngleOld;
                    Reverse = reverseOld;
                    Gamma = gammaOld;

                    //回転
                    if (nAngle != 0)
                    {
                        // The free rotation runs after SetAnalysisInfo and fills the uncovered
                        // corners with rgbBG. An nAngle of 0 skips it.
                        nRet = IGLib.IG_IP_rotate_any_angle_bkgrnd(hHiGearSave, nAngle, 1, (byte*)&rgbBG);
                        if (nRet > 0) return ProcImageGearException(nRet);
                    }

                    // トリミング
                    if ((nWidth != 0) && (nHeight != 0))
                    {
                        AT_RECT rc;
                        rc.left = nX;
                        rc.top = nY;
                        rc.right = nX + nWidth - 1;
                        rc.bottom = nY + nHeight - 1;
                        nRet = IGLib.IG_IP_crop(hHiGearSave, (uint*)&rc);
                        if (nRet > 0) return ProcImageGearException(nRet);
                    }

                    // ＤＩＣＯＭのバッファサイズを得る為、バッファがNullのSave処理を実行
                    nRet = IGLib.IG_save_file_size_calc(hHiGearSave, SAVPREV_PCD, &size);
                    if (nRet > 0) return ProcImageGearException(nRet);


                    int nWidth2, Height2, nBpp;
                    int headerLength;
                    nBpp = 0;
                    // The width and height are read after rotation and cropping, so they describe
                    // the pixels actually saved.
                    nRet = IGLib.IG_image_dimensions_get(hHiGearSave, &nWidth2, &Height2, &nBpp);

                    // The pixel data is taken as two bytes per pixel, e.g. 512 x 512 gives 524288
                    // bytes.
                    int databuffer = nWidth2 * Height2 * 2;

                    // 格納領域
                    byte[] buffer = new byte[size];

                    // fnMakeHeader must not be null. Invoking a null delegate throws
                    // NullReferenceException, which the outer catch turns into the returned
                    // Result.
                    byte[] headerBuffer = fnMakeHeader.Invoke(nWidth2, Height2);
                    headerLength = headerBuffer != null ? headerBuffer.Length : 0;
                    byte[] resultBuffer = new byte[databuffer + headerLength];

                    // The unmanaged buffer is freed in the finally block below, even when
                    // IG_save_mem fails and the method returns early.
                    IntPtr lpBuffer = Marshal.AllocCoTaskMem((int)size);
                    try
                    {
                        // ＤＩＣＯＭの実体を得る為、バッファを指定してSave処理を実行
                        //Save Buffer
                        nRet = IGLib.IG_save_mem(
                                        hHiGearSave,
                                        lpBuffer.ToPointer(),
                                        0,
                                        size,
                                        1,
                                        0,
                                        SAVPREV_PCD,
                                        &size2);
                        if (nRet > 0) return ProcImageGearException(nRet);

                        // Only size2, the number of bytes actually written, is copied; it can be
                        // smaller than the calculated size.
                        Marshal.Copy(lpBuffer, buffer, 0, (int)size2);
                        // The last databuffer + headerLength bytes of the saved stream are copied,
                        // and the header then overwrites the first headerLength of them. The file
                        // is therefore the header followed by the trailing pixel bytes. For
                        // example, size2 600000, data 524288 and header 1024 give a source offset
                        // of 74688.
                        Array.Copy(buffer, (size2 - databuffer - headerLength), resultBuffer, 0, databuffer + headerLength);
                        //DICOM HEADER Make
                        if (headerBuffer != null)
                            Array.Copy(headerBuffer, resultBuffer, headerLength);

                        // 画像サイズを保存
                        nLastSavedXYZWidth = nWidth2;
                        // Records the final saved dimensions in shared fields so that later code
                        // can read the size of the last saved file.
                        nLastSavedXYZHeight = Height2;
                    }
                    finally
                    {
                        Marshal.FreeCoTaskMem(lpBuffer);
                        lpBuffer = IntPtr.Zero;
                    }

                    // 中間ファイルとして保存
                    FileStream fs = null;
                    try
                    {
                        // FileMode.Create replaces an existing file. Any I/O exception is
                        // rethrown, reaches the outer catch and becomes the method's Result.
                        fs = new FileStream(strFileName, FileMode.Create, FileAccess.Write);
                        fs.Write(resultBuffer, 0, resultBuffer.Length);
                    }
                    catch
                    {
                        #region catch～
                        throw;
                        #endregion
                    }
                    finally
                    {
                        if (fs != null) fs.Close();
                    }

                    // The quality setter takes no image handle and runs after the file is already
                    // written, so it has no effect on this output.
                    nRet += IGLib.IG_save_JPEG_quality_set(100);
                    if (nRet > 0) return ProcImageGearException(nRet);
                }
                return Result.Success;
            }
            catch (Exception e1)
            {
                return ProcImageGearException(e1);
            }
            finally
            {
                // A handle of 0 means the duplicate was never created, so there is nothing to
                // delete.
                if (hHiGearSave != 0)
                {
                    IGLib.IG_image_delete(hHiGearSave);
                }
            }
        }

        #region DatSave

        public unsafe Result SaveFileDat(
            string strFileName,
            bool bPreserveEdge)
        {
            // This save duplicates _nHiGear rather than _nHiGear_Org, and its output is raw pixel
            // bytes with no header.
            int nRet = 0;
            uint hHiGearSave = 0;
            const uint SAVPREV_PCD = 0x28;
            try
            {
                if (IGLib.IG_image_is_valid(_nHiGear))
                {
                    nRet = IGLib.IG_image_duplicate(_nHiGear, &hHiGearSave);
                    if (nRet > 0) return ProcImageGearException(nRet);

                    // カラー付き画像の場合はこの時点で
                    if (_ArtDataBuffer != IntPtr.Zero)
                    {
                        nRet = IGARTLib.ART_memory_import(hHiGearSave, _hWnd, 0, _ArtDataBuffer);
                        if (nRet > 0) return ProcImageGearException(nRet);
                        nRet = IGARTLib.ART_image_burn_in(hHiGearSave, _hWnd, 0, ART_FONT.HUGE_FONT, "", null, 0);
                        if (nRet > 0) return ProcImageGearException(nRet);
                    }

                    uint size, size2;

                    // Radius and Amount are zeroed for the ImageRestructuring call unless
                    // bPreserveEdge is set, and they are put back afterwards.
                    int nRadiusOld = Radius;
                    int nAmountOld = Amount;
                    if (!bPreserveEdge)
                    {
                        Radius = 0;
                        Amount = 0;
                    }
                    //データ登録
                    if (ImageRestructuring() == Result.Error) return Result.Error;
                    Radius = nRadiusOld;
                    Amount = nAmountOld;

                    // ＤＩＣＯＭのバッファサイズを得る為、バッファがNullのSave処理を実行
                    nRet = IGLib.IG_save_file_size_calc(hHiGearSave, SAVPREV_PCD, &size);
                    if (nRet > 0) return ProcImageGearException(nRet);
                    // The data length comes from the nImageWidth and nImageHeight fields at two
                    // bytes per pixel, not from the duplicate's dimensions. For example, 1024 x
                    // 768 gives 1572864 bytes, and that many bytes are taken from the end of the
                    // saved stream.
                    int databuffer = nImageWidth * nImageHeight * 2;

                    // 格納領域
                    byte[] buffer = new byte[size];
                    byte[] resultBuffer = new byte[databuffer];

                    IntPtr lpBuffer = Marshal.AllocCoTaskMem((int)size);
                    try
                    {
                        // ＤＩＣＯＭの実体を得る為、バッファを指定してSave処理を実行
                        //Save Buffer
                        nRet = IGLib.IG_save_mem(
                            hHiGearSave,
                            lpBuffer.ToPointer(),
                            0,
                            size,
                            1,
                            0,
                            SAVPREV_PCD,
                            &size2);
                        if (nRet > 0) return ProcImageGearException(nRet);

                        Marshal.Copy(lpBuffer, buffer, 0, (int)size2);
                        // Only the trailing databuffer bytes of the stream go to the file; the
                        // leading bytes are dropped.
                        Array.Copy(buffer, (size2 - databuffer), resultBuffer, 0, databuffer);
                    }
                    finally
                    {
                        Marshal.FreeCoTaskMem(lpBuffer);
                        lpBuffer = IntPtr.Zero;
                    }

                    // 中間ファイルとして保存
                    FileStream fs = null;
                    try
                    {
                        fs = new FileStream(strFileName, FileMode.Create, FileAccess.Write);
                        fs.Write(resultBuffer, 0, resultBuffer.Length);
                    }
                    catch
                    {
                        #region catch～
                        throw;
                        #endregion
                    }
                    finally
                    {
                        if (fs != null) fs.Close();
                    }

                    nRet += IGLib.IG_save_JPEG_quality_set(100);
                    if (nRet > 0) return ProcImageGearException(nRet);
                }
                return Result.Success;
            }
            catch (Exception e1)
            {
                return ProcImageGearException(e1);
            }
            finally
            {
                if (hHiGearSave != 0)
                {
                    IGLib.IG_image_delete(hHiGearSave);
                }
            }
        }

        #endregion

        #region 縮小画像作成[プレビュー画像作成（アスペクト比を維持する）]

        /// <summary>
        /// Forwards with uncompressed BMP output, no rotation, a default background and an empty
        /// trim rectangle.
        /// </summary>
        public Result SaveFile_thumbNail_PreserveAspectRatio(string strFileName, int nWidth, int nHeight)
        {
            return SaveFile_thumbNail_PreserveAspectRatio(strFileName,
                nWidth,
                nHeight,
                enumAdrSaveFormats.SAVE_BMP_UNCOMP);
        }
        /// <summary>
        /// Forwards with uncompressed BMP as the format and passes the angle, fill colour and trim
        /// rectangle through.
        /// </summary>
        public Result SaveFile_thumbNail_PreserveAspectRatio(string strFileName, int nWidth, int nHeight, double dblAngle, AT_RGB rgbBG, AT_RECT rcTrim)
        {  //(前処理用)枠内に画像を収める時の回転し、回転後の画像サイズに付いての情報が欲しい時
            return SaveFile_thumbNail_PreserveAspectRatio(strFileName,
                nWidth,
                nHeight,
                enumAdrSaveFormats.SAVE_BMP_UNCOMP,
                dblAngle,
                rgbBG,
                rcTrim);
        }
        /// <summary>
        /// An empty AT_RECT fails the left &lt; right test in the full overload, so the size is
        /// fitted to the whole image.
        /// </summary>
        public Result SaveFile_thumbNail_PreserveAspectRatio(string strFileName, int nWidth, int nHeight, enumAdrSaveFormats format)
        {
            return SaveFile_thumbNail_PreserveAspectRatio(strFileName,
                nWidth,
                nHeight,
                format,
                0,
                new AT_RGB(),
                new AT_RECT());
        }
        /// <summary>
        /// Shrinks one side of the requested box so that the thumbnail keeps the aspect ratio of
        /// the trimmed area or of the whole image, then calls SaveFile_thumbNail with the fitted
        /// size.
        /// </summary>
        public Result SaveFile_thumbNail_PreserveAspectRatio(string strFileName, int nThumbWidth, int nThumbHeight, enumAdrSaveFormats format, double dblAngle, AT_RGB rgbBG, AT_RECT rcTrim)
        {
            try
            {
                // Any dimension below 1 returns Error without writing; this also keeps the
                // divisions below away from zero.
                if (nThumbWidth < 1 || nThumbHeight < 1 || nImageWidth < 1 || nImageHeight < 1) return Result.Error;

                uint x, y;
                int source_width, source_height;
                if (rcTrim.left < rcTrim.right && rcTrim.top < rcTrim.bottom)
                {
                    // The trim rectangle is inclusive. A trim of 0..199 by 0..99 gives x 200 and y
                    // 100, and a 100 x 100 box then takes the else branch: the height becomes 100
                    // / 200 * 100 = 50, giving 100 x 50.
                    x = rcTrim.right - rcTrim.left + 1;
                    y = rcTrim.bottom - rcTrim.top + 1;
                    if ((float)nThumbHeight / y < (float)nThumbWidth / x)
                    {
                        nThumbWidth = (int)((float)nThumbHeight / y * x);
                    }
                    else
                    {
                        nThumbHeight = (int)((float)nThumbWidth / x * y);
                    }
                }
                else
                {
                    // When Rotation is not a multiple of 180, width and height are swapped. For
                    // example, a 400 x 300 image at 90 degrees is treated as 300 x 400, and a 100
                    // x 100 box becomes 75 x 100.
                    if (Rotation % 180 == 0)
                    {
                        source_width = nImageWidth;
                        source_height = nImageHeight;
                    }
                    else
                    {
                        source_width = nImageHeight;
                        source_height = nImageWidth;
                    }

                    if ((float)nThumbHeight / source_height < (float)nThumbWidth / source_width)
                    {
                        // The int cast truncates, so the fitted side can come out one pixel short
                        // of the exact ratio.
                        nThumbWidth = (int)((float)nThumbHeight / source_height * source_width);
                    }
                    else
                    {
                        nThumbHeight = (int)((float)nThumbWidth / source_width * source_height);
                    }
                }
                return SaveFile_thumbNail(strFileName, nThumbWidth, nThumbHeight, format, dblAngle, rgbBG, rcTrim);
            }
            catch (Exception e1)
            {
                return ProcImageGearException(e1);
            }
        }

        #endregion

        #region 縮小画像作成

        public Result SaveFile_thumbNail(string strFileName, int nWidth, int nHeight)
        {
            return SaveFile_thumbNail(strFileName,
                nWidth,
                nHeight,
                enumAdrSaveFormats.SAVE_BMP_UNCOMP,
                0,
                new AT_RGB(),
                new AT_RECT());
        }
        public unsafe Result SaveFile_thumbNail(string strFileName, int nThumbWidth, int nThumbHeight, enumAdrSaveFormats format, double dblAngle, AT_RGB rgbFillerBG, AT_RECT rcTrim)
        {
            // Sharp, Smooth and GijiColor are captured here and restored in the finally block, so
            // they return to their old values on every exit path, including errors.
            int nRet = 0;
            uint hHiGearSave = 0, hHiGearOrg = 0;
            int nSharp = Sharp;
            int nSmooth = Smooth;
            bool giji = GijiColor;
            try
            {
                if (IGLib.IG_image_is_valid(_nHiGear_Org))
                {
                    nRet = IGLib.IG_image_duplicate(_nHiGear_Org, &hHiGearOrg);
                    if (nRet > 0) return ProcImageGearException(nRet);

                    //16bitピュアデータ画像はまず8bitに変換
                    if (!_bXYZ && isGrayScale && nImageBpp > 8 && nImageBpp <= 16)
                    {
                        nRet = IGLib.MED_IP_reduce_depth_with_LUT(hHiGearOrg, IntPtr.Zero, 0);
                        if (nRet != 0) return ProcImageGearException(nRet);
                    }

                    // These three properties are cleared for the SetAnalysisInfo call below.
                    Sharp = 0;
                    Smooth = 0;
                    GijiColor = false;
                    
                    // 縮小画像保存は先にトリミングする
                    // [高さ or 幅固定画像の作成]
                    if (SetAnalysisInfo(hHiGearOrg, false, false) == Result.Error) return Result.Error;
                    // Only angles that are not multiples of 90 are rotated here, e.g. 45 or 135.
                    // An angle of 0, 90 or 180 skips this step.
                    if ((dblAngle % 90) != 0)
                    {  // 45,135度専用 
                        nRet = IGLib.IG_IP_rotate_any_angle_bkgrnd(hHiGearOrg, dblAngle, 1, (byte*)&rgbFillerBG);
                        if (nRet > 0) return ProcImageGearException(nRet);
                    }
                    // The crop runs after the free rotation, so rcTrim is in rotated coordinates.
                    // An empty or inverted rectangle skips it.
                    if (rcTrim.left < rcTrim.right && rcTrim.top < rcTrim.bottom)
                    {
                        nRet = IGLib.IG_IP_crop(hHiGearOrg, (uint*)&rcTrim);
                        if (nRet > 0) return ProcImageGearException(nRet);
                    }
                    // The thumbnail is a second handle at exactly the requested size, so aspect
                    // fitting has to be done by the caller. This handle is the one saved, and both
                    // handles are deleted in finally.
                    nRet = IGLib.IG_IP_thumbnail_create(hHiGearOrg, &hHiGearSave, nThumbWidth, nThumbHeight, 0);
                    if (nRet > 0) return ProcImageGearException(nRet);

                    nRet = IGLib.IG_save_file(hHiGearSave, strFileName, (uint)format);
                    if (nRet > 0) return ProcImageGearException(nRet);
                }
                return Result.Success;
            }
            catch (Exception e1)
            {
                return ProcImageGearException(e1);
            }
            finally
            {
                Sharp = nSharp;
                Smooth = nSmooth;
                GijiColor = giji;
                if (hHiGearSave != 0)
                {
                    nRet = IGLib.IG_image_delete(hHiGearSave);
                }
                if (hHiGearOrg != 0)
                {
                    nRet = IGLib.IG_image_delete(hHiGearOrg);
                }
            }
        }

        #endregion

        #region 保存処理

        /// <summary>
        /// Forwards with no flip and with gamma and edge settings not preserved.
        /// </summary>
        public Result SaveFile_Rotate(
                string strFileName,
                double nAngle)
        {
            return SaveFile_Rotate(strFileName, nAngle, false, false, false);
        }

        /// <summary>
        /// Like the overload above, but the flip is chosen by the caller.
        /// </summary>
        public Result SaveFile_Rotate(
            string strFileName,
            double nAngle,
            bool blnFlip)
        {
            return SaveFile_Rotate(strFileName, nAngle, blnFlip, false, false);
        }

        /// <summary>
        /// チェックされた編集情報でファイルに書き出す
        /// 回転後の縦・横では局部領域の取得ができないため使用しない
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public unsafe Result SaveFile_Rotate(
            string strFileName,
            double nAngle,
            bool blnFlip,
            bool bPreserveGamma,
            bool bPreserveEdge)
        {
            // Order of steps: gamma override, SetAnalysisInfo, optional flip, rotation with a
            // black fill, resolution copy, then an uncompressed BMP save. The rotation call is
            // made even when nAngle is 0.
            int nRet = 0;
            uint hHiGearSave = 0;

            try
            {
                if (IGLib.IG_image_is_valid(_nHiGear_Org))
                {
                    nRet = IGLib.IG_image_duplicate(_nHiGear_Org, &hHiGearSave);
                    if (nRet > 0) return ProcImageGearException(nRet);

                    // Gamma is forced to 1.0 for SetAnalysisInfo unless bPreserveGamma is set, and
                    // it is restored right after.
                    double gammaOld = Gamma;
                    if (!bPreserveGamma)
                    {
                        Gamma = 1.0;
                    }
                    if (SetAnalysisInfo(hHiGearSave, bPreserveEdge, false) == Result.Error) return Result.Error;
                    Gamma = gammaOld;

                    //上下反転
                    if (blnFlip)
                    {
                        // The flip runs before the rotation, so the angle applies to the already
                        // flipped image.
                        nRet = IGLib.IG_IP_flip(hHiGearSave, 0);
                        if (nRet > 0) return ProcImageGearException(nRet);
                    }

                    //回転
                    {
                        AT_RGB rgbBG;
                        rgbBG.R = 0;
                        rgbBG.G = 0;
                        rgbBG.B = 0;
                        nRet = IGLib.IG_IP_rotate_any_angle_bkgrnd(hHiGearSave, nAngle, 1, (byte*)&rgbBG);
                        if (nRet > 0) return ProcImageGearException(nRet);
                    }

                    // 解像度情報を引き継ぐ
                    nRet = IGLib.IG_image_resolution_set(hHiGearSave, lpXResNumerator, lpXResDenominator, lpYResNumerator, lpYResDenominator, lpUnits);
                    if (nRet > 0) return ProcImageGearException(nRet);

                    // The output is always uncompressed BMP (ID 2); this overload offers no format
                    // choice.
                    uint nFileType = (uint)enumAdrSaveFormats.SAVE_BMP_UNCOMP;
                    nRet = IGLib.IG_save_file(hHiGearSave, strFileName, nFileType);
                    if (nRet > 0) return ProcImageGearException(nRet);
                }
                return Result.Success;
            }
            catch (Exception e1)
            {
                return ProcImageGearException(e1);
            }
            finally
            {
                if (hHiGearSave != 0)
                {
                    nRet = IGLib.IG_image_delete(hHiGearSave);
                }
            }
        }

        #endregion

        #region 保存処理

        /// <summary>
        /// Forwards with blnFlip false.
        /// </summary>
        public Result SaveFile_trimming(
            string strFileName,
            uint x,
            uint y,
            uint width,
            uint height)
        {   //アスペクト設定専用
            return SaveFile_trimming(strFileName, x, y, width, height, false);
        }

        /// <summary>
        /// チェックされた編集情報でファイルに書き出す
        /// 回転後の縦・横では局部領域の取得ができないため使用しない
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public unsafe Result SaveFile_trimming(
            string strFileName,
            uint x,
            uint y,
            uint width,
            uint height,
            bool blnFlip)
        {   //マスク編集用
            // Steps: SetAnalysisInfo with default settings, optional flip, inclusive crop,
            // resolution copy, then a BMP save. No rotation is applied.
            int nRet = 0;
            uint hHiGearSave = 0;
            try
            {
                if (IGLib.IG_image_is_valid(_nHiGear_Org))
                {
                    nRet = IGLib.IG_image_duplicate(_nHiGear_Org, &hHiGearSave);
                    if (nRet > 0) return ProcImageGearException(nRet);

                    if (SetAnalysisInfo(hHiGearSave) == Result.Error) return Result.Error;

                    //上下反転
                    if (blnFlip)
                    {
                        nRet = IGLib.IG_IP_flip(hHiGearSave, 0);
                        if (nRet > 0) return ProcImageGearException(nRet);
                    }

                    // トリミング
                    {
                        // The rectangle is inclusive, so width and height must be at least 1. For
                        // example, x 20 with width 50 gives left 20 and right 69. With a width of
                        // 0 the unsigned right edge falls below left, and wraps when x is also 0.
                        AT_RECT rc;
                        rc.left = x;
                        rc.top = y;
                        rc.right = x + width - 1;
                        rc.bottom = y + height - 1;
                        nRet = IGLib.IG_IP_crop(hHiGearSave, (uint*)&rc);
                        if (nRet > 0) return ProcImageGearException(nRet);
                    }


                    // 解像度情報を引き継ぐ
                    nRet = IGLib.IG_image_resolution_set(hHiGearSave, lpXResNumerator, lpXResDenominator, lpYResNumerator, lpYResDenominator, lpUnits);
                    if (nRet > 0) return ProcImageGearException(nRet);

                    uint nFileType = (uint)enumAdrSaveFormats.SAVE_BMP_UNCOMP;
                    nRet = IGLib.IG_save_file(hHiGearSave, strFileName, nFileType);
                    if (nRet > 0) return ProcImageGearException(nRet);
                }
                return Result.Success;
            }
            catch (Exception e1)
            {
                return ProcImageGearException(e1);
            }
            finally
            {
                if (hHiGearSave != 0)
                {
                    nRet = IGLib.IG_image_delete(hHiGearSave);
                }
            }
        }

        #endregion

        #region 保存処理

        public Result SaveFile_Rotate_trimming(
               string strFileName,
               double nAngle,
               uint x,
               uint y,
               uint width,
               uint height)
        {   //45,135度回転時(主にカルテ添付)
            // Forwards with no flip.
            return SaveFile_Rotate_trimming(strFileName,
               nAngle, x, y, width, height, false);
        }

        public Result SaveFile_Rotate_trimming(
            string strFileName,
            double nAngle,
            uint x,
            uint y,
            uint width,
            uint height,
            bool blnFlip)
        {   //アスペクト設定専用
            // Forwards with no quarter-turn step, gamma and edge not preserved, and a default
            // background colour.
            return SaveFile_Rotate_trimming(strFileName,
                nAngle,
                x,
                y,
                width,
                height,
                0,
                blnFlip,
                false,
                false,
                new AT_RGB());
        }

        public Result SaveFile_Rotate_trimming(
            string strFileName,
            double nAngle,
            uint x,
            uint y,
            uint width,
            uint height,
            int nRotateMode)
        {   //マスク編集専用
            // Passes nRotateMode through, with no flip, gamma and edge not preserved, and a
            // default background colour.
            return SaveFile_Rotate_trimming(strFileName,
                nAngle,
                x,
                y,
                width,
                height,
                nRotateMode,
                false,
                false,
                false,
                new AT_RGB());
        }
        /// <summary>
        /// チェックされた編集情報でファイルに書き出す
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public unsafe Result SaveFile_Rotate_trimming(
            string strFileName,
            double nAngle,
            uint x,
            uint y,
            uint width,
            uint height,
            int nRotateMode,    //+90、+180、+270度～
            bool blnFlip,
            bool bPreserveGamma,
            bool bPreserveEdge,
            AT_RGB rgbBG)
        {
            // The crop rectangle is applied after the free rotation by nAngle and before the
            // quarter turns, so x, y, width and height refer to the rotated image.
            int nRet = 0;
            uint hHiGearSave = 0;
            try
            {
                if (IGLib.IG_image_is_valid(_nHiGear_Org))
                {
                    nRet = IGLib.IG_image_duplicate(_nHiGear_Org, &hHiGearSave);
                    if (nRet > 0) return ProcImageGearException(nRet);

                    // As in SaveFile_Rotate, gamma is neutral for SetAnalysisInfo unless it is
                    // preserved, and it is restored right after.
                    double gammaOld = Gamma;
                    if (!bPreserveGamma)
                    {
                        Gamma = 1.0;
                    }
                    if (SetAnalysisInfo(hHiGearSave, bPreserveEdge, false) == Result.Error) return Result.Error;
                    Gamma = gammaOld;

                    //上下反転
                    if (blnFlip)
                    {
                        nRet = IGLib.IG_IP_flip(hHiGearSave, 0);
                        if (nRet > 0) return ProcImageGearException(nRet);
                    }

                    //回転
                    nRet = IGLib.IG_IP_rotate_any_angle_bkgrnd(hHiGearSave, nAngle, 1, (byte*)&rgbBG);
                    if (nRet > 0) return ProcImageGearException(nRet);

                    // トリミング
                    {
                        // The crop is inclusive: x 0 with width 300 gives right 299. Both sizes
                        // must be at least 1.
                        AT_RECT rc;
                        rc.left = x;
                        rc.top = y;
                        rc.right = x + width - 1;
                        rc.bottom = y + height - 1;
                        nRet = IGLib.IG_IP_crop(hHiGearSave, (uint*)&rc);
                        if (nRet > 0) return ProcImageGearException(nRet);
                    }

                    // Only modes 1 to 3 rotate, as the count of 90-degree steps passed to the
                    // library, e.g. 2 gives a half turn of the cropped result. Any other value,
                    // including 0, skips this step.
                    if (nRotateMode > 0 && nRotateMode < 4)
                    {
                        nRet = IGLib.IG_IP_rotate_multiple_90(hHiGearSave, (uint)nRotateMode);
                        if (nRet > 0) return ProcImageGearException(nRet);
                    }

                    // 解像度情報を引き継ぐ
                    nRet = IGLib.IG_image_resolution_set(hHiGearSave, lpXResNumerator, lpXResDenominator, lpYResNumerator, lpYResDenominator, lpUnits);
                    if (nRet > 0) return ProcImageGearException(nRet);

                    // Uncompressed BMP is always used here as well.
                    uint nFileType = (uint)enumAdrSaveFormats.SAVE_BMP_UNCOMP;
                    nRet = IGLib.IG_save_file(hHiGearSave, strFileName, nFileType);
                    if (nRet > 0) return ProcImageGearException(nRet);
                }
                return Result.Success;
            }
            catch (Exception e1)
            {
                return ProcImageGearException(e1);
            }
            finally
            {
                if (hHiGearSave != 0)
                {
                    nRet = IGLib.IG_image_delete(hHiGearSave);
                }
            }
        }

        #endregion

    }
}
