namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX510 v13x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx510v13x : DataFileCtrlNx
    {
    }
}
