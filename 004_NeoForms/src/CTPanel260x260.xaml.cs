/*
 * Shows a stack of DICOM slices for one image record and lets a slider step through them. InitCt
 * looks the record up in the database and treats its content path as a folder. While that folder
 * is missing it asks the user to attach the labelled media. It then collects the .dcm and .dicom
 * files, sorts them by name and decodes the first one into imgCT. The ValueChanged handler decodes
 * the slice at the slider position; during a left-button press it does nothing, and the button-up
 * handler replays the final position, so a drag loads one slice rather than one per step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LanvoTor
{
    /// <summary>
    /// ctpanel260x260.xaml の相互作用ロジック
    /// </summary>
    public partial class CTPanel260x260 : UserControl
    {
        /// <summary>
        /// Deferred query built by InitCt. The file array is read once when the query is built, but
        /// every Count() or ElementAt() call runs the extension filter and name sort over that
        /// array again. Null until InitCt finds a folder; the ValueChanged handler treats null as
        /// nothing to show.
        /// </summary>
        private IOrderedEnumerable<FileInfo> _lstfileinfoCTImage;
        private string[] DICOMEXTENSIONS = new string[]
														{
															".dcm", ".dicom"
														};

        /// <summary>
        /// True between a left-button press and release on the slider, which covers both thumb
        /// drags and clicks on the track; ValueChanged returns early while it is true.
        /// </summary>
        private bool _blnMouseDown = false;

        public CTPanel260x260()
        {
            InitializeComponent();
        }

        /// <summary>
        /// CT画像をセットする
        /// </summary>
        /// <param name="nImgId">画像ID</param>
        public void InitCt(int? nImgId)
        {
            //CT画像検索
            if (nImgId == null)
            {
                // A null id leaves the current image and slider as they were, because this return
                // also skips the hide/show block at the end.
                return;
            }

            bool blnImgGet = false;
            TImage tImage = new TImage();

            List<TImage> lstImage = new List<TImage>();
            // The list starts with one entry carrying the id, so the not-found branch below is
            // taken only when the select call leaves the list empty.
            lstImage.Add(new TImage() { nImgId = nImgId.Value });
            AdrDb.SelectImageByImgId(
                nImgId.Value,
                lstImage,
                AdrDb.SelectOption.eNone
            );

            if (lstImage.Count <= 0)
            {
                //CT画像が見つからない
                AdrMessageBox.ShowSmall("{0900}", "", AdrMessageBox.EnBtnFlag.eOK);
            }
            else
            {
                tImage = lstImage[0];

                DirectoryInfo dir = null;

                try
                {
                    // Each exception below comes from the DirectoryInfo constructor; after any of
                    // them dir stays null and the panel ends up hidden.
                    dir = new DirectoryInfo(tImage.strOContentFileName);
                }
                catch (ArgumentNullException)
                {
                    //空文字列
                    AdrMessageBox.ShowSmall("{0042}", "", AdrMessageBox.EnBtnFlag.eOK);
                }
                catch (System.Security.SecurityException)
                {
                    //アクセス権限なし
                    AdrMessageBox.ShowSmall("{0043}", "", AdrMessageBox.EnBtnFlag.eOK);
                }
                catch (ArgumentException)
                {
                    //ファイルパス不正
                    AdrMessageBox.ShowSmall("{0044}", "", AdrMessageBox.EnBtnFlag.eOK);
                }
                catch (PathTooLongException)
                {
                    //最大ファイル長オーバー
                    AdrMessageBox.ShowSmall("{0045}", "", AdrMessageBox.EnBtnFlag.eOK);
                }

                if (dir != null)
                {
                    //メディア接続要求で抜ける
                    bool blnAvoidFlg = false;
                    // An empty volume label skips the prompt, so a missing folder goes straight to
                    // the not-found message. Otherwise OK re-checks after Refresh, which is needed
                    // because DirectoryInfo caches Exists. Cancel gives up without a further
                    // message.
                    while (tImage.strVolLabel != "" && dir.Exists == false)
                    {
                        string strMessage = AdrCommon.GetLangMessage("{1240}") + tImage.strVolLabel + AdrCommon.GetLangMessage("{1241}");
                        if (AdrMessageBox.ShowSmall(strMessage, "", AdrMessageBox.EnBtnFlag.eOKCancel) == AdrMessageBox.EnResult.eCancel)
                        {
                            blnAvoidFlg = true;
                            break;
                        }

                        dir.Refresh();
                    }

                    if (blnAvoidFlg == false)
                    {
                        if (dir.Exists == false)
                        {
                            //存在しないディレクトリ
                            AdrMessageBox.ShowSmall("{0040}", "", AdrMessageBox.EnBtnFlag.eOK);
                        }
                        else
                        {
                            // Name order is the slice order. The default compare is culture-aware,
                            // not numeric, so "IMG10.dcm" comes before "IMG2.dcm".
                            this._lstfileinfoCTImage = (from fileinfo in dir.GetFiles()
                                                        where DICOMEXTENSIONS.Contains(fileinfo.Extension.ToLower())
                                                        orderby fileinfo.Name
                                                        select fileinfo);

                            if (_lstfileinfoCTImage.Count() < 1)
                            {
                                AdrMessageBox.ShowSmall("{0025}", "", AdrMessageBox.EnBtnFlag.eOK);
                            }
                            else
                            {
                                //イメージスライダーのタイムを変更する
                                this.sliderCT.IsEnabled = true;
                                // With 120 matching files the slider runs 0 to 119, one step per
                                // file index.
                                this.sliderCT.Maximum = _lstfileinfoCTImage.Count() - 1;
                                this.sliderCT.Value = 0;

                                //先頭の画像を表示
                                AdrImageGear igPost = null;
                                try
                                {
                                    igPost = new AdrImageGear(_lstfileinfoCTImage.ElementAt(0).FullName);
                                    // Only a SUCCESS result marks the load done; any other result,
                                    // or an imageGearException, leaves blnImgGet false.
                                    if (igPost.GetImageSource(imgCT) == AdrImageGear.Result.SUCCESS)
                                    {
                                        //ここに来たら、表示完了
                                        blnImgGet = true;
                                    }
                                }
                                catch (imageGearException)
                                {
                                    //表示失敗
                                }
                                finally
                                {
                                    if (igPost != null)
                                    {
                                        igPost.Dispose();
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Every failure after a non-null id ends here with the image cleared and hidden and
            // the slider disabled: missing record, bad path, cancelled prompt, empty folder or
            // decode failure.
            if (blnImgGet == false)
            {
                this.imgCT.Source = null;
                this.imgCT.Visibility = Visibility.Hidden;
                this.sliderCT.IsEnabled = false;
            }
            else
            {
                this.imgCT.Visibility = Visibility.Visible;
                this.sliderCT.IsEnabled = true;
            }
        }

        private void sldMovieProgress_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            AdrImageGear igPost = null;
            try
            {
                if (_blnMouseDown == true)
                {
                    return;
                }

                // The cast truncates, so a slider value of 3.7 shows file index 3.
                int nPosition = (int)e.NewValue;

                //画像を表示
                Mouse.SetCursor(Cursors.Wait);
                // Catches a list InitCt never built and any position outside the current list. The
                // early return still passes through the finally block, which restores the arrow
                // cursor.
                if (_lstfileinfoCTImage == null || nPosition < 0 || nPosition >= _lstfileinfoCTImage.Count())
                {
                    this.imgCT.Source = null;
                    return;
                }

                igPost = new AdrImageGear(_lstfileinfoCTImage.ElementAt(nPosition).FullName);
                if (igPost.GetImageSource(imgCT) != AdrImageGear.Result.SUCCESS)
                {
                    this.imgCT.Source = null;
                    return;
                }
            }
            catch (imageGearException igEx)
            {
                this.imgCT.Source = null;
                AdrException.Process(igEx);
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
            finally
            {
                if (igPost != null)
                {
                    igPost.Dispose();
                }

                Mouse.SetCursor(Cursors.Arrow);
            }
        }

        private void sliderCT_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            //マウスドラッグ開始
            _blnMouseDown = true;
        }

        private void sliderCT_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            //マウスドラッグ完了
            _blnMouseDown = false;
            // The flag is cleared first so this replayed call is not ignored; only NewValue is
            // read, so the old value 0 has no effect.
            this.sldMovieProgress_ValueChanged(sender, new RoutedPropertyChangedEventArgs<double>(0, this.sliderCT.Value));
        }
    }
}
