namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
	/// <summary>
	/// briveBex 名前空間の定数
	/// </summary>
	public static class Constance
	{
		/// <summary>
		/// ログID
		/// </summary>
		public const string LogId = briveBexComponent.LOG_NAME;

		/// <summary>
		/// 映像をカメラから直接取得している(DisplayImageの値)カメラ
		/// </summary>
		public const int ForcedStopCamera = 2;

		/// <summary>
		/// 1プロセスの画面のエリア数(共有メモリのエリア番号の単位)
		/// </summary>
		public const int MonitorArea = 16;

		/// <summary>
		/// レコーダー経由でカメラにCGIを流すCGIキー(応答なし)
		/// </summary>
		public const string GetCamDataCgiKey_NoResponse = "briveBexGetCamData_Cgi";

		/// <summary>
		/// レコーダー経由でカメラにCGIを流すCGIキー(画像応答)
		/// </summary>
		public const string GetCamDataCgiKey_ImageResponse = "briveBexGetCamDataImage_Cgi";

		/// <summary>
		/// レコーダー経由でカメラにCGIを流すCGIキー(文字列応答)
		/// </summary>
		public const string GetCamDataCgiKey_StringResponse = "briveBexGetCamDataString_Cgi";
	}
}
