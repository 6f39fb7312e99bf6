namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NV250 v13x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNv25v13x : DataFileNv300
    {
    }
}
