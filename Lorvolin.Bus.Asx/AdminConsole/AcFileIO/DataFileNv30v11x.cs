namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NV300 v11x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNv30v11x : DataFileNv300
    {
    }
}
