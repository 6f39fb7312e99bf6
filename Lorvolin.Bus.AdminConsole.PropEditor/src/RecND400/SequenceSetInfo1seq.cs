/*
 * Groups the controls of one sequence-setting row (panel, index label, screen combo, preset text
 * box and interval combo) so code can pass and reach them as one object. It holds references only
 * and adds no behaviour of its own.
 */
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
	public class SequenceSetInfo1seq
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
		/// 画面設定に関するコンボボックス
		/// </summary>
		protected ComboBoxExt m_comboScreen = null;

		/// <summary>
		/// プリセット開始行に関するテキストボックス
		/// </summary>
		protected TextBoxExt m_txtPreset = null;

		/// <summary>
		/// 呼び出し時間設定に関するコンボボックス
		/// </summary>
		protected ComboBoxExt m_comboInterval = null;
		#endregion

		#region プロパティ

		/// <summary>
		/// Each accessor reads or writes its field directly with no checks, so any control can be
		/// replaced after construction.
		/// </summary>
		public Panel PanelItem
		{
			get
			{
				return this.m_panelItem;
			}
			set
			{
				this.m_panelItem = value;
			}
		}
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
		public ComboBoxExt ComboScreen
		{
			get
			{
				return this.m_comboScreen;
			}
			set
			{
				this.m_comboScreen = value;
			}
		}
		public TextBoxExt TxtPreset
		{
			get
			{
				return this.m_txtPreset;
			}
			set
			{
				this.m_txtPreset = value;
			}
		}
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
		/// Stores the five references as given, with no null checks.
		/// </summary>
		public SequenceSetInfo1seq(Panel pnItem, Label lbIndex, 
			ComboBoxExt cbScreen, TextBoxExt txPreset, 
			ComboBoxExt cbInterval)
		{
			this.m_panelItem = pnItem;
			this.m_labelIndex = lbIndex;
			this.m_comboScreen = cbScreen;
			this.m_txtPreset = txPreset;
			this.m_comboInterval = cbInterval;
		}
		/// <summary>
		/// Leaves all five fields null; callers must set the properties before any control is used.
		/// </summary>
		public SequenceSetInfo1seq()
		{

		}
		#endregion

	}
}
