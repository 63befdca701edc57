/*
 * Static helpers around the AdrImageGear wrapper that write rotated, trimmed, thumbnail, exported
 * or temporary copies of an image and rewrite DICOM pixel data and headers. Methods that take a
 * path create their own AdrImageGear and dispose it in a finally block. Instances passed in by the
 * caller are used but not disposed. Export naming and format come from AdrIni.Param. Trimming
 * converts an on-screen Border frame into source-pixel coordinates before saving.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace LanvoTor
{
    public static class AdrIGCommon
    {
        /// <summary>
        /// 切り取り保存
        /// </summary>
        /// <param name="strSrcFileName">切り取り元パス</param>
        /// <param name="strDstFileName">出力先ファイル名</param>
        /// <param name="nAngle">切り取り角度</param>
        /// <param name="x">切り取り元ファイルの切り取り起点座標X</param>
        /// <param name="y">切り取り元ファイルの切り取り起点座標Y</param>
        /// <param name="width">切り取りサイズ幅</param>
        /// <param name="height">切り取りサイズ高さ</param>
        public static bool FileSave_Rotate_trimming(string strSrcFileName, string strDstFileName, double nAngle, uint x, uint y, uint width, uint height)
        {
            AdrImageGear.Result rslt;
            AdrImageGear imgData = null;
            try
            {
                // The constructor loads the source file; if it throws, imgData stays null, the
                // finally block skips Dispose and the method returns false.
                imgData = new AdrImageGear(strSrcFileName);

                //切り取り、保存
                rslt = imgData.SaveFile_Rotate_trimming(strDstFileName, nAngle, x, y, width, height);
                if (rslt == AdrImageGear.Result.Error)
                {
                    return false;
                }
            }
            catch
            {
                // Every exception is swallowed without being reported, so a caller only sees false
                // and cannot tell a load failure from a save failure.
                return false;
            }
            finally
            {
                if(imgData != null)
                {
                    // Runs on every exit path, including the early false return above, so the
                    // loaded image is released before control leaves.
                    imgData.Dispose();
                }
            }
            return true;
        }


        /// <summary>
        /// サムネイル保存処理(リサイズ)　アスペクト比維持
        /// </summary>
        /// <param name="strSrcFileName">変更前パス</param>
        /// <param name="strDstFileName">変更後パス</param>
        /// <param name="nWidth">画像幅</param>
        /// <param name="nHeight">画像高さ</param>
        public static bool SaveFile_thumbNail(string strSrcFileName, string strDstFileName, int nWidth, int nHeight)
        {
            AdrImageGear.Result tmpRslt;
            AdrImageGear imgData = null;
            try
            {
                // Same open, save and dispose pattern as FileSave_Rotate_trimming; nWidth and
                // nHeight are passed through unchanged.
                imgData = new AdrImageGear(strSrcFileName);

                //サムネイル作成・保存
                tmpRslt = imgData.SaveFile_thumbNail_PreserveAspectRatio(strDstFileName, nWidth, nHeight);
                if (tmpRslt == AdrImageGear.Result.Error)
                {
                    return false;
                }

            }
            catch
            {
                return false;
            }
            finally
            {
                if (imgData != null)
                {
                    imgData.Dispose();
                }
            }

            return true;
        }
        

        /// <summary>
        /// 画像出力ファイル形式に従って、ファイルを出力する処理
        /// JPEG個別設定対応済み
        /// </summary>
        /// <param name="cImageGear">ImageGearオブジェクト</param>
        /// <param name="strDispPttId">表示被検者ID</param>
        /// <param name="nImgId">画像ID</param>
        /// <param name="nImgType">画像種別</param>
        public static bool OutputFileProc(AdrImageGear cImageGear, string strDispPttId, int nImgId, int nImgType)
        {
            // Delegates with nDentalPos 0, so the generated name gets the position suffix "00".
            return OutputFileProc(cImageGear, strDispPttId, nImgId, nImgType, 0);
        }


        public static bool OutputFileProc(AdrImageGear cImageGear, string strDispPttId, int nImgId, int nImgType, int nDentalPos)
        {
            try
            {
                // strFilePath stays empty and every output flag stays false unless
                // CommonOutputFileType is "1" or "2", so for any other value the type check below
                // fails and the method returns true without writing anything.
                string strFilePath = "";
                string strFileName = "";
                uint jpgQualum = 0;
                bool bJpgOutputCamera = false;
                bool bJpgOutputCephalo = false;
                bool bJpgOutputDental = false;
                bool bJpgOutputPanorama = false;

                // 画像ファイル名の文字列を組み立てる
                if (AdrIni.Param.CommonOutputFileFormat == "1")
                {
                    // 患者IDのフォーマット変換入れる
                    strFileName = strDispPttId.PadLeft(AdrIni.Param.DispPttID_ValidDigits, '0') + "_" + (nImgId % 10000).ToString("0000");
                }
                else
                {
                    // With any format setting other than "1" the ID is used as given, without zero
                    // padding.
                    strFileName = strDispPttId + "_" + (nImgId % 10000).ToString("0000");
                }

                //ファイル名の重複を回避するため、画像種別、歯位置の情報を付足す。
                strFileName = strFileName + nImgType.ToString("0");
                // Example: ID "123", 8 valid digits with format "1", nImgId 123456, nImgType 1,
                // nDentalPos 5 gives "00000123_3456", then "1", then "05", i.e.
                // "00000123_3456105". Only the last four digits of the image ID survive the
                // modulo. The suffixes keep a fixed width only for types 0 to 9 and positions 0 to
                // 99.
                strFileName = strFileName + nDentalPos.ToString("00");

                // 画像出力ファイル形式に従って、ファイルを出力させる
                if (AdrIni.Param.CommonOutputFileType == "0")
                {
                    //画像出力しない場合は何もしない
                }
                else if (AdrIni.Param.CommonOutputFileType == "1")
                {
                    strFilePath = AdrIni.Param.JpgOutputPath;
                    bJpgOutputCamera = AdrIni.Param.JpgOutputCamera;
                    bJpgOutputCephalo = AdrIni.Param.JpgOutputCephalo;
                    bJpgOutputDental = AdrIni.Param.JpgOutputDental;
                    bJpgOutputPanorama = AdrIni.Param.JpgOutputPanorama;
                    // An exception from this conversion lands in the catch below, which reports
                    // through AdrException.Process and returns false.
                    jpgQualum = System.Convert.ToUInt32(AdrIni.Param.JpgOutputQuality);
                    strFileName = strFileName + ".jpg";
                }
                else if (AdrIni.Param.CommonOutputFileType == "2")
                {
                    // The BMP settings are stored in the same bJpg* flags so one type check serves
                    // both formats; jpgQualum stays 0 and is not used for BMP.
                    strFilePath = AdrIni.Param.BmpOutputPath;
                    bJpgOutputCamera = AdrIni.Param.BmpOutputCamera;
                    bJpgOutputCephalo = AdrIni.Param.BmpOutputCephalo;
                    bJpgOutputDental = AdrIni.Param.BmpOutputDental;
                    bJpgOutputPanorama = AdrIni.Param.BmpOutputPanorama;
                    strFileName = strFileName + ".bmp";
                }

                // && binds tighter than ||, so each type is paired with its own flag: 0 panorama,
                // 1 dental, 2 camera, 3 cephalo. Any other nImgType writes nothing and still
                // returns true.
                if (nImgType == 0 && bJpgOutputPanorama == true
                    || nImgType == 1 && bJpgOutputDental == true
                    || nImgType == 2 && bJpgOutputCamera == true
                    || nImgType == 3 && bJpgOutputCephalo == true)
                {

                    //出力フォルダが存在しない場合は作成する
                    System.IO.Directory.CreateDirectory(strFilePath);

                    // 画像保存処理
                    if (AdrIni.Param.CommonOutputFileType == "1")
                    {
                        // The caller's cImageGear is written to strFilePath joined with the
                        // generated name and is not disposed here.
                        if (cImageGear.SaveFile(System.IO.Path.Combine(strFilePath, strFileName), AdrImageGear.enumAdrSaveFormats.SAVE_JPG, jpgQualum) == AdrImageGear.Result.Error)
                        {
                            return false;
                        }
                    }
                    else if (AdrIni.Param.CommonOutputFileType == "2")
                    {
                        if (cImageGear.SaveFile(System.IO.Path.Combine(strFilePath, strFileName), AdrImageGear.enumAdrSaveFormats.SAVE_BMP_UNCOMP) == AdrImageGear.Result.Error)
                        {
                            return false;
                        }
                    }
                }
            }
            catch( Exception _Ex)
            {
                // Unlike the two file helpers above, exceptions here are passed to
                // AdrException.Process before false is returned.
                AdrException.Process(_Ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 表示されている画像を指定領域でトリミングし、テンポラリファイルに保存する
        /// </summary>
        /// <param name="nAngle">回転角度</param>
        /// <param name="ig">ImageGearインスタンス</param>
        /// <param name="imgImage">保存する画像</param>
        /// <param name="borderTrimming">トリミング枠</param>
        /// <param name="grdImage">画像グリッド</param>
        /// <param name="strTempFileName">テンポラリファイル名</param>
        public static bool SaveImageToFileTrim(int nAngle, AdrImageGear ig, Image imgImage, int nImageWidth, int nImageHeight, Border borderTrimming, Grid grdImage, out string strTempFileName) {
            // Maps negative angles into range by adding 360 once. An angle still outside 0 to 359
            // makes nAngle / 90 fall outside 0 to 3, and the switch returns false. Example: -90
            // becomes 270 (case 3), but -450 becomes -90 and fails.
            if (nAngle < 0) nAngle = 360 + nAngle;

            strTempFileName = null;

            // 拡大率
            double expandationRatioX, expandationRatioY;
            if (imgImage.ActualWidth > 0) {
                // The ratio converts displayed units to source pixels. An image 2000 pixels wide
                // shown 500 units wide gives 4, so a 100-unit frame edge becomes 400 pixels. An
                // image not yet laid out (ActualWidth 0) returns false instead of dividing by
                // zero.
                expandationRatioX = (double)nImageWidth / imgImage.ActualWidth;
            } else {
                return false;
            }
            if (imgImage.ActualHeight > 0) {
                expandationRatioY = (double)nImageHeight / imgImage.ActualHeight;
            } else {
                return false;
            }


            // トリミング枠の座標を取得
            Thickness borderThickness = borderTrimming.BorderThickness;
            // Corners are taken inside the border strokes using grdImage.Width and Height, so the
            // grid needs explicit sizes for these points to be numbers.
            Point pointBL = new Point(borderThickness.Left, grdImage.Height - borderThickness.Bottom); // 左下
            Point pointTL = new Point(borderThickness.Left, borderThickness.Top); // 左上
            Point pointTR = new Point(grdImage.Width - borderThickness.Right, borderThickness.Top); // 右上

            // トリミング枠の座標を画像グリッドからみた時の座標に変換
            GeneralTransform transrate = borderTrimming.TransformToVisual(imgImage);

            // トリミング枠の座標を実際の画像の座標に変換
            uint width = (uint)((transrate.Transform(pointTR) - transrate.Transform(pointTL)).Length * expandationRatioX);
            // Edge lengths come from transformed vector lengths, so they hold even if the frame is
            // rotated or scaled relative to the image. Width uses the X ratio and height the Y
            // ratio, and the uint cast drops the fraction.
            uint height = (uint)((transrate.Transform(pointBL) - transrate.Transform(pointTL)).Length * expandationRatioY);
            Vector absPointTL = (Vector)transrate.Transform(pointTL);
            absPointTL.X *= expandationRatioX;
            absPointTL.Y *= expandationRatioY;

            // 画像を回転させたときに座標を回転させる
            Matrix rtMatrix = new Matrix();
            rtMatrix.Rotate(nAngle);
            // 回転後の座標値
            Vector rotatedImage = rtMatrix.Transform(new Vector(nImageWidth, nImageHeight));
            double absRotatedImageWidth = Math.Abs(rotatedImage.X);
            double absRotatedImageHeight = Math.Abs(rotatedImage.Y);


            // 画像の座標の原点は常に画像の左上なので、回転に合わせて補正
            Point correctionPoint = new Point();
            // Part of the rotated image lies at negative coordinates, and each quadrant adds the
            // offset that moves it back to the origin. Example: 400 by 300 at 90 degrees takes
            // case 1 and gets about (300, 0), so the corner rotated to (-300, 0) lands at (0, 0).
            // At 0 degrees the offset is (0, 0).
            switch (nAngle / 90) {
            case 0:
                correctionPoint = new Point(nImageHeight * Math.Sin(nAngle * Math.PI / 180), 0);
                break;
            case 1:
                correctionPoint = new Point(absRotatedImageWidth, Math.Abs(nImageHeight * Math.Cos(nAngle * Math.PI / 180)));
                break;
            case 2:
                correctionPoint = new Point(Math.Abs(nImageWidth * Math.Cos(nAngle * Math.PI / 180)), absRotatedImageHeight);
                break;
            case 3:
                correctionPoint = new Point(0, Math.Abs(nImageWidth * Math.Sin(nAngle * Math.PI / 180)));
                break;
            default:
                return false;
            }

            // The frame's top-left, already scaled to source pixels, is rotated with the image and
            // shifted by the quadrant offset; this point becomes the crop origin below.
            Point correctedTL = correctionPoint + rtMatrix.Transform(absPointTL);

            // テンポラリファイルに保存
            try {
                // GetTempFileName creates an empty file on disk. On success its path is handed out
                // through strTempFileName and the file is left for the caller to remove.
                strTempFileName = Path.GetTempFileName();
            }
            catch (System.IO.IOException) {
                // The failure is shown in a small message box with an OK button before false is
                // returned.
                AdrMessageBox.ShowSmall("{0026}", "", AdrMessageBox.EnBtnFlag.OK);

                // 途中で作ったファイルを消去する
                if (strTempFileName != null) {
                    File.Delete(strTempFileName);
                }
                return false;
            }

            AdrImageGear.Result rslt;
            // Angle 0 uses the plain trim save and any other angle the rotate-and-trim save.
            // Negative origin coordinates are clamped to 0 before the uint cast, while width and
            // height are passed as computed.
            if (nAngle == 0) {
                rslt = ig.SaveFile_trimming(
                    strTempFileName,
                    (uint)Math.Max(correctedTL.X, 0),
                    (uint)Math.Max(correctedTL.Y, 0),
                    width, height);
            } else {
                rslt = ig.SaveFile_Rotate_trimming(
                    strTempFileName,
                    nAngle,
                    (uint)Math.Max(correctedTL.X, 0),
                    (uint)Math.Max(correctedTL.Y, 0),
                    width, height);
            }

            if (rslt == AdrImageGear.Result.Error) {
                // A failed save deletes the temporary file, so only a successful call leaves a
                // file behind.
                File.Delete(strTempFileName);
                return false;
            }

            return true;
        }

        public static bool SaveImageToFileNoTrim(AdrImageGear ig, out string strTempFileName) {
            return SaveImageToFileNoTrim(0, ig, out strTempFileName);
        }

        public static bool SaveImageToFileNoTrim(int nAngle, AdrImageGear ig, out string strTempFileName) {
            strTempFileName = null;
            // テンポラリファイルに保存
            try {
                // Same temporary-file handling as SaveImageToFileTrim: the empty file is created
                // here, removed if the save fails, and left to the caller on success.
                strTempFileName = Path.GetTempFileName();
            }
            catch (System.IO.IOException) {
                AdrMessageBox.ShowSmall("{0026}", "", AdrMessageBox.EnBtnFlag.OK);

                // 途中で作ったファイルを消去する
                if (strTempFileName != null) {
                    File.Delete(strTempFileName);
                }
                return false;
            }
            // The whole image is rotated by nAngle and written without trimming; the two-argument
            // overload passes 0.
            if (ig.SaveFile_Rotate(strTempFileName, nAngle) == AdrImageGear.Result.Error) {
                File.Delete(strTempFileName);
                return false;
            }
            return true;
        }

        // DICOMを保存
        public static bool changeDicomDataValue(string strFile, string strUIDInfo, string strCurrentDateTime)
        {

            AdrImageGear imagegear = null;

            try
            {

                int nRet = 0;
                // The file is loaded, every pixel is shifted and the header restored. The result
                // is saved back over strFile, and then the saved bytes are patched on disk.
                imagegear = new AdrImageGear(strFile);
                Int16 pixelValue = 0;
                // Walks every pixel row by row through the IGLib calls on HiGear. Any positive
                // return code is reported through ProcImageGearException and ends the method with
                // false, before anything has been saved to strFile.
                for (int y = 0; y < imagegear.nImageHeight; y++)
                {
                    for (int x = 0; x < imagegear.nImageWidth; x++)
                    {
                        nRet = DrariVan.ImageGear.Library.IGLib.IG_DIB_pixel_get(imagegear.HiGear, x, y, ref pixelValue);
                        if (nRet > 0)
                        {
                            AdrImageGear.ProcImageGearException(nRet);
                            return false;
                        }

                        // Subtracts 0x0400 from each pixel in Int16 arithmetic. The compound
                        // assignment is unchecked by default, so values below -31744 wrap around
                        // instead of throwing.
                        pixelValue -= 0x0400;

                        nRet = DrariVan.ImageGear.Library.IGLib.IG_DIB_pixel_set(imagegear.HiGear, x, y, ref pixelValue);
                        
                        if (nRet > 0)
                        {
                            AdrImageGear.ProcImageGearException(nRet);
                            return false;
                        }
                    }
                }

                // Runs after the pixel loop and before saving, so the saved file carries both the
                // shifted pixels and the header restored with strUIDInfo and strCurrentDateTime.
                imagegear.RestoreOnDemandFusionedDicomHeader(strUIDInfo, strCurrentDateTime);
                if (imagegear.saveDicom(strFile) == AdrImageGear.Result.Error)
                {
                    return false;
                }
                // Must follow saveDicom because it edits the bytes of the file just written. An
                // exception here still lands in the catch and returns false, even though strFile
                // was already replaced.
                changePixelRepresentation(strFile);

            }
            catch (Exception _Ex)
            {
                AdrException.Process(_Ex);
                return false;
            }
            finally
            {
                if (imagegear != null)
                {
                    imagegear.Dispose();
                    imagegear = null;
                }
            }
            return true;
        }

        private static void changePixelRepresentation(string strFile)
        {
            // Reads the whole file into memory and rewrites it at most once, at the first match.
            // If no match is found, the file is left unchanged.
            FileStream cFile = new FileStream(strFile, FileMode.Open);
            byte[] bData = new byte[cFile.Length];
            cFile.Read(bData, 0, (int)cFile.Length);
            cFile.Close();

            // The bound keeps i + 9 inside the array for every read and write in the loop.
            for (int i = 0; i < bData.Length - 9; i++)
            {
                // A match needs these four leading bytes followed by one of two four-byte
                // sequences. In both branches the next two bytes are set to 0x01, 0x00 and the
                // buffer is written back with FileMode.Create, replacing the file's contents.
                if (bData[i] == 0x28 && bData[i + 1] == 0 && (bData[i + 2] == 0x03) && (bData[i + 3] == 0x01))
                {
                    if (bData[i + 4] == 0x02 && (bData[i + 5] == 0x00) && (bData[i + 6] == 0x00) && (bData[i + 7] == 0x00))
                    {
                        bData[i + 8] = 0x01;
                        bData[i + 9] = 0x00;
                        FileStream cFile2 = new FileStream(strFile, FileMode.Create);
                        cFile2.Write(bData, 0, bData.Length);
                        cFile2.Close();
                        return;
                    }
                    else if (bData[i + 4] == 0x55 && (bData[i + 5] == 0x53) && (bData[i + 6] == 0x02) && (bData[i + 7] == 0x00))
                    {
                        bData[i + 8] = 0x01;
                        bData[i + 9] = 0x00;
                        FileStream cFile2 = new FileStream(strFile, FileMode.Create);
                        cFile2.Write(bData, 0, bData.Length);
                        cFile2.Close();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the header of strSrcDicomPath from lstDDE and saves over the same path. There
        /// is no catch, so an exception from loading, writing elements or saving reaches the caller
        /// after the finally block disposes the instance.
        /// </summary>
        public static AdrImageGear.Result revertOnDemandFusionedDDE(string strSrcDicomPath, List<DicomDataElement> lstDDE)
        {
            AdrImageGear imageGear = null;
            try
            {
                imageGear = new AdrImageGear(strSrcDicomPath);

                // The existing data set is destroyed and a fresh one created before lstDDE is
                // written, so the elements go into a new data set.
                imageGear.DCM_DS_destroy();
                imageGear.DCM_DS_create(3);
                AdrDicomHeader.WriteElements(imageGear, lstDDE);

                // Only when UnnormalizePixels is set are the pixels normalized with -1024 and the
                // image flagged as signed before saving; otherwise the pixel data is saved as
                // loaded.
                if (AdrIni.CallOnDemand3D.UnnormalizePixels)
                {
                    imageGear.IP_normalize(-1024);   // Recovery Image... 
                    imageGear.image_is_signed_set(true);
                }

                // An Error from saveDicom is returned directly; reaching the end gives
                // Result.Success.
                if (imageGear.saveDicom(strSrcDicomPath) == AdrImageGear.Result.Error)
                {
                    return AdrImageGear.Result.Error;
                }
            }
            finally
            {
                if (imageGear != null)
                {
                    imageGear.Dispose();
                    imageGear = null;
                }
            }

            return AdrImageGear.Result.Success;
        }
    }
}
