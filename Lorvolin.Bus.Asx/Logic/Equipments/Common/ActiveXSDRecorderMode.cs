namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// WebMediaのSDレコーダーモード(SDRecorderMode)
    /// </summary>
    public enum ActiveXSDRecorderMode
    {
        /// <summary>
        /// SDレコーダーモード無効
        /// </summary>
        SDRecorderNONE = 0,
    }
}
