// Stand-in for ASM970.Lib.VIApi.ServerInfo (device SDK): serial and version of the server.
namespace ASM970.Lib.VIApi
{
    public class ServerInfo
    {
        public string ServerSerial { get; set; }
        public string Version { get; set; }
    }
}
