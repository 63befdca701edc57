/*
 * Maps a numeric message or resource id to user-facing text in Japanese or English, through the
 * single method strGetString on the partial MainWindow class. The language is chosen on every call
 * from ComInfo.iLanguage: 0 selects the Japanese table and any other value selects the English
 * one. Both tables are switch statements over ids from two enums, E_NEOERR and E_RESOURCEID, cast
 * to Int32 so that they share one label space. An id with no case in the chosen table yields the
 * empty string, while several listed ids yield a single space.
 */
using System;
using System.IO;
using System.Windows;
using System.Collections.Generic;
using System.Runtime.InteropServices;



namespace LanvoTor
{
/// <summary>
	/// MainWindow.xaml の相互作用ロジック
	/// </summary>
	public partial class MainWindow : Window
	{
        /// <summary>
        /// Finds the text for lResId by an exact match of the 64-bit id against constant labels.
        /// There is no default branch and no exception path, and the result is never null. Because
        /// one id can map to different text in each branch, a caller that stores the returned
        /// string keeps the language that was active when it called.
        /// </summary>
        public string strGetString(long lResId)
        {
            // Starts as the empty string, which is what comes back when no case matches. A caller
            // can therefore test the result with String.IsNullOrEmpty to learn that an id has no
            // text in the active language. This local shares the method's name, so inside the body
            // the identifier refers to this string, not to the method.
            string strGetString = "";

            // Only the exact value 0 selects Japanese; 1, 2 and -1 all fall into the English else
            // branch. The flag is read on each call, so changing it affects the next result
            // without any reset or cache to clear.
            if (ComInfo.iLanguage == 0)
            {
                // lResId is a long and each label is an Int32 constant, which C# widens to long
                // before comparing, so matching is by numeric value. A value such as 2147483648,
                // one past Int32.MaxValue, can equal no label and returns the empty string rather
                // than wrapping to a negative id. Because both enums feed one switch, the compiler
                // rejects two labels with the same numeric value, so the E_NEOERR and E_RESOURCEID
                // members used here must not share values.
                switch (lResId)
                {
                    // The first cases come from E_NEOERR and cover startup failures: reading the
                    // settings, creating the working folder and starting a second instance. They
                    // share the switch with the E_RESOURCEID labels, so any E_NEOERR value that
                    // gains a case must stay distinct from every E_RESOURCEID value used below.
                    case (Int32)E_NEOERR.NeoErrSetup:
                        strGetString = "設定ファイルの読込みに失敗しました";
                        break;
                    // NeoErrWorkDir only reports that the working folder could not be created; the
                    // choice to retry or exit belongs to the code that passes this id.
                    case (Int32)E_NEOERR.NeoErrWorkDir:
                        strGetString = "作業用フォルダの作成に失敗しました";
                        break;
                    // The Japanese text for NeoErrMax says the program cannot run more than once.
                    // The English branch places its NeoErrMax case near the end, with a shorter
                    // message. Case order inside a switch has no effect on which label matches.
                    case (Int32)E_NEOERR.NeoErrMax:
                        strGetString = "このソフトは複数起動できません。";
                        break;
                    // Scanner captions and messages begin here. Denoptics, ScanSetting and Sharpen
                    // are short captions, while the DenopticsMessage ids are sentences meant for
                    // dialogs.
                    case (Int32)E_RESOURCEID.Denoptics:
                        strGetString = "デノプティクス";
                        break;
                    case (Int32)E_RESOURCEID.ScanSetting:
                        strGetString = "スキャン設定";
                        break;
                    case (Int32)E_RESOURCEID.Sharpen:
                        strGetString = "エッジ強調";
                        break;
                    // Both resolution captions embed the unit [dpi] in their text, so a caller
                    // that appends a unit would show it twice.
                    case (Int32)E_RESOURCEID.DenopticsResolutionInside:
                        strGetString = "口腔内画像解像度[dpi]";
                        break;
                    case (Int32)E_RESOURCEID.DenopticsResolutionOutside:
                        strGetString = "口腔外画像解像度[dpi]";
                        break;
                    // The embedded \n splits the text into two lines in a WPF text element or
                    // MessageBox. The first line says unsaved scans exist, and the second asks the
                    // user to save them all before changing scan settings.
                    case (Int32)E_RESOURCEID.DenopticsMessage0:
                        strGetString = "保存されていないスキャン画像があります\nスキャン設定の変更は全ての画像を保存してから行なってください";
                        break;
                    case (Int32)E_RESOURCEID.DenopticsMessage1:
                        strGetString = "スキャン画像が見つかりません";
                        break;
                    // DenopticsMessage2 is phrased as a question, as is MovieMessage2, so it suits
                    // a dialog with a yes or no choice; the method itself returns only the text.
                    case (Int32)E_RESOURCEID.DenopticsMessage2:
                        strGetString = "取り込んだ画像を破棄しますか？";
                        break;
                    // Video capture captions follow. MovieFormat and IntraOralCameraFormat return
                    // the same Japanese text, as do the two Compression ids. They remain separate
                    // cases, so editing one label leaves the other unchanged.
                    case (Int32)E_RESOURCEID.Movie:
                        strGetString = "動画キャプチャ";
                        break;
                    case (Int32)E_RESOURCEID.MovieFormat:
                        strGetString = "ビデオ形式";
                        break;
                    case (Int32)E_RESOURCEID.MovieCompression:
                        strGetString = "ビデオ圧縮";
                        break;
                    case (Int32)E_RESOURCEID.MovieMessage1:
                        strGetString = "キャプチャ画像が見つかりません";
                        break;
                    case (Int32)E_RESOURCEID.MovieMessage2:
                        strGetString = "キャプチャした画像を破棄しますか？";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCamera:
                        strGetString = "口腔内カメラ";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCameraFormat:
                        strGetString = "ビデオ形式";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCameraCompression:
                        strGetString = "ビデオ圧縮";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCameraSize:
                        strGetString = "サイズ";
                        break;
                    // The size captions are plain text; no numeric width or height comes back.
                    // Code that configures the camera must take 320 by 240 or 640 by 480 from its
                    // own values. The Japanese branch writes an upper-case X here and the English
                    // branch a lower-case x.
                    case (Int32)E_RESOURCEID.IntraOralCameraSize320:
                        strGetString = "320 X 240";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCameraSize640:
                        strGetString = "640 X 480";
                        break;
                    // Panoramic exposure texts start here. PanoramicMessage0 to 11 read as
                    // progress states, 12 is a question after an interrupted exposure, and 13 to
                    // 22 name failures in the exposure sequence.
                    case (Int32)E_RESOURCEID.Panoramic:
                        strGetString = "パノラマ撮影";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage0:
                        strGetString = "撮影装置の電源を確認してください";
                        break;
                    // PanoramicMessage1 and PanoramicMessage5 return the same Japanese text, as do
                    // 2 and 6, and 3 and 10. A caller comparing returned strings cannot tell these
                    // ids apart, so any branching has to use the id.
                    case (Int32)E_RESOURCEID.PanoramicMessage1:
                        strGetString = "撮影準備中です";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage2:
                        strGetString = "撮影を開始してください";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage3:
                        strGetString = "キャンセル中です";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage4:
                        strGetString = "センサーを初期化中です";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage5:
                        strGetString = "撮影準備中です";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage6:
                        strGetString = "撮影を開始してください";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage7:
                        strGetString = "撮影中です";
                        break;
                    // Messages 8 and 9 mark image transfer and image processing, the two stages
                    // that follow the exposure itself in this sequence of states.
                    case (Int32)E_RESOURCEID.PanoramicMessage8:
                        strGetString = "画像転送中です";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage9:
                        strGetString = "画像処理中です";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage10:
                        strGetString = "キャンセル中です";
                        break;
                    // PanoramicMessage11 prompts for an exposure mode, which the sequence needs
                    // before an exposure can start.
                    case (Int32)E_RESOURCEID.PanoramicMessage11:
                        strGetString = "撮影モードを選択してください";
                        break;
                    // The \n separates the statement that the exposure was interrupted from the
                    // question of whether to build an image from what was captured.
                    case (Int32)E_RESOURCEID.PanoramicMessage12:
                        strGetString = "撮影が中断されました\n画像を生成しますか？";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage13:
                        strGetString = "初期化エラーが発生しました";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage14:
                        strGetString = "リセットエラーが発生しました";
                        break;
                    // Messages 15 to 17 separate a send failure, a bad reply and a reply timeout
                    // for RS commands, so the id alone tells which step of the serial exchange
                    // failed.
                    case (Int32)E_RESOURCEID.PanoramicMessage15:
                        strGetString = "RSコマンド送信エラーが発生しました";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage16:
                        strGetString = "RSコマンド応答エラーが発生しました";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage17:
                        strGetString = "RSコマンド応答タイムアウトエラーが発生しました";
                        break;
                    // Messages 18 to 22 each name one stage that failed: exposure parameter setup,
                    // X-ray standby, state check, image data read and image processing.
                    case (Int32)E_RESOURCEID.PanoramicMessage18:
                        strGetString = "撮影制御用パラメータ設定エラーが発生しました";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage19:
                        strGetString = "X線待機状態設定エラーが発生しました";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage20:
                        strGetString = "撮影状態確認エラーが発生しました";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage21:
                        strGetString = "画像データ読込エラーが発生しました";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage22:
                        strGetString = "画像処理エラーが発生しました";
                        break;
                    // Ids 50 to 63 carry detailed device-library conditions such as a changed
                    // circuit status, unsuitable arguments, memory allocation and load-file
                    // access. The wording is returned as is, with no code number added to it.
                    case (Int32)E_RESOURCEID.PanoramicMessage50:
                        strGetString = "初期化時に回路に設定したステータスが変わってしまっている";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage51:
                        strGetString = "ADが書込み可能にならない";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage52:
                        strGetString = "引数で渡したパラメータの値が不適切";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage53:
                        strGetString = "CCD駆動データ設定失敗";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage54:
                        strGetString = "関数内でメモリ確保失敗";
                        break;
                    // Messages 55 to 57 each refer to a file that was passed in as an argument:
                    // the communication control load file, the exposure control load file, or any
                    // other file.
                    case (Int32)E_RESOURCEID.PanoramicMessage55:
                        strGetString = "引数で設定された通信制御用プログラムロードファイルへのアクセス失敗";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage56:
                        strGetString = "引数で設定された撮影制御用プログラムロードファイルへのアクセス失敗";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage57:
                        strGetString = "引数で設定されたファイルへのアクセス失敗";
                        break;
                    // Message 58 reports that the exposure controller was initialised while the
                    // communication controller was not initialised or had failed to initialise, so
                    // the two must be set up in that order.
                    case (Int32)E_RESOURCEID.PanoramicMessage58:
                        strGetString = "通信制御部が初期化されず、もしくは初期化が失敗した状態で撮影制御部の初期化を実行している";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage59:
                        strGetString = "入力フィルム速度データに有効範囲外の数値が含まれている";
                        break;
                    // Messages 60 and 61 both concern the exposure width given by the input film
                    // speed data. According to the text, 61 adds the width from time lag to that
                    // width before comparing the total with the limit.
                    case (Int32)E_RESOURCEID.PanoramicMessage60:
                        strGetString = "入力フィルム速度データによる撮影幅が制限を超えている";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage61:
                        strGetString = "入力フィルム速度データによる撮影幅とタイムラグによる撮影幅の合計が制限を超えている";
                        break;
                    // Messages 62 and 63 reject a sensitivity calibration file and a defect
                    // correction file because their size is not the expected one.
                    case (Int32)E_RESOURCEID.PanoramicMessage62:
                        strGetString = "感度補正用校正データファイルのサイズが正しくない";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage63:
                        strGetString = "傷補正用データファイルのサイズが正しくない";
                        break;
                    // PanoramicMessage64 to 66 return a single space, not the empty string. A
                    // caller that treats an empty result as an unknown id will treat these as
                    // known but blank, and a message box shown with them looks empty.
                    case (Int32)E_RESOURCEID.PanoramicMessage64:
                        strGetString = " ";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage65:
                        strGetString = " ";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage66:
                        strGetString = " ";
                        break;
                    // Ids 70 to 76 cover sensor data reads, the communication DLL, program load
                    // files, data errors on the link and calibration image checks. No case here
                    // names PanoramicMessage67 to 69, so such ids would get the empty string.
                    case (Int32)E_RESOURCEID.PanoramicMessage70:
                        strGetString = "センサユニットからデータが正しく読込めない";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage71:
                        strGetString = "通信制御用DLLファイルが読込めない";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage72:
                        strGetString = "撮影制御用プログラムロードファイルが異常";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage73:
                        strGetString = "通信によるデータ誤り発生";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage74:
                        strGetString = "校正データ作成に有効な画像データでない";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage75:
                        strGetString = "校正データ作成用画像データにおいてCCD駆動データの数値の差による濃度差が現われない";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage76:
                        strGetString = "通信制御用プログラムロードファイルが異常";
                        break;
                    // PanoramicMessage77 to 82 also return a single space, so these six ids are
                    // known to the switch but give no readable text.
                    case (Int32)E_RESOURCEID.PanoramicMessage77:
                        strGetString = " ";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage78:
                        strGetString = " ";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage79:
                        strGetString = " ";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage80:
                        strGetString = " ";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage81:
                        strGetString = " ";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage82:
                        strGetString = " ";
                        break;
                    // Messages 89 and 90 separate a failed link to the equipment from a failed
                    // link to the sensor, so the text tells the user which connection to check.
                    case (Int32)E_RESOURCEID.PanoramicMessage89:
                        strGetString = "通信エラー　装置との通信が確立していない";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage90:
                        strGetString = "通信エラー　センサとの通信が確立していない";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage91:
                        strGetString = "不明なエラー";
                        break;
                    // Messages 92 and 93 name the bit depth of the file involved: 8 bits for the
                    // BMP written out and 12 bits for the image data read in.
                    case (Int32)E_RESOURCEID.PanoramicMessage92:
                        strGetString = "BMP(8bit)ファイル書込エラー";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage93:
                        strGetString = "画像データ(12bit)ファイル読込エラー";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage94:
                        strGetString = "メモリ確保エラー";
                        break;
                    // PanoramicMessage94 and PanoramicMessage97 return identical text, so only the
                    // id tells which allocation failed.
                    case (Int32)E_RESOURCEID.PanoramicMessage95:
                        strGetString = "画像データファイル書込エラー";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage96:
                        strGetString = "パラメータエラー";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage97:
                        strGetString = "メモリ確保エラー";
                        break;
                    // Message 98 reports that the film feed speed data file could not be read.
                    // That is the same data whose values messages 59 to 61 check.
                    case (Int32)E_RESOURCEID.PanoramicMessage98:
                        strGetString = "フィルム送り速度データファイル読込エラー";
                        break;
                    // SavingImage is a progress notice shown while an image is written; the method
                    // neither starts nor tracks the save.
                    case (Int32)E_RESOURCEID.SavingImage:
                        strGetString = "画像を保存中です";
                        break;
                    // The Japanese text starts with an ideographic full-width space (U+3000).
                    // String.Trim in .NET removes it, because Char.IsWhiteSpace is true for that
                    // character. Trimming therefore changes the Japanese result but not the
                    // English one for this id.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message0:
                        strGetString = "　この画像を保存しますか？";
                        break;
                    // Panoramic_Capture_Message1 to 7 are field captions for an image details
                    // panel: source, size, resolution, mode, date, note and keyword.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message1:
                        strGetString = "入力元";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message2:
                        strGetString = "画像サイズ";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message3:
                        strGetString = "解像度";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message4:
                        strGetString = "撮影モード";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message5:
                        strGetString = "撮影日時";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message6:
                        strGetString = "備考";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message7:
                        strGetString = "キーワード";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message8:
                        strGetString = "撮影条件を選択してください";
                        break;
                    // Panoramic_Capture_Message10 is a short browse button caption; in English it
                    // is abbreviated with a trailing period.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message9:
                        strGetString = "撮影種別";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message10:
                        strGetString = "参照";
                        break;
                    // Panoramic_Capture_Message11 and Panoramic_Capture_Message30 return the same
                    // Japanese caption, full-width colon included, so a caller must not append
                    // another colon.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message11:
                        strGetString = "場所（ディレクトリ）：";
                        break;
                    // Message14 explains that the ready state was cancelled because no exposure
                    // began within a set time after it; the time itself is not part of the text.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message14:
                        strGetString = "撮影準備完了後、一定時間内に撮影されなかったため、撮影準備を解除しました";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message20:
                        strGetString = "画像を削除します";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message21:
                        strGetString = "画像削除処理は正常に完了しました";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message22:
                        strGetString = "画像削除処理でエラーが発生しました";
                        break;
                    // The \n puts the confirmation question on its own line, below the statement
                    // of which video file will be deleted.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message23:
                        strGetString = "選択されている動画ファイルを削除します\nよろしいですか？";
                        break;
                    // Messages 24 to 27 label record ids shown to the user: image, contents,
                    // thumbnail and marker. The id value is not part of the returned text.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message24:
                        strGetString = "画像ID";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message25:
                        strGetString = "コンテンツID";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message26:
                        strGetString = "サムネイルID";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message27:
                        strGetString = "マーカーID";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message28:
                        strGetString = "動画保存";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message29:
                        strGetString = "動画再生";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message30:
                        strGetString = "場所（ディレクトリ）：";
                        break;
                    // Messages 31 to 33 relate to importing an external file and choosing its
                    // exposure and image type before it is stored.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message31:
                        strGetString = "外部ファイル取り込み";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message32:
                        strGetString = "撮影種別を選択して下さい。";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message33:
                        strGetString = "画像種別選択";
                        break;
                    // Messages 60 to 91 are device state prompts for panoramic and cephalometric
                    // work: origin and cephalo positions, ready, sensor setup, transfer and
                    // processing. Several of them tell the operator to press a hardware button
                    // such as reset or ready.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message60:
                        strGetString = "センサ装置間が異常です。サービスマンに連絡して下さい。";
                        break;
                    // Messages 61 and 62 are the two sides of homing: the unit is away from its
                    // origin and must be reset, or it is moving there now.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message61:
                        strGetString = "装置が原点位置にありません。　リセットを押して下さい。";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message62:
                        strGetString = "装置が原点位置に移動中です。";
                        break;
                    // Messages 63 to 68 follow one exposure in order: set conditions and press
                    // ready, sensor initialising, start, exposing, data transfer and processing.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message63:
                        strGetString = "撮影条件を設定して、レディを押して下さい。";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message64:
                        strGetString = "センサを初期化中です。";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message65:
                        strGetString = "撮影を開始して下さい。";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message66:
                        strGetString = "撮　影　中";
                        break;
                    // Message67 adds a warning not to switch off the unit while data is being
                    // transferred, since the text ties power to the transfer step.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message67:
                        strGetString = "データ転送中です。装置の電源は切らないで下さい。";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message68:
                        strGetString = "画像処理中です。";
                        break;
                    // The Japanese text puts a full-width space before \n, so its first line ends
                    // in a space. The English text for the same id is one line with no break.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message69:
                        strGetString = "装置との通信が出来ません。　\n装置の電源を確認して下さい。";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message70:
                        strGetString = "装置の電源を確認して下さい。";
                        break;
                    // Messages 70 and 71 separate the request to check power from the notice that
                    // the unit's state is being queried.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message71:
                        strGetString = "装置の状態を確認しています";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message72:
                        strGetString = "不明なコマンド受信しました。";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message73:
                        strGetString = "装置の初期化を行っています。　しばらくお待ちください｡";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message74:
                        strGetString = "装置設定コマンドを正しく送信できませんでした。";
                        break;
                    // The text announces a preheat range of 0 to 255, the range of one unsigned
                    // byte. Nothing here checks a value. If the accepted range changes, both the
                    // Japanese and the English strings must be edited to match.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message75:
                        strGetString = "プリヒート値を正しく設定してください。　\n(有効値:0～255)";
                        break;
                    // Messages 76 to 78 name test-mode command sending and the half and package
                    // modes.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message76:
                        strGetString = "テストモードコマンド送信";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message77:
                        strGetString = "ハーフモード";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message78:
                        strGetString = "パッケージモード";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message79:
                        strGetString = "レディボタンを押してください";
                        break;
                    // Panoramic_Capture_Message79 and Panoramic_Capture_Message80 return identical
                    // Japanese text; in English they differ only by a trailing period.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message80:
                        strGetString = "レディボタンを押してください";
                        break;
                    // Messages 81 to 84 handle the cephalo position: not there, moving there,
                    // leaving it and starting the move. The Japanese text of 81 also appears under
                    // E18 further down, so editing one does not update the other.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message81:
                        strGetString = "装置がセファロ位置にありません。　リセットを押して下さい。";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message82:
                        strGetString = "装置がセファロ位置に移動中です。";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message83:
                        strGetString = "セファロ位置を解除します";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message84:
                        strGetString = "セファロ位置へ移動します";
                        break;
                    // Messages 85 to 88 report waiting for ready, waiting for movement, then
                    // movement finished or stopped.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message85:
                        strGetString = "レディ完了待ちです・・・";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message86:
                        strGetString = "移動完了待ちです・・・";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message87:
                        strGetString = "移動完了しました";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message88:
                        strGetString = "移動停止しました";
                        break;
                    // Messages 89 and 90 cover sensor presence: not connected, or its state being
                    // checked.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message89:
                        strGetString = "センサが接続されていません。";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message90:
                        strGetString = "センサの状態を確認しています。";
                        break;
                    // Message91 is the cooling caption, which pairs with the remaining-seconds
                    // text of message 92.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message91:
                        strGetString = "クーリング中";
                        break;
                    // The Japanese text holds a %d token for the remaining seconds, while the
                    // English text holds #. Neither is a .NET composite format item, so
                    // String.Format leaves both untouched. To show a count such as 30, a caller
                    // must replace %d in Japanese and # in English.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message92:
                        strGetString = "残り %d 秒";
                        break;
                    // Messages 93 and 94 are captions marking the start and the end of an
                    // exposure.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message93:
                        strGetString = "撮影開始";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message94:
                        strGetString = "撮影終了";
                        break;
                    // Messages 95 and 96 pair a database error with the action that could not go
                    // ahead, exposure or cancellation, split over two lines by \n.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message95:
                        strGetString = "データベースエラーが発生しました\n撮影できません";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message96:
                        strGetString = "データベースエラーが発生しました\nキャンセルできません";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message97:
                        strGetString = "撮影オーダーをキャンセルしました";
                        break;
                    // Messages 98 and 99 are confirmation questions for starting an exposure and
                    // for cancelling an order; each puts the question on the second line.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message98:
                        strGetString = "撮影を開始します\nよろしいですか？";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message99:
                        strGetString = "撮影オーダーをキャンセルします\nよろしいですか？";
                        break;
                    // Message100 is the short refusal text for an exposure that cannot proceed,
                    // without a stated cause.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message100:
                        strGetString = "撮影できません";
                        break;
                    // OrderList1 to 4 are column headers for the order list, OrderList5 and 6 are
                    // the sex values shown in it, and OrderList9 is the list's title.
                    case (Int32)E_RESOURCEID.OrderList1:
                        strGetString = "ID番号";
                        break;
                    case (Int32)E_RESOURCEID.OrderList2:
                        strGetString = "氏名";
                        break;
                    case (Int32)E_RESOURCEID.OrderList3:
                        strGetString = "性別";
                        break;
                    case (Int32)E_RESOURCEID.OrderList4:
                        strGetString = "撮影";
                        break;
                    case (Int32)E_RESOURCEID.OrderList5:
                        strGetString = "男";
                        break;
                    case (Int32)E_RESOURCEID.OrderList6:
                        strGetString = "女";
                        break;
                    // OrderList7 ties low database disk space to refusing to start an exposure.
                    // OrderList8 explains that a row cannot be selected while an exposure runs.
                    case (Int32)E_RESOURCEID.OrderList7:
                        strGetString = "データベースのディスク容量が不足しています\n撮影を開始できません";
                        break;
                    case (Int32)E_RESOURCEID.OrderList8:
                        strGetString = "撮影中のため選択できません";
                        break;
                    case (Int32)E_RESOURCEID.OrderList9:
                        strGetString = "撮影オーダー 一覧";
                        break;
                    case (Int32)E_RESOURCEID.IntraOral0:
                        strGetString = "撮影部位を指定して、撮影を開始してください。";
                        break;
                    // Intra_Oral1 and Intra_Oral2 both return a seconds unit. The Japanese branch
                    // gives it without a period and the English branch with one, so a layout sized
                    // for one language needs room for the extra character.
                    case (Int32)E_RESOURCEID.Intra_Oral1:
                        strGetString = "sec";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral2:
                        strGetString = "sec";
                        break;
                    // The Japanese arrows are single full-width characters, while the English ones
                    // are two ASCII characters each. A button sized for one form may fit the other
                    // differently.
                    case (Int32)E_RESOURCEID.Intra_Oral3:
                        strGetString = "←";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral4:
                        strGetString = "→";
                        break;
                    // Intra_Oral5 returns a single space in both languages, so it yields a blank
                    // but non-empty label.
                    case (Int32)E_RESOURCEID.Intra_Oral5:
                        strGetString = " ";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral6:
                        strGetString = "撮影装置を確認してください";
                        break;
                    // Intra_Oral_Exposure is the dental exposure title. Messages 1 to 11 below
                    // cover USB driver, firmware, temporary file, unsaved image, battery and
                    // sensor problems, ending with an unknown-error text.
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure:
                        strGetString = "デンタル撮影";
                        break;
                    // Messages 1 to 3 concern the USB device driver, a sensor driver already in
                    // use, and a failed firmware download.
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message1:
                        strGetString = "USBデバイスドライバエラーです。";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message2:
                        strGetString = "センサドライバは既に使用中です。";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message3:
                        strGetString = "ファームウエアダウンロードエラーです。";
                        break;
                    // Messages 4 and 5 report temporary file write and read problems; message 6
                    // warns that some images are not saved.
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message4:
                        strGetString = "一時ファイルの書き込みが出来ません。";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message5:
                        strGetString = "一時ファイルが読み込めません。";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message6:
                        strGetString = "保存されていない画像があります。";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message7:
                        strGetString = "USBケーブルが接続されていません。";
                        break;
                    // Messages 8 and 9 are two battery levels: low, then insufficient.
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message8:
                        strGetString = "バッテリーが低下しています。";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message9:
                        strGetString = "バッテリーが不足です。";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message10:
                        strGetString = "センサが接続されていません。";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message11:
                        strGetString = "不明なエラーです。";
                        break;
                    // Message20 reports that order information could not be created, and message21
                    // is the dental order caption.
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message20:
                        strGetString = "オーダー情報を作成できません";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message21:
                        strGetString = "デンタル撮影オーダー";
                        break;
                    // Messages 30 to 35 alternate a quantity caption with its unit: tube voltage
                    // and kV, tube current and mA, exposure time and seconds. The Japanese voltage
                    // unit is written kv in lower case, while the English one is kV.
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message30:
                        strGetString = "管電圧";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message31:
                        strGetString = "kv";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message32:
                        strGetString = "管電流";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message33:
                        strGetString = "mA";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message34:
                        strGetString = "照射時間";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message35:
                        strGetString = "sec";
                        break;
                    // Messages 36 to 40 label edge enhancement settings and their units. Pixel and
                    // % are the same text in both languages.
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message36:
                        strGetString = "エッジ強調処理";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message37:
                        strGetString = "半径";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message38:
                        strGetString = "範囲";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message39:
                        strGetString = "Pixel";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message40:
                        strGetString = "%";
                        break;
                    // Messages 41 to 45 quote valid ranges in their text: 0 to 10, 100 to 500,
                    // 0.01 to 3.0, 0 to 100 and -127 to 127. The Japanese strings write these with
                    // full-width digits and a full-width minus. The ranges are not checked here,
                    // so both branches must be edited if they change.
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message41:
                        strGetString = "半径入力値が不正です\n（有効値：０～１０）";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message42:
                        strGetString = "範囲入力値が不正です\n（有効値：１００～５００）";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message43:
                        strGetString = "ガンマ入力値が不正です\n（有効値：０．０１～３．０）";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message44:
                        strGetString = "コントラスト入力値が不正です\n（有効値：０～１００）";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message45:
                        strGetString = "ブライトネス入力値が不正です\n（有効値：－１２７～１２７）";
                        break;
                    // Messages 46 to 49 caption the image adjustment panel: its title, then gamma,
                    // contrast and brightness, whose ranges are quoted in messages 43 to 45.
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message46:
                        strGetString = "画像調節";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message47:
                        strGetString = "ガンマ";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message48:
                        strGetString = "コントラスト";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message49:
                        strGetString = "明るさ";
                        break;
                    // IntraOralCCD_Exposure0 names the USB dental CCD sensor, 1 and 2 are connect
                    // and disconnect captions, and 3 reports an exposure cancelled once a set time
                    // was reached.
                    case (Int32)E_RESOURCEID.IntraOralCCD_Exposure0:
                        strGetString = "USBデンタルCCDセンサ";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Exposure1:
                        strGetString = "接続";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Exposure2:
                        strGetString = "切断";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Exposure3:
                        strGetString = "指定時間に達した為、撮影をキャンセルしました";
                        break;
                    // This text tells the operator not to fire X-rays yet while preparation runs.
                    // The Japanese version has a full-width space before its \n.
                    case (Int32)E_RESOURCEID.IntraOralMainWindow0:
                        strGetString = "撮影準備中です。　\nまだＸ線を出さないで下さい。";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralMainWindow1:
                        strGetString = "デンタル撮影";
                        break;
                    // In Japanese, ADR_Message0, IntraOralMainWindow1 and Intra_Oral_Exposure
                    // return the same title. They are separate ids, so a change to one title has
                    // to be repeated for each.
                    case (Int32)E_RESOURCEID.ADR_Message0:
                        strGetString = "デンタル撮影";
                        break;
                    // ADR messages 1 to 12 use \n\n to leave an empty line between the description
                    // and the instruction, which a MessageBox shows as a visible gap.
                    case (Int32)E_RESOURCEID.ADR_Message1:
                        strGetString = "デバイスがオープンできません。　\n\nサービスマンに連絡して下さい。";
                        break;
                    case (Int32)E_RESOURCEID.ADR_Message2:
                        strGetString = "データアクセスエラー\n\nサービスマンに連絡して下さい。";
                        break;
                    case (Int32)E_RESOURCEID.ADR_Message3:
                        strGetString = "ＬＣＡコンフィギュレーション エラーです。　ＡＤＲを再起動して下さい。　\nもし繰り返し同じ状態が続くのであればサービスマンに連絡して下さい。";
                        break;
                    case (Int32)E_RESOURCEID.ADR_Message4:
                        strGetString = "ＬＣＡコンフィギュレーション ファイルエラーです。　ＡＤＲを再起動して下さい。　\nもし繰り返し同じ状態が続くのであればサービスマンに連絡して下さい。";
                        break;
                    case (Int32)E_RESOURCEID.ADR_Message5:
                        strGetString = "撮影メモリが不足しています。　\n\nメモリ空き容量を増やしてください。";
                        break;
                    case (Int32)E_RESOURCEID.ADR_Message6:
                        strGetString = "デバイスがクローズできません。　\n\nサービスマンに連絡して下さい。";
                        break;
                    // Messages 7 and 8 give different recovery steps for a USB device error.
                    // Message 7 asks to reconnect the connector and restart the application, and
                    // message 8 to quit and restart the computer, so the caller must pick the id
                    // that matches the reported condition.
                    case (Int32)E_RESOURCEID.ADR_Message7:
                        strGetString = "ＵＳＢデバイスエラーです。　\n\nＵＳＢコネクタを一旦外し、再び接続してからアプリケーションを再起動してください。　\n\nもし繰り返し同じ状態が続くのであればサービスマンに連絡して下さい。";
                        break;
                    case (Int32)E_RESOURCEID.ADR_Message8:
                        strGetString = "ＵＳＢデバイスエラーです。　\nＡＤＲを終了し、ＰＣを再起動して下さい。　\n\nもし繰り返し同じ状態が続くのであればサービスマンに連絡して下さい。";
                        break;
                    // ADR_Message9 asks the operator to connect the sensor and run the operation
                    // again.
                    case (Int32)E_RESOURCEID.ADR_Message9:
                        strGetString = "センサが接続されていません。　\nセンサ接続後もう一度実行してくだださい。";
                        break;
                    // Messages 10 and 12 both report that a reference data file does not fit the
                    // exposure parameters; 12 names the pixel sensitivity correction that uses the
                    // file.
                    case (Int32)E_RESOURCEID.ADR_Message10:
                        strGetString = "演算処理エラーです。　\n参照データファイルと撮影パラメータが不適合です。　\n\nサービスマンに連絡して下さい。";
                        break;
                    case (Int32)E_RESOURCEID.ADR_Message11:
                        strGetString = "電源不足です。　\n\nしばらくしてもう一度実施して下さい。　\n\nもし繰り返し同じ状態が続くのであればサービスマンに連絡して下さい。";
                        break;
                    case (Int32)E_RESOURCEID.ADR_Message12:
                        strGetString = "画素間感度補正処理用参照データファイルエラー。　\n参照データファイルと撮影パラメータが不適合です。　\n\nサービスマンに連絡して下さい。";
                        break;
                    // Message13 says the USB connector may now be removed, and message14 reports
                    // low memory.
                    case (Int32)E_RESOURCEID.ADR_Message13:
                        strGetString = "ＵＳＢコネクタ取り外し可能です。";
                        break;
                    case (Int32)E_RESOURCEID.ADR_Message14:
                        strGetString = "メモリが足りません。";
                        break;
                    // ADR numbering jumps from 14 to 48. Message48 reports a failed temporary
                    // file, and 49 is the catch-all that asks for service contact at once.
                    case (Int32)E_RESOURCEID.ADR_Message48:
                        strGetString = "一時ファイルの作成でエラーが発生しました。";
                        break;
                    case (Int32)E_RESOURCEID.ADR_Message49:
                        strGetString = "不明なエラーが発生しました。　\n直ちにサービスマンに連絡して下さい。";
                        break;
                    // Digital_Ceph_Exposure0 to 30 supply the cephalometric exposure screen:
                    // title, voltage and current with units, mode caption, region names, patient
                    // classes, speed choices, full mode names and size labels.
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure0:
                        strGetString = "デジタルセファロ撮影";
                        break;
                    // Messages 1 to 4 repeat the voltage and current captions and units used for
                    // dental exposure, but as separate ids, so each copy is edited on its own.
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure1:
                        strGetString = "管電圧";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure2:
                        strGetString = "kV";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure3:
                        strGetString = "管電流";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure4:
                        strGetString = "mA";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure5:
                        strGetString = "撮影モード";
                        break;
                    // Ids 6 to 9 name the exposure region and 10 to 12 the patient class. Id 12 is
                    // written in half-width katakana in Japanese, which takes less width than the
                    // full-width text around it.
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure6:
                        strGetString = "パノラマ";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure7:
                        strGetString = "顎関節";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure8:
                        strGetString = "上顎洞";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure9:
                        strGetString = "セファロ";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure10:
                        strGetString = "小児";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure11:
                        strGetString = "成人";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure12:
                        strGetString = "ｵﾙｿ";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure13:
                        strGetString = "装置";
                        break;
                    // Ids 14 and 15 are the normal and short time choices that reappear inside the
                    // cephalo mode names of ids 25 and 26.
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure14:
                        strGetString = "通常";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure15:
                        strGetString = "短時間";
                        break;
                    // Ids 16 to 27 are full mode names built from region, duration and patient
                    // class; for example, id 17 is panorama, 12 seconds, adult. Each combination
                    // has its own id rather than being assembled from parts at run time.
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure16:
                        strGetString = "パノラマ12秒 小児";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure17:
                        strGetString = "パノラマ12秒 成人";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure18:
                        strGetString = "パノラマ12秒 オルソ";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure19:
                        strGetString = "パノラマ7秒 小児";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure20:
                        strGetString = "パノラマ7秒 成人";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure21:
                        strGetString = "パノラマ7秒 オルソ";
                        break;
                    // Ids 22 to 24 name the jaw joint and sinus modes, and 25 to 27 the lateral
                    // and frontal cephalo modes.
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure22:
                        strGetString = "顎関節 側面";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure23:
                        strGetString = "顎関節 正面";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure24:
                        strGetString = "上顎洞";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure25:
                        strGetString = "セファロ 側面 通常";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure26:
                        strGetString = "セファロ 側面 短時間";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure27:
                        strGetString = "セファロ 正面";
                        break;
                    // Ids 28 to 30 are size labels for large, medium and small, one character each
                    // in Japanese.
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure28:
                        strGetString = "大";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure29:
                        strGetString = "中";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure30:
                        strGetString = "小";
                        break;
                    // Setting and SettingMessage0 to 4 serve a settings dialog: title, bad input,
                    // confirm change, saved, not saved and a cancel caption.
                    case (Int32)E_RESOURCEID.Setting:
                        strGetString = "設定";
                        break;
                    case (Int32)E_RESOURCEID.SettingMessage0:
                        strGetString = "入力値が不正です";
                        break;
                    // The Japanese confirmation is split over two lines by \n, while the English
                    // text for this id stays on one line.
                    case (Int32)E_RESOURCEID.SettingMessage1:
                        strGetString = "設定値を変更します\nよろしいですか？";
                        break;
                    case (Int32)E_RESOURCEID.SettingMessage2:
                        strGetString = "設定を保存しました";
                        break;
                    case (Int32)E_RESOURCEID.SettingMessage3:
                        strGetString = "設定を保存できませんでした";
                        break;
                    case (Int32)E_RESOURCEID.SettingMessage4:
                        strGetString = "キャンセル";
                        break;
                    // SettingMessage10 to 14 caption the tomography options: the mode, one or
                    // three slices, and left or right.
                    case (Int32)E_RESOURCEID.SettingMessage10:
                        strGetString = "断層";
                        break;
                    case (Int32)E_RESOURCEID.SettingMessage11:
                        strGetString = "1枚";
                        break;
                    case (Int32)E_RESOURCEID.SettingMessage12:
                        strGetString = "3枚";
                        break;
                    case (Int32)E_RESOURCEID.SettingMessage13:
                        strGetString = "左";
                        break;
                    case (Int32)E_RESOURCEID.SettingMessage14:
                        strGetString = "右";
                        break;
                    // Dencal0 returns the same text as NeoCephError_531 in both languages, so a
                    // reader of the message cannot tell the two ids apart.
                    case (Int32)E_RESOURCEID.Dencal0:
                        strGetString = "カメラコンフィグファイルが見つかりません";
                        break;
                    // MiddlePanTypeDesc0 to 9 describe image input sources: panoramic and dental
                    // CCD sensors, the intra-oral camera, cephalo, an IP scanner, file import, a
                    // flatbed scanner, another dental sensor, video and plain dental.
                    // MiddlePanTypeDesc2 repeats the IntraOralCamera text.
                    case (Int32)E_RESOURCEID.MiddlePanTypeDesc0:
                        strGetString = "パノラマCCDセンサ";
                        break;
                    case (Int32)E_RESOURCEID.MiddlePanTypeDesc1:
                        strGetString = "デンタルCCDセンサ";
                        break;
                    case (Int32)E_RESOURCEID.MiddlePanTypeDesc2:
                        strGetString = "口腔内カメラ";
                        break;
                    case (Int32)E_RESOURCEID.MiddlePanTypeDesc3:
                        strGetString = "セファロ";
                        break;
                    case (Int32)E_RESOURCEID.MiddlePanTypeDesc4:
                        strGetString = "DENOPTIX(IP)スキャナ";
                        break;
                    case (Int32)E_RESOURCEID.MiddlePanTypeDesc5:
                        strGetString = "画像ファイルインポート";
                        break;
                    case (Int32)E_RESOURCEID.MiddlePanTypeDesc6:
                        strGetString = "フラッドヘッドスキャナ";
                        break;
                    case (Int32)E_RESOURCEID.MiddlePanTypeDesc7:
                        strGetString = "VISUALIXデンタルCCDセンサ";
                        break;
                    case (Int32)E_RESOURCEID.MiddlePanTypeDesc8:
                        strGetString = "動画";
                        break;
                    case (Int32)E_RESOURCEID.MiddlePanTypeDesc9:
                        strGetString = "デンタル";
                        break;
                    // PrintMessage0 to 4 report the outcome of a save: saved, cancelled, disk
                    // full, cannot save, and a confirmation before discarding the captured image.
                    case (Int32)E_RESOURCEID.PrintMessage0:
                        strGetString = "画像を保存しました";
                        break;
                    case (Int32)E_RESOURCEID.PrintMessage1:
                        strGetString = "画像保存をキャンセルしました";
                        break;
                    case (Int32)E_RESOURCEID.PrintMessage2:
                        strGetString = "ディスク容量が不足しています";
                        break;
                    case (Int32)E_RESOURCEID.PrintMessage3:
                        strGetString = "保存できません";
                        break;
                    case (Int32)E_RESOURCEID.PrintMessage4:
                        strGetString = "撮影画像を破棄します。　\nよろしいですか？";
                        break;
                    // The three save captions differ only in modality: panoramic, cephalometric
                    // and dental.
                    case (Int32)E_RESOURCEID.SaveImagePanMessage0:
                        strGetString = "パノラマ保存";
                        break;
                    case (Int32)E_RESOURCEID.SaveImageCephMessage1:
                        strGetString = "セファロ保存";
                        break;
                    case (Int32)E_RESOURCEID.SaveImageIntraMessage2:
                        strGetString = "デンタル保存";
                        break;
                    // UNIT_MANAGER1 to 9 cover the database connection, equipment information from
                    // the settings file, program start and end notices, video board setup, and a
                    // limit on stored videos.
                    case (Int32)E_RESOURCEID.UNIT_MANAGER1:
                        strGetString = "データベースエラー";
                        break;
                    // UNIT_MANAGER2 and 3 separate a failed database connection from missing
                    // equipment information; 3 asks on its second line to check the settings file.
                    case (Int32)E_RESOURCEID.UNIT_MANAGER2:
                        strGetString = "データベースに接続できません";
                        break;
                    case (Int32)E_RESOURCEID.UNIT_MANAGER3:
                        strGetString = "機器情報を取得できません\n（設定ファイルを確認してください)";
                        break;
                    // UNIT_MANAGER4 and 5 are start and end notices for the exposure program.
                    case (Int32)E_RESOURCEID.UNIT_MANAGER4:
                        strGetString = "撮影プログラム起動";
                        break;
                    case (Int32)E_RESOURCEID.UNIT_MANAGER5:
                        strGetString = "撮影プログラム終了";
                        break;
                    case (Int32)E_RESOURCEID.UNIT_MANAGER6:
                        strGetString = "機器情報取得エラー";
                        break;
                    case (Int32)E_RESOURCEID.UNIT_MANAGER7:
                        strGetString = "該当操作情報なし";
                        break;
                    // UNIT_MANAGER8 reports a failed video board setup, and 9 says that no more
                    // videos can be saved.
                    case (Int32)E_RESOURCEID.UNIT_MANAGER8:
                        strGetString = "ビデオボード初期化エラー";
                        break;
                    case (Int32)E_RESOURCEID.UNIT_MANAGER9:
                        strGetString = "これ以上動画を保存できません";
                        break;
                    // IntraOralCCD_Message0 to 14 guide the operator through sensor detection and
                    // placement, including which side of the unit to attach it to and which button
                    // to press afterwards.
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message0:
                        strGetString = "初期化エラーです。";
                        break;
                    // This Japanese string breaks the line with \r\n while its neighbours use \n,
                    // and the English string for the same id uses \n. A MessageBox shows either
                    // form as one line break.
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message1:
                        strGetString = "装置の電源、センサの接続を確認して下さい。\r\n復旧しない場合は、サービスマンに連絡して下さい。";
                        break;
                    // Messages 2 to 4 go with sensor recognition: wait, the unit may be unpowered,
                    // then check again.
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message2:
                        strGetString = "センサを認識中です。しばらくお待ち下さい。";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message3:
                        strGetString = "装置の電源が入っていない可能性があります。";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message4:
                        strGetString = "再度確認を行って下さい。";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message5:
                        strGetString = "センサが接続されています。";
                        break;
                    // Messages 5 and 6 go together: the sensor is attached, so remove it and press
                    // the FPD button again. Messages 7 and 8 do the same for the head support and
                    // the CCD button.
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message6:
                        strGetString = "センサを取り外し、再度FPDボタンを押して下さい。";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message7:
                        strGetString = "ヘッドサポートが接続されています。";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message8:
                        strGetString = "ヘッドサポートを取り外し、再度CCDボタンを押して下さい。。";
                        break;
                    // Messages 9 and 10 ask for the sensor on the panoramic or the cephalo side;
                    // 13 and 14 add pressing reset after moving it.
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message9:
                        strGetString = "センサをパノラマ側に接続してください。";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message10:
                        strGetString = "センサをセファロ側に接続してください。";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message11:
                        strGetString = "センサが接続されていません。センサを接続して下さい。";
                        break;
                    // Message12 only asks for the head support to be removed, without naming a
                    // button to press after it.
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message12:
                        strGetString = "ヘッドサポートを取り外して下さい。";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message13:
                        strGetString = "センサをセファロ側に接続し、リセットボタンを押して下さい。";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message14:
                        strGetString = "センサをパノラマ側に接続し、リセットボタンを押して下さい。";
                        break;
                    // IntraOralCCD_Message15 is a region caption for the carpus rather than a
                    // message, although it sits in this message group.
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message15:
                        strGetString = "手根骨";
                        break;
                    // Messages 16 to 22 report required files that were not found: the
                    // communication DLL, FPGA and microcontroller programs, the cephalo FPGA
                    // program, two calibration files and the defect correction data. Message 23 is
                    // a bare caption usable as a dialog title.
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message16:
                        strGetString = "通信制御用DLLファイルが見つかりません";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message17:
                        strGetString = "FPGAプログラムファイルが見つかりません";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message18:
                        strGetString = "マイコンプログラムファイルが見つかりません";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message19:
                        strGetString = "セファロ用FPGAプログラムファイルが見つかりません";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message20:
                        strGetString = "パノラマ用キャリブレーションファイルが見つかりません";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message21:
                        strGetString = "セファロ用キャリブレーションファイルが見つかりません";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message22:
                        strGetString = "傷補正データファイルが見つかりません";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message23:
                        strGetString = "エラー";
                        break;
                    // MainWindow1 and 2 caption the adjustment panel and the equipment settings
                    // view.
                    case (Int32)E_RESOURCEID.MainWindow1:
                        strGetString = "調整パネル";
                        break;
                    case (Int32)E_RESOURCEID.MainWindow2:
                        strGetString = "装置設定";
                        break;
                    // CephSetting1 to 19 are captions and notices of the equipment settings view,
                    // covering the arm angle, cooling, offsets, exhibition mode, auto power off,
                    // save progress, collimator and preheat.
                    case (Int32)E_RESOURCEID.CephSetting1:
                        strGetString = "アーム角度";
                        break;
                    // CephSetting2 to 6 caption cooling and the offset group for tube voltage,
                    // tube current and beam.
                    case (Int32)E_RESOURCEID.CephSetting2:
                        strGetString = "クーリング";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting3:
                        strGetString = "オフセット";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting4:
                        strGetString = "管電圧オフセット";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting5:
                        strGetString = "管電流オフセット";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting6:
                        strGetString = "ビームオフセット";
                        break;
                    // CephSetting7 and 8 caption exhibition mode and automatic power off.
                    case (Int32)E_RESOURCEID.CephSetting7:
                        strGetString = "展示会";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting8:
                        strGetString = "自動電源遮断";
                        break;
                    // CephSetting9 notes that values held in the ini file are written. The English
                    // text only names the ini file's setting value and leaves out the write.
                    case (Int32)E_RESOURCEID.CephSetting9:
                        strGetString = "※iniファイルで保持している値を書き込みます";
                        break;
                    // CephSetting10 is a none choice, and 11 is a save progress notice.
                    case (Int32)E_RESOURCEID.CephSetting10:
                        strGetString = "なし";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting11:
                        strGetString = "保存中です";
                        break;
                    // CephSetting12 and CephSetting19 are failure notices among captions, so an
                    // id's prefix does not tell whether its text is a label or an error.
                    case (Int32)E_RESOURCEID.CephSetting12:
                        strGetString = "サムネイル画像の作成に失敗しました";
                        break;
                    // CephSetting13 to 18 caption the Y and R axis offsets, collimator, current
                    // multiplier, preheat and tomography settings.
                    case (Int32)E_RESOURCEID.CephSetting13:
                        strGetString = "Y軸オフセット";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting14:
                        strGetString = "R軸オフセット";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting15:
                        strGetString = "コリメータ";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting16:
                        strGetString = "管電流乗算値";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting17:
                        strGetString = "プリヒート";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting18:
                        strGetString = "断層の設定";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting19:
                        strGetString = "傷補正データのフォルダが見つかりません";
                        break;
                    // CephModeCtrl0 and 1 report failures to fetch an image and the sensor id.
                    case (Int32)E_RESOURCEID.CephModeCtrl0:
                        strGetString = "画像の取得に失敗しました";
                        break;
                    case (Int32)E_RESOURCEID.CephModeCtrl1:
                        strGetString = "センサーIDの取得に失敗しました";
                        break;
                    // MiddlePan0 to 2 go with moving the unit to the panoramic origin and asking
                    // for the sensor on the right side before OK is pressed.
                    case (Int32)E_RESOURCEID.MiddlePan0:
                        strGetString = "パノラマ原点位置に移動します";
                        break;
                    case (Int32)E_RESOURCEID.MiddlePan1:
                        strGetString = "センサをパノラマ側に接続し\nOKボタンを押して下さい";
                        break;
                    case (Int32)E_RESOURCEID.MiddlePan2:
                        strGetString = "センサをセファロ側に接続し\nOKボタンを押してください";
                        break;
                    // CPC00 to 13 caption the tomography collimator, left, right and arm origin
                    // settings. They also report a failed window handle lookup and a missing
                    // calibration file, and name the front, lateral and bite-wing modes with their
                    // durations.
                    case (Int32)E_RESOURCEID.CPC00:
                        strGetString = "断層コリメータ";
                        break;
                    // CPC01 and CPC02 caption left and right tomography, in parallel with the left
                    // and right texts of SettingMessage13 and 14.
                    case (Int32)E_RESOURCEID.CPC01:
                        strGetString = "断層左";
                        break;
                    case (Int32)E_RESOURCEID.CPC02:
                        strGetString = "断層右";
                        break;
                    case (Int32)E_RESOURCEID.CPC03:
                        strGetString = "アーム原点角度";
                        break;
                    case (Int32)E_RESOURCEID.CPC04:
                        strGetString = "ウィンドウハンドルの取得に失敗しました";
                        break;
                    case (Int32)E_RESOURCEID.CPC05:
                        strGetString = "正面";
                        break;
                    // CPC06 is the same ASCII text in both branches.
                    case (Int32)E_RESOURCEID.CPC06:
                        strGetString = "BiteWing";
                        break;
                    case (Int32)E_RESOURCEID.CPC07:
                        strGetString = "キャリブデータファイルが見つかりません";
                        break;
                    // CPC08 is a seconds unit: a kanji in Japanese and sec in English.
                    case (Int32)E_RESOURCEID.CPC08:
                        strGetString = "秒";
                        break;
                    case (Int32)E_RESOURCEID.CPC09:
                        strGetString = "側面";
                        break;
                    // CPC10 to 13 follow the same duration and patient class pattern as
                    // Digital_Ceph_Exposure16 to 21, here for bite-wing mode and without an ortho
                    // variant.
                    case (Int32)E_RESOURCEID.CPC10:
                        strGetString = "BiteWing12秒 小児";
                        break;
                    case (Int32)E_RESOURCEID.CPC11:
                        strGetString = "BiteWing12秒 成人";
                        break;
                    case (Int32)E_RESOURCEID.CPC12:
                        strGetString = "BiteWing7秒 小児";
                        break;
                    case (Int32)E_RESOURCEID.CPC13:
                        strGetString = "BiteWing7秒 成人";
                        break;
                    // E00 to E100 are device error codes. E01 to E11 name hardware and link
                    // failures and E13 to E20 describe busy or position states. E00, E12 and E21
                    // to E100 return a generic undefined-error text ending with their own number,
                    // so E57 gives text ending in e57 and E00 gives e0.
                    case (Int32)E_RESOURCEID.E00:
                        strGetString = "定義されていないエラーです e0";
                        break;
                    // E01 to E08 name the unit's drives and parts by text: primary collimator,
                    // head, inverter, tube temperature, Y axis, rotation, indicator and cephalo
                    // motors.
                    case (Int32)E_RESOURCEID.E01:
                        strGetString = "第一コリメータモーター異常";
                        break;
                    case (Int32)E_RESOURCEID.E02:
                        strGetString = "ヘッドモーター異常";
                        break;
                    case (Int32)E_RESOURCEID.E03:
                        strGetString = "インバータ異常";
                        break;
                    case (Int32)E_RESOURCEID.E04:
                        strGetString = "管球温度異常";
                        break;
                    case (Int32)E_RESOURCEID.E05:
                        strGetString = "Y軸モータ異常";
                        break;
                    case (Int32)E_RESOURCEID.E06:
                        strGetString = "ローテーションモーター異常";
                        break;
                    case (Int32)E_RESOURCEID.E07:
                        strGetString = "インジケータモーター異常";
                        break;
                    case (Int32)E_RESOURCEID.E08:
                        strGetString = "セファロモーター異常";
                        break;
                    // E09 reports the X-ray switch, the hand switch that fires the exposure.
                    case (Int32)E_RESOURCEID.E09:
                        strGetString = "X-ray SW異常";
                        break;
                    // E10 and E11 separate the link between the main and motor CPUs from the link
                    // between the PC and the main CPU.
                    case (Int32)E_RESOURCEID.E10:
                        strGetString = "MAIN CPU - MOTOR CPU間 通信異常";
                        break;
                    case (Int32)E_RESOURCEID.E11:
                        strGetString = "パソコン - MAIN CPU間 通信異常";
                        break;
                    // E12 sits among the named codes but carries the generic text, ending in e12.
                    case (Int32)E_RESOURCEID.E12:
                        strGetString = "定義されていないエラーです e12";
                        break;
                    // E13 to E17 read as busy states rather than failures: test mode, device mode,
                    // collimator head moving, ready, and initialising.
                    case (Int32)E_RESOURCEID.E13:
                        strGetString = "テストモード中";
                        break;
                    case (Int32)E_RESOURCEID.E14:
                        strGetString = "デバイスモード中";
                        break;
                    case (Int32)E_RESOURCEID.E15:
                        strGetString = "コリメータヘッド動作中";
                        break;
                    case (Int32)E_RESOURCEID.E16:
                        strGetString = "レディ中";
                        break;
                    case (Int32)E_RESOURCEID.E17:
                        strGetString = "初期化中";
                        break;
                    // E18 and E19 repeat the texts of Panoramic_Capture_Message81 and 61, asking
                    // for reset when the unit is away from the cephalo or origin position.
                    case (Int32)E_RESOURCEID.E18:
                        strGetString = "装置がセファロ位置にありません。　リセットを押して下さい。";
                        break;
                    case (Int32)E_RESOURCEID.E19:
                        strGetString = "装置が原点位置にありません。　リセットを押して下さい。";
                        break;
                    // From E21 through E100 every case has the same shape. The number in the text
                    // is typed by hand and is not derived from the id, so a renamed or reassigned
                    // code needs its suffix edited too.
                    case (Int32)E_RESOURCEID.E20:
                        strGetString = "レディコマンド：停止動作中";
                        break;
                    case (Int32)E_RESOURCEID.E21:
                        strGetString = "定義されていないエラーです e21";
                        break;
                    case (Int32)E_RESOURCEID.E22:
                        strGetString = "定義されていないエラーです e22";
                        break;
                    case (Int32)E_RESOURCEID.E23:
                        strGetString = "定義されていないエラーです e23";
                        break;
                    case (Int32)E_RESOURCEID.E24:
                        strGetString = "定義されていないエラーです e24";
                        break;
                    case (Int32)E_RESOURCEID.E25:
                        strGetString = "定義されていないエラーです e25";
                        break;
                    case (Int32)E_RESOURCEID.E26:
                        strGetString = "定義されていないエラーです e26";
                        break;
                    case (Int32)E_RESOURCEID.E27:
                        strGetString = "定義されていないエラーです e27";
                        break;
                    case (Int32)E_RESOURCEID.E28:
                        strGetString = "定義されていないエラーです e28";
                        break;
                    case (Int32)E_RESOURCEID.E29:
                        strGetString = "定義されていないエラーです e29";
                        break;
                    case (Int32)E_RESOURCEID.E30:
                        strGetString = "定義されていないエラーです e30";
                        break;
                    case (Int32)E_RESOURCEID.E31:
                        strGetString = "定義されていないエラーです e31";
                        break;
                    case (Int32)E_RESOURCEID.E32:
                        strGetString = "定義されていないエラーです e32";
                        break;
                    case (Int32)E_RESOURCEID.E33:
                        strGetString = "定義されていないエラーです e33";
                        break;
                    case (Int32)E_RESOURCEID.E34:
                        strGetString = "定義されていないエラーです e34";
                        break;
                    case (Int32)E_RESOURCEID.E35:
                        strGetString = "定義されていないエラーです e35";
                        break;
                    case (Int32)E_RESOURCEID.E36:
                        strGetString = "定義されていないエラーです e36";
                        break;
                    case (Int32)E_RESOURCEID.E37:
                        strGetString = "定義されていないエラーです e37";
                        break;
                    case (Int32)E_RESOURCEID.E38:
                        strGetString = "定義されていないエラーです e38";
                        break;
                    case (Int32)E_RESOURCEID.E39:
                        strGetString = "定義されていないエラーです e39";
                        break;
                    case (Int32)E_RESOURCEID.E40:
                        strGetString = "定義されていないエラーです e40";
                        break;
                    case (Int32)E_RESOURCEID.E41:
                        strGetString = "定義されていないエラーです e41";
                        break;
                    case (Int32)E_RESOURCEID.E42:
                        strGetString = "定義されていないエラーです e42";
                        break;
                    case (Int32)E_RESOURCEID.E43:
                        strGetString = "定義されていないエラーです e43";
                        break;
                    case (Int32)E_RESOURCEID.E44:
                        strGetString = "定義されていないエラーです e44";
                        break;
                    case (Int32)E_RESOURCEID.E45:
                        strGetString = "定義されていないエラーです e45";
                        break;
                    case (Int32)E_RESOURCEID.E46:
                        strGetString = "定義されていないエラーです e46";
                        break;
                    case (Int32)E_RESOURCEID.E47:
                        strGetString = "定義されていないエラーです e47";
                        break;
                    case (Int32)E_RESOURCEID.E48:
                        strGetString = "定義されていないエラーです e48";
                        break;
                    case (Int32)E_RESOURCEID.E49:
                        strGetString = "定義されていないエラーです e49";
                        break;
                    case (Int32)E_RESOURCEID.E50:
                        strGetString = "定義されていないエラーです e50";
                        break;
                    case (Int32)E_RESOURCEID.E51:
                        strGetString = "定義されていないエラーです e51";
                        break;
                    case (Int32)E_RESOURCEID.E52:
                        strGetString = "定義されていないエラーです e52";
                        break;
                    case (Int32)E_RESOURCEID.E53:
                        strGetString = "定義されていないエラーです e53";
                        break;
                    case (Int32)E_RESOURCEID.E54:
                        strGetString = "定義されていないエラーです e54";
                        break;
                    case (Int32)E_RESOURCEID.E55:
                        strGetString = "定義されていないエラーです e55";
                        break;
                    case (Int32)E_RESOURCEID.E56:
                        strGetString = "定義されていないエラーです e56";
                        break;
                    case (Int32)E_RESOURCEID.E57:
                        strGetString = "定義されていないエラーです e57";
                        break;
                    case (Int32)E_RESOURCEID.E58:
                        strGetString = "定義されていないエラーです e58";
                        break;
                    case (Int32)E_RESOURCEID.E59:
                        strGetString = "定義されていないエラーです e59";
                        break;
                    case (Int32)E_RESOURCEID.E60:
                        strGetString = "定義されていないエラーです e60";
                        break;
                    case (Int32)E_RESOURCEID.E61:
                        strGetString = "定義されていないエラーです e61";
                        break;
                    case (Int32)E_RESOURCEID.E62:
                        strGetString = "定義されていないエラーです e62";
                        break;
                    case (Int32)E_RESOURCEID.E63:
                        strGetString = "定義されていないエラーです e63";
                        break;
                    case (Int32)E_RESOURCEID.E64:
                        strGetString = "定義されていないエラーです e64";
                        break;
                    case (Int32)E_RESOURCEID.E65:
                        strGetString = "定義されていないエラーです e65";
                        break;
                    case (Int32)E_RESOURCEID.E66:
                        strGetString = "定義されていないエラーです e66";
                        break;
                    case (Int32)E_RESOURCEID.E67:
                        strGetString = "定義されていないエラーです e67";
                        break;
                    case (Int32)E_RESOURCEID.E68:
                        strGetString = "定義されていないエラーです e68";
                        break;
                    case (Int32)E_RESOURCEID.E69:
                        strGetString = "定義されていないエラーです e69";
                        break;
                    case (Int32)E_RESOURCEID.E70:
                        strGetString = "定義されていないエラーです e70";
                        break;
                    case (Int32)E_RESOURCEID.E71:
                        strGetString = "定義されていないエラーです e71";
                        break;
                    case (Int32)E_RESOURCEID.E72:
                        strGetString = "定義されていないエラーです e72";
                        break;
                    case (Int32)E_RESOURCEID.E73:
                        strGetString = "定義されていないエラーです e73";
                        break;
                    case (Int32)E_RESOURCEID.E74:
                        strGetString = "定義されていないエラーです e74";
                        break;
                    case (Int32)E_RESOURCEID.E75:
                        strGetString = "定義されていないエラーです e75";
                        break;
                    case (Int32)E_RESOURCEID.E76:
                        strGetString = "定義されていないエラーです e76";
                        break;
                    case (Int32)E_RESOURCEID.E77:
                        strGetString = "定義されていないエラーです e77";
                        break;
                    case (Int32)E_RESOURCEID.E78:
                        strGetString = "定義されていないエラーです e78";
                        break;
                    case (Int32)E_RESOURCEID.E79:
                        strGetString = "定義されていないエラーです e79";
                        break;
                    case (Int32)E_RESOURCEID.E80:
                        strGetString = "定義されていないエラーです e80";
                        break;
                    case (Int32)E_RESOURCEID.E81:
                        strGetString = "定義されていないエラーです e81";
                        break;
                    case (Int32)E_RESOURCEID.E82:
                        strGetString = "定義されていないエラーです e82";
                        break;
                    case (Int32)E_RESOURCEID.E83:
                        strGetString = "定義されていないエラーです e83";
                        break;
                    case (Int32)E_RESOURCEID.E84:
                        strGetString = "定義されていないエラーです e84";
                        break;
                    case (Int32)E_RESOURCEID.E85:
                        strGetString = "定義されていないエラーです e85";
                        break;
                    case (Int32)E_RESOURCEID.E86:
                        strGetString = "定義されていないエラーです e86";
                        break;
                    case (Int32)E_RESOURCEID.E87:
                        strGetString = "定義されていないエラーです e87";
                        break;
                    case (Int32)E_RESOURCEID.E88:
                        strGetString = "定義されていないエラーです e88";
                        break;
                    case (Int32)E_RESOURCEID.E89:
                        strGetString = "定義されていないエラーです e89";
                        break;
                    case (Int32)E_RESOURCEID.E90:
                        strGetString = "定義されていないエラーです e90";
                        break;
                    case (Int32)E_RESOURCEID.E91:
                        strGetString = "定義されていないエラーです e91";
                        break;
                    case (Int32)E_RESOURCEID.E92:
                        strGetString = "定義されていないエラーです e92";
                        break;
                    case (Int32)E_RESOURCEID.E93:
                        strGetString = "定義されていないエラーです e93";
                        break;
                    case (Int32)E_RESOURCEID.E94:
                        strGetString = "定義されていないエラーです e94";
                        break;
                    case (Int32)E_RESOURCEID.E95:
                        strGetString = "定義されていないエラーです e95";
                        break;
                    case (Int32)E_RESOURCEID.E96:
                        strGetString = "定義されていないエラーです e96";
                        break;
                    case (Int32)E_RESOURCEID.E97:
                        strGetString = "定義されていないエラーです e97";
                        break;
                    case (Int32)E_RESOURCEID.E98:
                        strGetString = "定義されていないエラーです e98";
                        break;
                    case (Int32)E_RESOURCEID.E99:
                        strGetString = "定義されていないエラーです e99";
                        break;
                    case (Int32)E_RESOURCEID.E100:
                        strGetString = "定義されていないエラーです e100";
                        break;
                    // NeoCephError_507 returns the same text as E00, ending in e0, so the message
                    // alone does not show which of the two ids was passed.
                    case (Int32)E_RESOURCEID.NeoCephError_507:
                        strGetString = "定義されていないエラーです e0";
                        break;
                    // The Japanese text for 508 asks the user to check the sensor IP after
                    // communication fails; the English text for this id says only that the sensor
                    // is not connected.
                    case (Int32)E_RESOURCEID.NeoCephError_508:
                        strGetString = "センサとの通信が出来ません。\nセンサIPを確認して下さい。";
                        break;
                    // Ids 513 to 518 name the library calls that failed. 513 and 517 return the
                    // same Japanese text, while the English branch gives them distinct
                    // constant-style names.
                    case (Int32)E_RESOURCEID.NeoCephError_513:
                        strGetString = "LoadFromXML() fails";
                        break;
                    case (Int32)E_RESOURCEID.NeoCephError_514:
                        strGetString = "ERR_SET_IP_ON_CONNECT";
                        break;
                    // Ids 515 and 516 name the camera search and creation calls, and 518 the call
                    // that pushes settings to the camera.
                    case (Int32)E_RESOURCEID.NeoCephError_515:
                        strGetString = "FindCamera() fails";
                        break;
                    case (Int32)E_RESOURCEID.NeoCephError_516:
                        strGetString = "CreateCamera() fails";
                        break;
                    case (Int32)E_RESOURCEID.NeoCephError_517:
                        strGetString = "LoadFromXML() fails";
                        break;
                    case (Int32)E_RESOURCEID.NeoCephError_518:
                        strGetString = "UpdateToCamera() fails";
                        break;
                    // NeoCephError_531 repeats Dencal0's text, a camera config file not found.
                    case (Int32)E_RESOURCEID.NeoCephError_531:
                        strGetString = "カメラコンフィグファイルが見つかりません";
                        break;
                    // NeoCephError_1003 says initialisation failed and the exposure program will
                    // close; closing is left to the caller.
                    case (Int32)E_RESOURCEID.NeoCephError_1003:
                        strGetString = "初期化に失敗しました。\n撮影プログラムを終了します。";
                        break;
                    // DENODDIAG29 to 31 report a missing data folder, too few data files in it,
                    // and a failed read of the device table.
                    case (Int32)E_RESOURCEID.DENODDIAG29:
                        strGetString = "MAX_DATAフォルダが見つかりません";
                        break;
                    case (Int32)E_RESOURCEID.DENODDIAG30:
                        strGetString = "MAX_DATAファイルの数が足りません";
                        break;
                    case (Int32)E_RESOURCEID.DENODDIAG31:
                        strGetString = "デバイステーブルからデータを取得出来ませんでした";
                        break;
                    // E_NEOERR ids begin again here. NeoErrSuccess still maps to text, so a caller
                    // that shows the message for every return code displays a success word rather
                    // than nothing.
                    case (Int32)E_NEOERR.NeoErrSuccess:
                        strGetString = "成功";
                        break;
                    // These overflow errors cover the patient id, name, birth date, postal code,
                    // address, telephone and note. The texts say that a limit was exceeded but do
                    // not state the limit.
                    case (Int32)E_NEOERR.NeoErrPatIdOver:
                        strGetString = "患者IDが指定桁数超過";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatNameOver:
                        strGetString = "患者名が指定桁数超過";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatBirOver:
                        strGetString = "生年月日が指定桁数超過";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatPoscOver:
                        strGetString = "郵便番号が桁数超過";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatLocaOver:
                        strGetString = "住所が桁数超過";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatTelOver:
                        strGetString = "電話番号が桁数超過";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatOtoOver:
                        strGetString = "備考が桁数超過";
                        break;
                    // NeoErrPatOtoNo returns a single space while its neighbours have text, so
                    // showing it gives a blank but non-empty message.
                    case (Int32)E_NEOERR.NeoErrPatOtoNo:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatOtoOther:
                        strGetString = "入力パラメタが不正";
                        break;
                    // These errors report malformed patient fields. The id, postal code and
                    // telephone are called wrong when they are not numeric, and name, birth date
                    // and sex only abnormal.
                    case (Int32)E_NEOERR.NeoErrPatPatIdWrong:
                        strGetString = "患者IDが異常（数字ではない）";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatPatNameWrong:
                        strGetString = "患者名が異常";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatPatBirWrong:
                        strGetString = "生年月日が異常";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatPatSexWrong:
                        strGetString = "性別値が異常";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatPoscWrong:
                        strGetString = "郵便番号が不正（数字ではない）";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatTelWrong:
                        strGetString = "電話番号が不正（数字ではない）";
                        break;
                    // NeoErrPatKeyWrong, NeoErrPatPatIdWrongMinus and NeoErrPatIntOrgImgPathWrong
                    // are single spaces in both branches, while NeoErrPatKeyNotIn and
                    // NeoErrPatKeyNumWrong have text.
                    case (Int32)E_NEOERR.NeoErrPatKeyNotIn:
                        strGetString = "キーが入力されていません";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatKeyWrong:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatKeyNumWrong:
                        strGetString = "患者ID（内部）が数値ではない";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatPatIdWrongMinus:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatIntOrgImgPathWrong:
                        strGetString = " ";
                        break;
                    // The path errors name which stored path was rejected: general, face image,
                    // original image, thumbnail, marker, print data, CSV and error log.
                    case (Int32)E_NEOERR.NeoErrFilePath:
                        strGetString = "ファイルパスが不正";
                        break;
                    case (Int32)E_NEOERR.NeoErrFaceImgPath:
                        strGetString = "顔画像ファイルパスが不正";
                        break;
                    case (Int32)E_NEOERR.NeoErrOrgImgPath:
                        strGetString = "原画像ファイルパスが不正";
                        break;
                    case (Int32)E_NEOERR.NeoErrThumImgPath:
                        strGetString = "サムネイルファイルパスが不正";
                        break;
                    case (Int32)E_NEOERR.NeoErrMarkImgPath:
                        strGetString = "マーカーファイルパスが不正";
                        break;
                    case (Int32)E_NEOERR.NeoErrPrnImgPath:
                        strGetString = "印刷データファイルパスが不正";
                        break;
                    case (Int32)E_NEOERR.NeoimgCSV:
                        strGetString = "CSVファイルパスが不正";
                        break;
                    case (Int32)E_NEOERR.NeoErrErrLogPath:
                        strGetString = "エラーログ出力先ファイルパスが不正";
                        break;
                    // NeoErrTriCreadWrong and NeoErrTriGruidWrong return a single space.
                    case (Int32)E_NEOERR.NeoErrTriCreadWrong:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoErrTriGruidWrong:
                        strGetString = " ";
                        break;
                    // The Japanese text names the kana form of the patient's name, separately from
                    // NeoErrPatNameOver. The English text for it matches the plain name text apart
                    // from a trailing period.
                    case (Int32)E_NEOERR.NeoErrPatKanaNameOver:
                        strGetString = "カナ氏名が桁数超過";
                        break;
                    // The two PC-name limits refer to the PC that issues an instruction and the PC
                    // that receives it.
                    case (Int32)E_NEOERR.NeoErrOtoMotPcNameOver:
                        strGetString = "指示元PC名が桁数超過";
                        break;
                    case (Int32)E_NEOERR.NeoErrOtoSakiPcNameOver:
                        strGetString = "指示先PC名が桁数超過";
                        break;
                    // Every NeoOto case from here through NeoOtoPhotoFilterListWriteWrong returns
                    // a single space, so these setting read and write codes have non-empty but
                    // blank text.
                    case (Int32)E_NEOERR.NeoOtoMotoPcNameGet:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoSakiPcNameGet:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoA23Get:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoAWatGet:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoTelSetGet:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoBGetg:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoMechGetListC:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoNoKindGet:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoFutUpAllGet:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoIninameGet:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoInininumGet:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoPhotoFilterListGet:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoA23WriteWrong:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoTelSetWriteWrong:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoInininumWirteWrong:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoPhotoFilterListWriteWrong:
                        strGetString = " ";
                        break;
                    // These ids report that a table has no record: patient, exposure, analysis,
                    // operation, contents, input device master, reference list, folder, layout,
                    // print history and print layout.
                    case (Int32)E_NEOERR.NeoFoldParentGet:
                        strGetString = "患者情報にレコードがない";
                        break;
                    case (Int32)E_NEOERR.NeoFoldPhotoGet:
                        strGetString = "撮影情報にレコードがない";
                        break;
                    case (Int32)E_NEOERR.NeoFoldAnalyGet:
                        strGetString = "解析情報にレコードがない";
                        break;
                    case (Int32)E_NEOERR.NeoFoldOperGet:
                        strGetString = "操作情報にレコードがない";
                        break;
                    case (Int32)E_NEOERR.NeoCntTblGet:
                        strGetString = "コンテンツにレコードがない";
                        break;
                    case (Int32)E_NEOERR.NeoInputTblGet:
                        strGetString = "画像入力機器マスタにレコードがない";
                        break;
                    case (Int32)E_NEOERR.NeoReferencesData:
                        strGetString = "参照リストにレコードがない";
                        break;
                    case (Int32)E_NEOERR.NeoFolderInf:
                        strGetString = "フォルダ情報にレコードがない";
                        break;
                    case (Int32)E_NEOERR.NeoFolderDetailInf:
                        strGetString = "フォルダ詳細情報にレコードがない";
                        break;
                    case (Int32)E_NEOERR.NeoLayoutInf:
                        strGetString = "レイアウト情報にレコードがない";
                        break;
                    case (Int32)E_NEOERR.NeoLayoutDetailInf:
                        strGetString = "レイアウト詳細情報にレコードがない";
                        break;
                    case (Int32)E_NEOERR.NeoPrintCurInf:
                        strGetString = "印刷履歴にレコードがない";
                        break;
                    case (Int32)E_NEOERR.NeoPrintLayout:
                        strGetString = "印刷レイアウト情報にレコードがない";
                        break;
                    case (Int32)E_NEOERR.NeoPrintLayoutdetail:
                        strGetString = "印刷レイアウト詳細情報にレコードがない";
                        break;
                    // Of the NeoArcDB ids, only NeoArcDBGetLogInf has text; the others return a
                    // single space.
                    case (Int32)E_NEOERR.NeoArcDBGetLogInf:
                        strGetString = "オペレーションログにレコードがない";
                        break;
                    case (Int32)E_NEOERR.NeoArcDBDelLogInf:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoArcDBArcLogInf:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoArcDBGetMaxListNum:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoArcDBArchType:
                        strGetString = " ";
                        break;
                    // NeoSecSearchLogToTime reports a sequence number passing the largest id.
                    // NeoErrSequenceOver describes the same condition further down, in two lines.
                    case (Int32)E_NEOERR.NeoSecSearchLogToTime:
                        strGetString = "シーケンス番号がIDの最大値を超えた";
                        break;
                    // NeoSc0 to NeoSc11 return a single space. No case here names NeoSc4 or
                    // NeoSc5, so such ids would return the empty string instead.
                    case (Int32)E_NEOERR.NeoSc0:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoSc1:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoSc2:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoSc3:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoSc6:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoSc7:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoSc8:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoSc9:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoSc10:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoSc11:
                        strGetString = " ";
                        break;
                    // NeoFDBError_535 to 545 are database engine conditions. They cover memory,
                    // record position, the first and last record, several records where one was
                    // expected, duplicate, in-use and missing records, open state, and a general
                    // error.
                    case (Int32)E_NEOERR.NeoFDBError_535:
                        strGetString = "メモリが足りません";
                        break;
                    case (Int32)E_NEOERR.NeoFDBError_536:
                        strGetString = "不正なレコード位置";
                        break;
                    case (Int32)E_NEOERR.NeoFDBError_537:
                        strGetString = "レコードの始端";
                        break;
                    case (Int32)E_NEOERR.NeoFDBError_538:
                        strGetString = "レコードの終端";
                        break;
                    // Id 539 rejects several records selected where one was expected; 540 to 542
                    // report a duplicate record, a record in use and a missing record.
                    case (Int32)E_NEOERR.NeoFDBError_539:
                        strGetString = "単一レコードが対象の処理で複数レコードが選択された";
                        break;
                    case (Int32)E_NEOERR.NeoFDBError_540:
                        strGetString = "既登録のレコード";
                        break;
                    case (Int32)E_NEOERR.NeoFDBError_541:
                        strGetString = "使用中のレコード";
                        break;
                    case (Int32)E_NEOERR.NeoFDBError_542:
                        strGetString = "存在しないレコード";
                        break;
                    // Ids 543 and 544 cover the database open state both ways, not yet open and
                    // already open.
                    case (Int32)E_NEOERR.NeoFDBError_543:
                        strGetString = "データベースがオープンされていない";
                        break;
                    case (Int32)E_NEOERR.NeoFDBError_544:
                        strGetString = "データベースが既にオープンされている";
                        break;
                    case (Int32)E_NEOERR.NeoFDBError_545:
                        strGetString = "データベースエラー";
                        break;
                    // The remaining E_NEOERR ids are application-level notices: install folder,
                    // disk space, sequence overflow, database failure, missing order, note length,
                    // success notices and save folder.
                    case (Int32)E_NEOERR.NeoErrInstallDir:
                        strGetString = "ユーザー設定のインストール先が見つかりませんでした。";
                        break;
                    case (Int32)E_NEOERR.NeoErrDiskFull:
                        strGetString = "保存先ドライブの空き容量が不足しています。";
                        break;
                    // NeoErrSequenceOver and NeoErrDatabase both begin with a database error line.
                    // After the \n, one states the cause and the other the recovery step.
                    case (Int32)E_NEOERR.NeoErrSequenceOver:
                        strGetString = "データベースのエラーが発生しました。\nシーケンス番号がIDの最大値を超えました。";
                        break;
                    case (Int32)E_NEOERR.NeoErrDatabase:
                        strGetString = "データベースのエラーが発生しました。\nシステムを再起動して下さい。";
                        break;
                    case (Int32)E_NEOERR.NeoErrOrderNotFound:
                        strGetString = "オーダー情報が見つかりません。";
                        break;
                    // The limit reads as a budget of 240 half-width units in which a full-width
                    // character costs two. For example, 100 full-width plus 40 half-width
                    // characters is 240 and fits, while 121 full-width characters is 242 and does
                    // not. Nothing here measures a note.
                    case (Int32)E_NEOERR.NeoErrNoteLength:
                        strGetString = "備考は全角120文字・半角240文字以内で入力して下さい。";
                        break;
                    // NeoErrRegistered and NeoErrOrderRegistered carry the NeoErr prefix, yet
                    // their texts confirm success, so the prefix does not mark an id as an error.
                    case (Int32)E_NEOERR.NeoErrRegistered:
                        strGetString = "登録が完了しました。";
                        break;
                    case (Int32)E_NEOERR.NeoErrOrderRegistered:
                        strGetString = "オーダー登録をしました。";
                        break;
                    // NeoErrSaveDir reports that the image save folder could not be determined.
                    case (Int32)E_NEOERR.NeoErrSaveDir:
                        strGetString = "画像の保存先ディレクトリを取得できませんでした。";
                        break;
                    // WClass_WritePrivateProfileSection comes from E_RESOURCEID although it
                    // follows the E_NEOERR cases. Its text says the INI file could not be read and
                    // defaults will be used, but this method only returns that text.
                    case (Int32)E_RESOURCEID.WClass_WritePrivateProfileSection:
                        strGetString = "INIファイルが読み込めません。初期値にします。";
                        break;
                }
            }
            else
            {
                // Any non-zero language value reaches this switch. Some cases sit in a different
                // order from the Japanese branch, which does not affect matching. An id without a
                // case here returns the empty string for English users even when the Japanese
                // branch has text, so each new id needs a case in both switches.
                switch (lResId)
                {
                    // NeoErrSetup and NeoErrWorkDir come first, as in the Japanese branch, but
                    // NeoErrMax, which follows them there, is near the end of this switch.
                    case (Int32)E_NEOERR.NeoErrSetup:
                        strGetString = "Failure to read setting file";
                        break;
                    case (Int32)E_NEOERR.NeoErrWorkDir:
                        strGetString = "Failure to complete operational folder";
                        break;
                    case (Int32)E_RESOURCEID.Denoptics:
                        strGetString = "DenOptix";
                        break;
                    case (Int32)E_RESOURCEID.ScanSetting:
                        strGetString = "Scanning Setting";
                        break;
                    case (Int32)E_RESOURCEID.Sharpen:
                        strGetString = "Edge emphasis";
                        break;
                    case (Int32)E_RESOURCEID.DenopticsResolutionInside:
                        strGetString = "Resolution of Intra-Oral Image[dpi]";
                        break;
                    case (Int32)E_RESOURCEID.DenopticsResolutionOutside:
                        strGetString = "Resolution of Extra-Oral image[dpi]";
                        break;
                    case (Int32)E_RESOURCEID.DenopticsMessage0:
                        // The \n splits the unsaved-scan notice from the instruction, the same
                        // two-line layout as the Japanese text for this id.
                        strGetString = "Three is scan image that is not saved\nChange scan setting after saving of all images";
                        break;
                    case (Int32)E_RESOURCEID.DenopticsMessage1:
                        strGetString = "Scan image cannot be found";
                        break;
                    case (Int32)E_RESOURCEID.DenopticsMessage2:
                        strGetString = "Do you destroy read and saved image?";
                        break;
                    case (Int32)E_RESOURCEID.Movie:
                        // The English video title ends with a trailing space, so it is one
                        // character longer than the visible words and does not equal its trimmed
                        // form.
                        strGetString = "Motion Picture Capture ";
                        break;
                    case (Int32)E_RESOURCEID.MovieFormat:
                        strGetString = "Video Format";
                        break;
                    case (Int32)E_RESOURCEID.MovieCompression:
                        strGetString = "Video compression";
                        break;
                    case (Int32)E_RESOURCEID.MovieMessage1:
                        strGetString = "Capture image cannot be found";
                        break;
                    case (Int32)E_RESOURCEID.MovieMessage2:
                        strGetString = "Do you cancel captured image?";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCamera:
                        strGetString = "Intra-Oral Camera";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCameraFormat:
                        strGetString = "Video Format";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCameraCompression:
                        strGetString = "Video compression";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCameraSize:
                        strGetString = "Size";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCameraSize320:
                        // The English size labels use a lower-case x with the same numbers as the
                        // Japanese ones.
                        strGetString = "320 x 240";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCameraSize640:
                        strGetString = "640 x 480";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic:
                        strGetString = "Panoramic exposure";
                        break;
                    // PanoramicMessage0 to 12 keep the Japanese order of progress states and the
                    // question. Message5 repeats 1, 10 repeats 3, and 6 repeats 2 with an added
                    // period.
                    case (Int32)E_RESOURCEID.PanoramicMessage0:
                        strGetString = "Confirm  power on of radiograph";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage1:
                        strGetString = "Exposure is being prepared.";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage2:
                        strGetString = "Start exposure";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage3:
                        strGetString = "It is being cancelled now.";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage4:
                        strGetString = "Sensor is being initializing now.";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage5:
                        strGetString = "Exposure is being prepared.";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage6:
                        strGetString = "Start exposure.";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage7:
                        strGetString = "Under exposure";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage8:
                        strGetString = "Image is being transferred now.";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage9:
                        strGetString = "Image is being processed now.";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage10:
                        strGetString = "It is being cancelled now.";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage11:
                        strGetString = "Select exposure mode.";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage12:
                        strGetString = "Exposure was interrupted\nDo you generate image?";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage13:
                        strGetString = "Initialization error occurred.";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage14:
                        strGetString = "RESET error occurred.";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage15:
                        strGetString = "RS Command Communication Error occurred.";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage16:
                        strGetString = "RS Command Answer Error occurred.";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage17:
                        strGetString = "RS Command Answer Time Out Error occurred.";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage18:
                        strGetString = "Exposure Control Parameter Setting Error occurred.";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage19:
                        strGetString = "X-ray Waiting Condition Setting Error occurred.";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage20:
                        strGetString = "Exposure Condition Confirmation Error occurred.";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage21:
                        strGetString = "Image Data Reading Error occurred.";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage22:
                        strGetString = "Image Treatment Error occurred.";
                        break;
                    // Ids 50 to 63 hold the detailed device-library conditions; 55 to 57 each name
                    // a file that was passed in as an argument.
                    case (Int32)E_RESOURCEID.PanoramicMessage50:
                        strGetString = "Status of Circuit Setting at Initialization Time was changed.";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage51:
                        strGetString = "AD cannot be reading condition.";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage52:
                        strGetString = "Ununsuitable Parameter Value that transferred by factor";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage53:
                        strGetString = "Failure of CCD Driving Data Setting";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage54:
                        strGetString = "Failure of securing memory in function";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage55:
                        strGetString = "Access faifure to Communication Control Program Load File that was set by factor";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage56:
                        strGetString = "Access failure to Exposure Control Program Load File that was set by factor";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage57:
                        strGetString = "Access failure to file that was set by factor";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage58:
                        strGetString = "Communication Control Assembly was not initialized, or exposure control Assy is initialized under condition of failed initialization";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage59:
                        strGetString = "Invalid value is included in Input Film Speed Data";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage60:
                        strGetString = "Excess of Exposure Range of Input Film Speed Data";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage61:
                        strGetString = "Excess of Total of Exposure Range by Input Film Speed Data and Exposure Range by Time Lag";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage62:
                        strGetString = "Incorrect Proofreading Data File Size for Correction of Incorrect Sensitivity";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage63:
                        strGetString = "Incorrect Data File Size for Damage Correction";
                        break;
                    // Single spaces for 64 to 66 keep these ids known but blank in English as
                    // well.
                    case (Int32)E_RESOURCEID.PanoramicMessage64:
                        strGetString = " ";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage65:
                        strGetString = " ";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage66:
                        strGetString = " ";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage70:
                        strGetString = "Data cannot be read from Sensor Unit";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage71:
                        strGetString = "Communication Control DLL File cannot be read.";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage72:
                        strGetString = "Error of Exposure Control Program Loard Fil";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage73:
                        strGetString = "Data Error by communication";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage74:
                        strGetString = "Invalid image data for making correction data";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage75:
                        strGetString = "No density difference by different value of CCD driving data in image data for completing proofreading data";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage76:
                        strGetString = "Communication Control Program Load File Error";
                        break;
                    // Ids 77 to 82 return single spaces, as in the Japanese branch.
                    case (Int32)E_RESOURCEID.PanoramicMessage77:
                        strGetString = " ";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage78:
                        strGetString = " ";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage79:
                        strGetString = " ";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage80:
                        strGetString = " ";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage81:
                        strGetString = " ";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage82:
                        strGetString = " ";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage89:
                        strGetString = "Communication Error. Communication with equipment is not established.";
                        break;
                    // NeoCephError_531 and DENODDIAG29 to 31 appear here, after
                    // PanoramicMessage89, rather than near the end as in the Japanese branch; a
                    // case's position does not affect matching.
                    case (Int32)E_RESOURCEID.NeoCephError_531:
                        strGetString = "Camera Config file is not found.";
                        break;
                    case (Int32)E_RESOURCEID.DENODDIAG29:
                        strGetString = "MAX_DATA folder is not found.";
                        break;
                    case (Int32)E_RESOURCEID.DENODDIAG30:
                        strGetString = "Number of MAX_DATA files is insufficient.";
                        break;
                    case (Int32)E_RESOURCEID.DENODDIAG31:
                        strGetString = "Data could not be obtained from device table.";
                        break;
                    // PanoramicMessage90 picks up the panoramic sequence again after the cases
                    // placed above it.
                    case (Int32)E_RESOURCEID.PanoramicMessage90:
                        strGetString = "Communication Erro. Communication is not established.";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage91:
                        strGetString = "Unclear error";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage92:
                        strGetString = "BMP (8bit) File Writing Error";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage93:
                        strGetString = "Reading Error of Image Data (12 bit) File";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage94:
                        strGetString = "Memory Obtaining Error";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage95:
                        strGetString = "Image Data File Writing Error";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage96:
                        strGetString = "Parameter Error";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage97:
                        strGetString = "Memory Obtaining Error";
                        break;
                    case (Int32)E_RESOURCEID.PanoramicMessage98:
                        strGetString = "Film Sending Speed Data File Reading Error";
                        break;
                    case (Int32)E_RESOURCEID.SavingImage:
                        strGetString = "Image is being saved now.";
                        break;
                    // The English save question has no leading space, so unlike the Japanese one
                    // it is unchanged by Trim.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message0:
                        strGetString = "Do you save this image?";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message1:
                        strGetString = "Input source";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message2:
                        strGetString = "Image size";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message3:
                        strGetString = "Resolution";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message4:
                        strGetString = "Exposure mode";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message5:
                        strGetString = "Exposure date";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message6:
                        strGetString = "Note";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message7:
                        strGetString = "Keyword";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message8:
                        strGetString = "Select exposure condition.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message9:
                        strGetString = "Exposure type";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message10:
                        strGetString = "Ref.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message11:
                        strGetString = "Place(Directory):";
                        break;
                    // The English text for Message14 splits over two lines with \n, while the
                    // Japanese text for this id is one line.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message14:
                        strGetString = "Exposure was not started within the set time after ready.\nReady was released.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message20:
                        strGetString = "Image will be deleted.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message21:
                        strGetString = "Image deletion was normally completed.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message22:
                        strGetString = "Error occurred during image deletion processing.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message23:
                        strGetString = "Will the selected motion picture file be deleted\nIs it OK?";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message24:
                        strGetString = "Image ID";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message25:
                        strGetString = "Contents ID";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message26:
                        strGetString = "Thumbnail ID";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message27:
                        strGetString = "Marker ID";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message28:
                        strGetString = "Saving of motion picture";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message29:
                        strGetString = "Playback of motion picture";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message30:
                        strGetString = "Place (directory):";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message31:
                        strGetString = "Reading and saving of external file";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message32:
                        strGetString = "Select expusure type.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message33:
                        strGetString = "Select image type";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message60:
                        strGetString = "Error between Sensor and X-ray equipment. Call to your agent.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message61:
                        strGetString = "Equipment does not exist at origin position. Push RESET.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message62:
                        strGetString = "Equipment is moving to origin position now.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message63:
                        strGetString = "Select exposure condition and push READY.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message64:
                        strGetString = "Sensor is being initialized now.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message65:
                        strGetString = "Start exposure.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message66:
                        strGetString = "Taking radiograph.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message67:
                        strGetString = "Data is being transferred.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message68:
                        strGetString = "Image is being processed. now.";
                        break;
                    // Message69 is one line in English, while the Japanese version breaks before
                    // the power check.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message69:
                        strGetString = "Communication with equipment is unavailable. Confirm power on of the equipment.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message70:
                        strGetString = "Confirm power on of the equipment.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message71:
                        strGetString = "Status of the equipment is being confirmed now.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message72:
                        strGetString = "Unclear Command was received.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message73:
                        strGetString = "Equipment is being initialized now. Wait for a while.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message74:
                        strGetString = "Equipment Setting Command could not be transferred correctly.";
                        break;
                    // The English text gives the preheat range 0 - 255 on a second line; like the
                    // Japanese one, it is only text and checks nothing.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message75:
                        strGetString = "Set preheat value correctly. \n(Valid value: 0 - 255)";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message76:
                        strGetString = "Test Mode Command Communication";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message77:
                        strGetString = "Half Mode";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message78:
                        strGetString = "Package Mode";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message79:
                        strGetString = "Push READY button.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message80:
                        strGetString = "Push READY button";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message81:
                        strGetString = "Equipment is not in Cephalo position. Push RESET.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message82:
                        strGetString = "Equipment is turning to Cephalo position";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message83:
                        strGetString = "Cephalo position will be released.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message84:
                        strGetString = "Moving to Cephalo position.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message85:
                        strGetString = "Waiting for finish of READY";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message86:
                        strGetString = "Waiting for complete of movement";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message87:
                        strGetString = "Movement has completed.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message88:
                        strGetString = "Movement stopped.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message89:
                        strGetString = "Sensor is not connected.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message90:
                        strGetString = "Condition ofSensor is being confirmed now.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message91:
                        strGetString = "Cooling Time";
                        break;
                    // The English countdown text uses # where the Japanese uses %d, so a caller
                    // filling in the seconds has to replace # for this language.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message92:
                        strGetString = "Wait for # sec";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message93:
                        strGetString = "Exposure Start";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message94:
                        strGetString = "Completion of Exposure";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message95:
                        strGetString = "Database Error occurred\nNo exposure is available.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message96:
                        strGetString = "Database Error occurred\nNo cancellation is available.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message97:
                        strGetString = "Exposure order was cancelled.";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message98:
                        strGetString = "Exposure will be started\nIs it OK?";
                        break;
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message99:
                        strGetString = "Exposure order will be cancelled\nIs it OK?";
                        break;
                    // Message100 is the last Panoramic_Capture case in this branch; the OrderList
                    // captions follow.
                    case (Int32)E_RESOURCEID.Panoramic_Capture_Message100:
                        strGetString = "Exposure is unavailable.";
                        break;
                    case (Int32)E_RESOURCEID.OrderList1:
                        strGetString = "ID number";
                        break;
                    case (Int32)E_RESOURCEID.OrderList2:
                        strGetString = "Name";
                        break;
                    case (Int32)E_RESOURCEID.OrderList3:
                        strGetString = "Sex";
                        break;
                    case (Int32)E_RESOURCEID.OrderList4:
                        strGetString = "Exposure";
                        break;
                    case (Int32)E_RESOURCEID.OrderList5:
                        strGetString = "Male";
                        break;
                    case (Int32)E_RESOURCEID.OrderList6:
                        strGetString = "Female";
                        break;
                    case (Int32)E_RESOURCEID.OrderList7:
                        strGetString = "Disk capacity of database is insufficient.\nExposure cannot be started.";
                        break;
                    case (Int32)E_RESOURCEID.OrderList8:
                        strGetString = "No selection due to during exposure.";
                        break;
                    case (Int32)E_RESOURCEID.OrderList9:
                        strGetString = "Table of exposure order";
                        break;
                    case (Int32)E_RESOURCEID.IntraOral0:
                        strGetString = "Designate exposure portion, and start the exposure.";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral1:
                        strGetString = "sec.";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral2:
                        strGetString = "sec.";
                        break;
                    // The ASCII arrows take two characters each, twice the length of the single
                    // full-width Japanese arrows.
                    case (Int32)E_RESOURCEID.Intra_Oral3:
                        strGetString = "<-";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral4:
                        strGetString = "->";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral5:
                        strGetString = " ";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral6:
                        strGetString = "Confirm X-ray radiograph.";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure:
                        strGetString = "Intra-Oral Exposure";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message1:
                        strGetString = "USB Device Driver Error.";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message2:
                        strGetString = "Sensor Driver is already used.";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message3:
                        strGetString = "Firmware Down Load Error.";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message4:
                        strGetString = "File writing is unavailable temporarily.";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message5:
                        strGetString = "File reading in is unavailable temporarily.";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message6:
                        strGetString = "There is a image that is not saved.";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message7:
                        strGetString = "USB Cable is not connected.";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message8:
                        strGetString = "Battery is dropping.";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message9:
                        strGetString = "Battery is lack.";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message10:
                        strGetString = "Sensor is not connected.";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message11:
                        strGetString = "Unknow error.";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message20:
                        strGetString = "Order information cannot be prepared.";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message21:
                        strGetString = "Intra-Oral Exposure Order";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message30:
                        strGetString = "Tube voltage";
                        break;
                    // The English voltage unit here is kV with an upper-case V, the same text as
                    // Digital_Ceph_Exposure2.
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message31:
                        strGetString = "kV";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message32:
                        strGetString = "Tube current";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message33:
                        strGetString = "mA";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message34:
                        strGetString = "Exposure time";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message35:
                        strGetString = "sec.";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message36:
                        strGetString = "Edge Emphasis Treatment";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message37:
                        strGetString = "Diameter";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message38:
                        strGetString = "Range";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message39:
                        strGetString = "Pixel";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message40:
                        strGetString = "%";
                        break;
                    // The English range texts use ASCII digits and a hyphen-minus, for example
                    // -127 to 127 for brightness. The gamma upper bound is written 3.00 here and
                    // 3.0 in Japanese.
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message41:
                        strGetString = "Diameter input value is incorrect\n(Valid value: 0 to 10)";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message42:
                        strGetString = "Range input value is incorrect.\n(Valid value: 100 to 500)";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message43:
                        strGetString = "Gamma input value is incorrect.\n(Valid value: 0.01 to 3.00)";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message44:
                        strGetString = "Contrast input value is incorrect.\n(Valid value: 0 to 100)";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message45:
                        strGetString = "Brightness input value is incorrect.\n(Valid value: -127 to 127)";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message46:
                        strGetString = "Image Setting";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message47:
                        strGetString = "Gamma";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message48:
                        strGetString = "Contrast";
                        break;
                    case (Int32)E_RESOURCEID.Intra_Oral_Exposure_Message49:
                        strGetString = "Brightness";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Exposure0:
                        strGetString = "USB Intra-Oral CCD Sensor";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Exposure1:
                        strGetString = "Connect";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Exposure2:
                        strGetString = "Cut off";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Exposure3:
                        strGetString = "Exposure was cancelled because it reached to designated time.";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralMainWindow0:
                        strGetString = "Exposure is being prepared. \nDo not exposure X-ray still now.";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralMainWindow1:
                        strGetString = "Intra-Oral exposure";
                        break;
                    case (Int32)E_RESOURCEID.ADR_Message0:
                        strGetString = "Intra-Oral exposure";
                        break;
                    case (Int32)E_RESOURCEID.ADR_Message1:
                        strGetString = "Device cannot be opened. \n\nContact to maintenance company.";
                        break;
                    case (Int32)E_RESOURCEID.ADR_Message2:
                        strGetString = "Data access error\n\nContact to maintenance company.";
                        break;
                    case (Int32)E_RESOURCEID.ADR_Message3:
                        strGetString = "LCA configuration error. Restart ADR. \nIf the same condition will continue, contact to maintenance company.";
                        break;
                    case (Int32)E_RESOURCEID.ADR_Message4:
                        strGetString = "LCA configuration file error. Restart ADR. \nIf the same condition will continue, contact to maintenance company.";
                        break;
                    case (Int32)E_RESOURCEID.ADR_Message5:
                        strGetString = "Exposure memory is insufficient. \n\nIncrease memory capacity.";
                        break;
                    case (Int32)E_RESOURCEID.ADR_Message6:
                        strGetString = "Device cannot be closed. \n\nContact to maintenance company.";
                        break;
                    // The USB recovery texts use \n\n for an empty line between steps, as the
                    // Japanese texts do.
                    case (Int32)E_RESOURCEID.ADR_Message7:
                        strGetString = "USB device error. \n\nRemove USB connector once, connect it again, and restart the application. \n\nIf the same condition will continue, call to maintenance company.";
                        break;
                    case (Int32)E_RESOURCEID.ADR_Message8:
                        strGetString = "USB device error. \nFinish ADR, and restart PC. \n\nIf the same condition will continue, call to maintenance company.";
                        break;
                    case (Int32)E_RESOURCEID.ADR_Message9:
                        strGetString = "Sensor is not connected. \nConnect the sensor again and execute again.";
                        break;
                    case (Int32)E_RESOURCEID.ADR_Message10:
                        strGetString = "Operation treatment error. \nReference data file and exposure parameter are not conformed. \n\nContact to maintenance company.";
                        break;
                    case (Int32)E_RESOURCEID.ADR_Message11:
                        strGetString = "Power is insufficient. \n\nExecute again after a while \n\nIf the same condition will continue, contact to maintenance company.";
                        break;
                    case (Int32)E_RESOURCEID.ADR_Message12:
                        strGetString = "Reference Data File Error for Pixel Sensitivity Correction Treatment. \nReference Data File and Exposure Parameter are not conformed. \n\nContact to maintenance company.";
                        break;
                    case (Int32)E_RESOURCEID.ADR_Message13:
                        strGetString = "USB connector is removable.";
                        break;
                    case (Int32)E_RESOURCEID.ADR_Message14:
                        strGetString = "Memory is insufficient.";
                        break;
                    case (Int32)E_RESOURCEID.ADR_Message48:
                        strGetString = "Error happened when temporay file was prepared.";
                        break;
                    case (Int32)E_RESOURCEID.ADR_Message49:
                        strGetString = "Unknown error happened. \nCall to maintenance company immediately.";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure0:
                        strGetString = "Digital Cephalo Exposure";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure1:
                        strGetString = "Tube voltage";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure2:
                        strGetString = "kV";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure3:
                        strGetString = "Tube current";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure4:
                        strGetString = "mA";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure5:
                        strGetString = "Exposure mode";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure6:
                        strGetString = "Panorama";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure7:
                        strGetString = "TMJ";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure8:
                        strGetString = "Maxillary Sinus";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure9:
                        strGetString = "Cephalo";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure10:
                        strGetString = "Child";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure11:
                        strGetString = "Adult";
                        break;
                    // Ortho is written out in full here, while the Japanese branch uses half-width
                    // katakana for this id.
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure12:
                        strGetString = "Ortho";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure13:
                        strGetString = "Equipment";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure14:
                        strGetString = "Normal";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure15:
                        strGetString = "Short time";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure16:
                        strGetString = "Panorama 12 sec. Child";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure17:
                        strGetString = "Panorama 12 sec. Adult";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure18:
                        strGetString = "Panorama 12 sec. Ortho";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure19:
                        strGetString = "Panorama 7 sec. Child";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure20:
                        strGetString = "Panorama 7 sec. Adult";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure21:
                        strGetString = "Panorama 7 sec. Ortho";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure22:
                        strGetString = "TMJ Lateral";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure23:
                        strGetString = "TMJ Front";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure24:
                        strGetString = "Maxillary Sinus";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure25:
                        strGetString = "Cephalo Lateral Normal";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure26:
                        strGetString = "Cephalo Lateral Short Time";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure27:
                        strGetString = "Cephalo Frontal";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure28:
                        strGetString = "Large";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure29:
                        strGetString = "Middle";
                        break;
                    case (Int32)E_RESOURCEID.Digital_Ceph_Exposure30:
                        strGetString = "Small";
                        break;
                    case (Int32)E_RESOURCEID.Setting:
                        strGetString = "Setting";
                        break;
                    case (Int32)E_RESOURCEID.SettingMessage0:
                        strGetString = "Input value is incorrect.";
                        break;
                    // This confirmation stays on one line in English, while the Japanese text puts
                    // the question on a second line.
                    case (Int32)E_RESOURCEID.SettingMessage1:
                        strGetString = "Setting value will be changed. Is it OK?";
                        break;
                    case (Int32)E_RESOURCEID.SettingMessage2:
                        strGetString = "Setting was saved.";
                        break;
                    case (Int32)E_RESOURCEID.SettingMessage3:
                        strGetString = "Setting could not be saved.";
                        break;
                    case (Int32)E_RESOURCEID.SettingMessage4:
                        strGetString = "Cancel";
                        break;
                    case (Int32)E_RESOURCEID.SettingMessage10:
                        strGetString = "Tomography";
                        break;
                    case (Int32)E_RESOURCEID.SettingMessage11:
                        strGetString = "1 Slice";
                        break;
                    case (Int32)E_RESOURCEID.SettingMessage12:
                        strGetString = "3 Slices";
                        break;
                    case (Int32)E_RESOURCEID.SettingMessage13:
                        strGetString = "Left";
                        break;
                    case (Int32)E_RESOURCEID.SettingMessage14:
                        strGetString = "Right";
                        break;
                    case (Int32)E_RESOURCEID.Dencal0:
                        strGetString = "Camera Config file is not found.";
                        break;
                    case (Int32)E_RESOURCEID.MiddlePanTypeDesc0:
                        strGetString = "Panorama CCD Sensor";
                        break;
                    case (Int32)E_RESOURCEID.MiddlePanTypeDesc1:
                        strGetString = "Intra-Oral CCD Sensor";
                        break;
                    case (Int32)E_RESOURCEID.MiddlePanTypeDesc2:
                        strGetString = "Intra-Oral Camera";
                        break;
                    case (Int32)E_RESOURCEID.MiddlePanTypeDesc3:
                        strGetString = "Cephalo";
                        break;
                    case (Int32)E_RESOURCEID.MiddlePanTypeDesc4:
                        strGetString = "DENOPTIX(IP) SCANNER";
                        break;
                    case (Int32)E_RESOURCEID.MiddlePanTypeDesc5:
                        strGetString = "Image File Import";
                        break;
                    case (Int32)E_RESOURCEID.MiddlePanTypeDesc6:
                        strGetString = "Frat-bed Scanner";
                        break;
                    case (Int32)E_RESOURCEID.MiddlePanTypeDesc7:
                        strGetString = "VISUALIX INTRA-ORAL CCD SENSOR";
                        break;
                    case (Int32)E_RESOURCEID.MiddlePanTypeDesc8:
                        strGetString = "Motion Picture";
                        break;
                    case (Int32)E_RESOURCEID.MiddlePanTypeDesc9:
                        strGetString = "Intra-Oral";
                        break;
                    case (Int32)E_RESOURCEID.PrintMessage0:
                        strGetString = "Image was saved.";
                        break;
                    case (Int32)E_RESOURCEID.PrintMessage1:
                        strGetString = "Image saving was cancelled.";
                        break;
                    case (Int32)E_RESOURCEID.PrintMessage2:
                        strGetString = "Disk capacity is insufficient.";
                        break;
                    case (Int32)E_RESOURCEID.PrintMessage3:
                        strGetString = "It cannot be saved.";
                        break;
                    case (Int32)E_RESOURCEID.PrintMessage4:
                        strGetString = "Exposure image will be destroyed. Is it OK?";
                        break;
                    case (Int32)E_RESOURCEID.SaveImagePanMessage0:
                        strGetString = "Save Panorama.";
                        break;
                    case (Int32)E_RESOURCEID.SaveImageCephMessage1:
                        strGetString = "Save Cephalo.";
                        break;
                    case (Int32)E_RESOURCEID.SaveImageIntraMessage2:
                        strGetString = "Save Intra-Oral.";
                        break;
                    case (Int32)E_RESOURCEID.UNIT_MANAGER1:
                        strGetString = "Database Error";
                        break;
                    case (Int32)E_RESOURCEID.UNIT_MANAGER2:
                        strGetString = "It cannot be connected to database.";
                        break;
                    case (Int32)E_RESOURCEID.UNIT_MANAGER3:
                        strGetString = "Equipment information was not obtained (confirm Set-Up File)";
                        break;
                    case (Int32)E_RESOURCEID.UNIT_MANAGER4:
                        strGetString = "Exposure Program is started.";
                        break;
                    case (Int32)E_RESOURCEID.UNIT_MANAGER5:
                        strGetString = "Exposure Program is finished.";
                        break;
                    case (Int32)E_RESOURCEID.UNIT_MANAGER6:
                        strGetString = "Equipment information Obtaining Error";
                        break;
                    case (Int32)E_RESOURCEID.UNIT_MANAGER7:
                        strGetString = "No applicable operation information";
                        break;
                    case (Int32)E_RESOURCEID.UNIT_MANAGER8:
                        strGetString = "Video Board Initialization Error";
                        break;
                    case (Int32)E_RESOURCEID.UNIT_MANAGER9:
                        strGetString = "No more motion picture can be saved.";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message0:
                        strGetString = "Initialization error occurred.";
                        break;
                    // This English text uses \n where the Japanese text for the same id uses \r\n.
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message1:
                        strGetString = "Confirm power supply of equipment and connection of sensor.\nIf it can't restore, please contact to serviceman.";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message2:
                        strGetString = "Sensor is being recognised now. \nPlease wait for a moment.";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message3:
                        strGetString = "The power supply of equipment might not be turned on.";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message4:
                        strGetString = "Please confirm again.";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message5:
                        strGetString = "Sensor is connected.";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message6:
                        strGetString = "Remove sensor and click FPD button again.";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message7:
                        strGetString = "Head support is connected.";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message8:
                        strGetString = "Remove head support and click CCD button again.";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message9:
                        strGetString = "Connect sensor at Panoramic side.";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message10:
                        strGetString = "Connect sensor at Cephalometric side.";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message11:
                        strGetString = "Sensor is not connected. Connect sensor.";
                        break;
                    // IntraOralCCD_Message12 in English also asks for the OK button, which the
                    // Japanese text for this id does not mention.
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message12:
                        strGetString = "Remove head support and click OK button.";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message13:
                        strGetString = "Connect sensor at Cephalometric side and click Reset.";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message14:
                        strGetString = "Connect sensor at Panoramic side and click Reset.";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message15:
                        strGetString = "Carpus";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message16:
                        strGetString = "DLL file for communication control is not found.";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message17:
                        strGetString = "FPGA program file is not found.";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message18:
                        strGetString = "Microcomputer program file is not found.";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message19:
                        strGetString = "FPGA program file for cephalometric is not found.";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message20:
                        strGetString = "Calibration file for panoramic is not found.";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message21:
                        strGetString = "Calibration file for cephalometric is not found.";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message22:
                        strGetString = "Damage correction data file is not found.";
                        break;
                    case (Int32)E_RESOURCEID.IntraOralCCD_Message23:
                        strGetString = "Error";
                        break;
                    case (Int32)E_RESOURCEID.MainWindow1:
                        strGetString = "Adjustment Window";
                        break;
                    case (Int32)E_RESOURCEID.MainWindow2:
                        strGetString = "Equipment Setting";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting1:
                        strGetString = "Arm angle";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting2:
                        strGetString = "Cooling";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting3:
                        strGetString = "Offset";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting4:
                        strGetString = "kV Offset";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting5:
                        strGetString = "mA Offset";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting6:
                        strGetString = "Beam offset";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting7:
                        strGetString = "Exhibition";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting8:
                        strGetString = "Auto Power Off";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting9:
                        strGetString = "*The setting value of ini file.";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting10:
                        strGetString = "None";
                        break;
                    // CephSetting11 starts with several spaces and names continuous images, while
                    // the Japanese text is a short saving notice. A layout that trims or centres
                    // text will shift this one.
                    case (Int32)E_RESOURCEID.CephSetting11:
                        strGetString = "       Now saving continuous images...";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting12:
                        strGetString = "Failure to complete Thumbnail Images";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting13:
                        strGetString = "Y Axis offset";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting14:
                        strGetString = "R Axis offset";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting15:
                        strGetString = "Collimator";
                        break;
                    // The \n breaks this caption over two lines, so a fixed-height label needs
                    // room for both.
                    case (Int32)E_RESOURCEID.CephSetting16:
                        strGetString = "mA Multiplication \nValue";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting17:
                        strGetString = "preheat";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting18:
                        strGetString = "Tomography Setting";
                        break;
                    case (Int32)E_RESOURCEID.CephSetting19:
                        strGetString = "Damage correction data folder is not found.";
                        break;
                    case (Int32)E_RESOURCEID.CephModeCtrl0:
                        strGetString = "Acquisition of image was failed.";
                        break;
                    case (Int32)E_RESOURCEID.CephModeCtrl1:
                        strGetString = "Acquisition of sensor ID was failed.";
                        break;
                    case (Int32)E_RESOURCEID.MiddlePan0:
                        strGetString = "Moving to Panorama origin position.";
                        break;
                    case (Int32)E_RESOURCEID.MiddlePan1:
                        strGetString = "Connect sensor at Panoramic side \nand click OK button.";
                        break;
                    case (Int32)E_RESOURCEID.MiddlePan2:
                        strGetString = "Connect sensor at Cephalometric side \nand click OK button.";
                        break;
                    case (Int32)E_RESOURCEID.CPC00:
                        strGetString = "TomographyCollimator";
                        break;
                    case (Int32)E_RESOURCEID.CPC01:
                        strGetString = "Tomography Left";
                        break;
                    case (Int32)E_RESOURCEID.CPC02:
                        strGetString = "Tomography Right";
                        break;
                    case (Int32)E_RESOURCEID.CPC03:
                        strGetString = "Arm origin angle";
                        break;
                    case (Int32)E_RESOURCEID.CPC04:
                        strGetString = "Acquisition of Window Handle was failed.";
                        break;
                    case (Int32)E_RESOURCEID.CPC05:
                        strGetString = "Front";
                        break;
                    case (Int32)E_RESOURCEID.CPC06:
                        strGetString = "BiteWing";
                        break;
                    case (Int32)E_RESOURCEID.CPC07:
                        strGetString = "Calib data file is not found.";
                        break;
                    case (Int32)E_RESOURCEID.CPC08:
                        strGetString = "sec";
                        break;
                    case (Int32)E_RESOURCEID.CPC09:
                        strGetString = "Lateral";
                        break;
                    case (Int32)E_RESOURCEID.CPC10:
                        strGetString = "BiteWing 12 sec. Child";
                        break;
                    case (Int32)E_RESOURCEID.CPC11:
                        strGetString = "BiteWing 12 sec. Adult";
                        break;
                    case (Int32)E_RESOURCEID.CPC12:
                        strGetString = "BiteWing 7 sec. Child";
                        break;
                    case (Int32)E_RESOURCEID.CPC13:
                        strGetString = "BiteWing 7 sec. Adult";
                        break;
                    // In English too, E00, E12 and E21 to E100 embed their own number; for
                    // example, E88 yields text ending in e88.
                    case (Int32)E_RESOURCEID.E00:
                        strGetString = "Not defined error e0";
                        break;
                    case (Int32)E_RESOURCEID.E01:
                        strGetString = "Primary Collimator Motor Error.";
                        break;
                    case (Int32)E_RESOURCEID.E02:
                        strGetString = "Head Motor Error.";
                        break;
                    case (Int32)E_RESOURCEID.E03:
                        strGetString = "Inverter Error.";
                        break;
                    case (Int32)E_RESOURCEID.E04:
                        strGetString = "Tube Temperature Error.";
                        break;
                    case (Int32)E_RESOURCEID.E05:
                        strGetString = "Y Axis Motor Error.";
                        break;
                    case (Int32)E_RESOURCEID.E06:
                        strGetString = "Rotation Motor Error.";
                        break;
                    case (Int32)E_RESOURCEID.E07:
                        strGetString = "Indicator Motor Error.";
                        break;
                    case (Int32)E_RESOURCEID.E08:
                        strGetString = "Cephalo Motor Error.";
                        break;
                    case (Int32)E_RESOURCEID.E09:
                        strGetString = "X-ray SW Error.";
                        break;
                    case (Int32)E_RESOURCEID.E10:
                        strGetString = "Communication Error between MAIN CPU and MOTOR CPU";
                        break;
                    case (Int32)E_RESOURCEID.E11:
                        strGetString = "Communication Error between PC and  MAIN CPU";
                        break;
                    case (Int32)E_RESOURCEID.E12:
                        strGetString = "Not defined error e12";
                        break;
                    case (Int32)E_RESOURCEID.E13:
                        strGetString = "During Test Mode";
                        break;
                    case (Int32)E_RESOURCEID.E14:
                        strGetString = "During Device Mode";
                        break;
                    case (Int32)E_RESOURCEID.E15:
                        strGetString = "Collimator Head is working";
                        break;
                    case (Int32)E_RESOURCEID.E16:
                        strGetString = "During READY";
                        break;
                    case (Int32)E_RESOURCEID.E17:
                        strGetString = "During Initialization";
                        break;
                    // E18 and E19 repeat the texts of Panoramic_Capture_Message81 and 61 in
                    // English as well.
                    case (Int32)E_RESOURCEID.E18:
                        strGetString = "Equipment is not in Cephalo position. Push RESET.";
                        break;
                    case (Int32)E_RESOURCEID.E19:
                        strGetString = "Equipment does not exist at origin position. Push RESET.";
                        break;
                    case (Int32)E_RESOURCEID.E20:
                        strGetString = "READY Command: During stop motion";
                        break;
                    case (Int32)E_RESOURCEID.E21:
                        strGetString = "Not defined error e21";
                        break;
                    case (Int32)E_RESOURCEID.E22:
                        strGetString = "Not defined error e22";
                        break;
                    case (Int32)E_RESOURCEID.E23:
                        strGetString = "Not defined error e23";
                        break;
                    case (Int32)E_RESOURCEID.E24:
                        strGetString = "Not defined error e24";
                        break;
                    case (Int32)E_RESOURCEID.E25:
                        strGetString = "Not defined error e25";
                        break;
                    case (Int32)E_RESOURCEID.E26:
                        strGetString = "Not defined error e26";
                        break;
                    case (Int32)E_RESOURCEID.E27:
                        strGetString = "Not defined error e27";
                        break;
                    case (Int32)E_RESOURCEID.E28:
                        strGetString = "Not defined error e28";
                        break;
                    case (Int32)E_RESOURCEID.E29:
                        strGetString = "Not defined error e29";
                        break;
                    case (Int32)E_RESOURCEID.E30:
                        strGetString = "Not defined error e30";
                        break;
                    case (Int32)E_RESOURCEID.E31:
                        strGetString = "Not defined error e31";
                        break;
                    case (Int32)E_RESOURCEID.E32:
                        strGetString = "Not defined error e32";
                        break;
                    case (Int32)E_RESOURCEID.E33:
                        strGetString = "Not defined error e33";
                        break;
                    case (Int32)E_RESOURCEID.E34:
                        strGetString = "Not defined error e34";
                        break;
                    case (Int32)E_RESOURCEID.E35:
                        strGetString = "Not defined error e35";
                        break;
                    case (Int32)E_RESOURCEID.E36:
                        strGetString = "Not defined error e36";
                        break;
                    case (Int32)E_RESOURCEID.E37:
                        strGetString = "Not defined error e37";
                        break;
                    case (Int32)E_RESOURCEID.E38:
                        strGetString = "Not defined error e38";
                        break;
                    case (Int32)E_RESOURCEID.E39:
                        strGetString = "Not defined error e39";
                        break;
                    case (Int32)E_RESOURCEID.E40:
                        strGetString = "Not defined error e40";
                        break;
                    case (Int32)E_RESOURCEID.E41:
                        strGetString = "Not defined error e41";
                        break;
                    case (Int32)E_RESOURCEID.E42:
                        strGetString = "Not defined error e42";
                        break;
                    case (Int32)E_RESOURCEID.E43:
                        strGetString = "Not defined error e43";
                        break;
                    case (Int32)E_RESOURCEID.E44:
                        strGetString = "Not defined error e44";
                        break;
                    case (Int32)E_RESOURCEID.E45:
                        strGetString = "Not defined error e45";
                        break;
                    case (Int32)E_RESOURCEID.E46:
                        strGetString = "Not defined error e46";
                        break;
                    case (Int32)E_RESOURCEID.E47:
                        strGetString = "Not defined error e47";
                        break;
                    case (Int32)E_RESOURCEID.E48:
                        strGetString = "Not defined error e48";
                        break;
                    case (Int32)E_RESOURCEID.E49:
                        strGetString = "Not defined error e49";
                        break;
                    case (Int32)E_RESOURCEID.E50:
                        strGetString = "Not defined error e50";
                        break;
                    case (Int32)E_RESOURCEID.E51:
                        strGetString = "Not defined error e51";
                        break;
                    case (Int32)E_RESOURCEID.E52:
                        strGetString = "Not defined error e52";
                        break;
                    case (Int32)E_RESOURCEID.E53:
                        strGetString = "Not defined error e53";
                        break;
                    case (Int32)E_RESOURCEID.E54:
                        strGetString = "Not defined error e54";
                        break;
                    case (Int32)E_RESOURCEID.E55:
                        strGetString = "Not defined error e55";
                        break;
                    case (Int32)E_RESOURCEID.E56:
                        strGetString = "Not defined error e56";
                        break;
                    case (Int32)E_RESOURCEID.E57:
                        strGetString = "Not defined error e57";
                        break;
                    case (Int32)E_RESOURCEID.E58:
                        strGetString = "Not defined error e58";
                        break;
                    case (Int32)E_RESOURCEID.E59:
                        strGetString = "Not defined error e59";
                        break;
                    case (Int32)E_RESOURCEID.E60:
                        strGetString = "Not defined error e60";
                        break;
                    case (Int32)E_RESOURCEID.E61:
                        strGetString = "Not defined error e61";
                        break;
                    case (Int32)E_RESOURCEID.E62:
                        strGetString = "Not defined error e62";
                        break;
                    case (Int32)E_RESOURCEID.E63:
                        strGetString = "Not defined error e63";
                        break;
                    case (Int32)E_RESOURCEID.E64:
                        strGetString = "Not defined error e64";
                        break;
                    case (Int32)E_RESOURCEID.E65:
                        strGetString = "Not defined error e65";
                        break;
                    case (Int32)E_RESOURCEID.E66:
                        strGetString = "Not defined error e66";
                        break;
                    case (Int32)E_RESOURCEID.E67:
                        strGetString = "Not defined error e67";
                        break;
                    case (Int32)E_RESOURCEID.E68:
                        strGetString = "Not defined error e68";
                        break;
                    case (Int32)E_RESOURCEID.E69:
                        strGetString = "Not defined error e69";
                        break;
                    case (Int32)E_RESOURCEID.E70:
                        strGetString = "Not defined error e70";
                        break;
                    case (Int32)E_RESOURCEID.E71:
                        strGetString = "Not defined error e71";
                        break;
                    case (Int32)E_RESOURCEID.E72:
                        strGetString = "Not defined error e72";
                        break;
                    case (Int32)E_RESOURCEID.E73:
                        strGetString = "Not defined error e73";
                        break;
                    case (Int32)E_RESOURCEID.E74:
                        strGetString = "Not defined error e74";
                        break;
                    case (Int32)E_RESOURCEID.E75:
                        strGetString = "Not defined error e75";
                        break;
                    case (Int32)E_RESOURCEID.E76:
                        strGetString = "Not defined error e76";
                        break;
                    case (Int32)E_RESOURCEID.E77:
                        strGetString = "Not defined error e77";
                        break;
                    case (Int32)E_RESOURCEID.E78:
                        strGetString = "Not defined error e78";
                        break;
                    case (Int32)E_RESOURCEID.E79:
                        strGetString = "Not defined error e79";
                        break;
                    case (Int32)E_RESOURCEID.E80:
                        strGetString = "Not defined error e80";
                        break;
                    case (Int32)E_RESOURCEID.E81:
                        strGetString = "Not defined error e81";
                        break;
                    case (Int32)E_RESOURCEID.E82:
                        strGetString = "Not defined error e82";
                        break;
                    case (Int32)E_RESOURCEID.E83:
                        strGetString = "Not defined error e83";
                        break;
                    case (Int32)E_RESOURCEID.E84:
                        strGetString = "Not defined error e84";
                        break;
                    case (Int32)E_RESOURCEID.E85:
                        strGetString = "Not defined error e85";
                        break;
                    case (Int32)E_RESOURCEID.E86:
                        strGetString = "Not defined error e86";
                        break;
                    case (Int32)E_RESOURCEID.E87:
                        strGetString = "Not defined error e87";
                        break;
                    case (Int32)E_RESOURCEID.E88:
                        strGetString = "Not defined error e88";
                        break;
                    case (Int32)E_RESOURCEID.E89:
                        strGetString = "Not defined error e89";
                        break;
                    case (Int32)E_RESOURCEID.E90:
                        strGetString = "Not defined error e90";
                        break;
                    case (Int32)E_RESOURCEID.E91:
                        strGetString = "Not defined error e91";
                        break;
                    case (Int32)E_RESOURCEID.E92:
                        strGetString = "Not defined error e92";
                        break;
                    case (Int32)E_RESOURCEID.E93:
                        strGetString = "Not defined error e93";
                        break;
                    case (Int32)E_RESOURCEID.E94:
                        strGetString = "Not defined error e94";
                        break;
                    case (Int32)E_RESOURCEID.E95:
                        strGetString = "Not defined error e95";
                        break;
                    case (Int32)E_RESOURCEID.E96:
                        strGetString = "Not defined error e96";
                        break;
                    case (Int32)E_RESOURCEID.E97:
                        strGetString = "Not defined error e97";
                        break;
                    case (Int32)E_RESOURCEID.E98:
                        strGetString = "Not defined error e98";
                        break;
                    case (Int32)E_RESOURCEID.E99:
                        strGetString = "Not defined error e99";
                        break;
                    case (Int32)E_RESOURCEID.E100:
                        strGetString = "Not defined error e100";
                        break;
                    // NeoCephError_507 shares the e0 text with E00 in English too.
                    case (Int32)E_RESOURCEID.NeoCephError_507:
                        strGetString = "Not defined error e0";
                        break;
                    case (Int32)E_RESOURCEID.NeoCephError_508:
                        strGetString = "Sensor is not connected";
                        break;
                    // Ids 513 to 518 return constant-style names in English, while the Japanese
                    // branch returns function names followed by fails; only 514 is the same text
                    // in both.
                    case (Int32)E_RESOURCEID.NeoCephError_513:
                        strGetString = "ERR_CONFIG_LOADXML";
                        break;
                    case (Int32)E_RESOURCEID.NeoCephError_514:
                        strGetString = "ERR_SET_IP_ON_CONNECT";
                        break;
                    case (Int32)E_RESOURCEID.NeoCephError_515:
                        strGetString = "ERR_FINDCAMERA";
                        break;
                    case (Int32)E_RESOURCEID.NeoCephError_516:
                        strGetString = "ERR_CREATECAMERA";
                        break;
                    case (Int32)E_RESOURCEID.NeoCephError_517:
                        strGetString = "ERR_CAMERA_LOADXML";
                        break;
                    case (Int32)E_RESOURCEID.NeoCephError_518:
                        strGetString = "ERR_UPDATECAMERA";
                        break;
                    case (Int32)E_RESOURCEID.NeoCephError_1003:
                        strGetString = "Failure to initialize.\nExposure Program will be closed.";
                        break;
                    // NeoErrSuccess has text in English as well, so a success code also yields a
                    // non-empty message.
                    case (Int32)E_NEOERR.NeoErrSuccess:
                        strGetString = "Success";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatIdOver:
                        strGetString = "Patient ID exceeds designated digits";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatNameOver:
                        strGetString = "Patient name exceeds designated digits";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatBirOver:
                        strGetString = "Birth date exceeds designated digits.";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatPoscOver:
                        strGetString = "Zip code exceeds designated digits.";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatLocaOver:
                        strGetString = "Address exceeds designated digits.";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatTelOver:
                        strGetString = "Telephone number exceeds designated digits.";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatOtoOver:
                        strGetString = "Note exceeds designated digits.";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatOtoNo:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatOtoOther:
                        strGetString = "Input parameter is incorrect.";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatPatIdWrong:
                        strGetString = "Patient ID is abnormal (not figure).";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatPatNameWrong:
                        strGetString = "Patient name is abnormal.";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatPatBirWrong:
                        strGetString = "Birth date is abnormal.";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatPatSexWrong:
                        strGetString = "Sex value is abnormal.";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatPoscWrong:
                        strGetString = "Zip code is incorrect (not fiture).";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatTelWrong:
                        strGetString = "Telephone number is incorrect (not figure)";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatKeyNotIn:
                        strGetString = "Key is not entered.";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatKeyWrong:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatKeyNumWrong:
                        strGetString = "Patient ID (inside) is not numerical value.";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatPatIdWrongMinus:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoErrPatIntOrgImgPathWrong:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoErrFilePath:
                        strGetString = "File path is incorrect.";
                        break;
                    case (Int32)E_NEOERR.NeoErrFaceImgPath:
                        strGetString = "Facial Image File Path is incorrect.";
                        break;
                    case (Int32)E_NEOERR.NeoErrOrgImgPath:
                        strGetString = "Original Image File Path is incorrect.";
                        break;
                    case (Int32)E_NEOERR.NeoErrThumImgPath:
                        strGetString = "Thumbnail File Path is incorrect.";
                        break;
                    case (Int32)E_NEOERR.NeoErrMarkImgPath:
                        strGetString = "Marker File Path is incorrect.";
                        break;
                    case (Int32)E_NEOERR.NeoErrPrnImgPath:
                        strGetString = "Print Data File Path is incorrect.";
                        break;
                    case (Int32)E_NEOERR.NeoimgCSV:
                        strGetString = "CSV File Path is incorrect.";
                        break;
                    case (Int32)E_NEOERR.NeoErrErrLogPath:
                        strGetString = "Error Log Output Address File Path is incorrect.";
                        break;
                    case (Int32)E_NEOERR.NeoErrTriCreadWrong:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoErrTriGruidWrong:
                        strGetString = " ";
                        break;
                    // The English text for NeoErrPatKanaNameOver is the NeoErrPatNameOver text
                    // plus a period, so only the id tells them apart.
                    case (Int32)E_NEOERR.NeoErrPatKanaNameOver:
                        strGetString = "Patient name exceeds designated digits.";
                        break;
                    case (Int32)E_NEOERR.NeoErrOtoMotPcNameOver:
                        strGetString = "Indicated address PC name exceeds designated digits.";
                        break;
                    case (Int32)E_NEOERR.NeoErrOtoSakiPcNameOver:
                        strGetString = "Indicated PC name exceeds designated digit.";
                        break;
                    // The NeoOto cases return a single space in English, as in Japanese.
                    case (Int32)E_NEOERR.NeoOtoMotoPcNameGet:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoSakiPcNameGet:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoA23Get:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoAWatGet:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoTelSetGet:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoBGetg:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoMechGetListC:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoNoKindGet:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoFutUpAllGet:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoIninameGet:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoInininumGet:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoPhotoFilterListGet:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoA23WriteWrong:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoTelSetWriteWrong:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoInininumWirteWrong:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoOtoPhotoFilterListWriteWrong:
                        strGetString = " ";
                        break;
                    // The no-record texts follow the same tables and order as the Japanese branch.
                    case (Int32)E_NEOERR.NeoFoldParentGet:
                        strGetString = "No records of Patient Information.";
                        break;
                    case (Int32)E_NEOERR.NeoFoldPhotoGet:
                        strGetString = "No records of Exposure Information.";
                        break;
                    case (Int32)E_NEOERR.NeoFoldAnalyGet:
                        strGetString = "No records of Analysing Information.";
                        break;
                    case (Int32)E_NEOERR.NeoFoldOperGet:
                        strGetString = "No records of Operation Information.";
                        break;
                    case (Int32)E_NEOERR.NeoCntTblGet:
                        strGetString = "No records of Contents.";
                        break;
                    case (Int32)E_NEOERR.NeoInputTblGet:
                        strGetString = "No records of Image Input Equipment Master.";
                        break;
                    case (Int32)E_NEOERR.NeoReferencesData:
                        strGetString = "No records of Reference List.";
                        break;
                    case (Int32)E_NEOERR.NeoFolderInf:
                        strGetString = "No records of Folder Information.";
                        break;
                    case (Int32)E_NEOERR.NeoFolderDetailInf:
                        strGetString = "No records of Folder Detail Information.";
                        break;
                    case (Int32)E_NEOERR.NeoLayoutInf:
                        strGetString = "No records of Layout Information.";
                        break;
                    case (Int32)E_NEOERR.NeoLayoutDetailInf:
                        strGetString = "No records of Layout Detail Information.";
                        break;
                    case (Int32)E_NEOERR.NeoPrintCurInf:
                        strGetString = "No records of print history.";
                        break;
                    case (Int32)E_NEOERR.NeoPrintLayout:
                        strGetString = "No records of Print Layout Information.";
                        break;
                    case (Int32)E_NEOERR.NeoPrintLayoutdetail:
                        strGetString = "No records of Print Layout Detail Information.";
                        break;
                    case (Int32)E_NEOERR.NeoArcDBGetLogInf:
                        strGetString = "No records of Operation Log.";
                        break;
                    case (Int32)E_NEOERR.NeoArcDBDelLogInf:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoArcDBArcLogInf:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoArcDBGetMaxListNum:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoArcDBArchType:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoSecSearchLogToTime:
                        strGetString = "Sequence Number exceeds ID Maximum Value.";
                        break;
                    // The NeoSc cases are blank here too, again with no case for NeoSc4 or NeoSc5.
                    case (Int32)E_NEOERR.NeoSc0:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoSc1:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoSc2:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoSc3:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoSc6:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoSc7:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoSc8:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoSc9:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoSc10:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoSc11:
                        strGetString = " ";
                        break;
                    case (Int32)E_NEOERR.NeoFDBError_535:
                        strGetString = "Memory is insufficient.";
                        break;
                    case (Int32)E_NEOERR.NeoFDBError_536:
                        strGetString = "Incorrect Record Position.";
                        break;
                    // Ids 537 and 538 report reaching the first and the last record.
                    case (Int32)E_NEOERR.NeoFDBError_537:
                        strGetString = "Start End of Record.";
                        break;
                    case (Int32)E_NEOERR.NeoFDBError_538:
                        strGetString = "End of record.";
                        break;
                    case (Int32)E_NEOERR.NeoFDBError_539:
                        strGetString = "Plural records was selected in single record treatment.";
                        break;
                    case (Int32)E_NEOERR.NeoFDBError_540:
                        strGetString = "Already registered record.";
                        break;
                    case (Int32)E_NEOERR.NeoFDBError_541:
                        strGetString = "Using record.";
                        break;
                    case (Int32)E_NEOERR.NeoFDBError_542:
                        strGetString = "No existing record.";
                        break;
                    case (Int32)E_NEOERR.NeoFDBError_543:
                        strGetString = "Database is not opened.";
                        break;
                    case (Int32)E_NEOERR.NeoFDBError_544:
                        strGetString = "Database is already opened.";
                        break;
                    case (Int32)E_NEOERR.NeoFDBError_545:
                        strGetString = "Database Error.";
                        break;
                    case (Int32)E_NEOERR.NeoErrInstallDir:
                        strGetString = "Installation folder of user setting was not found.";
                        break;
                    case (Int32)E_NEOERR.NeoErrDiskFull:
                        strGetString = "Free space of the save drive is insufficient.";
                        break;
                    // NeoErrOrderNotFound, NeoErrRegistered and NeoErrSaveDir come before the
                    // sequence and database errors here, a different order from the Japanese
                    // branch with the same matching.
                    case (Int32)E_NEOERR.NeoErrOrderNotFound:
                        strGetString = "Order information is not found.";
                        break;
                    case (Int32)E_NEOERR.NeoErrRegistered:
                        strGetString = "Registration was completed.";
                        break;
                    case (Int32)E_NEOERR.NeoErrSaveDir:
                        strGetString = "Save directory of image could not be obtained.";
                        break;
                    case (Int32)E_NEOERR.NeoErrSequenceOver:
                        strGetString = "Database error occurred.\nSequence number exceeded the maximum ID.";
                        break;
                    case (Int32)E_NEOERR.NeoErrDatabase:
                        strGetString = "Database error occurred.\nRestart the system.";
                        break;
                    // The English note limit is 240 one-byte or 120 two-byte characters, the same
                    // budget the Japanese text states.
                    case (Int32)E_NEOERR.NeoErrNoteLength:
                        strGetString = "Input the note within 240 one-byte (120 two-byte) characters.";
                        break;
                    case (Int32)E_NEOERR.NeoErrOrderRegistered:
                        strGetString = "Order was registered.";
                        break;
                    // NeoErrMax is matched here, near the end of the English switch, with a
                    // shorter text than the Japanese one.
                    case (Int32)E_NEOERR.NeoErrMax:
                        strGetString = "Already started up.";
                        break;
                    // The INI fallback notice ends the English table; like every case, it only
                    // sets the text and leaves reading the file to other code.
                    case (Int32)E_RESOURCEID.WClass_WritePrivateProfileSection:
                        strGetString = "Could not read INI file, Set default.";
                        break;
                }
            }

            // Returns the matched text, a single space for the blank entries, or the initial empty
            // string when no case in the active language matched. The result is never null.
            return strGetString;
        }
    }
}
