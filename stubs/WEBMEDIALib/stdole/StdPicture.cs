// Stand-in for the COM interop assembly stdole (OLE Automation): StdPicture, the picture
// object the WebMedia control returns from GetImageData.
namespace stdole
{
    public interface StdPicture
    {
    }
}
