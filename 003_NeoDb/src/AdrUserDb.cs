/*
 * Keeps a fixed table of 20 login users in memory, loads it from the login-user DB table and saves
 * it back there. Passwords are decrypted and encrypted through native CryptionString.dll calls.
 * The constructor loads at once. LoadFile resets the array to blanks before reading, ReloadFile
 * blanks it again when loading fails, and SaveFile replaces every DB row inside one transaction.
 * User IDs are slot numbers starting at 1: slot i holds ID i+1, and the maintenance name maps to
 * AdrDb.MAINTE_USER_ID outside the slots. Static helpers check the byte length of a name and
 * whether input is numeric.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Text;
using System.Runtime.InteropServices;


namespace LanvoTor
{
    public class AdrUserDb
    {

        #region DLL宣言
        /// <summary>
        /// Both native calls return an int that this class treats as failure when it is 0.
        /// </summary>
        [DllImport("CryptionString.dll")]
        static extern int EncryptString(string key, string str, byte[] buf, int slen);

        [DllImport("CryptionString.dll")]
        static extern int DecryptString(string key, byte[] str, byte[] buf, int slen);
        #endregion

        #region 定数定義

        const string KEY_STR = "<ENCRYPTION_KEY>";            //キー文字列
        /// <summary>
        /// Fixes the array size, and SaveFile always writes exactly this many rows with IDs 1 to
        /// 20.
        /// </summary>
        const Int32 USER_COUNT = 20;                        //ユーザ数
        /// <summary>
        /// Fixed byte size of the buffer each password is encrypted into or decrypted from.
        /// </summary>
        const Int32 BUF_LENGTH = 16;                        //バッファサイズ
        /// <summary>
        /// Byte limit measured in Shift-JIS, so it allows 32 single-byte or 16 double-byte
        /// characters.
        /// </summary>
        const Int32 USERNAME_LENGTH = 32;                   //ユーザー名の文字数
        const Int32 PASSWORD_LENGTH = 8;                    //パスワードの文字数

        #endregion

        #region メンバ変数

        /// <summary>
        /// An array of structs; fields are changed in place by index, as in ModifyUser and
        /// LoadFile.
        /// </summary>
        TUserDbDetail[] _userArray;           //登録ユーザ情報
        /// <summary>
        /// Static, so the instance code and the static CheckUserNameLength share one Shift-JIS
        /// encoding.
        /// </summary>
        static Encoding _encSJIS = Encoding.GetEncoding("Shift-JIS");//SJIS変換用デコーダ

        #endregion

        #region プロパティ

        /// <summary>ユーザ人数取得</summary>
        public Int32 Length
        {
            get
            {
                // Returns 0 when no array has been built.
                if (_userArray == null)
                    return 0;

                return _userArray.Length;
            }
        }

        /// <summary>ユーザリスト配列アクセサ</summary>
        /// <param name="index">取得したいユーザ配列の位置</param>
        /// <returns>_userArray[index]の値</returns>
        public TUserDbDetail this[Int32 index]
        {
            // Because TUserDbDetail is a struct, this returns a copy: editing the result does not
            // change the table, so edits go through ModifyUser.
            get { return _userArray[index]; }
        }

        #endregion

        public AdrUserDb()
        {
            this._userArray = null;
            LoadFile();
        }

        /// <summary>
        /// ユーザ情報を更新
        /// </summary>
        public void ModifyUser(int nIndex, string strUserName, string strPassword)
        {
            // The index is a slot from 0 to 19. The change stays in memory until SaveFile writes
            // it.
            this._userArray[nIndex].userName = strUserName;
            this._userArray[nIndex].password = strPassword;
        }


        /// <summary>
        /// ユーザ情報読み込み
        /// </summary>
        /// <returns>true=正常 false=失敗</returns>
        public bool LoadFile()
        {
            // Every slot is reset to blank strings before reading, so any ID missing from the DB
            // ends up as an empty user rather than keeping old data.
            this._userArray = new TUserDbDetail[USER_COUNT];

            for (int i = 0; i < USER_COUNT; i++)
            {
                _userArray[i].userName = "";
                _userArray[i].password = "";
            }


            //暗号化データ読込み
            try
            {
                List<TLoginUser> lstTmp = new List<TLoginUser>();
                // On a DB error the method returns false, and all 20 slots stay blank.
                if(!AdrDb.CheckResult(AdrDb.SelectLoginUser(lstTmp, 0, 0, AdrDb.SelectOption.None)))
                {
                    return false;
                }

                //暗号化を解除
                int ret;

                for (int idxInput = 0; idxInput < lstTmp.Count; idxInput++)
                {
                    byte[] buf = new byte[BUF_LENGTH];
                    // A row whose decryption returns 0 is skipped, so its slot stays blank.
                    ret = DecryptString(KEY_STR, lstTmp[idxInput].bPassword, buf, BUF_LENGTH);
                    if (ret == 0) continue;

                    // nId starts at 1, so nId 3 fills slot 2. An nId outside 1 to 20 throws, and
                    // the catch makes the whole load return false with the earlier rows already
                    // filled.
                    int idx = lstTmp[idxInput].nId;
                    _userArray[idx - 1].userName = lstTmp[idxInput].strUserName;
                    // The 16 bytes are decoded as Shift-JIS, then the NUL padding is trimmed, then
                    // surrounding whitespace.
                    _userArray[idx - 1].password = _encSJIS.GetString(buf, 0, BUF_LENGTH).Trim(new char[] { '\0' }).Trim();

                }

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// ファイルを再読込みして、エラー時は空白で埋める
        /// </summary>
        /// <returns>読み込み成功 or 失敗</returns>
        public bool ReloadFile()
        {
            bool result = LoadFile();
            //正常に読み込まれていない時は空白化
            if (!result)
            {
                // A failed LoadFile may already have filled some slots before an exception, so
                // this clears them all.
                FillBlank();
            }
            return result;
        }

        /// <summary>
        /// 現在登録されているユーザー情報を暗号化してファイルに保存
        /// </summary>
        /// <returns>成功:true 失敗:false</returns>
        public bool SaveFile()
        {
            // Nothing is saved, and false is returned, when no array exists.
            if (this._userArray == null)
                return false;

            Int32 ret;
            int nRowCnt;
            try
            {
                List<TLoginUser> lstSave = new List<TLoginUser>();

                // All 20 slots are saved, blank ones included, with nId = slot + 1, matching the
                // nId - 1 mapping in LoadFile.
                for( int i = 1; i <= USER_COUNT; i++ )
                {
                    byte[] buf = new byte[BUF_LENGTH];
                    ret = EncryptString(KEY_STR, this._userArray[i-1].password, buf, BUF_LENGTH);
                    // A failed encryption returns before any DB call, so the stored rows stay
                    // untouched.
                    if (ret == 0) return false;

                    TLoginUser stSave = new TLoginUser();
                    stSave.nId = i;
                    stSave.strUserName = this._userArray[i - 1].userName;
                    stSave.bPassword = buf;
                    lstSave.Add(stSave);
                }

                // DB更新
                if(!AdrDb.CheckResult(AdrDb.BeginTrans()))
                {
                    return false;
                }
                // Delete-all followed by insert inside one transaction, so the table is only
                // replaced when both steps succeed and Commit runs.
                if(!AdrDb.CheckResult(AdrDb.DeleteAllLoginUser(out nRowCnt)))
                {
                    return false;
                }
                if(!AdrDb.CheckResult(AdrDb.InsertLoginUser(lstSave, out nRowCnt)))
                {
                    return false;
                }
                if(!AdrDb.CheckResult(AdrDb.Commit()))
                {
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // Runs on every exit. Any early return or exception after BeginTrans leaves the
                // transaction open, and rolling it back here undoes the delete.
                if (AdrDb.IsBeginTrans)
                    AdrDb.Rollback();
            }
        }

        /// <summary>
        /// ユーザを空白で埋める
        /// </summary>
        public void FillBlank()
        {
            this._userArray = new TUserDbDetail[USER_COUNT];
            for (int i = 0; i < USER_COUNT; i++)
            {
                _userArray[i].userName = "";
                _userArray[i].password = "";
            }
        }


        /// <summary>知己看護用名称2バイト文字で16byte以内かチェック</summary>
        public static bool CheckUserNameLength(string strUserName)
        {
            // Counts Shift-JIS bytes rather than characters: 16 kanji make 32 bytes and pass,
            // while 17 kanji make 34 and fail.
            if (_encSJIS.GetByteCount(strUserName) <= USERNAME_LENGTH)
                return true;

            return false;
        }

        /// <summary>半角でかつ数値かチェック</summary>
        public static bool CheckSingleByteNumeric(string strGetStr)
        {
            //半角かチェック
            if (!AdrCommon.CheckSingleByte(strGetStr.Trim()))
                return false;

            Int32 nTemp = 0;
            if (!Int32.TryParse(strGetStr.Trim(), out nTemp))
                return false;

            return true;
        }


        /// <summary>
        /// 他の行に既に登録されているユーザかチェック
        /// </summary>
        /// <param name="strUserName"></param>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        public Boolean IsUserForOtherLine(String strUserName, Int32 nIndex)
        {
            // Exact string comparison that skips only the row being edited. Blank slots hold "",
            // so an empty name matches any other empty slot.
            for (Int32 i = 0 ; i < USER_COUNT ; i++)
            {
                if (_userArray[i].userName == strUserName && i != nIndex) return true;
            }
            return false;
        }


        public Int32 getUserID(String strUserName)
        {
            // The maintenance name is checked first, so it never resolves to a slot even if a slot
            // holds the same text.
            if (strUserName == "メンテナンス") return AdrDb.MAINTE_USER_ID;

            for (Int32 i = 0 ; i < USER_COUNT ; i++)
            {
                // Returns the ID of the first matching slot, and 0 when no slot matches.
                if (_userArray[i].userName == strUserName) return (i + 1);
            }
            return 0;
        }


        public String getUserName( Int32 nUserID )
        {
            Int32 nTemp = nUserID - 1;
            // IDs 1 to 20 map to slots 0 to 19. Any other ID returns the maintenance name only if
            // it equals MAINTE_USER_ID, and returns "" otherwise.
            if ( (nTemp >= 0) && (nTemp < _userArray.Length) ) return _userArray[nTemp].userName;
            if ( nUserID == AdrDb.MAINTE_USER_ID ) return "メンテナンス";
            return "";
        }

    }
}
