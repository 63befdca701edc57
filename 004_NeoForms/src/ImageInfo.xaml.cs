/*
 * Shows one stored dental image and lets the user edit its type, capture mode, date, comment,
 * tooth position, keywords and photographer, then writes the edits back through AdrDb.
 * CreateWindow hands out one shared instance. After the caller sets nImgId, Window_Loaded runs
 * ShowImageInfo, which reads the image and analysis records, renders the picture, fills the
 * controls and calls SetFormLayout to lock or hide fields by image type and capture device. Change
 * handlers raise _blnEditFlag, which the close button checks, while the change button runs
 * ErrCheck and then UpdateImageInfo in a transaction. A context menu built after loading offers
 * further actions, and the caller reads outcomes through enDialogResult.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Windows.Interop;

namespace LanvoTor
{
    /// <summary>
    /// 画像情報編集ダイアログの表示を行うクラスです。
    /// </summary>
    public partial class ImageInfo : Window
    {
        /// <summary>
        ///     歯数
        /// </summary>
        /// <remarks></remarks>
        private const int __TOOTH_COUNT = 56;

        /// <summary>
		///     サンプル画像用患者ID
		/// </summary>
        private const int __SAMPLE_USER = 0;

        /// <summary>
        /// 自分自身のインスタンスを格納
        /// </summary>
        private static ImageInfo WindowInstance = null;

        /// <summary>
        /// DialogResult
        /// </summary>
        private AdrDefine.EnDialogResult _enDialogResult;
        /// <summary>
        /// The caller reads this after the dialog closes. btnClose_Click sets enCancel,
        /// ContextMenuMoveOtherPatient sets enMove and ContextMenuDelete sets enPatDelete.
        /// btnChange_Click never assigns it, so saving alone leaves whatever value it already held.
        /// </summary>
        public AdrDefine.EnDialogResult enDialogResult
        {
            get { return _enDialogResult; }
            set { _enDialogResult = value; }
        }

        /// <summary>
        /// 画像ID
        /// </summary>
        private int _nImgId = -1;
        /// <summary>
        /// Must be set before the window is shown. Window_Loaded closes the dialog at once while it
        /// is still -1. ShowImageInfo copies it into the lookup key for both the image record and
        /// its analysis record.
        /// </summary>
        public int nImgId
        {
            get { return _nImgId; }
            set { _nImgId = value; }
        }

        /// <summary>
        /// 削除フラグ
        /// </summary>
        private bool _blnDeleteFlg = false;
        /// <summary>
        /// When true, ShowImageInfo puts "1" into the lookup key's strDelFlg before calling
        /// SelectImage. When false, that field of the key is left as the new TImage has it.
        /// </summary>
        public bool blnDeleteFlg
        {
            get { return _blnDeleteFlg; }
            set { _blnDeleteFlg = value; }
        }

        /// <summary>
        /// 患者ID
        /// </summary>
        private int _nSelectPattId = -1;

        /// <summary>
        /// パノラマ撮影モードのディクショナリ
        /// </summary>
        private SortedDictionary<string, string> _dicPhotoModeForPanorama = new SortedDictionary<string, string>();

        /// <summary>
        /// セファロ撮影モードのディクショナリ
        /// </summary>
        private SortedDictionary<string, string> _dicPhotoModeForCephalo = new SortedDictionary<string, string>();

        /// <summary>
        /// CT撮影モードのディクショナリ
        /// </summary>
        private SortedDictionary<string, string> _dicPhotoModeForCT = new SortedDictionary<string, string>();

        /// <summary>
        /// 画像情報構造体
        /// </summary>
        private TImage _tImage = new TImage();

        /// <summary>
        /// 画像情報構造体リスト
        /// </summary>
        private List<TImage> _lstImage = new List<TImage>();

        /// <summary>
        /// AモードのIDです。
        /// </summary>
        private int AModeValue;

        /// <summary>
        /// 取込デバイス
        /// </summary>
        private AdrDb.EnInputType _enCurInputType;

        /// <summary>
        /// 編集フラグ
        /// </summary>
        private bool _blnEditFlag;

        /// <summary>
        /// コントロールロード完了フラグ
        /// </summary>
        private bool _blnloadFlag;

        /// <summary>
        /// 歯の位置
        /// </summary>
        private DModeControl.EPosition Eposition;

        /// <summary>
        /// Renderer for the original image file. ShowImageInfo creates it with this window's native
        /// handle, and only when the original file exists. Otherwise it stays unassigned.
        /// </summary>
        private AdrImageGear _cImageGear;

        /// <summary>
        /// True when ShowImageInfo finds that the stored device ID is an IP scanner. Such images
        /// are then handled like device-captured ones: their type, capture mode and date stay
        /// editable even though their input type is manual. It must be set before SetFormLayout
        /// runs, because that method reads it.
        /// </summary>
        private bool _IPscanerFlg;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private ImageInfo()
        {
            // The constructor is private, so instances come only from CreateWindow. Before any
            // image is known, it sizes the window, loads the three capture-mode lists from the
            // reference tables, re-keys the CT list's A-mode entry and fills the keyword combos.
            InitializeComponent();

            // The window takes the main grid's designed size. SetFormLayout later changes
            // grdMain.Height per image type and copies it here again.
            this.Height = grdMain.Height;
            this.Width = grdMain.Width;

            // 患者管理画面のコンボボックスに設定する値をディクショナリに設定する。
            AdrDb.GetRefListPModeAll(out _dicPhotoModeForPanorama);
            // Each list maps a mode key to its display name. SortedDictionary keeps the keys
            // ordered, so index 0 of a combo bound to one of them is always the smallest key.
            AdrDb.GetRefListCModeAll(out _dicPhotoModeForCephalo);
            AdrDb.GetRefListCTModeAll(out _dicPhotoModeForCT);

            // CT撮影モードを探索
            foreach (KeyValuePair<string, string> pair in _dicPhotoModeForCT)
            {
                // The A-mode entry is found by its display text, not its key. When found, the
                // entry is moved under the key "025" and its real ID is kept in AModeValue.
                // ShowImageInfo selects the "025" entry for stored A-mode images, and
                // UpdateImageInfo translates it back, so "025" is never written as the mode.
                if (pair.Value == "Aモード")
                {
                    // 一致した場合
                    // CT撮影モードデータを削除
                    _dicPhotoModeForCT.Remove(pair.Key);

                    // AモードのID取得
                    if (!int.TryParse(pair.Key, out AModeValue))
                    {
                        // If the original key does not parse as a number, the real A-mode ID
                        // becomes 0, and UpdateImageInfo writes that 0 for A-mode images.
                        AModeValue = 0;
                    }
                    // Aモードの取込不可
                    _dicPhotoModeForCT.Add("025", "Aモード");
                    // Leaving the loop right after Remove and Add is required. Advancing a
                    // SortedDictionary enumerator after the collection has changed throws
                    // InvalidOperationException.
                    break;
                }
            }

            // The empty key sorts before every other string, so "-" becomes index 0 of the CT
            // list. That is the entry SetItemSource preselects for CT images. Its key does not
            // parse as an integer, which UpdateImageInfo turns into nCtPMode 0.
            _dicPhotoModeForCT.Add("", "-");

            // キーワードを設定
            SetKeywords();
        }

        /// <summary>
        /// ImageInfoを取得します。
        /// </summary>
        /// <returns>
        /// ImageInfoのインスタンス
        /// </returns>
        public static ImageInfo CreateWindow()
        {
            // Returns the one live instance and creates it on first use. Window_Closing clears the
            // static reference, so the next call builds a fresh window with freshly loaded mode
            // lists.
            if (WindowInstance == null)
            {
                WindowInstance = new ImageInfo();
            }

            // Repeated calls before the window closes return the same object, so nImgId and
            // blnDeleteFlg set by one caller are what another caller sees.
            return WindowInstance;
        }

        /// <summary>
        /// ダイアログが表示された際に発生するイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs once the window is shown. It centres the window on the screen that holds the
            // mouse, then either closes at once (no image ID) or loads the image and builds the
            // context menu. Filling the controls raises their change handlers. That is why the
            // edit flag is cleared, and the load flag set, only after ShowImageInfo has returned.
            try
            {
                MultiDisplay.CenterizeWindow_ForMouseContainedScreen(this);

                // 画像IDが不正の場合
                if (_nImgId == -1)
                {
                    // ダイアログを閉じて終了
                    this.Close();
                }
                else
                {
                    // キーワードの設定
                    SetKeywords();

                    // 画像情報の表示
                    if (!ShowImageInfo())
                    {
                        // A false result from ShowImageInfo (a database error, or a message result
                        // of false for a missing record or bad input type) closes the dialog
                        // instead of showing half-filled fields.
                        Close();
                        return;
                    }

                    // 右クリックメニューの作成
                    CreateContextMenu();
                    // 編集フラグをOFF
                    _blnEditFlag = false;
                    // ロード完了
                    _blnloadFlag = true;
                    // 閉じるボタンにフォーカス
                    btnClose.Focus();
                }
            }
            catch (Exception ex)
            {
                // 例外発生
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// ダイアログが閉じられた際に発生するイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Clearing the static reference on close is what lets CreateWindow build a new dialog
            // next time. A closed WPF window cannot be shown again.
            try
            {
                // インスタンスを破棄
                WindowInstance = null;
            }
            catch (Exception ex)
            {
                // 例外発生
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// ヘッダー部位でマウスドラッグが行われた際に発生するイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void header_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            // DragMove needs the left button to be held down, and this handler only runs on a
            // left-button press. Any exception is passed to AdrException.Process.
            try
            {
                // モーダルダイアログの移動処理
                DragMove();
            }
            catch (Exception ex)
            {
                // 例外発生
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// 編集ボタンのクリック時に発生するイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>このボタンはNEO_USER.exeを起動する</remarks>
        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            // Starts the user dictionary program NEO_USER.exe with the argument "2" and waits
            // until it exits. It then rebuilds the keyword lists, so keywords edited there appear
            // in the three combos.
            string strFilePath;
            System.Diagnostics.Process p = null;
            int nList1BackupIdx;
            int nList2BackupIdx;
            int nList3BackupIdx;
            bool blBackupEditFlag;

            try
            {
                // Disabled while the external program runs, so a second click cannot start another
                // copy. The finally block re-enables it on every path, including the missing-file
                // return.
                btnEdit.IsEnabled = false;

                // プロセスパスを取得
                strFilePath = Path.Combine(AdrCommon.GetAppPath(), "NEO_USER.exe");

                if (File.Exists(strFilePath) == false)
                {
                    // ファイルが存在しない為、エラーメッセージを表示して終了
                    AdrCommon.ShowMsgBox("LangMsg0020");
                    // A missing executable shows LangMsg0020 and changes nothing else.
                    return;
                }

                // 現在の値をバックアップ
                nList1BackupIdx = cboKey1.SelectedIndex;
                // The selected indexes and the edit flag are saved first. SetKeywords rebuilds all
                // three lists, which can change their selections and fire the SelectionChanged
                // handlers that set _blnEditFlag.
                nList2BackupIdx = cboKey2.SelectedIndex;
                nList3BackupIdx = cboKey3.SelectedIndex;
                blBackupEditFlag = _blnEditFlag;

                // ユーザー辞書を起動
                System.Windows.Forms.Application.DoEvents();
                // Pending Windows Forms messages are pumped before and after a one-second pause,
                // so the dialog has repainted before the external process starts.
                System.Threading.Thread.Sleep(1000);
                System.Windows.Forms.Application.DoEvents();
                p = System.Diagnostics.Process.Start(strFilePath, "2");
                // HasExited is polled every 100 ms on the UI thread, so this dialog handles no
                // input until the dictionary program closes.
                while (p.HasExited != true)
                {
                    System.Threading.Thread.Sleep(100);
                }

                // ユーザー辞書の更新後に値をセットし直す
                SetKeywords();

                // バックアップした値を再セット
                cboKey1.SelectedIndex = nList1BackupIdx;
                // The keywords are restored by position, not by key. The saved index selects
                // whatever entry sits at that position in the rebuilt list.
                cboKey2.SelectedIndex = nList2BackupIdx;
                cboKey3.SelectedIndex = nList3BackupIdx;
                // Restoring the saved flag undoes the edit mark raised by the rebuild, so opening
                // the dictionary alone does not trigger the unsaved-changes prompt on close.
                _blnEditFlag = blBackupEditFlag;
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
            finally
            {
                System.Windows.Forms.Application.DoEvents();
                // Runs on every exit, including the missing-file return and exceptions, so the
                // edit button never stays disabled.
                btnEdit.IsEnabled = true;
            }
        }

        /// <summary>
        /// 変更ボタンのクリック時に発生するイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChange_Click(object sender, RoutedEventArgs e)
        {
            // Validation runs first. UpdateImageInfo is reached only when ErrCheck returns true,
            // and the edit flag is cleared only when UpdateImageInfo also returns true. In every
            // other case the close button still asks before discarding.
            try
            {
                // エラーチェック
                if (ErrCheck() == false)
                {
                    return; // エラー発生
                }

                // DBの画像情報を更新
                if (UpdateImageInfo() == false)
                {
                    return; // エラー発生
                }

                // 編集フラグをOFF
                _blnEditFlag = false;
            }
            catch (Exception ex)
            {
                // 例外発生
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// 閉じるボタンのクリック時に発生するイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // 編集済みの場合は更新するかどうか確認
                if (_blnEditFlag == true)
                {
                    // Asked only when _blnEditFlag is set. Cancel keeps the dialog open with its
                    // edits, while OK closes it without saving anything.
                    AdrMessageBox.EnResult enMsgResult = AdrMessageBox.ShowSmall("{1043}", "", AdrMessageBox.EnBtnFlag.enOKCancel);
                    if (enMsgResult == AdrMessageBox.EnResult.enCancel)
                    {
                        // いいえ
                        return;
                    }
                }

                // コールバック用DialogResult
                _enDialogResult = AdrDefine.EnDialogResult.enCancel;

                // ダイアログを閉じて終了
                this.Close();
            }
            catch (Exception ex)
            {
                // 例外発生
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// 部位ボタンのクリック時に発生するイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPart_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // CT部位選択ダイアログの初期化
                CTPart cCTPart = new CTPart();
                // 親のダイアログを指定
                cCTPart.Owner = ImageInfo.WindowInstance;

                // 撮影モードによって初期値を設定
                if ((((KeyValuePair<string, string>)cboPhotoMode.SelectedValue).Value == "Dモード") || (((KeyValuePair<string, string>)cboPhotoMode.SelectedValue).Value == "デンタルCT"))
                {
                    cCTPart.ModeSelect = Eposition;
                    cCTPart.canDModeCheck = Visibility.Visible;
                    cCTPart.canIModeCheck = Visibility.Collapsed;
                }
                else if ((((KeyValuePair<string, string>)cboPhotoMode.SelectedValue).Value == "Iモード") || (((KeyValuePair<string, string>)cboPhotoMode.SelectedValue).Value == "ブロックCT"))
                {
                    // The label is compared as literal text, so only "右", "前歯部" and "左" preselect
                    // an option. "－" preselects none.
                    if (((string)lblPart.Content) == "右")
                    {
                        cCTPart.rbnRightIModeCheck = true;
                    }
                    else if (((string)lblPart.Content) == "前歯部")
                    {
                        cCTPart.rbnFrontIModeCheck = true;
                    }
                    else if (((string)lblPart.Content) == "左")
                    {
                        cCTPart.rbnLeftIModeCheck = true;
                    }

                    // 部位選択ダイアログのDモードの表示・非表示を設定
                    cCTPart.canDModeCheck = Visibility.Collapsed;
                    // 部位選択ダイアログのIモードの表示・非表示を設定
                    cCTPart.canIModeCheck = Visibility.Visible;
                }

                // 部位選択ダイアログを表示
                cCTPart.ShowDialog();

                // ダイアログの結果がOKの場合
                if (cCTPart.enDialogResult == AdrDefine.EnDialogResult.enOK)
                {
                    // 部位の内容をラベルに反映
                    lblPart.Content = cCTPart.strModeSelect;
                    // Dモードの場合
                    if ((((KeyValuePair<string, string>)cboPhotoMode.SelectedValue).Value == "Dモード") || (((KeyValuePair<string, string>)cboPhotoMode.SelectedValue).Value == "デンタルCT"))
                    {
                        // 部位の静的クラスから歯の位置を取得
                        NeoFormsCommon.DmodeSelect(NeoFormsCommon.DmodeSelectUpdate(cCTPart.strModeSelect), out Eposition);
                    }
                }

                // Reached after both OK and cancel. On OK the label has already taken the chosen
                // text, and in D mode Eposition is rebuilt by turning that text into a tooth
                // number with DmodeSelectUpdate and passing it back through DmodeSelect.
                // UpdateImageInfo later reads the label, not Eposition.
                btnClose.Focus();
            }
            catch (Exception ex)
            {
                // 例外発生
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// コンボボックスの選択項目が変更された際に発生するイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectionchanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                // Any selection change in the combos wired to this handler marks the record as
                // edited. Filling the combos during loading triggers it too, which Window_Loaded
                // undoes by clearing the flag afterwards.
                _blnEditFlag = true;
            }
            catch (Exception ex)
            {
                // 例外発生
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// 「撮影モード」コンボボックスの選択項目が変更された際に発生するイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboPhotoMode_SelectionChanged(object sender, System.EventArgs e)
        {
            try
            {
                // This overload takes plain EventArgs and only marks the edit. The overload of the
                // same name that takes SelectionChangedEventArgs also adjusts the part button and
                // label.
                _blnEditFlag = true;
            }
            catch (Exception ex)
            {
                // 例外発生
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// 「撮影日」のユーザーコントロール上で何らかの更新処理を行った際に発生するイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DateChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Raised by the date control when its value changes. UpdateImageInfo later reads
                // that value through ucPhotoDate.date.
                _blnEditFlag = true;
            }
            catch (Exception ex)
            {
                // 例外発生
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// 「コメント」テキストボックスの内容が変更された際に発生するイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txbNote_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // TextChanged also fires when ShowImageInfo assigns the stored comment, before
                // Window_Loaded resets the flag.
                _blnEditFlag = true;
            }
            catch (Exception ex)
            {
                // 例外発生
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// 歯部位配列更新時に発生するイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectToothChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Raised when the tooth array's checked positions change. ErrCheck and
                // UpdateImageInfo read those positions through GetIsChecked.
                _blnEditFlag = true;
            }
            catch (Exception ex)
            {
                // 例外発生
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// 「キーワード」コンボボックスの選択項目が変更された際に発生するイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboKey1_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                // Sets the same edit mark as the generic handler. Keyword rebuilds in
                // btnEdit_Click reach it as well, which is why that handler restores the flag
                // afterwards.
                _blnEditFlag = true;
            }
            catch (Exception ex)
            {
                // 例外発生
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// 「コメント」テキストボックスがアクティブになった際に発生するイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txbNote_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            // Selecting all the text on focus lets typing replace the whole comment.
            try
            {
                // テキスト全文を選択状態にする
                txbNote.SelectAll();

                // IME制御
                System.Windows.Input.InputMethod.Current.ImeState = InputMethodState.On;
                // The IME is switched on in native, full-width conversion mode, so the comment box
                // starts ready for native-language input.
                System.Windows.Input.InputMethod.Current.ImeConversionMode = ImeConversionModeValues.Native | ImeConversionModeValues.FullShape;
            }
            catch (Exception ex)
            {
                // 例外発生
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// 各コントロールにフォーカスがある状態でキー入力されると発生するイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PreviewKeyDown2(object sender, KeyEventArgs e)
        {
            // Enter moves focus forward in a fixed chain: photographer to image type, photo mode
            // to date, date to comment, tooth array through keywords 1, 2 and 3, then edit, change
            // and close. The comment box moves on to the tooth array only when its trimmed text
            // has reached MaxLength. Shorter text returns before Handled is set, so the comment
            // box receives the key.
            try
            {
                // Enterが押されたか判定
                if (e.Key == Key.Return)
                {
                    if (sender.Equals(ucPhotographer))
                    {
                        // コンボボックスにフォーカス
                        cboImageType.Focus();
                    }
                    else if (sender.Equals(cboPhotoMode))
                    {
                        // 撮影日にフォーカス
                        ucPhotoDate.Focus();
                    }
                    else if (sender.Equals(ucPhotoDate))
                    {
                        // コメントにフォーカス
                        txbNote.Focus();
                    }
                    else if (sender.Equals(txbNote) && txbNote.Text.Trim().Length >= txbNote.MaxLength)
                    {
                        // 歯部位一覧にフォーカス
                        ucToothArray.Focus();
                    }
                    else if (sender.Equals(txbNote) && txbNote.Text.Trim().Length < txbNote.MaxLength)
                    {
                        //まだ入力出来るのでフォーカス移動しない
                        return;
                    }
                    else if (sender.Equals(ucToothArray))
                    {
                        cboKey1.Focus();
                    }
                    else if (sender.Equals(cboKey1))
                    {
                        cboKey2.Focus();
                    }
                    else if (sender.Equals(cboKey2))
                    {
                        cboKey3.Focus();
                    }
                    else if (sender.Equals(cboKey3))
                    {
                        btnEdit.Focus();
                    }
                    else if (sender.Equals(btnEdit))
                    {
                        btnChange.Focus();
                    }
                    else if (sender.Equals(btnChange))
                    {
                        // Every other Enter, including one from a control outside the chain, is
                        // marked handled here, so the key goes no further than this preview
                        // handler.
                        btnClose.Focus();
                    }

                    // 改行処理中止
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                // 例外発生
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// ウィンドウにフォーカスがある状態でキー入力されると発生するイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // A key pressed while Alt is held is marked handled at window level, so Alt
            // combinations that reach this handler are not processed further.
            try
            {
                // ALTが押されているか？
                if ((e.KeyboardDevice.Modifiers & System.Windows.Input.ModifierKeys.Alt) != 0)
                {
                    // 処理を中止
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                // 例外発生
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// 「モード」ドロップボックスが選択されたときに発生するイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboPhotoMode_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            string strResult;
            try
            {
                // Marks the edit even during loading. The part button and label are changed only
                // after loading has finished, because ShowImageInfo sets the selection itself and
                // then writes the part label from the stored tooth position, which this handler
                // would otherwise overwrite.
                _blnEditFlag = true;

                // ドロップボックスが変更され、ロード完了後の場合
                if ((sender == this.cboPhotoMode) && (_blnloadFlag == true))
                {
                    // 選択モードがnullの場合は何もしない
                    if (cboPhotoMode.SelectedValue == null)
                    {
                        // The selection is null when the list is replaced or cleared, for example
                        // when SetPhotoMode sets ItemsSource to null for a type without modes.
                        return;
                    }

                    // モードの値で判定を行う
                    if ((((KeyValuePair<string, string>)cboPhotoMode.SelectedValue).Value == "Dモード") || (((KeyValuePair<string, string>)cboPhotoMode.SelectedValue).Value == "デンタルCT"))
                    {
                        // 部位ボタンを押せるようにする
                        btnPart.IsEnabled = true;
                        // Dモードの場合
                        // 部位の静的クラスから初期値を取得
                        lblPart.Content = NeoFormsCommon.DmodeSelect(-1, out Eposition);
                    }
                    else if ((((KeyValuePair<string, string>)cboPhotoMode.SelectedValue).Value == "Iモード") || (((KeyValuePair<string, string>)cboPhotoMode.SelectedValue).Value == "ブロックCT"))
                    {
                        // 部位ボタンを押せるようにする
                        btnPart.IsEnabled = true;
                        lblPart.Content = "－";
                    }
                    else if (((KeyValuePair<string, string>)cboPhotoMode.SelectedValue).Value == "-" ||
                        ((KeyValuePair<string, string>)cboPhotoMode.SelectedValue).Value == "Pモード" ||
                        ((KeyValuePair<string, string>)cboPhotoMode.SelectedValue).Value == "Cモード" ||
                        ((KeyValuePair<string, string>)cboPhotoMode.SelectedValue).Value == "パノラマCT" ||
                        ((KeyValuePair<string, string>)cboPhotoMode.SelectedValue).Value == "Aモード")
                    {
                        // 部位ボタンを押せないようにする
                        btnPart.IsEnabled = false;
                        // Modes without a part selection disable the button and show "－". A mode
                        // text that none of the three branches names leaves the button and label
                        // as they were.
                        lblPart.Content = "－";
                    }
                }
            }
            catch (Exception ex)
            {
                // 例外発生
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// 自社開発ソフトから取り込んだかどうか
        /// </summary>
        /// <param name="tGetData"></param>
        /// <returns>bool型</returns>
        private bool InputFromAdr(TImage tGetData)
        {
            // Returns true exactly when the stored input type is manual. Text that does not parse
            // as an integer, for example "abc", also counts as manual and returns true.
            // ShowImageInfo uses the result to choose how the taking and import dates are shown.
            int intInputtype = 0;
            if (!int.TryParse(tGetData.strImputType, out intInputtype))
            {
                // パース処理に失敗したら、デバイスが不明のため、手動とする
                intInputtype = (int)AdrDb.EnInputType.enManual;
            }
            return (intInputtype == (int)AdrDb.EnInputType.enManual);
        }

        /// <summary>
        /// データベースの画像情報を更新します。
        /// </summary>
        /// <returns></returns>
        private bool UpdateImageInfo()
        {
            // Builds the update record from the loaded _tImage plus the control values, then
            // writes it with AdrDb.UpdateImage inside a transaction. Fields the current input type
            // may not edit keep their loaded values, because tUpdImage starts as _tImage. The
            // cursor change here is paired with the one in finally, which runs on every exit.
            AdrDb.EnImgType enImgType;
            int intRtn;
            try
            {
                // カーソルを砂時計に変更
                AdrCommon.ChangeCursor();

                // 撮影モードを取得
                enImgType = (AdrDb.EnImgType)(((KeyValuePair<int, string>)cboImageType.SelectedItem).Key);

                TImage tUpdImage = new TImage();
                List<TImage> lstUpdImage = new List<TImage>();

                tUpdImage = _tImage;
                tUpdImage.nImgType = (int)enImgType;

                // The capture mode is written only for panorama, cephalo and CT, and only when the
                // mode combo was editable (device input or IP scanner). The default branch clears
                // it for every other type.
                switch (enImgType)
                {
                    case AdrDb.EnImgType.enPanorama:
                    case AdrDb.EnImgType.enCephalo:
                        if ((_enCurInputType != AdrDb.EnInputType.enManual) || _IPscanerFlg)
                        {
                            // 撮影モードを設定(手動以外)
                            tUpdImage.strPMode = ((KeyValuePair<string, string>)cboPhotoMode.SelectedItem).Key;
                        }
                        break;
                    case AdrDb.EnImgType.enCTSlice:
                        if ((_enCurInputType != AdrDb.EnInputType.enManual) || _IPscanerFlg)
                        {
                            // 撮影モードを設定(手動以外)
                            // Aモードの場合は、AモードのIDを設定
                            if (((KeyValuePair<string, string>)cboPhotoMode.SelectedValue).Value == "Aモード")
                            {
                                // The list holds A mode under "025", so its real ID from the
                                // constructor is written instead, formatted as two digits. An ID
                                // of 3 becomes "03".
                                tUpdImage.strPMode = AModeValue.ToString("00");
                            }
                            else
                            {
                                tUpdImage.strPMode = ((KeyValuePair<string, string>)cboPhotoMode.SelectedItem).Key;
                            }
                            // CTの撮影モードを整数型で設定(手動以外)
                            // Aモードの場合は、AモードのIDを設定
                            if (((KeyValuePair<string, string>)cboPhotoMode.SelectedValue).Value == "Aモード")
                            {
                                tUpdImage.nCtPMode = AModeValue;
                            }
                            else
                            {
                                // nCtPMode mirrors the mode key as an integer. The "-" entry's
                                // empty key fails to parse and stores 0.
                                if (!int.TryParse(((KeyValuePair<string, string>)cboPhotoMode.SelectedItem).Key, out intRtn))
                                {
                                    tUpdImage.nCtPMode = 0;
                                }
                                else
                                {
                                    tUpdImage.nCtPMode = intRtn;
                                }
                            }
                        }
                        break;
                    default:
                        // 他の撮影モードの場合は空文字を設定
                        tUpdImage.strPMode = "";
                        break;
                }
                // The date is written when it was editable, and also for manual images when the
                // ImageInfo setting shows the date picker.
                if ((_enCurInputType != AdrDb.EnInputType.enManual) || _IPscanerFlg || AdrIni.Param.ImageInfo)
                {
                    // 撮影日を設定(手動以外)
                    DateTime date;
                    date = ucPhotoDate.date;
                    // Keeps the stored time of day: the picked value plus the hours, minutes and
                    // seconds of the original taking time. If the control returns midnight, an
                    // original 14:05:30 comes through unchanged.
                    tUpdImage.dtTakingDate = date.Add(new TimeSpan(_tImage.dtTakingDate.Hour, _tImage.dtTakingDate.Minute, _tImage.dtTakingDate.Second));
                }

                // コメントを設定
                tUpdImage.strNote = txbNote.Text.Trim();

                // 口腔外・口腔内の場合はDBの歯部位を更新します。
                // ※他の場合は歯部位に0をセットする。
                if ((enImgType == AdrDb.EnImgType.enExternal) || (enImgType == AdrDb.EnImgType.enIntraoral))
                {
                    // Stores the lowest checked position from 1 to 56. If none of those is
                    // checked, the loaded nDentalPos stays.
                    for (int nPos = 1; nPos <= __TOOTH_COUNT; nPos++)
                    {
                        if (ucToothArray.GetIsChecked((AdrDb.EnDentalPos)nPos))
                        {
                            tUpdImage.nDentalPos = nPos;
                            break;
                        }
                    }
                }
                else if (enImgType == AdrDb.EnImgType.enCTSlice)
                {
                    // CT撮影モードが取得した値が2：ブロック撮影、
                    // 6：ブロック骨密度撮影の場合
                    if ((tUpdImage.nCtPMode == 2) || (tUpdImage.nCtPMode == 6))
                    {
                        // ラベルの値を取得し、歯の位置を設定
                        // 左
                        if (((string)lblPart.Content) == "左")
                        {
                            // For CT modes 2 and 6, the label text maps to fixed positions: left
                            // 59, front 58, right 57. Anything else, including "－", stores -1.
                            tUpdImage.nDentalPos = 59;
                        }
                        // 前歯部
                        else if (((string)lblPart.Content) == "前歯部")
                        {
                            tUpdImage.nDentalPos = 58;
                        }
                        // 右
                        else if (((string)lblPart.Content) == "右")
                        {
                            tUpdImage.nDentalPos = 57;
                        }
                        else
                        {
                            tUpdImage.nDentalPos = -1;
                        }
                    }
                    // Dモードでの撮影の場合
                    else if ((tUpdImage.nCtPMode == 1) || (tUpdImage.nCtPMode == 7))
                    {
                        // ラベルの値を取得し、歯の位置を設定
                        tUpdImage.nDentalPos = NeoFormsCommon.DmodeSelectUpdate((string)lblPart.Content);
                    }
                    // パノラマCTモードの場合
                    else if (tUpdImage.nCtPMode == 5)
                    {
                        // ラベルの値を取得し、歯の位置を設定
                        tUpdImage.nDentalPos = 57;
                    }
                    else
                    {
                        // Modes 1 and 7 turn the label text back into a tooth number with
                        // DmodeSelectUpdate, mode 5 always stores 57, and every other CT mode
                        // stores -1. nCtPMode is the value set above, or the loaded value when the
                        // mode was not editable.
                        tUpdImage.nDentalPos = -1;
                    }
                }
                else
                {
                    // 部位は使用しません。（このデータは参照用で、今後歯部位区分変換で使用する可能性があります）※「値」は区分参照２にマスタ定義
                    tUpdImage.nDentalPos = 0;
                }

                // キーワード１を設定
                tUpdImage.strKeyword1 = ((KeyValuePair<string, string>)cboKey1.SelectedItem).Key;
                // キーワード２を設定
                tUpdImage.strKeyword2 = ((KeyValuePair<string, string>)cboKey2.SelectedItem).Key;
                // キーワード３を設定
                tUpdImage.strKeyword3 = ((KeyValuePair<string, string>)cboKey3.SelectedItem).Key;
                // 写真家の設定
                tUpdImage.strPhotoer = (string)ucPhotographer.cboBlueCbo.SelectionBoxItem;

                // 構造体を値を「構造体リスト」に追加
                lstUpdImage.Add(tUpdImage);

                // Before this, each keyword stores the selected entry's key and the photographer
                // stores the combo's displayed text, so every keyword combo needs a selection at
                // that point.
                int intErrIndex = 0;

                // データベースの更新
                AdrDb.BeginTrans();
                // UpdateImage takes a list and reports the failing index through intErrIndex. On
                // failure the method returns while the transaction is still open, and the finally
                // block rolls it back because IsBeginTrans is still true.
                if (AdrDb.CheckResult(AdrDb.UpdateImage(lstUpdImage, out intErrIndex)) == false)
                {
                    return false;
                }
                // Only a successful update reaches Commit, so nothing is written unless the whole
                // record was accepted.
                AdrDb.Commit();

                // 変更が正常に完了した旨のメッセージを表示
                if (AdrCommon.ShowMsgBox("LangMsg1031") == true)
                {
                    // A true result from the completion message makes the method return false.
                    // btnChange_Click then leaves _blnEditFlag as it was, even though the data
                    // have been committed.
                    return false;
                }
            }
            finally
            {
                // トランザクション中の場合（「return」の場合）
                if (AdrDb.IsBeginTrans == true)
                {
                    // トランザクション 終了処理
                    AdrDb.Rollback();
                }

                // カーソルを元に戻す
                AdrCommon.ChangeCursor();
            }
            return true;
        }

        /// <summary>
        /// 更新対象のデータのエラーチェックを行います。
        /// </summary>
        /// <returns></returns>
        private bool ErrCheck()
        {
            // 撮影モードの必須チェック
            if (cboImageType.IsEnabled && (cboImageType.SelectedIndex == -1))
            {
                // Each failed check returns the message call's result, not a fixed false, so
                // btnChange_Click decides from what ShowMsgBox returns. The image type must have a
                // selection before its item is read below, but only while the combo is enabled.
                return AdrCommon.ShowMsgBox("LangMsg1082");
            }

            // 画像タイプを取得
            AdrDb.EnImgType enType = (AdrDb.EnImgType)(((KeyValuePair<int, string>)cboImageType.SelectedItem).Key);

            // 撮影モードを使用する画像タイプで撮影モードが未選択の場合はエラー
            if ((enType != AdrDb.EnImgType.enExternal) && (enType != AdrDb.EnImgType.enIntraoral) &&
                (enType != AdrDb.EnImgType.enOther) && cboPhotoMode.IsEnabled && (cboPhotoMode.SelectedIndex == -1))
            {
                // A capture mode is required for every type except external, intraoral and other,
                // and only while the mode combo is editable. A disabled combo, as for manual
                // input, skips this check.
                return AdrCommon.ShowMsgBox("LangMsg1030");
            }

            // 桁数チェック
            // コメント
            if (AdrCommon.GetStrByteCnt(txbNote.Text.Trim()) > 240)
            {
                // The limit counts bytes as GetStrByteCnt reports them, not characters, on the
                // trimmed text. A count of 241 is rejected, and 240 passes.
                return AdrCommon.ShowMsgBox("LangMsg1041");
            }

            // 口腔外・口腔内画像の場合
            if ((enType == AdrDb.EnImgType.enExternal) || (enType == AdrDb.EnImgType.enIntraoral))
            {
                int nPos;

                // Positions 0 to 56 are scanned. If nothing is checked the loop runs to the end,
                // and nPos finishes at 57, which the next test detects.
                for (nPos = 0; nPos <= __TOOTH_COUNT; nPos++)
                {
                    if (ucToothArray.GetIsChecked((AdrDb.EnDentalPos)nPos))
                    {
                        break;
                    }
                }
                if (nPos > __TOOTH_COUNT)
                {
                    // 場所を選択してください。
                    return AdrCommon.ShowMsgBox("LangMsg1028");
                }
            }
            // Reached only when every check has passed.
            return true;
        }

        /// <summary>
        /// 画像情報を表示を行います。
        /// </summary>
        /// <returns></returns>
        private bool ShowImageInfo()
        {
            // Loads the image record and its analysis record, renders the picture and fills every
            // control. The order matters, because later steps read state set by earlier ones: the
            // IP flag before the layout, the input type before the image type selection, and the
            // mode list after that selection. It returns false on database errors, and otherwise
            // returns the message call's result where a record or value is missing.
            try
            {
                // カーソルを砂時計に変更
                AdrCommon.ChangeCursor();

                // The lookup key carries the image ID, the patient ID and, if requested, the
                // delete flag. SelectImage with the cache option fills _lstImage, and only its
                // first entry is used.
                _tImage.nImgId = _nImgId;
                _tImage.nPttId = _nSelectPattId;
                if (_blnDeleteFlg)
                {
                    _tImage.strDelFlg = "1";
                }
                _lstImage.Add(_tImage);

                if (AdrDb.CheckResult(AdrDb.SelectImage(_lstImage, 0, 1, AdrDb.SelectOption.enUseCache)) == false)
                {
                    return false;
                }
                // An empty result means no matching image. Loading stops, with the message call's
                // result as the return value.
                if (_lstImage.Count <= 0)
                {
                    return AdrCommon.ShowMsgBox("LangMsg0900");
                }

                _tImage = _lstImage[0];

                // 歯部位未指定などの場合は患者の歯列サイズを表示
                bool bolAdautToothFlg;
                // Position 0 and the EnBWL, EnBWR, EnETC and EnOCCL codes say nothing about tooth
                // size, so the patient's stored setting decides. Any other position is classified
                // by IsAdultTooth.
                if ((_tImage.nDentalPos == 0) || (_tImage.nDentalPos == (int)AdrDb.EnDentalPos.EnBWL) || (_tImage.nDentalPos == (int)AdrDb.EnDentalPos.EnBWR) || (_tImage.nDentalPos == (int)AdrDb.EnDentalPos.EnETC) || (_tImage.nDentalPos == (int)AdrDb.EnDentalPos.EnOCCL))
                {
                    // The default true is overwritten by GetToothSize. If that call fails, loading
                    // stops.
                    bolAdautToothFlg = true;
                    // 成人歯フラグを取得
                    if (!AdrDbCommon.GetToothSize(_tImage.nPttId, out bolAdautToothFlg))
                    {
                        return false;
                    }
                    if (bolAdautToothFlg)
                    {
                        ucToothArray.ToothSize = ToothArrayControl.EnSize.enAdult;
                    }
                    else
                    {
                        ucToothArray.ToothSize = ToothArrayControl.EnSize.enChild;
                    }
                }
                else if (IsAdultTooth((AdrDb.EnDentalPos)(_tImage.nDentalPos)))
                {
                    ucToothArray.ToothSize = ToothArrayControl.EnSize.enAdult;
                }
                else
                {
                    ucToothArray.ToothSize = ToothArrayControl.EnSize.enChild;
                }

                int intInputtype;
                // The input type is stored as text. Text that is not a number stops loading,
                // because the layout and mode logic below depend on its enum value.
                if (!int.TryParse(_tImage.strImputType, out intInputtype))
                {
                    // データベースにないタイプを設定されていると表示がおかしくなってしまう
                    return AdrCommon.ShowMsgBox("LangMsg0900");
                }
                // IP取込フラグ
                _IPscanerFlg = NeoFormsCommon.IsDeviceID_IPScanner(_tImage.nDeviceId);

                // UIの入力可否制御処理
                SetFormLayout((AdrDb.EnImgType)_tImage.nImgType, (AdrDb.EnInputType)intInputtype);

                // 画像解析データ取得
                TImgAnalysis tImgAnalysis = new TImgAnalysis();
                List<TImgAnalysis> lstImgAnalysis = new List<TImgAnalysis>();

                // The analysis record holds the view settings used for rendering here, and its
                // rotation also decides how the image size is shown further down.
                tImgAnalysis.nPttId = _nSelectPattId;
                tImgAnalysis.nImgId = _nImgId;
                lstImgAnalysis.Add(tImgAnalysis);

                if (AdrDb.CheckResult(AdrDb.SelectImgAnalysis(lstImgAnalysis, 0, 1, AdrDb.SelectOption.enUseCache)) == false)
                {
                    return false;
                }
                if (lstImgAnalysis.Count <= 0)
                {
                    return AdrCommon.ShowMsgBox("LangMsg0900");
                }

                // 画像の表示
                if (File.Exists(_tImage.strOContentFileName))
                {
                    // Any exception while loading or rendering, from the ImageGear library or
                    // elsewhere, swaps the picture for the placeholder bitmap from the resource
                    // assembly. The dialog still opens.
                    try
                    {
                        tImgAnalysis = lstImgAnalysis[0];
                        // ImageGearに渡すためのHandle取得
                        IntPtr windowHandle = new WindowInteropHelper(this).Handle;

                        // The native window handle comes from WindowInteropHelper and is passed to
                        // the renderer together with the original file path.
                        _cImageGear = new AdrImageGear(_tImage.strOContentFileName, windowHandle);

                        // Rotation is stored in quarter turns, so 1 becomes 90 degrees and 3
                        // becomes 270. A mirror flag or reverse flag of "1" switches that effect
                        // on, and any other value leaves it off.
                        _cImageGear.Rotation = tImgAnalysis.nRotation * 90;
                        _cImageGear.Mirror = tImgAnalysis.strMirror == "1" ? true : false;
                        _cImageGear.Brightness = tImgAnalysis.nBrightness;
                        _cImageGear.Contrast = Convert.ToDouble(tImgAnalysis.nContrast);
                        _cImageGear.Gamma = Convert.ToDouble(tImgAnalysis.nGamma);
                        _cImageGear.Reverse = tImgAnalysis.strReverseFlg == "1" ? true : false;
                        _cImageGear.Radius = tImgAnalysis.nRadius;
                        _cImageGear.Amount = tImgAnalysis.nAmount;

                        AdrImageGear.Result enResult;
                        // ImageRestructuring applies the settings assigned above. If it, or
                        // producing the image source, reports enNG, loading stops with the message
                        // call's result.
                        enResult = _cImageGear.ImageRestructuring();
                        if (enResult == AdrImageGear.Result.enNG)
                        {
                            return AdrCommon.ShowMsgBox("LangMsg1210");
                        }

                        enResult = _cImageGear.GetImageSource(imgImage);
                        if (enResult == AdrImageGear.Result.enNG)
                        {
                            return AdrCommon.ShowMsgBox("LangMsg1210");
                        }
                    }
                    catch (imageGearException)
                    {
                        // 画像ファイルが破損しているそうなので代替表示
                        imgImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/NeoResource;component/Resource/x.png", UriKind.Relative));
                    }
                    catch (Exception)
                    {
                        // 画像ファイルが破損しているそうなので代替表示
                        imgImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/NeoResource;component/Resource/x.png", UriKind.Relative));
                    }
                }
                else
                {
                    // Without the original file, a CT slice shows its strTContentFileName file if
                    // that exists, or the placeholder otherwise, and the part area becomes
                    // visible. Every other type shows the placeholder.
                    if (_tImage.nImgType == (int)AdrDb.EnImgType.enCTSlice)
                    {
                        if (File.Exists(_tImage.strTContentFileName))
                        {
                            imgImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(_tImage.strTContentFileName, UriKind.Absolute));
                        }
                        else
                        {
                            imgImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/NeoResource;component/Resource/x.png", UriKind.Relative));
                        }

                        // 部位ボタン表示
                        grdPart.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        imgImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/NeoResource;component/Resource/x.png", UriKind.Relative));
                    }
                }

                // The photographer combo gets the stored name here. SetPhotoerComboBox sets it
                // again at the end of loading.
                ucPhotographer.SetSelectedValue(_tImage.strPhotoer);

                // 取込デバイス
                if (!int.TryParse(_tImage.strImputType, out intInputtype))
                {
                    // Parsed again here. The earlier parse already stopped loading on bad text, so
                    // this guard repeats the same check.
                    return AdrCommon.ShowMsgBox("LangMsg0900");
                }
                // For manual, enDp1000AzR and IP scanner input, the device name comes from the
                // DEV_NAME reference list, keyed by the device ID as text. If that lookup does not
                // return enOK, the input type's language text is used instead. Every other input
                // type always shows its language text.
                switch (intInputtype)
                {
                    case (int)AdrDb.EnInputType.enManual:    // 手動
                    case (int)AdrDb.EnInputType.enDp1000AzR: // DP1000AzR
                    case (int)AdrDb.EnInputType.enIpScanner:        // IP Scanner
                        #region for IP Scanner
                        string strDispValue;
                        string strKey = _tImage.nDeviceId.ToString();
                        AdrDb.Result enResult;
                        enResult = AdrDb.GetRefList("DEV_NAME", strKey, out strDispValue);
                        if (enResult == AdrDb.Result.enOK)
                        {
                            txbInputType.Text = strDispValue; // 区分値参照から取得
                        }
                        else
                        {
                            txbInputType.Text = AdrDbCommon.GetLangMessageByEnum((AdrDb.EnInputType)intInputtype);
                        }
                        #endregion
                        break;
                    default:
                        txbInputType.Text = AdrDbCommon.GetLangMessageByEnum((AdrDb.EnInputType)intInputtype);
                        break;
                }
                // Set before the image type is selected below. Selecting it fires
                // cboImageType_SelectionChanged, which passes _enCurInputType to SetFormLayout.
                _enCurInputType = (AdrDb.EnInputType)intInputtype;
                // 画像サイズ
                if ((tImgAnalysis.nRotation == 1) || (tImgAnalysis.nRotation == 3))
                {
                    // Rotation 1 or 3 is a quarter or three-quarter turn, so width and height
                    // swap. A 1000 by 800 image is shown as "800 × 1000", using the cross-mark
                    // resource text.
                    txbImageSize.Text = _tImage.nImgSizeY.ToString() + " " + (string)this.FindResource("LangImageInfoCrossMark") + " " + _tImage.nImgSizeX.ToString();
                }
                else
                {
                    txbImageSize.Text = _tImage.nImgSizeX.ToString() + " " + (string)this.FindResource("LangImageInfoCrossMark") + " " + _tImage.nImgSizeY.ToString();
                }

                // A resolution of zero or below is shown as "-".
                if (_tImage.nResolution <= 0)
                {
                    txbResolution.Text = "-";
                }
                else
                {
                    txbResolution.Text = _tImage.nResolution.ToString();
                }

                // 画像タイプ ※ドロップダウンリストの再設定
                SortedDictionary<int, string> dicImageType = new SortedDictionary<int, string>();
                // CT images can only stay CT, while other images can only switch among panorama,
                // external, intraoral, cephalo and other. The SortedDictionary keeps the entries
                // in enum order.
                if (_tImage.nImgType == (int)AdrDb.EnImgType.enCTSlice)
                {
                    dicImageType[(int)AdrDb.EnImgType.enCTSlice] = AdrDbCommon.GetLangMessageByEnum(AdrDb.EnImgType.enCTSlice);
                }
                else
                {
                    dicImageType[(int)AdrDb.EnImgType.enPanorama] = AdrDbCommon.GetLangMessageByEnum(AdrDb.EnImgType.enPanorama);
                    dicImageType[(int)AdrDb.EnImgType.enExternal] = AdrDbCommon.GetLangMessageByEnum(AdrDb.EnImgType.enExternal);
                    dicImageType[(int)AdrDb.EnImgType.enIntraoral] = AdrDbCommon.GetLangMessageByEnum(AdrDb.EnImgType.enIntraoral);
                    dicImageType[(int)AdrDb.EnImgType.enCephalo] = AdrDbCommon.GetLangMessageByEnum(AdrDb.EnImgType.enCephalo);
                    dicImageType[(int)AdrDb.EnImgType.enOther] = AdrDbCommon.GetLangMessageByEnum(AdrDb.EnImgType.enOther);
                }
                cboImageType.ItemsSource = dicImageType;

                string strImgType = AdrDbCommon.GetLangMessageByEnum((AdrDb.EnImgType)_tImage.nImgType);
                // KeyValuePair is a struct compared field by field, so this new pair selects the
                // list entry with the same key and the same language text. Selecting it triggers
                // cboImageType_SelectionChanged, which reruns the layout and replaces the mode
                // list.
                cboImageType.SelectedItem = new KeyValuePair<int, string>(_tImage.nImgType, strImgType);

                // 電圧/電流/秒
                if ((_tImage.nVoltage == 0) || (_tImage.nECurrent == 0) || (_tImage.nApplyTime == 0))
                {
                    // If any of voltage, current or exposure time is 0, all three show "-".
                    txbVolt.Text = "-";
                    txbAmp.Text = "-";
                    txbSec.Text = "-";
                }
                else
                {
                    txbVolt.Text = _tImage.nVoltage.ToString();
                    txbAmp.Text = _tImage.nECurrent.ToString();
                    // The exposure time is divided by 1000 as a decimal, so 12500 shows as 12.5
                    // and 800 as 0.8.
                    txbSec.Text = ((decimal)_tImage.nApplyTime / 1000).ToString();
                }

                // 撮影モード
                if ((_enCurInputType == AdrDb.EnInputType.enManual) && (!_IPscanerFlg))
                {
                    // 手動
                    if ((_tImage.nImgType == (int)AdrDb.EnImgType.enPanorama) || (_tImage.nImgType == (int)AdrDb.EnImgType.enCephalo) || (_tImage.nImgType == (int)AdrDb.EnImgType.enCTSlice))
                    {
                        // 特定の画像タイプの場合のみ選択項目を変更

                        // 撮影モードを設定
                        string strPMode;
                        // For manual images the mode combo is disabled and holds a single entry:
                        // the stored mode's name, resolved by GetRefListMode.
                        strPMode = "";
                        if (!AdrDb.CheckResult(AdrDb.GetRefListMode(_tImage.strPMode, out strPMode)))
                        {
                            // エラー
                            return false;
                        }
                        // ソースを一度NULLにします。
                        cboPhotoMode.ItemsSource = null;
                        // データソースの設定
                        SortedDictionary<int, string> dicPMode = new SortedDictionary<int, string>();
                        // This single entry uses an int key, unlike the string-keyed lists set by
                        // SetItemSource. Clearing ItemsSource first and then setting index 0
                        // selects that entry.
                        dicPMode[0] = strPMode;
                        //  データソースの再設定
                        cboPhotoMode.ItemsSource = dicPMode;
                        // SelectIndexに0を設定。
                        cboPhotoMode.SelectedIndex = 0;
                        // CT撮影のときは部位ボタンを押せなくする
                        if (_tImage.nImgType == (int)AdrDb.EnImgType.enCTSlice)
                        {
                            // Manual CT images show the stored part but cannot change it. Modes 1
                            // and 7 show the D-mode text through DmodeSelect, which also sets
                            // Eposition. Modes 2 and 6 map EnLeft, EnFront and EnRight to their
                            // labels, and everything else shows "－".
                            btnPart.IsEnabled = false;
                            // 部位の表示を撮影モードから抽出
                            if ((_tImage.nCtPMode == 1) || (_tImage.nCtPMode == 7))
                            {
                                // Dモードでの撮影の場合
                                // 部位の静的クラスから歯の位置を取得
                                lblPart.Content = NeoFormsCommon.DmodeSelect(_tImage.nDentalPos, out Eposition);
                            }
                            else if (_tImage.nCtPMode == 2 || _tImage.nCtPMode == 6)
                            {
                                // Iモードでの撮影の場合
                                // 左
                                if (_tImage.nDentalPos == (int)AdrDb.EnDentalPos.EnLeft)
                                {
                                    lblPart.Content = "左";
                                }
                                // 前歯部
                                else if (_tImage.nDentalPos == (int)AdrDb.EnDentalPos.EnFront)
                                {
                                    lblPart.Content = "前歯部";
                                }
                                // 右
                                else if (_tImage.nDentalPos == (int)AdrDb.EnDentalPos.EnRight)
                                {
                                    lblPart.Content = "右";
                                }
                                else
                                {
                                    lblPart.Content = "－";
                                }
                            }
                            else
                            {
                                lblPart.Content = "－";
                            }
                        }
                    }
                }
                else
                {
                    // 手動以外
                    // ドロップダウンリストのソースを変更
                    if (_tImage.nImgType == (int)AdrDb.EnImgType.enPanorama)
                    {
                        // パノラマ撮影モードで再設定
                        SetItemSource(_dicPhotoModeForPanorama, cboPhotoMode);

                        // The list is switched to the panorama modes with index 0 preselected,
                        // then the stored mode is selected by key and name. A key that does not
                        // parse falls back to the position enModePan minus one, so an enum value
                        // of 1 would give index 0.
                        int intRtn;
                        string _strGetModeName;
                        if (int.TryParse(_tImage.strPMode, out intRtn))
                        {
                            // 撮影モードを設定
                            if (!AdrDb.CheckResult(AdrDb.GetRefListPMode((AdrDb.EnListIdPMode)intRtn, out _strGetModeName)))
                            {
                                // エラー
                                return false;
                            }
                            cboPhotoMode.SelectedItem = new KeyValuePair<string, string>(_tImage.strPMode, _strGetModeName);
                        }
                        else
                        {
                            intRtn = (int)AdrDb.EnListIdPMode.enModePan;
                            cboPhotoMode.SelectedIndex = intRtn - 1;
                        }

                    }
                    else if (_tImage.nImgType == (int)AdrDb.EnImgType.enCephalo)
                    {
                        // セファロ撮影モードで再設定
                        SetItemSource(_dicPhotoModeForCephalo, cboPhotoMode);

                        int intRtn;
                        string _strGetModeName;
                        // Same steps as for panorama, but with the cephalo list, GetRefListCMode,
                        // and enModeCeph as the fallback position.
                        if (int.TryParse(_tImage.strPMode, out intRtn))
                        {
                            // 撮影モードを設定
                            if (!AdrDb.CheckResult(AdrDb.GetRefListCMode((AdrDb.EnListIdCMode)intRtn, out _strGetModeName)))
                            {
                                // エラー
                                return false;
                            }
                            cboPhotoMode.SelectedItem = new KeyValuePair<string, string>(_tImage.strPMode, _strGetModeName);
                        }
                        else
                        {
                            intRtn = (int)AdrDb.EnListIdCMode.enModeCeph;
                            cboPhotoMode.SelectedIndex = intRtn - 1;
                        }

                    }
                    else if (_tImage.nImgType == (int)AdrDb.EnImgType.enCTSlice)
                    {
                        int intRtn;
                        // strGetModeName stays "" when strPMode is not numeric. The selection
                        // below then looks for a pair whose name is empty.
                        string strGetModeName = "";
                        // CT撮影モードで再設定
                        SetItemSource(_dicPhotoModeForCT, cboPhotoMode);

                        // 撮影モードを設定
                        if ((int.TryParse(_tImage.strPMode, out intRtn)))
                        {
                            if (!AdrDb.CheckResult(AdrDb.GetRefListCTMode(intRtn, out strGetModeName)))
                            {
                                return false;
                            }
                        }
                        // Aモードの場合
                        if (strGetModeName == "Aモード")
                        {
                            // Aモードをドロップボックスに表示するため、Aモード取込み不可で定義されたキーを渡す。
                            cboPhotoMode.SelectedItem = new KeyValuePair<string, string>("025", strGetModeName);
                        }
                        else
                        {
                            // A stored A-mode image is matched through the "025" key that the
                            // constructor gave that entry. Other modes are matched by their stored
                            // key and name.
                            cboPhotoMode.SelectedItem = new KeyValuePair<string, string>(_tImage.strPMode, strGetModeName);
                        }

                        // CT撮影モードが取得した値がDモード
                        if ((_tImage.nCtPMode == 1) || (_tImage.nCtPMode == 7))
                        {
                            // 部位の静的クラスから歯の位置を取得
                            lblPart.Content = NeoFormsCommon.DmodeSelect(_tImage.nDentalPos, out Eposition);
                            // For device-captured CT, D-mode and I-mode images keep the part
                            // button enabled so the part can be changed. Any other mode disables
                            // the button.
                            btnPart.IsEnabled = true;
                        }
                        // CT撮影モードが取得した値がIモードの場合
                        else if (_tImage.nCtPMode == 2 || _tImage.nCtPMode == 6)
                        {
                            // 左
                            if (_tImage.nDentalPos == (int)AdrDb.EnDentalPos.EnLeft)
                            {
                                lblPart.Content = "左";
                            }
                            // 前歯部
                            else if (_tImage.nDentalPos == (int)AdrDb.EnDentalPos.EnFront)
                            {
                                lblPart.Content = "前歯部";
                            }
                            // 右
                            else if (_tImage.nDentalPos == (int)AdrDb.EnDentalPos.EnRight)
                            {
                                lblPart.Content = "右";
                            }
                            else
                            {
                                lblPart.Content = "－";
                            }
                            btnPart.IsEnabled = true;
                        }
                        else
                        {
                            // Dモード・Iモード以外の撮影モードの場合
                            lblPart.Content = "－";
                            btnPart.IsEnabled = false;
                        }
                    }
                }

                // 撮影日/取込日
                if (InputFromAdr(_tImage) && (!_IPscanerFlg))
                {
                    // For manual, non-IP images with the ImageInfo setting on, the date picker
                    // shows the taking date and the import field shows the insert date. With the
                    // setting off, SetFormLayout hides the picker, and the import field shows the
                    // taking date under the photo-date header. All other images behave like the
                    // setting-on case.
                    if (AdrIni.Param.ImageInfo)
                    {
                        ucPhotoDate.date = _tImage.dtTakingDate;
                        txbImportDateValue.Text = MakeDateString(_tImage.dtInsDate);
                    }
                    else
                    {
                        txbImportDateValue.Text = MakeDateString(_tImage.dtTakingDate);
                    }
                }
                else
                {
                    ucPhotoDate.date = _tImage.dtTakingDate;
                    txbImportDateValue.Text = MakeDateString(_tImage.dtInsDate);
                }

                // コメント
                txbNote.Text = _tImage.strNote;

                // The stored position is checked on the tooth array only for external and
                // intraoral images, the only types for which SetFormLayout shows it.
                if ((_tImage.nImgType == (int)AdrDb.EnImgType.enExternal) || (_tImage.nImgType == (int)AdrDb.EnImgType.enIntraoral))
                {
                    // 病患部位
                    AdrDb.EnDentalPos enPos = (AdrDb.EnDentalPos)(_tImage.nDentalPos);
                    ucToothArray.SetIsChecked(enPos, true);
                }

                // キーワード
                SetIndex(_tImage.strKeyword1, cboKey1);
                // A stored keyword whose key is not in the rebuilt list leaves that combo as
                // SetKeywords filled it.
                SetIndex(_tImage.strKeyword2, cboKey2);
                SetIndex(_tImage.strKeyword3, cboKey3);

                // 写真家
                AdrDbCommon.SetPhotoerComboBox(ref ucPhotographer.cboBlueCbo, _tImage.strPhotoer);

                return true;
            }
            finally
            {
                // カーソルを元に戻す
                AdrCommon.ChangeCursor();
            }
        }

        /// <summary>
        /// キーワードのSelectedIndexを設定します。
        /// </summary>
        /// <param name="strGetKey">キー値</param>
        /// <param name="cboTarget">対象のコンボボックス</param>
        private void SetIndex(string strGetKey, ComboBox cboTarget)
        {
            // A linear search by key over the combo's items, which must be string-keyed pairs. The
            // first match is selected. If nothing matches, for example a keyword removed from the
            // dictionary, the current selection stays.
            for (int i = 0; i < cboTarget.Items.Count; i++)
            {
                if (strGetKey == ((KeyValuePair<string, string>)cboTarget.Items[i]).Key)
                {
                    cboTarget.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// 成人の歯であるかどうかを判定する。
        /// </summary>
        /// <param name="eDBTooth"></param>
        /// <returns>
        /// 成人の歯ならばTrue。それ以外はFalse。
        /// </returns>
        private bool IsAdultTooth(AdrDb.EnDentalPos eDBTooth)
        {
            // Numbers below 37 or above 56 count as adult, and 37 to 56 as child. So 20 gives
            // true, 40 gives false and 58 gives true. ShowImageInfo calls it only for positions
            // other than 0 and the four special codes.
            int intToothNumber = (int)eDBTooth;

            if ((intToothNumber < 37) || (__TOOTH_COUNT < intToothNumber))
            {
                // 成歯
                return true;
            }
            else
            {
                // 乳歯
                return false;
            }
        }

        /// <summary>
        /// 指定したDateTimeから文字列を作成します。
        /// </summary>
        /// <param name="dtDate">作成の基となるDateTime</param>
        /// <returns>作成されたstring</returns>
        private string MakeDateString(DateTime dtDate)
        {
            // The year is padded to four digits and the month and day to two, each followed by its
            // language resource text. Month 3 becomes "03".
            string strDate = "";
            strDate += dtDate.Year.ToString("0000");
            strDate += (string)this.FindResource("LangImageInfoYear");
            strDate += dtDate.Month.ToString("00");
            strDate += (string)this.FindResource("LangImageInfoMonth");
            strDate += dtDate.Day.ToString("00");
            strDate += (string)this.FindResource("LangImageInfoDay");
            return strDate;
        }

        /// <summary>
        /// キーワード１～３を設定します。
        /// </summary>
        /// <remarks></remarks>
        private void SetKeywords()
        {
            // Each keyword combo is refilled by SetKeywordComboBox with an empty initial key. This
            // runs from the constructor, from Window_Loaded, and after the dictionary program
            // exits.
            AdrDbCommon.SetKeywordComboBox(ref cboKey1, "");
            AdrDbCommon.SetKeywordComboBox(ref cboKey2, "");
            AdrDbCommon.SetKeywordComboBox(ref cboKey3, "");
        }

        /// <summary>
        /// 撮影タイプComboBox の選択が変更された場合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboImageType_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                // Switching the image type reruns the layout with the loaded input type and
                // replaces the mode list. A previously chosen mode is dropped in favour of index 0
                // of the new list, or no list at all for types without modes.
                int intType = ((KeyValuePair<int, string>)cboImageType.SelectedValue).Key;

                SetFormLayout((AdrDb.EnImgType)intType, _enCurInputType);
                SetPhotoMode((AdrDb.EnImgType)intType);

                _blnEditFlag = true;
            }
            catch (Exception ex)
            {
                // 例外発生
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// 撮影モードComboBoxのSourceとSelectedIndexを設定する
        /// </summary>
        /// <param name="enType">撮影タイプ</param>
        private void SetPhotoMode(AdrDb.EnImgType enType)
        {
            // Panorama, cephalo and CT get their lists with index 0 preselected, which for CT is
            // "-" because its empty key sorts first. Other types clear the source, and ErrCheck
            // does not require a mode for external, intraoral or other.
            switch (enType)
            {
                case AdrDb.EnImgType.enPanorama:
                    SetItemSource(_dicPhotoModeForPanorama, cboPhotoMode);
                    break;
                case AdrDb.EnImgType.enCephalo:
                    SetItemSource(_dicPhotoModeForCephalo, cboPhotoMode);
                    break;
                case AdrDb.EnImgType.enCTSlice:
                    SetItemSource(_dicPhotoModeForCT, cboPhotoMode);
                    break;
                default:
                    cboPhotoMode.ItemsSource = null;
                    break;
            }
        }

        /// <summary>
        /// 撮影タイプ・撮影モードによって表示・非表示を切り替える
        /// </summary>
        /// <param name="enImage">撮影タイプ</param>
        /// <param name="enInput">取込デバイス</param>
        private void SetFormLayout(AdrDb.EnImgType enImage, AdrDb.EnInputType enInput)
        {
            // Manual input that is not from the IP scanner locks the image type and mode. The
            // ImageInfo setting then decides whether the date picker is visible and whether the
            // date header reads import date or photo date. Editable images always show the picker
            // under the import-date header.
            if (enInput == AdrDb.EnInputType.enManual && !_IPscanerFlg)
            {
                cboImageType.IsEnabled = false;
                cboPhotoMode.IsEnabled = false;
                // 取込日表示なしの時は表示しない
                if (AdrIni.Param.ImageInfo)
                {
                    txbImportDateHeader.Text = (string)this.FindResource("LangImageInfoImportDate");
                    grdPhotoDate.Visibility = Visibility.Visible;
                }
                else
                {
                    txbImportDateHeader.Text = (string)this.FindResource("LangImageInfoPhotoDate");
                    grdPhotoDate.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                cboImageType.IsEnabled = true;
                cboPhotoMode.IsEnabled = true;
                // 取込日ラベルを設定
                txbImportDateHeader.Text = (string)this.FindResource("LangImageInfoImportDate");
                grdPhotoDate.Visibility = Visibility.Visible;
            }

            // Window heights per type: external and intraoral use 724 with the tooth array, other
            // and panorama/cephalo use 614, and CT uses 649 with its borders resized.
            if (enImage == AdrDb.EnImgType.enExternal ||
                enImage == AdrDb.EnImgType.enIntraoral)
            {
                // 口腔外・口腔内
                grdPhotoMode.Visibility = Visibility.Hidden;
                ucToothArray.Visibility = Visibility.Visible;
                grdMain.Height = 724;
            }
            else if (enImage == AdrDb.EnImgType.enOther)
            {
                // その他
                grdPhotoMode.Visibility = Visibility.Hidden;
                ucToothArray.Visibility = Visibility.Hidden;
                grdMain.Height = 614;
            }
            else if (enImage == AdrDb.EnImgType.enCTSlice)
            {
                // CT
                grdPhotoMode.Visibility = Visibility.Visible;
                ucToothArray.Visibility = Visibility.Hidden;
                // Only the CT branch sets these two border heights. A later switch to another type
                // leaves them at 305 and 405.
                border1.Height = 305;
                borderheader.Height = 405;
                grdMain.Height = 649;
            }
            else
            {
                // パノラマ・セファロ
                grdPhotoMode.Visibility = Visibility.Visible;
                ucToothArray.Visibility = Visibility.Hidden;
                grdMain.Height = 614;
            }

            // コメント
            grdJoken.Visibility = Visibility.Visible;
            grdNote.Height = 53;
            // The comment area's bottom margin depends on whether the tooth array is shown: 291
            // with it and 181 without.
            if (ucToothArray.Visibility == Visibility.Visible)
            {
                grdNote.Margin = new Thickness(0, 0, 64, 291);
            }
            else
            {
                grdNote.Margin = new Thickness(0, 0, 64, 181);
            }
            // 歯牙エリアの表示・非表示が切り替わったときにレイアウトを再評価
            this.UpdateLayout();

            // grdModeBaseの高さが確定した後にその値を設定
            grdMode.Height = grdModeBase.ActualHeight;
            // UpdateLayout runs first, so grdModeBase.ActualHeight is current before it is copied.
            // The window height then follows grdMain, and the window is centred again because its
            // size may have changed.
            this.Height = grdMain.Height;
            // 中央表示
            MultiDisplay.CenterizeWindow_ForMouseContainedScreen(this);
        }

        /// <summary>
        /// コンボボックスの内容を変更します。
        /// </summary>
        /// <param name="dicSource">設置したいDictionary型</param>
        /// <param name="cboTarget">設定したいコンボボックス</param>
        private void SetItemSource(SortedDictionary<string, string> dicSource, ComboBox cboTarget)
        {
            // Replacing ItemsSource and setting index 0 preselects the smallest key of the
            // SortedDictionary.
            cboTarget.ItemsSource = dicSource;
            cboTarget.SelectedIndex = 0;
        }

        /// <summary>
        /// 右クリックメニューを作成する
        /// </summary>
        private void CreateContextMenu()
        {
            // Builds the menu from the loaded _tImage, so it must run after ShowImageInfo. Each
            // handler is added with handledEventsToo set to true, so its click still arrives when
            // the event is already marked handled.
            System.Windows.Controls.MenuItem mitItem = null;

            // コンテキストメニューの作成
            ContextMenu cmContextMenu = new ContextMenu();

            // 印刷
            mitItem = new System.Windows.Controls.MenuItem();
            mitItem.Header = AdrCommon.GetLangText("LangContextMenuPrint");
            mitItem.Name = "Print";
            mitItem.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(ContextMenuPrint), true);
            // Printing is listed for every image but disabled for CT slices and movies.
            if ((_tImage.nImgType == (int)AdrDb.EnImgType.enCTSlice) ||
                (_tImage.nImgType == (int)AdrDb.EnImgType.EnMovie))
            {
                mitItem.IsEnabled = false;
            }
            cmContextMenu.Items.Add(mitItem);
            mitItem = null;

            // 再構築
            if (_tImage.nImgType == (int)AdrDb.EnImgType.enCTSlice)
            {
                mitItem = new System.Windows.Controls.MenuItem();
                mitItem.Header = AdrCommon.GetLangText("LangContextMenuReconstructionAgain");
                mitItem.Name = "ReconstructAgain";
                mitItem.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(ContextMenuReconstructAgain), true);
                // Reconstruction is added only for CT slices, and enabled only when raw data for
                // the taking date exists.
                mitItem.IsEnabled = ReconstructCTImageAgain.IsRawDataExist(_tImage.dtTakingDate);
                cmContextMenu.Items.Add(mitItem);
                mitItem = null;
            }

            // ファイル保存
            mitItem = new System.Windows.Controls.MenuItem();
            mitItem.Header = AdrCommon.GetLangText("LangContextMenuImageSave");
            mitItem.Name = "ImageSave";
            mitItem.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(ContextMenuImageSave), true);
            // File saving is disabled for CT slices.
            if (_tImage.nImgType == (int)AdrDb.EnImgType.enCTSlice)
            {
                mitItem.IsEnabled = false;
            }
            cmContextMenu.Items.Add(mitItem);
            mitItem = null;

            // サンプル画像挿入
            if (_tImage.nPttId != 0)
            {
                mitItem = new System.Windows.Controls.MenuItem();
                mitItem.Header = AdrCommon.GetLangText("LangContextMenuInsertSampleImage");
                mitItem.Name = "InsertSampleImage";
                mitItem.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(ContextMenuInsertSampleImage), true);
                cmContextMenu.Items.Add(mitItem);
                mitItem = null;
            }

            cmContextMenu.Items.Add(new Separator());

            // 画像データ移動
            mitItem = new System.Windows.Controls.MenuItem();
            mitItem.Header = AdrCommon.GetLangText("LangContextMenuMoveOtherPatient");
            mitItem.Name = "MoveOtherPatient";
            mitItem.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(ContextMenuMoveOtherPatient), true);
            // Moving the image to another patient stays visible, but is enabled only when the
            // MenuImageDataMove setting is on.
            if (!AdrIni.System.MenuImageDataMove)
            {
                mitItem.IsEnabled = false;
            }
            cmContextMenu.Items.Add(mitItem);
            mitItem = null;

            // A separator comes before the AICeph items only when at least one of them is
            // configured.
            if (AdrIni.System.AICephStartup || AdrIni.System.AICephOutput)
            {
                cmContextMenu.Items.Add(new Separator());
            }

            // AICeph起動
            if (AdrIni.System.AICephStartup)
            {
                mitItem = new System.Windows.Controls.MenuItem();
                mitItem.Header = AdrCommon.GetLangText("LangContextMenuAICeph");
                mitItem.Name = "AICeph";
                mitItem.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(ContextMenuAICeph), true);
                // Both AICeph items share ContextMenuAICeph and are enabled only for cephalo
                // images.
                if (_tImage.nImgType != (int)AdrDb.EnImgType.enCephalo)
                {
                    mitItem.IsEnabled = false;
                }
                cmContextMenu.Items.Add(mitItem);
                mitItem = null;
            }

            // AICeph出力
            if (AdrIni.System.AICephOutput)
            {
                mitItem = new System.Windows.Controls.MenuItem();
                mitItem.Header = AdrCommon.GetLangText("LangContextMenuAICephOutput");
                mitItem.Name = "AICephOutput";
                mitItem.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(ContextMenuAICeph), true);
                if (_tImage.nImgType != (int)AdrDb.EnImgType.enCephalo)
                {
                    mitItem.IsEnabled = false;
                }
                cmContextMenu.Items.Add(mitItem);
                mitItem = null;
            }

            cmContextMenu.Items.Add(new Separator());

            // 削除
            mitItem = new System.Windows.Controls.MenuItem();
            mitItem.Header = AdrCommon.GetLangText("LangContextMenuDelete");
            mitItem.Name = "Delete";
            mitItem.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(ContextMenuDelete), true);
            // Deletion is always listed and enabled. ContextMenuDelete decides whether the dialog
            // closes.
            cmContextMenu.Items.Add(mitItem);
            mitItem = null;

            // コンテキストメニューの設定
            grdMain.ContextMenu = cmContextMenu;
        }

        /// <summary>
        /// 右クリックメニューの「印刷」をクリックした際に発生するイベントです
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenuPrint(object sender, RoutedEventArgs e)
        {
            // Starts NEO_PRINT.exe with the patient ID and image ID as two space-separated
            // arguments, for example "12 345". It uses the same message pump and pause as
            // btnEdit_Click, then polls every 100 ms until the program exits. A missing executable
            // shows LangMsg0009 instead.
            try
            {
                // 印刷処理を呼び出す
                string filePath = Path.Combine(AdrCommon.GetAppPath(), "NEO_PRINT.exe");
                if (System.IO.File.Exists(filePath) == false)
                {
                    // ファイルが存在しない為、エラーメッセージを表示して終了
                    AdrMessageBox.ShowSmall("LangMsg0009", "", AdrMessageBox.EnBtnFlag.enOK);
                    return;
                }

                // NEO_PRINTを起動し終了するまで待つ
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(1000);
                System.Windows.Forms.Application.DoEvents();
                var p = System.Diagnostics.Process.Start(filePath, _tImage.nPttId.ToString() + " " + _tImage.nImgId.ToString());
                while (p.HasExited != true)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                // 例外発生
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// 右クリックメニューの「再構築」をクリックした際に発生するイベントです
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenuReconstructAgain(object sender, RoutedEventArgs e)
        {
            try
            {
                ReconstructCTImageAgain.Reconstruct(_tImage);
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// 右クリックメニューの「ファイル保存」をクリックした際に発生するイベントです
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenuImageSave(object sender, RoutedEventArgs e)
        {
            // Exports the image with its saved view settings and annotations as BMP or JPEG. It
            // re-reads the patient, image and analysis records, asks for a file name, rebuilds the
            // image through AdrImageGear and saves it. blnResult becomes true only on cancel or
            // success, so every other exit, exceptions included, shows the failure message in
            // finally.
            List<TImgAnalysis> argList = new List<TImgAnalysis>();
            TImgAnalysis argPar = new TImgAnalysis();
            List<TImage> lstImage = new List<TImage>();
            TImage tImage = new TImage();
            List<TPatient> lstPatient = new List<TPatient>();
            TPatient tPatient = new TPatient();
            AdrDb.Result enRtn;
            AdrImageGear.Result enResult;
            bool blnResult = false;
            try
            {
                // 画像ファイル取得
                tPatient.nPttId = _tImage.nPttId;
                lstPatient.Add(tPatient);
                enRtn = AdrDb.SelectPatient(lstPatient, 0, 1, AdrDb.SelectOption.enUseCache);
                // The display patient ID needed for the file name comes from this record. A failed
                // lookup or empty result ends the export with the failure message.
                if ((AdrDb.CheckResult(enRtn) == false) || (lstPatient.Count <= 0))
                {
                    return;
                }

                // The image is read again by nImgId, not taken from _tImage, so the export
                // reflects the stored record.
                enRtn = AdrDb.SelectImageByImgId(nImgId, lstImage, AdrDb.SelectOption.enUseCache);
                if ((AdrDb.CheckResult(enRtn) == false) || (lstImage.Count <= 0))
                {
                    return;
                }
                tImage = lstImage[0];
                argList.Add(new TImgAnalysis()
                {
                    nPttId = tImage.nPttId,
                    nImgId = tImage.nImgId
                });
                enRtn = AdrDb.SelectImgAnalysis(argList, 0, 1, AdrDb.SelectOption.enUseCache);
                if ((AdrDb.CheckResult(enRtn) == false) || (argList.Count <= 0))
                {
                    return;
                }
                argPar = argList[0];

                // ファイルの保存の設定
                System.Windows.Forms.SaveFileDialog dlgSave = new System.Windows.Forms.SaveFileDialog();
                dlgSave.Title = AdrCommon.GetLangMessage("LangMsg0115");
                dlgSave.Filter = AdrCommon.GetLangMessage("LangMsg0116");
                if (AdrIni.User.UtilityOutPutFileFormat)
                {
                    // The default name is the display patient ID (zero-padded to the configured
                    // digit count when UtilityOutPutFileFormat is set), an underscore, and the
                    // last four digits of the image ID. Patient "42" padded to 6 with image 123456
                    // gives "000042_3456".
                    dlgSave.FileName = lstPatient[0].strDispPttId.PadLeft(AdrIni.Param.DispPttID_ValidDigits, '0') + "_" + (_tImage.nImgId % 10000).ToString("0000");
                }
                else
                {
                    dlgSave.FileName = lstPatient[0].strDispPttId + "_" + (_tImage.nImgId % 10000).ToString("0000");
                }
                // The image type and dental position are then appended without separators. Type 2
                // and position 11 turn "000042_3456" into "000042_3456211".
                dlgSave.FileName += tImage.nImgType.ToString();
                dlgSave.FileName += tImage.nDentalPos.ToString();
                // The saved default folder is used only if it still exists, so a removed folder
                // leaves the dialog's own starting folder.
                if (Directory.Exists(AdrIni.Save.UtilitySaveDefFolder))
                {
                    dlgSave.InitialDirectory = AdrIni.Save.UtilitySaveDefFolder;
                }
                dlgSave.FilterIndex = 1;

                // ファイル保存ダイアログ起動
                if (dlgSave.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    // キャンセル
                    blnResult = true; // メッセージは表示しない
                    // Cancelling counts as success, so no failure message is shown.
                    return;
                }

                // コントロールの拡張子と違う場合はbmpかjpgに変更
                if (dlgSave.FilterIndex == 1)
                {
                    // Filter index 1 means BMP, and any other index means JPEG. The extension is
                    // appended when the chosen name lacks it, so "scan" becomes "scan.bmp".
                    if (Path.GetExtension(dlgSave.FileName) != ".bmp")
                    {
                        dlgSave.FileName += ".bmp";
                    }
                }
                else
                {
                    if (Path.GetExtension(dlgSave.FileName) != ".jpg")
                    {
                        dlgSave.FileName += ".jpg";
                    }
                }

                //--------------------------------------------------------
                // 保存処理
                //--------------------------------------------------------
                // 指定されたパスで、ImageGearオブジェクトを生成
                AdrImageGear imgImage = new AdrImageGear(tImage.strOContentFileName);

                // 画像解析データをImageGearに渡す
                imgImage.Rotation = argPar.nRotation * 90;
                // Same settings as ShowImageInfo uses for display, plus ArtMarkDisp, which is
                // switched on when strLayerFlg is "1".
                imgImage.Mirror = argPar.strMirror == "1" ? true : false;
                imgImage.Brightness = argPar.nBrightness;                               // Integer型だが、cImageGear.Brightnessはdouble型
                imgImage.Contrast = Convert.ToDouble(argPar.nContrast);
                imgImage.Gamma = Convert.ToDouble(argPar.nGamma);
                imgImage.Reverse = argPar.strReverseFlg == "1" ? true : false;
                imgImage.Radius = argPar.nRadius;
                imgImage.Amount = argPar.nAmount;
                imgImage.ArtMarkDisp = argPar.strLayerFlg == "1" ? true : false;

                // アート情報にiniファイルのパスを渡す
                if (imgImage.LoadArtFile(tImage.strMContentFileName) != AdrImageGear.Result.enOK)
                {
                    // エラー
                    return;
                }

                // 画像再構築（保存前に編集状態を反映）
                enResult = imgImage.ImageRestructuring();

                if (enResult == AdrImageGear.Result.enNG)
                {
                    return;
                }

                // ファイルの拡張子で保存メソッドを切り替える
                // JPGの場合
                if (Path.GetExtension(dlgSave.FileName) == ".jpg")
                {
                    // ImageGearで作成したオブジェクト情報をJpg・BMPに保存
                    QualityProperty _dialog;
                    // The JPEG quality is taken from the QualityProperty dialog's nQuality after
                    // that dialog closes, and passed as an unsigned integer.
                    _dialog = QualityProperty.CreateWindow();
                    _dialog.ShowDialog();

                    enResult = imgImage.SaveFile(dlgSave.FileName, AdrImageGear.enumAdrSaveFormats.AR_FORMAT_JFIF, Convert.ToUInt32(_dialog.nQuality));
                    if (enResult == AdrImageGear.Result.enNG)
                    {
                        return;
                    }
                }
                // BMPの場合
                else if (Path.GetExtension(dlgSave.FileName) == ".bmp")
                {
                    // A name whose extension is neither ".jpg" nor ".bmp" is saved by neither
                    // branch, yet still reaches the success message.
                    enResult = imgImage.SaveFile(dlgSave.FileName, AdrImageGear.enumAdrSaveFormats.AR_FORMAT_WINDOWS_DIB);
                    if (enResult == AdrImageGear.Result.enNG)
                    {
                        return;
                    }
                }

                // 保存ディレクトリ
                AdrIni.Save.UtilitySaveDefFolder = dlgSave.InitialDirectory;

                // メッセージを表示して終了
                // ファイル保存が完了しました
                AdrMessageBox.ShowSmall("LangMsg0117", "", AdrMessageBox.EnBtnFlag.enOK);
                // Success suppresses the failure message in finally.
                blnResult = true;

            }
            catch (Exception ex)
            {
                // 例外発生
                AdrException.Process(ex);
            }
            finally
            {
                if (blnResult == false)
                {
                    // 例外処理ではなくfalseの場合メッセージ表示
                    // ファイルの保存に失敗しました
                    AdrMessageBox.ShowSmall("LangMsg0118", "", AdrMessageBox.EnBtnFlag.enOK);
                }
            }
        }

        /// <summary>
        /// 右クリックメニューの「サンプル画像挿入」をクリックした際に発生するイベントです
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenuInsertSampleImage(object sender, RoutedEventArgs e)
        {
            try
            {
                // The window is dimmed, a wait form is shown and the cursor is set to wait while
                // ContextInsertSample runs. The finally block restores all three, even after an
                // exception.
                this.Opacity = 0.5;

                // マウスを砂時計に変更する
                Mouse.SetCursor(System.Windows.Input.Cursors.Wait);

                // WaitFormを起動
                Wait.ShowWaitForm("{0126}");

                AdrDbCommon.ContextInsertSample(_tImage.nPttId, _tImage.nImgId);
            }
            catch (Exception ex)
            {
                // 例外発生
                AdrException.Process(ex);
            }
            finally
            {
                this.Opacity = 1;

                // WaitFormの非表示
                Wait.CloseWaitForm();

                Mouse.SetCursor(System.Windows.Input.Cursors.Arrow);
            }
        }

        /// <summary>
        /// 右クリックメニューの「画像データ移動」をクリックした際に発生するイベントです
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenuMoveOtherPatient(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Opacity = 0.5;

                // The current image record goes to the PatientMove dialog. Only an OK result
                // closes this dialog, reporting enMove.
                PatientMove _dialog = PatientMove.CreateWindow();
                _dialog.tImage = _tImage;
                _dialog.ShowDialog();

                if (_dialog.enDialogResult != AdrDefine.EnDialogResult.enOK)
                {
                    return;
                }
                this.enDialogResult = AdrDefine.EnDialogResult.enMove;
                this.Close();
            }
            catch (Exception ex)
            {
                // 例外発生
                AdrException.Process(ex);
            }
            finally
            {
                // Restores full opacity whether the move was confirmed, cancelled or failed.
                this.Opacity = 1;
            }
        }

        /// <summary>
        /// 右クリックメニューの「AICeph起動」「AICeph出力」をクリックした際に発生するイベントです
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenuAICeph(object sender, RoutedEventArgs e)
        {
            try
            {
                // The AICeph start uses the patient and image IDs of the loaded record, with null
                // as the third argument.
                NeoFormsCommon.StartAICeph(_tImage.nPttId, _tImage.nImgId, null);
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// 右クリックメニューの「削除」をクリックした際に発生するイベントです
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenuDelete(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only when ContextDelete returns true is enPatDelete reported and the dialog
                // closed. Otherwise the dialog stays open unchanged.
                if (AdrDbCommon.ContextDelete(_tImage.nPttId, _tImage.nImgId))
                {
                    _enDialogResult = AdrDefine.EnDialogResult.enPatDelete;
                    Close();
                }
            }
            catch (Exception ex)
            {
                // 例外発生
                AdrException.Process(ex);
            }
        }
    }
}
