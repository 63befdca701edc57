/*
 * Holds one DICOM data element (its tag, value representation, value length and value as text) and
 * writes it back into an image through native calls. The constructor stores these values and then
 * asks the native tag dictionary for a description and a recommended value multiplicity, which
 * ValidateItemCount relies on later. Several values are kept in the single string StringValue:
 * text VRs separate them with a backslash, while numeric and binary VRs separate them with '|'.
 * InsertToImage chooses by VR whether to pass that string on unchanged or to parse it into a typed
 * array with one of the private helpers. The public, mutable StringValue is the state shared by
 * validation, equality and insertion, so edits to it take effect at the next call to any of them.
 */
using System;
using System.Linq;
using System.Text;
using System.Globalization;

namespace LanvoTor
{
    public class DicomDataElement : IEquatable<DicomDataElement>
    {
        #region Constant Value

        /// <summary>
        /// Separates the values of a multi-valued text VR inside StringValue, for example
        /// "ORIGINAL\PRIMARY" holds two CS values.
        /// </summary>
        private const char TEXT_VALUE_SEPARATOR = '\\';
        /// <summary>
        /// Separates the values of a numeric or binary VR inside StringValue, for example "1.5|2.5"
        /// for FD, or "0A|FF" for OB, where each item is read as hex.
        /// </summary>
        private const char BINARY_VALUE_SEPARATOR = '|';

        #endregion // Constant Value

        #region Fields

        /// <summary>
        /// Tags that IsEditable rejects whatever their VR: the image dimensions, the pixel layout
        /// and the pixel data itself.
        /// </summary>
        private static readonly DrariVan.ImageGear.enumDcmTag[] UNEDITABLE_TAG = new DrariVan.ImageGear.enumDcmTag[]{
            DrariVan.ImageGear.enumDcmTag.DCM_TAG_Rows,     //0028 0010
            DrariVan.ImageGear.enumDcmTag.DCM_TAG_Columns,  //0028 0011
            DrariVan.ImageGear.enumDcmTag.DCM_TAG_BitsAllocated,    //0028 0100
            DrariVan.ImageGear.enumDcmTag.DCM_TAG_BitsStored,   //0028 0101
            DrariVan.ImageGear.enumDcmTag.DCM_TAG_HighBit,      //0028 0102
            DrariVan.ImageGear.enumDcmTag.DCM_TAG_PhotometricInterpretation,    //0028 0004
            DrariVan.ImageGear.enumDcmTag.DCM_TAG_PixelRepresentation,  //0028 0103
            DrariVan.ImageGear.enumDcmTag.DCM_TAG_SamplesperPixel,      //0028 0002
            DrariVan.ImageGear.enumDcmTag.DCM_TAG_PlanarConfiguration,  //0028 0006
            DrariVan.ImageGear.enumDcmTag.DCM_TAG_PixelData,            //7FE0 0010
        };

        /// <summary>
        /// VRs that IsEditable accepts. OF appears in ValidateItemCount but not here, so elements
        /// of that VR are never reported as editable.
        /// </summary>
        private static readonly DrariVan.ImageGear.enumIGMedVR[] EDITABLE_VR = new DrariVan.ImageGear.enumIGMedVR[]{
            DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_AE,
            DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_AS,
            DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_CS,
            DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_DA,
            DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_DS,
            DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_DT,
            DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_FL,
            DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_FD,
            DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_IS,
            DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_LO,
            DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_LT,
            DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_OB,
            DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_OW,
            DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_PN,
            DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_SH,
            DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_SL,
            DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_SS,
            DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_ST,
            DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_TM,
            DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_UI,
            DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_UL,
            DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_US,
            DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_UT,
        };


        /// <summary>
        /// The value as text, in the separator format that matches the VR. It is a public, writable
        /// field, so callers edit it directly and InsertToImage reads whatever it holds when it is
        /// called.
        /// </summary>
        public string StringValue;

        #endregion // Fields

        #region Private Field

        /// <summary>
        /// Recommended multiplicity taken from the native tag dictionary in SetTagSpecificValue. A
        /// positive value means exactly that many items, and zero or a negative value means at most
        /// its absolute value.
        /// </summary>
        private short _nValueMultiplicityRecommended = 0;

        #endregion // Private Field
        #region IEquatable<DicomDataElement>
        /// <summary>
        /// Two elements are equal when tag, VR and value text match. ValueLength and TagName are
        /// not compared, so elements that differ only in those still count as equal.
        /// </summary>
        public bool Equals(DicomDataElement other)
        {
            return this.Tag == other.Tag && this.ValueRepresentation == other.ValueRepresentation && this.StringValue == other.StringValue;
        }
        #endregion // IEquatable<DicomDataElement>

        #region Managed Field

        public DrariVan.ImageGear.enumDcmTag Tag
        {
            get;
            private set;
        }

        public DrariVan.ImageGear.enumIGMedVR ValueRepresentation
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the VR as its short code by dropping the first 11 characters of the enum name,
        /// so MED_DCM_VR_AE gives "AE". If the name is shorter than 11 characters, Substring throws
        /// and the caller gets an empty string.
        /// </summary>
        public string ValueRepresentationString
        {
            get
            {
                try
                {
                    string temp = this.ValueRepresentation.ToString();
                    ;
                    temp = temp.Substring(11);
                    return temp;
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
        }

        public uint ValueLength
        {
            get;
            private set;
        }

        /// <summary>
        /// Set from the native description text in SetTagSpecificValue. It is not updated when
        /// StringValue changes.
        /// </summary>
        public string TagName
        {
            get;
            private set;
        }

        public string TagRepresentation
        {
            get
            {
                // Formats the 32-bit tag as eight hex digits and places a comma after the group,
                // so 0x00280010 becomes "00280010" and then "(0028,0010)".
                return  "(" + ((uint)this.Tag).ToString("X8", CultureInfo.InvariantCulture).Insert(4, ",") + ")";
            }
        }

        public bool IsEditable
        {
            get
            {
                // Both conditions must hold: a Rows element is refused even though its VR would be
                // allowed, and an element with an SQ-like VR that is missing from EDITABLE_VR is
                // refused for any tag.
                return !UNEDITABLE_TAG.Contains(this.Tag) && EDITABLE_VR.Contains(this.ValueRepresentation);
            }
        }

        /// <summary>
        /// Checks the number of items in StringValue against the recommended multiplicity. The
        /// separator comes from the VR, and a VR listed in neither case group fails at once.
        /// </summary>
        public bool ValidateItemCount
        {
            get
            {
                char chSeperator = '\0';

                switch (this.ValueRepresentation)
                {
                    case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_AE:
                    case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_AS:
                    case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_CS:
                    case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_DA:
                    case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_DS:
                    case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_DT:
                    case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_IS:
                    case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_LO:
                    case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_LT:
                    case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_PN:
                    case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_SH:
                    case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_ST:
                    case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_TM:
                    case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_UI:
                    case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_UT:
                        chSeperator = DicomDataElement.TEXT_VALUE_SEPARATOR;
                        break;
                    case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_FL:
                    case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_FD:
                    case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_OB:
                    case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_OF:
                    case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_OW:
                    case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_SL:
                    case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_SS:
                    case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_UL:
                    case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_US:
                        chSeperator = DicomDataElement.BINARY_VALUE_SEPARATOR;
                        break;
                    default:
                        return false;
                }

                // Split always yields at least one item, so an empty string counts as one value,
                // and "A\B\C" counts as three.
                int nItemCount = this.StringValue.Split(chSeperator).Length;

                short nCountRecommended = this._nValueMultiplicityRecommended;
                // With a recommended multiplicity of 3, only exactly three items pass. With -2,
                // one or two items pass and "A\B\C" fails because 3 > 2.
                if (nCountRecommended > 0)
                {
                    return nItemCount == nCountRecommended;
                }
                else
                {
                    return nItemCount <= -nCountRecommended;
                }
            }
        }

        #endregion // Managed Field

        #region Constructor

        /// <summary>
        /// The VR passed in is kept as given. SetTagSpecificValue does not overwrite it, even
        /// though the dictionary lookup returns a VR of its own.
        /// </summary>
        public DicomDataElement(DrariVan.ImageGear.enumDcmTag tag, DrariVan.ImageGear.enumIGMedVR vr, uint nValueLength, string strValueString)
        {
            this.Tag = tag;
            this.ValueRepresentation = vr;
            this.ValueLength = nValueLength;
            this.StringValue = strValueString;

            // Получаем информацию о VR
            SetTagSpecificValue(tag);
        }

        #endregion // Constructor


        #region Public Method

        /// <summary>
        /// Looks the tag up in the native dictionary and keeps only the description and the
        /// multiplicity. The VR and maximum length that the lookup returns are discarded. Public,
        /// so it can be called again to refresh TagName and the multiplicity for another tag.
        /// </summary>
        public void SetTagSpecificValue(DrariVan.ImageGear.enumDcmTag tag)
        {
            // Получаем информацию о VR
            DrariVan.ImageGear.enumIGMedVR valueRepresentation;
            short valueMultiplicity;
            ushort valueLengthMax;
            // The builder serves as the output buffer for the native description text, with room
            // for 128 characters.
            StringBuilder description = new StringBuilder(128);
            DrariVan.ImageGear.NativeMethods.MED_DCM_util_tag_info_get(tag, out valueRepresentation, out valueMultiplicity, out valueLengthMax, description);

            this.TagName = description.ToString();
            this._nValueMultiplicityRecommended = valueMultiplicity;
        }


        /// <summary>
        /// Writes this element into the image identified by hIGear and returns the native call's
        /// result. Text VRs send StringValue unchanged, with null turned into an empty string.
        /// Numeric VRs are parsed from '|'-separated items into an array of the matching type.
        /// </summary>
        public int InsertToImage(uint hIGear)
        {
            DrariVan.ImageGear.enumDcmTag tag = this.Tag;
            DrariVan.ImageGear.enumIGMedVR vr = this.ValueRepresentation;

            switch (this.ValueRepresentation)
            {
                case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_AE:
                case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_AS:
                case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_CS:
                case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_DA:
                case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_DS:
                case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_DT:
                case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_IS:
                case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_LO:
                case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_LT:
                case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_PN:
                case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_SH:
                case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_ST:
                case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_TM:
                case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_UI:
                case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_UT:
                    return DrariVan.ImageGear.NativeMethods.MED_DCM_DS_DE_insert(hIGear, tag, vr, this.StringValue ?? string.Empty);
                case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_FL:
                    return DrariVan.ImageGear.NativeMethods.MED_DCM_DS_DE_insert(hIGear, tag, vr, this.GetFloatValue() ?? new float[] { });
                case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_FD:
                    return DrariVan.ImageGear.NativeMethods.MED_DCM_DS_DE_insert(hIGear, tag, vr, this.GetDoubleValue() ?? new double[] { });
                case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_SL:
                    return DrariVan.ImageGear.NativeMethods.MED_DCM_DS_DE_insert(hIGear, tag, vr, this.GetIntValue() ?? new int[] { });
                case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_SS:
                    return DrariVan.ImageGear.NativeMethods.MED_DCM_DS_DE_insert(hIGear, tag, vr, this.GetShortValue() ?? new short[] { });
                case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_OB:
                    // OB and OW items are read as hex digits, unlike the other numeric VRs, which
                    // are read as decimal.
                    return DrariVan.ImageGear.NativeMethods.MED_DCM_DS_DE_insert(hIGear, tag, vr, this.GetByteValueHex() ?? new byte[] { });
                case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_OW:
                    return DrariVan.ImageGear.NativeMethods.MED_DCM_DS_DE_insert(hIGear, tag, vr, this.GetUShortValueHex() ?? new ushort[] { });
                case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_UL:
                    return DrariVan.ImageGear.NativeMethods.MED_DCM_DS_DE_insert(hIGear, tag, vr, this.GetUIntValue() ?? new uint[] { });
                case DrariVan.ImageGear.enumIGMedVR.MED_DCM_VR_US:
                    return DrariVan.ImageGear.NativeMethods.MED_DCM_DS_DE_insert(hIGear, tag, vr, this.GetUShortValue() ?? new ushort[] { });
                // Any VR without a case here, such as OF, returns -1 without calling the native
                // library.
                default:
                    return -1;
            }
        }




        #endregion // Public Method

        #region Private Method

        /// <summary>
        /// Splits StringValue on '|' and parses each item with invariant culture. An item that
        /// fails to parse becomes 0, because TryParse leaves its output at 0; "1.5|abc|2" therefore
        /// becomes [1.5, 0, 2]. Null or empty input yields an empty array.
        /// </summary>
        private float[] GetFloatValue()
        {
            string Value = this.StringValue;
            if (string.IsNullOrEmpty(Value))
            {
                return new float[] { };
            }

            string[] Items = Value.Split(BINARY_VALUE_SEPARATOR);

            return Items.Select(strItem =>
            {
                float single;
                // Invariant culture means "1.5" parses the same on any machine, while "1,5" fails
                // and gives 0, since NumberStyles.Float does not permit a thousands separator.
                float.TryParse(strItem, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out single);
                return single;
            }).ToArray();
        }

        /// <summary>
        /// Same scheme as GetFloatValue, with double precision. Unparsable items give 0.
        /// </summary>
        private double[] GetDoubleValue()
        {
            string Value = this.StringValue;
            if (string.IsNullOrEmpty(Value))
            {
                return new double[] { };
            }

            string[] Items = Value.Split(BINARY_VALUE_SEPARATOR);

            return Items.Select(strItem =>
            {
                double dbl;
                double.TryParse(strItem, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out dbl);
                return dbl;
            }).ToArray();
        }

        /// <summary>
        /// NumberStyles.Integer accepts a leading sign and surrounding whitespace, so " -7 " gives
        /// -7. A decimal point or a value outside the int range gives 0.
        /// </summary>
        private int[] GetIntValue()
        {
            string Value = this.StringValue;
            if (string.IsNullOrEmpty(Value))
            {
                return new int[] { };
            }

            string[] Items = Value.Split(BINARY_VALUE_SEPARATOR);
            return Items.Select(strItem =>
            {
                int ret;
                int.TryParse(strItem, NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out ret);
                return ret;
            }).ToArray();
        }

        /// <summary>
        /// A negative item such as "-1" does not parse as unsigned and becomes 0 rather than
        /// wrapping around.
        /// </summary>
        private uint[] GetUIntValue()
        {
            string Value = this.StringValue;
            if (string.IsNullOrEmpty(Value))
            {
                return new uint[] { };
            }

            string[] Items = Value.Split(BINARY_VALUE_SEPARATOR);

            return Items.Select(strItem =>
            {
                uint ret;
                uint.TryParse(strItem, NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out ret);
                return ret;
            }).ToArray();
        }

        /// <summary>
        /// Items outside -32768..32767, for example "40000", overflow, fail to parse and become 0.
        /// </summary>
        private short[] GetShortValue()
        {
            string Value = this.StringValue;
            if (string.IsNullOrEmpty(Value))
            {
                return new short[] { };
            }

            string[] Items = Value.Split(BINARY_VALUE_SEPARATOR);

            return Items.Select(strItem =>
            {
                short ret;
                short.TryParse(strItem, NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out ret);
                return ret;
            }).ToArray();
        }

        /// <summary>
        /// Used for US. Items outside 0..65535 become 0.
        /// </summary>
        private ushort[] GetUShortValue()
        {
            string Value = this.StringValue;
            if (string.IsNullOrEmpty(Value))
            {
                return new ushort[] { };
            }

            string[] Items = Value.Split(BINARY_VALUE_SEPARATOR);

            return Items.Select(strItem =>
            {
                ushort ret;
                ushort.TryParse(strItem, NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out ret);
                return ret;
            }).ToArray();
        }

        /// <summary>
        /// Reads each '|'-separated item as a hexadecimal byte, so "0A|FF" gives [10, 255]. An item
        /// that is invalid hex, empty or larger than FF (for example "1FF") is caught and becomes
        /// 0, so the array length always equals the item count.
        /// </summary>
        private byte[] GetByteValueHex()
        {
            string Value = this.StringValue;
            if (string.IsNullOrEmpty(Value))
            {
                return new byte[] { };
            }

            string[] Items = Value.Split(BINARY_VALUE_SEPARATOR);

            return Items.Select(strItem =>
                                    {
                                        try
                                        {
                                            return Convert.ToByte(strItem, 16);
                                        }
                                        catch (ArgumentException)
                                        {
                                        }
                                        catch (FormatException)
                                        {
                                        }
                                        catch (OverflowException)
                                        {
                                        }
                                        return (byte)0;
                                    }).ToArray();
        }

        /// <summary>
        /// Hex counterpart for OW: "FFFF" gives 65535, while an item that is invalid or wider than
        /// four hex digits becomes 0, so one bad item does not abort the whole array.
        /// </summary>
        private ushort[] GetUShortValueHex()
        {
            string Value = this.StringValue;
            if (string.IsNullOrEmpty(Value))
            {
                return new ushort[] { };
            }

            string[] Items = Value.Split(BINARY_VALUE_SEPARATOR);

            return Items.Select(strItem =>
                                    {
                                        try
                                        {
                                            return Convert.ToUInt16(strItem, 16);
                                        }
                                        catch (ArgumentException)
                                        {
                                        }
                                        catch (FormatException)
                                        {
                                        }
                                        catch (OverflowException)
                                        {
                                        }
                                        return (ushort)0;
                                    }).ToArray();
        }

        #endregion // Private Method



    }
}
