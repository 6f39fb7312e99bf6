// Stand-in for Lib_FaceTracking's CMCTImageContainerAsm: an image held by the face-tracking engine.
using System;
using System.Drawing;

namespace Lorvolin.Bus.Asx.FW.Common
{
    public class CMCTImageContainerAsm : IDisposable
    {
        private Image _image;

        /// <summary>Sets the image (a copy is kept).</summary>
        public void SetData(Image image)
        {
            Dispose();
            _image = image == null ? null : new Bitmap(image);
        }

        /// <summary>Returns a copy of the image, or null when none is held.</summary>
        public Image GetData()
        {
            return _image == null ? null : new Bitmap(_image);
        }

        public void Dispose()
        {
            if (_image != null)
            {
                _image.Dispose();
                _image = null;
            }
        }
    }
}
