namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NV250 v14x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNv25v14x : DataFileNv300
    {
    }
}
