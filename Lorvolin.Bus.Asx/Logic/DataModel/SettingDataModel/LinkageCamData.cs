/*
 * Serializable camera reference used by external-device linkage: a camera ID plus a GUID string.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// 外部機器連動の映像データ
    /// </summary>
    [Serializable]
    public class LinkageCamData
    {
        public int CameraID { get; set; }
        public string GUID { get; set; }
        /// <summary>
        /// The parameterless form leaves CameraID at 0 and GUID null until they are set.
        /// </summary>
        public LinkageCamData()
        {
        }
        public LinkageCamData(int cameraId, string guid)
        {
            this.CameraID = cameraId;
            this.GUID = guid;
        }
    }
}
