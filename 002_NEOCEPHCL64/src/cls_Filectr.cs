/*
 * Path helpers: one makes sure a folder exists and reports I/O failures in a message box, the
 * other joins a folder and a name and signals success through its return value.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Forms;

namespace LanvoTor
{
	public class cls_Filectr
	{
        #region パス用クラスメンバー

        /// <summary>
        /// Returns true if the folder already exists or was created, and false only on IOException;
        /// other exceptions reach the caller.
        /// </summary>
        public bool bCreateFolder(String strFoldername)
 		{
            try
            {
                bool bExistFolderRt = Directory.Exists(strFoldername);
                if (bExistFolderRt == true)
                {
                    return true;
                }

                bExistFolderRt = Directory.Exists(strFoldername);
                if (bExistFolderRt == true)
                {
                    return true;
                }

                Directory.CreateDirectory(strFoldername);
             }
            catch(IOException Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, "NEO_AUGE");
                return false;
            }
 			return true;
 		}

        /// <summary>
        /// For example, "C:\data" and "a.bmp" give "C:\data\a.bmp" and true.
        /// </summary>
        public bool bBuildPath(String strPath, String strName, ref String strDst)
        {
            Boolean bRt;
            bRt = false;
            
            strDst = Path.Combine(strPath, strName);

            // Only an empty result, such as from two empty inputs, returns false.
            if (strDst.Length <= 0) {
                return bRt;
            }

            bRt = true;
            return bRt;
        }

        #endregion パス用クラスメンバー
	}

    
}
