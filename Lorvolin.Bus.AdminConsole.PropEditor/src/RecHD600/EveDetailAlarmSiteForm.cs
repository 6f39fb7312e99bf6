/*
 * Builds a two-row PropItemsEditForm for one terminal, with one row per media index, and both rows
 * edit the same computed property.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
    /// <summary>
    /// HD600 端子アラームの詳細（通知先メディア）編集ダイアログ
    /// </summary>
    public class EveDetailAlarmSiteForm : PropItemsEditForm
    {
        /// <summary>通知先メディアの数</summary>
        private const int MediaCount = 2;

        /// <param name="trmIndex">端子番号</param>
        public EveDetailAlarmSiteForm(int trmIndex)
        {
            // Shows the zero-based index as one-based: trmIndex 2 displays "No.3".
            Text = string.Format("No.{0}", trmIndex + 1);
            for (int media = 0; media < MediaCount; media++)
            {
                // A wordId of 0 makes each label show the numeric property ID.
                AddItem(0, (int)MainApp.ID.REC_NU + MainApp.REC_NUM + (int)MainApp.REC_STR.REC_TRM_EVT, trmIndex, media);
            }
        }
    }
}
