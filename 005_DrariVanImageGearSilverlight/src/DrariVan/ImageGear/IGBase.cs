namespace DrariVan.ImageGear
{
	/// <summary>
	/// ImageGearラッパークラス（IGLib、IGARTLib、IGTWAINLib、AdrImageGear）の基底クラス
	/// </summary>
	public class IGBase
	{
	}

	#region enumerats

	/// <summary>
	/// ImageGearのエラーコード
	/// </summary>
	public enum enumIGErrors
	{
		IGE_SUCCESS = 0
	}

	/// <summary>
	/// 計測マークの種類（ART_MARK_*と同じ値）
	/// </summary>
	public enum enumMARK_TYPE : uint
	{
		IG_MARK_LINE = (uint)enumART_MARK.ART_MARK_STRAIGHT_LINE,			// 直線
		IG_MARK_OiDiJyuLine = (uint)enumART_MARK.ART_MARK_POLYLINE,		// 多角形線
		IG_MARK_ARROW = (uint)enumART_MARK.ART_MARK_ARROW,				// 矢印線
		IG_MARK_OiArrow = IG_MARK_ARROW
	}

	/// <summary>
	/// 画像の表示方向
	/// </summary>
	public enum enumOrientation
	{
		IG_ORIENT_TOP_LEFT = 1
	}

	/// <summary>
	/// DIBの画素の並び
	/// </summary>
	public enum enumPixel
	{
		IG_PIXEL_UNPACKED = 2
	}

	#endregion

	/// <summary>
	/// ART_image_burn_inに渡すフォントサイズ
	/// </summary>
	public static class ART_FONT
	{
		public const uint HUGE_FONT = 8;
	}
}
