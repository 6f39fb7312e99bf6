namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// ND400 V25x 設定ファイルの読み書き
    /// </summary>
    public class DataFileNd4V25x : DataFileNd400
    {
    }
}
