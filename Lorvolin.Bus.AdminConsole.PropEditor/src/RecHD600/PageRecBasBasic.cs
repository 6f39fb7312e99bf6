/*
 * Shows four basic recorder settings (language, latest-image position, fault buzzer, blackout
 * start time) as drop-down lists and writes changed choices back through MainApp.PropRec. The
 * constructor swaps the designer's label texts for words from MainApp.WordCtrl. On Load, each list
 * is filled with the option values GetOption returns for its property id, each shown with its
 * GetString text, and then the stored value is selected. SaveProperties checks all four selections
 * before it writes anything, and then calls SetValue only for those that differ from the stored
 * value.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
	public partial class PageRecBasBasic : CommonPageSetup
	{
		public PageRecBasBasic()
		{
			InitializeComponent();
			// InitializeComponent must run first, because these assignments overwrite the
			// placeholder texts it sets.
			labelLanguage.Text = MainApp.WordCtrl.GetWord((int)WordIds.Language);
			labelGoToLast.Text = MainApp.WordCtrl.GetWord((int)WordIds.GoToLast);
			labelErrBuzzer.Text = MainApp.WordCtrl.GetWord((int)WordIds.ErrBuzzer);
			labelBlackOut.Text = MainApp.WordCtrl.GetWord((int)WordIds.BlackOut);
		}
		#region プロパティ指定の表示項目選択肢と内容取得
		private void PageRecBasBasic_Load(object sender, System.EventArgs e)
		{
			// GetOption fills v through ref, and each block reuses it, so every loop reads the
			// array built for the current id.
			int[] v = null;
			int id;
			// 言語
			id = (int)Property.Prop_basic_language;
			MainApp.PropRec.GetOption(id, ref v);
			for (int i = 0; i < v.Length; i++) comboLanguage.Add(v[i], MainApp.PropRec.GetString(id, v[i]));
			// 最新画像位置
			id = (int)Property.Prop_basic_last;
			MainApp.PropRec.GetOption(id, ref v);
			for (int i = 0; i < v.Length; i++) comboGoToLast.Add(v[i], MainApp.PropRec.GetString(id, v[i]));
			// 障害ブザー鳴動
			id = (int)Property.Prop_basic_buzzer;
			MainApp.PropRec.GetOption(id, ref v);
			for (int i = 0; i < v.Length; i++) comboErrBuzzer.Add(v[i], MainApp.PropRec.GetString(id, v[i]));
			// 停電処理時間
			id = (int)Property.Prop_basic_engine_time;
			MainApp.PropRec.GetOption(id, ref v);
			for (int i = 0; i < v.Length; i++) comboBlackOut.Add(v[i], MainApp.PropRec.GetString(id, v[i]));

			// val is set back to 0 before each GetValue, so a read does not start from the
			// previous property's value.
			int val = 0;
			// 言語
			MainApp.PropRec.GetValue((int)Property.Prop_basic_language, ref val);
			comboLanguage.SetInternalVal(val);
			// 最新画像位置
			val = 0;
			MainApp.PropRec.GetValue((int)Property.Prop_basic_last, ref val);
			comboGoToLast.SetInternalVal(val);
			// 障害ブザー鳴動
			val = 0;
			MainApp.PropRec.GetValue((int)Property.Prop_basic_buzzer, ref val);
			comboErrBuzzer.SetInternalVal(val);
			// 停電処理時間
			val = 0;
			MainApp.PropRec.GetValue((int)Property.Prop_basic_engine_time, ref val);
			comboBlackOut.SetInternalVal(val);
		}
		#endregion
		#region <保存処理(SaveProperties)>
		/// <summary>
		/// プロパティへの保管処理
		/// </summary>
		/// <returns></returns>
		public override bool SaveProperties()
		{
			int id;
			int err;
			// 言語
			id = (int)Property.Prop_basic_language;
			// All four checks finish before any SetValue, so one rejected value leaves every
			// property unchanged; for example, a failing buzzer value blocks writing a valid
			// language too. The first nonzero code is shown on that combo, and false tells the
			// caller the save failed.
			err = MainApp.PropRec.CheckValue(id, comboLanguage.GetInternalVal());
			if (err != 0)
			{
				CommonControl.Error(this, comboLanguage, err);
				return false;
			}
			// 最新画像位置
			id = (int)Property.Prop_basic_last;
			err = MainApp.PropRec.CheckValue(id, comboGoToLast.GetInternalVal());
			if (err != 0)
			{
				CommonControl.Error(this, comboGoToLast, err);
				return false;
			}
			// 障害ブザー鳴動
			id = (int)Property.Prop_basic_buzzer;
			err = MainApp.PropRec.CheckValue(id, comboErrBuzzer.GetInternalVal());
			if (err != 0)
			{
				CommonControl.Error(this, comboErrBuzzer, err);
				return false;
			}
			// 停電処理時間
			id = (int)Property.Prop_basic_engine_time;
			err = MainApp.PropRec.CheckValue(id, comboBlackOut.GetInternalVal());
			if (err != 0)
			{
				CommonControl.Error(this, comboBlackOut, err);
				return false;
			}
			int val = 0;
			// 言語
			MainApp.PropRec.GetValue((int)Property.Prop_basic_language, ref val);
			// The value is written only on change; for example, with 1 stored and 1 selected,
			// SetValue is not called.
			if (comboLanguage.GetInternalVal() != val)
			{
				MainApp.PropRec.SetValue((int)Property.Prop_basic_language, comboLanguage.GetInternalVal());
			}
			// 最新画像位置
			MainApp.PropRec.GetValue((int)Property.Prop_basic_last, ref val);
			if (comboGoToLast.GetInternalVal() != val)
			{
				MainApp.PropRec.SetValue((int)Property.Prop_basic_last, comboGoToLast.GetInternalVal());
			}
			// 障害ブザー鳴動
			MainApp.PropRec.GetValue((int)Property.Prop_basic_buzzer, ref val);
			if (comboErrBuzzer.GetInternalVal() != val)
			{
				MainApp.PropRec.SetValue((int)Property.Prop_basic_buzzer, comboErrBuzzer.GetInternalVal());
			}
			// 停電処理時間
			MainApp.PropRec.GetValue((int)Property.Prop_basic_engine_time, ref val);
			if (comboBlackOut.GetInternalVal() != val)
			{
				MainApp.PropRec.SetValue((int)Property.Prop_basic_engine_time, comboBlackOut.GetInternalVal());
			}
			return true;
		}
		#endregion

		#region Private
		/// <summary>
		/// These are the numeric ids passed to WordCtrl.GetWord, cast to int in the constructor.
		/// </summary>
		protected enum WordIds : int
		{
			Dummy = 0,
			Recording = 2211001,
			AutoLock = 2211002,
			Language = 2211003,
			GoToLast = 2211004,
			ErrBuzzer = 2211005,
			WarningOutput = 2211006,
			BlackOut = 2211007,
		}
		#endregion
	}
}
