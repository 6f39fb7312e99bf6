/*
 * Numbers device setting kinds in two bands: named kinds from 100 upward, and hardware kinds from
 * 0 to 5, where CAMERA is only another name for Camera.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// 装置設定の種別
    /// </summary>
    [Serializable]
    public enum EquipmentSettingType
    {
        /// <summary>
        /// Values run from 100 to 122 in declaration order, so inserting a member shifts every
        /// later value.
        /// </summary>
        ASx300_Recorder = 100,
        AUDIO_RECORDING,
        Alarm,
        AllSetting,
        CATALOG,
        CameraSetting,
        CaptureDevice,
        Child,
        DLINK,
        ENC,
        ENCODER,
        EQUIPMENT,
        LINKED,
        MIC,
        Microphone,
        MultiSensor,
        NonRecorder,
        PIE_AUTHENTICATION,
        POSCAMERA,
        Pana_PtzCam,
        RECORDER,
        RecorderSetting,
        WithRecorder,
        /// <summary>機器種別（EquipmentHardwareType と同じ値）</summary>
        Unkown = 0,
        Recorder = 1,
        Camera = 2,
        CAMERA = Camera,
        Encoder = 3,
        Decoder = 4,
        NetworkMic = 5,
    }
}
