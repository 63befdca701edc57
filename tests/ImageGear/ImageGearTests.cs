/*
 * Tests three helpers: splitting a patient name into its three '='-separated forms, parsing
 * hexadecimal tag text into tag enum values and printing them, and converting font size and style
 * between the application's values and the font structure in both directions.
 */
using DrariVan.ImageGear;
using LanvoTor;
using Xunit;

namespace NeoTests.ImageGear
{
    public class DicomPatientNameTests
    {
        [Fact]
        public void NameSplitsIntoItsThreeForms()
        {
            var name = new DicomPatientName("Yamada^Taro=山田^太郎=やまだ^たろう");

            Assert.Equal("Yamada^Taro", name.SingleByteCharacterRepresentation);
            Assert.Equal("山田^太郎", name.IdeographicRepresentation);
            Assert.Equal("やまだ^たろう", name.PhoneticRepresentation);
        }

        /// <summary>
        /// Missing trailing forms, or a null name, give empty strings, never null.
        /// </summary>
        [Theory]
        [InlineData(null, "", "", "")]
        [InlineData("Yamada^Taro", "Yamada^Taro", "", "")]
        [InlineData("Yamada^Taro=山田^太郎", "Yamada^Taro", "山田^太郎", "")]
        public void MissingFormsAreEmpty(string strName, string strSingle, string strIdeographic, string strPhonetic)
        {
            var name = new DicomPatientName(strName);

            Assert.Equal(strSingle, name.SingleByteCharacterRepresentation);
            Assert.Equal(strIdeographic, name.IdeographicRepresentation);
            Assert.Equal(strPhonetic, name.PhoneticRepresentation);
        }
    }

    public class EnDicomTagsUtilityTests
    {
        [Theory]
        [InlineData("0x00100010")]
        [InlineData("0X00100010")]
        [InlineData("00100010")]
        public void TagIsReadFromHexAndPrintedAsGroupAndElement(string strTag)
        {
            enumDcmTag enTag;

            Assert.True(EnDicomTagsUtility.TryParse(strTag, out enTag));
            // The expected text comes from the last eight hex digits, upper-cased: "0x00100010"
            // gives "(0010,0010)"; a 0x or 0X prefix is optional.
            string strHex = strTag.Substring(strTag.Length - 8).ToUpperInvariant();
            Assert.Equal("(" + strHex.Substring(0, 4) + "," + strHex.Substring(4) + ")", enTag.GetTag());
        }

        [Fact]
        public void NameFallsBackToTheEnumName()
        {
            enumDcmTag enTag;
            EnDicomTagsUtility.TryParse("00100010", out enTag);

            Assert.Equal(enumDcmTag.DCM_TAG_PatientsName, enTag);
            // With no stored name, both the name and the Japanese name fall back to the enum
            // identifier.
            Assert.Equal("DCM_TAG_PatientsName", enTag.GetName());
            Assert.Equal("DCM_TAG_PatientsName", enTag.GetJapaneseName());
        }

        [Theory]
        [InlineData("(0010,0010)")]
        [InlineData("0x0010001")]
        public void OtherTextIsNoTag(string strTag)
        {
            enumDcmTag enTag;

            Assert.False(EnDicomTagsUtility.TryParse(strTag, out enTag));
            // A failed parse leaves the default enum value in the out argument; the parenthesized
            // form and a seven-digit value are both rejected.
            Assert.Equal(default(enumDcmTag), enTag);
        }
    }

    public class ArtPropertiesInfoTests
    {
        /// <summary>
        /// In these pairs the height is minus the point size times 4/3, rounded: 8 gives -10.67, so
        /// -11.
        /// </summary>
        [Theory]
        [InlineData(8, -11)]
        [InlineData(9, -12)]
        [InlineData(12, -16)]
        [InlineData(72, -96)]
        public void FontSizeConvertsToFontHeightAndBack(int nFontSize, int nHeight)
        {
            var info = new ArtPropertiesInfo { nFontSize = nFontSize };

            info.MakeFontInfo(ArtPropertiesInfo.enumChangeData.APP_TO_IG);
            Assert.Equal(nHeight, info.ma.lfFont.lfHeight);

            // Zeroed so the assertion can only pass if the reverse conversion sets it.
            info.nFontSize = 0;
            info.MakeFontInfo(ArtPropertiesInfo.enumChangeData.IG_TO_APP);
            Assert.Equal(nFontSize, info.nFontSize);
        }

        [Fact]
        public void UnknownSizesFallBackToNinePoints()
        {
            // 13 is not a known size, so 9 points is used in both directions.
            var info = new ArtPropertiesInfo { nFontSize = 13 };
            info.MakeFontInfo(ArtPropertiesInfo.enumChangeData.APP_TO_IG);
            Assert.Equal(-12, info.ma.lfFont.lfHeight);

            info.ma.lfFont.lfHeight = -14;
            info.MakeFontInfo(ArtPropertiesInfo.enumChangeData.IG_TO_APP);
            Assert.Equal(9, info.nFontSize);
        }

        /// <summary>
        /// The style acts as two bits: 1 adds italic and 2 adds bold, so 3 gives bold italic.
        /// </summary>
        [Theory]
        [InlineData(0, ArtPropertiesInfo.FW_NORMAL, 0)]
        [InlineData(1, ArtPropertiesInfo.FW_NORMAL, 1)]
        [InlineData(2, ArtPropertiesInfo.FW_BOLD, 0)]
        [InlineData(3, ArtPropertiesInfo.FW_BOLD, 1)]
        public void FontStyleConvertsToWeightAndItalicAndBack(int nFontStyle, int nWeight, byte nItalic)
        {
            var info = new ArtPropertiesInfo { nFontSize = 12, nFontStyle = nFontStyle };

            info.MakeFontInfo(ArtPropertiesInfo.enumChangeData.APP_TO_IG);
            Assert.Equal(nWeight, info.ma.lfFont.lfWeight);
            Assert.Equal(nItalic, info.ma.lfFont.lfItalic);

            // -1 matches no style, so the reverse conversion must set it.
            info.nFontStyle = -1;
            info.MakeFontInfo(ArtPropertiesInfo.enumChangeData.IG_TO_APP);
            Assert.Equal(nFontStyle, info.nFontStyle);
        }
    }
}
