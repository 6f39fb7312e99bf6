using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    public static partial class DeviceSettingAssistant
    {
        /// <summary>
        /// 4ストリームモード(CameraModel/AdvancedSettingViewModel.FourStreamMode の値)の呼び名。
        /// DeviceEditorDefine.FourStreamMode にある名前はその値、100 以降は製品の値ではない(README)。
        /// </summary>
        public enum FourStreamMode
        {
            NONE = DeviceEditorDefine.FourStreamMode.Normal,
            FOURSTREAM = DeviceEditorDefine.FourStreamMode.FourStream,
            FISH_EYE = DeviceEditorDefine.FourStreamMode.Fisheye,
            FISH_EYE_PTZ = DeviceEditorDefine.FourStreamMode.FishEyeAndPTZ,
            FISH_EYE_CORRIDOR = DeviceEditorDefine.FourStreamMode.FisheyeAndCorridor,
            CORRIDOR = DeviceEditorDefine.FourStreamMode.Corridor,
            DOORPVIEW = 100,
            PERIMETER = 101,
            APPSTREAM = 102,
            FISH_EYE_DOORPVIEW = 103,
            FISH_EYE_PERIMETER = 104,
            FISH_EYE_APPSTREAM = 105,
            RECSTREAM = 106,
            MULTI_SENSOR_STREAM = 107,
        }
    }
}
