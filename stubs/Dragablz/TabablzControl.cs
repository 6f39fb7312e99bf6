// Stand-in for Dragablz.TabablzControl (outside WPF library): a plain TabControl. Tabs are not torn
// out into new windows; closing a tab through CloseItemCommand asks ClosingItemCallback first.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Dragablz
{
    public class TabablzControl : TabControl
    {
        /// <summary>タブを閉じるコマンド（パラメータ: 閉じるアイテム、省略時は送り元の DataContext）</summary>
        public static readonly RoutedCommand CloseItemCommand = new RoutedUICommand("Close", "Close", typeof(TabablzControl));

        public static readonly DependencyProperty InterTabControllerProperty =
            DependencyProperty.Register("InterTabController", typeof(InterTabController), typeof(TabablzControl), new PropertyMetadata(null));

        public static readonly DependencyProperty ClosingItemCallbackProperty =
            DependencyProperty.Register("ClosingItemCallback", typeof(ItemActionCallback), typeof(TabablzControl), new PropertyMetadata(null));

        public TabablzControl()
        {
            CommandBindings.Add(new CommandBinding(CloseItemCommand, CloseItemExecuted));
        }

        /// <summary>ウィンドウ間のタブ移動を扱うコントローラ（null: 移動不可）</summary>
        public InterTabController InterTabController
        {
            get { return (InterTabController)GetValue(InterTabControllerProperty); }
            set { SetValue(InterTabControllerProperty, value); }
        }

        /// <summary>タブを閉じる前に呼ばれる（Cancel で中止）</summary>
        public ItemActionCallback ClosingItemCallback
        {
            get { return (ItemActionCallback)GetValue(ClosingItemCallbackProperty); }
            set { SetValue(ClosingItemCallbackProperty, value); }
        }

        /// <summary>
        /// タブ見出しを並び順に返す。DragablzItem のアイテムはそのまま、その他のアイテムは
        /// Content にアイテムを持つ見出しとして返す。
        /// </summary>
        public IEnumerable<DragablzItem> GetOrderedHeaders()
        {
            // For a plain item this builds a new detached header on each call, unlike Dragablz,
            // which returns the containers it shows; setting IsSelected on one selects nothing.
            return Items.Cast<object>().Select(item => item as DragablzItem ?? DragablzItem.HeaderOf(item)).ToList();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is DragablzItem || base.IsItemItsOwnContainerOverride(item);
        }

        private void CloseItemExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            object item = e.Parameter ?? (e.OriginalSource as FrameworkElement)?.DataContext;
            if (item == null || !Items.Contains(item))
            {
                return;
            }

            // In the same way, a plain item reaches the callback as a detached header, not as a
            // shown container as in Dragablz.
            ItemActionCallbackArgs<TabablzControl> args =
                new ItemActionCallbackArgs<TabablzControl>(item as DragablzItem ?? DragablzItem.HeaderOf(item));
            ClosingItemCallback?.Invoke(args);
            if (!args.IsCancelled)
            {
                Items.Remove(item);
            }
        }
    }
}
