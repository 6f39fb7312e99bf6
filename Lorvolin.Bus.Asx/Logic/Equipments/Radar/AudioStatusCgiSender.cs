/*
 * Fetches a camera's audio status by calling one named CGI through the shared CgiSender with the
 * camera ID and a random value, and returns the parsed CameraAudioInfo. On a WebException it
 * instead returns a fresh CameraAudioInfo whose Result encodes the errcode carried in the
 * exception's Data, or ConnectFail when there is none; any other exception propagates to the
 * caller.
 */
using System;
using System.Linq;
using System.Net;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Radar
{
    /// <summary>AudioStatus用CGIを実行するクラス</summary>
    public static class AudioStatusCgiSender
    {
        /// <summary>AudioStatus用CGIを実行します</summary>
        /// <param name="cameraId">カメラID</param>
        /// <param name="connect">Httpコネクション</param>
        /// <returns>パースしたデータ</returns>
        public static CameraAudioInfo SendCgi(string cameraId, HttpConnection connect)
        {
            // This empty instance is only returned on the WebException path, because the success
            // path replaces it with the CallCgi result.
            CameraAudioInfo cameraAudioInfo = new CameraAudioInfo();
            try
            {
                APLog.Print("Radar", APLog.LogLevel.Debug, "AudioStatusCgiSender.SendCgi()");
                return cameraAudioInfo = (CameraAudioInfo)CgiSender.Instance.CallCgi(connect, "MultiSensorCamera_Status_Cgi", new string[]
                {
                        cameraId,
                        CgiSender.GetRandomValue
                });
            }
            catch (WebException ex)
            {
                APLog.Print("Radar", APLog.LogLevel.Debug, "AudioStatusCgiSender.SendCgi() ★WebException ex=" + ex.ToString());
                // Mapping of errcode to Result: 1, 2, 4 and 16 each get their own ErrorCode value
                // and every other code becomes ConnectFail, as does an exception without an
                // errcode entry; for example errcode 8 yields ConnectFail.
                if (ex?.Data.Contains("errcode") == true)
                {
                    int num = (int)ex?.Data["errcode"];
                    if (num != 1)
                    {
                        if (num == 2)
                        {
                            cameraAudioInfo.Result = CameraAudioResult.ErrorCode2;
                        }
                        else if (num == 4)
                        {
                            cameraAudioInfo.Result = CameraAudioResult.ErrorCode4;
                        }
                        else if (num == 16)
                        {
                            cameraAudioInfo.Result = CameraAudioResult.ErrorCode16;
                        }
                        else
                        {
                            cameraAudioInfo.Result = CameraAudioResult.ConnectFail;
                        }
                    }
                    else
                    {
                        cameraAudioInfo.Result = CameraAudioResult.ErrorCode1;
                    }
                }
                else
                {
                    cameraAudioInfo.Result = CameraAudioResult.ConnectFail;
                }
                return cameraAudioInfo;
            }
        }
    }
}
