using System;
using System.Windows.Forms;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// Define a context menu item for a camera group, this will have a context menu for each seq
    /// </summary>
    class GroupListMenuItem : ToolStripMenuItem
    {
        /// <summary>
        /// Can't figure out a way to embed a collection in the menu item for stqs in a camera group
        /// so will store equipmentId, equipmentType, equipmentName etc here now
        /// </summary>
        private Int32[] _equipmentId;
        private Int32[] _equipmentType;
        private String[] _equipmentName;
        private Int32[] _cameraId;
        private Int32[] _cameraCh;
        private String[] _cameraName;
        private Int32 _groupSeq;

        /// <summary>
        /// Nothing checks that the six arrays are non-null or the same length; readers index them
        /// together, so each index is meant to describe one camera.
        /// </summary>
        public GroupListMenuItem(Int32[] equipmentId, Int32[] equipmentType, String[] equipmentName, Int32[] cameraId,
                                 Int32[] cameraCh, String[] cameraName, Int32 groupSeq)
        {
            // The arrays are kept as passed, not copied, so later changes by the caller show
            // through these properties.
            _equipmentId = equipmentId;
            _equipmentType = equipmentType;
            _equipmentName = equipmentName;
            _cameraId = cameraId;
            _cameraCh = cameraCh;
            _cameraName = cameraName;
            _groupSeq = groupSeq;
        }

        /// <summary>
        /// Returns the stored array itself, so callers can change its elements in place.
        /// </summary>
        public Int32[] EquipmentId
        {
            get { return _equipmentId; }
        }

        public Int32[] EquipmentType
        {
            get { return _equipmentType; }
        }

        public String[] EquipmentName
        {
            get { return _equipmentName; }
        }

        public Int32[] CameraId
        {
            get { return _cameraId; }
        }

        public Int32[] CameraCh
        {
            get { return _cameraCh; }
        }

        public String[] CameraName
        {
            get { return _cameraName; }
        }

        public Int32 GroupSeq
        {
            get { return _groupSeq; }
        }
    }
}
