using System;
using System.Runtime.InteropServices;

namespace DrariVan.ImageGear
{
    /// <summary>
    /// Sequential layout with inline fixed arrays. Allocate lReserved with 4 elements before
    /// marshalling, since it is copied inline as 16 bytes rather than as a pointer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ART_ARROW
    {
        public int lArrowType;   /* One of AT_ARROW_*    */
        public int lArrowAngle;  /* Angle in degrees     */
        public int lArrowLength; /* Length in Pixels     */
        public int lArrowEnd; /* Angle in degrees     */
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public int[] lReserved;
        /// <summary>
        /// Embedded by value, so its own two-point array is part of this struct's layout.
        /// </summary>
        public ART_POINTS apPoints;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ART_CALIPER
    {
        public int lAspectNumeratorX;    /* X Aspect numerator   */
        public int lAspectDenominatorX;  /* X Aspect denominator */
        public int lAspectNumeratorY;    /* Y Aspect numerator   */
        public int lAspectDenominatorY;  /* Y Aspect denominator */
        public int lEndLineLength1;      /* End Line1 in Pixels  */
        public int lEndLineLength2;      /* End Line2 in Pixels  */
        public int lPrecision;           /* Angle Precision      */
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public int[] lReserved;
    }
    [StructLayout(LayoutKind.Sequential)]
    public struct ART_ENCRYPTION
    {
        public int lMethod;              /* One of enumART_ENCRYPTION */
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public int[] lReserved;
        /// <summary>
        /// A fixed 32-byte inline field, not a string. The caller fills in the bytes and any
        /// terminator itself.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] szPassword;        /* Password for encryption */
    }

    /// <summary>
    /// The b* fields are 4-byte unsigned values used as booleans (0 or non-zero). lReserved3 needs
    /// 11 elements so the marshalled size matches the native layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ART_MARK_ATTRIBUTES
    {
        public uint dwType;          /* One of AT_MARK_*     */
        public AT_RECT rcBounds;
        public AT_RGBQUAD rgbColor1;     /* The first AT_RGBQUAD color value    */
        public AT_RGBQUAD rgbColor2;     /* The second AT_RGBQUAD color value */
        public uint bHighlighting; /* Whether or not it's highlighted */
        public uint bTransparent;  /* Whether or not it's transparent */
        public uint dwLineSize;        /* The line size */
        public int dwPenStyle;        /* One of AT_PEN_* */
        public int hWndRTF;          /*  RichEdit control hwnd */
        public AT_LOGFONT lfFont;
        public int dwReserved2;
        public uint dwTime;
        public uint bVisible;         /* Whether or not it's visible */
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public int[] lReserved3;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct ART_NEW_ROTATE
    {
        public int lRotation;        /* One of AT_NEW_ROTATE_* */
        public int lScale;           /* One of AT_NEW_ROTATE_* */
        public int lHRes;            /* Horizontal Resolution  */
        public int lVRes;            /* Vertical Resolution    */
        public int lOrigHRes;        /* Original Horizontal Resolution */
        public int lOrigVRes;        /* Origianl Vertical Resolution   */
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public int[] lReserved;
    }

    /// <summary>
    /// Only two AT_POINT entries are marshalled inline. Whatever lPoints says, points beyond the
    /// second are not carried by this struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ART_POINTS
    {
        public int lMaxPoints;       /* Number of bytes allocated for pPoints */
        public int lPoints;          /* Number of points defining the vector  */
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public AT_POINT[] ptPoint;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ART_PROTRACTOR
    {
        public int lAspectNumeratorX;    /* X Aspect numerator          */
        public int lAspectDenominatorX;  /* X Aspect denominator        */
        public int lAspectNumeratorY;    /* Y Aspect numerator          */
        public int lAspectDenominatorY;  /* Y Aspect denominator        */
        public int lArcRadius;           /* Arc Radius in Pixels        */
        public int lPrecision;           /* Protractor Angle Precision  */
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public int[] lReserved;
        /// <summary>
        /// Three inline points; allocate the array with exactly 3 entries before marshalling.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public AT_POINT[] ptPoint;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ART_TEXTPRIVDATA
    {
        public int lOrientation; /* Text Orientation     */
        public int lAlign;       /* Text Align           */
        public uint dwReserved;            /* Private to ART */
        public int lAnoTextLength; /* Length of Annotation Text */
    }

    /// <summary>
    /// Same fields as BITMAPINFOHEADER but without Pack = 2. Every field is naturally aligned, so
    /// both structs are 40 bytes (4 + 4 + 4 + 2 + 2 + 6 × 4).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct AT_DIB
    {
        public uint biSize;
        public int biWidth;
        public int biHeight;
        public ushort biPlanes;
        public ushort biBitCount;
        public uint biCompression;
        public uint biSizeImage;
        public int biXPelsPerMeter;
        public int biYPelsPerMeter;
        public uint biClrUsed;
        public uint biClrImportant;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct AT_DRECTANGLE
    {
        public double x;
        public double y;
        public double width;
        public double height;
    }

    /// <summary>
    /// cbSize should hold Marshal.SizeOf of the struct. The IntPtr and pointer fields take 4 bytes
    /// each in a 32-bit process and 8 in a 64-bit one, so compute the size at run time rather than
    /// hard-coding it; the same holds for the other AT_IGGUI_* structs.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct AT_IGGUI_DSPL_TRANSPARENCY
    {
        public uint cbSize;          /* size, in bytes, of this structure */
        public uint uFlags;  /* flags specifying state of update callback. */
        public uint hIGear;             /* reserved for future use. Set to NULL */
        public uint dwGrpID;
        public IntPtr hWnd;          /* parent window handle */
        /// <summary>
        /// Raw pointer: the title bytes must be pinned or unmanaged and stay valid for the whole
        /// dialog call.
        /// </summary>
        public unsafe byte* lpszTitle;        /* title of garrays */
        public int nErrCount;    /* errors encountered of update callback */
        /// <summary>
        /// A function pointer taken from a delegate stays valid only while that delegate is kept
        /// reachable.
        /// </summary>
        public unsafe void* lpfnUpdateProc;/* pointer to update callback */
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct AT_IGGUI_DSPL_ZOOM
    {
        public uint cbSize;          /* size, in bytes, of this structure */
        public uint uFlags;  /* flags specifying state of update callback. */
        public uint hIGear;             /* reserved for future use. Set to NULL */
        public uint dwGrpID;
        public IntPtr hWnd;          /* parent window handle */
        public unsafe byte* lpszTitle;        /* title of garrays */
        public int nErrCount;    /* errors encountered of update callback */
        public unsafe void* lpfnUpdateProc;/* pointer to update callback */
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct AT_IGGUI_FX_BLUR
    {
        public uint cbSize;          /* size, in bytes, of this structure */
        public uint uFlags;  /* flags specifying state of update callback. */
        public uint hIGear;             /* reserved for future use. Set to NULL */
        public IntPtr hWnd;          /* parent window handle */
        public unsafe byte* lpszTitle;        /* title of garrays */
        public AT_RECT rc;
        public uint nBlurMode;
        public int nErrCount;    /* errors encountered of update callback */
        public unsafe void* lpfnUpdateProc;/* pointer to update callback */

    }


    [StructLayout(LayoutKind.Sequential)]
    public struct AT_IGGUI_IP_ROTATE_ANY
    {
        public uint cbSize;          /* size, in bytes, of this structure */
        public uint uFlags;  /* flags specifying state of update callback. */
        public uint hIGear;             /* reserved for future use. Set to NULL */
        public IntPtr hWnd;          /* parent window handle */
        public unsafe byte* lpszTitle;        /* title of garrays */
        public int nAngle;
        public uint nMode;
        /// <summary>
        /// Points to caller-owned memory that must stay valid while the dialog runs.
        /// </summary>
        public unsafe byte* lpBkgndColor;
        public int nErrCount;    /* errors encountered of update callback */
        public unsafe void* lpfnUpdateProc;/* pointer to update callback */

    }

    [StructLayout(LayoutKind.Sequential)]
    public struct AT_IGGUI_IP_SHARPEN
    {
        public uint cbSize;          /* size, in bytes, of this structure */
        public uint uFlags;  /* flags specifying state of update callback. */
        public uint hIGear;             /* reserved for future use. Set to NULL */
        public IntPtr hWnd;          /* parent window handle */
        public unsafe byte* lpszTitle;        /* title of garrays */
        public AT_RECT rc;
        public int nFactor;
        public int nErrCount;    /* errors encountered of update callback */
        public unsafe void* lpfnUpdateProc;/* pointer to update callback */

    }

    [StructLayout(LayoutKind.Sequential)]
    public struct AT_IGGUI_IP_SMOOTH
    {
        public uint cbSize;          /* size, in bytes, of this structure */
        public uint uFlags;  /* flags specifying state of update callback. */
        public uint hIGear;             /* reserved for future use. Set to NULL */
        public IntPtr hWnd;          /* parent window handle */
        public unsafe byte* lpszTitle;        /* title of garrays */
        public AT_RECT rc;
        public int nFactor;
        public int nErrCount;    /* errors encountered of update callback */
        public unsafe void* lpfnUpdateProc;/* pointer to update callback */

    }

    /// <summary>
    /// Mirrors the ANSI LOGFONT. The face name is 32 inline bytes including the terminating zero,
    /// so at most 31 characters fit.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct AT_LOGFONT
    {
        public int lfHeight;
        public int lfWidth;
        public int lfEscapement;
        public int lfOrientation;
        public int lfWeight;
        public byte lfItalic;
        public byte lfUnderline;
        public byte lfStrikeOut;
        public byte lfCharSet;
        public byte lfOutPrecision;
        public byte lfClipPrecision;
        public byte lfQuality;
        public byte lfPitchAndFamily;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] lfFaceName;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct AT_NR_ROI_MASK
    {
        public AT_POINT ptReferencePoint;
        public uint hMask;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct AT_POINT
    {
        public int x;
        public int y;
    }

    /// <summary>
    /// Edges, not a size, and unsigned. Negative coordinates cannot be stored, and right - left
    /// wraps to a large value when right &lt; left.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct AT_RECT
    {
        public uint left;
        public uint top;
        public uint right;
        public uint bottom;
    }

    /// <summary>
    /// Origin plus size in signed ints, unlike AT_RECT's unsigned edges.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct AT_RECTANGLE
    {
        public int x;
        public int y;
        public int width;
        public int height;
    }

    /// <summary>
    /// Three bytes in B, G, R order with no padding, so the 256 entries of AT_RGB_ORG take 768
    /// bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct AT_RGB
    {
        public byte B, G, R;
    }

    /// <summary>
    /// Four bytes in B, G, R, reserved order, so the 256 entries of AT_RGBQUAD_ORG take 1024 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct AT_RGBQUAD
    {
        public byte rgbBlue;
        public byte rgbGreen;
        public byte rgbRed;
        public byte rgbReserved;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct AT_RGBQUAD_ORG
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public AT_RGBQUAD[] atRGB;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct AT_RGB_ORG
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public AT_RGB[] atRGB;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct AT_SCROLL_INFO
    {
        public int h_min;        // The data for the horizontal scollbar of a scrolling window.
        public int h_max;
        public int h_cur_pos;
        public int h_page;       /* the number of pixels in a pagewide scroll */
        public int h_line; /* the number of pixels in a linewide scroll */
        public int v_min;        /* The data for the vertical scrollbar of a scrolling window.  */
        public int v_max;
        public int v_cur_pos;
        public int v_page;       /* the number of pixels in a pagedown scroll */
        public int v_line;       /* the number of pixels in a linedown scroll */
    }

    /// <summary>
    /// Pack = 2 keeps the 14-byte on-disk header, with fields at offsets 0, 2, 6, 8 and 10. With
    /// default packing, bfSize would move to offset 4 and the struct would grow to 16 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct BITMAPFILEHEADER
    {
        public UInt16 bfType;
        public UInt32 bfSize;
        public UInt16 bfReserved1;
        public UInt16 bfReserved2;
        public UInt32 bfOffBits;
    }

    /// <summary>
    /// 40 bytes with or without Pack = 2, since no field needs padding.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct BITMAPINFOHEADER
    {
        public UInt32 biSize;
        public Int32 biWidth;
        public Int32 biHeight;
        public UInt16 biPlanes;
        public UInt16 biBitCount;
        public UInt32 biCompression;
        public UInt32 biSizeImage;
        public Int32 biXPelsPerMeter;
        public Int32 biYPelsPerMeter;
        public UInt32 biClrUsed;
        public UInt32 biClrImportant;
    }
}
