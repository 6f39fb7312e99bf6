namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NV300 v13x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNv30v13x : DataFileNv300
    {
    }
}
