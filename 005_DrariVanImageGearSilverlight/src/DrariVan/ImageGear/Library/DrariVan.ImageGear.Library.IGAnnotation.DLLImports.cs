/*
 * Exposes the annotation routines of a native imaging library to managed code as static methods on
 * one class. Two toolbar routines are imported directly from the GUI library. Every other routine
 * goes through a single generic dispatcher export in the core library, which takes the qualified
 * routine name as its first ANSI string argument, followed by that routine's own parameters. Each
 * private extern fixes the argument layout for one routine, and its public wrapper supplies the
 * name string, so callers pass only the remaining arguments. No wrapper checks results or keeps
 * state: each returns the native Int32 status unchanged, and image handles, mark indexes and
 * buffers stay with the caller.
 */
using System;
using System.Runtime.InteropServices;

namespace DrariVan.ImageGear.Library
{
    /// <summary>
    /// IGARTLib - Inherits from IGBase and defines all the methods related to ImageGear Annotation APIs.
    /// </summary>
    public class IGARTLib : IGBase
    {
        private const String ARTLibName = "igart15d.DLL";
        /// <summary>
        /// The GUI library is named without a path, so the loader finds it through the normal DLL
        /// search order when one of its imports is first called. If the library cannot be found,
        /// that call throws DllNotFoundException instead of returning a status code.
        /// </summary>
        private const String ARTGuiLibName = "igartgui15d.dll";

        #region Defines

        /// <summary>
        /// Block names are fixed eight-character identifiers, and the shorter ones are padded with
        /// NUL characters to reach eight. For example, "OiGroup" gets one NUL and "OiDIB" gets
        /// three. The block routines take names as Byte[], so convert these strings to bytes with
        /// all eight characters kept, padding included.
        /// </summary>
        public const String ART_BLOCK_ANODAT = @"OiAnoDat";
        public const String ART_BLOCK_ANTEXT = @"OiAnText";
        public const String ART_BLOCK_FILNAM = @"OiFilNam";
        public const String ART_BLOCK_DIB = "OiDIB\0\0\0";
        /// <summary>
        /// Differs from ART_BLOCK_DIB only in letter case, so the two produce different byte
        /// sequences, and any comparison against them must be case-sensitive.
        /// </summary>
        public const String ART_BLOCK_DIB_OLD = "OiDib\0\0\0";
        public const String ART_BLOCK_GROUP = "OiGroup\0";
        public const String ART_BLOCK_INDEX = "OiIndex\0";
        #endregion
        #region GUI toolbar and callback func.
        /// <summary>
        /// This function creates a toolbar window that contains all of the available GUI annotation tools.
        /// </summary>
        /// <param name="hwndParent">parent window handle.</param>
        /// <param name="x">initial x coordinate.</param>
        /// <param name="y">initial y coordinate.</param>
        /// <param name="phwndToolBar">A pointer to a handle of the created toolbar.</param>
        /// <returns>Returns one of IGErrors.</returns>
        [DllImport(ARTGuiLibName)]
        public static extern Int32 ART_GUI_toolbar_create(IntPtr hwndParent, Int32 x, Int32 y, ref IntPtr phwndToolBar);

        /// <summary>
        /// When this delegate is passed to native code, the runtime turns it into a function
        /// pointer that does not keep the delegate alive. The caller must hold a reference to the
        /// delegate instance for as long as the toolbar may call it, or the collector can reclaim
        /// it. Its bool result is marshaled as a four-byte Windows BOOL by default.
        /// </summary>
        public unsafe delegate bool    LPFNART_GUI_CALLBACKFUNC(void* lpPrivate, uint dwButtonID, uint nReason);

        /// <summary>
        /// This function registers a callback function for a given button in the toolbar window.
        /// </summary>
        /// <param name="hwndToolBar">handle of the toolbar that was created.</param>
        /// <param name="nCallback">button identifier.</param>
        /// <param name="lpfnCallback">Pointer to the callback function. You can check the return value of this function to determine whether to continue normal toolbar button behavior.</param>
        /// <param name="lpPrivate">Reserved; must be NULL.</param>
        /// <returns>Returns one of IGErrors.</returns>
        [DllImport(ARTGuiLibName)]
        public unsafe static extern Int32 ART_GUI_toolbar_CB_register(IntPtr hwndToolBar, UInt32 nCallback, LPFNART_GUI_CALLBACKFUNC lpfnCallback, void* lpPrivate);
        #endregion
        #region Mark/Block

        /// <summary>
        /// The imports from here on bind the same export, IG_comm_function_call. The first argument
        /// names the routine to run, and the rest of the managed signature decides what is passed
        /// after it. The export cannot check those arguments against the named routine, so the
        /// declared types and order in each extern must match that routine exactly. CharSet.Ansi
        /// with LPStr sends the name as a NUL-terminated ANSI string.
        /// </summary>
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_mark_create_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension,    UInt32 hIGear, ref ART_MARK_ATTRIBUTES lpMarkAttr, ref UInt32 lpMarkIndex);
        /// <summary>
        /// The attributes go by reference, so the routine receives the address of the caller's
        /// struct. lpMarkIndex is also by reference, so the routine can write the new mark's index
        /// into the caller's variable. The other mark wrappers then take that index to address the
        /// mark.
        /// </summary>
        public static  Int32 ART_mark_create(UInt32 hIGear, ref ART_MARK_ATTRIBUTES lpMarkAttr, ref UInt32 lpMarkIndex) {
            return ART_mark_create_A("ART.ART_mark_create", hIGear, ref lpMarkAttr, ref lpMarkIndex);
        }

        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_mark_block_create_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, UInt32 lpMarkIndex, Byte[] lpBlockName, IntPtr lpBlockData, UInt32 dwBlockSize);
        /// <summary>
        /// Attaches raw data to one mark. lpBlockData points to dwBlockSize bytes that the caller
        /// has allocated and filled, and lpBlockName holds one of the eight-character names. A
        /// Byte[] is blittable, so the marshaler pins it and passes a pointer to its first element
        /// for the duration of the call.
        /// </summary>
        public static  Int32 ART_mark_block_create(UInt32 hIGear, UInt32 lpMarkIndex, Byte[] lpBlockName, IntPtr lpBlockData, UInt32 dwBlockSize) {
            return ART_mark_block_create_A("ART.ART_mark_block_create", hIGear, lpMarkIndex, lpBlockName, lpBlockData, dwBlockSize);
        }

        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_GUI_mark_paint_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, UInt32 dwGrpID, UInt32 lpMarkIndex, IntPtr hWnd, Int32 fDraw);
        /// <summary>
        /// fDraw is an Int32 flag rather than a bool, so pass 0 or nonzero. The wrapper's
        /// hMarkIndex is forwarded in the mark index position of the extern.
        /// </summary>
        public static  Int32 ART_GUI_mark_paint(UInt32 hIGear, UInt32 dwGrpID, UInt32 hMarkIndex, IntPtr hWnd, Int32 fDraw) {
            return ART_GUI_mark_paint_A("ART.ART_GUI_mark_paint", hIGear, dwGrpID, hMarkIndex, hWnd, fDraw);
        }

        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_GUI_cursor_query_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, UInt32 dwGrpID, IntPtr hWnd, UInt32 nUserMode, ref AT_POINT lpPoint, ref IntPtr hCursor, IntPtr nMode);
        /// <summary>
        /// lpPoint and hCursor both go by reference, so the routine gets the addresses of the
        /// caller's variables and can write through them. That is how a cursor handle can come back
        /// while the method result stays a status code. nMode is a raw pointer-sized value, and
        /// IntPtr.Zero sends a null.
        /// </summary>
        public static  Int32 ART_GUI_cursor_query(UInt32 hIGear, UInt32 dwGrpID, IntPtr hWnd, UInt32 nUserMode, ref AT_POINT lpPoint, ref IntPtr hCursor, IntPtr nMode) {
            return ART_GUI_cursor_query_A("ART.ART_GUI_cursor_query", hIGear, dwGrpID, hWnd, nUserMode, ref lpPoint, ref hCursor, nMode);
        }        
        
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_GUI_interaction_process_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, UInt32 dwGrpID, IntPtr hWnd, UInt32 nMessage, UInt32 nUserMode, ref AT_POINT lpPoint);
        /// <summary>
        /// Forwards one window message, given as nMessage with nUserMode and a point, to the
        /// routine for the given window and group. lpPoint is passed by address, so the routine
        /// reads the caller's own variable rather than a copy made by the wrapper.
        /// </summary>
        public static  Int32 ART_GUI_interaction_process(UInt32 hIGear, UInt32 dwGrpID, IntPtr hWnd, UInt32 nMessage, UInt32 nUserMode, ref AT_POINT lpPoint) {
            return ART_GUI_interaction_process_A("ART.ART_GUI_interaction_process", hIGear, dwGrpID, hWnd, nMessage, nUserMode, ref lpPoint);
        }        
        
        //[IG_ART_edit_copy]
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_edit_copy_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, ref UInt32 lpMarkIndex, UInt32 dwMarkCount);
        /// <summary>
        /// lpMarkIndex is a single ref UInt32, so it passes the address of one value. To copy
        /// several marks, pass ref to the first element of a UInt32 array and set dwMarkCount to
        /// the array's length, for example ref indexes[0] with 3 for a three-element array. The
        /// element is pinned for the call, so the routine can read the following elements from
        /// contiguous memory.
        /// </summary>
        public static  Int32 ART_edit_copy(UInt32 hIGear, ref UInt32 lpMarkIndex, UInt32 dwMarkCount) {
            return ART_edit_copy_A("ART.ART_edit_copy", hIGear, ref lpMarkIndex, dwMarkCount);
        }

        //[IG_ART_edit_cut]
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_edit_cut_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, ref UInt32 lpMarkIndex, UInt32 dwMarkCount);
        /// <summary>
        /// Uses the same address-plus-count layout as ART_edit_copy, so several marks are passed as
        /// ref to the first array element with their count.
        /// </summary>
        public static  Int32 ART_edit_cut(UInt32 hIGear, ref UInt32 lpMarkIndex, UInt32 dwMarkCount) {
            return ART_edit_cut_A("ART.ART_edit_cut", hIGear, ref lpMarkIndex, dwMarkCount);
        }        
        
        //[IG_ART_edit_paste]
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_edit_paste_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, IntPtr hWnd, UInt32 dwGrpID);
        /// <summary>
        /// Takes no mark indexes; apart from the image handle, the routine receives only the target
        /// window and group.
        /// </summary>
        public static  Int32 ART_edit_paste(UInt32 hIGear, IntPtr hWnd, UInt32 dwGrpID) {
            return ART_edit_paste_A("ART.ART_edit_paste", hIGear, hWnd, dwGrpID);
        }        
        
        //[IG_ART_mark_delete]
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_mark_delete_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, UInt32 hMarkIndex);
        /// <summary>
        /// Takes one index by value, unlike the cut and copy wrappers, which take an address and a
        /// count.
        /// </summary>
        public static  Int32 ART_mark_delete(UInt32 hIGear, UInt32 hMarkIndex) {
            return ART_mark_delete_A("ART.ART_mark_delete", hIGear, hMarkIndex);
        }

        //[IG_ART_mark_selected_first]
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_mark_selected_first_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, ref UInt32 lpMarkIndex);
        /// <summary>
        /// Pairs with ART_mark_selected_next to walk the selected marks. Call this first, then call
        /// next with the same variable. Both pass the variable's address, so each call can replace
        /// the index the caller holds.
        /// </summary>
        public static  Int32 ART_mark_selected_first(UInt32 hIGear, ref UInt32 lpMarkIndex) {
            return ART_mark_selected_first_A("ART.ART_mark_selected_first", hIGear, ref lpMarkIndex);
        }

        //[IG_ART_mark_selected_next]
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_mark_selected_next_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, ref UInt32 lpMarkIndex);
        public static  Int32 ART_mark_selected_next(UInt32 hIGear, ref UInt32 lpMarkIndex) {
            return ART_mark_selected_next_A("ART.ART_mark_selected_next", hIGear, ref lpMarkIndex);
        }

        //[IG_ART_mark_select_count]
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_mark_select_count_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, ref UInt32 lpSelected);
        /// <summary>
        /// The count travels through lpSelected, while the returned Int32 is only the status. A
        /// caller should check the status first and then read the count from its variable.
        /// </summary>
        public static  Int32 ART_mark_select_count(UInt32 hIGear, ref UInt32 lpSelected) {
            return ART_mark_select_count_A("ART.ART_mark_select_count", hIGear, ref lpSelected);
        }

        //[IG_ART_edit_undo]
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_edit_undo_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear);
        /// <summary>
        /// Takes only the image handle; the undo state it acts on is not passed from managed code.
        /// </summary>
        public static  Int32 ART_edit_undo(UInt32 hIGear) {
            return ART_edit_undo_A("ART.ART_edit_undo", hIGear);
        }        
        
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_edit_undo_count_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, ref Int32 lpUndoCount);
        /// <summary>
        /// The undo count uses a signed Int32, while ART_mark_select_count uses UInt32. The
        /// caller's variable must have the exact declared type, because ref passes the address of
        /// that managed type.
        /// </summary>
        public static  Int32 ART_edit_undo_count(UInt32 hIGear, ref Int32 lpUndoCount) {
            return ART_edit_undo_count_A("ART.ART_edit_undo_count", hIGear, ref lpUndoCount);
        }        
        
        //[IG_ART_edit_undo_record]
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_edit_undo_record_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, Int32 fRecord);
        /// <summary>
        /// fRecord is an Int32 flag, so pass 0 or nonzero, as with ART_edit_undo_enable below.
        /// </summary>
        public static  Int32 ART_edit_undo_record(UInt32 hIGear, Int32 fRecord) {
            return ART_edit_undo_record_A("ART.ART_edit_undo_record", hIGear, fRecord);
        }        
        
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_GUI_tool_set_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, ref ART_MARK_ATTRIBUTES lpMarkAttr);
        /// <summary>
        /// Passes a mark attribute struct by address, using the same ART_MARK_ATTRIBUTES layout
        /// that ART_mark_create takes.
        /// </summary>
        public static  Int32 ART_GUI_tool_set(UInt32 hIGear, ref ART_MARK_ATTRIBUTES lpMarkAttr) {
            return ART_GUI_tool_set_A("ART.ART_GUI_tool_set", hIGear, ref lpMarkAttr);
        }
        
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_global_block_create_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, Byte[] lpBlockName, IntPtr lpBlockData, UInt32 dwBlockSize);
        /// <summary>
        /// Uses the same name, data pointer and size layout as ART_mark_block_create but has no
        /// mark index, so the block is not attached to a single mark.
        /// </summary>
        public static  Int32 ART_global_block_create(UInt32 hIGear, Byte[] lpBlockName, IntPtr lpBlockData, UInt32 dwBlockSize) {
            return ART_global_block_create_A("ART.ART_global_block_create", hIGear, lpBlockName, lpBlockData, dwBlockSize);
        }
        
        //[IG_ART_mark_count]
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_mark_count_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, ref Int32 lpMarkCount);
        /// <summary>
        /// The mark count arrives through lpMarkCount as a signed Int32; the returned value is the
        /// status.
        /// </summary>
        public static  Int32 ART_mark_count(UInt32 hIGear, ref Int32 lpMarkCount) {
            return ART_mark_count_A("ART.ART_mark_count", hIGear, ref lpMarkCount);
        }
        
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_mark_first_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, ref UInt32 lpMarkIndex, ref ART_MARK_ATTRIBUTES lpMarkAttr);
        /// <summary>
        /// Starts a walk over all marks: call ART_mark_first, then ART_mark_next repeatedly with
        /// the same index variable. Each call passes the index and attribute struct by address, so
        /// the routine can advance the index and write the current mark's attributes into the
        /// caller's struct.
        /// </summary>
        public static  Int32 ART_mark_first(UInt32 hIGear, ref UInt32 lpMarkIndex, ref ART_MARK_ATTRIBUTES lpMarkAttr) {
            return ART_mark_first_A("ART.ART_mark_first", hIGear, ref lpMarkIndex, ref lpMarkAttr);
        }
        
        /// <summary>
        /// Second binding of the same routine, with a raw pointer in place of the ref struct. A
        /// caller can then pass IntPtr.Zero to send a null when it does not need the attributes, or
        /// a buffer it manages itself. The name string is the same, so both overloads reach one
        /// native routine.
        /// </summary>
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_mark_first_B([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, ref UInt32 lpMarkIndex, IntPtr lpMarkAttr);
        /// <summary>
        /// Overload resolution picks this method when the third argument is an IntPtr rather than a
        /// ref ART_MARK_ATTRIBUTES variable.
        /// </summary>
        public static  Int32 ART_mark_first(UInt32 hIGear, ref UInt32 lpMarkIndex, IntPtr lpMarkAttr) {
            return ART_mark_first_B("ART.ART_mark_first", hIGear, ref lpMarkIndex, lpMarkAttr);
        }
        
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_mark_next_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, ref UInt32 lpMarkIndex, ref ART_MARK_ATTRIBUTES lpMarkAttr);
        public static  Int32 ART_mark_next(UInt32 hIGear, ref UInt32 lpMarkIndex, ref ART_MARK_ATTRIBUTES lpMarkAttr) {
            return ART_mark_next_A("ART.ART_mark_next", hIGear, ref lpMarkIndex, ref lpMarkAttr);
               }
        
        /// <summary>
        /// Raw-pointer binding of the next step, matching the IntPtr overload of ART_mark_first, so
        /// both steps of a walk can skip attributes with IntPtr.Zero.
        /// </summary>
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_mark_next_B([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, ref UInt32 lpMarkIndex, IntPtr lpMarkAttr);
        public static  Int32 ART_mark_next(UInt32 hIGear, ref UInt32 lpMarkIndex, IntPtr lpMarkAttr) {
            return ART_mark_next_B("ART.ART_mark_next", hIGear, ref lpMarkIndex, lpMarkAttr);
        }
        
        //[IG_ART_mark_select]
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_mark_select_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, UInt32 lpMarkIndex, Int32 fSelect);
        /// <summary>
        /// fSelect is an Int32 flag, so pass 0 or nonzero. The index goes by value, and the current
        /// selection can be read back with ART_mark_select_count and the selected-mark walk.
        /// </summary>
        public static  Int32 ART_mark_select(UInt32 hIGear, UInt32 lpMarkIndex, Int32 fSelect) {
            return ART_mark_select_A("ART.ART_mark_select", hIGear, lpMarkIndex, fSelect);
        }
        
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_mark_query_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, UInt32 lpMarkIndex, ref ART_MARK_ATTRIBUTES lpMarkAttr);
        /// <summary>
        /// Passes the caller's struct by address, so the routine can fill it with the mark's
        /// attributes. A caller can query, change fields, and hand the same struct to
        /// ART_mark_modify.
        /// </summary>
        public static  Int32 ART_mark_query(UInt32 hIGear, UInt32 lpMarkIndex, ref ART_MARK_ATTRIBUTES lpMarkAttr) {
            return ART_mark_query_A("ART.ART_mark_query", hIGear, lpMarkIndex, ref lpMarkAttr);
        }
        
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_mark_modify_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, UInt32 lpMarkIndex, ref ART_MARK_ATTRIBUTES lpMarkAttr);
        /// <summary>
        /// Sends the caller's struct by address for the given index; it takes the same
        /// ART_MARK_ATTRIBUTES layout that ART_mark_query fills.
        /// </summary>
        public static  Int32 ART_mark_modify(UInt32 hIGear, UInt32 lpMarkIndex, ref ART_MARK_ATTRIBUTES lpMarkAttr) {
            return ART_mark_modify_A("ART.ART_mark_modify", hIGear, lpMarkIndex, ref lpMarkAttr);
        }
        
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_mark_block_query_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, UInt32 lpMarkIndex, Byte[] lpBlockName, IntPtr lpBlockData, ref UInt32 dwBlockSize);
        /// <summary>
        /// dwBlockSize goes by reference, so the routine gets the caller's size variable and can
        /// update it. The buffer at lpBlockData should be at least as large as the value passed in,
        /// because the routine receives only the pointer and that number.
        /// </summary>
        public static  Int32 ART_mark_block_query(UInt32 hIGear, UInt32 lpMarkIndex, Byte[] lpBlockName, IntPtr lpBlockData, ref UInt32 dwBlockSize) {
            return ART_mark_block_query_A("ART.ART_mark_block_query", hIGear, lpMarkIndex, lpBlockName, lpBlockData, ref dwBlockSize);
        }
        
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_mark_block_delete_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, UInt32 lpMarkIndex, Byte[] lpBlockName);
        /// <summary>
        /// Identifies the block by its eight-byte name array together with the mark index; nothing
        /// else selects it.
        /// </summary>
        public static  Int32 ART_mark_block_delete(UInt32 hIGear, UInt32 lpMarkIndex, Byte[] lpBlockName) {
            return ART_mark_block_delete_A("ART.ART_mark_block_delete", hIGear, lpMarkIndex, lpBlockName);
        }
        
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_mark_block_first_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, UInt32 lpMarkIndex, Byte[] lpBlockName);
        /// <summary>
        /// Walks the blocks of one mark together with ART_mark_block_next. lpBlockName is pinned
        /// for the call, so anything the routine writes into it is visible in the caller's array
        /// afterwards. Size the array to hold the eight-character names.
        /// </summary>
        public static  Int32 ART_mark_block_first(UInt32 hIGear, UInt32 lpMarkIndex, Byte[] lpBlockName) {
            return ART_mark_block_first_A("ART.ART_mark_block_first", hIGear, lpMarkIndex, lpBlockName);
        }
        
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_mark_block_next_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, UInt32 lpMarkIndex, Byte[] lpBlockName);
        /// <summary>
        /// Uses the same pinned name array as ART_mark_block_first; reuse that array so each step
        /// can work from the previous name.
        /// </summary>
        public static  Int32 ART_mark_block_next(UInt32 hIGear, UInt32 lpMarkIndex, Byte[] lpBlockName) {
            return ART_mark_block_next_A("ART.ART_mark_block_next", hIGear, lpMarkIndex, lpBlockName);
        }
        
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_group_select_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, [MarshalAs(UnmanagedType.LPStr)] String _szGroupName, Int32 fDraw);
        /// <summary>
        /// Group names are sent as NUL-terminated ANSI strings, so characters outside the system
        /// code page are replaced during conversion. fDraw is an Int32 flag.
        /// </summary>
        public static  Int32 ART_group_select(UInt32 hIGear, String _szGroupName, Int32 fDraw) {
            return ART_group_select_A("ART.ART_group_select", hIGear, _szGroupName, fDraw);
        }
        
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_group_visible_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, [MarshalAs(UnmanagedType.LPStr)] String _szGroupName, Int32 _fVisible);
        /// <summary>
        /// _fVisible is an Int32 flag, so pass 0 or nonzero; the group is identified only by its
        /// ANSI name.
        /// </summary>
        public static  Int32 ART_group_visible(UInt32 hIGear, String _szGroupName, Int32 _fVisible) {
            return ART_group_visible_A("ART.ART_group_visible", hIGear, _szGroupName, _fVisible);
        }
        
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_group_delete_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, [MarshalAs(UnmanagedType.LPStr)] String _szGroupName);
        /// <summary>
        /// Identifies the group by name alone, with no draw flag or window handle.
        /// </summary>
        public static  Int32 ART_group_delete(UInt32 hIGear, String _szGroupName) {
            return ART_group_delete_A("ART.ART_group_delete", hIGear, _szGroupName);
        }
        #endregion
        #region Option
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_file_export_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, [MarshalAs(UnmanagedType.LPStr)] String FileName, UInt32 dwPageNumber, Boolean fReplace);
        /// <summary>
        /// fReplace is a Boolean without a MarshalAs attribute, so it is marshaled as a four-byte
        /// Windows BOOL. That is the same size as the Int32 flags used elsewhere. dwPageNumber
        /// selects the page of the file named by the ANSI FileName.
        /// </summary>
        public static  Int32 ART_file_export(UInt32 hIGear, String FileName, UInt32 dwPageNumber, Boolean fReplace) {
            return ART_file_export_A("ART.ART_file_export", hIGear, FileName, dwPageNumber, fReplace);
        }
        
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private unsafe static extern Int32 ART_control_option_set_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, UInt32 nOption, void* lpValue);
        /// <summary>
        /// lpValue is untyped, and the type it points to depends on nOption, so the caller picks
        /// and provides storage of the right type. For example, take the address of a local with
        /// &amp;value inside an unsafe block. Callers need unsafe code enabled.
        /// </summary>
        public unsafe static  Int32 ART_control_option_set(UInt32 hIGear, UInt32 nOption, void* lpValue) {
            return ART_control_option_set_A("ART.ART_control_option_set",hIGear,nOption,lpValue);
        }
        
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private unsafe static extern Int32 ART_control_option_get_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, UInt32 nOption, void* lpValue);
        /// <summary>
        /// The routine receives only lpValue, so the memory it points to must be large enough for
        /// whatever value the chosen option uses. The caller reads the value from that memory after
        /// a successful status.
        /// </summary>
        public unsafe static  Int32 ART_control_option_get(UInt32 hIGear, UInt32 nOption, void* lpValue) {
            return ART_control_option_get_A("ART.ART_control_option_get", hIGear, nOption, lpValue);
        }
        
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_file_import_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, IntPtr hWnd, UInt32 nGrpID, [MarshalAs(UnmanagedType.LPStr)] String FileName, UInt32 dwPageNumber);
        /// <summary>
        /// Imports into a specific window and group, taking an ANSI file name and a page number,
        /// the counterpart of the arguments ART_file_export takes.
        /// </summary>
        public static  Int32 ART_file_import(UInt32 hIGear, IntPtr hWnd, UInt32 nGrpID, String FileName, UInt32 dwPageNumber) {
            return ART_file_import_A("ART.ART_file_import", hIGear, hWnd, nGrpID, FileName, dwPageNumber);
        }
        
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private unsafe static extern Int32 ART_image_burn_in_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, IntPtr hWnd, UInt32 nGrpID, UInt32 nOptions, [MarshalAs(UnmanagedType.LPStr)] String GroupName, UInt32* lpMarkIndex, UInt32 nMarkCount);
        /// <summary>
        /// lpMarkIndex is a raw pointer to nMarkCount indexes. Unlike the ref parameters, the
        /// marshaler pins nothing here, so a managed array must be held with a fixed statement for
        /// the whole call. For example, use fixed (UInt32* p = indexes) and pass p with
        /// indexes.Length.
        /// </summary>
        public  unsafe static  Int32 ART_image_burn_in(UInt32 hIGear, IntPtr hWnd, UInt32 nGrpID, UInt32 nOptions, String GroupName, UInt32* lpMarkIndex, UInt32 nMarkCount) {
            return ART_image_burn_in_A("ART.ART_image_burn_in", hIGear, hWnd, nGrpID, nOptions, GroupName, lpMarkIndex, nMarkCount);
           }
        #endregion
        #region [IG_ART_edit_undo_enable]
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_edit_undo_clear_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear);
        /// <summary>
        /// Takes only the image handle, like ART_edit_undo, and can be paired with
        /// ART_edit_undo_count to confirm the result.
        /// </summary>
        public static  Int32 ART_edit_undo_clear(UInt32 hIGear) {
            return ART_edit_undo_clear_A("ART.ART_edit_undo_clear", hIGear);
        }
        
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_rotation_angle_set_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, UInt32 nAngle);
        /// <summary>
        /// The angle is an unsigned value passed as is; the wrapper neither checks nor normalizes
        /// it.
        /// </summary>
        public static  Int32 ART_rotation_angle_set(UInt32 hIGear, UInt32 nAngle) {
            return ART_rotation_angle_set_A("ART.ART_rotation_angle_set", hIGear, nAngle);
        }
        
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_rotation_angle_get_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, ref UInt32 lpnAngle);
        /// <summary>
        /// Reads the angle back through lpnAngle by reference; the return value is only the status.
        /// </summary>
        public static  Int32 ART_rotation_angle_get(UInt32 hIGear, ref UInt32 lpnAngle) {
            return ART_rotation_angle_get_A("ART.ART_rotation_angle_get", hIGear, ref lpnAngle);
        }
        #endregion
        #region Memory
        
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_memory_export_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, IntPtr lpMem, UInt32 dwSize);
        /// <summary>
        /// The caller owns the lpMem buffer and its dwSize. A caller can learn the needed size from
        /// ART_memory_export_size_calc, allocate that many bytes, for example with
        /// Marshal.AllocHGlobal, pass the pointer and size here, and free the buffer afterwards.
        /// </summary>
        public static  Int32 ART_memory_export(UInt32 hIGear, IntPtr lpMem, UInt32 dwSize) {
            return ART_memory_export_A("ART.ART_memory_export", hIGear, lpMem, dwSize);
        }
        
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_memory_import_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, IntPtr hWnd, UInt32 nGrpID, IntPtr lpMem);
        /// <summary>
        /// Receives only a pointer and no size, so the buffer must hold complete data of the form
        /// ART_memory_export writes. It is imported into the given window and group.
        /// </summary>
        public static  Int32 ART_memory_import(UInt32 hIGear, IntPtr hWnd, UInt32 nGrpID, IntPtr lpMem) {
            return ART_memory_import_A("ART.ART_memory_import", hIGear, hWnd, nGrpID, lpMem);
        }
        
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_memory_export_size_calc_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, ref UInt32 lpdwSize);
        /// <summary>
        /// Writes the byte count into the caller's lpdwSize variable, which is the size to allocate
        /// before calling ART_memory_export.
        /// </summary>
        public static  Int32 ART_memory_export_size_calc(UInt32 hIGear, ref UInt32 lpdwSize) {
            return ART_memory_export_size_calc_A("ART.ART_memory_export_size_calc", hIGear, ref lpdwSize);
        }
        #endregion
        #region[IG_ART_mark_block_create_ex]
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_mark_block_create_ex_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, IntPtr _hWnd, UInt32 nGrpID, UInt32 lpMarkIndex, Byte[] lpBlockName, IntPtr lpBlockData, UInt32 dwBlockSize);
        /// <summary>
        /// Takes the same name, data and size arguments as ART_mark_block_create, with a window
        /// handle and group id added before the mark index.
        /// </summary>
        public static  Int32 ART_mark_block_create_ex(UInt32 hIGear, IntPtr _hWnd, UInt32 nGrpID, UInt32 lpMarkIndex, Byte[] lpBlockName, IntPtr lpBlockData, UInt32 dwBlockSize) {
            return ART_mark_block_create_ex_A("ART.ART_mark_block_create_ex", hIGear, _hWnd, nGrpID, lpMarkIndex, lpBlockName, lpBlockData, dwBlockSize);
           }
        #endregion
        [DllImport("igcore15d.dll", EntryPoint = "IG_comm_function_call", CharSet = CharSet.Ansi)]
        private static extern Int32 ART_edit_undo_enable_A([MarshalAs(UnmanagedType.LPStr)] String lpszExtension, UInt32 hIGear, Int32 fEnable);
        /// <summary>
        /// fEnable is an Int32 flag, so pass 0 or nonzero. The other undo wrappers pass the same
        /// image handle, so they all address one image's undo state.
        /// </summary>
        public static  Int32 ART_edit_undo_enable(UInt32 hIGear, Int32 fEnable) {
            return ART_edit_undo_enable_A("ART.ART_edit_undo_enable", hIGear, fEnable);
        }
    }
}
