// Stand-in for Dragablz.DragablzItem (outside WPF library): a tab header. Added to a TabablzControl
// it is its own (selectable) container; the drag events are declared but never raised, as the
// stand-in does not drag.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Dragablz
{
    public class DragablzItem : ContentControl
    {
        public static readonly DependencyProperty IsSelectedProperty =
            Selector.IsSelectedProperty.AddOwner(typeof(DragablzItem), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly RoutedEvent DragStarted =
            EventManager.RegisterRoutedEvent("DragStarted", RoutingStrategy.Bubble, typeof(DragablzDragStartedEventHandler), typeof(DragablzItem));
        public static readonly RoutedEvent DragDelta =
            EventManager.RegisterRoutedEvent("DragDelta", RoutingStrategy.Bubble, typeof(DragablzDragDeltaEventHandler), typeof(DragablzItem));
        public static readonly RoutedEvent DragCompleted =
            EventManager.RegisterRoutedEvent("DragCompleted", RoutingStrategy.Bubble, typeof(DragablzDragCompletedEventHandler), typeof(DragablzItem));

        /// <summary>見出しとしてだけ使う（Content のアイテムを論理ツリーに取り込まない）</summary>
        private bool _isHeaderOnly;

        /// <summary>選択されているか</summary>
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        /// <summary>タブコントロールにあるアイテムの見出しを作る</summary>
        internal static DragablzItem HeaderOf(object item)
        {
            DragablzItem header = new DragablzItem();
            header._isHeaderOnly = true;
            header.Content = item;
            header.DataContext = item;
            return header;
        }

        protected override void OnContentChanged(object oldContent, object newContent)
        {
            // 見出しはアイテムを元のタブコントロールに残す
            if (!_isHeaderOnly)
            {
                base.OnContentChanged(oldContent, newContent);
            }
        }
    }
}
