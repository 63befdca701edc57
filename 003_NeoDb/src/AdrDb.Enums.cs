/*
 * Holds the shared connection state and the integer code tables of the static AdrDb class, and
 * reads and writes RECEIPT rows keyed by chair number. Each receipt query method runs on the one
 * static connection _cnn. Each builds its SQL by string concatenation with named bind parameters,
 * catches every exception and returns the Result that ProcOracleException gives instead of
 * throwing. The enums give the numbers stored in the tables, and many declare alias members that
 * share a value, so a number cast back to such an enum may print under either name.
 * AdjustmentReceiptRecord ties the pieces together: it wraps InsertReceipt or DeleteReceipt in one
 * transaction so that the receipt rows match a chair count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Oracle.DataAccess.Client;

namespace LanvoTor
{
    /// <summary>
    /// AdrDb
    /// </summary>
    public static partial class AdrDb
    {
        /// <summary>Oracle接続オブジェクト</summary>
        private static OracleConnection _cnn = null;

        /// <summary>Oracleトランザクションオブジェクト</summary><remarks>開始～完了の範囲で、SELECT実行のみなら不要。</remarks>
        private static OracleTransaction _tran = null;

        /// <summary>ログ出力フラグ</summary>
        public static bool IsLogOutput = true;

        /// <summary>
        /// 検索結果カウント
        /// <para>SelectXXXで検索した件数を返します。</para>
        /// </summary>
        public static int nSearchResultCount = 0;

        /// <summary>リスト種別：Ｃモード</summary>
        private static string _strListTypeCMode = "C_MODE";
        /// <summary>リスト種別：患者ＩＤ</summary>
        private static string _strListTypePttId = "PTTID";
        /// <summary>リストＩＤ：患者ＩＤ</summary>
        private static string _strListIdPttId = "1";
        /// <summary>リスト種別：歯牙年齢</summary>
        private static string _strListTypeAToothAge = "ATOOTHAGE";
        /// <summary>リストＩＤ：歯牙年齢</summary>
        private static string _strListIdAToothAge = "1";
        /// <summary>リスト種別：ｉＰＳ用ＰＣ</summary>
        private static string _strListTypeIpscanPc = "IPSCAN_PC";
        /// <summary>リスト種別：パノラマ用ＰＣ</summary>
        private static string _strListTypePanoPc = "PANO_PC";
        /// <summary>リスト種別：モード</summary>
        private static string _strListTypeMode = "MODE";
        /// <summary>リスト種別：ＣＴ用ＰＣ</summary>
        private static string _strListTypeCtPc = "CT_PC";
        /// <summary>リスト種別：時間</summary>
        private static string _strListTypeTime = "TIME";
        /// <summary>リスト種別：ＣＴモード</summary>
        private static string _strListTypeCTMode = "CT_MODE";
        /// <summary>リスト種別：セファロ用ＰＣ</summary>
        private static string _strListTypeCephPc = "CEPH_PC";
        /// <summary>リスト種別：Ｐモード</summary>
        private static string _strListTypePMode = "P_MODE";
        /// <summary>リスト種別：ビジュアリクス</summary>
        private static string _strListTypeVisualix = "VISUALIX";
        /// <summary>リスト種別：デンタル用ＰＣ</summary>
        private static string _strListTypeDentPc = "DENT_PC";
        /// <summary>リスト種別：ボリュームラベル</summary>
        private static string _strListTypeVollabel = "VOLLABEL";
        /// <summary>リストＩＤ：ボリュームラベル</summary>
        private static string _strListIdVollabel = "0";
        /// <summary>リスト種別：自由</summary>
        private static string _strListTypeFree = "FREE";
        /// <summary>リストＩＤ：自由</summary>
        private static string _strListIdFree = "0";
        /// <summary>リスト種別：キーワード</summary>
        private static string _strListTypeKeyword = "KEYWORD";

        /// <summary>向き反転フラグ列挙定義</summary>
        public enum EnMirror
        {
            /// <summary>通常</summary>
            EnNormal = 0,
            /// <summary>反転</summary>
            EnMirror = 1
        }

        /// <summary>明細オブジェクト分類定義</summary>
        public enum EnObjectType
        {
            /// <summary>パノラマ</summary>
            EnPanorama = 1,
            /// <summary>縦デンタル（高解像）</summary>
            EnDentalVertical,
            /// <summary>横デンタル（標準）</summary>
            EnDentalHorizontal,
            /// <summary>カメラ</summary>
            EnCamera,
            /// <summary>6分割縦デンタル（定型２）</summary>
            En6CutVertical,
            /// <summary>6分割横デンタル（定型２）</summary>
            En6CutHorizontal
        }

        /// <summary>レイアウト明細オブジェクト分類定義</summary>
        public enum EnObjectType_PLayoutDetail
        {
            /// <summary>パノラマ</summary>
            EnPanorama = 1,
            /// <summary>縦デンタル</summary>
            EnDentalVertical,
            /// <summary>横デンタル</summary>
            EnDentalHorizontal,
            /// <summary>カメラ</summary>
            EnCamera,
            /// <summary>6分割縦デンタル</summary>
            En6CutVertical,
            /// <summary>6分割横デンタル</summary>
            En6CutHorizontal,
            /// <summary>タブレイアウト</summary>
            EnTabLayout,
            /// <summary>画像</summary>
            EnImage,
            /// <summary>テキスト</summary>
            EnText,
            /// <summary>撮影日</summary>
            EnTakingDate
        }

        /// <summary>Oracle処理結果定義</summary>
        public enum Result
        {
            /// <summary>成功</summary>
            Success = 0,
            /// <summary>接続済み</summary>
            AlreadyOpen,
            /// <summary>トランザクション開始済み</summary>
            AlreadyBeginTrans,
            /// <summary>指定した行はロック不可</summary>
            DataLocked,
            /// <summary>不正ID,パスワード</summary>
            InvalidIdPassword,
            /// <summary>Exception発生</summary>
            Error,
            /// <summary>成功（Successと同じ）</summary>
            Ok = Success,
            /// <summary>成功（Successと同じ）</summary>
            enOK = Success
        }

        /// <summary>５等分割白黒カラーフラグ列挙定義</summary>
        public enum EnColorFlg
        {
            /// <summary>白黒</summary>
            EnNormal = 0,
            /// <summary>カラー</summary>
            EnColor
        }

        /// <summary>ＣＴ撮影モード定義</summary>
        public enum EnCtMode
        {
            /// <summary>Ｄモード</summary>
            DMode = 1,
            /// <summary>Ｉモード</summary>
            IMode,
            /// <summary>Ｐモード</summary>
            PMode,
            /// <summary>Ｃモード</summary>
            CMode,
            /// <summary>パノラマＣＴ</summary>
            PanoramicCT,
            /// <summary>局所ＣＴ</summary>
            BlockCT,
            /// <summary>デンタルＣＴ</summary>
            DentalCT,
            /// <summary>Ａモード</summary>
            AMode
        }

        /// <summary>撮影モード定義</summary>
        public enum EnPhotoMode
        {
            /// <summary>パノラマ</summary>
            EnPanorama = 1,
            /// <summary>FPDパノラマ</summary>
            EnFpdPanorama,
            /// <summary>顎関節パノラマ</summary>
            EnJogakudo,
            /// <summary>咬合接線撮影・側方</summary>
            EnAgokansetuSide,
            /// <summary>咬合接線撮影・前方</summary>
            EnAgokansetuFront,
            /// <summary>断層撮影・右側</summary>
            EnDansoR,
            /// <summary>断層撮影・左側</summary>
            EnDansoL,
            /// <summary>セファロ撮影・側方</summary>
            EnCephaloSide,
            /// <summary>セファロ撮影・前方</summary>
            EnCephaloFront,
            /// <summary>縮小断層</summary>
            EnShukonDanso,
            /// <summary>Ｄモード撮影</summary>
            EnDMode = 11,
            /// <summary>Ｉモード撮影</summary>
            EnIMode,
            /// <summary>Ｐモード撮影</summary>
            EnPMode,
            /// <summary>Ｃモード撮影（縦）</summary>
            EnCMode,
            /// <summary>コーンビーム
            /// <para>Ｃモード撮影（横）</para>
            /// </summary>
            EnPanoramaCT,
            /// <summary>局所ＣＴ撮影（８分割）</summary>
            EnBlockCT,
            /// <summary>局所ＣＴ撮影（３分割）</summary>
            EnDentalCT,
            /// <summary>セファロ撮影・リモートマウント</summary>
            EnCephaloTaijiku,
            /// <summary>
            /// Aモード撮影
            /// </summary>
            EnAMode = 19
        }

        /// <summary>撮影モード２定義</summary>
        public enum EnPhotoMode2
        {
            /// <summary>高速</summary>
            EnHighSpeed = 1,
            /// <summary>通常</summary>
            EnNormal,
            /// <summary>短時間</summary>
            EnShortTime,
            /// <summary>回転時間７秒</summary>
            En7sec = 1,
            /// <summary>回転時間１２秒</summary>
            En12sec,
            /// <summary>１ショット</summary>
            En1piece = 1,
            /// <summary>３ショット</summary>
            En3piece,
            /// <summary>高度レゾ</summary>
            EnHighreso = 1,
            /// <summary>標準</summary>
            EnStandard,
            /// <summary>通常</summary>
            EnCtStandard = 1,
            /// <summary>高精細</summary>
            EnCtHighSharpening,
            /// <summary>高速</summary>
            EnCtHighSpeed,
            /// <summary>超高速(360度)</summary>
            EnCtUltrafast,
            /// <summary>超高速(180度)</summary>
            EnCtUltrafast180
        }

        /// <summary>Ｃモード用設定P Mode用</summary>
        public enum EnPOrbit
        {
            /// <summary>こども</summary>
            EnChild = 1,
            /// <summary>おとな</summary>
            EnAdult,
            /// <summary>高精細</summary>
            EnOlso
        }

        /// <summary>性別：人物情報定義</summary>
        public enum EnPCond
        {
            /// <summary>男性</summary>
            EnMan = 1,
            /// <summary>女性</summary>
            EnWoman,
            /// <summary>子供</summary>
            EnChild,
            /// <summary>SG</summary>
            EnSG,
            /// <summary>SGS</summary>
            EnSGS,
            /// <summary>自由診療</summary>
            EnFree,
            /// <summary>男性（高齢者）</summary>
            EnHiMan,
            /// <summary>女性（高齢者）</summary>
            EnHiWoman,
            /// <summary>子供（高齢者）</summary>
            EnHiChild
        }

        /// <summary>画像情報分類定義</summary>
        public enum EnImgType
        {
            /// <summary>パノラマ</summary>
            EnPanorama = 0,
            /// <summary>デンタル</summary>
            EnDental,
            /// <summary>カメラ</summary>
            EnCamera,
            /// <summary>セファロ</summary>
            EnCephalo,
            /// <summary>動画</summary>
            EnMovie,
            /// <summary>iPS感染対策口腔内写真画像</summary>
            EnIpscan,
            /// <summary>自由</summary>
            EnFree,
            /// <summary>CT画像</summary>
            EnCt,
            /// <summary>デンタル、CAMERA混合
            /// <para>画像検索条件に使用</para>
            /// </summary>
            EnDentalOrCamera = 99,

            #region 別名（画像情報画面）
            /// <summary>パノラマ</summary>
            enPanorama = EnPanorama,
            /// <summary>口内（デンタル）</summary>
            enIntraoral = EnDental,
            /// <summary>口外（カメラ）</summary>
            enExternal = EnCamera,
            /// <summary>セファロ</summary>
            enCephalo = EnCephalo,
            /// <summary>その他（自由）</summary>
            enOther = EnFree,
            /// <summary>CTスライス</summary>
            enCTSlice = EnCt,
            #endregion

            #region 別名（DEN410）
            /// <summary>パノラマ</summary>
            PanoramaImg = EnPanorama,
            /// <summary>デンタル</summary>
            DentalImg = EnDental,
            /// <summary>口内(カラー)</summary>
            OralImg = EnCamera,
            /// <summary>セファロ</summary>
            CephaloImg = EnCephalo,
            /// <summary>動画</summary>
            MovieImg = EnMovie,
            /// <summary>iPS</summary>
            IpscannerImg = EnIpscan,
            /// <summary>フリー画像</summary>
            FreeImg = EnFree,
            /// <summary>CT画像</summary>
            NattyoCtImg = EnCt
            #endregion
        }

        /// <summary>画像計算フラグ列挙定義</summary>
        public enum EnImgCalcFlag
        {
            /// <summary>計算なし</summary>
            EnNoCalc = 0,
            /// <summary>計算あり</summary>
            EnCalc
        }

        /// <summary>検索ソート順定義</summary>
        public enum EnImageSort
        {
            /// <summary>ImgID
            /// <para>昇順</para>
            /// </summary>
            ImgIdAsc = 0,
            /// <summary>ImgType
            /// <para>昇順</para>
            /// </summary>
            ImgTypeAsc,
            /// <summary>ImgType
            /// <para>降順</para>
            /// </summary>
            ImgTypeDesc,
            /// <summary>TakingDate
            /// <para>昇順</para>
            /// </summary>
            TakingDateAsc,
            /// <summary>TakingDate
            /// <para>降順</para>
            /// </summary>
            TakingDateDesc,
            /// <summary>InsDate
            /// <para>昇順</para>
            /// </summary>
            InsDateAsc,
            /// <summary>InsDate
            /// <para>降順</para>
            /// </summary>
            InsDateDesc,
            /// <summary>UpdDate
            /// <para>昇順</para>
            /// </summary>
            UpdDateAsc,
            /// <summary>UpdDate
            /// <para>降順</para>
            /// </summary>
            UpdDateDesc
        }

        /// <summary>削除フラグ列挙定義</summary>
        public enum EnDelFlg
        {
            /// <summary>削除済みでない</summary>
            EnEntry = 0,
            /// <summary>削除済み</summary>
            EnDeleted
        }

        /// <summary>表示：非表示状態フラグ列挙定義</summary>
        public enum EnDispFlg
        {
            /// <summary>無効</summary>
            EnMuko = 0,
            /// <summary>有効</summary>
            EnYuko
        }

        /// <summary>表示、非表示フラグ列挙定義</summary>
        public enum EnLayerFlg
        {
            /// <summary>非表示</summary>
            EnHidden = 0,
            /// <summary>表示</summary>
            EnVisible
        }

        /// <summary>回転状態フラグ列挙定義</summary>
        public enum EnRotation
        {
            /// <summary>回転なし</summary>
            EnNormal = 0,
            /// <summary>右９０度</summary>
            EnR90 = 1,
            /// <summary>左２７０度</summary>
            EnL270 = 1,
            /// <summary>右１８０度</summary>
            EnR180 = 2,
            /// <summary>左１８０度</summary>
            EnL180 = 2,
            /// <summary>右２７０度</summary>
            EnR270 = 3,
            /// <summary>左９０度</summary>
            EnL90 = 3
        }

        /// <summary>画像反転フラグ列挙定義</summary>
        public enum EnReverseFlg
        {
            /// <summary>通常</summary>
            EnNormal = 0,
            /// <summary>反転</summary>
            EnReverse
        }

        /// <summary>シーケンス名称定義</summary>
        public enum EnSequence
        {
            /// <summary>患者ＩＤシーケンス</summary>
            EnPatientId = 0,
            /// <summary>オーダ番号用シーケンス</summary>
            EnOrderNo,
            /// <summary>画像ＩＤシーケンス</summary>
            EnImgId,
            /// <summary>コンテンツＩＤ用シーケンス</summary>
            EnContentId,
            /// <summary>アルバムＩＤ用</summary>
            EnAlbumId,
            /// <summary>プリントＩＤ用</summary>
            EnPrintId,
            /// <summary>ログＩＤ用</summary>
            EnLogId,
            /// <summary>画像ＩＤシーケンス（EnImgIdと同じ）</summary>
            Img = EnImgId,
            /// <summary>画像ＩＤシーケンス（EnImgIdと同じ）</summary>
            ImgId = EnImgId,
            /// <summary>コンテンツＩＤ用シーケンス（EnContentIdと同じ）</summary>
            SQ_CONTND = EnContentId
        }

        /// <summary>状態定義</summary>
        public enum EnStatus
        {
            /// <summary>なし</summary>
            EnNone = -1,
            /// <summary>待機</summary>
            EnWait = 0,
            /// <summary>オーダ</summary>
            EnOrder,
            /// <summary>撮影中</summary>
            EnTaking,
            /// <summary>画像処理中</summary>
            EnImageProc,
            /// <summary>完了</summary>
            EnComplete,
            /// <summary>オーダ取消</summary>
            EnCancelOrder,
            /// <summary>完了取消</summary>
            EnCancelComplete,
            /// <summary>終了（完了と同じ）</summary>
            Finish = EnComplete,
            /// <summary>転送済み（オーダ取消と同じ、処理済み扱い）</summary>
            Forward = EnCancelOrder,
            /// <summary>エラー終了（完了取消と同じ、処理済み扱い）</summary>
            Error = EnCancelComplete
        }

        /// <summary>リストＩＤ定義（Ｃモード）</summary>
        public enum EnListIdCMode
        {
            /// <summary>
            /// No member here is 0: En01 is 1 and En02 is 2. enModeCeph below is declared as En01,
            /// so it is also 1 and compares equal to En01.
            /// </summary>
            En01 = 1,
            En02,
            /// <summary>セファロ撮影モードの既定（En01と同じ）</summary>
            enModeCeph = En01
        }

        /// <summary>リストＩＤ定義（セファロ用ＰＣ）</summary>
        public enum EnListIdCephPc
        {
            /// <summary>
            /// En1 through En6 are 1 through 6. FPD is declared as En1 and so holds 1 too, which
            /// means ToString on a value of 1 may give either En1 or FPD; compare values, not
            /// names.
            /// </summary>
            En1 = 1,
            En2,
            En3,
            En4,
            En5,
            En6,
            /// <summary>FPDセファロ撮影ＰＣ（En1と同じ）</summary>
            FPD = En1
        }

        /// <summary>リストＩＤ定義（ＣＴ用ＰＣ）</summary>
        public enum EnListIdCtPc
        {
            /// <summary>
            /// Uses the same 1 to 6 numbering as the other PC list ID enums, with no alias member.
            /// A stored 0 or 7 can still be cast to this type, but it matches no name.
            /// </summary>
            En1 = 1,
            En2,
            En3,
            En4,
            En5,
            En6
        }

        /// <summary>リストＩＤ定義（デンタル用ＰＣ）</summary>
        public enum EnListIdDentPc
        {
            /// <summary>
            /// Numbered 1 to 6 like the CT PC list, so En4, for example, is 4.
            /// </summary>
            En1 = 1,
            En2,
            En3,
            En4,
            En5,
            En6
        }

        /// <summary>リストＩＤ定義（ｉＰＳ用ＰＣ）</summary>
        public enum EnListIdIpscanPc
        {
            /// <summary>
            /// Also 1 to 6 with no alias; the digit in each name is its value.
            /// </summary>
            En1 = 1,
            En2,
            En3,
            En4,
            En5,
            En6
        }

        /// <summary>リストＩＤ定義（キーワード）</summary>
        public enum EnListIdKeyword
        {
            /// <summary>
            /// Twenty keyword list IDs numbered 1 to 20 in order, so the two digits of each name
            /// give its value, e.g. En15 is 15 and En20 is 20.
            /// </summary>
            En01 = 1,
            En02,
            En03,
            En04,
            En05,
            En06,
            En07,
            En08,
            En09,
            En10,
            En11,
            En12,
            En13,
            En14,
            En15,
            En16,
            En17,
            En18,
            En19,
            En20
        }

        /// <summary>リストＩＤ定義（Ｐモード）</summary>
        public enum EnListIdPMode
        {
            /// <summary>
            /// Nine P mode list IDs, 1 to 9. enModePan below is declared as En01 and so equals 1.
            /// </summary>
            En01 = 1,
            En02,
            En03,
            En04,
            En05,
            En06,
            En07,
            En08,
            En09,
            /// <summary>パノラマ撮影モードの既定（En01と同じ）</summary>
            enModePan = En01
        }

        /// <summary>リストＩＤ定義（パノラマ用ＰＣ）</summary>
        public enum EnListIdPanoPc
        {
            /// <summary>
            /// Numbered 1 to 6 like the other PC lists. FPD shares the value 1 with En1, so a
            /// switch cannot have case labels for both.
            /// </summary>
            En1 = 1,
            En2,
            En3,
            En4,
            En5,
            En6,
            /// <summary>FPDパノラマ撮影ＰＣ（En1と同じ）</summary>
            FPD = En1
        }

        /// <summary>患者情報一覧検索オプション定義</summary>
        public enum PatientOption
        {
            /// <summary>全て</summary>
            All = 0,
            /// <summary>本日撮影</summary>
            Today,
            /// <summary>全て（Allと同じ）</summary>
            all = All,
            /// <summary>本日撮影（Todayと同じ）</summary>
            today = Today,
        }

        /// <summary>患者ふりがな検索対象文字定義</summary>
        public enum PatientKanaTop
        {
            /// <summary>There are no Top String - Default</summary>
            A = 0,
            /// <summary>カ行</summary>
            Ka = 1,
            /// <summary>サ行</summary>
            Sa = 2,
            /// <summary>タ行</summary>
            Ta = 3,
            /// <summary>ナ行</summary>
            Na = 4,
            /// <summary>ハ行</summary>
            Ha = 5,
            /// <summary>マ行</summary>
            Ma = 6,
            /// <summary>ヤ行</summary>
            Ya = 7,
            /// <summary>ラ行</summary>
            Ra = 8,
            /// <summary>ワ行</summary>
            Wa = 9,
            /// <summary>無指定</summary>
            None = 10
        }

        /// <summary>患者前後移動定義</summary>
        public enum PatientPrevNext
        {
            /// <summary>前</summary>
            Prev = 0,
            /// <summary>次</summary>
            Next = 1
        }

        /// <summary>患者情報ソート順定義</summary>
        /// <remarks>疾患および処方情報検索用ソート順が存在するのに注意</remarks>
        public enum PatientSort
        {
            /// <summary>EntryDate(Insert Date)
            /// <para>疾患および処方情報ソート順のみ</para>
            /// <para>疾患の適応日、処方の終了日が同一のデータのソート順の為に使用する。</para>
            /// </summary>
            /// <remarks>疾患および処方情報ソート順以外では使用してはならない。</remarks>
            EntryDate = 0,
            /// <summary>PttId
            /// <para>昇順</para>
            /// </summary>
            PttIdAsc,
            /// <summary>PttID
            /// <para>降順</para>
            /// </summary>
            PttIdDesc,
            /// <summary>DispPttId
            /// <para>昇順</para>
            /// </summary>
            DispPttIdAsc,
            /// <summary>DispPttID
            /// <para>降順</para>
            /// </summary>
            DispPttIdDesc,
            /// <summary>Kana</summary>
            Kana,
            /// <summary>ImgType</summary>
            ImgType,
            /// <summary>TakingDate</summary>
            TakingDate,
            /// <summary>Kanaソート（昇順）
            /// <para>かつTakingDate（降順）</para>
            /// </summary>
            KanaAscTakingDateDesc,
            /// <summary>指定なし（PTT_ID昇順、PttIdAscと同じ）</summary>
            none = PttIdAsc,
            /// <summary>頭文字ふりがな（Kanaと同じ）</summary>
            headKana = Kana,
            /// <summary>ID昇順（PttIdAscと同じ）</summary>
            idAsc = PttIdAsc,
            /// <summary>ID降順（PttIdDescと同じ）</summary>
            idDesc = PttIdDesc
        }

        /// <summary>患者情報検索オプション定義</summary>
        public enum SelectOption
        {
            /// <summary>他から参照されているのでロックする選択</summary>
            Lock = 0,
            /// <summary>ロックしない選択</summary>
            None = 1,

            #region ロックする選択の別名（Lockと同じ）
            /// <summary>
            /// All four names here are the value 0, the same as Lock. SelectReceipt and
            /// SelectReceiptByPcName test option == SelectOption.Lock, so passing any of them,
            /// ReadOnly included, adds the for update nowait clause.
            /// </summary>
            ForUpdate = Lock,
            ReadOnly = Lock,
            WithLock = Lock,
            WriteLock = Lock,
            #endregion

            #region ロックしない選択の別名（Noneと同じ）
            /// <summary>
            /// All seven names equal None (1), so in the selects here each of them just leaves out
            /// the lock clause. ExcludeDeleted, for example, adds no filter to the SQL built in
            /// this code.
            /// </summary>
            all = None,
            eNone = None,
            ExcludeDeleted = None,
            DEVICE_ALL = None,
            enUseCache = None,
            Complete = None,
            Duplication = None,
            #endregion
        }

        /// <summary>入力ソフト種別コード定義</summary>
        public enum EnInputType
        {
            /// <summary>Adr
            /// <para>Ｄモード画像による高解像</para>
            /// </summary>
            EnAdr = 0,
            /// <summary>ｉＰＳ感染対策口腔内写真
            /// <para>Ｄモードからの調整不要画像</para>
            /// </summary>
            EnIpscan,
            /// <summary>画像取込→画像ビューア画像処理
            /// <para>Ｉモード画像による高解像 高解像作成バッチ付きのパターン</para>
            /// </summary>
            EnImageImport,
            /// <summary>平面頭部規格撮影装置
            /// <para>プレビュー画像（130dpi）による低解像</para>
            /// </summary>
            EnFlatHeadScaner,
            /// <summary>ビジュアリクスカメラ
            /// <para>Ｉモード画像　調整不要による高解像</para>
            /// </summary>
            EnVisualixDigitalCcd,
            /// <summary>ＮＥＯデンタルＩ
            /// <para>Ｉモード画像による高解像 高解像作成バッチなしのパターン</para>
            /// </summary>
            EnNeoDentalI,
            /// <summary>ハイジーン対応（4/8半切）
            /// <para>Ｉモード画像による高解像 高解像作成バッチ付きのパターン</para>
            /// </summary>
            EnHygiene,
            /// <summary>3Dデンタル（オンデマンド）
            /// <para>取込処理バージョン２　Ｉモード高解像バージョン</para>
            /// </summary>
            En3DOndemand,
            /// <summary>Digora
            /// <para>デンタルX線イメージマネージメントソフトウエア</para>
            /// </summary>
            EnDigora,
            /// <summary>DP1000AzR</summary>
            enDp1000AzR,
            /// <summary>手動（EnAdrと同じ）</summary>
            enManual = EnAdr,
            /// <summary>IPスキャナ（EnIpscanと同じ）</summary>
            enIpScanner = EnIpscan
        }

        /// <summary>Ｆｕｌｌｙ専用コントロール定義</summary>
        private enum EnType
        {
            /// <summary>PATIENT</summary>
            enPatient = 0,
            /// <summary>IMAGE</summary>
            enImage,
        }

        /// <summary>
        /// Dentalポジション定義
        /// </summary>
        public enum EnDentalPos
        {
            /// <summary>
            /// 指定なし
            /// </summary>
            EnNon = -1,
            /// <summary>
            /// 右 Ｒ１
            /// </summary>
            EnUpperRight1 = 1,
            /// <summary>
            /// 右 Ｒ２
            /// </summary>
            EnUpperRight2,
            /// <summary>
            /// 右 Ｒ３
            /// </summary>
            EnUpperRight3,
            /// <summary>
            /// 右 Ｒ４
            /// </summary>
            EnUpperRight4,
            /// <summary>
            /// 右 Ｒ５
            /// </summary>
            EnUpperRight5,
            /// <summary>
            /// 右 Ｒ６
            /// </summary>
            EnUpperRight6,
            /// <summary>
            /// 右 Ｒ７
            /// </summary>
            EnUpperRight7,
            /// <summary>
            /// 右 Ｒ８
            /// </summary>
            EnUpperRight8,
            /// <summary>
            /// 左 Ｌ１
            /// </summary>
            EnUpperLeft1,
            /// <summary>
            /// 左 Ｌ２
            /// </summary>
            EnUpperLeft2,
            /// <summary>
            /// 左 Ｌ３
            /// </summary>
            EnUpperLeft3,
            /// <summary>
            /// 左 Ｌ４
            /// </summary>
            EnUpperLeft4,
            /// <summary>
            /// 左 Ｌ５
            /// </summary>
            EnUpperLeft5,
            /// <summary>
            /// 左 Ｌ６
            /// </summary>
            EnUpperLeft6,
            /// <summary>
            /// 左 Ｌ７
            /// </summary>
            EnUpperLeft7,
            /// <summary>
            /// 左 Ｌ８
            /// </summary>
            EnUpperLeft8,
            /// <summary>
            /// 下右 Ｌ１
            /// </summary>
            EnLowerRight1,
            /// <summary>
            /// 下右 Ｌ２
            /// </summary>
            EnLowerRight2,
            /// <summary>
            /// 下右 Ｌ３
            /// </summary>
            EnLowerRight3,
            /// <summary>
            /// 下右 Ｌ４
            /// </summary>
            EnLowerRight4,
            /// <summary>
            /// 下右 Ｌ５
            /// </summary>
            EnLowerRight5,
            /// <summary>
            /// 下右 Ｌ６
            /// </summary>
            EnLowerRight6,
            /// <summary>
            /// 下右 Ｌ７
            /// </summary>
            EnLowerRight7,
            /// <summary>
            /// 下右 Ｌ８
            /// </summary>
            EnLowerRight8,
            /// <summary>
            /// 下左 Ｌ１
            /// </summary>
            EnLowerLeft1,
            /// <summary>
            /// 下左 Ｌ２
            /// </summary>
            EnLowerLeft2,
            /// <summary>
            /// 下左 Ｌ３
            /// </summary>
            EnLowerLeft3,
            /// <summary>
            /// 下左 Ｌ４
            /// </summary>
            EnLowerLeft4,
            /// <summary>
            /// 下左 Ｌ５
            /// </summary>
            EnLowerLeft5,
            /// <summary>
            /// 下左 Ｌ６
            /// </summary>
            EnLowerLeft6,
            /// <summary>
            /// 下左 Ｌ７
            /// </summary>
            EnLowerLeft7,
            /// <summary>
            /// 下左 Ｌ８
            /// </summary>
            EnLowerLeft8,
            /// <summary>
            /// Ｌｅｆｔ－Ｂｉｔｅ撮影
            /// </summary>
            EnBWL,
            /// <summary>
            /// Ｒｉｇｈｔ－Ｂｉｔｅ撮影
            /// </summary>
            EnBWR,
            /// <summary>
            ///  Occlusal
            /// </summary>
            EnOCCL,
            /// <summary>
            ///  Etc
            /// </summary>
            EnETC,
            /// <summary>
            /// 右上７ Ｒ７Ａ撮影（ラウンド）
            /// </summary>
            EnUpperRightA,
            /// <summary>
            /// 右上７ Ｒ７Ｂ撮影（ＲＯＵＮＤ上顎洞上部横Ｌ－Ｒ）
            /// </summary>
            EnUpperRightB,
            /// <summary>
            /// 右上７ Ｒ７Ｃ撮影（定点Ｌ－Ｒ）
            /// </summary>
            EnUpperRightC,
            /// <summary>
            /// 右上７ Ｒ７Ｄ撮影（定点ＷＩＤＥＲ用Ｌ－Ｒ）
            /// </summary>
            EnUpperRightD,
            /// <summary>
            /// 右上７ Ｒ７Ｅ撮影（Ｓｉｎｕｓ　Ｖｉｅｗ　Ｒ）
            /// </summary>
            EnUpperRightE,
            /// <summary>
            /// 左上７ Ｌ７Ａ撮影（ラウンド）
            /// </summary>
            EnUpperLeftA,
            /// <summary>
            /// 左上７ Ｌ７Ｂ撮影（ＲＯＵＮＤ上顎洞上部横Ｌ－Ｒ）
            /// </summary>
            EnUpperLeftB,
            /// <summary>
            /// 左上７ Ｌ７Ｃ撮影（定点Ｌ－Ｒ）
            /// </summary>
            EnUpperLeftC,
            /// <summary>
            /// 左上７ Ｌ７Ｄ撮影（定点ＷＩＤＥＲ用Ｌ－Ｒ）
            /// </summary>
            EnUpperLeftD,
            /// <summary>
            /// 左上７ Ｌ７Ｅ撮影（Ｓｉｎｕｓ　Ｖｉｅｗ）
            /// </summary>
            EnUpperLeftE,
            /// <summary>
            /// 右下７ Ｒ７Ａ撮影（ラウンド）
            /// </summary>
            EnLowerRightA,
            /// <summary>
            /// 右下７ Ｒ７Ｂ撮影（ＲＯＵＮＤ上顎洞上部横Ｌ－Ｒ）
            /// </summary>
            EnLowerRightB,
            /// <summary>
            /// 右下７ Ｒ７Ｃ撮影（定点Ｌ－Ｒ）
            /// </summary>
            EnLowerRightC,
            /// <summary>
            /// 右下７ Ｒ７Ｄ撮影（定点ＷＩＤＥＲ用Ｌ－Ｒ）
            /// </summary>
            EnLowerRightD,
            /// <summary>
            /// 右下７ Ｒ７Ｅ撮影（Ｓｉｎｕｓ　Ｖｉｅｗ）
            /// </summary>
            EnLowerRightE,
            /// <summary>
            /// 左下７ Ｌ７Ａ撮影（ラウンド）
            /// </summary>
            EnLowerLeftA,
            /// <summary>
            /// 左下７ Ｌ７Ｂ撮影（ＲＯＵＮＤ上顎洞上部横Ｌ－Ｒ）
            /// </summary>
            EnLowerLeftB,
            /// <summary>
            /// 左下７ Ｌ７Ｃ撮影（定点Ｌ－Ｒ）
            /// </summary>
            EnLowerLeftC,
            /// <summary>
            /// 左下７ Ｌ７Ｄ撮影（定点ＷＩＤＥＲ用Ｌ－Ｒ）
            /// </summary>
            EnLowerLeftD,
            /// <summary>
            /// 左下７ Ｌ７Ｅ撮影（Ｓｉｎｕｓ　Ｖｉｅｗ）
            /// </summary>
            EnLowerLeftE,
            /// <summary>
            /// パノラマＣＴ
            /// </summary>
            EnPanoramaCT,

            #region 旧パノラマ-デンタルポジション定義

            #region 右Dental

            /// <summary>
            /// 右 Ｒ１
            /// </summary>
            EnRight1 = 1,
            /// <summary>
            /// 右 Ｒ２
            /// </summary>
            EnRight2 = 2,
            /// <summary>
            /// 右 Ｒ３
            /// </summary>
            EnRight3 = 3,
            /// <summary>
            /// 右 Ｒ４
            /// </summary>
            EnRight4 = 4,
            /// <summary>
            /// 右 Ｒ５
            /// </summary>
            EnRight5 = 5,
            /// <summary>
            /// 右 Ｒ６
            /// </summary>
            EnRight6 = 6,
            /// <summary>
            /// 右 Ｒ７
            /// </summary>
            EnRight7 = 7,
            /// <summary>
            /// 右 Ｒ８
            /// </summary>
            EnRight8 = 8,

            #endregion

            #region 左Dental

            /// <summary>
            /// 左 Ｌ１
            /// </summary>
            EnLeft1 = 9,
            /// <summary>
            /// 左 Ｌ２
            /// </summary>
            EnLeft2 = 10,
            /// <summary>
            /// 左 Ｌ３
            /// </summary>
            EnLeft3 = 11,
            /// <summary>
            /// 左 Ｌ４
            /// </summary>
            EnLeft4 = 12,
            /// <summary>
            /// 左 Ｌ５
            /// </summary>
            EnLeft5 = 13,
            /// <summary>
            /// 左 Ｌ６
            /// </summary>
            EnLeft6 = 14,
            /// <summary>
            /// 左 Ｌ７
            /// </summary>
            EnLeft7 = 15,
            /// <summary>
            /// 左 Ｌ８
            /// </summary>
            EnLeft8 = 16,

            #endregion

            #region TMJ

            /// <summary>
            /// 右ＴＭＪ　（TMJ_R）
            /// </summary>
            EnTmjRight = 57,
            /// <summary>
            /// 正中ＴＭＪ（TMJ_C）
            /// </summary>
            EnSeichu = 58,
            /// <summary>
            /// 左ＴＭＪ　（TMJ_L）
            /// </summary>
            EnTmjLeft = 59,

            #endregion

            #region CT

            /// <summary>
            /// 右大臼歯CT
            /// </summary>
            EnRight = 57,
            /// <summary>
            /// 前歯CT
            /// </summary>
            EnFront = 58,
            /// <summary>
            /// 左大臼歯CT
            /// </summary>
            EnLeft = 59,

            #endregion

            #region CT

            /// <summary>
            /// 全顎CT
            /// </summary>
            EnAllJaw = 60,
            /// <summary>
            /// 単歯CT
            /// </summary>
            EnSingleJaw = 61,

            #endregion

            #region Imode

            /// <summary>
            /// Imodeスティッチ画像
            /// </summary>
            EnImodeStitch = 62,

            #endregion

            #endregion

            #region 歯牙配列コントロールの名称
            /// <summary>
            /// These names take the values of the implicitly numbered members above: upper right 1
            /// to 8 are 1 to 8, upper left 9 to 16, lower right 17 to 24 and lower left 25 to 32.
            /// EnBWL to EnETC are 33 to 36, and the A to E groups are 37 to 41, 42 to 46, 47 to 51
            /// and 52 to 56. So UPPER_RIGHT_1, EnUpperRight1 and EnRight1 are all 1, and a switch
            /// may use only one of them as a case label.
            /// </summary>
            UPPER_RIGHT_1 = EnUpperRight1,
            UPPER_RIGHT_2 = EnUpperRight2,
            UPPER_RIGHT_3 = EnUpperRight3,
            UPPER_RIGHT_4 = EnUpperRight4,
            UPPER_RIGHT_5 = EnUpperRight5,
            UPPER_RIGHT_6 = EnUpperRight6,
            UPPER_RIGHT_7 = EnUpperRight7,
            UPPER_RIGHT_8 = EnUpperRight8,
            /// <summary>
            /// The A to E positions come after EnETC (36), so UPPER_RIGHT_A is 37 and UPPER_RIGHT_E
            /// is 41. EnPanoramaCT follows the last E group at 57, the same number as EnTmjRight
            /// and EnRight, so a stored 57 cannot tell those three apart.
            /// </summary>
            UPPER_RIGHT_A = EnUpperRightA,
            UPPER_RIGHT_B = EnUpperRightB,
            UPPER_RIGHT_C = EnUpperRightC,
            UPPER_RIGHT_D = EnUpperRightD,
            UPPER_RIGHT_E = EnUpperRightE,
            /// <summary>
            /// UPPER_LEFT_1 is 9, which is also EnLeft1. The members EnLeft1 to EnLeft8 match these
            /// upper left members value for value, and UPPER_LEFT_A further down is 42.
            /// </summary>
            UPPER_LEFT_1 = EnUpperLeft1,
            UPPER_LEFT_2 = EnUpperLeft2,
            UPPER_LEFT_3 = EnUpperLeft3,
            UPPER_LEFT_4 = EnUpperLeft4,
            UPPER_LEFT_5 = EnUpperLeft5,
            UPPER_LEFT_6 = EnUpperLeft6,
            UPPER_LEFT_7 = EnUpperLeft7,
            UPPER_LEFT_8 = EnUpperLeft8,
            UPPER_LEFT_A = EnUpperLeftA,
            UPPER_LEFT_B = EnUpperLeftB,
            UPPER_LEFT_C = EnUpperLeftC,
            UPPER_LEFT_D = EnUpperLeftD,
            UPPER_LEFT_E = EnUpperLeftE,
            /// <summary>
            /// Lower right 1 starts at 17, right after upper left 8 at 16. Among the explicitly
            /// numbered members, no lower jaw name shares these values.
            /// </summary>
            LOWER_RIGHT_1 = EnLowerRight1,
            LOWER_RIGHT_2 = EnLowerRight2,
            LOWER_RIGHT_3 = EnLowerRight3,
            LOWER_RIGHT_4 = EnLowerRight4,
            LOWER_RIGHT_5 = EnLowerRight5,
            LOWER_RIGHT_6 = EnLowerRight6,
            LOWER_RIGHT_7 = EnLowerRight7,
            LOWER_RIGHT_8 = EnLowerRight8,
            LOWER_RIGHT_A = EnLowerRightA,
            LOWER_RIGHT_B = EnLowerRightB,
            LOWER_RIGHT_C = EnLowerRightC,
            LOWER_RIGHT_D = EnLowerRightD,
            LOWER_RIGHT_E = EnLowerRightE,
            /// <summary>
            /// Lower left 1 to 8 are 25 to 32, and their A to E group runs from 52 to 56.
            /// </summary>
            LOWER_LEFT_1 = EnLowerLeft1,
            LOWER_LEFT_2 = EnLowerLeft2,
            LOWER_LEFT_3 = EnLowerLeft3,
            LOWER_LEFT_4 = EnLowerLeft4,
            LOWER_LEFT_5 = EnLowerLeft5,
            LOWER_LEFT_6 = EnLowerLeft6,
            LOWER_LEFT_7 = EnLowerLeft7,
            LOWER_LEFT_8 = EnLowerLeft8,
            LOWER_LEFT_A = EnLowerLeftA,
            LOWER_LEFT_B = EnLowerLeftB,
            LOWER_LEFT_C = EnLowerLeftC,
            LOWER_LEFT_D = EnLowerLeftD,
            LOWER_LEFT_E = EnLowerLeftE,
            /// <summary>
            /// BW_L is 33 and BW_R is 34, taking the values of EnBWL and EnBWR.
            /// </summary>
            UPPER_TOOTH_BW_L = EnBWL,
            UPPER_TOOTH_BW_R = EnBWR,
            /// <summary>
            /// OCCL is 35 and ETC is 36, the last values before the A to E groups start at 37.
            /// </summary>
            LOWER_TOOTH_OCCL = EnOCCL,
            LOWER_TOOTH_ETC = EnETC,
            #endregion
        }

        #region Public メソッド

        /// <summary>
        /// 受付情報削除
        /// </summary>
        /// <param name="lstGetData">削除データ</param>
        /// <param name="nUpdateRows">削除件数</param>
        /// <returns>処理結果</returns>
        public static Result DeleteReceipt(List<TReceipt> lstGetData, out int nUpdateRows)
        {
            // result stays Success unless a catch replaces it. nUpdateRows is zeroed first, so the
            // out value is defined even for an empty list or a failure.
            Result result = Result.Success;
            nUpdateRows = 0;
            try
            {
                // Rows are chosen by CHAIR_NO only, and every other TReceipt field in the input is
                // ignored. A chair number that has no row deletes nothing and raises no error.
                string strSql = "delete from RECEIPT ";
                strSql += " where CHAIR_NO = :CHAIR_NO";

                // One command serves every element, so the SQL text is built once and only its
                // parameter changes between passes.
                using (OracleCommand cmd = new OracleCommand(strSql, _cnn))
                {
                    // An empty list runs no statement and returns Success with 0 rows. A null list
                    // makes the foreach throw, and the catch turns that into a Result.
                    foreach (TReceipt tReceipt in lstGetData)
                    {
                        // With BindByName on, :CHAIR_NO is matched by name rather than by the
                        // order in which parameters were added.
                        cmd.BindByName = true;
                        // Clear is needed because Add appends; without it, the previous element's
                        // parameter would stay in the collection beside the new one.
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(":CHAIR_NO", (object)tReceipt.nChairNo);
                        // ExecuteNonQuery gives the number of rows this delete removed, and the
                        // counts are summed. Deleting chairs 4 and 5 when only chair 4 exists
                        // yields 1.
                        nUpdateRows += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException e)
            {
                // Nothing is committed or rolled back here. Rows deleted before the failure stay
                // counted in nUpdateRows, and the caller decides what happens to the transaction,
                // as AdjustmentReceiptRecord does.
                result = ProcOracleException(e);
            }
            catch (Exception e)
            {
                // Non-Oracle exceptions, such as the one from a null list, take the same route, so
                // the caller only ever sees a Result.
                result = ProcOracleException(e);
            }

            return result;
        }

        /// <summary>
        /// 受付情報更新
        /// </summary>
        /// <param name="lstGetData">更新データ</param>
        /// <param name="nUpdateRows">更新件数</param>
        /// <returns>処理結果</returns>
        public static Result UpdateReceipt(List<TReceipt> lstGetData, out int nUpdateRows)
        {
            // Follows the same accumulate-and-report pattern as DeleteReceipt: nUpdateRows sums
            // the per-element counts, and a failure stops the loop with the earlier updates still
            // counted.
            Result result = Result.Success;
            nUpdateRows = 0;
            try
            {
                // Overwrites PTT_ID, MAC_ADR and PC_NAME of the row with the given CHAIR_NO.
                // INS_DATE is untouched, and a chair with no row is not created; it just adds 0
                // rows.
                string strSql = "update RECEIPT";
                strSql += " set";
                strSql += "  PTT_ID     = :PTT_ID";
                strSql += ", MAC_ADR    = :MAC_ADR";
                strSql += ", PC_NAME    = :PC_NAME";
                // UPD_DATE comes from the database server clock through SYSDATE, so it does not
                // depend on the client's time.
                strSql += ", UPD_DATE   = SYSDATE";
                strSql += " where CHAIR_NO = :CHAIR_NO";

                using (OracleCommand cmd = new OracleCommand(strSql, _cnn))
                {
                    foreach (TReceipt tReceipt in lstGetData)
                    {
                        cmd.BindByName = true;
                        cmd.Parameters.Clear();
                        // The chair number is used only in the where clause, so this update can
                        // never change a row's chair number.
                        cmd.Parameters.Add(":CHAIR_NO", (object)tReceipt.nChairNo);

                        // 患者ＩＤ未設定ならNULLで更新する
                        if (tReceipt.nPttId.HasValue)
                        {
                            // Boxing the nullable while it has a value stores the plain int, so
                            // the column receives the patient ID itself.
                            cmd.Parameters.Add(":PTT_ID", (object)tReceipt.nPttId);
                        }
                        else
                        {
                            cmd.Parameters.Add(":PTT_ID", (object)DBNull.Value);
                        }

                        // PC_NAME is stored in the case given. The selects here compare and return
                        // it through UPPER, so a difference in case does not stop a later lookup
                        // by PC name.
                        cmd.Parameters.Add(":MAC_ADR", (object)tReceipt.strMacAdt);
                        cmd.Parameters.Add(":PC_NAME", (object)tReceipt.strPcName);
                        // A total below lstGetData.Count means that some chair numbers had no row
                        // to update.
                        nUpdateRows += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OracleException e)
            {
                result = ProcOracleException(e);
            }
            catch (Exception e)
            {
                result = ProcOracleException(e);
            }

            return result;
        }

        /// <summary>
        /// 受付情報検索
        /// </summary>
        /// <param name="lstGetData">検索条件（チェア番号）および取得データ</param>
        /// <param name="nRecNo">取得開始記録位置(0～)</param>
        /// <param name="nCount">取得件数（0で全件）</param>
        /// <param name="option">検索オプション</param>
        /// <returns>処理結果</returns>
        public static Result SelectReceipt(
            List<TReceipt> lstGetData, int nRecNo, int nCount, SelectOption option)
        {
            // Results come back through lstGetData itself. The list is first read as search keys,
            // then cleared and refilled with results, so the caller's list object is reused rather
            // than replaced.
            Result result = Result.Success;
            try
            {
                string strSql = "select";
                strSql += "  CHAIR_NO";
                strSql += ", PTT_ID";
                strSql += ", MAC_ADR";
                // The PC name comes back upper-cased whatever case it was stored in, matching the
                // upper-case comparison in SelectReceiptByPcName.
                strSql += ", UPPER(PC_NAME)";
                strSql += ", INS_DATE";
                strSql += ", UPD_DATE";
                strSql += " from RECEIPT";

                // 検索条件のチェア番号を退避
                List<int> lstChairNo = new List<int>();
                // One OR term is added per input element. An empty list adds no where clause at
                // all, so every RECEIPT row is selected.
                for (int i = 0; i < lstGetData.Count; i++)
                {
                    if (i == 0)
                    {
                        strSql += " where ";
                    }
                    else
                    {
                        strSql += " or ";
                    }
                    // Each placeholder carries its index to keep the names distinct. Three keys
                    // give where (CHAIR_NO = :CHAIR_NO0) or (CHAIR_NO = :CHAIR_NO1) or (CHAIR_NO =
                    // :CHAIR_NO2).
                    strSql += " (   CHAIR_NO = :CHAIR_NO" + i.ToString();
                    strSql += " )";
                    // The keys have to be copied out now, because lstGetData is cleared before the
                    // parameters are bound below.
                    lstChairNo.Add(lstGetData[i].nChairNo);
                }
                // Ordering by CHAIR_NO gives nRecNo and nCount a fixed order to count in, whatever
                // order the keys were passed in.
                strSql += " order by CHAIR_NO";

                // ロックオプションが設定されていればロックする
                if (option == SelectOption.Lock)
                {
                    // With nowait, a matching row that another session has already locked makes
                    // the select fail at once instead of waiting. The exception is handled by the
                    // catch below.
                    strSql += " for update nowait";
                }

                // 戻りデータをクリア
                lstGetData.Clear();

                // Selectの実行
                using (OracleCommand cmd = new OracleCommand(strSql, _cnn))
                {
                    // Binding by name ties each value to its own :CHAIR_NOi placeholder.
                    cmd.BindByName = true;
                    for (int i = 0; i < lstChairNo.Count; i++)
                    {
                        // Values are added in the same index order as the placeholders, so
                        // :CHAIR_NO2 gets the third key.
                        cmd.Parameters.Add(":CHAIR_NO" + i.ToString(), (object)lstChairNo[i]);
                    }

                    // The using block disposes the reader even when a read or SetReceiptData
                    // throws.
                    using (OracleDataReader rdr = cmd.ExecuteReader())
                    {
                        // 指定した行まで進める
                        for (int i = 0; i < nRecNo; i++)
                        {
                            // The return value of Read is not checked here. If nRecNo is at least
                            // the row count, the while loop below finds no row and the list stays
                            // empty.
                            rdr.Read();
                        }

                        // 読み込みループ
                        while (rdr.Read())
                        {
                            // 受付一つのデータをセットする
                            TReceipt tReceipt = new TReceipt();
                            // SetReceiptData fills the new record from the reader's current row.
                            // Passing it by ref brings the filled value back into this local
                            // before it is added.
                            SetReceiptData(ref tReceipt, rdr);

                            // 受付データの追加
                            lstGetData.Add(tReceipt);

                            // 件数が指定してあればその件数に達したら終了
                            if (lstGetData.Count == nCount)
                            {
                                // With nCount 0, Count can never equal it after an Add, so all
                                // remaining rows are read. With nRecNo 2 and nCount 3 over 10
                                // rows, the third to fifth rows are returned.
                                break;
                            }
                        }
                    }
                }
            }
            catch (OracleException e)
            {
                // When this path is taken, lstGetData may already be cleared or partly filled, so
                // its contents are only meaningful when the result is Success.
                result = ProcOracleException(e);
            }
            catch (Exception e)
            {
                result = ProcOracleException(e);
            }

            return result;
        }

        /// <summary>
        /// 受付情報検索（ＰＣ名指定）
        /// </summary>
        /// <param name="strPcName">ＰＣ名</param>
        /// <param name="lstGetData">取得データ</param>
        /// <param name="nRecNo">取得開始記録位置(0～)</param>
        /// <param name="nCount">取得件数（0で全件）</param>
        /// <param name="option">検索オプション</param>
        /// <returns>処理結果</returns>
        public static Result SelectReceiptByPcName(string strPcName,
            List<TReceipt> lstGetData, int nRecNo, int nCount, SelectOption option)
        {
            // Works like SelectReceipt but filters on PC name instead of chair numbers, so one PC
            // name can return several chairs. No order by is added, so they come back in whatever
            // order the database gives.
            Result result = Result.Success;
            try
            {
                string strSql = "select";
                strSql += "  CHAIR_NO";
                strSql += ", PTT_ID";
                strSql += ", MAC_ADR";
                strSql += ", UPPER(PC_NAME)";
                strSql += ", INS_DATE";
                strSql += ", UPD_DATE";
                strSql += " from RECEIPT";
                // Both sides are compared in upper case, so a name passed as pc01 finds a row
                // stored as PC01.
                strSql += " where UPPER(PC_NAME) = :PC_NAME";
                // ToUpper uses the current culture. A null strPcName throws here, before Clear, so
                // in that case lstGetData keeps the caller's contents and the catch returns the
                // Result.
                string strUpperPcName = strPcName.ToUpper();

                // ロックオプションが設定されていればロックする
                if (option == SelectOption.Lock)
                {
                    // Applies the same nowait lock as SelectReceipt to every row with that PC
                    // name.
                    strSql += " for update nowait";
                }

                // 戻りデータをクリア
                lstGetData.Clear();

                // Selectの実行
                using (OracleCommand cmd = new OracleCommand(strSql, _cnn))
                {
                    cmd.BindByName = true;
                    // The upper-cased copy is bound, never the caller's original string.
                    cmd.Parameters.Add(":PC_NAME", (object)strUpperPcName);

                    using (OracleDataReader rdr = cmd.ExecuteReader())
                    {
                        // 指定した行まで進める
                        for (int i = 0; i < nRecNo; i++)
                        {
                            // Without an order by, which rows nRecNo skips depends on the order
                            // Oracle returns them in, and that order is not fixed.
                            rdr.Read();
                        }

                        // 読み込みループ
                        while (rdr.Read())
                        {
                            // 受付一つのデータをセットする
                            TReceipt tReceipt = new TReceipt();
                            SetReceiptData(ref tReceipt, rdr);

                            // 受付データの追加
                            lstGetData.Add(tReceipt);

                            // 件数が指定してあればその件数に達したら終了
                            if (lstGetData.Count == nCount)
                            {
                                // nCount 0 reads to the end, as it does in SelectReceipt.
                                break;
                            }
                        }
                    }
                }
            }
            catch (OracleException e)
            {
                // On failure, lstGetData may be cleared already or partly filled.
                result = ProcOracleException(e);
            }
            catch (Exception e)
            {
                result = ProcOracleException(e);
            }

            return result;
        }

        /// <summary>
        /// 受付情報件数取得
        /// </summary>
        /// <param name="nReceiptCount">受付情報件数</param>
        /// <returns>処理結果</returns>
        public static Result GetReceiptCount(out int nReceiptCount)
        {
            // nReceiptCount is set to 0 first, so it reads 0 after any failure; check the Result
            // before trusting it.
            Result result = Result.Success;
            nReceiptCount = 0;
            try
            {
                string strSql = "select";
                // count(CHAIR_NO) skips rows whose CHAIR_NO is NULL. There is no where clause, so
                // every other row of RECEIPT is counted.
                strSql += "  count(CHAIR_NO)";
                strSql += "  from RECEIPT";

                using (OracleCommand cmd = new OracleCommand(strSql, _cnn))
                {
                    using (OracleDataReader rdr = cmd.ExecuteReader())
                    {
                        // An aggregate without group by returns exactly one row, and for an empty
                        // table that row holds 0, so this loop body runs once.
                        while (rdr.Read())
                        {
                            // Column 0 is the only column the query returns: the count.
                            nReceiptCount = GetIntData(rdr, 0);
                        }
                    }
                }
            }
            catch (OracleException e)
            {
                result = ProcOracleException(e);
            }
            catch (Exception e)
            {
                result = ProcOracleException(e);
            }

            return result;
        }

        /// <summary>
        /// 受付情報レコード数調整
        /// <para>環境設定のチェア数に合わせて受付情報を追加・削除します。</para>
        /// </summary>
        /// <param name="nEnvCnt">環境設定のチェア数</param>
        /// <param name="nReceiptCnt">受付情報件数</param>
        /// <returns>処理結果</returns>
        public static Result AdjustmentReceiptRecord(int nEnvCnt, int nReceiptCnt)
        {
            // Brings RECEIPT to nEnvCnt rows by inserting or deleting at the top end. It derives
            // chair numbers from the two counts alone, treating the existing rows as chairs 1 to
            // nReceiptCnt.
            Result result = Result.Success;
            int nChairNo = 0;
            int nRows = 0;
            List<TReceipt> lstReceipt = new List<TReceipt>();

            // 件数が一致していれば何もしない
            if (nEnvCnt == nReceiptCnt)
            {
                // Equal counts return before BeginTrans is called, so no transaction is opened.
                return result;
            }

            // The outer try and finally make the rollback check run on every exit, including the
            // early returns below after a failed insert or delete.
            try
            {
                try
                {
                    // The Result of BeginTrans is not kept, so the insert or delete below runs
                    // whatever it returned.
                    BeginTrans();

                    // Going from 3 to 5 chairs inserts chairs 4 and 5; going from 5 to 3 deletes
                    // chairs 4 and 5.
                    if (nEnvCnt > nReceiptCnt)
                    {
                        // 不足分を追加する
                        for (nChairNo = nReceiptCnt + 1; nChairNo <= nEnvCnt; nChairNo++)
                        {
                            // Only the chair number is set; the other fields keep TReceipt's
                            // default values when they are handed to InsertReceipt.
                            TReceipt tReceipt = new TReceipt();
                            tReceipt.nChairNo = nChairNo;
                            lstReceipt.Add(tReceipt);
                        }
                        // All missing chairs go to InsertReceipt in one call, and the row count it
                        // reports in nRows is not used further.
                        result = InsertReceipt(lstReceipt, out nRows);
                        if (result != Result.Success)
                        {
                            // Returning here skips Commit; the finally below then calls Rollback
                            // if IsBeginTrans is true.
                            return result;
                        }
                    }
                    else
                    {
                        // 超過分を削除する
                        for (nChairNo = nEnvCnt + 1; nChairNo <= nReceiptCnt; nChairNo++)
                        {
                            TReceipt tReceipt = new TReceipt();
                            tReceipt.nChairNo = nChairNo;
                            lstReceipt.Add(tReceipt);
                        }
                        // With nEnvCnt 0, this deletes every chair from 1 to nReceiptCnt.
                        result = DeleteReceipt(lstReceipt, out nRows);
                        if (result != Result.Success)
                        {
                            return result;
                        }
                    }

                    // Commit is reached only when the insert or delete returned Success and
                    // nothing threw.
                    Commit();
                }
                catch (OracleException e)
                {
                    // An exception also leaves Commit unreached, so the rollback check in the
                    // finally still applies.
                    result = ProcOracleException(e);
                }
                catch (Exception e)
                {
                    result = ProcOracleException(e);
                }
            }
            finally
            {
                // コミットされていなければロールバックする
                if (IsBeginTrans)
                {
                    Rollback();
                }
            }

            return result;
        }

        #endregion
    }
}
