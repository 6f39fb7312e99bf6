namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NV250 v10x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNv25v10x : DataFileNv300
    {
    }
}
