namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// EU 系 設定ファイルの読み込み
    /// </summary>
    public class DataFileCtrlNuEHL : DataFileCtrlNx
    {
    }
}
