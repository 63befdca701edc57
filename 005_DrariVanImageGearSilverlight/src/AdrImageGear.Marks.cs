/*
 * Reads, edits, deletes and recreates annotation marks in an ImageGear ART layer through the
 * IGARTLib interop calls on the `_nHiGear` handle, and switches the active drawing tool. The state
 * they share is `ArtProInfo`. `GetMarkProperties` fills it from the first selected mark: its
 * attributes, its arrow or protractor data, and its text. `SetMarkProperties` writes that edited
 * state back to the same mark. Each mark holds a chain of named 8-byte data blocks, walked with
 * block_first and block_next. Typed payloads are copied through unmanaged CoTaskMem buffers that
 * are freed in `finally`. Delete and property writes turn undo recording on, so `undoProc` can
 * reverse them, and turn it off again in `finally`.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Windows;
using MessageBox = System.Windows.MessageBox;
using DrariVan.ImageGear;
using DrariVan.ImageGear.Library;

namespace LanvoTor
{
    public partial class AdrImageGear : IGBase
    {
        /// <summary>
        /// Clears the selection by repeatedly taking the first selected mark and deselecting it,
        /// until the library reports UInt32.MaxValue for no selected mark. Each ID is appended to
        /// MarkArray and nMarkCnt is incremented. Neither is reset, so both add to whatever the
        /// caller passed in. Undo is disabled first, and a failing call returns at once with the
        /// marks handled so far already deselected.
        /// </summary>
        public Result SetNoSelect(ref int nMarkCnt, ref List<uint> MarkArray)
        {
            int nRet = 0;
            uint unMarkID = 0;

            nRet = IGARTLib.ART_mark_selected_first(_nHiGear, ref unMarkID);
            if (nRet > 0) return ProcImageGearException(nRet);

            // The return value here is overwritten by the first deselect call before it is ever
            // checked.
            nRet = IGARTLib.ART_edit_undo_enable(_nHiGear, (int)Flags.Disable);
            while (unMarkID != UInt32.MaxValue)
            {
                nMarkCnt += 1;
                MarkArray.Add(unMarkID);
                nRet = IGARTLib.ART_mark_select(_nHiGear, unMarkID, (int)Flags.Disable);
                if (nRet > 0) return ProcImageGearException(nRet);

                nRet = IGARTLib.ART_mark_selected_first(_nHiGear, ref unMarkID);
                if (nRet > 0) return ProcImageGearException(nRet);
            }

            return Result.Success;
        }

        /// <summary> アートマークプロパティ取得 </summary>
        public Result GetMarkProperties(ref int nMarkCnt)
        {
            // nMarkCnt ends up as the number of selected marks other than the first one, which the
            // final loop deselects.
            nMarkCnt = 0;
            int nRet = 0;

            //Markから情報取得
            uint unMarkID = 0;
            ART_MARK_ATTRIBUTES ma = new ART_MARK_ATTRIBUTES();
            nRet = IGARTLib.ART_mark_selected_first(_nHiGear, ref unMarkID);
            if (nRet > 0) return ProcImageGearException(nRet);
            // UInt32.MaxValue means nothing is selected, so there is no mark to read properties
            // from.
            if (unMarkID == UInt32.MaxValue) return Result.Error;

            nRet = IGARTLib.ART_mark_query(_nHiGear, unMarkID, ref ma);
            if (nRet > 0) return ProcImageGearException(nRet);

            //配列でフォント情報を作る
            ArtProInfo.ma = ma;
            // Converts the library attributes just stored into the application's font
            // representation. This must come after ma is assigned, because it reads ArtProInfo.ma.
            ArtProInfo.MakeFontInfo(ArtPropertiesInfo.enumChangeData.IG_TO_APP);

            //色を反転(暗黙の了解)
            if (ma.dwType == 10)
            {
                AT_RGBQUAD rgbColorTmp = ArtProInfo.ma.rgbColor1;
                ArtProInfo.ma.rgbColor1 = ArtProInfo.ma.rgbColor2;
                ArtProInfo.ma.rgbColor2 = rgbColorTmp;
            }

            //Block
            byte[] byteFindBlock = new byte[8];
            uint unBlockAttributeSize = 0;
            IntPtr p = IntPtr.Zero;

            //最初のブロックを取得する
            nRet = IGARTLib.ART_mark_block_first(_nHiGear, unMarkID, byteFindBlock);
            if (nRet > 0) return ProcImageGearException(nRet);

            //ブロックチェーンの取得
            while (byteFindBlock[0] != 0)
            {
                //ブロックデータの大きさを取得
                nRet = IGARTLib.ART_mark_block_query(_nHiGear, unMarkID, byteFindBlock, IntPtr.Zero, ref unBlockAttributeSize);
                if (nRet > 0) return ProcImageGearException(nRet);

                //矢印線
                if (ma.dwType == 506)
                {
                    // The whole 8-byte buffer is decoded, so a match needs a name that fills all 8
                    // bytes exactly. A shorter name would keep trailing zero bytes and fail to
                    // match.
                    if ("OiAnoDat" == Encoding.ASCII.GetString(byteFindBlock))
                    {
                        ART_ARROW arw = new ART_ARROW();
                        try
                        {
                            //ブロックデータの取得
                            p = System.Runtime.InteropServices.Marshal.AllocCoTaskMem((int)unBlockAttributeSize);
                            nRet = IGARTLib.ART_mark_block_query(_nHiGear, unMarkID, byteFindBlock, p, ref unBlockAttributeSize);
                            if (nRet > 0) return ProcImageGearException(nRet);

                            // PtrToStructure copies the unmanaged data into a managed struct. That
                            // copy is why the buffer can be freed in finally right after.
                            arw = (ART_ARROW)System.Runtime.InteropServices.Marshal.PtrToStructure(p, typeof(ART_ARROW));
                            ArtProInfo.arrow = arw;
                        }
                        finally
                        {
                            // Runs on the error return as well, so the buffer from AllocCoTaskMem
                            // is released on every path.
                            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(p);
                            p = IntPtr.Zero;
                        }
                    }
                }
                //分度器
                else if (ma.dwType == 511)
                {
                    if ("OiAnoDat" == Encoding.ASCII.GetString(byteFindBlock))
                    {
                        ART_PROTRACTOR prt = new ART_PROTRACTOR();
                        try
                        {
                            //ブロックデータの取得
                            p = System.Runtime.InteropServices.Marshal.AllocCoTaskMem((int)unBlockAttributeSize);
                            nRet = IGARTLib.ART_mark_block_query(_nHiGear, unMarkID, byteFindBlock, p, ref unBlockAttributeSize);
                            if (nRet > 0) return ProcImageGearException(nRet);

                            prt = (ART_PROTRACTOR)System.Runtime.InteropServices.Marshal.PtrToStructure(p, typeof(ART_PROTRACTOR));
                            ArtProInfo.protractor = prt;
                        }
                        finally
                        {
                            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(p);
                            p = IntPtr.Zero;
                        }
                    }
                }
                //テキスト
                else if (ma.dwType == 7 || ma.dwType == 10 || ma.dwType == 9)
                {
                    if ("OiAnText" == Encoding.ASCII.GetString(byteFindBlock))
                    {
                        ART_TEXTPRIVDATA artText = new ART_TEXTPRIVDATA();
                        try
                        {
                            //ブロックデータの取得
                            //＊ブロックデータはｻｲｽﾞの違うデータ2つ分連続でﾒﾓﾘが確保されている
                            //＊｢構造体TextPrivateも合わせて取得しないと、文字データのﾎﾟｲﾝﾀ値が間違っている
                            p = System.Runtime.InteropServices.Marshal.AllocCoTaskMem((int)unBlockAttributeSize);
                            nRet = IGARTLib.ART_mark_block_query(_nHiGear, unMarkID, byteFindBlock, p, ref unBlockAttributeSize);
                            if (nRet > 0) return ProcImageGearException(nRet);

                            //文字情報
                            artText = (ART_TEXTPRIVDATA)System.Runtime.InteropServices.Marshal.PtrToStructure(p, typeof(ART_TEXTPRIVDATA));
                            ArtProInfo.TextPriv = artText;

                            //文字データ
                            uint dwLen = (uint)(System.Runtime.InteropServices.Marshal.SizeOf(ArtProInfo.TextPriv));
                            IntPtr pText = new IntPtr(p.ToInt64() + dwLen);
                            // Type 9 text goes into strTextStamp and types 7 and 10 into strText,
                            // matching the split used when SetMarkProperties writes it back.
                            if (ma.dwType == 9)
                            {
                                ArtProInfo.strTextStamp = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(pText);
                            }
                            else
                            {
                                ArtProInfo.strText = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(pText);
                            }
                        }
                        finally
                        {
                            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(p);
                            p = IntPtr.Zero;
                        }
                    }
                }

                // Advances the name buffer to the next block. Any error stops the walk and the
                // mark is left partly read.
                nRet = IGARTLib.ART_mark_block_next(_nHiGear, unMarkID, byteFindBlock);
                if (nRet > 0) return ProcImageGearException(nRet);
            }

            // Re-reads the first selected mark and steps to the second. The ID just queried stays
            // selected, and only the others are deselected.
            nRet = IGARTLib.ART_mark_selected_first(_nHiGear, ref unMarkID);
            // Error codes are summed, so a failure in either call gives a positive total.
            nRet += IGARTLib.ART_mark_selected_next(_nHiGear, ref unMarkID);
            if (nRet > 0) return ProcImageGearException(nRet);

            nRet = IGARTLib.ART_edit_undo_enable(_nHiGear, (int)Flags.Disable);
            while (unMarkID != UInt32.MaxValue)
            {
                nMarkCnt += 1;

                nRet = IGARTLib.ART_mark_select(_nHiGear, unMarkID, (int)Flags.Disable);
                if (nRet > 0) return ProcImageGearException(nRet);

                // After a deselect, the first selected mark is still the one being edited, so
                // first followed by next yields the next one left to deselect. UInt32.MaxValue
                // ends the loop.
                nRet = IGARTLib.ART_mark_selected_first(_nHiGear, ref unMarkID);
                nRet = nRet + IGARTLib.ART_mark_selected_next(_nHiGear, ref unMarkID);
                if (nRet > 0) return ProcImageGearException(nRet);
            }

            return Result.Success;
        }

        /// <summary> アートマークプロパティ反映 </summary>
        public Result SetMarkProperties()
        {
            // ret is never reassigned, so Success is returned unless an earlier return exits with
            // an error.
            Result ret = Result.Success;
            int nRet = 0;
            uint unMarkID = 0;

            try
            {
                int nUndoCount = 0;
                nRet = IGARTLib.ART_edit_undo_count(_nHiGear, ref nUndoCount);
                // Undo is enabled and recording starts before any change. The block and attribute
                // writes below can then be reversed through undoProc, and the finally block stops
                // recording.
                nRet += IGARTLib.ART_edit_undo_enable(_nHiGear, (int)Flags.Enable);
                nRet += IGARTLib.ART_edit_undo_record(_nHiGear, (int)Flags.Enable);

                nRet = IGARTLib.ART_mark_selected_first(_nHiGear, ref unMarkID);
                if (nRet > 0) return ProcImageGearException(nRet);
                //選択を解除して再描画するとunMarkIDはUInt32.MaxValue
                if (unMarkID == UInt32.MaxValue) return Result.Error;

                //Markから情報取得
                byte[] blockName = new byte[8];
                uint blockSize = 0;
                IntPtr p = IntPtr.Zero;

                //最初のブロックを取得する
                nRet = IGARTLib.ART_mark_block_first(_nHiGear, unMarkID, blockName);
                if (nRet > 0) return ProcImageGearException(nRet);

                //ブロックチェーンの取得
                while (blockName[0] != 0)
                {
                    //ブロックデータの大きさを取得
                    nRet = IGARTLib.ART_mark_block_query(_nHiGear, unMarkID, blockName, IntPtr.Zero, ref blockSize);
                    if (nRet > 0) return ProcImageGearException(nRet);

                    // Writes the arrow struct back into the same-named block, sized from the
                    // block's existing size that was queried above.
                    if (ArtProInfo.ma.dwType == 506)
                    {
                        if ("OiAnoDat" == Encoding.ASCII.GetString(blockName))
                        {
                            try
                            {
                                p = System.Runtime.InteropServices.Marshal.AllocCoTaskMem((int)blockSize);
                                System.Runtime.InteropServices.Marshal.StructureToPtr(ArtProInfo.arrow, p, false);

                                nRet = IGARTLib.ART_mark_block_create(_nHiGear, unMarkID, Encoding.ASCII.GetBytes("OiAnoDat"), p, blockSize);
                                if (nRet > 0) return ProcImageGearException(nRet);
                            }
                            finally
                            {
                                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(p);
                                p = IntPtr.Zero;
                            }
                        }
                    }
                    else if (ArtProInfo.ma.dwType == 511)
                    {
                        if ("OiAnoDat" == Encoding.ASCII.GetString(blockName))
                        {
                            try
                            {
                                p = System.Runtime.InteropServices.Marshal.AllocCoTaskMem((int)blockSize);
                                System.Runtime.InteropServices.Marshal.StructureToPtr(ArtProInfo.protractor, p, false);

                                nRet = IGARTLib.ART_mark_block_create(_nHiGear, unMarkID, Encoding.ASCII.GetBytes("OiAnoDat"), p, blockSize);
                                if (nRet > 0) return ProcImageGearException(nRet);
                            }
                            finally
                            {
                                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(p);
                                p = IntPtr.Zero;
                            }
                        }
                    }
                    //テキスト
                    else if (ArtProInfo.ma.dwType == 7 || ArtProInfo.ma.dwType == 10 || ArtProInfo.ma.dwType == 9)
                    {
                        if ("OiAnText" == Encoding.ASCII.GetString(blockName))
                        {
                            //文字データ
                            string strText;
                            // The text source mirrors GetMarkProperties: strTextStamp for type 9
                            // and strText for the other text types.
                            if (ArtProInfo.ma.dwType == 9)
                            {
                                strText = ArtProInfo.strTextStamp;
                            }
                            else
                            {
                                strText = ArtProInfo.strText;
                            }
                            // The terminator is added before encoding so it is counted in the byte
                            // length and copied after the header.
                            strText += "\0";

                            //文字コード変換
                            byte[] bytArry = Encoding.GetEncoding("sjis").GetBytes(strText);

                            //TextPrivateの長さを書き換える
                            ArtProInfo.TextPriv.lAnoTextLength = bytArry.Length;

                            try
                            {
                                //ブロックデータのｻﾛｹﾞｰﾄ作成
                                blockSize = (uint)(System.Runtime.InteropServices.Marshal.SizeOf(ArtProInfo.TextPriv) + bytArry.Length);
                                p = System.Runtime.InteropServices.Marshal.AllocCoTaskMem((int)blockSize);
                                System.Runtime.InteropServices.Marshal.StructureToPtr(ArtProInfo.TextPriv, p, false);

                                // The text bytes go directly after the header, the same layout
                                // GetMarkProperties reads.
                                IntPtr pText = new IntPtr(p.ToInt64() + System.Runtime.InteropServices.Marshal.SizeOf(ArtProInfo.TextPriv));
                                System.Runtime.InteropServices.Marshal.Copy(bytArry, 0, pText, bytArry.Length);

                                //文字作成
                                nRet = IGARTLib.ART_mark_block_create(_nHiGear, unMarkID, Encoding.ASCII.GetBytes("OiAnText"), p, blockSize);
                                if (nRet > 0) return ProcImageGearException(nRet);
                            }
                            finally
                            {
                                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(p);
                                p = IntPtr.Zero;
                            }
                        }
                    }

                    nRet = IGARTLib.ART_mark_block_next(_nHiGear, unMarkID, blockName);
                    if (nRet > 0) return ProcImageGearException(nRet);
                }

                //色を反転(暗黙の了解)
                if (ArtProInfo.ma.dwType == 10)
                {
                    AT_RGBQUAD rgbColorTmp = ArtProInfo.ma.rgbColor1;
                    ArtProInfo.ma.rgbColor1 = ArtProInfo.ma.rgbColor2;
                    ArtProInfo.ma.rgbColor2 = rgbColorTmp;
                }

                //配列からフォントサイズ作る
                ArtProInfo.MakeFontInfo(ArtPropertiesInfo.enumChangeData.APP_TO_IG);
                // Writes the edited attributes. ArtProInfo.ma is passed by ref, so it now holds
                // the library-ordered colours.
                nRet = IGARTLib.ART_mark_modify(_nHiGear, unMarkID, ref ArtProInfo.ma);
                if (nRet > 0) return ProcImageGearException(nRet);

                //同じIDを持つ作用線取得
                uint unFindID = 0;
                // CheckDistanceLine looks for a mark linked to this one. A zero unFindID means
                // none was found.
                if (CheckDistanceLine(unMarkID, ref unFindID) == Result.Error) return Result.Error;
                if (unFindID != 0)
                {
                    //変更前の情報
                    ART_MARK_ATTRIBUTES maTmp = new ART_MARK_ATTRIBUTES();
                    // The linked mark takes only the edited mark's rgbColor1. The rest of its
                    // attributes are kept as queried.
                    nRet = IGARTLib.ART_mark_query(_nHiGear, unFindID, ref maTmp);
                    if (nRet > 0) return ProcImageGearException(nRet);

                    AT_RGBQUAD rgbColorTmp2 = maTmp.rgbColor1;
                    maTmp.rgbColor1 = ArtProInfo.ma.rgbColor1;
                    nRet = IGARTLib.ART_mark_modify(_nHiGear, unFindID, ref maTmp);
                    // Restores the linked mark's original colour in the local copy after the
                    // modify call.
                    maTmp.rgbColor1 = rgbColorTmp2;

                    // From here ArtProInfo holds the linked mark's attributes with its earlier
                    // rgbColor1, not the attributes of the mark that was edited.
                    ArtProInfo.ma = maTmp;
                    ArtProInfo.MakeFontInfo(ArtPropertiesInfo.enumChangeData.IG_TO_APP);

                    if (nRet > 0) return ProcImageGearException(nRet);
                }

                // Set only on success, because each error path above returns before this line.
                IsArtMarkChange = true;
            }
            finally
            {
                // Runs on every exit, including early error returns, so recording and undo are
                // turned off again. The counts and return codes read here are not used.
                int nUndoCount2 = 0;
                nRet = IGARTLib.ART_edit_undo_count(_nHiGear, ref nUndoCount2);
                nRet += IGARTLib.ART_edit_undo_record(_nHiGear, (int)Flags.Disable);
                nRet += IGARTLib.ART_edit_undo_enable(_nHiGear, (int)Flags.Disable);
            }

            return ret;
        }

        /// <summary> アートマーク削除 </summary>
        public Result DeleteMarkObject(ref int nMarkCnt)
        {
            // Counts every deleted selected mark. Linked marks removed with them are not counted.
            nMarkCnt = 0;
            int nRet = 0;
            uint unMarkID = 0;

            int nUndoCount = 0;
            try
            {
                nRet = IGARTLib.ART_edit_undo_count(_nHiGear, ref nUndoCount);
                nRet = nRet + IGARTLib.ART_edit_undo_enable(_nHiGear, (int)Flags.Enable);
                nRet = nRet + IGARTLib.ART_edit_undo_record(_nHiGear, (int)Flags.Enable);

                // Each pass deletes the current first selected mark, then asks again for the first
                // selected. The loop ends at UInt32.MaxValue, when no selected mark is left.
                nRet = IGARTLib.ART_mark_selected_first(_nHiGear, ref unMarkID);
                if (nRet > 0) return ProcImageGearException(nRet);

                while (unMarkID != UInt32.MaxValue)
                {
                    nMarkCnt += 1;

                    //同じIDを持つ作用線取得
                    uint unFindID = 0;
                    // The linked mark is deleted before its owner, while unMarkID still identifies
                    // the owner that CheckDistanceLine searches from.
                    if (CheckDistanceLine(unMarkID, ref unFindID) == Result.Error) return Result.Error;
                    if (unFindID != 0)
                    {
                        nRet = IGARTLib.ART_mark_delete(_nHiGear, unFindID);
                        if (nRet > 0) return ProcImageGearException(nRet);
                    }

                    nRet = IGARTLib.ART_mark_delete(_nHiGear, unMarkID);
                    if (nRet > 0) return ProcImageGearException(nRet);
                    IsArtMarkChange = true;

                    nRet = IGARTLib.ART_mark_selected_first(_nHiGear, ref unMarkID);
                    if (nRet > 0) return ProcImageGearException(nRet);
                }
                // Undo recording is still on while this value is returned, and the finally block
                // then turns it off. Every deletion in the loop can therefore be reversed through
                // undoProc.
                return Result.Success;
            }
            finally
            {
                nRet = IGARTLib.ART_edit_undo_record(_nHiGear, (int)Flags.Disable);
                nRet = IGARTLib.ART_edit_undo_enable(_nHiGear, (int)Flags.Disable);

                int nUndoCount2 = 0;
                nRet = IGARTLib.ART_edit_undo_count(_nHiGear, ref nUndoCount2);
            }
        }

        /// <summary> 作用線の距離表示を更新 </summary>
        public unsafe Result AdjustDistance(ref bool blnUmuFlg)
        {
            // Walks every mark, selected or not. For each straight line (type 3) or polyline (type
            // 502) that has a linked text mark, it rewrites that text with the line's measured
            // length. blnUmuFlg reports whether any text was rewritten.
            int nRet = 0;
            uint unMarkID = 0;

            //Markから情報取得
            ART_MARK_ATTRIBUTES ma = new ART_MARK_ATTRIBUTES();
            blnUmuFlg = false;
            nRet = IGARTLib.ART_mark_first(_nHiGear, ref unMarkID, ref ma);
            if (nRet > 0) return ProcImageGearException(nRet);

            while (unMarkID != UInt32.MaxValue)
            {
                //Block情報初期化
                byte[] byteFindBlock = new byte[8];
                uint unBlockAttributeSize = 0;
                IntPtr p = IntPtr.Zero;
                IntPtr p2 = IntPtr.Zero;

                //ART_POINTS構造体
                ART_POINTS pArg = new ART_POINTS();
                uint unPt2 = 0;
                double dDistance = 0;
                double dTotDistance = 0;

                //最初のブロックを取得する
                nRet = IGARTLib.ART_mark_block_first(_nHiGear, unMarkID, byteFindBlock);
                if (nRet > 0) return ProcImageGearException(nRet);

                //ブロックチェーンの取得
                while (byteFindBlock[0] != 0)
                {
                    //ブロックデータの大きさを取得
                    nRet = IGARTLib.ART_mark_block_query(_nHiGear, unMarkID, byteFindBlock, IntPtr.Zero, ref unBlockAttributeSize);
                    if (nRet > 0) return ProcImageGearException(nRet);

                    // Only line types carry the user-reference and point blocks used here. Blocks
                    // of other mark types are walked and skipped.
                    if ((ma.dwType == 3) || (ma.dwType == 502))
                    {
                        //同じ要素を持つテキストを探す
                        if (ART_BLOCK_USERREF == Encoding.ASCII.GetString(byteFindBlock))
                        {
                            //ブロックデータの取得
                            try
                            {
                                p = System.Runtime.InteropServices.Marshal.AllocCoTaskMem((int)unBlockAttributeSize);
                                nRet = IGARTLib.ART_mark_block_query(_nHiGear, unMarkID, byteFindBlock, p, ref unBlockAttributeSize);
                                if (nRet > 0) return ProcImageGearException(nRet);

                                // The first 4 bytes of the user-reference block hold the ID of the
                                // linked text mark. Zero means no link, and the rewrite below is
                                // skipped.
                                unPt2 = (uint)System.Runtime.InteropServices.Marshal.ReadInt32(p);
                            }
                            finally
                            {
                                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(p);
                                p = IntPtr.Zero;
                            }
                        }
                        //ANOブロック
                        if ("OiAnoDat" == Encoding.ASCII.GetString(byteFindBlock))
                        {
                            nRet = IGARTLib.ART_mark_block_query(_nHiGear, unMarkID, byteFindBlock, IntPtr.Zero, ref unBlockAttributeSize);
                            if (nRet > 0) return ProcImageGearException(nRet);

                            try
                            {
                                //ブロックデータの取得
                                p = System.Runtime.InteropServices.Marshal.AllocCoTaskMem((int)unBlockAttributeSize);
                                nRet = IGARTLib.ART_mark_block_query(_nHiGear, unMarkID, byteFindBlock, p, ref unBlockAttributeSize);
                                if (nRet > 0) return ProcImageGearException(nRet);

                                // ART_POINTS is read first for its counts. The point array is then
                                // filled by hand from the unmanaged data.
                                pArg = (ART_POINTS)System.Runtime.InteropServices.Marshal.PtrToStructure(p, typeof(ART_POINTS));
                                pArg.ptPoint = new AT_POINT[pArg.lMaxPoints];

                                //ブロックポインタをずらす
                                p2 = new IntPtr(p.ToInt64() + 8);

                                //ブロックデータの読込み
                                for (int i = 0; i < pArg.lMaxPoints; i++)
                                {
                                    //構造体のポインタを配列に取り込む
                                    pArg.ptPoint[i] = (AT_POINT)System.Runtime.InteropServices.Marshal.PtrToStructure(p2, typeof(AT_POINT));
                                    //ポインタ変更
                                    p2 = new IntPtr(p2.ToInt64() + sizeof(AT_POINT));
                                }
                            }
                            finally
                            {
                                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(p);
                                p = IntPtr.Zero;
                            }
                        }
                    }

                    nRet = IGARTLib.ART_mark_block_next(_nHiGear, unMarkID, byteFindBlock);
                    if (nRet > 0) return ProcImageGearException(nRet);
                }

                //紐付いているテキストの書き換え
                if ((unPt2 != 0) && (pArg.lMaxPoints != 0))
                {
                    blnUmuFlg = true;

                    //距離計算
                    dTotDistance = 0;
                    // Sums segment lengths over the lPoints points actually used, not over the
                    // lMaxPoints slots. For example, points (0,0), (3,4), (3,10) give 5 + 6 = 11.
                    // Fewer than two points give 0.
                    for (int i = 0; i < pArg.lPoints - 1; i++)
                    {
                        dTotDistance = dTotDistance + CalcDistance(pArg.ptPoint[i].x, pArg.ptPoint[i].y, pArg.ptPoint[i + 1].x, pArg.ptPoint[i + 1].y);
                    }
                    dDistance = GetDistanceValue(dTotDistance);
                    // The custom format keeps up to two decimals and copies "mm" literally. For
                    // example, 12.5 gives "12.5mm", 3 gives "3mm" and 2.456 gives "2.46mm".
                    var text = dDistance.ToString("0.##mm");

                    ArtProInfo.Points = pArg;
                    text += "\0";

                    //文字コード変換
                    byte[] bytArry = Encoding.GetEncoding("sjis").GetBytes(text);

                    //TextPrivateの長さを書き換える
                    ArtProInfo.TextPriv.lAnoTextLength = bytArry.Length;

                    try
                    {
                        //ブロックデータのｻﾛｹﾞｰﾄ作成
                        uint blockSize = (uint)(System.Runtime.InteropServices.Marshal.SizeOf(ArtProInfo.TextPriv) + bytArry.Length);
                        p = System.Runtime.InteropServices.Marshal.AllocCoTaskMem((int)blockSize);
                        System.Runtime.InteropServices.Marshal.StructureToPtr(ArtProInfo.TextPriv, p, false);

                        IntPtr pText = new IntPtr(p.ToInt64() + System.Runtime.InteropServices.Marshal.SizeOf(ArtProInfo.TextPriv));
                        System.Runtime.InteropServices.Marshal.Copy(bytArry, 0, pText, bytArry.Length);

                        //文字作成
                        nRet = IGARTLib.ART_mark_block_delete(this._nHiGear, unPt2, Encoding.ASCII.GetBytes("OiAnText"));
                        nRet += IGARTLib.ART_mark_block_create_ex(this._nHiGear, this._hWnd, 0, unPt2, Encoding.ASCII.GetBytes("OiAnText"), p, blockSize);
                        if (nRet > 0) return ProcImageGearException(nRet);
                    }
                    finally
                    {
                        System.Runtime.InteropServices.Marshal.FreeCoTaskMem(p);
                        p = IntPtr.Zero;
                    }
                }

                // Moves to the next mark and its attributes. UInt32.MaxValue ends the outer loop.
                nRet = IGARTLib.ART_mark_next(_nHiGear, ref unMarkID, ref ma);
                if (nRet > 0) return ProcImageGearException(nRet);
            }

            return Result.Success;
        }

        /// <summary> アンドゥ </summary>
        public Result undoProc(ref int nCnt)
        {
            int nRet = 0;

            nCnt = 0;
            // nCnt returns the number of undo steps that were available before this call. A single
            // step is undone only when that count is above zero.
            nRet = IGARTLib.ART_edit_undo_count(_nHiGear, ref nCnt);
            if (nCnt > 0)
            {
                nRet = IGARTLib.ART_edit_undo(this._nHiGear);
                if (nRet > 0) return ProcImageGearException(nRet);
            }

            return Result.Success;
        }

        public Result ReloadToolSet()
        {
            // Re-arms the drawing tool that matches the type held in ArtProInfo.ma. Type 0 and
            // unknown types leave the tool as it is and report Success.
            switch (ArtProInfo.ma.dwType)
            {
                case 0:
                    //編集中指し棒
                    return Result.Success;

                case 4:
                    //フリーハンド線
                    return FreeHandLineProc();

                case 502:
                    //多角形線
                    return PolylineProc();

                case 3:
                    //直線
                    return StraightLineProc();

                // Type 504 goes to FilledEllipseProc and type 505 to HollowEllipseProc. That
                // pairing matches the types those methods set.
                case 504:
                    //フリーハンド円
                    return FilledEllipseProc();

                case 505:
                    //円
                    return HollowEllipseProc();

                case 506:
                    //矢印線
                    return ArrowProc();

                case 511:
                    //分度器
                    return ProtractorProc();

                case 7:
                    //文字入力
                    return TypedTextProc();

                case 9:
                    //テキスト
                    return TextStampProc();

                case 10:
                    //付箋
                    return AttachANoteProc();

                default:
                    return Result.Success;
            }
        }

        /// <summary> 多角形線 </summary>
        public Result PolylineProc()
        {
            int nRet = 0;

            //グループ作成
            string txtPayLoad = GROUP_NAME_DEFAULT;
            // The payload is an unmanaged ANSI copy of GROUP_NAME_DEFAULT. The length passed is
            // the character count without the terminator, and the copy is freed in finally.
            var strUniSource = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(txtPayLoad);
            try
            {
                // "OiGroup\0" encodes to exactly 8 bytes, the block-name width used throughout
                // this file.
                nRet = IGARTLib.ART_global_block_create(this._nHiGear, Encoding.ASCII.GetBytes("OiGroup\0"), strUniSource, (uint)txtPayLoad.Length);
                if (nRet > 0) return ProcImageGearException(nRet);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(strUniSource);
                strUniSource = IntPtr.Zero;
            }

            // The type is written into the shared ArtProInfo.ma before the tool is set. Later
            // reads of ArtProInfo.ma.dwType, as in ReloadToolSet, therefore see the new tool.
            ArtProInfo.ma.dwType = 502;
            nRet = IGARTLib.ART_GUI_tool_set(this._nHiGear, ref ArtProInfo.ma);
            if (nRet > 0) return ProcImageGearException(nRet);

            return Result.Success;
        }

        /// <summary> フリーハンド線 </summary>
        public Result FreeHandLineProc()
        {
            int nRet = 0;

            //グループ作成
            string txtPayLoad = GROUP_NAME_DEFAULT;
            var strUniSource = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(txtPayLoad);
            try
            {
                nRet = IGARTLib.ART_global_block_create(_nHiGear, Encoding.ASCII.GetBytes("OiGroup\0"), strUniSource, (uint)txtPayLoad.Length);
                if (nRet > 0) return ProcImageGearException(nRet);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(strUniSource);
                strUniSource = IntPtr.Zero;
            }

            // Same group-then-tool sequence as PolylineProc, for type 4.
            ArtProInfo.ma.dwType = 4;
            nRet = IGARTLib.ART_GUI_tool_set(_nHiGear, ref ArtProInfo.ma);
            if (nRet > 0) return ProcImageGearException(nRet);

            return Result.Success;
        }

        /// <summary> フリーハンド円 </summary>
        public Result HollowEllipseProc()
        {
            int nRet = 0;

            //グループ作成
            string txtPayLoad = GROUP_NAME_DEFAULT;
            var strUniSource = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(txtPayLoad);
            try
            {
                nRet = IGARTLib.ART_global_block_create(_nHiGear, Encoding.ASCII.GetBytes("OiGroup\0"), strUniSource, (uint)txtPayLoad.Length);
                if (nRet > 0) return ProcImageGearException(nRet);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(strUniSource);
                strUniSource = IntPtr.Zero;
            }

            // Same sequence for type 505.
            ArtProInfo.ma.dwType = 505;
            nRet = IGARTLib.ART_GUI_tool_set(_nHiGear, ref ArtProInfo.ma);
            if (nRet > 0) return ProcImageGearException(nRet);

            return Result.Success;
        }

        /// <summary> 円 </summary>
        public Result FilledEllipseProc()
        {
            int nRet = 0;

            //グループ作成
            string txtPayLoad = GROUP_NAME_DEFAULT;
            var strUniSource = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(txtPayLoad);
            try
            {
                nRet = IGARTLib.ART_global_block_create(_nHiGear, Encoding.ASCII.GetBytes("OiGroup\0"), strUniSource, (uint)txtPayLoad.Length);
                if (nRet > 0) return ProcImageGearException(nRet);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(strUniSource);
                strUniSource = IntPtr.Zero;
            }

            // Same sequence for type 504.
            ArtProInfo.ma.dwType = 504;
            nRet = IGARTLib.ART_GUI_tool_set(_nHiGear, ref ArtProInfo.ma);
            if (nRet > 0) return ProcImageGearException(nRet);

            return Result.Success;
        }

        /// <summary> 直線 </summary>
        public Result StraightLineProc()
        {
            int nRet = 0;

            //グループ作成
            string txtPayLoad = GROUP_NAME_DEFAULT;
            var strUniSource = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(txtPayLoad);
            try
            {
                nRet = IGARTLib.ART_global_block_create(_nHiGear, Encoding.ASCII.GetBytes("OiGroup\0"), strUniSource, (uint)txtPayLoad.Length);
                if (nRet > 0) return ProcImageGearException(nRet);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(strUniSource);
                strUniSource = IntPtr.Zero;
            }

            // Same sequence for type 3.
            ArtProInfo.ma.dwType = 3;
            nRet = IGARTLib.ART_GUI_tool_set(_nHiGear, ref ArtProInfo.ma);
            if (nRet > 0) return ProcImageGearException(nRet);

            return Result.Success;
        }

        /// <summary> 矢印線 </summary>
        public Result ArrowProc()
        {
            return ToolSetProc(506);
        }

        /// <summary> 分度器 </summary>
        public Result ProtractorProc()
        {
            return ToolSetProc(511);
        }

        /// <summary> 文字入力 </summary>
        public Result TypedTextProc()
        {
            return ToolSetProc(7);
        }

        /// <summary> テキスト </summary>
        public Result TextStampProc()
        {
            return ToolSetProc(9);
        }

        /// <summary> 付箋 </summary>
        public Result AttachANoteProc()
        {
            return ToolSetProc(10);
        }

        /// <summary> グループを作成し、指定の種類のツールを設定する </summary>
        private Result ToolSetProc(uint dwType)
        {
            // Shared body for the tools from arrow onward. It creates the default group block,
            // stores dwType in ArtProInfo.ma and hands the whole attribute struct to
            // ART_GUI_tool_set. A failed group creation returns before the tool or the stored type
            // is changed.
            int nRet = 0;

            //グループ作成
            string txtPayLoad = GROUP_NAME_DEFAULT;
            var strUniSource = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(txtPayLoad);
            try
            {
                nRet = IGARTLib.ART_global_block_create(_nHiGear, Encoding.ASCII.GetBytes("OiGroup\0"), strUniSource, (uint)txtPayLoad.Length);
                if (nRet > 0) return ProcImageGearException(nRet);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(strUniSource);
                strUniSource = IntPtr.Zero;
            }

            ArtProInfo.ma.dwType = dwType;
            nRet = IGARTLib.ART_GUI_tool_set(_nHiGear, ref ArtProInfo.ma);
            if (nRet > 0) return ProcImageGearException(nRet);

            return Result.Success;
        }
    }
}
