namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// WebMediaの揺らぎ制御(MPEG4FluctionCtrl)
    /// </summary>
    public enum ActiveXFluction
    {
        /// <summary>
        /// 揺らぎ制御あり
        /// </summary>
        Fluction_ON = 1,
    }
}
