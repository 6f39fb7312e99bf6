#pragma warning disable 1591

namespace AxWEBMEDIALib {
    
    
    /// <summary>
    ///Represents the method that will handle the <see cref="WEBMEDIALib._DWebMediaEvents.MouseDown" />
    ///event of a <see cref="AxWEBMEDIALib.AxWebMedia" />.
    /// </summary>
    public delegate void _DWebMediaEvents_MouseDownEventHandler(object sender, _DWebMediaEvents_MouseDownEvent e);
}

#pragma warning restore 1591
