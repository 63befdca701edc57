/*
 * Dialog for entering one patient's romanized name and saving it. The caller gets the window from
 * CreateWindow, assigns tSelectPatient and shows it. OK validates the text, writes it into
 * strNameR and updates the patient row inside a transaction. enDialogResult tells the caller how
 * the window ended. One instance is kept in _WindowInstance until the window closes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Text.RegularExpressions;

namespace LanvoTor
{
    public partial class PatientNameRoman : Window
    {
        //インスタンス
        private static PatientNameRoman _WindowInstance;

        private AdrDefine.EnDialogResult _enDialogResult;
        public AdrDefine.EnDialogResult enDialogResult { get { return _enDialogResult; } set { _enDialogResult = value; } }

        private TPatient _tSelectPatient;
        public TPatient tSelectPatient { get { return _tSelectPatient; } set { _tSelectPatient = value; } }

        private PatientNameRoman()
        {
            // eNo is what the caller sees when the window closes without a save, including when
            // Loaded closes it for a missing patient; the close button records eCancel instead.
            _enDialogResult = AdrDefine.EnDialogResult.eNo;

            TPatient tPatient = new TPatient();
            // The placeholder id -1 makes Window_Loaded close the window at once unless the caller
            // assigns a patient with a positive id before showing it.
            tPatient.nPttId = -1;
            _tSelectPatient = tPatient;

            InitializeComponent();
            // The window takes its size from the grid declared in XAML.
            this.Height = grdMain.Height;
            this.Width = grdMain.Width;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                MultiDisplay.CenterizeWindow_ForMouseContainedScreen(this);

                if (_tSelectPatient.nPttId <= 0)
                {
                    this.Close();
                    return;
                }

                this.btnClose.Focus();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        public static PatientNameRoman CreateWindow()
        {
            if (_WindowInstance == null)
            {
                _WindowInstance = new PatientNameRoman();
                return _WindowInstance;
            }
            else
            {
                return _WindowInstance;
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Clearing the reference lets CreateWindow build a new window next time.
                _WindowInstance = null;
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private void pthMainPanelHeader_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                this.DragMove();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _enDialogResult = AdrDefine.EnDialogResult.eCancel;
                this.Close();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Every check reads the trimmed text. Blank input, more than 60 characters, and
                // anything other than ASCII letters, digits and spaces are rejected in turn. Each
                // rejection keeps the window open with focus on the box: "Yamada Taro" passes,
                // while "Yamada-Taro" fails the pattern.
                if (this.txbRoman.Text.Trim().Length == 0)
                {
                    AdrMessageBox.ShowSmall("{1073}", "", AdrMessageBox.EnBtnFlag.eOK);
                    this.txbRoman.Focus();
                    return;
                }

                if (this.txbRoman.Text.Trim().Length > 60)
                {
                    AdrMessageBox.ShowSmall("{1095}", "", AdrMessageBox.EnBtnFlag.eOK);
                    this.txbRoman.Focus();
                    return;
                }

                if (Regex.IsMatch(this.txbRoman.Text.Trim(), @"^[a-zA-Z0-9 ]*$") == false)
                {
                    AdrMessageBox.ShowSmall("{1074}", "", AdrMessageBox.EnBtnFlag.eOK);
                    this.txbRoman.Focus();
                    return;
                }

                _tSelectPatient.strNameR = this.txbRoman.Text.Trim();
                List<TPatient> lstPatient = new List<TPatient>();
                lstPatient.Add(_tSelectPatient);
                int nCountUpdate = 0;
                try
                {
                    this.Cursor = System.Windows.Input.Cursors.Wait;
                    AdrDb.BeginTrans();

                    // A failed update result or zero updated rows returns before Commit. These
                    // returns sit inside the try, so the finally block below still runs.
                    if (AdrDb.CheckResult(AdrDb.UpdatePatient(lstPatient, out nCountUpdate)) == false)
                    {
                        return;
                    }

                    if (nCountUpdate == 0)
                    {
                        AdrMessageBox.ShowSmall("{0900}", "", AdrMessageBox.EnBtnFlag.eOK);
                        return;
                    }

                    AdrDb.Commit();
                    AdrMessageBox.ShowSmall("{0100}", "", AdrMessageBox.EnBtnFlag.eOK);
                }
                finally
                {
                    this.Cursor = System.Windows.Input.Cursors.Arrow;

                    // The outcome is decided here. A transaction still reported open is rolled
                    // back, eNo is recorded and the window stays up; otherwise eOK is recorded and
                    // the window closes. An exception from the update also passes through here
                    // before the outer catch reports it.
                    if (AdrDb.IsBeginTrans == true)
                    {
                        AdrDb.Rollback();
                        _enDialogResult = AdrDefine.EnDialogResult.eNo;
                    }
                    else
                    {
                        _enDialogResult = AdrDefine.EnDialogResult.eOK;
                        this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                //ALTキーとの同時押し
                if ((e.KeyboardDevice.Modifiers & System.Windows.Input.ModifierKeys.Alt) == System.Windows.Input.ModifierKeys.Alt)
                {
                    //押下キーを処理済みにする
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }
    }
}
