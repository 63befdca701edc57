/*
 * Defines an exception for ImageGear processing failures whose message is the given error text.
 */
using System;

namespace LanvoTor
{
    /// <summary>
    /// ImageGear処理の例外（エラー数とメッセージを持つ）
    /// </summary>
    public class imageGearException : Exception
    {
        public imageGearException(int errCount, string errMsg)
            : base(errMsg) { }
    }
}
