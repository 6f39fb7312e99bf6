/*
 * Reads cameras through EquipmentInfo rather than querying a table itself. GetCameraList copies
 * one equipment entry's cameras into a fresh collection, and GetCameraID scans every equipment's
 * cameras for a matching allocation ID. Both open and dispose an EquipmentInfo on each call and
 * report failure by return code.
 */
using System;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// カメラ情報(T_MCAMERA)の取得
    /// </summary>
    public class Camera : IDisposable
    {
        /// <summary>
        /// 機器配下のカメラをチャンネル順に取得する
        /// </summary>
        /// <param name="equipmentId">機器ID</param>
        /// <param name="cameraList">カメラ一覧</param>
        /// <returns>0:正常 -1:異常または機器なし</returns>
        public int GetCameraList(int equipmentId, out Collection<CameraModel> cameraList)
        {
            // The out collection is created before the lookup, so on the -1 path callers still get
            // an empty collection, not null.
            cameraList = new Collection<CameraModel>();
            EquipmentModel equipment;
            using (EquipmentInfo equipmentInfo = new EquipmentInfo())
            {
                if (equipmentInfo.GetEquipmentInfo(equipmentId, out equipment) != 0)
                {
                    return -1;
                }
            }
            // Cameras are added in the enumeration order of CameraList.Values; no sorting happens
            // here.
            foreach (CameraModel camera in equipment.CameraList.Values)
            {
                cameraList.Add(camera);
            }
            return 0;
        }

        /// <summary>
        /// 割り当てIDのカメラのカメラIDを取得する
        /// </summary>
        /// <param name="allocId">割り当てID</param>
        /// <returns>カメラID（該当なしは0）</returns>
        public int GetCameraID(int allocId)
        {
            Collection<EquipmentModel> equipmentList;
            using (EquipmentInfo equipmentInfo = new EquipmentInfo())
            {
                // A failed equipment list fetch returns 0, the same value as no match, so callers
                // cannot tell the two apart.
                if (equipmentInfo.GetEquipmentList(out equipmentList) != 0)
                {
                    return 0;
                }
            }
            // The first camera whose AllocID matches wins; later matches in the same or later
            // equipment are never reached.
            foreach (EquipmentModel equipment in equipmentList)
            {
                foreach (CameraModel camera in equipment.CameraList.Values)
                {
                    if (camera.AllocID == allocId)
                    {
                        return camera.CameraId;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// 破棄
        /// </summary>
        public void Dispose()
        {
        }
    }
}
