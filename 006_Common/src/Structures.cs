/*
 * Two plain value holders. The first holds default drawing settings: angle, arrow size and type,
 * several colors, line size, highlight, and text font, size and style. The second holds a user
 * name and password.
 */
namespace LanvoTor
{
    public struct TPropertiesDefault
    {
        public int nAngleRad;
        public int nArrowSize;
        public int nArrowType;
        public int nColor1;
        public int nColor2;
        public int nColor3;
        public int nColor4;
        public int nColorBase;
        public int nColorBack;
        public int nLineSize;
        public int nHilight;
        public int nTxtDline;
        public string strTxtFont;
        public int nTxtSize;
        public int nTxtStyle;
        public int nTxtUline;
        public string strTextStamp;
    }

    public struct TUserDetail
    {
        public string userName;
        public string password;
    }

}
