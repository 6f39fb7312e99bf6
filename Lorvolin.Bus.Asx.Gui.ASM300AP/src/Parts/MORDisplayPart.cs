/*
 * Builds in code a black panel with three parts. A title line shows the equipment and camera
 * names, the camera snapshot fills the middle, and a bottom row shows the PC-MOR setting count
 * next to an OK button. The owner creates it with layout sizes and a callback, then fills it for
 * each camera through SetImageInfo. Before closing, the owner asks PcMorRectEditForm_Close, and
 * Dispose drops the image and the list. Both the OK button and ReturnMainForm end in the callback
 * given at construction.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts
{
    /// <summary>
    /// PC-MOR矩形編集画面(操作画面のMORGridに置く)
    /// 選択エリアのカメラのスナップショットと機器名・カメラ名・PC-MOR設定を表示し、
    /// 設定ボタンで運用画面へ戻る(ButtonSet_Click_Delegate)。
    /// </summary>
    public class MORDisplayPart : UserControl, IDisposable
    {
        /// <summary>
        /// 設定ボタン(運用画面へ戻る)のデリゲート
        /// </summary>
        public delegate void ButtonSet_Click_Delegate();

        /// <summary>
        /// Run by ReturnMainForm. It may be null, in which case pressing OK only writes the log
        /// line.
        /// </summary>
        private readonly ButtonSet_Click_Delegate _buttonSetClick;
        private readonly TextBlock _title = new TextBlock { Margin = new Thickness(4) };
        private readonly Image _image = new Image { Stretch = Stretch.Uniform };
        private readonly TextBlock _settingCount = new TextBlock { Margin = new Thickness(4) };
        /// <summary>
        /// Never null: it starts empty, and SetImageInfo replaces a null argument with an empty
        /// list, so Count and Clear never see null.
        /// </summary>
        private List<PCMORSettingModel> _pcMorList = new List<PCMORSettingModel>();

        /// <summary>
        /// 編集中のカメラID(0は編集なし)
        /// </summary>
        public int CameraId { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="buttonSetClick">設定ボタンの処理</param>
        /// <param name="width">画面の幅</param>
        /// <param name="height">画面の高さ</param>
        /// <param name="imageLeft">画像の左位置</param>
        /// <param name="imageTop">画像の上位置</param>
        /// <param name="imageWidth">画像の幅</param>
        /// <param name="imageHeight">画像の高さ</param>
        /// <param name="buttonAreaHeight">ボタン欄の高さ</param>
        /// <param name="fullScreen">画面いっぱいに広げる時true</param>
        public MORDisplayPart(ButtonSet_Click_Delegate buttonSetClick, int width, int height, int imageLeft, int imageTop,
                              int imageWidth, int imageHeight, int buttonAreaHeight, bool fullScreen)
        {
            this._buttonSetClick = buttonSetClick;
            // In full-screen mode Width and Height stay unset, so the control stretches to fill
            // its container and the width and height arguments are ignored.
            if (!fullScreen)
            {
                this.Width = width;
                this.Height = height;
            }
            this._image.Width = imageWidth;
            this._image.Height = imageHeight;
            // Only the left offset becomes a margin. imageTop instead sets the height of the title
            // row above the image.
            this._image.Margin = new Thickness(imageLeft, 0, 0, 0);
            this._image.HorizontalAlignment = HorizontalAlignment.Left;

            Button setButton = new Button { Content = "OK", MinWidth = 80, Margin = new Thickness(4) };
            // OK goes through ReturnMainForm, so each click is logged with the current camera ID
            // before the callback runs.
            setButton.Click += (s, e) => this.ReturnMainForm();
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, Height = buttonAreaHeight, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(this._settingCount);
            buttons.Children.Add(setButton);

            DockPanel panel = new DockPanel { Background = Brushes.Black };
            DockPanel.SetDock(this._title, Dock.Top);
            DockPanel.SetDock(buttons, Dock.Bottom);
            this._title.Foreground = Brushes.White;
            // Clamped at 0 because WPF rejects a negative Height. For example, imageTop 2 gives 0
            // instead of -2, and imageTop 30 gives 26.
            this._title.Height = Math.Max(0, imageTop - 4);
            this._settingCount.Foreground = Brushes.White;
            panel.Children.Add(this._title);
            panel.Children.Add(buttons);
            // The image is added last, so DockPanel's last-child fill gives it all the space left
            // between the title and the buttons.
            panel.Children.Add(this._image);
            this.Content = panel;
        }

        /// <summary>
        /// 編集するカメラの情報を設定する
        /// </summary>
        /// <param name="bmp">スナップショット(取れない時はnull)</param>
        /// <param name="pcMorList">カメラのPC-MOR設定</param>
        /// <param name="equipName">機器名</param>
        /// <param name="cameraName">カメラ名</param>
        /// <param name="cameraId">カメラID</param>
        public void SetImageInfo(BitmapImage bmp, List<PCMORSettingModel> pcMorList, string equipName, string cameraName, int cameraId)
        {
            APLog.Print("MORDisplayPart", APLog.LogLevel.TRACE, "SetImageInfo() cameraId=" + cameraId);
            this._image.Source = bmp;
            // A null argument becomes an empty list, so the count reads "PC-MOR: 0".
            this._pcMorList = pcMorList ?? new List<PCMORSettingModel>();
            this._title.Text = equipName + " / " + cameraName;
            this._settingCount.Text = "PC-MOR: " + this._pcMorList.Count;
            this.CameraId = cameraId;
        }

        /// <summary>
        /// 編集画面を閉じてよいか確かめる
        /// </summary>
        /// <param name="confirm">操作者に確認する時true</param>
        /// <returns>閉じるのをやめる時true</returns>
        public bool PcMorRectEditForm_Close(bool confirm)
        {
            // Without confirmation, closing is always allowed and false is returned without
            // showing a dialog.
            if (!confirm)
            {
                return false;
            }
            // Shows the current title as the message. Choosing OK allows closing. Cancel or
            // dismissing the box returns true, which stops the close.
            return MessageBox.Show(this._title.Text, "PC-MOR", MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK;
        }

        /// <summary>
        /// 運用画面へ戻る
        /// </summary>
        public void ReturnMainForm()
        {
            APLog.Print("MORDisplayPart", APLog.LogLevel.TRACE, "ReturnMainForm() cameraId=" + this.CameraId);
            this._buttonSetClick?.Invoke();
        }

        /// <summary>
        /// 画像を解放する
        /// </summary>
        public void Dispose()
        {
            // Clearing Source drops the snapshot reference. The control itself stays usable, and
            // SetImageInfo can fill it again.
            this._image.Source = null;
            this._pcMorList.Clear();
        }
    }
}
