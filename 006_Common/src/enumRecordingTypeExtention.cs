/*
 * Gives each recording type a Japanese display label from a fixed dictionary.
 */
using System.Collections.Generic;

namespace LanvoTor
{
    public static class enumRecordingTypeExtention
    {
        private static readonly Dictionary<enumRecordingType, string> _dict 
            = new Dictionary<enumRecordingType, string>{
                {enumRecordingType.None, "不明"},
                {enumRecordingType.Cephalo, "セファロ"},
                {enumRecordingType.Panorama, "パノラマ"},
                {enumRecordingType.Dent, "デンタル"},
                {enumRecordingType.CT , "CT"}};
           
        public static string GetDisplayString(this enumRecordingType enType)
        {
            // Any value without an entry, such as one cast from an unlisted integer, gets the same
            // label as None.
            if (!_dict.ContainsKey(enType))
            {
                return "不明";
            }
            return _dict[enType];
        }
    }
}
