namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// ND400 V10x 設定ファイルの読み書き
    /// </summary>
    public class DataFileNd4V10x : DataFileNd400
    {
    }
}
