namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// ND400 V31x 設定ファイルの読み書き
    /// </summary>
    public class DataFileNd4V31x : DataFileNd400
    {
    }
}
