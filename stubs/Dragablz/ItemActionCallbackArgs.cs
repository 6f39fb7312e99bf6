// Stand-in for Dragablz.ItemActionCallbackArgs (outside WPF library).
using System.Windows;

namespace Dragablz
{
    public class ItemActionCallbackArgs<TOwner> where TOwner : FrameworkElement
    {
        /// <summary>
        /// Dragablz also takes the window and owner here; this stub keeps neither.
        /// </summary>
        public ItemActionCallbackArgs(DragablzItem dragablzItem)
        {
            DragablzItem = dragablzItem;
        }

        /// <summary>対象のタブ見出し</summary>
        public DragablzItem DragablzItem { get; }

        /// <summary>中止されたか</summary>
        public bool IsCancelled { get; private set; }

        /// <summary>処理を中止する</summary>
        public void Cancel()
        {
            IsCancelled = true;
        }
    }
}
