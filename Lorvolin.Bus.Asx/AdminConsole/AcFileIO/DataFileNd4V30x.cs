namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// ND400 V30x 設定ファイルの読み書き
    /// </summary>
    public class DataFileNd4V30x : DataFileNd400
    {
    }
}
