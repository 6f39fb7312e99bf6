namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX210 v21x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx210v21x : DataFileCtrlNx
    {
    }
}
