/*
 * Carries a visibility-enhancement result to event handlers; the constructor sets it once and it
 * is read-only afterward.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 可視性向上処理の結果の通知イベント
    /// </summary>
    public class VisibilityEnhancementEventArgs : EventArgs
    {
        public VisibilityEnhancementEventArgs(VisibilityEnhancementResult result)
        {
            VisibilityEnhancementResult = result;
        }

        /// <summary> 処理の結果 </summary>
        public VisibilityEnhancementResult VisibilityEnhancementResult { get; private set; }
    }
}
