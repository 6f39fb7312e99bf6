namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NU301 v15x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNu301v15x : DataFileCtrlNx
    {
    }
}
