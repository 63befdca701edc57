/*
 * Declares kernel32 calls that read INI-style profile files: one key's value, the list of section
 * names, or every entry of one section.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace LanvoTor
{
    public static class NativeMethods
    {
        [DllImport("kernel32.dll")]
        public static extern uint
            GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);

        /// <summary>
        /// The caller passes a string already sized to nSize; the call overwrites it with section
        /// names separated by null characters, and the return value is the count of characters
        /// written.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        public static extern uint
            GetPrivateProfileSectionNames([MarshalAs(UnmanagedType.VBByRefStr)]
      ref String lpszReturnBuffer, uint nSize, string lpFileName);

        [DllImport("kernel32.dll")]
        public static extern int
            GetPrivateProfileSection(
            string lpAppName,
             [MarshalAs(UnmanagedType.VBByRefStr)]
      ref String lpReturnedString,
            uint nSize,
            string lpFileName);

    }
}
