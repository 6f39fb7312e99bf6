/*
 * Static helpers for the alarm notification dialogs. ChangeOrder decides which of two dialogs sits
 * on the left. SetPopupInfo fills a dialog's two plugin titles and images, loading each image
 * through LoadImage, which returns null instead of failing.
 */
using System;
using System.Windows.Media.Imaging;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// アラームイベントコントロール（通知ダイアログの並びと表示内容）
    /// </summary>
    public partial class AlarmEventControl
    {
        /// <summary>
        /// 2つのダイアログの左端の位置から、自分の並び順（左から 0, 1）を求める
        /// </summary>
        /// <param name="ownLeft">自分の左端（無いときは double.MaxValue）</param>
        /// <param name="otherLeft">相手の左端（無いときは double.MaxValue）</param>
        /// <returns>相手が左にあれば 1、それ以外は 0</returns>
        private static int ChangeOrder(double ownLeft, double otherLeft)
        {
            // Ties and missing dialogs both give 0: e.g. own 500 and other 100 gives 1; a missing
            // other (double.MaxValue) gives 0; both missing gives 0.
            return otherLeft < ownLeft ? 1 : 0;
        }

        /// <summary>
        /// プラグインのアラーム情報（タイトルと画像）を通知ダイアログに表示する
        /// </summary>
        /// <param name="dialog">通知ダイアログ</param>
        /// <param name="infoTitle1">情報1のタイトル</param>
        /// <param name="infoImageUrl1">情報1の画像のURL（空なら画像なし）</param>
        /// <param name="infoTitle2">情報2のタイトル</param>
        /// <param name="infoImageUrl2">情報2の画像のURL（空なら画像なし）</param>
        private static void SetPopupInfo(NotificationWindow dialog, string infoTitle1, string infoImageUrl1, string infoTitle2, string infoImageUrl2)
        {
            dialog.PluginAlarmInfoTitle1 = infoTitle1;
            dialog.PluginAlarmInfoTitle2 = infoTitle2;
            dialog.PluginAlarmInfoImage1 = LoadImage(infoImageUrl1);
            dialog.PluginAlarmInfoImage2 = LoadImage(infoImageUrl2);
        }

        /// <summary>
        /// URL の画像を読む（読めなければ画像なし）
        /// </summary>
        private static BitmapImage LoadImage(string url)
        {
            // A null or empty URL means no image and writes no log.
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }
            try
            {
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                // RelativeOrAbsolute accepts both a full URL and a relative path; a malformed
                // string throws and ends in the catch below.
                image.UriSource = new Uri(url, UriKind.RelativeOrAbsolute);
                // OnLoad reads the whole image during EndInit rather than on first display.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.EndInit();
                return image;
            }
            catch (Exception ex)
            {
                // Any failure is logged, and the dialog then shows no image for that slot.
                APLog.Print("AlarmEventControl", APLog.LogLevel.ERROR, "LoadImage() " + ex.Message);
                return null;
            }
        }
    }
}
