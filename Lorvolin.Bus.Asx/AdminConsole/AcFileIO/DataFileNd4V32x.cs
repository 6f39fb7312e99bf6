namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// ND400 V32x 設定ファイルの読み書き
    /// </summary>
    public class DataFileNd4V32x : DataFileNd400
    {
    }
}
