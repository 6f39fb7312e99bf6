/*
 * Holds a display model name and a recorder-internal model name, each looked up from a word ID
 * when the object is built and then exposed read-only.
 */
using System.Windows.Forms;

namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    public class SupportModel
    {
        private string m_DispModelName;     // 画面表示用モデル名
        private string m_InternalModelName; // レコーダ内部用モデル名

        /// <summary>
        /// 画面表示用モデル名
        /// </summary>
        public string DispModelName
        {
            get
            {
                return m_DispModelName;
            }
        }

        /// <summary>
        /// レコーダ内部用モデル名
        /// </summary>
        public string InternalModelName
        {
            get
            {
                return m_InternalModelName;
            }
        }

        /// <summary>
        /// Both names are read from WordCtrl only here, so an instance keeps the text it got at
        /// construction.
        /// </summary>
        public SupportModel(int nDispModelNameWordID, int nInternalModelNameWordID)
        {
            m_DispModelName     = MainApp.WordCtrl.GetWord(nDispModelNameWordID);
            m_InternalModelName = MainApp.WordCtrl.GetWord(nInternalModelNameWordID);
        }
    }
}
