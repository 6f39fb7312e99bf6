/*
 * Wraps two delegates as a WPF ICommand for audio file list row buttons. Execute passes the
 * command parameter to the action, and CanExecute asks the predicate, treating a missing predicate
 * as always allowed.
 */
using System;
using System.Windows.Input;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Commands
{
    /// <summary>
    /// 音声ファイル一覧の行ボタン(登録、再生、停止、削除)のコマンド
    /// </summary>
    public class AudioFileCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="execute">実行処理(引数はコマンドパラメータ)</param>
        /// <param name="canExecute">実行可否判定(null は常に実行可)</param>
        public AudioFileCommand(Action<object> execute, Predicate<object> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            // Short-circuits on null, so the predicate is called only when one was given.
            return _canExecute == null || _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            // Does not check CanExecute itself; WPF command sources check it before invoking.
            _execute(parameter);
        }
    }
}
