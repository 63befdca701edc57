/*
 * Shows a single-instance WPF window that lists patients ten per page, lets the user filter (all
 * or today), sort (ID ascending or descending, or jump by kana initial) and page through them, and
 * closes with a result code the caller reads. A view refresh runs in a fixed order:
 * updatePatientSummary works out the count and page count, dispPatientList loads the current page
 * from AdrDb into the collection bound to lstPatient, dispPatientHeader writes the totals, and
 * changeEnablePttPageButtons sets the navigation buttons. The filter option, sort order and
 * selected patient id are static, so they outlive one window instance; the constructor resets only
 * the id. _blnSortEventEnable mutes the sort and filter Checked handlers while setSortButton sets
 * those toggles from code. SetImageCnt looks up image counts for the selected row and also records
 * that row's id as the current selection.
 */
namespace LanvoTor
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media.Animation;

    public partial class PatientList : Window
    {
        /// <summary>
        /// Row model for lstPatient: one instance per TPatient on the current page, with Sex and
        /// Birthday already turned into display text by dispPatientList.
        /// </summary>
        private class PatientListData
        {
            private int _nPttID;
            private string _DistPttID;
            private string _strName;
            private string _strNameKana;
            private string _strSex;
            private string _strBirthday;

            public int PttID { get { return _nPttID; } set { _nPttID = value; } }
            public string DispPttID { get { return _DistPttID; } set { _DistPttID = value; } }
            public string Name { get { return _strName; } set { _strName = value; } }
            public string NameKana { get { return _strNameKana; } set { _strNameKana = value; } }
            public string Sex { get { return _strSex; } set { _strSex = value; } }
            public string Birthday { get { return _strBirthday; } set { _strBirthday = value; } }

            /// <summary>
            /// Starts every string as empty rather than null; dispPatientList builds rows through
            /// this constructor and then fills in each property.
            /// </summary>
            public PatientListData()
            {
                _nPttID = 0;
                _DistPttID = "";
                _strName = "";
                _strNameKana = "";
                _strSex = "";
                _strBirthday = "";
            }

            public PatientListData(int nPttID, string strDispPttID, string strName, string strNameKana, string strSex, string strBirthday)
            {
                _nPttID = nPttID;
                _DistPttID = strDispPttID;
                _strName = strName;
                _strNameKana = strNameKana;
                _strSex = strSex;
                _strBirthday = strBirthday;
            }
        }

        /// <summary>
        /// Holds the one open window. Window_Closing sets it back to null, so the next CreateWindow
        /// call builds a fresh window instead of returning a closed one, which WPF cannot show
        /// again.
        /// </summary>
        private static PatientList _WindowInstance = null;
        /// <summary>
        /// Page size. It gives the query offset in dispPatientList and the ceiling in
        /// updatePatientSummary, and it is passed to the AdrDb page lookups so that their page
        /// numbers match the ones used here.
        /// </summary>
        private const int __PTT_PAGE_RECORDS = 10;
        /// <summary>
        /// Starts as cancel, so a window closed any way other than the select, new or detail
        /// actions reports cancel.
        /// </summary>
        private AdrDefine.EnDialogResult _enDialogResult = AdrDefine.EnDialogResult.cancel;
        private int _nPttCount = 0;
        /// <summary>
        /// Current page is 1-based; 0 means there are no patients to show and disables all paging.
        /// </summary>
        private int _nPttCurPage = 0;
        private int _nPttMaxPage = 0;
        /// <summary>
        /// False while setSortButton sets toggles from code, so the Checked handlers it triggers
        /// skip their reload logic.
        /// </summary>
        private bool _blnSortEventEnable = false;
        private int _nPttSelectCurPage = 0;
        private int _nPttSelectMaxPage = 0;
        private int _nPttOrderCurPage = 0;
        private int _nPttOrderMaxPage = 0;
        private int _nReceiptCount = 0;
        private bool _blnShowNewButton = true;
        private bool _blnShowDetailButton = true;

        /// <summary>
        /// -1 means no patient is selected. Static, so the caller can set it before the window
        /// loads and read it after the window closes.
        /// </summary>
        private static int _nSelectPatientId = -1;
        private static AdrDb.PatientOption _enPttOpt = AdrDb.PatientOption.all;
        private static AdrDb.PatientSort _enPttSort = AdrDb.PatientSort.none;

        private ObservableCollection<PatientListData> _patientList = new ObservableCollection<PatientListData>();

        /// <summary>
        /// The constructor is private, so instances come only through CreateWindow. The window size
        /// is taken from the layout grid. The static selection is cleared here, so a caller that
        /// wants a patient preselected must set SelectPatientId after creating the window.
        /// </summary>
        private PatientList()
        {
            this.InitializeComponent();

            this.Height = this.grdMain.Height;
            this.Width = this.grdMain.Width;

            _nSelectPatientId = -1;
        }

        /// <summary>
        /// Returns the window that is already open, if there is one, so repeated calls never stack
        /// two patient lists.
        /// </summary>
        public static PatientList CreateWindow()
        {
            if (_WindowInstance == null)
            {
                _WindowInstance = new PatientList();
                return _WindowInstance;
            }
            else
            {
                return _WindowInstance;
            }
        }

        /// <summary>
        /// Read by the caller after the window closes to decide what to do next: cancel, select,
        /// new patient or detail.
        /// </summary>
        public AdrDefine.EnDialogResult enDialogResult
        {
            get { return _enDialogResult; }
            set { _enDialogResult = value; }
        }

        /// <summary>
        /// Setting this before the window loads preselects that patient and opens its page; after
        /// the window closes it holds the chosen patient's id.
        /// </summary>
        public int SelectPatientId
        {
            get { return _nSelectPatientId; }
            set { _nSelectPatientId = value; }
        }

        public AdrDb.PatientOption enPttOpt
        {
            get { return _enPttOpt; }
            set { _enPttOpt = value; }
        }

        public AdrDb.PatientSort enPttSort
        {
            get { return _enPttSort; }
            set { _enPttSort = value; }
        }

        public bool blnShowNewButton
        {
            get { return _blnShowNewButton; }
            set { _blnShowNewButton = value; }
        }

        public bool blnShowDetailButton
        {
            get { return _blnShowDetailButton; }
            set { _blnShowDetailButton = value; }
        }

        /// <summary>
        /// Builds the first view. On any exception it reports through AdrException.Process and
        /// leaves the window open.
        /// </summary>
        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                MultiDisplay.CenterizeWindow_ForNeoPremDefault(this);

                lstPatient.ItemsSource = _patientList;

                // The id is saved first because setSortButton can check rdoAll or rdoToday. Their
                // handlers run their selection step even while muted, and with no row selected
                // they set _nSelectPatientId to -1.
                int preSelectId = _nSelectPatientId;

                _patientList.Clear();

                this.setSortButton();

                // PageƒTƒ}ƒŠ‚Ìì¬
                this.updatePatientSummary();

                // With no preselected patient, the last page is shown (updatePatientSummary
                // already points there). Otherwise AdrDb finds the page that holds that id under
                // the current filter and sort. If that lookup fails, the window closes with the
                // cancel result.
                if (preSelectId == -1)
                {
                    _nPttCurPage = _nPttMaxPage;
                }
                else
                {
                    int nPttIndex;

                    // ƒ^ƒbƒv‚Éî•ñ‚ğæ“¾‚·‚éæ“¾
                    AdrDb.Result result = AdrDb.GetPatientIDTop(__PTT_PAGE_RECORDS, _enPttOpt, _enPttSort, preSelectId, out _nPttCurPage, out nPttIndex);
                    if (!AdrDb.CheckResult(result))
                    {
                        this.Close();
                        return;
                    }
                }

                // Restores the saved id so that dispPatientList selects that patient's row when it
                // appears on the loaded page.
                _nSelectPatientId = preSelectId;

                // ”F“¯îñ‚ğ”½‰f
                this.dispPatientList();

                // ”F“¯îñâ‘ÎƒCƒ“ƒfƒbƒNƒX‚Ì”½‰f
                this.dispPatientHeader();

                _nPttOrderCurPage = _nPttSelectCurPage;
                _nPttOrderMaxPage = _nPttSelectMaxPage;

                // Collapsed, rather than Hidden, also frees the layout space of a button the
                // caller turned off.
                if (this.blnShowNewButton == false)
                {
                    this.btnPatientNew.Visibility = Visibility.Collapsed;
                }

                if (this.blnShowDetailButton == false)
                {
                    this.btnPatientDetail.Visibility = Visibility.Collapsed;
                }

                AdrDb.GetReceiptCount(out _nReceiptCount);

                // The new-patient button is enabled only when the user setting for patient
                // registration allows it.
                btnPatientNew.IsEnabled = AdrIni.User.PatientInfoRegistration;

                btnClose.Focus();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// Clears the singleton so that CreateWindow builds a new window next time.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                _WindowInstance = null;
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// DragMove lets the user move the window by dragging this image. It throws when the left
        /// button is not held, which the catch handles.
        /// </summary>
        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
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
                _enDialogResult = AdrDefine.EnDialogResult.cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// Lets the user move the window by dragging the element wired to this handler; it works
        /// the same way as the image handler above.
        /// </summary>
        private void OnStartDrag(object sender, MouseButtonEventArgs e)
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

        /// <summary>
        /// Each selection change refreshes the image counts and, through SetImageCnt, the stored
        /// selected id.
        /// </summary>
        private void lstPatient_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                this.SetImageCnt();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// Marking the right-button press as handled stops it from reaching the list, so a right
        /// click never changes the selection.
        /// </summary>
        private void lstPatient_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // ‰EƒNƒŠƒbƒNMouseEvent‚ğó‚¯‚Â‚¯‚È‚¢‚¹‚¢‚Å‰½‚à‚È‚¢
                e.Handled = true;
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// Loads page _nPttCurPage into the bound collection. The offset is (page - 1) * 10, so
        /// page 3 reads rows 21 to 30. Page 0 skips the query and leaves the list empty. If the
        /// query fails, the method returns early with an empty list and does not update the paging
        /// buttons, but the finally block still restores the cursor.
        /// </summary>
        private void dispPatientList()
        {
            try
            {
                // This is the Windows Forms wait cursor; the finally block always puts the arrow
                // back.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                _patientList.Clear();

                if (_nPttCurPage > 0)
                {
                    AdrDb.Result result;

                    List<TPatient> listPatient = new List<TPatient>();

                    result = AdrDb.SelectPatient(listPatient, (_nPttCurPage - 1) * __PTT_PAGE_RECORDS
                                                            , __PTT_PAGE_RECORDS, _enPttOpt, _enPttSort);

                    if (!AdrDb.CheckResult(result))
                    {
                        return;
                    }

                    _patientList.Clear();

                    for (int i = 0; i < listPatient.Count; i++)
                    {
                        PatientListData data = new PatientListData();

                        data.PttID = listPatient[i].nPttId;
                        data.DispPttID = listPatient[i].strDispPttId;
                        data.Name = listPatient[i].strName;
                        data.NameKana = listPatient[i].strNameK;
                        data.Sex = AdrCommon.GetSeibetsu(listPatient[i].strSex);
                        data.Birthday = AdrCommon.FormatDate(listPatient[i].dtBirthDay);

                        _patientList.Add(data);

                        // Selecting the row that matches the stored id raises SelectionChanged,
                        // which refreshes the image counts for that patient.
                        if (_nSelectPatientId == listPatient[i].nPttId)
                        {
                            this.lstPatient.SelectedIndex = i;
                        }
                    }
                }

                // Clearing the collection drops the old selection. If no row on the page matched
                // the stored id, the first row is selected so a patient is always selected
                // whenever rows exist.
                if (this.lstPatient.SelectedIndex == -1 && this.lstPatient.Items.Count > 0)
                {
                    // I‘ğó‘Ô‚É‚È‚Á‚Ä‚¢‚éê‡‚Ì‚İİ’è
                    this.lstPatient.SelectedIndex = 0;
                }

                // î•ñŒ”‚ª1ŒËˆÈãŒÃ‚¢ê‡A‰â‘Î‚Ü‚½‚Íİ’è‚·‚é
                this.changeEnablePttPageButtons();
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
            }
        }

        /// <summary>
        /// Enables the paging buttons from the page position. With 5 pages: on page 1, First and
        /// Prev are off and Next and Final are on; on page 5 it is the reverse; with a single page
        /// all four are off. An empty list or page 0 disables all of them.
        /// </summary>
        private void changeEnablePttPageButtons()
        {
            if (_nPttCurPage == 0 || this.lstPatient.Items.Count == 0)
            {
                this.btnPttFirstPage.IsEnabled = false;
                this.btnPttFinalPage.IsEnabled = false;
                this.btnPttPrevPage.IsEnabled = false;
                this.btnPttNextPage.IsEnabled = false;
                return;
            }

            if (_nPttCurPage == 1)
            {
                this.btnPttFirstPage.IsEnabled = false;
                this.btnPttPrevPage.IsEnabled = false;
            }
            else
            {
                this.btnPttFirstPage.IsEnabled = true;
                this.btnPttPrevPage.IsEnabled = true;
            }

            if (_nPttCurPage == _nPttMaxPage)
            {
                this.btnPttFinalPage.IsEnabled = false;
                this.btnPttNextPage.IsEnabled = false;
            }
            else
            {
                this.btnPttFinalPage.IsEnabled = true;
                this.btnPttNextPage.IsEnabled = true;
            }
        }

        /// <summary>
        /// Writes counts zero-padded to four digits, followed by localized text. For example, 37
        /// patients on page 4 of 4 give "0037" and "0004/0004". An empty list shows zeros even if
        /// _nPttCount is not zero.
        /// </summary>
        private void dispPatientHeader()
        {
            if (this.lstPatient.Items.Count == 0)
            {
                this.lblTotal.Content = "0000" + AdrCommon.GetLangText("LangPatientListPttCount");
                this.lblPages.Content = "0000/0000";
            }
            else
            {
                this.lblTotal.Content = _nPttCount.ToString("0000") + AdrCommon.GetLangText("LangPatientListPttCount");
                this.lblPages.Content = _nPttCurPage.ToString("0000") + @"/" + _nPttMaxPage.ToString("0000");
            }
        }

        /// <summary>
        /// Switches to the kana-initial order and asks AdrDb for the page, and the 1-based row
        /// within that page, of the first patient in the chosen kana group. The sort is switched
        /// before the query runs.
        /// </summary>
        private void sortKana(AdrDb.PatientKanaTop kanaTop)
        {
            // æ“ª‚©‚ç‚Ì”ÔĞ‚ği‚µ‚ÄXV
            int nSearchCurPage = 0;
            int nSearchIndex = 0;

            _enPttSort = AdrDb.PatientSort.headKana;

            // æ“ª•¶š‚©‚ç‚Ìî•ñ‚ğæ“¾
            AdrDb.Result result = AdrDb.GetPatientKanaTop(__PTT_PAGE_RECORDS, _enPttOpt, kanaTop, out nSearchCurPage, out nSearchIndex);

            if (!AdrDb.CheckResult(result))
            {
                return;
            }

            // The page returned by the lookup replaces the current page; the list, header and sort
            // toggles are then rebuilt for it.
            _nPttCurPage = nSearchCurPage;

            // ‹âÒÒî•ñ‚ğ”½‰f
            this.dispPatientList();

            // ‹âÒÒâ‘ÎƒCƒ“ƒfƒbƒNƒX‚Ì”½‰f
            this.dispPatientHeader();

            // ƒ\[ƒgƒ{ƒ^ƒ“İ’è
            this.setSortButton();

            // The index is 1-based, so a returned 3 selects the third row (SelectedIndex 2). A
            // returned 0 means no patient was found: an auto-closing message is shown and the
            // stored selection is cleared.
            if (nSearchIndex > 0)
            {
                this.lstPatient.SelectedIndex = nSearchIndex - 1;
                _nSelectPatientId = ((PatientListData)this.lstPatient.SelectedItem).PttID;
            }
            else
            {
                // Œ©‚Â‚©‚ç‚È‚©‚Á‚½‚çƒƒbƒZ[ƒW‚Ì‚İ•\¦
                AdrMessageBox.ShowSmallAutoClose("{1054}", "", AdrMessageBox.EnBtnFlag.close, 2);
                _nSelectPatientId = -1;
            }
        }

        /// <summary>
        /// Sets the toggles to match _enPttOpt and _enPttSort. Setting IsChecked to true raises
        /// their Checked events, so the flag is turned off first and back on at the end. A sort
        /// that is not by ID unchecks both ID toggles.
        /// </summary>
        private void setSortButton()
        {
            _blnSortEventEnable = false;

            // ‹âÒÒ•\¦İ’è
            if (_enPttOpt == AdrDb.PatientOption.all)
            {
                this.rdoAll.IsChecked = true;
            }
            else
            {
                this.rdoToday.IsChecked = true;
            }

            // ID•À‚Ñ‘Ö‚¦
            if (_enPttSort == AdrDb.PatientSort.idAsc)
            {
                this.btnIDSortAsc.IsChecked = true;
            }
            else if (_enPttSort == AdrDb.PatientSort.idDesc)
            {
                this.btnIDSortDesc.IsChecked = true;
            }
            else
            {
                this.btnIDSortAsc.IsChecked = false;
                this.btnIDSortDesc.IsChecked = false;
            }

            _blnSortEventEnable = true;
        }

        /// <summary>
        /// Counts patients for the current filter and works out the page count as a ceiling. For
        /// example, 25 patients give 25 / 10 = 2, plus 1 for the remainder of 5, so 3 pages. The
        /// current page is moved to the last page. If the count query fails, the earlier values are
        /// kept.
        /// </summary>
        private void updatePatientSummary()
        {
            // ‹âÒÒî•ñ‚Ìw’ŒÂ”‚ğæ“¾A‰â‘Î‚Ìİ’è
            AdrDb.Result result = AdrDb.GetPatientCount(_enPttOpt, out _nPttCount);
            if (!AdrDb.CheckResult(result))
            {
                return;
            }

            if (_nPttCount > 0)
            {
                _nPttMaxPage = _nPttCount / __PTT_PAGE_RECORDS;
                if (_nPttCount % __PTT_PAGE_RECORDS > 0)
                {
                    _nPttMaxPage++;
                }

                _nPttCurPage = _nPttMaxPage;
            }
            else
            {
                _nPttMaxPage = 0;
                _nPttCurPage = 0;
            }
        }

        /// <summary>
        /// Closes with the select result only when a patient id is recorded; otherwise a message
        /// asks for a selection and the window stays open.
        /// </summary>
        private void btnPatientSelect_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_nSelectPatientId != -1)
                {
                    _enDialogResult = AdrDefine.EnDialogResult.selectPatient;
                    this.Close();
                }
                else
                {
                    AdrMessageBox.ShowSmall("{1055}", "", AdrMessageBox.EnBtnFlag.close);
                }

                this.SetImageCnt();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// The new-patient action needs no selection; it only sets the result and closes.
        /// </summary>
        private void btnPatientNew_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _enDialogResult = AdrDefine.EnDialogResult.patientNew;
                this.Close();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// The detail action, like select, requires a recorded patient id before it closes with the
        /// detail result.
        /// </summary>
        private void btnPatientDetail_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_nSelectPatientId != -1)
                {
                    _enDialogResult = AdrDefine.EnDialogResult.patientDetail;
                    this.Close();
                }
                else
                {
                    AdrMessageBox.ShowSmall("{1055}", "", AdrMessageBox.EnBtnFlag.close);
                }
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// Re-sorts by descending ID while keeping the selected patient in view. AdrDb returns that
        /// patient's page and 1-based index under the new order. The index is applied after
        /// dispPatientList, which has already picked a row. With nothing selected, page 1 is shown
        /// and nIndex stays 0, so no row is forced.
        /// </summary>
        private void btnIDSortDesc_Checked(object sender, RoutedEventArgs e)
        {
            int nIndex = 0;

            try
            {
                if (_blnSortEventEnable)
                {
                    _enPttSort = AdrDb.PatientSort.idDesc;

                    // ¡‚Ìp‚ÌD‚ÌˆÊ’u‚ğæ“¾
                    // ‘I‘ğ‚³‚ê‚Ä‚¢‚ép‚ÌId‚ğæ“¾
                    if (this.lstPatient.SelectedIndex != -1)
                    {
                        int nPttID = Convert.ToInt32(((PatientListData)this.lstPatient.SelectedItem).PttID);

                        // p‚ğ‘I‘ğ‚µ‚Ä‚¢‚½‚çİ’è‚µ‚Ä‚¨‚­
                        _nSelectPatientId = nPttID;

                        int nCur;

                        // ”F“¯‚ğ•\¦‚·‚éÛ‚ÉA¡‚Ìƒy[ƒW‚ÆƒCƒ“ƒfƒbƒNƒX‚ğŒvZ
                        AdrDb.Result result = AdrDb.GetPatientIDTop(__PTT_PAGE_RECORDS
                                                                , _enPttOpt
                                                                , _enPttSort
                                                                , nPttID
                                                                , out nCur
                                                                , out nIndex);

                        // On a failed lookup the method returns before reloading, so the list
                        // still shows the old page although the sort has already changed.
                        if (!AdrDb.CheckResult(result))
                        {
                            return;
                        }

                        _nPttCurPage = nCur;
                    }
                    else
                    {
                        _nPttCurPage = 1;
                        _nSelectPatientId = -1;
                    }

                    this.dispPatientList();
                    this.dispPatientHeader();
                    this.setSortButton();

                    if (nIndex > 0)
                    {
                        this.lstPatient.SelectedIndex = nIndex - 1;
                    }
                }

                this.SetImageCnt();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// Mirrors btnIDSortDesc_Checked with ascending order: it keeps the selected patient in
        /// view, or goes to page 1 when nothing is selected.
        /// </summary>
        private void btnIDSortAsc_Checked(object sender, RoutedEventArgs e)
        {
            int nIndex = 0;

            try
            {
                if (_blnSortEventEnable)
                {
                    _enPttSort = AdrDb.PatientSort.idAsc;

                    // ¡‚Ìp‚ÌD‚ÌˆÊ’u‚ğæ“¾
                    // ‘I‘ğ‚³‚ê‚Ä‚¢‚ép‚ÌId‚ğæ“¾
                    if (this.lstPatient.SelectedIndex != -1)
                    {
                        int nPttID = Convert.ToInt32(((PatientListData)this.lstPatient.SelectedItem).PttID);

                        // p‚ğ‘I‘ğ‚µ‚Ä‚¢‚½‚çİ’è‚µ‚Ä‚¨‚­
                        _nSelectPatientId = nPttID;

                        int nCur;

                        // ”F“¯‚ğ•\¦‚·‚éÛ‚ÉA¡‚Ìƒy[ƒW‚ÆƒCƒ“ƒfƒbƒNƒX‚ğŒvZ
                        AdrDb.Result result = AdrDb.GetPatientIDTop(__PTT_PAGE_RECORDS
                                                                , _enPttOpt
                                                                , _enPttSort
                                                                , nPttID
                                                                , out nCur
                                                                , out nIndex);

                        if (!AdrDb.CheckResult(result))
                        {
                            return;
                        }

                        _nPttCurPage = nCur;
                    }
                    else
                    {
                        _nPttCurPage = 1;
                        _nSelectPatientId = -1;
                    }

                    this.dispPatientList();
                    this.dispPatientHeader();
                    this.setSortButton();

                    if (nIndex > 0)
                    {
                        this.lstPatient.SelectedIndex = nIndex - 1;
                    }
                }

                this.SetImageCnt();

            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// Changing the filter recounts and jumps to the last page. The selected id is then taken
        /// from whatever row is selected. This step runs even when the handler is muted, which is
        /// why Window_Loaded saves the preselected id first.
        /// </summary>
        private void rdoAll_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_blnSortEventEnable)
                {
                    _enPttOpt = AdrDb.PatientOption.all;
                    this.updatePatientSummary();
                    this.dispPatientList();
                    this.dispPatientHeader();
                }

                this.SetImageCnt();

                if (this.lstPatient.SelectedIndex != -1)
                {
                    _nSelectPatientId = ((PatientListData)this.lstPatient.SelectedItem).PttID;
                }
                else
                {
                    _nSelectPatientId = -1;
                }
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// Same flow as rdoAll_Checked, limited to the today filter.
        /// </summary>
        private void rdoToday_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_blnSortEventEnable)
                {
                    _enPttOpt = AdrDb.PatientOption.today;
                    this.updatePatientSummary();
                    this.dispPatientList();
                    this.dispPatientHeader();
                }

                this.SetImageCnt();

                if (this.lstPatient.SelectedIndex != -1)
                {
                    _nSelectPatientId = ((PatientListData)this.lstPatient.SelectedItem).PttID;
                }
                else
                {
                    _nSelectPatientId = -1;
                }
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// Returns to the all filter with no sort. setSortButton runs before the recount so that
        /// the radio change it makes does not trigger a second reload. The view then lands on the
        /// last page.
        /// </summary>
        private void btnSortReset_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // ƒ\[ƒgƒƒ\ƒbƒhÄİ’è
                _enPttOpt = AdrDb.PatientOption.all;
                _enPttSort = AdrDb.PatientSort.none;
                this.setSortButton();
                this.updatePatientSummary();

                // ”F“¯ˆê——‚Ì•\¦
                _nPttCurPage = _nPttMaxPage;
                this.dispPatientList();
                this.dispPatientHeader();

                this.SetImageCnt();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// Finds the clicked kana button by reference; any sender that matches none of the named
        /// buttons falls through to the Wa group.
        /// </summary>
        private void KanaTopBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender.Equals(this.btnA))
                {
                    this.sortKana(AdrDb.PatientKanaTop.A);
                }
                else if (sender.Equals(this.btnKa))
                {
                    this.sortKana(AdrDb.PatientKanaTop.Ka);
                }
                else if (sender.Equals(this.btnSa))
                {
                    this.sortKana(AdrDb.PatientKanaTop.Sa);
                }
                else if (sender.Equals(this.btnTa))
                {
                    this.sortKana(AdrDb.PatientKanaTop.Ta);
                }
                else if (sender.Equals(this.btnNa))
                {
                    this.sortKana(AdrDb.PatientKanaTop.Na);
                }
                else if (sender.Equals(this.btnHa))
                {
                    this.sortKana(AdrDb.PatientKanaTop.Ha);
                }
                else if (sender.Equals(this.btnMa))
                {
                    this.sortKana(AdrDb.PatientKanaTop.Ma);
                }
                else if (sender.Equals(this.btnYa))
                {
                    this.sortKana(AdrDb.PatientKanaTop.Ya);
                }
                else if (sender.Equals(this.btnRa))
                {
                    this.sortKana(AdrDb.PatientKanaTop.Ra);
                }
                else
                {
                    this.sortKana(AdrDb.PatientKanaTop.Wa);
                }

                this.SetImageCnt();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// Each navigation handler reloads only when the move changes the page, so clicks on the
        /// boundary pages cost no query.
        /// </summary>
        private void btnPttFirstPage_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_nPttCurPage > 1)
                {
                    _nPttCurPage = 1;
                    this.dispPatientList();
                    this.dispPatientHeader();
                }

                this.SetImageCnt();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// Moves back one page; page 1 is the lower bound.
        /// </summary>
        private void btnPttPrevPage_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_nPttCurPage > 1)
                {
                    _nPttCurPage--;
                    this.dispPatientList();
                    this.dispPatientHeader();
                }

                this.SetImageCnt();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// Moves forward one page; _nPttMaxPage is the upper bound.
        /// </summary>
        private void btnPttNextPage_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_nPttCurPage < _nPttMaxPage)
                {
                    _nPttCurPage++;
                    this.dispPatientList();
                    this.dispPatientHeader();
                }

                this.SetImageCnt();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// Jumps to the last page when not already there.
        /// </summary>
        private void btnPttFinalPage_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_nPttCurPage < _nPttMaxPage)
                {
                    _nPttCurPage = _nPttMaxPage;
                    this.dispPatientList();
                    this.dispPatientHeader();
                }

                this.SetImageCnt();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// Reloads from the database with the current filter and sort: recounts, moves to the last
        /// page and redraws the list and header.
        /// </summary>
        private void btnReload_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _patientList.Clear();

                this.setSortButton();

                // PageƒTƒ}ƒŠ‚Ìì¬
                this.updatePatientSummary();

                // ”F“¯îñ‚ğ”½‰f
                this.dispPatientList();

                // ”F“¯îñâ‘ÎƒCƒ“ƒfƒbƒNƒX‚Ì”½‰f
                this.dispPatientHeader();

                _nPttOrderCurPage = _nPttSelectCurPage;
                _nPttOrderMaxPage = _nPttSelectMaxPage;
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// A right-button double click is ignored. A left double click on a row closes the window
        /// with the select result for that row; with no row selected a message is shown.
        /// </summary>
        private void lstPatient_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (e.ChangedButton == MouseButton.Right)
                {
                    return;
                }

                if (this.lstPatient.SelectedIndex != -1)
                {
                    _enDialogResult = AdrDefine.EnDialogResult.selectPatient;
                    _nSelectPatientId = ((PatientListData)this.lstPatient.SelectedItem).PttID;
                    this.Close();
                }
                else
                {
                    AdrMessageBox.ShowSmall("{1055}", "", AdrMessageBox.EnBtnFlag.close);
                }

                this.SetImageCnt();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// The Up and Down arrows move the selection only within the current page and stop at its
        /// first and last rows; they never change the page.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Down)
                {
                    if (this.lstPatient.SelectedIndex < this.lstPatient.Items.Count - 1)
                    {
                        this.lstPatient.SelectedIndex += 1;
                    }
                }
                if (e.Key == Key.Up)
                {
                    if (this.lstPatient.SelectedIndex > 0)
                    {
                        this.lstPatient.SelectedIndex -= 1;
                    }
                }

                // Alt—LŒø
                if ((e.KeyboardDevice.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// •ÊƒLƒƒƒrƒlƒbƒg‚Ìˆ—
        /// </summary>
        private void SetImageCnt()
        {
            if (this.lstPatient.SelectedIndex != -1)
            {
                TPatient tPatient = new TPatient();
                List<TPatient> lsPatient = new List<TPatient>();
                List<TImageCount> lsImageCount = new List<TImageCount>();

                tPatient.nPttId = ((PatientListData)this.lstPatient.SelectedItem).PttID;
                _nSelectPatientId = ((PatientListData)this.lstPatient.SelectedItem).PttID;

                lsPatient.Add(tPatient);

                if (!AdrDb.CheckResult(AdrDb.SelectImageCount(lsPatient, lsImageCount, AdrDb.SelectOption.all)))
                {
                    return;
                }

                this.txbCntPanorama.Text = lsImageCount[0].nPanoramaCount.ToString();
                this.txbCntDental.Text = lsImageCount[0].nDentalCount.ToString();
                this.txbCntOral.Text = lsImageCount[0].nCameraCount.ToString();
                this.txbCntCeph.Text = lsImageCount[0].nCephCount.ToString();
                this.txbCntMovie.Text = lsImageCount[0].nMovieCount.ToString();
                this.txbCntCT.Text = lsImageCount[0].nCTCount.ToString();
                this.txbCntFree.Text = lsImageCount[0].nFreeCount.ToString();
            }
            else
            {
                this.ClearImageCnt();
            }
        }

        /// <summary>
        /// Resets every image-count field to "0"; used when no row is selected.
        /// </summary>
        private void ClearImageCnt()
        {
            this.txbCntPanorama.Text = "0";
            this.txbCntDental.Text = "0";
            this.txbCntOral.Text = "0";
            this.txbCntCeph.Text = "0";
            this.txbCntMovie.Text = "0";
            this.txbCntCT.Text = "0";
            this.txbCntFree.Text = "0";
        }
    }
}
