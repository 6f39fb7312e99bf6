/*
 * Supplies the camera title display page with no input controls: the constructor applies MainApp's
 * base colour and a fixed 714×624 size, and SaveProperties reports success without storing
 * anything.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
    /// <summary>
    /// カメラタイトル表示 のページ（SetupMain がメニューに並べるページ）。
    /// このページの画面・処理はリポジトリに無いため、入力項目を持たない空のページとして表示する。
    /// </summary>
    public class PageRecDispCamTitle : CommonPageSetup
    {
        public PageRecDispCamTitle()
        {
            this.BackColor = MainApp.BaseColor;
            this.Size = new System.Drawing.Size(714, 624);
        }

        /// <summary>
        /// 入力項目が無いので保存するものは無い
        /// </summary>
        public override bool SaveProperties()
        {
            return true;
        }
    }
}
