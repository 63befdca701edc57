/*
 * Saves captured X-ray images. It makes sure the per-mode calibration folders and the per-exposure
 * raw-data folders exist, writes image, content and analysis records to the database, and starts
 * background threads that write the image files. SaveImageInfo calls OraImageSet to fill in the
 * device id, mode string and orbit from the current pano mode and select mode. It then either
 * updates an existing image record or numbers and inserts new records; on a database failure,
 * SaveImageInfoFailed deletes any image files whose paths were already built. CheckDataPath sets
 * PIC_PATH_2D and ORG_PIC_PATH, so it must run before strMakeSavePath, SaveImageInfo or
 * ReConstruct. ReConstruct waits for reconstruction, saves the result and marks an order entry,
 * while CMOSMainEndProc deletes a saved image's raw folder and database rows and then commits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Input;

namespace LanvoTor
{
	/// <summary>MainWindow_Func_Save クラス</summary>
	public partial class MainWindow
	{
		// -----------------------------------------------------------------------
		// 画像パス
		// -----------------------------------------------------------------------
		/// <summary>画像パスのチェック</summary>
		public void boo_FilePathCheck()
		{
			//Panorama
			if (!Directory.Exists(pri_clsCCD.g_strMax_DataFilePath_P)) {
				// Each of the five folders is created only when missing; these are the same
				// folders SaveCalibProc hands to the save thread.
				Directory.CreateDirectory(pri_clsCCD.g_strMax_DataFilePath_P);
			}
			//Ceph_LateralMax.
			if (!Directory.Exists(pri_clsCCD.g_strMax_DataFilePath_CE_LA)) {
				Directory.CreateDirectory(pri_clsCCD.g_strMax_DataFilePath_CE_LA);
			}
			//Ceph_PA.
			if (!Directory.Exists(pri_clsCCD.g_strMax_DataFilePath_CE_PA)) {
				Directory.CreateDirectory(pri_clsCCD.g_strMax_DataFilePath_CE_PA);
			}
			//Ceph_ObliqueC.
			if (!Directory.Exists(pri_clsCCD.g_strMax_DataFilePath_CE_OC)) {
				Directory.CreateDirectory(pri_clsCCD.g_strMax_DataFilePath_CE_OC);
			}
			//Tomo Image Directory.
			if (!Directory.Exists(pri_clsCCD.g_strMax_DataFilePath_TOMO)) {
				Directory.CreateDirectory(pri_clsCCD.g_strMax_DataFilePath_TOMO);
			}
		}

		/// <summary>保存用パス作成</summary>
		/// <param name="strExpId"></param>
		/// <returns></returns>
		private string strMakeSavePath(string strExpId)
		{
			string strPath = "";

			// The EXP prefix names both the folder and the file stem, so id 1234 yields
			// ORG_PIC_PATH\EXP1234\EXP1234, which is a path prefix and not an existing file.
			strExpId = "EXP" + strExpId;
			strPath = Path.Combine(ORG_PIC_PATH, strExpId.ToString());

			// Only the folder is created here; the final EXP component is appended afterwards as a
			// file stem inside it.
			if (!Directory.Exists(strPath)) {
				Directory.CreateDirectory(strPath);
			}

			strPath = Path.Combine(strPath, strExpId.ToString());

			return strPath;
		}

		// -----------------------------------------------------------------------
		/// <summary>画像情報を保存</summary>
		/// <param name="ExpCount">撮影回数</param>
		/// <param name="iSelectMode">撮影モード</param>
		/// <returns></returns>
		// -----------------------------------------------------------------------
		private bool SaveImageInfo(int ExpCount, int iSelectMode)
		{
			bool Trans = false;
			string strOrgFileName = null;
			string strDstFileName = null;
			TDevice DeviceInfo;

			try {
				TImage ImageSet = new TImage();

				// When ExpCount is above 1 the BeginTrans call is skipped by short-circuit and no
				// new transaction is begun; with ExpCount 1, BeginTrans must succeed or control
				// falls to the failure return after this block.
				if (1 < ExpCount || AdrDb.CheckResult(AdrDb.BeginTrans())) {
					// Trans records that a transaction is open so the catch block knows it must
					// roll back.
					Trans = true; //                        '- TratnStart OK
					Mouse.SetCursor(Cursors.Wait);

					//-----受診した撮影装置情報の設定---------------------------
					OraImageSet(ref ImageSet);

					List<TDevice> Device = new List<TDevice>();
					// The list is seeded with only the device id chosen by OraImageSet;
					// SelectDevice fills it and its first entry becomes DeviceInfo.
					Device.Add(new TDevice() { nDeviceId = ImageSet.nDeviceId });

					if (!AdrDb.CheckResult(AdrDb.SelectDevice(Device, 0, 0, AdrDb.SelectOption.None))) {
						// This early return happens before any file paths are built, so there is
						// nothing on disk to delete.
						return false;
					}

					DeviceInfo = Device.FirstOrDefault();
					// -----------------------------------------------------------------
					//前後同時撮影時の1回目の実行となります。
					// -----------------------------------------------------------------
					if (ExpCount == 2 && iSelectMode != 10) {
						List<TImage> Image = new List<TImage>();
						List<TImage> ltxtImage = new List<TImage>();

						if (!AdrDbCommon.SelectImage(g_nImageId, ltxtImage)) {
							return SaveImageInfoFailed(strOrgFileName, strDstFileName);
						}
						// Only the first returned row is used, and it replaces the ImageSet that
						// OraImageSet filled.
						ImageSet = ltxtImage[0];
						ImageSet.nExpNum = g_iExpNum;
						Image.Add(ImageSet);

						int iRecCountOut = 0;
						if (!AdrDb.CheckResult(AdrDb.UpdateImage(Image, out iRecCountOut))) {
							return SaveImageInfoFailed(strOrgFileName, strDstFileName);
						}
					}
					// -----------------------------------------------------------------
					//通常時の実行となります。
					// 画像情報を出力して、画像情報取得構造体に格納します。
					// -----------------------------------------------------------------
					else {
						// iKeyCountMax first receives the new image id, then is reused below for
						// the row count returned by InsertContent.
						int iKeyCountMax = 0; //DBのKeyCountの最大値を保存
						//--Key数採番----------------------------------------------
						if (!AdrDb.CheckResult(AdrDb.GetNewIdByInt(AdrDb.EnSequence.EnImgId, out iKeyCountMax))) {
							return SaveImageInfoFailed(strOrgFileName, strDstFileName);
						}

						//-------------------------------------------------------------------
						// 2019.12.2 桁上がりチェック
						//-------------------------------------------------------------------
						if (iKeyCountMax > 999999999) {
							AdrMessageBox.ShowSmall(strGetString((int)E_NEOERR.NeoErrSequenceOver), "", AdrMessageBox.EnBtnFlag.OK);
							return SaveImageInfoFailed(strOrgFileName, strDstFileName);
						}
						g_nImageId = iKeyCountMax;

						//入力日時から、UserIDを作成
						DateTime dt = DateTime.Now;
						// Characters 3 to 11 of yyyyMMddHHmmss keep the last year digit, month,
						// day, hour and minute and drop the seconds, giving nine digits; two saves
						// in the same minute therefore get the same id.
						String sJDUserid = dt.ToString("yyyyMMddHHmmss").Substring(3, 9);
						// dt is also stored below as dtTakingDate, from which CMOSMainEndProc
						// rebuilds this same nine-digit id to find the raw-data folder.
						g_lExpId = long.Parse(sJDUserid);
						//保存ﾌｫﾙﾀﾞ設定
						if (pri_clsCCD.typDigicephInf.bSaveOrgPic) {
							// The raw folder is made only when original pictures are kept;
							// otherwise strOrgSavePath keeps whatever value it already had.
							strOrgSavePath = strMakeSavePath(sJDUserid);
						}

						//--コンテンツID採番-------------------------------------
						String sContentID;
						String sOriginalContentId;
						// Two content ids are drawn: the first is paired with the bmp and stored
						// as strOContentId, the second with the jpg and stored as strTContentId.
						if (!AdrDb.CheckResult(AdrDb.GetNewIdByString(AdrDb.EnSequence.SQ_CONTND, out sContentID))) {
							return SaveImageInfoFailed(strOrgFileName, strDstFileName);
						}
						//--コンテンツID採番-------------------------------------
						if (!AdrDb.CheckResult(AdrDb.GetNewIdByString(AdrDb.EnSequence.SQ_CONTND, out sOriginalContentId))) {
							return SaveImageInfoFailed(strOrgFileName, strDstFileName);
						}
						//-------------------------------------------------------
						if (sOriginalContentId.Length > 15) {
							AdrMessageBox.ShowSmall(strGetString((int)E_NEOERR.NeoErrSequenceOver), "", AdrMessageBox.EnBtnFlag.OK);
							return SaveImageInfoFailed(strOrgFileName, strDstFileName);
						}
						int iImageSizeX = 0;
						int iImageSizeY = 0;
						int iCalc = 0;
						//入力したデータから出力する画像データのファイルパスを作ります
						String sOriFilePAth;
						// D9 zero-pads to nine digits while {1:D} does not, so patient 7 and image
						// 42 give PIC_PATH_2D\7\IMG000000042\PTT000000007_IMG000000042.jpg.
						String sJFilePAth = string.Format("{0}\\{1:D}\\IMG{2:D9}\\PTT{3:D9}_IMG{4:D9}.jpg", PIC_PATH_2D, PttInfoData.iPatientID, ImgInfoData.iImageID, PttInfoData.iPatientID, ImgInfoData.iImageID);
						sOriFilePAth = string.Format("{0}\\{1:D}\\IMG{2:D9}\\{3}", PIC_PATH_2D, PttInfoData.iPatientID, ImgInfoData.iImageID, "0001.bmp");
						// From here on, every failure path passes these two non-null names to
						// SaveImageInfoFailed, which deletes the files.
						strDstFileName = sJFilePAth;
						strOrgFileName = sOriFilePAth;
						//CONTENTの情報を取得
						List<TContent> Content = new List<TContent>();
						Content.Add(new TContent { strContentId = sContentID, strFileName = sOriFilePAth });
						Content.Add(new TContent { strContentId = sOriginalContentId, strFileName = sJFilePAth });

						if (!AdrDb.CheckResult(AdrDb.InsertContent(Content, out iKeyCountMax))) {
							return SaveImageInfoFailed(strOrgFileName, strDstFileName);
						}
						// InsertContent must report exactly two inserted rows, one per content
						// entry.
						if (iKeyCountMax != 2) {
							AdrMessageBox.ShowSmall(strGetString((int)E_NEOERR.NeoErrDatabase), "", AdrMessageBox.EnBtnFlag.OK);
							return SaveImageInfoFailed(strOrgFileName, strDstFileName);
						}
						#region DBに入れる値を設定
						// Select modes 6 to 9, the ones OraImageSet maps to the ceph device, store
						// image type 3; every other mode stores 0.
						if (iSelectMode == 6 ||
							iSelectMode == 7 ||
							iSelectMode == 8 ||
							iSelectMode == 9) {
							ImageSet.nImgType = 3;
						} else {
							ImageSet.nImgType = 0;
						}

						//IMAGE情報を取得
						List<TImage> Image = new List<TImage>();

						// Voltage and current come from the UI controls, the apply time from the
						// iXrayTime that OraImageSet just set, and the image size and calc flag
						// are stored as 0.
						Image.Add(new TImage {
							nPttId = lstPtt[0].nPttId
							, nImgId = g_nImageId
							, nImgType = ImageSet.nImgType		//Target Mode
							, nDentalPos = ImageSet.nDentalPos
							, nDeviceId = ImageSet.nDeviceId
							, nImgSizeX = iImageSizeX
							, nImgSizeY = iImageSizeY
							, dtTakingDate = dt
							, strPMode = ImageSet.strPMode
							, nCtPMode = ImageSet.nCtPMode
							, strPOrbit = ExpInfoData.sOrbit.ToString()
							, nVoltage = ucDenatsu.Value
							, nECurrent = ucDenryu.Value
							, nApplyTime = pri_clsCCD.typDigicephInf.iXrayTime
							, strImputType = "0"
							, nResolution = 0
							, strNote = null
							, strOContentId = sContentID
							, strTContentId = sOriginalContentId
							, strKeyword1 = null
							, strKeyword2 = null
							, strKeyword3 = null
							, strDelFlg = "0"
							, strPhotoer = (string)ucDoctorName.GetSelectItem()
							, nImgFilter = ImageSet.nImgFilter
							, nImgCalcFlag = iCalc
							, nExpCorX = ExpInfoData.sExpCorX
							, nExpCorY = ExpInfoData.sExpCorY
							, nExpNum = g_iExpNum

						});

						int iResult = 0;
						if (!AdrDb.CheckResult(AdrDb.InsertImage(Image, out iResult))) {
							return SaveImageInfoFailed(strOrgFileName, strDstFileName);
						}
						// Exactly one image row must be inserted; any other count is reported as a
						// database error.
						if (iResult != 1) {
							AdrMessageBox.ShowSmall(strGetString((int)E_NEOERR.NeoErrDatabase), "", AdrMessageBox.EnBtnFlag.OK);
							return SaveImageInfoFailed(strOrgFileName, strDstFileName);
						}

						List<TImgAnalysis> ImageAnalysis = new List<TImgAnalysis>();
						// A default display-settings row is keyed by the same patient and image
						// id, with no rotation or mirror, contrast and gamma 1 and everything else
						// 0.
						ImageAnalysis.Add(new TImgAnalysis {
							nPttId = lstPtt[0].nPttId
							, nImgId = g_nImageId		//一意管理番号
							, nRotation = 0
							, strMirror = "0"
							, nBrightness = 0
							, nContrast = 1
							, nGamma = 1				//Gamma
							, nSharp = 0
							, nSmooth = 0
							, nRadius = 0
							, nAmount = 0
							, nWindowId = 0
							, nCalibration = 0
							, strReverseFlg = "0"
							, strColorFlg = "0"
							, strLayerFlg = "0"
							, nWindowTop = 0
							, nWindowLeft = 0
							, nWindowRight = 0
							, nWindowBottom = 0
							, nFiller1 = 0
							, nFiller2 = 0
						});
						if (!AdrDb.CheckResult(AdrDb.InsertImgAnalysis(ImageAnalysis, out iResult))) {
							return SaveImageInfoFailed(strOrgFileName, strDstFileName);
						}
						if (iResult != 1) {
							AdrMessageBox.ShowSmall(strGetString((int)E_NEOERR.NeoErrDatabase), "", AdrMessageBox.EnBtnFlag.OK);
							return SaveImageInfoFailed(strOrgFileName, strDstFileName);
						}

					}

					#endregion DBに入れる値を設定

					// A log entry with code 21 is recorded against the patient once all inserts or
					// the update have succeeded.
					AdrDb.AddLogs((int)PttInfoData.iPatientID, 21, 0, "{0810}");//撮影した

					// No commit is issued in this method; clearing Trans only stops the catch
					// block from rolling back.
					Trans = false;
					Mouse.SetCursor(Cursors.Arrow);
					return true;
				}

				// Reached when ExpCount is 1 and BeginTrans fails; no paths exist yet, so no files
				// are deleted.
				return SaveImageInfoFailed(strOrgFileName, strDstFileName);
			}
			catch (Exception ex) {
				AdrException.Process(ex);
				// The exception path rolls back only when a transaction was opened, and it does
				// not delete image files.
				if (Trans) {
					AdrDb.Rollback();
					Trans = false;
				}
				return false;
			}
		}

		/// <summary>画像情報保存失敗時の後処理</summary>
		/// <param name="strOrgFileName">元画像ファイル</param>
		/// <param name="strDstFileName">出力画像ファイル</param>
		/// <returns>常にfalse</returns>
		private bool SaveImageInfoFailed(string strOrgFileName, string strDstFileName)
		{
			//ロールバックの処理
			if (strOrgFileName != null) {
				// File.Delete does nothing when the file does not exist, but it throws if the
				// folder in the path is missing.
				File.Delete(strOrgFileName);
			}
			if (strDstFileName != null) {
				File.Delete(strDstFileName);
			}

			// This restores the arrow cursor that SaveImageInfo switched to a wait cursor when the
			// transaction began.
			Mouse.SetCursor(Cursors.Arrow);
			return false;
		}


		/// <summary>
		/// Fills ImageSet's device id and mode string, and sets the shared orbit and X-ray time,
		/// from pri_iSelectMode. For select modes 0 to 2, iPanoMode picks the adult set (0: P2_*,
		/// 12000) or the child set (1: P1_*, 7000). Modes 3 to 10 are handled by the second chain
		/// regardless of iPanoMode. Any other mode leaves everything unchanged. Convert.ToInt32
		/// throws on a non-numeric device id string, which SaveImageInfo's catch turns into a
		/// rollback.
		/// </summary>
		private void OraImageSet(ref TImage ImageSet)
		{
			if (pri_clsCCD.typDigicephInf.iPanoMode == 0) {
				if (pri_clsCCD.pri_iSelectMode == 0) {
					//MRアタッチメント アダルト
					ImageSet.nDeviceId = Convert.ToInt32(pri_clsCCD.typDigicephInf.strDeviceIdPano);
					ImageSet.strPMode = "P2_C";
					ExpInfoData.sOrbit = 1;
					// The iXrayTime written here is what SaveImageInfo stores as nApplyTime.
					pri_clsCCD.typDigicephInf.iXrayTime = 12000;
				} else if (pri_clsCCD.pri_iSelectMode == 1) {
					ImageSet.nDeviceId = Convert.ToInt32(pri_clsCCD.typDigicephInf.strDeviceIdPano);
					ImageSet.strPMode = "P2_A";
					ExpInfoData.sOrbit = 2;
					pri_clsCCD.typDigicephInf.iXrayTime = 12000;
				} else if (pri_clsCCD.pri_iSelectMode == 2) {
					ImageSet.nDeviceId = Convert.ToInt32(pri_clsCCD.typDigicephInf.strDeviceIdPano);
					ImageSet.strPMode = "P2_V";
					ExpInfoData.sOrbit = 3;
					pri_clsCCD.typDigicephInf.iXrayTime = 12000;
				}
			} else if (pri_clsCCD.typDigicephInf.iPanoMode == 1) {
				if (pri_clsCCD.pri_iSelectMode == 0) {
					//MRアタッチメント チャイルド
					ImageSet.nDeviceId = Convert.ToInt32(pri_clsCCD.typDigicephInf.strDeviceIdPano);
					ImageSet.strPMode = "P1_C";
					ExpInfoData.sOrbit = 4;
					pri_clsCCD.typDigicephInf.iXrayTime = 7000;
				} else if (pri_clsCCD.pri_iSelectMode == 1) {
					ImageSet.nDeviceId = Convert.ToInt32(pri_clsCCD.typDigicephInf.strDeviceIdPano);
					ImageSet.strPMode = "P1_A";
					ExpInfoData.sOrbit = 5;
					pri_clsCCD.typDigicephInf.iXrayTime = 7000;
				} else if (pri_clsCCD.pri_iSelectMode == 2) {
					ImageSet.nDeviceId = Convert.ToInt32(pri_clsCCD.typDigicephInf.strDeviceIdPano);
					ImageSet.strPMode = "P1_V";
					ExpInfoData.sOrbit = 6;
					pri_clsCCD.typDigicephInf.iXrayTime = 7000;
				}
			}

			// テンポ
			if (pri_clsCCD.pri_iSelectMode == 3) {
				// Modes 3 and 4 use the TMJ device id, 5 the pano device, 6 to 9 the ceph device
				// and 10 the tomo device; orbit numbers run 7 to 17 in that order.
				ImageSet.nDeviceId = Convert.ToInt32(pri_clsCCD.typDigicephInf.strDeviceIdTMJ);
				ImageSet.strPMode = "T4";
				ExpInfoData.sOrbit = 7;
				pri_clsCCD.typDigicephInf.iXrayTime = 12000;
			} else if (pri_clsCCD.pri_iSelectMode == 4) {
				ImageSet.nDeviceId = Convert.ToInt32(pri_clsCCD.typDigicephInf.strDeviceIdTMJ);
				ImageSet.strPMode = "T2";
				ExpInfoData.sOrbit = 8;
				pri_clsCCD.typDigicephInf.iXrayTime = 6000;
			} else if (pri_clsCCD.pri_iSelectMode == 5) {
				ImageSet.nDeviceId = Convert.ToInt32(pri_clsCCD.typDigicephInf.strDeviceIdPano);
				ImageSet.strPMode = "MS";
				ExpInfoData.sOrbit = 9;
				pri_clsCCD.typDigicephInf.iXrayTime = 8000;
			} else if (pri_clsCCD.pri_iSelectMode == 6) {
				ImageSet.nDeviceId = Convert.ToInt32(pri_clsCCD.typDigicephInf.strDeviceIdCeph);
				ImageSet.strPMode = "CE_S_1";
				ExpInfoData.sOrbit = 10;
				pri_clsCCD.typDigicephInf.iXrayTime = 4000;
			} else if (pri_clsCCD.pri_iSelectMode == 7) {
				//MRワンショット
				ImageSet.nDeviceId = Convert.ToInt32(pri_clsCCD.typDigicephInf.strDeviceIdCeph);
				ImageSet.strPMode = "CE_S_2";
				ExpInfoData.sOrbit = 11;
				pri_clsCCD.typDigicephInf.iXrayTime = 2900;
			} else if (pri_clsCCD.pri_iSelectMode == 8) {
				ImageSet.nDeviceId = Convert.ToInt32(pri_clsCCD.typDigicephInf.strDeviceIdCeph);
				ImageSet.strPMode = "CE_F_1";
				ExpInfoData.sOrbit = 12;
				pri_clsCCD.typDigicephInf.iXrayTime = 4000;
			} else if (pri_clsCCD.pri_iSelectMode == 9) {
				//MRワンショット
				ImageSet.nDeviceId = Convert.ToInt32(pri_clsCCD.typDigicephInf.strDeviceIdCeph);
				ImageSet.strPMode = "CE_F_2";
				ExpInfoData.sOrbit = 13;
				pri_clsCCD.typDigicephInf.iXrayTime = 4000;
			} else if (pri_clsCCD.pri_iSelectMode == 10) {
				//トモ
				if (pri_clsCCD.g_strPictCommand == "TL_1") {
					// In tomo mode the picture command picks the variant; a command other than
					// these four leaves ImageSet and iXrayTime unchanged.
					ImageSet.nDeviceId = Convert.ToInt32(pri_clsCCD.typDigicephInf.strDeviceIdTomo);
					ImageSet.strPMode = "TL_1";
					ExpInfoData.sOrbit = 14;
					pri_clsCCD.typDigicephInf.iXrayTime = 8000;
				} else if (pri_clsCCD.g_strPictCommand == "TL_3") {
					ImageSet.nDeviceId = Convert.ToInt32(pri_clsCCD.typDigicephInf.strDeviceIdTomo);
					ImageSet.strPMode = "TL_3";
					ExpInfoData.sOrbit = 15;
					pri_clsCCD.typDigicephInf.iXrayTime = 24000;
				} else if (pri_clsCCD.g_strPictCommand == "TR_1") {
					ImageSet.nDeviceId = Convert.ToInt32(pri_clsCCD.typDigicephInf.strDeviceIdTomo);
					ImageSet.strPMode = "TR_1";
					ExpInfoData.sOrbit = 16;
					pri_clsCCD.typDigicephInf.iXrayTime = 8000;
				} else if (pri_clsCCD.g_strPictCommand == "TR_3") {
					ImageSet.nDeviceId = Convert.ToInt32(pri_clsCCD.typDigicephInf.strDeviceIdTomo);
					ImageSet.strPMode = "TR_3";
					ExpInfoData.sOrbit = 17;
					pri_clsCCD.typDigicephInf.iXrayTime = 24000;
				}
			}

		}

		/// <summary>画像保存プロセス</summary>
		public void SaveProc()
		{
			int Cnt = 1;

			// Select modes 3 and 4 pass a count of 2 to the save thread, every other mode 1.
			if (pri_clsCCD.pri_iSelectMode == 3 ||
				pri_clsCCD.pri_iSelectMode == 4)
				{
				Cnt = 2;
			} else {
				Cnt = 1;
			}

			// Here the folder id is the full 14-character timestamp, unlike the nine-character id
			// SaveImageInfo uses.
			string strSaveDate = DateTime.Now.ToString("yyyyMMddHHmmss");
			// もともと保存しないなら、すでにここに入ってきていない
			if (pri_clsCCD.typDigicephInf.bSaveOrgPic) {
				// When originals are not kept, strOrgSavePath keeps its earlier value and is still
				// passed to the save thread.
				strOrgSavePath = strMakeSavePath(strSaveDate);

			}

			ImgSave = new ImageSaveThreadClass(strOrgSavePath, (uint)Cnt, (uint)pri_clsCCD.g_iCnt, pri_clsCCD.typDigicephInf.bSaveOrgPic, (uint)pri_clsCCD.typDigicephInf.lElec);

			// The end flag is accessed through the class, so it is cleared before Start so that it
			// is false while the new thread runs.
			ImageSaveThreadClass.bThreadEndFlg = false;

			// The thread is started and not joined, so SaveProc returns while saving continues.
			System.Threading.Thread thr = new System.Threading.Thread(ImgSave.iSaveImageThread);
			thr.Start();
		}

		/// <summary>キャリブレーション用の画像保存クラス</summary>
		public void SaveCalibProc()
		{
			// セファロの時はセファロのフォルダへ
			if (IsCeph(pri_clsCCD.pri_iSelectMode)) {
				// Ceph modes route by select mode: 6 and 7 go to the lateral folder, 8 to PA and 9
				// to oblique; if IsCeph accepts any other mode, ImgSave is left as it was.
				if (pri_clsCCD.pri_iSelectMode == 6 ||
					pri_clsCCD.pri_iSelectMode == 7) {
					ImgSave = new ImageSaveThreadClass(pri_clsCCD.g_strMax_DataFilePath_CE_LA,   // 側方セファロ
						pri_clsCCD.typDigicephInf.bSaveOrgPic, (uint)pri_clsCCD.typDigicephInf.lElec, true);
				} else if (
					pri_clsCCD.pri_iSelectMode == 8) {
					ImgSave = new ImageSaveThreadClass(pri_clsCCD.g_strMax_DataFilePath_CE_PA,    // PAセファロ
						pri_clsCCD.typDigicephInf.bSaveOrgPic, (uint)pri_clsCCD.typDigicephInf.lElec, true);
				} else if (
					pri_clsCCD.pri_iSelectMode == 9) {
					ImgSave = new ImageSaveThreadClass(pri_clsCCD.g_strMax_DataFilePath_CE_OC,    // 斜位セファロ
						pri_clsCCD.typDigicephInf.bSaveOrgPic, (uint)pri_clsCCD.typDigicephInf.lElec, true);
				}

				// トモの時はトモのフォルダへ
			} else if (pri_clsCCD.pri_iSelectMode == 10) {
				ImgSave = new ImageSaveThreadClass(pri_clsCCD.g_strMax_DataFilePath_TOMO,
					pri_clsCCD.typDigicephInf.bSaveOrgPic, (uint)pri_clsCCD.typDigicephInf.lElec, true);

				// Panoの時はPanoのフォルダへ
			} else {
				// Everything that is neither ceph nor tomo, including the TMJ modes 3 to 5, is
				// saved to the panorama folder.
				ImgSave = new ImageSaveThreadClass(pri_clsCCD.g_strMax_DataFilePath_P,
					pri_clsCCD.typDigicephInf.bSaveOrgPic, (uint)pri_clsCCD.typDigicephInf.lElec, true);
			}
			ImageSaveThreadClass.bThreadEndFlg = false;

			// As in SaveProc, the thread runs on its own and this method returns at once.
			System.Threading.Thread thr = new System.Threading.Thread(ImgSave.iSaveImageThread);
			thr.Start();
		}

		/// <summary>画像再構成</summary>
		/// <returns>保存画面で再撮影が選ばれた:true</returns>
		private bool ReConstruct()
		{
			#region　＜画像再構成処理＞
			// The cursor is saved so the finally block can restore it even if creating the
			// reconstruction window throws.
			Cursor tmpCursor = this.Cursor;

			try {
				this.Cursor = Cursors.Wait;

				SetDispMessage(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message68));

				// The window receives the captured frame buffer, the frame count and the per-image
				// byte size halved, plus the current mode and count.
				ReConstructWindow read = new ReConstructWindow(NeoPleoraSDK._ppImageData, NeoPleoraSDK._nCopiedImages, NeoPleoraSDK._nByteSizePerImage / 2, pri_clsCCD.iMode, pri_clsCCD.g_iCnt);

				//再構成処理が終わるまでループ
				while (read.m_bAplEnd != true) {
					// Polling every 100 ms while DoEvents pumps messages keeps the UI alive; the
					// loop continues until the window sets m_bAplEnd.
					System.Threading.Thread.Sleep(100);
					System.Windows.Forms.Application.DoEvents();
				}
			} finally {
				this.Cursor = tmpCursor;
			}

			#endregion　＜画像再構成処理＞

			// The window is dimmed while saving and set back to full opacity just before
			// returning.
			Opacity = 0.5;

			int i = 0;
			int j = 0;
			bool bNext = false;

			//本番の画像IDを保存
			iSaveImageId = g_nImageId;

			// 画像の有無によって検索条件を変える
			bool bFlg = false;

			// 撮影月
			int iExpMonth = 1;

			// 撮影回数(撮影回数が1かつ、ExclusiveをONにした時だけ指定する)
			int iExpNum = 1;

			// 月指定ないし、この画像IDリストから探す時
			if (iExpMonth != ImgInfoData.iExpID || iExpNum == 0) {
				// With iExpMonth and iExpNum both fixed at 1, bFlg is true exactly when
				// ImgInfoData.iExpID is not 1.
				bFlg = true;
			}

			// 撮影後の画像の更新作画工
			if (bFlg) {
				// sExpMode 1 selects the reconstruct-and-save path below.
				ExpInfoData.sExpMode = 1;
				if (ExpInfoData.sExpMode == 1) {
					// 再構成用関数--------------------------------------------
					pri_clsCCD.iMode = pri_clsCCD.i_GetMode();

					// Reconstruction always uses frame 0001 under ORG_PIC_PATH; the bmp beside it
					// supplies the saved image size.
					string strFileOrg = string.Format(ORG_PIC_PATH + "\\0001.raw");//再構成する画像はかならず1番です

					SavePanoImageCeph.StructSavePictureInf SaveInfo = new SavePanoImageCeph.StructSavePictureInf();

					SaveInfo.strDeviceId     = "0";//ﾃﾞﾊﾞｲｽID
					SaveInfo.lngResolution   = 265;//解像度
					SaveInfo.lDenoTp         = SavePanoImageCeph.enImgType.IMGTYPE_PANO;
					SaveInfo.strInputType    = "0";//入力形ﾌﾗｸﾞ 0:ﾌｨﾙﾑ入力 1:ﾃﾞｼﾞﾀﾙ入力
					SaveInfo.strOutFilePath  = "";
					SaveInfo.strFileName     = strFileOrg;

					// Select modes map to image types as 0 to 2 pano, 3 to 5 TMJ, 6 to 9 ceph and
					// 10 tomo; other modes leave intImgType at its default.
					if(0 <= pri_clsCCD.pri_iSelectMode && pri_clsCCD.pri_iSelectMode <= 2) {
						SaveInfo.intImgType = SavePanoImageCeph.enImgType_N.IMGTYPE_PANO;
					} else if(3 <= pri_clsCCD.pri_iSelectMode && pri_clsCCD.pri_iSelectMode <= 5) {
						SaveInfo.intImgType = SavePanoImageCeph.enImgType_N.IMGTYPE_TMJ;
					} else if(pri_clsCCD.pri_iSelectMode == 10) {
						SaveInfo.intImgType = SavePanoImageCeph.enImgType_N.IMGTYPE_TOMO;
					} else if(6 <= pri_clsCCD.pri_iSelectMode && pri_clsCCD.pri_iSelectMode <= 9) {
						SaveInfo.intImgType = SavePanoImageCeph.enImgType_N.IMGTYPE_CEPH;
					}

					// SelectMode numbers modes differently from pri_iSelectMode, so iMode 13, for
					// example, yields TL_1; every branch sets the orbit to "2".
					SelectMode(pri_clsCCD.iMode, ref SaveInfo.strPMode, ref SaveInfo.strPOrbit);

					SaveInfo.intVoltage      = pri_clsCCD.typDigicephInf.lVolt;
					SaveInfo.intCurrent      = pri_clsCCD.typDigicephInf.lElec;
					// The apply time is fixed at 18000 here, whatever the X-ray time OraImageSet
					// chose.
					SaveInfo.lngApplyTime    = 18000;
					SaveInfo.strDentalPos    = "0";
					SaveInfo.lRotation       = 0;
					SaveInfo.lMirror         = 0;
					//保存される画像のサイズを取得
					SavePanoImageCeph.Bmp_Size(strFileOrg.Replace(".raw", ".bmp"), ref SaveInfo.lSizeWidth, ref SaveInfo.lSizeHeight);

					SaveInfo.intImgID	= 1;

					SavePanoImageCeph SPI = new SavePanoImageCeph();

					// 取得母集団に対して、再構成し、保存 2016/04/29
					SPI.l_SaveMCDlg(1, ref SaveInfo, this);
					// l_SaveMCDlg reports through SaveInfo whether a retake was chosen (bNext) and
					// whether saving succeeded (booSave).
					bNext = SaveInfo.bNext;

					// 保存が成功した場合、二行目を保存へする
					if(SaveInfo.booSave==true){
						// Starting from index 0: if entry 0 already carries an image id, a copy of
						// it is appended, i moves to that last index and its order number becomes
						// 0; the entry at i then gets status 4 and the saved image id.
						TOrderList tOrderChg = new TOrderList();

						tOrderChg=pri_typOdr[0];

						if (pri_typOdr[i].nImgId != 0) {
							pri_typOdr.Add(pri_typOdr[0]);
							i = pri_typOdr.Count - 1;

							tOrderChg.nOrderNo = 0;
							pri_typOdr[i] = tOrderChg;
						}
						tOrderChg.nStatus = 4;
						tOrderChg.nImgId =iSaveImageId;
						pri_typOdr[i] = tOrderChg;

					}
				} else if (iSaveImageId == j) {
					TOrderList tOrderChg = new TOrderList();

					tOrderChg=pri_typOdr[0];

					if (pri_typOdr[i].nImgId != 0) {
						pri_typOdr.Add(pri_typOdr[0]);
						i = pri_typOdr.Count - 1;

						tOrderChg.nOrderNo = 0;
						pri_typOdr[i] = tOrderChg;
					}
					tOrderChg.nStatus = 4;
					tOrderChg.nImgId =iSaveImageId;
					pri_typOdr[i] = tOrderChg;
				}
			} else {
				// When bFlg is false, an entry is marked with status 4 in the same way, but its
				// nImgId is not set and bNext stays false.
				TOrderList tOrderChg = new TOrderList();

				tOrderChg=pri_typOdr[0];
				if (pri_typOdr[i].nImgId != 0) {
					pri_typOdr.Add(pri_typOdr[0]);
					i = pri_typOdr.Count - 1;

					tOrderChg.nOrderNo = 0;
					pri_typOdr[i] = tOrderChg;
				}
				tOrderChg.nStatus = 4;
				pri_typOdr[i] = tOrderChg;
			}

			Opacity = 1;
			return bNext;
		}



		/// <summary>パスの取得し、必要ならパスを作る</summary>
		/// <param name="sPath2D"></param>
		/// <param name="sPath2DBackup"></param>
		public void CheckDataPath(string sPath2D, string sPath2DBackup)
		{
			// initialize I/O
			CMOS_INI = AdrCommon.GetAppPath() + "\\NEO_CEPH_C.ini";

			string strRegVal;
			String szPath;

			// get setting from CMOS.ini.
			// 2D image path.
			szPath = sPath2D;
			// The ini entry is rewritten whenever it differs from the argument, so the argument
			// always wins and the ini file only records it.
			strRegVal = ReadString("PIC_SAVE", "HD_PATH_2D", "", CMOS_INI);
			if ( strRegVal != szPath || strRegVal == "" ) {
				WriteString("PIC_SAVE", "HD_PATH_2D", szPath, CMOS_INI);
			}
			if (!Directory.Exists(szPath))
				Directory.CreateDirectory(szPath);
			// PIC_PATH_2D is the root SaveImageInfo uses to build the bmp and jpg file names.
			PIC_PATH_2D = szPath;
			// The raw-data root is always the ORG_PIC subfolder of the backup path, for example
			// X\ORG_PIC for backup path X.
			szPath = sPath2DBackup + "\\ORG_PIC";
			strRegVal = ReadString("ORG_PIC", "PIC_PATH", "", CMOS_INI);
			if (strRegVal != szPath || strRegVal == "") {
				WriteString("ORG_PIC", "PIC_PATH", szPath, CMOS_INI);
			}
			if (!Directory.Exists(szPath))
				Directory.CreateDirectory(szPath);
			// ORG_PIC_PATH is the root used by strMakeSavePath and by ReConstruct to find frame
			// 0001.
			ORG_PIC_PATH = szPath;
		}
		//---------------------------------------
		private void CMOSMainEndProc()
		{

			bool Trans = false;

			try {
				TEnv Env = new TEnv();

				//バックアップフォルダの パスを取得 開発サーバの場合、sPathBackup
				if (!AdrDb.CheckResult(AdrDb.SelectEnv(ref Env, AdrDb.SelectOption.None))) {
					// If the environment cannot be read, the method returns without deleting
					// anything or rolling back.
					return;
				}

				// The raw folder is located from the environment's backup path rather than from
				// ORG_PIC_PATH.
				string iSavePath = Env.strSavePathBackup;

				int iPtid = lstPtt[0].nPttId; //患者ID
				int iImgID = g_nImageId;   //撮影した画像ID

				//差分情報を取得
				List<TImage> Image = new List<TImage>();

				// Only the first returned row is used; if nothing is found, control goes straight
				// to the rollback below.
				if (AdrDbCommon.SelectImage(iImgID, Image)) {

					//保存用パスのIDを作らないと、呼び出せない
					DateTime dt = Image[0].dtTakingDate;
					// This is the same nine-character id SaveImageInfo built from the same
					// timestamp, so it finds the same EXP folder; nine digits always fit in an
					// int.
					String sJDUserid = dt.ToString("yyyyMMddHHmmss").Substring(3, 9);
					int iJDUserid = int.Parse(sJDUserid);

					//もし、生データが残ってたら消します
					string strPath = string.Format("{0}\\ORG_PIC\\EXP{1:D9}", iSavePath, iJDUserid);
					// The raw folder is removed before the database rows, so it is gone even if a
					// later delete fails and is rolled back.
					pri_clsCCD.DeleteDirectory(strPath);

					//一応,黒チェックを通して、 画像削除実行。
					string iContentID = Image[0].strOContentId;
					int deleteRecCnt;

					// The deletes run in order (first content, second content, image flag, image
					// row, then commit); the first failure drops through to the rollback.
					if (AdrDb.CheckResult(AdrDb.DeleteContent(iContentID, out deleteRecCnt))) {

						iContentID = Image[0].strTContentId;
						if (AdrDb.CheckResult(AdrDb.DeleteContent(iContentID, out deleteRecCnt))) {

							int iRecCountOut = 0;
							if (AdrDb.CheckResult(AdrDb.DeleteImageForFlag(Image, out iRecCountOut))) {

								if (AdrDb.CheckResult(AdrDb.DeleteImage(Image, out deleteRecCnt))) {

									if (AdrDb.CheckResult(AdrDb.Commit())) {
										// A successful commit returns here, skipping the rollback.
										return;
									}
								}
							}
						}
					}
				}
				// Reached when SelectImage finds nothing or any step of the delete chain fails.
				if (AdrDb.CheckResult(AdrDb.Rollback()))
					Trans = false;
			}
			catch (Exception ex) {
				AdrException.Process(ex);
				if (Trans == true) {
					AdrDb.Rollback();
					Trans = false;
				}
			}
		}

		/// <summary>
		/// Maps mode numbers 0 to 20 to a mode string and always sets the orbit to "2"; a number
		/// outside that range leaves both ref values unchanged. The numbering differs from
		/// OraImageSet: there select mode 3 gives T4, while here 6 does.
		/// </summary>
		public void SelectMode(int iSelectMode, ref string strPMode, ref string strPOrbit)
		{
			// Panoモード
			if (iSelectMode == 0) {
				strPMode = "P2_C";
				strPOrbit = "2";
				//ｱﾀｯﾁﾒﾝﾄ実行
			} else if (iSelectMode == 1) {
				strPMode = "P2_A";
				strPOrbit = "2";
				//上顎実行
			} else if (iSelectMode == 2) {
				strPMode = "P2_V";
				strPOrbit = "2";
				//下顎実行
			} else if (iSelectMode == 3) {
				strPMode = "P1_C";
				strPOrbit = "2";
				//ｱﾀｯﾁﾒﾝﾄ実行
			} else if (iSelectMode == 4) {
				strPMode = "P1_A";
				strPOrbit = "2";
				//上顎実行
			} else if (iSelectMode == 5) {
				strPMode = "P1_V";
				strPOrbit = "2";
				//下顎実行

				// テンポ
			} else if (iSelectMode == 6) {
				strPMode = "T4";
				strPOrbit = "2";
				//通常実行
			} else if (iSelectMode == 7) {
				strPMode = "T2";
				strPOrbit = "2";
				//前後同時実行
			} else if (iSelectMode == 8) {
				strPMode = "MS";
				strPOrbit = "2";
				//上顎実行

				// セファロ
			} else if (iSelectMode == 9) {
				strPMode = "CE_S_1";
				strPOrbit = "2";
				//通常実行
			} else if (iSelectMode == 10) {
				strPMode = "CE_S_2";
				strPOrbit = "2";
				//フリー実行
			} else if (iSelectMode == 11) {
				strPMode = "CE_F_1";
				strPOrbit = "2";
				//通常実行
			} else if (iSelectMode == 12) {
				strPMode = "CE_F_2";
				strPOrbit = "2";
				//フリー実行
				// トモ
			} else if (iSelectMode == 13) {
				strPMode = "TL_1";
				strPOrbit = "2";
				//通常実行
			} else if (iSelectMode == 14) {
				strPMode = "TL_3";
				strPOrbit = "2";
				//通常実行
			} else if (iSelectMode == 15) {
				strPMode = "TR_1";
				strPOrbit = "2";
				//通常実行
			} else if (iSelectMode == 16) {
				strPMode = "TR_3";
				strPOrbit = "2";
				//通常実行
			} else if (iSelectMode == 17) {
				strPMode = "P4_C";
				strPOrbit = "2";
				//ｱﾀｯﾁﾒﾝﾄ実行
			} else if (iSelectMode == 18) {
				strPMode = "P4_A";
				strPOrbit = "2";
				//上顎実行
			} else if (iSelectMode == 19) {
				strPMode = "P3_C";
				strPOrbit = "2";
				//ｱﾀｯﾁﾒﾝﾄ実行
			} else if (iSelectMode == 20) {
				strPMode = "P3_A";
				strPOrbit = "2";
				//上顎実行
			}
		}
	}
}
