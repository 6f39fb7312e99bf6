namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// ND400 V21x 設定ファイルの読み書き
    /// </summary>
    public class DataFileNd4V21x : DataFileNd400
    {
    }
}
