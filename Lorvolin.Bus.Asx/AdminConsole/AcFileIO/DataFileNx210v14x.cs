namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX210 v14x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx210v14x : DataFileCtrlNx
    {
    }
}
