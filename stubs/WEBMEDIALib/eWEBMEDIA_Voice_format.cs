// Stand-in for the COM interop assembly WEBMEDIALib (the WebMedia ActiveX video control): the control's
// eWEBMEDIA_Voice_format constants that the live components set (values are this stand-in's own).
namespace WEBMEDIALib
{
    public enum eWEBMEDIA_Voice_format
    {
        eWEBMEDIA_VOICE_G726 = 0,
    }
}
