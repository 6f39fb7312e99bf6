// Stand-in for ASM970.Lib.EvApi.ServerInfo (device SDK): serial and version of the server.
namespace ASM970.Lib.EvApi
{
    public class ServerInfo
    {
        public string ServerSerial { get; set; }
        public string Version { get; set; }
    }
}
