namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// ND400 V12x 設定ファイルの読み書き
    /// </summary>
    public class DataFileNd4V12x : DataFileNd400
    {
    }
}
