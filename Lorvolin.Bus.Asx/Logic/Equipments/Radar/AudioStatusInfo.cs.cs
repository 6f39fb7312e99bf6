/*
 * Returns a copy of one encoder channel's audio status from the RADAR component, reading the
 * shared audio info under a lock on that object. For Internet delivery, the stored audio mode is
 * rewritten in place before it is copied, so the shared state changes as well as the returned
 * value.
 */
using System.Net.Sockets;

using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Radar
{
	/// <summary>
	///		Function for acquiring audio status.
	/// </summary>
	public class AudioStatusInfo : ICameraStatus, ICommand
	{
		#region Declares

		/// <summary>
		///	RADAR camera.
		/// </summary>
		RadarComponent _equipment;

		#endregion

		#region Constructor

		/// <summary>
		///  Constructor
		/// </summary>
		/// <param name="equipment">RADAR camera.</param>
		public AudioStatusInfo(IEquipment equipment)
		{
			_equipment = (RadarComponent) equipment;
		}

		#endregion

		#region Public method ( no ICommand )

		/// <summary>
		/// Return audio information.
		/// </summary>
		/// <returns>Audio Information.</returns>
		public CameraAudioInfo GetAudioInfo(int ch)
		{
			APLog.Print("Radar", APLog.LogLevel.TRACE, "GetCameraStatusInfo.AcquisitionAudioInfo()");

			CameraAudioInfo info = new CameraAudioInfo();

			// Locking the shared AudioInfo object keeps the copied fields consistent with any
			// other code that locks the same instance while updating it.
			lock (_equipment.EncoderChDictionary[ch].AudioStatus.AudioInfo)
			{
				info.Result	= _equipment.EncoderChDictionary[ch].AudioStatus.AudioInfo.Result;

				// 配信方法によって出力先変更
				if( _equipment.EncoderChDictionary[ch].LogOnInfo.Delivery == SystemInfo.Delivery.Internet ){
					// インターネット配信 出力先変更
					switch( _equipment.EncoderChDictionary[ch].AudioStatus.AudioInfo.AudioMode ){
						// The stored mode itself is overwritten: CameraLoudSpeaker becomes Send,
						// and ClientSpeaker or Both become Receive. Any other mode is left as it
						// is.
						case AudioMode.CameraLoudSpeaker:
							_equipment.EncoderChDictionary[ch].AudioStatus.AudioInfo.AudioMode = AudioMode.Send;
							break;
						case AudioMode.ClientSpeaker:
						case AudioMode.Both:
							_equipment.EncoderChDictionary[ch].AudioStatus.AudioInfo.AudioMode = AudioMode.Receive;
							break;
					}
				}

				// This is read after the remap, so under Internet delivery the caller receives the
				// converted mode.
				info.AudioMode	= _equipment.EncoderChDictionary[ch].AudioStatus.AudioInfo.AudioMode;

				info.OutStatus	= _equipment.EncoderChDictionary[ch].AudioStatus.AudioInfo.OutStatus;
				info.OutUid		= _equipment.EncoderChDictionary[ch].AudioStatus.AudioInfo.OutUid;
			}

			return info;
		}

		#endregion
	}
}
