/*
 * Loads and saves four separate INI files that sit beside the program's entry executable, each
 * through its own static nested class inside the partial AdrIni class. Every nested class builds
 * its file path once in a static constructor, records whether the file exists, and calls Read only
 * in that case. Read copies each key into a private string field, and Write sends those same
 * strings back under the same section and key names. Most public properties convert the stored
 * text on each access: comma lists become trimmed arrays, and numbers and flags are parsed or
 * formatted. Setters change memory only, so nothing reaches disk until Write runs, and calling
 * Read again discards any unsaved changes.
 */
using System;
using System.IO;
using System.Reflection;

namespace LanvoTor
{
    /// <summary>
    /// ADR専用のiniライブラリ
    /// </summary>
    public static partial class AdrIni
    {
        #region Hyper_SaveCCDオブジェクト定義
        /// <summary>
        /// Hyper_SaveCCDオブジェクト
        /// </summary>
        public static class HyperSaveCCD
        {
            /// <summary>
            /// File name only; the static constructor joins it to the entry assembly's directory,
            /// so the file is looked for beside the executable and not in the current working
            /// directory.
            /// </summary>
            private const string INI_NAME = "Hyper_SaveCCD.ini";
            /// <summary>
            /// Assigned once in the static constructor and never changed afterwards; Read, Write
            /// and the IniFilePath property all use this one value.
            /// </summary>
            private static string _strIniFilePath;                          //iniファイルパス
            /// <summary>
            /// Captured once at type initialization; creating or deleting the file later does not
            /// update it, and neither a manual Read nor a Write changes it.
            /// </summary>
            private static bool _IniExists;                                 //iniファイル有無

            //パノラマ自動配置
            private static string _strPanoNorm_StudyPart;                   //2011/11/14 Type追加 "StudyPart"    //ADR_Change[互換問題]
            /// <summary>
            /// Like every field in this block, this holds the raw comma-separated text from the
            /// PositionName section; splitting and trimming happen in the matching property on each
            /// access, so the field keeps the file's exact spacing for Write.
            /// </summary>
            private static string _strPanoNorm_Orientation;                 //2011/11/14 Type追加 "Orientation"  //ADR_Change[互換問題]
            /// <summary>
            /// Each StudyPart field is paired with an Orientation field of the same prefix, and the
            /// INI key is the field name without its _str prefix, for example
            /// PanoGakukanSide_StudyPart.
            /// </summary>
            private static string _strPanoGakukanSide_StudyPart;            //ADR_Change[互換問題] 
            private static string _strPanoGakukanSide_Orientation;          //ADR_Change[互換問題] 
            private static string _strPanoGakukanFront_StudyPart;           //ADR_Change[互換問題] 
            private static string _strPanoGakukanFront_Orientation;         //ADR_Change[互換問題] 
            private static string _strPanoJougaku_StudyPart;                //ADR_Change[互換問題] 
            private static string _strPanoJougaku_Orientation;              //ADR_Change[互換問題] 

            //セファロ自動配置
            private static string _strCephSide_StudyPart;                   //ADR_Change[互換問題] 
            /// <summary>
            /// The Ceph fields follow the same pairing and section as the Pano fields above; their
            /// properties have getters only, so inside this class only Read ever assigns them.
            /// </summary>
            private static string _strCephSide_Orientation;                 //ADR_Change[互換問題] 
            private static string _strCephSideShort_StudyPart;              //ADR_Change[互換問題] 
            private static string _strCephSideShort_Orientation;            //ADR_Change[互換問題] 
            private static string _strCephFront_StudyPart;                  //ADR_Change[互換問題] 
            private static string _strCephFront_Orientation;                //ADR_Change[互換問題] 
            private static string _strCephHand_StudyPart;                   //ADR_Change[互換問題] 
            private static string _strCephHand_Orientation;                 //ADR_Change[互換問題] 

            //新保存画面で使用するデフォルト値
            private static string _strEdgeMode;                             //エッジ強調モード
            /// <summary>
            /// Holds "0" or "1" after a set through its property, but text read from the file is
            /// kept as written; the property treats any nonzero integer as on.
            /// </summary>
            private static string _strOverlayCharR;                         //Ｒ情報をオーバーレイ重畳初期値 ADR条件 
            private static string _strBurnCharR;                            //Ｒ情報を焼き付け出力初期値 ADR条件 

            //画像切替ボタン
            private static string _strShowServerChk;                        //サーバーから切替可否表示
            /// <summary>
            /// Read from the SaveScreenSetting section together with the three values above, even
            /// though it belongs to the image-switch group.
            /// </summary>
            private static string _strServerChkDefault;                     //サーバーからチェック初期値
            private static string _strShowRephotoBtn;                       //再撮影画像から
            
            //2012/05/09 表示設定ウィンドウ レベル調整の仕様変更のために追加
            private static string _strPanoWindowWidthMin;                   //パノラマ：ウィンドウ幅の最小値
            /// <summary>
            /// Every window-level and edge value is kept as text and parsed to int by its property
            /// at each access, so a malformed entry fails only when that one property is read, not
            /// during Read.
            /// </summary>
            private static string _strPanoWindowWidthMax;                   //パノラマ：ウィンドウ幅の最大値
            private static string _strPanoWindowWidthDefault;               //パノラマ：ウィンドウ幅の初期値
            private static string _strPanoWindowCenterMin;                  //パノラマ：ウィンドウ中心値の最小値
            private static string _strPanoWindowCenterMax;                  //パノラマ：ウィンドウ中心値の最大値
            private static string _strPanoWindowCenterDefault;              //パノラマ：ウィンドウ中心値の初期値
            /// <summary>
            /// The Radius and Range fields map to the keys RadiusMin through RangeDefault in the
            /// PanoEdgeHighlight section.
            /// </summary>
            private static string _strPanoEdgeRadiusMin;                    //パノラマ：強調エッジ輝度の最小値
            private static string _strPanoEdgeRadiusMax;                    //パノラマ：強調エッジ輝度の最大値
            private static string _strPanoEdgeRadiusDefault;                //パノラマ：強調エッジ輝度の初期値
            private static string _strPanoEdgeRangeMin;                     //パノラマ：強調エッジ面積の最小値
            private static string _strPanoEdgeRangeMax;                     //パノラマ：強調エッジ面積の最大値
            private static string _strPanoEdgeRangeDefault;                 //パノラマ：強調エッジ面積の初期値

            /// <summary>
            /// These Ceph values use the same key names as the Pano block but live in the
            /// CephWindowLevel and CephEdgeHighlight sections, so the section name alone tells them
            /// apart in the file.
            /// </summary>
            private static string _strCephWindowWidthMin;                   //セファロ：ウィンドウ幅の最小値
            private static string _strCephWindowWidthMax;                   //セファロ：ウィンドウ幅の最大値
            private static string _strCephWindowWidthDefault;               //セファロ：ウィンドウ幅の初期値
            private static string _strCephWindowCenterMin;                  //セファロ：ウィンドウ中心値の最小値
            private static string _strCephWindowCenterMax;                  //セファロ：ウィンドウ中心値の最大値
            private static string _strCephWindowCenterDefault;              //セファロ：ウィンドウ中心値の初期値
            private static string _strCephEdgeRadiusMin;                    //セファロ：強調エッジ輝度の最小値
            private static string _strCephEdgeRadiusMax;                    //セファロ：強調エッジ輝度の最大値
            private static string _strCephEdgeRadiusDefault;                //セファロ：強調エッジ輝度の初期値
            private static string _strCephEdgeRangeMin;                     //セファロ：強調エッジ面積の最小値
            private static string _strCephEdgeRangeMax;                     //セファロ：強調エッジ面積の最大値
            private static string _strCephEdgeRangeDefault;                 //セファロ：強調エッジ面積の初期値 


            /// <summary>
            /// iniファイルの有無取得
            /// </summary>
            public static bool Exists
            {
                // Reports the state found at type initialization; when it is false, Read has not
                // run, every setting field is still null, and the parsing properties throw until a
                // Read call fills them.
                get
                {
                    return _IniExists;
                }
            }

            /// <summary>
            /// iniファイルパスの取得
            /// </summary>
            public static string IniFilePath
            {
                // Full path built from the entry assembly's directory and the file name; this same
                // path is passed to every getString and setString call in the class.
                get
                {
                    return _strIniFilePath;
                }
            }

            //パノラマ自動配置
            /// <summary>
            /// パノラマ自動配置・通常：検索条件 ADR条件
            /// </summary>
            public static string[] PanoNorm_StudyPart                       //2011/11/14 StudyDescription⇒StudyPart 
            {
                // Splits on commas and trims each piece, so stored text "A, B ,C" yields three
                // entries "A", "B" and "C"; "A,,B" keeps an empty middle entry, and empty stored
                // text yields one empty entry rather than an empty array.
                get
                {
                    // A new array is built on every access, so callers may change its elements
                    // without altering the stored text.
                    string[] structarray = _strPanoNorm_StudyPart.Split(',');
                    for (int i = 0; i < structarray.Length; i++)
                    {
                        // Trim removes only surrounding white space; inner spaces and letter case
                        // are kept exactly as written in the file.
                        structarray[i] = structarray[i].Trim();
                    }
                    return structarray;
                }
            }
            /// <summary>
            /// パノラマ自動配置・通常：Orientation ADR条件
            /// </summary>
            public static string[] PanoNorm_Orientation                     //ADR_Change[互換問題] 
            {
                // Same split-and-trim rule as PanoNorm_StudyPart; the two arrays are built
                // separately and may differ in length, since nothing here pairs their entries.
                get
                {
                    // Calling Split throws when the field is still null, which is the case
                    // whenever the file was missing at startup and Read has not been called since.
                    string[] structarray = _strPanoNorm_Orientation.Split(',');
                    for (int i = 0; i < structarray.Length; i++)
                    {
                        structarray[i] = structarray[i].Trim();
                    }
                    return structarray;
                }
            }
            /// <summary>
            /// パノラマ自動配置・額顎側頭：検索条件
            /// </summary>
            public static string[] PanoGakukanSide_StudyPart                //2011/11/14 StudyDescription⇒StudyPart 
            {
                // The array is recomputed on each call, so reading this property inside a loop
                // repeats the split every time.
                get
                {
                    string[] structarray = _strPanoGakukanSide_StudyPart.Split(',');
                    for (int i = 0; i < structarray.Length; i++)
                    {
                        structarray[i] = structarray[i].Trim();
                    }
                    return structarray;
                }
            }
            /// <summary>
            /// パノラマ自動配置・額顎側頭：Orientation
            /// </summary>
            public static string[] PanoGakukanSide_Orientation              //ADR_Change[互換問題] 
            {
                // Orientation list for the same group as the property above, produced by the same
                // split-and-trim loop.
                get
                {
                    string[] structarray = _strPanoGakukanSide_Orientation.Split(',');
                    for (int i = 0; i < structarray.Length; i++)
                    {
                        structarray[i] = structarray[i].Trim();
                    }
                    return structarray;
                }
            }
            /// <summary>
            /// パノラマ自動配置・額顎前頭：検索条件
            /// </summary>
            public static string[] PanoGakukanFront_StudyPart                //2011/11/14 StudyDescription⇒StudyPart 
            {
                // Only the source field differs from the Side variant above; the parsing is
                // identical.
                get
                {
                    string[] structarray = _strPanoGakukanFront_StudyPart.Split(',');
                    for (int i = 0; i < structarray.Length; i++)
                    {
                        structarray[i] = structarray[i].Trim();
                    }
                    return structarray;
                }
            }
            /// <summary>
            /// パノラマ自動配置・額顎前頭：Orientation
            /// </summary>
            public static string[] PanoGakukanFront_Orientation             //ADR_Change[互換問題] 
            {
                get
                {
                    string[] structarray = _strPanoGakukanFront_Orientation.Split(',');
                    for (int i = 0; i < structarray.Length; i++)
                    {
                        structarray[i] = structarray[i].Trim();
                    }
                    return structarray;
                }
            }
            /// <summary>
            /// パノラマ自動配置・上顎：検索条件
            /// </summary>
            public static string[] PanoJougaku_StudyPart                    //2011/11/14 StudyDescription⇒StudyPart 
            {
                // Returns a fresh trimmed array of the PanoJougaku_StudyPart text; with stored
                // text "X, Y" the result is "X" and "Y".
                get
                {
                    string[] structarray = _strPanoJougaku_StudyPart.Split(',');
                    for (int i = 0; i < structarray.Length; i++)
                    {
                        structarray[i] = structarray[i].Trim();
                    }
                    return structarray;
                }
            }
            /// <summary>
            /// パノラマ自動配置・上顎：Orientation
            /// </summary>
            public static string[] PanoJougaku_Orientation                  //ADR_Change[互換問題] 
            {
                // Matches the property above in shape; a trailing comma in the file, as in "X,",
                // adds a final empty entry.
                get
                {
                    string[] structarray = _strPanoJougaku_Orientation.Split(',');
                    for (int i = 0; i < structarray.Length; i++)
                    {
                        structarray[i] = structarray[i].Trim();
                    }
                    return structarray;
                }
            }

            //セファロ自動配置
            /// <summary>
            /// セファロ自動配置・側方面：検索条件
            /// </summary>
            public static string[] CephSide_StudyPart                       //ADR_Change[互換問題] 
            {
                // First of the Ceph lists; it is parsed the same way as the Pano lists and read
                // from the same PositionName section.
                get
                {
                    string[] structarray = _strCephSide_StudyPart.Split(',');
                    for (int i = 0; i < structarray.Length; i++)
                    {
                        structarray[i] = structarray[i].Trim();
                    }
                    return structarray;
                }
            }
            /// <summary>
            /// セファロ自動配置・側方面：Orientation
            /// </summary>
            public static string[] CephSide_Orientation                     //ADR_Change[互換問題] 
            {
                // Split uses only the comma; a semicolon or other separator in the file stays
                // inside a single entry.
                get
                {
                    string[] structarray = _strCephSide_Orientation.Split(',');
                    for (int i = 0; i < structarray.Length; i++)
                    {
                        structarray[i] = structarray[i].Trim();
                    }
                    return structarray;
                }
            }
            /// <summary>
            /// セファロ自動配置・側方面短縮：検索条件
            /// </summary>
            public static string[] CephSideShort_StudyPart                  //ADR_Change[互換問題] 
            {
                // Short variant of the side group; its key is CephSideShort_StudyPart and it is
                // parsed like the others.
                get
                {
                    string[] structarray = _strCephSideShort_StudyPart.Split(',');
                    for (int i = 0; i < structarray.Length; i++)
                    {
                        structarray[i] = structarray[i].Trim();
                    }
                    return structarray;
                }
            }
            /// <summary>
            /// セファロ自動配置・側方面短縮:Orientation
            /// </summary>
            public static string[] CephSideShort_Orientation                //ADR_Change[互換問題] 
            {
                // Same loop as every list property; no entry is dropped, even when it trims down
                // to empty.
                get
                {
                    string[] structarray = _strCephSideShort_Orientation.Split(',');
                    for (int i = 0; i < structarray.Length; i++)
                    {
                        structarray[i] = structarray[i].Trim();
                    }
                    return structarray;
                }
            }
            /// <summary>
            /// セファロ自動配置・前後面：検索条件
            /// </summary>
            public static string[] CephFront_StudyPart                      //ADR_Change[互換問題] 
            {
                // Front group list, built from the CephFront_StudyPart text read earlier.
                get
                {
                    string[] structarray = _strCephFront_StudyPart.Split(',');
                    for (int i = 0; i < structarray.Length; i++)
                    {
                        structarray[i] = structarray[i].Trim();
                    }
                    return structarray;
                }
            }
            /// <summary>
            /// セファロ自動配置・前後面：Orientation
            /// </summary>
            public static string[] CephFront_Orientation                    //ADR_Change[互換問題] 
            {
                // Each call returns a new array, so comparing two results by reference never finds
                // them equal.
                get
                {
                    string[] structarray = _strCephFront_Orientation.Split(',');
                    for (int i = 0; i < structarray.Length; i++)
                    {
                        structarray[i] = structarray[i].Trim();
                    }
                    return structarray;
                }
            }
            /// <summary>
            /// セファロ自動配置・手：検索条件
            /// </summary>
            public static string[] CephHand_StudyPart                       //ADR_Change[互換問題] 
            {
                // Hand group list; the field it splits is assigned only by Read.
                get
                {
                    string[] structarray = _strCephHand_StudyPart.Split(',');
                    for (int i = 0; i < structarray.Length; i++)
                    {
                        structarray[i] = structarray[i].Trim();
                    }
                    return structarray;
                }
            }
            /// <summary>
            /// セファロ自動配置・手：Orientation
            /// </summary>
            public static string[] CephHand_Orientation                     //ADR_Change[互換問題] 
            {
                // Last list property; it follows the same rules as the others, including the throw
                // when the field is still null.
                get
                {
                    string[] structarray = _strCephHand_Orientation.Split(',');
                    for (int i = 0; i < structarray.Length; i++)
                    {
                        structarray[i] = structarray[i].Trim();
                    }
                    return structarray;
                }
            }

            //新保存画面で使用するデフォルト値
            /// <summary>
            /// エッジ強調モード。
            /// </summary>
            public static int EdgeMode                            //ADR_Change[互換問題] 
            {
                // Parses the stored text with int.Parse on each access; surrounding spaces are
                // accepted, but text such as "abc" raises FormatException here rather than during
                // Read.
                get
                { return int.Parse(_strEdgeMode); }
                // Stores the decimal text of the value in memory only; Write must run to put it
                // into the SaveScreenSetting section.
                set
                { _strEdgeMode = value.ToString(); }
            }
            /// <summary>
            /// Ｒ情報をオーバーレイ重畳初期値ON。
            /// </summary>
            public static bool OverlayCharR                   //ADR_Change[互換問題] 
            {
                // Any nonzero integer counts as on, so a file value of "2" or "-1" reads as true.
                get
                { return int.Parse(_strOverlayCharR) != 0; }
                // Only "1" or "0" is stored, so a file value of "2" becomes "1" once this setter
                // runs and Write follows.
                set
                { _strOverlayCharR = value ? "1" : "0"; }
            }
            /// <summary>
            /// Ｒ情報を焼き付け出力初期値ON。
            /// </summary>
            public static bool BurnCharR                      //ADR_Change[互換問題] 
            {
                // Same nonzero test as OverlayCharR; a value that is not an integer throws instead
                // of reading as false.
                get
                { return int.Parse(_strBurnCharR) != 0; }
                // Sets the in-memory text only; BurnCharR on disk is unchanged until Write.
                set
                { _strBurnCharR = value ? "1" : "0"; }
            }

            //画像切替ボタン
            /// <summary>
            /// 画像切替ボタン：サーバーから切替可否表示。
            /// </summary>
            public static bool ShowServerChk                      //ADR_Change[互換問題] 
            {
                // Flag read from the ShowServerChk key in SaveScreenSetting, converted by the same
                // nonzero rule.
                get
                { return int.Parse(_strShowServerChk) != 0; }
                // Normalizes to "1" or "0" like the other flag setters in this class.
                set
                { _strShowServerChk = value ? "1" : "0"; }
            }
            /// <summary>
            /// 画像切替ボタン：サーバーからチェック初期値。
            /// </summary>
            public static bool ServerChkDefault                   //ADR_Change[互換問題] 
            {
                // Reads ServerChkDefault; on its own it has no link to ShowServerChk, even though
                // both belong to the same button group.
                get
                { return int.Parse(_strServerChkDefault) != 0; }
                set
                { _strServerChkDefault = value ? "1" : "0"; }
            }
            /// <summary>
            /// 画像切替ボタン：再撮影画像表示。
            /// </summary>
            public static bool ShowRephotoBtn                   //ADR_Change[互換問題] 
            {
                // Reads ShowRephotoBtn with the nonzero rule; for example "0" gives false and "1"
                // gives true.
                get
                { return int.Parse(_strShowRephotoBtn) != 0; }
                set
                { _strShowRephotoBtn = value ? "1" : "0"; }
            }

            //2012/05/09 表示設定ウィンドウ レベル調整の仕様変更のために追加
            /// <summary>
            /// パノラマ：ウィンドウ幅の最小値
            /// </summary>
            public static int PanoWindowWidthMin
            {
                // No code here links Min, Max and Default, so a file may give a default outside
                // the range and the property returns it unchanged.
                get
                { return int.Parse(_strPanoWindowWidthMin); }
                // Any int is accepted, including one larger than the matching Max; nothing is
                // clamped.
                set
                { _strPanoWindowWidthMin = value.ToString(); }
            }

            /// <summary>
            /// パノラマ：ウィンドウ幅の最大値
            /// </summary>
            public static int PanoWindowWidthMax
            {
                // Parsed afresh on each access, so a later Read call changes what this returns
                // without any other step.
                get
                { return int.Parse(_strPanoWindowWidthMax); }
                set
                { _strPanoWindowWidthMax = value.ToString(); }
            }

            /// <summary>
            /// パノラマ：ウィンドウ幅の初期値
            /// </summary>
            public static int PanoWindowWidthDefault
            {
                // The literal Read passes for this key is "4095", the same as for WidthMax.
                get
                { return int.Parse(_strPanoWindowWidthDefault); }
                set
                { _strPanoWindowWidthDefault = value.ToString(); }
            }

            /// <summary>
            /// パノラマ：ウィンドウ中心値の最小値
            /// </summary>
            public static int PanoWindowCenterMin
            {
                // Parses the CenterMin text from the PanoWindowLevel section.
                get
                { return int.Parse(_strPanoWindowCenterMin); }
                set
                { _strPanoWindowCenterMin = value.ToString(); }
            }

            /// <summary>
            /// パノラマ：ウィンドウ中心値の最大値
            /// </summary>
            public static int PanoWindowCenterMax
            {
                get
                { return int.Parse(_strPanoWindowCenterMax); }
                set
                { _strPanoWindowCenterMax = value.ToString(); }
            }

            /// <summary>
            /// パノラマ：ウィンドウ中心値の初期値
            /// </summary>
            public static int PanoWindowCenterDefault
            {
                // The literal Read passes for this key is "2047", while CenterMin and CenterMax
                // use "0" and "4095".
                get
                { return int.Parse(_strPanoWindowCenterDefault); }
                set
                { _strPanoWindowCenterDefault = value.ToString(); }
            }

            /// <summary>
            /// パノラマ：強調エッジ輝度の最小値
            /// </summary>
            public static int PanoEdgeRadiusMin
            {
                // Radius values come from PanoEdgeHighlight; Read passes "0", "10" and "0" as the
                // literals for min, max and default.
                get
                { return int.Parse(_strPanoEdgeRadiusMin); }
                set
                { _strPanoEdgeRadiusMin = value.ToString(); }
            }

            /// <summary>
            /// パノラマ：強調エッジ輝度の最大値
            /// </summary>
            public static int PanoEdgeRadiusMax
            {
                get
                { return int.Parse(_strPanoEdgeRadiusMax); }
                set
                { _strPanoEdgeRadiusMax = value.ToString(); }
            }

            /// <summary>
            /// パノラマ：強調エッジ輝度の初期値
            /// </summary>
            public static int PanoEdgeRadiusDefault
            {
                get
                { return int.Parse(_strPanoEdgeRadiusDefault); }
                set
                { _strPanoEdgeRadiusDefault = value.ToString(); }
            }

            /// <summary>
            /// パノラマ：強調エッジ面積の最小値
            /// </summary>
            public static int PanoEdgeRangeMin
            {
                // Range values use "100", "200" and "100" as Read's literals for min, max and
                // default.
                get
                { return int.Parse(_strPanoEdgeRangeMin); }
                set
                { _strPanoEdgeRangeMin = value.ToString(); }
            }

            /// <summary>
            /// パノラマ：強調エッジ面積の最大値
            /// </summary>
            public static int PanoEdgeRangeMax
            {
                get
                { return int.Parse(_strPanoEdgeRangeMax); }
                set
                { _strPanoEdgeRangeMax = value.ToString(); }
            }

            /// <summary>
            /// パノラマ：強調エッジ面積の初期値
            /// </summary>
            public static int PanoEdgeRangeDefault
            {
                // As with every int property, the value is formatted with ToString on set and
                // parsed with int.Parse on get.
                get
                { return int.Parse(_strPanoEdgeRangeDefault); }
                set
                { _strPanoEdgeRangeDefault = value.ToString(); }
            }

            /// <summary>
            /// セファロ：ウィンドウ幅の最小値
            /// </summary>
            public static int CephWindowWidthMin
            {
                // Ceph counterpart of PanoWindowWidthMin, read from the CephWindowLevel section
                // under the same key name WidthMin.
                get
                { return int.Parse(_strCephWindowWidthMin); }
                set
                { _strCephWindowWidthMin = value.ToString(); }
            }

            /// <summary>
            /// セファロ：ウィンドウ幅の最大値
            /// </summary>
            public static int CephWindowWidthMax
            {
                get
                { return int.Parse(_strCephWindowWidthMax); }
                set
                { _strCephWindowWidthMax = value.ToString(); }
            }

            /// <summary>
            /// セファロ：ウィンドウ幅の初期値
            /// </summary>
            public static int CephWindowWidthDefault
            {
                // Shares Read's literal "4095" with the Pano default width; the two values are
                // stored and written independently.
                get
                { return int.Parse(_strCephWindowWidthDefault); }
                set
                { _strCephWindowWidthDefault = value.ToString(); }
            }

            /// <summary>
            /// セファロ：ウィンドウ中心値の最小値
            /// </summary>
            public static int CephWindowCenterMin
            {
                get
                { return int.Parse(_strCephWindowCenterMin); }
                set
                { _strCephWindowCenterMin = value.ToString(); }
            }

            /// <summary>
            /// セファロ：ウィンドウ中心値の最大値
            /// </summary>
            public static int CephWindowCenterMax
            {
                get
                { return int.Parse(_strCephWindowCenterMax); }
                set
                { _strCephWindowCenterMax = value.ToString(); }
            }

            /// <summary>
            /// セファロ：ウィンドウ中心値の初期値
            /// </summary>
            public static int CephWindowCenterDefault
            {
                // CenterDefault for Ceph, with the literal "2047" passed by Read.
                get
                { return int.Parse(_strCephWindowCenterDefault); }
                set
                { _strCephWindowCenterDefault = value.ToString(); }
            }

            /// <summary>
            /// セファロ：強調エッジ輝度の最小値
            /// </summary>
            public static int CephEdgeRadiusMin
            {
                // Ceph edge values come from the CephEdgeHighlight section and use the same
                // literals as the Pano edge block.
                get
                { return int.Parse(_strCephEdgeRadiusMin); }
                set
                { _strCephEdgeRadiusMin = value.ToString(); }
            }

            /// <summary>
            /// セファロ：強調エッジ輝度の最大値
            /// </summary>
            public static int CephEdgeRadiusMax
            {
                get
                { return int.Parse(_strCephEdgeRadiusMax); }
                set
                { _strCephEdgeRadiusMax = value.ToString(); }
            }

            /// <summary>
            /// セファロ：強調エッジ輝度の初期値
            /// </summary>
            public static int CephEdgeRadiusDefault
            {
                get
                { return int.Parse(_strCephEdgeRadiusDefault); }
                set
                { _strCephEdgeRadiusDefault = value.ToString(); }
            }

            /// <summary>
            /// セファロ：強調エッジ面積の最小値
            /// </summary>
            public static int CephEdgeRangeMin
            {
                // Parsed on each call; a value outside int range in the file raises
                // OverflowException here.
                get
                { return int.Parse(_strCephEdgeRangeMin); }
                set
                { _strCephEdgeRangeMin = value.ToString(); }
            }

            /// <summary>
            /// セファロ：強調エッジ面積の最大値
            /// </summary>
            public static int CephEdgeRangeMax
            {
                get
                { return int.Parse(_strCephEdgeRangeMax); }
                set
                { _strCephEdgeRangeMax = value.ToString(); }
            }

            /// <summary>
            /// セファロ：強調エッジ面積の初期値
            /// </summary>
            public static int CephEdgeRangeDefault
            {
                // Last Ceph setting; like the others it is written back only by Write, under
                // CephEdgeHighlight and RangeDefault.
                get
                { return int.Parse(_strCephEdgeRangeDefault); }
                set
                { _strCephEdgeRangeDefault = value.ToString(); }
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            static HyperSaveCCD()
            {
                //Mainプログラムのフルパスでのディレクトリ名を取得
                string strProcPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                //iniファイルのフルパスを取得
                _strIniFilePath = Path.Combine(strProcPath, INI_NAME);
                //iniファイルの有無判定
                _IniExists = File.Exists(_strIniFilePath);
                //ファイルが存在すれば読み込む
                if (_IniExists)
                {
                    // Read's true or false result is dropped here; if it fails partway at startup,
                    // the fields filled before the failure keep their values and the rest stay
                    // null.
                    Read();
                }
            }

            /// <summary>
            /// Iniファイル読み込み
            /// </summary>
            /// <returns>成功：true、失敗：false</returns>
            public static bool Read()
            {
                // Everything runs in one try block, so the first exception ends the sequence:
                // earlier fields hold new values, later fields keep what they held before, and
                // false is returned.
                try
                {
                    //パノラマ自動配置・通常
                    _strPanoNorm_StudyPart = getString(_strIniFilePath, "PositionName", "PanoNorm_StudyPart", "");
                    // Each call passes the path, the section, the key and a final literal; for
                    // every PositionName key that literal is an empty string.
                    _strPanoNorm_Orientation = getString(_strIniFilePath, "PositionName", "PanoNorm_Orientation", "");
                    //パノラマ自動配置・額顎側頭
                    _strPanoGakukanSide_StudyPart = getString(_strIniFilePath, "PositionName", "PanoGakukanSide_StudyPart", "");
                    _strPanoGakukanSide_Orientation = getString(_strIniFilePath, "PositionName", "PanoGakukanSide_Orientation", "");
                    //パノラマ自動配置・額顎前頭
                    _strPanoGakukanFront_StudyPart = getString(_strIniFilePath, "PositionName", "PanoGakukanFront_StudyPart", "");
                    _strPanoGakukanFront_Orientation = getString(_strIniFilePath, "PositionName", "PanoGakukanFront_Orientation", "");
                    //パノラマ自動配置・上顎
                    _strPanoJougaku_StudyPart = getString(_strIniFilePath, "PositionName", "PanoJougaku_StudyPart", "");
                    _strPanoJougaku_Orientation = getString(_strIniFilePath, "PositionName", "PanoJougaku_Orientation", "");
                    //セファロ自動配置・側方面
                    _strCephSide_StudyPart = getString(_strIniFilePath, "PositionName", "CephSide_StudyPart", "");
                    _strCephSide_Orientation = getString(_strIniFilePath, "PositionName", "CephSide_Orientation", "");
                    //セファロ自動配置・側方面短縮
                    _strCephSideShort_StudyPart = getString(_strIniFilePath, "PositionName", "CephSideShort_StudyPart", "");
                    _strCephSideShort_Orientation = getString(_strIniFilePath, "PositionName", "CephSideShort_Orientation", "");
                    //セファロ自動配置・前後面
                    _strCephFront_StudyPart = getString(_strIniFilePath, "PositionName", "CephFront_StudyPart", "");
                    _strCephFront_Orientation = getString(_strIniFilePath, "PositionName", "CephFront_Orientation", "");
                    //セファロ自動配置・手
                    _strCephHand_StudyPart = getString(_strIniFilePath, "PositionName", "CephHand_StudyPart", "");
                    _strCephHand_Orientation = getString(_strIniFilePath, "PositionName", "CephHand_Orientation", "");

                    // The final literals in this block are "1" for EdgeMode and "0" for the flags,
                    // and each of them parses as an integer.
                    _strEdgeMode = getString(_strIniFilePath, "SaveScreenSetting", "EdgeMode", "1");
                    _strOverlayCharR = getString(_strIniFilePath, "SaveScreenSetting", "OverlayCharR", "0");
                    _strBurnCharR = getString(_strIniFilePath, "SaveScreenSetting", "BurnCharR", "0");

                    _strShowServerChk = getString(_strIniFilePath, "SaveScreenSetting", "ShowServerChk", "0");
                    _strServerChkDefault = getString(_strIniFilePath, "SaveScreenSetting", "ServerChkDefault", "0");
                    _strShowRephotoBtn = getString(_strIniFilePath, "SaveScreenSetting", "ShowRephotoBtn", "0");

                    //2012/05/09 表示設定ウィンドウ レベル調整の仕様変更のために追加
                    _strPanoWindowWidthMin = getString(_strIniFilePath, "PanoWindowLevel", "WidthMin", "0");
                    // Pano and Ceph window blocks use the same literals, "0", "4095", "4095", "0",
                    // "4095" and "2047" in key order, and nothing checks that values from the file
                    // keep Min at or below Default and Default at or below Max.
                    _strPanoWindowWidthMax = getString(_strIniFilePath, "PanoWindowLevel", "WidthMax", "4095");
                    _strPanoWindowWidthDefault = getString(_strIniFilePath, "PanoWindowLevel", "WidthDefault", "4095");
                    _strPanoWindowCenterMin = getString(_strIniFilePath, "PanoWindowLevel", "CenterMin", "0");
                    _strPanoWindowCenterMax = getString(_strIniFilePath, "PanoWindowLevel", "CenterMax", "4095");
                    _strPanoWindowCenterDefault = getString(_strIniFilePath, "PanoWindowLevel", "CenterDefault", "2047");

                    // Edge literals in key order are "0", "10", "0", "100", "200" and "100"; the
                    // Ceph edge block below repeats them.
                    _strPanoEdgeRadiusMin = getString(_strIniFilePath, "PanoEdgeHighlight", "RadiusMin", "0");
                    _strPanoEdgeRadiusMax = getString(_strIniFilePath, "PanoEdgeHighlight", "RadiusMax", "10");
                    _strPanoEdgeRadiusDefault = getString(_strIniFilePath, "PanoEdgeHighlight", "RadiusDefault", "0");
                    _strPanoEdgeRangeMin = getString(_strIniFilePath, "PanoEdgeHighlight", "RangeMin", "100");
                    _strPanoEdgeRangeMax = getString(_strIniFilePath, "PanoEdgeHighlight", "RangeMax", "200");
                    _strPanoEdgeRangeDefault = getString(_strIniFilePath, "PanoEdgeHighlight", "RangeDefault", "100");

                    // Same key names as the Pano window block; only the section string differs, so
                    // editing one line means checking both the section and the key.
                    _strCephWindowWidthMin = getString(_strIniFilePath, "CephWindowLevel", "WidthMin", "0");
                    _strCephWindowWidthMax = getString(_strIniFilePath, "CephWindowLevel", "WidthMax", "4095");
                    _strCephWindowWidthDefault = getString(_strIniFilePath, "CephWindowLevel", "WidthDefault", "4095");
                    _strCephWindowCenterMin = getString(_strIniFilePath, "CephWindowLevel", "CenterMin", "0");
                    _strCephWindowCenterMax = getString(_strIniFilePath, "CephWindowLevel", "CenterMax", "4095");
                    _strCephWindowCenterDefault = getString(_strIniFilePath, "CephWindowLevel", "CenterDefault", "2047");

                    _strCephEdgeRadiusMin = getString(_strIniFilePath, "CephEdgeHighlight", "RadiusMin", "0");
                    _strCephEdgeRadiusMax = getString(_strIniFilePath, "CephEdgeHighlight", "RadiusMax", "10");
                    _strCephEdgeRadiusDefault = getString(_strIniFilePath, "CephEdgeHighlight", "RadiusDefault", "0");
                    _strCephEdgeRangeMin = getString(_strIniFilePath, "CephEdgeHighlight", "RangeMin", "100");
                    _strCephEdgeRangeMax = getString(_strIniFilePath, "CephEdgeHighlight", "RangeMax", "200");
                    _strCephEdgeRangeDefault = getString(_strIniFilePath, "CephEdgeHighlight", "RangeDefault", "100");

                    // Returning true only means no call threw; the file may still have lacked some
                    // or all of the keys.
                    return true;
                }
                catch (Exception)
                {
                    // Any exception is swallowed and reported only as false, so the cause is not
                    // available to the caller.
                    return false;
                }
            }

            /// <summary>
            /// Iniファイル書き込み
            /// </summary>
            /// <returns>成功：true、失敗：false</returns>
            public static bool Write()
            {
                // Writes every field back under the same section and key names that Read uses,
                // including the PositionName lists that have no public setters, so their text from
                // the last Read is sent back as it was.
                try
                {
                    //パノラマ自動配置
                    setString(_strIniFilePath, "PositionName", "PanoNorm_StudyPart", _strPanoNorm_StudyPart);
                    // Each setString call passes the stored string itself, not the split array, so
                    // the file keeps the original comma spacing.
                    setString(_strIniFilePath, "PositionName", "PanoNorm_Orientation", _strPanoNorm_Orientation);
                    setString(_strIniFilePath, "PositionName", "PanoGakukanSide_StudyPart", _strPanoGakukanSide_StudyPart);
                    setString(_strIniFilePath, "PositionName", "PanoGakukanSide_Orientation", _strPanoGakukanSide_Orientation);
                    setString(_strIniFilePath, "PositionName", "PanoGakukanFront_StudyPart", _strPanoGakukanFront_StudyPart);
                    setString(_strIniFilePath, "PositionName", "PanoGakukanFront_Orientation", _strPanoGakukanFront_Orientation);
                    setString(_strIniFilePath, "PositionName", "PanoJougaku_StudyPart", _strPanoJougaku_StudyPart);
                    setString(_strIniFilePath, "PositionName", "PanoJougaku_Orientation", _strPanoJougaku_Orientation);
                    //セファロ自動配置
                    setString(_strIniFilePath, "PositionName", "CephSide_StudyPart", _strCephSide_StudyPart);
                    setString(_strIniFilePath, "PositionName", "CephSide_Orientation", _strCephSide_Orientation);
                    setString(_strIniFilePath, "PositionName", "CephSideShort_StudyPart", _strCephSideShort_StudyPart);
                    setString(_strIniFilePath, "PositionName", "CephSideShort_Orientation", _strCephSideShort_Orientation);
                    setString(_strIniFilePath, "PositionName", "CephFront_StudyPart", _strCephFront_StudyPart);
                    setString(_strIniFilePath, "PositionName", "CephFront_Orientation", _strCephFront_Orientation);
                    setString(_strIniFilePath, "PositionName", "CephHand_StudyPart", _strCephHand_StudyPart);
                    setString(_strIniFilePath, "PositionName", "CephHand_Orientation", _strCephHand_Orientation);

                    // Flag and mode text goes out as stored: "1" or "0" after a setter ran, or the
                    // original file text if it was left untouched.
                    setString(_strIniFilePath, "SaveScreenSetting", "EdgeMode", _strEdgeMode);
                    setString(_strIniFilePath, "SaveScreenSetting", "OverlayCharR", _strOverlayCharR);
                    setString(_strIniFilePath, "SaveScreenSetting", "BurnCharR", _strBurnCharR);

                    setString(_strIniFilePath, "SaveScreenSetting", "ShowServerChk", _strShowServerChk);
                    setString(_strIniFilePath, "SaveScreenSetting", "ServerChkDefault", _strServerChkDefault);
                    setString(_strIniFilePath, "SaveScreenSetting", "ShowRephotoBtn", _strShowRephotoBtn);

                    //2012/05/09 表示設定ウィンドウ レベル調整の仕様変更のために追加
                    setString(_strIniFilePath, "PanoWindowLevel", "WidthMin", _strPanoWindowWidthMin);
                    setString(_strIniFilePath, "PanoWindowLevel", "WidthMax", _strPanoWindowWidthMax);
                    setString(_strIniFilePath, "PanoWindowLevel", "WidthDefault", _strPanoWindowWidthDefault);
                    setString(_strIniFilePath, "PanoWindowLevel", "CenterMin", _strPanoWindowCenterMin);
                    setString(_strIniFilePath, "PanoWindowLevel", "CenterMax", _strPanoWindowCenterMax);
                    setString(_strIniFilePath, "PanoWindowLevel", "CenterDefault", _strPanoWindowCenterDefault);

                    setString(_strIniFilePath, "PanoEdgeHighlight", "RadiusMin", _strPanoEdgeRadiusMin);
                    setString(_strIniFilePath, "PanoEdgeHighlight", "RadiusMax", _strPanoEdgeRadiusMax);
                    setString(_strIniFilePath, "PanoEdgeHighlight", "RadiusDefault", _strPanoEdgeRadiusDefault);
                    setString(_strIniFilePath, "PanoEdgeHighlight", "RangeMin", _strPanoEdgeRangeMin);
                    setString(_strIniFilePath, "PanoEdgeHighlight", "RangeMax", _strPanoEdgeRangeMax);
                    setString(_strIniFilePath, "PanoEdgeHighlight", "RangeDefault", _strPanoEdgeRangeDefault);

                    // Ceph window values reuse the Pano key names, so the section argument is what
                    // separates them in the file.
                    setString(_strIniFilePath, "CephWindowLevel", "WidthMin", _strCephWindowWidthMin);
                    setString(_strIniFilePath, "CephWindowLevel", "WidthMax", _strCephWindowWidthMax);
                    setString(_strIniFilePath, "CephWindowLevel", "WidthDefault", _strCephWindowWidthDefault);
                    setString(_strIniFilePath, "CephWindowLevel", "CenterMin", _strCephWindowCenterMin);
                    setString(_strIniFilePath, "CephWindowLevel", "CenterMax", _strCephWindowCenterMax);
                    setString(_strIniFilePath, "CephWindowLevel", "CenterDefault", _strCephWindowCenterDefault);

                    // Last block written; a failure anywhere earlier means these keys are not
                    // written at all.
                    setString(_strIniFilePath, "CephEdgeHighlight", "RadiusMin", _strCephEdgeRadiusMin);
                    setString(_strIniFilePath, "CephEdgeHighlight", "RadiusMax", _strCephEdgeRadiusMax);
                    setString(_strIniFilePath, "CephEdgeHighlight", "RadiusDefault", _strCephEdgeRadiusDefault);
                    setString(_strIniFilePath, "CephEdgeHighlight", "RangeMin", _strCephEdgeRangeMin);
                    setString(_strIniFilePath, "CephEdgeHighlight", "RangeMax", _strCephEdgeRangeMax);
                    setString(_strIniFilePath, "CephEdgeHighlight", "RangeDefault", _strCephEdgeRangeDefault);

                    // True means every call finished without an exception; a failure partway
                    // leaves earlier keys written and later ones not.
                    return true;
                }
                catch (Exception)
                {
                    // Like Read, any exception is reported only as false.
                    return false;
                }
            }
        }
        #endregion

        #region ExpireImgオブジェクト定義
        /// <summary>
        /// ExpireImgオブジェクト
        /// </summary>
        public static class ExpireImg
        {
            /// <summary>
            /// Unlike HyperSaveCCD, this file carries a single setting under the DELETE_CONDITION
            /// section.
            /// </summary>
            private const string INI_NAME = "Neo_ExpireImg.ini";            //iniファイル名
            private static string _strIniFilePath;                          //iniファイルパス
            private static bool _IniExists;                                 //iniファイル有無
            /// <summary>
            /// Text of the day count; Read passes "-1" as the final literal for this key.
            /// </summary>
            private static string _strExpirationDays;                       //保存日数

            /// <summary>
            /// iniファイルの有無取得
            /// </summary>
            public static bool Exists
            {
                get
                {
                    // Fixed at type initialization, like the flag in the other classes.
                    return _IniExists;
                }
            }

            /// <summary>
            /// 保存日数取得
            /// </summary>
            public static int ExpirationDays
            {
                // Parsed with int.Parse on each access; "-1" gives -1, and a null field, as when
                // the file was absent at startup, throws.
                get
                { return int.Parse(_strExpirationDays); }
                // Stores the decimal text in memory only; Write persists it.
                set
                { _strExpirationDays = value.ToString(); }
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            static ExpireImg()
            {
                //Mainプログラムのフルパスでのディレクトリ名を取得
                string strProcPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                //iniファイルのフルパスを取得
                _strIniFilePath = Path.Combine(strProcPath, INI_NAME);
                //iniファイルの有無判定
                _IniExists = File.Exists(_strIniFilePath);
                //ファイルが存在すれば読み込む
                if (_IniExists)
                {
                    // The result of Read is ignored here, the same as in the other static
                    // constructors.
                    Read();
                }
            }

            /// <summary>
            /// Iniファイル読み込み
            /// </summary>
            /// <returns>成功：true、失敗：false</returns>
            public static bool Read()
            {
                try
                {
                    // The only key this class reads; a failure leaves the previous value in place
                    // and returns false.
                    _strExpirationDays = getString(_strIniFilePath, "DELETE_CONDITION", "ExpirationDays", "-1");
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            /// <summary>
            /// Iniファイル書き込み
            /// </summary>
            /// <returns>成功：true、失敗：false</returns>
            public static bool Write()
            {
                try
                {
                    // Writes the stored text even if no setter ran, so the value from the last
                    // Read goes back unchanged.
                    setString(_strIniFilePath, "DELETE_CONDITION", "ExpirationDays", _strExpirationDays);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        #endregion

        #region ConvPttNameオブジェクト定義
        /// <summary>
        /// ConvPttNameオブジェクト（個人情報変換設定）
        /// </summary>
        public static class ConvPttName //2012.06.28 添字変換NG対応
        {
            /// <summary>
            /// Separate file from ExpireImg, with its own path and existence flag, but built by the
            /// same startup steps.
            /// </summary>
            private const string INI_NAME = "Neo_ConvPttName.ini";          //iniファイル名
            private static string _strIniFilePath;                          //iniファイルパス
            private static bool _IniExists;                                 //iniファイル有無
            /// <summary>
            /// Flag text from the CONVERT_CONDITION section; Read passes "1" as its literal, unlike
            /// the "0" used for the HyperSaveCCD flags.
            /// </summary>
            private static string _strModifyUnrecogToSpace;                 //添字文字置換

            /// <summary>
            /// iniファイルの有無取得
            /// </summary>
            public static bool Exists
            {
                get
                {
                    return _IniExists;
                }
            }

            /// <summary>
            /// 添字文字置換取得
            /// </summary>
            public static bool ModifyUnrecogToSpace
            {
                // Nonzero means on, so "1" gives true and "0" gives false; text that is not an
                // integer throws.
                get
                { return int.Parse(_strModifyUnrecogToSpace) != 0; }
                // Stores "1" or "0" in memory; nothing reaches the file until Write.
                set
                { _strModifyUnrecogToSpace = value ? "1" : "0"; }
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            static ConvPttName()
            {
                //Mainプログラムのフルパスでのディレクトリ名を取得
                string strProcPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                //iniファイルのフルパスを取得
                _strIniFilePath = Path.Combine(strProcPath, INI_NAME);
                //iniファイルの有無判定
                _IniExists = File.Exists(_strIniFilePath);
                //ファイルが存在すれば読み込む
                if (_IniExists)
                {
                    // Runs only when the file existed at startup, so until then the flag field is
                    // null and the property throws.
                    Read();
                }
            }

            /// <summary>
            /// Iniファイル読み込み
            /// </summary>
            /// <returns>成功：true、失敗：false</returns>
            public static bool Read()
            {
                try
                {
                    // Single key read; on success the method returns true whatever text the key
                    // held.
                    _strModifyUnrecogToSpace = getString(_strIniFilePath, "CONVERT_CONDITION", "ModifyUnrecogToSpace", "1");
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            /// <summary>
            /// Iniファイル書き込み
            /// </summary>
            /// <returns>成功：true、失敗：false</returns>
            public static bool Write()
            {
                try
                {
                    // Writes back the flag text exactly as stored.
                    setString(_strIniFilePath, "CONVERT_CONDITION", "ModifyUnrecogToSpace", _strModifyUnrecogToSpace);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        #endregion

        #region CallOnDemand3Dオブジェクト定義
        /// <summary>
        /// CallOnDemand3Dオブジェクト
        /// </summary>
        public static class CallOnDemand3D
        {
            /// <summary>
            /// Fourth file handled here, with its settings in one Fusion section.
            /// </summary>
            private const string INI_NAME = "CallOnDemand3D.ini";           //iniファイル名
            private static string _strIniFilePath;                          //iniファイルパス
            private static bool _IniExists;                                 //iniファイル有無
            /// <summary>
            /// Path text is kept exactly as read and returned without parsing; nothing here checks
            /// that the folder exists.
            /// </summary>
            private static string _strDicomFusionDirectoryPath;             //CTDICOMフォルダパス
            /// <summary>
            /// Flag text converted by getBool and getBoolStr instead of int.Parse, so which
            /// spellings count as true is decided by those helpers rather than by the nonzero rule
            /// used in the other classes.
            /// </summary>
            private static string _strFusionCopyorMove;                     //融合CTCopyorMove
            /// <summary>
            /// Also converted through getBool and getBoolStr; Read passes "0" as its literal, as it
            /// does for CopyorMove.
            /// </summary>
            private static string _strUnnormalizePixels;                    //DICOMピクセル正規化   //2014.06.03

            /// <summary>
            /// iniファイルの有無取得
            /// </summary>
            public static bool Exists
            {
                get
                {
                    return _IniExists;
                }
            }

            /// <summary>
            /// CTDICOMフォルダパス取得・設定
            /// </summary>
            public static string DicomFusionDirectoryPath
            {
                get
                {
                    // Returns the stored string directly, which is null when the file was missing
                    // at startup and Read has not run.
                    return _strDicomFusionDirectoryPath;
                }
                set
                {
                    // Assigns directly with no validation; the new path reaches the file only
                    // through Write.
                    _strDicomFusionDirectoryPath = value;
                }
            }

            /// <summary>
            /// 融合CTCopyorMove
            /// </summary>
            public static bool CopyorMove
            {
                // Delegates parsing of the stored text to getBool on every access.
                get
                { return getBool(_strFusionCopyorMove); }
                // Converts through getBoolStr so the written text uses that helper's format.
                set
                { _strFusionCopyorMove = getBoolStr(value); }
            }

            /// <summary>
            /// DICOMピクセル正規化 //2014.06.03
            /// </summary>
            public static bool UnnormalizePixels
            {
                // Same conversion path as CopyorMove, applied to the UnnormalizePixels text.
                get
                { return getBool(_strUnnormalizePixels); }
                set
                { _strUnnormalizePixels = getBoolStr(value); }
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            static CallOnDemand3D()
            {
                //Mainプログラムのフルパスでのディレクトリ名を取得
                string strProcPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                //iniファイルのフルパスを取得
                _strIniFilePath = Path.Combine(strProcPath, INI_NAME);
                //iniファイルの有無判定
                _IniExists = File.Exists(_strIniFilePath);
                //ファイルが存在すれば読み込む
                if (_IniExists)
                {
                    // Like the other classes, reads only when the file existed at startup and
                    // ignores the result.
                    Read();
                }
            }

            /// <summary>
            /// Iniファイル読み込み
            /// </summary>
            /// <returns>成功：true、失敗：false</returns>
            public static bool Read()
            {
                try
                {
                    // The three Fusion keys are read in order; the path uses an empty-string
                    // literal and the two flags use "0".
                    _strDicomFusionDirectoryPath = getString(_strIniFilePath, "Fusion", "DicomFusionDirectoryPath", "");
                    _strFusionCopyorMove = getString(_strIniFilePath, "Fusion", "CopyorMove", "0");
                    _strUnnormalizePixels = getString(_strIniFilePath, "Fusion", "UnnormalizePixels", "0");   //2014.06.03
                    // True once all three keys are assigned without an exception.
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            /// <summary>
            /// Iniファイル書き込み
            /// </summary>
            /// <returns>成功：true、失敗：false</returns>
            public static bool Write()
            {
                try
                {
                    // Writes the three Fusion keys in the same order Read uses.
                    setString(_strIniFilePath, "Fusion", "DicomFusionDirectoryPath", _strDicomFusionDirectoryPath);
                    setString(_strIniFilePath, "Fusion", "CopyorMove", _strFusionCopyorMove);
                    setString(_strIniFilePath, "Fusion", "UnnormalizePixels", _strUnnormalizePixels);   //2014.06.03
                    // Reached only when all three writes finished; a failure earlier skips the
                    // remaining keys and returns false.
                    return true;
                }
                catch (Exception)
                {
                    // Any exception ends the write and is reported only as false.
                    return false;
                }
            }
        }
        #endregion
    }
}
