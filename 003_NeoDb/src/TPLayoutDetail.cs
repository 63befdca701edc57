/*
 * Holds one layout-detail row: the offsets and size of a display area, font and text-style flags,
 * text and background colours, text content, a content ID and file name, and insert/update
 * timestamps. The two Color properties convert between WPF Color and the Int32 colour fields. They
 * pack red into the low byte, green into bits 8 to 15 and blue into bits 16 to 23, and drop alpha.
 */
using System;

namespace LanvoTor
{
	/// <summary>レイタウト詳細情報をDBから取り扱うに必要な構造体</summary>
	public struct TPLayoutDetail
	{
		/// <summary>コンテントID</summary>
		public Int32			nPLayoutId;
		/// <summary>画像ID</summary>
		public Int32			nPObjectId;
		/// <summary>コンテンツタイプ</summary>
		public Int32			nObjectType;
		/// <summary>コンテントID</summary>
		public String			strContentId;
		/// <summary>表示位置エリアの表示領域における上端へのオフセット</summary>
		public Int32			nWindowTop;
		/// <summary>表示位置エリアの表示案外における左端へのオフセット</summary>
		public Int32			nWindowLeft;
		/// <summary>表示エリア幅</summary>
		public Int32			nWindowWidth;
		/// <summary>表示エリア高さ</summary>
		public Int32			nWindowHeight;
		/// <summary>フォント名</summary>
		public String			strFontName;
		/// <summary>フォントサイズ</summary>
		public Decimal			decFontSize;
		/// <summary>太字フラグ</summary>
		public String			strBold;
		/// <summary>斜体フラグ</summary>
		public String			strItalc;
		/// <summary>下線フラグ</summary>
		public String			strUnderLine;
		/// <summary>取り消し線フラグ</summary>
		public String			strCancelLine;
		/// <summary>テキスト色</summary>
		public Int32			nTextColor;
		/// <summary>背景色</summary>
		public Int32			nBgColor;
		/// <summary>テキストデータ</summary>
		public String			strTextData;
		/// <summary>挿入日時</summary>
		public DateTime			dtInsDate;
		/// <summary>更新日時</summary>
		public DateTime			dtUpdDate;
        /// <summary>コンテンツファイル名</summary>
        public String           strContentFileName;

        /// <summary>読み込みテキスト色(Color形)</summary>
        public System.Windows.Media.Color swmcolorTextColor
        {
			// Packing example: R=0x12, G=0x34, B=0x56 stores 0x563412. On read, bits above 23 are
			// masked off. FromRgb always gives an opaque colour, so any alpha that was set is
			// lost.
			set{ nTextColor = value.R + (value.G<<8) + (value.B<<16); }
				get	{ return System.Windows.Media.Color.FromRgb( (byte)(nTextColor&0x000000ff), (byte)((nTextColor>>8)&0x000000ff), (byte)((nTextColor>>16)&0x000000ff) ); }
        }

        public System.Windows.Media.Color swmcolorBgColor
        {
            // Same byte layout as the text colour: red is the low byte, green is shifted by 8 and
            // blue by 16, and alpha is not kept.
            set { nBgColor = value.R + (value.G << 8) + (value.B << 16); }
            get { return System.Windows.Media.Color.FromRgb((byte)(nBgColor & 0x000000ff), (byte)((nBgColor >> 8) & 0x000000ff), (byte)((nBgColor >> 16) & 0x000000ff)); }
        }

    }
}
