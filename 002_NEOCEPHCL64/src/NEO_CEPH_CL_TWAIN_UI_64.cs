/*
 * Declares the entry points of NEO_CEPH_CL_TWAIN_UI_64.dll and the callback type the DLL calls
 * back through. The functions that take strings use Unicode marshalling, so they receive UTF-16
 * wide strings; the others take no strings. Every function returns an int status.
 */
using System;

namespace LanvoTor
{
    class NEO_CEPH_CL_TWAIN_UI
    {

        /// <summary>
        /// A delegate passed to DSUI_RegisterCallback must stay referenced on the managed side for
        /// as long as native code may call it, or the garbage collector can free it.
        /// </summary>
        public delegate void DSUI_Callback(DSUI_Callback_State state);
        [System.Runtime.InteropServices.DllImport("NEO_CEPH_CL_TWAIN_UI_64.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int DSUI_Initialize(String CommandLine, String DSID);
        [System.Runtime.InteropServices.DllImport("NEO_CEPH_CL_TWAIN_UI_64.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int DSUI_XferReady(String FilePath);
        [System.Runtime.InteropServices.DllImport("NEO_CEPH_CL_TWAIN_UI_64.dll")]
        public static extern int DSUI_RegisterCallback(DSUI_Callback callback);
        [System.Runtime.InteropServices.DllImport("NEO_CEPH_CL_TWAIN_UI_64.dll")]
        public static extern int DSUI_GetStatus();
        [System.Runtime.InteropServices.DllImport("NEO_CEPH_CL_TWAIN_UI_64.dll")]
        public static extern int DSUI_Uninitialize();
        [System.Runtime.InteropServices.DllImport("NEO_CEPH_CL_TWAIN_UI_64.dll")]
        public static extern int DSUI_CloseDS();

        [System.Runtime.InteropServices.DllImport("NEO_CEPH_CL_TWAIN_UI_64.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int DSUI_RegisterAppPath(String DSID, String AppPath);
        [System.Runtime.InteropServices.DllImport("NEO_CEPH_CL_TWAIN_UI_64.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int DSUI_SetErrorInfo(Int32 ErrorNo, String ErrorMessage);

        public enum DSUI_Callback_State
        {
            /// <summary>
            /// The callback receives this as the numeric value 100.
            /// </summary>
            CLOSE_UI_REQUEST = 100,
        };


    }
}
