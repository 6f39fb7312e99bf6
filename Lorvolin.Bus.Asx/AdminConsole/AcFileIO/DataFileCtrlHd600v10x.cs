namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// HD600 v10x 設定ファイルの読み書き
    /// </summary>
    public class DataFileCtrlHd600v10x : DataFileCtrl
    {
    }
}
