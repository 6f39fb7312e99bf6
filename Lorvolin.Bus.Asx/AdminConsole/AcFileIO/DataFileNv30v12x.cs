namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NV300 v12x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNv30v12x : DataFileNv300
    {
    }
}
