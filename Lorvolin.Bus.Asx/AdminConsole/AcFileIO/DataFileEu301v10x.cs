namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// EU301 v10x 設定ファイルの読み込み
    /// </summary>
    public class DataFileEu301v10x : DataFileCtrlNuEHL
    {
    }
}
