#pragma warning disable 1591

namespace AxWEBMEDIALib {
    
    
    /// <summary>
    ///Represents the method that will handle the <see cref="WEBMEDIALib._DWebMediaEvents.AudioErr" />
    ///event of a <see cref="AxWEBMEDIALib.AxWebMedia" />.
    /// </summary>
    public delegate void _DWebMediaEvents_AudioErrEventHandler(object sender, _DWebMediaEvents_AudioErrEvent e);
}

#pragma warning restore 1591
