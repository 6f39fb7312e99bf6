using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    public static partial class DeviceSettingAssistant
    {
        /// <summary>
        /// レコーダー機種(GetRecorderModelIDForSetBin の値)の記号名。
        /// 暗号化通信・MOR の判定で RecorderModelID.Models と同じ並び・同じ機種を指す(R198 は 20000)。
        /// </summary>
        public enum RecorderModel
        {
            R198 = RecorderModelID.ND400,
            RU = RecorderModelID.Models.SV300Rm,
            RV = RecorderModelID.Models.SV300MidRw,
            RX = RecorderModelID.Models.SV300Rl,
            RY = RecorderModelID.Models.SV300DlRd,
            RZ = RecorderModelID.Models.SV300DlRdxb,
            RR = RecorderModelID.Models.SV300DlRln,
            RS = RecorderModelID.Models.SV300DlRlnxb,
            RT = RecorderModelID.Models.SV600Rheavy,
            RW = RecorderModelID.Models.SV600Rlarge,
            WJ = RecorderModelID.Models.SV300ModelC,
            WK = RecorderModelID.Models.SV300MidR,
            WL = RecorderModelID.Models.SV300MidL,
        }
    }
}
