namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// ND400 V51x 設定ファイルの読み書き
    /// </summary>
    public class DataFileNd4V51x : DataFileNd400
    {
    }
}
