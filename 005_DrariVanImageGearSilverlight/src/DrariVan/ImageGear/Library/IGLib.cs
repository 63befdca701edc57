/*
 * Declares static platform-invoke bindings to the native igcore15d.dll, plus one to IGGui_PD.dll,
 * for loading, saving, processing, displaying, printing, scanning and palette or lookup-table work
 * on images referenced by uint handles. Most imports return an int status code and hand results
 * back through pointer, ref or out parameters, so callers must supply valid storage and often an
 * unsafe context. Images move as handles: load, scan, stitch or duplicate calls write a new
 * handle, later calls act on it, and IG_image_delete removes it. The MED wrappers at the end route
 * named extension functions through one shared native entry point, IG_comm_function_call.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DrariVan.ImageGear.Library
{
    /// <summary>
    /// Every member is static, either an extern declaration or a thin wrapper, so nothing here
    /// needs an instance. No argument checking happens on the managed side; values go straight to
    /// native code.
    /// </summary>
    public class IGLib : IGBase
    {
        /// <summary>
        /// LPStr makes the marshaler pass a null-terminated ANSI copy of the managed string, so
        /// characters outside the current ANSI code page cannot survive the trip.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern int IG_lic_solution_name_set([MarshalAs(UnmanagedType.LPStr)] string SolutionName);

        [DllImport("igcore15d.dll")]
        public static extern int IG_lic_OEM_license_key_set([MarshalAs(UnmanagedType.LPStr)] string LicenseKey);

        /// <summary>
        /// This import returns void, unlike the neighbouring setters, so the caller gets no status
        /// back from it; the four parts are passed in order as 32-bit unsigned values.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern void IG_lic_solution_key_set(UInt32 dwKey1, UInt32 dwKey2, UInt32 dwKey3, UInt32 dwKey4);

        /// <summary>
        /// A managed bool parameter is marshaled by default as a 4-byte Win32 BOOL, which matches
        /// the native int-sized flag.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern int IG_thread_data_ID_associate(uint dwNewId, bool bLeaveThreadStorage);

        /// <summary>
        /// The caller passes the address of a uint, for example &amp;id on a local, and the native
        /// side writes the ID there; an unsafe context is required.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_thread_data_ID_get(uint* lpdwDataId);

        [DllImport("igcore15d.dll")]
        public static extern int IG_thread_local_data_cleanup(uint dwLocDataId);

        /// <summary>
        /// Takes the same handle and mode parameters as IG_thread_image_unlock below, so a caller
        /// can pass matching values to both.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern int IG_thread_image_lock(uint hIGear, uint nLockMode);

        [DllImport("igcore15d.dll")]
        public static extern int IG_thread_image_unlock(uint hIGear, uint nLockMode);

        [DllImport("igcore15d.dll")]
        public static extern int IG_color_space_level_set(uint nColorSpace, uint nSupportLevel);

        /// <summary>
        /// The support level is written through lpnSupportLevel, which must point at a writable
        /// uint for the length of the call.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_color_space_level_get(uint nColorSpace, uint* lpnSupportLevel);

        [DllImport("igcore15d.dll")]
        public static extern int IG_util_MMX_usage_set(bool bMMXUsage);

        /// <summary>
        /// Uses out bool instead of a pointer, so the marshaler copies the result back and no
        /// unsafe context is needed.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern int IG_util_MMX_usage_get(out bool lpbMMXUsage);

        /// <summary>
        /// lpData is untyped, so the caller must point it at storage of the right size for
        /// nAttributeID; nothing here checks that size.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_IP_NR_ROI_control_get(uint hIGear, uint nAttributeID, void* lpData);

        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_IP_NR_ROI_control_set(uint hIGear, uint nAttributeID, void* lpData);

        /// <summary>
        /// Passing the mask struct by ref lets the native side read and update the caller's
        /// AT_NR_ROI_MASK in place.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern int IG_IP_NR_ROI_mask_associate(uint hIGear, ref AT_NR_ROI_MASK lpMask, bool bState);

        [DllImport("igcore15d.dll")]
        public static extern int IG_IP_NR_ROI_mask_delete(ref AT_NR_ROI_MASK lpMask);

        [DllImport("igcore15d.dll")]
        public static extern int IG_IP_NR_ROI_mask_unassociate(uint hIGear);

        /// <summary>
        /// The area descriptor goes in as an untyped pointer, and the resulting mask is written
        /// into the struct passed by ref.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_IP_NR_ROI_to_HIGEAR_mask(uint nSimpleAreaTypeID, void* lpAreaSegmentDesc, ref AT_NR_ROI_MASK lpNR_ROI);

        /// <summary>
        /// Mixes an out bool with a raw uint pointer, so the caller needs an unsafe context for the
        /// region-type output.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_clipboard_paste_available_ex(out bool lpPasteStatus, uint* lpRegionType);

        [DllImport("igcore15d.dll")]
        public static extern int IG_clipboard_paste_merge_ex(uint hIGear, uint nLeftPos, uint nTopPos);

        /// <summary>
        /// The new image handle is written through lphIGear; that handle then belongs to the caller
        /// until it is passed to IG_image_delete.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_load_tiles_stitch([MarshalAs(UnmanagedType.LPStr)] string FileName, uint nPage, uint* lpStitch, uint* lphIGear);

        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_load_tiles_stitch_FD(int fd, UInt32 lOffset, UInt32 nPage, uint* lpStitch, uint* lphIGear);

        /// <summary>
        /// The memory variant reads dwImageSize bytes from lpImage, so the buffer must be pinned,
        /// for example with fixed, and at least that long for the whole call.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_load_tiles_stitch_mem(void* lpImage, UInt32 dwImageSize, UInt32 nPage, uint* lpStitch, uint* lphIGear);

        /// <summary>
        /// With a StringBuilder, the native side writes into a buffer sized from the builder's
        /// capacity, so set a large enough capacity before the call; the text is copied back when
        /// the call returns.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern int IG_scan_get_default_DS(IntPtr hMainWnd, [MarshalAs(UnmanagedType.LPStr)] StringBuilder DSName);

        [DllImport("igcore15d.dll")]
        public static extern int IG_scan_get_first_DS(IntPtr hMainWnd, [MarshalAs(UnmanagedType.LPStr)] StringBuilder DSName);

        /// <summary>
        /// Has the same signature and buffer-capacity rule as IG_scan_get_first_DS above.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern int IG_scan_get_next_DS(IntPtr hMainWnd, [MarshalAs(UnmanagedType.LPStr)] StringBuilder DSName);

        [DllImport("igcore15d.dll")]
        public static unsafe extern int IG_scan_cap_get_next_value(System.IntPtr hMainWnd, void* lpData);

        [DllImport("igcore15d.dll")]
        public static unsafe extern int IG_scan_cap_get_default_value(System.IntPtr hMainWnd, void* lpData);

        [DllImport("igcore15d.dll")]
        public static unsafe extern int IG_scan_cap_get_current_value(System.IntPtr hMainWnd, void* lpData);

        /// <summary>
        /// Three separate UInt32 outputs are written, and each pointer must refer to writable
        /// storage.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static unsafe extern int IG_scan_cap_query(System.IntPtr hMainWnd, UInt32 ScanCapType, UInt32* lpContType, UInt32* lpCapType, UInt32* lpNCapItems);

        /// <summary>
        /// lpfnScanCB is a raw function pointer; if it comes from a managed delegate, that delegate
        /// must stay reachable for as long as native code may call it, or the collector can free it
        /// and leave a dangling pointer.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static unsafe extern int IG_scan_CB_register(void* lpfnScanCB, UInt32 nCBType, UInt32 nCBSubType, UInt32* lpOptions, UInt32 nNumbOptions, void* lpPrivate);

        /// <summary>
        /// The source and destination info arrive as raw UInt32 pointers, and the log file name is
        /// marshaled as ANSI.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static unsafe extern int IG_image_batch_convert(UInt32* lpSrcInfo, UInt32* lpDstInfo, [MarshalAs(UnmanagedType.LPStr)] string LogFileName);

        /// <summary>
        /// The same delegate-lifetime rule as IG_scan_CB_register applies to lpfnBatchCB; lpPrivate
        /// is passed through untouched as an opaque pointer.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static unsafe extern int IG_batch_CB_register(void* lpfnBatchCB, UInt32 nCBType, void* lpPrivate);

        /// <summary>
        /// Raw loads take the pixel geometry explicitly because the data carries no header for the
        /// library to read; width, height and bits per pixel must match the bytes at lOffset.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static unsafe extern int IG_load_raw_file([MarshalAs(UnmanagedType.LPStr)] string FileName, UInt32 lOffset, UInt32 nWidth, UInt32 nHeight, UInt32 nBitsPerPixel, UInt32 nFillOrder, UInt32 nCompression, uint* lphIGear);

        [DllImport("igcore15d.dll")]
        public static unsafe extern int IG_load_raw_FD(UInt32 fd, UInt32 nWidth, UInt32 nHeight, UInt32 nBitsPerPixel, UInt32 nFillOrder, UInt32 nCompression, uint* lphIGear);

        [DllImport("igcore15d.dll")]
        public static unsafe extern int IG_load_raw_mem(void* lpImage, UInt32 dwImageSize, UInt32 nWidth, UInt32 nHeight, UInt32 nBitsPerPixel, UInt32 nFillOrder, UInt32 nCompression, uint* lphIGear);

        /// <summary>
        /// The created window handle is written through lphwndScan, an IntPtr pointer, so the
        /// caller declares an IntPtr local and passes its address.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_GUI_scan_window_create(IntPtr hwndParent, uint dwPageGrp, uint dwStyle, [MarshalAs(UnmanagedType.LPStr)] string Title, int x, int y, int nWidth, int nHeight, IntPtr* lphwndScan);

        [DllImport("igcore15d.dll")]
        public static unsafe extern int IG_GUI_scan_attribute_get(IntPtr hwndScan, UInt32 nAttributeID, void* lpData);

        [DllImport("igcore15d.dll")]
        public static unsafe extern int IG_GUI_scan_attribute_set(IntPtr hwndScan, UInt32 nAttributeID, void* lpData);

        /// <summary>
        /// Combines up to four source handles into a new image whose handle is written through
        /// lphIGear_result.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static unsafe extern int IG_IP_color_combine_ex(uint* lphIGear_result, uint hIGear1, uint hIGear2, uint hIGear3, uint hIGear4, uint color_space, uint dst_color_space);

        /// <summary>
        /// User name and password travel as plain ANSI strings through the marshaler, like the
        /// other string arguments.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_load_internet([MarshalAs(UnmanagedType.LPStr)] string HostName, [MarshalAs(UnmanagedType.LPStr)] string URLPath, [MarshalAs(UnmanagedType.LPStr)] string UserName, [MarshalAs(UnmanagedType.LPStr)] string Password, UInt32 nServerPort, UInt32 dwService, uint* lphIGear);

        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_load_internet_ex([MarshalAs(UnmanagedType.LPStr)] string HostName, [MarshalAs(UnmanagedType.LPStr)] string URLPath, [MarshalAs(UnmanagedType.LPStr)] string UserName, [MarshalAs(UnmanagedType.LPStr)] string Password, UInt32 nServerPort, UInt32 dwService, UInt32 dwAccessType, [MarshalAs(UnmanagedType.LPStr)] string ProxyName, [MarshalAs(UnmanagedType.LPStr)] string ProxyBypass, UInt32 dwFlags, uint* lphIGear);

        [DllImport("igcore15d.dll")]
        public static extern int IG_IP_color_convert(uint hIGear, uint color_space);

        /// <summary>
        /// The version text is written into the StringBuilder, so its capacity must be large enough
        /// before the call.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern int IG_util_version_get([MarshalAs(UnmanagedType.LPStr)] StringBuilder String);

        /// <summary>
        /// Writes three uint outputs; every pointer must be valid because none is optional on the
        /// managed side.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_product_copy(uint* lpProductCopy, uint* lpDaysTilWarning, uint* lpDaysTilTimeOut);

        [DllImport("igcore15d.dll")]
        public static extern int IG_util_CutHeight_set(bool bCutHeight);

        [DllImport("igcore15d.dll")]
        public static extern int IG_util_CutHeight_get(out bool lpbCutHeight);

        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_util_NAG_timeout_info_get(uint* lpnState, uint* lpnMaxTotal, uint lpnTotalDays, uint* lpnDaysLeft);

        [DllImport("igcore15d.dll")]
        public static extern int IG_util_NAG_timeout_set(uint nDays);

        /// <summary>
        /// On success a new handle is written through the pointer; callers later release it with
        /// IG_image_delete.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_load_file([MarshalAs(UnmanagedType.LPStr)] string FileName, uint* hIGear);

        /// <summary>
        /// Returns the IGear width, height and bits per pixel.
        /// </summary>
        /// <param name="hIGear">IGear Handle</param>
        /// <param name="lpWidth">IGear Width</param>
        /// <param name="lpHeight">IGear Height</param>
        /// <param name="lpBitsPerPixel">IGear Bits Per Pixel</param>
        /// <returns>IGError - igctNone, igcoreNoError or other</returns>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_image_dimensions_get(uint hIGear, int* lpWidth, int* lpHeight, int* lpBitsPerPixel);

        /// <summary>
        /// Deletes the IGear from memory.
        /// </summary>
        /// <param name="hIGear">IGear Handle</param>
        /// <returns>IGError - igctNone, igcoreNoError or other</returns>
        [DllImport("igcore15d.dll")]
        public static extern int IG_image_delete(uint hIGear);

        /// <summary>
        /// The source handle and the output pointer are separate parameters; the duplicate's handle
        /// is written through lphIGear.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_image_duplicate(uint hIGear, uint* lphIGear);

        /// <summary>
        /// The file name is marshaled as ANSI, and nFormatType chooses the output format.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern int IG_save_file(uint hIGear, [MarshalAs(UnmanagedType.LPStr)] string FileName, uint nFormatType);

        /// <summary>
        /// The bool return is unmarshaled from a 4-byte Win32 BOOL, so any nonzero native value
        /// reads as true.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern bool IG_image_is_valid(uint hIGear);

        [DllImport("igcore15d.dll")]
        public static extern int IG_scan_source_select(IntPtr hWnd);

        /// <summary>
        /// bShowUI is passed as a 4-byte BOOL; the acquired image's handle is written through
        /// phImage.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_scan_acquire(IntPtr hWnd, bool bShowUI, uint* phImage);

        [DllImport("igcore15d.dll")]
        public static extern int IG_scan_cap_set_int(int ScanCapType, uint ScanCapValue);

        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_scan_driver_info_get(int* lpTwain_major, int* lpTwain_minor);

        /// <summary>
        /// The angle is a double, so fractional rotations are accepted; rotate_mode is passed
        /// through unchanged.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern int IG_IP_rotate_any_angle(uint hIGear, double angle, uint rotate_mode);

        /// <summary>
        /// lpCol points at the background colour bytes; the buffer must stay pinned during the
        /// call.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_IP_rotate_any_angle_bkgrnd(uint hIGear, double angle, uint rotate_mode, byte* lpCol);

        [DllImport("igcore15d.dll")]
        public static extern int IG_IP_rotate_multiple_90(uint hIGear, uint mutliple_90_mode);

        [DllImport("igcore15d.dll")]
        public static extern int IG_IP_flip(uint hIGear, uint direction);

        /// <summary>
        /// The watermark is itself an image handle, placed within the rectangle that lpRect points
        /// at.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_FX_watermark(uint hIGear, uint* lpRect, uint hWatermark);

        /// <summary>
        /// Both option pointers are untyped, so the caller must match the storage to nOption.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_display_option_set(uint hIGear, uint nOption, void* lpOption, void* lpReserved);

        /// <summary>
        /// Draws into the given window and device context; pRect points at a rectangle in UInt32
        /// form.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_dspl_image_draw(uint hIGear, uint nGrpID, IntPtr hWnd, IntPtr hDC, UInt32* pRect);

        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_dspl_image_calc(uint hIGear, uint dwGrpID, IntPtr hWnd, IntPtr hDC, uint* lpActualDeviceRect);

        [DllImport("igcore15d.dll")]
        public static extern int IG_dspl_DDB_draw(IntPtr hWnd, IntPtr hDC, IntPtr hBitmap, IntPtr hPalette, uint x, uint y);

        [DllImport("igcore15d.dll")]
        public static extern int IG_dspl_image_print(uint hIGear, uint dwGrpID, IntPtr hDC, bool bDirectToDriver);

        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_dspl_page_print(uint hIGear, uint dwGrpID, IntPtr hDC, uint* lpLayout, bool bDirectToDriver);

        /// <summary>
        /// lphIGear points at an array of nImageCount handles; for three images, fix a uint[3] and
        /// pass 3. The spool callback pointer follows the same delegate-lifetime rule as the other
        /// callbacks.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_dspl_document_print(uint* lphIGear, uint nImageCount, uint dwGrpID, IntPtr hDC, uint nImagesPerWidth, uint nImagesPerHeight, double dblXSpace, double dblYSpace, bool bDirectToDriver, void* lpfnImageSpooled, void* lpPrivateData);

        /// <summary>
        /// Like IG_dspl_document_print, but the placement of each image comes from the
        /// lpImagesLayout buffer instead of a grid count.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_dspl_document_print_custom(uint* lphIGear, uint nImageCount, uint dwGrpID, IntPtr hDC, uint nImagesPerPage, uint* lpImagesLayout, bool bDirectToDriver, void* lpfnImageSpooled, void* lpPrivateData);

        /// <summary>
        /// Has seven output pointers, and each must refer to writable storage, since the managed
        /// signature has no way to mark one as optional.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_dspl_layout_get(uint hIGear, uint dwGrpID, uint* lpImageRect, uint* lpDeviceRect, uint* lpClipRect, uint* lpnFitMode, uint* lpnAlignMode, uint* lpnAspectMode, double* lpdAspectValue);

        /// <summary>
        /// The setter counterpart of IG_dspl_layout_get takes the modes by value and adds nFlags.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_dspl_layout_set(uint hIGear, uint dwGrpID, uint nFlags, uint* lpImageRect, uint* lpDeviceRect, uint* lpClipRect, uint nFitMode, uint nAlignMode, uint nAspectMode, double dAspectValue);

        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_dspl_orientation_get(uint hIGear, uint dwGrpID, uint *lpnMode);

        [DllImport("igcore15d.dll")]
        public static extern int IG_dspl_orientation_set(uint hIGear, uint dwGrpID, uint nMode);

        /// <summary>
        /// Writes the zoom mode and the horizontal and vertical factors through three pointers.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_dspl_zoom_get(uint hIGear, uint dwGrpID, IntPtr hWnd, uint* lpnZoomMode, double* lpdblHZoom, double* lpdblVZoom);

        [DllImport("igcore15d.dll")]
        public static extern int IG_dspl_zoom_set(uint hIGear, uint dwGrpID, uint nZoomMode, double dHZoom, double dVZoom);

        /// <summary>
        /// Takes the target rectangle and writes the resulting horizontal and vertical zoom factors
        /// back as doubles.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_dspl_zoom_to_rect(uint hIGear, uint dwGrpID, IntPtr hWnd, uint* lpZoomRect, double* lpdblHZoom, double* lpdblVZoom);

        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_dspl_antialias_get(uint hIGear, uint dwGrpID, uint* lpnAliasFlags, uint* lpnThreshold);

        [DllImport("igcore15d.dll")]
        public static extern int IG_dspl_antialias_set(uint hIGear, uint dwGrpID, uint nAliasFlags, uint nThreshold);

        /// <summary>
        /// Gets the resolution numerators, denominators, and units from the IGear.
        /// </summary>
        /// <param name="hIGear">IGear Handle</param>
        /// <param name="lpXResNumerator">X resolution numerator</param>
        /// <param name="lpXResDenominator">X resolution denominator</param>
        /// <param name="lpYResNumerator">Y resolution numerator</param>
        /// <param name="lpYResDenominator">Y resolution denominator</param>
        /// <param name="lpUnits">Units</param>
        [DllImport("igcore15d.dll")]
        public static extern int IG_image_resolution_get(uint hIGear, ref uint lpXResNumerator, ref uint lpXResDenominator, ref uint lpYResNumerator, ref uint lpYResDenominator, ref int lpUnits);

        /// <summary>
        /// Each axis is a fraction, so a numerator of 300 over a denominator of 1 and a numerator
        /// of 600 over 2 give the same value; nUnits is passed through unchanged.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern int IG_image_resolution_set(uint hIGear, uint xResNumerator, uint xResDenominator, uint yResNumerator, uint yResDenominator, int nUnits);

        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_dspl_scroll_handle(uint hIGear, uint dwGrpID, IntPtr hWnd, uint nScrlType, uint nScrlMode, uint lScrlValue, void* lpScrollInfo);

        /// <summary>
        /// The thumbnail gets its own handle, written through hIGearThumb, while hIGear is the
        /// source.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_IP_thumbnail_create(uint hIGear, uint* hIGearThumb, int nWidth, int nHeight, uint nInterpMethod);

        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_IP_contrast_invert(uint hIGear, uint* lpRect, uint nMethodMode);

        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_IP_crop(uint hIGear, uint* lpCropRect);

        /// <summary>
        /// cbFileNameSize tells the native side how much it may write, so it must not exceed the
        /// StringBuilder's capacity; the return is void, so results come only through the pointers.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe void IG_error_get(int iErrorIndex, StringBuilder szFileName, int cbFileNameSize, int* lpiLineNumber, int* lpiCode, int* lplValue1, int* lplValue2);

        [DllImport("igcore15d.dll")]
        public static extern void IG_error_clear();

        /// <summary>
        /// Sharpen and smooth share one shape: a handle, a rectangle pointer and an int strength
        /// factor.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_IP_sharpen(uint hIGear, uint* lpRect, int nSharpFactor);

        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_IP_smooth(uint hIGear, uint* lpRect, int nSmoothFactor);

        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_IP_contrast_adjust(uint hIGear, uint* lpRect, uint method_mode, double contrast, double brightness);

        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_IP_contrast_gamma(uint hIGear, uint* lpRect, uint method_mode, double dblGamma);

        /// <summary>
        /// This takes the rectangle as an IntPtr rather than a uint pointer, so it can be called
        /// without an unsafe context.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern int IG_FX_emboss(uint hIGear, IntPtr lpRect, double dblStrength, uint nCompassDir);

        /// <summary>
        /// Both outputs are ref parameters; the marshaler copies the struct back after the call.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern int IG_dspl_scroll_get(uint hIGear, uint dwGrpID, IntPtr hWnd, ref uint lpnScrollMode, ref AT_SCROLL_INFO lpScrollInfo);

        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_dspl_scroll_set(uint hIGear, uint dwGrpID, IntPtr hWnd, uint lpnScrollMode, int nXPage, int nYPage, void* lpScrollInfo);

        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_dspl_scroll_to(uint hIGear, uint dwGrpID, IntPtr hWnd, int nXPos, int nYPos, void* lpScrollInfo);

        /// <summary>
        /// page_number selects one page of a multi-page file, and the resulting handle is written
        /// through the pointer.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_fltr_load_file([MarshalAs(UnmanagedType.LPStr)] string FileName, UInt32 page_number, uint* hIGear);

        /// <summary>
        /// dwValueSize must describe the bytes at lpValue, since the pointer carries no length of
        /// its own.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_fltr_ctrl_set(UInt32 dwFormatID, [MarshalAs(UnmanagedType.LPStr)] string CtrlName, void* lpValue, UInt32 dwValueSize);

        /// <summary>
        /// Binds to a different DLL; DllImport resolves it on first call, so a missing IGGui_PD.dll
        /// shows up only as a DllNotFoundException when this method first runs.
        /// </summary>
        [DllImport("IGGui_PD.dll")]
        public static extern int IG_gui_ext_load_dlg(IntPtr hWnd);

        /// <summary>
        /// This and every other private _A import bind the same native entry point,
        /// IG_comm_function_call, each with its own managed signature; the leading string is the
        /// extension name that the public wrappers fill in.
        /// </summary>
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Auto)]
        private static extern unsafe int MED_DCM_load_DICOM_A([MarshalAs(UnmanagedType.LPStr)]string lpszExtension, [MarshalAs(UnmanagedType.LPStr)]string FileName, uint* lphIGear, UInt32 nSyntax, UInt32 page_number);

        [DllImport("igcore15d.dll")]
        public static extern bool IG_comm_comp_check([MarshalAs(UnmanagedType.LPStr)] string FileName);

        /// <summary>
        /// nBufferSize gives the capacity of lpImage, and the number of bytes actually produced is
        /// written through lpActualSize.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_save_mem(uint hIGear, void* lpImage, UInt32 nImageSize, UInt32 nBufferSize, UInt32 nPageNum, UInt32 nReserved, uint lFormatType, UInt32* lpActualSize);

        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_save_file_size_calc(uint hIGear, uint nFormatType, uint* file_size);

        [DllImport("igcore15d.dll")]
        public static extern unsafe int IG_IP_unsharp_mask(uint hIGear, uint* lpRect, double dblRadius, uint nAmount, uint nThreshold, uint nColorChannel);

        [DllImport("igcore15d.dll")]
        public static extern int IG_IP_convert_to_gray(uint hIGear);

        /// <summary>
        /// Takes no handle, so the quality setting is not tied to any one image.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern int IG_save_JPEG_quality_set(uint nQuality);

        [DllImport("igcore15d.dll")]
        public static extern int IG_dspl_palette_create(uint hIGear, uint nGrpID, IntPtr hWnd, IntPtr hDC, IntPtr hPalette);

        [DllImport("igcore15d.dll")]
        public static extern int IG_palette_get(uint hIGear, IntPtr lpPalette);

        [DllImport("igcore15d.dll")]
        public static extern int IG_palette_set(uint hIGear, IntPtr lpPalette);

        /// <summary>
        /// lpPoint points at nCount points, which the call reads and converts in place.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern int IG_dspl_device_to_image(uint hIGear, uint nGrpID, IntPtr hWnd, IntPtr hDC, IntPtr lpPoint, uint nCount);

        [DllImport("igcore15d.dll")]
        public static extern int IG_dspl_grayscale_LUT_update_from(uint hIGear, uint nGrpID, IntPtr lut);

        [DllImport("igcore15d.dll")]
        public static extern int IG_image_grayscale_LUT_update_from(uint hIGear, IntPtr lut);

        /// <summary>
        /// This overload hands native code a caller-owned buffer for pixels wider than 16 bits.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern int IG_DIB_pixel_get(uint hIGear, int xpos, int ypos, IntPtr lphPixel);

        /// <summary>
        /// This overload receives a single 16-bit value directly through ref short, so no buffer is
        /// needed.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern int IG_DIB_pixel_get(uint hIGear, int xpos, int ypos, ref short rsPixel);

        /// <summary>
        /// The setters are internal, so code outside this assembly cannot write pixels through this
        /// class.
        /// </summary>
        [DllImport("igcore15d.dll")]
        internal static extern int IG_DIB_pixel_set(uint hIGear, int xpos, int ypos, IntPtr lphPixel);

        [DllImport("igcore15d.dll")]
        internal static extern int IG_DIB_pixel_set(uint hIGear, int xpos, int ypos, ref short rsPixel);

        /// <summary>
        /// nLength pixels are read from lpPixel in the layout that nFormat names.
        /// </summary>
        [DllImport("igcore15d.dll")]
        internal static extern int IG_DIB_row_set(uint hIGear, int nXpos, int nYpos, int nLength, IntPtr lpPixel, enumPixel nFormat);

        [DllImport("igcore15d.dll")]
        public static extern int IG_palette_entry_get(uint hIGear, ref AT_RGB lpRGBEntry, IntPtr nIndex);

        /// <summary>
        /// lpHisto must have room for nNumberOfBins entries, and the tabulate call below takes the
        /// same count.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern int IG_IP_histo_clear(IntPtr  lpHisto, uint nNumberOfBins);

        [DllImport("igcore15d.dll")]
        public static extern int IG_IP_histo_tabulate(uint hIGear, IntPtr lpHisto, uint nNumberOfBins, IntPtr lpRect, uint nYIncr, uint nColorChannel);

        /// <summary>
        /// Only the octree variant takes a palette buffer and size; popularity and median cut take
        /// just the colour limit.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern int IG_IP_color_reduce_octree(uint hIGear, bool bFastRemap, uint nMaxColors, uint nPaletteSize, IntPtr lpPalette);

        [DllImport("igcore15d.dll")]
        public static extern int IG_IP_color_reduce_popularity(uint hIGear, bool bFastRemap, uint nMaxColors);

        [DllImport("igcore15d.dll")]
        public static extern int IG_IP_color_reduce_median_cut(uint hIGear, bool bFastRemap, uint nMaxColors);

        [DllImport("igcore15d.dll")]
        public static extern int IG_image_is_gray(uint hIGear, ref bool lpIsImageGray);

        /// <summary>
        /// Native code writes a LUT pointer into the ref IntPtr, and the IG_LUT_* calls below
        /// accept an IntPtr of that kind.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern int IG_image_grayscale_LUT_copy_get(uint hIGear,  ref IntPtr lpLUT);

        [DllImport("igcore15d.dll")]
        public static extern bool IG_image_grayscale_LUT_exists(uint hIGear);

        [DllImport("igcore15d.dll")]
        public static extern bool IG_LUT_input_is_signed_get(IntPtr lpLUT);

        [DllImport("igcore15d.dll")]
        public static extern bool IG_LUT_output_is_signed_get(IntPtr lpLUT);

        [DllImport("igcore15d.dll")]
        public static extern int IG_LUT_length_get(IntPtr lpLUT);

        [DllImport("igcore15d.dll")]
        public static extern int IG_LUT_destroy(IntPtr lpLUT);

        /// <summary>
        /// nIndex should stay below the count that IG_LUT_length_get returns for the same pointer.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern int IG_LUT_item_get(IntPtr lpLUT, int nIndex);

        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Auto)]
        private static extern int MED_IP_reduce_depth_with_LUT_A([MarshalAs(UnmanagedType.LPStr)]string lpszExtension, uint hIGear, IntPtr lpLUT, int nEntries);

        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Auto)]
        private static extern int MED_IP_reduce_depth_with_downshift_A([MarshalAs(UnmanagedType.LPStr)]string lpszExtension, uint hIGear, uint downshift);

        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Auto)]
        private static extern int MED_display_contrast_A([MarshalAs(UnmanagedType.LPStr)]string lpszExtension, uint hIGear, double rescale_slope, double rescale_intercept, int window_center, int window_width, double gamma);

        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Auto)]
        private static extern int MED_IP_contrast_A([MarshalAs(UnmanagedType.LPStr)]string lpszExtension, uint hIGear, double rescale_slope, double rescale_intercept, int window_center, int window_width, double gamma);

        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Auto)]
        private static extern unsafe int MED_DCM_DS_Rescale_get_A([MarshalAs(UnmanagedType.LPStr)]string lpszExtension, uint hIGear, double* lpRescale_Slope, double* lpRescale_Intercept, out bool lpFound);

        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Auto)]
        private static extern unsafe int MED_DCM_DS_Window_Level_get_A([MarshalAs(UnmanagedType.LPStr)]string lpszExtension, uint hIGear, int* lpWindow_Width, int* lpWindow_Center, out bool lpFound);

        /// <summary>
        /// nlenOfArray is the capacity of lpPixel, and the number of pixels actually written comes
        /// back through lpNumPixels.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern int IG_DIB_line_get(uint hIGear, int nX1, int nY1, int nX2, int nY2, IntPtr lpPixel, int nlenOfArray, ref int lpNumPixels);

        [DllImport("igcore15d.dll")]
        public static extern int IG_GUI_magnify_attribute_set(IntPtr hwndMag, uint nAttributeID, IntPtr lpData);

        [DllImport("igcore15d.dll")]
        public static extern int IG_GUI_magnify_attribute_get(IntPtr hwndMag, uint nAttributeID, IntPtr lpData);

        [DllImport("igcore15d.dll")]
        public static extern int IG_GUI_magnify_track_mouse(uint hIGear, uint dwGrpID, IntPtr hWnd, int nX, int nY);

        /// <summary>
        /// The rectangle to copy is passed as an IntPtr.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern int IG_clipboard_copy(uint hIGear, IntPtr lprcRectToCopy);

        /// <summary>
        /// The file type, compression and DIB description come back through the three ref
        /// parameters.
        /// </summary>
        [DllImport("igcore15d.dll")]
        public static extern int IG_info_get([MarshalAs(UnmanagedType.LPStr)] string FileName, ref enumFormats lpFileType, ref uint lpCompression, ref AT_DIB lpDIB);

        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Auto)]
        private static extern int MED_IP_normalize_A([MarshalAs(UnmanagedType.LPStr)] string lpszExtension, uint hIGear, long lMin);

        [DllImport("igcore15d.dll")]
        public static extern int IG_image_is_signed_set(uint hIGear, bool bSigned);

        /// <summary>
        /// Creation and destruction both dispatch through IG_comm_function_call, differing only in
        /// the name string and the trailing argument.
        /// </summary>
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Auto)]
        private static extern int MED_DCM_DS_create_A([MarshalAs(UnmanagedType.LPStr)]string lpszExtension, uint hIGear, Int32 Transfer_syntax);

        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Auto)]
        private static extern int MED_DCM_DS_destroy_A([MarshalAs(UnmanagedType.LPStr)]string lpszExtension, uint hIGear);

        /// <summary>
        /// The fixed name string is the only thing that distinguishes this call from the other MED
        /// wrappers at the shared native entry point; the remaining arguments follow in the same
        /// order.
        /// </summary>
        public unsafe static int MED_DCM_load_DICOM([MarshalAs(UnmanagedType.LPStr)] string FileName, uint* lphIGear, uint nSyntax, uint page_number)
        {
            return MED_DCM_load_DICOM_A("MED.MED_DCM_load_DICOM", FileName, lphIGear, nSyntax, page_number);
        }

        // MED Wrappers

        public static int MED_IP_reduce_depth_with_LUT(uint hIGear, IntPtr lpLUT, int nEntries)
        {
            // The caller keeps ownership of lpLUT, and nEntries says how many entries the native
            // side may read from it.
            return MED_IP_reduce_depth_with_LUT_A("MED.MED_IP_reduce_depth_with_LUT", hIGear, lpLUT, nEntries);
        }

        public static int MED_IP_reduce_depth_with_downshift(uint hIGear, uint downshift)
        {
            // Forwards the downshift count unchanged; the status code passes straight through.
            return MED_IP_reduce_depth_with_downshift_A("MED.MED_IP_reduce_depth_with_downshift", hIGear, downshift);
        }

        public static int MED_display_contrast(uint hIGear, double rescale_slope, double rescale_intercept, int window_center, int window_width, double gamma)
        {
            // Has the same signature as MED_IP_contrast below; the two differ only in the
            // extension name that is sent.
            return MED_display_contrast_A("MED.MED_display_contrast", hIGear, rescale_slope, rescale_intercept, window_center, window_width, gamma);
        }

        public static int MED_IP_contrast(uint hIGear, double rescale_slope, double rescale_intercept, int window_center, int window_width, double gamma)
        {
            // Forwards the slope, intercept, window and gamma values in the same order as
            // MED_display_contrast.
            return MED_IP_contrast_A("MED.MED_IP_contrast", hIGear, rescale_slope, rescale_intercept, window_center, window_width, gamma);
        }

        public unsafe static int MED_DCM_DS_Rescale_get(uint hIGear, double* lpRescale_Slope, double* lpRescale_Intercept, out bool lpFound)
        {
            // The out flag is forwarded with out, so the caller sees whatever the native side
            // reports, and the two doubles go back through the pointers.
            return MED_DCM_DS_Rescale_get_A("MED.MED_DCM_DS_Rescale_get", hIGear, lpRescale_Slope, lpRescale_Intercept, out lpFound);
        }

        public unsafe static int MED_DCM_DS_Window_Level_get(uint hIGear, int* lpWindow_Width, int* lpWindow_Center, out bool lpFound)
        {
            // Width comes before center here, the reverse of the window_center then window_width
            // order used by the contrast wrappers.
            return MED_DCM_DS_Window_Level_get_A("MED.MED_DCM_DS_Window_Level_get", hIGear, lpWindow_Width, lpWindow_Center, out lpFound);
        }

        public static int MED_IP_normalize(uint hIGear, long lMin)
        {
            // The 64-bit long is forwarded as declared in the private import.
            return MED_IP_normalize_A("MED.MED_IP_normalize", hIGear, lMin);
        }

        public static int MED_DCM_DS_create(uint hIGear, int Transfer_syntax)
        {
            // MED_DCM_DS_destroy below takes the same handle through the same dispatcher.
            return MED_DCM_DS_create_A("MED.MED_DCM_DS_create", hIGear, Transfer_syntax);
        }

        public static int MED_DCM_DS_destroy(uint hIGear)
        {
            // Needs only the handle besides the extension name.
            return MED_DCM_DS_destroy_A("MED.MED_DCM_DS_destroy", hIGear);
        }
    }
}
