// Stand-in for ASM970.Lib.EvApi.CameraInfo (device SDK).
namespace ASM970.Lib.EvApi
{
    public class CameraInfo
    {
        public uint DeviceID { get; set; }
    }
}
