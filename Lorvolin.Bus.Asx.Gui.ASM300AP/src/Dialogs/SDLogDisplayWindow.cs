/*
 * Fixed-size window for an SD memory card recording log. The constructor stores the shared
 * operation screen data and the download controller it is given, then sets the title and a 530 by
 * 620 frame that cannot be resized.
 */
using System.Windows;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// SDメモリカード録画ログ表示画面（ポータルCGIでないカメラ用）
    /// </summary>
    public class SDLogDisplayWindow : Window
    {
        /// <summary>運用画面の共通データ</summary>
        private readonly OperationContentData _operationContentData;

        /// <summary>ダウンロード共通制御</summary>
        private readonly DownloadCommonControl _downloadCommonControl;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="operationContentData">運用画面の共通データ</param>
        /// <param name="downloadCommonControl">ダウンロード共通制御</param>
        public SDLogDisplayWindow(OperationContentData operationContentData, DownloadCommonControl downloadCommonControl)
        {
            _operationContentData = operationContentData;
            _downloadCommonControl = downloadCommonControl;
            this.Title = "SD Memory Card Recording Log";
            this.Width = 530;
            this.Height = 620;
            // NoResize also hides the minimize and maximize buttons, so the 530 by 620 size set
            // above stays as it is.
            this.ResizeMode = ResizeMode.NoResize;
        }
    }
}
