namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// ND400 V33x 設定ファイルの読み書き
    /// </summary>
    public class DataFileNd4V33x : DataFileNd400
    {
    }
}
