namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 魚眼の受信モード(IVideoActiveX.FishEyeReceiveMode、受信していないときは負の値)
    /// </summary>
    public enum FishEyeReceiveMode
    {
        /// <summary>
        /// これより小さい値は魚眼映像を受信していない
        /// </summary>
        NotReceiving = 0,
    }
}
