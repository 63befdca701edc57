/*
 * Reads an order file into a string dictionary and writes a per-shot result file or a cancellation
 * error file next to it or into configured directories. The abstract base owns the path, the
 * dictionary and the write/rename flow, and subclasses supply how lines are parsed and written and
 * which keys hold the birthdate and photographer. The expected order is ReadOrderFile first, then
 * WriteResultOrderFile once per shot. The finalizer can still write an error file or delete the
 * order file, depending on two public flags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Controls;

namespace LanvoTor
{
    public abstract class OrderFileAccessBase
    {
        /// <summary>
        /// オーダーファイルの項目名（島津形式：Pat*/Perf*、Medasys形式：DICOMの属性名）
        /// </summary>
        public enum enOrderListColumn
        {
            /// <summary>
            /// Shimadzu keys. The Medasys class builds its lookup keys from these member names via
            /// ToString(), so renaming a member changes the key that is looked up.
            /// </summary>
            PatID, PatNameKana, PatNameKanji, PatNameRoma, PatSex, PatBirthday, PerfNameKanji, PerfNameKana,
            PatientID, PatientsName, PatientsSex, PatientsBirthDate, OperatorsName
        }

        // ファイルの情報
        public class TryGetDictionary : Dictionary<string, string>
        {
            /// <summary>
            /// key指定してキー値を取得・セットするインデクサー
            /// </summary>
            /// <param name="strKey"></param>
            /// <returns></returns>
            public new string this[string strKey]
            {
                // Hides the base indexer with new, so only access through a TryGetDictionary-typed
                // reference gets this behaviour. A missing key yields "" instead of throwing
                // KeyNotFoundException, which lets callers compare against "" directly.
                get
                {
                    string strRtn;
                    if (TryGetValue(strKey, out strRtn))
                    {
                        return strRtn;
                    }
                    else
                    {
                        return "";
                    }
                }
                set
                {
                    // Assignment adds or overwrites, so a repeated key keeps the last value
                    // written.
                    base[strKey] = value;
                }
            }
        }

        protected string _strOrderFilePath = ""; // オーダーファイルのパス

        /// <summary>
        /// When set, the finalizer writes the cancellation error file. WriteResultOrderFile and
        /// WriteErrorOrderFile clear it.
        /// </summary>
        public bool _bAutoErrorEnding;    // デストラクタが呼ばれたのに、すでにErrorで正常処理済みかどうかのフラグ
        /// <summary>
        /// When set, the finalizer deletes the order file if it still exists.
        /// </summary>
        public bool _bAutoDeleteEnding;   // デストラクタが呼ばれたのに、すでにDeleteで正常処理済みかどうかのフラグ

        public string _strWriteResultDirectoryPath = ""; // オーダー結果ファイルのディレクトリパス
        public string _strWriteErrorDirectoryPath = ""; // エラーファイルの保存ディレクトリパス

        // オーダーファイルの情報
        public TryGetDictionary _dicOrderData = new TryGetDictionary(); 

        /// <summary>
        /// オーダーファイルオブジェクトの初期化
        /// </summary>
        /// <param name="strOrderFilePath">オーダーファイルのパス</param>
        public OrderFileAccessBase(string strOrderFilePath)
        {
            _strOrderFilePath = strOrderFilePath;
        }

        /// <summary>
        /// オーダーファイルを終了の際に利用する。
        /// 想定漏れや障害などでオーダーファイルを処理している可能性があるため、
        /// デストラクタ内に処理を入れて、オーダーファイルを正常に処理する 。が、項目にある通り正常処理済みかどうか確認する必要あり。
        /// </summary>
        ~OrderFileAccessBase()
        {
            // The finalizer runs on the GC's thread at an unpredictable time, so any file work
            // here happens whenever the object is collected.
            try
            {
                if (_bAutoErrorEnding)
                {
                    // Runs before the delete below, because the error file name is derived from
                    // the order file path while the order file may still be present.
                    WriteErrorOrderFile();
                }
                if ((_bAutoDeleteEnding) && (File.Exists(_strOrderFilePath)))
                {
                    File.Delete(_strOrderFilePath);
                }
            }
            catch (Exception)
            {
                // ファイナライザの例外はプロセスを終了させるため、ここで止める
            }
        }

        /// <summary>
        /// オーダーファイルのパス
        /// </summary>
        public string OrderFilePath
        {
            get { return _strOrderFilePath; }
        }

        /// <summary>
        /// オーダーファイルの親ディレクトリパス
        /// </summary>
        public string OrderFileParentDir
        {
            get
            {
                return Path.GetDirectoryName(_strOrderFilePath);
            }
        }

        /// <summary>
        /// オーダーファイル名
        /// </summary>
        public string OrderFileName
        {
            get
            {
                return Path.GetFileName(_strOrderFilePath);
            }
        }

        /// <summary>
        /// オーダーファイルのベース名
        /// </summary>
        public string OrderFileTitle
        {
            get
            {
                return Path.GetFileNameWithoutExtension(_strOrderFilePath);
            }
        }

        /// <summary>
        /// Returns false if the file is missing, if parsing throws, or if the birthdate fails
        /// validation. Entries parsed before a failure stay in _dicOrderData.
        /// </summary>
        public bool ReadOrderFile()
        {
            StreamReader srOrderFile = null;
            if (!File.Exists(_strOrderFilePath))
            {
                return false;
            }
            try
            {
                // テキストファイルのオープン
                srOrderFile = new StreamReader(_strOrderFilePath, Encoding.Default);

                // 継承先でオーバーライドすること。継承先のクラスでファイル形式ごとの読み込みを処理をしないといけない。
                ReadingOrderFileLogic(srOrderFile);

                #region 誕生日チェック追加
                // オーダーを削除するより、エラーで落としたらわからないので追加
                if (GetPttBirthdate() == default(DateTime))
                {
                    // The check runs after parsing, because the subclass reads the birthdate from
                    // the dictionary just filled. The message box blocks until the user presses
                    // OK.
                    AdrMessageBox.ShowSmall("患者の誕生日が不正な日付です。", "", AdrMessageBox.EnBtnFlag.EnBtnOK);
                    return false;
                }
                #endregion
            }
            catch (Exception e)
            {
                AdrException.Process(e);
                return false;
            }
            finally
            {
                // Closing in finally releases the file whether parsing returned, failed validation
                // or threw.
                if (srOrderFile != null)
                {
                    // テキストファイルのクローズ
                    srOrderFile.Close();
                    srOrderFile = null;
                }
            }
            return true;
        }

        /// <summary>
        /// 撮影が実行された後にオーダー結果ファイルを記録する処理
        /// </summary>
        /// <param name="iIndex">オーダーIndex</param>
        /// <param name="bResult">撮影が成功かどうか</param>
        /// <returns>処理失敗時、空文字かnull</returns>
        public string WriteResultOrderFile(int iIndex, bool bResult)
        {
            // Returns the final file path, or "" if the order file no longer exists or writing
            // threw.
            string strWriteFileName;
            StreamWriter swResultOrderFile = null;

            if (!File.Exists(_strOrderFilePath))
            {
                return "";
            }
            try
            {
                if (bResult == false)
                {
                    // For example, order C:\o\A1.txt with iIndex 5 gives C:\o\A1_005_ERR.txt.tmp.
                    // The extension is dropped, then a three-digit index is added.
                    strWriteFileName = Path.ChangeExtension(_strOrderFilePath, null) + String.Format("_{0:D3}_ERR.txt.tmp", iIndex);
					
                    // オーダー結果ファイルのディレクトリが作成されていたら、そっちにエラーファイルを記録する
                    if (Directory.Exists(_strWriteErrorDirectoryPath))
                    {
                        // Only the file name is kept when redirecting, so the file lands in the
                        // error directory under the same name.
                        strWriteFileName = Path.Combine(_strWriteErrorDirectoryPath, Path.GetFileName(strWriteFileName));
                    }

                    // In this branch bResult is false, so the append argument is false and any
                    // existing file is overwritten.
                    swResultOrderFile = new StreamWriter(strWriteFileName, bResult, Encoding.Default);
                    swResultOrderFile.WriteLine("撮影がキャンセルされました。");
                }
                else 
                {
                    // Success example: C:\o\A1.txt with iIndex 12 gives C:\o\A1_012.txt.tmp.
                    strWriteFileName = Path.ChangeExtension(_strOrderFilePath, null) + String.Format("_{0:D3}.txt.tmp", iIndex);
					
                    // オーダー結果ファイルのディレクトリが作成されていたら、そっちにオーダー結果ファイルを記録する
                    if (Directory.Exists(_strWriteResultDirectoryPath))
                    {
                        strWriteFileName = Path.Combine(_strWriteResultDirectoryPath, Path.GetFileName(strWriteFileName));
                    }

                    swResultOrderFile = new StreamWriter(strWriteFileName, false, Encoding.Default);
										
					// Writes through the subclass while the stream is open. The stream is closed
					// in finally before the rename below.
					WritingResultOrderFileLogic(swResultOrderFile); // 継承先でオーダーファイルを記録（継承先でオーバーライド
                }
            }
            catch (Exception e)
            {
                AdrException.Process(e);
                return "";
            }
            finally
            {
                // テキストファイルのクローズ
                if (swResultOrderFile != null)
                {
                    swResultOrderFile.Close();
                    swResultOrderFile = null;
                }
            }

            // No.112で取ってしまったから例外が発生したのを戻した 20101001
            string retfilename = strWriteFileName.Replace(".tmp", "");
            // Writing to .tmp and renaming afterwards means a reader watching for .txt sees only a
            // complete file. If the .txt target already exists, the .tmp file stays and the
            // returned name points at the existing file.
            if ((File.Exists(strWriteFileName)) && (!File.Exists(retfilename)))
            {
                File.Move(strWriteFileName, retfilename);
            }
            // オーダー結果ファイルの記録が正常に終了した場合、Destructor内のエラーファイル記録は誤った処理なので、_bAutoErrorEndingを切る。
            _bAutoErrorEnding = false;
            return retfilename;
        }

        /// <summary>
        /// 撮影遷移時のDestructor
        /// </summary>
        public void WriteErrorOrderFile()
        {
            // Always uses index 1, so the error file is named <order>_001_ERR.txt. The flag is
            // cleared here as well, because WriteResultOrderFile returns early without clearing it
            // when the order file is gone or the write throws.
            WriteResultOrderFile(1, false);
            _bAutoErrorEnding = false;
        }

        protected abstract void ReadingOrderFileLogic(StreamReader srOrderFile);
        protected abstract void WritingResultOrderFileLogic(StreamWriter swResultOrderFile);
        public abstract string GetPhotographerName();
        public abstract DateTime GetPttBirthdate();
    }

    /// <summary>
    /// 島津形式のオーダー情報分析クラス
    /// </summary>
    public class OrderFileAccessShimadzu : OrderFileAccessBase
    {
        /// <summary>
        /// オーダーファイルオブジェクトの初期化
        /// </summary>
        /// <param name="strOrderFilePath">オーダーファイルのパス</param>
        public OrderFileAccessShimadzu(string strOrderFilePath) : base(strOrderFilePath)
        {
        }

        /// <summary>
        /// オーダーファイルを読み込む
        /// </summary>
        /// <param name="srOrderFile">ストリームで開いたオーダーファイル</param>
        protected override void ReadingOrderFileLogic(StreamReader srOrderFile)
        {
            // Peek returns -1 at end of stream, so every line, including a final line without a
            // trailing newline, is read.
            while (srOrderFile.Peek() >= 0)
            {
                string strReadLine = srOrderFile.ReadLine();
                // Only the first '=' splits the line, so a value may itself contain '='. Lines
                // without '=' are ignored. A line starting with '=' stores its value under the
                // empty key.
                int nEqualPos = strReadLine.IndexOf('=');
                if (nEqualPos >= 0)
                {
                    // Dictionaryにセット
                    _dicOrderData[strReadLine.Substring(0, nEqualPos)] = strReadLine.Substring((nEqualPos + 1));
                }
            }
        }


        /// <summary>
        /// オーダーファイルを記録する（島津形式）
        /// </summary>
        /// <param name="swOrderFile">ストリームで開いたオーダーファイル記録へのファイル</param>
        protected override void WritingResultOrderFileLogic(StreamWriter swOrderFile)
        {
            // Dictionaryで読み込んだオーダーファイルを書き込む
            foreach (string key in _dicOrderData.Keys)
            {
                // Writes the entries back as key=value in the dictionary's enumeration order, so a
                // result file repeats the parsed order data.
                swOrderFile.WriteLine(key + "=" + _dicOrderData[key]);
            }
        }

        /// <summary>
        /// YYYYMMDD形式の文字列の時、正常な日付の場合はDateTime型を返す。
        /// 異常ならばdefault(DateTime)を返す
        /// </summary>
        /// <param name="strDate">YYYYMMDD形式の文字列</param>
        /// <returns>正常な日付の場合はDateTime型、異常ならばdefault(DateTime)</returns>
        public static DateTime SplitDateString(string strDate)
        {
            // Only exactly eight characters are accepted, so "1980229" or "" give
            // default(DateTime), the value ReadOrderFile treats as invalid.
            if (strDate.Length != 8)
            {
                return default(DateTime);
            }
            try
            {
                // "19800229" gives 29 Feb 1980. "19810229" makes the DateTime constructor throw,
                // and the catch returns default. Non-numeric parts make int.Parse throw, with the
                // same result.
                return new DateTime(int.Parse(strDate.Substring(0, 4)),
                                    int.Parse(strDate.Substring(4, 2)),
                                    int.Parse(strDate.Substring(6, 2)));
            }
            catch (Exception)
            {
                return default(DateTime);
            }
        }

        /// <summary>
        /// 患者の生年月日を取得する
        /// </summary>
        public override DateTime GetPttBirthdate()
        {
            // A missing PatBirthday reads as "" through the indexer and therefore gives
            // default(DateTime).
            return SplitDateString(_dicOrderData["PatBirthday"]);
        }

        /// <summary>
        /// オーダー情報から撮影者名を得る
        /// </summary>
        public override string GetPhotographerName()
        {
            // 測定者名を得る
            string strPerformer = "";

            // 漢字姓名が設定されているならば
            if (_dicOrderData["PerfNameKanji"] != "")
            {
                // The kanji name is preferred, kana is the fallback, and "" is returned when both
                // are empty or absent.
                strPerformer = _dicOrderData["PerfNameKanji"];
            }
            // カナ姓名が設定されているならば
            else if (_dicOrderData["PerfNameKana"] != "")
            {
                strPerformer = _dicOrderData["PerfNameKana"];
            }

            return strPerformer;
        }
    }

    /// <summary>
    /// Medasys形式のオーダー情報分析クラス（項目=値の行、項目名はDICOMの属性名）
    /// </summary>
    public class OrderFileAccessMedasys : OrderFileAccessShimadzu
    {
        /// <summary>
        /// 患者名の3つの表記（DICOMの人名：ローマ字=漢字=カナ）
        /// </summary>
        public class TPttName
        {
            /// <summary>
            /// Fields start as "" so a name with fewer parts leaves the remaining forms empty
            /// rather than null.
            /// </summary>
            public string strRomanName = "";
            public string strKanjiName = "";
            public string strKanaName = "";
        }

        /// <summary>
        /// オーダーファイルオブジェクトの初期化
        /// </summary>
        /// <param name="strOrderFilePath">オーダーファイルのパス</param>
        public OrderFileAccessMedasys(string strOrderFilePath) : base(strOrderFilePath)
        {
        }

        /// <summary>
        /// 患者名を3つの表記に分ける
        /// </summary>
        public TPttName GetPttNameIn3Form()
        {
            TPttName name = new TPttName();
            // The DICOM person-name groups are separated by '=', so "ROMA=KANJI=KANA" fills all
            // three fields. A missing key reads as "", which splits into a single empty element,
            // so index 0 always exists.
            string[] strNames = _dicOrderData[enOrderListColumn.PatientsName.ToString()].Split('=');
            name.strRomanName = strNames[0];
            // Extra groups beyond the third are ignored.
            if (strNames.Length > 1) { name.strKanjiName = strNames[1]; }
            if (strNames.Length > 2) { name.strKanaName = strNames[2]; }
            return name;
        }

        /// <summary>
        /// 患者の生年月日を取得する
        /// </summary>
        public override DateTime GetPttBirthdate()
        {
            // Uses the key "PatientsBirthDate" from the enum name, with the same eight-digit
            // YYYYMMDD parsing as the base class.
            return SplitDateString(_dicOrderData[enOrderListColumn.PatientsBirthDate.ToString()]);
        }

        /// <summary>
        /// オーダー情報から撮影者名を得る
        /// </summary>
        public override string GetPhotographerName()
        {
            // Returns the raw operator name, or "" when the key is absent, with no fallback to
            // another field.
            return _dicOrderData[enOrderListColumn.OperatorsName.ToString()];
        }
    }
}
