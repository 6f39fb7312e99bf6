#pragma warning disable 1591

namespace AxWEBMEDIALib {
    
    
    /// <summary>
    ///Represents the method that will handle the <see cref="WEBMEDIALib._DWebMediaEvents.OLEDragOver" />
    ///event of a <see cref="AxWEBMEDIALib.AxWebMedia" />.
    /// </summary>
    public delegate void _DWebMediaEvents_OLEDragOverEventHandler(object sender, _DWebMediaEvents_OLEDragOverEvent e);
}

#pragma warning restore 1591
