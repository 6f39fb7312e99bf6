/*
 * Adapts two delegates to ICommand for binding. CanExecute calls the optional predicate, Execute
 * runs the action, and both ignore the command parameter.
 */
using System;
using System.Windows.Input;

namespace Lorvolin.Bus.Asx.FW.WPFUtilities.Commands
{
    /// <summary>
    /// 実行処理と実行可否判定を委譲するコマンド
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        /// <summary>
        /// 実行可否の変更通知
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="execute">実行処理</param>
        /// <param name="canExecute">実行可否判定</param>
        public DelegateCommand(Action execute, Func<bool> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            // A null predicate makes the command always executable.
            return _canExecute == null || _canExecute();
        }

        public void Execute(object parameter)
        {
            _execute();
        }

        /// <summary>
        /// 実行可否の再評価を通知する
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            // Bound controls re-query CanExecute only when this is raised, so callers must call it
            // whenever the predicate's inputs change.
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
