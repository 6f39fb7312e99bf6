/*
 * Lists the cameras under one face-matching server equipment ID by asking Camera.GetCameraList and
 * copying each camera's ID and channel into FMSERVER_CAMERA_INFO entries, in the order that list
 * returns them.
 */
using System;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// 顔照合サーバ配下のカメラ情報の取得
    /// </summary>
    public class FMServerCameraInfo : IDisposable
    {
        /// <summary>
        /// 顔照合サーバ（機器）配下のカメラをチャンネル順に取得する
        /// </summary>
        /// <param name="equipmentId">顔照合サーバの機器ID</param>
        /// <param name="fmServerCameraList">カメラ一覧（GUID はカメラ情報に無いため空）</param>
        /// <returns>0:正常 -1:異常または機器なし</returns>
        public int GetFMServerCameraList(int equipmentId, out Collection<FMServerCameraInfoModel.FMSERVER_CAMERA_INFO> fmServerCameraList)
        {
            fmServerCameraList = new Collection<FMServerCameraInfoModel.FMSERVER_CAMERA_INFO>();
            Collection<CameraModel> cameras;
            // The Camera object is disposed before the conversion loop, and only the returned
            // collection is used after that. If the lookup does not report Success, the method
            // returns -1 with the out list left empty.
            using (Camera camera = new Camera())
            {
                if (camera.GetCameraList(equipmentId, out cameras) != (int)ErrorCodeManager.Code.Success)
                {
                    return -1;
                }
            }
            foreach (CameraModel camera in cameras)
            {
                FMServerCameraInfoModel.FMSERVER_CAMERA_INFO info = new FMServerCameraInfoModel.FMSERVER_CAMERA_INFO();
                info.CameraID = camera.CameraId;
                info.ChannelID = camera.ChannelId;
                // The camera data carries no GUID, so every entry gets an empty string.
                info.GUID = string.Empty;
                fmServerCameraList.Add(info);
            }
            return (int)ErrorCodeManager.Code.Success;
        }

        /// <summary>
        /// 破棄
        /// </summary>
        public void Dispose()
        {
        }
    }
}
