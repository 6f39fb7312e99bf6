namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// ND400 V22x 設定ファイルの読み書き
    /// </summary>
    public class DataFileNd4V22x : DataFileNd400
    {
    }
}
