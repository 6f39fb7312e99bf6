// Stand-in for the COM interop assembly WEBMEDIALib (the WebMedia ActiveX video control): the control's
// eWEBMEDIA_VoiceSendFormat constants that the live components set (values are this stand-in's own).
namespace WEBMEDIALib
{
    public enum eWEBMEDIA_VoiceSendFormat
    {
        eWEBMEDIA_VOICE_FORMAT_G726 = 0,
    }
}
