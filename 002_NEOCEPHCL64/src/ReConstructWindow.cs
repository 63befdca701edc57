/*
 * Builds one image from a series of captured frames on a worker thread. The constructor stores the
 * frame pointers and starts the thread. ReConstruct overlays each frame one column further right
 * than the previous one, averages the overlapping samples, and writes a raw 16-bit file and an
 * 8-bit grayscale BMP into the folder named by PIC_PATH in section ORG_PIC of NEO_CEPH_C.ini.
 * m_bAplEnd is set in a finally block, so a caller polling it sees completion after failure as
 * well as success.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace LanvoTor
{
    /// <summary>
    /// 画像再構成
    /// 撮影で取り込んだフレーム（縦 1024 画素の短冊）を 1 フレーム 1 列ずつずらして重ね合わせ、
    /// ORG_PIC フォルダの 0001.raw（16bit）と 0001.bmp（8bit グレースケール）に書き出す。
    /// 処理はスレッドで行い、終わると m_bAplEnd を true にする
    /// </summary>
    public class ReConstructWindow
    {
        /// <summary>フレームの高さ[画素]</summary>
        private const int FRAME_HEIGHT = 1024;

        /// <summary>再構成終了フラグ</summary>
        public volatile bool m_bAplEnd = false;

        /// <summary>フレームのデータ</summary>
        private IntPtr[] _ppImageData;
        /// <summary>フレーム数</summary>
        private int _nImages;
        /// <summary>1フレームの画素数</summary>
        private int _nPixels;

        /// <summary>
        /// 再構成を開始する
        /// </summary>
        /// <param name="ppImageData">フレームのデータ（16bit 画素）</param>
        /// <param name="nCopiedImages">フレーム数</param>
        /// <param name="nPixelsPerImage">1フレームの画素数</param>
        /// <param name="iMode">撮影モード</param>
        /// <param name="iCnt">撮影回数</param>
        public ReConstructWindow(IntPtr[] ppImageData, int nCopiedImages, int nPixelsPerImage, int iMode, int iCnt)
        {
            _ppImageData = ppImageData;
            // A null array gives 0 frames, and the count never exceeds the array length; for
            // example, 500 requested with 480 pointers uses 480.
            _nImages = (ppImageData == null) ? 0 : Math.Min(nCopiedImages, ppImageData.Length);
            _nPixels = nPixelsPerImage;

            // A new Thread is a foreground thread by default, so the process does not exit until
            // it finishes.
            Thread thr = new Thread(ReConstruct);
            thr.Start();
        }

        /// <summary>
        /// フレームを重ね合わせて 0001.raw / 0001.bmp を作る
        /// </summary>
        private void ReConstruct()
        {
            try
            {
                StringBuilder sbPath = new StringBuilder(1024);
                IniFileHandler.GetPrivateProfileString("ORG_PIC", "PIC_PATH", "C:\\ORG_PIC", sbPath, 1024,
                    Path.Combine(AdrCommon.GetAppPath(), "NEO_CEPH_C.ini"));

                // Height is at most 1024 and at least 1, and width is the whole-number quotient.
                // For example, 65536 pixels gives 1024 × 64, and 480 frames then give an output
                // 480 + 63 = 543 columns wide; any pixels past width × height in a frame are not
                // read.
                int nHeight = Math.Max(1, Math.Min(FRAME_HEIGHT, _nPixels));
                int nFrameWidth = Math.Max(1, _nPixels / nHeight);
                int nWidth = (_nImages > 0) ? _nImages + nFrameWidth - 1 : nFrameWidth;

                // 1 フレームごとに 1 列ずらして加算し、重なった数で平均する
                double[] dSum = new double[nWidth * nHeight];
                int[] nCount = new int[nWidth];
                short[] shFrame = new short[nFrameWidth * nHeight];
                for (int f = 0; f < _nImages; f++)
                {
                    Marshal.Copy(_ppImageData[f], shFrame, 0, shFrame.Length);
                    for (int x = 0; x < nFrameWidth; x++)
                    {
                        // Frame f, column x lands in output column f + x. A single count per
                        // column is enough because every row of a column receives the same number
                        // of samples.
                        nCount[f + x]++;
                        for (int y = 0; y < nHeight; y++)
                        {
                            // The cast reads each 16-bit sample as unsigned, so a stored -1 counts
                            // as 65535.
                            dSum[y * nWidth + f + x] += (ushort)shFrame[y * nFrameWidth + x];
                        }
                    }
                }

                ushort[] usImage = new ushort[nWidth * nHeight];
                ushort usMin = ushort.MaxValue;
                ushort usMax = 0;
                for (int i = 0; i < usImage.Length; i++)
                {
                    int nNum = nCount[i % nWidth];
                    // i % nWidth gives the column, and the average is truncated toward zero.
                    usImage[i] = (ushort)((nNum > 0) ? dSum[i] / nNum : 0);
                    usMin = Math.Min(usMin, usImage[i]);
                    usMax = Math.Max(usMax, usImage[i]);
                }

                string strDir = sbPath.ToString();
                Directory.CreateDirectory(strDir);

                // 16bit 原画像
                using (BinaryWriter bw = new BinaryWriter(File.Create(Path.Combine(strDir, "0001.raw"))))
                {
                    foreach (ushort usPixel in usImage)
                    {
                        bw.Write(usPixel);
                    }
                }

                // 8bit ビットマップ（ボトムアップ、行は 4 バイト境界）
                int nStride = (nWidth + 3) / 4 * 4;
                int nOffset = 14 + 40 + 256 * 4;
                using (BinaryWriter bw = new BinaryWriter(File.Create(Path.Combine(strDir, "0001.bmp"))))
                {
                    bw.Write((byte)'B');
                    bw.Write((byte)'M');
                    bw.Write(nOffset + nStride * nHeight);
                    bw.Write(0);
                    bw.Write(nOffset);
                    bw.Write(40);
                    bw.Write(nWidth);
                    bw.Write(nHeight);
                    bw.Write((short)1);
                    bw.Write((short)8);
                    bw.Write(0);
                    bw.Write(nStride * nHeight);
                    bw.Write(2835);
                    bw.Write(2835);
                    bw.Write(256);
                    bw.Write(0);
                    // Palette entry i is gray level i, written as blue, green, red and a reserved
                    // byte.
                    for (int i = 0; i < 256; i++)
                    {
                        bw.Write((byte)i);
                        bw.Write((byte)i);
                        bw.Write((byte)i);
                        bw.Write((byte)0);
                    }
                    // The scale maps usMin to 0 and usMax to 255. With 1000 and 3550 the scale is
                    // 0.1, so 2275 becomes 127; a flat image gets scale 0 and comes out all black.
                    double dScale = (usMax > usMin) ? 255.0 / (usMax - usMin) : 0;
                    // Padding bytes past nWidth are never written, so they stay 0 in the reused
                    // line buffer.
                    byte[] bytLine = new byte[nStride];
                    for (int y = nHeight - 1; y >= 0; y--)
                    {
                        for (int x = 0; x < nWidth; x++)
                        {
                            bytLine[x] = (byte)((usImage[y * nWidth + x] - usMin) * dScale);
                        }
                        bw.Write(bytLine);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so the output files may be left partly
                // written.
                AdrCommon.LogOutput("ReConstruct Err : " + ex.Message, "NeoCephCL_Err.log");
            }
            finally
            {
                m_bAplEnd = true;
            }
        }
    }
}
