namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NU301 v16x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNu301v16x : DataFileCtrlNx
    {
    }
}
