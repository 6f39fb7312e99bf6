/*
 * Names the int states 0 and 1; because they are consts, callers embed these values when they are
 * compiled.
 */
namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// AIプライバシーガード(CameraModel.AIPrivacyGuard / AdvancedSettingViewModel.IsAiPrivacyGuard の値)
    /// </summary>
    public static class AiPgType
    {
        public const int OFF = 0;
        public const int ON = 1;
    }
}
