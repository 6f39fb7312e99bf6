/*
 * View model for a window that hosts Dragablz tabs. Its scale factors and master-control flag
 * raise PropertyChanged for bindings, and it also holds a list of windows. Tab dragging between
 * windows goes to an AsmInterTabClient, and tab closing goes to a handler that asks the tab's
 * AsmTabItem whether closing may proceed.
 */
using Dragablz;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    public class AsmWindowViewModel : INotifyPropertyChanged
    {
        #region Public Properties
        /// <summary>
        /// Width Scale
        /// </summary>
        public double ScaleX { get => _scaleX; set { this._scaleX = value; this.OnPropertyChanged(); } }
        /// <summary>
        /// Starts at 1.0, meaning no scaling. The setter raises PropertyChanged on every
        /// assignment, even when the value is unchanged.
        /// </summary>
        private double _scaleX = 1.0;
        /// <summary>
        /// Height scale
        /// </summary>
        public double ScaleY { get => _scaleY; set { this._scaleY = value; this.OnPropertyChanged(); } }
        private double _scaleY = 1.0;
        /// <summary>
        /// Display window list
        /// </summary>
        public List<Window> ShowWindowList { get => _showWindowList; set => _showWindowList = value; }
        /// <summary>
        /// The ShowWindowList setter raises no notification, so bindings will not see a replaced
        /// list.
        /// </summary>
        private List<Window> _showWindowList = new List<Window>();

        /// <summary>
        /// Is mater window control
        /// </summary>
        public bool IsMasterWindowControl
        {
            get => _isMasterWindowControl;
            set
            {
                // Unlike the scale setters, this one notifies only when the value actually
                // changes.
                if(_isMasterWindowControl != value)
                {
                    _isMasterWindowControl = value;
                    OnPropertyChanged();
                }
            }
        }
        private bool _isMasterWindowControl = true;
        #endregion

        #region SWING property
        /// <summary>
        /// Each view model creates and keeps one AsmInterTabClient, which InterTabClient returns.
        /// </summary>
        private readonly IInterTabClient _interTabClient = new AsmInterTabClient();
        /// <summary>
        /// Interception process of tab drag and drop
        /// https://dragablz.net/reference/interfaces/iintertabclient/
        /// </summary>
        public IInterTabClient InterTabClient { get => _interTabClient; }
        /// <summary>
        /// Tab closing processing
        /// </summary>
        public ItemActionCallback ClosingTabItemHandler => ClosingTabItemHandlerImpl;
        /// <summary>
        /// Tab closing processing
        /// </summary>
        /// <param name="args">Parameter</param>
        private static void ClosingTabItemHandlerImpl(ItemActionCallbackArgs<TabablzControl> args)
        {
            // Takes the tab's view model from the DataContext of the item being closed.
            AsmTabItem asmTabItem = ((FrameworkElement)args.DragablzItem).DataContext as AsmTabItem;
            bool isSetting = asmTabItem.Content is SettingContent; // Setting TAB is special
          
            // When ExecTabClosing returns false, the close is cancelled and the tab stays open.
            if (!asmTabItem.ExecTabClosing(isSetting))
            {
                // Cancel closing because of closing processing
                args.Cancel();
            }
        }
        #endregion

        #region Constractor
        public AsmWindowViewModel()
        {
        }
        #endregion

        #region Event
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName supplies the caller's name, so the ScaleX setter raises "ScaleX".
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional call does nothing when there are no subscribers.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
