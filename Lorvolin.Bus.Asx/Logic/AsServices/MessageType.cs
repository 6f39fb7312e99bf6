namespace Lorvolin.Bus.Asx.Logic.AsServices
{
	/// <summary>
	/// 機器から受信したメッセージタイプ
	/// </summary>
	public enum MessageType
	{
		/// <summary>基本システムメッセージのみ</summary>
		Base,
		/// <summary>基本システムメッセージ＋送信側機器情報</summary>
		BaseAndSenderInfo,
		/// <summary>基本システムメッセージ＋アラーム拡張メッセージ＋送信側機器情報</summary>
		All,
		/// <summary>VI形式（テキスト）</summary>
		VI,
		/// <summary>形式不正</summary>
		Error
	}
}
