/*
 * Maps each SharedMemoryName value to the name of the memory-mapped file, which
 * SharedMemoryManager passes to the create and open calls.
 */
using System;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// 共有メモリ名称拡張子
    /// </summary>
    public static class SharedMemoryNameExt
    {
        /// <summary>
        /// 拡張メソッド
        /// 共有メモリ名称を返す
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static String DisplayName(this SharedMemoryName name)
        {
            // The array is rebuilt on every call and indexed by the enum's numeric value, so each
            // entry's position must equal the numeric value of the member it names. There are 11
            // entries; a value outside 0 to 10 throws IndexOutOfRangeException. Appending a member
            // requires appending its name here at the same position.
            return new[]
            {
                "",                                                                            // NONE
                "LiveSharedMem",                                                               // LIVESHAREDMEMBANK01
                "Live1SharedMem",                                                              // LIVESHAREDMEMBANK02
                "Live2SharedMem",                                                              // LIVESHAREDMEMBANK03
                "Live3SharedMem",                                                              // LIVESHAREDMEMBANK04
                "MainSharedMem",                                                               // MAINSHAREDMEM
                "FullSharedMem",                                                               // FULLSHAREDMEM
                "ASM200D9A0C118099C4586B891F1359C3699C1",                                      // ASMACTIVEXSHAREDMEM1 パラメータxmlテーブルerrorcodexmlテーブルエラーコード情報
                "ASM_DragDrop",                                                                // DRAG_DROP_ACT_NAME_CP & "_" & SharedMemoryName.SHARE_MEM_DRAG_DROP_ACT_NAME ↑以前はiniに記述されていたがxmlに記述され、iniは削除　
                "ASMDownloadQueueSharedMem",                                                   // ASMDOWNLOADQUEUESHAREDMEM "ASMDownloadQueueSharedMem"
                "SequenceLogDateTime",                                                         // SEQUENCELOGDATETIME
            }[(int)name];
        }
    }
}
