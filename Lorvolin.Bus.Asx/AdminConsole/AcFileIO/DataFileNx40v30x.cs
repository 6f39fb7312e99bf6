namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX400 v30x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx40v30x : DataFileCtrlNx
    {
    }
}
