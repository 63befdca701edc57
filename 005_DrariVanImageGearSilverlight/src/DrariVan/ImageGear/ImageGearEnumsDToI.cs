/*
 * Declares the integer code sets of an imaging layer: display, dithering, fitting, file format,
 * edge, noise, fill order and GUI attribute choices. No logic runs here, so each member's number
 * is its whole meaning, and renumbering or reordering members changes every value already stored
 * or passed. Some enums are plain sequential codes, several rely on implicit numbering where each
 * member is one more than the one before, and a few hold single-bit flags and masks whose values
 * combine with | and test with &.
 */
namespace DrariVan.ImageGear {
    /// <summary>
    /// Numbering starts at 1, so default(enumDisplayOptions), the 0 an unset field holds, matches
    /// no member.
    /// </summary>
    internal enum enumDisplayOptions {IG_DISPLAY_OPTION_DOWNSHIFT = 1, IG_DISPLAY_OPTION_LUT = 2, IG_ORIENTATION_SUPPORT = 3, IG_PRINT_ADJUST = 4, IG_DISPLAY_OPTION_USEMAPMODE = 5, IG_DISPLAY_OPTION_DDB_OPTIMIZE = 6, IG_DISPLAY_OPTION_OFFSCREEN_DRAW = 7, IG_DISPLAY_OPTION_LUT_CHECK = 8}
}


namespace DrariVan.ImageGear {
    /// <summary>
    /// Mixes a small mode code with palette flag bits in one value.
    /// </summary>
    internal enum enumDitherModes {
        IG_DSPL_DITHER_AUTO = 0,
        IG_DSPL_DITHER_TO_8BPP = 1,
        IG_DSPL_DITHER_TO_4BPP = 2,
        IG_DSPL_DITHER_TO_1BPP = 3,
        IG_DSPL_DITHER_NONE = 4,
        /// <summary>
        /// 255 spans bits 0 to 7 and so holds all five mode codes 0 to 4; for example 1 | 256 =
        /// 257, and 257 &amp; 255 gives back 1, TO_8BPP.
        /// </summary>
        IG_DSPL_DITHER_MODE = 255,
        /// <summary>
        /// 256 and 512 are single bits above the 255 mask, so either can sit beside a mode code
        /// without changing it.
        /// </summary>
        IG_DSPL_DITHER_FIXED_PALETTE = 256,
        IG_DSPL_DITHER_NETSCAPE_PALETTE = 512,
    }
}

namespace DrariVan.ImageGear {
    /// <summary>
    /// Starts at 1, so an unset value of 0 is neither expand nor overwrite.
    /// </summary>
    internal enum enumDrawFrame {
        IG_DRAW_FRAME_EXPAND = 1,
        IG_DRAW_FRAME_OVERWRITE = 2
    }
}
namespace DrariVan.ImageGear {
/// <summary>
/// Values 1 to 3; 0 is not a member.
/// </summary>
internal enum enumEPSFittingMethod {IG_EPS_FIT_PAGE = 1, IG_EPS_FIT_ACTUAL = 2, IG_EPS_FIT_SET = 3}
}
namespace DrariVan.ImageGear {
    internal enum enumEdgeMaps
{
        IG_EDGE_OP_PREWITT = 1,
        IG_EDGE_OP_ROBERTS = 2,
        IG_EDGE_OP_SOBEL = 3,
        IG_EDGE_OP_LAPLACIAN = 4,
        IG_EDGE_OP_HORIZONTAL = 5,
        IG_EDGE_OP_VERTICAL = 6,
        IG_EDGE_OP_DIAG_POS_45 = 7,
        IG_EDGE_OP_DIAG_NEG_45 = 8
    }
}
namespace DrariVan.ImageGear {
    /// <summary>
    /// Starts at 0, so an unset value reads as METHOD_A.
    /// </summary>
    internal enum enumEncryptModes
{IG_ENCRYPT_METHOD_A = 0, IG_ENCRYPT_METHOD_B = 1, IG_ENCRYPT_METHOD_C = 2}
}
namespace DrariVan.ImageGear {
internal enum enumExtention {IG_EXTENTION_LZW = 0, IG_EXTENTION_MEDICAL = 1, IG_EXTENTION_ABIC = 2, IG_EXTENSION_FLASHPIX = 3}
}
namespace DrariVan.ImageGear {
    internal enum enumFXNoise {
        IG_NOISE_LINEAR  =  0,
        IG_NOISE_GAUSSIAN  =  1
    }
}
namespace DrariVan.ImageGear {
    /// <summary>
    /// Neither MSB nor LSB is 0, so Enum.IsDefined returns false for an unset value.
    /// </summary>
    internal enum enumFillOrder
{IG_FILL_MSB = 1, IG_FILL_LSB = 2}
}
namespace DrariVan.ImageGear {
    /// <summary>
    /// An unset value of 0 is FIT_TO_DEVICE.
    /// </summary>
    internal enum enumFitModes
{IG_DSPL_FIT_TO_DEVICE = 0, IG_DSPL_FIT_TO_WIDTH = 1, IG_DSPL_FIT_TO_HEIGHT = 2, IG_DSPL_ACTUAL_SIZE = 3}
}

namespace DrariVan.ImageGear {
    /// <summary>
    /// No explicit values, so HORIZONTAL is 0 and VERTICAL is 1, and the default is HORIZONTAL.
    /// </summary>
    internal enum enumFlip
{IG_FLIP_HORIZONTAL, IG_FLIP_VERTICAL}
}
namespace DrariVan.ImageGear {
    /// <summary>
    /// The only public enum here. Its numbering skips some integers, so casting such a number still
    /// yields an enumFormats value, but Enum.IsDefined returns false for it.
    /// </summary>
    public enum enumFormats {
        IG_FORMAT_UNKNOWN  =  0,
        IG_FORMAT_ATT  =  1,
        IG_FORMAT_BMP  =  2,
        IG_FORMAT_BRK  =  3,
        IG_FORMAT_CAL  =  4,
        IG_FORMAT_CLP  =  5,
        IG_FORMAT_CUT  =  7,
        IG_FORMAT_DCX  =  8,
        IG_FORMAT_DIB  =  9,
        IG_FORMAT_EPS  =  10,
        IG_FORMAT_G3  =  11,
        IG_FORMAT_G4  =  12,
        IG_FORMAT_GEM  =  13,
        IG_FORMAT_GIF  =  14,
        IG_FORMAT_ICA  =  16,
        IG_FORMAT_ICO  =  17,
        IG_FORMAT_IFF  =  18,
        IG_FORMAT_IMT  =  20,
        IG_FORMAT_JPG  =  21,
        IG_FORMAT_KFX  =  22,
        IG_FORMAT_LV  =  23,
        IG_FORMAT_MAC  =  24,
        IG_FORMAT_MSP  =  25,
        IG_FORMAT_MOD  =  26,
        IG_FORMAT_NCR  =  27,
        IG_FORMAT_PBM  =  28,
        IG_FORMAT_PCD  =  29,
        IG_FORMAT_PCT  =  30,
        IG_FORMAT_PCX  =  31,
        IG_FORMAT_PGM  =  32,
        IG_FORMAT_PNG  =  33,
        IG_FORMAT_PNM  =  34,
        IG_FORMAT_PPM  =  35,
        IG_FORMAT_PSD  =  36,
        IG_FORMAT_RAS  =  37,
        IG_FORMAT_SGI  =  38,
        IG_FORMAT_TGA  =  39,
        IG_FORMAT_TIF  =  40,
        IG_FORMAT_TXT  =  41,
        IG_FORMAT_WPG  =  42,
        IG_FORMAT_XBM  =  43,
        IG_FORMAT_WMF  =  44,
        IG_FORMAT_XPM  =  45,
        IG_FORMAT_XRX  =  46,
        IG_FORMAT_XWD  =  47,
        IG_FORMAT_DCM  =  48,
        IG_FORMAT_AFX  =  49,
        IG_FORMAT_FPX  =  50,

            /// <summary>
            /// PJPEG takes the same value as JPG, 21, so the two cannot be told apart at run time:
            /// a switch cannot list both as separate cases, and ToString on 21 returns a single
            /// name.
            /// </summary>
            IG_FORMAT_PJPEG = IG_FORMAT_JPG    /* Progressive TYPE */ ,
        IG_FORMAT_AVI = 52,
        IG_FORMAT_G32D = 53,
        IG_FORMAT_ABIC_BILEVEL = 54,
        IG_FORMAT_ABIC_CONCAT = 55,
        IG_FORMAT_PDF = 56,
        IG_FORMAT_JBIG = 57,
        IG_FORMAT_RAW = 58,
        IG_FORMAT_IMR = 59,
        IG_FORMAT_WLT = 61,
        IG_FORMAT_JB2 = 62,
        IG_FORMAT_WL16 = 63,
        IG_FORMAT_MODCA = 64,
        IG_FORMAT_PTOCA = 65,
        IG_FORMAT_WBMP = 66,
        IG_FORMAT_MUL = 67,
        IG_FORMAT_CAD = 68,
        IG_FORMAT_DWG = 69,
        IG_FORMAT_DXF = 70,

        //Scientific formats
        IG_FORMAT_SCI_CT = 91,

        IG_FORMAT_CUR = 96,
        IG_FORMAT_LURADOC = 97,
        IG_FORMAT_LURAWAVE = 98,
        IG_FORMAT_LURAJP2 = 99,
    }
}
namespace DrariVan.ImageGear {
    /// <summary>
    /// Each member is its own bit; RGB is 0x0008 and not the union R | G | B, which would be
    /// 0x0007.
    /// </summary>
    internal enum enumGUIColorComponent
{
        IG_GUI_COLOR_COMPONENT_R = 0x0001,
        IG_GUI_COLOR_COMPONENT_G = 0x0002,
        IG_GUI_COLOR_COMPONENT_B = 0x0004,
        IG_GUI_COLOR_COMPONENT_RGB = 0x0008,
        IG_GUI_COLOR_COMPONENT_I = 0x0010
}
}
namespace DrariVan.ImageGear {
    /// <summary>
    /// Splits a 32-bit value into three flag groups, each with a mask: general behavior in bits 0
    /// to 7 (0xFF), shown fields in bits 8 to 19 (0x000FFF00), and command buttons in bits 20 to 27
    /// (0x0FF00000). Later members are ready-made combinations of these.
    /// </summary>
    internal enum enumGUIERRCTRL
{
    // ** General ** 

    IG_GUI_ERRCTRL_SHOWONERROR  =  0x00000001,
    IG_GUI_ERRCTRL_SHOWONWARNING  =  0x00000002,
    IG_GUI_ERRCTRL_HIDEONCLEAR  =  0x00000004,
    IG_GUI_ERRCTRL_SOUNDONERROR  =  0x00000008,
    IG_GUI_ERRCTRL_SOUNDONWARNING  =  0x00000010,
    IG_GUI_ERRCTRL_WORKASLOG  =  0x00000020,
    IG_GUI_ERRCTRL_GENERAL_MASK  =  0x000000FF,
     
    // ** Show fields flags. ** 

    IG_GUI_ERRCTRL_SHOW_CODE  =  0x00000100,
    IG_GUI_ERRCTRL_SHOW_LONGS  =  0x00000200,
    IG_GUI_ERRCTRL_SHOW_SOURCE  =  0x00000400,
    IG_GUI_ERRCTRL_SHOW_ORDER  =  0x00000800,
    IG_GUI_ERRCTRL_SHOW_TEXT  =  0x00001000,
    IG_GUI_ERRCTRL_SHOW_LEVEL  =  0x00002000,
    IG_GUI_ERRCTRL_SHOW_THREAD  =  0x00004000,
    IG_GUI_ERRCTRL_SHOW_TIME  =  0x00008000,
    IG_GUI_ERRCTRL_SHOW_MASK  =  0x000FFF00,
     
    // ** Command Button flags. ** 

    IG_GUI_ERRCTRL_CMD_SHOW  =  0x00100000,
    IG_GUI_ERRCTRL_CMD_HIDE  =  0x00200000,
    IG_GUI_ERRCTRL_CMD_CLEAR  =  0x00400000,
    IG_GUI_ERRCTRL_CMD_SAVE  =  0x00800000,
    IG_GUI_ERRCTRL_CMD_CLPBRD  =  0x01000000,
    IG_GUI_ERRCTRL_CMD_CLOSE  =  0x02000000,
    IG_GUI_ERRCTRL_CMD_OPTIONS  =  0x04000000,
    IG_GUI_ERRCTRL_CMD_MASK  =  0x0FF00000,
    /// <summary>
    /// Evaluates to 0x01 | 0x02 | 0x04 | 0x08 = 0x0F; WORKASLOG is left out.
    /// </summary>
    IG_GUI_ERRCTRL_GENERAL_DEFSTACK  =  (IG_GUI_ERRCTRL_SHOWONERROR | 
            IG_GUI_ERRCTRL_SHOWONWARNING | IG_GUI_ERRCTRL_HIDEONCLEAR | 
            IG_GUI_ERRCTRL_SOUNDONERROR),
    IG_GUI_ERRCTRL_GENERAL_DEFLOG  =  IG_GUI_ERRCTRL_WORKASLOG,
    /// <summary>
    /// 0x3F00 sets the six bits from SHOW_CODE 0x100 through SHOW_LEVEL 0x2000, leaving out
    /// SHOW_THREAD and SHOW_TIME; the log view instead takes the whole field mask.
    /// </summary>
    IG_GUI_ERRCTRL_SHOW_DEFVIEW  =  0x00003F00,
    IG_GUI_ERRCTRL_SHOW_LOGVIEW  =  IG_GUI_ERRCTRL_SHOW_MASK,
    /// <summary>
    /// 0x05F00000 is the four bits 0x00F00000 (show, hide, clear, save) plus CLPBRD 0x01000000 and
    /// OPTIONS 0x04000000; CLOSE 0x02000000 is not included.
    /// </summary>
    IG_GUI_ERRCTRL_CMD_STACK  =  0x05F00000,
    IG_GUI_ERRCTRL_CMD_LOG  =  IG_GUI_ERRCTRL_CMD_MASK,
    /// <summary>
    /// Works out to 0x05F00000 | 0x00003F00 | 0x0000000F = 0x05F03F0F.
    /// </summary>
    IG_GUI_ERRCTRL_DEFSTACK  =  ((IG_GUI_ERRCTRL_CMD_STACK |
            IG_GUI_ERRCTRL_SHOW_DEFVIEW) |
            IG_GUI_ERRCTRL_GENERAL_DEFSTACK),
    /// <summary>
    /// Works out to 0x0FF00000 | 0x000FFF00 | 0x00000020 = 0x0FFFFF20, which sets every command and
    /// field bit but only the WORKASLOG general bit.
    /// </summary>
    IG_GUI_ERRCTRL_DEFLOG  =  ((IG_GUI_ERRCTRL_CMD_LOG | IG_GUI_ERRCTRL_SHOW_LOGVIEW) |
            IG_GUI_ERRCTRL_GENERAL_DEFLOG)
}      
}

namespace DrariVan.ImageGear {
    /// <summary>
    /// Sequential attribute selectors 0 to 5.
    /// </summary>
    internal enum enumGUIMagPopupAttr {
        IG_GUI_MAGNIFY_POPUP_WIDTH  =  0,
        IG_GUI_MAGNIFY_POPUP_HEIGHT  =  1,
        IG_GUI_MAGNIFY_POPUP_ZOOM  =  2,
        IG_GUI_MAGNIFY_POPUP_CIRCLE  =  3,
        IG_GUI_MAGNIFY_POPUP_GRPID  =  4,
        IG_GUI_MAGNIFY_POPUP_CURSOR  =  5
    }
}
namespace DrariVan.ImageGear { 
    /// <summary>
    /// The left-button events take 0 to 2 and the right-button events take 3 to 5, both in down,
    /// up, double order; for example RDBL = 5 gives 5 / 3 = 1 (right) and 5 % 3 = 2 (double).
    /// </summary>
    internal enum enumGUIMouse
{IG_GUI_MOUSE_LDOWN = 0,
IG_GUI_MOUSE_LUP = 1,
IG_GUI_MOUSE_LDBL = 2,
IG_GUI_MOUSE_RDOWN = 3,
IG_GUI_MOUSE_RUP = 4,
IG_GUI_MOUSE_RDBL = 5}
}
namespace DrariVan.ImageGear {
    internal enum enumGUIPageAttr
{IG_GUI_PAGE_REALIZEPALETTETO = 0,
IG_GUI_PAGE_DRAGDROP = 1,
IG_GUI_PAGE_ALIAS_THRESHOLD = 2,
IG_GUI_PAGE_FONT_TITLE = 3}
}


namespace DrariVan.ImageGear {
    /// <summary>
    /// Only the first member is explicit, so the rest run 0x8001 to 0x8007 and end with
    /// CM_TRNSF_DLG = 0x8007.
    /// </summary>
    internal enum enumGUIScanAttr {IG_GUI_SCAN_PAGE_HANDLE = 0x8000, IG_GUI_SCAN_UI_SHOW, IG_GUI_SCAN_AUTO_DELETE, IG_GUI_SCAN_CAP_LAYOUT_RECT, IG_GUI_SCAN_CM_ACQUIRE, IG_GUI_SCAN_CM_MACQUIRE, IG_GUI_SCAN_CM_SCAN_DLG, IG_GUI_SCAN_CM_TRNSF_DLG}
}

namespace DrariVan.ImageGear {
    internal enum enumGUISelAttr
{IG_GUI_SELECT_ASPECT = 0}
}

namespace DrariVan.ImageGear {
    /// <summary>
    /// Implicit numbering runs from 0 to INTERPOLATION = 20, so inserting a member anywhere but the
    /// end shifts every value after it.
    /// </summary>
    internal enum enumGUIThumbAttr {IG_GUI_THUMBNAIL_WIDTH = 0, IG_GUI_THUMBNAIL_HEIGHT, IG_GUI_THUMBNAIL_SHOW_TITLE, IG_GUI_THUMBNAIL_X_SPACING, IG_GUI_THUMBNAIL_Y_SPACING, IG_GUI_THUMBNAIL_SHOW_FLAT, IG_GUI_THUMBNAIL_BORDER_WIDTH, IG_GUI_THUMBNAIL_SHADOW_WIDTH, IG_GUI_THUMBNAIL_ZOOM_FACTOR, IG_GUI_THUMBNAIL_INTERIOR, IG_GUI_THUMBNAIL_MAGNIFY_FLAG, IG_GUI_THUMBNAIL_TITLE_HEIGHT, IG_GUI_THUMBNAIL_USE_EMBEDDED, IG_GUI_THUMBNAIL_ALL_PAGES, IG_GUI_THUMBNAIL_TITLE_STYLE, IG_GUI_THUMBNAIL_FONT_TITLE, IG_GUI_THUMBNAIL_ACTIVE_ID, IG_GUI_THUMBNAIL_MULTISELECT, IG_GUI_THUMBNAIL_HIGHLIGHT_COLOR, IG_GUI_THUMBNAIL_ALIAS_THRESHOLD, IG_GUI_THUMBNAIL_INTERPOLATION}
}namespace DrariVan.ImageGear {
    /// <summary>
    /// Implicit values 0 to 6, with DIB = 6.
    /// </summary>
    internal enum enumGUIThumbData {
        IG_GUI_THUMBNAIL_ICON_NPAGES = 0,
        IG_GUI_THUMBNAIL_ICON_PAGENUMBER,
        IG_GUI_THUMBNAIL_ICON_ISMULTIPAGE,
        IG_GUI_THUMBNAIL_ICON_FILENAME,
        IG_GUI_THUMBNAIL_ICON_TITLE,
        IG_GUI_THUMBNAIL_ICON_DATA,
        IG_GUI_THUMBNAIL_ICON_DIB
    }
}
namespace DrariVan.ImageGear {
    /// <summary>
    /// Bit flags: a thumbnail both highlighted and selected has 0x0001 | 0x0002 = 3.
    /// </summary>
    internal enum enumGUIThumbState {IG_GUI_THUMBNAIL_STATE_HIGHLIGHT = 0x0001, IG_GUI_THUMBNAIL_STATE_SELECT = 0x0002}
}
namespace DrariVan.ImageGear {
    /// <summary>
    /// Implicit values 0 to 5, with ART_DISABLE = 5.
    /// </summary>
    internal enum enumGUIWinAttr {
        IG_GUI_WINDOW_PAINT = 0,
        IG_GUI_WINDOW_HANDLE_RESIZE,
        IG_GUI_WINDOW_IMAGE_ADD,
        IG_GUI_WINDOW_IMAGE_REMOVE,
        IG_GUI_WINDOW_ZOOM_KEYS,
        IG_GUI_WINDOW_ART_DISABLE
    }
}
namespace DrariVan.ImageGear {
internal enum enumGammaFlags {
    IG_DSPL_R_CHANNEL = 0x01, 
    IG_DSPL_G_CHANNEL = 0x02, 
    IG_DSPL_B_CHANNEL = 0x04, 
    /// <summary>
    /// Evaluates to 0x07; any single channel tested with &amp; against it is nonzero.
    /// </summary>
    IG_DSPL_ALL_CHANNELS = (IG_DSPL_R_CHANNEL | IG_DSPL_G_CHANNEL | IG_DSPL_B_CHANNEL)
}}
namespace DrariVan.ImageGear {
    /// <summary>
    /// After the explicit 1 the next two members become 2 and 3, so 0 is not a member.
    /// </summary>
    internal enum enumICDocuments {
        IG_IC_STANDARD_DOC = 1,
        IG_IC_LEFT_ALIGNED_DOC,
        IG_IC_RIGHT_ALIGNED_DOC
    }
}
