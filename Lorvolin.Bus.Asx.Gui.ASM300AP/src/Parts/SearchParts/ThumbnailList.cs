/*
 * Lays out a grid of thumbnail cells for search results and rebuilds it from scratch in
 * CreateThumbnailList. RowCount and ColumnCount must be set before that call, because they size
 * the layout. cameraCount only selects the mode (none, a single camera, or several) and is stored
 * in CameraCount. One Prev and one Next button exist for the whole life of the list and are placed
 * into the grid again on every rebuild.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts
{
    /// <summary>
    /// スレッドサムネイル一覧
    /// 複数カメラ: 行ごとに 列0:カメラ名 列2～ColumnCount+1:サムネイル、列1:前ページボタン 列ColumnCount+2:次ページボタン
    /// 1カメラ: 列0:カメラ名 列1:前ページボタン 列2:サムネイル(RowCount×ColumnCount) 列3:次ページボタン
    /// </summary>
    public class ThumbnailList : Grid
    {
        /// <summary>前ページボタン</summary>
        public Button PrevButton { get; private set; }

        /// <summary>次ページボタン</summary>
        public Button NextButton { get; private set; }

        /// <summary>行数(表示するカメラの数)</summary>
        public int RowCount { get; set; }

        /// <summary>列数(1カメラあたりのサムネイルの数)</summary>
        public int ColumnCount { get; set; }

        /// <summary>検索対象のカメラ数</summary>
        public int CameraCount { get; set; }

        /// <summary>サムネイルを並べるグリッド</summary>
        public ThumbnailList ThumbanilListGrid
        {
            // Returns the list itself; there is no separate inner grid behind this property.
            get { return this; }
        }

        public ThumbnailList()
        {
            // Created once, so handlers attached to these buttons stay in place across every
            // rebuild, since the same instances are added again.
            PrevButton = new Button { Content = "<" };
            NextButton = new Button { Content = ">" };
        }

        /// <summary>
        /// カメラ数に合わせてサムネイルのグリッドを作る
        /// </summary>
        /// <param name="cameraCount">検索対象のカメラ数</param>
        public void CreateThumbnailList(int cameraCount)
        {
            CameraCount = cameraCount;
            // Clearing Children first also detaches the reused buttons. WPF would refuse to add
            // them again while this grid was still their parent.
            Children.Clear();
            RowDefinitions.Clear();
            ColumnDefinitions.Clear();
            // Zero cameras leave an empty grid with no rows, no columns and no buttons.
            if (cameraCount == 0)
            {
                return;
            }

            // A single camera gets one row: name, Prev, a star-sized inner grid of RowCount by
            // ColumnCount parts, and Next. For example, RowCount 2 and ColumnCount 4 give 8 parts.
            if (cameraCount == 1)
            {
                ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                AddCell(NewCameraName(), 0, 0);
                AddCell(PrevButton, 0, 1);
                Grid inner = new Grid();
                for (int r = 0; r < RowCount; r++)
                {
                    inner.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                }
                for (int c = 0; c < ColumnCount; c++)
                {
                    inner.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                }
                for (int r = 0; r < RowCount; r++)
                {
                    for (int c = 0; c < ColumnCount; c++)
                    {
                        ThumbnailListPart part = new ThumbnailListPart();
                        SetRow(part, r);
                        SetColumn(part, c);
                        inner.Children.Add(part);
                    }
                }
                AddCell(inner, 0, 2);
                AddCell(NextButton, 0, 3);
                return;
            }

            // With several cameras the grid has RowCount rows, not cameraCount rows, and
            // ColumnCount + 3 columns. For example, ColumnCount 4 gives 7 columns: name at 0, Prev
            // at 1, thumbnails at 2 to 5, and Next at 6.
            for (int r = 0; r < RowCount; r++)
            {
                RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            }
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            for (int c = 0; c < ColumnCount; c++)
            {
                ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            }
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            for (int r = 0; r < RowCount; r++)
            {
                AddCell(NewCameraName(), r, 0);
                for (int c = 0; c < ColumnCount; c++)
                {
                    AddCell(new ThumbnailListPart(), r, c + 2);
                }
            }
            AddCell(PrevButton, 0, 1);
            // Prev and Next each span every row, so each button sits once beside the whole block.
            SetRowSpan(PrevButton, RowCount);
            AddCell(NextButton, 0, ColumnCount + 2);
            SetRowSpan(NextButton, RowCount);
        }

        /// <summary>
        /// カメラ名の欄(BorderにTextBlock)
        /// </summary>
        private static Border NewCameraName()
        {
            // The name box is a fixed 80 wide with wrapping, so long names break into lines
            // instead of widening column 0.
            return new Border { Child = new TextBlock { TextWrapping = TextWrapping.Wrap }, Width = 80 };
        }

        /// <summary>
        /// Resets RowSpan to 1 because the reused buttons may still carry the span from an earlier
        /// multi-camera layout.
        /// </summary>
        private void AddCell(UIElement element, int row, int column)
        {
            SetRow(element, row);
            SetColumn(element, column);
            SetRowSpan(element, 1);
            Children.Add(element);
        }
    }
}
