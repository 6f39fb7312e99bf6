/*
 * Attached properties that add behaviour to a WPF TextBox from XAML. SelectAllOnGotFocus hooks
 * GotFocus so that the whole text is selected once focus arrives. IsNumericOnly hooks three
 * handlers: one filters typed text, one blocks the Paste command, and one refills an emptied box
 * with the integer stored in NumericDefaultOnEmpty. Each change callback first detaches its
 * handlers and reattaches them only when the new value is true, so setting a property repeatedly
 * never stacks duplicate subscriptions.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Behaviors
{
    /// <summary>
    /// テキストボックスの動作
    /// </summary>
    public class TextBoxBehavior
    {
        /// <summary>
        /// フォーカスが当たっら全て選択する
        /// </summary>
        public static readonly DependencyProperty SelectAllOnGotFocusProperty =
                                                                DependencyProperty.RegisterAttached(
                                                                            "SelectAllOnGotFocus",
                                                                            typeof(bool),
                                                                            typeof(TextBoxBehavior),
                                                                            new UIPropertyMetadata(false, SelectAllOnGotFocusChanged));
        /// <summary>
        /// フォーカスが当たったら全て選択する
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [AttachedPropertyBrowsableForType(typeof(TextBox))]
        public static bool GetSelectAllOnGotFocus(DependencyObject obj)
        {
            return (bool)obj.GetValue(SelectAllOnGotFocusProperty);
        }

        /// <summary>
        /// フォーカスが当たったら全て選択する
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [AttachedPropertyBrowsableForType(typeof(TextBox))]
        public static void SetSelectAllOnGotFocus(DependencyObject obj, bool value)
        {
            obj.SetValue(SelectAllOnGotFocusProperty, value);
        }

        /// <summary>
        /// フォーカスが当たったら全て選択する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="evt"></param>
        private static void SelectAllOnGotFocusChanged(DependencyObject sender, DependencyPropertyChangedEventArgs evt)
        {
            // Attaching the property to anything other than a TextBox is silently ignored.
            TextBox textBox = sender as TextBox;
            if (textBox == null)
            {
                return;
            }

            // Removing first keeps exactly one handler after setting true twice, and none after
            // setting false; removing a handler that was never added does nothing.
            textBox.GotFocus -= OnTextBoxGotFocus;

            if ((bool)evt.NewValue)
            {
                textBox.GotFocus += OnTextBoxGotFocus;
            }
        }


        /// <summary>
        /// フォーカス inされたら
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void OnTextBoxGotFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            // SelectAll is queued on the dispatcher rather than run here, so it happens only after
            // the current focus handling has finished.
            textBox.Dispatcher.BeginInvoke(new Action(() =>
            {
                textBox.SelectAll();
            }));
        }

        /// <summary>
        /// 数値のみ入力可能
        /// </summary>
        public static readonly DependencyProperty IsNumericOnlyProperty =
                                                                DependencyProperty.RegisterAttached(
                                                                            "IsNumericOnly",
                                                                            typeof(bool),
                                                                            typeof(TextBoxBehavior),
                                                                            new UIPropertyMetadata(false, IsNumericOnlyChanged));
        /// <summary>
        /// 数値のみ入力可能
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [AttachedPropertyBrowsableForType(typeof(TextBox))]
        public static bool GetIsNumericOnly(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsNumericOnlyProperty);
        }

        /// <summary>
        /// 数値のみ入力可能
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [AttachedPropertyBrowsableForType(typeof(TextBox))]
        public static void SetIsNumericOnly(DependencyObject obj, bool value)
        {
            obj.SetValue(IsNumericOnlyProperty, value);
        }

        /// <summary>
        /// 数値のみ入力可能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="evt"></param>
        private static void IsNumericOnlyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs evt)
        {
            TextBox textBox = sender as TextBox;
            if (textBox == null)
            {
                // As with SelectAllOnGotFocus, anything other than a TextBox is ignored.
                return;
            }
            // The input method is turned off on every change of this property, including a change
            // to false, and nothing here turns it back on.
            InputMethod.SetIsInputMethodEnabled(textBox, false);

            // 全てのイベントを削除
            textBox.PreviewTextInput -= NumericOnly_TextInput;
            textBox.TextChanged -= NumericOnly_TextChanged;
            CommandManager.RemovePreviewExecutedHandler(textBox, NumericOnly_PreviewExecuted);

            // Only a true value re-adds the three handlers, so setting false leaves the box with
            // no digit filter, paste block or empty-text refill.
            if ((bool)evt.NewValue)
            {
                // 新たにイベントを設定
                textBox.PreviewTextInput += NumericOnly_TextInput;
                textBox.TextChanged += NumericOnly_TextChanged;
                CommandManager.AddPreviewExecutedHandler(textBox, NumericOnly_PreviewExecuted);
            }
        }

        /// <summary>
        /// テキストが入力されたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void NumericOnly_TextInput(object sender, TextCompositionEventArgs e)
        {
            // IsMatch looks for a digit anywhere in the incoming text, so a chunk such as "a1"
            // passes, while "a" is marked handled and never inserted; a new Regex is built on each
            // input.
            e.Handled = !new Regex("[0-9]").IsMatch(e.Text);
        }

        /// <summary>
        /// コマンド実行プレビュー[ペースト禁止]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void NumericOnly_PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Blocking Paste at the command stage keeps clipboard text from skipping the
            // per-character check above; every other command passes through untouched.
            if (e.Command == ApplicationCommands.Paste)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Text変化時に空であればデフォルト値にします
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void NumericOnly_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox == null)
            {
                return;
            }

            // When the user deletes everything, the box is refilled at once, e.g.
            // NumericDefaultOnEmpty 0 gives "0"; setting Text raises TextChanged again, but the
            // text is no longer empty, so the refill does not repeat.
            if (string.IsNullOrEmpty(textBox.Text) == true)
            {
                textBox.Text = GetNumericDefaultOnEmpty(textBox).ToString();
            }
        }

        /// <summary>
        /// テキストが空のときの数値のデフォルト値
        /// </summary>
        public static readonly DependencyProperty NumericDefaultOnEmptyProperty =
                                                                DependencyProperty.RegisterAttached(
                                                                            "NumericDefaultOnEmpty",
                                                                            typeof(int),
                                                                            typeof(TextBoxBehavior),
                                                                            new UIPropertyMetadata(0, NumericDefaultOnEmptyChanged));

        /// <summary>
        /// テキストが空のときの数値のデフォルト値
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [AttachedPropertyBrowsableForType(typeof(TextBox))]
        public static int GetNumericDefaultOnEmpty(DependencyObject obj)
        {
            // Read by NumericOnly_TextChanged whenever the text becomes empty; the registered
            // default is 0, so a box that never sets this property refills with "0".
            return (int)obj.GetValue(NumericDefaultOnEmptyProperty);
        }

        /// <summary>
        /// テキストが空のときの数値のデフォルト値
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [AttachedPropertyBrowsableForType(typeof(TextBox))]
        public static void SetNumericDefaultOnEmpty(DependencyObject obj, int value)
        {
            obj.SetValue(NumericDefaultOnEmptyProperty, value);
        }

        /// <summary>
        /// テキストが空のときの数値のデフォルト値
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="evt"></param>
        private static void NumericDefaultOnEmptyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs evt)
        {
        }

    }
}
