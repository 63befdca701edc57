/*
 * Moves one stored image, with its content files and analysis row, from its current patient to
 * another patient the user picks. CreateWindow keeps a single instance until the window closes;
 * the caller sets tImage before showing it, then reads enDialogResult afterwards. The OK handler
 * runs the database steps inside one transaction. For CT images, the directory of files is copied
 * on a BackgroundWorker that rewrites DICOM headers for the new patient, while the UI thread polls
 * a shared completion flag. Any exit that leaves the transaction open is rolled back in the
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Threading;
using System.Runtime.CompilerServices;


namespace LanvoTor
{
    /// <summary>
    /// PatientMove.xaml の相互作用ロジック
    /// </summary>
    public partial class PatientMove : Window
    {
        #region Declaration

        /// <summary>
        /// このウィンドウのインスタンス
        /// </summary>
        private static PatientMove _WindowInstance = null;

        /// <summary>
        /// Stays None until a button sets it: Cancel from the close button, OK only after a move
        /// commits. Every other exit leaves the earlier value.
        /// </summary>
        private AdrDefine.EnDialogResult _enDialogResult = AdrDefine.EnDialogResult.None;
        public AdrDefine.EnDialogResult enDialogResult
        {
            get { return _enDialogResult; }
            set { _enDialogResult = value; }
        }

        /// <summary>
        /// The image to move; it must be set before OK is pressed. On success its patient id, image
        /// id and content ids are overwritten in place with the new values.
        /// </summary>
        private TImage _tImage;
        public TImage tImage
        {
            get { return _tImage; }
            set { _tImage = value; }
        }

        /// <summary>
        /// The fields below pass input to _bkworkBackup_DoWork, which runs on another thread.
        /// _RunWorkerCompletedFlg is 0 while the copy runs, 1 on success and 2 after an exception;
        /// btnOK_Click polls it.
        /// </summary>
        private BackgroundWorker _bkworkBackup;
        private string _strOldO;
        private string _strBackup;
        private int _RunWorkerCompletedFlg = 0;
        private TContent _tContentO = new TContent();
        private TPatient _tPatient = new TPatient();

        #endregion
        #region Constractor
        /// <summary>
        /// PatientMove コンストラクタ
        /// </summary>
        private PatientMove()
        {
            InitializeComponent();

            // Sizes the window to the main grid's designed size.
            this.Height = grdMain.Height;
            this.Width = grdMain.Width;
            _bkworkBackup = new BackgroundWorker();
            // Only DoWork is wired, so completion is reported through _RunWorkerCompletedFlg
            // instead of a RunWorkerCompleted event.
            _bkworkBackup.DoWork += new DoWorkEventHandler(_bkworkBackup_DoWork);
            txbDispPttId.MaxLength = AdrIni.Param.DispPttID_ValidDigits;
        }
        #endregion

        #region Innner methods

        /// <summary>
        /// ウィンドウのインスタンスを返す
        /// </summary>
        /// <returns></returns>
        public static PatientMove CreateWindow()
        {
            // ウインドウインスタンスがないなら作る
            if (_WindowInstance == null)
            {
                // The instance is cleared in Window_Closing, so the next call after a close builds
                // a fresh window.
                _WindowInstance = new PatientMove();

                return _WindowInstance;
            }

            return _WindowInstance;
        }
        #endregion

        #region Methods of window

        /// <summary>
        /// ウィンドウが閉じられるときのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // ウインドウのインスタンスを削除
            _WindowInstance = null;
        }

        /// <summary>
        /// MouseDown時、ウィンドウを移動する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pthMainPanelHeader_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws if the left button is no longer pressed, so the exception is
                // routed to AdrException.Process.
                DragMove();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// Close-Clickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _enDialogResult = AdrDefine.EnDialogResult.Cancel;

                Close();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// OK-Clickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Dims and disables the window while the move runs; the finally block restores
                // both on every exit path.
                this.IsEnabled = false;
                this.Opacity = 0.5;
                var nOldPatientID = -1;
                var nImgId = -1;
                var nNewPatientID = -1;
                var nNewDispPID = -1;
                var listImage = new List<TImage>();
                var listImgAns = new List<TImgAnalysis>();
                var listPatient = new List<TPatient>();
                int nWorkCount = 0;
                AdrDb.Result resDB;
                var tSearch = new TSearch();
                var SPatient = new TPatient();
                var TImgAn = new TImgAnalysis();
                var tOContent = new TContent();
                var tTContent = new TContent();
                var tMContent = new TContent();
                tSearch.blnDispPttId = true;
                tSearch.strDispPttId = txbDispPttId.Text;
                // An empty id skips validation and searches with an empty display id; a non-empty
                // id that fails CheckPatientID ends here before any transaction exists.
                if (txbDispPttId.Text != ""&& !(AdrCommon.CheckPatientID(txbDispPttId)))
                {
                    return;
                }
                PatientSearchResult PtSearchRet;

                PtSearchRet = PatientSearchResult.CreateWindow();
                PtSearchRet.tSearch = tSearch;
                PtSearchRet.PatientMove = true;
                PtSearchRet.ShowDialog();
                // Continues only if the search dialog finished with a selected patient; -1 means
                // nothing was chosen.
                if (PtSearchRet.enDialogResult != AdrDefine.EnDialogResult.FinishSearch || PtSearchRet.SelectPatientId== -1)
                {
                    return;
                }
                // Moving an image to the patient that already owns it is refused with a message,
                // and the window stays open.
                if (PtSearchRet.SelectPatientId == _tImage.nPttId)
                {
                    AdrMessageBox.ShowSmall("LangMsg1222", "", AdrMessageBox.EnBtnFlag.OK);
                    return;
                }
                SPatient.nPttId = PtSearchRet.SelectPatientId;
                listPatient.Add(SPatient);
                // Loads the full target patient record. Its name is shown in the confirmation, and
                // the record is later used for the DICOM header.
                resDB = AdrDb.SelectPatient(listPatient, 0, 1, AdrDb.SelectOption.Complete);
                if (!AdrDb.CheckResult(resDB))
                {
                    Close();
                    return;
                }
                if (listPatient.Count <= 0)
                {
                    AdrMessageBox.ShowSmall("LangMsg1054", "", AdrMessageBox.EnBtnFlag.OK);
                    Close();
                    return;
                }
                if (AdrMessageBox.ShowSmall(listPatient[0].strName + "{1215}", "", AdrMessageBox.EnBtnFlag.YesNo) != AdrMessageBox.EnResult.Yes)
                {
                    Close();
                    return;
                }
                nOldPatientID = _tImage.nPttId;
                nImgId = _tImage.nImgId;
                nNewPatientID = PtSearchRet.SelectPatientId;
                string strDirectory;
                // Picks the storage root by image type: CT and movie images have their own roots,
                // and every other type uses the 2D root.
                if (_tImage.nImgType==(int)AdrDb.EnImgType.EnCt)
                {
                    resDB = AdrDb.GetSavePath3d(out strDirectory);
                }
                else if (_tImage.nImgType==(int)AdrDb.EnImgType.EnMovie)
                {
                    resDB = AdrDb.GetSavePathMovie(out strDirectory);
                }
                else
                {
                    resDB = AdrDb.GetSavePath2d(out strDirectory);
                }
                if (!AdrDb.CheckResult(resDB))
                {
                    Close();
                    return;
                }
                // Ensures exactly one separator before and after the patient folder. For example,
                // a root "X:\Img" becomes "X:\Img\42\" for patient 42.
                strDirectory += !strDirectory.EndsWith("\\") ? "\\" : "";
                strDirectory += nNewPatientID.ToString();
                if (!System.IO.Directory.Exists(strDirectory))
                {
                    System.IO.Directory.CreateDirectory(strDirectory);
                }
                strDirectory += !strDirectory.EndsWith("\\") ? "\\" : "";

                // Keeps the old paths, because _tImage is overwritten before the files are copied.
                string oldOContFileName = _tImage.strOContentFileName;
                string oldTContFileName = _tImage.strTContentFileName;
                string oldMContFileName = _tImage.strMContentFileName;
                System.Windows.Input.Mouse.SetCursor(System.Windows.Input.Cursors.Wait);
                // From here on, every early return leaves the transaction open, so the finally
                // block shows a message and rolls back.
                AdrDb.BeginTrans();
                listImage.Clear();
                listImage.Add(_tImage);
                // Marks the old image row deleted. If no row was affected, the move stops.
                resDB = AdrDb.DeleteImageForFlag(listImage, out nWorkCount);
                if (!AdrDb.CheckResult(resDB)|| nWorkCount <= 0)
                {
                    Close();
                    return;
                }
                TImgAn.nImgId = _tImage.nImgId;
                TImgAn.nPttId = _tImage.nPttId;
                listImgAns.Add(TImgAn);
                // Reads the analysis row of the old image so it can be inserted again under the
                // new ids; a missing row stops the move.
                resDB = AdrDb.SelectImgAnalysis(listImgAns, 0, 1, AdrDb.SelectOption.Duplication);
                if (!AdrDb.CheckResult(resDB)|| listImgAns.Count <= 0)
                {
                    Close();
                    return;
                }
                TImgAn = listImgAns[0];
                // A CT original is a directory, so its new path has no extension. Other originals
                // are single files and keep the old file's extension.
                if (_tImage.nImgType == (int)AdrDb.EnImgType.EnCt)
                {
                    if(System.IO.Directory.Exists(_tImage.strOContentFileName))
                    {
                        if(AdrDbCommon.CreateContent(ref tOContent))
                        {
                            tOContent.strFileName = strDirectory + tOContent.strContentId.ToString();
                            if (!AdrDbCommon.InsertContent(ref tOContent))
                            {
                                Close();
                                return;
                            }
                        }
                    }
                }
                else
                {
                    if (System.IO.File.Exists(_tImage.strOContentFileName))
                    {
                        if (AdrDbCommon.CreateContent(ref tOContent))
                        {
                            tOContent.strFileName = strDirectory + tOContent.strContentId.ToString() +
                                                    System.IO.Path.GetExtension(_tImage.strOContentFileName);
                            if (!AdrDbCommon.InsertContent(ref tOContent))
                            {
                                Close();
                                return;
                            }
                        }
                    }

                }
                // The T and M contents are optional. If a file is missing, no record is created,
                // and the image keeps the content id of a fresh TContent.
                if (System.IO.File.Exists(_tImage.strTContentFileName))
                {
                    if (AdrDbCommon.CreateContent(ref tTContent))
                    {
                        tTContent.strFileName = strDirectory + tTContent.strContentId.ToString() +
                                                System.IO.Path.GetExtension(_tImage.strTContentFileName);
                        if (!AdrDbCommon.InsertContent(ref tTContent))
                        {
                            Close();
                            return;
                        }
                    }
                }
                if (System.IO.File.Exists(_tImage.strMContentFileName))
                {
                    if (AdrDbCommon.CreateContent(ref tMContent))
                    {
                        tMContent.strFileName = strDirectory + tMContent.strContentId.ToString() +
                                                System.IO.Path.GetExtension(_tImage.strMContentFileName);
                        if (!AdrDbCommon.InsertContent(ref tMContent))
                        {
                            Close();
                            return;
                        }
                    }
                }
                // The new image id comes from the ImgId sequence; the image gets a new identity
                // instead of keeping its old id.
                resDB = AdrDb.GetNewIdByInt(AdrDb.EnSequence.ImgId, out nNewDispPID);
                if (!AdrDb.CheckResult(resDB))
                {
                    Close();
                    return;
                }
                _tImage.nPttId = nNewPatientID;
                _tImage.nImgId = nNewDispPID;
                _tImage.strOContentId = tOContent.strContentId;
                _tImage.strTContentId = tTContent.strContentId;
                _tImage.strMContentId = tMContent.strContentId;
                listImage.Clear();
                listImage.Add(_tImage);
                // Inserts the image again under the new patient and the new ids. The old row was
                // only flagged, so both rows live in the same transaction.
                resDB = AdrDb.InsertImage(listImage, out nWorkCount);
                if (!AdrDb.CheckResult(resDB))
                {
                    Close();
                    return;
                }
                // Copies the analysis data from the old row to the new image ids.
                TImgAn.nPttId = _tImage.nPttId;
                TImgAn.nImgId = _tImage.nImgId;
                listImgAns.Clear();
                listImgAns.Add(TImgAn);
                resDB = AdrDb.InsertImgAnalysis(listImgAns, out nWorkCount);
                if (!AdrDb.CheckResult(resDB))
                {
                    Close();
                    return;
                }
                // Files are copied only after all rows are written. A missing original at this
                // point returns with the transaction open, so the rollback undoes the row changes.
                if (_tImage.nImgType==(int)AdrDb.EnImgType.EnCt)
                {
                    if (System.IO.Directory.Exists(oldOContFileName))
                    {
                        // Backup作成(バックグラウンドで処理)
                        // 読み込みメッセージ
                        WaitProgress.ShowWaitForm("{0126}");
                        // Reuses strDirectory for the bare 3D root so the backup path can be
                        // derived by substituting roots. For example, "<3d root>\42\<id>" becomes
                        // "<backup root>\42\<id>".
                        AdrDb.GetSavePath3d(out strDirectory);
                        string strBackup;
                        AdrDb.GetSavePathBackup3D(out strBackup);
                        _strOldO = oldOContFileName;
                        _strBackup = tOContent.strFileName.Replace(strDirectory, strBackup);
                        // Hands the worker its inputs through fields, because DoWork gets no
                        // arguments here.
                        _tContentO = tOContent;
                        _tPatient = listPatient[0];
                        _RunWorkerCompletedFlg = 0;
                        _bkworkBackup.RunWorkerAsync();
                        // Blocks the handler while pumping the message loop once a second, so the
                        // wait form can redraw and show progress. The loop ends only when DoWork
                        // sets the flag.
                        while (_RunWorkerCompletedFlg == 0)
                        {
                            Thread.Sleep(1000);
                            System.Windows.Forms.Application.DoEvents();
                        }
                        // If the worker failed, this returns before Commit, so finally rolls back
                        // the rows. Files already copied on disk stay there.
                        if (_RunWorkerCompletedFlg == 2)
                        {
                            return;
                        }
                        // Backup作成完了
                    }
                    else
                    {
                        return;
                    }

                }
                else
                {
                    if (System.IO.File.Exists(oldOContFileName))
                    {
                        // File.Copy without overwrite throws if the target exists. The catch then
                        // reports the error, and finally rolls back.
                        System.IO.File.Copy(oldOContFileName, tOContent.strFileName);
                        AdrDbCommon.CopyToBackup(tOContent.strFileName);
                    }
                    else
                    {
                        return;
                    }

                }
                if (System.IO.File.Exists(oldTContFileName))
                {
                    System.IO.File.Copy(oldTContFileName, tTContent.strFileName);
                    AdrDbCommon.CopyToBackup(tTContent.strFileName);
                }
                if (System.IO.File.Exists(oldMContFileName))
                {
                    System.IO.File.Copy(oldMContFileName, tMContent.strFileName);
                    AdrDbCommon.CopyToBackup(tMContent.strFileName);
                }
                // Commit must come before AddLogs and the success message. After it, IsBeginTrans
                // should be false, so finally does not roll back.
                AdrDb.Commit();
                // Writes one log entry for the old patient, which includes the old image id, and
                // one for the new patient.
                AdrDb.AddLogs(nOldPatientID, 1115, 0,
                              "{0812}" + nImgId.ToString());
                AdrDb.AddLogs(_tImage.nPttId, 1115, 0,
                              "{0810}");
                // 登録が完了しました
                AdrMessageBox.ShowSmall("LangMsg1213", "", AdrMessageBox.EnBtnFlag.OK);
                _enDialogResult = AdrDefine.EnDialogResult.OK;

                Close();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
            finally
            {
                // Still being in a transaction means some step above returned early or threw. The
                // user is told, and every row change is undone.
                if (AdrDb.IsBeginTrans)
                {
                    AdrMessageBox.ShowSmall("LangMsg1214", "", AdrMessageBox.EnBtnFlag.OK);
                    AdrDb.Rollback();
                }
                // Closes the wait form and restores the cursor and window state on every path,
                // including validation returns before any work began.
                WaitProgress.CloseWaitForm();
                System.Windows.Input.Mouse.SetCursor(System.Windows.Input.Cursors.Arrow);
                this.Opacity = 1.0;
                this.IsEnabled = true;
            }
        }
        /// <summary>
        /// Runs in three phases: copy the old CT directory into the backup folder, rewrite the
        /// DICOM headers there, then copy the backup into the new content directory. Exceptions are
        /// reported and turned into flag 2.
        /// </summary>
        private void _bkworkBackup_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                //IGMED.DLL使用
                CGear cg = new CGear();
                //Backupフォルダに同じフォルダがあるか調べる、無ければ作成
                if (!System.IO.Directory.Exists(_strBackup))
                {
                    System.IO.Directory.CreateDirectory(_strBackup);
                }
                //OriginalのバックアップをBackupフォルダに作成する
                string[] allfiles = System.IO.Directory.GetFiles(_strOldO);
                int nAllFiles = allfiles.Length;
                // Progress counts three steps per source file. With 10 files, the total is 30, and
                // phase one shows 1/30 to 10/30.
                int nAllStep = nAllFiles * 3;
                string strCopyFile;
                for (int i = 0; i < nAllFiles; i++)
                {
                    WaitProgress.ProgressMessage = string.Format("{0} / {1}", i + 1, nAllStep);
                    strCopyFile = System.IO.Path.Combine(_strBackup, System.IO.Path.GetFileName(allfiles[i]));
                    // Overwrite is allowed, so leftovers from an earlier run in the same backup
                    // folder are replaced.
                    System.IO.File.Copy(allfiles[i], strCopyFile, true);
                }
                //Backupフォルダ内のファイルにDICOMヘッダーを埋め込み
                string strPtid = _tPatient.strDispPttId;
                // "1" maps to M; any other value, including empty, maps to F.
                string strSex = (_tPatient.strSex == "1") ? "M" : "F";
                string strPtknm = _tPatient.strNameK;
                string strPtrmn = _tPatient.strNameR;
                string strPtnm = _tPatient.strName;
                // Joins the three name fields with "=" and turns half-width and full-width spaces
                // into "^". With blIsNotUseIm fixed to false, only strNameR is written.
                string strAllPtnm = (strPtrmn + "=" + strPtnm + "=" + strPtknm).Replace(" ", "^").Replace("　", "^");
                string strPtnmToSet;
                // DICOM dates use the yyyyMMdd form.
                string strPtBirthday = _tPatient.dtBirthDay.ToString("yyyyMMdd");
                CGear.LoadExt("IGMED.DLL", "YOUR_LICENSE_ID", "YOUR_LICENSE_KEY");
                bool blIsNotUseIm = false;
                string strFileToSet = System.IO.Path.Combine(_strBackup, "0001.dcm");
                if (blIsNotUseIm)
                {
                    strPtnmToSet = strAllPtnm;
                }
                else
                {
                    strPtnmToSet = strPtrmn;
                }
                // Rewrites files named 0001.dcm, 0002.dcm and so on, up to 0512.dcm, in order. The
                // loop stops at the first nonzero result, so numbering must be continuous from
                // 0001.
                for (int i = 0; i < 512; i++)
                {
                    WaitProgress.ProgressMessage = string.Format("{0} / {1}", nAllFiles + i + 1, nAllStep);
                    strFileToSet= $@"{_strBackup}\{(i+1):D4}.dcm";
                    if (cg.SetDicomHead(strFileToSet, strPtnmToSet, strPtid, strPtBirthday, strSex) != 0)
                    {
                        break;
                    }
                }
                // Moves progress to the end of phase two, however many headers were actually
                // written.
                WaitProgress.ProgressMessage = $@"{nAllFiles*2} / {nAllStep}";
                CGear.UnloadExt("IGMED32s.DLL");

                //バックアップしたファイルをもとの場所へ戻す
                if (!System.IO.Directory.Exists(_tContentO.strFileName))
                {
                    System.IO.Directory.CreateDirectory(_tContentO.strFileName);
                }
                // Lists the backup folder again, so any extra files already in it are copied too.
                // The progress total still uses the first count.
                allfiles = System.IO.Directory.GetFiles(_strBackup);
                nAllFiles = allfiles.Length;
                for (int i = 0; i < nAllFiles; i++)
                {
                    WaitProgress.ProgressMessage = $@"{nAllFiles * 2 +i + 1} / {nAllStep}";
                    strCopyFile = System.IO.Path.Combine(_tContentO.strFileName, System.IO.Path.GetFileName(allfiles[i]));
                    System.IO.File.Copy(allfiles[i], strCopyFile, true);
                }
                // Set last so the polling loop sees success only after every copy has finished.
                _RunWorkerCompletedFlg = 1;
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
                _RunWorkerCompletedFlg = 2;
            }


        }



        /// <summary>
        /// KeyDown時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Marks any key pressed with Alt as handled, so Alt combinations are not processed
                // further by the window.
                if ((e.KeyboardDevice.Modifiers & ModifierKeys.Alt) != 0)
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
        /// ウインドウのロード後イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Puts the initial focus on the close button.
                btnClose.Focus();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }
        #endregion
    }
}
