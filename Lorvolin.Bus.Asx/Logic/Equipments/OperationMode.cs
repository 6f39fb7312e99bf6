namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 映像コントロールのSDレコーダモード(WebMediaActiveX.SDRecorderMode)
    /// </summary>
    public enum OperationMode
    {
        /// <summary>
        /// SDレコーダモード無効
        /// </summary>
        NormalMode = 0,
    }
}
