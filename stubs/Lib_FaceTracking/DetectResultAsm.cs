// Stand-in for Lib_FaceTracking's DetectResultAsm: one face found by the face-tracking engine
// (score, pose, display rectangle, thumbnail and tracking id).
using System;

namespace Lorvolin.Bus.Asx.FW.Common
{
    public class DetectResultAsm : IDisposable
    {
        /// <summary>Score of the face (0.0 to 1.0).</summary>
        public float conf;

        /// <summary>Face direction.</summary>
        public int pose;

        /// <summary>Face rectangle in the image: x, y, width, height.</summary>
        public int[] dispRect = new int[4];

        /// <summary>Top-left of the thumbnail in the image: x, y.</summary>
        public int[] dispThumbPos = new int[2];

        /// <summary>Thumbnail of the face.</summary>
        public CMCTImageContainerAsm dispThumb = new CMCTImageContainerAsm();

        /// <summary>Id the tracker gives the same face across frames.</summary>
        public int trackingID;

        public void Dispose()
        {
            dispThumb.Dispose();
        }
    }
}
