/*
 * Exposes menu-item flags for the Analysis, View, Utility, Picture, Window and Implant menus as
 * static Boolean properties on the nested Menu class of AdrIni. Each flag is stored as a string in
 * a static _strMenu_ member. The getter turns that string into a Boolean with getBool, and the
 * setter turns the incoming Boolean back into a string with getBoolStr and overwrites the same
 * member. Because the values live in static state, every caller in the process reads and writes
 * the same flags. Each property touches only its own member, so the flags can be read or set in
 * any order without affecting one another.
 */
using System;
using Microsoft.Win32;

namespace LanvoTor
{
    public static partial class AdrIni
    { 

        public static partial class Menu
        {
        	/// <summary>Analysis -- ミラー画像表示</summary>
            public static Boolean AnalysisReversMirrorImage {
                // The getter keeps no cached Boolean. Each read runs getBool over the current
                // contents of _strMenu_ANALYSIS_REVERSMIRRORIMAGE, so any code that replaces that
                // string, whether through this setter or by assigning the member directly, shows
                // up on the next read.
                get { return getBool(_strMenu_ANALYSIS_REVERSMIRRORIMAGE); }
                // The setter accepts both true and false without checks and sends each through
                // getBoolStr, so the member always holds a string produced by that helper, never a
                // raw Boolean. For example, setting this property to true stores getBoolStr(true),
                // and a later read returns getBool(getBoolStr(true)).
                set { _strMenu_ANALYSIS_REVERSMIRRORIMAGE = getBoolStr(value); }

        	}
        	/// <summary>Analysis -- 拡大鏡</summary>
            public static Boolean AnalysisLens {
                // The getter and setter must name the same member. If a copied entry kept another
                // flag's member in one of the two, writing AnalysisLens would change one menu item
                // while reading it would report a different one.
                get { return getBool(_strMenu_ANALYSIS_LENS); }
                set { _strMenu_ANALYSIS_LENS = getBoolStr(value); }

        	}
        	/// <summary>Analysis -- フィルタ</summary>
            public static Boolean AnalysisFilter {
                // The flag has no Boolean field of its own, so _strMenu_ANALYSIS_FILTER is the
                // only place its state is held; clearing or replacing that string is the same as
                // changing the flag.
                get { return getBool(_strMenu_ANALYSIS_FILTER); }
                set { _strMenu_ANALYSIS_FILTER = getBoolStr(value); }

        	}
        	/// <summary>Analysis -- シャープ処理</summary>
            public static Boolean AnalysisSharp {
                // Member names follow the property name: the group prefix and the item are
                // upper-cased and joined with underscores. AnalysisSharp becomes
                // _strMenu_ANALYSIS_SHARP, and new entries that follow the same pattern stay easy
                // to trace from property to storage.
                get { return getBool(_strMenu_ANALYSIS_SHARP); }
                set { _strMenu_ANALYSIS_SHARP = getBoolStr(value); }

        	}
        	/// <summary>Analysis -- スムージング処理</summary>
            public static Boolean AnalysisSmooth {
                // Assigning AnalysisSmooth rewrites only _strMenu_ANALYSIS_SMOOTH. Neighbouring
                // image-processing flags such as Sharp or Edge keep whatever strings they already
                // held.
                get { return getBool(_strMenu_ANALYSIS_SMOOTH); }
                set { _strMenu_ANALYSIS_SMOOTH = getBoolStr(value); }

        	}
        	/// <summary>Analysis -- エッジ処理</summary>
            public static Boolean AnalysisEdge {
                get { return getBool(_strMenu_ANALYSIS_EDGE); }
                set { _strMenu_ANALYSIS_EDGE = getBoolStr(value); }

        	}
        	/// <summary>Analysis -- 白←→黒反転</summary>
            public static Boolean AnalysisReversWhiteBlack {
                // The member keeps the property's spelling, REVERSWHITEBLACK, so a search for this
                // flag's storage has to use that exact spelling.
                get { return getBool(_strMenu_ANALYSIS_REVERSWHITEBLACK); }
                set { _strMenu_ANALYSIS_REVERSWHITEBLACK = getBoolStr(value); }

        	}
        	/// <summary>Analysis -- ペイントアウトツール</summary>
            public static Boolean AnalysisPaintingOutTool {
                // AnalysisPaintingOutTool and the later AnalysisPaintTool are backed by different
                // members, _strMenu_ANALYSIS_PAINTINGOUTTOOL and _strMenu_ANALYSIS_PAINTTOOL.
                // Toggling one never changes the other.
                get { return getBool(_strMenu_ANALYSIS_PAINTINGOUTTOOL); }
                set { _strMenu_ANALYSIS_PAINTINGOUTTOOL = getBoolStr(value); }

        	}
        	/// <summary>Analysis -- カラーリング処理</summary>
            public static Boolean AnalysisColoring {
                // This flag is separate from AnalysisProperties3DColoring further down. Each reads
                // and writes its own member, so enabling one coloring entry leaves the other as it
                // was.
                get { return getBool(_strMenu_ANALYSIS_COLORING); }
                set { _strMenu_ANALYSIS_COLORING = getBoolStr(value); }

        	}
        	/// <summary>Analysis -- 類似色抽出ツール</summary>
            public static Boolean AnalysisResemblanceColor {
                // Same conversion as the other entries: a read passes
                // _strMenu_ANALYSIS_RESEMBLANCECOLOR through getBool, and nothing else is
                // consulted.
                get { return getBool(_strMenu_ANALYSIS_RESEMBLANCECOLOR); }
                set { _strMenu_ANALYSIS_RESEMBLANCECOLOR = getBoolStr(value); }

        	}
        	/// <summary>Analysis -- ヒストグラム処理</summary>
            public static Boolean AnalysisHistogram {
                get { return getBool(_strMenu_ANALYSIS_HISTOGRAM); }
                set { _strMenu_ANALYSIS_HISTOGRAM = getBoolStr(value); }

        	}
        	/// <summary>Analysis -- プロファイル処理</summary>
            public static Boolean AnalysisProfile {
                // Histogram and Profile sit next to each other but share no state; each setter
                // assigns only its own _strMenu_ANALYSIS_ member.
                get { return getBool(_strMenu_ANALYSIS_PROFILE); }
                set { _strMenu_ANALYSIS_PROFILE = getBoolStr(value); }

        	}
        	/// <summary>Analysis -- エンボス処理</summary>
            public static Boolean AnalysisEmboss {
                get { return getBool(_strMenu_ANALYSIS_EMBOSS); }
                set { _strMenu_ANALYSIS_EMBOSS = getBoolStr(value); }

        	}
        	/// <summary>Analysis -- 落書きツール</summary>
            public static Boolean AnalysisPaintTool {
                get { return getBool(_strMenu_ANALYSIS_PAINTTOOL); }
                set { _strMenu_ANALYSIS_PAINTTOOL = getBoolStr(value); }

        	}
			/// <summary>Analysis -- Seperator1</summary>
			public static Boolean AnalysisSeparator1 {
                // Separator entries are stored exactly like command entries. Each numbered
                // separator has its own member, so one separator's flag can be set without
                // touching the items around it or the other separators.
                get { return getBool(_strMenu_ANALYSIS_SEPARATOR1); }
                set { _strMenu_ANALYSIS_SEPARATOR1 = getBoolStr(value); }

        	}
			/// <summary>Analysis -- Undo設定</summary>
			public static Boolean AnalysisUndo {
                // Undo and Redo are independent flags. Setting AnalysisUndo does not set
                // AnalysisRedo, so callers that want both in the same state must assign both.
                get { return getBool(_strMenu_ANALYSIS_UNDO); }
                set { _strMenu_ANALYSIS_UNDO = getBoolStr(value); }

        	}
			/// <summary>Analysis -- Redo設定</summary>
			public static Boolean AnalysisRedo {
                // Reads _strMenu_ANALYSIS_REDO only; its value has no tie to the Undo member
                // above.
                get { return getBool(_strMenu_ANALYSIS_REDO); }
                set { _strMenu_ANALYSIS_REDO = getBoolStr(value); }

        	}
			/// <summary>Analysis -- 画像補正－リセット</summary>
			public static Boolean AnalysisReset {
                // AnalysisReset has its own member like every other entry. Assigning it changes no
                // other Analysis flag in these accessors.
                get { return getBool(_strMenu_ANALYSIS_RESET); }
                set { _strMenu_ANALYSIS_RESET = getBoolStr(value); }

        	}
			/// <summary>Analysis -- 骨粗鬆症診断ダイアログ</summary>
			public static Boolean AnalysisJudgmentosteoporosis {
                // The property name keeps the spelling Judgmentosteoporosis, and the member is its
                // upper-cased form, _strMenu_ANALYSIS_JUDGMENTOSTEOPOROSIS.
                get { return getBool(_strMenu_ANALYSIS_JUDGMENTOSTEOPOROSIS); }
                set { _strMenu_ANALYSIS_JUDGMENTOSTEOPOROSIS = getBoolStr(value); }

        	}
			/// <summary>Analysis -- Seperator2</summary>
			public static Boolean AnalysisSeparator2 {
                get { return getBool(_strMenu_ANALYSIS_SEPARATOR2); }
                set { _strMenu_ANALYSIS_SEPARATOR2 = getBoolStr(value); }

        	}
			/// <summary>Analysis -- 2D画像解析パレット</summary>
			public static Boolean AnalysisImageproc2D {
                // AnalysisImageproc2D and AnalysisImageproc3D further down use separate members,
                // IMAGEPROC2D and IMAGEPROC3D, so the 2D and 3D palette flags change
                // independently.
                get { return getBool(_strMenu_ANALYSIS_IMAGEPROC2D); }
                set { _strMenu_ANALYSIS_IMAGEPROC2D = getBoolStr(value); }

        	}
			/// <summary>Analysis -- PanelMPRViewFault</summary>
			public static Boolean AnalysisPropertiesMPRViewFault {
                // The summary text and the property name differ here. The backing member follows
                // the property name, _strMenu_ANALYSIS_PROPERTIESMPRVIEWFAULT, and that is the
                // name to search for when tracing other uses of this flag.
                get { return getBool(_strMenu_ANALYSIS_PROPERTIESMPRVIEWFAULT); }
                set { _strMenu_ANALYSIS_PROPERTIESMPRVIEWFAULT = getBoolStr(value); }

        	}
			/// <summary>Analysis -- HandTool</summary>
			public static Boolean AnalysisHandTool {
                // The getter recomputes the Boolean on every access, so repeated reads in a tight
                // loop each call getBool again.
                get { return getBool(_strMenu_ANALYSIS_HANDTOOL); }
                set { _strMenu_ANALYSIS_HANDTOOL = getBoolStr(value); }

        	}
			/// <summary>Analysis -- Seperator3</summary>
			public static Boolean AnalysisSeparator3 {
                get { return getBool(_strMenu_ANALYSIS_SEPARATOR3); }
                set { _strMenu_ANALYSIS_SEPARATOR3 = getBoolStr(value); }

        	}
			/// <summary>Analysis -- 断層動画 開始/停止</summary>
			public static Boolean AnalysisStartStopFaultMovie {
                // The start/stop, settings and save entries for the fault movie are three separate
                // flags, each with its own member. Setting one of them does not imply the others.
                get { return getBool(_strMenu_ANALYSIS_STARTSTOPFAULTMOVIE); }
                set { _strMenu_ANALYSIS_STARTSTOPFAULTMOVIE = getBoolStr(value); }

        	}
			/// <summary>Analysis -- 断層動画 　PFRA設定</summary>
			public static Boolean AnalysisPropertiesFaultMovie {
                // Reads _strMenu_ANALYSIS_PROPERTIESFAULTMOVIE through getBool; this flag is
                // independent of the start/stop flag above.
                get { return getBool(_strMenu_ANALYSIS_PROPERTIESFAULTMOVIE); }
                set { _strMenu_ANALYSIS_PROPERTIESFAULTMOVIE = getBoolStr(value); }

        	}
			/// <summary>Analysis -- 断層動画 　PFRA保存</summary>
			public static Boolean AnalysisSaveFaultMovie {
                // Save and settings are stored separately, so a caller can enable one while
                // keeping the other off.
                get { return getBool(_strMenu_ANALYSIS_SAVEFAULTMOVIE); }
                set { _strMenu_ANALYSIS_SAVEFAULTMOVIE = getBoolStr(value); }

        	}
			/// <summary>Analysis -- Seperator4</summary>
			public static Boolean AnalysisSeparator4 {
                get { return getBool(_strMenu_ANALYSIS_SEPARATOR4); }
                set { _strMenu_ANALYSIS_SEPARATOR4 = getBoolStr(value); }

        	}
			/// <summary>Analysis -- RaysumView</summary>
			public static Boolean AnalysisPropertiesRaysum {
                // This flag and ViewPropertiesRaysumView carry the same summary text, yet they are
                // backed by different members: ANALYSIS_PROPERTIESRAYSUM and
                // VIEW_PROPERTIESRAYSUMVIEW. Changing one does not change the other.
                get { return getBool(_strMenu_ANALYSIS_PROPERTIESRAYSUM); }
                set { _strMenu_ANALYSIS_PROPERTIESRAYSUM = getBoolStr(value); }

        	}
			/// <summary>Analysis -- 3D画像解析パレット</summary>
			public static Boolean AnalysisImageproc3D {
                get { return getBool(_strMenu_ANALYSIS_IMAGEPROC3D); }
                set { _strMenu_ANALYSIS_IMAGEPROC3D = getBoolStr(value); }

        	}
			/// <summary>Analysis -- 3D画像プリセット設定</summary>
			public static Boolean AnalysisPreset3D {
                // Preset3D, Properties3DColoring and PropertiesWindow are three distinct 3D flags;
                // each setter writes only its own member.
                get { return getBool(_strMenu_ANALYSIS_PRESET3D); }
                set { _strMenu_ANALYSIS_PRESET3D = getBoolStr(value); }

        	}
			/// <summary>Analysis -- 3D画像カラーリング設定</summary>
			public static Boolean AnalysisProperties3DColoring {
                get { return getBool(_strMenu_ANALYSIS_PROPERTIES3DCOLORING); }
                set { _strMenu_ANALYSIS_PROPERTIES3DCOLORING = getBoolStr(value); }

        	}
			/// <summary>Analysis -- 3D画像詳細設定</summary>
			public static Boolean AnalysisPropertiesWindow {
                get { return getBool(_strMenu_ANALYSIS_PROPERTIESWINDOW); }
                set { _strMenu_ANALYSIS_PROPERTIESWINDOW = getBoolStr(value); }

        	}
			/// <summary>Analysis -- 画像詳細調整画面 追加</summary>
			public static Boolean AnalysisPropertiesImagedetail {
                // AnalysisPropertiesImagedetail is kept apart from ViewAdjustmentImageDetail in
                // the View group. The two members are independent, even though their summaries
                // describe similar screens.
                get { return getBool(_strMenu_ANALYSIS_PROPERTIESIMAGEDETAIL); }
                set { _strMenu_ANALYSIS_PROPERTIESIMAGEDETAIL = getBoolStr(value); }

        	}
			/// <summary>Analysis -- DirectionChar</summary>
			public static Boolean AnalysisDirection {
                // AnalysisDirection has its own member, separate from ViewViewDirectionChar2D
                // under View, so the two direction-related flags can differ.
                get { return getBool(_strMenu_ANALYSIS_DIRECTION); }
                set { _strMenu_ANALYSIS_DIRECTION = getBoolStr(value); }

        	}
			/// <summary>Analysis -- 被曝表示</summary>
			public static Boolean AnalysisViewFault {
                get { return getBool(_strMenu_ANALYSIS_VIEWFAULT); }
                set { _strMenu_ANALYSIS_VIEWFAULT = getBoolStr(value); }

        	}
			/// <summary>Analysis -- Kurinuki</summary>
			public static Boolean AnalysisKurinuki {
                // Odd names such as Kurinuki and Chushutu carry through unchanged into their
                // members, _strMenu_ANALYSIS_KURINUKI and _strMenu_ANALYSIS_CHUSHUTU.
                get { return getBool(_strMenu_ANALYSIS_KURINUKI); }
                set { _strMenu_ANALYSIS_KURINUKI = getBoolStr(value); }

        	}
			/// <summary>Analysis -- Chushutu</summary>
			public static Boolean AnalysisChushutu {
                get { return getBool(_strMenu_ANALYSIS_CHUSHUTU); }
                set { _strMenu_ANALYSIS_CHUSHUTU = getBoolStr(value); }

        	}
			/// <summary>Analysis -- ViewEndoscope</summary>
			public static Boolean AnalysisPropertiesEndoscope {
                get { return getBool(_strMenu_ANALYSIS_PROPERTIESENDOSCOPE); }
                set { _strMenu_ANALYSIS_PROPERTIESENDOSCOPE = getBoolStr(value); }

        	}
			/// <summary>Analysis -- Seperator5</summary>
			public static Boolean AnalysisSeparator5 {
                // This is the fifth Analysis separator flag; the numbering in the property and
                // member names is the only thing that tells the separators apart.
                get { return getBool(_strMenu_ANALYSIS_SEPARATOR5); }
                set { _strMenu_ANALYSIS_SEPARATOR5 = getBoolStr(value); }

        	}
			/// <summary>Analysis -- 四分割表示 3D回転動画 開始/停止</summary>
			public static Boolean AnalysisStartstop3DMovie {
                // The 3D rotation movie entries mirror the fault movie trio: start/stop, settings
                // and save are three independent flags with their own members.
                get { return getBool(_strMenu_ANALYSIS_STARTSTOP3DMOVIE); }
                set { _strMenu_ANALYSIS_STARTSTOP3DMOVIE = getBoolStr(value); }

        	}
			/// <summary>Analysis -- 四分割表示 3Dプロダクト設定</summary>
			public static Boolean AnalysisProperties3DMovie {
                get { return getBool(_strMenu_ANALYSIS_PROPERTIES3DMOVIE); }
                set { _strMenu_ANALYSIS_PROPERTIES3DMOVIE = getBoolStr(value); }

        	}
			/// <summary>Analysis -- 四分割表示 3Dプロダクト保存</summary>
			public static Boolean AnalysisSave3DMovie {
                // Saving is stored separately from the settings flag above, so each can be
                // switched on or off by itself.
                get { return getBool(_strMenu_ANALYSIS_SAVE3DMOVIE); }
                set { _strMenu_ANALYSIS_SAVE3DMOVIE = getBoolStr(value); }

        	}
			/// <summary>Analysis -- 3D画像　STL出力</summary>
			public static Boolean AnalysisOutputSTL {
                // As with the other entries, setting AnalysisOutputSTL to false stores
                // getBoolStr(false) rather than clearing the member.
                get { return getBool(_strMenu_ANALYSIS_OUTPUTSTL); }
                set { _strMenu_ANALYSIS_OUTPUTSTL = getBoolStr(value); }

        	}
			/// <summary>Analysis -- 放射線被曝量 Diagnosis</summary>
			public static Boolean AnalysisDiagnosis {
                get { return getBool(_strMenu_ANALYSIS_DIAGNOSIS); }
                set { _strMenu_ANALYSIS_DIAGNOSIS = getBoolStr(value); }

        	}
			/// <summary>Analysis -- RadianceViewr</summary>
			public static Boolean AnalysisRadianceView {
                get { return getBool(_strMenu_ANALYSIS_RADIANCEVIEW); }
                set { _strMenu_ANALYSIS_RADIANCEVIEW = getBoolStr(value); }

        	}
			/// <summary>Analysis -- Measurementor</summary>
			public static Boolean AnalysisMeasurementROI {
                // This is the last Analysis entry. Its member, _strMenu_ANALYSIS_MEASUREMENTROI,
                // follows the property name rather than the summary text.
                get { return getBool(_strMenu_ANALYSIS_MEASUREMENTROI); }
                set { _strMenu_ANALYSIS_MEASUREMENTROI = getBoolStr(value); }

        	}
			/// <summary>View -- </summary>
			public static Boolean View {
                // View is the group-level flag, backed by _strMenu_VIEW with no item suffix. These
                // accessors do not propagate its value to any ViewXxx member, so turning it off
                // leaves the item flags as they were.
                get { return getBool(_strMenu_VIEW); }
                set { _strMenu_VIEW = getBoolStr(value); }

        	}
			/// <summary>View -- 拡大・縮小</summary>
			public static Boolean ViewExpansionReduction {
                // Item flags under View use the _strMenu_VIEW_ prefix followed by the item name,
                // for example _strMenu_VIEW_EXPANSIONREDUCTION for ViewExpansionReduction.
                get { return getBool(_strMenu_VIEW_EXPANSIONREDUCTION); }
                set { _strMenu_VIEW_EXPANSIONREDUCTION = getBoolStr(value); }

        	}
			/// <summary>View -- 輝度調整</summary>
			public static Boolean ViewBrightDarkImage {
                get { return getBool(_strMenu_VIEW_BRIGHTDARKIMAGE); }
                set { _strMenu_VIEW_BRIGHTDARKIMAGE = getBoolStr(value); }

        	}
			/// <summary>View -- 画面に合わせる</summary>
			public static Boolean ViewMatchesScreen {
                get { return getBool(_strMenu_VIEW_MATCHESSCREEN); }
                set { _strMenu_VIEW_MATCHESSCREEN = getBoolStr(value); }

        	}
			/// <summary>View -- 表示に合わせて描画</summary>
			public static Boolean ViewViewDrawingImage {
                // Where the property name repeats the group word, as in ViewViewDrawingImage, the
                // member repeats it too: _strMenu_VIEW_VIEWDRAWINGIMAGE.
                get { return getBool(_strMenu_VIEW_VIEWDRAWINGIMAGE); }
                set { _strMenu_VIEW_VIEWDRAWINGIMAGE = getBoolStr(value); }

        	}
			/// <summary>View -- エリアに合わせる</summary>
			public static Boolean ViewViewMark {
                get { return getBool(_strMenu_VIEW_VIEWMARK); }
                set { _strMenu_VIEW_VIEWMARK = getBoolStr(value); }

        	}
			/// <summary>View -- 画像詳細調整画面</summary>
			public static Boolean ViewAdjustmentImageDetail {
                get { return getBool(_strMenu_VIEW_ADJUSTMENTIMAGEDETAIL); }
                set { _strMenu_VIEW_ADJUSTMENTIMAGEDETAIL = getBoolStr(value); }

        	}
			/// <summary>View -- 2D画像詳細</summary>
			public static Boolean ViewPropertiesImageView2D {
                get { return getBool(_strMenu_VIEW_PROPERTIESIMAGEVIEW2D); }
                set { _strMenu_VIEW_PROPERTIESIMAGEVIEW2D = getBoolStr(value); }

        	}
			/// <summary>View -- ２断面ビューアー</summary>
			public static Boolean ViewProperties2_2View {
                // The underscore in the property name is kept in the member,
                // _strMenu_VIEW_PROPERTIES2_2VIEW. This is a separate flag from WindowView2_2
                // under Window.
                get { return getBool(_strMenu_VIEW_PROPERTIES2_2VIEW); }
                set { _strMenu_VIEW_PROPERTIES2_2VIEW = getBoolStr(value); }

        	}
			/// <summary>View -- 曲断面</summary>
			public static Boolean ViewPropertiesCurveCut {
                get { return getBool(_strMenu_VIEW_PROPERTIESCURVECUT); }
                set { _strMenu_VIEW_PROPERTIESCURVECUT = getBoolStr(value); }

        	}
			/// <summary>View -- 歯表示</summary>
			public static Boolean ViewPropertiesToothView {
                get { return getBool(_strMenu_VIEW_PROPERTIESTOOTHVIEW); }
                set { _strMenu_VIEW_PROPERTIESTOOTHVIEW = getBoolStr(value); }

        	}
			/// <summary>View -- TMJView</summary>
			public static Boolean ViewPropertiesTMJView {
                get { return getBool(_strMenu_VIEW_PROPERTIESTMJVIEW); }
                set { _strMenu_VIEW_PROPERTIESTMJVIEW = getBoolStr(value); }

        	}
			/// <summary>View -- Schaukasten</summary>
			public static Boolean ViewPropertiesSchaukasten {
                // ViewPropertiesSchaukasten and WindowViewCurvedCutSchaukasten are stored in
                // different members, so their values can differ.
                get { return getBool(_strMenu_VIEW_PROPERTIESSCHAUKASTEN); }
                set { _strMenu_VIEW_PROPERTIESSCHAUKASTEN = getBoolStr(value); }

        	}
			/// <summary>View -- RaysumView</summary>
			public static Boolean ViewPropertiesRaysumView {
                get { return getBool(_strMenu_VIEW_PROPERTIESRAYSUMVIEW); }
                set { _strMenu_VIEW_PROPERTIESRAYSUMVIEW = getBoolStr(value); }

        	}
			/// <summary>View -- Implant</summary>
			public static Boolean ViewPropertiesImplantDetailView {
                // The implant detail flag here is separate from WindowViewImplantDetail; each
                // reads only its own member.
                get { return getBool(_strMenu_VIEW_PROPERTIESIMPLANTDETAILVIEW); }
                set { _strMenu_VIEW_PROPERTIESIMPLANTDETAILVIEW = getBoolStr(value); }

        	}
			/// <summary>View -- クロスカーソルの表示</summary>
			public static Boolean ViewViewCrossCursor {
                // The display toggles from cross cursor through 2D direction characters are each
                // one independent flag backed by its own _strMenu_VIEW_VIEW member.
                get { return getBool(_strMenu_VIEW_VIEWCROSSCURSOR); }
                set { _strMenu_VIEW_VIEWCROSSCURSOR = getBoolStr(value); }

        	}
			/// <summary>View -- 目盛りの表示</summary>
			public static Boolean ViewViewScale {
                get { return getBool(_strMenu_VIEW_VIEWSCALE); }
                set { _strMenu_VIEW_VIEWSCALE = getBoolStr(value); }

        	}
			/// <summary>View -- 回転角度の表示</summary>
			public static Boolean ViewViewRotationAngle {
                get { return getBool(_strMenu_VIEW_VIEWROTATIONANGLE); }
                set { _strMenu_VIEW_VIEWROTATIONANGLE = getBoolStr(value); }

        	}
			/// <summary>View -- 画像情報の表示</summary>
			public static Boolean ViewViewImageInfo {
                get { return getBool(_strMenu_VIEW_VIEWIMAGEINFO); }
                set { _strMenu_VIEW_VIEWIMAGEINFO = getBoolStr(value); }

        	}
			/// <summary>View -- マーカーの表示</summary>
			public static Boolean ViewViewMarker {
                // Reads _strMenu_VIEW_VIEWMARKER, which is a different member from
                // _strMenu_VIEW_VIEWMARK used by ViewViewMark above, despite the shared prefix.
                get { return getBool(_strMenu_VIEW_VIEWMARKER); }
                set { _strMenu_VIEW_VIEWMARKER = getBoolStr(value); }

        	}
			/// <summary>View -- 2D方角文字の表示</summary>
			public static Boolean ViewViewDirectionChar2D {
                get { return getBool(_strMenu_VIEW_VIEWDIRECTIONCHAR2D); }
                set { _strMenu_VIEW_VIEWDIRECTIONCHAR2D = getBoolStr(value); }

        	}
			/// <summary>View -- 表示切り替え終了</summary>
			public static Boolean ViewSeparator1 {
                // The summary text differs from the other separator entries, but storage follows
                // the same pattern, with _strMenu_VIEW_SEPARATOR1 holding the flag as a string.
                get { return getBool(_strMenu_VIEW_SEPARATOR1); }
                set { _strMenu_VIEW_SEPARATOR1 = getBoolStr(value); }

        	}
			/// <summary>View -- 情報テキスト</summary>
			public static Boolean ViewPropertiesInfoText {
                get { return getBool(_strMenu_VIEW_PROPERTIESINFOTEXT); }
                set { _strMenu_VIEW_PROPERTIESINFOTEXT = getBoolStr(value); }

        	}
			/// <summary>View -- 回転用コントローラ</summary>
			public static Boolean ViewPropertiesRotationController {
                // This is the last View entry. Like the others, it converts on every read and
                // overwrites on every write.
                get { return getBool(_strMenu_VIEW_PROPERTIESROTATIONCONTROLLER); }
                set { _strMenu_VIEW_PROPERTIESROTATIONCONTROLLER = getBoolStr(value); }

        	}
			/// <summary>Utility -- </summary>
			public static Boolean Utility {
                // Utility is the group-level flag, backed by _strMenu_UTILITY. Setting it does not
                // change any UtilityXxx member here.
                get { return getBool(_strMenu_UTILITY); }
                set { _strMenu_UTILITY = getBoolStr(value); }

        	}
			/// <summary>Utility -- 現在表示の保存</summary>
			public static Boolean UtilitySaveGeneral {
                // Saving the current display and saving everything are separate flags,
                // _strMenu_UTILITY_SAVEGENERAL and _strMenu_UTILITY_SAVEGENERALALL.
                get { return getBool(_strMenu_UTILITY_SAVEGENERAL); }
                set { _strMenu_UTILITY_SAVEGENERAL = getBoolStr(value); }

        	}
			/// <summary>Utility -- 全て保存</summary>
			public static Boolean UtilitySaveGeneralAll {
                get { return getBool(_strMenu_UTILITY_SAVEGENERALALL); }
                set { _strMenu_UTILITY_SAVEGENERALALL = getBoolStr(value); }

        	}
			/// <summary>Utility -- 環境設定</summary>
			public static Boolean UtilityPropertiesEnvironment {
                get { return getBool(_strMenu_UTILITY_PROPERTIESENVIRONMENT); }
                set { _strMenu_UTILITY_PROPERTIESENVIRONMENT = getBoolStr(value); }

        	}
			/// <summary>Utility -- ユーザー設定</summary>
			public static Boolean UtilityPropertiesUser {
                get { return getBool(_strMenu_UTILITY_PROPERTIESUSER); }
                set { _strMenu_UTILITY_PROPERTIESUSER = getBoolStr(value); }

        	}
			/// <summary>Utility -- パスワード設定</summary>
			public static Boolean UtilityPropertiesPassword {
                // The password settings entry is an ordinary string-backed flag; nothing in these
                // accessors treats it differently from the other Utility items.
                get { return getBool(_strMenu_UTILITY_PROPERTIESPASSWORD); }
                set { _strMenu_UTILITY_PROPERTIESPASSWORD = getBoolStr(value); }

        	}
			/// <summary>Utility -- レイアウト用設定</summary>
			public static Boolean UtilityPropertiesLayout {
                get { return getBool(_strMenu_UTILITY_PROPERTIESLAYOUT); }
                set { _strMenu_UTILITY_PROPERTIESLAYOUT = getBoolStr(value); }

        	}
			/// <summary>Utility -- クリップボードにコピー</summary>
			public static Boolean UtilityCopyClipBoard {
                get { return getBool(_strMenu_UTILITY_COPYCLIPBOARD); }
                set { _strMenu_UTILITY_COPYCLIPBOARD = getBoolStr(value); }

        	}
			/// <summary>Utility -- ボタン編集</summary>
			public static Boolean UtilityEditPanelicon {
                // This is the last Utility entry; its member name, _strMenu_UTILITY_EDITPANELICON,
                // follows the property name.
                get { return getBool(_strMenu_UTILITY_EDITPANELICON); }
                set { _strMenu_UTILITY_EDITPANELICON = getBoolStr(value); }

        	}
			/// <summary>Picture -- </summary>
			public static Boolean Picture {
                // Picture is the group-level flag, backed by _strMenu_PICTURE and independent of
                // the PictureXxx item flags.
                get { return getBool(_strMenu_PICTURE); }
                set { _strMenu_PICTURE = getBoolStr(value); }

        	}
			/// <summary>Picture -- パノラマ</summary>
			public static Boolean PicturePanorama {
                get { return getBool(_strMenu_PICTURE_PANORAMA); }
                set { _strMenu_PICTURE_PANORAMA = getBoolStr(value); }

        	}
			/// <summary>Picture -- デンタル</summary>
			public static Boolean PictureDental {
                get { return getBool(_strMenu_PICTURE_DENTAL); }
                set { _strMenu_PICTURE_DENTAL = getBoolStr(value); }

        	}
			/// <summary>Picture -- 顔面・カメラ撮影</summary>
			public static Boolean PictureCamera {
                get { return getBool(_strMenu_PICTURE_CAMERA); }
                set { _strMenu_PICTURE_CAMERA = getBoolStr(value); }

        	}
			/// <summary>Picture -- セファロ</summary>
			public static Boolean PictureCeph {
                get { return getBool(_strMenu_PICTURE_CEPH); }
                set { _strMenu_PICTURE_CEPH = getBoolStr(value); }

        	}
			/// <summary>Picture -- デノビューイ</summary>
			public static Boolean PictureDeno {
                get { return getBool(_strMenu_PICTURE_DENO); }
                set { _strMenu_PICTURE_DENO = getBoolStr(value); }

        	}
			/// <summary>Picture -- 動画</summary>
			public static Boolean PictureMovie {
                get { return getBool(_strMenu_PICTURE_MOVIE); }
                set { _strMenu_PICTURE_MOVIE = getBoolStr(value); }

        	}
			/// <summary>Picture -- CT</summary>
			public static Boolean PictureCT {
                // Each capture type from Panorama through CT has its own member, so enabling one
                // type leaves the others unchanged.
                get { return getBool(_strMenu_PICTURE_CT); }
                set { _strMenu_PICTURE_CT = getBoolStr(value); }

        	}
			/// <summary>Picture -- Separator</summary>
			public static Boolean PictureSeparator1 {
                // All three Picture separators share the summary text "Separator"; the numbered
                // member names, _strMenu_PICTURE_SEPARATOR1 through 3, are what tell them apart.
                get { return getBool(_strMenu_PICTURE_SEPARATOR1); }
                set { _strMenu_PICTURE_SEPARATOR1 = getBoolStr(value); }

        	}
			/// <summary>Picture -- DeletMode</summary>
			public static Boolean PictureDeletMode {
                // The property is spelled PictureDeletMode, but its member is
                // _strMenu_PICTURE_DELETEMODE, so searching by the property spelling will not find
                // the storage.
                get { return getBool(_strMenu_PICTURE_DELETEMODE); }
                set { _strMenu_PICTURE_DELETEMODE = getBoolStr(value); }

        	}
			/// <summary>Picture -- Separator</summary>
			public static Boolean PictureSeparator2 {
                get { return getBool(_strMenu_PICTURE_SEPARATOR2); }
                set { _strMenu_PICTURE_SEPARATOR2 = getBoolStr(value); }

        	}
			/// <summary>Picture -- 一覧表示</summary>
			public static Boolean PictureOrderlist {
                get { return getBool(_strMenu_PICTURE_ORDERLIST); }
                set { _strMenu_PICTURE_ORDERLIST = getBoolStr(value); }

        	}
			/// <summary>Picture -- 再表示</summary>
			public static Boolean PictureOrder {
                // _strMenu_PICTURE_ORDER is a different member from _strMenu_PICTURE_ORDERLIST
                // used just above, even though one name is a prefix of the other.
                get { return getBool(_strMenu_PICTURE_ORDER); }
                set { _strMenu_PICTURE_ORDER = getBoolStr(value); }

        	}
			/// <summary>Picture -- Separator</summary>
			public static Boolean PictureSeparator3 {
                // The third Picture separator is stored independently of the first two.
                get { return getBool(_strMenu_PICTURE_SEPARATOR3); }
                set { _strMenu_PICTURE_SEPARATOR3 = getBoolStr(value); }

        	}
			/// <summary>Picture -- 写真開放</summary>
			public static Boolean PicturePhotographingRelease {
                // This is the last Picture entry, read from _strMenu_PICTURE_PHOTOGRAPHINGRELEASE
                // through getBool.
                get { return getBool(_strMenu_PICTURE_PHOTOGRAPHINGRELEASE); }
                set { _strMenu_PICTURE_PHOTOGRAPHINGRELEASE = getBoolStr(value); }

        	}
			/// <summary>Window -- </summary>
			public static Boolean Window {
                // Window is the group-level flag, backed by _strMenu_WINDOW; the WindowXxx items
                // keep their own values when it changes.
                get { return getBool(_strMenu_WINDOW); }
                set { _strMenu_WINDOW = getBoolStr(value); }

        	}
			/// <summary>Window -- 写真一覧表示</summary>
			public static Boolean WindowViewArray {
                get { return getBool(_strMenu_WINDOW_VIEWARRAY); }
                set { _strMenu_WINDOW_VIEWARRAY = getBoolStr(value); }

        	}
			/// <summary>Window -- 繰り返しリスト表示</summary>
			public static Boolean WindowViewRepeated {
                get { return getBool(_strMenu_WINDOW_VIEWREPEATED); }
                set { _strMenu_WINDOW_VIEWREPEATED = getBoolStr(value); }

        	}
			/// <summary>Window -- ウィンドウを整列</summary>
			public static Boolean WindowViewArrange {
                // The arrange, vertical and horizontal layout entries are three independent flags,
                // so more than one of them can be true at the same time.
                get { return getBool(_strMenu_WINDOW_VIEWARRANGE); }
                set { _strMenu_WINDOW_VIEWARRANGE = getBoolStr(value); }

        	}
			/// <summary>Window -- ウィンドウを上下に並べて表示</summary>
			public static Boolean WindowViewArrayVertical {
                get { return getBool(_strMenu_WINDOW_VIEWARRAYVERTICAL); }
                set { _strMenu_WINDOW_VIEWARRAYVERTICAL = getBoolStr(value); }

        	}
			/// <summary>Window -- ウィンドウを左右に並べて表示</summary>
			public static Boolean WindowViewArrayHorizontal {
                get { return getBool(_strMenu_WINDOW_VIEWARRAYHORIZONTAL); }
                set { _strMenu_WINDOW_VIEWARRAYHORIZONTAL = getBoolStr(value); }

        	}
			/// <summary>Window -- セパレーター</summary>
			public static Boolean WindowSeparator1 {
                get { return getBool(_strMenu_WINDOW_SEPARATOR1); }
                set { _strMenu_WINDOW_SEPARATOR1 = getBoolStr(value); }

        	}
			/// <summary>Window -- ２断面画像表示</summary>
			public static Boolean WindowView2_2 {
                // The underscore carries into the member, _strMenu_WINDOW_VIEW2_2, which is
                // separate from the View group's PROPERTIES2_2VIEW member.
                get { return getBool(_strMenu_WINDOW_VIEW2_2); }
                set { _strMenu_WINDOW_VIEW2_2 = getBoolStr(value); }

        	}
			/// <summary>Window -- 曲断面画像表示</summary>
			public static Boolean WindowViewCurvedCutImage {
                get { return getBool(_strMenu_WINDOW_VIEWCURVEDCUTIMAGE); }
                set { _strMenu_WINDOW_VIEWCURVEDCUTIMAGE = getBoolStr(value); }

        	}
			/// <summary>Window -- 曲断面3D表示</summary>
			public static Boolean WindowViewCurvedCut3D {
                get { return getBool(_strMenu_WINDOW_VIEWCURVEDCUT3D); }
                set { _strMenu_WINDOW_VIEWCURVEDCUT3D = getBoolStr(value); }

        	}
			/// <summary>Window -- 歯詳細画像表示</summary>
			public static Boolean WindowViewToothDetail {
                get { return getBool(_strMenu_WINDOW_VIEWTOOTHDETAIL); }
                set { _strMenu_WINDOW_VIEWTOOTHDETAIL = getBoolStr(value); }

        	}
			/// <summary>Window -- 側方イサマ咬合解析画像表示</summary>
			public static Boolean WindowViewsidejmjanalyze {
                // The property keeps the spelling Viewsidejmjanalyze, and its member is that name
                // upper-cased, _strMenu_WINDOW_VIEWSIDEJMJANALYZE.
                get { return getBool(_strMenu_WINDOW_VIEWSIDEJMJANALYZE); }
                set { _strMenu_WINDOW_VIEWSIDEJMJANALYZE = getBoolStr(value); }

        	}
			/// <summary>Window -- 3パネルビュー</summary>
			public static Boolean WindowView3Panel {
                get { return getBool(_strMenu_WINDOW_VIEW3PANEL); }
                set { _strMenu_WINDOW_VIEW3PANEL = getBoolStr(value); }

        	}
			/// <summary>Window -- Schaukasten</summary>
			public static Boolean WindowViewCurvedCutSchaukasten {
                get { return getBool(_strMenu_WINDOW_VIEWCURVEDCUTSCHAUKASTEN); }
                set { _strMenu_WINDOW_VIEWCURVEDCUTSCHAUKASTEN = getBoolStr(value); }

        	}
			/// <summary>Window -- 3D表示画像表示</summary>
			public static Boolean WindowView3DDisp {
                get { return getBool(_strMenu_WINDOW_VIEW3DDISP); }
                set { _strMenu_WINDOW_VIEW3DDISP = getBoolStr(value); }

        	}
			/// <summary>Window -- Raysum</summary>
			public static Boolean WindowViewRaysum {
                // WindowViewRaysum is the third raysum-related flag, alongside the Analysis and
                // View ones; all three use separate members.
                get { return getBool(_strMenu_WINDOW_VIEWRAYSUM); }
                set { _strMenu_WINDOW_VIEWRAYSUM = getBoolStr(value); }

        	}
			/// <summary>Window -- 拡大インプラント詳細画像表示</summary>
			public static Boolean WindowViewImplantDetail {
                get { return getBool(_strMenu_WINDOW_VIEWIMPLANTDETAIL); }
                set { _strMenu_WINDOW_VIEWIMPLANTDETAIL = getBoolStr(value); }

        	}
			/// <summary>Implant -- </summary>
			public static Boolean Implant {
                // Implant is the group-level flag, backed by _strMenu_IMPLANT and independent of
                // the three ImplantXxx item flags below.
                get { return getBool(_strMenu_IMPLANT); }
                set { _strMenu_IMPLANT = getBoolStr(value); }

        	}
			/// <summary>Implant -- インプラントプラニング情報</summary>
			public static Boolean ImplantPropertiesPlan {
                // Planning information, new plan and load plan are separate flags, so each Implant
                // menu item can be set on its own.
                get { return getBool(_strMenu_IMPLANT_PROPERTIESPLAN); }
                set { _strMenu_IMPLANT_PROPERTIESPLAN = getBoolStr(value); }

        	}
			/// <summary>Implant -- 新規インプラント計画</summary>
			public static Boolean ImplantNewPlan {
                get { return getBool(_strMenu_IMPLANT_NEWPLAN); }
                set { _strMenu_IMPLANT_NEWPLAN = getBoolStr(value); }

        	}
			/// <summary>Implant -- インプラント計画データ読込</summary>
			public static Boolean ImplantLoadPlan {
                // This is the final entry. Loading a plan is stored in _strMenu_IMPLANT_LOADPLAN
                // and converted the same way as every other flag.
                get { return getBool(_strMenu_IMPLANT_LOADPLAN); }
                set { _strMenu_IMPLANT_LOADPLAN = getBoolStr(value); }

			}
		}
    }
}
