using System;
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// 録画機設定ファイルの映像機種データ一覧
    /// </summary>
    public class PropEditorCameraData
    {
        public List<CameraData> CameraDataList { get; set; } = new List<CameraData>();

        /// <summary>
        /// 機種IDが一致する映像機種データを返します(無ければnull)
        /// </summary>
        public CameraData GetCameraCatalogNameFromModelID(int modelId)
        {
            foreach (CameraData data in this.CameraDataList)
            {
                if (data.ModelID == modelId)
                {
                    return data;
                }
            }
            return null;
        }

        /// <summary>
        /// 機種名がmodelNameで始まる映像機種データを返します(無ければnull)
        /// </summary>
        public CameraData[] SearchCameraData(string modelName)
        {
            // One model name can have several entries (for example per compression), which the
            // callers then tell apart by Compression and by the rest of ModelName.
            List<CameraData> found = new List<CameraData>();
            foreach (CameraData data in this.CameraDataList)
            {
                if (modelName != null && data.ModelName != null && data.ModelName.StartsWith(modelName, StringComparison.Ordinal))
                {
                    found.Add(data);
                }
            }
            return found.Count == 0 ? null : found.ToArray();
        }
    }
}
