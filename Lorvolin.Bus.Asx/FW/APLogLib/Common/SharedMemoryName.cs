namespace Lorvolin.Bus.Asx.FW.APLogLib.Common
{
	/// <summary>
	/// Each value is an index into the DisplayName array. Add new members only at the end and keep
	/// the order in step with that array.
	/// </summary>
	public enum SharedMemoryName
	: int
	{
		/// <summary>未登録</summary>
		None = 0,
		// 名称は昔のままなので、Sampleとして登録
		LiveSharedMem,	// シーケンスログ PLCリターンカウンタ共有メモリ
		Live1SharedMem,	// シーケンスログ PLCリターンカウンタ共有メモリ
		Live2SharedMem,	// シーケンスログ PLCリターンカウンタ共有メモリ
		Live3SharedMem,	// シーケンスログ PLCリターンカウンタ共有メモリ
		MainSharedMem,	// シーケンスログ PLCリターンカウンタ共有メモリ
		FullSharedMem,	// シーケンスログ PLCリターンカウンタ共有メモリ

		// 新規作成は以下に
		ASM200D9A0C118099C4586B891F1359C3699C1,
		ASM_DragDrop,
		ASMDownloadQueueSharedMem,
		SequenceLogDateTime,	// シーケンスログ日時タイムスタンプ名称

	}
}
