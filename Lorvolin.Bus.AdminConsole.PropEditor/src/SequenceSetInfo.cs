/*
 * Holds the controls that make up one row of a sequence setting list. SequenceSetInfo1seq groups a
 * row's panel and index label with a screen combo, a preset text box and an interval combo;
 * SequenceSetInfo4seq keeps only the panel, label and interval combo. Both only store references
 * and add no behaviour of their own.
 */
using System.Windows.Forms;

namespace Lorvolin.Bus.AdminConsole.PropEditor
{
	/// <summary>
	/// シーケンス設定 1 行分のコントロール
	/// </summary>
	public class SequenceSetInfo1seq
	{
		public System.Windows.Forms.Panel PanelItem
		{
			get { return m_panelItem; }
			set { m_panelItem = value; }
		}
		public System.Windows.Forms.Label LabelIndex
		{
			get { return m_labelIndex; }
			set { m_labelIndex = value; }
		}
		public Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt ComboScreen
		{
			get { return m_comboScreen; }
			set { m_comboScreen = value; }
		}
		public Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt TxtPreset
		{
			get { return m_txtPreset; }
			set { m_txtPreset = value; }
		}
		public Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt ComboInterval
		{
			get { return m_comboInterval; }
			set { m_comboInterval = value; }
		}

		/// <summary>
		/// Every field starts null, and the parameterless constructor leaves it that way until the
		/// properties assign controls.
		/// </summary>
		protected System.Windows.Forms.Panel m_panelItem = null;
		protected System.Windows.Forms.Label m_labelIndex = null;
		protected Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt m_comboScreen = null;
		protected Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt m_txtPreset = null;
		protected Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt m_comboInterval = null;

		public SequenceSetInfo1seq()
		{
		}

		/// <summary>
		/// The given controls are stored as-is, with no null checks, so the row refers to the same
		/// instances the caller placed on its form.
		/// </summary>
		public SequenceSetInfo1seq(
			System.Windows.Forms.Panel pnItem,
			System.Windows.Forms.Label lbIndex,
			Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt cbScreen,
			Lorvolin.Bus.AdminConsole.AcForms.TextBoxExt txPreset,
			Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt cbInterval)
		{
			m_panelItem = pnItem;
			m_labelIndex = lbIndex;
			m_comboScreen = cbScreen;
			m_txtPreset = txPreset;
			m_comboInterval = cbInterval;
		}
	}

	/// <summary>
	/// 4 画面シーケンス設定 1 行分のコントロール
	/// </summary>
	public class SequenceSetInfo4seq
	{
		public System.Windows.Forms.Panel PanelItem
		{
			get { return m_panelItem; }
			set { m_panelItem = value; }
		}
		public System.Windows.Forms.Label LabelIndex
		{
			get { return m_labelIndex; }
			set { m_labelIndex = value; }
		}
		public Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt ComboInterval
		{
			get { return m_comboInterval; }
			set { m_comboInterval = value; }
		}

		/// <summary>
		/// As in SequenceSetInfo1seq, these fields start null until they are set by the constructor
		/// or the properties.
		/// </summary>
		protected System.Windows.Forms.Panel m_panelItem = null;
		protected System.Windows.Forms.Label m_labelIndex = null;
		protected Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt m_comboInterval = null;

		public SequenceSetInfo4seq()
		{
		}

		/// <summary>
		/// Stores the three given controls without null checks.
		/// </summary>
		public SequenceSetInfo4seq(
			System.Windows.Forms.Panel pnItem,
			System.Windows.Forms.Label lbIndex,
			Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt cbInterval)
		{
			m_panelItem = pnItem;
			m_labelIndex = lbIndex;
			m_comboInterval = cbInterval;
		}
	}
}
