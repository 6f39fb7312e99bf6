namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
	using System;
	using System.Drawing;
	using System.IO;
	using System.Net;
	using Lorvolin.Bus.Asx.FW.APLogLib;
	using Lorvolin.Bus.Asx.FW.CgiLib;
	using Lorvolin.Bus.Asx.FW.Exceptions;


	/// <summary>
	/// カメラ画像取得CGI応答解析クラス
	/// </summary>
	class GetImageCgiRetAnalyzer : ICgiDlRetAnalyzer
	{
		#region ICgiDlRetAnalyzer メンバ
		/// <summary>
		/// 解析
		/// </summary>
		/// <param name="cgi">CGI</param>
		/// <param name="aryHttpBody">HTTP Body</param>
		/// <param name="statusCode">StatusCode</param>
		/// <param name="authenticationErr">認証エラーありなし</param>
		/// <returns>Bitmap</returns>
		public object Analyze(string cgi, byte[] aryHttpBody, HttpStatusCode statusCode, bool authenticationErr)
		{
			APLog.Print(Constance.LogId, APLog.LogLevel.Information, "GetImageCgiRetAnalyzer.Analyze()");
			Bitmap bitmap = null;

			// Any status other than 200 returns null without reading the body.
			if (HttpStatusCode.OK == statusCode)
			{
				MemoryStream memoryStream = null;

				try
				{
					memoryStream = new MemoryStream(aryHttpBody);
					// A body that is not a valid image, or is null, is logged and yields null
					// rather than throwing.
					using (Bitmap decoded = new Bitmap(memoryStream))
					{
						bitmap = new Bitmap(decoded);
					}
				}
				catch (Exception exc)
				{
					APLog.Print(Constance.LogId, APLog.LogLevel.Information, "GetImageCgiRetAnalyzer.Analyze() ★Exception ex=" + exc.Message);
				}
				finally
				{
					if (memoryStream != null)
					{
						// The returned bitmap is a copy that does not depend on this stream,
						// so closing it here is safe.
						memoryStream.Close();
						memoryStream = null;
					}
				}
			}

			return bitmap;
		}

		#endregion
	}
}
