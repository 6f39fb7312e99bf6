namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// ND400 V24x 設定ファイルの読み書き
    /// </summary>
    public class DataFileNd4V24x : DataFileNd400
    {
    }
}
