/*
 * Holds the text, font and drawing attributes of an annotation mark, and converts font settings
 * between the application's size and style form and the lfFont record inside ma. MakeFontInfo is
 * the entry point. Given APP_TO_IG, it reads nFontSize and nFontStyle and writes lfWeight,
 * lfHeight and lfItalic. Given any other value, it reads those three fields back into nFontSize
 * and nFontStyle. Height conversion uses a fixed table of point sizes and matching negative
 * heights, weight uses only the constants 400 and 700, and a separate static helper converts
 * heights by formula instead.
 */
#region Using directives

using System;
using DrariVan.ImageGear;

#endregion

namespace LanvoTor
{
    public class ArtPropertiesInfo
    {
        // 텍스트 내용
        public string strText;
        // true : 자동 줄바꿈 일어남 false : 그렇지 않음
        public bool blnWrap;
        // 도장에 들어가는 텍스트
        public string strTextStamp;
        // 글자 크기
        public int nFontSize;
        // 폰트 스타일(0: 일반체, 1: 이탤릭체, 2: 볼드체, 3: 볼드체+이탤릭체)
        public int nFontStyle;

        // 폰트 정보에 있는 Weight를 Neo에서 사용하는 FontStyle로 전환
        public void MakeFontInfo(enumChangeData enChangeData)
        {
            // Any value other than APP_TO_IG, including IG_TO_APP, takes the read-back branch.
            if (enChangeData == enumChangeData.APP_TO_IG)
            {
                int nBold = 0;
                int nHeight = 0;

                // Styles 2 and 3 mean bold and styles 1 and 3 mean italic, so any style outside 0
                // to 3 yields a normal, upright font.
                if (nFontStyle == 2 || nFontStyle == 3)
                    nBold = 1;

                nHeight = nFontSize;

                // 폰트 정보 설정
                ma.lfFont.lfWeight = GetTextWeightValue(nBold);
                // Type 0 maps points to a height through the table, so nFontSize 12 becomes -16.
                ma.lfFont.lfHeight = CnvTextHeightValue(0, nHeight);

                ma.lfFont.lfItalic = (byte)((nFontStyle == 1 || nFontStyle == 3) ? 1 : 0);
            }
            else
            {
                nFontSize = CnvTextHeightValue(1, ma.lfFont.lfHeight);
                // Only a weight of exactly 700 reads back as bold, so any other weight, such as
                // 600, gives style 0 or 1; likewise only lfItalic 1 counts as italic.
                if (ma.lfFont.lfWeight == FW_BOLD)
                    nFontStyle = (ma.lfFont.lfItalic == 1) ? 3 : 2;
                else
                    nFontStyle = (ma.lfFont.lfItalic == 1) ? 1 : 0;
            }
        }

        private int GetTextWeightValue(long lWeight)
        {
            // Any nonzero argument counts as bold.
            if (lWeight == 0)			// Not Bold
                return FW_NORMAL;
            else                      // Bold
                return FW_BOLD;

        }

        public const int FW_NORMAL = 400;
        public const int FW_BOLD = 700;

        /// <summary>
        /// iType 0 maps a point size to a negative height and any other iType maps back, and each
        /// table is the inverse of the other.
        /// </summary>
        private int CnvTextHeightValue(int iType, long lHeight)
        {
            int nHeight = 0;

            if (iType == 0)
            {
                // Sizes not in the table fall back to -12, so a size of 13 becomes -12 and later
                // reads back as 9, not 13.
                if (lHeight == 8)
                    nHeight = -11;
                else if (lHeight == 9)
                    nHeight = -12;
                else if (lHeight == 10)
                    nHeight = -13;
                else if (lHeight == 11)
                    nHeight = -15;
                else if (lHeight == 12)
                    nHeight = -16;
                else if (lHeight == 14)
                    nHeight = -19;
                else if (lHeight == 16)
                    nHeight = -21;
                else if (lHeight == 18)
                    nHeight = -24;
                else if (lHeight == 20)
                    nHeight = -27;
                else if (lHeight == 22)
                    nHeight = -29;
                else if (lHeight == 24)
                    nHeight = -32;
                else if (lHeight == 26)
                    nHeight = -35;
                else if (lHeight == 28)
                    nHeight = -37;
                else if (lHeight == 36)
                    nHeight = -48;
                else if (lHeight == 48)
                    nHeight = -64;
                else if (lHeight == 72)
                    nHeight = -96;
                else
                    nHeight = -12;
            }
            else
            {
                // Heights not in the table fall back to 9 points.
                if (lHeight == (-11))
                    nHeight = 8;
                else if (lHeight == (-12))
                    nHeight = 9;
                else if (lHeight == (-13))
                    nHeight = 10;
                else if (lHeight == (-15))
                    nHeight = 11;
                else if (lHeight == (-16))
                    nHeight = 12;
                else if (lHeight == (-19))
                    nHeight = 14;
                else if (lHeight == (-21))
                    nHeight = 16;
                else if (lHeight == (-24))
                    nHeight = 18;
                else if (lHeight == (-27))
                    nHeight = 20;
                else if (lHeight == (-29))
                    nHeight = 22;
                else if (lHeight == (-32))
                    nHeight = 24;
                else if (lHeight == (-35))
                    nHeight = 26;
                else if (lHeight == (-37))
                    nHeight = 28;
                else if (lHeight == (-48))
                    nHeight = 36;
                else if (lHeight == (-64))
                    nHeight = 48;
                else if (lHeight == (-96))
                    nHeight = 72;
                else
                    nHeight = 9;

            }
            return nHeight;
        }

        /// <summary>
        /// Positive input is treated as points and multiplied by -4/3, while zero or negative input
        /// is treated as a height and multiplied by -0.75, with halves rounded away from zero; for
        /// example 12 gives -16, -16 gives 12, and 10 gives -13.33, which rounds to -13.
        /// </summary>
        internal static int CnvTextHeightValue(double nHeight)
        {
            if (nHeight > 0) // convert from points
                return (int)Math.Round(nHeight * -4.0 / 3.0, MidpointRounding.AwayFromZero);
                //주석: div 96/72 or (dfHeight * 96) / 72 -- 4.0/3.0 == (96.0/72.0)    See below.
            else
                return (int)Math.Round(nHeight * -0.75, MidpointRounding.AwayFromZero);
            //주석: div -72 / 96 or (-dfHeight * 72) / 96 -- 0.75 == (72.0/96.0)        See above.
        }


        /// <summary>
        /// Selects the conversion direction for MakeFontInfo.
        /// </summary>
        public enum enumChangeData
        {
            IG_TO_APP = 0,
            APP_TO_IG = 1
        }

        /// <summary>
        /// ma carries the lfFont record that MakeFontInfo reads and writes, and it and the other
        /// structures are created here so that none of these fields starts out null.
        /// </summary>
        public ART_MARK_ATTRIBUTES ma = new ART_MARK_ATTRIBUTES();
        public ART_PROTRACTOR protractor = new ART_PROTRACTOR();
        public ART_ARROW arrow = new ART_ARROW();
        public ART_TEXTPRIVDATA TextPriv = new ART_TEXTPRIVDATA();
        public ART_POINTS Points = new ART_POINTS();
        public int[] nColor = new int[4];
    }
}
