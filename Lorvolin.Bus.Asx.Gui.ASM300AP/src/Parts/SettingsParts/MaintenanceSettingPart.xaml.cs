/*
 * Builds the maintenance settings panel, removing recorder tabs based on the configured lineup,
 * edition and constant settings, and reports whether the embedded save/load part has unsaved
 * changes. The constructor prunes tabs once after the XAML loads. SettingUpdateCheck takes its
 * answer from MaintenanceSaveLoad and shows that state through the header weight, the tab style
 * and txtMasterSave's weight.
 */
using Lorvolin.Bus.Asx.FW.Common;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts
{
    /// <summary>
    /// MaintenanceSettingPart.xaml の相互作用ロジック
    /// </summary>
    public partial class MaintenanceSettingPart : Grid
    {
        public MaintenanceSettingPart()
        {
            // Must run first so that Tab and its items exist before any are removed.
            InitializeComponent();

            // For ASM290 the recorder log tab is always removed, and the HDD info tab is removed
            // when HSMode is 1 or HDDInformationTab is 0.
            if (ConstantManager.Lineup == ConstantManager.LineupType.ASM290)
            {
                this.Tab.Items.Remove(this.RecorderLogTabItem);
                if ((ConstantManager.Instance.GetAsInt("HSMode") == 1) ||
                    (ConstantManager.Instance.GetAsInt("HDDInformationTab") == 0))
                {
                    this.Tab.Items.Remove(this.RecorderHDDInfoTabItem);
                }
            }
            else if (ConstantManager.Lineup == ConstantManager.LineupType.ASM300)
            {
                // For ASM300 the LMA, INX and HDX editions, or HSMode 1, drop the HDD info tab
                // whatever HDDInformationTab says. Any other lineup keeps every tab.
                if (  ConstantManager.Edition == ConstantManager.EditionType.LMA 
                    || ConstantManager.Edition == ConstantManager.EditionType.INX 
                    || ConstantManager.Edition == ConstantManager.EditionType.HDX 
                    || ConstantManager.Instance.GetAsInt("HSMode") == 1)
                {
                    this.Tab.Items.Remove(this.RecorderHDDInfoTabItem);
                }
                else if (ConstantManager.Instance.GetAsInt("HDDInformationTab") == 0)
                {
                    this.Tab.Items.Remove(this.RecorderHDDInfoTabItem);
                }
            }
        }

        /// <summary>
        /// 更新未保存チェック（true:保存要求あり）
        /// </summary>
        public bool SettingUpdateCheck()
        {
            bool updateFlag = false;

            // The result comes only from the embedded part; the lines after it only change the
            // display.
            updateFlag = this.MaintenanceSaveLoad.SettingUpdateCheck();
            #region 更新未保存表示
            this.HeaderMaintenanceInnerSaveLoad.FontWeight = updateFlag ? FontWeights.UltraBold : FontWeights.Normal;
            // Any exception while styling is swallowed, so the flag is still returned even if the
            // visual update fails.
            try
            {
                if (updateFlag)
                {
                    this.SaveLoadTabItem.Style = 
                        (Style)Application.Current.Resources["InnerTabItemWrnContainerStyle"];
                    this.MaintenanceSaveLoad.txtMasterSave.FontWeight = FontWeights.ExtraBold;
                }
                else
                {
                    this.SaveLoadTabItem.Style = 
                        (Style)Application.Current.Resources["InnerTabItemContainerStyle"];
                    this.MaintenanceSaveLoad.txtMasterSave.FontWeight = FontWeights.Normal;
                }
            }
            catch (Exception) { }
            #endregion
            return updateFlag ? true : false;
        }
    }
}
