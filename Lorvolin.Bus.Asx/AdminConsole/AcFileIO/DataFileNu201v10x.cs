namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NU201 v10x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNu201v10x : DataFileCtrlNx
    {
    }
}
