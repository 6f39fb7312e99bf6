using System.ServiceModel;

namespace ProgressbarApp
{
    /// <summary>
    /// 起動進捗表示アプリ(ProgressbarApp.exe)の操作契約。運用アプリ(ProgressbarClient)が名前付きパイプで呼び出す。
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IProgressAppCallback))]
    public interface IProgressApp
    {
        /// <summary>進捗ウィンドウを表示する</summary>
        [OperationContract(IsOneWay = true)]
        void Show();

        /// <summary>進捗ウィンドウを隠す</summary>
        [OperationContract(IsOneWay = true)]
        void Hide();

        /// <summary>進捗ウィンドウを閉じる</summary>
        [OperationContract(IsOneWay = true)]
        void Close();

        /// <summary>メッセージ(null は変更なし)と進捗値(-1 は変更なし)を設定する</summary>
        [OperationContract(IsOneWay = true)]
        void SetProgress(string message, int progValue);

        /// <summary>進捗ウィンドウの表示位置を設定する</summary>
        [OperationContract(IsOneWay = true)]
        void TopLeft(int top, int left);
    }
}
