/*
 * Fills a tree with devices of four camera equipment types, optionally preselects one camera by
 * its ID, and shows that camera's title in a label. It also fills a combo box with preset numbers
 * 1 to 64. The constructor builds the XAML content first and then fills the combo box.
 * SetActionCamTree can be called at any time afterwards to rebuild the tree.
 */
using MahApps.Metro.Controls;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.AsDB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// PTZPresetPart.xaml の相互作用ロジック
    /// </summary>
    public partial class PTZPresetPart : Grid
    {
        /// <summary>
        /// 処理対象のPTZカメラリストを表示するTreeView
        /// </summary>
        /// <param name="mouseLeftButtonDown">マウス左ボタン押下時イベント</param>
        /// <param name="mouseLeftButtonUp">マウス左ボタンリリース時イベント</param>
        /// <param name="actTgtID">アクション対象のカメラID</param>
        public void SetActionCamTree(MouseButtonEventHandler mouseLeftButtonDown, MouseButtonEventHandler mouseLeftButtonUp, int actTgtID)
        {
            // The old item list is detached before the helper builds a fresh one from the current
            // device data.
            tvwActionCamTree.ItemsSource = null;

            List<DBEquipmentType> eqTypeList = new List<DBEquipmentType>();
            Dictionary<DBEquipmentType, bool> isContainEqDic = new Dictionary<DBEquipmentType, bool>();
            Dictionary<DBEquipmentType, string> parentNameDic = new Dictionary<DBEquipmentType, string>();

            // These four equipment types are the only device kinds passed to the tree helper.
            eqTypeList.Add(DBEquipmentType.NETWORK_CAMERA);
            eqTypeList.Add(DBEquipmentType.INTEGRATED_CAMERA);
            eqTypeList.Add(DBEquipmentType.PRESET_CAMERA);
            eqTypeList.Add(DBEquipmentType.GROUP_CAMERA);

            // ツリーのフォントサイズを小にする
            double fontSize = ResourceAssistant.GetSmallFontSize();
            var middle = ResourceAssistant.GetMiddleFontSize();

            tvwActionCamTree.ItemsSource = TreeViewItemAssistant.GetDeviceTreeViewItems(
                eqTypeList,
                false,
                fontSize,
                mouseLeftButtonDown,
                mouseLeftButtonUp,
                isContainEqDic,
                parentNameDic,
                true);

            // An ID of 0 means no preselection, so the tree stays unselected and the label keeps
            // its current text.
            if (actTgtID != 0)
            {
                AsmTreeViewModel tgtIp = null;
                // Only two levels are searched. A child match selects the child, expands its
                // parent and ends only the inner loop, so later roots are still scanned and a
                // later match replaces tgtIp. A match on a root ends the whole search.
                foreach (AsmTreeViewModel parent in tvwActionCamTree.ItemsSource)
                {
                    foreach (AsmTreeViewModel child in parent.Items)
                    {
                        if (actTgtID == child.CameraID)
                        {
                            child.IsSelected = true;
                            tgtIp = child;
                            parent.IsExpanded = true;
                            break;
                        }
                    }

                    if (actTgtID == parent.CameraID)
                    {
                        parent.IsSelected = true;
                        tgtIp = parent;
                        break;
                    }
                }

                if (tgtIp != null)
                {
                    // The label shows the matched title, and its Tag keeps the numeric camera ID.
                    lblActionTargetIP.Text = tgtIp.Title;
                    lblActionTargetIP.Tag = tgtIp.CameraID;
                }
            }
        }

        /// <summary>
        /// 初期状態へ戻す
        /// </summary>
        public void InitializeSetting()
        {
            // プリセットポジションNo
            DataTable dtPtzPreset = new DataTable();
            dtPtzPreset.Columns.Add("Text", typeof(string));
            dtPtzPreset.Columns.Add("Value", typeof(Int32));

            // Each row pairs a display string with the same integer value, so choosing row "5"
            // gives a SelectedValue of 5.
            for (int i = 1; i <= 64; i++)
            {
                dtPtzPreset.Rows.Add(new object[]{i.ToString(),i});
            }

            // The source is cleared before the member paths change and the new view is bound.
            // Index 0 selects preset 1, so calling this method again resets the choice.
            cboPTZPresetNo.ItemsSource = null;
            cboPTZPresetNo.DisplayMemberPath = "Text";
            cboPTZPresetNo.SelectedValuePath = "Value";
            cboPTZPresetNo.ItemsSource = dtPtzPreset.DefaultView;
            cboPTZPresetNo.SelectedIndex = 0;

        }

        public PTZPresetPart()
        {
            // InitializeComponent must run first so that cboPTZPresetNo exists before
            // InitializeSetting fills it.
            InitializeComponent();
            InitializeSetting();
        }
    }
}
