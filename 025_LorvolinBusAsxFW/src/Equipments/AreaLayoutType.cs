namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// Values follow declaration order from 0, so new entries belong at the end.
    /// </summary>
    public enum AreaLayoutType
    {
        Normal,
        Large,
        CylindricalScanning,
        Popup,
        Aspect_Time
    }
}
