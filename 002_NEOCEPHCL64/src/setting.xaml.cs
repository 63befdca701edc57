/*
 * Edits the default tube voltage and current for one mode index and one size index, and saves them
 * to the ini file and to the in-memory defaults. The caller sets m_lModePos and m_lSizePos before
 * the window loads. l_frmInit then builds the header from those indices, sets the slider ranges
 * and loads the current defaults from objCCD.typDigicephInf. OK asks for confirmation, writes the
 * voltage key and then the current key, and only when both writes succeed updates the in-memory
 * table and closes. Cancel sets a static flag that IsCancel reports.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace LanvoTor
{
    /// <summary>
    /// Setting.xaml の相互作用ロジック
    /// </summary>
    public partial class Setting : Window
    {

        //------------------------------------------------------------
        //	メンバー変数
        //------------------------------------------------------------
        private static Setting _WindowInstance = null;
        /// <summary>
        /// Read and written only through enDialogResult.
        /// </summary>
        private AdrDefine.EnDialogResult _enDialogResult;
        /// <summary>
        /// Static, so shared by all instances. Both constructors reset it to false, and only
        /// btnCancel_Click sets it to true.
        /// </summary>
        static private bool _blnCancel = false;
        //------------------------------------------------------------
        //	プロパティ
        //------------------------------------------------------------
        long _m_lModePos;
        /// <summary>
        /// Write-only mode index. It picks the ini key prefix, the header text and the row of
        /// typDefSetting. It is read in l_frmInit and btnOK_Click, so it must be set before the
        /// window loads.
        /// </summary>
        public long m_lModePos
        {
            set { _m_lModePos = value; }
        }
        long _m_lSizePos;
        /// <summary>
        /// Write-only size index. It picks the column of iVoltDef and iElecDef, the ini key suffix
        /// and the header tag: 0 gives (L), 1 gives (M), 2 gives (S).
        /// </summary>
        public long m_lSizePos
        {
            set { _m_lSizePos = value; }
        }

        //------------------------------------------------------------
        //	コンストラクタ
        //------------------------------------------------------------
        long ElecValue;
        /// <summary>
        /// Keeps the main window and the CCD object, which the load and button handlers use for
        /// strings, ini writes, beeps and the default table. The window size is taken from
        /// grdSetting.
        /// </summary>
        public Setting(ref clsCCD a, MainWindow main)
        {
            InitializeComponent();
            objmain = main;
            objCCD = a;
            this.Height = grdSetting.Height;
            this.Width = grdSetting.Width;
            _blnCancel = false;

        }
        private MainWindow objmain;
        private clsCCD objCCD;
        //------------------------------------------------------------
        //	コンストラクタ
        //------------------------------------------------------------
        public Setting()
        {
            InitializeComponent();
            this.Height = grdSetting.Height;
            this.Width = grdSetting.Width;
            _blnCancel = false;

        }


        //------------------------------------------------------------
        //	System.Windows.Windowインスタンス作成
        //------------------------------------------------------------
        public static Setting CreateWindow()
        {
            // static のWindowを制御し、２重に開かないように対策している
            if (_WindowInstance == null)
            {
                // Built with the parameterless constructor, so objmain and objCCD are not set on
                // this path.
                _WindowInstance = new Setting();
                return _WindowInstance;
            }
            else
                return _WindowInstance;
        }
        //------------------------------------------------------------
        //	クロージング
        //------------------------------------------------------------
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Clearing the instance lets the next CreateWindow build a new window.
            _WindowInstance = null;
        }
        //------------------------------------------------------------
        //	ダイアログ結果
        //------------------------------------------------------------
        public AdrDefine.EnDialogResult enDialogResult
        {
            get { return _enDialogResult; }
            set { _enDialogResult = value; }
        }
        private void Border_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
        private void ucSetVolt_ValueChanged(object sender, EventArgs e)
        {
            // Beeps only when the value changes while the left button is held, so values set in
            // code during load normally make no sound.
            if (Mouse.LeftButton == MouseButtonState.Pressed)
            {
                objCCD.voi_ClickBeep();
            }
        }

        private void ucSetEle_ValueChanged(object sender, EventArgs e)
        {
            if (Mouse.LeftButton == MouseButtonState.Pressed)
            {
                objCCD.voi_ClickBeep();
            }
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            AdrMessageBox.EnResult RetDlg;
            bool ret;
            string strWk;
            RetDlg = AdrMessageBox.ShowSmall(objmain.strGetString((int)e_ResUIMessage.RES_MSG_SETTING_CHANGE), "", AdrMessageBox.EnBtnFlag.Ok_Cancel);
            if (RetDlg == AdrMessageBox.EnResult.Ok)
            {
                // The slider values are truncated to long for the ini text.
                long lSetVolt = (long)ucSetVolt.Value;
                long lSetElec = (long)ucSetEle.Value;
                // INI書き込み
                strWk = "M" +  _m_lModePos.ToString() + "_VoltDef" + _m_lSizePos.ToString();
                ret = objCCD.i_IniWriteDigiceph(strWk, lSetVolt.ToString());
                // The current key is written only if the voltage write succeeded. If the voltage
                // write succeeds and the current write fails, the ini holds the new voltage while
                // the table keeps the old pair, and the window stays open with a failure message.
                if (ret == true)
                {
                    strWk = "M" + _m_lModePos.ToString() + "_ElecDef" + _m_lSizePos.ToString();
                    ret = objCCD.i_IniWriteDigiceph(strWk, lSetElec.ToString());
                }
                if (ret == true)
                {
                    // 設定保持 
                    objCCD.typDigicephInf.typDefSetting[_m_lModePos].iVoltDef[_m_lSizePos] = (int)ucSetVolt.Value;
                    objCCD.typDigicephInf.typDefSetting[_m_lModePos].iElecDef[_m_lSizePos] = (int)ucSetEle.Value;
                    AdrMessageBox.ShowSmallAutoClose(objmain.strGetString((int)e_ResUIMessage.RES_MSG_SETTING_SUCCESS), "", AdrMessageBox.EnBtnFlag.Ok);
                    Close();
                }
                else
                    AdrMessageBox.ShowSmall(objmain.strGetString((int)e_ResUIMessage.RES_MSG_SETTING_FAILURE), "", AdrMessageBox.EnBtnFlag.Ok);
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The flag is set before Close, so IsCancel reports true after the window has
                // gone. The OK path never sets it.
                _blnCancel = true;
                this.Close();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }
		public bool IsCancel()
		{
            return _blnCancel;
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			try
			{
                btnCancel.Focus();
				l_frmInit();
			}
			catch (Exception ex)
			{
				AdrException.Process(ex);
			}
		}
        string strHmode;
        string strHsize;
        string strHeader;

        //------------------------------------------------------------
        // Alt押下でのフォーカスオフ抑止
        //------------------------------------------------------------
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The bitwise test catches Alt pressed alone or together with other modifiers.
                if ((e.KeyboardDevice.Modifiers & ModifierKeys.Alt) > 0)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        //------------------------------------------------------------
        //  FRMLoading
        //------------------------------------------------------------
        private void l_frmInit()
        {
            btnSet.Content = objmain.strGetString((int)e_ResUIMessage.RES_MSG_SETTING);
            btnCancel.Content = objmain.strGetString((int)e_ResUIMessage.RES_MSG_CANCEL);

            lblVolt.Content = objmain.strGetString((int)e_ResUIMessage.RES_ELM_KV);
            lblCur.Content = objmain.strGetString((int)e_ResUIMessage.RES_ELM_MA);
            lblVolt.FontSize = 18;
            lblCur.FontSize = 18;
            logoImg.Visibility = Visibility.Collapsed;
            // Mode indices 0 to 12 map to summary strings 001 to 013. Indices 13 to 16 join three
            // strings: hair removal, one of two positioning names, then adult or pediatric. Any
            // other index leaves strHmode at its previous value.
            if (_m_lModePos == 0)
                strHmode = objmain.strGetString((int)e_ResUIMessage.RES_ELM_A_SUMMARY_001);
            else if (_m_lModePos == 1)
                strHmode = objmain.strGetString((int)e_ResUIMessage.RES_ELM_A_SUMMARY_002);
            else if (_m_lModePos == 2)
                strHmode = objmain.strGetString((int)e_ResUIMessage.RES_ELM_A_SUMMARY_003);
            else if (_m_lModePos == 3)
                strHmode = objmain.strGetString((int)e_ResUIMessage.RES_ELM_A_SUMMARY_004);
            else if (_m_lModePos == 4)
                strHmode = objmain.strGetString((int)e_ResUIMessage.RES_ELM_A_SUMMARY_005);
            else if (_m_lModePos == 5)
                strHmode = objmain.strGetString((int)e_ResUIMessage.RES_ELM_A_SUMMARY_006);
            else if (_m_lModePos == 6)
                strHmode = objmain.strGetString((int)e_ResUIMessage.RES_ELM_A_SUMMARY_007);
            else if (_m_lModePos == 7)
                strHmode = objmain.strGetString((int)e_ResUIMessage.RES_ELM_A_SUMMARY_008);
            else if (_m_lModePos == 8)
                strHmode = objmain.strGetString((int)e_ResUIMessage.RES_ELM_A_SUMMARY_009);
            else if (_m_lModePos == 9)
                strHmode = objmain.strGetString((int)e_ResUIMessage.RES_ELM_A_SUMMARY_010);
            else if (_m_lModePos == 10)
                strHmode = objmain.strGetString((int)e_ResUIMessage.RES_ELM_A_SUMMARY_011);
            else if (_m_lModePos == 11)
                strHmode = objmain.strGetString((int)e_ResUIMessage.RES_ELM_A_SUMMARY_012);
            else if (_m_lModePos == 12)
                strHmode = objmain.strGetString((int)e_ResUIMessage.RES_ELM_A_SUMMARY_013);
            else if (_m_lModePos == 13)
                strHmode = objmain.strGetString((int)e_ResUIMessage.RES_ELM_HAIR_REM) + objmain.strGetString((int)e_ResUIMessage.RES_ELM_MILLER) + objmain.strGetString((int)e_ResUIMessage.RES_ELM_ADULT);
            else if (_m_lModePos == 14)
                strHmode = objmain.strGetString((int)e_ResUIMessage.RES_ELM_HAIR_REM) + objmain.strGetString((int)e_ResUIMessage.RES_ELM_MILLER) + objmain.strGetString((int)e_ResUIMessage.RES_ELM_PEDIATRIC);
            else if (_m_lModePos == 15)
                strHmode = objmain.strGetString((int)e_ResUIMessage.RES_ELM_HAIR_REM) + objmain.strGetString((int)e_ResUIMessage.RES_ELM_YASAKA) + objmain.strGetString((int)e_ResUIMessage.RES_ELM_ADULT);
            else if (_m_lModePos == 16)
                strHmode = objmain.strGetString((int)e_ResUIMessage.RES_ELM_HAIR_REM) + objmain.strGetString((int)e_ResUIMessage.RES_ELM_YASAKA) + objmain.strGetString((int)e_ResUIMessage.RES_ELM_PEDIATRIC);


            // A size outside 0 to 2 leaves strHsize unset.
            if (_m_lSizePos == 2)
                strHsize = "(S)";
            else if (_m_lSizePos == 1)
                strHsize = "(M)";
            else if (_m_lSizePos == 0)
                strHsize = "(L)";
            strHeader = objmain.strGetString((int)e_ResUIMessage.RES_MSG_SETTING) + " - [" + strHmode + strHsize + "]";
            groupBox1.Header = strHeader;

            // Modes 9 to 12 use the full DEF_VOLT range. All other modes cap the voltage maximum
            // at 90. The current range is the same in both cases.
            if(_m_lModePos >= 9 && _m_lModePos <= 12) //TMJ・Pano
            {
                ucSetVolt.MinValue = objCCD.DEF_VOLT_MIN;
                ucSetVolt.MaxValue = objCCD.DEF_VOLT_MAX;

                ucSetEle.MinValue = objCCD.DEF_ELEC_MIN;
                ucSetEle.MaxValue = objCCD.DEF_ELEC_MAX;
            }
            else
            {
                ucSetVolt.MinValue = objCCD.DEF_VOLT_MIN;
                ucSetVolt.MaxValue = 90;
                ucSetEle.MinValue = objCCD.DEF_ELEC_MIN;
                ucSetEle.MaxValue = objCCD.DEF_ELEC_MAX;
            }

            // The values are loaded after the ranges are set, so they are applied against the new
            // limits. Both indices must be in range for typDefSetting and its arrays.
            ucSetVolt.Value = objCCD.typDigicephInf.typDefSetting[_m_lModePos].iVoltDef[_m_lSizePos];
            ucSetEle.Value = objCCD.typDigicephInf.typDefSetting[_m_lModePos].iElecDef[_m_lSizePos];
            ucSetEle.Kizami = 2;
        }

    }
}
