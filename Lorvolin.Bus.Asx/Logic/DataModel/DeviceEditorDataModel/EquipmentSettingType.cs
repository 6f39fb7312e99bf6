using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// 装置設定の種別
    /// </summary>
    [Serializable]
    public enum EquipmentSettingType
    {
        ASx300_Recorder,
        AUDIO_RECORDING,
        Alarm,
        AllSetting,
        CAMERA,
        CATALOG,
        Camera,
        CameraSetting,
        CaptureDevice,
        Child,
        DLINK,
        Decoder,
        ENC,
        ENCODER,
        EQUIPMENT,
        Encoder,
        LINKED,
        MIC,
        Microphone,
        MultiSensor,
        NetworkMic,
        NonRecorder,
        PIE_AUTHENTICATION,
        POSCAMERA,
        Pana_PtzCam,
        RECORDER,
        Recorder,
        RecorderSetting,
        Unkown,
        WithRecorder
    }
}
