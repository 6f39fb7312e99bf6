/*
 * Maps a sequence's stopped and started states to the integers 0 and 1.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// シーケンスの状態（SequenceNty で送る値。製品の値ではない）
    /// </summary>
    public enum SequenceState
    {
        Stop = 0,
        Start = 1,
    }
}
