namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX310 v12x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx310v12x : DataFileCtrlNx
    {
    }
}
