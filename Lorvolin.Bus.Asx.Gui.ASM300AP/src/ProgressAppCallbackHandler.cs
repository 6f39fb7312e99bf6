using ProgressbarApp;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    /// <summary>
    /// 起動進捗表示アプリとの双方向チャネルのコールバック受け口
    /// </summary>
    public class ProgressAppCallbackHandler : IProgressAppCallback
    {
    }
}
