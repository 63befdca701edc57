/*
 * Drives the imaging unit from the main window by sending short text commands through
 * pri_clsCCDdll.iSendCommandAck, and loads each mode's tube voltage and current into the two
 * dials. Every command sender shares one failure path: stop tmStart, show
 * Panoramic_Capture_Message69 with the failed command text, and close the window. On success, the
 * sender moves the window state through vSetStat. Starting an exposure requires i_SenceProc1 to
 * return 0 first, and the multi-command routines send each later command only when the earlier one
 * was acknowledged. Mode settings live in pri_clsCCD.typDigicephInf, which btnLoad and ChangeSize
 * both use.
 */
using System;
using System.Windows;

namespace LanvoTor
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック（撮影開始・リセット・オーダー登録など）
    /// </summary>
    public partial class MainWindow : Window
    {
        #region 撮影方法

        /// <summary>
        /// 撮影方法（pri_clsCCD.pri_iSelectMode の番号）
        /// </summary>
        private enum pd_mode
        {
            /// <summary>
            /// The values are positions 0 to 10 and are compared against
            /// pri_clsCCD.pri_iSelectMode, so reordering or inserting a member renumbers every
            /// later mode.
            /// </summary>
            Mode_Child = 0,         // パノラマ 小児
            Mode_Adault,            // パノラマ 成人
            Mode_Old,               // パノラマ オルソ
            Mode_Yoko,              // 顎関節 側面
            Mode_Shomen,            // 顎関節 正面
            Mode_MiddleEar,         // 上顎洞
            Mode_Yuko,              // セファロ 側面
            Mode_YokoTan,           // セファロ 側面（短時間）
            Mode_ShomenTan,         // セファロ 正面
            Mode_shukotsu,          // 手根骨
            Mode_Tomo,              // 断層
        }

        /// <summary>
        /// 撮影方法（pd_mode と同じ番号）
        /// </summary>
        private enum enumMode
        {
            /// <summary>
            /// This enum keeps the same 0 to 10 numbering as pd_mode, member by member, so the two
            /// enums must change together.
            /// </summary>
            PedPano = 0,
            AduPano,
            OverPano,
            YokoAgo,
            ShomenAgo,
            Jogaku,
            Yoko,
            YokoTan,
            Shomen,
            Shu,
            Tomo,
        }

        #endregion 撮影方法

        #region 画面要素（InitializeComponent で作る）

        internal System.Windows.Window Window;
        internal System.Windows.Controls.Grid Outer;
        /// <summary>状態表示ランプ</summary>
        internal System.Windows.Controls.Border pthFlash;
        /// <summary>撮影者</summary>
        internal System.Windows.Controls.Label lblPhotographer;
        /// <summary>患者情報</summary>
        internal System.Windows.Controls.Grid PttInfoDisp;
        internal System.Windows.Controls.Image imaFemaleIcon;
        internal System.Windows.Controls.Image imaMaleIcon;
        internal System.Windows.Controls.Image imaChildIcon;
        internal System.Windows.Controls.Label lblPatientID;
        internal System.Windows.Controls.Label lblPatienFurigana;
        /// <summary>サイズ選択</summary>
        internal System.Windows.Controls.Grid grdBackPanel;
        internal System.Windows.Shapes.Rectangle rctDisabledSizeL;
        internal System.Windows.Shapes.Rectangle rctDisabledSizeM;
        internal System.Windows.Shapes.Rectangle rctDisabledSizeS;
        /// <summary>パノラマ</summary>
        internal System.Windows.Controls.Grid grpPano;
        internal System.Windows.Controls.Grid grdPanoButton;
        internal System.Windows.Controls.RadioButton rdoBW_Normal;
        internal System.Windows.Controls.Label lblBW_Normal;
        internal System.Windows.Controls.RadioButton rdoBW_BiteWing;
        internal System.Windows.Controls.Label lblBW_BiteWing;
        internal System.Windows.Shapes.Rectangle rctDisabledPano;
        /// <summary>顎関節</summary>
        internal System.Windows.Controls.Grid grpAgo;
        internal System.Windows.Controls.Grid grdAgoButton;
        internal System.Windows.Shapes.Rectangle rctDisabledAgo;
        /// <summary>上顎洞</summary>
        internal System.Windows.Controls.Grid grpUwaAgo;
        internal System.Windows.Shapes.Rectangle rctDisabledJogaku;
        /// <summary>断層</summary>
        internal System.Windows.Controls.Grid grpTomo;
        internal System.Windows.Shapes.Rectangle rctDisabledTomo;
        /// <summary>セファロ</summary>
        internal System.Windows.Controls.Grid grpCeph;
        internal System.Windows.Controls.Grid grdCephButton;
        internal System.Windows.Shapes.Rectangle rctDisabledCeph;
        /// <summary>撮影モード（メッセージ・操作パネル）</summary>
        internal System.Windows.Controls.Grid grdModeSatuei;
        internal System.Windows.Controls.Label lblMessage;
        internal System.Windows.Controls.Grid grpOperationPanel;
        /// <summary>キャリブレーションモード表示</summary>
        internal System.Windows.Controls.Label lblCalibMode;
        /// <summary>テストモードの撮影条件変更</summary>
        internal System.Windows.Controls.Button btnTestMode;
        /// <summary>オーダーモード</summary>
        internal System.Windows.Controls.Grid grdModeOrder;
        internal System.Windows.Controls.Button btnOrder;
        internal System.Windows.Controls.Button btnClose2;

        #endregion 画面要素

        #region 撮影

        /// <summary>
        /// 撮影開始：センサの画像取得を準備し、撮影モードのコマンドを装置に送る（準備ができると装置から d1 が届く）
        /// </summary>
        private void voi_StartFunc()
        {
            // A nonzero result from the sensor preparation goes to vErrCodeMsgBox2, and the
            // imaging command is never sent.
            int iStat = i_SenceProc1();
            if (iStat != 0)
            {
                vErrCodeMsgBox2(iStat);
                return;
            }

            // iStat is 0 at this point and is reused as the acknowledgement result for
            // g_strPictCommand.
            pri_clsCCDdll.iSendCommandAck(this, pri_clsCCD.g_strPictCommand, ref iStat);
            if (iStat != 0)
            {
                // This is the same failure path as the other senders, except that this box offers
                // OK instead of Btn_Close.
                tmStart.Enabled = false;
                AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : " + pri_clsCCD.g_strPictCommand, "", AdrMessageBox.EnBtnFlag.OK);
                Close();
            }
        }

        /// <summary>
        /// リセット：装置をパノラマ原点（r1）またはセファロ位置（m1）へ移動させる
        /// </summary>
        private void voi_ResetFunc()
        {
            int iEr = 0;
            // The choice depends only on the sensor type of the selected mode: a ceph sensor gets
            // m1, anything else gets r1.
            string strComm = IsCephSensor(pri_clsCCD.pri_iSelectMode) ? "m1" : "r1";

            pri_clsCCDdll.iSendCommandAck(this, strComm, ref iEr);
            if (iEr != 0)
            {
                tmStart.Enabled = false;
                AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : " + strComm, "", AdrMessageBox.EnBtnFlag.Btn_Close);
                Close();
                return;
            }

            // This is reached only after an acknowledged command: state 3 follows r1 and state 4
            // follows m1.
            if (strComm == "r1")
            {
                vSetStat(3);
            }
            else
            {
                vSetStat(4);
            }
        }

        /// <summary>
        /// センサ接続の確認をやり直す（PS/c1 を送り、装置からセンサの種類 s1～s3 を受け取り直す）
        /// </summary>
        /// <returns>0:成功</returns>
        private int i_SenceCommInit()
        {
            int iEr = 0;

            // State 1 is set before sending, so it stays set when PS or c1 fails and the window
            // closes.
            vSetStat(1);
            pri_clsCCDdll.iSendCommandAck(this, "PS", ref iEr);
            if (iEr == 0)
            {
                // c1 goes out only if PS was acknowledged, so iEr holds the first failure.
                pri_clsCCDdll.iSendCommandAck(this, "c1", ref iEr);
            }
            if (iEr != 0)
            {
                tmStart.Enabled = false;
                AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : PS/c1", "", AdrMessageBox.EnBtnFlag.Btn_Close);
                Close();
            }
            // The acknowledgement result is returned so the caller can stop; on failure the window
            // is already closing.
            return iEr;
        }

        /// <summary>
        /// 断層で起動した時、装置が原点に着いたら断層の位置（TML:左 / TMR:右）を設定する
        /// </summary>
        private void voi_TomoOrderModeFunc()
        {
            int iEr = 0;
            // An iTomoMode of 0 or 1, or any negative value, selects TML, and 2 or above selects
            // TMR; for example, 3 sends TMR.
            string strComm = (pri_clsCCD.typDigicephInf.iTomoMode <= 1) ? "TML" : "TMR";

            // pub_lPlace becomes 1 before any command is sent and stays 1 even if a command fails.
            pri_clsCCD.pub_lPlace = 1;
            pri_clsCCDdll.iSendCommandAck(this, strComm, ref iEr);
            if (iEr == 0)
            {
                // PS and c1 follow only while every earlier command was acknowledged; the error
                // message lists all three in send order.
                pri_clsCCDdll.iSendCommandAck(this, "PS", ref iEr);
            }
            if (iEr == 0)
            {
                pri_clsCCDdll.iSendCommandAck(this, "c1", ref iEr);
            }
            if (iEr != 0)
            {
                tmStart.Enabled = false;
                AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : " + strComm + "/PS/c1", "", AdrMessageBox.EnBtnFlag.Btn_Close);
                Close();
                return;
            }
            // State 0 is set only when all three commands were acknowledged.
            vSetStat(0);
        }

        /// <summary>
        /// 開始時刻から指定の時間が過ぎたか
        /// </summary>
        /// <param name="dtStart">開始時刻</param>
        /// <param name="iKind">単位（TIMEK_MINUTE:分 TIMEK_SECOND:秒 TIMEK_MILLISEC:ミリ秒）</param>
        /// <param name="iTime">時間</param>
        /// <returns>過ぎた:true</returns>
        private bool JudgTransitTime(DateTime dtStart, int iKind, int iTime)
        {
            TimeSpan tsPass = DateTime.Now - dtStart;
            double dPass;

            // Any iKind other than TIMEK_MINUTE or TIMEK_SECOND is treated as milliseconds.
            if (iKind == TIMEK_MINUTE)
            {
                dPass = tsPass.TotalMinutes;
            }
            else if (iKind == TIMEK_SECOND)
            {
                dPass = tsPass.TotalSeconds;
            }
            else
            {
                dPass = tsPass.TotalMilliseconds;
            }
            // The comparison is inclusive and uses fractional totals: with TIMEK_SECOND and iTime
            // 5, 5.0 elapsed seconds returns true and 4.99 returns false. Elapsed time is measured
            // on the local clock.
            return dPass >= iTime;
        }

        #endregion 撮影

        #region 撮影条件

        /// <summary>
        /// 撮影モードの管電圧・管電流（選択中のサイズの値、手動なら手動の値）を読み込み、ダイヤルに表示する
        /// </summary>
        /// <param name="iMode">撮影モード</param>
        private void btnLoad(int iMode)
        {
            clsCCD.DefSetting typSet = pri_clsCCD.typDigicephInf.typDefSetting[iMode];

            // An iSelectDef of −1 means the manual iVolt and iElec values apply. Otherwise it
            // indexes iVoltDef and iElecDef, where ChangeSize uses 0 for L, 1 for M and 2 for S.
            if (typSet.iSelectDef == -1)
            {
                pri_clsCCD.typDigicephInf.lVolt = typSet.iVolt;
                pri_clsCCD.typDigicephInf.lElec = typSet.iElec;
            }
            else
            {
                pri_clsCCD.typDigicephInf.lVolt = typSet.iVoltDef[typSet.iSelectDef];
                pri_clsCCD.typDigicephInf.lElec = typSet.iElecDef[typSet.iSelectDef];
            }
            // 0 の時（テストモードの後など）はダイヤルの最小値にする（rbnChange と同じ）
            if (pri_clsCCD.typDigicephInf.lVolt == 0)
            {
                pri_clsCCD.typDigicephInf.lVolt = ucDenatsu.minValue;
            }
            if (pri_clsCCD.typDigicephInf.lElec == 0)
            {
                pri_clsCCD.typDigicephInf.lElec = ucDenryu.minValue;
            }
            // Both displays are refreshed only after the zero substitution, so they show the
            // minimum rather than 0.
            voi_NumDisp(0);
            voi_NumDisp(1);
        }

        /// <summary>
        /// サイズ L/M/S を選んだ時、そのサイズの管電圧・管電流をダイヤルに表示する
        /// </summary>
        /// <param name="enSize">サイズ</param>
        private void ChangeSize(SizeOption enSize)
        {
            // The mode comes from i_GetMode here, while btnLoad receives it as a parameter.
            int iMode = pri_clsCCD.i_GetMode();
            // SizeL maps to 0, SizeM to 1, and every other value to 2.
            int iSize = (enSize == SizeOption.SizeL) ? 0 : ((enSize == SizeOption.SizeM) ? 1 : 2);
            clsCCD.DefSetting typSet = pri_clsCCD.typDigicephInf.typDefSetting[iMode];

            typSet.iSelectDef = iSize;
            // The dials are set straight from the defaults, without btnLoad's zero-to-minimum step
            // and without writing lVolt or lElec.
            ucDenatsu.Value = typSet.iVoltDef[iSize];
            ucDenryu.Value = typSet.iElecDef[iSize];
        }

        #endregion 撮影条件

        #region オーダー

        /// <summary>
        /// オーダーモードの「オーダー」ボタン：選択中の撮影方法で撮影オーダーを登録し、画面を閉じる
        /// </summary>
        private void btnOrder_Click(object sender, RoutedEventArgs e)
        {
            pri_clsCCD.voi_ClickBeep();

            // The mode array is built before CheckSelectMode runs. When the check fails,
            // PanoramicMessage11 (10416) is shown and no order is registered.
            MakePhotoModeArray();
            if (!CheckSelectMode())
            {
                AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.PanoramicMessage11), "", AdrMessageBox.EnBtnFlag.OK);
                return;
            }

            RegisterOrder();
            // _blnSuccess decides whether the window closes, and iCloseFlg is set to 1 only on
            // that path; otherwise the window stays open for another try.
            if (_blnSuccess)
            {
                iCloseFlg = 1;
                Close();
            }
        }

        /// <summary>
        /// 選択中の患者（_nSelectPatientID）をデータベースから読み込み lstPtt に入れる
        /// </summary>
        /// <returns>読み込めた:true</returns>
        private bool GetPatientTable()
        {
            // The list is reset to a single key entry that holds only the patient ID before
            // SelectPatient is called.
            lstPtt.Clear();
            lstPtt.Add(new TPatient { nPttId = _nSelectPatientID });
            // The method returns false when CheckResult rejects the result code, and also when the
            // list ends up empty.
            if (!AdrDb.CheckResult(AdrDb.SelectPatient(lstPtt, 0, 1, AdrDb.SelectOption.None)))
            {
                return false;
            }
            return lstPtt.Count > 0;
        }

        #endregion オーダー
    }
}
