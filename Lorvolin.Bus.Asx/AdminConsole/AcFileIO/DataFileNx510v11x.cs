namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX510 v11x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx510v11x : DataFileCtrlNx
    {
    }
}
