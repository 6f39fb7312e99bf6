/*
 * Builds a dialog for one schedule program and camera that lists six record items, quality and
 * rate for three record IDs, each added through the base AddItem with the program and camera
 * indices.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
    /// <summary>
    /// HD600 スケジュールプログラムのカメラ別録画画質・レート編集ダイアログ
    /// </summary>
    public class SchProgramEditForm : PropItemsEditForm
    {
        /// <param name="programNo">プログラム番号</param>
        /// <param name="resolution">解像度（選択肢の条件）</param>
        /// <param name="camIndex">カメラ番号</param>
        public SchProgramEditForm(int programNo, int resolution, int camIndex)
        {
            // programNo is 0-based, so program 0 is titled No.1.
            Text = string.Format("No.{0}", programNo + 1);
            AddItem(0, Cm.RecId.RID_PROGRAM_REC_QUALITY, programNo, camIndex);
            AddItem(0, Cm.RecId.RID_PROGRAM_REC_RATE, programNo, camIndex);
            AddItem(0, Cm.RecId.RID_PROGRAM_SCHEDULE_REC_QUALITY, programNo, camIndex);
            AddItem(0, Cm.RecId.RID_PROGRAM_SCHEDULE_REC_RATE, programNo, camIndex);
            AddItem(0, Cm.RecId.RID_PROGRAM_EVENT_REC_QUALITY, programNo, camIndex);
            AddItem(0, Cm.RecId.RID_PROGRAM_EVENT_REC_RATE, programNo, camIndex);
        }
    }
}
