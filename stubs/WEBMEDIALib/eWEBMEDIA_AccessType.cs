// Stand-in for the COM interop assembly WEBMEDIALib (the WebMedia ActiveX video control): the control's
// eWEBMEDIA_AccessType constants that the live components set (values are this stand-in's own).
namespace WEBMEDIALib
{
    public enum eWEBMEDIA_AccessType
    {
        eWEBMEDIA_Access_LOCAL = 0,
        eWEBMEDIA_Access_INTERNET_PROXY = 1,
    }
}
