/*
 * Hosts the face-matching user control uc_Face in a window and mostly acts as a thin layer over
 * it. Most properties and methods pass straight through to uc_Face, and the control's VideoControl
 * and FaceMatchingAlarmEvent are raised again with this window as sender. The int constructor
 * loads user, category, mail, logo and delete-mode settings from the database wrapper and the
 * registry into uc_Face and the shared CommonUtil state. Closing is intercepted: position, size,
 * state and delete mode are written back, the close is cancelled and the window is only hidden. A
 * window-message hook and a display-change handler keep _fmWindowLastPos for repositioning.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using ASM970.control.GUI.FMPanel.FaceMatching;
using ASM970.control.GUI.FMPanel.FaceMatching.Pages;
using ASM970.control.GUI.FMPanel.FaceMatching.UserControls;
using ASM970.control.GUI.FMPanel.FaceMatching.Utilitys;
using ASM970.control.GUI.FMPanel.Genetec.Sdk.Entities;
using Lorvolin.Bus.Asx;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Microsoft.Win32;
using Point = System.Windows.Point;
using WindowInfo = Lorvolin.Bus.Asx.Gui.ASM300AP.WindowInfo;
using static ASM970.control.GUI.FMPanel.FaceMatching.UserControls.UCKnowWhoSearch;

namespace ASM970.control.GUI.ASM300Ap.FromMain
{
	/// <summary>
	/// FMWindow.xaml の相互作用ロジック
	/// </summary>
	public partial class FMWindow : ucDateTimeContainWindow, IFaceMatchingBase
	{
		/// <summary>フェイスマッチングとASFKnowｗｈｏを切り替えるイベント</summary>
		public event VideoControlEventHandler VideoControl;
		/// <summary>フェイスマッチング用</summary>
		public event EventHandler FaceMatchingAlarmEvent;

		/// <summary>
		/// Set to false at the end of the int constructor and to true after Window_Closing has
		/// hidden the window; IsClose reads and writes it directly.
		/// </summary>
		private bool _isClose;

		/// <summary>
		/// 表示する写真。
		/// </summary>
		public BitmapImage imgSrc { get; set; }
		/// <summary>
		/// 写真の番号。
		/// </summary>
		public int imgNum { get; set; }
		/// <summary>
		/// 「アラーム自動表示」に設定されているかどうか。
		/// </summary>
		public bool AlarmAutoChange
		{
			// These properties keep no state of their own; each reads or writes the matching
			// member of uc_Face, so they work only after InitializeComponent has created the
			// control.
			set { uc_Face.AlarmAutoChange = value; }
			get { return uc_Face.AlarmAutoChange; }
		}
		/// <summary>
		/// 類似度を表示するかどうか。
		/// </summary>
		public bool SimilarityVisibled
		{
			set { uc_Face.SimilarityVisibled = value; }
			get { return uc_Face.SimilarityVisibled; }
		}
		/// <summary>
		/// サムネイルのつまみの位置
		/// </summary>
		public int ThumbSlideValue
		{
			// Window_Closing saves this value to the registry as FSThumbSlideValue, and the int
			// constructor copies that registry value into
			// CommonUtil.SettingNotifyItem.ThumbSlideValue.
			get { return uc_Face.ThumbSlideValue; }
		}
		/// <summary>
		/// 報告書作成タグが表示されるかどうか。
		/// </summary>
		public bool ReportPageVisibled
		{
			set { uc_Face.ReportPageVisibled = value; }
			get { return uc_Face.ReportPageVisibled; }
		}
		/// <summary>
		/// フェイスマッチング起動時に表示するタブ名。
		/// </summary>
		public int StartPage
		{
			set { uc_Face.StartPage = value; }
			get { return uc_Face.StartPage; }
		}
		/// <summary>
		/// 起動検知一覧を起動時に取得するかどうか。
		/// </summary>
		public bool GetLatestAlarm
		{
			set { uc_Face.GetLatestAlarm = value; }
			get { return uc_Face.GetLatestAlarm; }
		}
		/// <summary>
		/// アラーム削除の確認が有効かどうか。
		/// </summary>
		public bool ConfirmAlmDel
		{
			set { uc_Face.ConfirmAlmDel = value; }
			get { return uc_Face.ConfirmAlmDel; }
		}
		/// <summary>
		/// 完全削除フラグ
		/// </summary>
		public bool IsAlarmDeletePerfectry
		{
			set { uc_Face.IsAlarmDeletePerfectry = value; }
			get { return uc_Face.IsAlarmDeletePerfectry; }
		}
		/// <summary>
		/// 閉じている状態かどうか。
		/// </summary>
		public bool IsClose
		{
			set { _isClose = value; }
			get { return _isClose; }
		}
		/// <summary>
		/// 顔照合ウィンドウ
		/// </summary>
		public FMWindow()
		{
			// Only connects the two control events: this constructor loads no settings and
			// attaches no Loaded handler, so the message hook and the saved-position restore are
			// not set up.
			this.InitializeComponent();

			// The handlers below raise the window's own events again, so subscribers see this
			// window as the sender rather than uc_Face.
			this.uc_Face.VideoControl += new VideoControlEventHandler(PageView_VideoControl);
			this.uc_Face.FaceMatchingAlarmEvent += new System.EventHandler(uc_Face_FaceMatchingAlarmEvent);
		}

		/// <summary>
		/// 顔照合ウィンドウ2
		/// </summary>
		public FMWindow(int fmwPrev)
		{
			InitializeComponent();

			this.uc_Face.VideoControl += new VideoControlEventHandler(PageView_VideoControl);
			this.uc_Face.FaceMatchingAlarmEvent += new System.EventHandler(uc_Face_FaceMatchingAlarmEvent);

			//ラベリング用
			this.Loaded += new RoutedEventHandler(FMWindow_Loaded);

			// The model is handed over by ref; if the wrapper leaves it null,
			// CommonUtil.OperationUserName keeps its previous value.
			UserDataModel userInfo = new UserDataModel();
			ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
			if (userInfo != null)
			{
				CommonUtil.OperationUserName = userInfo.UserId;
			}

			// Size comes from the values Window_Closing saved; position is restored later, in
			// FMWindow_Loaded, once a native handle exists.
			this.Width = RegistryAssistant.Instance.OpeData.FSMonitorSizeWidth;
			this.Height = RegistryAssistant.Instance.OpeData.FSMonitorSizeHeight;
			this.uc_Face.SelectTab(fmwPrev);

			this.uc_Face.SetAgeGenderEnable(RegistryAssistant.Instance.SystemSettingData.FSMAgeGenderEnable);
			//要注意人物リスト表示設定
			this.uc_Face.CautionFaceListEnable = RegistryAssistant.Instance.SystemSettingData.CautionFaceListEnable;
			CommonUtil.SettingNotifyItem.ThumbSlideValue = RegistryAssistant.Instance.OpeData.FSThumbSlideValue;
			this.Title = Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.STR_FMWINDOW_TITLE;
			#region カテゴリの設定
			SortedList<int, string> sortListCategoryName = new SortedList<int, string>();
			SortedList<int, int[]> sortListCategoryColor = new SortedList<int, int[]>();
			// Only the colour list is applied below: each colour array must hold at least three
			// values, which are passed as the three colour components for that category key.
			ASDBRemoteObjectWrapper.GetCategorySetting(ref sortListCategoryName, ref sortListCategoryColor);
			//各カテゴリに対して行う処理
			foreach (KeyValuePair<int, int[]> kvp in sortListCategoryColor)
			{
				//カテゴリ変更となる部分
				CommonUtil.SetCategoryColor(kvp.Key, kvp.Value[0], kvp.Value[1], kvp.Value[2]);
			}
			#endregion

			// All four start at -1 so that a value the call leaves alone stays out of range. Only
			// autoVisitorListDeleteHightLight is read afterwards: ConfirmAlmDel becomes true only
			// when it equals 1, so -1 gives false.
			int autoSet = -1;
			int autoSetArea = -1;
			int autoCalendar = -1;
			int autoVisitorListDeleteHightLight = -1;

			#region FSMonitorプラグイン
			//顔照合起動時の「要注意人物かどうかを確認する」設定値を取得し、設定。
			ASDBRemoteObjectWrapper.GetAutoFSMonitor(ref autoSet, ref autoSetArea, ref autoCalendar, ref autoVisitorListDeleteHightLight);
			this.uc_Face.ConfirmAlmDel = autoVisitorListDeleteHightLight == 1;
			this.uc_Face.DispFaceFrame = (CommonUtil.GetAsInt("FaceFrameOnAlarmImage") == 1);
			// FSCompletedDelete works as a three-way mode: 1 turns on complete deletion, 0 turns
			// on hiding, and 2 turns on increased sensitivity. Any other value leaves all three
			// flags false. Window_Closing writes the mode back.
			this.uc_Face.IsAlarmDeletePerfectry = (RegistryAssistant.Instance.OpeData.FSCompletedDelete == 1);
			this.uc_Face.IsAlarmHide = (RegistryAssistant.Instance.OpeData.FSCompletedDelete == 0);
			this.uc_Face.IsAlarmIncreaseSensitivity = (RegistryAssistant.Instance.OpeData.FSCompletedDelete == 2);

			#region module
			//DataBase->メール送信リストに各要素
			List<ExDeviceLinkageModel> exDeviceLinkageList = new List<ExDeviceLinkageModel>();
			// For each linkage whose action is SentMail, camera GUIDs from every CamIDList group
			// are flattened into one list and registered with the mail addresses, title and
			// message. For example, groups of 2 and 1 cameras give three GUIDs. Links with other
			// actions are ignored.
			ASDBRemoteObjectWrapper.GetExDeviceLinkage(ref exDeviceLinkageList);

			foreach (ExDeviceLinkageModel exDeviceLinkage in exDeviceLinkageList)
			{
				if (exDeviceLinkage.Action == ExDeviceLinkageModel.ActionType.SentMail)
				{
					List<string> cams = new List<string>();
					List<string> mails = new List<string>();
					foreach (KeyValuePair<int, System.Collections.ObjectModel.Collection<LinkageCamData>> cam in exDeviceLinkage.CamIDList)
					{
						foreach (LinkageCamData camData in cam.Value)
						{
							cams.Add(camData.GUID);
						}
					}
					foreach (MailSettingData mailSetting in exDeviceLinkage.MailSettingList)
					{
						mails.Add(mailSetting.MailAddr);
					}
					CommonUtil.addAlarmMailList(cams, mails, exDeviceLinkage.Title, exDeviceLinkage.Message);
				}
			}

			//DataBase->メール設定
			MailServerSettingModel mailServerSetting = new MailServerSettingModel();
			ASDBRemoteObjectWrapper.GetMailServerSetting(ref mailServerSetting);
			// If the wrapper returns null, the previous CommonUtil mail settings stay in place.
			// Each flag is true only when its stored value is exactly 1.
			if (mailServerSetting != null)
			{
				CommonUtil.IsAutoSendMail = (mailServerSetting.TransmissionMethod == 1);
				bool isImageFileAttachment = (mailServerSetting.AttachedImage == 1);
				bool isSMTPAuth = (mailServerSetting.ServerAuthentication == 1);	// SMTP 認証情報保持フラグ
				bool isTLSAuth = (mailServerSetting.Starttls == 1);					// TLS 接続実行フラグ
				CommonUtil.setMailSetting(mailServerSetting.MailServerIpAddress, mailServerSetting.MailServerPort, mailServerSetting.SendMailName, mailServerSetting.SendMailAddress, isSMTPAuth, mailServerSetting.LoginName, mailServerSetting.LoginPass, isTLSAuth, isImageFileAttachment);
			}
			#endregion

			#region Lorvolinロゴ表示
			//Lorvolinロゴ表示(4:3)
			try
			{
				string imgPath = ConstantManager.Instance.GetFileNameOfFMFormTitle(3, RegistryAssistant.Instance.Logo);
				// The returned image is not kept. The call acts as a check: a missing or
				// unreadable file throws here, before the BitmapImage is built, and control moves
				// to the fallback in the catch.
				System.Drawing.Image.FromFile(imgPath);
				BitmapImage objImg = new BitmapImage(new System.Uri(imgPath, System.UriKind.RelativeOrAbsolute));
				this.uc_Face.SetDispLorvolinLogo2(objImg);
				// Freezing after the control has received the image makes it immutable, so it can
				// be used from other threads.
				if (objImg.CanFreeze)
				{
					objImg.Freeze();
				}
			}
			catch (Exception)
			{
				// The fallback shows the control's default logo only when Logo is 1 and the
				// move-install registry check passes; otherwise no logo is set.
				if (RegistryAssistant.Instance.Logo == 1 && RegistryMove.GetFileMoveInstallRegistry())
				{
					this.uc_Face.SetDispLorvolinLogo();
				}
			}
			// This runs whether or not loading the file succeeded, so under the same condition the
			// unregistered-logo flag is always set.
			if (RegistryAssistant.Instance.Logo == 1 && RegistryMove.GetFileMoveInstallRegistry())
			{
				this.uc_Face.SetUnregLorvolinLogoFlag();
			}
#endregion
#endregion

			//デモタイトル表示
			if (ConstantManager.Edition == ConstantManager.EditionType.DemoVersion)
			{
				// The demo suffix appears when the key is missing or equals 1, so only an explicit
				// value other than 1 hides it.
				if (!(ConstantManager.Instance.CheckKey("DemoLicenceLogoVisible")) || 1 == ConstantManager.Instance.GetAsInt("DemoLicenceLogoVisible"))
				{
					this.Title = this.Title + " [90 days demo version]";
				}
			}

			_isClose = false;
		}

		/// <summary>
		/// このページで使う文字列を、現在の言語に合わせて設定する。
		/// </summary>
		/// <param name="langType">文字列を変換する言語のタイプ。</param>
		public new void SetCulture(int langType)
		{
			// These are declared with new rather than override, so a call through a base-class
			// reference runs only the base version and uc_Face is not updated.
			base.SetCulture(langType);
			this.uc_Face.SetCulture(langType);
		}
		/// <summary>
		/// ウィンドウで表示するカレンダーの表示方法を設定する。
		/// </summary>
		/// <param name="dayType">検知からの日数 or 日付指定 or 曜日指定 or 間隔指定 を設定する。</param>
		/// <param name="timeType">時間の表示・非表示。0で表示しない、1でHH:mm、2でHH:mm:ssを表示させる。</param>
		public new void SetDayFormat(int dayType, int timeType)
		{
			base.SetDayFormat(dayType, timeType);
			this.uc_Face.SetDayFormat(dayType, timeType);
		}
		/// <summary>
		/// DBの「カメラで保存した最後の顔照合地図の表示内容」にある
		/// 地図ID、地図名、地図画像ID、地図画像をもとに地図を表示する
		/// </summary>
		public void SetupDataFromXML()
		{
			this.uc_Face.SetupDataFromXML();
		}

		public void SetupDataFromASM200(List<Entity> _lstEntities)
		{
			// This window is passed to the control. GetLatestAlarm is then read from the
			// CommonUtil setting and must be set before Show, which checks it to decide whether to
			// load the alarm list.
			this.uc_Face.SetupDataFromASM200(_lstEntities,this);
			this.uc_Face.GetLatestAlarm = (CommonUtil.GetAsInt("GetLatestAlarm") == 1);
		}
		/// <summary>
		/// ウィンドウを表示する。
		/// </summary>
		public void Show()
		{
			// Order: version check, optional alarm list, position adjustment against
			// _fmWindowLastPos, display-change subscription, and only then the actual show.
			this.uc_Face.ASF900VersionCheck();

			if (this.GetLatestAlarm)
			{
				this.uc_Face.AlarmListInit();
			}
			AdjustWindowLocationAssistant.AdjustWindowLocation(this, _fmWindowLastPos);
			SystemEvents.DisplaySettingsChanged += new EventHandler(SystemEvents_DisplaySettingChanged);
			base.Show();
		}
		/// <summary>
		/// ウィンドウを表示する。defがtrueかつVisibilityもHiddenだったら、初期設定から表示対象カレンダー期間（起動時存在チェック用）を算出して表示する。
		/// </summary>
		/// <param name="def">defがtrueかつVisibilityもHiddenだったら、初期設定から表示対象カレンダー期間（起動時存在チェック用）を算出して表示する。<br />
		///						defがfalseだったら、渡されてきた顔照合起動時情報をもとに表示対象カレンダー期間（起動時存在チェック用）を表示する。</param>
		/// <param name="settingWidth">消すと、設定で取得せず初期設定の設定日数のカレンダーを表示する。</param>
		public void Show(bool def, int settingWidth)
		{
			this.uc_Face.ASF900VersionCheck();
			// openFlg records a restore from minimized. Example: a minimized but Visible window
			// gets its calendar re-initialised but not its alarm list, which reloads only when the
			// window was not visible. The single | evaluates both sides and gives the same result
			// as ||.
			bool openFlg = false;
			if (this.WindowState == WindowState.Minimized)
			{
				this.WindowState = WindowState.Normal;
				openFlg = true;
			}
			if (this.Visibility != Visibility.Visible | openFlg == true)
			{
				this.uc_Face.InitCalendar();
			}
			if (this.Visibility != Visibility.Visible)
			{
				if (this.GetLatestAlarm)
				{
					this.uc_Face.AlarmListInit();
				}
			}
			// Activate runs before Visibility is set, and the window is then repositioned in the
			// same way as in Show().
			this.Activate();
			this.Visibility = Visibility.Visible;
			AdjustWindowLocationAssistant.AdjustWindowLocation(this, _fmWindowLastPos);
			SystemEvents.DisplaySettingsChanged += new EventHandler(SystemEvents_DisplaySettingChanged);
		}
		/// <summary>
		/// ウィンドウの横幅を設定する。
		/// </summary>
		/// <param name="wd">横幅</param>
		/// <param name="def">defがtrueだったら、初期設定からカレンダー期間（起動時存在チェック用）を表示する。</param>
		public void SetWidth(double wd, bool def)
		{
		}

		/// <summary>
		/// 一致IDタブを選択する。
		/// </summary>
		public void SelectAlarmTab()
		{
		}
		/// <summary>
		/// 顔照合をDisposeする
		/// </summary>
		public void Dispose()
		{
			this.uc_Face.Dispose();
		}
		#region 要注意人物リスト追加
		public void ThisFaceTo1Click(object sender, TimelineIconContextMenuEventArgs e)
		{
			try
			{
				this.uc_Face.ThisFaceTo1Click(sender, e);
			}
			catch (Exception ex)
			{
				ExceptionAfterProc.AfterProc(ex);
				e.Handled = true;
			}
		}
		public void ThisFaceTo2Click(object sender, TimelineIconContextMenuEventArgs e)
		{
			try
			{
				this.uc_Face.ThisFaceTo2Click(sender, e);
			}
			catch (Exception ex)
			{
				ExceptionAfterProc.AfterProc(ex);
				e.Handled = true;
			}
		}
		#endregion
		/// <summary>
		/// 顔照合ウィンドウステータス
		/// </summary>
		public void SetWindowState()
		{
			// FSMonitorStatus 0 means maximized and any other value gives Normal. Window_Closing
			// stores 0 or 1, so a window closed while minimized reopens as Normal.
			if (RegistryAssistant.Instance.OpeData.FSMonitorStatus == 0)
			{
				WindowState = WindowState.Maximized;
			}
			else
			{
				WindowState = WindowState.Normal;
			}
		}

		private void Window_Closing(object sender, CancelEventArgs e)
		{
			// Everything runs inside a try whose catch is empty. If a step throws before e.Cancel
			// is set, the close goes ahead instead of hiding the window.
			if (e != null)
			{
				try
				{
					// Removing with a new delegate works because delegates compare equal by target
					// and method.
					SystemEvents.DisplaySettingsChanged -= new EventHandler(SystemEvents_DisplaySettingChanged);

					//ウィンドウのロケーションを保存
					int top_ = 0, left_ = 0;
					// In the Normal state the real top-left corner is read from the native handle.
					// When the window is maximized or minimized, the corner recorded by WndProc
					// before maximizing is used instead.
					if (WindowState == WindowState.Normal)
					{
						Rectangle rect = WindowInfo.GetWindowRectangle(((HwndSource)PresentationSource.FromVisual(this)).Handle);
						top_ = rect.Top;
						left_ = rect.Left;
					}
					else
					{
						top_ = (int)_fmWindowLastPos.Y;
						left_ = (int)_fmWindowLastPos.X;
					}
					RegistryAssistant.Instance.OpeData.FSMonitorPoiont = new Point(left_, top_); //131029_修正：最小化時はウィンドウの復元前の左上座標を取得する。
					RegistryAssistant.Instance.OpeData.FSMonitorSizeWidth = this.Width;
					RegistryAssistant.Instance.OpeData.FSMonitorSizeHeight = this.Height;
					if (this.WindowState == WindowState.Maximized)
					{
						//最大化
						RegistryAssistant.Instance.OpeData.FSMonitorStatus = 0;
					}
					else
					{
						//最大化以外
						RegistryAssistant.Instance.OpeData.FSMonitorStatus = 1;
					}
					//サムネイルつまみ位置（DBに入れるとDBがぱんぱんになりそうなのでレジストリに入れるように）
					RegistryAssistant.Instance.OpeData.FSThumbSlideValue = this.ThumbSlideValue;

					// Older versions support only 0 or 1. Newer versions store a three-way mode,
					// with complete deletion taking priority over increased sensitivity, which
					// takes priority over hiding. Example: if both flags are true, 1 is stored.
					if (!CommonUtil.IsOverFMVer6_04())
					{
						//警告表示機能が有効
						RegistryAssistant.Instance.OpeData.FSCompletedDelete = this.IsAlarmDeletePerfectry ? 1 : 0;
					}
					else
					{
						//ラジオボタンで機能を設定
						if (this.IsAlarmDeletePerfectry)
						{
							RegistryAssistant.Instance.OpeData.FSCompletedDelete = 1;
						}
						else if (this.uc_Face.IsAlarmIncreaseSensitivity)
						{
							RegistryAssistant.Instance.OpeData.FSCompletedDelete = 2;
						}
						else
						{
							RegistryAssistant.Instance.OpeData.FSCompletedDelete = 0;
						}
					}

					//削除確認DB更新用
					BasicSettingModel system = new BasicSettingModel();
					ASDBRemoteObjectWrapper.GetSystemInfo(ref system);
					int confirmAlarmDel = this.ConfirmAlmDel ? 1 : 0;
					// The confirmation setting is saved to the database under the system's
					// ManagementSeq; the constructor reads it back from the fourth value of
					// GetAutoFSMonitor.
					ASDBRemoteObjectWrapper.UpdateAlarmDeleteDialog(system.ManagementSeq, confirmAlarmDel);

					// Cancelling and then hiding through OpeClose keeps this instance and uc_Face
					// alive, so a later Show can display them again.
					e.Cancel = true;
					OpeClose();

					this._isClose = true;
				}
				catch
				{
				}
			}
		}

		#region ラベリング用 
		private void Window_Closed(object sender, EventArgs e)
		{
		}

		private void FMWindow_Loaded(object sender, RoutedEventArgs e)
		{
			// The hook is installed here because the HwndSource exists only once the window is
			// loaded.
			HwndSource source = (HwndSource)PresentationSource.FromVisual(this);
			source.AddHook(new HwndSourceHook(WndProc));
			//ウィンドウのロケーションの復元(フェイスマッチ画面)
			Rectangle rect = WindowInfo.GetWindowRectangle(source.Handle);
			// The offset is the gap between the native rectangle and WPF's Top/Left. Subtracting
			// it turns the saved native corner back into WPF coordinates. Example: saved Y 300 and
			// offset 8 give Top 292. Gaps of 20 or more are treated as 0.
			int offsetTop = rect.Top - (int)this.Top;
			int offsetLeft = rect.Left - (int)this.Left;
			//タスクマネージャで強制終了すると残骸が残るのでウィンドウのロケーションを保存した値が20以上ならリセット
			if (Math.Abs(offsetTop) >= 20)
			{
				offsetTop = 0;
			}
			if (Math.Abs(offsetLeft) >= 20)
			{
				offsetLeft = 0;
			}
			Point loc = RegistryAssistant.Instance.OpeData.FSMonitorPoiont;
			this.Top = loc.Y - offsetTop;
			this.Left = loc.X - offsetLeft;
			// At this point _fmWindowLastPos is still its default unless WndProc has already seen
			// a maximize command.
			SetWindowState();
			// 20130715_追加始：最小化からの再表示時モニターを跨ぐとロケーションが崩れる不具合の対応
			AdjustWindowLocationAssistant.AdjustWindowLocation(this, _fmWindowLastPos);
			// 20130715_追加終
		}
		/// <summary>
		/// Standard Win32 values for the system-command message and its maximize command.
		/// </summary>
		private const int WM_SYSCOMMAND = 0x112;
		private const int SC_MAXIMIZE = 0xf030;
		/// <summary>
		/// Native top-left corner recorded just before a maximize. Window_Closing uses it outside
		/// the Normal state, and every AdjustWindowLocation call uses it.
		/// </summary>
		Point _fmWindowLastPos;
		/// <summary>
		/// UIから送られてきたメッセージをハンドルするメソッド
		/// </summary>
		/// <param name="hwnd"></param>
		/// <param name="msg"></param>
		/// <param name="wParam"></param>
		/// <param name="lParam"></param>
		/// <param name="handled"></param>
		/// <returns></returns>
		private System.IntPtr WndProc(System.IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
		{
			// The hook only observes messages: it never sets handled and always returns zero, so
			// every message still reaches default processing.
			if (msg == WM_SYSCOMMAND)
			{
				if (wParam.ToInt32() == SC_MAXIMIZE || wParam.ToInt32() == 0xF032)	//最大化
				{
					// 20130715_追加始：最大化前のロケーション座標（Ｘ，Ｙ座標）を取得し、保存しておく。
					HwndSource source = (HwndSource)PresentationSource.FromVisual(this);
					if (source != null)
					{
						System.Drawing.Rectangle rect = WindowInfo.GetWindowRectangle(source.Handle);
						_fmWindowLastPos.Y = rect.Top;
						_fmWindowLastPos.X = rect.Left; 
					}
				}
			}
			return IntPtr.Zero;
		}

		void SystemEvents_DisplaySettingChanged(object sender, EventArgs e)
		{
			// 20130715_追加始：最大化時、別モニターに移動するとロケーションが崩れるの対応
			AdjustWindowLocationAssistant.AdjustWindowLocation(this, _fmWindowLastPos);
			// 20130715_追加終
		}

		void uc_Face_FaceMatchingAlarmEvent(object sender, EventArgs e)
		{
			// The original arguments are dropped and subscribers receive a new empty EventArgs.
			if (null != FaceMatchingAlarmEvent)
				FaceMatchingAlarmEvent(this, new EventArgs());
		}

		/// <summary>
		/// The video-control arguments are passed on unchanged.
		/// </summary>
		void PageView_VideoControl(object sender, clsVideoControlEventArgs e)
		{
			if (VideoControl != null)
			{
				VideoControl(this, e);
			}
		}
		#endregion


		/// <summary>
		///  フェイスマッチングのクローズ処理（非表示設定＆通信クリアー指示）
		/// </summary>
		private void OpeClose()
		{

			// Exceptions from the control's close are swallowed (the ToString result is
			// discarded), and the finally block makes sure the window is hidden anyway.
			try
			{
				uc_Face.OpeClose();
			}
			catch (Exception e)
			{
				e.ToString();
			}
			finally
			{
				this.Hide();
			}
		}
		public bool SetFaceImage(KnowWhoData data)
		{
			try
			{
				// Uses the imgNum and imgSrc properties, which the caller must set first. Any
				// exception gives false instead of being thrown.
				this.uc_Face.SetFaceImage(this.imgNum, this.imgSrc, "", data);
				return true;
			}
			catch
			{
				return false;
			}
		}
		public void SetKnowWhoImage(BitmapImage img, int opeNo, KnowWhoData data)
		{
			this.uc_Face.SetKnowWhoImage(img, opeNo, data);
		}
	}
}
