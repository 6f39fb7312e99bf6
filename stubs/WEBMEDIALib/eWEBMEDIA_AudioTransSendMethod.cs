// Stand-in for the COM interop assembly WEBMEDIALib (the WebMedia ActiveX video control): the control's
// eWEBMEDIA_AudioTransSendMethod constants that the live components set (values are this stand-in's own).
namespace WEBMEDIALib
{
    public enum eWEBMEDIA_AudioTransSendMethod
    {
        TransSendUDP = 0,
        TransSendHTTP = 1,
    }
}
