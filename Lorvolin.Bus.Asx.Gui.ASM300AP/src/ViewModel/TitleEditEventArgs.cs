/*
 * Carries the old and new title text of a routed edit event, together with a Cancel flag that
 * handlers can set.
 */
using System.Windows;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    public class TitleEditEventArgs : RoutedEventArgs
    {
        public string NewTitle
        {
            get
            {
                return _newText;
            }
        }

        public string OldTitle
        {
            get
            {
                return _oldText;
            }
        }

        private string _newText = string.Empty;
        private string _oldText = string.Empty;

        /// <summary>
        /// Starts false and is only stored here; whatever raises the event has to read it afterward
        /// to act on it.
        /// </summary>
        public bool Cancel
        {
            get;
            set;
        }

        public TitleEditEventArgs(RoutedEvent e, object sender, string newText, string oldText)
            : base(e, sender)
        {
            _newText = newText;
            _oldText = oldText;
        }
    }
}
