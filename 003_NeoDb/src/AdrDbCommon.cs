/*
 * Shared static helpers for the image screens, built on AdrDb. They fill WPF combo boxes, turn
 * enum and tooth-position codes into language-file message keys, and write an image's details into
 * a text box. They also read, check and update patient, image, order and environment records. The
 * copy operations (sample image, face photo, copy to another patient) follow one pattern: confirm
 * with the user, open a transaction, read the source rows with Lock, allocate new content and
 * image IDs, insert rows, copy the files and mirror them through CopyToBackup, then commit. In
 * each Context method the finally block rolls back whenever AdrDb.IsBeginTrans still reports an
 * open transaction, then resets the cursor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.IO;
using Oracle.DataAccess.Client;

namespace LanvoTor
{
    /// <summary>
    /// 技工共通クラス
    /// </summary>

    static public class AdrDbCommon
    {
        #region コンボボックス処理

        //-------------------------------------------------- 
        /// <summary>
        /// 検索キーのコンボボックスに表示する値の設定処理を行う
        /// </summary>      
        /// <param name="combo">コンボボックス</param>
        /// <param name="strDefaultKey">デフォルト選択する検索キーの名称</param>
        /// <returns>無し</returns>
        //-------------------------------------------------- 
        static public void SetKeywordComboBox( ref ComboBox combo, string strDefaultKey )
        {
            // Receives the keyword codes and labels from AdrDb.GetRefListKeywordAll; only entries
            // with a non-blank label are copied on to tComboBoxDisp.
            SortedDictionary<string, string> tOdrRefKeywordTable = new SortedDictionary<string, string>();
            // Code-to-label table bound to the combo; being a SortedDictionary, items appear in
            // key order, and the index search below walks that same order.
            SortedDictionary<string, string> tComboBoxDisp = new SortedDictionary<string, string>();
            // Position counter advanced once per enumerated entry, so it equals the combo item
            // index of the entry being compared.
            int nCmboIndex = 0;

            //検索キーを取得
            AdrDb.GetRefListKeywordAll( out tOdrRefKeywordTable );

            //表示する値をコンボボックスのテーブルにセットする
            foreach (KeyValuePair<string, string> tRefKeyworkRecord in tOdrRefKeywordTable )
            {
                // Labels that are empty or only whitespace are dropped, so codes without display
                // text never reach the list.
                if (tRefKeyworkRecord.Value.Trim() != "")
                {
                    tComboBoxDisp[ tRefKeyworkRecord.Key ] = tRefKeyworkRecord.Value;
                }
            }
            // The blank choice is added under key "00" after the loop, so it replaces any
            // reference entry with that key and lets the user choose no keyword.
            tComboBoxDisp["00"] = "";

            // The combo items are the KeyValuePair<string, string> entries themselves, listed in
            // the dictionary's sorted key order.
            combo.ItemsSource = tComboBoxDisp;
            // An empty strDefaultKey selects index 0; otherwise the default is matched against the
            // codes (keys), not the labels.
            if ( strDefaultKey != "" )
            {
                // Enumerates in the same order the combo shows. If no code matches, the loop ends
                // without touching SelectedIndex, so the previous selection state is kept.
                foreach ( KeyValuePair<string, string> tComboBoxItem in tComboBoxDisp )
                {    
                    //検索パラメータで指定しているValueと一致するコンボボックスの値を選択する
                    if (strDefaultKey == tComboBoxItem.Key)
                    {
                        // Example: keys "00", "01", "05" with default "05" stop here with index 2.
                        combo.SelectedIndex = nCmboIndex;
                        break;
                    }
                    nCmboIndex += 1;                    
                }
            }
            else
            {
                //検索パラメータが指定されない場合は、0番目を選択状態にする
                combo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Convenience overload: passes an empty default, so index 0 is selected.
        /// </summary>
        static public void SetKeywordComboBox( ref ComboBox combo )
        {
            SetKeywordComboBox( ref combo, "");
        }

        //-------------------------------------------------- 
        /// <summary>
        /// 撮影者のコンボボックスに表示する値の設定処理を行う
        /// </summary>      
        /// <param name="combo">コンボボックス</param>
        /// <param name="strDefaultKey">デフォルト選択する検索キーの名称</param>
        /// <returns>無し</returns>
        //-------------------------------------------------- 
        static public void SetPhotoerComboBox( ref ComboBox combo, string strDefaultKey )
        {       
            int i = 0;
            // This combo is filled through Items, not ItemsSource, so later Add calls can append
            // the default name and the maintenance entry after the user names.
            combo.Items.Clear();

            //撮影者情報を取得
            AdrUserInfo tUserInfo = new AdrUserInfo("adr.bin");

            // Names come from the AdrUserInfo store loaded from "adr.bin"; when it holds no
            // entries the list stays empty and only the default handling below adds items.
            if (tUserInfo.Length > 0)
            {
                for (i = 0; i < tUserInfo.Length; i++)
                {
                    // Empty user names are skipped, so combo positions need not match tUserInfo
                    // indices.
                    if (tUserInfo[i].userName != "")
                    {
                        combo.Items.Add( tUserInfo[i].userName );
                    }
                }
            }

            //退避された撮影者が一致する場合は、デフォルト選択する
            //そうでない場合は、追挿してデフォルト選択する
            if (strDefaultKey != "メンテナンス")
            {
                //デフォルト指定がドクター名の場合
                if (combo.Items.Count >= 0 && strDefaultKey != "")
                {
                    // Set when the saved name is already listed. Otherwise the name is appended
                    // and selected, so a previous choice that is no longer in the store still
                    // shows.
                    bool flag = false;
                    for (i = 0; i < combo.Items.Count; i++)
                    {
                        // Items here are the name strings added above, so ToString compares the
                        // names directly.
                        if (combo.Items[i].ToString() == strDefaultKey)
                        {
                            combo.SelectedIndex = i;
                            flag = true;
                            break;
                        }
                    }
                    if (!flag)
                    {
                        // Example: list holds A and B and the default is C, so C is appended after
                        // B and selected; the maintenance entry then follows C.
                        combo.Items.Add(strDefaultKey);
                        combo.SelectedItem = strDefaultKey;
                    }
                }
                else
                {
                    // With no default name nothing is selected (-1), but the maintenance entry is
                    // still appended below.
                    combo.SelectedIndex = -1;
                }

                //常にメンテナンスを最後に追加する
                combo.Items.Add("メンテナンス");
            }
            else
            {
                //デフォルト指定がメンテナンスの場合
                combo.Items.Add("メンテナンス");
                // When the default is the maintenance label itself, it is not searched for among
                // user names; it is appended last and selected.
                combo.SelectedItem = "メンテナンス";
            }            
        }

        /// <summary>
        /// Overload with an empty default: nothing is selected and the maintenance entry comes
        /// last.
        /// </summary>
        static public void SetPhotoerComboBox( ref ComboBox combo )
        {
            SetPhotoerComboBox( ref combo, "");
        }
        //-------------------------------------------------- 
        /// <summary>
        /// 画像タイプのコンボボックスに表示する値の設定処理を行う
        /// </summary>      
        /// <param name="combo">コンボボックス</param>
        /// <param name="strDefaultKey">デフォルト選択する検索キーの名称</param>
        /// <returns>無し</returns>
        //-------------------------------------------------- 
        static public void SetImgTypeComboBox(ref ComboBox combo, string strDefaultKey)
        {       
            // Integer keys sort ascending, so key -1 with an empty label comes first, and index 0
            // selects that blank entry.
            SortedDictionary<int, string> tComboBoxDisp = new SortedDictionary<int, string>();

            //表示する値をコンボボックスのテーブルにセットする
            tComboBoxDisp[-1] = "" ;
            // Keys 0–4, 6 and 7 use LangMsg0300–0304, 0306 and 0307, the same base-300 numbering
            // as GetLangMessageByEnum(EnImgType).
            tComboBoxDisp[0] = AdrCommon.GetLangMessage("LangMsg0300"); ;
            tComboBoxDisp[1] = AdrCommon.GetLangMessage("LangMsg0301");
            tComboBoxDisp[2] = AdrCommon.GetLangMessage("LangMsg0302");
            tComboBoxDisp[3] = AdrCommon.GetLangMessage("LangMsg0303");
            tComboBoxDisp[4] = AdrCommon.GetLangMessage("LangMsg0304");
            // Key 5 is not added, so the list goes straight from 4 to 6.
            tComboBoxDisp[6] = AdrCommon.GetLangMessage("LangMsg0306");
            tComboBoxDisp[7] = AdrCommon.GetLangMessage("LangMsg0307");

            // Each item is a KeyValuePair<int, string>, so the selected item's Key carries the
            // image type number, or -1 for the blank choice.
            combo.ItemsSource = tComboBoxDisp;

            //コンボボックスの初期表示は0にする
            combo.SelectedIndex = 0;    
        }

        /// <summary>
        /// Overload with an empty default; the first, blank entry is selected.
        /// </summary>
        static public void SetImgTypeComboBox( ref ComboBox combo )
        {
            SetImgTypeComboBox( ref combo, "");
        }
        #endregion

        #region 各列挙値の文言処理
        //-------------------------------------------------- 
        /// <summary>
        /// EnImgTypeで返却された値から対応する言語ファイルから
        /// 画像タイプの文言を検索し、返却する
        /// </summary>      
        /// <param name="enImgType"></param>
        /// <returns>検索条件の文言</returns>
        //-------------------------------------------------- 
        static public string GetLangMessageByEnum( AdrDb.EnImgType enImgType )
        {
            // Message key = base 300 + enum value, zero-padded to four digits: a value of 3 gives
            // "LangMsg0303".
            int nMsgNum = 300;
            nMsgNum += (int)enImgType;

            return AdrCommon.GetLangMessage("LangMsg" + nMsgNum.ToString( "0000" ));
        }

        //-------------------------------------------------- 
        /// <summary>
        /// EnStatusで返却された値から対応する言語ファイルから
        /// ステータスの文言を検索し、返却する
        /// </summary>      
        /// <param name="enStatus"></param>
        /// <returns>検索条件の文言</returns>
        //-------------------------------------------------- 
        static public string GetLangMessageByEnum(AdrDb.EnStatus enStatus)
        {
            // Same scheme with base 310: a value of 2 gives "LangMsg0312".
            int nMsgNum = 310;
            nMsgNum += (int)enStatus;

            return AdrCommon.GetLangMessage("LangMsg" + nMsgNum.ToString("0000"));
        }

        //-------------------------------------------------- 
        /// <summary>
        /// EnPhotoModeで返却された値から対応する言語ファイルから
        /// CZ送出モードの文言を検索し、返却する
        /// </summary>      
        /// <param name="enPhotoMode"></param>
        /// <returns>検索条件の文言</returns>
        //-------------------------------------------------- 
        static public string GetLangMessageByEnum(AdrDb.EnPhotoMode enPhotoMode)
        {
            // Same scheme with base 320: a value of 1 gives "LangMsg0321".
            int nMsgNum = 320;
            nMsgNum += (int)enPhotoMode;

            return AdrCommon.GetLangMessage("LangMsg" + nMsgNum.ToString("0000"));
        }

        //-------------------------------------------------- 
        /// <summary>
        /// EnDentalPosで返却された値から対応する言語ファイルから
        /// 歯牙位置を検索し、返却する
        /// </summary>      
        /// <param name="EnDentalPos"></param>
        /// <returns>検索条件の文言</returns>
        //-------------------------------------------------- 
        static public string GetLangMessageByEnum(AdrDb.EnDentalPos EnDentalPos)
        {
            // Same scheme with base 380: ShowImageNote passes positions 1–59, giving "LangMsg0381"
            // to "LangMsg0439".
            int nMsgNum = 380;
            nMsgNum += (int)EnDentalPos;

            return AdrCommon.GetLangMessage("LangMsg" + nMsgNum.ToString("0000"));
        }

        //-------------------------------------------------- 
        /// <summary>
        /// EnInputTypeで返却された値から対応する言語ファイルから
        /// 取込み形態の文言を検索し、返却する
        /// </summary>      
        /// <param name="EnInputType"></param>
        /// <returns>検索条件の文言</returns>
        //-------------------------------------------------- 
        static public string GetLangMessageByEnum(AdrDb.EnInputType EnInputType)
        {
            // Same scheme with base 440: a value of 0 gives "LangMsg0440".
            int nMsgNum = 440;
            nMsgNum += (int)EnInputType;

            return AdrCommon.GetLangMessage("LangMsg" + nMsgNum.ToString("0000"));
        }

        //-------------------------------------------------- 
        /// <summary>
        /// EnPhotoModeで返却された値から対応する言語ファイルから
        /// 撮影モードの文言を検索し、返却する
        /// </summary>      
        /// <param name="enPhotoMode"></param>
        /// <returns>検索条件の文言</returns>
        //-------------------------------------------------- 
        static public string GetLangMessageByEnum(AdrDb.EnPhotoMode enPhotoMode, int nDentalPos)
        {
            // Every branch that reaches the lookup sets a base and then adds nDentalPos; the other
            // paths return "" first.
            int nMsgNum = 0;

            if ((enPhotoMode == AdrDb.EnPhotoMode.EnDMode) ||
                (enPhotoMode == AdrDb.EnPhotoMode.EnDentalCT))
            {
                if ((1 <= nDentalPos) && (nDentalPos <= 16))
                {
                    // Example: position 5 gives 345, i.e. "LangMsg0345".
                    nMsgNum = 340;
                    nMsgNum += nDentalPos;
                }
                else if ((57 <= nDentalPos) && (nDentalPos <= 59))
                {
                    // Example: position 57 gives 357, i.e. "LangMsg0357".
                    nMsgNum = 300;
                    nMsgNum += nDentalPos;
                }
                else
                {
                    // Positions outside both ranges return an empty string without any language
                    // lookup.
                    return "";
                }

            }
            else if ((enPhotoMode == AdrDb.EnPhotoMode.EnIMode) && (57 <= nDentalPos) && (nDentalPos <= 59))
            {
                nMsgNum = 303;
                nMsgNum += nDentalPos;
            }
            else if ((enPhotoMode == AdrDb.EnPhotoMode.EnBlockCT) && (57 <= nDentalPos) && (nDentalPos <= 59))
            {
                // Block CT shifts by 13: position 59 gives 372, "LangMsg0372".
                nMsgNum = 313;
                nMsgNum += nDentalPos;
            }
            else
            {
                return "";
            }

            return AdrCommon.GetLangMessage("LangMsg" + nMsgNum.ToString("0000"));
        }
 
        #endregion

        #region 歯位置変換処理
        //-------------------------------------------------- 
        /// <summary>
        /// UCで返却される歯位置配列から、対応する
        /// データベースの歯位置配列に変換する
        /// </summary>      
        /// <param name="nUcTooth">UCの歯位置</param>
        /// <returns>
        /// UC/DBの歯位置変換結果
        /// -1 : 上記以外
        /// </returns>
        //-------------------------------------------------- 
        static public int UCToDBForToothArray(int nUcTooth)
        {
            // UC positions 0–31 map one up to DB 1–32 (UC 0 → DB 1, UC 31 → DB 32).
            if ((0 <= nUcTooth) && (nUcTooth <= 31))
            {
                return nUcTooth = nUcTooth + 1;
            }
            else if ((32 <= nUcTooth) && (nUcTooth <= 51))
            {
                // UC 32–51 skip past DB 33–36: UC 32 → DB 37, UC 51 → DB 56.
                return nUcTooth = nUcTooth + 5;
            }
            else if (nUcTooth == 53)
            {
                // The remaining UC codes 52–55 fill DB 33–36 one by one: 53 → 33, 52 → 34, 54 →
                // 35, 55 → 36.
                return 33;
            }
            else if (nUcTooth == 52)
            {
                return 34;                
            }
            else if (nUcTooth == 54)
            {
                return 35;
            }
            else if (nUcTooth == 55)
            {
                return 36;
            }
            else
            {
                // Any other input, including negatives and values above 55, yields -1.
                return -1;
            }
        }

        //-------------------------------------------------- 
        /// <summary>
        /// データベースで定義されている歯位置配列から、対応する
        /// UCの歯位置配列に変換する
        /// </summary>      
        /// <param name="enDbTooth">DBの歯位置</param>
        /// <returns>
        /// UC/DBの歯位置変換結果
        /// -1 : 上記以外
        /// </returns>
        //-------------------------------------------------- 
        static public int DbToUcForToothArray(int enDbTooth)
        {
            // DB 1–32 map one down to UC 0–31 (DB 1 → UC 0, DB 32 → UC 31).
            if ((1 <= enDbTooth) && (enDbTooth <= 32))
            {
                return enDbTooth = enDbTooth - 1;
            }
            else if ((37 <= enDbTooth) && (enDbTooth <= 56))
            {
                // DB 37–56 map to UC 32–51 (DB 37 → UC 32).
                return enDbTooth = enDbTooth - 5;
            }
            else if (enDbTooth == 34)
            {
                // DB 33–36 map to UC 52–55 one by one: 34 → 53, 33 → 52, 35 → 54, 36 → 55.
                return 53;                
            }
            else if (enDbTooth == 33)
            {
                return 52;
            }
            else if (enDbTooth == 35)
            {
                return 54;
            }
            else if (enDbTooth == 36)
            {
                return 55;
            }
            else
            {
                // Anything else, including 0 and values from 57 up, gives -1.
                return -1;
            }
        }
        #endregion

        #region 画像情報出力処理
        //-------------------------------------------------- 
        /// <summary>
        /// 歯牙画像情報の出力処理
        /// </summary>      
        /// <param name="tGetData">画像情報</param>
        /// <param name="txbTarget">テキストボックス</param>
        /// <returns>無し</returns>
        //-------------------------------------------------- 
        static public void ShowImageNote(TImage tGetData, System.Windows.Controls.TextBox txbTarget)
        {

            // Reused for the three keyword codes; each TryParse below overwrites it.
            int nKeyword;
            // Set by TryParse below; a non-numeric input type leaves it 0, which later hides the
            // registration-date line.
            int nInputType;
            int nTmpPMode;
            string strListString;
            AdrDb.Result enResult = new AdrDb.Result();

            string str;
            str = "";
            // Set Image Info
            txbTarget.Text = (String)Application.Current.Resources["LangInputTypeC"];
            // The input-type label comes from GetLangMessageByEnum with base 440; if strImputType
            // is not an integer, only the label and line break are written.
            if (int.TryParse(tGetData.strImputType, out nInputType))
            {
                txbTarget.Text += AdrDbCommon.GetLangMessageByEnum((AdrDb.EnInputType)nInputType);
            }
            txbTarget.Text += "\r\n";
            txbTarget.Text += (String)Application.Current.Resources["LangImageSizeC"];
            // The list handed to SelectImgAnalysis is replaced by lstTmp, a one-entry template
            // carrying this image's patient and image IDs, so the lookup is keyed on this image.
            List<TImgAnalysis> lstImgAnalysis  = new List<TImgAnalysis>();
            //lstImgAnalysisをそのままResultに与えるとtGetData.nImgIdが一致しないにも関わらず上書きしようとして怒られる
            //回避するためにTImageItemに入れたもので代用する
            List<TImgAnalysis> lstTmp = new List<TImgAnalysis>();
            TImgAnalysis tTmp = new TImgAnalysis();
            tTmp.nPttId = tGetData.nPttId;
            tTmp.nImgId = tGetData.nImgId;
            lstTmp.Add( tTmp );
            lstImgAnalysis = lstTmp;
            // Asks for the analysis row of this image; the code below only looks at whether the
            // list then holds exactly one entry.
            enResult = AdrDb.SelectImgAnalysis( lstImgAnalysis, 0, 1, AdrDb.SelectOption.None );
            // Without exactly one analysis row, the stored size is shown as X × Y.
            if ( lstImgAnalysis.Count != 1 )
            {
                txbTarget.Text += tGetData.nImgSizeX.ToString() + " " + (String)Application.Current.Resources["LangCrossMark"] + " " + tGetData.nImgSizeY.ToString();
            }
            else
            {
                // Rotation 1 or 3 swaps the shown dimensions: a 1200 by 900 image is displayed as
                // 900 × 1200.
                if ( ( lstImgAnalysis[0].nRotation == 1 ) ||
                ( lstImgAnalysis[0].nRotation == 3 ) )
                {
                    txbTarget.Text += tGetData.nImgSizeY.ToString() + " " + (String)Application.Current.Resources["LangCrossMark"] + " " + tGetData.nImgSizeX.ToString();
                }
                else
                {
                    txbTarget.Text += tGetData.nImgSizeX.ToString() + " " + (String)Application.Current.Resources["LangCrossMark"] + " " + tGetData.nImgSizeY.ToString();
                }
            }
            // The temporary list is emptied once the rotation has been read.
            lstImgAnalysis.Clear();
            txbTarget.Text += "\r\n";
            txbTarget.Text += (String)Application.Current.Resources["LangResolutionC"];
            // Resolution number followed by the dpi unit resource, e.g. 300 and then that suffix.
            txbTarget.Text += tGetData.nResolution.ToString() + (String)Application.Current.Resources["LangDpi"];
            txbTarget.Text += "\r\n";
            txbTarget.Text += (String)Application.Current.Resources["LangImageTypeC"];
            // The image type number goes through the base-300 message mapping, so type 2 reads
            // "LangMsg0302".
            txbTarget.Text += AdrDbCommon.GetLangMessageByEnum((AdrDb.EnImgType)tGetData.nImgType);
            txbTarget.Text += "\r\n";
            //通常画像なら歯位置情報をだす
            if ((tGetData.nImgType == (int)AdrDb.EnImgType.EnDental) || (tGetData.nImgType == (int)AdrDb.EnImgType.EnCamera))
            {
                txbTarget.Text += (String)Application.Current.Resources["LangNoteToothC"];
                // The tooth line appears only for dental and camera images; positions outside 1–59
                // leave just the label.
                if (tGetData.nDentalPos >= 1 && tGetData.nDentalPos <= 59)
                {
                    txbTarget.Text += AdrDbCommon.GetLangMessageByEnum((AdrDb.EnDentalPos)tGetData.nDentalPos);
                }
                txbTarget.Text += "\r\n";
            }
            //2D画像なら撮影モードを表示させる
            if (tGetData.nImgType == (int)AdrDb.EnImgType.EnPanorama)
            {
                // Panorama images look up their photo mode in the P-mode reference list, using the
                // code parsed from strPMode.
                txbTarget.Text += (String)Application.Current.Resources["LangPhotoModeC"];
                nTmpPMode = 0;
                // If strPMode is not an integer, only the label and line break are written.
                if (int.TryParse(tGetData.strPMode, out nTmpPMode))
                {
                    strListString = "";
                    AdrDb.GetRefListPMode((AdrDb.EnListIdPMode)(nTmpPMode), out strListString);
                    txbTarget.Text += strListString;
                }
                txbTarget.Text += "\r\n";
            }
            //3D画像なら撮影モードを表示させる
            if (tGetData.nImgType == (int)AdrDb.EnImgType.EnCephalo)
            {
                // Cephalo images read the same strPMode field but look it up in the C-mode list
                // instead.
                txbTarget.Text += (String)Application.Current.Resources["LangPhotoModeC"];
                nTmpPMode = 0;
                if (int.TryParse(tGetData.strPMode, out nTmpPMode))
                {
                    strListString = "";
                    AdrDb.GetRefListCMode((AdrDb.EnListIdCMode)(nTmpPMode), out strListString);
                    txbTarget.Text += strListString;
                }
                txbTarget.Text += "\r\n";
            }
            // Taking date uses DateTime.ToString, so its format follows the current culture.
            txbTarget.Text += (String)Application.Current.Resources["LangTakingDateC"];
            txbTarget.Text += tGetData.dtTakingDate.ToString();
            txbTarget.Text += "\r\n";
            //インポートでない場合
            if (nInputType != 0)
            {
                // Input type 0, or one that could not be parsed, skips the registration date; any
                // other value shows dtInsDate.
                txbTarget.Text += (String)Application.Current.Resources["LangInsertDateC"];
                txbTarget.Text += tGetData.dtInsDate.ToString();
                txbTarget.Text += "\r\n";
            }
            // Note text is appended as stored, including any line breaks it holds.
            txbTarget.Text += (String)Application.Current.Resources["LangNoteC"];
            txbTarget.Text += tGetData.strNote;
            txbTarget.Text += "\r\n";
            txbTarget.Text += (String)Application.Current.Resources["LangKeyword1C"];
            nKeyword = 0;
            // Each keyword field holds a numeric code that is turned into text through the keyword
            // reference list; an empty or non-numeric field writes just the label.
            if (int.TryParse(tGetData.strKeyword1, out nKeyword))
            {
                str = "";
                AdrDb.GetRefListKeyword((AdrDb.EnListIdKeyword)(nKeyword), out str);
                txbTarget.Text += str;
            }
            txbTarget.Text += "\r\n";
            txbTarget.Text += (String)Application.Current.Resources["LangKeyword2C"];
            nKeyword = 0;
            // Same pattern for the second keyword code.
            if (int.TryParse(tGetData.strKeyword2, out nKeyword))
            {
                str = "";
                AdrDb.GetRefListKeyword((AdrDb.EnListIdKeyword)(nKeyword), out str);
                txbTarget.Text += str;
            }
            txbTarget.Text += "\r\n";
            txbTarget.Text += (String)Application.Current.Resources["LangKeyword3C"];
            nKeyword = 0;
            // Same pattern for the third keyword code.
            if (int.TryParse(tGetData.strKeyword3, out nKeyword))
            {
                str = "";
                AdrDb.GetRefListKeyword((AdrDb.EnListIdKeyword)(nKeyword), out str);
                txbTarget.Text += str;
            }
            txbTarget.Text += "\r\n";
        }
        //-------------------------------------------------- 
        /// <summary>
        /// 歯牙画像情報の出力処理
        /// </summary>      
        /// <param name="tGetDate">検索結果</param>
        /// <param name="txbTarget">テキストボックス</param>
        /// <returns>無し</returns>
        //-------------------------------------------------- 
        static public void ShowImageNote(TSearchResult tGetDate, System.Windows.Controls.TextBox txbTarget)
        {
            // Same layout as the TImage overload, but without the analysis lookup, and with the
            // keyword texts already present in the search result.
            int nInputType;
            int nTmpPMode;
            string strListString;

            // Set Image Info
            txbTarget.Text = (String)Application.Current.Resources["LangInputTypeC"];
            // A non-numeric strInputType leaves nInputType 0 and hides the registration-date line
            // further down.
            if (int.TryParse(tGetDate.strInputType, out nInputType))
            {
                txbTarget.Text += AdrDbCommon.GetLangMessageByEnum((AdrDb.EnInputType)nInputType);
            }
            txbTarget.Text += "\r\n";
            txbTarget.Text += (String)Application.Current.Resources["LangImageSizeC"];
            // Size is shown width first with no rotation swap, unlike the TImage overload, because
            // no analysis row is read here.
            txbTarget.Text += tGetDate.nImgSizex.ToString() + " " + (String)Application.Current.Resources["LangCrossMark"] + " " + tGetDate.nImgSizey.ToString();
            txbTarget.Text += "\r\n";
            txbTarget.Text += (String)Application.Current.Resources["LangResolutionC"];
            txbTarget.Text += tGetDate.nResolution.ToString() + (String)Application.Current.Resources["LangDpi"];
            txbTarget.Text += "\r\n";
            txbTarget.Text += (String)Application.Current.Resources["LangImageTypeC"];
            //画像タイプで表示する内容を変える
            txbTarget.Text += AdrDbCommon.GetLangMessageByEnum((AdrDb.EnImgType)tGetDate.nImgType);
            txbTarget.Text += "\r\n";
            //通常画像なら歯位置情報をだす
            if ((tGetDate.nImgType == (int)AdrDb.EnImgType.EnDental) || (tGetDate.nImgType == (int)AdrDb.EnImgType.EnCamera))
            {
                txbTarget.Text += (String)Application.Current.Resources["LangNoteToothC"];
                // As in the TImage overload, only positions 1–59 are translated.
                if (tGetDate.nDentalPos >= 1 && tGetDate.nDentalPos <= 59)
                {
                    txbTarget.Text += AdrDbCommon.GetLangMessageByEnum((AdrDb.EnDentalPos)tGetDate.nDentalPos);
                }
                txbTarget.Text += "\r\n";
            }
            //2D画像なら撮影モードを表示させる
            if (tGetDate.nImgType == (int)AdrDb.EnImgType.EnPanorama)
            {
                // Panorama: photo mode from the P-mode list when strPMode parses as an integer.
                txbTarget.Text += (String)Application.Current.Resources["LangPhotoModeC"];
                nTmpPMode = 0;
                if (int.TryParse(tGetDate.strPMode, out nTmpPMode))
                {
                    strListString = "";
                    AdrDb.GetRefListPMode((AdrDb.EnListIdPMode)(nTmpPMode), out strListString);
                    txbTarget.Text += strListString;
                }
                txbTarget.Text += "\r\n";
            }
            //3D画像なら撮影モードを表示させる
            if (tGetDate.nImgType == (int)AdrDb.EnImgType.EnCephalo)
            {
                // Cephalo: the same field is looked up in the C-mode list.
                txbTarget.Text += (String)Application.Current.Resources["LangPhotoModeC"];
                nTmpPMode = 0;
                if (int.TryParse(tGetDate.strPMode, out nTmpPMode))
                {
                    strListString = "";
                    AdrDb.GetRefListCMode((AdrDb.EnListIdCMode)(nTmpPMode), out strListString);
                    txbTarget.Text += strListString;
                }
                txbTarget.Text += "\r\n";
            }
            txbTarget.Text += (String)Application.Current.Resources["LangTakingDateC"];
            txbTarget.Text += tGetDate.dtTakingDate.ToString();
            txbTarget.Text += "\r\n";
            //インポートでない場合
            if (nInputType != 0)
            {
                // Registration date only for non-zero input types.
                txbTarget.Text += (String)Application.Current.Resources["LangInsertDateC"];
                txbTarget.Text += tGetDate.dtInsDate.ToString();
                txbTarget.Text += "\r\n";
            }
            txbTarget.Text += (String)Application.Current.Resources["LangNoteC"];
            txbTarget.Text += tGetDate.strNote;
            txbTarget.Text += "\r\n";
            txbTarget.Text += (String)Application.Current.Resources["LangKeyword1C"];
            // Keyword values are already text, so they are appended without a reference-list
            // lookup.
            txbTarget.Text += tGetDate.strKeywordValue1;
            txbTarget.Text += "\r\n";
            txbTarget.Text += (String)Application.Current.Resources["LangKeyword2C"];
            txbTarget.Text += tGetDate.strKeywordValue2;
            txbTarget.Text += "\r\n";
            txbTarget.Text += (String)Application.Current.Resources["LangKeyword3C"];
            txbTarget.Text += tGetDate.strKeywordValue3;
            txbTarget.Text += "\r\n";
        }
        #endregion

        #region 成人の歯か判定する
        //-------------------------------------------------- 
        /// <summary>
        /// 患者の年齢から成人の歯か判定する
        /// </summary>      
        /// <param name="nPttId">患者ID</param>
        /// <param name="blnIsAdult">成人か</param>
        /// <returns>正常か</returns>
        //-------------------------------------------------- 
        static public bool GetToothSize(int nPttId, out bool blnIsAdult)
        {
            // Defaults to adult, so a missing birthday or an unreadable threshold still reports an
            // adult.
            blnIsAdult = true;
            TPatient tPatient = new TPatient();
            List<TPatient> lstPatient = new List<TPatient>();

            // Template row with only the patient ID set; the list holds the query results
            // afterwards.
            tPatient.nPttId = nPttId;
            lstPatient.Add(tPatient);

            AdrDb.Result enResult = AdrDb.SelectPatient(lstPatient, 0, 1, AdrDb.SelectOption.None);
            // A database failure returns false, with blnIsAdult still true.
            if (!AdrDb.CheckResult(enResult))
            {
                return false;
            }

            if (lstPatient.Count <= 0)
            {
                // No matching patient: the return value comes from showing message LangMsg0900.
                return AdrCommon.ShowMsgBox("LangMsg0900");
            }

            //生年月日が登録されている場合のみ判定する
            if (lstPatient[0].dtBirthDay != DateTime.MinValue)
            {
                // Reached only when a birthday is stored. DateTime.MinValue means none was
                // entered, and the method then goes straight to returning true with the adult
                // default.
                DateTime dtBirthDay = lstPatient[0].dtBirthDay;
                int nAgeYear = 0;
                int nAgeMonth = 0;
                // Only the year part of the computed age is used in the comparison below.
                AdrCommon.GetAge(dtBirthDay.Year, dtBirthDay.Month, dtBirthDay.Day, out nAgeYear, out nAgeMonth);

                //成人とする年齢を取得
                string strAdultAge = null;
                // The adult threshold is read as a string from reference list "ATOOTHAGE", entry
                // "1".
                enResult = AdrDb.GetRefList("ATOOTHAGE", "1", out strAdultAge);
                if (!AdrDb.CheckResult(enResult))
                {
                    return false;
                }

                int nAdultAge = 0;
                // A non-numeric threshold leaves blnIsAdult at its true default.
                if (int.TryParse(strAdultAge, out nAdultAge))
                {
                    // Example: with a threshold of 12, a patient aged 12 counts as adult and one
                    // aged 11 does not.
                    if (nAdultAge <= nAgeYear)
                    {
                        blnIsAdult = true;
                    }
                    else
                    {
                        blnIsAdult = false;
                    }
                }
            }

            return true;
        }
        #endregion

        #region バックアップ先へのコピー
        //-------------------------------------------------- 
        /// <summary>
        /// 保存先のファイルをバックアップ先にコピーする
        /// </summary>      
        /// <param name="strFile">コピーするファイル/フォルダ</param>
        /// <returns>正常か</returns>
        //-------------------------------------------------- 
        static public bool CopyToBackup(string strFile)
        {
            // Wrapper that discards the copied-file count.
            int nMoveCount = 0;
            return CopyToBackup(strFile, ref nMoveCount);
        }

        //-------------------------------------------------- 
        /// <summary>
        /// 保存先のファイルをバックアップ先にコピーする
        /// </summary>      
        /// <param name="strFile">コピーするファイル/フォルダ</param>
        /// <param name="nMoveCount">コピーしたファイル数</param>
        /// <returns>正常か</returns>
        //-------------------------------------------------- 
        static public bool CopyToBackup(string strFile, ref int nMoveCount)
        {
            // Stays false until a copy completes. The finally block shows the failure message
            // whenever it is still false, including after every early return inside the try.
            bool blnRet = false;

            try
            {
                TEnv tEnv = new TEnv();
                // Keeps the source path, because strFile is rewritten below into the destination
                // path.
                string strSrcFile = strFile;
                string strBackupPath = "";

                // Save and backup roots come from the environment record; if it cannot be read,
                // the copy is abandoned and the failure message follows.
                AdrDb.Result enResult = AdrDb.SelectEnv(ref tEnv, AdrDb.SelectOption.None);
                if (enResult != AdrDb.Result.Success)
                {
                    return blnRet;
                }

                // The source must exist as either a file or a directory.
                if (!File.Exists(strFile) && !Directory.Exists(strFile))
                {
                    return blnRet;
                }

                //保存先に対応するバックアップ先を決める
                if (strFile.StartsWith(tEnv.strSavePath2d))
                {
                    // Prefixes are tried in the order 2D, 3D, movie, and the first match wins.
                    // Example: root X:\Save2d and file X:\Save2d\12\a.jpg leave \12\a.jpg, paired
                    // with the 2D backup root.
                    strFile = strFile.Substring(tEnv.strSavePath2d.Length);
                    strBackupPath = tEnv.strSavePathBackup;
                }
                else if (strFile.StartsWith(tEnv.strSavePath3d))
                {
                    strFile = strFile.Substring(tEnv.strSavePath3d.Length);
                    strBackupPath = tEnv.strSavePathBackup3d;
                }
                else if (strFile.StartsWith(tEnv.strSavePathMovie))
                {
                    strFile = strFile.Substring(tEnv.strSavePathMovie.Length);
                    strBackupPath = tEnv.strSavePathBackupMovie;
                }

                // A path under none of the three save roots leaves strBackupPath empty and fails.
                if (strBackupPath == "")
                {
                    return blnRet;
                }

                //先頭の「\」を取り除く
                while (strFile.StartsWith("\\"))
                {
                    // Leading separators must go; otherwise Path.Combine treats \12\a.jpg as
                    // rooted and drops the backup root.
                    strFile = strFile.Substring(1);
                }

                // Continuing the example: backup root Y:\Bk2d gives Y:\Bk2d\12\a.jpg.
                strFile = Path.Combine(strBackupPath, strFile);
                // Creates the destination's parent folders. For a directory source this is the
                // folder that will contain the copy, and DirCopy creates the directory itself.
                Directory.CreateDirectory(Path.GetDirectoryName(strFile));

                if (File.Exists(strSrcFile))
                {
                    // An existing backup file is overwritten; one file adds one to the count.
                    File.Copy(strSrcFile, strFile, true);
                    nMoveCount++;
                }
                else if (Directory.Exists(strSrcFile))
                {
                    // A directory source copies its top-level files, each one adding to
                    // nMoveCount.
                    DirCopy(strSrcFile, strFile, ref nMoveCount);
                }
                else
                {
                    // Covers the source disappearing between the existence check and this point.
                    return blnRet;
                }

                blnRet = true;
                return blnRet;
            }
            catch (Exception Exp)
            {
                // Any exception, IO errors included, goes to AdrDb.ProcOracleException; blnRet
                // stays false, so the finally message follows and false is returned.
                AdrDb.ProcOracleException(Exp);
            }
            finally
            {
                if (!blnRet)
                {
                    // Message {0120} plus the file name in parentheses; the name is the same
                    // whether strFile still holds the source or already the backup path.
                    string strMsg = AdrCommon.GetLangMessage("{0120}");
                    strMsg = strMsg + Environment.NewLine + "(" + Path.GetFileName(strFile) + ")";
                    AdrMessageBox.ShowSmall(strMsg, "", AdrMessageBox.EnBtnFlag.Ok);
                }
            }

            return blnRet;
        }
        #endregion

        #region 指定した患者データベースの歯牙情報を取得する
        //-------------------------------------------------- 
        /// <summary>
        /// 指定した患者データベースの歯牙情報を取得する
        /// </summary>      
        /// <param name="nPatientId">患者ID</param>
        /// <returns>
        /// 取得した歯牙情報
        /// </returns>
        //-------------------------------------------------- 
        static public List<AdrDb.EnDentalPos> GetDentalExists(int nPatientId)
        {
            // Result list, kept in first-seen order without duplicates.
            List<AdrDb.EnDentalPos> lstDentalPos = new List<AdrDb.EnDentalPos>();
            // Returned on the early exits, so callers get an empty list when the query fails or
            // the patient has no images.
            List<AdrDb.EnDentalPos> lstGetEnDentalPos = new List<AdrDb.EnDentalPos>();
            List<TImage> tImageList = new List<TImage>();
            AdrDb.Result enResult = AdrDb.Result.Success;
            bool blnIsExists = false;

            lstGetEnDentalPos.Clear();
            // Loads the patient's image rows into tImageList.
            enResult = AdrDb.SelectImageByPatientId( nPatientId, tImageList, 0, 0, AdrDb.SelectOption.None );
            if (!AdrDb.CheckResult(enResult))
            {
                return lstGetEnDentalPos;
            }

            if (tImageList.Count <= 0)
            {
                return lstGetEnDentalPos;
            }
            
            // Only dental and camera images count, and each new position is appended after a
            // linear search of the list so far. Example: positions 3, 5, 3 give [3, 5].
            for (int i = 0; i < tImageList.Count; i++)
            {
                // 通常画像/埋込画像は、必ず歯位置を持っているのでチェックする
                if ((tImageList[i].nImgType == (int)AdrDb.EnImgType.EnDental) || (tImageList[i].nImgType == (int)AdrDb.EnImgType.EnCamera))
                {
                    blnIsExists = false;
                    for (int j = 0; j < lstDentalPos.Count; j++)
                    {
                        // The enum entry is compared as an integer with the stored position.
                        if ((Int32)lstDentalPos[j] == tImageList[i].nDentalPos)
                        {
                            //歯位置情報存在するかどうかのみなのでフラグがたてばbreak
                            blnIsExists = true;
                            break;
                        }
                    }
                    //リストに存在しない歯位置情報ならば
                    if (!blnIsExists)
                    {
                        //リストに追加
                        lstDentalPos.Add((AdrDb.EnDentalPos)tImageList[i].nDentalPos);
                    }
                }
            }

            return lstDentalPos;
        }
        #endregion

        #region 歯牙撮影前に撮影指示データベースを参照し、見当たらない場合は撮影中として登録するメソッド
        //-------------------------------------------------- 
        /// <summary>
        /// 歯牙撮影前に撮影指示データベースを参照し、見当たらない場合は撮影中として登録する
        /// </summary>      
        /// <param name="nPatientId">患者ID</param>
        /// <param name="enImgType">画像タイプ</param>
        /// <param name="enStatus">状態</param>
        /// <returns></returns>
        static public bool SetOrderBeforeTaking(int nPatientId, AdrDb.EnImgType enImgType, AdrDb.EnStatus enStatus)
        {
            String strPcName = null;
            strPcName = AdrCommon.GetPcName();

            // 撮影指示登録
            TOrderList tOrderList = new TOrderList();
            List<TOrderList> lstOrderList = new List<TOrderList>();
            int nCount = 0;

            // A new order row is inserted unconditionally, without looking up an existing order,
            // and is stamped with the local current time.
            tOrderList.dtOrderTime = DateTime.Now;  //現在時刻
            tOrderList.nPttId = nPatientId;
            tOrderList.nImgType = (int)enImgType;
            tOrderList.strOrderPC = AdrCommon.GetPcName(); //指示PC名取得処理
            // The taking PC is stored upper-cased, while the ordering PC keeps the case GetPcName
            // returns.
            tOrderList.strTakingPC = strPcName.ToUpper();
            tOrderList.nStatus = (int)enStatus;

            lstOrderList.Add(tOrderList);

            //トランザクション開始
            if (!AdrDb.CheckResult(AdrDb.BeginTrans()))
            {
                // A failed BeginTrans stops the method before any insert.
                return false;
            }

            // Inserts the single order built above; Commit below then ends the transaction.
            if (!AdrDb.CheckResult(AdrDb.InsertOrderList(lstOrderList, out nCount)))
            {
                return false;
            }

            //コミット
            if (!AdrDb.CheckResult(AdrDb.Commit()))
            {
                return false;
            }

            return true;
        }
        #endregion

        #region 撮影開始時に撮影指示データベースを参照し、登録されている場合は撮影中に更新するメソッド
        //-------------------------------------------------- 
        /// <summary>
        /// 撮影開始時に撮影指示データベースを参照し、登録されている場合は撮影中に更新するメソッド
        /// </summary>      
        /// <param name="nOrderNo">撮影指示番号</param>
        /// <param name="enImgType">画像タイプ</param>
        /// <param name="enStatus">状態</param>
        /// <returns></returns>
        static public bool UpdateOrderBeforeTaking(int nOrderNo, AdrDb.EnImgType enImgType, AdrDb.EnStatus enStatus)
        {
            // 撮影指示登録
            TOrderList tOrderList = new TOrderList();
            List<TOrderList> lstGetData = new List<TOrderList>();
            int nCount = 0;

            //SELECT発行
            lstGetData.Add(new TOrderList { nOrderNo = nOrderNo, nPttId = AdrDb.NO_SELECT, strOrderPC = null, strTakingPC = null, nStatus = AdrDb.NO_SELECT });
            // Query template: the order number is the only concrete value, with patient and status
            // set to AdrDb.NO_SELECT and both PC names null.
            if (!AdrDb.CheckResult(AdrDb.SelectOrderList(lstGetData, 0, 1, AdrDb.SelectOption.None)))
            {
                return false;
            }

            // No matching order shows {0900} and returns false before any transaction starts.
            if (lstGetData.Count <= 0)
            {
                AdrMessageBox.ShowSmall("{0900}","",  AdrMessageBox.EnBtnFlag.Ok );
                return false;
            }

            // Only the status of the fetched row changes; its other fields go back to
            // UpdateOrderList as they were read.
            tOrderList = lstGetData[0];

            tOrderList.nStatus = (int)enStatus;

            // The list is reused to carry just the updated row.
            lstGetData.Clear();
            lstGetData.Add(tOrderList);

            //トランザクション開始
            if (!AdrDb.CheckResult(AdrDb.BeginTrans()))
            {
                return false;
            }

            //UPDATE発行
            if (!AdrDb.CheckResult(AdrDb.UpdateOrderList(lstGetData, out nCount)))
            {
                return false;
            }

            //コミット
            if (!AdrDb.CheckResult(AdrDb.Commit()))
            {
                return false;
            }

            return true;
        }
        #endregion

        #region 撮影開始時に撮影指示データベースを参照し、見当たらない場合は撮影中とする処理を歯牙に対して適用する
        //-------------------------------------------------- 
        /// <summary>
        /// 撮影開始時に撮影指示データベースを参照し、見当たらない場合は撮影中とする処理を歯牙に対して適用する
        /// </summary>      
        /// <param name="nPatientId">患者ID</param>
        /// <param name="enImgType">画像タイプ</param>
        /// <param name="enStatus">ステータス</param>
        /// <returns></returns>
        static public bool UpdateOrderBeforeTakingForDental(int nPatientId, AdrDb.EnImgType enImgType, AdrDb.EnStatus enStatus)
        {
            // 撮影指示登録
            TOrderList tOrderList = new TOrderList();
            // lstGetData receives all orders of the patient; lstSetData collects the rows handed
            // to UpdateOrderList.
            List<TOrderList> lstGetData = new List<TOrderList>();
            List<TOrderList> lstSetData = new List<TOrderList>();
            int nCount = 0;

            //SELECT発行
            lstGetData.Add(new TOrderList { nOrderNo = AdrDb.NO_SELECT, nPttId = nPatientId, strOrderPC = null, strTakingPC = null, nStatus = AdrDb.NO_SELECT });
            // Template with only the patient ID concrete.
            if (!AdrDb.CheckResult(AdrDb.SelectOrderList(lstGetData, 0, 0, AdrDb.SelectOption.None)))
            {
                return false;
            }

            if (lstGetData.Count <= 0)
            {
                AdrMessageBox.ShowSmall("{0900}","",  AdrMessageBox.EnBtnFlag.Ok );
                return false;
            }

            lstSetData.Clear();

            // Rows of the requested image type are included only while waiting (EnWait), with
            // their status set to enStatus. Rows of other types go in unchanged, and rows of the
            // requested type in any other state are left out. Example: for a dental request,
            // waiting dental is updated, completed dental is omitted, and waiting panorama is
            // written back as is.
            for (int i = 0; i < lstGetData.Count; i++)
            {
                if (lstGetData[i].nImgType == (int)enImgType)
                {
                    if (lstGetData[i].nStatus == (int)AdrDb.EnStatus.EnWait)
                    {
                        tOrderList = lstGetData[i];

                        tOrderList.nStatus = (int)enStatus;

                        lstSetData.Add(tOrderList);
                    }
                }
                else
                {
                    // Other image types are written back with their values unchanged.
                    lstSetData.Add(lstGetData[i]);  //受け取ったもの全部
                }
            }

            //トランザクション開始
            if (!AdrDb.CheckResult(AdrDb.BeginTrans()))
            {
                return false;
            }

            //UPDATE発行
            if (!AdrDb.CheckResult(AdrDb.UpdateOrderList(lstSetData, out nCount)))
            {
                return false;
            }

            //コミット
            if (!AdrDb.CheckResult(AdrDb.Commit()))
            {
                return false;
            }

            return true;
        }
        #endregion

        #region 撮影指示の残りが残っていた場合は、撮影できないよ同メソッド
        /// <summary>
        /// Returns true when the patient has no unfinished orders of this image type. Unfinished
        /// orders show {0130} and give false, as does a failed count query.
        /// </summary>
        static public bool IsNotCompleteOrder(int nPatientId,AdrDb.EnImgType enImgType)
        {
            int nCount = 0;
                        
            if (!AdrDb.CheckResult(AdrDb.GetOrderListNotCompleteCount(nPatientId, enImgType, out nCount)))
            {
                return false ;
            }

            if (nCount > 0)
            {
                AdrMessageBox.ShowSSmall("{0130}", "", AdrMessageBox.EnBtnFlag.Ok );
                return false;
            }

            return true;
        }
        #endregion

        #region 選択した患者の撮影指示がすべて完了しているか調べて返却をするメソッド
        
        //-------------------------------------------------- 
        /// <summary>
        /// 選択した患者の撮影指示がすべて完了しているか調べて返却をする
        /// </summary>      
        /// <param name="nPatientId">選択患者ID</param>
        /// <returns>
        /// TRUE   ：すべて完了している
        /// FALSE  : 未完了がある
        /// </returns>
        //-------------------------------------------------- 
        static public bool IsAllCompleteOrder(int nPatientId)
        {
            int nOrderCount = 0;
            int nCompCount = 0;

            // Total and completed order counts come from two separate queries.
            if (!AdrDb.CheckResult(AdrDb.GetOrderListCount( nPatientId, out nOrderCount )))
            {
                return false;
            }
            if (!AdrDb.CheckResult(AdrDb.GetOrderListCompleteCount( nPatientId, out nCompCount )))
            {
                return false;
            }

            // A patient with no orders at all is reported as not all complete.
            if (nOrderCount <= 0)
            {
                return false;
            }

            // Example: 3 orders with 3 complete give true; 3 orders with 2 complete give false.
            if (nCompCount == nOrderCount)
            {
                return true;
            }

            return false;
        }

        #endregion

        #region TBLTYPE：環境設定に不正がないかチェックするメソッド
        //-------------------------------------------------- 
        /// <summary>
        /// 環境設定に記載されているファイルパスが存在しているかチェックする
        /// </summary>     
        /// <returns>
        /// true : 正常
        /// false: 異常
        /// </returns>
        //-------------------------------------------------- 
        static public bool CheckEnv()
        {
            try
            {
                // Starts true; false can only come from a missing folder, a failed environment
                // read or an exception.
                bool blnRet = true;
                TEnv    tEnv = new TEnv();
                AdrDb.Result enResult;

                enResult = AdrDb.SelectEnv(ref tEnv, AdrDb.SelectOption.None);
                // The six folders are checked in a fixed order. The first missing one shows its
                // own message, {0060} to {0065}, and ends the check.
                if (enResult == AdrDb.Result.Success)
                {
                    //２次元静止画保存先
                    if( !Directory.Exists( tEnv.strSavePath2d ))
                    {
                        AdrMessageBox.ShowSmall( "{0060}","", AdrMessageBox.EnBtnFlag.Ok );
                        return false;
                    }
                    //3次元静止画保存先
                    if( !Directory.Exists( tEnv.strSavePath3d ) )
                    {
                        AdrMessageBox.ShowSmall( "{0061}","", AdrMessageBox.EnBtnFlag.Ok );
                        return false;
                    }
                    //動画保存先
                    if( !Directory.Exists( tEnv.strSavePathMovie ) )
                    {
                        AdrMessageBox.ShowSmall( "{0062}","", AdrMessageBox.EnBtnFlag.Ok );
                        return false;
                    }
                    //２次元静止画バックアップ先
                    if( !Directory.Exists( tEnv.strSavePathBackup ) )
                    {
                        AdrMessageBox.ShowSmall( "{0063}","", AdrMessageBox.EnBtnFlag.Ok );
                        return false;
                    }
                    //３次元静止画バックアップ先
                    if( !Directory.Exists( tEnv.strSavePathBackup3d ) )
                    {
                        AdrMessageBox.ShowSmall( "{0064}","", AdrMessageBox.EnBtnFlag.Ok );
                        return false;
                    }
                    //動画バックアップ先
                    if( !Directory.Exists( tEnv.strSavePathBackupMovie ) )
                    {
                        AdrMessageBox.ShowSmall( "{0065}","", AdrMessageBox.EnBtnFlag.Ok );
                        return false;
                    }
                }
                else
                {
                    // When the environment record cannot be read, CheckResult decides the return
                    // value.
                    blnRet = AdrDb.CheckResult(enResult);
                }

                return blnRet;
            }
            catch (Exception Exp)
            {
                // Exceptions are passed to AdrException.Process and give false.
                AdrException.Process(Exp);
                return false;
            }
        }
        #endregion

        #region SQLTYPE：撮影指示テーブルの昨日以前のデータをすべて削除する処理
        //-------------------------------------------------- 
        /// <summary>
        /// 撮影指示テーブルの昨日以前のデータをすべて削除する処理
        /// </summary>     
        /// <returns>処理結果</returns>
        //-------------------------------------------------- 
        static public AdrDb.Result DeleteOldOrderList()
        {
            AdrDb.Result enRetRslt = AdrDb.Result.Success;
            try
            {
                String strSql;

                // Deletes rows whose order date, truncated to the day, is before the database
                // server's current date: an ORDER_TIME of yesterday 23:59 is removed, one of today
                // 00:01 is kept.
                strSql = "delete from ORDER_LIST where ";
                strSql += "TRUNC(ORDER_TIME, 'DD') < TRUNC(sysdate, 'DD')";

                // Runs on AdrDb's shared connection; this method neither begins nor commits a
                // transaction.
                using (OracleCommand OraCmd = new OracleCommand(strSql, AdrDb.getOracleCnn))
                {
                    
                     OraCmd.ExecuteNonQuery();  //結果不要
                }
            }
            catch (OracleException Ora)
            {
                // Oracle errors and other exceptions are both turned into an AdrDb.Result by
                // ProcOracleException; Success remains when nothing was thrown.
                enRetRslt = AdrDb.ProcOracleException(Ora);
            }
            catch (Exception exception)
            {
                enRetRslt = AdrDb.ProcOracleException(exception);
            }

            return enRetRslt;
        }
        #endregion

        #region 画像の削除
        //-------------------------------------------------- 
        /// <summary>
        /// 画像を削除する
        /// </summary>
        /// <param name="nPatientId">患者ID</param>
        /// <param name="nImgId">削除する画像ID</param>
        /// <returns>正常か</returns>
        //-------------------------------------------------- 
        static public bool ContextDelete(int nPatientId, int nImgId)
        {
            try
            {
                // An image ID of -1 is rejected with {1210} before any transaction starts.
                if (nImgId == -1)
                {
                    AdrMessageBox.ShowSmall("{1210}", "", AdrMessageBox.EnBtnFlag.Ok);
                    return false;
                }

                // Any answer other than Yes cancels without changes.
                if (AdrMessageBox.ShowSmall("{0201}", "", AdrMessageBox.EnBtnFlag.YesNo) != AdrMessageBox.EnResult.Yes)
                {
                    return false;
                }

                AdrCommon.ChangeCursor();
                // From here on, any return before Commit leaves the transaction for the finally
                // block to roll back, with message {1047}.
                AdrDb.BeginTrans();

                // データの削除
                AdrDb.Result enResult;
                int nImgCount = 0;
                List<TImage> lstImage = new List<TImage>();
                TImage tImage = new TImage();

                tImage.nImgId = nImgId;
                lstImage.Add(tImage);
                // The template carries only the image ID of the image to delete.
                enResult = AdrDb.DeleteImageForFlag(lstImage, out nImgCount);
                if (!AdrDb.CheckResult(enResult))
                {
                    return false;
                }

                // Commit comes before the log entry and the success message, so both describe a
                // committed change.
                AdrDb.Commit();
                AdrDb.AddLogs(nPatientId, 1116, 0, "{0812}" + nImgId.ToString());
                AdrMessageBox.ShowSmall("{0101}", "", AdrMessageBox.EnBtnFlag.Ok);
                return true;

            }
            catch (Exception Exp)
            {
                AdrException.Process(Exp);
            }
            finally
            {
                // Rollback runs only while AdrDb.IsBeginTrans is set, which covers early returns
                // and exceptions after BeginTrans.
                if (AdrDb.IsBeginTrans)
                {
                    AdrMessageBox.ShowSmall("{1047}", "", AdrMessageBox.EnBtnFlag.Ok);
                    AdrDb.Rollback();
                }

                AdrCommon.ChangeCursor();
            }

            return false;
        }
        #endregion

        #region サンプル画像として登録する
        //-------------------------------------------------- 
        /// <summary>
        /// サンプル画像として登録する
        /// </summary>
        /// <returns>正常か</returns>
        //-------------------------------------------------- 
        static public bool ContextInsertSample(int nPatientId, int nImgId)
        {
            try
            {
                TImage tImage = new TImage();
                List<TImage> lstImage = new List<TImage>();
                TImgAnalysis tImgAnalysis = new TImgAnalysis();
                List<TImgAnalysis> lstImgAnalysis = new List<TImgAnalysis>();

                TContent tContentOImage = new TContent();
                TContent tContentTImage = new TContent();
                TContent tContentMImage = new TContent();

                // Keeps the CT source folder path for the copy step further down.
                string strTmpPath = "";


                if (AdrMessageBox.ShowSmall("LangMsg0200", "", AdrMessageBox.EnBtnFlag.YesNo) != AdrMessageBox.EnResult.Yes)
                {
                    return false;
                }

                AdrCommon.ChangeCursor();
                // The transaction is opened before the image and analysis rows are read with Lock.
                AdrDb.BeginTrans();

                // Image and analysis rows of the source are read with the Lock option, inside the
                // transaction.
                if (!SelectImage(nImgId, lstImage))
                {
                    return false;
                }

                tImage = lstImage[0];

                if (!SelectImgAnalysis(nImgId, lstImgAnalysis))
                {
                    return false;
                }

                tImgAnalysis = lstImgAnalysis[0];
                //データベース登録用のデータを作成する
                //val 1.画像コンテンツの保存フォルダの作成 (全画像対象)
                // サンプル画像は患者0に保存する
                string strFoloer;

                AdrDb.Result rslt_SavePath;
                // The save root depends on the type: CT uses the 3D root, movie the movie root,
                // and everything else the 2D root. Samples go into subfolder "0" of that root.
                if (tImage.nImgType == (int)AdrDb.EnImgType.EnCt)
                {
                    rslt_SavePath = AdrDb.GetSavePath3d(out strFoloer);
                }
                else if (tImage.nImgType == (int)AdrDb.EnImgType.EnMovie)
                {
                    rslt_SavePath = AdrDb.GetSavePathMovie(out strFoloer);
                }
                else
                {
                    rslt_SavePath = AdrDb.GetSavePath2d(out strFoloer);
                }
                if (!AdrDb.CheckResult(rslt_SavePath))
                {
                    return false;
                }


                //ファイルパス取得
                strFoloer = Path.Combine(strFoloer, "0");

                //対象フォルダ作成
                Directory.CreateDirectory(strFoloer);

                // The needed space is the size of the source original (file or folder), thumbnail
                // and movie, checked on the drive of the target folder.
                if (!CheckDiscSpace(strFoloer, tImage))
                {
                    return false;
                }

                //val 2.画像コンテンツのファイルが存在したときのみ、画像コンテンツのIDを作成する
                if (tImage.nImgType == (int)AdrDb.EnImgType.EnCt)
                {
                    // For CT the original is a folder; its copy becomes a folder named after the
                    // new content ID.
                    if (Directory.Exists(tImage.strOContentFileName) && (tImage.strOContentId != null))
                    {
                        strTmpPath = tImage.strOContentFileName;

                        if (!AdrDbCommon.CreateContent(ref tContentOImage))
                        {
                            return false;
                        }

                        // Example: content ID "K7" gives the folder <root>\0\K7.
                        tContentOImage.strFileName = Path.Combine(strFoloer, tContentOImage.strContentId.ToString());
                        tImage.strOContentId = tContentOImage.strContentId;
                    }
                }
                else
                {
                    // For other types the original is a file; the new name is the content ID plus
                    // the source extension.
                    if ((File.Exists(tImage.strOContentFileName)) && (tImage.strOContentId != null))
                    {
                        if (!AdrDbCommon.CreateContent(ref tContentOImage))
                        {
                            return false;
                        }

                        // Example: ID "K7" and source a.jpg give <root>\0\K7.jpg.
                        tContentOImage.strFileName = Path.Combine(strFoloer, tContentOImage.strContentId.ToString() + Path.GetExtension(tImage.strOContentFileName));
                        tImage.strOContentId = tContentOImage.strContentId;
                    }
                }
                // The thumbnail and the movie file each get a content ID only when the file exists
                // and the record already has an ID for it.
                if ((File.Exists(tImage.strTContentFileName)) && (tImage.strTContentId != null))
                {
                    if (!AdrDbCommon.CreateContent(ref tContentTImage))
                    {
                        return false;
                    }

                    tContentTImage.strFileName = Path.Combine(strFoloer, tContentTImage.strContentId.ToString() + Path.GetExtension(tImage.strTContentFileName));
                    tImage.strTContentId = tContentTImage.strContentId;
                }

                if ((File.Exists(tImage.strMContentFileName)) && (tImage.strMContentId != null))
                {
                    if (!AdrDbCommon.CreateContent(ref tContentMImage))
                    {
                        return false;
                    }

                    tContentMImage.strFileName = Path.Combine(strFoloer, tContentMImage.strContentId.ToString() + Path.GetExtension(tImage.strMContentFileName));
                    tImage.strMContentId = tContentMImage.strContentId;
                }

                // DBの更新処理
                tImage.nPttId = 0;
                // The copy is inserted under patient 0 with a fresh image ID from InsertImage,
                // which writes that ID back into tImage.
                if (!AdrDbCommon.InsertImage( ref tImage ))
                {
                    return false;
                }

                // The analysis row follows the new image: patient 0 and the ID InsertImage just
                // assigned.
                tImgAnalysis.nPttId = 0;
                tImgAnalysis.nImgId = tImage.nImgId;
                if (!AdrDbCommon.InsertImgAnalysis(ref tImgAnalysis))
                {
                    return false;
                }

                // 画像コンテンツ情報の登録
                if (tContentOImage.strContentId != null)
                {
                    // Content rows are inserted only for IDs created above; a null ID means that
                    // part was skipped.
                    if (!AdrDbCommon.InsertContent(ref tContentOImage))
                    {
                        return false;
                    }
                }

                if (tContentTImage.strContentId != null)
                {
                    if (!AdrDbCommon.InsertContent(ref tContentTImage))
                    {
                        return false;
                    }
                }

                if (tContentMImage.strContentId != null)
                {
                    if (!AdrDbCommon.InsertContent(ref tContentMImage))
                    {
                        return false;
                    }
                }

                // 画像コンテンツファイル保存処理
                //val 1.画像コンテンツファイルの保存処理
                if (tImage.nImgType == (int)AdrDb.EnImgType.EnCt)
                {
                    // The original must still exist here. If not, the method returns false and
                    // every row inserted so far is rolled back.
                    if (Directory.Exists(strTmpPath) && (tImage.strOContentId != null))
                    {
                        // A CT folder is copied file by file, then CopyToBackup mirrors the new
                        // folder.
                        DirCopy(strTmpPath, tContentOImage.strFileName);

                        CopyToBackup( tContentOImage.strFileName );
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    if (File.Exists(tImage.strOContentFileName) && (tImage.strOContentId != null))
                    {
                        // Sample copies may overwrite an existing file of the same name.
                        File.Copy(tImage.strOContentFileName, tContentOImage.strFileName, true);

                        CopyToBackup(tContentOImage.strFileName);
                    }
                    else
                    {
                        return false;
                    }
                }

                if (File.Exists( tImage.strTContentFileName ) && (tImage.strTContentId != null))
                {
                    File.Copy( tImage.strTContentFileName, tContentTImage.strFileName, true);
                    CopyToBackup(tContentTImage.strFileName);
                }

                if (File.Exists( tImage.strMContentFileName ) && (tImage.strMContentId != null))
                {
                    File.Copy( tImage.strMContentFileName , tContentMImage.strFileName, true);
                    CopyToBackup(tContentMImage.strFileName);
                }

                // Files are copied before Commit, so a failed copy still rolls back the inserted
                // rows.
                AdrDb.Commit();
                AdrDb.AddLogs(nPatientId, 1108, 0, "{0810}" );
                AdrMessageBox.ShowSmall("LangMsg0100", "", AdrMessageBox.EnBtnFlag.Ok);
                // 正常終了
                return true;

            }
            catch (Exception Exp)
            {
                AdrException.Process(Exp);
            }
            finally
            {
                if (AdrDb.IsBeginTrans)
                {
                    AdrMessageBox.ShowSmall("LangMsg0124", "", AdrMessageBox.EnBtnFlag.Ok);
                    AdrDb.Rollback();
                }

                AdrCommon.ChangeCursor();
            }

            return false;
        }
        #endregion
        #region 顔写真登録
        //-------------------------------------------------- 
        /// <summary>
        /// 顔写真を登録する
        /// </summary>
        /// <returns>正常か</returns>
        //-------------------------------------------------- 
        static public bool ContextInsertFace(int nPatientId, int nImgId)
        {
            try
            {
                List<TPatient> lstPatient = new List<TPatient>();
                List<TImage> lstImage = new List<TImage>();
                TPatient tPatient = new TPatient();
                TImage tImage = new TImage();
                TContent tContentFace = new TContent();

                if (AdrMessageBox.ShowSmall("LangMsg0200", "", AdrMessageBox.EnBtnFlag.YesNo) != AdrMessageBox.EnResult.Yes)
                {
                    return false;
                }

                AdrCommon.ChangeCursor();
                AdrDb.BeginTrans();

                // The patient row is read with Lock before the image; both must exist.
                if (!SelectPatient(nPatientId, lstPatient))
                {
                    return false;
                }

                tPatient = lstPatient[0];

                if (!SelectImage(nImgId, lstImage))
                {
                    return false;
                }

                tImage = lstImage[0];

                // The face source is the image's original file; without it nothing is changed.
                if (!File.Exists(tImage.strOContentFileName))
                {
                    return false;
                }

                string tmpPath = tImage.strOContentFileName;
                string copyPath;

                if (!SelectEnvSavePath2d(out copyPath))
                {
                    return false;
                }

                // The target folder is the 2D save root (already ending in a backslash) plus the
                // patient ID and a backslash: X:\Save2d\ and 42 give X:\Save2d\42\.
                copyPath += nPatientId + "\\";

                // Space is checked for all of the image's content files, although only the
                // original is copied.
                if (!CheckDiscSpace(copyPath, lstImage[0]))
                {
                    return false;
                }

                // A new face content is created when the patient has no face ID, a blank one, or a
                // missing face file; otherwise the existing face file is overwritten in place.
                if (tPatient.strFContentId == null || tPatient.strFContentId.Trim() == "" || !File.Exists(tPatient.strFContentFileName))
                {
                    if (!AdrDbCommon.CreateContent(ref tContentFace))
                    {
                        return false;
                    }

                    // Example: folder X:\Save2d\42\, ID K7 and source a.png give
                    // X:\Save2d\42\K7.png.
                    tContentFace.strFileName = copyPath + tContentFace.strContentId + System.IO.Path.GetExtension(tmpPath);

                    //患者テーブルに画像IDを格納、更新する
                    tPatient.strFContentId = tContentFace.strContentId;

                    // copyPath now names the destination file instead of the folder.
                    copyPath = tContentFace.strFileName;

                    // 画像コンテンツ情報登録
                    if (tContentFace.strContentId != null)
                    {
                        if (!AdrDbCommon.InsertContent(ref tContentFace))
                        {
                            return false;
                        }
                    }

                    // 患者テーブルの顔ファイル名を更新(tPatientを引数にして渡さないと、tPatientが参照渡しにならないので動作がおかしくなる
                    if (!AdrDbCommon.UpdatePatient(ref tPatient))
                    {
                        return false;
                    }
                }
                else
                {

                    // Existing face: the stored file name is reused, so neither the content row
                    // nor the patient row changes.
                    copyPath = tPatient.strFContentFileName;

                }

                // ファイル保存
                // チェック
                if (!File.Exists(tmpPath))
                {
                    // Checked again right before copying; a missing source at this point rolls
                    // back any new content and patient rows.
                    return false;
                }

                // ファイルコピー
                File.Copy(tmpPath, copyPath, true);

                // バックアップ保存
                CopyToBackup(copyPath);

                // Commit follows the file copy and backup, so a failed copy leaves the database
                // unchanged.
                AdrDb.Commit();
                AdrDb.AddLogs(nPatientId, 1109, 0, "{0810}" );
                AdrMessageBox.ShowSmall("LangMsg0100", "", AdrMessageBox.EnBtnFlag.Ok);

                // 正常終了
                return true;

            }
            catch (Exception exp)
            {
                AdrException.Process(exp);
            }
            finally
            {
                //エラーが発生した場合ロールバック
                if (AdrDb.IsBeginTrans)
                {
                    AdrMessageBox.ShowSmall("LangMsg0124", "", AdrMessageBox.EnBtnFlag.Ok);
                    AdrDb.Rollback();
                }

                AdrCommon.ChangeCursor();
            }

            return false;
        }
        #endregion

        #region 患者へのコピー
        //-------------------------------------------------- 
        /// <summary>
        /// 患者へのコピー
        /// </summary>
        /// <param name="nPatientId">コピー先の患者ID</param>
        /// <param name="nImgId">コピーする画像ID</param>
        /// <returns>正常か</returns>
        //-------------------------------------------------- 
        static public bool ContextInsertForThisPatient(int nPatientId, int nImgId)
        {
            try
            {
                TImage tImage = new TImage();
                List<TImage> lstImage = new List<TImage>();
                TImgAnalysis tImgAnalysis = new TImgAnalysis();
                var lstImgAnalysis = new List<TImgAnalysis>();

                TContent tContentOImage = new TContent();
                TContent tContentTImage = new TContent();
                TContent tContentMImage = new TContent();

                if (AdrMessageBox.ShowSmall("LangMsg0204", "", AdrMessageBox.EnBtnFlag.YesNo) != AdrMessageBox.EnResult.Yes)
                {
                    return false;
                }

                AdrCommon.ChangeCursor();
                AdrDb.BeginTrans();

                if (!SelectImage(nImgId, lstImage))
                {
                    return false;
                }

                tImage = lstImage[0];

                if (!SelectImgAnalysis(nImgId, lstImgAnalysis))
                {
                    return false;
                }
                
                tImgAnalysis = lstImgAnalysis[0];
                //データベース登録用のデータを作成する
                //val 1.画像コンテンツの保存フォルダの作成 (全画像対象)
                //選択された患者コンテンツが保存されている患者フォルダパスを取得
                string strTmpPath;
                // Unlike the sample copy, every image type goes under the 2D root, in a folder
                // named after the target patient ID.
                if (!SelectEnvSavePath2d(out strTmpPath))
                {
                    return false;
                }

                //ファイルパス取得
                strTmpPath = Path.Combine(strTmpPath, nPatientId.ToString());

                //対象フォルダ作成
                Directory.CreateDirectory(strTmpPath);

                if (!CheckDiscSpace(strTmpPath, lstImage[0]))
                {
                    return false;
                }

                //val 2.画像コンテンツのファイルが存在したときのみ、画像コンテンツのIDを作成する
                if ((File.Exists(tImage.strOContentFileName)) && (tImage.strOContentId != null))
                {
                    // The original, thumbnail and movie each get a new content ID only if the file
                    // exists and the record has an ID; here the original is handled as a file for
                    // every type.
                    if (!AdrDbCommon.CreateContent(ref tContentOImage))
                    {
                        return false;
                    }

                    tContentOImage.strFileName = Path.Combine(strTmpPath, tContentOImage.strContentId.ToString() + Path.GetExtension(tImage.strOContentFileName));
                    tImage.strOContentId = tContentOImage.strContentId;
                }

                if ((File.Exists(tImage.strTContentFileName)) && (tImage.strTContentId != null))
                {
                    if (!AdrDbCommon.CreateContent(ref tContentTImage))
                    {
                        return false;
                    }

                    tContentTImage.strFileName = Path.Combine(strTmpPath, tContentTImage.strContentId.ToString() + Path.GetExtension(tImage.strTContentFileName));
                    tImage.strTContentId = tContentTImage.strContentId;
                }

                if ((File.Exists(tImage.strMContentFileName)) && (tImage.strMContentId != null))
                {
                    if (!AdrDbCommon.CreateContent(ref tContentMImage))
                    {
                        return false;
                    }

                    tContentMImage.strFileName = Path.Combine(strTmpPath, tContentMImage.strContentId.ToString() + Path.GetExtension(tImage.strMContentFileName));
                    tImage.strMContentId = tContentMImage.strContentId;
                }

                // DBの更新処理
                // 開始処理
                tImage.nPttId = nPatientId;
                // Inserts the copy under the target patient with a fresh image ID, which
                // InsertImage writes back into tImage.
                if (!AdrDbCommon.InsertImage(ref tImage))
                {
                    return false;
                }

                // The analysis row is tied to the target patient and the new image ID.
                tImgAnalysis.nPttId = nPatientId;
                tImgAnalysis.nImgId = tImage.nImgId;
                if (!AdrDbCommon.InsertImgAnalysis(ref tImgAnalysis))
                {
                    return false;
                }

                // 画像コンテンツ情報登録
                if (tContentOImage.strContentId != null)
                {
                    if (!AdrDbCommon.InsertContent(ref tContentOImage))
                    {
                        return false;
                    }
                }

                if (tContentTImage.strContentId != null)
                {
                    if (!AdrDbCommon.InsertContent(ref tContentTImage))
                    {
                        return false;
                    }
                }

                if (tContentMImage.strContentId != null)
                {
                    if (!AdrDbCommon.InsertContent(ref tContentMImage))
                    {
                        return false;
                    }
                }

                // 画像コンテンツファイル保存処理
                //val 1.画像コンテンツファイルの保存処理
                if (File.Exists(tImage.strOContentFileName) && (tImage.strOContentId != null))
                {
                    // File.Copy without the overwrite flag throws if the destination exists; the
                    // catch handles it and the finally block rolls back with LangMsg0104.
                    File.Copy(tImage.strOContentFileName, tContentOImage.strFileName);
                    CopyToBackup(tContentOImage.strFileName);
                }

                if (File.Exists(tImage.strTContentFileName) && (tImage.strTContentId != null))
                {
                    File.Copy(tImage.strTContentFileName, tContentTImage.strFileName);
                    CopyToBackup(tContentTImage.strFileName);
                }

                if (File.Exists(tImage.strMContentFileName) && (tImage.strMContentId != null))
                {
                    File.Copy(tImage.strMContentFileName, tContentMImage.strFileName);
                    CopyToBackup(tContentMImage.strFileName);
                }

                // 終了処理
                AdrDb.Commit();
                AdrDb.AddLogs(nPatientId, 1110, 0, "{0810}" );
                AdrMessageBox.ShowSmall("LangMsg0100", "", AdrMessageBox.EnBtnFlag.Ok);

                // 正常終了
                return true;
            }
            catch (Exception Exp)
            {
                // 例外処理
                AdrException.Process(Exp);
            }
            finally
            {
                if (AdrDb.IsBeginTrans)
                {
                    AdrMessageBox.ShowSmall("LangMsg0104", "", AdrMessageBox.EnBtnFlag.Ok);

                    // エラー処理
                    AdrDb.Rollback();
                }

                AdrCommon.ChangeCursor();
            }

            return false;
        }
        #endregion

        #region 標準倍率サイズの設定
        //-------------------------------------------------- 
        /// <summary>
        /// 標準倍率サイズの設定
        /// </summary>
        /// <param name="nImgId">画像ID</param>
        /// <param name="nZoom">標準倍率</param>
        /// <returns>正常か</returns>
        //-------------------------------------------------- 
        static public bool ContextSetSizeStandart(int nImgId, int nZoom)
        {
            try
            {
                TImage tImage = new TImage();
                List<TImage> lstImage = new List<TImage>();

                TDevice tDevice = new TDevice();
                List<TDevice> lstDevice = new List<TDevice>();

                if (AdrMessageBox.ShowSmall("LangMsg0205", "", AdrMessageBox.EnBtnFlag.YesNo) != AdrMessageBox.EnResult.Yes)
                {
                    return false;
                }

                AdrCommon.ChangeCursor();
                // The transaction is opened before the zoom check, so a negative zoom also returns
                // through the rollback path.
                AdrDb.BeginTrans();

                //渡された倍率をチェックする
                if (nZoom < 0)
                {
                    return false;
                }



                AdrDb.Result enResult;

                // 選択した画像がどのデバイスを使って取り込まれたものか調べる
                enResult = AdrDb.SelectImageByImgId(nImgId, lstImage, AdrDb.SelectOption.None);
                if (!AdrDb.CheckResult(enResult))
                {
                    return false;
                }

                if (lstImage.Count <= 0)
                {
                    return false;
                }

                tImage = lstImage[0];

                // 更新するデバイスを取り出す
                tDevice.nDeviceId = tImage.nDeviceId;
                // Device template carrying only the ID of the device that captured the image.
                lstDevice.Add(tDevice);
                // Device rows are read with Lock ahead of the update.
                enResult = AdrDb.SelectDevice(lstDevice, 0, -1, AdrDb.SelectOption.Lock);
                if (!AdrDb.CheckResult(enResult))
                {
                    return false;
                }

                if (lstDevice.Count <= 0)
                {
                    return false;
                }

                // Every returned device row gets the new initial zoom; each element is copied out,
                // changed and stored back before UpdateDevice reads the list.
                for (int i = 0; i < lstDevice.Count; i++)
                {
                    tDevice = lstDevice[i];
                    tDevice.nInitZoom = nZoom;

                    lstDevice[i] = tDevice;
                }

                int nCount;
                enResult = AdrDb.UpdateDevice(lstDevice, out nCount );
                if (!AdrDb.CheckResult(enResult))
                {
                    return false;
                }
                // Zero updated rows counts as failure and leads to rollback with LangMsg0114.
                if (nCount <= 0)
                {
                    return false;
                }



                AdrDb.Commit();
                AdrMessageBox.ShowSmall("LangMsg0113","", AdrMessageBox.EnBtnFlag.Ok );
                return true;
            }
            catch (Exception Exp)
            {
                AdrException.Process(Exp);
            }
            finally
            {
                if (AdrDb.IsBeginTrans)
                {
                    AdrMessageBox.ShowSmall( "LangMsg0114","", AdrMessageBox.EnBtnFlag.Ok );
                    AdrDb.Rollback();
                }

                AdrCommon.ChangeCursor();
            }

            return false;
        }
        #endregion

        #region CONTENT ID作成処理
        //-------------------------------------------------- 
        /// <summary>
        /// 画像コンテンツのIDを作成する
        /// </summary>
        /// <param name="tContent">IDを設定する画像コンテンツの情報</param>
        /// <returns>正常か</returns>
        //-------------------------------------------------- 
        static public bool CreateContent( ref TContent tContent )
        {
            string strContentId = null;

            // Takes a new content ID, as a string, from the content sequence. Only strContentId on
            // the caller's record is set; the caller fills in the file name.
            AdrDb.Result enResult = AdrDb.GetNewIdByString(AdrDb.EnSequence.EnContentId, out strContentId);

            if (!AdrDb.CheckResult(enResult))
            {
                return false;
            }

            // A null ID counts as failure even when the call reported success.
            if (strContentId == null)
            {
                return false;
            }

            tContent.strContentId = strContentId;

            return true;
        }
        #endregion

        #region 患者情報を取得する

        //-------------------------------------------------- 
        /// <summary>
        /// 患者情報を取得する
        /// </summary>
        /// <param name="nPatientId">患者ID</param>
        /// <param name="lstPatient">結果を格納する</param>
        /// <returns>正常か</returns>
        //-------------------------------------------------- 
        static public bool SelectPatient(int nPatientId, List<TPatient> lstPatient)
        {
            // 患者情報
            TPatient tPatient = new TPatient();
            AdrDb.Result enResult;

            // The caller's list is cleared and reused as both the query template and the result.
            lstPatient.Clear();

            // 患者情報の取得
            tPatient.nPttId = nPatientId;
            lstPatient.Add(tPatient);

            // Reads with the Lock option, as the face-photo method does inside its transaction.
            enResult = AdrDb.SelectPatient(lstPatient, 0, 0, AdrDb.SelectOption.Lock);
            if (!AdrDb.CheckResult(enResult))
            {
                return false;
            }

            if (lstPatient.Count <= 0)
            {
                // Empty result: the return value comes from showing LangMsg0900.
                return AdrCommon.ShowMsgBox("LangMsg0900");
            }

            return true;
        }
        #endregion

        #region 画像情報を取得する
        //-------------------------------------------------- 
        /// <summary>
        /// 画像情報を取得する
        /// </summary>
        /// <param name="nImgId">画像ID</param>
        /// <param name="lstImage">結果を格納する</param>
        /// <returns>正常か</returns>
        //-------------------------------------------------- 
        static public bool SelectImage(int nImgId, List<TImage> lstImage)
        {
            AdrDb.Result enResult;

            // 選択しているイメージ情報を取得
            enResult = AdrDb.SelectImageByImgId(nImgId, lstImage, AdrDb.SelectOption.Lock);
            // Failure of the Lock read returns false; the caller then skips the row access.
            if (!AdrDb.CheckResult(enResult))
            {
                return false;
            }

            if (lstImage.Count <= 0)
            {
                // Empty result shows LangMsg0909, and that call's return value is passed through.
                return AdrCommon.ShowMsgBox("LangMsg0909");
            }

            return true;
        }
        #endregion
        //-------------------------------------------------- 
        /// <summary>
        /// 画像解析情報を取得する
        /// </summary>
        /// <param name="nImgId">画像ID</param>
        /// <param name="lstImgAnalysis">結果を格納する</param>
        /// <returns>正常か</returns>
        //-------------------------------------------------- 
        static public bool SelectImgAnalysis(int nImgId, List<TImgAnalysis> lstImgAnalysis)
        {
            // 画像情報
            TImgAnalysis tImgAnalysis = new TImgAnalysis();
            AdrDb.Result enResult;

            // The list is cleared so it holds only the template, and afterwards only the results.
            lstImgAnalysis.Clear();

            // 選択画像の画像解析情報を取得
            tImgAnalysis.nImgId = nImgId;
            // The template sets only the image ID, with patient ID -1, unlike ShowImageNote, which
            // passes the real patient ID.
            tImgAnalysis.nPttId = -1;
            lstImgAnalysis.Add(tImgAnalysis);
            enResult = AdrDb.SelectImgAnalysis(lstImgAnalysis, 0, 1, AdrDb.SelectOption.Lock);
            if (!AdrDb.CheckResult(enResult))
            {
                return false;
            }

            if (lstImgAnalysis.Count <= 0)
            {
                // Empty result shows LangMsg0908, and that call's return value is passed through.
                return AdrCommon.ShowMsgBox("LangMsg0908");
            }

            return true;
        }

        #region ENVJOB：２次元画像の静止画保存先とバックアップ先取得
        //-------------------------------------------------- 
        /// <summary>
        /// 環境設定に登録された静止画像保存先フォルダを取得する
        /// </summary>
        /// <param name="strSavePath2d">保存先を格納するパス名:「\」つきで返却</param>
        /// <returns>正常か</returns>
        //-------------------------------------------------- 
        static private bool SelectEnvSavePath2d(out string strSavePath2d)
        {
            // Initialised so the out parameter has a value even on failure; GetSavePath2d
            // overwrites it.
            strSavePath2d = "";

            AdrDb.Result enResult = AdrDb.GetSavePath2d(out strSavePath2d);
            if (!AdrDb.CheckResult(enResult))
            {
                return false;
            }

            // A trailing backslash is added only when missing: X:\Save2d becomes X:\Save2d\, and
            // X:\Save2d\ stays as is. ContextInsertFace relies on this when it appends the patient
            // ID by plain concatenation.
            strSavePath2d = strSavePath2d + ((strSavePath2d.EndsWith( "\\" ) == false) ? "\\" : "");

 
            return true;
        }
        #endregion

        #region 画像情報を登録する
        //-------------------------------------------------- 
        /// <summary>
        /// 指定したコンテンツをデータベースに登録する
        /// </summary>
        /// <param name="tContent">登録する画像コンテンツの情報</param>
        /// <returns>正常か</returns>
        //-------------------------------------------------- 
        static public bool InsertContent( ref TContent tContent )
        {
            List<TContent> lstContent = new List<TContent>();
            int nCount = 0;

            //登録するコンテンツリストに設定
            lstContent.Add( tContent );

            AdrDb.Result enResult = AdrDb.InsertContent( lstContent, out  nCount);
            if (!AdrDb.CheckResult(enResult))
            {
                return false;
            }

            // Zero inserted rows shows LangMsg0900 and returns that call's result.
            if (nCount <= 0)
            {
                return AdrCommon.ShowMsgBox("LangMsg0900");
            }

            return true;
        }
        //-------------------------------------------------- 
        /// <summary>
        /// 画像の情報を登録する
        /// </summary>
        /// <param name="tImage">登録する画像の情報</param>
        /// <returns>正常か</returns>
        //-------------------------------------------------- 
        static public bool InsertImage(ref TImage tImage)
        {
            List<TImage> lstImage = new List<TImage>();
            int nCount = 0;

            //画像テーブルの主キー
            int nImgId = 0;
            // Each call takes a new ID from the image sequence and stores it in the caller's
            // tImage through ref before the insert, so the caller can use it for the analysis row.
            AdrDb.Result rslt = AdrDb.GetNewIdByInt( AdrDb.EnSequence.EnImgId, out nImgId );
            if (!AdrDb.CheckResult(rslt))
            {
                return false;
            }
            // 撮影画像に新しい番号払い出し
            tImage.nImgId = nImgId;

            lstImage.Add(tImage);

            AdrDb.Result enResult = AdrDb.InsertImage(lstImage, out nCount);
            if (!AdrDb.CheckResult(enResult))
            {
                return false;
            }

            // Zero rows inserted counts as failure, with no message shown here.
            if (nCount <= 0)
            {
                return false;
            }

            //最成功
            return true;

        }
        #endregion

        #region 画像解析情報を登録する
        //-------------------------------------------------- 
        /// <summary>
        /// 画像解析の情報を登録する
        /// </summary>
        /// <param name="tImgAnalysis">登録する画像解析の情報</param>
        /// <returns>正常か</returns>
        //-------------------------------------------------- 
        static public bool InsertImgAnalysis(ref TImgAnalysis tImgAnalysis)
        {
            List<TImgAnalysis> lstImgAnalysis = new List<TImgAnalysis>();
            int nCount = 0;

            //渡された画像解析リストに登録する情報を設定
            lstImgAnalysis.Add(tImgAnalysis);

            // Inserts the single analysis row; zero rows counts as failure.
            AdrDb.Result enResult = AdrDb.InsertImgAnalysis(lstImgAnalysis, out nCount);
            if (!AdrDb.CheckResult(enResult))
            {
                return false;
            }

            if (nCount <= 0)
            {
                return false;
            }

            return true;

        }

        #endregion
        #region 患者情報を更新する
        //-------------------------------------------------- 
        /// <summary>
        /// 患者情報を更新する
        /// </summary>
        /// <param name="tPatient">更新する患者の情報</param>
        /// <returns>正常か</returns>
        //-------------------------------------------------- 
        static public bool  UpdatePatient(ref TPatient tPatient)
        {
            List<TPatient> lstPatient = new List<TPatient>();
            int nCount = 0;

            //渡された患者リストに更新する情報を設定
            lstPatient.Add(tPatient);

            // Updates the single patient row; zero rows counts as failure.
            AdrDb.Result enResult = AdrDb.UpdatePatient(lstPatient, out nCount);
            if (!AdrDb.CheckResult(enResult))
            {
                return false;
            }

            if (nCount <= 0)
            {
                return false;
            }

            return true;

        }

        #endregion
        #region ディスク容量を確認
        //-------------------------------------------------- 
        /// <summary>
        /// 指定したドライブに画像をコピーする空き容量があるか確認する
        /// </summary>
        /// <param name="strDrivePath">確認するドライブパス</param>
        /// <param name="tImage">検索する画像</param>
        /// <returns>正常か</returns>
        //-------------------------------------------------- 
        static private bool CheckDiscSpace(string strDrivePath, TImage tImage)
        {
            // 必要容量
            long lngNeedSpace = 0;

            // オリジナル容量
            if (File.Exists(tImage.strOContentFileName))
            {
                // The original counts as a file's length or, for a CT folder, the sum of its
                // top-level files.
                FileInfo oImgFileInfo = new FileInfo( tImage.strOContentFileName );
                lngNeedSpace += oImgFileInfo.Length;
            }
            else if (Directory.Exists(tImage.strOContentFileName))
            {
                lngNeedSpace += GetDirSize(tImage.strOContentFileName);
            }

            // サムネイル容量
            if (File.Exists(tImage.strTContentFileName))
            {
                FileInfo tImgFileInfo = new FileInfo(tImage.strTContentFileName);
                lngNeedSpace += tImgFileInfo.Length;
            }

            // ムービー容量
            if (File.Exists(tImage.strMContentFileName))
            {
                FileInfo mImgFileInfo = new FileInfo(tImage.strMContentFileName);
                lngNeedSpace += mImgFileInfo.Length;
            }

            // Measured on the root of the target path: X:\Save2d\0 is checked on X:\. Example: a 4
            // MB original, a 20 KB thumbnail and no movie need about 4.02 MB.
            if (!AdrCommon.CheckDriveSize(Path.GetPathRoot(strDrivePath), lngNeedSpace))
            {
                // A shortage is logged with AdrDb's current patient and process IDs, then
                // LangMsg0122 is shown.
                AdrDb.AddLogs(AdrDb.nPatinetId, AdrDb.nProcId, 1, "{0840}");
                AdrMessageBox.ShowSmall("LangMsg0122", "", AdrMessageBox.EnBtnFlag.Ok );
                return false;
            }

            return true;
        }
        #endregion

        #region ディレクトリをコピーする
        //-------------------------------------------------- 
        /// <summary>
        /// ディレクトリをコピーする
        /// </summary>
        /// <param name="strSrcPath">元のディレクトリ</param>
        /// <param name="strDestPath">先のディレクトリ</param>
        //-------------------------------------------------- 
        static public void DirCopy(string strSrcPath, string strDestPath)
        {
            // Wrapper that discards the copied-file count.
            int nMoveCount = 0;
            DirCopy(strSrcPath, strDestPath, ref nMoveCount);
        }
        //-------------------------------------------------- 
        /// <summary>
        /// ディレクトリをコピーする
        /// </summary>
        /// <param name="strSrcPath">元のディレクトリ</param>
        /// <param name="strDestPath">先のディレクトリ</param>
        /// <param name="nMoveCount">コピーしたファイル数</param>
        //-------------------------------------------------- 
        static public void DirCopy(string strSrcPath, string strDestPath, ref int nMoveCount)
        {
            // GetFiles returns only the files directly in the source folder, so subfolders are not
            // copied.
            FileInfo[] files = null;
            List<string> destPath = new List<string>();

            //指定したデイレクトリ内のすべてのファイル取得する
            files = new DirectoryInfo(strSrcPath).GetFiles();

            // Creates the destination folder and any missing parents; an existing folder is fine.
            Directory.CreateDirectory(strDestPath);

            //コピー先のファイル名配列を定義
            for (int i = 0; i < files.Length; i++)
            {
                // Destination names keep each file's name under strDestPath.
                destPath.Add(Path.Combine( strDestPath, files[i].Name));
            }

            for (int i = 0; i < files.Length; i++)
            {
                // Overwrites existing files; each file adds one to nMoveCount, so a folder of 120
                // files adds 120.
                File.Copy( files[i].FullName, destPath[i], true );
                nMoveCount++;

                // Processes pending window messages between files so the UI keeps painting during
                // long copies.
                System.Windows.Forms.Application.DoEvents();
            }
        }
        #endregion
        #region 指定フォルダのサイズをリターンするメソッド
        //--------------------------------------------------
        /// <summary>
        /// 指定フォルダのサイズをリターンする
        /// </summary>
        /// <param name="strSrcPath">サイズを調べたいディレクトリ</param>
        /// <returns>取得したサイズ</returns>
        //--------------------------------------------------
        static public long GetDirSize(string strSrcPath)
        {
            FileInfo[] files = null;

            //指定したデイレクトリ内のすべてのファイル取得する
            files = new DirectoryInfo(strSrcPath).GetFiles();
            // Sums the top-level files only; an empty folder gives 0, and a missing folder makes
            // GetFiles throw DirectoryNotFoundException.
            long lgSize = 0;

            for (int i = 0; i < files.Length; i++)
            {
                //ファイルサイズを足していく
                lgSize += files[i].Length;
            }

            return lgSize;
        }
        #endregion
        #region 複数表示切替に対応したデータベースであるか
        //-------------------------------------------------- 
        /// <summary>
        /// 複数表示切替に対応したデータベースであるかを判定する
        /// </summary>
        /// <returns>対応しているか</returns>
        //-------------------------------------------------- 
        static public bool IsDBReadyForMultiDisplayMode()
        {
            bool blnAlbumExists;
            bool blnAlbumLayoutExists;

            // Both ALBUM and ALBUMLAYOUT need a DISPLAY_INFO column; a failed check of either
            // shows {0830}.
            if (!AdrDb.CheckResult(AdrDb.DoesTableColumnExist("ALBUM", "DISPLAY_INFO", out blnAlbumExists)))
            {
                AdrMessageBox.ShowSmall("{0830}", "", AdrMessageBox.EnBtnFlag.Ok);
                return false;
            }

            if (!AdrDb.CheckResult(AdrDb.DoesTableColumnExist("ALBUMLAYOUT", "DISPLAY_INFO", out blnAlbumLayoutExists)))
            {
                AdrMessageBox.ShowSmall("{0830}", "", AdrMessageBox.EnBtnFlag.Ok);
                return false;
            }

            // If either column is missing, {0066} is shown; true only when both exist.
            if (!blnAlbumExists || !blnAlbumLayoutExists)
            {
                AdrMessageBox.ShowSmall("{0066}", "", AdrMessageBox.EnBtnFlag.Ok);
                return false;
            }

            return true;
        }
        #endregion
    }
}
