// Stand-in for ASM970.Lib.EvApi.DeviceInfo (device SDK).
namespace ASM970.Lib.EvApi
{
    public class DeviceInfo
    {
        public uint DeviceID { get; set; }
    }
}
