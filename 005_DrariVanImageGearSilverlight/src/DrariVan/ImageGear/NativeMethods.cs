/*
 * Lets managed code load, walk, edit and save DICOM data through a native imaging library.
 * Licensing calls bind to their own exports, while every private MED import binds to one
 * dispatcher export and passes, as its first argument, the name of the routine to run. Each public
 * wrapper supplies that name ("MED." plus the routine name) and forwards the other arguments,
 * returning the native status code unchanged. A load call yields a uint handle that the data-set
 * calls then take; the curr_ calls name no element, so they act on whatever position move_first,
 * move_next or move_find last set for that handle. The insert helpers that take no size work out
 * the byte count from the array element size, or encode strings as Shift_JIS.
 */
using Microsoft.Win32.SafeHandles;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace DrariVan.ImageGear {
	public static class NativeMethods {
		/// <summary>
		/// Native library that every import binds to; it has to be loadable at the first call into
		/// this class.
		/// </summary>
		private const string _DllLocation = "igcore15d.dll";
		/// <summary>
		/// Every MED import uses this one exported symbol with a different parameter list, so each
		/// private declaration must match the signature of the routine named by its wrapper's entry
		/// string.
		/// </summary>
		private const string _CommEntryPoint = "IG_comm_function_call";
		/// <summary>
		/// Prepended to the routine name, so the load wrapper sends "MED.MED_DCM_load_DICOM" as the
		/// first argument.
		/// </summary>
		private const string _DllFunctionPrefix = "MED.";

		#region Subset of MED calls to make DLL work; these need to be manually converted if the list becomes insuffecient

		/// <summary>
		/// Bound by its own exported name, not through the dispatcher, and returns enumIGErrors
		/// rather than a raw int.
		/// </summary>
		[DllImport(_DllLocation)]
		public static extern enumIGErrors IG_lic_solution_name_set([MarshalAs(UnmanagedType.LPStr)] string SolutionName);

		/// <summary>
		/// The four 32-bit key parts go by value; nothing is returned, so this call reports no
		/// failure.
		/// </summary>
		[DllImport(_DllLocation)]
		public static extern void IG_lic_solution_key_set(uint dwKey1, uint dwKey2, uint dwKey3, uint dwKey4);

		[DllImport(_DllLocation)]
		public static extern int IG_lic_OEM_license_key_set([MarshalAs(UnmanagedType.LPStr)] string LicenseKey);


		/// <summary>
		/// lphIGear receives the handle that every later call taking hIGear uses.
		/// </summary>
		[DllImport(_DllLocation, EntryPoint = _CommEntryPoint, CharSet = CharSet.Ansi)]
		private static extern int MED_DCM_load_DICOM_A([MarshalAs(UnmanagedType.LPStr)] string lpEntryName, [MarshalAs(UnmanagedType.LPStr)] string lpszFileName, out uint lphIGear, enumIGMedTS nSyntax, uint page_number); // from MED_DCM.h

		/// <summary>
		/// lpszFileName has no MarshalAs, but CharSet.Ansi still marshals it as an ANSI string;
		/// each bool is marshalled as a 4-byte Win32 BOOL.
		/// </summary>
		[DllImport(_DllLocation, EntryPoint = _CommEntryPoint, CharSet = CharSet.Ansi)]
		private static extern int MED_DCM_save_DICOM_A([MarshalAs(UnmanagedType.LPStr)] string lpEntryName, string lpszFileName, uint hIGear, enumIGMedTS nSyntax, [MarshalAs(UnmanagedType.Bool)] bool bIncludeGroupLengths, [MarshalAs(UnmanagedType.Bool)] bool bSaveAsPart10, enumIGMedPlanarConfig nPlanarConfiguration, [MarshalAs(UnmanagedType.Bool)] bool bInludeSmallestLargest, uint nJPEGQuality, uint lReserved); // from MED_DCM.h

		/// <summary>
		/// The SafeFileHandle is passed as its underlying OS handle and kept from being released
		/// while the call runs; lOffset is passed as given.
		/// </summary>
		[DllImport(_DllLocation, EntryPoint = _CommEntryPoint, CharSet = CharSet.Ansi)]
		private static extern int MED_DCM_load_DICOM_FD_A([MarshalAs(UnmanagedType.LPStr)] string lpEntryName, SafeFileHandle fd, int lOffset, out uint lphIGear, enumIGMedTS nSyntax, uint page_number); // from MED_DCM.h

		[DllImport(_DllLocation, EntryPoint = _CommEntryPoint, CharSet = CharSet.Ansi)]
		private static extern int MED_DCM_save_DICOM_FD_A([MarshalAs(UnmanagedType.LPStr)] string lpEntryName, SafeFileHandle fd, uint hIGear, enumIGMedTS nSyntax, [MarshalAs(UnmanagedType.Bool)] bool bIncludeGroupLengths, [MarshalAs(UnmanagedType.Bool)] bool bSaveAsPart10, enumIGMedPlanarConfig nPlanarConfiguration, [MarshalAs(UnmanagedType.Bool)] bool bInludeSmallestLargest, uint nJPEGQuality, uint lReserved); // from MED_DCM.h

		/// <summary>
		/// lpExists comes back as a 4-byte BOOL and is converted to a managed bool.
		/// </summary>
		[DllImport(_DllLocation, EntryPoint = _CommEntryPoint, CharSet = CharSet.Ansi)]
		private static extern int MED_DCM_DS_exists_A([MarshalAs(UnmanagedType.LPStr)] string lpEntryName, uint hIGear, [MarshalAs(UnmanagedType.Bool)] out bool lpExists); // from MED_DCM.h

		/// <summary>
		/// On return the out values describe the element now current: tag, VR, length, nesting
		/// level and item count.
		/// </summary>
		[DllImport(_DllLocation, EntryPoint = _CommEntryPoint, CharSet = CharSet.Ansi)]
		private static extern int MED_DCM_DS_move_first_A([MarshalAs(UnmanagedType.LPStr)] string lpEntryName, uint hIGear, enumIGMedLevelOption level_op, out enumDcmTag lpTag, out enumIGMedVR lpVR, out uint lpVL, out uint lpLevel, out uint lpItem_count); // from MED_DCM.h

		/// <summary>
		/// Returns the same fields as move_first plus lpNumRemaining, which a caller can use to end
		/// a walk.
		/// </summary>
		[DllImport(_DllLocation, EntryPoint = _CommEntryPoint, CharSet = CharSet.Ansi)]
		private static extern int MED_DCM_DS_move_next_A([MarshalAs(UnmanagedType.LPStr)] string lpEntryName, uint hIGear, enumIGMedLevelOption level_op, out enumDcmTag lpTag, out enumIGMedVR lpVR, out uint lpVL, out uint lpLevel, out uint lpItem_count, out int lpNumRemaining); // from MED_DCM.h

		/// <summary>
		/// The native routine writes into the StringBuilder's buffer; size_of_lpstring tells it
		/// that buffer's size, so it should not exceed the builder's capacity.
		/// </summary>
		[DllImport(_DllLocation, EntryPoint = _CommEntryPoint, CharSet = CharSet.Ansi)]
		private static extern int MED_DCM_DS_curr_data_get_string_A([MarshalAs(UnmanagedType.LPStr)] string lpEntryName, uint hIGear, StringBuilder lpString, uint size_of_lpstring); // from MED_DCM.h

		[DllImport(_DllLocation, EntryPoint = _CommEntryPoint, CharSet = CharSet.Ansi)]
		private static extern int MED_DCM_DS_curr_info_get_A([MarshalAs(UnmanagedType.LPStr)] string lpEntryName, uint hIGear, out enumDcmTag lpTag, out enumIGMedVR lpVr, out uint lpVl, out uint lpLevel, out uint lpItem_count);  // from MED_DCM.h

		/// <summary>
		/// Takes the same dispatcher path as the MED imports, although its wrapper sends a name
		/// without the MED_ part.
		/// </summary>
		[DllImport(_DllLocation, EntryPoint = _CommEntryPoint, CharSet = CharSet.Ansi)]
		private static extern int DCM_DS_info_get_A([MarshalAs(UnmanagedType.LPStr)] string lpEntryName, uint hIGear, out uint lpNumTags, out uint lpMaxLevel); // from MED_DCM.h

		/// <summary>
		/// Needs no handle; lpszTagName gets no length argument, so the caller sizes the
		/// StringBuilder before the call.
		/// </summary>
		[DllImport(_DllLocation, EntryPoint = _CommEntryPoint, CharSet = CharSet.Ansi)]
		private static extern int MED_DCM_util_tag_info_get_A([MarshalAs(UnmanagedType.LPStr)] string lpEntryName, enumDcmTag lpTag, out enumIGMedVR lpVr, out short lpVM, out ushort lpwVersion, StringBuilder lpszTagName); // from MED_DCM.h

		/// <summary>
		/// lpTagFound reports whether Tag was found; the other out values describe the element
		/// found.
		/// </summary>
		[DllImport(_DllLocation, EntryPoint = _CommEntryPoint, CharSet = CharSet.Ansi)]
		private static extern int MED_DCM_DS_move_find_A([MarshalAs(UnmanagedType.LPStr)] string lpEntryName, uint hIGear, enumIGMedLevelOption level_op, enumDcmTag Tag, out enumIGMedVR lpVR, out uint lpVL, out uint lpLevel, out uint lpICount, [MarshalAs(UnmanagedType.Bool)] out bool lpTagFound); // from MED_DCM.h

		/// <summary>
		/// Acts on the current element; lpRemoved reports whether it was removed.
		/// </summary>
		[DllImport(_DllLocation, EntryPoint = _CommEntryPoint, CharSet = CharSet.Ansi)]
		private static extern int MED_DCM_DS_curr_remove_A([MarshalAs(UnmanagedType.LPStr)] string lpEntryName, uint hIGear, [MarshalAs(UnmanagedType.Bool)] out bool lpRemoved); // from MED_DCM.h


		/// <summary>
		/// The string is converted with the system ANSI code page, not Shift_JIS, and size_of_data
		/// is passed as given.
		/// </summary>
		[DllImport(_DllLocation, EntryPoint = _CommEntryPoint, CharSet = CharSet.Ansi)]
		private static extern int MED_DCM_DS_DE_insert_A([MarshalAs(UnmanagedType.LPStr)] string lpEntryName, uint hIGear, enumDcmTag tag, enumIGMedVR vr, string lpData, uint size_of_data); // from MED_DCM.h
		/// <summary>
		/// Each array overload passes a pointer to the first element; size_of_data is a byte count,
		/// not an element count.
		/// </summary>
		[DllImport(_DllLocation, EntryPoint = _CommEntryPoint, CharSet = CharSet.Ansi)]
		private static extern int MED_DCM_DS_DE_insert_A([MarshalAs(UnmanagedType.LPStr)] string lpEntryName, uint hIGear, enumDcmTag tag, enumIGMedVR vr, byte[] lpData, uint size_of_data); // from MED_DCM.h
		[DllImport(_DllLocation, EntryPoint = _CommEntryPoint, CharSet = CharSet.Ansi)]
		private static extern int MED_DCM_DS_DE_insert_A([MarshalAs(UnmanagedType.LPStr)] string lpEntryName, uint hIGear, enumDcmTag tag, enumIGMedVR vr, short[] lpData, uint size_of_data); // from MED_DCM.h
		[DllImport(_DllLocation, EntryPoint = _CommEntryPoint, CharSet = CharSet.Ansi)]
		private static extern int MED_DCM_DS_DE_insert_A([MarshalAs(UnmanagedType.LPStr)] string lpEntryName, uint hIGear, enumDcmTag tag, enumIGMedVR vr, ushort[] lpData, uint size_of_data); // from MED_DCM.h
		[DllImport(_DllLocation, EntryPoint = _CommEntryPoint, CharSet = CharSet.Ansi)]
		private static extern int MED_DCM_DS_DE_insert_A([MarshalAs(UnmanagedType.LPStr)] string lpEntryName, uint hIGear, enumDcmTag tag, enumIGMedVR vr, int[] lpData, uint size_of_data); // from MED_DCM.h
		[DllImport(_DllLocation, EntryPoint = _CommEntryPoint, CharSet = CharSet.Ansi)]
		private static extern int MED_DCM_DS_DE_insert_A([MarshalAs(UnmanagedType.LPStr)] string lpEntryName, uint hIGear, enumDcmTag tag, enumIGMedVR vr, uint[] lpData, uint size_of_data); // from MED_DCM.h
		[DllImport(_DllLocation, EntryPoint = _CommEntryPoint, CharSet = CharSet.Ansi)]
		private static extern int MED_DCM_DS_DE_insert_A([MarshalAs(UnmanagedType.LPStr)] string lpEntryName, uint hIGear, enumDcmTag tag, enumIGMedVR vr, float[] lpData, uint size_of_data); // from MED_DCM.h
		[DllImport(_DllLocation, EntryPoint = _CommEntryPoint, CharSet = CharSet.Ansi)]
		private static extern int MED_DCM_DS_DE_insert_A([MarshalAs(UnmanagedType.LPStr)] string lpEntryName, uint hIGear, enumDcmTag tag, enumIGMedVR vr, double[] lpData, uint size_of_data); // from MED_DCM.h

		#endregion
		/// <summary>
		/// Looked up once, when the class is first used; if the runtime can't supply Shift_JIS, the
		/// type initializer fails and no member of the class can be called.
		/// </summary>
		static readonly Encoding SJIS_ENCODING = Encoding.GetEncoding("Shift_JIS");

		#region Overloads, so that callers don't need to pass in the entry name
		
		/// <summary>
		/// Returns the native status; lphIGear holds the new handle that the later data-set calls
		/// need.
		/// </summary>
		public static int MED_DCM_load_DICOM([MarshalAs(UnmanagedType.LPStr)] string lpszFileName, out uint lphIGear, enumIGMedTS nSyntax, uint page_number) {
			return (MED_DCM_load_DICOM_A(_DllFunctionPrefix + "MED_DCM_load_DICOM", lpszFileName, out lphIGear, nSyntax, page_number));
		}

		/// <summary>
		/// Writes the data set behind hIGear to the named file, with the syntax, planar
		/// configuration and JPEG quality given.
		/// </summary>
		public static int MED_DCM_save_DICOM(string lpszFileName, uint hIGear, enumIGMedTS nSyntax, bool bIncludeGroupLengths, bool bSaveAsPart10, enumIGMedPlanarConfig nPlanarConfiguration, bool bInludeSmallestLargest, uint nJPEGQuality, uint lReserved) {
			return MED_DCM_save_DICOM_A(_DllFunctionPrefix + "MED_DCM_save_DICOM", lpszFileName, hIGear, nSyntax, bIncludeGroupLengths, bSaveAsPart10, nPlanarConfiguration, bInludeSmallestLargest, nJPEGQuality, lReserved);
		}

		/// <summary>
		/// Same as the name-based load, but reads from an already-open handle starting at lOffset.
		/// </summary>
		public static int MED_DCM_load_DICOM_FD(SafeFileHandle fd, int lOffset, out uint lphIGear, enumIGMedTS nSyntax, uint page_number) {

			return (MED_DCM_load_DICOM_FD_A(_DllFunctionPrefix + "MED_DCM_load_DICOM_FD", fd, lOffset, out lphIGear, nSyntax, page_number));
		}

		/// <summary>
		/// Writes to an open handle rather than a path; the caller keeps ownership of fd.
		/// </summary>
		public static int MED_DCM_save_DICOM_FD(SafeFileHandle fd, uint hIGear, enumIGMedTS nSyntax, bool bIncludeGroupLengths, bool bSaveAsPart10, enumIGMedPlanarConfig nPlanarConfiguration, bool bInludeSmallestLargest, uint nJPEGQuality, uint lReserved) {

			return MED_DCM_save_DICOM_FD_A(_DllFunctionPrefix + "MED_DCM_save_DICOM_FD", fd, hIGear, nSyntax, bIncludeGroupLengths, bSaveAsPart10, nPlanarConfiguration, bInludeSmallestLargest, nJPEGQuality, lReserved);
		}

		/// <summary>
		/// Reports whether a data set is attached to the handle.
		/// </summary>
		public static int MED_DCM_DS_exists(uint hIGear, out bool lpExists) {
			return MED_DCM_DS_exists_A(_DllFunctionPrefix + "MED_DCM_DS_exists", hIGear, out lpExists); 
		}

		/// <summary>
		/// Starts a walk of the data set; level_op is forwarded unchanged, and the result sets the
		/// position that the curr_ calls use.
		/// </summary>
		public static int MED_DCM_DS_move_first(uint hIGear, enumIGMedLevelOption level_op, out enumDcmTag lpTag, out enumIGMedVR lpVR, out uint lpVL, out uint lpLevel, out uint lpItem_count) {
			return MED_DCM_DS_move_first_A(_DllFunctionPrefix + "MED_DCM_DS_move_first", hIGear, level_op, out lpTag, out lpVR, out lpVL, out lpLevel, out lpItem_count); 
		}

		/// <summary>
		/// Moves the current position on by one element, with level_op forwarded as for move_first.
		/// </summary>
		public static int MED_DCM_DS_move_next(uint hIGear, enumIGMedLevelOption level_op, out enumDcmTag lpTag, out enumIGMedVR lpVR, out uint lpVL, out uint lpLevel, out uint lpItem_count, out int lpNumRemaining) {
			return MED_DCM_DS_move_next_A(_DllFunctionPrefix + "MED_DCM_DS_move_next", hIGear, level_op, out lpTag, out lpVR, out lpVL, out lpLevel, out lpItem_count, out lpNumRemaining); 
		}

		/// <summary>
		/// Reads the current element's value as text into lpString.
		/// </summary>
		public static int MED_DCM_DS_curr_data_get_string(uint hIGear, StringBuilder lpString, uint size_of_lpstring) {
			return MED_DCM_DS_curr_data_get_string_A(_DllFunctionPrefix + "MED_DCM_DS_curr_data_get_string", hIGear, lpString, size_of_lpstring); 
		}

		/// <summary>
		/// Reports the current element without moving the position.
		/// </summary>
		public static int MED_DCM_DS_curr_info_get(uint hIGear, out enumDcmTag lpTag, out enumIGMedVR lpVr, out uint lpVl, out uint lpLevel, out uint lpItem_count) {
			return MED_DCM_DS_curr_info_get_A(_DllFunctionPrefix + "MED_DCM_DS_curr_info_get", hIGear, out lpTag, out lpVr, out lpVl, out lpLevel, out lpItem_count); 
		}

		/// <summary>
		/// lpNumTags and lpMaxLevel describe the whole data set, not the current element.
		/// </summary>
		public static int DCM_DS_info_get(uint hIGear, out uint lpNumTags, out uint lpMaxLevel) {
			return DCM_DS_info_get_A(_DllFunctionPrefix + "DCM_DS_info_get", hIGear, out lpNumTags, out lpMaxLevel); 
		}

		/// <summary>
		/// Looks up a tag's dictionary details; no handle or position is involved.
		/// </summary>
		public static int MED_DCM_util_tag_info_get(enumDcmTag lpTag, out enumIGMedVR lpVr, out short lpVM, out ushort lpwVersion, StringBuilder lpszTagName) {
			return MED_DCM_util_tag_info_get_A(_DllFunctionPrefix + "MED_DCM_util_tag_info_get", lpTag, out lpVr, out lpVM, out lpwVersion, lpszTagName); 
		}

		/// <summary>
		/// Moves to Tag if found; lpTagFound says whether the position now sits on it.
		/// </summary>
		public static int MED_DCM_DS_move_find(uint hIGear, enumIGMedLevelOption level_op, enumDcmTag Tag, out enumIGMedVR lpVR, out uint lpVL, out uint lpLevel, out uint lpICount, [MarshalAs(UnmanagedType.Bool)] out bool lpTagFound) {
			return MED_DCM_DS_move_find_A(_DllFunctionPrefix + "MED_DCM_DS_move_find", hIGear, level_op, Tag, out lpVR, out lpVL, out lpLevel, out lpICount, out lpTagFound); 
		}

		/// <summary>
		/// Removes the element at the current position.
		/// </summary>
		public static int MED_DCM_DS_curr_remove(uint hIGear, out bool lpRemoved) {
			return MED_DCM_DS_curr_remove_A(_DllFunctionPrefix + "MED_DCM_DS_curr_remove", hIGear, out lpRemoved); 
		}

		// MED_DCM_DS_DE_insert overloads:
		public static int MED_DCM_DS_DE_insert(uint hIGear, enumDcmTag tag, enumIGMedVR vr, string lpData, uint size_of_data) {
			return MED_DCM_DS_DE_insert_A(_DllFunctionPrefix + "MED_DCM_DS_DE_insert", hIGear, tag, vr, lpData, size_of_data); 
		}

		/// <summary>
		/// Encodes the text itself, so the byte count is known before the call.
		/// </summary>
		public static int MED_DCM_DS_DE_insert(uint hIGear, enumDcmTag tag, enumIGMedVR vr, string lpData) {
			// Have to convert the string yourself, so that you can get the buffer size
			var bytes = SJIS_ENCODING.GetBytes(lpData + "\0");
			// The terminator stays in the buffer but not in the count: "AB" encodes to 3 bytes and
			// sends size 2; a null lpData concatenates to "\0" and sends size 0.
			var size_of_data = (uint) (bytes.Length - 1);
			// Calls the byte[] import, so the marshaller passes the Shift_JIS bytes without
			// encoding them again.
			return MED_DCM_DS_DE_insert_A(_DllFunctionPrefix + "MED_DCM_DS_DE_insert", hIGear, tag, vr, bytes, size_of_data);
		}

		/// <summary>
		/// Passes size_of_data unchanged, so it can cover just part of the array.
		/// </summary>
		public static int MED_DCM_DS_DE_insert(uint hIGear, enumDcmTag tag, enumIGMedVR vr, byte[] lpData, uint size_of_data) {
			return MED_DCM_DS_DE_insert_A(_DllFunctionPrefix + "MED_DCM_DS_DE_insert", hIGear, tag, vr, lpData, size_of_data); 
		}

		public static int MED_DCM_DS_DE_insert(uint hIGear, enumDcmTag tag, enumIGMedVR vr, byte[] lpData) {
			// For byte arrays the length is the byte count; a null array throws before the native
			// call.
			var size_of_data = (uint) lpData.Length;
			return MED_DCM_DS_DE_insert_A(_DllFunctionPrefix + "MED_DCM_DS_DE_insert", hIGear, tag, vr, lpData, size_of_data); 
		}

		/// <summary>
		/// Passes the caller's byte count unchanged, allowing a prefix of the array.
		/// </summary>
		public static int MED_DCM_DS_DE_insert(uint hIGear, enumDcmTag tag, enumIGMedVR vr, short[] lpData, uint size_of_data) {
			return MED_DCM_DS_DE_insert_A(_DllFunctionPrefix + "MED_DCM_DS_DE_insert", hIGear, tag, vr, lpData, size_of_data);
		}

		public static int MED_DCM_DS_DE_insert(uint hIGear, enumDcmTag tag, enumIGMedVR vr, short[] lpData) {
			// The cast applies to Length, so the multiply is done in uint: 3 shorts give 6 bytes.
			var size_of_data = (uint) lpData.Length * 2; // array of 2-byte shorts
			return MED_DCM_DS_DE_insert_A(_DllFunctionPrefix + "MED_DCM_DS_DE_insert", hIGear, tag, vr, lpData, size_of_data);
		}

		/// <summary>
		/// Caller's byte count, passed unchanged.
		/// </summary>
		public static int MED_DCM_DS_DE_insert(uint hIGear, enumDcmTag tag, enumIGMedVR vr, ushort[] lpData, uint size_of_data) {
			return MED_DCM_DS_DE_insert_A(_DllFunctionPrefix + "MED_DCM_DS_DE_insert", hIGear, tag, vr, lpData, size_of_data);
		}

		public static int MED_DCM_DS_DE_insert(uint hIGear, enumDcmTag tag, enumIGMedVR vr, ushort[] lpData) {
			// Same arithmetic as for short: 5 values give 10 bytes.
			var size_of_data = (uint) lpData.Length * 2; // array of 2-byte shorts
			return MED_DCM_DS_DE_insert_A(_DllFunctionPrefix + "MED_DCM_DS_DE_insert", hIGear, tag, vr, lpData, size_of_data);
		}

		/// <summary>
		/// Caller's byte count, passed unchanged.
		/// </summary>
		public static int MED_DCM_DS_DE_insert(uint hIGear, enumDcmTag tag, enumIGMedVR vr, int[] lpData, uint size_of_data) {
			return MED_DCM_DS_DE_insert_A(_DllFunctionPrefix + "MED_DCM_DS_DE_insert", hIGear, tag, vr, lpData, size_of_data);
		}

		public static int MED_DCM_DS_DE_insert(uint hIGear, enumDcmTag tag, enumIGMedVR vr, int[] lpData) {
			// 4 ints give 16 bytes.
			var size_of_data = (uint) lpData.Length * 4; // array of 4-byte ints
			return MED_DCM_DS_DE_insert_A(_DllFunctionPrefix + "MED_DCM_DS_DE_insert", hIGear, tag, vr, lpData, size_of_data);
		}

		/// <summary>
		/// Caller's byte count, passed unchanged.
		/// </summary>
		public static int MED_DCM_DS_DE_insert(uint hIGear, enumDcmTag tag, enumIGMedVR vr, uint[] lpData, uint size_of_data) {
			return MED_DCM_DS_DE_insert_A(_DllFunctionPrefix + "MED_DCM_DS_DE_insert", hIGear, tag, vr, lpData, size_of_data);
		}

		public static int MED_DCM_DS_DE_insert(uint hIGear, enumDcmTag tag, enumIGMedVR vr, uint[] lpData) {
			// 3 uints give 12 bytes.
			var size_of_data = (uint) lpData.Length * 4; // array of 4-byte ints
			return MED_DCM_DS_DE_insert_A(_DllFunctionPrefix + "MED_DCM_DS_DE_insert", hIGear, tag, vr, lpData, size_of_data);
		}

		/// <summary>
		/// Caller's byte count, passed unchanged.
		/// </summary>
		public static int MED_DCM_DS_DE_insert(uint hIGear, enumDcmTag tag, enumIGMedVR vr, float[] lpData, uint size_of_data) {
			return MED_DCM_DS_DE_insert_A(_DllFunctionPrefix + "MED_DCM_DS_DE_insert", hIGear, tag, vr, lpData, size_of_data);
		}

		public static int MED_DCM_DS_DE_insert(uint hIGear, enumDcmTag tag, enumIGMedVR vr, float[] lpData) {
			// 2 floats give 8 bytes.
			var size_of_data = (uint) lpData.Length * 4; // array of 4-byte floats
			return MED_DCM_DS_DE_insert_A(_DllFunctionPrefix + "MED_DCM_DS_DE_insert", hIGear, tag, vr, lpData, size_of_data);
		}

		/// <summary>
		/// Caller's byte count, passed unchanged.
		/// </summary>
		public static int MED_DCM_DS_DE_insert(uint hIGear, enumDcmTag tag, enumIGMedVR vr, double[] lpData, uint size_of_data) {
			return MED_DCM_DS_DE_insert_A(_DllFunctionPrefix + "MED_DCM_DS_DE_insert", hIGear, tag, vr, lpData, size_of_data);
		}
		/// <summary>
		/// Works out the byte count from the array length.
		/// </summary>
		public static int MED_DCM_DS_DE_insert(uint hIGear, enumDcmTag tag, enumIGMedVR vr, double[] lpData) {
			// 3 doubles give 24 bytes.
			var size_of_data = (uint) lpData.Length * 8; // array of 8-byte doubles
			return MED_DCM_DS_DE_insert_A(_DllFunctionPrefix + "MED_DCM_DS_DE_insert", hIGear, tag, vr, lpData, size_of_data);
		}

		#endregion
	}
}
