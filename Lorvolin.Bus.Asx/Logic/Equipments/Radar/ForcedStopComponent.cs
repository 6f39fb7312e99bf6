/*
 * Force-stops video on each RADAR camera channel bound to the given ActiveX controls. For every
 * control it first handles logon retry according to the network error status, then marks the
 * control free. It stops sending and live video, clears the image, stops audio status and logs the
 * channel off. The ICommand overload passes only the controls and network status to the
 * IForcedStop overload. The elapsed time is traced at the end.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Gcom = Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Radar
{
    /// <summary>
    ///	Force stop component of the RADAR camera.
    /// </summary>
    public class ForcedStopComponent : IForcedStop, ICommand
    {
		#region Declares
		
        /// <summary>
        ///	RADAR camera .
        /// </summary>
		private RadarComponent _equipment;

        #endregion
		
		#region Constructor

        /// <summary>
        ///  Constructor
        /// </summary>
        /// <param name="equipment">RADAR camera.</param>
        public ForcedStopComponent(IEquipment equipment)
        {
            _equipment = (RadarComponent)equipment;
        }

        #endregion

        #region Public Method  ( ICommand interface. )

        /// <summary>
        /// The shared memory name, process number and mutex are accepted for the interface but not
        /// used.
        /// </summary>
        public bool ForcedStop(IVideoActiveX[] activeX, SharedMemoryName shareMemName, int procNo, System.Threading.Mutex memMutex, NetworkErrorStatus networkErrorStatus)
        {
            return ForcedStop(activeX, networkErrorStatus);
        }

        #endregion

        #region Public Method ( IForcedStop interface. )
        /// <summary>
        /// Execute forced stop.
        /// </summary>
        /// <param name="activeX">VideoActiveX.</param>
        /// <returns>True is success.</returns>
        public bool ForcedStop(IVideoActiveX[] activeX, NetworkErrorStatus networkErrorStatus)
        {
            #region Trace

			APLog.Print("Radar", APLog.LogLevel.TRACE, "ForcedStopComponent.ForcedStop() Start");

			int tickC = 0;
			// At this point tickC holds the start tick. It is replaced by the elapsed milliseconds
			// after the loop.
			tickC = Environment.TickCount;

            #endregion
			

            // A null array throws before any channel is touched.
            if (activeX == null)
            {
                throw new ArgumentNullException("activeX");
            }

            #region Process

            for ( int i = 0; i < activeX.Length; i++ )
            {
				var encInfo = _equipment.EncoderChDictionary[activeX[i].ChannelNo];

				// Without a network error, any pending logon retry for the channel is stopped.
				// With a network error, a retry is started unless the channel's logon result is
				// one of the cases listed below.
				if (networkErrorStatus != NetworkErrorStatus.NetworkError)
				{
					_equipment.StopLogOnRetry(encInfo);
				}
				else
				{

					switch (encInfo.LogOnInfo.Result)
					{
						case LogOnResult.G711Error:
						case LogOnResult.MulticastAutoStartAuthenticationError:
						case LogOnResult.InternetModeSetAuthenticationError:
						case LogOnResult.PortCompositeError:
						case LogOnResult.ResolutionError:
						case LogOnResult.ResolutionOver:
							break;
						default:
							// The component-level LogOnInfo.Result is passed, together with this
							// channel's encoder info.
							_equipment.StartLogOnRetry(_equipment.LogOnInfo.Result, encInfo);
							break;
					}
				}

                // The control is marked Free before playback is stopped.
                activeX[i].Status = VideoActiveXStatus.Free;

                // The cast requires AxHost to be an AxWebMedia. Any other type throws
                // InvalidCastException.
                AxWEBMEDIALib.AxWebMedia axWebMedia = (AxWEBMEDIALib.AxWebMedia)(activeX[i].AxHost);

                // 受信中止
                axWebMedia.StopSend();

				axWebMedia.StopLive();

                // 映像をクリアする
                try
                {
                    // A failure here is only logged, so audio stop and logoff for this channel and
                    // the remaining channels still run.
                    axWebMedia.ClearImage();
                }
                catch (Exception ex)
                {
					APLog.Print("Radar", APLog.LogLevel.TRACE, "ForcedStopComponent.ForcedStop() ★Exception ex=" + ex.ToString());
                }

				// 音声停止後にコマンド切断を行う
				_equipment.StopAudioStatus(_equipment.EncoderChDictionary[activeX[i].ChannelNo]);
				// This looks up the same dictionary entry as encInfo, keyed by the control's
				// ChannelNo.
				_equipment.LogOff(_equipment.EncoderChDictionary[activeX[i].ChannelNo]);
            }

            #endregion

            #region Trace
            // Int subtraction gives the correct elapsed milliseconds even if TickCount wrapped
            // during the loop.
            tickC = Environment.TickCount - tickC;
			APLog.Print("Radar", APLog.LogLevel.TRACE, "ForcedStopComponent.ForcedStop() End time=" + tickC);

            #endregion

            // Returns true whenever the loop finishes. Exceptions other than those from ClearImage
            // propagate to the caller.
            return true;
        }

        #endregion
    }
}
