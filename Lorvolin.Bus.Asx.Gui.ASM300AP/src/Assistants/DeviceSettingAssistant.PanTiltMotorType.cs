namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    public static partial class DeviceSettingAssistant
    {
        /// <summary>
        /// 登録時に設定するパンチルト種別(CameraModel.PanTiltType の値)
        /// 200 は地図画面が4ストリームカメラとして読み、201 は ReturnCameraIcon が置き換える値。
        /// </summary>
        public enum PanTiltMotorType
        {
            /// <summary>全方位(魚眼、1台4ストリーム)</summary>
            OMNIDIRECTIONAL = 200,
            /// <summary>サーボモーターのパンチルト</summary>
            SERVO_MOTOR_PANTILT = 201,
        }
    }
}
