namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX410 v11x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx410v11x : DataFileCtrlNx
    {
    }
}
