using System.Runtime.InteropServices;
using System.Text;

namespace LanvoTor
{
    /// <summary>
    /// INIファイルの読み書き（kernel32 のプロファイル関数）
    /// </summary>
    public static class IniFileHandler
    {
        /// <summary>
        /// INIファイルから数値を読み込む
        /// </summary>
        /// <param name="lpAppName">セクション</param>
        /// <param name="lpKeyName">キー</param>
        /// <param name="nDefault">キーが無い時の値</param>
        /// <param name="lpFileName">INIファイル名</param>
        /// <returns>読み込んだ値</returns>
        [DllImport("kernel32.dll")]
        public static extern uint GetPrivateProfileInt(string lpAppName, string lpKeyName, int nDefault, string lpFileName);

        /// <summary>
        /// INIファイルから文字列を読み込む
        /// </summary>
        /// <param name="lpAppName">セクション</param>
        /// <param name="lpKeyName">キー</param>
        /// <param name="lpDefault">キーが無い時の値</param>
        /// <param name="lpReturnedString">読み込んだ文字列</param>
        /// <param name="nSize">バッファサイズ</param>
        /// <param name="lpFileName">INIファイル名</param>
        /// <returns>読み込んだ文字数</returns>
        [DllImport("kernel32.dll")]
        public static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName);

        /// <summary>
        /// INIファイルに文字列を書き込む
        /// </summary>
        /// <param name="lpAppName">セクション</param>
        /// <param name="lpKeyName">キー</param>
        /// <param name="lpString">値</param>
        /// <param name="lpFileName">INIファイル名</param>
        /// <returns>成功:true</returns>
        [DllImport("kernel32.dll")]
        public static extern bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);
    }
}
