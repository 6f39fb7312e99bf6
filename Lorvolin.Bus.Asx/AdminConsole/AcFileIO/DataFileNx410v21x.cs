namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX410 v21x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx410v21x : DataFileCtrlNx
    {
    }
}
