using System;

namespace Lorvolin.Bus.Asx.Gui.ASMWpfLibrary
{
    /// <summary>
    /// WPFコントロールのログ出力イベント引数
    /// </summary>
    public class OutputLogEventArgs : EventArgs
    {
        /// <summary>
        /// ログを出したクラス名
        /// </summary>
        public string ClassName { get; private set; }

        /// <summary>
        /// ログを出したメソッド名
        /// </summary>
        public string MethodName { get; private set; }

        /// <summary>
        /// メッセージ(無い場合はnull)
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="className">クラス名</param>
        /// <param name="methodName">メソッド名</param>
        /// <param name="message">メッセージ</param>
        public OutputLogEventArgs(string className, string methodName, string message)
        {
            this.ClassName = className;
            this.MethodName = methodName;
            this.Message = message;
        }
    }
}
