using System.Globalization;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
	/// <summary>
	/// Component for controlling the wiper function of each camera in an briveBex equipment.
	/// If the camera is registered as a direct-connected camera, commands are redirected to the corresponding camera;
	/// otherwise, the equipment itself is controlled via CGI.
	/// </summary>
	public class CameraWiperComponent : ICameraWiper, ICommand
    {
        /// <summary>
        /// Cast in the constructor; any IEquipment passed in must be an briveBexComponent or
        /// construction throws InvalidCastException.
        /// </summary>
        private briveBexComponent _equipment;
        /// <summary>
        /// Command name looked up on the camera's own equipment for directly controlled channels;
        /// the camera must register under this name.
        /// </summary>
        private const string COMMAND_NAME = "CameraWiper";
		/// <summary>
		/// Filled once at construction; later changes to camera assignments are not picked up by
		/// this instance.
		/// </summary>
		private Collection<CameraModel> _cameraModels = new Collection<CameraModel>();
		// Error code of the last CGI request
		private int _error;

		#region constructor
        /// <summary>
        /// Constructor for CameraWiperComponent.
        /// Initializes the equipment reference and loads the list of cameras assigned to this equipment.
        /// </summary>
        /// <param name="equipment">The briveBex equipment instance</param>
        public CameraWiperComponent(IEquipment equipment)
        {
            APLog.Print("briveBex", APLog.LogLevel.TRACE, "CameraWiperComponent.CameraAutoPanComponent()");
            _equipment = (briveBexComponent)equipment;
            // Loads the cameras assigned to this equipment by id; every command routes by this
            // list.
            ASDBRemoteObjectWrapper.GetCameraList(_equipment.EquipmentId, ref _cameraModels);
        }

		#endregion

		#region event
        /// <summary>
        /// Starts continuous wiper operation at high speed for the specified camera channel.
        /// If the camera is directly controlled, the command is sent to the camera itself;
        /// otherwise, the equipment is controlled via CGI.
        /// </summary>
        public virtual void StartContinuousHigh(int chNo)
		{
            APLog.Print("briveBex", APLog.LogLevel.TRACE, "CameraWiperComponent.StartContinuousHigh()");
            
            ICommand cameraCommand;
            // A direct-control match always returns before the CGI request, so the recorder is
            // never also told.
            if (CheckDirectCamera(chNo, out cameraCommand))
            {
                // A matched camera without a registered command drops the request silently instead
                // of falling back to CGI.
                if (!(cameraCommand is null))
                {
                    ((ICameraWiper)cameraCommand).StartContinuousHigh(chNo);
                }

                return;
            }

			// Start, one-shot and washer all share one CGI name and differ only in the mode
			// parameter, e.g. channel 2 at high speed sends {"2", "HIGH"}.
			string[] parameters = new string[] { chNo.ToString(CultureInfo.CurrentCulture), "HIGH" };
			// The error field is shared by every call and not reset first, so its value after the
			// call is whatever the sender writes back.
			ControlCgiSender.Instance.PostEquipmentCgi(
				_equipment.HostName, _equipment.HttpPort, _equipment.UserName, _equipment.Password,
				_equipment.ProxySetting, _equipment.ProxyName, _equipment.ProxyPort, _equipment.HealthCheckResult, 
                "Wiper_On_Cgi", _equipment.Uid, parameters, _equipment.SslFlag, _equipment.Authentication, ref _error);
			// Runs after every CGI request so certificate failures reach the equipment.
			_equipment.Certificate_Error(_error);
		}
        
        /// <summary>
        /// Starts continuous wiper operation at low speed for the specified camera channel.
        /// If the camera is directly controlled, the command is sent to the camera itself;
        /// otherwise, the equipment is controlled via CGI.
        /// </summary>
        public virtual void StartContinuousLow(int chNo)
		{
            APLog.Print("briveBex", APLog.LogLevel.TRACE, "CameraWiperComponent.StartContinuousLow()");
            
            ICommand cameraCommand;
            if (CheckDirectCamera(chNo, out cameraCommand))
            {
                if (!(cameraCommand is null))
                {
                    ((ICameraWiper)cameraCommand).StartContinuousLow(chNo);
                }

                return;
            }

			// Low speed: same CGI as the other start modes with "LOW".
			string[] parameters = new string[] { chNo.ToString(CultureInfo.CurrentCulture), "LOW" };
			ControlCgiSender.Instance.PostEquipmentCgi(
				_equipment.HostName, _equipment.HttpPort, _equipment.UserName, _equipment.Password,
				_equipment.ProxySetting, _equipment.ProxyName, _equipment.ProxyPort, _equipment.HealthCheckResult, 
                "Wiper_On_Cgi", _equipment.Uid, parameters, _equipment.SslFlag, _equipment.Authentication, ref _error);
			_equipment.Certificate_Error(_error);
		}

		/// <summary>
        /// Performs a single wiper operation for the specified camera channel.
        /// If the camera is directly controlled, the command is sent to the camera itself;
        /// otherwise, the equipment is controlled via CGI.
        /// </summary>
        public virtual void OneShot(int chNo)
		{
            APLog.Print("briveBex", APLog.LogLevel.TRACE, "CameraWiperComponent.OneShot()");
            
            ICommand cameraCommand;
            if (CheckDirectCamera(chNo, out cameraCommand))
            {
                if (!(cameraCommand is null))
                {
                    ((ICameraWiper)cameraCommand).OneShot(chNo);
                }

                return;
            }

			// Single wipe: same CGI as the other start modes with "1SHOT".
			string[] parameters = new string[] { chNo.ToString(CultureInfo.CurrentCulture), "1SHOT" };
			ControlCgiSender.Instance.PostEquipmentCgi(
				_equipment.HostName, _equipment.HttpPort, _equipment.UserName, _equipment.Password,
				_equipment.ProxySetting, _equipment.ProxyName, _equipment.ProxyPort, _equipment.HealthCheckResult, 
                "Wiper_On_Cgi", _equipment.Uid, parameters, _equipment.SslFlag, _equipment.Authentication, ref _error);
			_equipment.Certificate_Error(_error);
		}

		/// <summary>
        /// Performs a wiper operation with washer for the specified camera channel.
        /// If the camera is directly controlled, the command is sent to the camera itself;
        /// otherwise, the equipment is controlled via CGI.
        /// </summary>
        public virtual void WithWasher(int chNo)
		{
            APLog.Print("briveBex", APLog.LogLevel.TRACE, "CameraWiperComponent.WithWasher()");
            
            ICommand cameraCommand;
            if (CheckDirectCamera(chNo, out cameraCommand))
            {
                if (!(cameraCommand is null))
                {
                    ((ICameraWiper)cameraCommand).WithWasher(chNo);
                }

                return;
            }

			// Wipe with washer: same CGI as the other start modes with "WITHWASHER".
			string[] parameters = new string[] { chNo.ToString(CultureInfo.CurrentCulture), "WITHWASHER" };
			ControlCgiSender.Instance.PostEquipmentCgi(
				_equipment.HostName, _equipment.HttpPort, _equipment.UserName, _equipment.Password,
				_equipment.ProxySetting, _equipment.ProxyName, _equipment.ProxyPort, _equipment.HealthCheckResult, 
                "Wiper_On_Cgi", _equipment.Uid, parameters, _equipment.SslFlag, _equipment.Authentication, ref _error);
			_equipment.Certificate_Error(_error);
		}

		/// <summary>
        /// Stops wiper operation for the specified camera channel.
        /// If the camera is directly controlled, the command is sent to the camera itself;
        /// otherwise, the equipment is controlled via CGI.
        /// </summary>
        public virtual void End(int chNo)
		{
            APLog.Print("briveBex", APLog.LogLevel.TRACE, "CameraWiperComponent.End()");
            
            ICommand cameraCommand;
            if (CheckDirectCamera(chNo, out cameraCommand))
            {
                if (!(cameraCommand is null))
                {
                    ((ICameraWiper)cameraCommand).End(chNo);
                }

                return;
            }

			// Stop uses its own CGI name with "OFF" as the mode.
			string[] parameters = new string[] { chNo.ToString(CultureInfo.CurrentCulture), "OFF" };
			ControlCgiSender.Instance.PostEquipmentCgi(
				_equipment.HostName, _equipment.HttpPort, _equipment.UserName, _equipment.Password,
				_equipment.ProxySetting, _equipment.ProxyName, _equipment.ProxyPort, _equipment.HealthCheckResult, 
                "Wiper_Off_Cgi", _equipment.Uid, parameters, _equipment.SslFlag, _equipment.Authentication, ref _error);
			_equipment.Certificate_Error(_error);
		}
		#endregion

        /// <summary>
        /// Checks if the specified camera channel is directly connected to this equipment.
        /// If so, returns the corresponding camera command instance via the output parameter.
        /// </summary>
        /// <param name="chNo">Camera channel number</param>
        /// <param name="command">Output: Camera command instance if direct control is enabled, otherwise null</param>
        /// <returns>True if direct camera control is available, otherwise false</returns>
        private bool CheckDirectCamera(int chNo, out ICommand command)
        {
            bool result = false;
            command = null;
            foreach (CameraModel model in _cameraModels)
            {
                // Only the first camera matching both the channel and target value 2 is used;
                // later duplicates on the same channel are ignored.
                if (model.ChannelId == chNo && model.GetTarget == 2)
                {
                    CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(model.CameraId, COMMAND_NAME);
                    // The returned CommandInfo is dereferenced directly; only its Command may be
                    // null.
                    command = commandInfo.Command;
                    result = true;
                    break;
                }
            }
            return result;
        }
	}
}
