/*
 * Holds constants shared with the operator client; here, the choices of the particular-person
 * menu.
 */
namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// 運用クライアントと共通の定数
    /// </summary>
    public static class ComConstant
    {
        /// <summary>
        /// 特定人物メニューの選択(ImageAreaUC.ParticularPersonMenuSelect の値)
        /// </summary>
        public enum ParticularPersonMenuSelectInfo
        {
            None = 0,
            /// <summary>
            /// Members after None count up from 0, so Quick is 1 and AlarmSearchFilter is 6.
            /// </summary>
            Quick,
            ParticularPersonFilter1,
            ParticularPersonFilter2,
            FaceSearchFilter1,
            FaceSearchFilter2,
            AlarmSearchFilter,
        }
    }
}
