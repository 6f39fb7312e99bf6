/*
 * Code-behind for tree view item templates. It counts expansions on three kinds of node view
 * models and forwards mouse and key input on node content to delegates that those view models
 * expose. It also runs inline title editing. Editing begins when the title text box becomes
 * visible, which records the current text in _oldText and queues focus. When focus leaves, edit
 * mode ends and the view model's title-edit event receives the new and old text; a cancel puts the
 * old title back. _oldText is a single field for the whole dictionary, so it reflects whichever
 * title box was shown last.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorvolin.Bus.Asx.Gui.ASM300AP.GenericExtends;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Themes.Controls
{
    public partial class ASMTreeViewStyle : ResourceDictionary
    {
        /// <summary>
        /// Stays empty until a title text box first becomes visible.
        /// </summary>
        private string _oldText = string.Empty;

        /// <summary>
        /// 展開され表示された から数える
        /// </summary>
        void AsmTreeViewItemStyle_Expanded(object? sender, RoutedEventArgs e)
        {
            ((sender as TreeViewItem)?.DataContext as AsmTreeViewModel)?.Let(it => it.ExpandedCount++);
            // The view model is cast from sender again for logging; when DataContext is not an
            // AsmTreeViewModel, the count and title appear empty in the log.
            APLog.PrintEx("ASM300", APLog.LogLevel.Debug, $"count = {((sender as TreeViewItem)?.DataContext as AsmTreeViewModel)?.ExpandedCount}, title = {((sender as TreeViewItem)?.DataContext as AsmTreeViewModel)?.Title}");
        }
        /// <summary>
        /// Counts expansions the same way for CheckTreeViewModel nodes.
        /// </summary>
        void ASMCheckTreeViewItemStyle_Expanded(object? sender, RoutedEventArgs e)
        {
            ((sender as TreeViewItem)?.DataContext as CheckTreeViewModel)?.Let(it => it.ExpandedCount++);
            APLog.PrintEx("ASM300", APLog.LogLevel.Debug, $"count = {((sender as TreeViewItem)?.DataContext as CheckTreeViewModel)?.ExpandedCount}, title = {((sender as TreeViewItem)?.DataContext as CheckTreeViewModel)?.Title}");
        }
        /// <summary>
        /// Counts expansions the same way for setting nodes, but logs Text instead of Title.
        /// </summary>
        void SettingTreeViewItemStyle_Expanded(object? sender, RoutedEventArgs e)
        {
            ((sender as TreeViewItem)?.DataContext as EquipmentSettingTreeNodeViewModel)?.Let(it => it.ExpandedCount++);
            APLog.PrintEx("ASM300", APLog.LogLevel.Debug, $"count = {((sender as TreeViewItem)?.DataContext as EquipmentSettingTreeNodeViewModel)?.ExpandedCount}, title = {((sender as TreeViewItem)?.DataContext as EquipmentSettingTreeNodeViewModel)?.Text}");
        }

        private void DeviceContentGrid_MouseLeftButtonDown(object? sender, MouseButtonEventArgs e)
        {
            // マウスクリック時はフォーカスを当てる
            var node = (sender as FrameworkElement)?.DataContext as AsmTreeViewModel;
            if (node != null)
            {
                // Selection is set before the delegate runs, so a handler already finds the node
                // selected.
                node.IsSelected = true;
            }

            // The node itself is passed as sender.
            node?.ItemMouseLeftButtonDownEvent?.Invoke(node, e);
        }

        private void DeviceContentGrid_MouseLeftButtonUp(object? sender, MouseButtonEventArgs e)
        {
            var node = (sender as FrameworkElement)?.DataContext as AsmTreeViewModel;

            node?.ItemMouseLeftButtonUpEvent?.Invoke(node, e);
        }

        private void TitleTextBox_IsVisibleChanged(object? sender, DependencyPropertyChangedEventArgs e)
        {
            var txt = sender as TextBox;

            if (txt?.IsVisible == true)
            {
                _oldText = txt.Text;

                // Focus is queued at Render priority instead of being called now, so the
                // visibility change is processed first. An exception thrown there is logged and
                // not rethrown.
                txt.Dispatcher.BeginInvoke(() =>
                {
                    try
                    {
                        txt.Focus();
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Error, $"非同期の例外発生 ex = {ex.ToString()}");
                    }
                }, System.Windows.Threading.DispatcherPriority.Render);
            }
        }

        private void TitleTextBox_LostFocus(object? sender, RoutedEventArgs e)
        {
            var txt = sender as TextBox;
            var vm = txt?.DataContext as AsmTreeViewModel;
            if (vm == null)
            {
                return;
            }
            // Edit mode is cleared before the event fires, whatever the handlers decide.
            vm.EditMode = false;

            var newText = txt.Text;
            var eventArgs = new TitleEditEventArgs(e.RoutedEvent,
                                                   this,
                                                   newText,
                                                   _oldText);

            // The invoke is synchronous, so Cancel is read only after every handler has run.
            vm?.TitleEditEvent?.Invoke(vm, eventArgs);

            if (eventArgs.Cancel)
            {
                // Only the view model's Title is reset; txt.Text is not touched here.
                vm.Title = _oldText;
            }
        }

        private void TitleTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var node = (sender as FrameworkElement)?.DataContext as AsmTreeViewModel;

            // Keys are forwarded before the text box handles them, so a handler can mark them
            // handled.
            node?.KeyDownEvent?.Invoke(node, e);
        }

        private void CheckContentGrid_MouseLeftButtonDown(object? sender, MouseButtonEventArgs e)
        {
            // マウスクリック時はフォーカスを当てる
            var node = (sender as FrameworkElement)?.DataContext as CheckTreeViewModel;
            if (node != null)
            {
                node.IsSelected = true;
                // Each click toggles the check state. Here the dictionary, not the node, is passed
                // as sender.
                node.IsChecked = !node.IsChecked;
                node.ItemMouseLeftButtonDownEvent?.Invoke(this, e);
            }
        }
    }

}
