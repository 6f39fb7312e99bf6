// Stand-in for ASM970.control.GUI.FMPanel.FaceMatching.Pages.clsVideoControlEventArgs and VideoControlEventHandler
// (face-matching panel, another product): a request from the panel to play a camera's recording.
using System;

namespace ASM970.control.GUI.FMPanel.FaceMatching.Pages
{
    /// <summary>
    /// 映像操作(再生)の要求
    /// </summary>
    public delegate void VideoControlEventHandler(object sender, clsVideoControlEventArgs e);

    /// <summary>
    /// 映像操作(再生)の要求の内容
    /// </summary>
    public class clsVideoControlEventArgs : EventArgs
    {
        /// <summary>顔照合サーバーの装置ID</summary>
        public int EquipmentId { get; set; }
        /// <summary>カメラのGUID</summary>
        public string GuId { get; set; }
        /// <summary>カメラID</summary>
        public string CamId { get; set; }
        /// <summary>再生する日時(なしは現在)</summary>
        public DateTime? PlayTime { get; set; }
    }
}
