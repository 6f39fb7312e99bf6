/*
 * Reads and writes an SD status value per stream, keeping it on the camera component, which holds
 * one slot for stream 1 and one for stream 2.
 */
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
namespace Lorvolin.Bus.Asx.Logic.Equipments.MultiSensorCamera
{


    public class SDStatusInfo : ISDStatus, ICommand
    {
        private MultiSensorCameraComponent _equipment;
        public SDStatusInfo(IEquipment equipment)
        {
            // The cast throws InvalidCastException unless the equipment is a
            // MultiSensorCameraComponent.
            _equipment = (MultiSensorCameraComponent)equipment;
        }

        public int GetSDStatus(int streamNo)
        {
            int status = 0;
            switch (streamNo)
            {
                case 1: status = _equipment.SDStreamStatus1; break;
                case 2: status = _equipment.SDStreamStatus2; break;
                // Any stream number other than 1 or 2 reads as 0, so GetSDStatus(3) returns 0.
                default: status = 0; break;
            }
            return status;
        }
        public void SetSDStatus(int streamNo, int SDStatus)
        {
            // Stream numbers other than 1 or 2 change nothing.
            switch (streamNo)
            {
                case 1: _equipment.SDStreamStatus1 = SDStatus; break;
                case 2: _equipment.SDStreamStatus2 = SDStatus; break;
            }
        }
    }
}
