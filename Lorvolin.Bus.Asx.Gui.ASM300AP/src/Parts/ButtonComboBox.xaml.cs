/*
 * A ComboBox that raises its own bubbling ItemSelected routed event both when its selection
 * changes and when its button is clicked. The SelectionChanged and Click handlers each queue the
 * raise on the dispatcher, so listeners run only after the current handler returns. Any exception
 * thrown by a listener is caught and logged inside that queued action.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts
{
    /// <summary>
    /// ButtonComboBox.xaml の相互作用ロジック
    /// </summary>
    public partial class ButtonComboBox : ComboBox
    {
        /// <summary>
        /// アイテム選択した時のイベント
        /// </summary>
        public static readonly RoutedEvent ItemSelectedEvent =
            EventManager.RegisterRoutedEvent("ItemSelected", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ButtonComboBox));

        /// <summary>
        /// アイテム選択した時のイベント
        /// </summary>
        public event RoutedEventHandler ItemSelected
        {
            // Subscriptions go into the element's routed-handler store, the same one a parent
            // reaches with AddHandler and ItemSelectedEvent while the event bubbles up.
            add { AddHandler(ItemSelectedEvent, value); }
            remove { RemoveHandler(ItemSelectedEvent, value); }
        }

        public ButtonComboBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// アイテム選択した時
        /// </summary>
        protected void OnItemSelected()
        {
            // This control is the source, so a handler higher in the tree can tell which combo box
            // raised the event.
            var args = new RoutedEventArgs(ItemSelectedEvent, this);
            RaiseEvent(args);
        }

        /// <summary>
        /// アイテム選択した時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    OnItemSelected();
                }
                catch (Exception ex)
                {
                    // Without this catch, a listener's exception would escape from the
                    // dispatcher's queued operation instead of from the selection change.
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = "+ex.ToString());
                }
            }), new object[0]);
        }

        /// <summary>
        /// ボタンクリックした時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Clicking the button raises ItemSelected even when the selection has not changed,
            // which SelectionChanged alone would not do.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    OnItemSelected();
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + ex.ToString());
                }
            }), new object[0]);
        }
    }
}
