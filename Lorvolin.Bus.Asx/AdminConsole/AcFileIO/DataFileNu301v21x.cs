namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NU301 v21x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNu301v21x : DataFileCtrlNx
    {
    }
}
