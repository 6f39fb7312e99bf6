/*
 * Applies recording settings for the selected recorder by handing its bin file to an external
 * property editor and loading the edited result back. From the recorder's catalog name and
 * firmware version it picks a version code, takes the region from the bin file for some NX
 * families, and builds the editor's command line. Before launching, it gathers system and
 * equipment data and calls the class's delegates to write the current settings, then waits for the
 * editor to exit. Afterwards it rereads the bin file and refits each camera's stream, rate,
 * quality and link values, the schedule lists and time-sync values into the view models.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;

using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Setting;
using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// AdvancedSettingInnerSetupRecording.xaml の相互作用ロジック
    /// </summary>
    public partial class AdvancedSettingInnerSetupRecording : UserControl
    {
        /// <summary>
        /// 適用ボタンを押下する
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void SettingApplicationButton_Click(object sender, RoutedEventArgs e)
        {
            // Paired with the End entry at the bottom of the method. The early returns for a
            // failed schedule check and for a failed bin file read leave without writing End, so a
            // Start with no End in the log points to one of those paths.
            APLog.PrintEx(APLogConstant.APPLICATIONNAME, APLog.LogLevel.DEBUG, "Start");
            // With nothing selected in the tree, the handler does nothing beyond the two log
            // entries.
            if (this.RegistTree.SelectedItem != null)
            {
                // The selected item is read as a tree node view model; recorders sit at the top
                // level and carry their cameras as child nodes.
                AdvancedSettingTreeNodeViewModel model = this.RegistTree.SelectedItem as AdvancedSettingTreeNodeViewModel;
                // A node that has a parent is a child row, such as a camera, so its parent is used
                // instead. Applying from a camera row therefore still works on the recorder that
                // owns it. For example, selecting the second camera under a recorder gives that
                // recorder as node, and selecting the recorder itself gives the same node.
                AdvancedSettingTreeNodeViewModel node = (model.Parent == null) ? model : model.Parent;

                // Only recorder-level nodes go further; for any other equipment type the click is
                // logged and otherwise ignored.
                if (node.EquipmentType == Logic.DataModel.DeviceEditorDataModel.EquipmentSettingType.EQUIPMENT) //ノードがレコーダー
                {
                    APLog.PrintEx(APLogConstant.APPLICATIONNAME, APLog.LogLevel.TRACE, string.Empty);

                    // Maps the node's model name to a recorder model ID. Unknown means this model
                    // isn't handled here, and then nothing is applied and no message is shown. The
                    // ID is reused later to read the region, the camera data, the schedule and the
                    // time-sync values from the bin data, and to choose the event and
                    // pre-recording time lists.
                    int iRecorderModelID = DeviceSettingAssistant.GetRecorderModelIDForSetBin(node.ModelName);
                    //録画機カタログ名でcaseを分別
                    if (iRecorderModelID != (int)RecorderModelID.Unknown)
                    {
                        //スケジュール画像表示(無録画以外)
                        if (!DeviceSettingAssistant.CheckSchedule(this.ScheduleArea.DataContext as ScheduleViewModel))
                        {
                            // When the schedule check fails, a common warning is shown and the
                            // method leaves at once. At this point the editor hasn't been launched
                            // and none of the delegates has been called, so nothing has been
                            // written.
                            SettingMessageResource.CommonWarningMessage(SettingMessageResource.COM_MSG_TEXT_OUTOFUSE);
                            return;
                        }

                        // Everything from here to the time-sync update runs inside one try. An
                        // exception at any step is logged at ERROR level and the remaining steps
                        // are skipped, so the tree can be left partly updated, for example with
                        // new camera values but the schedule view model from before.
                        try
                        {
                            // Language and destination become the second and third command-line
                            // arguments for the editor. For the NX families that set
                            // hasDeviceNumber, the destination is replaced by a region read from
                            // the bin file before the arguments are built.
                            string lang = GetLang();
                            string regi = GetDestination(); //ユーザーが「録画機の登録」画面で入力した「国」情報
                            // Version code passed to the editor as the fifth argument. It starts
                            // empty and keeps that value when the catalog name matches no branch
                            // below, when the version text fails to parse, or when a family that
                            // has no final else branch gets a version matching none of its bands.
                            string ndVersion = "";
                            // Set only in the NX2, NX3 80/160 and NX3 12/24/40 catalog branches;
                            // when true, the region argument is taken from the bin file instead of
                            // the destination the user entered.
                            bool hasDeviceNumber = false;
                            // Shared by every catalog branch; only one branch runs per click, so a
                            // parsed value never carries over from one family to another.
                            double verup;

                            //機種名判定
                            if (node.RecorderInfo.CatalogName == RecorderConstant.ND4_LT_MODEL)
                            {
                                // Every family parses the version the same way: the string
                                // returned by EquipmentManager.AdjustVersion is read as a double
                                // with the invariant culture, so a dot is the decimal separator
                                // whatever the Windows locale is. If parsing fails, the branch
                                // leaves ndVersion as it was. The bounds come from
                                // DeviceEditorDefine.RecVersionToDouble, so the parsed value and
                                // the bounds must be on the same scale for the comparisons to mean
                                // anything.
                                if (double.TryParse(EquipmentManager.AdjustVersion(node.RecorderInfo.VersionNo), NumberStyles.Any, CultureInfo.InvariantCulture, out verup))
                                {
                                    // Each test is a half-open range with the lower bound included
                                    // and the upper bound excluded, and the else-if chain stops at
                                    // the first test that holds. Changing one bound without its
                                    // neighbour either opens a gap that falls through to the final
                                    // else or hides part of the next band.
                                    if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver57_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver58_0))
                                    {//5.7.0以上5.8.0未満
                                        // The chosen constant, not the raw version string, is what
                                        // the editor receives, so every firmware inside a band is
                                        // treated alike.
                                        ndVersion = RecorderConstant.ND4V57x;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver58_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver59_0))
                                    {//5.8.0以上5.9.0未満
                                        ndVersion = RecorderConstant.ND4V58x;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver59_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver60_0))
                                    {//5.9.0以上6.0.0未満
                                        ndVersion = RecorderConstant.ND4V59x;
                                    }
                                    else if(verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver60_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver61_0))
                                    {//6.0.0以上6.1.0未満
                                        ndVersion = RecorderConstant.ND4V60x;
                                    }
                                    else if( verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver61_0))
                                    {//6.1.0以上
                                        // The top band has no upper bound, so any parsed version
                                        // at or above it gets this code.
                                        ndVersion = RecorderConstant.ND4V61x;
                                    }
                                    else
                                    {
                                        // Reached when no band matches. Because this chain ends in
                                        // an else, any version that parses gets one of the six ND4
                                        // codes here, and the oldest one is the fallback.
                                        ndVersion = RecorderConstant.ND4V56x;
                                    }
                                }

                            }
                            else if (node.RecorderInfo.CatalogName == RecorderConstant.NV2_MODEL)
                            {
                                // NV2 uses the same parse-then-range scheme with its own band
                                // list, beginning at the Ver19_0 bound.
                                if (double.TryParse(EquipmentManager.AdjustVersion(node.RecorderInfo.VersionNo), NumberStyles.Any, CultureInfo.InvariantCulture, out verup))
                                {
                                    if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver19_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver20_0))
                                    {//1.9.0以上2.0.0未満
                                        ndVersion = RecorderConstant.NV2V190;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver20_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver21_0))
                                    {//2.0.0以上2.1.0未満
                                        ndVersion = RecorderConstant.NV2V200;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver21_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver22_0))
                                    {//2.1.0以上2.2.0未満
                                        ndVersion = RecorderConstant.NV2V210;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver22_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver23_0))
                                    {//2.2.0以上2.3.0未満
                                        ndVersion = RecorderConstant.NV2V220;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver23_0))
                                    {//2.3.0以上
                                        // Open-ended top band: any parsed version at or above this
                                        // bound maps here.
                                        ndVersion = RecorderConstant.NV2V230;
                                    }
                                    else
                                    {
                                        // Reached when no NV2 band matches, which gives the oldest
                                        // NV2 code; with this else, a version that parses always
                                        // yields one of the six NV2 codes.
                                        ndVersion = RecorderConstant.NV2V180;
                                    }
                                }

                            }
                            else if (node.RecorderInfo.CatalogName == RecorderConstant.NV3_MODEL)
                            {
                                // NV3 uses the same bounds as NV2 but yields NV3 codes. The two
                                // chains are separate, so changing a bound for one model doesn't
                                // affect the other.
                                if (double.TryParse(EquipmentManager.AdjustVersion(node.RecorderInfo.VersionNo), NumberStyles.Any, CultureInfo.InvariantCulture, out verup))
                                {
                                    if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver19_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver20_0))
                                    {//1.9.0以上2.0.0未満
                                        ndVersion = RecorderConstant.NV3V190;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver20_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver21_0))
                                    {//2.0.0以上2.1.0未満
                                        ndVersion = RecorderConstant.NV3V200;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver21_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver22_0))
                                    {//2.1.0以上2.2.0未満
                                        ndVersion = RecorderConstant.NV3V210;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver22_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver23_0))
                                    {//2.2.0以上2.3.0未満
                                        ndVersion = RecorderConstant.NV3V220;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver23_0))
                                    {//2.3.0以上
                                        ndVersion = RecorderConstant.NV3V230;
                                    }
                                    else
                                    {
                                        // Same fallback as for NV2: when no band matches, the
                                        // oldest NV3 code is used.
                                        ndVersion = RecorderConstant.NV3V180;
                                    }
                                }

                            }
                            else if ((node.RecorderInfo.CatalogName == RecorderConstant.NX4_40) ||
                                     (node.RecorderInfo.CatalogName == RecorderConstant.NX4_80) ||
                                     (node.RecorderInfo.CatalogName == RecorderConstant.NX4_120))
                            {
                                // The three NX4 catalog names share one band list. Unlike the ND4,
                                // NV2 and NV3 chains, this one has no final else, so a parsed
                                // version that matches no band leaves ndVersion empty.
                                if (double.TryParse(EquipmentManager.AdjustVersion(node.RecorderInfo.VersionNo), NumberStyles.Any, CultureInfo.InvariantCulture, out verup))
                                {
                                    if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver10_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver11_0))
                                    {//1.0.0以上1.1.0未満
                                        ndVersion = RecorderConstant.NX4V100;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver11_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver20_0))
                                    {//1.1.0以上2.0.0未満
                                        // This band is wider than its neighbours: everything from
                                        // Ver11_0 up to Ver20_0 maps to NX4V110, so a 1.5
                                        // firmware, for example, is sent with the same code as
                                        // 1.1.
                                        ndVersion = RecorderConstant.NX4V110;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver20_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver21_0))
                                    {//2.0.0以上2.1.0未満
                                        ndVersion = RecorderConstant.NX4V200;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver21_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver22_0))
                                    {//2.1.0以上2.2.0未満
                                        ndVersion = RecorderConstant.NX4V210;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver22_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver23_0))
                                    {//2.2.0以上2.3.0未満
                                        ndVersion = RecorderConstant.NX4V220;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver23_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver24_0))
                                    {//2.3.0以上2.4.0未満
                                        ndVersion = RecorderConstant.NX4V230;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver24_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver25_0))
                                    {//2.4.0以上2.5.0未満
                                        ndVersion = RecorderConstant.NX4V240;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver25_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver30_0))
                                    {//2.5.0以上3.0.0未満
                                        // Another wide band, from Ver25_0 up to Ver30_0, all
                                        // mapped to NX4V250.
                                        ndVersion = RecorderConstant.NX4V250;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver30_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver31_0))
                                    {//3.0.0以上3.1.0未満
                                        ndVersion = RecorderConstant.NX4V300;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver31_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver32_0))
                                    {//3.1.0以上3.2.0未満
                                        ndVersion = RecorderConstant.NX4V310;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver32_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver40_0))
                                    {//3.2.0以上4.0.0未満
                                        // Wide band from Ver32_0 up to Ver40_0, all mapped to
                                        // NX4V320.
                                        ndVersion = RecorderConstant.NX4V320;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver40_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver41_0))
                                    {//4.0.0以上4.1.0未満
                                        ndVersion = RecorderConstant.NX4V400;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver41_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver42_0))
                                    {//4.1.0以上4.2.0未満
                                        ndVersion = RecorderConstant.NX4V410;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver42_0) &&
                                      verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver43_0))
                                    {//4.2.0以上4.3.0未満
                                        ndVersion = RecorderConstant.NX4V420;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver43_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver44_0))
                                    {//4.3.0以上4.4.0未満
                                        ndVersion = RecorderConstant.NX4V430;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver44_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver45_0))
                                    {//4.4.0以上4.5.0未満
                                        ndVersion = RecorderConstant.NX4V440;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver45_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver46_0))
                                    {//4.5.0以上4.6.0未満
                                        ndVersion = RecorderConstant.NX4V450;
                                    }
                                    else if(verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver46_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver50))
                                    {//4.6.0以上5.0.0未満
                                        // From here the bounds use the Ver50, Ver51 style enum
                                        // members instead of the VerNN_0 style; the range logic is
                                        // the same.
                                        ndVersion = RecorderConstant.NX4V460;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver50) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver51))
                                    {//5.0.0以上5.1.0未満
                                        ndVersion = RecorderConstant.NX4V500;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver51) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver52))
                                    {//5.1.0以上5.2.0未満
                                        ndVersion = RecorderConstant.NX4V510;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver52) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver53))
                                    {//5.2.0以上5.3.0未満
                                        ndVersion = RecorderConstant.NX4V520;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver53) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver54))
                                    {//5.3.0以上5.4.0未満
                                        ndVersion = RecorderConstant.NX4V530;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver54) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver55))
                                    {//5.4.0以上5.5.0未満
                                        ndVersion = RecorderConstant.NX4V540;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver55) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver56))
                                    {//5.5.0以上5.6.0未満
                                        ndVersion = RecorderConstant.NX4V550;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver56) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver57_0))
                                    {//5.6.0以上5.7.0未満
                                        ndVersion = RecorderConstant.NX4V560;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver57_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver58_0))
                                    {//5.7.0以上5.8.0未満
                                        ndVersion = RecorderConstant.NX4V570;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver58_0))
                                    {//5.8.0以上
                                        // Open-ended top band for NX4; every parsed version at or
                                        // above it gets NX4V580.
                                        ndVersion = RecorderConstant.NX4V580;
                                    }
                                }
                            }
                            else if ((node.RecorderInfo.CatalogName == RecorderConstant.NX2_120) ||
                                     (node.RecorderInfo.CatalogName == RecorderConstant.NX2_192))
                            {
                                // The two NX2 catalog names share this list. It follows the NX4
                                // bounds except that the band starting at Ver20_0 runs straight to
                                // Ver22_0. There is no final else, so a version that matches no
                                // band leaves ndVersion empty.
                                if (double.TryParse(EquipmentManager.AdjustVersion(node.RecorderInfo.VersionNo), NumberStyles.Any, CultureInfo.InvariantCulture, out verup))
                                {
                                    if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver10_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver11_0))
                                    {//1.0.0以上1.1.0未満
                                        ndVersion = RecorderConstant.NX2V100;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver11_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver20_0))
                                    {//1.1.0以上2.0.0未満
                                        ndVersion = RecorderConstant.NX2V110;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver20_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver22_0))
                                    {//2.0.0以上2.2.0未満
                                        // Ver20_0 up to Ver22_0 is a single band here, so a 2.1.x
                                        // firmware is sent as NX2V200.
                                        ndVersion = RecorderConstant.NX2V200;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver22_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver23_0))
                                    {//2.2.0以上2.3.0未満
                                        ndVersion = RecorderConstant.NX2V220;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver23_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver24_0))
                                    {//2.3.0以上2.4.0未満
                                        ndVersion = RecorderConstant.NX2V230;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver24_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver25_0))
                                    {//2.4.0以上2.5.0未満
                                        ndVersion = RecorderConstant.NX2V240;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver25_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver30_0))
                                    {//2.5.0以上3.0.0未満
                                        ndVersion = RecorderConstant.NX2V250;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver30_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver31_0))
                                    {//3.0.0以上3.1.0未満
                                        ndVersion = RecorderConstant.NX2V300;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver31_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver32_0))
                                    {//3.1.0以上3.2.0未満
                                        ndVersion = RecorderConstant.NX2V310;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver32_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver40_0))
                                    {//3.2.0以上4.0.0未満
                                        ndVersion = RecorderConstant.NX2V320;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver40_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver41_0))
                                    {//4.0.0以上4.1.0未満
                                        ndVersion = RecorderConstant.NX2V400;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver41_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver42_0))
                                    {//4.1.0以上4.2.0未満
                                        ndVersion = RecorderConstant.NX2V410;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver42_0) &&
                                      verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver43_0))
                                    {//4.2.0以上4.3.0未満
                                        ndVersion = RecorderConstant.NX2V420;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver43_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver44_0))
                                    {//4.3.0以上4.4.0未満
                                        ndVersion = RecorderConstant.NX2V430;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver44_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver45_0))
                                    {//4.4.0以上4.5.0未満
                                        ndVersion = RecorderConstant.NX2V440;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver45_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver46_0))
                                    {//4.5.0以上4.6.0未満
                                        ndVersion = RecorderConstant.NX2V450;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver46_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver50))
                                    {//4.6.0以上5.0.0未満
                                        ndVersion = RecorderConstant.NX2V460;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver50) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver51))
                                    {//5.0.0以上5.1.0未満
                                        ndVersion = RecorderConstant.NX2V500;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver51) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver52))
                                    {//5.1.0以上5.2.0未満
                                        ndVersion = RecorderConstant.NX2V510;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver52) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver53))
                                    {//5.2.0以上5.3.0未満
                                        ndVersion = RecorderConstant.NX2V520;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver53) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver54))
                                    {//5.3.0以上5.4.0未満
                                        ndVersion = RecorderConstant.NX2V530;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver54) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver55))
                                    {//5.4.0以上5.5.0未満
                                        ndVersion = RecorderConstant.NX2V540;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver55) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver56))
                                    {//5.5.0以上5.6.0未満
                                        ndVersion = RecorderConstant.NX2V550;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver56) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver57_0))
                                    {//5.6.0以上5.7.0未満
                                        ndVersion = RecorderConstant.NX2V560;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver57_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver58_0))
                                    {//5.7.0以上5.8.0未満
                                        ndVersion = RecorderConstant.NX2V570;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver58_0))
                                    {//5.8.0以上
                                        // Open-ended top band for NX2.
                                        ndVersion = RecorderConstant.NX2V580;
                                    }
                                }

                                // Set after the version block, so it holds even when the version
                                // text doesn't parse; the region is then read from the bin file
                                // whatever ndVersion ended up as.
                                hasDeviceNumber = true;
                            }
                            else if ((node.RecorderInfo.CatalogName == RecorderConstant.NX3_80) ||
                                     (node.RecorderInfo.CatalogName == RecorderConstant.NX3_160))
                            {
                                // Both NX3 catalog names share this list. Its first band covers
                                // Ver10_0 up to Ver20_0 in one step, and from Ver20_0 on it
                                // follows the NX2 bounds.
                                if (double.TryParse(EquipmentManager.AdjustVersion(node.RecorderInfo.VersionNo), NumberStyles.Any, CultureInfo.InvariantCulture, out verup))
                                {
                                    if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver10_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver20_0))
                                    {//1.0.0以上2.0.0未満
                                        ndVersion = RecorderConstant.NX3V100;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver20_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver22_0))
                                    {//2.0.0以上2.2.0未満
                                        // Ver20_0 up to Ver22_0 is a single band, as for NX2.
                                        ndVersion = RecorderConstant.NX3V200;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver22_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver23_0))
                                    {//2.2.0以上2.3.0未満
                                        ndVersion = RecorderConstant.NX3V220;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver23_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver24_0))
                                    {//2.3.0以上2.4.0未満
                                        ndVersion = RecorderConstant.NX3V230;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver24_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver25_0))
                                    {//2.4.0以上2.5.0未満
                                        ndVersion = RecorderConstant.NX3V240;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver25_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver30_0))
                                    {//2.5.0以上3.0.0未満
                                        ndVersion = RecorderConstant.NX3V250;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver30_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver31_0))
                                    {//3.0.0以上3.1.0未満
                                        ndVersion = RecorderConstant.NX3V300;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver31_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver32_0))
                                    {//3.1.0以上3.2.0未満
                                        ndVersion = RecorderConstant.NX3V310;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver32_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver40_0))
                                    {//3.2.0以上4.0.0未満
                                        ndVersion = RecorderConstant.NX3V320;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver40_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver41_0))
                                    {//4.0.0以上4.1.0未満
                                        ndVersion = RecorderConstant.NX3V400;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver41_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver42_0))
                                    {//4.1.0以上4.2.0未満
                                        ndVersion = RecorderConstant.NX3V410;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver42_0) &&
                                      verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver43_0))
                                    {//4.2.0以上4.3.0未満
                                        ndVersion = RecorderConstant.NX3V420;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver43_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver44_0))
                                    {//4.3.0以上4.4.0未満
                                        ndVersion = RecorderConstant.NX3V430;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver44_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver45_0))
                                    {//4.4.0以上4.5.0未満
                                        ndVersion = RecorderConstant.NX3V440;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver45_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver46_0))
                                    {//4.5.0以上4.6.0未満
                                        ndVersion = RecorderConstant.NX3V450;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver46_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver50))
                                    {//4.6.0以上5.0.0未満
                                        ndVersion = RecorderConstant.NX3V460;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver50) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver51))
                                    {//5.0.0以上5.1.0未満
                                        ndVersion = RecorderConstant.NX3V500;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver51) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver52))
                                    {//5.1.0以上5.2.0未満
                                        ndVersion = RecorderConstant.NX3V510;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver52) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver53))
                                    {//5.2.0以上5.3.0未満
                                        ndVersion = RecorderConstant.NX3V520;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver53) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver54))
                                    {//5.3.0以上5.4.0未満
                                        ndVersion = RecorderConstant.NX3V530;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver54) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver55))
                                    {//5.4.0以上5.5.0未満
                                        ndVersion = RecorderConstant.NX3V540;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver55) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver56))
                                    {//5.5.0以上5.6.0未満
                                        ndVersion = RecorderConstant.NX3V550;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver56) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver57_0))
                                    {//5.6.0以上5.7.0未満
                                        ndVersion = RecorderConstant.NX3V560;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver57_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver58_0))
                                    {//5.7.0以上5.8.0未満
                                        ndVersion = RecorderConstant.NX3V570;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver58_0))
                                    {//5.8.0以上
                                        // Open-ended top band for NX3.
                                        ndVersion = RecorderConstant.NX3V580;
                                    }

                                }

                                // As in the NX2 branch, set whether or not the version parsed, so
                                // the region always comes from the bin file for these catalog
                                // names.
                                hasDeviceNumber = true;
                            }
                            else if ((node.RecorderInfo.CatalogName == RecorderConstant.NX3_12) ||
                                     (node.RecorderInfo.CatalogName == RecorderConstant.NX3_24) ||
                                     (node.RecorderInfo.CatalogName == RecorderConstant.NX3_40))
                            {
                                // The NX3_12, NX3_24 and NX3_40 catalog names take their codes
                                // from the NX1V constants. The early bands are coarser, Ver10_0 to
                                // Ver20_0 and Ver20_0 to Ver30_0 each mapping to one code, and
                                // from Ver30_0 on the steps follow the NX2 and NX3 lists.
                                if (double.TryParse(EquipmentManager.AdjustVersion(node.RecorderInfo.VersionNo), NumberStyles.Any, CultureInfo.InvariantCulture, out verup))
                                {
                                    if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver10_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver20_0))
                                    {//1.0.0以上2.0.0未満
                                        ndVersion = RecorderConstant.NX1V100;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver20_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver30_0))
                                    {//2.0.0以上3.0.0未満
                                        ndVersion = RecorderConstant.NX1V110;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver30_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver31_0))
                                    {//3.0.0以上3.1.0未満
                                        ndVersion = RecorderConstant.NX1V300;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver31_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver32_0))
                                    {//3.1.0以上3.2.0未満
                                        ndVersion = RecorderConstant.NX1V310;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver32_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver40_0))
                                    {//3.2.0以上4.0.0未満
                                        ndVersion = RecorderConstant.NX1V320;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver40_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver41_0))
                                    {//4.0.0以上4.1.0未満
                                        ndVersion = RecorderConstant.NX1V400;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver41_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver42_0))
                                    {//4.1.0以上4.2.0未満
                                        ndVersion = RecorderConstant.NX1V410;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver42_0) &&
                                      verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver43_0))
                                    {//4.2.0以上4.3.0未満
                                        ndVersion = RecorderConstant.NX1V420;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver43_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver44_0))
                                    {//4.3.0以上4.4.0未満
                                        ndVersion = RecorderConstant.NX1V430;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver44_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver45_0))
                                    {//4.4.0以上4.5.0未満
                                        ndVersion = RecorderConstant.NX1V440;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver45_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver46_0))
                                    {//4.5.0以上4.6.0未満
                                        ndVersion = RecorderConstant.NX1V450;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver46_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver50))
                                    {//4.6.0以上5.0.0未満
                                        ndVersion = RecorderConstant.NX1V460;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver50) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver51))
                                    {//5.0.0以上5.1.0未満
                                        ndVersion = RecorderConstant.NX1V500;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver51) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver52))
                                    {//5.1.0以上5.2.0未満
                                        ndVersion = RecorderConstant.NX1V510;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver52) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver53))
                                    {//5.2.0以上5.3.0未満
                                        ndVersion = RecorderConstant.NX1V520;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver53) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver54))
                                    {//5.3.0以上5.4.0未満
                                        ndVersion = RecorderConstant.NX1V530;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver54) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver55))
                                    {//5.4.0以上5.5.0未満
                                        ndVersion = RecorderConstant.NX1V540;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver55) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver56))
                                    {//5.5.0以上5.6.0未満
                                        ndVersion = RecorderConstant.NX1V550;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver56) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver57_0))
                                    {//5.6.0以上5.7.0未満
                                        ndVersion = RecorderConstant.NX1V560;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver57_0) &&
                                        verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver58_0))
                                    {//5.7.0以上5.8.0未満
                                        ndVersion = RecorderConstant.NX1V570;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver58_0))
                                    {//5.8.0以上
                                        // Open-ended top band for this family.
                                        ndVersion = RecorderConstant.NX1V580;
                                    }
                                }

                                // Set regardless of the parse result, as in the other NX branches
                                // that read the region from the bin file.
                                hasDeviceNumber = true;
                            }
                            else if (node.RecorderInfo.CatalogName == RecorderConstant.NU101)
                            {
                                // The NU101 catalog name maps to the ND101V codes. Its bands step
                                // by one minor version from Ver10_0 to Ver16_0, then a single band
                                // covers Ver16_0 up to Ver21_0, and the last band is open-ended.
                                // There is no final else, so an unmatched version leaves ndVersion
                                // empty.
                                if (double.TryParse(EquipmentManager.AdjustVersion(node.RecorderInfo.VersionNo), NumberStyles.Any, CultureInfo.InvariantCulture, out verup))
                                {
                                    if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver10_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver11_0))
                                    {//1.0.0以上1.1.0未満
                                        ndVersion = RecorderConstant.ND101V100;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver11_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver12_0))
                                    {//1.1.0以上1.2.0未満
                                        ndVersion = RecorderConstant.ND101V110;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver12_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver13_0))
                                    {//1.2.0以上1.3.0未満
                                        ndVersion = RecorderConstant.ND101V120;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver13_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver14_0))
                                    {//1.3.0以上1.4.0未満
                                        ndVersion = RecorderConstant.ND101V130;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver14_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver15_0))
                                    {//1.4.0以上1.5.0未満
                                        ndVersion = RecorderConstant.ND101V140;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver15_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver16_0))
                                    {//1.5.0以上1.6.0未満
                                        ndVersion = RecorderConstant.ND101V150;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver16_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver21_0))
                                    {//1.6.0以上2.1.0未満
                                        // Single band from Ver16_0 up to Ver21_0, so firmware from
                                        // 1.6 through 2.0.x is sent as ND101V160.
                                        ndVersion = RecorderConstant.ND101V160;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver21_0))
                                    {//2.1.0以上
                                        ndVersion = RecorderConstant.ND101V210;
                                    }
                                }

                            }
                            else if (node.RecorderInfo.CatalogName == RecorderConstant.ND201)
                            {
                                // ND201 uses exactly the bounds of the NU101 branch, with its own
                                // codes.
                                if (double.TryParse(EquipmentManager.AdjustVersion(node.RecorderInfo.VersionNo), NumberStyles.Any, CultureInfo.InvariantCulture, out verup))
                                {
                                    if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver10_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver11_0))
                                    {//1.0.0以上1.1.0未満
                                        ndVersion = RecorderConstant.ND201V100;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver11_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver12_0))
                                    {//1.1.0以上1.2.0未満
                                        ndVersion = RecorderConstant.ND201V110;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver12_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver13_0))
                                    {//1.2.0以上1.3.0未満
                                        ndVersion = RecorderConstant.ND201V120;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver13_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver14_0))
                                    {//1.3.0以上1.4.0未満
                                        ndVersion = RecorderConstant.ND201V130;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver14_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver15_0))
                                    {//1.4.0以上1.5.0未満
                                        ndVersion = RecorderConstant.ND201V140;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver15_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver16_0))
                                    {//1.5.0以上1.6.0未満
                                        ndVersion = RecorderConstant.ND201V150;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver16_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver21_0))
                                    {//1.6.0以上2.1.0未満
                                        ndVersion = RecorderConstant.ND201V160;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver21_0))
                                    {//2.1.0以上
                                        ndVersion = RecorderConstant.ND201V210;
                                    }
                                }

                            }
                            else if (node.RecorderInfo.CatalogName == RecorderConstant.ND300)
                            {
                                // ND300 uses the same bounds again, with ND300 codes.
                                if (double.TryParse(EquipmentManager.AdjustVersion(node.RecorderInfo.VersionNo), NumberStyles.Any, CultureInfo.InvariantCulture, out verup))
                                {
                                    if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver10_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver11_0))
                                    {//1.0.0以上1.1.0未満
                                        ndVersion = RecorderConstant.ND300V100;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver11_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver12_0))
                                    {//1.1.0以上1.2.0未満
                                        ndVersion = RecorderConstant.ND300V110;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver12_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver13_0))
                                    {//1.2.0以上1.3.0未満
                                        ndVersion = RecorderConstant.ND300V120;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver13_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver14_0))
                                    {//1.3.0以上1.4.0未満
                                        ndVersion = RecorderConstant.ND300V130;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver14_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver15_0))
                                    {//1.4.0以上1.5.0未満
                                        ndVersion = RecorderConstant.ND300V140;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver15_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver16_0))
                                    {//1.5.0以上1.6.0未満
                                        ndVersion = RecorderConstant.ND300V150;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver16_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver21_0))
                                    {//1.6.0以上2.1.0未満
                                        ndVersion = RecorderConstant.ND300V160;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver21_0))
                                    {//2.1.0以上
                                        ndVersion = RecorderConstant.ND300V210;
                                    }
                                }

                            }
                            else if (node.RecorderInfo.CatalogName == RecorderConstant.ND301)
                            {
                                // ND301 uses the same bounds, with ND301 codes.
                                if (double.TryParse(EquipmentManager.AdjustVersion(node.RecorderInfo.VersionNo), NumberStyles.Any, CultureInfo.InvariantCulture, out verup))
                                {
                                    if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver10_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver11_0))
                                    {//1.0.0以上1.1.0未満
                                        ndVersion = RecorderConstant.ND301V100;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver11_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver12_0))
                                    {//1.1.0以上1.2.0未満
                                        ndVersion = RecorderConstant.ND301V110;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver12_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver13_0))
                                    {//1.2.0以上1.3.0未満
                                        ndVersion = RecorderConstant.ND301V120;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver13_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver14_0))
                                    {//1.3.0以上1.4.0未満
                                        ndVersion = RecorderConstant.ND301V130;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver14_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver15_0))
                                    {//1.4.0以上1.5.0未満
                                        ndVersion = RecorderConstant.ND301V140;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver15_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver16_0))
                                    {//1.5.0以上1.6.0未満
                                        ndVersion = RecorderConstant.ND301V150;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver16_0) &&
                                       verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver21_0))
                                    {//1.6.0以上2.1.0未満
                                        ndVersion = RecorderConstant.ND301V160;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver21_0))
                                    {//2.1.0以上
                                        ndVersion = RecorderConstant.ND301V210;
                                    }
                                }

                            }
                            else if (node.RecorderInfo.CatalogName == RecorderConstant.NX_210)
                            {
                                // NX_210 has only two bands, the first starting at Ver14_0; a
                                // parsed version that doesn't reach that band matches nothing and
                                // leaves ndVersion empty.
                                if (double.TryParse(EquipmentManager.AdjustVersion(node.RecorderInfo.VersionNo), NumberStyles.Any, CultureInfo.InvariantCulture, out verup))
                                {
                                    if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver14_0) &&
                                      verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver21_0))
                                    {//1.4.0以上2.1.0未満
                                        ndVersion = RecorderConstant.NX210V140;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver21_0))
                                    {//2.1.0以上
                                        ndVersion = RecorderConstant.NX210V210;
                                    }
                                }

                            }
                            else if (node.RecorderInfo.CatalogName == RecorderConstant.NX_310)
                            {
                                // NX_310 has single-step bands from Ver10_0 to Ver14_0, then one
                                // band from Ver14_0 up to Ver21_0, then an open-ended top band.
                                if (double.TryParse(EquipmentManager.AdjustVersion(node.RecorderInfo.VersionNo), NumberStyles.Any, CultureInfo.InvariantCulture, out verup))
                                {
                                    if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver10_0) &&
                                      verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver11_0))
                                    {//1.0.0以上1.1.0未満
                                        ndVersion = RecorderConstant.NX310V100;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver11_0) &&
                                      verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver12_0))
                                    {//1.1.0以上1.2.0未満
                                        ndVersion = RecorderConstant.NX310V110;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver12_0) &&
                                      verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver13_0))
                                    {//1.2.0以上1.3.0未満
                                        ndVersion = RecorderConstant.NX310V120;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver13_0) &&
                                      verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver14_0))
                                    {//1.3.0以上1.4.0未満
                                        ndVersion = RecorderConstant.NX310V130;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver14_0) &&
                                      verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver21_0))
                                    {//1.4.0以上2.1.0未満
                                        // Shared band from Ver14_0 up to Ver21_0, so 1.4 through
                                        // 2.0.x are all sent as NX310V140.
                                        ndVersion = RecorderConstant.NX310V140;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver21_0))
                                    {//2.1.0以上
                                        ndVersion = RecorderConstant.NX310V210;
                                    }
                                }

                            }
                            else if (node.RecorderInfo.CatalogName == RecorderConstant.NX_410)
                            {
                                // NX_410 uses the NX_310 bounds with its own codes.
                                if (double.TryParse(EquipmentManager.AdjustVersion(node.RecorderInfo.VersionNo), NumberStyles.Any, CultureInfo.InvariantCulture, out verup))
                                {
                                    if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver10_0) &&
                                      verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver11_0))
                                    {//1.0.0以上1.1.0未満
                                        ndVersion = RecorderConstant.NX410V100;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver11_0) &&
                                      verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver12_0))
                                    {//1.1.0以上1.2.0未満
                                        ndVersion = RecorderConstant.NX410V110;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver12_0) &&
                                      verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver13_0))
                                    {//1.2.0以上1.3.0未満
                                        ndVersion = RecorderConstant.NX410V120;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver13_0) &&
                                      verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver14_0))
                                    {//1.3.0以上1.4.0未満
                                        ndVersion = RecorderConstant.NX410V130;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver14_0) &&
                                      verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver21_0))
                                    {//1.4.0以上2.1.0未満
                                        ndVersion = RecorderConstant.NX410V140;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver21_0))
                                    {//2.1.0以上
                                        ndVersion = RecorderConstant.NX410V210;
                                    }
                                }

                            }
                            else if (node.RecorderInfo.CatalogName == RecorderConstant.NX_510)
                            {
                                // NX_510 uses the NX_310 bounds with its own codes. A catalog name
                                // that matches none of the branches skips version selection and
                                // goes on with ndVersion empty and hasDeviceNumber false.
                                if (double.TryParse(EquipmentManager.AdjustVersion(node.RecorderInfo.VersionNo), NumberStyles.Any, CultureInfo.InvariantCulture, out verup))
                                {
                                    if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver10_0) &&
                                      verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver11_0))
                                    {//1.0.0以上1.1.0未満
                                        ndVersion = RecorderConstant.NX510V100;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver11_0) &&
                                      verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver12_0))
                                    {//1.1.0以上1.2.0未満
                                        ndVersion = RecorderConstant.NX510V110;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver12_0) &&
                                      verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver13_0))
                                    {//1.2.0以上1.3.0未満
                                        ndVersion = RecorderConstant.NX510V120;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver13_0) &&
                                      verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver14_0))
                                    {//1.3.0以上1.4.0未満
                                        ndVersion = RecorderConstant.NX510V130;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver14_0) &&
                                      verup < DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver21_0))
                                    {//1.4.0以上2.1.0未満
                                        ndVersion = RecorderConstant.NX510V140;
                                    }
                                    else if (verup >= DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver21_0))
                                    {//2.1.0以上
                                        ndVersion = RecorderConstant.NX510V210;
                                    }
                                }

                            }

                            // Only the NX families flagged above take the region from the bin
                            // file; for every other recorder, regi keeps the destination entered
                            // by the user. This has to happen before the argument string is built,
                            // because regi is read there.
                            if (hasDeviceNumber == true)
                            {
                                // A separate reader instance is used for this region lookup; the
                                // instance created further down does the reread once the editor
                                // has exited.
                                RecorderBinFileComponent binFile = new RecorderBinFileComponent();
                                bool result;
                                // Reads the recorder's current bin file, found through this
                                // recorder's MAC address entry in _recorderPropertieDic. The
                                // success flag comes back through result, and the returned model
                                // supplies the BinProperties used for the region lookup.
                                RecorderBinModel data = binFile.ReadBinFile(node.RecorderInfo.DispCatalogName, node.RecorderInfo.VersionNo, _recorderPropertieDic[node.RecorderInfo.MacAddress].BinFilePath, out result);
                                // On a failed read, the error box is shown and the method leaves
                                // before the editor is launched and before any delegate runs.
                                if (!result)
                                {
                                    MessageBox.Show(Properties.Resources.TAB_SET_0003_0003_0011, SettingMessageResource.COM_MSG_CAPTION_SETTING_ERROR, MessageBoxButton.OK);
                                    return;
                                }
                                // Maps the numeric region in the bin properties to a destination
                                // constant: 0, 1, 2 and 3 each select their own constant, and any
                                // other value, such as 5 or -1, gets the same destination as 0.
                                switch (binFile.GetRegion(iRecorderModelID, data.BinProperties))
                                {
                                    case 0:
                                        regi = RecorderConstant.DESTINATION_JAPANESE;
                                        break;

                                    case 1:
                                        regi = RecorderConstant.DESTINATION_PAL;
                                        break;

                                    case 2:
                                        regi = RecorderConstant.DESTINATION_NTSC_ME;
                                        break;

                                    case 3:
                                        regi = RecorderConstant.DESTINATION_184;
                                        break;

                                    default:
                                        regi = RecorderConstant.DESTINATION_JAPANESE;
                                        break;
                                }
                            }
                            // This path is handed to the editor as the last argument and read
                            // again from the same place after the editor exits.
                            string device_file_path = _recorderPropertieDic[node.RecorderInfo.MacAddress].BinFilePath;
                            // The security argument is always FLAG_ON_CLICK here, whatever the
                            // stored security mode of the recorder. The arguments are six
                            // space-separated fields in a fixed order: security flag, language,
                            // destination, CHANNEL_REC, version code and bin path. Only the path
                            // is wrapped in quotes, so it may contain spaces.
                            string device_security = SettingWindowConstant.FLAG_ON_CLICK;

                            //parameters...
                            //segment[0]:セキュリティモード（True:ON False:OFF）
                            string arguments = String.Format(
                                "{0} {1} {2} {3} {4} \"{5}\"",
                                device_security,
                                lang,
                                regi,
                                                 SettingWindowConstant.CHANNEL_REC,
                                ndVersion,
                                device_file_path);

                            // The editor executable is expected in a PropEditor folder under the
                            // path returned by ConstantManager.GetAssemblyPath; the two strings
                            // are joined directly, so that path is used exactly as returned.
                            string exe_path = String.Concat(ConstantManager.GetAssemblyPath(), "\\PropEditor\\PropEditor.exe");
                            // This reader does the reread after the editor exits and also extracts
                            // the schedule and the time-sync values from the reread data.
                            RecorderBinFileComponent recorder = new RecorderBinFileComponent();
                            // System settings, the online equipment list and the offline equipment
                            // list are each filled through a ref call on ASDBRemoteObjectWrapper
                            // and then handed to the write-recorder delegate.
                            SystemSettingModel systemSetting = new SystemSettingModel();
                            //システム設定取得
                            ASDBRemoteObjectWrapper.GetSystemSetting(ref systemSetting);
                            //機器情報取得
                            Collection<EquipmentModel> InfoAllList = new Collection<EquipmentModel>();
                            ASDBRemoteObjectWrapper.GetEquipmentInfoAllList(ref InfoAllList);
                            //オフライン機器情報取得
                            Collection<EquipmentModel> OfflineInfoAllList = new Collection<EquipmentModel>();
                            ASDBRemoteObjectWrapper.GetOffLineEquipmentInfoAllList(ref OfflineInfoAllList);
                            //VmdaIndex設定を引きつぐ
                            Dictionary<string, string> dicRecorderInfos = new Dictionary<string, string>();
                            //レコーダーSettingDataIdを引き継ぐ
                            ObservableCollection<AdvancedSettingTreeNodeViewModel> WriteObject = new ObservableCollection<AdvancedSettingTreeNodeViewModel>();
                            // The collection holds only this recorder, so the camera-list delegate
                            // works on this one node and its cameras.
                            WriteObject.Add(node);

                            // The three delegates run in a fixed order before the launch: the bin
                            // data delegate receives the whole properties dictionary, the
                            // camera-list delegate fills setVmdaIndexDic, and the write delegate
                            // gets the equipment lists and system settings with an empty
                            // dicRecorderInfos and false as its last argument.
                            _delegateSetBin(_recorderPropertieDic);
                            //SetNonRegistCameraForRecorderCameraList()内で設定したVmdaIndex取得用
                            Dictionary<int, int> setVmdaIndexDic = new Dictionary<int, int>();
                            // The entries this delegate puts into setVmdaIndexDic are kept until
                            // after the editor closes, when the camera loop uses them to turn a
                            // linked channel into a linked camera.
                            _delegateSetNonRegistCameraForRecorderCameraList(WriteObject, setVmdaIndexDic);
                            _delegateWriteRecorderSetting(node, InfoAllList, OfflineInfoAllList, dicRecorderInfos, systemSetting, false);
                            // Each camera under the recorder gets IsEditSchedule set to true
                            // before the editor runs.
                            foreach (AdvancedSettingTreeNodeViewModel item in node.Nodes)
                            {
                                item.IsEditSchedule = true;
                            }

                            // ツール起動
                            DeviceSettingAssistant.PropEditor = Process.Start(exe_path, arguments);
                            // WaitForExit blocks the calling thread, which for a button click
                            // handler is the UI thread, until the editor process ends; the window
                            // doesn't respond in the meantime.
                            DeviceSettingAssistant.PropEditor.WaitForExit();
                            // After exit, the process object is disposed and the shared
                            // DeviceSettingAssistant.PropEditor reference is reset to null, so
                            // that reference is only set while the editor is running.
                            DeviceSettingAssistant.PropEditor.Dispose();
                            DeviceSettingAssistant.PropEditor = null;

                            //●ツールを起動は一時的なデータを渡しているため、ここで本当したデータをwindowsに表示
                            bool bMonitoringModeFlag = _recorderPropertieDic[node.RecorderInfo.MacAddress].IsRecorderSecMode;
                            bool readResult;
                            // Replaces this recorder's entry with the bin file as the editor left
                            // it; the camera data, schedule and time sync read below all come from
                            // this new entry.
                            _recorderPropertieDic[node.RecorderInfo.MacAddress] = recorder.ReadBinFile(node.RecorderInfo.DispCatalogName, node.RecorderInfo.VersionNo, _recorderPropertieDic[node.RecorderInfo.MacAddress].BinFilePath, out readResult);
                            // A failed reread shows the same error as the first read and leaves;
                            // the camera, schedule and time-sync view models keep their earlier
                            // values.
                            if (!readResult)
                            {
                                MessageBox.Show(Properties.Resources.TAB_SET_0003_0003_0011, SettingMessageResource.COM_MSG_CAPTION_SETTING_ERROR, MessageBoxButton.OK);
                                return;
                            }
                            // ReadBinFile returns a new model, so the security mode captured
                            // before the editor ran is copied onto it; without this the reread
                            // would replace the mode held for this recorder with whatever the new
                            // model carries.
                            _recorderPropertieDic[node.RecorderInfo.MacAddress].IsRecorderSecMode = bMonitoringModeFlag;
                            // GetCameraData fills this for each camera, and it is then passed to
                            // GetSchedule, so the camera loop has to finish before the schedule is
                            // read.
                            Dictionary<int, bool> bCameraDataMonitoringFlags = new Dictionary<int, bool>();
                            // For each camera node under the recorder, the values read from the
                            // bin data are fitted to the choices the camera supports and written
                            // into its AdvancedViewModel.
                            foreach (AdvancedSettingTreeNodeViewModel cameraData in node.Nodes)    //カメラ動作モード取得
                            {
                                // The camera's channel ID selects which camera record
                                // GetCameraData reads from the bin properties.
                                int iCameraID = cameraData.CamModel.ChannelId;
                                // Locals that receive GetCameraData's out values; the resolution,
                                // quality, rate, recording, smart coding and linked channel values
                                // are the ones copied into the view model below.
                                int channelID = 0;
                                string camename = string.Empty;
                                string cameDeviceType = string.Empty;
                                string cameDeviceNumber = string.Empty;
                                int linkedCameraChannel = 0;
                                string Ip = string.Empty;
                                string VmdaIndex = string.Empty;
                                string Encserver = string.Empty;
                                int ResolutionID = 0;
                                int quarity = 0;
                                int rate = 0;
                                int commonSetting = 0;
                                int Recording = 0;
                                int Smartcoding = 0;

                                // Reads one camera's settings for this recorder model and version
                                // from the reread bin properties, and records that camera's
                                // monitoring flag in bCameraDataMonitoringFlags.
                                RecorderBinFileComponent.GetCameraData(iRecorderModelID, node.RecorderInfo.VersionNo, _recorderPropertieDic[node.MacAddress].BinProperties, iCameraID, out channelID, out camename, out cameDeviceType, out cameDeviceNumber, out linkedCameraChannel, out Ip, out VmdaIndex, out Encserver, out ResolutionID, out quarity, out rate, out commonSetting, out Recording, out Smartcoding, bCameraDataMonitoringFlags);

                                // Width and height stay 0 when the recorder's resolution ID has no
                                // matching record parameter or resolution entry, and those zeros
                                // are then passed to GetCamInfo.
                                int Width = 0;  //カメラIDから解像度の幅,高さを取得
                                int Height = 0;

                                // Looks up the record parameter for this model, resolution ID and
                                // version to reach the resolution entry behind the recorder's ID.
                                recparameter paramter = CameraSettingManager.Instance.GetRecParamRecId(iRecorderModelID, ResolutionID, node.RecorderInfo.VersionNo);

                                // Both lookups may come back null; each is checked before use, so
                                // a missing entry only leaves the size at 0.
                                if (paramter != null)
                                {
                                    // The resolution entry supplies the pixel size used to pick
                                    // the camera's capability info.
                                    resolution resolution = CameraSettingManager.Instance.GetResolutionByID(paramter.resolutionid);
                                    if (resolution != null)
                                    {
                                        Width = resolution.width;
                                        Height = resolution.height;
                                    }

                                }

                                //カメラ情報取得
                                var camInfo = CameraSettingManager.Instance.GetCamInfo(
                                    cameraData.AdvancedViewModel.SearchModelName, cameraData.AdvancedViewModel.CompressionTechnology, Width, Height,
                                    cameraData.AdvancedViewModel.SmartCoding, cameraData.AdvancedViewModel.BaseModelName);

                                // RecCapability対応のカメラ間引き処理
                                if (camInfo != null && (false == RecCapabilityInfoManager.Instance.IsRecCapabilityName(cameraData.AdvancedViewModel.SearchModelName)) && RecCapabilityInfoManager.Instance.IsRecCapabilityName(cameraData.AdvancedViewModel.BaseModelName))
                                {
                                    // The enclosing block runs only when camInfo was found, the
                                    // camera's search model name isn't a RecCapability name and
                                    // its base model name is one; the rate, quality and resolution
                                    // lists in camInfo are then narrowed for the search model.
                                    // camInfo comes from GetCamInfo, keyed by search model,
                                    // compression, the width and height found above, smart coding
                                    // and base model.
                                    APLog.PrintEx(APLogConstant.APPLICATIONNAME, APLog.LogLevel.DEBUG,
                                        $"RecCapability対応カメラ間引き" +
                                        $" SearchModelName={cameraData.AdvancedViewModel.SearchModelName}, BaseModelName={cameraData.AdvancedViewModel.BaseModelName}　");

                                    // Stays false unless the checks below find a radar on a known
                                    // channel; false makes the frame rate list the one for
                                    // cameras.
                                    bool isRadarChannel = false;
                                    //[ND-1995]
                                    //NDは対象機種外
                                    if(NxSeriesCommon.IsNxSeries(node.RecorderInfo.CatalogName))
                                    {
                                        //レーダーなら、CH番号を取得する
                                        if (RadarCommon.IsMillimeterWaveRadar(cameraData.AdvancedViewModel.SearchModelName))
                                        {
                                            // The channel can be checked only when DeviceInfo
                                            // exists and its EncChannelId is above 0; an ID of 0
                                            // or less is treated as unknown and logged.
                                            if ((cameraData.AdvancedViewModel.DeviceInfo != null) && (cameraData.AdvancedViewModel.DeviceInfo.EncChannelId > 0))
                                            {
                                                // IsRadarCh decides from the encoder channel ID
                                                // whether this channel counts as the radar channel.
                                                isRadarChannel = RadarCommon.IsRadarCh(cameraData.AdvancedViewModel.DeviceInfo.EncChannelId);
                                                APLog.PrintEx(APLogConstant.APPLICATIONNAME, APLog.LogLevel.DEBUG, $"レーダーCH={isRadarChannel}");
                                            }
                                            else
                                            {
                                                // Logged so that a radar model with no channel
                                                // information can be told apart from an ordinary
                                                // camera when reading the log.
                                                APLog.PrintEx(APLogConstant.APPLICATIONNAME, APLog.LogLevel.DEBUG, $"レーダーだがCH不明な為、カメラ用フレームレートを作成");
                                            }
                                        }
                                    }
                                    
                                    //非推奨Listを作成する
                                    camInfo.rate = CapabilityInfoCommon.NarrowDownFrameRateList(cameraData.AdvancedViewModel.SearchModelName, camInfo.rate, isRadarChannel);
                                    // Quality and resolution lists are narrowed in the same way as
                                    // the rate list; the resolution call also passes the camera's
                                    // compression, H264 as a fixed compression type and an empty
                                    // string.
                                    camInfo.quality = CapabilityInfoCommon.NarrowDownQualityList(cameraData.AdvancedViewModel.SearchModelName, camInfo.quality);
                                    camInfo.resolution = CapabilityInfoCommon.NarrowDownResolutionList(cameraData.AdvancedViewModel.SearchModelName, camInfo.resolution, cameraData.AdvancedViewModel.CompressionTechnology, (int)CompressType.H264, "");
                                }

                                //●IDを映像フォーマットから取得する
                                recparameter paramter2 = CameraSettingManager.Instance.GetRecParamRecId(iRecorderModelID, ResolutionID, node.RecorderInfo.VersionNo);
                                // Same lookup as before the camInfo query. When found, the record
                                // parameter's resolution ID replaces the recorder's ID; when not
                                // found, the raw ID from the bin data is passed on unchanged.
                                if (paramter2 != null)
                                {
                                    ResolutionID = paramter2.resolutionid;
                                }

                                //個別プロパティmpegh画像パターン
                                string setImagePattern = DeviceSettingAssistant.GetSetDataImageMode(cameraData.AdvancedViewModel.SearchModelName, cameraData.SetDataDic, cameraData.AdvancedViewModel.FourStreamMode, cameraData.AdvancedViewModel.FourStreamModeDefault);
                                //解像度
                                DeviceSettingAssistant.GetMpegH264Resolution(cameraData.AdvancedViewModel.SearchModelName, (CompressType)cameraData.AdvancedViewModel.CompressionTechnology, 0, 0,
                                    cameraData.AdvancedViewModel, cameraData.AdvancedViewModel.ParentDeviceInfo.Version, cameraData.AdvancedViewModel.ParentDeviceInfo.OffLineFlag,
                                    (int)MpegH264ResolutionType.Stream1, ref ResolutionID, camInfo == null ? null : camInfo.resolution, cameraData.AdvancedViewModel.BaseModelName, setImagePattern);

                                //最新のカメラリストに存在しないフレームレートが選択されたらInvalidなfpsを表示する機能を実装済みですが、
                                //カメラリストに存在しない選択肢がfpsリストに表示されないように変更を要求されたため、
                                //InvalidなFPSが選択されていたら初期値表示するように変更しました。
                                //※ASM300側での処理。DEC未対応

                                //レートリストを作成
                                //ATS-25090 指定機種の条件削除
                                //fpsがInvalidな場合は取得しない
                                APLog.PrintEx(APLogConstant.APPLICATIONNAME, APLog.LogLevel.DEBUG, $"GetRate前 rate={rate}");

                                // Rate, like the resolution ID just before it, is passed by ref
                                // and may be replaced so it fits the camera's rate list, or the
                                // narrowed list when camInfo went through the RecCapability block;
                                // when camInfo is null a null list is passed. The log entries on
                                // either side record the rate before and after.
                                DeviceSettingAssistant.GetRate(cameraData.AdvancedViewModel.SearchModelName, (CompressType)cameraData.AdvancedViewModel.CompressionTechnology, 0, 0,
                                     ref rate, camInfo == null ? null : camInfo.rate, false, cameraData.AdvancedViewModel.BaseModelName,
                                     cameraData.AdvancedViewModel.RateLimit, cameraData.AdvancedViewModel);

                                APLog.PrintEx(APLogConstant.APPLICATIONNAME, APLog.LogLevel.DEBUG, $"GetRate後 rate={rate}");

                                //画質
                                DeviceSettingAssistant.GetQuality(cameraData.AdvancedViewModel.SearchModelName, (CompressType)cameraData.AdvancedViewModel.CompressionTechnology, 0, 0,
                                    iRecorderModelID, ref quarity, camInfo == null ? null : camInfo.quality,
                                    cameraData.AdvancedViewModel.BaseModelName);

                                //音声録音
                                if (camInfo != null && camInfo.isecording)
                                {
                                    cameraData.AdvancedViewModel.AudioRecording = Recording;
                                }

                                // Stream1Resolution has to be set before the Stream2 to Stream4
                                // lists and the image rotation items below, which are all derived
                                // from it.
                                cameraData.AdvancedViewModel.Stream1Resolution = ResolutionID;
                                // Rate and quality are written as adjusted by GetRate and
                                // GetQuality, not as read from the bin data.
                                cameraData.AdvancedViewModel.Rate = rate;
                                cameraData.AdvancedViewModel.ImageQuality = quarity;
                                // NDは対象機種外
                                if(NxSeriesCommon.IsNxSeries(node.RecorderInfo.CatalogName))
                                {
                                    // Smart coding from the bin data is copied only for NX series
                                    // recorders; for other recorders the view model keeps its
                                    // current value.
                                    cameraData.AdvancedViewModel.SmartCoding = Smartcoding;
                                }
                                cameraData.AdvancedViewModel.AudioRecording = Recording;

                                //選択肢にない場合はコンボボックスをクリアする
                                if (DeviceSettingAssistant.CheckRate(cameraData.AdvancedViewModel.Rate, cameraData.AdvancedViewModel.RateItem) == false)
                                {
                                    // When the rate isn't among the rate items, the rate is set to
                                    // -1 and the item list to null, so the combo box shows no
                                    // selection rather than a frame rate it can't offer.
                                    APLog.PrintEx(APLogConstant.APPLICATIONNAME, APLog.LogLevel.DEBUG, $"選択値がリストに含まれない為、リストをクリアする rate={rate}");
                                    cameraData.AdvancedViewModel.Rate = -1;
                                    cameraData.AdvancedViewModel.RateItem = null;
                                }

                                //連動カメラ     
                                int linkedCamera = 0;
                                // Looks for the entry whose value equals the linked channel read
                                // from the bin data and takes its key. For example, with entries
                                // 1→5 and 2→7 and a linked channel of 7, linkedCamera becomes 2;
                                // if several keys carry that value, the last one enumerated wins,
                                // and with no match it stays 0.
                                foreach (KeyValuePair<int, int> dat in setVmdaIndexDic)
                                {
                                    if (dat.Value == linkedCameraChannel)
                                    {
                                        linkedCamera = dat.Key;
                                    }
                                }

                                // A linked channel of 0 or less means no link and gives 0,
                                // whatever the lookup found.
                                cameraData.AdvancedViewModel.LinkedCamera = linkedCameraChannel <= 0 ? 0 : linkedCamera;

                                //●Stream2解像度項目
                                int Stream2Width = 0;
                                // Stream 2's list is rebuilt only when the view model already has
                                // one; a null item list leaves stream 2 untouched.
                                if (cameraData.AdvancedViewModel.Stream2ResolutionItem != null)
                                {
                                    // Gets the stream 2 resolution list based on the new
                                    // Stream1Resolution and the image pattern; Stream2Width is
                                    // filled by ref for the table step.
                                    CameraSettingManager.ResolutionInfo dataResolution = DeviceSettingAssistant.GetMpegH264ResolutionListImagePattern(cameraData.AdvancedViewModel.SearchModelName,
                                        (CompressType)cameraData.AdvancedViewModel.CompressionTechnology, 0, 0,
                                       cameraData.AdvancedViewModel, iRecorderModelID, cameraData.AdvancedViewModel.Stream1Resolution, ref Stream2Width,
                                       cameraData.AdvancedViewModel.BaseModelName, (int)MpegH264ResolutionType.Stream2, setImagePattern);

                                    // The current value goes in by ref so the table builder can
                                    // move it to a value in the new list; the result is written
                                    // back right after.
                                    int resolution = cameraData.AdvancedViewModel.Stream2Resolution;
                                    // The flag passed is true only when stream 1's resolution and
                                    // the four-stream mode both equal their defaults; the stream's
                                    // default resolution and the width from the list step are
                                    // passed as well.
                                    cameraData.AdvancedViewModel.Stream2ResolutionItem = DeviceSettingAssistant.GetResolutionTableImagePattern(dataResolution.resolutionlist,
                                        cameraData.AdvancedViewModel.Stream1Resolution == cameraData.AdvancedViewModel.Stream1ResolutionDefault
                                        && cameraData.AdvancedViewModel.FourStreamMode == cameraData.AdvancedViewModel.FourStreamModeDefault,
                                        cameraData.AdvancedViewModel.Stream2ResolutionDefault, Stream2Width, ref resolution);
                                    cameraData.AdvancedViewModel.Stream2Resolution = resolution;
                                }

                                //●Stream3解像度項目
                                int Stream3Width = 0;
                                // Stream 3 goes through the same two steps as stream 2, with its
                                // own item list, default and width.
                                if (cameraData.AdvancedViewModel.Stream3ResolutionItem != null)
                                {
                                    CameraSettingManager.ResolutionInfo dataResolution = DeviceSettingAssistant.GetMpegH264ResolutionListImagePattern(cameraData.AdvancedViewModel.SearchModelName,
                                        (CompressType)cameraData.AdvancedViewModel.CompressionTechnology, 0, 0,
                                       cameraData.AdvancedViewModel, iRecorderModelID, cameraData.AdvancedViewModel.Stream1Resolution, ref Stream3Width,
                                       cameraData.AdvancedViewModel.BaseModelName, (int)MpegH264ResolutionType.Stream3, setImagePattern);

                                    int resolution = cameraData.AdvancedViewModel.Stream3Resolution;
                                    cameraData.AdvancedViewModel.Stream3ResolutionItem = DeviceSettingAssistant.GetResolutionTableImagePattern(dataResolution.resolutionlist,
                                        cameraData.AdvancedViewModel.Stream1Resolution == cameraData.AdvancedViewModel.Stream1ResolutionDefault
                                        && cameraData.AdvancedViewModel.FourStreamMode == cameraData.AdvancedViewModel.FourStreamModeDefault,
                                        cameraData.AdvancedViewModel.Stream3ResolutionDefault, Stream3Width, ref resolution);
                                    cameraData.AdvancedViewModel.Stream3Resolution = resolution;
                                }

                                //●Stream4解像度項目
                                int Stream4Width = 0;
                                // Stream 4 goes through the same steps again, with its own item
                                // list, default and width.
                                if (cameraData.AdvancedViewModel.Stream4ResolutionItem != null)
                                {
                                    CameraSettingManager.ResolutionInfo dataResolution = DeviceSettingAssistant.GetMpegH264ResolutionListImagePattern(cameraData.AdvancedViewModel.SearchModelName,
                                        (CompressType)cameraData.AdvancedViewModel.CompressionTechnology, 0, 0,
                                       cameraData.AdvancedViewModel, iRecorderModelID, cameraData.AdvancedViewModel.Stream1Resolution, ref Stream4Width,
                                       cameraData.AdvancedViewModel.BaseModelName, (int)MpegH264ResolutionType.Stream4, setImagePattern);

                                    int resolution = cameraData.AdvancedViewModel.Stream4Resolution;
                                    cameraData.AdvancedViewModel.Stream4ResolutionItem = DeviceSettingAssistant.GetResolutionTableImagePattern(dataResolution.resolutionlist,
                                        cameraData.AdvancedViewModel.Stream1Resolution == cameraData.AdvancedViewModel.Stream1ResolutionDefault
                                        && cameraData.AdvancedViewModel.FourStreamMode == cameraData.AdvancedViewModel.FourStreamModeDefault,
                                        cameraData.AdvancedViewModel.Stream4ResolutionDefault, Stream4Width, ref resolution);
                                    cameraData.AdvancedViewModel.Stream4Resolution = resolution;
                                }

                                //●イメージ回転は解像度値によって使用可能値が変わる
                                //●Bin情報から取得した解像度でItemsの値を変更する
                                if (cameraData.AdvancedViewModel.ImageRotationItem != null)
                                {
                                    //取得
                                    int iImageRotation = cameraData.AdvancedViewModel.ImageRotation;
                                    //未選択に変更する
                                    //（一旦切り替えないと過去選択値が選択される為）
                                    cameraData.AdvancedViewModel.ImageRotation = -1;
                                    //項目作成
                                    cameraData.AdvancedViewModel.ImageRotationItem = DeviceSettingAssistant.CreateImageRotationItems(cameraData.AdvancedViewModel.Stream1Resolution, ref iImageRotation);
                                    //セット
                                    cameraData.AdvancedViewModel.ImageRotation = iImageRotation;
                                }

                            }

                            //●スケジュール録画
                            ScheduleDataModel schedule = new ScheduleDataModel();
                            // Reads the schedule from the reread bin properties into a new
                            // ScheduleDataModel, using the monitoring flags the camera loop
                            // collected; the flags dictionary is passed by ref.
                            recorder.GetSchedule(iRecorderModelID, ref schedule, _recorderPropertieDic[node.RecorderInfo.MacAddress].BinProperties, ref bCameraDataMonitoringFlags);
                            //カメラ時刻同期機能追加
                            double ver;
                            // The version is parsed again for the schedule lists. A failed parse
                            // is logged at ERROR level and treated as 1.0, so the schedule still
                            // loads instead of the method stopping.
                            if (!double.TryParse(EquipmentManager.AdjustVersion(node.RecorderInfo.VersionNo), NumberStyles.Any, CultureInfo.InvariantCulture, out ver))
                            {
                                // 1.0f is a float literal; it converts to exactly 1.0 as a double.
                                ver = 1.0f;
                                APLog.PrintEx(APLogConstant.APPLICATIONNAME, APLog.LogLevel.ERROR, $"バージョン変換失敗のため、バージョン1.0として録画スケジュール処理を実行 ver={node.RecorderInfo.VersionNo}");
                            }
                            double verFor07_0 = DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Ver16_0);
                            double verFor11_0 = DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Ver14_0);
                            // The schedule view model built from the reread data replaces the
                            // node's previous one; the time lists and the on/off table are then
                            // set on it before it is bound.
                            node.SchView = schedule.GetScheduleViewModel();
                            // NV3 always gets the original event-recording time list, whatever its
                            // version.
                            if (iRecorderModelID == (int)RecorderModelID.NV3)
                            {
                                node.SchView.EventRecordingTimeList = DeviceSettingAssistant.MakeEventRecTimeList();
                            }
                            else
                            {
                                // For other models, the new event time list is chosen when the
                                // model ID is one of the catalog IDs listed and the parsed version
                                // reaches the threshold paired with it in the same clause; any
                                // single clause holding is enough. Every other model, and a listed
                                // model below its threshold, gets the original list.
                                if ((RecorderConstant.NU201Ctlg == iRecorderModelID && ver >= verFor11_0) ||
                                    (RecorderConstant.NX310Ctlg == iRecorderModelID && ver >= verFor11_0) ||
                                    (RecorderConstant.NX410Ctlg == iRecorderModelID && ver >= verFor11_0) ||
                                    (RecorderConstant.NX210Ctlg == iRecorderModelID && ver >= verFor11_0) ||
                                    (RecorderConstant.NX510Ctlg == iRecorderModelID && ver >= verFor11_0) ||
                                    (RecorderConstant.NX510Ctlg == iRecorderModelID && ver >= verFor11_0) ||
                                    (RecorderConstant.NX510Ctlg == iRecorderModelID && ver >= verFor07_0) ||
                                    (RecorderConstant.NX301Ctlg == iRecorderModelID && ver >= verFor07_0) ||
                                    (RecorderConstant.NX302Ctlg == iRecorderModelID && ver >= verFor07_0) ||
                                    (RecorderConstant.NX303Ctlg == iRecorderModelID && ver >= verFor07_0) ||
                                    (RecorderConstant.NX304Ctlg == iRecorderModelID && ver >= verFor07_0))
                                {
                                    node.SchView.EventRecordingTimeList = DeviceSettingAssistant.MakeEventRecTimeList_New();
                                }
                                else
                                {
                                    node.SchView.EventRecordingTimeList = DeviceSettingAssistant.MakeEventRecTimeList();
                                }

                            }
                            //●LTもNVも同じ　
                            double ver_For_NV_Lt_From_NetFx_21_0 = DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Ver21_0);
                            double ver_For_NV_Lt_NetFx_11_0 = DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Ver21_0);
                            //Nd4_LT_MODEL
                            if (iRecorderModelID == (int)RecorderModelID.ND400)
                            {
                                // ND400 gets its own pre-recording time list, with no version
                                // check.
                                node.SchView.PreRecordingTimeList = DeviceSettingAssistant.MakePreRecTimeList_ND400();
                            }
                            //Nv2_MODEL
                            else if ((RecorderConstant.NU201Ctlg == iRecorderModelID && ver >= ver_For_NV_Lt_NetFx_11_0) ||
                                     (RecorderConstant.NX310Ctlg == iRecorderModelID && ver >= ver_For_NV_Lt_NetFx_11_0) ||
                                     (RecorderConstant.NX410Ctlg == iRecorderModelID && ver >= ver_For_NV_Lt_NetFx_11_0) ||
                                     (RecorderConstant.NX210Ctlg == iRecorderModelID && ver >= ver_For_NV_Lt_NetFx_11_0) ||
                                     (RecorderConstant.NX510Ctlg == iRecorderModelID && ver >= ver_For_NV_Lt_NetFx_11_0)||
                                     (RecorderConstant.NX510Ctlg == iRecorderModelID && ver >= ver_For_NV_Lt_NetFx_11_0)||
                                     (RecorderConstant.NX510Ctlg == iRecorderModelID && ver >= ver_For_NV_Lt_From_NetFx_21_0) ||
                                     (RecorderConstant.NX301Ctlg == iRecorderModelID && ver >= ver_For_NV_Lt_From_NetFx_21_0) ||
                                     (RecorderConstant.NX302Ctlg == iRecorderModelID && ver >= ver_For_NV_Lt_From_NetFx_21_0) ||
                                     (RecorderConstant.NX303Ctlg == iRecorderModelID && ver >= ver_For_NV_Lt_From_NetFx_21_0) ||
                                     (RecorderConstant.NX304Ctlg == iRecorderModelID && ver >= ver_For_NV_Lt_From_NetFx_21_0))
                            {
                                // Listed model IDs whose version reaches the threshold in their
                                // clause get the new NV300 pre-recording list.
                                node.SchView.PreRecordingTimeList = DeviceSettingAssistant.MakePreRecTimeList_NV300_New();
                            }
                            else
                            {
                                // All remaining models, and listed models below their threshold,
                                // get the original NV300 pre-recording list.
                                node.SchView.PreRecordingTimeList = DeviceSettingAssistant.MakePreRecTimeList_NV300();
                            }

                            // The recording on/off table doesn't depend on model or version.
                            node.SchView.RecOnOffTable = DeviceSettingAssistant.MakeRecOnOffTable();

                            // Binding the schedule area to the new view model makes it show the
                            // reread schedule; this comes after the lists are set, so the bound
                            // view model is already complete.
                            this.ScheduleArea.DataContext = node.SchView;

                            //●スケジュール画像も併せて変更する
                            //スケジュール画像表示(無録画以外)
                            DeviceSettingAssistant.CheckSchedule(this.ScheduleArea.DataContext as ScheduleViewModel);

                            //スケジュール録画が無い場合は入力無しに更新してから開始する
                            if (!schedule.IsScheInput)
                            {
                                // With no schedule input in the bin data, day and time entry are
                                // disabled first, then either the NX-style recording controls or
                                // the schedule and event recording controls.
                                ChangeRecDayEnable(false);
                                ChangeRecTimeEnable(false);
                                // NX, NU and NX high-end series share one recording control group;
                                // every other series has separate schedule and event recording
                                // controls.
                                if (NxSeriesCommon.IsNxSeries(node.RecorderInfo.CatalogName) || NxSeriesCommon.IsNuSeries(node.RecorderInfo.CatalogName) || NxSeriesCommon.IsNxHighendSeries(node.RecorderInfo.CatalogName))
                                {
                                    ChangeNXRecEnable(false);
                                }
                                else
                                {
                                    ChangeSchRecEnable(false);
                                    ChangeEventRecEnable(false);
                                }

                            }
                            else
                            {
                                // With schedule input present, the same controls are enabled,
                                // split by series in the same way.
                                ChangeRecDayEnable(true);
                                ChangeRecTimeEnable(true);
                                if (NxSeriesCommon.IsNxSeries(node.RecorderInfo.CatalogName) || NxSeriesCommon.IsNuSeries(node.RecorderInfo.CatalogName) || NxSeriesCommon.IsNxHighendSeries(node.RecorderInfo.CatalogName))
                                {
                                    ChangeNXRecEnable(true);
                                }
                                else
                                {
                                    ChangeSchRecEnable(true);
                                    ChangeEventRecEnable(true);
                                }

                            }

                            //●カメラ時刻同期
                            int endayOfWeek = 0;
                            // Receive the time-sync values by ref; the initial values stay in
                            // place for anything GetTimeSync doesn't set.
                            bool timeSyncflag = false;
                            string primarySyncAddress = "";
                            string timeAdjustmentDestinationIpAddress = "";
                            // Reads the day of week, sync flag, primary address and adjustment
                            // destination from the reread bin properties; the sync flag and
                            // primary address are then copied into the node's time-sync settings.
                            recorder.GetTimeSync(iRecorderModelID, _recorderPropertieDic[node.RecorderInfo.MacAddress].BinProperties, ref endayOfWeek, ref timeSyncflag, ref primarySyncAddress, ref timeAdjustmentDestinationIpAddress);

                            node.TimeSyncSettingInfo.AutoTimeSyncFlag = timeSyncflag;
                            node.TimeSyncSettingInfo.PrimarySyncAddress = primarySyncAddress;
                        }
                        catch (Exception ex)
                        {
                            // Any exception from the steps above is only logged, with the full
                            // exception text; the user sees no message and the method goes on to
                            // the End log entry.
                            APLog.PrintEx(APLogConstant.APPLICATIONNAME, APLog.LogLevel.ERROR,"Error : " +　ex);
                        }
                    }
                }

            }
            // Reached after the catch and on every path that doesn't return early.
            APLog.PrintEx(APLogConstant.APPLICATIONNAME, APLog.LogLevel.DEBUG, "End");
        }

    }
}
