// Stand-in for ASM970.Lib.VIApi.PresetInfo (device SDK): a camera preset of the server.
namespace ASM970.Lib.VIApi
{
    public class PresetInfo
    {
        public int PresetID { get; set; }
    }
}
