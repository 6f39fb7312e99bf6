/*
 * Dialog for editing one special-day entry: a month, a day and a weekday setting. The caller sets
 * the Special properties and shows the form. Load fills the month and weekday combos and selects
 * the stored values. Changing the month rebuilds the day list. Save checks each value through
 * PropRec.CheckValue, writes the selections back to the fields and returns OK, so callers read the
 * properties only after OK.
 */
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcDocument;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
	public partial class SchSpDayForm : CommonForm
	{
		/// <summary>
		/// Ids match those passed directly to GetWord in the constructor.
		/// </summary>
		protected enum WordIds
		{
			Dummy = 0,
			Date = 2242002,
			DateMode = 2242003,
			Save = 3000003,
			Cancel = 110200041
		}

		/// <summary>
		/// Zero-based; the title shows it plus one, e.g. 0 becomes "No.1".
		/// </summary>
		protected int m_index;

		protected int m_Month;

		protected int m_Date;

		protected int m_Day;

		/// <summary>
		/// Holds month, day and weekday combos in that order, and each Tag is set to its position.
		/// </summary>
		protected ComboBoxExt[] m_CheckBoX;

		private Panel panelDate;

		private Label labelDate;

		private Panel panelDateMode;

		private Label labelDateMode;

		private Label labelSeparator;

		private ComboBoxExt comboMonth;

		private ComboBoxExt comboDay;

		private ComboBoxExt comboDate;

		private Button btnSave;

		private Button btnCancel;

		public int SpecialIndex
		{
			get
			{
				return this.m_index;
			}
			set
			{
				this.m_index = value;
			}
		}

		public int SpecialMonth
		{
			get
			{
				return this.m_Month;
			}
			set
			{
				this.m_Month = value;
			}
		}

		public int SpecialDate
		{
			get
			{
				return this.m_Date;
			}
			set
			{
				this.m_Date = value;
			}
		}

		public int SpecialDay
		{
			get
			{
				return this.m_Day;
			}
			set
			{
				this.m_Day = value;
			}
		}

		public SchSpDayForm()
		{
			this.InitializeComponent();
			this.labelDate.Text = MainApp.WordCtrl.GetWord(2242002);
			this.labelDateMode.Text = MainApp.WordCtrl.GetWord(2242003);
			this.btnSave.Text = MainApp.WordCtrl.GetWord(3000003);
			this.btnCancel.Text = MainApp.WordCtrl.GetWord(110200041);
			this.m_CheckBoX = new ComboBoxExt[]
			{
				this.comboMonth,
				this.comboDay,
				this.comboDate
			};
			for (int i = 0; i < this.m_CheckBoX.Length; i++)
			{
				this.m_CheckBoX[i].SelectedIndexChanged += new EventHandler(this.m_CheckBoX_SelectedIndexChanged);
				this.m_CheckBoX[i].Tag = i;
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
		}

		private void SchSpDayForm_Load(object sender, EventArgs e)
		{
			this.Text = string.Format(null, "No.{0}", new object[]
			{
				this.m_index + 1
			});
			ComboItemInfo comboItemInfo = new ComboItemInfo();
			CommonForm.AddComboBoxItems(149, this.comboMonth);
			CommonForm.AddComboBoxItems(152, this.comboDate);
			// A month of 0 means no entry yet, so 99 is selected in every combo, which leaves Save
			// disabled.
			if (this.m_Month == 0)
			{
				this.comboMonth.SetInternalVal(99);
				this.comboDay.SetInternalVal(99);
				this.comboDate.SetInternalVal(99);
				return;
			}
			// Month is set first because its change handler loads the day items that the day value
			// needs.
			this.comboMonth.SetInternalVal(this.m_Month);
			this.comboDay.SetInternalVal(this.m_Day);
			this.comboDate.SetInternalVal(this.m_Date);
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			int num = 0;
			DateIO dateIO = new DateIO();
			// Checks run in order: month alone, month with day, weekday, then month and day
			// together in a DateIO. The first failure marks its combo and stops the save.
			num = MainApp.PropRec.CheckValue(149, this.comboMonth.GetInternalVal());
			if (0 != num)
			{
				CommonControl.Error(this, this.comboMonth, num);
				return;
			}
			num = MainApp.PropRec.CheckValue(150, new object[]
			{
				this.comboMonth.GetInternalVal(),
				this.comboDay.GetInternalVal()
			});
			if (0 != num)
			{
				CommonControl.Error(this, this.comboDay, num);
				return;
			}
			num = MainApp.PropRec.CheckValue(152, this.comboDate.GetInternalVal());
			if (0 != num)
			{
				CommonControl.Error(this, this.comboDate, num);
				return;
			}
			dateIO.TimeMonth = this.comboMonth.GetInternalVal();
			dateIO.TimeDay = this.comboDay.GetInternalVal();
			num = MainApp.PropRec.CheckValue(151, dateIO);
			if (0 != num)
			{
				CommonControl.Error(this, this.comboMonth, num);
				return;
			}
			this.m_Month = this.comboMonth.GetInternalVal();
			this.m_Date = this.comboDate.GetInternalVal();
			this.m_Day = this.comboDay.GetInternalVal();
			base.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Save ends enabled only when no combo holds 99; each non-99 combo re-enables it before
		/// the next is checked.
		/// </summary>
		private void m_CheckBoX_SelectedIndexChanged(object sender, EventArgs e)
		{
			for (int i = 0; i < this.m_CheckBoX.Length; i++)
			{
				if (this.m_CheckBoX[i].GetInternalVal() == 99)
				{
					this.btnSave.Enabled = false;
					this.btnSave.ForeColor = SystemColors.ControlLightLight;
					return;
				}
				this.btnSave.Enabled = true;
				this.btnSave.ForeColor = SystemColors.ControlText;
			}
		}

		/// <summary>
		/// The old day is read before the list is rebuilt, so day 31 stays selected if the new
		/// month still lists it; otherwise the first item is chosen.
		/// </summary>
		private void comboMonth_SelectedIndexChanged(object sender, EventArgs e)
		{
			int internalVal;
			internalVal = this.comboDay.GetInternalVal();
			CommonForm.AddComboBoxItems(150, this.comboMonth.GetInternalVal(), this.comboDay);
			if (!this.comboDay.SetInternalVal(internalVal))
			{
				this.comboDay.SelectedIndex = 0;
			}
		}
	}
}
