/*
 * Detail window for one visibility enhancement user setting. It shows the unprocessed and
 * processed images side by side, with a Save button under the processed one. The work that reaches
 * the device is passed in as delegates. Image sending starts when the window loads and stops when
 * it closes, and frames come in through SetImage. ControlEnable disables the whole window and
 * records the state in ControlEnableFlg so other code can check it.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// 可視性向上処理の詳細設定画面（ユーザー設定）
    /// 処理前と処理後の画像を並べて表示する。
    /// </summary>
    public class VisibilityEnhancement : Window
    {
        /// <summary>画像の送信を始める</summary>
        private readonly Action _startSendImage;
        /// <summary>画像の送信を止める</summary>
        private readonly Action _stopSendImage;
        /// <summary>可視性向上の設定を送る</summary>
        private readonly Action<EnhancementInfo, bool> _setVisibilityEnhancement;
        /// <summary>可視性向上を解除する</summary>
        private readonly Action _clearVisibilityEnhancement;
        /// <summary>除外範囲を設定する</summary>
        private readonly Action<Point, Point> _setEnhancementExclusionArea;
        /// <summary>除外範囲を解除する</summary>
        private readonly Action _clearEnhancementExclusionArea;
        /// <summary>可視性向上の設定を保持する</summary>
        private readonly Action<EnhancementInfo> _setEnhancementInfo;
        /// <summary>ユーザー設定の番号(0～3)</summary>
        private readonly int _userSelectNo;

        /// <summary>処理前の画像</summary>
        private readonly Image _beforeImage = new Image();
        /// <summary>処理後の画像</summary>
        private readonly Image _afterImage = new Image();
        /// <summary>保存ボタン</summary>
        private readonly Button _saveButton = new Button();

        /// <summary>
        /// 操作できる状態か
        /// </summary>
        public bool ControlEnableFlg { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VisibilityEnhancement(Action startSendImage, Action stopSendImage, Action<EnhancementInfo, bool> setVisibilityEnhancement, Action clearVisibilityEnhancement,
            Action<Point, Point> setEnhancementExclusionArea, Action clearEnhancementExclusionArea, Action<EnhancementInfo> setEnhancementInfo, int userSelectNo)
        {
            _startSendImage = startSendImage;
            _stopSendImage = stopSendImage;
            _setVisibilityEnhancement = setVisibilityEnhancement;
            _clearVisibilityEnhancement = clearVisibilityEnhancement;
            _setEnhancementExclusionArea = setEnhancementExclusionArea;
            _clearEnhancementExclusionArea = clearEnhancementExclusionArea;
            _setEnhancementInfo = setEnhancementInfo;
            _userSelectNo = userSelectNo;
            this.Title = "Visibility Enhancement";
            this.Width = 1000;
            this.Height = 480;
            // Starts enabled; inside this class only ControlEnable changes it afterwards.
            this.ControlEnableFlg = true;

            // Two equal columns hold the before and after images in the first row. The second row
            // sizes itself to the Save button, which sits under the after image.
            Grid grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.RowDefinitions.Add(new RowDefinition());
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            // The before image keeps the default column 0 and row 0, so only the after image and
            // the button need explicit positions.
            Grid.SetColumn(_afterImage, 1);
            _saveButton.Content = "Save";
            Grid.SetRow(_saveButton, 1);
            Grid.SetColumn(_saveButton, 1);
            grid.Children.Add(_beforeImage);
            grid.Children.Add(_afterImage);
            grid.Children.Add(_saveButton);
            this.Content = grid;

            // 表示中は画像を送らせる
            this.Loaded += (s, e) => _startSendImage?.Invoke();
            // Paired with the Loaded handler so sending stops when the window closes; the
            // null-conditional call allows a null delegate.
            this.Closed += (s, e) => _stopSendImage?.Invoke();
        }

        /// <summary>
        /// 処理前と処理後の画像を表示する
        /// </summary>
        /// <param name="beforeImage">処理前の画像(JPEG等)</param>
        /// <param name="afterImage">処理後の画像(JPEG等)</param>
        public void SetImage(byte[] beforeImage, byte[] afterImage)
        {
            // Each side is converted on its own, so a null or empty array clears only that image
            // and the other one still updates.
            _beforeImage.Source = ToBitmap(beforeImage);
            _afterImage.Source = ToBitmap(afterImage);
        }

        /// <summary>
        /// 保存ボタンの有効・無効を切り替える
        /// </summary>
        public void ChangeSaveButtonEnable(bool enable)
        {
            // This sets only the button's own flag; while ControlEnable(false) is in effect, the
            // button stays disabled whatever is set here.
            _saveButton.IsEnabled = enable;
        }

        /// <summary>
        /// 操作できる状態を切り替える
        /// </summary>
        /// <param name="enable">操作できるか</param>
        public void ControlEnable(bool enable)
        {
            // Disabling the window also disables every child control, including the Save button.
            this.ControlEnableFlg = enable;
            this.IsEnabled = enable;
        }

        /// <summary>
        /// 画像データをビットマップにする（データがなければ null）
        /// </summary>
        private static BitmapImage ToBitmap(byte[] data)
        {
            // Returning null lets SetImage blank an image instead of failing on missing data.
            if (data == null || data.Length == 0)
            {
                return null;
            }
            BitmapImage bitmap = new BitmapImage();
            bitmap.BeginInit();
            // OnLoad decodes the whole stream during EndInit, so the bitmap no longer needs the
            // MemoryStream after this method.
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.StreamSource = new MemoryStream(data);
            bitmap.EndInit();
            // Freezing makes the bitmap unchangeable and usable across threads, and WPF no longer
            // tracks changes to it.
            bitmap.Freeze();
            return bitmap;
        }
    }
}
