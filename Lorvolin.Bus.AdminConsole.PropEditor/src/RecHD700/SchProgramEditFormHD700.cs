/*
 * Builds the per-camera edit dialog for one schedule program by titling it with the program number
 * and adding eight fixed item IDs in order through AddItem.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD700
{
    /// <summary>
    /// HD700 スケジュールプログラムのカメラ別録画画質・レート編集ダイアログ
    /// </summary>
    public class SchProgramEditFormHD700 : PropItemsEditForm
    {
        /// <param name="programNo">プログラム番号</param>
        /// <param name="resolution">解像度（選択肢の条件）</param>
        /// <param name="camIndex">カメラ番号</param>
        public SchProgramEditFormHD700(int programNo, int resolution, int camIndex)
        {
            // programNo is zero-based, so program 0 is titled No.1.
            Text = string.Format("No.{0}", programNo + 1);
            int[] ids = new int[] { 134, 135, 136, 137, 139, 140, 141, 142 };
            foreach (int id in ids)
            {
                AddItem(0, id, programNo, camIndex);
            }
        }
    }
}
