/*
 * Managed wrappers for ImageGear TWAIN calls. Every extern binds to the same native entry point,
 * IG_comm_function_call, and differs only in the function-name string passed first, so the managed
 * method names exist only on this side. The public methods supply that name, set up string buffers
 * for data-source names and return the native result unchanged. They keep no state of their own
 * between calls.
 */
using System;
using System.Text;

using System.Windows;

namespace DrariVan.ImageGear.Library
{
    public class IGTWAINLib : IGBase
    {
        /// <summary>
        /// MarshalAs LPStr on the parameters takes precedence over CharSet.Auto, so the function
        /// name and the source name cross as ANSI strings; the StringBuilder is copied in and back
        /// out, and the bool goes as a four-byte Win32 BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int IG_TWAIN_source_open_A([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]string lpszExtension, IntPtr hWnd, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]System.Text.StringBuilder lpszDSName, bool lOffset);
        [System.Runtime.InteropServices.DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int IG_TWAIN_source_close_A([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]string lpszExtension);
        [System.Runtime.InteropServices.DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int IG_TWAIN_source_get_first_A([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]string lpszExtension, IntPtr hWnd, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]System.Text.StringBuilder lpszDSName);
        [System.Runtime.InteropServices.DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int IG_TWAIN_source_get_next_A([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]string lpszExtension, IntPtr hWnd, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]System.Text.StringBuilder lpszDSName);
        [System.Runtime.InteropServices.DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int IG_TWAIN_source_get_default_A([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]string lpszExtension, IntPtr hWnd, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]System.Text.StringBuilder lpszDSName);
        /// <summary>
        /// The native side writes the acquired image handle through phImage.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern unsafe int IG_TWAIN_acquire_A([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]string lpszExtension, uint* phImage, bool bShowUI);

        /// <summary>
        /// Copies lpszDSName into a builder sized to that name, so the native side receives the
        /// source to open; a null name gives an empty builder.
        /// </summary>
        public static int IG_TWAIN_source_open(IntPtr hWnd, System.String lpszDSName, bool lOffset)
        {
            System.Text.StringBuilder igstrbldrlpszDSName = new System.Text.StringBuilder(lpszDSName);
            int retVal = 0;
            retVal = IG_TWAIN_source_open_A("TWAIN.IG_TWAIN_source_open", hWnd, igstrbldrlpszDSName, lOffset);
            igstrbldrlpszDSName = null;
            return retVal;
        }
        public static int IG_TWAIN_source_close()
        {
            return IG_TWAIN_source_close_A("TWAIN.IG_TWAIN_source_close");
        }
        /// <summary>
        /// Hands the native call a 256-character buffer and copies whatever it wrote into
        /// lpszDSName, replacing the caller's value whatever code is returned.
        /// </summary>
        public static int IG_TWAIN_source_get_first(IntPtr hWnd, ref System.String lpszDSName)
        {
            System.Text.StringBuilder igstrbldrlpszDSName = new System.Text.StringBuilder(256);
            int retVal = 0;
            retVal = IG_TWAIN_source_get_first_A("TWAIN.IG_TWAIN_source_get_first", hWnd, igstrbldrlpszDSName);
            lpszDSName = igstrbldrlpszDSName.ToString();
            return retVal;
        }
        /// <summary>
        /// Same buffer handling as IG_TWAIN_source_get_first; the wrapper itself keeps no position
        /// between calls.
        /// </summary>
        public static int IG_TWAIN_source_get_next(IntPtr hWnd, ref System.String lpszDSName)
        {
            System.Text.StringBuilder igstrbldrlpszDSName = new System.Text.StringBuilder(256);
            int retVal = 0;
            retVal = IG_TWAIN_source_get_next_A("TWAIN.IG_TWAIN_source_get_next", hWnd, igstrbldrlpszDSName);
            lpszDSName = igstrbldrlpszDSName.ToString();
            return retVal;
        }
        /// <summary>
        /// Same 256-character buffer pattern, here filled with the default source name.
        /// </summary>
        public static int IG_TWAIN_source_get_default(IntPtr hWnd, ref System.String lpszDSName)
        {
            System.Text.StringBuilder igstrbldrlpszDSName = new System.Text.StringBuilder(256);
            int retVal = 0;
            retVal = IG_TWAIN_source_get_default_A("TWAIN.IG_TWAIN_source_get_default", hWnd, igstrbldrlpszDSName);
            lpszDSName = igstrbldrlpszDSName.ToString();
            return retVal;
        }
        /// <summary>
        /// phImage must point to writable memory for one uint, such as the address of a local, for
        /// the whole call; bShowUI is passed straight through.
        /// </summary>
        public static unsafe int IG_TWAIN_acquire(uint* phImage, bool bShowUI)
        {
            int retVal = 0;
            retVal = IG_TWAIN_acquire_A("TWAIN.IG_TWAIN_acquire", phImage, bShowUI);
            return retVal;
        }


    }
}
