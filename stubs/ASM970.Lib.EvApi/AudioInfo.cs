// Stand-in for ASM970.Lib.EvApi.AudioInfo (device SDK); Type bit 0 = audio can be received.
namespace ASM970.Lib.EvApi
{
    public class AudioInfo
    {
        public uint Type { get; set; }
    }
}
