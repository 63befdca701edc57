/*
 * Keeps a fixed table of 20 user name and password pairs, stored encrypted in a file through two
 * native routines. The constructor resolves a relative path against the application folder and
 * calls LoadFile. LoadFile blanks the table, then reads, decrypts and slices the file into
 * fixed-width Shift-JIS fields. Callers read or edit entries in memory through the indexer and
 * ModifyUser. SaveFile pads each field back to its width, encrypts the text and overwrites the
 * file. ID lookups map slot i to ID i + 1, and a reserved maintenance name maps to ID 10000.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.Windows.Controls;

namespace LanvoTor
{
    public class AdrUserInfo
    {
        // DLLをインポート:StringCryption.dllの場所は、DllImportで指定されているパスから検索
        [DllImport("CryptionString.dll")]
        private static extern int EncryptString(string key, string str, byte[] buf, int slen);

        [DllImport("CryptionString.dll")]
        private static extern int DecryptString(string key, byte[] str, byte[] buf, int slen);

        /// <summary>
        /// ユーザー情報ファイル登録・読込用コンストラクタ
        /// </summary>
        /// <param name="strPathName">ユーザー情報ファイルへのパスを含む文字列</param>
        public AdrUserInfo(string strPathName)
        {
            _strUserInfoFilePath = "";
            _userArray = null;

            // フルパスでなかった場合は付加
            if (Path.IsPathRooted(strPathName))
            {
                // 対象ファイルパス（フルパス）
                LoadFile(strPathName);
            }
            else
            {
                // 対象ファイルパス（フルパス）
                LoadFile(Path.Combine(AdrCommon.GetAppPath(), strPathName));
            }
        }

        /// <summary>
        ///  配列中のアクティブ数を返す
        /// </summary>
        public int Length
        {
            // This is zero only before a load. Once LoadFile has run, the array always has
            // USER_COUNT entries, even when the file was missing or could not be read.
            get { return _userArray == null ? 0 : _userArray.Length; }
        }

        /// <summary>
        /// ユーザーリストを表す配列を返すインデクサ
        /// </summary>
        /// <param name="index">取り出す要素のインデックス番号</param>
        public TUserDetail this[int index]
        {
            // There is no range check, so an index outside 0 to 19 throws
            // IndexOutOfRangeException.
            get { return _userArray[index]; }
        }

        /// <summary>
        /// 指定された列の情報を修正する（メモリ上の配列）
        /// </summary>
        /// <param name="nIndex">0オリジン</param>
        /// <param name="strUserName">新しいユーザ名</param>
        /// <param name="strPassword">新しいパスワード</param>
        public void ModifyUser(int nIndex, string strUserName, string strPassword)
        {
            // This changes memory only; nothing reaches the file until SaveFile is called. Lengths
            // are not checked here, and CheckUserNameLength is the separate check for names.
            _userArray[nIndex].userName = strUserName;
            _userArray[nIndex].password = strPassword;
        }

        /// <summary>
        /// ユーザー情報ファイルを読み込み、構造体配列にセットする
        /// </summary>
        /// <param name="strPath">ユーザー情報ファイルへのパス名</param>
        public bool LoadFile(string strPath)
        {
            _strUserInfoFilePath = strPath;
            // The table is reset to 20 blank entries before any check. A missing or unreadable
            // file therefore leaves an empty table instead of the previous contents.
            _userArray = new TUserDetail[USER_COUNT];
            for (int i = 0; i < USER_COUNT; i++)
            {
                _userArray[i].userName = "";
                _userArray[i].password = "";
            }

            if (!File.Exists(_strUserInfoFilePath))
            {
                return false;
            }
            FileStream fs = null;
            try
            {
                fs = new FileStream(strPath, FileMode.Open, FileAccess.Read);
                int nDecodedReadSize;
                byte[] bufErr = new byte[BUF_LENGTH];
                // Reads at most BUF_LENGTH (1600) bytes from the start of the file; bytes after
                // that are not read.
                fs.Read(bufErr, 0, bufErr.Length);

                byte[] bufDec = new byte[BUF_LENGTH];
                // Each record is 32 + 8 = 40 bytes, so 20 records need at least 800 decoded bytes.
                // A shorter result rejects the whole file, and so does a negative error value.
                nDecodedReadSize = DecryptString(KEY_STR, bufErr, bufDec, BUF_LENGTH);
                // マイナス値は復号化時のエラー・・ただし、流石に800未満は明らかにエラーだろう
                if (nDecodedReadSize < USER_COUNT * (USERNAME_LENGTH + PASSWORD_LENGTH))
                {
                    return false;
                }

                // ストリームから文字列に取込
                for (int i = 0; i < USER_COUNT; i++)
                {
                    // Record i starts at byte i * 40: the name takes the first 32 bytes and the
                    // password the next 8. For example, record 2 has its name in bytes 80 to 111
                    // and its password in bytes 112 to 119. Trim removes the space padding that
                    // SaveFile adds.
                    _userArray[i].userName = _encSJIS.GetString(bufDec, i * (USERNAME_LENGTH + PASSWORD_LENGTH), USERNAME_LENGTH).Trim();
                    _userArray[i].password = _encSJIS.GetString(bufDec, i * (USERNAME_LENGTH + PASSWORD_LENGTH) + USERNAME_LENGTH, PASSWORD_LENGTH).Trim();
                }
            }
            catch (Exception)
            {
                // 画面に出さん・・だって、USERACCOUNT.DATだけは登録する度に呼ばれる、起動時だけのやつではないから、こいつは、わけわからないエラー出しちゃう
                return false;
            }
            finally
            {
				// 処理終了時にはファイルストリームを必ず閉じる
                if (fs != null)
                {
                    fs.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// ユーザー情報ファイルを再読み込みして構造体配列にセットする
        /// </summary>
        public bool ReloadFile()
        {
            // LoadFile already blanks the table before its checks. FillBlank after a failure also
            // discards any entries that were parsed before an exception stopped the load.
            bool bRet = LoadFile(_strUserInfoFilePath);
            if (!bRet)
            {
                // 読み込みエラーの時は、エラーが発生した元の配列を残せば変なことになるので、なかったことにしてブランクで埋めてやる
                FillBlank();
            }
            return bRet;
        }

        /// <summary>
        /// ユーザー情報ファイルを保存する
        /// </summary>
        public bool SaveFile()
        {
            // Nothing can be saved until a table exists and LoadFile has set a file path.
            if (_userArray == null) { return false; }

            if (_strUserInfoFilePath.Length == 0)
            {
                return false;
            }
            FileStream fs = null;
            try
            {
                StringBuilder sbText = new StringBuilder(BUF_LENGTH);
                for (int i = 0; i < USER_COUNT; i++)
                {
                    // option.INIの記録と揃えるために、ユーザ名とパスワードをそれぞれ指定された文字数になるように右側パディングする
                    int nUserPadLength = USERNAME_LENGTH - _encSJIS.GetByteCount(_userArray[i].userName);
                    // Padding is counted in Shift-JIS bytes, not characters, because LoadFile
                    // slices by byte offset. A double-byte character counts as 2, so a 3-character
                    // kanji name gets 32 - 6 = 26 spaces. Padding with single-byte spaces keeps
                    // each record at 40 bytes when the fields fit.
                    int nPassPadLength = PASSWORD_LENGTH - _encSJIS.GetByteCount(_userArray[i].password);
                    sbText.Append(_userArray[i].userName);
                    if (nUserPadLength > 0)
                    {
                        sbText.Append(' ', nUserPadLength);     // ユーザー名バイト数分のスペースを付加
                    }
                    sbText.Append(_userArray[i].password);
                    if (nPassPadLength > 0)
                    {
                        sbText.Append(' ', nPassPadLength);     // パス名バイト数分のスペースを付加
                    }
                }

                byte[] bufEnc = new byte[BUF_LENGTH];
                int nEncodedSize = 0;

                // The padded text is encrypted into the 1600-byte bufEnc. The return value is
                // taken as the number of encrypted bytes to write, and zero counts as failure.
                nEncodedSize = EncryptString(KEY_STR, sbText.ToString(), bufEnc, BUF_LENGTH);
                // 暗号化に失敗することは果たしてあるのだろうか・・・
                if (nEncodedSize == 0)
                {
                    return false;
                }
                // FileMode.Create truncates any existing file, so the old contents are replaced
                // only after encryption has succeeded. A failure before this line leaves the old
                // file as it was.
                fs = new FileStream(_strUserInfoFilePath, FileMode.Create, FileAccess.Write);
                fs.Write(bufEnc, 0, nEncodedSize);
            }
            catch (Exception)
            {
                // 鍵ファイルだから、ここでエラー処理をしたら、かなり致命的やと思うので、ここも処理せず・・・
                return false;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// _userArrayの文字列を空(ブランク)に上書きする
        /// </summary>
        public void FillBlank()
        {
            _userArray = new TUserDetail[USER_COUNT];
            for (int i = 0; i < USER_COUNT; i++)
            {
                _userArray[i].userName = "";
                _userArray[i].password = "";
            }
        }

        /// <summary>
        /// ユーザ名に使用可能な文字数を超えているかをチェックする 100607 追加
        /// </summary>
        /// <param name="strUserName">チェック対象のユーザ名</param>
        /// <returns></returns>
        public static bool CheckUserNameLength(string strUserName)
        {
            //ユーザ名に32Byte以上の文字が指定された場合
            if (_encSJIS.GetByteCount(strUserName) > USERNAME_LENGTH)
            {
                // Reached when the Shift-JIS byte count is over 32. Exactly 32 bytes, such as 16
                // double-byte characters, still passes.
                return false;
            }
            return true;
        }

        /// <summary>
        /// 文字列が１バイト文字列で数字で構成されているか判定
        /// </summary>
        /// <param name="strGetStr"></param>
        /// <returns></returns>
        public static bool CheckSingleByteNumeric(string strGetStr)
        {
            // Both checks use the trimmed text, so leading and trailing spaces are accepted.
            // TryParse then rejects text that is not a number and values outside the Int32 range,
            // such as "12a" or "99999999999".
            if (!AdrCommon.CheckSingleByte(strGetStr.Trim()))    // 100607 追加
            {
                return false;
            }
            int n = 0;
            if (!Int32.TryParse(strGetStr.Trim(), out n))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 指定したユーザが他号機で使用されているか調査 
        /// </summary>
        /// <param name="strUserName">ユーザー</param>
        /// <param name="nIndex">対象行</param>
        public bool IsUserForOtherLine(string strUserName, int nIndex)
        {
            for (int i = 0; i < USER_COUNT; ++i)
            {
                // Names must match exactly and case-sensitively. Slot nIndex is skipped so that an
                // entry is not reported as clashing with itself.
                if ((_userArray[i].userName == strUserName) && (i != nIndex))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// ユーザー名からユーザーIDを返すメソッド
        /// </summary>
        public int getUserID(string strUserName)
        {
            // ユーザ名がメンテナンスならば、ユーザIDは10000にする
            if (strUserName == "メンテナンス")
                return 10000;

            //ユーザー配列から指定したユーザーを検索
            for (int i = 0; i < USER_COUNT; i++)
            {
                // Only the first matching slot counts. The ID is the slot index plus 1, so slot 0
                // gives 1 and slot 19 gives 20; 0 means not found.
                if (_userArray[i].userName == strUserName)
                {
                    return i + 1;   // 0オリジンなので+1すること
                }
            }
            return 0;
        }

        /// <summary>
        /// ユーザーIDからUser名を返すメソッド
        /// </summary>
        public string getUserName(int nUserID)
        {
            // ユーザーIDからIndexが取れなければ、メンテナンスと+1のUserIDは、メンテナンスやから、メンテナンスを返す
            int i = nUserID -1;
            // IDs 1 to 20 map to slots 0 to 19. Any other ID, such as 0 or 21, returns the
            // maintenance name only for 10000 and an empty string otherwise.
            if ((i < 0) || (i >= this.Length))
            {
                if (nUserID == 10000)
                    return "メンテナンス";
                else
                    return "";
            }
            //ユーザー配列から指定したユーザーを検索
            return _userArray[i].userName;
        }

        #region プライベートな要素

        /// <summary>
        /// The same key is passed to both the encrypt and the decrypt call, so a saved file can
        /// only be read back with this same key.
        /// </summary>
        private const string KEY_STR = "ENCRYPTION_KEY_PLACEHOLDER";
        // ユーザー数
        private const int USER_COUNT = 20;
        // 最大バッファサイズ
        private const int BUF_LENGTH = 1600;
        // ユーザーネームの長さ
        private const int USERNAME_LENGTH = 32;
        // パスワードの長さ
        private const int PASSWORD_LENGTH = 8;

        // ファイルパス名
        private string _strUserInfoFilePath;
        // ユーザ情報配列
        private TUserDetail[] _userArray;

        // 日本語エンコーディング用
        private static Encoding _encSJIS = System.Text.Encoding.GetEncoding("Shift-JIS");

        #endregion

    }
}
