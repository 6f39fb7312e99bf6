#pragma warning disable 1591

namespace AxWEBMEDIALib {
    
    
    /// <summary>
    ///Represents the method that will handle the <see cref="WEBMEDIALib._DWebMediaEvents.Err" />
    ///event of a <see cref="AxWEBMEDIALib.AxWebMedia" />.
    /// </summary>
    public delegate void _DWebMediaEvents_ErrEventHandler(object sender, _DWebMediaEvents_ErrEvent e);
}

#pragma warning restore 1591
