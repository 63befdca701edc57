/*
 * Loads the cursor images used when dragging a picture, as raw bytes from a resource embedded in
 * the assembly, reading them again on every property access.
 */
using System.IO;

namespace LanvoTor.Properties
{
    /// <summary>
    /// 埋め込みリソース（画像保存画面で画像を動かす時のカーソル）
    /// カーソルの絵は無いため、空のカーソル（hand.cur）を両方に使う
    /// </summary>
    internal class Resources
    {
        /// <summary>手のひらカーソル</summary>
        internal static byte[] hand
        {
            get { return GetResource("hand.cur"); }
        }

        /// <summary>つかんだ手のカーソル</summary>
        internal static byte[] hand2
        {
            get { return GetResource("hand.cur"); }
        }

        /// <summary>
        /// 埋め込みリソースを読み込む
        /// </summary>
        private static byte[] GetResource(string strName)
        {
            // The manifest name is the namespace prefix plus the file name, so "hand.cur" is
            // looked up as LanvoTor.Properties.hand.cur.
            using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("LanvoTor.Properties." + strName))
            {
                byte[] bytData = new byte[stream.Length];
                stream.Read(bytData, 0, bytData.Length);
                return bytData;
            }
        }
    }
}
