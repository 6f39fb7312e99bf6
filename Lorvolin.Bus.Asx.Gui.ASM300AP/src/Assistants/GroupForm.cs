namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// グループの画面形式(GroupSettingModel.ScreenCount の値＝画面数)
    /// </summary>
    public enum GroupForm
    {
        FourDivisions = 4,
    }
}
