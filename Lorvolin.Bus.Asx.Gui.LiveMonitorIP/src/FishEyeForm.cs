/*
 * Shows a fish-eye image in a small tool window and draws a numbered circle over each crop center
 * held in _cropInfo, so the user can pick a crop by clicking its circle and move it by dragging.
 * The owner fills the markers with ClearCropInfo and AddCropInfo, sets Image and calls
 * UpdateImage. The mouse handlers then update _cropInfo and report through SelectAreaChanged,
 * CropAreaMoving and CropAreaMoved, with positions in picture-box client coordinates.
 * MovingCropNumber is the shared drag state: MouseDown sets it, MouseMove acts only while it is
 * nonzero, and MouseUp clears it. Window size and location are applied once at Load, so the size
 * and location properties must be set before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// 魚眼切出制御フォーム
    /// 魚眼画像の上に切出位置を表示し、クリックで切出を選択、ドラッグで切出位置を移動する
    /// </summary>
    public class FishEyeForm : Form
    {
        #region 定数
        /// <summary>切出位置マーカーの半径</summary>
        private const int MARKER_RADIUS = 10;
        /// <summary>サイズ切替状態：最大</summary>
        private const int SIZE_MAX = -1;
        /// <summary>サイズ切替状態：最小</summary>
        private const int SIZE_MIN = 1;
        #endregion 定数

        #region イベント
        /// <summary>
        /// 魚眼切出制御イベント引数（位置は画像エリア上の座標）
        /// </summary>
        public class FishEyeControlEventArgs : EventArgs
        {
            /// <summary>
            /// Carries the crop number with the mouse position that raised the event; for a
            /// selection this is the click point, not the marker center.
            /// </summary>
            public FishEyeControlEventArgs(int cropNumber, int x, int y)
            {
                CropNumber = cropNumber;
                X = x;
                Y = y;
            }

            /// <summary>切出番号</summary>
            public int CropNumber { get; private set; }
            /// <summary>X座標</summary>
            public int X { get; private set; }
            /// <summary>Y座標</summary>
            public int Y { get; private set; }
        }

        /// <summary>
        /// The three handler types share one signature, so a method written for one can be attached
        /// to the others.
        /// </summary>
        public delegate void SelectAreaChangedEventHandler(object sender, FishEyeControlEventArgs e);
        public delegate void CropAreaMovingEventHandler(object sender, FishEyeControlEventArgs e);
        public delegate void CropAreaMovedEventHandler(object sender, FishEyeControlEventArgs e);

        /// <summary>選択切出変更</summary>
        public event SelectAreaChangedEventHandler SelectAreaChanged;
        /// <summary>切出位置移動中</summary>
        public event CropAreaMovingEventHandler CropAreaMoving;
        /// <summary>切出位置移動完了</summary>
        public event CropAreaMovedEventHandler CropAreaMoved;
        #endregion イベント

        private readonly PictureBox _picture = new PictureBox();
        /// <summary>
        /// Maps crop number to marker center; the indexer replaces an existing entry, so each
        /// number has at most one marker.
        /// </summary>
        private readonly Dictionary<int, Point> _cropInfo = new Dictionary<int, Point>();
        /// <summary>
        /// Used only at Load to scale the fallback window size; zero or a negative value counts as
        /// 1.
        /// </summary>
        private readonly float _controlScale;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="controlScale">表示倍率</param>
        public FishEyeForm(float controlScale)
        {
            _controlScale = controlScale;
            // A fixed tool window cannot be resized by the user, so the client size set at Load
            // stays as it is.
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            // Manual start position is needed for the Location assigned at Load to take effect.
            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;
            _picture.Dock = DockStyle.Fill;
            // The image is stretched to the client area, so marker coordinates are client pixels,
            // not source image pixels.
            _picture.SizeMode = PictureBoxSizeMode.StretchImage;
            _picture.BackColor = Color.Black;
            // Handlers go on the picture box rather than the form, so markers are drawn over the
            // image and mouse positions arrive relative to the image area.
            _picture.Paint += Picture_Paint;
            _picture.MouseDown += Picture_MouseDown;
            _picture.MouseMove += Picture_MouseMove;
            _picture.MouseUp += Picture_MouseUp;
            this.Controls.Add(_picture);
            this.Load += FishEyeForm_Load;
        }

        #region プロパティ
        /// <summary>対象の画面位置</summary>
        public int SelectPositon { get; set; }
        /// <summary>選択中の切出番号</summary>
        public int SelectedCropNumber { get; set; }
        /// <summary>移動中の切出番号（0:移動なし）</summary>
        public int MovingCropNumber { get; private set; }
        /// <summary>表示画像</summary>
        public Image Image { get; set; }
        /// <summary>画像エリアサイズ（設定値）</summary>
        public int ImageAreaSizeXML { get; set; }
        /// <summary>画像エリアサイズ（最大）</summary>
        public int ImageAreaSizeMaxXML { get; set; }
        /// <summary>画像エリアサイズ（最小）</summary>
        public int ImageAreaSizeMinXML { get; set; }
        /// <summary>前回表示位置</summary>
        public Point LastControlPoint { get; set; }
        /// <summary>前回のサイズ切替状態（-1:最大　0：未操作　1：最小）</summary>
        public int LastControlSize { get; set; }
        /// <summary>現在のサイズ切替状態</summary>
        public int ImageAreaSizeCurrent
        {
            // Returns the same value as LastControlSize: -1 largest, 0 untouched, 1 smallest.
            get { return LastControlSize; }
        }
        /// <summary>画像エリアサイズ</summary>
        public Size ImageAreaSize
        {
            get { return _picture.ClientSize; }
        }
        #endregion プロパティ

        /// <summary>
        /// 切出位置情報のクリア
        /// </summary>
        public void ClearCropInfo()
        {
            _cropInfo.Clear();
        }

        /// <summary>
        /// 切出位置情報の追加
        /// </summary>
        /// <param name="number">切出番号（1～）</param>
        /// <param name="location">画像エリア上の切出中心位置</param>
        public void AddCropInfo(int number, Point location)
        {
            // Numbers start at 1 because HitCrop uses 0 for no hit, so a marker stored under 0
            // could never be selected.
            _cropInfo[number] = location;
        }

        /// <summary>
        /// 画像の更新
        /// </summary>
        public void UpdateImage()
        {
            _picture.Image = this.Image;
            // Invalidate forces a repaint so the markers are drawn again over the new image.
            _picture.Invalidate();
        }

        private void FishEyeForm_Load(object sender, EventArgs e)
        {
            // The size state picks the stored largest or smallest size, each only when it is
            // positive; for example LastControlSize -1 with ImageAreaSizeMaxXML 0 falls back to
            // ImageAreaSizeXML.
            int size = ImageAreaSizeXML;
            if (LastControlSize == SIZE_MAX && ImageAreaSizeMaxXML > 0)
            {
                size = ImageAreaSizeMaxXML;
            }
            else if (LastControlSize == SIZE_MIN && ImageAreaSizeMinXML > 0)
            {
                size = ImageAreaSizeMinXML;
            }
            if (size <= 0)
            {
                // With no positive size the window is 333 times the control scale: a scale of 1.5
                // gives (int)499.5 = 499, so a 499 by 499 client area.
                size = (int)(333 * (_controlScale > 0 ? _controlScale : 1F));
            }
            this.ClientSize = new Size(size, size);
            this.Location = LastControlPoint;
        }

        private void Picture_Paint(object sender, PaintEventArgs e)
        {
            foreach (KeyValuePair<int, Point> crop in _cropInfo)
            {
                // The selected crop is drawn red and the others yellow; the pen and brush are
                // disposed after each marker.
                Color color = crop.Key == SelectedCropNumber ? Color.Red : Color.Yellow;
                using (Pen pen = new Pen(color, 2))
                using (Brush brush = new SolidBrush(color))
                {
                    // The square around the center bounds the circle: center (100,100) gives a 20
                    // by 20 box from (90,90), and the number is drawn at its top-right corner
                    // (110,90).
                    Rectangle rect = new Rectangle(crop.Value.X - MARKER_RADIUS, crop.Value.Y - MARKER_RADIUS, MARKER_RADIUS * 2, MARKER_RADIUS * 2);
                    e.Graphics.DrawEllipse(pen, rect);
                    e.Graphics.DrawString(crop.Key.ToString(), this.Font, brush, rect.Right, rect.Top);
                }
            }
        }

        /// <summary>
        /// 位置にある切出番号（0:なし）
        /// </summary>
        private int HitCrop(Point point)
        {
            // Returns the first marker in dictionary order whose circle contains the point, so
            // where circles overlap only one number is reported.
            foreach (KeyValuePair<int, Point> crop in _cropInfo)
            {
                int dx = point.X - crop.Value.X;
                int dy = point.Y - crop.Value.Y;
                // Squared distance is compared with the squared radius to avoid a square root:
                // marker (100,100) and click (106,108) give 36+64 = 100, which equals 100 and
                // counts as a hit.
                if (dx * dx + dy * dy <= MARKER_RADIUS * MARKER_RADIUS)
                {
                    return crop.Key;
                }
            }
            return 0;
        }

        private void Picture_MouseDown(object sender, MouseEventArgs e)
        {
            // A press outside every marker is ignored and starts no drag.
            int number = HitCrop(e.Location);
            if (number == 0)
            {
                return;
            }
            APLog.Print("FishEyeForm", APLog.LogLevel.Info, "crop " + number + " selected");
            // The selection event fires only when the choice changes; pressing the already
            // selected marker only starts a drag.
            if (number != SelectedCropNumber)
            {
                SelectedCropNumber = number;
                SelectAreaChanged?.Invoke(this, new FishEyeControlEventArgs(number, e.X, e.Y));
            }
            // A press on any marker starts a drag, and the repaint shows the new selection color.
            MovingCropNumber = number;
            _picture.Invalidate();
        }

        private void Picture_MouseMove(object sender, MouseEventArgs e)
        {
            if (MovingCropNumber == 0)
            {
                return;
            }
            // The marker center jumps to the cursor rather than keeping the grab offset, and every
            // move during the drag raises CropAreaMoving.
            _cropInfo[MovingCropNumber] = e.Location;
            _picture.Invalidate();
            CropAreaMoving?.Invoke(this, new FishEyeControlEventArgs(MovingCropNumber, e.X, e.Y));
        }

        private void Picture_MouseUp(object sender, MouseEventArgs e)
        {
            if (MovingCropNumber == 0)
            {
                return;
            }
            // The number is copied and the drag state cleared before CropAreaMoved runs, so
            // handlers already see MovingCropNumber as 0.
            int number = MovingCropNumber;
            _cropInfo[number] = e.Location;
            MovingCropNumber = 0;
            CropAreaMoved?.Invoke(this, new FishEyeControlEventArgs(number, e.X, e.Y));
        }
    }
}
