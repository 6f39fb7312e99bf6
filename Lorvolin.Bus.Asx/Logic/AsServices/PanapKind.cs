namespace Lorvolin.Bus.Asx.Logic.AsServices
{
	/// <summary>
	/// 受信データから推測されるアラームの種類
	/// </summary>
	public enum PanapKind
	{
		/// <summary>アラーム</summary>
		Alarm,
		/// <summary>緊急</summary>
		Emergency,
		/// <summary>削除</summary>
		Delete,
		/// <summary>その他</summary>
		Etc,
		/// <summary>エラー</summary>
		Error,
		/// <summary>カテゴリ不正</summary>
		BadCategory,
		/// <summary>メッセージID不正</summary>
		BadMessageId
	}
}
