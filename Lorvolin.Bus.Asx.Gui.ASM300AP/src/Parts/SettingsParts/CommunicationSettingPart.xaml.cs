/*
 * Builds the communication settings tab control and removes tabs that do not apply to the current
 * lineup, configuration, licence or region. The ASM300LITE lineup loses both the alarm and mail
 * tabs. Other lineups lose the mail tab when ExDevice is 0, when the mail option licence is
 * missing, or when FaceAlarmSendMail is not 1. North America also loses the secure access tab,
 * whatever the lineup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts
{
    /// <summary>
    /// CommunicationSettingPart.xaml の相互作用ロジック
    /// </summary>
    public partial class CommunicationSettingPart : Grid
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CommunicationSettingPart()
        {
            // InitializeComponent must run before the removals, because the tab items they
            // reference are created from the XAML and are null until this call.
            this.InitializeComponent();

            //ASM300用対応
            if (ConstantManager.Lineup == ConstantManager.ComposeType.ASM300LITE)
            {
                //ASM300用ならアラーム通知タブを削除する
                this.Tab.Items.Remove(this.AlarmSettingTabItem);
                //ASM300用ならメール配信タブを削除する。
                this.Tab.Items.Remove(this.MailSettingTabItem);

            }
            else if (ConstantManager.Instance.GetAsInt("ExDevice") == 0)
            {
                //外部機器連携なしならメール配信タブを削除する。
                this.Tab.Items.Remove(this.MailSettingTabItem);
            }
            else if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.MailOption) == false
                || ConstantManager.Instance.GetAsInt("FaceAlarmSendMail") != 1)
            {
                //外部機器連携有りでもオプションライセンスなし、または手順書でメール配信機能が
                //使用不可ならメール配信タブを削除する。
                this.Tab.Items.Remove(this.MailSettingTabItem);
            }

            // 外販北米の場合は
            if (ConstantManager.Foreign == ConstantManager.ForeignType.NORTH)
            {
                // セキュアアクセスに暗号化チェック及び暗号化レベルが無いので削除する
                this.Tab.Items.Remove(this.SecureSettingTabItem);
            }
        }
    }
}
