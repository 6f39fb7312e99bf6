/*
 * Shows an image in a window titled with the equipment name, camera name and display time, and
 * prints that image on one page under the same title. The constructor builds the title, sizes and
 * lays out the window, and attaches the page handler to the form's single PrintDocument. The Print
 * button binds that document to a PrintDialog. When the user confirms, each page draws the title
 * and then the image scaled to fit the margins.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    /// <summary>
    /// 印刷フォーム：選択エリアの画像を、機器名・カメラ名・日時を添えて印刷する
    /// </summary>
    public class PrintForm : Form
    {
        private readonly Image _image;
        private readonly string _title;
        private readonly PictureBox _picture = new PictureBox();
        private readonly Button _printButton = new Button();
        private readonly Button _closeButton = new Button();
        private readonly PrintDocument _document = new PrintDocument();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="image">印刷する画像</param>
        /// <param name="equipmentName">機器名</param>
        /// <param name="cameraName">カメラ名</param>
        /// <param name="dispDateTime">画像の日時(表示用)</param>
        /// <param name="equipmentId">機器ID</param>
        /// <param name="cameraId">カメラID</param>
        /// <param name="scale">表示倍率</param>
        /// <param name="cu">コントローラーからの操作</param>
        public PrintForm(Image image, string equipmentName, string cameraName, string dispDateTime, int equipmentId, int cameraId, float scale, bool cu)
        {
            _image = image;
            // The joined title is used both as the window caption and as the printed heading.
            _title = equipmentName + " " + cameraName + " " + dispDateTime;
            APLog.Print("PrintForm", APLog.LogLevel.Info, "PrintForm() equipmentId=" + equipmentId + " cameraId=" + cameraId + " cu=" + cu);

            Text = _title;
            StartPosition = FormStartPosition.CenterParent;
            // A scale below 1 is clamped to 1, so the window is never smaller than 640x520; for
            // example, scale 1.5 gives 960x780.
            ClientSize = new Size((int)(640 * Math.Max(scale, 1f)), (int)(520 * Math.Max(scale, 1f)));
            _picture.Image = image;
            _picture.SizeMode = PictureBoxSizeMode.Zoom;
            _picture.Dock = DockStyle.Top;
            // The bottom 40 pixels stay free for the buttons, which sit 34 pixels above the bottom
            // edge.
            _picture.Height = ClientSize.Height - 40;
            _printButton.Text = "Print";
            _printButton.SetBounds(ClientSize.Width - 180, ClientSize.Height - 34, 80, 28);
            _printButton.Click += PrintButton_Click;
            _closeButton.Text = "Close";
            _closeButton.SetBounds(ClientSize.Width - 90, ClientSize.Height - 34, 80, 28);
            _closeButton.Click += (s, e) => Close();
            Controls.Add(_picture);
            Controls.Add(_printButton);
            Controls.Add(_closeButton);
            _document.PrintPage += Document_PrintPage;
        }

        private void PrintButton_Click(object sender, EventArgs e)
        {
            using (PrintDialog dialog = new PrintDialog())
            {
                dialog.Document = _document;
                // Printing happens only on OK; the dialog applies the chosen printer settings to
                // _document first.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    _document.Print();
                }
            }
        }

        /// <summary>
        /// 1ページに表題と画像(用紙の幅に合わせて縦横比を保つ)を描く
        /// </summary>
        private void Document_PrintPage(object sender, PrintPageEventArgs e)
        {
            Rectangle bounds = e.MarginBounds;
            using (Font font = new Font(FontFamily.GenericSansSerif, 10f))
            {
                e.Graphics.DrawString(_title, font, Brushes.Black, bounds.Left, bounds.Top);
                // The image starts 8 pixels below the title's line height.
                int top = bounds.Top + (int)font.GetHeight(e.Graphics) + 8;
                if (_image != null)
                {
                    // The smaller ratio fits both dimensions and keeps the aspect ratio; for
                    // example, a 650-wide, 900-high area with a 1300x600 image gives ratios 0.5
                    // and 1.5, so it is drawn at 650x300.
                    float rate = Math.Min((float)bounds.Width / _image.Width, (float)(bounds.Bottom - top) / _image.Height);
                    e.Graphics.DrawImage(_image, bounds.Left, top, _image.Width * rate, _image.Height * rate);
                }
            }
            // Every print job is exactly one page.
            e.HasMorePages = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _document.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
