// Stand-in for the COM interop assembly WEBMEDIALib (the WebMedia ActiveX video control): the control's
// eWEBMEDIA_AudioTransMethod constants that the live components set (values are this stand-in's own).
namespace WEBMEDIALib
{
    public enum eWEBMEDIA_AudioTransMethod
    {
        eWEBMEDIA_AudioTransUDP = 0,
        eWEBMEDIA_AudioTransHTTP = 1,
    }
}
