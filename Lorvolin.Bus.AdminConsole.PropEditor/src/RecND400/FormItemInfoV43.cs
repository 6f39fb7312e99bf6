/*
 * Extends the Ver4.3x camera registration row control with a pairing camera combo box, held in a
 * protected field that stays null until assigned through ComboPairingCam.
 */
using Lorvolin.Bus.AdminConsole.AcForms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
	/// <summary>
	/// カメラ登録画面（Ver4.3x）の1行分のコントロール（V32 にペアリングカメラを追加）
	/// </summary>
	public class FormItemInfoV43 : FormItemInfoV32
	{
		/// <summary>
		/// コンボボックス（ペアリングカメラ）設定（取得）プロパティ
		/// </summary>
		public ComboBoxExt ComboPairingCam
		{
			set { m_comboPairingCam = value; }
			get { return ( m_comboPairingCam ); }
		}

		protected ComboBoxExt m_comboPairingCam = null;
	}
}
