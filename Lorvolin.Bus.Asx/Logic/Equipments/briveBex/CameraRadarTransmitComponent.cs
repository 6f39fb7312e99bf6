/*
 * Starts or stops radar transmission for a camera channel by delegating to the command registered
 * for that channel's camera under "CameraRadarTransmit". The fields are protected so that the
 * transfer variant derived from this class can reuse the equipment and the camera list that the
 * constructor loads once.
 */
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
	public class CameraRadarTransmitComponent : ICameraRadarTransmit, ICommand
	{
		protected briveBexComponent _equipment;
		protected const string COMMAND_NAME = "CameraRadarTransmit";
		protected Collection<CameraModel> _cameraModels = new Collection<CameraModel>();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="equipment">機器クラスインスタンス</param>
		public CameraRadarTransmitComponent(IEquipment equipment)
		{
			APLog.PrintEx("briveBex", APLog.LogLevel.DETAIL_INFO, string.Empty);
			this._equipment = (equipment as briveBexComponent);
			ASDBRemoteObjectWrapper.GetCameraList(this._equipment.EquipmentId, ref this._cameraModels);
		}

		/// <summary>
		/// 送信開始
		/// </summary>
		/// <param name="chNo">カメラチャンネル番号</param>
		public virtual void On(int chNo)
		{
			APLog.PrintEx("briveBex", APLog.LogLevel.DETAIL_INFO, string.Empty);
			ICommand direct;
			// A channel with no row, or whose lookup yields no ICommand, is ignored without any
			// error.
			if (this.CheckDirectCamera(chNo, out direct) && direct != null)
			{
				(direct as ICameraRadarTransmit).On(chNo);
			}
		}

		/// <summary>
		/// 送信停止
		/// </summary>
		/// <param name="chNo">カメラチャンネル番号</param>
		public virtual void Off(int chNo)
		{
			APLog.PrintEx("briveBex", APLog.LogLevel.DETAIL_INFO, string.Empty);
			ICommand direct;
			if (this.CheckDirectCamera(chNo, out direct) && direct != null)
			{
				(direct as ICameraRadarTransmit).Off(chNo);
			}
		}

		/// <summary>
		/// 直接接続カメラ対応処理
		/// </summary>
		/// <param name="chNo">カメラチャンネル番号</param>
		/// <returns>直接接続カメラ対応か否か</returns>
		private bool CheckDirectCamera(int chNo, out ICommand command)
		{
			// Unlike the other briveBex components, a row matches on ChannelId alone, with no
			// GetTarget test. This method is private, so the derived class does not use it.
			bool result = false;
			command = null;
			foreach (CameraModel current in this._cameraModels)
			{
				if (current.ChannelId == chNo)
				{
					CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(current.CameraId, "CameraRadarTransmit", null);
					command = (commandInfo.Command as ICommand);
					result = true;
					break;
				}
			}
			return result;
		}
	}
}
