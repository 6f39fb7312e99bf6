/*
 * Replaces the base failover answer with a real query: GetFailOverInfo sends a random value to the
 * briveBex failover check CGI and returns its result, reporting FailToConnect on a WebException.
 * All other catalog queries are inherited unchanged.
 */
using System;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
	/// <summary>
	/// CatalogInfoComponentForFailOverクラスです。
	/// </summary>
	public class CatalogInfoComponentForFailOver : CatalogInfoComponent
	{
		/// <summary>
		/// フェイルオーバ情報を渡します。
		/// </summary>
		/// <param name="connection">接続情報</param>
		/// <returns>フェイルオーバ情報</returns>
		public override FailOverInfoData GetFailOverInfo(HttpConnection connection)
		{
			APLog.PrintEx("briveBex", APLog.LogLevel.Debug, string.Empty);

			if (connection == null)
			{
				throw new ArgumentNullException("connection");
			}
			try
			{
				string[] args = new string[1];
				args[0] = CgiSender.GetRandomValue;
				// The CallCgi result is cast to FailOverInfoData, so a result of another type
				// throws InvalidCastException.
				return (FailOverInfoData)CgiSender.Instance.CallCgi(connection, "briveBex_FailOverCheck_Cgi", args);
			}
			catch (System.Net.WebException ex)
			{
				APLog.PrintEx("briveBex", APLog.LogLevel.Debug, "★WebException ex=" + ex.Message);
				return new FailOverInfoData(CatalogInfoCallCgiResult.FailToConnect, null);
			}
		}
	}
}
