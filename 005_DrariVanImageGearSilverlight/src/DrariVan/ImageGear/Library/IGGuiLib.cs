/*
 * Static P/Invoke entry points into a native GUI library named by one constant, mostly dialogs
 * that take a parent window handle and return an int. Text goes in as ANSI LPStr strings, and file
 * names come back through StringBuilder buffers sized by a count passed next to them. Dialog
 * settings travel in the sequential structs passed by ref, so the native side works on the
 * caller's copy. Calls that take raw pointers are unsafe and need the caller to supply addresses
 * that stay valid for the call.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace DrariVan.ImageGear.Library
{
    public class IGGuiLib
    {
        /// <summary>
        /// The runtime loads this DLL by name at the first call to any import, so a missing file
        /// surfaces as an exception at that call rather than at startup.
        /// </summary>
        const string ImageGearGuiLibName = "iggui15d.dll";


        [DllImport(ImageGearGuiLibName)]
        public static extern int IG_gui_about_dlg(IntPtr hWnd, [MarshalAs(UnmanagedType.LPStr)] String Title);


        /// <summary>
        /// The StringBuilder is marshalled as a writable ANSI buffer sized by its capacity, so
        /// nFNameSize should not exceed the capacity the caller gave it.
        /// </summary>
        [DllImport(ImageGearGuiLibName, CharSet = CharSet.Ansi)]
        public static extern int IG_gui_load_filename_dlg(IntPtr hWnd,
                [MarshalAs(UnmanagedType.LPStr)] String Title,
                [MarshalAs(UnmanagedType.LPStr)] StringBuilder FileName, uint nFNameSize, uint nFormatID);

        /// <summary>
        /// pnPage is a raw pointer, so the caller needs an unsafe context and an address such as
        /// &amp;local that lives through the call.
        /// </summary>
        [DllImport(ImageGearGuiLibName, CharSet = CharSet.Ansi)]
        public static unsafe extern int IG_gui_load_page_dlg(IntPtr hWnd,
                   [MarshalAs(UnmanagedType.LPStr)] String Title,
                   [MarshalAs(UnmanagedType.LPStr)] StringBuilder FileName, uint nFNameSize, uint nFormatID, uint* pnPage);

        /// <summary>
        /// Both uint pointers must point at memory that stays fixed for the whole call, for example
        /// a fixed array and the address of a local.
        /// </summary>
        [DllImport(ImageGearGuiLibName, CharSet = CharSet.Ansi)]
        public static unsafe extern int IG_gui_save_filename_dlg(IntPtr hWnd,
                    [MarshalAs(UnmanagedType.LPStr)] String Title, uint* pnFormatList, uint nFListSize,
                    [MarshalAs(UnmanagedType.LPStr)] StringBuilder FileName, uint nFNameSize, uint* pnFormat);

        /// <summary>
        /// A plain string here is input only; unlike the load and save dialogs, nothing is written
        /// back.
        /// </summary>
        [DllImport(ImageGearGuiLibName)]
        public static extern int IG_gui_file_info_dlg(IntPtr hWnd,
                    [MarshalAs(UnmanagedType.LPStr)] string FileName, uint nPage);


        [DllImport(ImageGearGuiLibName)]
        public static extern int IG_gui_image_info_dlg(IntPtr hWnd, uint hIGear);

        /// <summary>
        /// The struct holds only primitive and pointer fields, so passing it by ref gives the
        /// native code a direct pointer, and any fields it writes, such as nErrCount, are visible
        /// afterwards. cbSize is described as the struct's own size.
        /// </summary>
        [DllImport(ImageGearGuiLibName)]
        public static extern int IG_gui_dspl_zoom_dlg(IntPtr hWnd,
            ref AT_IGGUI_DSPL_ZOOM lpDsplZoomData);

        [DllImport(ImageGearGuiLibName)]
        public static extern int IG_gui_dspl_transparency_dlg(IntPtr hWnd,
            ref AT_IGGUI_DSPL_TRANSPARENCY lpDsplTransparencyData);


        [DllImport(ImageGearGuiLibName)]
        public static extern int IG_gui_ip_rotate_any_dlg(IntPtr hWnd,
            ref AT_IGGUI_IP_ROTATE_ANY lpIpRotateAnyData);

        [DllImport(ImageGearGuiLibName)]
        public static extern int IG_gui_ip_smooth_dlg(IntPtr hWnd,
            ref AT_IGGUI_IP_SMOOTH lpIpSmoothData);

        [DllImport(ImageGearGuiLibName)]
        public static extern int IG_gui_ip_sharpen_dlg(IntPtr hWnd,
            ref AT_IGGUI_IP_SHARPEN lpIpSharpenData);

        [DllImport(ImageGearGuiLibName)]
        public static extern int IG_gui_fx_blur_dlg(IntPtr hWnd,
            ref AT_IGGUI_FX_BLUR lpFxBlurData);

        [DllImport(ImageGearGuiLibName)]
        public static extern int IG_gui_comm_info_dlg(IntPtr hWndParent);

        [DllImport(ImageGearGuiLibName)]
        public static extern int IG_gui_comm_attach_dlg(IntPtr hWndParent);

        [DllImport(ImageGearGuiLibName)]
        public static extern int IG_gui_errstack_wnd(IntPtr hWnd, uint dwFlags);

        [DllImport(ImageGearGuiLibName)]
        public static extern int IG_gui_global_parameters_dlg(IntPtr hWndParent);

        [DllImport(ImageGearGuiLibName)]
        public static extern int IG_gui_filters_dlg(IntPtr hWndParent);

        [DllImport(ImageGearGuiLibName)]
        public static extern int IG_gui_close();

        /// <summary>
        /// This is the only import with a void return, so its outcome cannot be checked from the
        /// result.
        /// </summary>
        [DllImport(ImageGearGuiLibName)]
        public static extern void IG_gui_colormismatch_warning(IntPtr hWndParent, uint hIGear);

        /// <summary>
        /// The ICC warning and ICC enable get and switch calls take no arguments, so whatever state
        /// they read or change is held inside the native library.
        /// </summary>
        [DllImport(ImageGearGuiLibName)]
        public static extern int IG_gui_get_showiccwarning();

        [DllImport(ImageGearGuiLibName)]
        public static extern int IG_gui_switch_showiccwarning();

        [DllImport(ImageGearGuiLibName)]
        public static extern int IG_gui_get_enableicc();

        [DllImport(ImageGearGuiLibName)]
        public static extern int IG_gui_switch_enableicc();
    }
}
