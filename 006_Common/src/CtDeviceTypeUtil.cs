/*
 * Maps numeric device IDs to a device-type enum, and CT types to their own file names.
 * GetDeviceType turns an ID into an enum value. IsCt treats any defined non-zero value as CT. The
 * two extension methods return the settings file and the correction program for a CT type, or null
 * for anything else.
 */
using System;

namespace LanvoTor
{
    /// <summary>
    /// デバイス種別欄挙型の拡張メソッド定義クラス：
    /// </summary>
    public static class CtDeviceTypeUtil
    {
        /// <summary>
        /// CT装置専用ini名を取得（CT装置以外はnull）
        /// </summary>
        /// <returns></returns>
        public static string GetIniFileName(this AdrDefine.EnCtDeviceType devicetype)
        {
            switch (devicetype)
            {
                case AdrDefine.EnCtDeviceType.AUGE: return "AUGE.ini";
                case AdrDefine.EnCtDeviceType.Alioth: return "Alioth.ini";
                case AdrDefine.EnCtDeviceType.AZ3000CT: return "AZ3000CT.ini";
                case AdrDefine.EnCtDeviceType.Alphard3030: return "Alphard.ini";
                // These two types share one settings file but use different correction programs,
                // as GetCalcFileName shows.
                case AdrDefine.EnCtDeviceType.Alphard2520: return "Alphard.ini";
                case AdrDefine.EnCtDeviceType.PSR9000N: return "PSR9000N.ini";
                // Covers the non-CT value and any enum value that is not declared.
                default: return null;
            }
        }

        /// <summary>
        /// CT装置専用補正パラメータファイル名を取得（CT装置以外はnull）
        /// </summary>
        /// <returns></returns>
        public static string GetCalcFileName(this AdrDefine.EnCtDeviceType devicetype)
        {
            switch (devicetype)
            {
                case AdrDefine.EnCtDeviceType.AUGE: return "NeoAugeCalc.exe";
                case AdrDefine.EnCtDeviceType.Alioth: return "NeoAliothCalc.exe";
                case AdrDefine.EnCtDeviceType.AZ3000CT: return "NeoAzCtCalc.exe";
                case AdrDefine.EnCtDeviceType.Alphard3030: return "NeoAlphardCalc.exe";
                case AdrDefine.EnCtDeviceType.Alphard2520: return "NeoAlphard2Calc.exe";
                case AdrDefine.EnCtDeviceType.PSR9000N: return "NeoPsrCalc.exe";
                default: return null;
            }
        }

        /// <summary>
        /// CT系装置かどうか
        /// </summary>
        /// <returns></returns>
        public static bool IsCt(this AdrDefine.EnCtDeviceType devicetype)
        {
            // Value 0 is the no-device value. Any other number must also be a declared member, so
            // a value cast from an unlisted integer returns false.
            try
            {
                //装置なしは0
                return ((int) devicetype != 0 && Enum.IsDefined(typeof (AdrDefine.EnCtDeviceType), devicetype));
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// CT系装置か設定するコード
        /// </summary>
        /// <param name="nDevId"></param>
        /// <returns></returns>
        public static AdrDefine.EnCtDeviceType GetDeviceType(int nDevId)
        {
            // Ranges are inclusive and tested in order. 221 gives the first type, exactly 250
            // gives the fourth, and 226, 251 or any other unlisted ID returns NotCt.
            if (220 <= nDevId && nDevId <= 225) { return AdrDefine.EnCtDeviceType.AUGE; }
            else if (230 <= nDevId && nDevId <= 233) { return AdrDefine.EnCtDeviceType.Alioth; }
            else if (240 <= nDevId && nDevId <= 243) { return AdrDefine.EnCtDeviceType.AZ3000CT; }
            else if ( 250 == nDevId ) { return AdrDefine.EnCtDeviceType.Alphard3030; }
            else if ( 260 == nDevId ) { return AdrDefine.EnCtDeviceType.Alphard2520; }
            else if ( 270 == nDevId ) { return AdrDefine.EnCtDeviceType.PSR9000N; }
            else { return AdrDefine.EnCtDeviceType.NotCt; }
        }
    }

}
