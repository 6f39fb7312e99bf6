/*
 * Members take implicit values from 0 upward in declared order, so inserting or moving one
 * renumbers every member after it wherever the number is used.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    /// <summary>
    /// 変更された設定の種別(設定画面から運用画面・子プロセスへの変更通知に使う)
    /// </summary>
    public enum SettingsType
    {
        System,
        SystemUpdateCheck,
        Device,
        User,
        Group,
        IndividualGroup,
        Sequence,
        Folder,
        Map,
        Event,
        Communication,
        Controller,
        Decoder,
        Maintenance,
        Pos,
        FaceSearch,
        StartMonitor,
        INI,
        RebootChild,
        TerminateChild
    }
}
