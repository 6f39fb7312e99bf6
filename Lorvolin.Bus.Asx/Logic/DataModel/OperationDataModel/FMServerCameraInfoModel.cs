using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// FMServer映像情報データモデルクラス
    /// </summary>
    [Serializable]
    public class FMServerCameraInfoModel
    {
        #region 構造体

        /// <summary>
        /// FMServer映像情報構造体
        /// </summary>
        [Serializable]
        public struct FMSERVER_CAMERA_INFO
        {
            /// <summary>FMServer用映像ID</summary>
            public int CameraID;
            /// <summary>チャンネルID</summary>
            public int ChannelID;
            /// <summary>カメラ装置GUID</summary>
            public string GUID;
        }

        #endregion
    }
}
