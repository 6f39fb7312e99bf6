/*
 * Orders camera-number grid rows by putting each row into a rank, then comparing the ranks. Rows
 * flagged IsNotEdit rank 3, rows with an empty display number rank 2, and all other rows rank 1.
 * Two rank-1 rows are compared by their numeric CameraNum instead. The result is multiplied by +1
 * or −1 according to the direction fixed at construction, so one instance sorts in one direction
 * only; a new instance is needed to reverse the order.
 */
using System.Windows.Controls;
using System.Collections;
using System.ComponentModel;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// データグリッドのカメラ番号列を昇順、降順ソートする比較クラス
    /// </summary>
    public class ExternalCameraNumNaturalComparer : IComparer
    {
        /// <summary>
        /// ソート方向を表す
        /// </summary>
        private ListSortDirection _direction;

        /// <summary>
        /// 比較クラスのコンストラクタ
        /// </summary>
        /// <param name="direction">ソート方向</param>
        public ExternalCameraNumNaturalComparer(ListSortDirection direction)
        {
            _direction = direction;
        }

        /// <summary>
        /// データグリッドのカメラ番号列を比較する
        /// </summary>
        /// <param name="origin">比較元の行</param>
        /// <param name="destination">比較先の行</param>
        /// <returns>比較結果</returns>
        public int Compare(object origin, object destination)
        {
            int sortDirection;
            // The sign is applied to the final difference, so descending order simply negates
            // every comparison result, including the rank comparisons.
            if (_direction == ListSortDirection.Ascending)
            {
                sortDirection = 1;
            }
            else
            {
                sortDirection = -1;
            }
            
            // Both arguments must be ExternalCameraListViewModel rows; any other object makes the
            // cast throw InvalidCastException.
            ExternalCameraListViewModel item1 = (ExternalCameraListViewModel)origin;
            ExternalCameraListViewModel item2 = (ExternalCameraListViewModel)destination;

            int item1Attr;
            int item2Attr;

            // 赤色の文字のものに3を設定
            if (item1.IsNotEdit)
            {
                item1Attr = 3;
            }
            // 未入力のものに2を設定
            else if (item1.DispCameraNum == string.Empty)
            {
                item1Attr = 2;
            }
            // 正常のものに1を設定
            else
            {
                item1Attr = 1;
            }

            // 赤色の文字のものに3を設定
            if (item2.IsNotEdit)
            {
                item2Attr = 3;
            }
            // 未入力のものに2を設定
            else if (item2.DispCameraNum == string.Empty)
            {
                item2Attr = 2;
            }
            // 正常のものに1を設定
            else
            {
                item2Attr = 1;
            }

            // 優先度の順位でソートする
            // 正常なもの同士はカメラ番号で比較する
            if (item1Attr == 1 && item2Attr == 1)
            {
                // Only two valid rows are compared numerically; a valid row against a flagged or
                // blank row keeps the rank values, so 1 − 3 or 1 − 2 decides the order.
                item1Attr = item1.CameraNum;
                item2Attr = item2.CameraNum;
            }

            // Worked example, ascending: a valid row (rank 1) against a blank row (rank 2) gives 1
            // × (1 − 2) = −1, so valid rows come first, then blanks, then flagged rows. Rows
            // numbered 7 and 3 give 1 × (7 − 3) = 4, so 3 comes before 7. Descending negates both
            // results.
            return sortDirection * (item1Attr - item2Attr);
        }
    }

}
