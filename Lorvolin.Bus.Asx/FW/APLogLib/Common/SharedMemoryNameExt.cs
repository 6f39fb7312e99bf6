/*
 * Turns each SharedMemoryName into the map name passed to the operating system.
 */
namespace Lorvolin.Bus.Asx.FW.APLogLib.Common
{
	#region 共有メモリ置き場

	public static class SharedMemoryNameExt
	{
		//　新規共有メモリ作成時は定義追加お願いします。

		public static string DisplayName(this SharedMemoryName name)
		{
			string[] smn = {
			"",
			"LiveSharedMem",
			"Live1SharedMem",
			"Live2SharedMem",
			"Live3SharedMem",
			"MainSharedMem",
			"FullSharedMem",
			"ASM200D9A0C118099C4586B891F1359C3699C1",
			"ASM_DragDrop",
			"ASMDownloadQueueSharedMem",
			"SequenceLogDateTime",
			};
			// The index is the enum value, so the array order must match the enum;
			// SequenceLogDateTime (10) gives smn[10].
			return smn[ (int)name ];
		}
	}

	#endregion
}
