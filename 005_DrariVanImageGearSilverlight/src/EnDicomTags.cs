/*
 * Converts DICOM tag enum values to and from text. TryParse accepts eight hex digits, with or
 * without a 0x prefix, trying the two shared compiled patterns in that order. GetTag formats a tag
 * as "(gggg,eeee)". GetName and GetJapaneseName look a tag up in their dictionaries and fall back
 * to the enum's ToString when the tag has no entry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

using LanvoTor;
using EnDicomTags = DrariVan.ImageGear.enumDcmTag;

namespace LanvoTor
{
    /// <summary>
    /// Utility methods for EnDicomTags: parsing, formatting and name lookup.
    /// </summary>
    public static partial class EnDicomTagsUtility
    {
        /// <summary>
        /// 8桁16進数0xhhhhhhhhを正確に表す文法です。
        /// </summary>
        private static readonly Regex TAG_NOTATION = new Regex("^0x([0-9A-F]{4})([0-9A-F]{4})$", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// 8桁16進数hhhhhhhhを正確に表す文法です。
        /// </summary>
        private static readonly Regex EIGHT_HEX_DIGIT = new Regex("^[0-9A-F]{8}$", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// DICOM Tagと名称の対応辞書です<br/>
        /// </summary>
        private static readonly Dictionary<EnDicomTags, string> NAME_DICTIONARY = new Dictionary<EnDicomTags, string> { 
        };

        /// <summary>
        /// DICOM Tagと日本語名の対応辞書です<br/>
        /// </summary>
        private static readonly Dictionary<EnDicomTags, string> JAPANESE_NAME_DICTIONARY = new Dictionary<EnDicomTags, string> {
        };

        /// <summary>
        /// 8桁の16進数で表された文字列から EnDicomTag への変換を試みます<br/>
        /// </summary>
        /// <param name="str">文字列</param>
        /// <param name="enResult">結果</param>
        /// <returns>変換が成功した場合は true、それ以外は false。</returns>
        public static bool TryParse(string str, out EnDicomTags enResult)
        {
            // The 0x form is tried first. Its two four-digit groups are joined before parsing
            // because UInt32.Parse with HexNumber rejects a 0x prefix. A null str makes
            // Regex.Match throw instead of returning false.
            Match match = TAG_NOTATION.Match(str);
            if (match.Success)
            {
                // For example, "0x0010ABCD" captures "0010" and "ABCD", which parse to 0x0010ABCD.
                // Both patterns allow exactly eight digits, so the value always fits in a uint.
                enResult = (EnDicomTags)UInt32.Parse(match.Groups[1].Value + match.Groups[2].Value, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                return true;
            }
            else if (EIGHT_HEX_DIGIT.IsMatch(str))
            {
                enResult = (EnDicomTags)UInt32.Parse(str, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                return true;
            }
            else
            {
                // On failure the out value is the enum's zero value.
                enResult = default(EnDicomTags);
                return false;
            }
        }

        /// <summary>
        /// 16進数の8桁の文字列として出力します。(hhhh,hhhh)のようなニーモニックで出力します。<br/>
        /// </summary>
        public static string GetTag(this EnDicomTags enTag)
        {
            // X8 pads with leading zeros, so the comma always separates group from element. For
            // example, 0x00100010 becomes "00100010", then "(0010,0010)".
            return "(" + ((uint)enTag).ToString("X8", CultureInfo.InvariantCulture).Insert(4, ",") + ")";
        }

        /// <summary>
        /// DICOM Tagの名前を英語で返します。<br/>
        /// </summary>
        public static string GetName(this EnDicomTags enTag)
        {
            if (NAME_DICTIONARY.ContainsKey(enTag))
            {
                return NAME_DICTIONARY[enTag];
            }
            else
            {
                // For an undefined enum value, ToString returns the decimal number rather than a
                // name.
                return enTag.ToString();
            }
        }

        /// <summary>
        /// DICOM Tagの名前を日本語で返します。<br/>
        /// </summary>
        public static string GetJapaneseName(this EnDicomTags enTag)
        {
            if (JAPANESE_NAME_DICTIONARY.ContainsKey(enTag))
            {
                return JAPANESE_NAME_DICTIONARY[enTag];
            }
            else
            {
                // The fallback is the enum's ToString, as for GetName, not a Japanese text.
                return enTag.ToString();
            }
        }
    }
}
