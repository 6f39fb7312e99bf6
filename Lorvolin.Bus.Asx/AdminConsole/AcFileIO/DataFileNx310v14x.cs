namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX310 v14x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx310v14x : DataFileCtrlNx
    {
    }
}
