/*
 * Fetches a camera still for transfer use: it builds the same CGI name and argument as the base
 * class but sends them through GetCamDataCgiSender, passing recCh along, instead of the base's
 * direct download call. The base method is not called, so a change to the argument building must
 * be made in both classes.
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
    public class CameraImageComponentForTransfer : CameraImageComponent
    {
        public override System.Drawing.Bitmap GetCameraImage(HttpConnection connection, int ch, bool privacyGuard, int recCh)
        {
            APLog.PrintEx(ConstantManager.ProjectName, APLog.LogLevel.Success, string.Empty);

            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            try
            {
                string size = "640";

                if (ch != 0)
                {
                    size += "&ch=" + ch.ToString(CultureInfo.CurrentCulture);
                }

                string cgiName = privacyGuard ? "briveBexAICameraGetImage_Cgi" : "briveBexGetImage_Cgi";
                string arg = privacyGuard ? null : size;

                //結果取得
                GetCamDataCgiSender cs = GetCamDataCgiSender.Instance;

                // recCh goes to the sender with an empty string as the second argument; the
                // response is cast to Bitmap, so a non-null result of another type throws
                // InvalidCastException rather than returning null.
                return (Bitmap)cs.SendCgiImageResponse(connection, string.Empty, recCh, cgiName, new string[] { arg });
            }
            catch (WebException ex)
            {
                APLog.PrintEx(ConstantManager.ProjectName, APLog.LogLevel.Success, "★WebException ex=" + ex.Message);

                return null;
            }
        }
    }
}
