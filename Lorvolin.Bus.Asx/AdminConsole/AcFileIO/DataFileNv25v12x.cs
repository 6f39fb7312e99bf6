namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NV250 v12x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNv25v12x : DataFileNv300
    {
    }
}
