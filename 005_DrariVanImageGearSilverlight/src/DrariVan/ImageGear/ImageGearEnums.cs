/*
 * Named numeric codes for calls into a native imaging library, covering annotation marks and
 * toolbar buttons, annotation controls, display, arithmetic, blend, colour-space, compression and
 * related options. Most enums are plain sequential codes, but the burn-in, button-state,
 * anti-alias, alignment, colour-component and colour-profile-style enums are bit fields whose
 * members are meant to be OR-ed together and tested with &. Each member's number is written out
 * explicitly, so reordering members changes nothing, but editing a value changes what every user
 * of that name passes. Every enum here is declared without an access modifier and so is internal
 * to the assembly.
 */
namespace DrariVan.ImageGear
{
    /// <summary>
    /// The base type is uint because 0xFFFFFFFF is a uint literal larger than int.MaxValue, so an
    /// int-based enum could only hold it as -1 through an unchecked cast.
    /// </summary>
    enum enumART : uint
    {
        ART_INVALID_ID = 0xFFFFFFFF
        // Invalide bulletin id   
    }

    /// <summary>
    /// Each member is a distinct single bit from 0x01 to 0x80, so options combine with |: VISIBLE |
    /// AUTO_PROMOTE gives 0x28, and (v &amp; ART_BURN_IN_SELECTED) != 0 tests one option. There is
    /// no [Flags] attribute, so ToString on a combined value prints the number rather than the
    /// member names.
    /// </summary>
    enum enumART_BURN_IN : int
    {
        ART_BURN_IN_ALL = 0x00001,
        ART_BURN_IN_GROUP = 0x00002,
        ART_BURN_IN_LIST = 0x00004,
        ART_BURN_IN_VISIBLE = 0x00008,
        ART_BURN_IN_SELECTED = 0x00010,
        ART_BURN_IN_AUTO_PROMOTE = 0x00020,
        ART_BURN_IN_NO_PROMOTE = 0x00040,
        ART_BURN_IN_THRESHOLD_METHOD = 0x00080
    }

    /// <summary>
    /// Every button code equals the code of the same-named member of enumART_MARK (for example,
    /// both arrows are 0x1FA), so a cast between the two enums keeps the kind of mark. The members
    /// are not listed in numeric order, and enumART_MARK's form value 12 has no button.
    /// </summary>
    enum enumART_BUTTON : int
    {
        ART_BUTTON_SELECT_TOOL = 0,
        ART_BUTTON_HOLLOW_RECTANGLE = 5,    // same as AT_HOLLOWRECT
        ART_BUTTON_FILLED_RECTANGLE = 6,    // same as AT_FILLEDRECT
        ART_BUTTON_STRAIGHT_LINE = 3,   // same as AT_LINE
        ART_BUTTON_TYPED_TEXT = 7,      // same as AT_TEXT
        ART_BUTTON_ATTACH_A_NOTE = 10,  // same as AT_ANO
        ART_BUTTON_TEXT_FROM_FILE = 8,  // same as AT_TEXTFILE
        ART_BUTTON_TEXT_STAMP = 9,      // same as AT_STAMP
        ART_BUTTON_FREEHAND_LINE = 4,   // same as AT_FREEHAND
        /// <summary>
        /// The extended codes occupy the contiguous range 0x1F4 to 0x203, that is 500 to 515, with
        /// each of the 16 values used exactly once across these members.
        /// </summary>
        ART_BUTTON_ARROW = 0x1FA,
        ART_BUTTON_HOLLOW_ELLIPSE = 0x1F9,
        ART_BUTTON_FILLED_ELLIPSE = 0x1F8,
        ART_BUTTON_HOT_SPOT = 0x1FB,
        ART_BUTTON_HOLLOW_POLYGON = 0x1F5,
        ART_BUTTON_FILLED_POLYGON = 0x1F4,
        ART_BUTTON_POLYLINE = 0x1F6,
        ART_BUTTON_REDACTION = 0x1FC,
        ART_BUTTON_AUDIO = 0x1F7,
        ART_BUTTON_PIN_UP_TEXT = 0x201,
        ART_BUTTON_IMAGE_EMBEDDED = 1,  // same as AT_IMAGEEMBEDDED
        ART_BUTTON_IMAGE_REFERENCE = 2, // same as AT_IMAGEREFERENCE
        ART_BUTTON_BUTTON = 0x200,
        ART_BUTTON_ENCRYPTION = 0x1FD,
        ART_BUTTON_RULER = 0x1FE,
        ART_BUTTON_PROTRACTOR = 0x1FF,
        ART_BUTTON_HIGHLIGHTER = 0x202,
        ART_BUTTON_RTF_EDIT = 0x203

    }

    /// <summary>
    /// These are independent bits, so a state of 0x0006 reads as enabled and visible but not
    /// checked.
    /// </summary>
    enum enumART_BUTTON_STAT : int
    {
        ART_BUTTON_CHECKED = 0x0001,
        ART_BUTTON_ENABLED = 0x0002,
        ART_BUTTON_VISIBLE = 0x0004
    }

    /// <summary>
    /// These are consecutive indexes from 0 to 23, not bits. OR-ing two of them produces another
    /// member, for example PRINT_ENABLE | RECT_SELECTION is 0 | 2 = 2, and SAVE_ENABLE |
    /// RECT_SELECTION is 1 | 2 = 3 = SHOW_LOCKS.
    /// </summary>
    enum enumART_CONTROL : int
    {
        ART_CONTROL_PRINT_ENABLE = 0,
        ART_CONTROL_SAVE_ENABLE = 1,
        ART_CONTROL_RECT_SELECTION = 2,
        ART_CONTROL_SHOW_LOCKS = 3,
        ART_CONTROL_DISABLE_CLIPPING = 4,
        ART_CONTROL_DISABLE_PAINTING = 5,
        ART_CONTROL_HIDE_SELECTION = 6,
        ART_CONTROL_CLIP_TEXT = 7,
        ART_CONTROL_HIDE_HOT_SPOTS = 8,
        ART_CONTROL_SAVE_ORIENTATION = 9,
        ART_CONTROL_LOAD_ORIENTATION = 10,
        ART_CONTROL_RESIZE_ENABLE = 11,
        ART_CONTROL_LARGEFONTS_ENABLE = 12,
        ART_CONTROL_DISABLE_PPM_FOR_FONTS = 13,
        ART_CONTROL_FULL_TEXTMARKS_SELECT = 14,
        ART_CONTROL_USE_ONE_AS_FALSE = 15,
        ART_CONTROL_DO_NOT_MODIFY_CURSOR = 16,
        ART_CONTROL_SHADOW_FONTS = 17,
        ART_CONTROL_RECORD_DEBUG_INFO = 18,
        ART_CONTROL_WANG_LOAD_COMPATIBILITY = 19,
        ART_CONTROL_WANG_SAVE_COMPATIBILITY = 20,
        ART_CONTROL_SELECT_NO_CLIP = 21,
        ART_CONTROL_SELECT_SCROLL = 22,
        ART_CONTROL_BURN_IN_THRESHOLD_VALUE = 23
    }

    /// <summary>
    /// The QUERY and INIT names share the bit values 1, 2 and 4, so turning a number back into a
    /// name cannot tell which of the two sets was meant.
    /// </summary>
    enum enumART_GUI : int
    {
        ART_GUI_QUERY_ATTRIBUTES = 0x00000001,
        ART_GUI_QUERY_NAMED_BLOCK = 0x00000002,
        ART_GUI_QUERY_GLOBAL_BLOCK = 0x00000004,
        ART_GUI_INIT_ATTRIBUTES = 0x00000001,
        ART_GUI_INIT_NAMED_BLOCK = 0x00000002,
        ART_GUI_INIT_GLOBAL_BLOCK = 0x00000004
    }

    enum enumART_GUI_CB : int
    {
        ART_GUI_CB_TOOLBAR = 0,
        ART_GUI_CB_TEXT_REPLACE = 1
    }

    enum enumART_GUI_TOOLBAR : int
    {
        ART_GUI_TOOLBAR_BUTTON_SELECTED = 0, /* Button Selected      */
        ART_GUI_TOOLBAR_NONE_SELECTED = 1,   /* None Selected        */
        ART_GUI_TOOLBAR_HIDDEN = 2,          /* Tool Bar Hidden      */
        ART_GUI_TOOLBAR_DESTROYED = 3        /* Tool Bar Destroyed   */
    }

    /// <summary>
    /// The codes jump from 10 to 12, leaving 11 unnamed, and then to 0x1F4. Zero is the select
    /// tool, so default(enumART_MARK) means the select tool rather than any mark.
    /// </summary>
    enum enumART_MARK : int
    {
        ART_SELECT_TOOL = 0,
        ART_MARK_IMAGE_EMBEDDED = 1,
        ART_MARK_IMAGE_REFERENCE = 2,
        ART_MARK_STRAIGHT_LINE = 3,
        ART_MARK_FREEHAND_LINE = 4,
        ART_MARK_HOLLOW_RECTANGLE = 5,
        ART_MARK_FILLED_RECTANGLE = 6,
        ART_MARK_TYPED_TEXT = 7,
        ART_MARK_TEXT_FROM_FILE = 8,
        ART_MARK_TEXT_STAMP = 9,
        ART_MARK_ATTACH_A_NOTE = 10,
        ART_MARK_FORM = 12,
        ART_MARK_FILLED_POLYGON = 0x1F4,
        ART_MARK_HOLLOW_POLYGON = 0x1F5,
        ART_MARK_POLYLINE = 0x1F6,
        ART_MARK_AUDIO = 0x1F7,
        ART_MARK_FILLED_ELLIPSE = 0x1F8,
        ART_MARK_HOLLOW_ELLIPSE = 0x1F9,
        ART_MARK_ARROW = 0x1FA,
        ART_MARK_HOT_SPOT = 0x1FB,
        ART_MARK_REDACTION = 0x1FC,
        ART_MARK_ENCRYPTION = 0x1FD,
        ART_MARK_RULER = 0x1FE,
        ART_MARK_PROTRACTOR = 0x1FF,
        ART_MARK_BUTTON = 0x200,
        ART_MARK_PIN_UP_TEXT = 0x201,
        ART_MARK_HIGHLIGHTER = 0x202,
        ART_MARK_RTF_EDIT = 0x203
    }

    enum enumART_USER_MODE : int
    {
        ART_USER_MODE_EDIT = 0,
        ART_USER_MODE_RUN = 1,
        ART_USER_MODE_VIEW_ONLY = 2
    }

    enum enumAlfaChnl : int
    {
        IG_ALPHA_CREATE_1 = 0,
        IG_ALPHA_CREATE_8 = 1
    }

    /// <summary>
    /// MODE (0xFF) masks the low byte holding one of the values 0 to 3, and SUBSAMPLE sits above it
    /// at 0x100, so the two can be combined: PRESERVE_BLACK | SUBSAMPLE = 0x102, and 0x102 &amp;
    /// 0xFF gives back 2.
    /// </summary>
    enum enumAliasModes : int
    {
        IG_DSPL_ANTIALIAS_NONE = 0,  /* no antialiasing     */
        IG_DSPL_ANTIALIAS_SCALE_TO_GRAY = 1,  /* scales to gray only */
        IG_DSPL_ANTIALIAS_PRESERVE_BLACK = 2,  /* preserves black     */
        IG_DSPL_ANTIALIAS_PRESERVE_WHITE = 3,  /* preserves white     */
        IG_DSPL_ANTIALIAS_MODE = 0xFF, /* mode mask           */
        IG_DSPL_ANTIALIAS_SUBSAMPLE = 0x100  /* smooth grayscale    */
    }

    /// <summary>
    /// The X values use bits 16 and 32 and the Y values use 1 and 2, so one of each can be OR-ed
    /// together: X_CENTER | Y_CENTER = 17. Because LEFT and TOP are both 0, a value of 0 means
    /// top-left.
    /// </summary>
    enum enumAlignModes : int
    {
        IG_DSPL_ALIGN_X_LEFT = 0,
        IG_DSPL_ALIGN_X_CENTER = 16,
        IG_DSPL_ALIGN_X_RIGHT = 32,
        IG_DSPL_ALIGN_Y_TOP = 0,
        IG_DSPL_ALIGN_Y_CENTER = 1,
        IG_DSPL_ALIGN_Y_BOTTOM = 2
    }

    /// <summary>
    /// Numbering starts at 1, so default(enumArithmetic), which is 0, matches no member. The same
    /// holds for the batch-callback, blur, colour-space-support, colour-profile-attribute and
    /// compass enums.
    /// </summary>
    enum enumArithmetic : int
    {
        IG_ARITH_ADD = 1,
        IG_ARITH_SUB = 2,
        IG_ARITH_MULTI = 3,
        IG_ARITH_DIVIDE = 4,
        IG_ARITH_AND = 5,
        IG_ARITH_OR = 6,
        IG_ARITH_XOR = 7,
        IG_ARITH_ADD_SIGN_CENTERED = 8,
        IG_ARITH_NOT = 9,
        IG_ARITH_OVER = 10
    }

    /// <summary>
    /// Letter and legal share the width 8500, so the two X names are equal values and a name lookup
    /// on 8500 cannot say which page was meant.
    /// </summary>
    enum enumAsciiPageSize : int
    {
        IG_ASCIIXSIZELETTER = 8500,
        IG_ASCIIYSIZELETTER = 11000,
        IG_ASCIIXSIZELEGAL = 8500,
        IG_ASCIIYSIZELEGAL = 14000,
        IG_ASCIIXSIZEEXECUTIVE = 7250,
        IG_ASCIIYSIZEEXECUTIVE = 10500,
        IG_ASCIIXSIZEENVELOPE = 4125,
        IG_ASCIIYSIZEENVELOPE = 9500
    }

    enum enumAspectModes : int
    {
        IG_DSPL_ASPECT_FIXED = 0,
        IG_DSPL_ASPECT_NOT_FIXED = 1
    }

    enum enumBackgroundModes : int
    {
        IG_DSPL_BACKGROUND_NONE = 0,
        IG_DSPL_BACKGROUND_UNDER_IMAGE = 1,
        IG_DSPL_BACKGROUND_BEYOND_IMAGE = 2,
        IG_DSPL_BACKGROUND_EVERYWHERE = 3
    }

    enum enumBatchCBType : int
    {
        IG_BATCHCB_BEFORE_OPEN = 1,        /* Called before opening */
        IG_BATCHCB_BEFORE_SAVE = 2,        /* Called before saving  */
    }

    enum enumBatchProc : int
    {
        IG_BATCH_USE_SRC_NAME = 0,        /* Use src name as dst name   */
        IG_BATCH_MP_TO_MP = 1,        /* Multi-page to multi-page   */
        IG_BATCH_RECURSIVE = 2        /* Recursively traverses dirs */
    }

    /// <summary>
    /// Per the weight comments, IN takes W1 from the destination colour and W2 as 255 - W1, so the
    /// two weights always sum to 255. For example, a destination colour of 200 gives W1 = 200 and
    /// W2 = 55.
    /// </summary>
    enum enumBlend : int
    {
        IG_BLEND_OVER = 0,  /* W1 = 1,   W2 = (1-W1)      */
        IG_BLEND_IN = 1,  /* W1 = DstClr  W2 = (255-W1) */
        IG_BLEND_HELD_OUT = 2,  /* W1 = (255-DstClr) W2 = (255-W1) */
        IG_BLEND_LINEAR = 3   /* W1 = (1-W2)      */
    }

    enum enumBlendOn : int
    {
        IG_BLEND_ON_INTENSITY = 0,  /* blend on gray image  */
        IG_BLEND_ON_IMAGE = 1,  /* blend on color image */
        IG_BLEND_ON_HUE = 2   /* blend on hue image   */
    }

    enum enumBlur : int
    {
        IG_BLUR_3 = 1,
        IG_BLUR_5 = 2
    }

    /// <summary>
    /// ALL is 0 and so is no bit at all. RGB is 3 + 4 = 7 = R | G | B, and CMYK is 32 + 64 + 128 +
    /// 256 = 480 = 0x1E0 = C | M | Y | K. Bit 0x0008 is left unnamed.
    /// </summary>
    enum enumColorComp : int
    {
        IG_COLOR_COMP_ALL = 0,  /* The same as IG_COLOR_COMP_RGB for RGB color space*/
        IG_COLOR_COMP_R = 0x0001,
        IG_COLOR_COMP_G = 0x0002,
        IG_COLOR_COMP_B = 0x0004,
        IG_COLOR_COMP_RGB = 3 + 4,
        IG_COLOR_COMP_I = 0x0010,
        IG_COLOR_COMP_C = 0x0020,
        IG_COLOR_COMP_M = 0x0040,
        IG_COLOR_COMP_Y = 0x0080,
        IG_COLOR_COMP_K = 0x0100,
        IG_COLOR_COMP_CMYK = 32 + 64 + 128 + 256
    }

    enum enumColorProfileAttr : int
    {
        IG_GUI_DATA_COLOR_COMPONENT = 1,
        IG_GUI_DATA_COLORPROFILE_STYLE = 2,
        IG_GUI_DATA_COLORPROFILE_IMGHWND = 3
    }

    /// <summary>
    /// MASK is -256, which in two's complement is 0xFFFFFF00. AND-ing with it drops the low-byte
    /// layout bits and keeps TRACK and XY: (OVERLAID | TRACK) = 0x104 &amp; MASK gives 0x100.
    /// </summary>
    enum enumColorProfileStyle : int
    {
        IG_GUI_COLORPROFILE_STYLE_STACK = 0x00000001,
        IG_GUI_COLORPROFILE_STYLE_SEPARATE = 0x00000002,
        IG_GUI_COLORPROFILE_STYLE_OVERLAID = 0x00000004,
        IG_GUI_COLORPROFILE_STYLE_TRACK = 0x00000100,
        IG_GUI_COLORPROFILE_STYLE_XY = 0x00000200,
        IG_GUI_COLORPROFILE_STYLE_MASK = -256
    }

    enum enumColorSpace : int
    {
        IG_CONVERT_TO_RGB = 1,
        IG_FULL_SUPPORT = 2
    }

    /// <summary>
    /// Sequential codes from 0 to 20, with RGB as the default 0 and the UNKNOWN and NOCHANGE
    /// markers placed after every real space.
    /// </summary>
    enum enumColorSpaces : int
    {
        IG_COLOR_SPACE_RGB = 0,
        IG_COLOR_SPACE_I = 1,
        IG_COLOR_SPACE_IHS = 2,
        IG_COLOR_SPACE_HLS = 3,
        IG_COLOR_SPACE_Lab = 4,
        IG_COLOR_SPACE_YIQ = 5,
        IG_COLOR_SPACE_CMY = 6,
        IG_COLOR_SPACE_CMYK = 7,
        IG_COLOR_SPACE_YCrCb = 8,
        IG_COLOR_SPACE_YUV = 9,
        IG_COLOR_SPACE_MONO = 10,
        IG_COLOR_SPACE_ALPHA = 11,
        IG_COLOR_SPACE_MA = 12,
        IG_COLOR_SPACE_AM = 13,
        IG_COLOR_SPACE_RGBA = 14,
        IG_COLOR_SPACE_ARGB = 15,
        IG_COLOR_SPACE_YCC = 16,
        IG_COLOR_SPACE_YCCA = 17,
        IG_COLOR_SPACE_AYCC = 18,
        IG_COLOR_SPACE_UNKNOWN = 19,
        IG_COLOR_SPACE_NOCHANGE = 20
    }

    enum enumCompass : int
    {
        IG_COMPASS_N = 1,
        IG_COMPASS_NE = 2,
        IG_COMPASS_E = 3,
        IG_COMPASS_SE = 4,
        IG_COMPASS_S = 5,
        IG_COMPASS_SW = 6,
        IG_COMPASS_W = 7,
        IG_COMPASS_NW = 8
    }

    /// <summary>
    /// Sequential codes from 0 to 22, where NONE is 0 and so is also what default(enumCompressions)
    /// yields.
    /// </summary>
    enum enumCompressions : int
    {
        IG_COMPRESSION_NONE = 0,
        IG_COMPRESSION_PACKED_BITS = 1,
        IG_COMPRESSION_HUFFMAN = 2,
        IG_COMPRESSION_CCITT_G3 = 3,
        IG_COMPRESSION_CCITT_G4 = 4,
        IG_COMPRESSION_CCITT_G32D = 5,
        IG_COMPRESSION_JPEG = 6,
        IG_COMPRESSION_RLE = 7,
        IG_COMPRESSION_LZW = 8,
        IG_COMPRESSION_ABIC_BW = 9,
        IG_COMPRESSION_ABIC_GRAY = 10,
        IG_COMPRESSION_JBIG = 11,
        IG_COMPRESSION_FPX_SINCOLOR = 12,
        IG_COMPRESSION_FPX_NOCHANGE = 13,
        IG_COMPRESSION_DEFLATE = 14,
        IG_COMPRESSION_IBM_MMR = 15,
        IG_COMPRESSION_ABIC = 16,
        IG_COMPRESSION_PROGRESSIVE = 17,
        IG_COMPRESSION_EQPC = 18,
        IG_COMPRESSION_JBIG2 = 19,
        IG_COMPRESSION_LURAWAVE = 20,
        IG_COMPRESSION_LURADOC = 21,
        IG_COMPRESSION_LURAJP2 = 22
    }

    enum enumContrast : int
    {
        IG_CONTRAST_PALETTE = 0,
        IG_CONTRAST_PIXEL = 1
    }

    enum enumControlNRAOpt : int
    {
        IG_CONTROL_NR_ROI_DIB = 0,
        IG_CONTROL_NR_ROI_REFERENCE_POINT = 1,
        IG_CONTROL_NR_ROI_CONDITION = 2,
        IG_CONTROL_NR_ROI_REFERENCE_POINT_LEFT = 3,
        IG_CONTROL_NR_ROI_REFERENCE_POINT_TOP = 4,
        IG_CONTROL_NR_ROI_VALIDATE = 5
    }
}
