/*
 * Shows four face-match behavior flags, read from the database, as check boxes. UpdateInformation
 * must be called to load or refresh them.
 */
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// 本人照合(顔照合)の動作設定の表示
    /// </summary>
    public partial class FaceInnerBehaviorSetting
    {
        public FaceInnerBehaviorSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 顔照合の動作設定(ASDB の FSMonitor 設定)を読み直して表示する
        /// </summary>
        public void UpdateInformation()
        {
            // The flags start at -1, so a value the call leaves untouched shows as unchecked; only
            // a value of exactly 1 checks a box.
            int starterFlg = -1;
            int ageGenderEnable = -1;
            int cautionFaceListEnable = -1;
            int alarmDeleteDialogEnable = -1;
            ASDBRemoteObjectWrapper.GetAutoFSMonitor(ref starterFlg, ref ageGenderEnable, ref cautionFaceListEnable, ref alarmDeleteDialogEnable);
            chkStarter.IsChecked = starterFlg == 1;
            chkAgeGender.IsChecked = ageGenderEnable == 1;
            chkCautionFaceList.IsChecked = cautionFaceListEnable == 1;
            chkAlarmDeleteDialog.IsChecked = alarmDeleteDialogEnable == 1;
        }
    }
}
