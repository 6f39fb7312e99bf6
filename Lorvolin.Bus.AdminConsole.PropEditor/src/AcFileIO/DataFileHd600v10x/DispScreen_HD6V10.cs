/*
 * Screen split layouts, numbered 0 to 12 in declaration order, so each value serves as the index
 * of that screen's display properties.
 */
namespace Lorvolin.Bus.AdminConsole.AcFileIO.DataFileHd600v10x
{
    /// <summary>
    /// HD600 Ver1.0x の画面分割種別（表示設定の画面ごとのプロパティ添字）
    /// </summary>
    public enum DispScreen_HD6V10
    {
        A4画面 = 0,
        B4変形画面1,
        C4変形画面2,
        D4変形画面3,
        WD4変形画面1,
        WD7変形画面,
        H8画面,
        A9変形画面,
        B9変形画面,
        WD9変形画面,
        A12変形画面,
        B12変形画面,
        H16画面,
    }
}
