namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX310 v21x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx310v21x : DataFileCtrlNx
    {
    }
}
