namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// EU101 v10x 設定ファイルの読み込み
    /// </summary>
    public class DataFileEu101v10x : DataFileCtrlNuEHL
    {
    }
}
