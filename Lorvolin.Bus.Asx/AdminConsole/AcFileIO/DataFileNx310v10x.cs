namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX310 v10x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx310v10x : DataFileCtrlNx
    {
    }
}
