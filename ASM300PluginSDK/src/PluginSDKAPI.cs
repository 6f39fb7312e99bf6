/*
 * Gives plugin code one entry point for querying and driving the host monitoring application.
 * PluginSDKAPI either works through a PluginSDKClient duplex named-pipe connection, when built
 * with a non-empty name, or through the in-process ASDBPluginRemoteObjectManager singleton, when
 * built without one. Some queries always go through the static wrapper classes, whichever mode is
 * in use. The host calls back into PluginSDKClient's Notify and Terminate methods, which invoke
 * its on* delegates; PluginSDKAPI hooks those delegates and passes each call on to its own public
 * delegate fields. Most methods catch exceptions and return a fallback value, so a false, negative
 * or null result is the usual failure signal.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using Lorvolin.Bus.Asx.FW.APLogLib;
using ASM300PluginSDK.Dialog;
using System.Reflection;
using System.Threading.Tasks;
using System.ServiceModel;
using System.Drawing;
using System.ComponentModel;
using System.Windows;
using static ASM300PluginSDK.Constants;

namespace ASM300PluginSDK
{
	/// <summary>
	/// Facade whose mode is fixed by the constructor: _name non-null means client mode over the
	/// pipe, _name null means local calls through ASDBPluginRemoteObjectManager.Instance.
	/// </summary>
	public class PluginSDKAPI
	{
		/// <summary>
		/// Set only by the named constructor; stays null after the parameterless one, or when the
		/// name is null or empty.
		/// </summary>
		PluginSDKClient _client;

		#region 表示翻訳済みプラグイン向け

		/// <summary>
		/// Handlers the plugin assigns to receive host notifications; each is invoked by the
		/// matching private forwarder below, and each forwarder tolerates a null handler.
		/// </summary>
		public NotifyClientMsgExternalCGI ExternalControlCGI;
		public NotifyClientMsgDisplay Display;
		public NotifyClientMsgSettingChange SettingChange;
		public NotifyClientMsgScalingChange ScalingChange;
		public NotifyClientMsgTerminateProcess TerminateProcess;
		public NotifyClientMsgTerminating Terminating;

		#endregion

		#region 呼び出しプラグイン向け

		private string _name;
		private string _vendor = "";

		/// <summary>
		/// Connects to the host and hooks the client's callbacks. A null or empty name creates
		/// nothing and leaves the instance in local mode.
		/// </summary>
		public PluginSDKAPI(string name)
		{
			APLog.Print("PluginSDK", APLog.LogLevel.Debug, "PluginSDKAPI() : name=" + (name == null ? "(null)" : name));

			if (!String.IsNullOrEmpty(name))
			{
				_client = new PluginSDKClient();

				// Registration continues on a background task, so the client's proxy may still be
				// null for a while after the constructor returns.
				_client.RegisterClient(name);

				// The client's delegates are bound to private forwarders rather than to the public
				// fields, so handlers the plugin assigns later are still reached.
				_client.onMsgExternalCGI += new NotifyClientMsgExternalCGI(_client_onMsgExternalControlCGI);
				_client.onMsgDisplay += new NotifyClientMsgDisplay(_client_onMsgDisplay);
				_client.onMsgSettingChange += new NotifyClientMsgSettingChange(_client_onMsgSettingChange);
				_client.onMsgScalingChange += new NotifyClientMsgScalingChange(_client_onMsgScalingChange);
				_client.onTerminateProcess += new NotifyClientMsgTerminateProcess(_client_onTerminateProcess);
				_client.onTerminating += new NotifyClientMsgTerminating(_client_onTerminating);
				// Assigned last, and only after the client exists, so every _name != null branch
				// can rely on _client being non-null.
				_name = name;
			}
		}

		/// <summary>
		/// Chains to the name constructor first; the vendor string is used only as the prefix in
		/// RunSubPlugin.
		/// </summary>
		public PluginSDKAPI(string name, string vendor) : this(name)
		{
			_vendor = vendor;
		}

		private void _client_onTerminateProcess()
		{
			if (TerminateProcess != null)
			{
				TerminateProcess();
			}
		}

		/// <summary>
		/// With no Terminating handler the answer is true, so the host's termination check succeeds
		/// unless the plugin objects.
		/// </summary>
		private bool _client_onTerminating()
		{
			bool ret = true;
			if (Terminating != null)
			{
				ret = Terminating();
			}

			return ret;
		}

		#endregion

		#region 共通

		/// <summary>
		/// Local-mode constructor: _client and _name stay null, so methods that branch on _name use
		/// the in-process manager instead.
		/// </summary>
		public PluginSDKAPI()
		{
		}

		/// <summary>
		/// Passes on the host's external control message; the handler's return code and error text
		/// go back unchanged.
		/// </summary>
		private int _client_onMsgExternalControlCGI(string msg, out string err)
		{
			if (ExternalControlCGI != null)
			{
				return ExternalControlCGI(msg, out err);
			}
			else
			{
				// With no handler, err is null and the fixed code 7 is returned, the same fallback
				// PluginSDKClient.NotifyClientExternalCGI uses.
				err = null;
				return 7;
			}
		}

		private void _client_onMsgDisplay()
		{
			if (Display != null)
			{
				Display();
			}
		}

		private void _client_onMsgSettingChange()
		{
			if (SettingChange != null)
			{
				SettingChange();
			}
		}

		private void _client_onMsgScalingChange(double scale)
		{
			if (ScalingChange != null)
			{
				ScalingChange(scale);
			}
		}

		#endregion

		/// <summary>
		/// 設備一覧を取得
		/// </summary>
		/// <param name="equipmentData">out 設備データ</param>
		/// <returns></returns>
		public int GetEquipmentList(out Collection<PluginSDKEquipmentModel> equipmentData)
		{
			MethodBase mb = MethodBase.GetCurrentMethod();
			APLog.Print($@"{mb.ReflectedType.Name}.{mb.Name}", APLog.LogLevel.Trace, "Start");

			// Starts at -1 so that an exception before the wrapper call returns a negative code.
			int ret = -1;
			equipmentData = null;

			try
			{
				APLog.Print($@"{mb.ReflectedType.Name}.{mb.Name}", APLog.LogLevel.Debug, "GetEquipmentList() Start");
				ret = ASDBPluginRemoteObjectWrapper.GetEquipmentList(out equipmentData);
                // Camera lists are filled in only when the equipment query returned a non-negative
                // code and a collection.
                if (ret >= 0 && equipmentData != null)
                {
                    foreach (PluginSDKEquipmentModel eModel in equipmentData)
                    {
                        Collection<PluginSDKCameraModel> cl = null;
                        // A camera query that returns non-zero or null is skipped for that
                        // equipment, leaving its CameraList as it was, and the loop goes on to the
                        // next one.
                        if (ASDBPluginRemoteObjectWrapper.GetCameraList(eModel.EquipmentId, out cl) == 0 && cl != null)
                        {
                            foreach (PluginSDKCameraModel c in cl)
                            {
                                // Keyed by ChannelId. For example, cameras on channels 1 and 2 of
                                // one equipment give that equipment's CameraList the keys 1 and 2.
                                eModel.CameraList.Add(c.ChannelId, c);
                            }
                        }
                    }
                }
                // The count is read null-safely, so a failed query logs 0 instead of throwing.
                APLog.Print($@"{mb.ReflectedType.Name}.{mb.Name}", APLog.LogLevel.Trace, $@"equipmentData.Count={equipmentData?.Count ?? 0}");
			}
			catch (Exception e)
			{
				// An exception during the camera loop is logged, and ret still holds the equipment
				// query's code, so equipmentData may come back only partly filled.
				APLog.Print($@"{mb.ReflectedType.Name}.{mb.Name}", APLog.LogLevel.Error, $@"Exception: {e}");
			}
			finally
			{
				APLog.Print($@"{mb.ReflectedType.Name}.{mb.Name}", APLog.LogLevel.Trace, "End");
			}

			return ret;
		}

		/// <summary>
		/// システム情報を取得
		/// </summary>
		/// <param name="basicInfo">out システム情報</param>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetSystemInfo(out BasicSettingModelSdk basicInfo)
		{
			MethodBase mb = MethodBase.GetCurrentMethod();
			APLog.Print($@"{mb.ReflectedType.Name}.{mb.Name}", APLog.LogLevel.Error, "Start");

			bool ret = false;

			basicInfo = null;

			try
			{
				APLog.Print($@"{mb.ReflectedType.Name}.{mb.Name}", APLog.LogLevel.Debug, "call GetSystemInfo()");
				// The false and null defaults set above survive when the wrapper throws.
				ret = ASDBPluginRemoteObjectWrapper.GetSystemInfo(out basicInfo);
			}
			catch (Exception e)
			{
				APLog.Print($@"{mb.ReflectedType.Name}.{mb.Name}", APLog.LogLevel.Error, $@"Exception: {e}");
			}
			finally
			{
				APLog.Print($@"{mb.ReflectedType.Name}.{mb.Name}", APLog.LogLevel.Trace, "End");
			}

			return ret;
        }

		/// <summary>
		/// ログイン基本情報取得(既存プラグイン互換に向け追加)
		/// </summary>
		/// <param name="basicInfo">out ログイン基本情報</param>
		/// <returns></returns>
		public bool GetLoginBasicInfo(out BasicSettingModelSdk basicInfo)
		{
			try
			{
				APLog.Print("PluginSDK", APLog.LogLevel.Debug, "GetLoginBasicInfo() Start");
				// Delegates entirely to GetSystemInfo, which already catches its own exceptions,
				// so the result is that method's result.
				return GetSystemInfo(out basicInfo);
			}
			catch
			{
				basicInfo = null;
				return false;
			}
			finally
			{
				APLog.Print("PluginSDK", APLog.LogLevel.Debug, "GetLoginBasicInfo() End");
			}
        }

		/// <summary>
		/// サービス起動
		/// </summary>
		/// <param name="name">サービス名</param>
		/// <returns></returns>
		public bool StartService(string name)
		{
			MethodBase mb = MethodBase.GetCurrentMethod();
			APLog.Print($@"{mb.ReflectedType.Name}.{mb.Name}", APLog.LogLevel.Trace, "Start");

			bool ret = false;

			try
			{
				APLog.Print("PluginSDK", APLog.LogLevel.Debug, $@"call StartService({name})");
				// Runs the same way in both modes, through the static service manager wrapper;
				// false means either a false result or an exception.
				ret = ASMServiceManagerPluginRemoteObjectWrapper.StartService(name);
			}
			catch (Exception e)
			{
				APLog.Print($@"{mb.ReflectedType.Name}.{mb.Name}", APLog.LogLevel.Error, $@"Exception: {e}");
			}
			finally
			{
				APLog.Print($@"{mb.ReflectedType.Name}.{mb.Name}", APLog.LogLevel.Trace, "End");
			}

			return ret;
		}

		/// <summary>
		/// サービス停止
		/// </summary>
		/// <param name="name">サービス名</param>
		/// <returns></returns>
		public bool StopService(string name)
		{
			MethodBase mb = MethodBase.GetCurrentMethod();
			APLog.Print($@"{mb.ReflectedType.Name}.{mb.Name}", APLog.LogLevel.Trace, "Start");

			bool ret = false;

			try
			{
				APLog.Print($@"{mb.ReflectedType.Name}.{mb.Name}", APLog.LogLevel.Trace, $@"call StopService({name})");
				ret = ASMServiceManagerPluginRemoteObjectWrapper.StopService(name);
			}
			catch (Exception e)
			{
				APLog.Print($@"{mb.ReflectedType.Name}.{mb.Name}", APLog.LogLevel.Error, $@"Exception: {e}");
			}
			finally
			{
				APLog.Print($@"{mb.ReflectedType.Name}.{mb.Name}", APLog.LogLevel.Trace, "End");
			}

			return ret;
		}

		/// <summary>
		/// サービス状態取得
		/// </summary>
		/// <param name="name">サービス名</param>
		/// <returns></returns>
		public bool GetServiceStatus(string name)
		{
			MethodBase mb = MethodBase.GetCurrentMethod();
			APLog.Print($@"{mb.ReflectedType.Name}.{mb.Name}", APLog.LogLevel.Trace, "Start");

			bool ret = false;

			try
			{
				APLog.Print($@"{mb.ReflectedType.Name}.{mb.Name}", APLog.LogLevel.Trace, $@"call GetServiceStatus({name})");
				// The returned bool is the status reported by the wrapper, or false after an
				// exception, so a false result alone cannot tell a stopped service from a failed
				// call.
				ret = ASMServiceManagerPluginRemoteObjectWrapper.GetServiceStatus(name);
			}
			catch (Exception e)
			{
				APLog.Print($@"{mb.ReflectedType.Name}.{mb.Name}", APLog.LogLevel.Error, $@"Exception: {e}");
			}
			finally
			{
				APLog.Print($@"{mb.ReflectedType.Name}.{mb.Name}", APLog.LogLevel.Trace, "End");
			}

			return ret;
		}

		/// <summary>
		/// 二次元マップリストを取得
		/// </summary>
		/// <returns>二次元マップリスト</returns>
		public Collection<MapDataModel> GetMapList()
		{
			MethodBase mb = MethodBase.GetCurrentMethod();
			APLog.Print($@"{mb.ReflectedType.Name}.{mb.Name}", APLog.LogLevel.Trace, "Start");

			try
			{
				APLog.Print($@"{mb.ReflectedType.Name}.{mb.Name}", APLog.LogLevel.Trace, "call GetMapList");
				// The wrapper's return value is ignored; only the out collection is returned, and
				// it may be null.
				ASDBPluginRemoteObjectWrapper.GetMapList(out Collection<MapDataModel> mapList);
				APLog.Print($@"{mb.ReflectedType.Name}.{mb.Name}", APLog.LogLevel.Trace, $@"mapList.Count={mapList?.Count ?? 0}");
				return mapList;
			}
			catch (Exception e)
			{
				APLog.Print($@"{mb.ReflectedType.Name}.{mb.Name}", APLog.LogLevel.Error, $@"Exception: " + e.ToString());
				// Unlike the other queries here, the exception is rethrown after logging, so
				// callers must handle it.
				throw;
			}
			finally
			{
				APLog.Print($@"{mb.ReflectedType.Name}.{mb.Name}", APLog.LogLevel.Trace, "End");
			}
		}

		/// <summary>
		/// LIVE起動
		/// </summary>
		/// <param name="cameraId">カメラID</param>
		/// <param name="monitor">モニタ番号(0:デフォルト,1:モニタ1...)</param>
		/// <returns></returns>
		public int Live(int cameraId, int monitor)
		{
			int ret = 0;

			try
			{
				// Any exception from the client call, including one raised because _client is null
				// in local mode, is turned into -99.
				ret = _client.Live(cameraId, monitor);
			}
			catch (Exception)
			{
				ret = -99;
			}

			return ret;
		}

		/// <summary>
		/// PLAY起動
		/// </summary>
		/// <param name="cameraId">カメラID</param>
		/// <param name="playTime">再生日時</param>
		/// <returns></returns>
		public int Play(int cameraId, DateTime playTime)
		{
			int ret = 0;

			try
			{
				// Same pattern as Live: the host's code is returned, and -99 means the call threw.
				ret = _client.Play(cameraId, playTime);
			}
			catch (Exception)
			{
				ret = -99;
			}

			return ret;
		}

		/// <summary>
		/// 現在表示しているImageViewの画像取得(HTTPサーバ機能連携用)
		/// </summary>
		/// <param name="cameraId"></param>
		/// <param name="bitmapImage"></param>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetImage(int cameraId, out Bitmap bitmapImage)
		{
			bool ret = false;

			bitmapImage = null;

			try
			{
				// This overload goes to the in-process manager in both modes; the byte[] overload
				// below goes only through _client.
				ret = ASDBPluginRemoteObjectManager.Instance.GetImage(cameraId, out bitmapImage);
			}
			catch (Exception)
			{
			}

			return ret;
		}

		/// <summary>
		/// 現在表示しているImageViewの画像取得(HTTPサーバ連携プラグイン向け)
		/// </summary>
		/// <param name="cameraId"></param>
		/// <param name="imageBytes"></param>
		/// <returns></returns>
		public bool GetImage(int cameraId, out byte[] imageBytes)
		{
			imageBytes = null;

			try
			{
				// Any exception, including a null _client, gives false with imageBytes left null.
				return _client.GetImage(cameraId, out imageBytes);
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// 利用可能なカメラチャンネルのIDリストを取得
		/// </summary>
		/// <param name="cameras"></param>
		/// <returns></returns>
		public bool GetAvailableCameras(out bool all, out Collection<int> cameras)
		{
			bool ret = false;

			all = false;
			cameras = null;

			try
			{
				// The mode test shared by the methods below: null _name means local mode.
				if (_name == null)
				{
					ret = ASDBPluginRemoteObjectManager.Instance.GetAvailableCameras(out all, out cameras);
				}
				else
				{
					ret = _client.GetAvailableCameras(out all, out cameras);
				}
			}
			catch (Exception)
			{
			}

			return ret;
		}

		/// <summary>
		/// 通知できるコマンドを取得(WallClient向け)
		/// </summary>
		/// <param name="commands"></param>
		/// <returns></returns>
		public bool GetAvailableCommands(out Collection<string> commands)
		{
			bool ret = false;

			commands = null;

			try
			{
				if (_name == null)
				{
					ret = ASDBPluginRemoteObjectManager.Instance.GetAvailableCommands(out commands);
				}
				else
				{
					// In client mode the result is true even when the proxy is not yet connected
					// and commands is null.
					commands = _client.GetAvailableCommands();
					ret = true;
				}
			}
			catch (Exception)
			{
			}

			return ret;
		}

		/// <summary>
		/// 通知できるオプション機能を取得(WallClient向け)
		/// </summary>
		/// <param name="options"></param>
		/// <returns></returns>
		public bool GetAvailableOptions(out Collection<OptionFunction> options)
		{
			bool ret = false;
			// Created up front, so callers get an empty collection rather than null on every
			// failure path.
			options = new Collection<OptionFunction>();
			Collection<int> list = null;

			try
			{
				if (_name == null)
				{
					ret = ASDBPluginRemoteObjectManager.Instance.GetAvailableOptions(out list);
				}
				else
				{
					list = _client.GetAvailableOptions();
					ret = true;
				}
				
				// Each integer is cast straight to OptionFunction without a range check. For
				// example, a list {1, 3} yields two entries, (OptionFunction)1 and
				// (OptionFunction)3.
				if (null != list)
				{
					foreach (var idx in list)
					{
						options.Add((OptionFunction)idx);
					}
				}
			}
			catch (Exception)
			{
			}

			return ret;
		}

		/// <summary>
		/// 設定変更
		/// </summary>
		/// <returns></returns>
		public int NotifySetting()
		{
			int ret = -1;

			try
			{
				if (_name == null)
				{
					// -1 is kept if the call throws; in client mode the client also returns -1
					// while its proxy is null.
					ret = ASDBPluginRemoteObjectManager.Instance.NotifySettings();
				}
				else
				{
					ret = _client.NotifySetting();
				}
			}
			catch (Exception)
			{
			}

			return ret;
		}

		/// <summary>
		/// 表示倍率を取得
		/// </summary>
		/// <param name="scale"></param>
		/// <returns></returns>
		public bool GetDisplayMagnification(out double scale)
		{
			bool ret = false;

			// A false result always comes with a scale of 0, so callers should check the bool
			// before using the scale.
			scale = 0;

			try
			{
				if (_name == null)
				{
					scale = ASDBPluginRemoteObjectManager.Instance.GetDisplayMagnification();
					ret = true;
				}
				else
				{
					scale = _client.GetDisplayMagnification();
					ret = true;
				}
			}
			catch (Exception)
			{
			}

			return ret;
		}

		/// <summary>
		/// 日時フォーマットを取得
		/// </summary>
		/// <param name="dateFormat">日付フォーマット</param>
		/// <param name="timeFormat">時刻フォーマット</param>
		/// <returns></returns>
		public bool GetDateFormat(out PluginSDKAsDateFormat dateFormat, out int timeFormat)
		{
			bool ret = false;

			// These defaults remain if the first read throws. If only the second read throws,
			// dateFormat keeps the value already read, timeFormat stays 0, and the result is
			// false.
			dateFormat = PluginSDKAsDateFormat.Yyyymmdd;
			timeFormat = 0;

			try
			{
				// Both values come from integer registry entries under "ASM300_Setting" in both
				// modes; the date value is cast to the enum without validation.
				dateFormat = (PluginSDKAsDateFormat)ASDBPluginRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "DateFormatSetting");
				timeFormat = ASDBPluginRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "TimeFormatSetting");
				ret = true;
			}
			catch (Exception)
			{
			}

			return ret;
		}

		/// <summary>
		/// 表示言語を取得
		/// </summary>
		/// <param name="language">表示言語</param>
		/// <returns></returns>
		public bool GetLanguage(out string language)
		{
			bool ret = false;

			language = null;

			try
			{
				// Read from the registry in both modes; language stays null and the result false
				// if the read throws.
				language = ASDBPluginRemoteObjectWrapper.GetStringRegistry("ASM300_Setting", "LanguageSetting");
				ret = true;
			}
			catch (Exception)
			{
			}

			return ret;
		}

		/// <summary>
		/// ライセンス情報を取得
		/// </summary>
		/// <param name="cameraId">カメラID</param>
		/// <param name="license">ライセンス情報</param>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetCameraLicense(Collection<int> cameraId, out System.Collections.Generic.Dictionary<int, Collection<string>> license)
		{
			bool ret = false;

			// This empty dictionary is replaced by whichever out call runs, so in client mode with
			// no proxy yet the caller receives null, not an empty dictionary.
			license = new System.Collections.Generic.Dictionary<int, Collection<string>>();

			try
			{
				if (_name == null)
				{
					ret = ASDBPluginRemoteObjectManager.Instance.GetCameraLicense(cameraId, out license);
				}
				else
				{
					ret = _client.GetCameraLicense(cameraId, out license);
				}
			}
			catch (Exception)
			{
			}

			return ret;
		}

        /// <summary>
        /// メッセージボックス表示
        /// </summary>
        /// <param name="messageBoxText"></param>
        /// <param name="caption"></param>
        /// <param name="button"></param>
        /// <param name="icon"></param>
        /// <param name="defaultResult"></param>
        /// <returns></returns>
        public MessageBoxResult MessageBox(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult)
        {
            try
            {
                // The wrapper gets _client, which is null in local mode; whatever it does with it,
                // any exception while building or showing the dialog gives MessageBoxResult.None.
                var sdkMsgBox = new MessageBoxWrapper(_client, messageBoxText, caption, button, icon, defaultResult);
                sdkMsgBox.ShowDialog();
                return sdkMsgBox.Result;
            }
            catch
            {
                return MessageBoxResult.None;
            }
        }

        /// <summary>
        /// サブプラグイン起動
        /// </summary>
        /// <param name="pluginName"></param>
        public void RunSubPlugin(string pluginName)
        {
            // The vendor is joined to the name with an underscore. For example, vendor "V" and
            // plugin "Sub" send "V_Sub"; with no vendor given the default empty string sends
            // "_Sub".
            _client.RunSubPlugin(this._vendor + "_" + pluginName);
        }

		/// <summary>
		/// ユーザー情報取得
		/// </summary>
		/// <returns></returns>
		public Collection<UserDataModel> GetUserList()
		{
			// No null check or catch, so a missing client or proxy throws to the caller.
			return _client.GetUserList();
		}

		/// <summary>
		/// 二次元マップ情報取得
		/// </summary>
		/// <returns></returns>
		public Collection<int> GetAvailableMapList(string userId = null)
		{
			return _client.GetAvailableMapList(userId);
		}

		/// <summary>
		/// ポップアップ通知
		/// </summary>
		/// <param name="alarmData">アラーム情報</param>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool PopupAlarm(AlarmDataModel alarmData)
		{
			return _client.PopupAlarm(alarmData);
		}

		/// <summary>
		/// ポップアップ通知
		/// </summary>
		/// <param name="popupData">ポップアップ情報</param>
		/// <returns></returns>
		public bool Popup(PopupDataModel popupData)
		{
			// Wraps the public popup data in an AlarmDataModel and sends it through the same
			// PopupAlarm host call as the hidden alarm method.
			return _client.PopupAlarm(new AlarmDataModel(popupData));
		}
	}

	/// <summary>
	/// Duplex callback object: the host calls its Notify and Terminate methods over the channel,
	/// and the other methods forward requests through proxy.
	/// </summary>
	public class PluginSDKClient : IASM300PluginCallbackService
	{
		/// <summary>
		/// Both fields are assigned inside the background task started by RegisterClient and stay
		/// null until it reaches them.
		/// </summary>
		DuplexChannelFactory<IASM300PluginService> factory;
		IASM300PluginService proxy;

		//pluginにてProcess毎に生成
		public NotifyClientMsgExternalCGI onMsgExternalCGI;
		/// <summary>
		/// Assigned by PluginSDKAPI in its constructor; each Notify method invokes its delegate
		/// only when non-null.
		/// </summary>
		public NotifyClientMsgDisplay onMsgDisplay;
		public NotifyClientMsgSettingChange onMsgSettingChange;
		public NotifyClientMsgScalingChange onMsgScalingChange;
		public NotifyClientMsgTerminateProcess onTerminateProcess;
		public NotifyClientMsgTerminating onTerminating;

		public void RegisterClient(string name)
		{
			// The task is not awaited, so RegisterClient returns before proxy is set, and an
			// exception thrown inside the task does not reach the caller.
			Task.Run(() =>
			{
				NetNamedPipeBinding binding = new NetNamedPipeBinding
				{
					MaxReceivedMessageSize = 3000000
				};

				// The InstanceContext wraps this object, so the host's callbacks arrive on this
				// instance's interface methods.
				factory = new DuplexChannelFactory<IASM300PluginService>(new InstanceContext(this), binding, new EndpointAddress("net.pipe://localhost/ASM300PluginService"));
				proxy = factory.CreateChannel();
				// Init is called last, after proxy has been assigned, so proxy becomes non-null
				// before registration under this name is finished.
				proxy.Init(name);
			});
		}

		public void sendMsg(string msg)
		{
			// Has no null check, unlike the queries below, so it throws if called before the
			// channel exists.
			proxy.ProcessData(msg);
		}

		public bool GetAvailableCameras(out bool all, out Collection<int> cameras)
		{
			bool ret = false;

			if (proxy != null)
			{
				try
				{
					// Copies the host's all flag and camera list into the out parameters; both are
					// reset to false and null on any failure.
					AvailableCamera request = proxy.GetAvailableCameras();
					all = request.all;
					cameras = request.cameras;
					ret = true;
				}
				catch (Exception)
				{
					all = false;
					cameras = null;
					ret = false;
				}
			}
			else
			{
				all = false;
				cameras = null;
				ret = false;
			}

			return ret;
		}

		public Collection<string> GetAvailableCommands()
		{
			if (proxy != null)
			{
				// Returns null while the proxy is not connected; the host's collection is returned
				// as received.
				return proxy.GetAvailableCommands();
			}
			else
			{
				return null;
			}
		}

		public Collection<int> GetAvailableOptions()
		{
			if (proxy != null)
			{
				return proxy.GetAvailableOptions();
			}
			else
			{
				return null;
			}
		}

		public int NotifySetting()
		{
			if (proxy != null)
			{
				// -1 is the fallback here, matching the default PluginSDKAPI.NotifySetting uses.
				return proxy.NotifySetting();
			}
			else
			{
				return -1;
			}
		}

		public int Live(int cameraId, int monitor)
		{
			// Live, Play and GetDisplayMagnification call proxy directly; the callers in
			// PluginSDKAPI catch the resulting exceptions.
			return (proxy.Live(cameraId, monitor));
		}

		public int Play(int cameraId, DateTime playTime)
		{
			return (proxy.Play(cameraId, playTime));
		}

		public double GetDisplayMagnification()
		{
			return (proxy.GetDisplayMagnification());
		}

		public bool GetImage(int cameraId, out byte[] imageBytes)
		{
			// Set before the call so the out parameter is definitely assigned; the proxy's out
			// value then replaces it.
			imageBytes = null;
			return proxy.GetImage(cameraId, out imageBytes);
		}

		public bool GetCameraLicense(Collection<int> cameraId, out System.Collections.Generic.Dictionary<int, Collection<string>> license)
		{
			bool ret = false;

			// With no proxy the result is false and license is null; with a proxy, both come from
			// the host.
			license = null;

			if (proxy != null)
			{
				return proxy.GetCameraLicense(cameraId, out license);
			}

			return ret;
		}

		/// <summary>
		/// プラグイン起動プロセスへ外部制御CGIを通知
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="err"></param>
		/// <returns></returns>
		public int NotifyClientExternalCGI(string msg, out string err)
		{
			if (onMsgExternalCGI != null)
			{
				return onMsgExternalCGI(msg, out err);
			}
			else
			{
				err = null;
				// Mirrors the PluginSDKAPI fallback: err is null and 7 is returned when nothing
				// handles the message.
				return 7;
			}
		}

		/// <summary>
		/// プラグイン起動プロセスへ表示更新依頼
		/// </summary>
		public void NotifyClientDisplay()
		{
			if (onMsgDisplay != null)
			{
				onMsgDisplay();
			}
		}

		/// <summary>
		/// プラグイン起動プロセスへ設定更新通知
		/// </summary>
		public void NotifyClientSettingChange()
		{
			if (onMsgSettingChange != null)
			{
				onMsgSettingChange();
			}
		}

		/// <summary>
		/// プラグイン起動プロセスへ拡大率変更通知
		/// </summary>
		public void NotifyClientScalingChange(double scale)
		{
			if (onMsgScalingChange != null)
			{
				onMsgScalingChange(scale);
			}
		}

		/// <summary>
		/// プロセス終了通知
		/// </summary>
		public void TerminateProcess()
		{
			if (onTerminateProcess != null)
			{
				onTerminateProcess();
			}
		}

		/// <summary>
		/// プロセス終了確認
		/// </summary>
		/// <returns></returns>
		public bool Terminating()
		{
			// True when no handler is attached, so a plugin that never hooks Terminating never
			// blocks termination.
			bool ret = true;
			if (onTerminating != null)
			{
				ret = onTerminating();
			}

			return ret;
		}

		/// <summary>
		/// メッセージボックス表示
		/// </summary>
		/// <param name="messageBoxText"></param>
		/// <param name="caption"></param>
		/// <param name="button"></param>
		/// <param name="icon"></param>
		/// <param name="defaultResult"></param>
		/// <returns></returns>
		public MessageBoxResult MessageBox(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult)
        {
            // Asks the host to show the message box and returns the host's result; throws if proxy
            // is still null.
            return proxy.MessageBox(messageBoxText, caption, button, icon, defaultResult);
        }

        /// <summary>
        /// サブプラグイン起動
        /// </summary>
        /// <param name="pluginName"></param>
        public void RunSubPlugin(string pluginName)
        {
            proxy.RunSubPlugin(pluginName);
        }

		/// <summary>
		/// ユーザー情報取得
		/// </summary>
		/// <returns></returns>
		public Collection<UserDataModel> GetUserList()
		{
			// GetUserList, GetAvailableMapList and PopupAlarm pass their arguments and results
			// straight through the proxy without null checks.
			return proxy.GetUserList();
		}

		/// <summary>
		/// 二次元マップ情報取得
		/// </summary>
		/// <returns></returns>
		public Collection<int> GetAvailableMapList(string userId)
		{
			return proxy.GetAvailableMapList(userId);
		}

		/// <summary>
		/// ポップアップ通知
		/// </summary>
		/// <param name="alarmData">アラーム情報</param>
		/// <returns></returns>
		public bool PopupAlarm(AlarmDataModel alarmData)
		{
			// Carries both PopupAlarm and Popup requests from PluginSDKAPI, since Popup converts
			// its data to an AlarmDataModel first.
			return proxy.PopupAlarm(alarmData);
		}
	}
}
