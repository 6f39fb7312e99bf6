namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// ND400 V41x 設定ファイルの読み書き
    /// </summary>
    public class DataFileNd4V41x : DataFileNd400
    {
    }
}
