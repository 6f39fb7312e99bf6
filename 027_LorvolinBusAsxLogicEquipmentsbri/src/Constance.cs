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
	}
}
