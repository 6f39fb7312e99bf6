namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// ND400 V20x 設定ファイルの読み書き
    /// </summary>
    public class DataFileNd4V20x : DataFileNd400
    {
    }
}
