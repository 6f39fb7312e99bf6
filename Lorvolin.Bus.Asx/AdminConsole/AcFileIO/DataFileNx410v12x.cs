namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX410 v12x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx410v12x : DataFileCtrlNx
    {
    }
}
