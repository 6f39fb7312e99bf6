/*
 * NotSupport and Support take AiPgType's OFF and ON values; NotArranged is fixed at 2.
 */
namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// AIプライバシーガードの配置(IsAiPrivacyGuard の値。NotArranged は製品の値ではない。README)
    /// </summary>
    public enum SupportAiPrivacy
    {
        NotSupport = AiPgType.OFF,
        Support = AiPgType.ON,
        NotArranged = 2,
    }
}
