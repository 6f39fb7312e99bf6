using System;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// Define a context menu sequence item to stored extra properties for a camera sequence
    /// this includes the sequenceSeq
    /// and a camera group collection
    /// </summary>
    class SequenceListMenuItem : ToolStripMenuItem
    {
        private Int32 _sequenceSeq;
        private Collection<CameraGroupModel> _seqCameraGroupData;

        /// <summary>
        /// Neither argument is checked; a null collection is stored and returned as null.
        /// </summary>
        public SequenceListMenuItem(Int32 sequenceSeq, Collection<CameraGroupModel> seqCameraGroupData)
        {
            // The collection is kept by reference, so adding or removing groups elsewhere changes
            // what this item reports.
            _sequenceSeq = sequenceSeq;
            _seqCameraGroupData = seqCameraGroupData;
        }

        /// <summary>
        /// Return the sequence seq associated with this context menu item
        /// </summary>
        public Int32 SequenceSeq
        {
            get { return _sequenceSeq; }
        }

        /// <summary>
        /// Return the camera group collection associated with this context menu item
        /// </summary>
        public Collection<CameraGroupModel> SeqCameraGroupData
        {
            get { return _seqCameraGroupData; }
        }
    }
}
