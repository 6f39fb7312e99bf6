/*
 * Result codes for external commands. Success is 0 and every other member follows in declaration
 * order from 1, so inserting or reordering members changes their numbers.
 */
namespace Lorvolin.Bus.Asx.FW.HttpCommandLib
{
    /// <summary>
    /// 外部制御コマンドの解析・処理結果
    /// </summary>
    public enum AnalyzedResult
    {
        Success = 0,
        AlmCtlFail, CameraAccessDeny, ChangeScreenPlayState, ClosureAccessDeny, CurrentProcessingStopError,
        EmergencyInformationIsOccuring, ExclusionControlFail, FailParamError, FlyoutMenuOpen,
        GroupAccessDeny, HddSleepDisplayOpen, MonitorNotRunning, NoTimeLinePermission, PCMonitorScreenOpen,
        PositionForNextScreenNotAvailable, PosScreenOpen, ScreenSettingNotAvailable, SelectLeadScreenChange,
        SelectWindowOpen, SequenceAccessDeny, SequenceNowPlaying, SequenceStateError, SerchScreenOpen,
        SettingOpen, TimelineNotDisplayed, WebAppOperationFail,
    }
}
