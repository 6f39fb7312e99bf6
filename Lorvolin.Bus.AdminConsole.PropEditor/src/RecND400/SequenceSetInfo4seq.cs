/*
 * Groups the controls of a sequence row that has only a panel, an index label and an interval
 * combo, holding their references without adding behaviour.
 */
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
	/// <summary>
	/// Unlike SequenceSetInfo1seq, it carries no screen combo and no preset text box, so rows of
	/// this kind expose only the interval setting.
	/// </summary>
	public class SequenceSetInfo4seq
	{
		#region メンバ変数

		/// <summary>
		/// 画面表示の初期位置を決めるように、機器シーケンス情報を含むパネル
		/// </summary>
		protected Panel m_panelItem = null;
		/// <summary>
		/// 単項目設定に関するインデクス
		/// </summary>
		protected Label m_labelIndex = null;
		/// <summary>
		/// 呼び出し時間設定に関するコンボボックス
		/// </summary>
		protected ComboBoxExt m_comboInterval = null;

		#endregion

		#region プロパティ
		/// <summary>
		/// m_panelItem
		/// </summary>
		public Panel PanelItem
		{
			// Each accessor reads or writes its field directly with no checks, so a control can be
			// swapped at any time.
			get
			{
				return this.m_panelItem;
			}
			set
			{
				this.m_panelItem = value;
			}
		}
		/// <summary>
		/// m_labelIndex
		/// </summary>
		public Label LabelIndex
		{
			get
			{
				return this.m_labelIndex;
			}
			set
			{
				this.m_labelIndex = value;
			}
		}

		/// <summary>
		/// m_comboInterval
		/// </summary>
		public ComboBoxExt ComboInterval
		{
			get
			{
				return this.m_comboInterval;
			}
			set
			{
				this.m_comboInterval = value;
			}
		}
		#endregion

		#region コンストラクタ
		/// <summary>
		/// SequenceSetInfo4seqクラスのコンストラクタ
		/// </summary>
		/// <param name="pnItem">パネル</param>
		/// <param name="lbIndex">ラベル</param>
		/// <param name="cbInterval">呼び出し間隔コンボボックス</param>
		public SequenceSetInfo4seq(Panel pnItem, Label lbIndex, 
			ComboBoxExt cbInterval)
		{
			// Keeps the given references as they are, without null checks; the parameterless
			// constructor leaves all three null.
			this.m_panelItem = pnItem;
			this.m_labelIndex = lbIndex;
			this.m_comboInterval = cbInterval;
		}

		/// <summary>
		/// SequenceSetInfo4seqクラスのコンストラクタ
		/// </summary>
		public SequenceSetInfo4seq()
		{

		}
		#endregion
	}
}
