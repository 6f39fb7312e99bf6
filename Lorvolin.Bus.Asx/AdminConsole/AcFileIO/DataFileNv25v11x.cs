namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NV250 v11x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNv25v11x : DataFileNv300
    {
    }
}
