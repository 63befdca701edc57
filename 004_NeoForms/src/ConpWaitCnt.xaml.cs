/*
 * Shows three waiting counts in a user control, each property writing an int into its own text
 * element as a string and reading it back by parsing that same text, so no count is stored
 * anywhere else.
 */
using System;
using System.Windows;
using System.Windows.Controls;
namespace LanvoTor
{
    /// <summary>
    /// 待ち件数表示ユーザーコントロール
    /// </summary>
    public partial class ConpWaitCnt : UserControl
    {
        public ConpWaitCnt()
        {
            this.InitializeComponent();
        }

        #region プロパティ

        public int IModeCnt
        {
            // The getter parses whatever text is currently displayed, so text set elsewhere that
            // is not a whole number makes Convert.ToInt32 throw a FormatException.
            get { return Convert.ToInt32(this.txbImdCnt.Text); }
            set { this.txbImdCnt.Text = Convert.ToString(value); }
        }

        public int DModeCnt
        {
            get { return Convert.ToInt32(this.txbDmdCnt.Text); }
            set { this.txbDmdCnt.Text = Convert.ToString(value); }
        }

        public int DigiPanoCnt
        {
            get { return Convert.ToInt32(this.txbDpCnt.Text); }
            set { this.txbDpCnt.Text = Convert.ToString(value); }
        }
        #endregion
    }
}
