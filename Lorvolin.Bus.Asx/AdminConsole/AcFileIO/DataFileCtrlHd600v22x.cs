namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// HD600 v22x 設定ファイルの読み書き
    /// </summary>
    public class DataFileCtrlHd600v22x : DataFileCtrl
    {
    }
}
