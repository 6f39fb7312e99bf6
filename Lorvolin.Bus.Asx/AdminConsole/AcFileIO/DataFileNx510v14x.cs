namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX510 v14x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx510v14x : DataFileCtrlNx
    {
    }
}
