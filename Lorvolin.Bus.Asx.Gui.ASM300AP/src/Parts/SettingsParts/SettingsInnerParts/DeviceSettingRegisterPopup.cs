/*
 * Collects tree nodes that cannot be registered and reports them together. CreateUnRequsetMark
 * colors each node with the error color and queues it; a later CreateMessagePopup shows all queued
 * names in one warning box and empties the queue.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// 登録できない機器のドロップの知らせ: 印を付けた機器（エラー色）をまとめて警告で示す
    /// </summary>
    public class DeviceSettingRegisterPopup
    {
        /// <summary>
        /// Callers that go through this shared instance all add to the same queue.
        /// </summary>
        public static DeviceSettingRegisterPopup Instance { get; } = new DeviceSettingRegisterPopup();

        private readonly List<AdvancedSettingTreeNodeViewModel> _unRequestNodes = new List<AdvancedSettingTreeNodeViewModel>();

        /// <summary>
        /// 登録できない機器に印を付ける
        /// </summary>
        public void CreateUnRequsetMark(AdvancedSettingTreeNodeViewModel node)
        {
            node.ErrorColor = true;
            _unRequestNodes.Add(node);
        }

        /// <summary>
        /// 印を付けた機器を警告で示し、印の一覧を空にする
        /// </summary>
        public void CreateMessagePopup()
        {
            string names = string.Join("\n", _unRequestNodes.Select(node => node.Text));
            _unRequestNodes.Clear();
            MessageBox.Show(names, "", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
        }
    }
}
