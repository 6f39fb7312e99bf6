namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NV300 v14x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNv30v14x : DataFileNv300
    {
    }
}
