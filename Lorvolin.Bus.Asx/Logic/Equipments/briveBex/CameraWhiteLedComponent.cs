using System.Globalization;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
    /// <summary>
    /// Component for controlling the white LED function of each camera in an briveBex equipment.
    /// If the camera is registered as a direct-connected camera, commands are redirected to the corresponding camera;
    /// otherwise, the equipment itself is controlled via CGI.
    /// </summary>
    public class CameraWhiteLedComponent : ICameraWhiteLed, ICommand
	{   
        /// <summary>
        /// Cast in the constructor; any IEquipment passed in must be an briveBexComponent or
        /// construction throws InvalidCastException.
        /// </summary>
        private briveBexComponent _equipment;
        /// <summary>
        /// Command name looked up on the camera's own equipment when the channel is directly
        /// controlled, so the camera must register a command under this same name.
        /// </summary>
        private const string COMMAND_NAME = "CameraWhiteLed";
        /// <summary>
        /// Filled once at construction; cameras added or re-targeted afterwards are not seen until
        /// a new component is created.
        /// </summary>
        private Collection<CameraModel> _cameraModels = new Collection<CameraModel>();

        /// <summary>
        /// Constructor for CameraWhiteLedComponent.
        /// Initializes the equipment reference and loads the list of cameras assigned to this equipment.
        /// </summary>
        /// <param name="equipment">The briveBex equipment instance</param>
        public CameraWhiteLedComponent(IEquipment equipment)
        {
            APLog.PrintEx("briveBex", APLog.LogLevel.TRACE, string.Empty);
            _equipment = (briveBexComponent)equipment;
            // Loads the cameras assigned to this equipment by id; the routing decisions in every
            // command depend on this list.
            ASDBRemoteObjectWrapper.GetCameraList(_equipment.EquipmentId, ref _cameraModels);
        }

        /// <summary>
        /// Turns on the white LED for the specified camera channel.
        /// If the camera is directly controlled, the command is sent to the camera itself;
        /// otherwise, the equipment is controlled via CGI.
        /// </summary>
        public virtual void WhiteLedOn(int chNo)
        {
            APLog.PrintEx("briveBex", APLog.LogLevel.TRACE, string.Empty);

            ICommand cameraCommand;
            // A direct-control match always ends the method here, so a directly controlled channel
            // is never also sent the recorder CGI.
            if (CheckDirectCamera(chNo, out cameraCommand))
            {
                // A matched camera may have no command registered; the request is then dropped
                // silently rather than falling back to the recorder.
                if (!(cameraCommand is null))
                {
                    ((ICameraWhiteLed)cameraCommand).WhiteLedOn(chNo);
                }
                return;
            }

            // The channel number is the only CGI parameter for on; formatting uses the current
            // culture.
            string[] parameters = new string[] { chNo.ToString(CultureInfo.CurrentCulture) };
            // Reset to 0 before each request so the certificate check only reflects this call.
            int errorCode = 0;
            ControlCgiSender.Instance.PostEquipmentCgi(
                _equipment.HostName, _equipment.HttpPort, _equipment.UserName, _equipment.Password,
                _equipment.ProxySetting, _equipment.ProxyName, _equipment.ProxyPort, _equipment.HealthCheckResult,
                "WhiteLed_On_Cgi", _equipment.Uid, parameters, _equipment.SslFlag, _equipment.Authentication, ref errorCode);
            // Runs after every CGI request, passing the error code the sender wrote back, so
            // certificate failures reach the equipment.
            _equipment.Certificate_Error(errorCode);
        }

        /// <summary>
        /// Turns off the white LED for the specified camera channel.
        /// If the camera is directly controlled, the command is sent to the camera itself;
        /// otherwise, the equipment is controlled via CGI.
        /// </summary>
        public virtual void WhiteLedOff(int chNo)
        {
            APLog.PrintEx("briveBex", APLog.LogLevel.TRACE, string.Empty);

            ICommand cameraCommand;
            if (CheckDirectCamera(chNo, out cameraCommand))
            {
                if (!(cameraCommand is null))
                {
                    ((ICameraWhiteLed)cameraCommand).WhiteLedOff(chNo);
                }
                return;
            }

            // Same single-parameter shape as on; only the CGI name differs.
            string[] parameters = new string[] { chNo.ToString(CultureInfo.CurrentCulture) };
            int errorCode = 0;
            ControlCgiSender.Instance.PostEquipmentCgi(
                _equipment.HostName, _equipment.HttpPort, _equipment.UserName, _equipment.Password,
                _equipment.ProxySetting, _equipment.ProxyName, _equipment.ProxyPort, _equipment.HealthCheckResult,
                "WhiteLed_Off_Cgi", _equipment.Uid, parameters, _equipment.SslFlag, _equipment.Authentication, ref errorCode);
            _equipment.Certificate_Error(errorCode);
        }

        /// <summary>
        /// Switches the white LED of the specified camera channel to synchronized mode at high level.
        /// If the camera is directly controlled, the command is sent to the camera itself;
        /// otherwise, the equipment is controlled via CGI.
        /// </summary>
        public virtual void WhiteLedSyncHigh(int chNo)
        {
            APLog.PrintEx("briveBex", APLog.LogLevel.TRACE, string.Empty);

            ICommand cameraCommand;
            if (CheckDirectCamera(chNo, out cameraCommand))
            {
                if (!(cameraCommand is null))
                {
                    ((ICameraWhiteLed)cameraCommand).WhiteLedSyncHigh(chNo);
                }
                return;
            }

            // All three sync levels share one CGI name and differ only in the second parameter,
            // e.g. channel 3 at high level sends {"3", "HIGH"}.
            string[] parameters = new string[] { chNo.ToString(CultureInfo.CurrentCulture), "HIGH" };
            int errorCode = 0;
            ControlCgiSender.Instance.PostEquipmentCgi(
                _equipment.HostName, _equipment.HttpPort, _equipment.UserName, _equipment.Password,
                _equipment.ProxySetting, _equipment.ProxyName, _equipment.ProxyPort, _equipment.HealthCheckResult,
                "WhiteLed_Sync_Cgi", _equipment.Uid, parameters, _equipment.SslFlag, _equipment.Authentication, ref errorCode);
            _equipment.Certificate_Error(errorCode);
        }

        /// <summary>
        /// Switches the white LED of the specified camera channel to synchronized mode at middle level.
        /// If the camera is directly controlled, the command is sent to the camera itself;
        /// otherwise, the equipment is controlled via CGI.
        /// </summary>
        public virtual void WhiteLedSyncMiddle(int chNo)
        {
            APLog.PrintEx("briveBex", APLog.LogLevel.TRACE, string.Empty);

            ICommand cameraCommand;
            if (CheckDirectCamera(chNo, out cameraCommand))
            {
                if (!(cameraCommand is null))
                {
                    ((ICameraWhiteLed)cameraCommand).WhiteLedSyncMiddle(chNo);
                }
                return;
            }

            // Middle level: same CGI as the other sync commands with "MIDDLE" as the level.
            string[] parameters = new string[] { chNo.ToString(CultureInfo.CurrentCulture), "MIDDLE" };
            int errorCode = 0;
            ControlCgiSender.Instance.PostEquipmentCgi(
                _equipment.HostName, _equipment.HttpPort, _equipment.UserName, _equipment.Password,
                _equipment.ProxySetting, _equipment.ProxyName, _equipment.ProxyPort, _equipment.HealthCheckResult,
                "WhiteLed_Sync_Cgi", _equipment.Uid, parameters, _equipment.SslFlag, _equipment.Authentication, ref errorCode);
            _equipment.Certificate_Error(errorCode);
        }

        /// <summary>
        /// Switches the white LED of the specified camera channel to synchronized mode at low level.
        /// If the camera is directly controlled, the command is sent to the camera itself;
        /// otherwise, the equipment is controlled via CGI.
        /// </summary>
        public virtual void WhiteLedSyncLow(int chNo)
        {
            APLog.PrintEx("briveBex", APLog.LogLevel.TRACE, string.Empty);

            ICommand cameraCommand;
            if (CheckDirectCamera(chNo, out cameraCommand))
            {
                if (!(cameraCommand is null))
                {
                    ((ICameraWhiteLed)cameraCommand).WhiteLedSyncLow(chNo);
                }
                return;
            }

            // Low level: same CGI as the other sync commands with "LOW" as the level.
            string[] parameters = new string[] { chNo.ToString(CultureInfo.CurrentCulture), "LOW" };
            int errorCode = 0;
            ControlCgiSender.Instance.PostEquipmentCgi(
                _equipment.HostName, _equipment.HttpPort, _equipment.UserName, _equipment.Password,
                _equipment.ProxySetting, _equipment.ProxyName, _equipment.ProxyPort, _equipment.HealthCheckResult,
                "WhiteLed_Sync_Cgi", _equipment.Uid, parameters, _equipment.SslFlag, _equipment.Authentication, ref errorCode);
            _equipment.Certificate_Error(errorCode);
        }

        /// <summary>
        /// Checks if the specified camera channel is directly connected to this equipment.
        /// If so, returns the corresponding camera command instance via the output parameter.
        /// </summary>
        /// <param name="chNo">Camera channel number</param>
        /// <param name="command">Output: Camera command instance if direct control is enabled, otherwise null</param>
        /// <returns>True if direct camera control is available, otherwise false</returns>
        private bool CheckDirectCamera(int chNo, out ICommand command)
        {
            // Stays false when the list is empty or no camera on this channel has target 2, which
            // sends the caller down the CGI path.
            bool result = false;
            command = null;
            foreach (CameraModel model in _cameraModels)
            {
                // Only the first camera matching both the channel and target value 2 is used;
                // later duplicates on the same channel are ignored.
                if (model.ChannelId == chNo && model.GetTarget == 2)
                {
                    CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(model.CameraId, COMMAND_NAME);
                    // The returned CommandInfo is dereferenced directly, so QueryCommand must
                    // return an object; only its Command may be null.
                    command = commandInfo.Command;
                    // True even when Command is null, so callers stop here instead of posting CGI.
                    result = true;
                    break;
                }
            }
            return result;
        }
	}
}
