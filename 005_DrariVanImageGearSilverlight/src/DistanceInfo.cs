/*
 * Fixed-layout record for passing to native code: a buffer pointer, a two-byte name and a block
 * size.
 */
using System;
using System.Runtime.InteropServices;

namespace LanvoTor
{
    [StructLayout(LayoutKind.Sequential)]
    public struct DistanceInfo
    {
        public IntPtr workBuffer; // position 0, 4 bytes
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] bytBlockName; // position 4, 2 bytes
        /// <summary>
        /// Sequential layout adds two padding bytes after the name, so this field starts on a
        /// four-byte boundary.
        /// </summary>
        public UInt32 nBlockSize; // position 8, 4 bytes
    }
}
