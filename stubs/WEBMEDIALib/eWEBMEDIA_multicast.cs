// Stand-in for the COM interop assembly WEBMEDIALib (the WebMedia ActiveX video control): the control's
// eWEBMEDIA_multicast constants that the live components set (values are this stand-in's own).
namespace WEBMEDIALib
{
    public enum eWEBMEDIA_multicast
    {
        eWEBMEDIA_MULTICAST_OFF = 0,
        eWEBMEDIA_MULTICAST_ON = 1,
    }
}
