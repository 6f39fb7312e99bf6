using System.ServiceModel;

namespace ProgressbarApp
{
    /// <summary>
    /// 起動進捗表示アプリから運用アプリへのコールバック契約(運用アプリが受ける通知はない)。
    /// </summary>
    [ServiceContract]
    public interface IProgressAppCallback
    {
    }
}
