/*
 * Dialog for adding or editing a category's name and color. The parameterless constructor starts
 * in add mode with opaque black, and the other constructor loads a given number, name and RGB
 * color for editing. The color picker stores its choice as ARGB in _resultColor. The Set button
 * validates the name, then adds or updates the category while holding the shared database
 * semaphore, marks the master window as unsynced, and closes with a true result. Dispose releases
 * the WinForms color dialog.
 */
using System;
using System.Windows;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
	public partial class FaceCategoryRegistWindow :
		MahApps.Metro.Controls.MetroWindow,
		IDisposable
	{
		/// <summary>
		/// -1 means add mode; any other value is passed to UpdateCategoryLinkage as the category
		/// number.
		/// </summary>
		private int _no = -1;
		/// <summary>
		/// Layout is A, R, G, B; only indices 1 to 3 are saved.
		/// </summary>
		private int[] _resultColor;
		private System.Windows.Forms.ColorDialog _cd = new System.Windows.Forms.ColorDialog();
		public FaceCategoryRegistWindow()
		{
			this.InitializeComponent();
			this._resultColor = new int[4] { 255, 0, 0, 0 };
		}

		public FaceCategoryRegistWindow(int no, string categoryName, int[] color)
		{
			this.InitializeComponent();
			this.CategoryNameTextBlock.Text = categoryName;
			this._no = no;
			this.ColorEllipse.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, (byte)color[0], (byte)color[1], (byte)color[2]));
			this._resultColor = new int[4] { 255, color[0], color[1], color[2] };
			this._cd.Color = System.Drawing.Color.FromArgb(color[0], color[1], color[2]);
			// Puts the current color in the custom palette so it can be picked again in the
			// dialog.
			this._cd.CustomColors = new int[1] { System.Drawing.ColorTranslator.ToWin32(_cd.Color) };
		}

		private async void btnSet_Click(object sender, RoutedEventArgs e)
		{
			// The semaphore is taken before validation, so the finally block also releases it when
			// validation fails and the method returns early.
			await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
			try
			{
				if (!CheckInputData())
				{
					return;
				}

				if (this._no == -1)
				{
					ASDBRemoteObjectWrapper.AddCategoryLinkage(this.CategoryNameTextBlock.Text, this._resultColor[1], this._resultColor[2], this._resultColor[3]);
				}
				else
				{
					ASDBRemoteObjectWrapper.UpdateCategoryLinkage(this._no, this.CategoryNameTextBlock.Text, this._resultColor[1], this._resultColor[2], this._resultColor[3]);
				}
			}
			finally
			{
				NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
			}
			// Reached only after a successful add or update.
			MasterWindow._dbUnsyncFlg = true;
			this.DialogResult = true;
			this.Close();
		}

		private bool CheckInputData()
		{
			bool judge = true;
			Lorvolin.Bus.Asx.Gui.GuiLib.CheckStringNameUnderBar cdtxb = new Lorvolin.Bus.Asx.Gui.GuiLib.CheckStringNameUnderBar(CategoryNameTextBlock.Text, 1, 16);
			System.Windows.Media.Brush NgColor = Assistants.ResourceAssistant.GetResources("ASMStatusNGControlBackgroundBrush") as System.Windows.Media.Brush;
			//NG結果検知(共通)
			if (!((Lorvolin.Bus.Asx.Gui.GuiLib.CheckInputString)cdtxb).CheckInputData())
			{
				judge = false;
				this.CategoryNameTextBlock.Background = NgColor;
			}

			return judge;
		}

		private void ColorSelectBtn_Click(object sender, RoutedEventArgs e)
		{
			this._cd.FullOpen = true;
			if (this._cd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// Alpha is kept for the preview but is not saved.
				this._resultColor = new int[4] { this._cd.Color.A, this._cd.Color.R, this._cd.Color.G, this._cd.Color.B };
				this.ColorEllipse.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)this._resultColor[0], (byte)this._resultColor[1], (byte)this._resultColor[2], (byte)this._resultColor[3]));
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			// With disposing false, the managed dialog is left alone.
			if (disposing && this._cd != null)
			{
				this._cd.Dispose();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
