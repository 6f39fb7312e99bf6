/*
 * Event data that passes face-tracking results and the chosen particular-person menu item from the
 * sender to its handlers.
 */
using System;
using System.Collections.ObjectModel;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 顔追跡の結果の通知イベント
    /// </summary>
    public class FaceTrackEventArgs : EventArgs
    {
        /// <summary>
        /// Both values are stored as given; the collection reference is not copied, so later
        /// changes by the sender are visible to handlers.
        /// </summary>
        public FaceTrackEventArgs(Collection<DetectResult_asm> detectResult, int particularPersonMenuSelect)
        {
            DetectResult = detectResult;
            ParticularPersonMenuSelect = particularPersonMenuSelect;
        }

        /// <summary> 追跡した顔 </summary>
        public Collection<DetectResult_asm> DetectResult { get; private set; }

        /// <summary> 特定人物メニューの選択 </summary>
        public int ParticularPersonMenuSelect { get; private set; }
    }
}
