namespace AxWEBMEDIALib
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Picture conversion of the control's frame pictures.
    /// </summary>
    public partial class AxWebMedia : AxHost
    {
        /// <summary>
        /// Converts the OLE picture the control returns into an Image. Mono's AxHost has no OLE
        /// picture support (NotImplementedException): there the picture object is asked for its
        /// Image (IServiceProvider), or is taken as an Image when it is one.
        /// </summary>
        protected static new Image GetPictureFromIPicture(object picture)
        {
            try
            {
                return AxHost.GetPictureFromIPicture(picture);
            }
            catch (NotImplementedException)
            {
                IServiceProvider provider = picture as IServiceProvider;
                return provider != null ? provider.GetService(typeof(Image)) as Image : picture as Image;
            }
        }
    }
}
