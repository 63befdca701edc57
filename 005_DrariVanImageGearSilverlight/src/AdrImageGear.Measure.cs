/*
 * Measures annotation lines on the current image, turns pixel lengths into real distances, builds
 * a sample arrow annotation, paints a fixed glyph directly into the original image's pixel rows,
 * and lists or opens TWAIN sources. MesureEndProc finds the last line mark, sums its segment
 * lengths with CalcDistance and passes the total to GetDistanceValue. GetDistanceValue scales that
 * total either by nCaribration over the ruler length that GetCalibrationDistance reads from the
 * calibration group, or by _nResolution. The annotation calls share the _nHiGear handle and follow
 * one pattern: a positive return code is an error passed to ProcImageGearException, a mark walk
 * ends when the index becomes uint.MaxValue, and a block walk ends when the block name's first
 * byte is zero. Variable-size blocks are read by querying once with a null buffer to get the size,
 * then again into CoTaskMem memory that a finally block frees.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections.Generic;
using System.Collections;
using DrariVan.ImageGear.Library;

namespace LanvoTor
{
    public partial class AdrImageGear : DrariVan.ImageGear.IGBase
    {
        /// <summary> 引数で渡したマークインデックスが距離線の場合のみ、連結部分に距離線登録があるか確認する
        /// <seealso cref="CheckDistanceLine"/>
        /// </summary>
        /// <param name="nMarkIndex">検査対象マークインデックス</param>
        /// <param name="nDistanceStrMarkIndex">[OUT]距離線アノテーションのマークインデックス</param>
        /// <returns>処理結果</returns>
        private unsafe Result CheckDistanceLine(uint nMarkIndex, ref uint nDistanceStrMarkIndex)
        {
            // For a line, OiDiJyuLine or arrow mark, walks the mark's linked list of data blocks
            // looking for the ART_BLOCK_USERREF block and returns the mark index stored in its
            // first four bytes. The out value stays 0 when the mark has another type or carries no
            // such block, and both cases still return Success.
            int nRet = 0;
            byte[] OiAnoItr = new byte[8];
            uint nBlockSize = 0;
            DrariVan.ImageGear.ART_MARK_ATTRIBUTES sMarkData = new DrariVan.ImageGear.ART_MARK_ATTRIBUTES();
            IntPtr pStr = IntPtr.Zero;

            // Cleared first so that every early return, including error returns, leaves 0 rather
            // than the caller's old value.
            nDistanceStrMarkIndex = 0;

            //対象マークの属性を取得する
            nRet = IGARTLib.ART_mark_query(_nHiGear, nMarkIndex, ref sMarkData);
            // Only positive codes count as errors here; zero or any other value lets the method go
            // on.
            if (nRet > 0)
            {
                return ProcImageGearException(nRet);
            }
            // Other mark types carry no link to a distance string, so they end the check with
            // Success and the out value left at 0.
            if (sMarkData.dwType != (uint)DrariVan.ImageGear.enumMARK_TYPE.IG_MARK_LINE &&
                sMarkData.dwType != (uint)DrariVan.ImageGear.enumMARK_TYPE.IG_MARK_OiDiJyuLine &&
                sMarkData.dwType != (uint)DrariVan.ImageGear.enumMARK_TYPE.IG_MARK_ARROW)
            {
                //線かφか矢印じゃない場合、連結を解除できない
                //この場合、OKで情報を終了させる
                return Result.Success;
            }

            //先頭ブロックのブロック名を取得
            nRet = IGARTLib.ART_mark_block_first(_nHiGear, nMarkIndex, OiAnoItr);
            if (nRet > 0)
            {
                return ProcImageGearException(nRet);
            }
            // OiAnoItr holds the current 8-byte block name; ART_mark_block_next overwrites it with
            // the following name, and a zero first byte marks the end of the list.
            do
            {
                //ブロックのサイズを取得する
                nRet = IGARTLib.ART_mark_block_query(_nHiGear, nMarkIndex, OiAnoItr, IntPtr.Zero, ref nBlockSize);
                if (nRet > 0)
                {
                    return ProcImageGearException(nRet);
                }
                // The whole 8-byte buffer is decoded, trailing zeros included, so
                // ART_BLOCK_USERREF must match all eight characters for the comparison to succeed.
                if (ART_BLOCK_USERREF == Encoding.ASCII.GetString(OiAnoItr))
                {
                    try
                    {
                        //バッファ用のメモリを確保する
                        pStr = Marshal.AllocCoTaskMem((int)nBlockSize);
                        nRet = IGARTLib.ART_mark_block_query(_nHiGear, nMarkIndex, OiAnoItr, pStr, ref nBlockSize);
                        if (nRet > 0)
                        {
                            return ProcImageGearException(nRet);
                        }
                        // Only the first 32-bit value of the block is used; it is reinterpreted as
                        // the index of the linked distance-string mark.
                        nDistanceStrMarkIndex = (uint)Marshal.ReadInt32(pStr);
                        return Result.Success;
                    }
                    finally
                    {
                        Marshal.FreeCoTaskMem(pStr);
                        pStr = IntPtr.Zero;
                    }
                }
                else
                {
                    //連結リストの次ブロックを取得する
                    nRet = IGARTLib.ART_mark_block_next(_nHiGear, nMarkIndex, OiAnoItr);
                    if (nRet > 0)
                    {
                        return ProcImageGearException(nRet);
                    }
                }
            } while (OiAnoItr[0] != (uint)'\0'); //最後の要素だったらループを抜ける

            // Reached when the block list ended without a ART_BLOCK_USERREF block; the out value
            // is still 0.
            return Result.Success;
        }

        /// <summary>距離を実際の距離に変換する
        /// <seealso cref="GetDistanceValue"/>
        /// </summary>
        /// <param name="nDistance_org"></param>
        public double GetDistanceValue(double nDistance_org)
        {
            // Converts a pixel length in one of two ways. With a nonzero calibration value it uses
            // the ratio to the calibration ruler: for nCaribration 10, a ruler of 200 px and an
            // input of 50 px, the result is 10 * 50 / 200 = 2.5. Otherwise it divides by the
            // resolution and multiplies by 1000: 300 px at _nResolution 600 gives 500.
            double nDistanceMesr = 0;
            double nDistance_returnValue = 0;

            if (nCaribration != 0.0)
            {
                // A failed ruler lookup yields 0 instead of a fallback value, so callers cannot
                // tell it apart from a zero-length line.
                if (GetCalibrationDistance(ref nDistanceMesr) == Result.Error)
                {
                    return 0;
                }
                else if (nDistanceMesr != 0.0)
                {
                    // A ruler length of 0, meaning no calibration line was found, skips this
                    // branch and falls through to the resolution formula below.
                    nDistance_returnValue = nCaribration * nDistance_org / nDistanceMesr;
                    return nDistance_returnValue;
                }
            }

            // Used when nCaribration is 0.0, or when calibration is set but the ruler measured 0.
            nDistance_returnValue = nDistance_org / _nResolution;
            nDistance_returnValue *= 1000;
            return nDistance_returnValue;
        }

        /// <summary>2点間の距離（ピクセル）を求める
        /// <seealso cref="CalcDistance"/>
        /// </summary>
        private double CalcDistance(int x1, int y1, int x2, int y2)
        {
            // Euclidean length of one segment: from (0,0) to (3,4) gives sqrt(9 + 16) = 5. The
            // differences are taken in int and only then widened to double.
            double dx = x2 - x1;
            double dy = y2 - y1;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>計測の終了処理（最後に作成した距離線の長さを求める）
        /// <seealso cref="MesureEndProc"/>
        /// </summary>
        /// <param name="nDistance">[OUT]実際の距離</param>
        /// <param name="nDistance_org">[OUT]距離線の長さ（ピクセル）</param>
        private void MesureEndProc(ref double nDistance, ref double nDistance_org)
        {
            // Finds the most recently listed line or OiDiJyuLine mark, reads its point list from
            // the "OiAnoDat" block, and returns both the summed pixel length and the converted
            // distance. When there is no such mark, or on any query error, both outputs stay 0.
            int nRet = 0;
            uint nIndex = 0;
            uint nLineIndex = uint.MaxValue;
            DrariVan.ImageGear.ART_MARK_ATTRIBUTES markData = new DrariVan.ImageGear.ART_MARK_ATTRIBUTES();
            IntPtr pData = IntPtr.Zero;

            nDistance = 0;
            nDistance_org = 0;

            //最後に作成した距離線（直線・多角形線）を探す
            nRet = IGARTLib.ART_mark_first(_nHiGear, ref nIndex, ref markData);
            // The walk visits every mark and overwrites nLineIndex on each match, so the last
            // matching mark in list order wins. It stops on a nonzero code or at the uint.MaxValue
            // end marker.
            while (nRet == 0 && nIndex != uint.MaxValue)
            {
                if (markData.dwType == (uint)DrariVan.ImageGear.enumMARK_TYPE.IG_MARK_LINE ||
                    markData.dwType == (uint)DrariVan.ImageGear.enumMARK_TYPE.IG_MARK_OiDiJyuLine)
                {
                    nLineIndex = nIndex;
                }
                nRet = IGARTLib.ART_mark_next(_nHiGear, ref nIndex, ref markData);
            }
            // Only a positive code from the walk is reported; a zero or negative final code ends
            // the walk without an error.
            if (nRet > 0)
            {
                ProcImageGearException(nRet);
                return;
            }
            // uint.MaxValue is still the initial sentinel, so no line mark exists and nothing is
            // measured.
            if (nLineIndex == uint.MaxValue)
            {
                return;
            }

            //距離線の点を取得する（ART_POINTS：点の数に続いて点の並び）
            byte[] strBlkName = Encoding.ASCII.GetBytes("OiAnoDat");
            uint nBlockSize = 0;
            nRet = IGARTLib.ART_mark_block_query(_nHiGear, nLineIndex, strBlkName, IntPtr.Zero, ref nBlockSize);
            if (nRet > 0)
            {
                ProcImageGearException(nRet);
                return;
            }
            try
            {
                pData = Marshal.AllocCoTaskMem((int)nBlockSize);
                nRet = IGARTLib.ART_mark_block_query(_nHiGear, nLineIndex, strBlkName, pData, ref nBlockSize);
                if (nRet > 0)
                {
                    ProcImageGearException(nRet);
                    return;
                }

                // The point data is read as a 32-bit count at byte offset 4 followed by AT_POINT
                // entries from byte offset 8; the first four bytes are not used here.
                int nPoints = Marshal.ReadInt32(pData, 4);
                int nPointSize = Marshal.SizeOf(typeof(DrariVan.ImageGear.AT_POINT));
                // Sums consecutive segments, so a polyline (0,0), (3,4), (3,10) gives 5 + 6 = 11
                // px. With zero or one point the loop does not run and the length is 0.
                for (int i = 0; i < nPoints - 1; i++)
                {
                    var pt1 = (DrariVan.ImageGear.AT_POINT)Marshal.PtrToStructure(new IntPtr(pData.ToInt64() + 8 + nPointSize * i), typeof(DrariVan.ImageGear.AT_POINT));
                    var pt2 = (DrariVan.ImageGear.AT_POINT)Marshal.PtrToStructure(new IntPtr(pData.ToInt64() + 8 + nPointSize * (i + 1)), typeof(DrariVan.ImageGear.AT_POINT));
                    nDistance_org += CalcDistance(pt1.x, pt1.y, pt2.x, pt2.y);
                }
            }
            finally
            {
                // Runs on both the early return after a failed query and the normal path, so the
                // buffer is always released.
                Marshal.FreeCoTaskMem(pData);
                pData = IntPtr.Zero;
            }

            // Reached only after a successful read; the early returns above leave nDistance at 0.
            nDistance = GetDistanceValue(nDistance_org);
        }

        /// <summary>キャリブレーション定規を取得する
        /// <seealso cref="GetCalibrationDistance"/>
        /// </summary>
        /// <param name="nDistance">[OUT]キャリブレーション定規の長さ</param>
        private unsafe Result GetCalibrationDistance(ref double nDistance)
        {
            // Scans all marks for a line mark whose "OiGroup\0" block names the calibration group.
            // It then reads that mark's "OiAnoDat" point list and returns the polyline length in
            // pixels. If no mark is found, nDistance stays 0 and Success is returned, which makes
            // GetDistanceValue fall back to the resolution formula.
            int nRet = 0;
            uint nIndex = 0;
            //属性取得情報
            DrariVan.ImageGear.ART_MARK_ATTRIBUTES markData = new DrariVan.ImageGear.ART_MARK_ATTRIBUTES();
            bool isFind = false;

            nDistance = 0;
            //計測の場合はここから
            nRet = IGARTLib.ART_mark_first(_nHiGear, ref nIndex, ref markData);
            if (nRet > 0)
            {
                return ProcImageGearException(nRet);
            }
            do
            {
                string strGroupName;
                byte[] strBlkName = new byte[8];
                uint tmp = 0;
                IntPtr str = IntPtr.Zero;

                nRet = IGARTLib.ART_mark_block_first(_nHiGear, nIndex, strBlkName);
                if (nRet > 0)
                {
                    return ProcImageGearException(nRet);
                }
                do
                {
                    nRet = IGARTLib.ART_mark_block_query(_nHiGear, nIndex, strBlkName, IntPtr.Zero, ref tmp);
                    if (nRet > 0)
                    {
                        return ProcImageGearException(nRet);
                    }

                    //ブロックがグループ名の場合
                    if (markData.dwType == (uint)DrariVan.ImageGear.enumMARK_TYPE.IG_MARK_LINE &&
                        Encoding.ASCII.GetString(strBlkName) == "OiGroup\0")
                    {
                        // Only line marks are checked. The group block's contents are read as an
                        // ANSI string, and the break leaves only the inner block loop, after the
                        // finally block has freed the buffer.
                        try
                        {
                            str = Marshal.AllocCoTaskMem((int)tmp);
                            nRet = IGARTLib.ART_mark_block_query(_nHiGear, nIndex, strBlkName, str, ref tmp);
                            if (nRet > 0)
                            {
                                return ProcImageGearException(nRet);
                            }
                            strGroupName = Marshal.PtrToStringAnsi(str);
                            // The stored name is read up to its terminator, so a "\0" is appended
                            // before comparing; GROUP_NAME_CALIBRATION must therefore include the
                            // trailing null to match.
                            if (GROUP_NAME_CALIBRATION == (strGroupName + "\0"))
                            {
                                isFind = true;
                                break;
                            }
                        }
                        finally
                        {
                            Marshal.FreeCoTaskMem(str);
                            str = IntPtr.Zero;
                        }
                    }

                    //連結リストの次ブロックを取得する
                    nRet = IGARTLib.ART_mark_block_next(_nHiGear, nIndex, strBlkName);
                    if (nRet > 0)
                    {
                        return ProcImageGearException(nRet);
                    }
                } while (strBlkName[0] != (uint)'\0');

                // Breaking here, before ART_mark_next, keeps nIndex and markData on the
                // calibration mark for the second pass below.
                if (isFind)
                {
                    break;
                }

                //次のマークをを取得する
                nRet = IGARTLib.ART_mark_next(_nHiGear, ref nIndex, ref markData);
                if (nRet > 0)
                {
                    return ProcImageGearException(nRet);
                }
            } while (nIndex != uint.MaxValue);//リストの終端に限る

            // The second pass restarts the found mark's block list to locate its point data.
            if (isFind)
            {
                byte[] strBlkName = new byte[8];
                uint tmp = 0;

                IntPtr pData = IntPtr.Zero;
                DrariVan.ImageGear.ART_POINTS sPoints = new DrariVan.ImageGear.ART_POINTS();

                nRet = IGARTLib.ART_mark_block_first(_nHiGear, nIndex, strBlkName);
                if (nRet > 0)
                {
                    return ProcImageGearException(nRet);
                }
                do
                {
                    nRet = IGARTLib.ART_mark_block_query(_nHiGear, nIndex, strBlkName, IntPtr.Zero, ref tmp);
                    if (nRet > 0)
                    {
                        return ProcImageGearException(nRet);
                    }

                    // markData still describes the found mark, which was only matched as a line,
                    // so this type test passes and the name alone selects the block.
                    if (markData.dwType == (uint)DrariVan.ImageGear.enumMARK_TYPE.IG_MARK_LINE &&
                        Encoding.ASCII.GetString(strBlkName) == "OiAnoDat")
                    {
                        nRet = IGARTLib.ART_mark_block_query(_nHiGear, nIndex, strBlkName, IntPtr.Zero, ref tmp);
                        if (nRet > 0)
                        {
                            return ProcImageGearException(nRet);
                        }
                        try
                        {
                            pData = Marshal.AllocCoTaskMem((int)tmp);
                            nRet = IGARTLib.ART_mark_block_query(_nHiGear, nIndex, strBlkName, pData, ref tmp);
                            if (nRet > 0)
                            {
                                return ProcImageGearException(nRet);
                            }
                            // The fixed header of ART_POINTS is copied first; the managed ptPoint
                            // array is then rebuilt from lMaxPoints, because the native points
                            // follow the header in the same buffer.
                            sPoints = (DrariVan.ImageGear.ART_POINTS)Marshal.PtrToStructure(pData, typeof(DrariVan.ImageGear.ART_POINTS));
                            sPoints.ptPoint = new DrariVan.ImageGear.AT_POINT[sPoints.lMaxPoints];

                            // Points start 8 bytes into the block and are stepped by
                            // sizeof(AT_POINT), which is why this method is declared unsafe.
                            IntPtr pIndex = new IntPtr(pData.ToInt64() + 8);
                            for (int i = 0; i < sPoints.lMaxPoints; i++)
                            {
                                sPoints.ptPoint[i] = (DrariVan.ImageGear.AT_POINT)Marshal.PtrToStructure(pIndex, typeof(DrariVan.ImageGear.AT_POINT));
                                pIndex = new IntPtr(pIndex.ToInt64() + sizeof(DrariVan.ImageGear.AT_POINT));
                            }
                        }
                        finally
                        {
                            Marshal.FreeCoTaskMem(pData);
                            pData = IntPtr.Zero;
                        }
                        // Leaves the block walk once the point data has been copied, so the
                        // remaining blocks are not visited.
                        break;
                    }
                    else
                    {
                        //連結リストの次ブロックを取得する
                        nRet = IGARTLib.ART_mark_block_next(_nHiGear, nIndex, strBlkName);
                        if (nRet > 0)
                        {
                            return ProcImageGearException(nRet);
                        }
                    }

                } while (strBlkName[0] != (uint)'\0');

                //距離線の距離を求める
                nDistance = 0;
                // The length is summed over lPoints, the used point count, while the copy above
                // ran over lMaxPoints entries.
                for (int i = 0; i < sPoints.lPoints - 1; i++)
                {
                    nDistance += CalcDistance(
                        sPoints.ptPoint[i].x, sPoints.ptPoint[i].y,
                        sPoints.ptPoint[i + 1].x, sPoints.ptPoint[i + 1].y);
                }
            }

            return Result.Success;
        }

        /// <summary> マーク文字列の作成値から、表示位置を取得する
        /// </summary>
        /// <param name="rect">[IN]取得したい文字列の参照枠</param>
        /// <param name="DispStr">[IN]取得したい文字列</param>
        /// <returns>なし</returns>
        private void GetMesureStringPos(DrariVan.ImageGear.AT_RECT rect, String DispStr)
        {
            // Sizes and places the bounds rectangle of a measurement text mark in
            // ArtProInfo.ma.rcBounds. The rectangle is anchored at rect's offset plus the last
            // point of ArtProInfo.Points, sized from the string's measured extent in the current
            // font, and then pushed back inside the image.
            uint W_shift;

            // The face name is taken from the font's raw bytes before MakeFontInfo runs; the
            // conversion that follows only supplies nFontSize used on the next line.
            String strFontName = Encoding.ASCII.GetString(ArtProInfo.ma.lfFont.lfFaceName);
            ArtProInfo.MakeFontInfo(ArtPropertiesInfo.enumChangeData.IG_TO_APP);
            Font fontAppl = new Font(strFontName, (float)ArtProInfo.nFontSize, FontStyle.Regular);

            // Measuring needs a Graphics tied to the window, and both GDI+ objects are disposed
            // once the size is known.
            Graphics gType = Graphics.FromHwnd(_hWnd);
            SizeF sizeF = gType.MeasureString(DispStr, fontAppl);

            fontAppl.Dispose();
            gType.Dispose();



            // The point coordinates are cast to uint and added to rect, so the text box is offset
            // from the line's final point.
            ArtProInfo.ma.rcBounds.left = rect.left + (uint)ArtProInfo.Points.ptPoint[ArtProInfo.Points.lPoints - 1].x;        // 文字列の表示矩形
            ArtProInfo.ma.rcBounds.top = rect.top + (uint)ArtProInfo.Points.ptPoint[ArtProInfo.Points.lPoints - 1].y;
            ArtProInfo.ma.rcBounds.right = ArtProInfo.ma.rcBounds.left + (uint)(sizeF.Width);

            // Height gets 30 % padding, rounded up: a measured height of 20 gives ceil(26.0) = 26.
            ArtProInfo.ma.rcBounds.bottom = ArtProInfo.ma.rcBounds.top + (uint)(System.Math.Ceiling(sizeF.Height + (sizeF.Height * 0.3)));

            // A box that crosses the right edge is moved left by the overflow while keeping its
            // width: right 1050 on a 1000-wide image shifts left and right by 50.
            if (ArtProInfo.ma.rcBounds.right > _atBit.biWidth)
            {
                W_shift = ArtProInfo.ma.rcBounds.right - (uint)_atBit.biWidth;
                ArtProInfo.ma.rcBounds.left -= W_shift;
                ArtProInfo.ma.rcBounds.right -= W_shift;
            }
            // The same shift is applied vertically when the box runs past the image height.
            if (ArtProInfo.ma.rcBounds.bottom > _atBit.biHeight)
            {
                W_shift = ArtProInfo.ma.rcBounds.bottom - (uint)_atBit.biHeight;
                ArtProInfo.ma.rcBounds.top -= W_shift;
                ArtProInfo.ma.rcBounds.bottom -= W_shift;
            }
        }

        /// <summary>キャリブレーションマークのデータを削除または選択する
        /// <seealso cref="ControlCalibrationMarkObj"/>
        /// </summary>
        /// <param name="enControlCalibration">データ削除処理制御</param>
        public Result ControlCalibrationMarkObj(enumControlCalibration enControlCalibration)
        {
            // Undo recording is switched off before the group is changed; its return code is not
            // checked and is overwritten below.
            int nRet = IGARTLib.ART_edit_undo_enable(_nHiGear, 0);
            if (enControlCalibration == enumControlCalibration.DELETE)
            {
                //キャリブレーションのマーク群をすべて削除
                nRet = IGARTLib.ART_group_delete(_nHiGear, GROUP_NAME_CALIBRATION);
                if (nRet > 0)
                {
                    return ProcImageGearException(nRet);
                }
            }
            else if (enControlCalibration == enumControlCalibration.SELECT)
            {
                //キャリブレーションのマーク群をすべて選択状態にする
                nRet = IGARTLib.ART_group_select(_nHiGear, GROUP_NAME_CALIBRATION, 1);
                if (nRet > 0)
                {
                    return ProcImageGearException(nRet);
                }
            }
            // Any enumeration value other than DELETE or SELECT does nothing and still reports
            // Success.
            return Result.Success;
        }

        /// <summary> 文字の大きさを指定
        /// </summary>
        public void SetFontSize()
        {
            //この数値が大きい程、文字が太くなる
            ArtProInfo.ma.lfFont.lfWeight = 400;

            // Chooses the text height from the image width in steps: up to 300 gives -12, up to
            // 600 gives -24, up to 900 gives -32, up to 1200 gives -48, and anything wider gives
            // -96. For example, a width of 800 gives -32. In the LOGFONT convention, a negative
            // lfHeight is the character height without internal leading.
            if (_atBit.biWidth <= 300)
            {
                ArtProInfo.ma.lfFont.lfHeight = -12;
            }
            else if (_atBit.biWidth <= 600)
            {
                ArtProInfo.ma.lfFont.lfHeight = -24;
            }
            else if (_atBit.biWidth <= 900)
            {
                ArtProInfo.ma.lfFont.lfHeight = -32;
            }
            else if (_atBit.biWidth <= 1200)
            {
                ArtProInfo.ma.lfFont.lfHeight = -48;
            }
            else
            {
                ArtProInfo.ma.lfFont.lfHeight = -96;
            }
        }

        /// <summary> 画像サイズに応じた矢印の長さの調整
        /// <seealso cref="AdjustArrowLength"/>
        /// </summary>
        /// <param name="arrow">[IN]指定矢印アノテーション</param>
        /// <param name="blnUnadjust">[IN]true:矢印アノテーションの補正を元に戻す(保存時)</param>
        /// <returns>調整後の矢印アノテーション</returns>
        public DrariVan.ImageGear.ART_ARROW AdjustArrowLength(DrariVan.ImageGear.ART_ARROW arrow, bool blnUnadjust)
        {
            // The adjustment factor is the image width in whole multiples of 300: for a width of
            // 1500, floor(5.0) = 5.
            var adjustment_rate = Math.Floor(_atBit.biWidth / 300.0);
            // Only factors above 3, that is widths of 1200 or more, change the arrow; narrower
            // images return it unchanged.
            if (3 < adjustment_rate)
            {
                // 調整倍率から0.5引いた値を倍率とする
                var scale_factor = adjustment_rate - 0.5;
                // For a factor of 5 the scale is 4.5 / 2.5 = 1.8, so a length of 10 becomes 18.
                // With blnUnadjust the inverse 2.5 / 4.5 takes 18 back to 10.
                var scale = blnUnadjust ? 2.5 / scale_factor : scale_factor / 2.5;
                // Rounds halves away from zero before truncating to int, so 12.5 becomes 13 rather
                // than 12.
                arrow.lArrowLength = (int)Math.Round(arrow.lArrowLength * scale, MidpointRounding.AwayFromZero);
            }
            return arrow;
        }

        /// <summary> 矢印等のサンプルマークを作成
        /// <seealso cref="MakeSampleArrowData"/>
        /// </summary>
        public Result MakeSampleArrowData(uint nLineSize, int nArrowType, int nArrowLength)
        {
            // Creates a black OiArrow mark with fixed bounds, attaches an arrow description as its
            // "OiAnoDat" block, paints it and exports the annotation data. It also removes the
            // point data block from the sample made by the previous call, tracked through
            // _nMarkIndex_Before. Any exception is reported and turned into Result.Error.
            int nRet = 0;
            UInt32 nMarkIndex = 0;
            IntPtr ip = IntPtr.Zero;

            try
            {
                // nedit undo off
                IGARTLib.ART_edit_undo_enable(_nHiGear, 0);

                DrariVan.ImageGear.ART_MARK_ATTRIBUTES sMk = new DrariVan.ImageGear.ART_MARK_ATTRIBUTES();
                DrariVan.ImageGear.ART_ARROW sArrow = new DrariVan.ImageGear.ART_ARROW();
                uint nStructureSize;


                //mark create
                //<create sample>
                sMk.dwType = (uint)DrariVan.ImageGear.enumMARK_TYPE.IG_MARK_OiArrow;
                // The caller chooses line width, arrow type and arrow length; colour, visibility
                // and bounds are fixed for the sample.
                sMk.dwLineSize = nLineSize;
                sMk.rgbColor1.rgbGreen = 0;
                sMk.rgbColor1.rgbRed = 0;
                sMk.rgbColor1.rgbBlue = 0;
                sMk.bVisible = 1;
                // The bounds of 115 × 57 enclose the horizontal arrow defined below, which runs
                // from (10,25) to (100,25).
                sMk.rcBounds.left = 0;
                sMk.rcBounds.top = 0;
                sMk.rcBounds.right = 115;
                sMk.rcBounds.bottom = 57;

                nRet = IGARTLib.ART_mark_create(_nHiGear, ref sMk, ref nMarkIndex);
                if (nRet > 0)
                {
                    return ProcImageGearException(nRet);
                }


                // The arrow has a fixed 15 angle and lArrowEnd 1. The reserved array and the point
                // array are created before the structure is marshalled.
                sArrow.lArrowType = nArrowType;
                sArrow.lArrowAngle = 15;
                sArrow.lArrowLength = nArrowLength;
                sArrow.lArrowEnd = 1;
                sArrow.lReserved = new Int32[4];
                sArrow.apPoints = new DrariVan.ImageGear.ART_POINTS();
                sArrow.apPoints.lMaxPoints = 2;
                sArrow.apPoints.lPoints = 2;
                sArrow.apPoints.ptPoint = new DrariVan.ImageGear.AT_POINT[2];
                sArrow.apPoints.ptPoint[0].x = 10;
                sArrow.apPoints.ptPoint[0].y = 25;
                sArrow.apPoints.ptPoint[1].x = 100;
                sArrow.apPoints.ptPoint[1].y = 25;

                //block create
                //<create block>
                try
                {
                    // The managed struct is copied into unmanaged memory whose size matches its
                    // marshalled layout, and that size is passed as the block length.
                    nStructureSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(sArrow);
                    ip = System.Runtime.InteropServices.Marshal.AllocCoTaskMem((int)nStructureSize);
                    System.Runtime.InteropServices.Marshal.StructureToPtr(sArrow, ip, false);
                    // A zero index means no earlier sample is on record, so nothing is deleted on
                    // the first call.
                    if (_nMarkIndex_Before != 0)
                    {
                        nRet = IGARTLib.ART_mark_block_delete(_nHiGear, _nMarkIndex_Before, System.Text.Encoding.ASCII.GetBytes("OiAnoDat")); //矢印の場合は"OiAnoDat"
                    }
                    // The two return codes are added together, so a positive error from either
                    // call reaches the check below. The delete's code is only included when a
                    // delete ran.
                    nRet += IGARTLib.ART_mark_block_create_ex(_nHiGear, _hWnd, 0, nMarkIndex, System.Text.Encoding.ASCII.GetBytes("OiAnoDat"), ip, nStructureSize); //矢印の場合は"OiAnoDat"
                    if (nRet > 0)
                    {
                        return ProcImageGearException(nRet);
                    }
                    // Recorded only after the block was created without error, so the next call
                    // removes this sample's data block.
                    _nMarkIndex_Before = nMarkIndex;
                }
                finally
                {
                    // Frees the marshalled copy on every path once the block call has finished.
                    Marshal.FreeCoTaskMem(ip);
                    ip = IntPtr.Zero;
                }

                //GUIドロー
                nRet = IGARTLib.ART_GUI_mark_paint(_nHiGear, 0, nMarkIndex, _hWnd, 1);
                if (nRet > 0)
                {
                    return ProcImageGearException(nRet);
                }

                // Runs only after a successful paint.
                ExportMemoryArtData();

                return Result.Success;
            }
            catch (Exception excException)
            {
                ProcImageGearException(excException);
                return Result.Error;
            }
        }

        public Result MarkR(int nDisplayHeight)
        {
            // Paints a glyph into _nHiGear_Org using row runs of the minimum and maximum pixel
            // values, all sized by nScale = nImageHeight / nDisplayHeight. For an image height of
            // 2000 and a display height of 500, nScale is 4: the glyph is 52 rows tall, starting
            // at row 1904 and ending 44 rows above the bottom, with its left edge at x = 44.
            var nScale = nImageHeight / nDisplayHeight;
            var nWidth = nScale * 13;
            var nHalfWidth = nScale * 11;
            var nFromY = nImageHeight - nHalfWidth;
            var nToY = nFromY - nWidth;
            var nX = nHalfWidth;

            // The glyph needs a 2 × nHalfWidth span across the image; if the image is narrower,
            // the method returns Error before any pixel is written.
            if (nImageWidth < nX + nHalfWidth)
            {
                return Result.Error;
            }

            // ptrLineHead is filled with the minimum pixel value and ptrLineBottom with the
            // maximum; every run below copies from one of these two buffers.
            ushort nPageHead = this.nMinPixelValue;
            ushort nPageBottom = this.nMaxPixelValue;
            IntPtr ptrLineHead = IntPtr.Zero;
            IntPtr ptrLineBottom = IntPtr.Zero;

            try
            {
                // Each buffer holds nHalfWidth 16-bit pixels, 2 bytes each. The widest run below
                // is 6s + 5s = 11s in the first band, so every run fits.
                var nNeedBytes = nHalfWidth * 2;
                ptrLineHead = Marshal.AllocCoTaskMem(nNeedBytes);
                ptrLineBottom = Marshal.AllocCoTaskMem(nNeedBytes);
                // Steps by 2 bytes, writing one 16-bit pixel per iteration.
                for (int i = 0; i < nNeedBytes; i += 2)
                {
                    Marshal.WriteInt16(ptrLineHead, i, (Int16)nPageHead);
                    Marshal.WriteInt16(ptrLineBottom, i, (Int16)nPageBottom);
                }

                //生のIEnumerableじゃなくてQueueにする（分かりやすくするため）
                var queueL = new Queue<int>(GetEllipseCoordIterator(nScale * 10, nScale * 9));
                // The queues hold per-row half-widths of ellipses with horizontal radii 5s, 4s and
                // 2s and heights 9s, 7s and 3s. The bands below dequeue 8s widths from queueL, all
                // 7s from queueM and all 3s from queueS.
                var queueM = new Queue<int>(GetEllipseCoordIterator(nScale * 8, nScale * 7));
                var queueS = new Queue<int>(GetEllipseCoordIterator(nScale * 4, nScale * 3));

                // 丸の中をトレースして、終了地点で処理終了
                int y;
                // Band 1 (s rows): one minimum-value run from nX, 6s wide plus the queueL
                // half-width for that row.
                for (y = nToY; y < nToY + nScale; y++)
                {
                    if (queueL.Count > 0)
                    {
                        var WidthLbase = nScale * 6;
                        var FirstWidht = WidthLbase + queueL.Dequeue();
                        if (IGLib.IG_DIB_row_set(_nHiGear_Org, nX, y, FirstWidht, ptrLineHead, DrariVan.ImageGear.enumPixel.IG_PIXEL_UNPACKED) != 0) return Result.Error;
                    }
                }
                // Band 2 (2s rows): a stroke s wide at nX, then from sx a maximum-value run of 5s
                // plus the inner half-width, then a minimum-value run of the remaining outer width
                // L minus M.
                y = nToY + nScale;
                var loopEnd = y + nScale * 2;
                var sx = nX + nScale;

                for (; y < loopEnd; y++)
                {
                    if (IGLib.IG_DIB_row_set(_nHiGear_Org, nX, y, nScale, ptrLineHead, DrariVan.ImageGear.enumPixel.IG_PIXEL_UNPACKED) != 0) return Result.Error;

                    if (queueM.Count > 0)
                    {
                        var width = queueM.Dequeue();
                        var FirstWidht = nScale * 5 + width;

                        if (IGLib.IG_DIB_row_set(_nHiGear_Org, sx, y, FirstWidht, ptrLineBottom, DrariVan.ImageGear.enumPixel.IG_PIXEL_UNPACKED) != 0) return Result.Error;

                        if (queueL.Count > 0)
                        {
                            //描画したい長さ - 左から描画した長さ
                            var nActualX = sx + FirstWidht;
                            var nActualWidth = queueL.Dequeue() - width;

                            if (IGLib.IG_DIB_row_set(_nHiGear_Org, nActualX, y, nActualWidth, ptrLineHead, DrariVan.ImageGear.enumPixel.IG_PIXEL_UNPACKED) != 0) return Result.Error;
                        }
                    }
                }
                // Band 3 (3s rows): stroke, a 2s maximum-value run, and then three runs in turn:
                // minimum for the smallest ellipse, maximum for M minus S, and minimum for L minus
                // M.
                y = loopEnd;
                loopEnd = y + nScale * 3;

                for (; y < loopEnd; y++)
                {
                    if (IGLib.IG_DIB_row_set(_nHiGear_Org, nX, y, nScale, ptrLineHead, DrariVan.ImageGear.enumPixel.IG_PIXEL_UNPACKED) != 0) return Result.Error;
                    if (IGLib.IG_DIB_row_set(_nHiGear_Org, sx, y, nScale * 2, ptrLineBottom, DrariVan.ImageGear.enumPixel.IG_PIXEL_UNPACKED) != 0) return Result.Error;

                    if (queueS.Count > 0)
                    {
                        var beginX = sx + nScale * 2;
                        var actualWidth = queueS.Dequeue();
                        var firstWidth = nScale * 3 + actualWidth;

                        if (IGLib.IG_DIB_row_set(_nHiGear_Org, beginX, y, firstWidth, ptrLineHead, DrariVan.ImageGear.enumPixel.IG_PIXEL_UNPACKED) != 0) return Result.Error;

                        if (queueM.Count > 0)
                        {
                            beginX = beginX + firstWidth;
                            var currentLineTmp = queueM.Dequeue();
                            //このままだとずれているので、引いて調整する
                            var calcWidth = currentLineTmp - actualWidth;
                            if (IGLib.IG_DIB_row_set(_nHiGear_Org, beginX, y, calcWidth, ptrLineBottom, DrariVan.ImageGear.enumPixel.IG_PIXEL_UNPACKED) != 0) return Result.Error;

                            if (queueL.Count > 0)
                            {
                                beginX = beginX + calcWidth;
                                var lastWidth = queueL.Dequeue() - currentLineTmp;
                                if (IGLib.IG_DIB_row_set(_nHiGear_Org, beginX, y, lastWidth, ptrLineHead, DrariVan.ImageGear.enumPixel.IG_PIXEL_UNPACKED) != 0) return Result.Error;
                            }
                        }
                    }
                }
                // Band 4 (2s rows): the inner width is at least s + iCnt / 2, so when the ellipse
                // narrows toward its end the boundary still moves right by one pixel every two
                // rows.
                y = loopEnd;
                loopEnd = y + nScale * 2;
                var iCnt = 0;
                while (y < loopEnd)
                {
                    if (IGLib.IG_DIB_row_set(_nHiGear_Org, nX, y, nScale, ptrLineHead, DrariVan.ImageGear.enumPixel.IG_PIXEL_UNPACKED) != 0) return Result.Error;
                    if (queueM.Count > 0)
                    {
                        var nCurrentWidth = queueM.Dequeue();
                        // For s = 4 at iCnt 3, the lower bound is 4 + 1 = 5, which replaces any
                        // queued width below 5.
                        var nStartX = Math.Max(nCurrentWidth, nScale + iCnt / 2);
                        var nBottomWidth = nScale * 5 + nStartX;

                        if (IGLib.IG_DIB_row_set(_nHiGear_Org, sx, y, nBottomWidth, ptrLineBottom, DrariVan.ImageGear.enumPixel.IG_PIXEL_UNPACKED) != 0) return Result.Error;
                        if (queueL.Count > 0)
                        {
                            var beginX = sx + nBottomWidth;
                            var actualWidth = queueL.Dequeue() - nStartX;
                            if (IGLib.IG_DIB_row_set(_nHiGear_Org, beginX, y, actualWidth, ptrLineHead, DrariVan.ImageGear.enumPixel.IG_PIXEL_UNPACKED) != 0) return Result.Error;
                        }
                    }
                    y++;
                    iCnt++;
                }
                // Band 5 (s rows): a fixed sequence of alternating runs, in which the middle
                // minimum-value run widens by one pixel every two rows through iCnt / 2.
                y = loopEnd;
                loopEnd = y + nScale;
                iCnt = 0;
                while (y < loopEnd)
                {
                    if (IGLib.IG_DIB_row_set(_nHiGear_Org, nX, y, nScale, ptrLineHead, DrariVan.ImageGear.enumPixel.IG_PIXEL_UNPACKED) != 0) return Result.Error;
                    if (IGLib.IG_DIB_row_set(_nHiGear_Org, sx, y, nScale * 2, ptrLineBottom, DrariVan.ImageGear.enumPixel.IG_PIXEL_UNPACKED) != 0) return Result.Error;
                    var beginX = sx + nScale * 2;
                    var headWidth = nScale * 3 + iCnt / 2;
                    if (IGLib.IG_DIB_row_set(_nHiGear_Org, beginX, y, headWidth, ptrLineHead, DrariVan.ImageGear.enumPixel.IG_PIXEL_UNPACKED) != 0) return Result.Error;
                    beginX += headWidth;
                    if (IGLib.IG_DIB_row_set(_nHiGear_Org, beginX, y, nScale * 2, ptrLineBottom, DrariVan.ImageGear.enumPixel.IG_PIXEL_UNPACKED) != 0) return Result.Error;
                    beginX += nScale * 2;
                    if (IGLib.IG_DIB_row_set(_nHiGear_Org, beginX, y, nScale, ptrLineHead, DrariVan.ImageGear.enumPixel.IG_PIXEL_UNPACKED) != 0) return Result.Error;
                    y++;
                    iCnt++;
                }
                // Band 6 (3s rows): iCnt is not reset here, so its drift continues from band 5's
                // count. The s + iCnt / 2 pixels after the first minimum-value run at sx + 2s are
                // skipped and keep their existing values.
                y = loopEnd;
                loopEnd = y + nScale * 3;
                while (y < loopEnd)
                {
                    if (IGLib.IG_DIB_row_set(_nHiGear_Org, nX, y, nScale, ptrLineHead, DrariVan.ImageGear.enumPixel.IG_PIXEL_UNPACKED) != 0) return Result.Error;
                    if (IGLib.IG_DIB_row_set(_nHiGear_Org, sx, y, nScale * 2, ptrLineBottom, DrariVan.ImageGear.enumPixel.IG_PIXEL_UNPACKED) != 0) return Result.Error;
                    var beginX = sx + nScale * 2;
                    if (IGLib.IG_DIB_row_set(_nHiGear_Org, beginX, y, nScale, ptrLineHead, DrariVan.ImageGear.enumPixel.IG_PIXEL_UNPACKED) != 0) return Result.Error;
                    beginX += nScale * 2 + iCnt / 2;
                    if (IGLib.IG_DIB_row_set(_nHiGear_Org, beginX, y, nScale, ptrLineHead, DrariVan.ImageGear.enumPixel.IG_PIXEL_UNPACKED) != 0) return Result.Error;
                    beginX += nScale;
                    if (IGLib.IG_DIB_row_set(_nHiGear_Org, beginX, y, nScale * 2, ptrLineBottom, DrariVan.ImageGear.enumPixel.IG_PIXEL_UNPACKED) != 0) return Result.Error;
                    beginX += nScale * 2;
                    if (IGLib.IG_DIB_row_set(_nHiGear_Org, beginX, y, nScale, ptrLineHead, DrariVan.ImageGear.enumPixel.IG_PIXEL_UNPACKED) != 0) return Result.Error;
                    y++;
                    iCnt++;
                }
                // Band 7 (s rows): two minimum-value runs 4s wide; the second starts 5s right of
                // nX and drifts right by iCnt / 2 as iCnt keeps counting.
                y = loopEnd;
                loopEnd = y + nScale;
                while (y < loopEnd)
                {
                    var legWidth = nScale * 4;
                    if (IGLib.IG_DIB_row_set(_nHiGear_Org, nX, y, legWidth, ptrLineHead, DrariVan.ImageGear.enumPixel.IG_PIXEL_UNPACKED) != 0) return Result.Error;
                    var legX = nX + nScale * 5 + iCnt / 2;
                    if (IGLib.IG_DIB_row_set(_nHiGear_Org, legX, y, legWidth, ptrLineHead, DrariVan.ImageGear.enumPixel.IG_PIXEL_UNPACKED) != 0) return Result.Error;
                    y++;
                    iCnt++;
                }
            }
            finally
            {
                // Each buffer is freed only if it was allocated, which covers a failure between
                // the two allocations.
                if (ptrLineHead != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(ptrLineHead);
                }
                if (ptrLineBottom != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(ptrLineBottom);
                }
            }
            return Result.Success;
        }

        /// <summary>
        /// Yields nDiaY half-widths of an ellipse, sampled at the centre of each horizontal strip
        /// and truncated to int. For (4, 3) the radius is 2 and y runs over -2/3, 0 and 2/3, giving
        /// 1, 2, 1. An nDiaY of 0 yields nothing, and a negative nDiaX uses its absolute value.
        /// </summary>
        private static IEnumerable<int> GetEllipseCoordIterator(int nDiaX, int nDiaY)
        {
            var nRadiusX = Math.Abs(nDiaX * 0.5);
            var nDeltaY = 2.0 / nDiaY;
            var nY = -1.0 + nDeltaY * 0.5;

            for (var nCnt = 0; nCnt < nDiaY; nCnt++)
            {
                var nTmp = 1.0 - (nY * nY);
                yield return nTmp > 0 ? (int)(Math.Sqrt(nTmp) * nRadiusX) : 0;
                nY += nDeltaY;
            }
        }

        /// <summary>TWAINデバイスを列挙してstring型リストに返す
        /// </summary>
        public static Result GetTWAINList(IntPtr hWnd, ref List<string> strTwains)
        {
            // Fills strTwains with the TWAIN source names the library reports for the window.
            int ret = 0;
            string strTwain = "";

            // A null window handle returns Success before the list is cleared, so the caller's
            // list keeps its previous contents.
            if (hWnd == (IntPtr)0)
            {
                return Result.Success;
            }
            strTwains.Clear();

            // ウィンドウに設定されているTWAINソースを列挙します
            ret = IGTWAINLib.IG_TWAIN_source_get_first(hWnd, ref strTwain);
            // The first name is added only when it is non-empty; an empty name or a nonzero code
            // means no further sources are asked for.
            if (ret == 0 && strTwain != "")
            {
                strTwains.Add(strTwain);
            }

            // Continues until get_next returns a nonzero code, which also ends the loop when a
            // name comes back empty.
            while (ret == 0 && strTwain != "")
            {
                ret = IGTWAINLib.IG_TWAIN_source_get_next(hWnd, ref strTwain);
                if (ret == 0)
                {
                    strTwains.Add(strTwain);
                }
            }
            // Only a positive code is an error; other nonzero codes simply end the enumeration as
            // Success.
            if (ret > 0)
            {
                return Result.Error;
            }
            return Result.Success;
        }

        /// <summary>TWAINソースを開く
        /// </summary>
        public static Result ShowTWAINList(IntPtr hWnd)
        {
            // With no window handle this does nothing and reports Success; otherwise it opens a
            // source, passing null as the source name.
            int ret = 0;

            if (hWnd == (IntPtr)0)
            {
                return Result.Success;
            }
            ret = IGTWAINLib.IG_TWAIN_source_open(hWnd, null, true);
            if (ret > 0)
            {
                return ProcImageGearException(ret);
            }
            return Result.Success;
        }

        /// <summary>TWAINデバイスをデフォルトで取得する
        /// </summary>
        public static Result GetDefaultTWAIN(IntPtr hWnd, ref string strDefaulTWAIN)
        {
            // Writes the default TWAIN source name into strDefaulTWAIN. A null window returns
            // Success and leaves the caller's string unchanged.
            int ret = 0;

            if (hWnd == (IntPtr)0)
            {
                return Result.Success;
            }
            ret = IGTWAINLib.IG_TWAIN_source_get_default(hWnd, ref strDefaulTWAIN);
            if (ret > 0)
            {
                return ProcImageGearException(ret);
            }
            return Result.Success;
        }
    }
}
