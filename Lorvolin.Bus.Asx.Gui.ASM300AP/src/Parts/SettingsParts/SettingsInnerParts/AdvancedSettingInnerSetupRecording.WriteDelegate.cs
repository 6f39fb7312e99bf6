using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;


namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// Interaction logic for AdvancedSettingInnerSetupRecording.xaml
    /// </summary>
    public partial class AdvancedSettingInnerSetupRecording : UserControl
    {
        /// <summary>レコーダーの情報を書き込む</summary>
        /// <param name="registInfo"></param>
        /// <param name="settingResultList"></param>
        public delegate void DelegateWriteRecorderSetting(AdvancedSettingTreeNodeViewModel registInfo, Collection<EquipmentModel> equipmentList, Collection<EquipmentModel> offlineEquipmentList, Dictionary<String, String> settingResultList, SystemSettingModel systemSetting, bool isSending);
    }
}
