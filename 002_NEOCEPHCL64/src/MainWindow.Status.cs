/*
 * Turns the device status number in pri_clsCCD.pub_lStat into control states and a status message,
 * and runs the polling timer that drives capture. voi_btStatSet enables or disables the settings,
 * mode, ready, reset and close controls, and vStatDisp picks the message text, sometimes also
 * changing the running mode. rbnChange loads a mode's stored voltage, current and time into the
 * controls, and SetParam writes the two values back. tmStart_Tick runs on a 50 ms timer: it
 * handles link errors by resending PS and c1, polls capture through iCheckPictStatus, passes
 * received commands to i_RcvFunc and finishes calibration. iCheckPictStatus(true) sets the start
 * time and polling period that its later polling calls compare against.
 */
using System;

using System.Windows;
using System.Windows.Controls;

using System.Threading;
using System.Runtime.CompilerServices;
using System.Reflection.Emit;

using System.Windows.Threading;
using LanvoTor;


namespace LanvoTor
{
	/// <summary>
	/// MainWindow.xaml の相互作用ロジック
	/// </summary>
	public partial class MainWindow : Window
	{

		// -------------------------------------------------------------------------------
		// 名　称：ボタン状態設定
		// 概　要：-
		// 注　意：特になし
		// -------------------------------------------------------------------------------
		// ボタンセット 0.2
		private void voi_btStatSet()
		{
			// These four flags are gathered across the status branches and applied to the controls
			// at the end; by default only the close button is enabled.
			bool boo_ReadyFlg = false;
			bool boo_ResetFlg = false;
			bool boo_CloseFlg = true;
			bool boo_SetFlg = false;

			// Stat == 0.2 : 起動
			if( pri_clsCCD.pub_lStat == 0 )
			{
				// ユーザが扉を開けた位置
				if( pri_clsCCD.pub_lPlace != 0 && 
					 (pri_clsCCD.pub_lPlace != 2 || ( pri_iSenceStat != 1 && pri_iSenceStat != 3 || !IsPanoSensor( pri_clsCCD.typDigicephInf.iDefMode ))) )
				{
					// Ready is enabled only when pub_lPlace is nonzero and one of these holds:
					// place is not 2, the sensor state is neither 1 nor 3, or the mode is not a
					// panoramic-sensor mode. For example, place 2 with sensor state 1 in a
					// panoramic-sensor mode takes the else branch, so only settings and reset are
					// enabled.
					boo_SetFlg = true;
					boo_ReadyFlg = true;
					boo_ResetFlg = true;
				}
				else
				{
					boo_SetFlg = true; 
					boo_ResetFlg = true;
				}


			}
			// Stat == 12 : 撮影成功 
			else if( pri_clsCCD.pub_lStat == 12 )  
			{ 
				// For statuses 12, 13, 14, 22, 1, 20, 7, 16 and 11 every flag ends false.
				// Settings, ready, reset and close are then all disabled, unless test mode below
				// turns ready and reset back on.
				boo_CloseFlg = false; 

			}
			// Stat == 13 : 再撮影要求
			else if( pri_clsCCD.pub_lStat == 13 ) 
			{
				boo_CloseFlg = false; 
			}
		// Stat == 14 : ContinueReq
			else if( pri_clsCCD.pub_lStat == 14) 
			{
				boo_CloseFlg = false;
			}
			
			// Stat == 22
			else if( pri_clsCCD.pub_lStat == 22 ) 
			{
				boo_CloseFlg = false;
			}
			// Stat == 1 : 待機中
			else if( pri_clsCCD.pub_lStat == 1 )
			{
				boo_CloseFlg = false; 

			}
			// Stat == 20 : FPGA ロード中
			else if( pri_clsCCD.pub_lStat == 20 )
			{
				boo_CloseFlg = false; 
				
			}
			// Stat == 7
			else if( pri_clsCCD.pub_lStat == 7 )
			{
				boo_CloseFlg = false; 
			}
			else if( pri_clsCCD.pub_lStat == 101 || pri_clsCCD.pub_lStat == 21 )
			{
				// Statuses 101 and 21 enable reset and keep close enabled.
				boo_ResetFlg = true; 				

			}
			// Stat == 9, 100 : 異常発生
			else if( pri_clsCCD.pub_lStat == 9 || pri_clsCCD.pub_lStat == 100 ) 
			{
				boo_ResetFlg = true; 
				// For statuses 9 and 100 this also sets the running mode to Normal before the
				// controls are updated.
				SetRunningMode( RunningMode.Normal);

			}
			// Stat == 3, 4, 10 : 通電中、通電済、撮影準備
			else if( pri_clsCCD.pub_lStat == 3 || pri_clsCCD.pub_lStat == 4 || pri_clsCCD.pub_lStat == 10 )
			{
				boo_SetFlg = false;
				// While m_bCM is set, reset stays disabled in these statuses. tmStart_Tick clears
				// m_bCM once 20000 ms have passed since it first saw the flag.
				if( m_bCM )
				{
					boo_ResetFlg = false;
				}
				else
				{
					boo_ResetFlg = true;
				}

				boo_CloseFlg = false;
			}
			// Stat == 8 : 無通電
			else if( pri_clsCCD.pub_lStat == 8 )
			{
			}
			// Stat == 5 : FPGAイニシャル中
			else if( pri_clsCCD.pub_lStat == 5 || pri_clsCCD.pub_lStat == 6 )
			{
				// Statuses 5 and 6 enable ready together with the default close button.
				boo_ReadyFlg = true; 
			}
			// Stat == 15 : ポテンショ補正中
			else if( pri_clsCCD.pub_lStat == 15 )
			{
				boo_ResetFlg = true; 
			}
            // Stat == 18,19, 19(モニターモードから遷移したとき) : FPGAロード＆撮影時間更新中〜モニター
            else if (pri_clsCCD.pub_lStat == 18 || pri_clsCCD.pub_lStat == 19 || pri_clsCCD.pub_lStat == 19)
			{
				boo_ResetFlg = true; 
			}

			else if( pri_clsCCD.pub_lStat == 16 || pri_clsCCD.pub_lStat == 11) 
			{
				boo_CloseFlg = false; 
			}

			else
			{
				// Any status without a branch, for example 17, returns before touching a control,
				// so the controls keep the state from the previous call. Status 8 has an empty
				// branch and gets the defaults.
				return;

			}

			// チューニングモード時は各ボタン活性化(設定値は変更できない)
			if ( pri_clsCCD.typDigicephInf.lModeTest == 1 ) 
			{
				//起動ボタン
				boo_ReadyFlg = true; 
				//リセットボタン
				boo_ResetFlg = true;			
			}


			// This runs after the test-mode override, which never sets the settings flag, so a
			// nonzero g_iCnt locks the settings area in every status.
			if (pri_clsCCD.g_iCnt !=0 ) 
				boo_SetFlg = false;


			//DA設定エリアを有効にするかどうか
			ucDenatsu.IsEnabled = boo_SetFlg;
			// The voltage and current controls, and below them the size buttons and doctor name,
			// all follow the settings flag.
			ucDenryu.IsEnabled = boo_SetFlg;

			// The rctDisabled overlays are shown or hidden as the opposite of the size buttons'
			// enabled state.
			rbnSizeL.IsEnabled = boo_SetFlg;
			rbnSizeM.IsEnabled = boo_SetFlg;
			rbnSizeS.IsEnabled = boo_SetFlg;

			if ( boo_SetFlg ) 
			{
				rctDisabledSizeL.Visibility = Visibility.Hidden;
				rctDisabledSizeM.Visibility = Visibility.Hidden;
				rctDisabledSizeS.Visibility = Visibility.Hidden;
			}
			else 
			{
				rctDisabledSizeL.Visibility = Visibility.Visible;
				rctDisabledSizeM.Visibility = Visibility.Visible;
				rctDisabledSizeS.Visibility = Visibility.Visible;
			}

			// ポテンショ補正中はラジオボタンも非活性に
			voi_btTomoStatSet();

            //撮影モードアンラジオボタンの非活性
			bool boo_Pano = false; 
			bool boo_Ceph;
			bool boo_Tomo = false; 

			boo_Ceph = false; 

			// The panoramic, tomography and ceph flags all copy the settings flag, so those groups
			// are enabled or disabled together.
			boo_Pano= boo_SetFlg; 
			boo_Tomo= boo_SetFlg; 
			boo_Ceph = boo_SetFlg; 

			// When the flag is false, this else branch only shows the overlays and leaves these
			// radio buttons' IsEnabled unchanged.
			if( boo_Pano )
			{
				rctDisabledPano.Visibility = Visibility.Hidden;
				rctDisabledAgo.Visibility = Visibility.Hidden;
				rctDisabledJogaku.Visibility = Visibility.Hidden;
				rctDisabledTomo.Visibility = Visibility.Hidden;
				rbnAdault.IsEnabled = true;
				rbnChild.IsEnabled = true;
				rbnOlso.IsEnabled = true;
				rbnJogakudo.IsEnabled = true;
				rbnShomenAgo.IsEnabled = true;
				rbnYokoAgo.IsEnabled = true;
				rbnTomo.IsEnabled = true;
				// 速度切り替えが可能(set mode)
				if (pri_clsCCD.typDigicephInf.iDefMode >=0 && pri_clsCCD.typDigicephInf.iDefMode <=2 ) 
				{
					// The speed buttons are turned on here only for default modes 0 to 2.
					rbnSpeedFast.IsEnabled = true;
					rbnSpeedNomal.IsEnabled = true;
				}

			}
			else
			{
				rctDisabledPano.Visibility = Visibility.Visible;
				rctDisabledAgo.Visibility = Visibility.Visible;
				rctDisabledJogaku.Visibility = Visibility.Visible;
			}
			if( boo_Ceph )
			{
				rctDisabledCeph.Visibility = Visibility.Hidden;
				rbnCephShomen.IsEnabled = true;
				rbnCephYoko.IsEnabled = true;
				rbnCephYokoTan.IsEnabled = true;
				rbnShukon.IsEnabled = true;
            }
			else
			{
				rctDisabledCeph.Visibility = Visibility.Visible;
			}

			// This replaces the value set earlier, so the tomography sub-options are enabled only
			// when iDefMode is 10 and the settings flag is true.
			boo_Tomo = false; 
			if (pri_clsCCD.typDigicephInf.iDefMode == 10)
				boo_Tomo = boo_SetFlg; 

			if( boo_Tomo )
			{
				rbnTomo1Pic.IsEnabled = true;
				rbnTomo3Pic.IsEnabled = true;
				rbnTomoLeft.IsEnabled = true;
				rbnTomoRight.IsEnabled = true;
			}
			else
            {
                rbnTomo1Pic.IsEnabled = false;
                rbnTomo3Pic.IsEnabled = false;
                rbnTomoLeft.IsEnabled = false;
                rbnTomoRight.IsEnabled = false;
            }


			//起動ボタンを有効にするかどうか
			btnReady.IsEnabled = boo_ReadyFlg;

			//リセットボタンを有効にするかどうか
			btnReset.IsEnabled = boo_ResetFlg;

			//終了ボタンを有効にするかどうか
			btnClose.IsEnabled = boo_CloseFlg;
		
			//依頼医師氏名を有効にするかどうか
			ucDoctorName.IsEnabled = boo_SetFlg;

		}


		// -------------------------------------------------------------------------------
		// 名　称：メッセージ表示
		// 概　要：-
		// 注　意：特になし
		// -------------------------------------------------------------------------------
		private void vStatDisp()
		{
			// str stays empty for statuses without a message branch, such as 14, 22, 101, or 21
			// when pri_iCoolingTime is 0. The final block then skips SetDispMessage, so the shown
			// message does not change.
			string str = "";
  

			// 待機中
			if( pri_clsCCD.pub_lStat == 0 || pri_clsCCD.pub_lStat == 100 ) 
			{

				// ユーザが扉を開けた位置
				if( pri_clsCCD.pub_lPlace != 0 && 
					(pri_clsCCD.pub_lPlace != 2 || ( pri_iSenceStat != 1 && pri_iSenceStat != 3 || !IsPanoSensor( pri_clsCCD.typDigicephInf.iDefMode ))) )
				{
				
					// The same door-position test as voi_btStatSet. Whether g_iCnt is zero chooses
					// between the two variants of message 2.
					if( pri_clsCCD.g_iCnt == 0 )
					{
						str = RES_STR_MES_2;
					}
					else
					{
						str = RES_STR_MES_2_2; 
					}
				}
				else
				{

					// When the door test fails, sensor state 1 gives MES_0 and state 2 gives
					// MES_0_2; any other state is decided by IsPanoSensor on the default mode.
					if( pri_iSenceStat == 1 )
					{
						str = RES_STR_MES_0; 
					}
					else if( pri_iSenceStat == 2 )
					{
						str = RES_STR_MES_0_2;
					}
					else
					{
						if( IsPanoSensor(pri_clsCCD.typDigicephInf.iDefMode) )
						{
							str = RES_STR_MES_0;
						}
						else
						{
							str = RES_STR_MES_0_2;
						}
					}
				}
			}

			else if( pri_clsCCD.pub_lStat == 1 )
			{
				str = RES_STR_MES_10;				
			}
			else if( pri_clsCCD.pub_lStat == 20 )
			{
				str = RES_STR_MES_10;				
			}

			// 通電中 
			else if( pri_clsCCD.pub_lStat == 3 ) 
			{
				str = RES_STR_MES_1; 
			}
			// 通電済
			else if( pri_clsCCD.pub_lStat == 4 ) 
			{
				str = RES_STR_MES_1_2; 
			}
			// FPGA Initial
			else if( pri_clsCCD.pub_lStat == 5 ) 
			{
				str = RES_STR_MES_18; 
			}
			// FPGA Load
			else if( pri_clsCCD.pub_lStat == 6 ) 
			{
				str = RES_STR_MES_19; 
			}
			// 無通電			
			else if( pri_clsCCD.pub_lStat == 7 ) 
			{
				str = RES_STR_MES_3; 
				// Besides picking text, several branches switch the running mode: status 7 to
				// Initializing, 10 to InitComplete, 11 to TakingPicture or Normal, and 12 to
				// Normal.
				SetRunningMode(RunningMode.Initializing);
			}
			// 撮影準備
			else if( pri_clsCCD.pub_lStat == 10 ) 
			{
				SetRunningMode(RunningMode.InitComplete);

				str = RES_STR_MES_4; 

			}
			// 撮影中 
			else if( pri_clsCCD.pub_lStat == 11 ) 
			{
				// 最後の撮影処理終了時は実行しない
				if( !pri_booExpEndFlag ) 
				{
					SetRunningMode(RunningMode.TakingPicture);
					str = RES_STR_MES_5; 
				}
				else
				{
					SetRunningMode(RunningMode.Normal);

					// After the last exposure, no message is set when pictures were counted and
					// the selected mode is 3, so the previous message stays.
					if( (pri_clsCCD.g_iRealPictTime <= 0) || (pri_clsCCD.pri_iSelectMode != 3 ) )
					{
						str = RES_STR_MES_6; 
					}
				}
			}
			// 撮影成功
			else if( pri_clsCCD.pub_lStat == 12 ) 
			{
				SetRunningMode(RunningMode.Normal);

				str = RES_STR_MES_6; 
			}
			// 再撮影要求
			else if( pri_clsCCD.pub_lStat == 13 ) 
			{
				str = RES_STR_MES_7; 
			}
			// 異常発生
			else if( pri_clsCCD.pub_lStat == 9 ) 
			{
                // The resource id is offset from RES_STR_ERRCMD_1 by the error number minus one,
                // so error number 1 maps to RES_STR_ERRCMD_1 itself and error 4 to the third id
                // after it.
                str = strGetString(pri_clsCCD.RES_STR_ERRCMD_1 + pri_iErrNo - 1);
            }
            else if (pri_clsCCD.pub_lStat == 15)
			{
				str = RES_STR_MES_22; 
			}
			else if( pri_clsCCD.pub_lStat == 16 )
			{
				str = RES_STR_MES_23; 			
			}
			// 撮影時間更新中
			else if( pri_clsCCD.pub_lStat == 17 )
			{
				str = RES_STR_MES_24; 
			}
			// FPGAロード&撮影時間更新中
			else if( pri_clsCCD.pub_lStat == 18 )
			{
				str = RES_STR_MES_25; 
			}
            else if ((pri_clsCCD.pub_lStat == 21 ) && pri_iCoolingTime > 0 )
            {
                // booCooling flips on each call. The block below still replaces str for status 21,
                // so the text shown is always the combined cooling message.
                if ( !booCooling)
                {
                    str = RES_STR_MES_28;
                    booCooling = true;
                }
                else
                {
                    str = RES_STR_MES_29;
                    booCooling = false;
                }
            }

			//デバックメッセージ
			if ( str != "" )
			{
                if ( (pri_clsCCD.pub_lStat == 21) && pri_iCoolingTime > 0)
                {
                    // RES_STR_MES_29 is inserted as the numeric format specifier, so that resource
                    // text controls how pri_iCoolingTime is rendered after MES_28.
                    str = RES_STR_MES_28 +" "+ string.Format("{0:"+RES_STR_MES_29+"}", pri_iCoolingTime);

                }

				//三次元撮影のみ撮影枚数表示
                bool boo_Work;
                // A picture counter is added only to the in-capture message MES_5. With imodeTomo
                // 0 this needs default mode 3. Otherwise it needs mode 3, or a tomography mode
                // with an odd iTomoMode, because && binds tighter than ||.
                if (pri_clsCCD.typDigicephInf.imodeTomo == 0 )
                {
                    boo_Work = (pri_clsCCD.typDigicephInf.iDefMode == 3) && (str == RES_STR_MES_5);
                }
                else
                {
                    boo_Work = ((pri_clsCCD.typDigicephInf.iDefMode == 3) || IsTomo(pri_clsCCD.typDigicephInf.iDefMode) && (pri_clsCCD.typDigicephInf.iTomoMode % 2 == 1)) && (str == RES_STR_MES_5);

                }

                if (boo_Work)
                {
                    // The shown number is g_iCnt + 1, so with g_iCnt at 1 the message ends in "
                    // (2)".
                    SetDispMessage(str + (" (") + (pri_clsCCD.g_iCnt + 1) + (")"));

                }
                else
                {
                    SetDispMessage(str);
                }
				
			}
		}


		// -------------------------------------------------------------------------------
		// 名　称：撮影モード変更
		// 概　要：-
		// 注　意：特になし
		// -------------------------------------------------------------------------------
		private void rbnChange()
		{
			// Loads the stored default setting for the current mode index into the controls.
			int iMode = pri_clsCCD.i_GetMode();
			int iVolt, iElec;
			int iSelectDef ;

			iSelectDef = pri_clsCCD.typDigicephInf.typDefSetting[iMode].iSelectDef;
			// When iSelectDef is -1 the direct iVolt and iElec values are used. Indexes 0, 1 and 2
			// pick preset pairs and set the size to L, M or S; any other index still reads the
			// arrays but leaves SelectSize unchanged.
			if( iSelectDef == -1 )
			{
				iVolt = pri_clsCCD.typDigicephInf.typDefSetting[iMode].iVolt;
				iElec = pri_clsCCD.typDigicephInf.typDefSetting[iMode].iElec; 
				SelectSize = SizeOption.None;
			}
			else
			{
				iVolt = pri_clsCCD.typDigicephInf.typDefSetting[iMode].iVoltDef[iSelectDef];
				iElec = pri_clsCCD.typDigicephInf.typDefSetting[iMode].iElecDef[iSelectDef];
				if( iSelectDef == 0 ) SelectSize = SizeOption.SizeL;
				else if( iSelectDef == 1 ) SelectSize = SizeOption.SizeM;
				else if( iSelectDef == 2 ) SelectSize = SizeOption.SizeS;
			}

			// A stored value of 0 is shown as the control's minimum. SetParam then writes that
			// minimum back, not 0.
			if( iVolt == 0 )
			{
				ucDenatsu.Value = ucDenatsu.minValue;
			}
			else
			{
				ucDenatsu.Value = iVolt; 
			}
			if( iElec == 0 )
			{
				ucDenryu.Value = ucDenryu.minValue ; 
			}
			else
			{
				ucDenryu.Value = iElec; 
			}

			// The stored photo time is divided by 10.0, so 125 is shown as 12.5.
			ucJikan.Value = (double)( pri_clsCCD.i_GetPhotoTime( iMode ) / 10.0 ) ; 


			//パノラマ・頭部側面での速度切り替え処理

			// パノラマ
			if( iMode >= 0 && iMode <=2)
			{
				// Modes 0 to 2 enable both speeds with normal checked, and clear and disable every
				// tomography option.
				rbnSpeedFast.IsEnabled = true;
				rbnSpeedNomal.IsEnabled = true;
				rbnSpeedNomal.IsChecked = true ;

				rbnTomo1Pic.IsEnabled  = false;
				rbnTomo1Pic.IsChecked  = false;

				rbnTomo3Pic.IsEnabled  = false;
				rbnTomo3Pic.IsChecked  = false;


				rbnTomoLeft.IsChecked  = false;
					rbnTomoLeft.IsEnabled  = false; 
				rbnTomoRight.IsChecked  = false;
					rbnTomoRight.IsEnabled  = false; 

			
			}
			// 頭部
			else if( iMode >= 3 && iMode <=5 )
			{ 
				// Modes 3 to 5 enable both speeds but check fast instead; the tomography options
				// are cleared the same way.
				rbnSpeedNomal.IsEnabled = true;
				rbnSpeedFast.IsEnabled = true;
				rbnSpeedFast.IsChecked = true ;


				rbnTomo1Pic.IsEnabled  = false;
				rbnTomo1Pic.IsChecked  = false;

				rbnTomo3Pic.IsEnabled  = false;
				rbnTomo3Pic.IsChecked  = false;


				rbnTomoLeft.IsChecked  = false;
					rbnTomoLeft.IsEnabled  = false; 
				rbnTomoRight.IsChecked  = false;
					rbnTomoRight.IsEnabled  = false; 

			

			}
			//スポットは両方非活性
			else if(iMode >= 6 && iMode <= 8 ) 
			{
				// Modes 6 to 8 clear and disable both the speed and the tomography buttons.
				rbnSpeedFast.IsEnabled = false;
				rbnSpeedNomal.IsEnabled = false;
				rbnSpeedFast.IsChecked = false ;
				rbnSpeedNomal.IsChecked = false ;

				rbnTomo1Pic.IsEnabled  = false;
				rbnTomo1Pic.IsChecked  = false;

				rbnTomo3Pic.IsEnabled  = false;
				rbnTomo3Pic.IsChecked  = false;

				rbnTomoLeft.IsChecked  = false;
					rbnTomoLeft.IsEnabled  = false; 
				rbnTomoRight.IsChecked  = false;
					rbnTomoRight.IsEnabled  = false; 

			}
				// Tomo
			else if(iMode >= 13 && iMode <=16 ) 
			{
				// Modes 13 to 16 disable speed and encode the tomography choice: 13 is one picture
				// on the left, 14 three on the left, 15 one on the right and 16 three on the
				// right.
				rbnSpeedFast.IsEnabled = false;
				rbnSpeedNomal.IsEnabled = false;
				rbnSpeedFast.IsChecked = false ;
				rbnSpeedNomal.IsChecked = false ;


				if ( iMode == 13)
				{
					rbnTomo1Pic.IsEnabled  = true;
					rbnTomo3Pic.IsEnabled  = true;
					rbnTomo1Pic.IsChecked  = true;
					rbnTomo3Pic.IsChecked  = false;
					rbnTomoLeft.IsEnabled  = true;
					rbnTomoRight.IsEnabled  = true; 
					rbnTomoLeft.IsChecked  = true;
					rbnTomoRight.IsChecked  = false;
				}
				else if ( iMode == 14)
				{
					rbnTomo1Pic.IsEnabled  = true;
					rbnTomo3Pic.IsEnabled  = true;
					rbnTomo1Pic.IsChecked  = false;
					rbnTomo3Pic.IsChecked  = true;
					rbnTomoLeft.IsEnabled  = true;
					rbnTomoRight.IsEnabled  = true; 
					rbnTomoLeft.IsChecked  = true;
					rbnTomoRight.IsChecked  = false;
				}
				else if ( iMode == 15)
				{
					rbnTomo1Pic.IsEnabled  = true;
					rbnTomo3Pic.IsEnabled  = true;
					rbnTomo1Pic.IsChecked  = true;
					rbnTomo3Pic.IsChecked  = false;
					rbnTomoLeft.IsEnabled  = true;
					rbnTomoRight.IsEnabled  = true; 
					rbnTomoLeft.IsChecked  = false;
					rbnTomoRight.IsChecked  = true;
				}
				else if ( iMode == 16)
				{
					rbnTomo1Pic.IsEnabled  = true;
					rbnTomo3Pic.IsEnabled  = true;
					rbnTomo1Pic.IsChecked  = false;
					rbnTomo3Pic.IsChecked  = true;
					rbnTomoLeft.IsEnabled  = true;
					rbnTomoRight.IsEnabled  = true; 
					rbnTomoLeft.IsChecked  = false;
					rbnTomoRight.IsChecked  = true;
				}
			}
			else
			{	
				// その他の撮影モード
				rbnSpeedFast.IsEnabled = false;
				// Every other mode index, including 9 to 12 and anything above 16, clears and
				// disables all speed and tomography buttons.
				rbnSpeedNomal.IsEnabled = false;
				rbnSpeedFast.IsChecked = false ;
				rbnSpeedNomal.IsChecked = false ;


				rbnTomo1Pic.IsEnabled  = false;
				rbnTomo1Pic.IsChecked  = false;

				rbnTomo3Pic.IsEnabled  = false;
				rbnTomo3Pic.IsChecked  = false;

				rbnTomoLeft.IsChecked  = false;
					rbnTomoLeft.IsEnabled  = false; 
				rbnTomoRight.IsChecked  = false;
					rbnTomoRight.IsEnabled  = false; 

			}

		}


		// -------------------------------------------------------------------------------
		// 名　称：パラメータ設定
		// 概　要：-
		// 注　意：特になし
		// -------------------------------------------------------------------------------
		private void SetParam( int iMode )
		{
			// Writes the control values into the mode's direct iVolt and iElec fields and into the
			// current lVolt and lElec, even when the mode uses a preset index.
			pri_clsCCD.typDigicephInf.typDefSetting[iMode].iVolt = ucDenatsu.Value; 
			pri_clsCCD.typDigicephInf.typDefSetting[iMode].iElec = ucDenryu.Value;

			pri_clsCCD.typDigicephInf.lVolt = ucDenatsu.Value; 
			pri_clsCCD.typDigicephInf.lElec = ucDenryu.Value;

		}


		// -------------------------------------------------------------------------------
		// 名　称：起動タイマー
		// 概　要：撮影後、データを転送する
		// 注　意：特になし
		// -------------------------------------------------------------------------------
		private void tmStart_Tick(object sender, EventArgs e)
		{

			int retTmp= 0  ;
			string str;
			int retVal;


			// Disabling the timer first keeps the DoEvents call below from starting another tick
			// of this timer while this one is running.
			tmStart.Enabled = false;
			pri_strRcvCommand = "";
			
			// ファイルを保存している最中にイベントが起きても処理しないように
			System.Windows.Forms.Application.DoEvents(); 


			// 初回のタイマー処理を開始した時点の時刻を記録為の処理を挿入
			if( m_bCM && iStartCMtime == 0 )
			{
				// timeGetTime is in milliseconds, and an iStartCMtime of 0 means not started. If
				// the first tick with m_bCM set reads 100000, the flag is cleared on the first
				// tick after 120000.
				iStartCMtime = (int)clsCCDdll.timeGetTime();
			}
			else if( !m_bCM )
			{
				iStartCMtime = 0;
			}

			// 一定時間CM中だったらCM中判定を解除する
			if( m_bCM && iStartCMtime + 20000 < (int)clsCCDdll.timeGetTime() )
			{
				m_bCM = false;
				// vSetStat is called again with the current status after m_bCM changes.
				vSetStat( pri_clsCCD.pub_lStat );
				iStartCMtime = 0;
			}


            // ポール昇降時間がありの場合、昇降コマンドを投げ続ける
            if ((pri_clsCCD.pub_lStat == 21) && pri_iCoolingTime > 0)
            {
                // 昇降停止コマンド発射
                if (iCoolingCnt >= 10 )
                {
                    System.Threading.Thread.Sleep( 10 );
                    // With status 21 and a cooling time, T1 is sent once iCoolingCnt reaches 10.
                    // That happens on about every eleventh tick, because the counter climbs from 0
                    // and is reset after each send.
                    str = "T1";
                    pri_clsCCDdll.iSendCommandAck(this, str, ref retTmp);

                    if (retTmp != 0)
                    {
                        // A failed T1 send shows an error, closes the wait form and the window,
                        // and returns with the timer still off.
                        tmStart.Enabled = false;
                            AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : " + str, "", AdrMessageBox.EnBtnFlag.OK);
                        Wait.CloseWaitForm();
                        this.Close();
                        return;
                    }

                    // Restarts the count and calls vSetStat with status 21 again.
                    iCoolingCnt = 0;
                    vSetStat(21);

                }
                else
                {
                    iCoolingCnt++;
                }

            } else
            {
                // リセット
                iCoolingCnt = 0;
            }

			if( !pri_clsCCDdll.pub_booLanErr )
			{
				// vTimRs runs only while no link error is flagged.
				pri_clsCCDdll.vTimRs();
			}


            //*******************************************************************
			// 通信エラー時(転送C/Dが応答しない)
			// 
			//*******************************************************************
			if( pri_clsCCDdll.pub_booLanErr == true) 
			{
                // booInit makes this setup run once per error episode. It resets both picture
                // counters, and on the first episode shows the progress bar.
                if( !booInit ) 
				{
					voi_btEnabledSet(false);
					SetDispMessage( RES_STR_MES_12 );

					booInit = true;

					// ボード交換直後なので撮影枚数初期化
					pri_clsCCD.g_iRealPictTime = 0 ;
					pri_clsCCD.g_iCnt = 0 ;

					// 起動時の初回はプログレスバーを表示する
					if(! boo_initProg)
					{
						boo_initProg = true ;
						dtStTime = System.DateTime.Now ;	// プログレスバーの開始時刻を保持
						SetDispMessage( "" );
						if ( iCloseFlg != 1 )
						{
							frmBlueProgressBar.Owner = this;
							// The bar's ElapsedTime is the boot retry time times 1000 minus 500,
							// so a retry time of 30 gives 29500.
							frmBlueProgressBar.ElapsedTime = pri_clsCCD.g_iInitRetryTime_Boot*1000-500;
							frmBlueProgressBar.TimerMode = true;
						}

					}

				}

				// 通信出来てない場合
				if( retTmp == 0 )
				{
					// retTmp is zero at this point on every path that gets here, since the T1
					// failure path has already returned. Each error tick therefore shows MES_12
					// and resends PS and then c1.
					voi_btEnabledSet(false);
					SetDispMessage( RES_STR_MES_12 );
					retTmp = 0  ;
				}

				// ①転送Ｄ／ＤＣＡＭ接続確認　'00
				if( retTmp == 0  )
				{
					// FPGAファイル読み込みモードとして起動
					pri_clsCCD.m_iLoadFpgaFileFlg = 1;

					// Stat == 20 : FPGA ロード中
					vSetStat(20);
					//①ＰＳ
					//②c1送る
					pri_clsCCDdll.iSendCommandAck(this, "PS", ref retTmp );
					if( retTmp == 0 )
					{
						// c1 is sent only after PS succeeds. A failure of either command shows,
						// logs, closes the window and returns.
						pri_clsCCDdll.iSendCommandAck(this, "c1", ref retTmp );
					}
					//クリア
					if( retTmp != 0 )
					{
						tmStart.Enabled = false;
							AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : PS/c1", "", AdrMessageBox.EnBtnFlag.OK);
						AdrCommon.LogOutput( strGetString( (int)E_RESOURCEID.Panoramic_Capture_Message69 ) + "\nCmd : PS/c1", "Ceph_C_Err" );
						Wait.CloseWaitForm();
                        this.Close();
						return;
					}
				}
				
				if( retTmp == 0  )
				{
					// Once PS and c1 succeed, the bar is hidden, the link-error and booInit flags
					// are cleared, and polling resumes in 50 ms.
					if( boo_initProg) 
					{
						boo_initProg = false ;
						frmBlueProgressBar.Hide();
					}

					pri_clsCCDdll.pub_booLanErr = false;
					booInit = false; 

					tmStart.Interval = 50;
					tmStart.Enabled = true; 
				}
				else
				{

					// プログレスバーの終了時刻か、
					// ATLAS初期化待ち時間の終了時刻を過ぎていれば表示終了
					if( JudgTransitTime(dtStTime, 2, pri_clsCCD.g_iInitRetryTime_Boot) )
					{
						// The window closes with an error box when JudgTransitTime returns true
						// for dtStTime and the boot retry time; otherwise the tick retries in 50
						// ms.
						frmBlueProgressBar.Hide() ;
						boo_initProg = false ;
						tmStart.Enabled = false;
						vErrCodeMsgBox2( retTmp, strGetString( (int)E_RESOURCEID.PanoramicMessage13 ) );
						this.Close();

					}
					else
					{
						tmStart.Interval = 50;
						tmStart.Enabled = true; 
					}
				}

				// Error ticks return here without reading any received command.
				return; 
			}

			
			// 転送Ｄ／ＤＣＡＭから返ってきたコマンドを取得
			str = pri_clsCCDdll.strGetRecvCmd();

			// With no command received and status 10 or 11, capture is polled. iCheckPictStatus
			// limits its own queries by iTerm.
			if( str == "" && ( pri_clsCCD.pub_lStat >= 10 && pri_clsCCD.pub_lStat <= 11 ))
			{
				// 撮影中ならポーリングする
				retTmp = iCheckPictStatus( false );

				if( retTmp == 0 )
				{
					if( pri_clsCCD.pub_lStat == 12 )
					{
						// Status 12 is set by iCheckPictStatus when the counted pictures reach the
						// planned number.
						pri_clsCCD.g_iCnt = pri_clsCCD.g_iCnt + 1;


						// パノラマ以外で２周目のとき最終枚数->1周目

						if( pri_clsCCD.typDigicephInf.iDefMode == 3 || pri_clsCCD.typDigicephInf.iDefMode == 4 )
						{
							// Modes 3 and 4 add two frame sets to g_iExpNum. The tomography lines
							// below assign g_iExpNum instead of adding to it: with iMaxFrame 100,
							// 24 pictures give 300 and 16 to 23 give 200.
							g_iExpNum += pri_clsCCDdll.iMaxFrame * 2;
						}

						if( IsTomo( pri_clsCCD.pri_iSelectMode ) && pri_clsCCD.g_iRealPictTime == 24 )
						{
							g_iExpNum = pri_clsCCDdll.iMaxFrame * 3;
						}
						else if( IsTomo( pri_clsCCD.pri_iSelectMode ) && pri_clsCCD.g_iRealPictTime >= 16 )
						{
							g_iExpNum = pri_clsCCDdll.iMaxFrame * 2;
						}


//ATICAPの画像取得処理プログラム
						// 明るさ調整
						SaveProc() ; 

                        // The tick blocks here, re-posting the saving message, until the save
                        // thread sets bThreadEndFlg.
                        while (!ImageSaveThreadClass.bThreadEndFlg)
                        {
                            SetDispMessage(RES_STR_MES_6);
                        }

						// g_iRealPictTime is reset before either path. A true result from
						// ReConstruct starts another capture through ReTaking; false closes the
						// window.
						bool bNext = ReConstruct() ;

						pri_clsCCD.g_iRealPictTime = 0 ;
						// 保存画面で再撮影が選ばれた時は続けて撮影する
						if( bNext )
						{
							ReTaking();
							return;
						}
						this.Close();

					}
					System.Windows.Forms.Application.DoEvents();
					
				}

				// A nonzero poll result closes the window; iCheckPictStatus has already shown the
				// error box.
				if( retTmp != 0 )
				{
					pri_clsCCD.g_iRealPictTime = 0 ;
					this.Close();

				}


				//撮影準備完了後にがｘ１を送信しないとExpが解除できないため
				//輪感時間経過によりｘ０（Exp解除）を送信
				if( pri_iRcvXonFlag == 1 ) 
				{
					// While status stays 10 the countdown starts on the first tick. If timeGetTime
					// reads lower than the start, the start moves back to now. After g_iWaitTime
					// ms, x0 is sent, a message is shown and the window closes.
					if( pri_clsCCD.pub_lStat == 10 )
					{
						if( bCountDown == false)//初めて超えた
						{
							bCountDown = true;
							iStartTime = (int)clsCCDdll.timeGetTime() ;
						}

						int iNowTime = (int)clsCCDdll.timeGetTime();

						// 時刻が戻ってしまった場合
						if( iNowTime < iStartTime )
						{
							iStartTime = iNowTime; 
						}
						if( iNowTime - iStartTime > pri_clsCCD.g_iWaitTime  )
						{
							// 輪投スタートフラグ
							pri_iRcvXonFlag = 0;

							pri_clsCCDdll.iSendCommandAck(this, "x0", ref retTmp );
							if( retTmp != 0 )
							{
								tmStart.Enabled = false;
									AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : x0", "", AdrMessageBox.EnBtnFlag.OK);
								AdrCommon.LogOutput( strGetString( (int)E_RESOURCEID.Panoramic_Capture_Message69 ) + "\nCmd : x0", "Ceph_C_Err" );
								Wait.CloseWaitForm();
                                this.Close();
								return;
							}

							// メッセージボックスを表示
							AdrMessageBox.ShowSmall(strGetString( (int)E_RESOURCEID.Panoramic_Capture_Message14 ), "", AdrMessageBox.EnBtnFlag.OK);

							pri_clsCCD.g_iRealPictTime = 0 ;

							this.Close();
						}
					}
					else
					{
						// Any status other than 10 clears the flag and the countdown.
						pri_iRcvXonFlag = 0;
						bCountDown = false;
						iStartTime = 0;
					}
				}

			}
			// コマンドを受信した場合
			else if( str != "" )
			{
				
				//撮影中並びに撮影準備中に受信したＸＲＹストップはスルー
				if(str == "X1") bCountDown = false;
				

				// A 0 result from i_RcvFunc ends the tick here without re-enabling the timer in
				// this method.
				retVal = i_RcvFunc( ref str );
				if( retVal == 0 )			 {				return;			}
			}


			// キャリブレーションモード
			if( pri_booCalibModeFlag == true && flgCalibMode == true )
			{
				// This calibration step runs once, when DateTime.Now passes oldTime_Calib, because
				// flgCalibMode is cleared first. It sends x0, stops acquisition, saves the
				// calibration images, then steps the status through 8 and 1 and resends PS and c1.
				newTime_Calib = DateTime.Now;
				if( oldTime_Calib.CompareTo(newTime_Calib) < 0 )
				{
					//画像保存終了フラグ成立
					flgCalibMode = false;

					//ｘ０送信
					pri_clsCCDdll.ucXrayOn = 0;
					pri_iRcvXonFlag = 0;
					pri_clsCCDdll.iSendCommandAck( this, "x0", ref retTmp );

					//フラット取得終了
					NeoPleoraSDK.iStopAcq();

					//キャリブレーション画像を保存
					SaveCalibProc();

					System.Console.WriteLine("********************Calib終了********************");


					// 撮影終了
					vSetStat( 8 );

					// 撮影準備完了に戻す
					SetRunningMode(RunningMode.Normal);

					// 撮影用Stat送り
					vSetStat( pri_clsCCD.pub_lStat );

					vSetStat( 1 );
					pri_clsCCDdll.iSendCommandAck(this, "PS", ref retTmp );
					if( retTmp == 0 )
					{
						pri_clsCCDdll.iSendCommandAck(this, "c1", ref retTmp );
					}
					// A PS or c1 failure after calibration shows the error and closes the window.
					if( retTmp != 0 )
					{
							AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : PS/c1", "", AdrMessageBox.EnBtnFlag.OK);
						retVal = 0;
						this.Close();
					}
				}
			}

			// The normal path re-arms the timer for the next tick in 50 ms.
			tmStart.Interval = 50;
			tmStart.Enabled = true;
            
            // While iCloseFlg is 1, the progress bar is hidden on every tick that reaches this
            // point.
            if ( iCloseFlg == 1)
                frmBlueProgressBar.Hide();


        }

		// -------------------------------------------------------------------------------
		// 撮影ステータス確認
		// 撮影中(状態遷移が起こっていない場合)の撮影ステータスの吸い上げ
		// 注　意：状態遷移を起こした場合、clsCCD.pub_lStat に値を渡す
		// -------------------------------------------------------------------------------
		private int iCheckPictStatus( bool booInit)
		{
			byte bytStat = 0;

			// An init call only records the start time, clears the previous state and sets the
			// period: 10 ms for tomography modes, 500 ms otherwise. It returns 0 without querying
			// the device.
			if( booInit )
			{
				// 撮影が中断されてしまわないように初期化時間を記録
				iStart = (int)clsCCDdll.timeGetTime();
				bytPreStat = 0 ;

				// トモシンセを撮影時は速い頻度でステータスを吸い上げる
                if (IsTomo(pri_clsCCD.typDigicephInf.iDefMode))
                {
                    iTerm = 10;
                }
                else
                {
                    iTerm = 500;
                }
				return( 0 ) ;
			}
			int var ;

			bool booFlg = false; 
			// 変数初期化
			int retVal = 0; 

			booFlg = false; 
			var = (int)clsCCDdll.timeGetTime();

			// When the clock reads lower than iStart, iStart is moved back to the current time.
			// The call returns 0 until more than iTerm ms have passed: with iStart 1000 and iTerm
			// 500, a call at 1400 returns 0 and one at 1501 queries.
			if( var < iStart ) iStart = var; 
			if( var - iStart > iTerm ) booFlg = true; 

			if( !booFlg ) return( retVal ); 


			// 撮影中のステータス取得
			retVal = pri_clsCCDdll.NeoCeph_CheckPictStatus_Cmos(ref bytStat)  ;


			// ポーリング開始時刻の更新
			iStart = (int)clsCCDdll.timeGetTime() ; 

			// The body runs at most once per call, since it ends with break, and only after a
			// successful query.
			while( retVal == 0 )
			{

				// 撮影準備⇒撮影の移行
				if( bytStat == 1 && bytPreStat == 0 && pri_clsCCD.pub_lStat == 10 )
				{
					vSetStat( 11 ); 

				}
				// 撮影から
				else if( bytStat == 0 && bytPreStat == 1 && pri_clsCCD.pub_lStat == 11 )
				{
					// 表示する画像枚数をプラス
					if( bytPreStat == 1 && bytStat == 0 ) pri_clsCCD.g_iRealPictTime++ ; 

					// 撮影枚数
					if( pri_clsCCD.g_iRealPictTime == pri_clsCCD.g_iPlanPictTime ) 
					{
						// When the count equals the plan, status 12 is set. Modes 3 and 4 only
						// stop acquisition; other modes first add one frame set to g_iExpNum.
						vSetStat( 12 );

						// 7366以降の裏技(使っているかどうか微妙・・・。7366まではまだ生きているかも)
						if( pri_clsCCD.typDigicephInf.iDefMode == 3 || pri_clsCCD.typDigicephInf.iDefMode == 4 )
						{
							NeoPleoraSDK.iStopAcq();
						}
						else
						{
							g_iExpNum += pri_clsCCDdll.iMaxFrame;

							//連続撮影停止
							NeoPleoraSDK.iStopAcq();
						}

					}

					// モード3で2枚撮影した時点で保存
					if( pri_clsCCD.typDigicephInf.iDefMode == 3 && pri_clsCCD.g_iRealPictTime == 2 && pri_clsCCD.g_iCnt == 0 )
					{
						// In mode 3 the second picture, with g_iCnt at 0, advances g_iCnt, adds
						// two frame sets, calls vSetStat(3), stops acquisition and saves. This
						// check runs after the plan check, so with a plan of 2 vSetStat(3) follows
						// vSetStat(12).
						pri_clsCCD.g_iCnt++;
						g_iExpNum += pri_clsCCDdll.iMaxFrame * 2;

						vSetStat( 3 );

						NeoPleoraSDK.iStopAcq();

						SaveProc() ;

						SetRunningMode(RunningMode.Normal);
					}

					// In mode 10 with iTomoMode 1 or 3, g_iCnt moves to 1 at 8 pictures and to 2
					// at 16, refreshing the message. After the 8th picture the in-capture message
					// ends in " (2)".
					if( pri_clsCCD.typDigicephInf.iDefMode == 10 && pri_clsCCD.g_iRealPictTime >= 8 && pri_clsCCD.g_iCnt == 0 )
					{
						if( pri_clsCCD.typDigicephInf.iTomoMode == 1 || pri_clsCCD.typDigicephInf.iTomoMode == 3 )
						{

							pri_clsCCD.g_iCnt++;
							vStatDisp();
						}
					}
					else if( pri_clsCCD.typDigicephInf.iDefMode == 10 && pri_clsCCD.g_iRealPictTime >= 16 && pri_clsCCD.g_iCnt == 1 )
					{
						if( pri_clsCCD.typDigicephInf.iTomoMode == 1 || pri_clsCCD.typDigicephInf.iTomoMode == 3 )
						{

							pri_clsCCD.g_iCnt++;
							vStatDisp();
						}
					}
				}

				// A state of 1 recomputes the period using the same tomography rule as the init
				// call.
				if( bytStat == 1 ) 
				{
					if( IsTomo( pri_clsCCD.typDigicephInf.iDefMode ) )
					{
						iTerm = 10; 
					}
					else
					{
						iTerm = 500; 
					}
				}
				// Stored so that the next call can detect the 0-to-1 and 1-to-0 changes.
				bytPreStat = bytStat; 
				break; 
			}

			

			if( retVal != 0 )
			{
				// A failed query shows the error code box, and the nonzero return makes
				// tmStart_Tick close the window.
				vErrCodeMsgBox( retVal, strGetString( (int)E_RESOURCEID.PanoramicMessage20 ) );
			}

			return( retVal ); 


		}


	}
}
