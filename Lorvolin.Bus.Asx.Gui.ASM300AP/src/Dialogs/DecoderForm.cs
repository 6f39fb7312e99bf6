/*
 * WinForms window for decoder control. It keeps the target equipment ID and the IDs of equipment
 * and cameras that cannot be connected, and sets its title.
 */
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// デコーダー制御画面
    /// </summary>
    public class DecoderForm : Form
    {
        /// <summary>対象の機器ID（0はツールバーから開いたとき）</summary>
        private readonly int _equipmentId;

        /// <summary>接続できない機器のID</summary>
        private readonly Collection<int> _equipErrors;

        /// <summary>接続できないカメラのID</summary>
        private readonly Collection<int> _cameraErrors;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="equipmentId">対象の機器ID</param>
        /// <param name="equipErrors">接続できない機器のID</param>
        /// <param name="cameraErrors">接続できないカメラのID</param>
        public DecoderForm(int equipmentId, Collection<int> equipErrors, Collection<int> cameraErrors)
        {
            // The two collections are stored by reference, so later changes by the caller show
            // through.
            _equipmentId = equipmentId;
            _equipErrors = equipErrors;
            _cameraErrors = cameraErrors;
            this.Text = "Decoder";
            this.ShowInTaskbar = false;
        }
    }
}
