/*
 * Shows patient search results in a single-instance WPF window, 24 rows per page, fetched from
 * AdrDb with the TSearch criteria the caller supplies. The caller gets the window from
 * CreateWindow and sets tSearch (and optionally PatientMove) before it loads, because
 * Window_Loaded runs the first query at once. The paging buttons and the page scrollbar change
 * _nPage and call ShowPatientSearchResult, which re-queries, rebuilds the list, restores the
 * selected patient and enables the navigation buttons. The Select, Detail and Close buttons set
 * enDialogResult, and SelectPatientId holds the chosen row's PttID. Closing clears the shared
 * instance so the next CreateWindow builds a new window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;


namespace LanvoTor
{
    /// <summary>
    /// 患者検索結果画面
    /// </summary>
    public partial class PatientSearchResult : Window
    {
        #region クラス定義

        /// <summary>
        /// Row bound to lstPatient; PttID is the internal key used for selection, while Sex and
        /// Birthday hold text already formatted by AdrCommon.
        /// </summary>
        private class PatientListData
        {
            private Int32 _nPttID = 0;
            private string _strDispPttID = "";
            private string _strName = "";
            private string _strNameKana = "";
            private string _strSex = "";
            private string _strBirthday = "";

            public Int32 PttID { get { return _nPttID; } set { _nPttID = value; } }
            public string DispPttID { get { return _strDispPttID; } set { _strDispPttID = value; } }
            public string Name { get { return _strName; } set { _strName = value; } }
            public string NameKana { get { return _strNameKana; } set { _strNameKana = value; } }
            public string Sex { get { return _strSex; } set { _strSex = value; } }
            public string Birthday { get { return _strBirthday; } set { _strBirthday = value; } }

            public PatientListData()
            {
                // -1 is the same "no patient" value that _nSelectPatientId uses.
                _nPttID = -1;
                _strDispPttID = "";
                _strName = "";
                _strNameKana = "";
                _strSex = "";
                _strBirthday = "";
            }

            public PatientListData(Int32 nPttID, string strDispPttID, string strName, string strNameKana, string strSex, string strBirthday)
            {
                _nPttID = nPttID;
                _strDispPttID = strDispPttID;
                _strName = strName;
                _strNameKana = strNameKana;
                _strSex = strSex;
                _strBirthday = strBirthday;
            }
        }

        #endregion

        #region 宣言

        /// <summary>
        /// Page size; it is the fetch limit, the offset multiplier and the divisor for the page
        /// count.
        /// </summary>
        private const int __LIST_COUNT = 24;
        /// <summary>
        /// Shared instance returned by CreateWindow; Window_Closing sets it back to null.
        /// </summary>
        private static PatientSearchResult _WindowInstance;
        /// <summary>
        /// -1 means nothing is selected, and SelectPatient and btnPatientDetail_Click refuse to
        /// proceed then; the value survives page changes so the row can be re-selected.
        /// </summary>
        private Int32 _nSelectPatientId = -1;
        /// <summary>
        /// 1-based current page; the query offset is (_nPage - 1) * 24.
        /// </summary>
        private Int32 _nPage = 1;
        /// <summary>
        /// Stays None unless a button handler sets it before Close, e.g. when the window closes
        /// itself on zero results.
        /// </summary>
        private AdrDefine.EnDialogResult _enDialogResult = AdrDefine.EnDialogResult.None;
        private TSearch _tSearch = default(TSearch);
        /// <summary>
        /// Recomputed on every query as ceil(count / 24), e.g. 50 results give 3 pages.
        /// </summary>
        private Int32 _nMaxPage = 0;
        private Int32 _nResultCount = 0;
        private ObservableCollection<PatientListData> _patientList = new ObservableCollection<PatientListData>();
        /// <summary>
        /// When true, Window_Loaded hides the patient detail button.
        /// </summary>
        private Boolean _blnPatientMove = false;

        #endregion

        #region プロパティ

        public Int32 SelectPatientId { get { return _nSelectPatientId; } set { _nSelectPatientId = value; } }
        public AdrDefine.EnDialogResult enDialogResult { get { return _enDialogResult; } set { _enDialogResult = value; } }
        public TSearch tSearch { get { return _tSearch; } set { _tSearch = value; } }
        public Boolean PatientMove { get { return _blnPatientMove; } set { _blnPatientMove = value; } }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// Private so only CreateWindow builds instances; the height of 624 is the base that
        /// Window_Loaded enlarges by the criteria panel's height.
        /// </summary>
        private PatientSearchResult()
        {
            InitializeComponent();

            this.Width = grdMain.Width;
            this.Height = 624;
        }
        #endregion

        #region メソッド

        /// <summary>
        /// 患者選択画面生成処理
        /// </summary>
        /// <returns></returns>
        public static PatientSearchResult CreateWindow()
        {
            // A new window is built only when none is open; otherwise the open one is returned.
            if (_WindowInstance == null)
            {
                _WindowInstance = new PatientSearchResult();

                return _WindowInstance;
            }
            else
            {
                return _WindowInstance;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // マウスがあるディスプレイの中央に表示
                MultiDisplay.CenterizeWindow_ForMouseContainedScreen(this);

                // False means the database query failed, so the window closes; null means there
                // were zero results and the window has already closed itself, so layout is
                // skipped.
                Boolean? blnReadSearchResultRet = ShowPatientSearchResult();
                if (blnReadSearchResultRet == false)
                {
                    Close();
                    return;
                }
                else if (blnReadSearchResultRet == null)
                {
                    return;
                }

                // 検索条件の表示分だけ画面を広げる
                grdJoken.UpdateLayout();
                // The criteria rows were made visible during the query, so UpdateLayout must run
                // first for ActualHeight to include them; the same height is added to the panel,
                // the main grid and the window.
                grdMainPanel.Height = grdMainPanel.Height + grdJoken.ActualHeight;
                grdMain.Height = grdMain.Height + grdJoken.ActualHeight;
                this.Height = this.Height + grdJoken.ActualHeight;

                if (_blnPatientMove == true)
                {
                    btnPatientDetail.Visibility = Visibility.Hidden;
                }
                //　現在何ページかを宣言する
                lblPageValue.Content = string.Format("{0:D4}", _nPage) + @"/" + string.Format("{0:D4}", _nMaxPage);

                // ShowPatientSearchResult has just detached ScrPage_ValueChanged, so these
                // assignments do not trigger another query.
                ScrPage.Value = 1;
                ScrPage.Maximum = _nMaxPage;
                ScrPage.Minimum = 1;
                ScrPage.SmallChange = 1;
                ScrPage.LargeChange = 3;
                ScrPage.IsEnabled = true;
                ScrPage.ViewportSize = 1;

                // CLOSEボタンにフォーカス当てる
                btnClose.Focus();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Clearing the shared instance makes the next CreateWindow build a fresh window,
                // since a closed WPF window cannot be shown again.
                _WindowInstance = null;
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
                _enDialogResult = AdrDefine.EnDialogResult.Close;
                Close();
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
                // Dragging the header with the left button moves the window.
                DragMove();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private void btnSelect_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SelectPatient();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private void btnPatientDetail_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same guard as SelectPatient: without a selected id, message 1055 is shown and
                // the window stays open.
                if (_nSelectPatientId == -1)
                {
                    // 該当する患者が存在ない場合は、詳細画面を開けません。「患者検索」画面で該当する患者を検索して選択してください。
                    AdrMessageBox.ShowSmall("{1055}", "", AdrMessageBox.EnBtnFlag.OK);
                    return;
                }
                _enDialogResult = AdrDefine.EnDialogResult.Detail;
                Close();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private void btnFirst_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The old page is kept so a failed query leaves the page number unchanged.
                Int32 nOldPage = _nPage;

                _nPage = 1;

                Boolean? blnReadSearchResultRet = ShowPatientSearchResult();
                if (blnReadSearchResultRet == false)
                {
                    _nPage = nOldPage;
                    return;
                }
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private void btnPrev_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // No lower bound is checked here; ShowPatientSearchResult disables this button
                // while on page 1.
                _nPage--;

                Boolean? blnReadSearchResultRet = ShowPatientSearchResult();
                if (blnReadSearchResultRet == false)
                {
                    // Only a database failure (false) rolls back; on null the window is already
                    // closed.
                    _nPage++;
                }
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // ShowPatientSearchResult disables this button on the last page, which keeps
                // _nPage from passing _nMaxPage through this path.
                _nPage++;

                Boolean? blnReadSearchResultRet = ShowPatientSearchResult();
                if (blnReadSearchResultRet == false)
                {
                    _nPage--;
                }
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private void btnLast_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Int32 nOldPage = _nPage;

                // _nMaxPage comes from the previous query; if the total has since shrunk,
                // ShowPatientSearchResult's retry loop pulls the page back.
                _nPage = _nMaxPage;

                Boolean? blnReadSearchResultRet = ShowPatientSearchResult();
                if (blnReadSearchResultRet == false)
                {
                    _nPage = nOldPage;
                }
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private void lstPatient_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // 右クリックは何もしない
                if (e.ChangedButton == MouseButton.Right)
                {
                    return;
                }

                if (lstPatient.SelectedItem == null)
                {
                    return;
                }

                // The id is taken from the clicked row right before selecting, so the
                // double-clicked patient is the one returned.
                _nSelectPatientId = ((PatientListData)(lstPatient.SelectedItem)).PttID;
                SelectPatient();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// 右クリックを抑止する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstPatient_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Marking the preview event handled stops a right click from changing the selected
                // row.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// 選択行が変更される毎の処理
        /// IDを設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstPatient_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                // When the index is -1, e.g. while the list is cleared during a re-query, the
                // previous id is kept so ShowPatientSearchResult can re-select that patient.
                if (lstPatient.SelectedIndex != -1)
                {
                    PatientListData ptItem = (PatientListData)lstPatient.SelectedItem;
                    _nSelectPatientId = ptItem.PttID;
                }
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// Windows システムメニューを開くショートカット[Alt]+[Space]を禁止する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // ALTキー押下中の場合
                if ((e.KeyboardDevice.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt)
                {
                    // メッセージを流さない
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private void SelectPatient()
        {
            // Needs a selected id; with none, message 1055 is shown and the window stays open.
            if (_nSelectPatientId == -1)
            {
                // 該当する患者が存在ない場合は、詳細画面を開けません。「患者検索」画面で該当する患者を検索して選択してください。
                AdrMessageBox.ShowSmall("{1055}", "", AdrMessageBox.EnBtnFlag.OK);
                return;
            }

            // Callers read enDialogResult and SelectPatientId once the window has closed.
            _enDialogResult = AdrDefine.EnDialogResult.Select;
            Close();
        }

        /// <summary>
        /// 患者の検索結果表示
        /// </summary>
        /// <remarks>検索条件より検索した結果を画面に表示する。</remarks>
        private Boolean? ShowPatientSearchResult()
        {
            try
            {
                // Paired with the call in the finally block so the cursor is switched back on
                // every exit path.
                AdrCommon.ChangeCursor();

                Boolean blnRetry = false;
                List<TSearchResult> patientSearchResult = new List<TSearchResult>();

                // The loop runs again only when the current page is past the last page.
                do
                {
                    blnRetry = false;

                    // 患者の検索結果表示
                    if (AdrDb.CheckResult(AdrDb.SelectPatientSearch(patientSearchResult, (_nPage - 1) * __LIST_COUNT, __LIST_COUNT, _tSearch)) == false)
                    {
                        return false;
                    }

                    // Total hits across all pages, not just the rows on this page.
                    _nResultCount = AdrDb.GetSearchResultCount();
                    // 0件の場合メッセージ出して処理抜ける
                    if (_nResultCount == 0)
                    {
                        // 該当する患者が存在しない
                        AdrMessageBox.ShowSmall("{1098}", "", AdrMessageBox.EnBtnFlag.OK);

                        // The window closes itself and returns null, so callers neither roll back
                        // the page nor lay out the window.
                        Close();
                        return null;
                    }

                    _patientList.Clear();

                    foreach (TSearchResult resultData in patientSearchResult)
                    {
                        _patientList.Add(new PatientListData(resultData.nPttId
                                                        , resultData.strDispPttId
                                                        , resultData.strName
                                                        , resultData.strNameK
                                                        , AdrCommon.GetSeibetsu(resultData.strSex)
                                                        , AdrCommon.FormatDate(resultData.dtBirthDay)));
                    }

                    lstPatient.ItemsSource = _patientList;

                    // Re-selects the previously chosen patient if it is on this page; otherwise
                    // the first row is selected, which also updates _nSelectPatientId through
                    // SelectionChanged.
                    for (int i = 0; i < lstPatient.Items.Count; i++)
                    {
                        if (_nSelectPatientId == ((PatientListData)lstPatient.Items[i]).PttID)
                        {
                            lstPatient.SelectedIndex = i;
                        }
                    }

                    if (lstPatient.SelectedIndex == -1 && lstPatient.Items.Count > 0)
                    {
                        lstPatient.SelectedIndex = 0;
                    }

                    // Example: 49 results / 24 = 2.04, rounded up to 3 pages.
                    _nMaxPage = Convert.ToInt32(Math.Ceiling(((Double)_nResultCount / (Double)__LIST_COUNT)));
                    // Next/Last are enabled only before the last page and First/Prev only after
                    // page 1, which bounds what the buttons can request.
                    if (_nPage >= _nMaxPage)
                    {
                        btnNext.IsEnabled = false;
                        btnLast.IsEnabled = false;
                    }
                    else
                    {
                        btnNext.IsEnabled = true;
                        btnLast.IsEnabled = true;
                    }
                    if (_nPage <= 1)
                    {
                        btnPrev.IsEnabled = false;
                        btnFirst.IsEnabled = false;
                    }
                    else
                    {
                        btnPrev.IsEnabled = true;
                        btnFirst.IsEnabled = true;
                    }

                    // Each criteria row appears only when its flag in _tSearch is set; the ID row
                    // copies the window's own Visibility.
                    if (_tSearch.blnDispPttId)
                    {
                        grdID.Visibility = this.Visibility;
                        lblIDValue.Content = _tSearch.strDispPttId;
                    }

                    if (_tSearch.blnNameK)
                    {
                        grdNameK.Visibility = Visibility.Visible;
                        lblKanaValue.Content = _tSearch.strNameK;
                    }

                    // キーワード
                    if (_tSearch.blnKeyword)
                    {
                        // A keyword value of "00" skips that slot; any failed keyword lookup makes
                        // the whole query report failure.
                        if (_tSearch.strKeyword1 != "00")
                        {
                            grdKey1.Visibility = Visibility.Visible;
                            // キーワード１対応
                            if (Showkeyword(_tSearch.strKeyword1, lblKey1) == false)
                            {
                                return false;
                            }
                        }
                        if (_tSearch.strKeyword2 != "00")
                        {
                            grdKey2.Visibility = Visibility.Visible;
                            // キーワード２対応
                            if (Showkeyword(_tSearch.strKeyword2, lblKey2) == false)
                            {
                                return false;
                            }
                        }
                        if (_tSearch.strKeyword3 != "00")
                        {
                            grdKey3.Visibility = Visibility.Visible;
                            // キーワード３対応
                            if (Showkeyword(_tSearch.strKeyword3, lblKey3) == false)
                            {
                                return false;
                            }
                        }
                    }

                    if (_tSearch.blnTakingDate)
                    {
                        grdTakingDate.Visibility = Visibility.Visible;

                        // The taking-date range is shown as short dates joined by a tilde.
                        lblPhotoDateValue.Content = _tSearch.dtFromTakingDate.ToShortDateString() + " ～ " + _tSearch.dtToTakingDate.ToShortDateString();
                    }
                    if (_tSearch.blnImgType)
                    {
                        grdPhotoType.Visibility = Visibility.Visible;
                        // nImgType is cast to AdrDb.EnImgType to look up its display text.
                        lblImageType.Content = AdrDbCommon.GetLangMessageByEnum((AdrDb.EnImgType)(_tSearch.nImgType));
                    }

                    if (_nResultCount == 0)
                    {
                        _nPage = 0;
                    }

                    lblPageValue.Content = _nPage.ToString("000") + @"/" + _nMaxPage.ToString("000");

                    // Example: the total drops from 30 to 20 while on page 2, so _nMaxPage becomes
                    // 1, the page is set to 1 and the query repeats.
                    if (_nPage > _nMaxPage)
                    {
                        _nPage = _nMaxPage;
                        blnRetry = true;
                    }

                } while (blnRetry == true);

                // スクロールバーを現在のページに合わせる
                ScrPage.ValueChanged -= ScrPage_ValueChanged;
                // The handler was detached just before this so that syncing the scrollbar does not
                // start a second query; only ScrPage_PreviewMouseLeftButtonUp reattaches it.
                ScrPage.Value = _nPage;

                // 検索結果件数を表示する
                lblApproValue.Content = _nResultCount.ToString("000") + (String)this.FindResource("LangPatientSearchResultCount");

                // True tells callers the page loaded and the window stays open.
                return true;
            }
            finally
            {
                AdrCommon.ChangeCursor();
            }
        }

        /// <summary>
        /// 検索条件のキーワードを表示する
        /// </summary>
        /// <param name="strKeyword">キーワードのID</param>
        /// <param name="strKeyLabel">キーワードが表示されるラベル</param>
        /// <returns>取得に成功したかどうか</returns>
        private Boolean Showkeyword(String strKeyword, Label strKeyLabel)
        {
            // The keyword text is parsed as an integer and cast to AdrDb.EnListIdKeyword;
            // non-numeric text throws, which reaches the calling event handler's catch.
            int id = Convert.ToInt32(strKeyword);
            String strTitle;
            // On a lookup failure the label keeps its old content and false propagates up to
            // ShowPatientSearchResult.
            if (AdrDb.CheckResult(AdrDb.GetRefListKeyword(((AdrDb.EnListIdKeyword)id), out strTitle)) == false)
            {
                return false;
            }
            strKeyLabel.Content = strTitle;

            return true;
        }

        /// <summary> 
        /// ページ数表示のスクロールバー値変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrPage_ValueChanged(object sender, RoutedPropertyChangedEventArgs<Double> e)
        {
            // Detaches itself and disables the scrollbar so that setting Value here and inside
            // ShowPatientSearchResult cannot re-enter this handler during the query.
            ScrPage.ValueChanged -= ScrPage_ValueChanged;
            ScrPage.IsEnabled = false;

            // The scrollbar value is rounded to a whole page number with AdrCommon.RoundOff.
            Int32 intCnt = (Int32)AdrCommon.RoundOff(ScrPage.Value, 0);

            lblPageValue.Content = string.Format("{0:D4}", intCnt) + @"/" + _nMaxPage.ToString("000");
            _nPage = intCnt;
            // Loads the chosen page; afterwards the scrollbar is set back to that page and
            // re-enabled, with the handler still detached.
            ShowPatientSearchResult();

            ScrPage.Value = intCnt;
            ScrPage.IsEnabled = true;
        }

        /// <summary>
        /// [マウス左ボタン押下]キュー クリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrPage_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Detached while the button is held, so moving the thumb does not run a query for
            // every intermediate value.
            ScrPage.ValueChanged -= ScrPage_ValueChanged;
        }

        /// <summary>
        /// [マウス左ボタン押下解除]キュー クリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrPage_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Reattaches the handler and calls it once directly, so exactly one query runs for the
            // position where the button was released; the null arguments are never read.
            ScrPage.ValueChanged += ScrPage_ValueChanged;

            ScrPage_ValueChanged(null, null);
        }
        #endregion
    }
}
