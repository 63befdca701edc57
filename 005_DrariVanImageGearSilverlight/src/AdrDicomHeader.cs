using System.Collections.Generic;

namespace LanvoTor
{
    /// <summary>
    /// DICOMヘッダの操作
    /// </summary>
    public static class AdrDicomHeader
    {
        /// <summary>
        /// DICOMデータ要素を画像のデータセットに書き込む
        /// </summary>
        /// <param name="ig">書き込み先の画像</param>
        /// <param name="lstDDE">DICOMデータ要素</param>
        public static AdrImageGear.Result WriteElements(AdrImageGear ig, List<DicomDataElement> lstDDE)
        {
            // Stops at the first element that fails, and elements written before it stay in the
            // data set. An empty list returns Success.
            foreach (DicomDataElement dde in lstDDE)
            {
                int nRet = dde.InsertToImage(ig.HiGear);
                if (nRet > 0)
                {
                    return AdrImageGear.ProcImageGearException(nRet);
                }
            }
            return AdrImageGear.Result.Success;
        }
    }
}
