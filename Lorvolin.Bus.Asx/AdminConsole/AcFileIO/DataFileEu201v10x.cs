namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// EU201 v10x 設定ファイルの読み込み
    /// </summary>
    public class DataFileEu201v10x : DataFileCtrlNuEHL
    {
    }
}
