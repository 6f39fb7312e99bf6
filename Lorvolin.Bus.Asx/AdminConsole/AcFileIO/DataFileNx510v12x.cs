namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX510 v12x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx510v12x : DataFileCtrlNx
    {
    }
}
