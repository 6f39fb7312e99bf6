namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NV300 v10x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNv30v10x : DataFileNv300
    {
    }
}
