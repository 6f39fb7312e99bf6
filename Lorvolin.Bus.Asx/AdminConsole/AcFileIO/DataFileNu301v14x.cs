namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NU301 v14x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNu301v14x : DataFileCtrlNx
    {
    }
}
