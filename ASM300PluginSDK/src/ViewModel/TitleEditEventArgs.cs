/*
 * Routed event data that carries a title's new and old text, with a Cancel flag that handlers set
 * for the code raising the event to read.
 */
using System.Windows;

namespace ASM300PluginSDK.ViewModel
{
    public class TitleEditEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Null constructor arguments replace these empty-string defaults.
        /// </summary>
        private string _newText = string.Empty;
        private string _oldText = string.Empty;

        public string NewTitle
        {
            get { return _newText; }
        }

        public string OldTitle
        {
            get { return _oldText; }
        }

        public bool Cancel { get; set; }

        public TitleEditEventArgs(RoutedEvent e, object sender, string newText, string oldText) : base(e, sender)
        {
            _newText = newText;
            _oldText = oldText;
        }
    }
}
