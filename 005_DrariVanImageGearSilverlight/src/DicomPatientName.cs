/*
 * Splits a DICOM person-name value on '=' into its single-byte, ideographic and phonetic groups,
 * leaving any missing group as an empty string.
 */
using System;

namespace LanvoTor
{
    public class DicomPatientName
    {
        private const char DELIMITER = '=';

        #region Properties

        public string SingleByteCharacterRepresentation
        {
            get;
            set;
        }

        public string IdeographicRepresentation
        {
            get;
            set;
        }

        public string PhoneticRepresentation
        {
            get;
            set;
        }

        #endregion // Properties

        #region Constructor

        public DicomPatientName(string strPatientName)
        {
            this.SingleByteCharacterRepresentation = string.Empty;
            this.IdeographicRepresentation = string.Empty;
            this.PhoneticRepresentation = string.Empty;

            // Null or empty input leaves all three groups empty.
            if (string.IsNullOrEmpty(strPatientName))   return;


            // 'A^B=C^D' fills the first two groups and leaves the phonetic one empty; any group
            // after the third is ignored.
            string[] splitName = strPatientName.Split(DELIMITER);

            this.SingleByteCharacterRepresentation = splitName[0];
            if(splitName.Length > 1)
            {
                this.IdeographicRepresentation = splitName[1];
                if(splitName.Length > 2)
                {
                    this.PhoneticRepresentation = splitName[2];
                }
            }

        }

        #endregion  // Constructor
    }
}
