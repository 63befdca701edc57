/*
 * Declares a few user32 window functions for P/Invoke and adds ReadBitmap, which splits an
 * in-memory bitmap file into its two headers and a copy of its pixel data in unmanaged memory. The
 * window functions are bare declarations with no managed logic.
 */
using System;

namespace DrariVan.ImageGear
{
    public class WinAPI
    {
        private const string User32LibName = "USER32.DLL";

        #region MessageBox
        /// <summary>
        /// Binds to the ANSI MessageBoxA, so sText and sCaption must point to null-terminated
        /// single-byte strings that stay fixed during the call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(User32LibName, EntryPoint = "MessageBoxA", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static unsafe extern int MessageBox(IntPtr hWnd, byte* sText, byte* sCaption, int type);
        #endregion // MessageBox

        #region IsWindow
        [System.Runtime.InteropServices.DllImport(User32LibName, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern bool IsWindow(IntPtr hWnd);
        #endregion // IsWindow

        #region IsWindowVisible
        [System.Runtime.InteropServices.DllImport(User32LibName, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern bool IsWindowVisible(IntPtr hWnd);
        #endregion // IsWindowVisible

        #region ShowWindow
        [System.Runtime.InteropServices.DllImport(User32LibName, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int ShowWindow(IntPtr hWnd, int nCmdShow);
        /// <summary>
        /// Values for ShowWindow's nCmdShow, matching the Win32 SW_ constants; several names share
        /// one value, and SW_MAX equals the largest.
        /// </summary>
        public enum enumShowWindow : int
        {
            SW_HIDE = 0,
            SW_SHOWNORMAL = 1,
            SW_NORMAL = 1,
            SW_SHOWMINIMIZED = 2,
            SW_SHOWMAXIMIZED = 3,
            SW_MAXIMIZE = 3,
            SW_SHOWNOACTIVATE = 4,
            SW_SHOW = 5,
            SW_MINIMIZE = 6,
            SW_SHOWMINNOACTIVE = 7,
            SW_SHOWNA = 8,
            SW_RESTORE = 9,
            SW_SHOWDEFAULT = 10,
            SW_FORCEMINIMIZE = 11,
            SW_MAX = 11
        };
        #endregion // ShowWindow

        #region DestroyWindow
        [System.Runtime.InteropServices.DllImport(User32LibName, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int DestroyWindow(IntPtr hWnd);
        #endregion // DestroyWindow

        #region ReleaseCapture
        [System.Runtime.InteropServices.DllImport(User32LibName, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern bool ReleaseCapture();
        #endregion // ReleaseCapture

        #region ReadBitmap
        /// <summary>
        /// Reads BITMAPFILEHEADER at offset zero and BITMAPINFOHEADER directly after it, then
        /// copies the bytes from bfOffBits to the end of the array into memory from AllocHGlobal.
        /// The caller owns ptrDIBData and must release it with Marshal.FreeHGlobal. The incoming
        /// header values are only used for their sizes and are then overwritten.
        /// </summary>
        public static unsafe void ReadBitmap(byte[] source, ref BITMAPFILEHEADER destinationFileHead, ref BITMAPINFOHEADER destinationInfoHead, out IntPtr ptrDIBData)
        {
            int sizeOfBitmapFileHeader = 0;
            IntPtr ptr = IntPtr.Zero;

            ptrDIBData = IntPtr.Zero;
            // The sizes come from the struct layouts, so the length check below follows whatever
            // those declarations marshal to.
            sizeOfBitmapFileHeader = System.Runtime.InteropServices.Marshal.SizeOf(destinationFileHead);
            int sizeOfBitmapInfoHeader = System.Runtime.InteropServices.Marshal.SizeOf(destinationInfoHead);

            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            if (source.Length < sizeOfBitmapFileHeader + sizeOfBitmapInfoHeader)
            {
                throw new ArgumentException("The buffer is too small to hold the bitmap headers.", "source");
            }

            // The array is pinned only while PtrToStructure reads the headers; the later
            // Marshal.Copy takes the managed array directly and needs no pin.
            fixed (byte* ptrSource = source)
            {
                ptr = new IntPtr(ptrSource);

                destinationFileHead = (BITMAPFILEHEADER)System.Runtime.InteropServices.Marshal.PtrToStructure(ptr, typeof(BITMAPFILEHEADER));
                ptr = IntPtr.Add(ptr, sizeOfBitmapFileHeader);

                destinationInfoHead = (BITMAPINFOHEADER)System.Runtime.InteropServices.Marshal.PtrToStructure(ptr, typeof(BITMAPINFOHEADER));
            }
            int offsetOfDIBData = (int)destinationFileHead.bfOffBits;
            // Everything from the header offset to the end counts as pixel data: with bfOffBits 54
            // and a 1,054-byte array, 1,000 bytes are copied.
            int sizeOfDIBData = source.Length - offsetOfDIBData;
            ptrDIBData = System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeOfDIBData);
            System.Runtime.InteropServices.Marshal.Copy(source, offsetOfDIBData, ptrDIBData, sizeOfDIBData);
        }
        #endregion // ReadBitmap
    }
}
