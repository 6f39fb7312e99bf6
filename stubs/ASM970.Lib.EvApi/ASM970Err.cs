// Stand-in for ASM970.Lib.EvApi.ASM970Err (device SDK): result codes.
namespace ASM970.Lib.EvApi
{
    public enum ASM970Err
    {
        ERR_NONE = 0,
        ERR_CONNECT = -1,
        ERR_AUTH = -2,
        ERR_NOT_OPEN = -3,
        ERR_RESPONSE = -4
    }
}
