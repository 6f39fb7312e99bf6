/*
 * Fetches one camera still from the device over the given HTTP connection and returns it as a
 * Bitmap, or null when the request fails with a WebException. With privacy guard on, a different
 * CGI is called and the argument array carries one null entry instead of the size and channel
 * string.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Net;

using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
    public class CameraImageComponent : ICameraImage
    {
        #region ICameraImage メンバ

        // カメラ画像を取得
        public virtual Bitmap GetCameraImage(HttpConnection connection, int ch, bool privacyGuard, int recCh)
        {

            APLog.Print(ConstantManager.ProjectName, APLog.LogLevel.Success, "CameraImageComponent.GetCameraImage()");

            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            try{

              // カメラ画像取得cgi
              string size = "640";
              // Channel 0 sends the size alone; channel 3, for example, gives the argument
              // "640&ch=3".
              if (ch != 0)
              {
                  size += "&ch=" + ch.ToString(CultureInfo.CurrentCulture);
              }
              string cgiName = privacyGuard? "briveBexAICameraGetImage_Cgi" : "briveBexGetImage_Cgi";
              string arg = privacyGuard ? null : size;
              return (Bitmap)CgiSender.Instance.CallDlCgi(connection, cgiName, 1, 30000, null, new string[] { arg });

          }catch(WebException ex){
            // Only WebException becomes a null result; the null-connection check sits outside the
            // try, so that exception and any other error still reach the caller.
            APLog.Print(ConstantManager.ProjectName, APLog.LogLevel.Success, "CameraImageComponent.GetCameraImage() ★WebException ex="+ex.Message);
            return null;
          }
        }

        #endregion


    }
}
