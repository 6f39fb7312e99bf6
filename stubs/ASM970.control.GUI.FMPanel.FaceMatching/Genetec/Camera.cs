// Stand-in for ASM970.control.GUI.FMPanel.Genetec.Sdk.Entities.Camera (Genetec SDK entity wrapped by the
// face-matching panel, another product's): a camera of a face-matching server.
namespace ASM970.control.GUI.FMPanel.Genetec.Sdk.Entities
{
    /// <summary>
    /// 顔照合サーバーのカメラ
    /// </summary>
    public class Camera : Entity
    {
        public int TimeZone { get; set; }
        public int ServerEquipmentId { get; set; }
        public int RecorderEquipmentId { get; set; }
        public int PanTiltType { get; set; }
        public int DispNumber { get; set; }
        public int EquipmentType { get; set; }
        public string IPAddr { get; set; }
    }
}
