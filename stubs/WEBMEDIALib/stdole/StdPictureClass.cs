// Stand-in for the OLE picture object (stdole StdPicture) the WebMedia control returns from
// GetImageData: a plain bitmap, given out through IServiceProvider since Mono's AxHost cannot
// convert OLE pictures.
namespace stdole
{
    using System;
    using System.Drawing;

    public class StdPictureClass : StdPicture, IServiceProvider
    {
        private readonly Image _image;

        public StdPictureClass(Image image)
        {
            _image = image;
        }

        public object GetService(Type serviceType)
        {
            return serviceType == typeof(Image) ? _image : null;
        }
    }
}
