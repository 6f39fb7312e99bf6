namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
	using System;
	using System.Drawing;
	using System.Globalization;
	using Lorvolin.Bus.Asx.FW.APLogLib;
	using Lorvolin.Bus.Asx.FW.CgiLib;
	using Lorvolin.Bus.Asx.FW.Common;
	using Lorvolin.Bus.Asx.FW.Equipments;
	using Lorvolin.Bus.Asx.FW.Exceptions;
	using Lorvolin.Bus.Asx.Logic.Equipments.Common;

	/// <summary>
	/// カメラ情報取得CGI送信クラス
	/// </summary>
	public class GetCamDataCgiSender
	{
		/// <summary>
		/// カメラ情報取得CGI送信機能インスタンス
		/// </summary>
		private static GetCamDataCgiSender _getCamDataCgiSender = null;

		/// <summary>
		/// カメラ情報取得CGI送信機能インスタンス取得プロパティ
		/// </summary>
		public static GetCamDataCgiSender Instance
		{
			get
			{
				// Double-checked lock: the outer test skips locking after creation; the inner one
				// stops two threads that both saw null from making two instances.
				if (_getCamDataCgiSender == null)
				{
					lock (_syncRoot)
					{
						if (_getCamDataCgiSender == null)
						{
							_getCamDataCgiSender = new GetCamDataCgiSender();
						}
					}
				}
				return _getCamDataCgiSender;
			}
		}

		/// <summary>
		/// 同期用インスタンス
		/// </summary>
		private static object _syncRoot = new object();

        /// <summary>
        /// 各種CGI送信（応答なし）
        /// </summary>
        /// <param name="conn">HttpConnection</param>
        /// <param name="uid">Uid</param>
        /// <param name="ch">ch</param>
        /// <param name="camCgiKey">camCgiKey</param>
        /// <param name="camArgs">camArgs</param>
        public void SendCgiNoResponse(HttpConnection conn, string uid, int ch, string camCgiKey, string[] camArgs)
        {
            // カメラにCgiを流す
            SendCgi(conn, Constance.GetCamDataCgiKey_NoResponse, uid, ch, camCgiKey, camArgs, false);
        }

        /// <summary>
        /// 各種CGI送信（画像応答あり）
        /// </summary>
        /// <param name="conn">HttpConnection</param>
        /// <param name="uid">Uid</param>
        /// <param name="ch">ch</param>
        /// <param name="camCgiKey">camCgiKey</param>
        /// <param name="camArgs">camArgs</param>
        /// <returns>
        /// Http応答(Object = Bitmap）
        /// </returns>
        public object SendCgiImageResponse(HttpConnection conn, string uid, int ch, string camCgiKey, string[] camArgs)
        {
            // カメラにCgiを流す
            return SendCgi(conn, Constance.GetCamDataCgiKey_ImageResponse, uid, ch, camCgiKey, camArgs, true);
        }

        /// <summary>
        /// 各種CGI送信（文字列応答あり）
        /// </summary>
        /// <param name="conn">HttpConnection</param>
        /// <param name="uid">Uid</param>
        /// <param name="ch">ch</param>
        /// <param name="camCgiKey">camCgiKey</param>
        /// <param name="camArgs">camArgs</param>
        /// <returns>
        /// Http応答
        /// </returns>
        public object SendCgiStringResponse(HttpConnection conn, string uid, int ch, string camCgiKey, string[] camArgs)
        {
            // カメラにCgiを流す
            return SendCgi(conn, Constance.GetCamDataCgiKey_StringResponse, uid, ch, camCgiKey, camArgs, false);
        }

		/// <summary>
		/// 各種CGI送信
		/// </summary>
		/// <param name="conn">HttpConnection</param>
		/// <param name="recCgiKey">recCgiKey</param>
		/// <param name="uid">Uid</param>
		/// <param name="ch">ch</param>
		/// <param name="camCgiKey">camCgiKey</param>
		/// <param name="camArgs">camArgs</param>
		/// <param name="binary">バイナリかどうか</param>
		/// <returns>
		/// Http応答
		/// </returns>
		private object SendCgi(HttpConnection conn, string recCgiKey, string uid, int ch, string camCgiKey, string[] camArgs, bool binary)
		{
			APLog.PrintEx("Common", APLog.LogLevel.Information, string.Empty);
			if (conn == null)
			{
				throw new ArgumentNullException("connection");
			}

			string uidResult = string.Empty;					// for文内専用に宣言
			// FAIL_GET_UID is set before the try, so the finally block releases a UID only when
			// this call acquired one itself.
			LogOnResult ret = LogOnResult.FAIL_GET_UID;			// 初期化

			try
			{
				// The camera command and its arguments are packed into one masked string and sent
				// as the second recorder argument after the channel.
				string[] recArgs = new string[]
				{
					ch.ToString(CultureInfo.CurrentCulture),									// ch
					CgiSender.Instance.MaskCgiString(camCgiKey, camArgs)						// camCgi引数
				};

				// ★UIDに値がない場合はUID取得失敗とする★
				if (string.IsNullOrEmpty(uid))
				{
					// RecorderLogOnCgiSender::AcquisitionRecorderInfoから移設
					ret = RecorderLogOnCgiSender.Instance.AcquireRecorderUId(conn.HostName, conn.Port, conn.UserId, conn.Password, conn.UseProxy, conn.ProxyHostName, conn.ProxyPort, conn.SSL, ref uidResult);
				}
				else
				{
					uidResult = uid.ToString();
				}

				// When acquisition failed uidResult may still be empty, and the post is sent
				// regardless.
				object result = ControlCgiSender.Instance.PostEquipmentCgiRet(conn, recCgiKey, uidResult, recArgs, binary);
				return result;
			}
			catch(Exception exc)
			{
				APLog.PrintEx("Common", APLog.LogLevel.Information, "Exception ex=" + exc.ToString());
				// All failures, including a failed post, come back as null, so callers cannot tell
				// an error from an empty reply.
				return null;
			}
			finally
			{
				// Runs even when the post threw, so a UID acquired here is always released once.
				if (ret == LogOnResult.OK)
				{
					// 上記でPOSTに失敗した場合でもログオフは明示的に1回
					RecorderLogOnCgiSender.Instance.ReleaseRecorderUId(conn.HostName, conn.Port, conn.UseProxy, conn.ProxyHostName, conn.ProxyPort, conn.SSL, uidResult);
				}
			}
		}
	}
}
