#pragma warning disable 1591

namespace AxWEBMEDIALib {
    
    
    /// <summary>
    ///Represents the method that will handle the <see cref="WEBMEDIALib._DWebMediaEvents.DblClick" />
    ///event of a <see cref="AxWEBMEDIALib.AxWebMedia" />.
    /// </summary>
    public delegate void _DWebMediaEvents_DblClickEventHandler(object sender, _DWebMediaEvents_DblClickEvent e);
}

#pragma warning restore 1591
