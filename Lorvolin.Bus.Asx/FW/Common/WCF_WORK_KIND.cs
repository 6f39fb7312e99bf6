/*
 * Numbers the shared work areas used over WCF: 0 is the main window's operation tab, and 1 to 4
 * are the operation tab groups.
 */
namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// WCF の作業用共有メモリの種類（操作タブのグループ番号。0 はメインウィンドウの操作タブ）
    /// </summary>
    public enum WCF_WORK_KIND
    {
        OperationMain = 0,
        OperationMain1 = 1,
        OperationMain2 = 2,
        OperationMain3 = 3,
        OperationMain4 = 4,
    }
}
