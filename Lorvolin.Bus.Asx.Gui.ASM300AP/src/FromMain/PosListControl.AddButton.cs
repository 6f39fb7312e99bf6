/*
 * Handles the add button by remembering the list's selected index, clearing the selection, then
 * handing off to the update button's handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

using Lorvolin.Bus.Asx.FW.APLogLib;


namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// PosListControl.xaml の相互作用ロジック
    /// </summary>
    public partial class PosListControl : UserControl , IDisposable
    {
        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.Trace3, "PosListControl.AddButton_Click()");

            // Must be read before the selection is cleared below, since SelectedIndex becomes -1
            // once nothing is selected.
            _prevSelectedIndex = SearchConditionList.SelectedIndex;
            SearchConditionList.SelectedItem = null;
            // Called directly with null sender and event arguments.
            UpdateButton_Click(null, null);
        }

    }
}
