// Stand-in for Lib_FaceTracking's CMultiCameraTrackingAsm: the multi-camera face-tracking engine.
// The engine (its detection models and licence) is not available here: Init reports that it cannot
// start and detection finds nothing, so the callers take their own error path.
using System;
using System.Drawing;

namespace Lorvolin.Bus.Asx.FW.Common
{
    public class CMultiCameraTrackingAsm : IDisposable
    {
        private bool _initialized;

        /// <summary>Starts the engine; false when it cannot be started.</summary>
        public bool Init()
        {
            _initialized = false;
            return _initialized;
        }

        /// <summary>
        /// Detects faces in the image. Fills results from the first slot and sets count; false when
        /// the engine is not started.
        /// </summary>
        public bool ExecDetectWrap(Image image, int mode, ref CMCTImageContainerAsm container, ref DetectResultAsm[] results, ref int count)
        {
            count = 0;
            if (!_initialized || image == null)
            {
                return false;
            }
            container.SetData(image);
            return true;
        }

        public void Dispose()
        {
            _initialized = false;
        }
    }
}
