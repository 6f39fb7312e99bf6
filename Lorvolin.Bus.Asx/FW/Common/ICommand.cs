namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// 機器コマンド（機器コンポーネントが実装し、CommandInfo.Commandとして各機能のインターフェースへキャストして使う）
    /// </summary>
    public interface ICommand
    {
    }
}
