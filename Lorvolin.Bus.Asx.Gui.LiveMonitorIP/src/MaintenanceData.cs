/*
 * Holds per-monitor display settings read from registry keys through RegistryFolder, shared
 * through one lazily created instance. A caller passes a monitor number to ReadMaintenanceData to
 * fill the fields, then reads the properties. The live and operation values are read-only here.
 * The fish-eye position, image size and installation-method value can also be changed through
 * setters and saved back with WriteMaintenanceData. Fields keep their last values between reads,
 * so a read only refreshes the group its monitor number selects plus the operation values.
 */
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
	//======================================================================
	internal class MaintenanceData
	{
		/// <summary>
		/// Shared instance, created on the first Instance access and kept for the process lifetime.
		/// </summary>
		private static MaintenanceData instance = null;
		private int _liveFrameDisplay;
		private int _liveTraceDisplay;
		private int _opeFrameDisplay;
		private int _opeTraceDisplay;
		private int _liveFaceFrameDisplay;
		private int _opeFaceFrameDisplay;
		private int _liveEvModeDisplay;
		private int _opeEvModeDisplay;
		private int _fishEyeFormPointX;
		private int _fishEyeFormPointY;
		private int _fishEyeFormImageSize;
		private int _installationMethodDisplay;
		/// <summary>
		/// Private so that only Instance can create the object; every field stays 0 until a read
		/// fills it.
		/// </summary>
		private MaintenanceData()
		{

		}

		public static MaintenanceData Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new MaintenanceData();
				}
				return instance;
			}
		}//================================================================

		public void ReadMaintenanceData(int monitorNo)//1751IP用に設定項目が増えるため、１～３と分離した
		{
			APLog.Print(APLog.LogType.TRACE, APLog.LogLevel.LV_TRACE, "MaintenanceData.ReadMaintenanceData()" + monitorNo);

			RegistryFolderKey regKey;
			// Picks the registry key and value names from the monitor number. For example, Form2
			// reads "LiveFrameDisplay2" from "ASM300_LiveMonitor2", and any number not listed
			// falls to the unsuffixed "ASM300_LiveMonitor" key.
			switch (monitorNo)
			{
				//1751IP
				case (int)MonitorIndex.FacingForm1:
				// Both facing monitors share one key, so they read the same fish-eye settings. The
				// live fields are not touched in this branch and keep any earlier values.
				case (int)MonitorIndex.FacingForm2:
					regKey = RegistryFolder.Instance.GetKey("ASM300_LiveMonitorIP");
					_fishEyeFormPointX = regKey.GetIntValue("FishEyeControlDisplayX");
					_fishEyeFormPointY = regKey.GetIntValue("FishEyeControlDisplayY");
					_fishEyeFormImageSize = regKey.GetIntValue("FishEyeControlImageSize");
					_installationMethodDisplay = regKey.GetIntValue("InstallationMethodDisplay");
					break;

				//1501IP
				case (int)MonitorIndex.Form1:
					regKey = RegistryFolder.Instance.GetKey("ASM300_LiveMonitor1");
					_liveFrameDisplay = regKey.GetIntValue("LiveFrameDisplay1");
					_liveTraceDisplay = regKey.GetIntValue("LiveTraceDisplay1");
					_liveFaceFrameDisplay = regKey.GetIntValue("LiveFaceFrameDisplay1");
					_liveEvModeDisplay = regKey.GetIntValue("LiveEvModeDisplay1");
					break;
				case (int)MonitorIndex.Form2:
					regKey = RegistryFolder.Instance.GetKey("ASM300_LiveMonitor2");
					_liveFrameDisplay = regKey.GetIntValue("LiveFrameDisplay2");
					_liveTraceDisplay = regKey.GetIntValue("LiveTraceDisplay2");
					_liveFaceFrameDisplay = regKey.GetIntValue("LiveFaceFrameDisplay2");
					_liveEvModeDisplay = regKey.GetIntValue("LiveEvModeDisplay2");
					break;
				case (int)MonitorIndex.Form3:
					regKey = RegistryFolder.Instance.GetKey("ASM300_LiveMonitor3");
					_liveFrameDisplay = regKey.GetIntValue("LiveFrameDisplay3");
					_liveTraceDisplay = regKey.GetIntValue("LiveTraceDisplay3");
					_liveFaceFrameDisplay = regKey.GetIntValue("LiveFaceFrameDisplay3");
					_liveEvModeDisplay = regKey.GetIntValue("LiveEvModeDisplay3");
					break;
				default:
					regKey = RegistryFolder.Instance.GetKey("ASM300_LiveMonitor");
					_liveFrameDisplay = regKey.GetIntValue("LiveFrameDisplay");
					_liveTraceDisplay = regKey.GetIntValue("LiveTraceDisplay");
					_liveFaceFrameDisplay = regKey.GetIntValue("LiveFaceFrameDisplay");
					_liveEvModeDisplay = regKey.GetIntValue("LiveEvModeDisplay");
					break;
			}

			// The operation display values are those the operator client keeps in its own key.
			regKey = RegistryFolder.Instance.GetKey("ASM300_Operation");
			_opeFrameDisplay = regKey.GetIntValue("OpeFrameDisplay");
			_opeTraceDisplay = regKey.GetIntValue("OpeTraceDisplay");
			_opeFaceFrameDisplay = regKey.GetIntValue("OpeFaceFrameDisplay");
			_opeEvModeDisplay = regKey.GetIntValue("OpeEvModeDisplay");
		}

		public void WriteMaintenanceData(int monitorNo)
		{
			APLog.Print(APLog.LogType.TRACE, APLog.LogLevel.LV_TRACE, "MaintenanceData.WriteMaintenanceData()");

			RegistryFolderKey regKey;
			// Only the facing monitors write anything; for other numbers the method just logs.
			// Live and operation values are never written.
			switch (monitorNo)
			{
				//1751IP
				case (int)MonitorIndex.FacingForm1:
				case (int)MonitorIndex.FacingForm2:
					regKey = RegistryFolder.Instance.GetKey("ASM300_LiveMonitorIP");
					regKey.SetIntValue("FishEyeControlDisplayX", _fishEyeFormPointX);
					regKey.SetIntValue("FishEyeControlDisplayY", _fishEyeFormPointY);
					regKey.SetIntValue("FishEyeControlImageSize", _fishEyeFormImageSize);
					regKey.SetIntValue("InstallationMethodDisplay", _installationMethodDisplay);
					// Called once, after all four values have been set on the key.
					regKey.Save();
					break;
			}
		}//================================================================

		public int LiveFrameDisplay
		{
			get
			{
				return _liveFrameDisplay;
			}
		}

		public int LiveTraceDisplay
		{
			get
			{
				return _liveTraceDisplay;
			}
		}

		public int OpeFrameDisplay
		{
			get
			{
				return _opeFrameDisplay;
			}
		}

		public int OpeTraceDisplay
		{
			get
			{
				return _opeTraceDisplay;
			}
		}

		public int LiveFaceFrameDisplay
		{
			get
			{
				return _liveFaceFrameDisplay;
			}
		}

		public int OpeFaceFrameDisplay
		{
			get
			{
				return _opeFaceFrameDisplay;
			}
		}

		public int LiveEvModeDisplay
		{
			get
			{
				return _liveEvModeDisplay;
			}
		}

		public int OpeEvModeDisplay
		{
			get
			{
				return _opeEvModeDisplay;
			}
		}

		/// <summary>
		/// The getter builds a new Point from the two stored coordinates on each call. The setter
		/// splits it back into X and Y. Changes stay in memory until WriteMaintenanceData runs for
		/// a facing monitor.
		/// </summary>
		public System.Drawing.Point FishEyeFormWindowPoint
		{
			get
			{
				return new System.Drawing.Point(_fishEyeFormPointX, _fishEyeFormPointY);
			}

			set
			{
				_fishEyeFormPointX = value.X;
				_fishEyeFormPointY = value.Y;
			}
		}

		public int FishEyeFormImageSize
		{
			get
			{
				return _fishEyeFormImageSize;
			}

			// Stores the value as given, with no range check, for the next write.
			set
			{
				_fishEyeFormImageSize = value;
			}
		}

		public int InstallationMethodDisplay
		{
			get
			{
				return _installationMethodDisplay;
			}

			// Like the other setters, this only updates the field; the registry changes when
			// WriteMaintenanceData saves.
			set
			{
				_installationMethodDisplay = value;
			}
		}
	}
}//--------------------------------------------------------------------
