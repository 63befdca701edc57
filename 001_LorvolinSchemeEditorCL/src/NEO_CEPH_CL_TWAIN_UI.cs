/*
 * Declares P/Invoke entry points into NEO_CEPH_CL_TWAIN_UI.dll, along with the callback type the
 * DLL uses to notify managed code. A caller registers a DSUI_Callback through
 * DSUI_RegisterCallback so the DLL can report states such as CLOSE_UI_REQUEST.
 */
using System.Runtime.InteropServices;

namespace LanvoTor
{
    class NEO_CEPH_CL_TWAIN_UI
    {
        /// <summary>
        /// DllImportアトリビュートの宣言。
        /// </summary>
        [DllImport("NEO_CEPH_CL_TWAIN_UI.dll", CharSet = CharSet.Unicode)]
        public static extern int DSUI_Initialize(string CommandLine, string DSID);
        /// <summary>
        /// Entry points that take strings use CharSet.Unicode, so those strings are marshalled as
        /// UTF-16.
        /// </summary>
        [DllImport("NEO_CEPH_CL_TWAIN_UI.dll", CharSet = CharSet.Unicode)]
        public static extern int DSUI_XferReady(string FilePath);
        /// <summary>
        /// The delegate passed here must stay referenced from managed code while the DLL may call
        /// it, or the garbage collector can reclaim it.
        /// </summary>
        [DllImport("NEO_CEPH_CL_TWAIN_UI.dll")]
        public static extern int DSUI_RegisterCallback(DSUI_Callback callback);
        [DllImport("NEO_CEPH_CL_TWAIN_UI.dll")]
        public static extern int DSUI_GetStatus();
        [DllImport("NEO_CEPH_CL_TWAIN_UI.dll")]
        public static extern int DSUI_Uninitialize();
        [DllImport("NEO_CEPH_CL_TWAIN_UI.dll")]
        public static extern int DSUI_CloseDS();
        [DllImport("NEO_CEPH_CL_TWAIN_UI.dll", CharSet = CharSet.Unicode)]
        public static extern int DSUI_RegisterAppPath(string DSID, string AppPath);
        [DllImport("NEO_CEPH_CL_TWAIN_UI.dll", CharSet = CharSet.Unicode)]
        public static extern int DSUI_SetErrorInfo(int ErrorNo, string ErrorMessage);

        /// <summary>
        /// コールバック関数を呼び出すDLL側のイベント定義。
        /// </summary>
        public delegate void DSUI_Callback(DSUI_Callback_State state);

        /// <summary>
        /// コールバック関数を呼び出すDLL側の視点定義。
        /// </summary>
        public enum DSUI_Callback_State
        {
            /// <summary>
            /// The only state defined, with the explicit value 100.
            /// </summary>
            CLOSE_UI_REQUEST = 100
        }


    }
}
