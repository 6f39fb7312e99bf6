namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// ND400 V43x 設定ファイルの読み書き
    /// </summary>
    public class DataFileNd4V43x : DataFileNd400
    {
    }
}
