using System.Collections.Generic;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    /// <summary>
    /// 1つのエリア(パネル)の映像コントロール
    /// </summary>
    public class VideoCtrs
    {
        /// <summary> エリア番号 </summary>
        public int AreaNo { get; set; }

        /// <summary> 機器ID(先頭の映像コントロールの機器) </summary>
        public int EquipmentId { get; set; }

        /// <summary> エリアの映像コントロール </summary>
        public List<IVideoActiveX> iVideoActiveX { get; set; } = new List<IVideoActiveX>();
    }
}
