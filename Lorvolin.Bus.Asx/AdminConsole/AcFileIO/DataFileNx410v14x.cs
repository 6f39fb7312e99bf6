namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX410 v14x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx410v14x : DataFileCtrlNx
    {
    }
}
