/*
 * Keeps the WPF UI responsive during long work on the UI thread: it runs a nested dispatcher loop
 * until all queued work above Background priority, such as rendering and input, has been
 * processed.
 */
using System.Windows.Threading;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    public static class DoEventsAssistants
    {
        /// <summary>
        /// 操作性を向上させるため、表示を残すためのDoEvents処理
        /// </summary>
        public static void DoEvents()
        {
            // Any dispatcher exception is swallowed, so a failed pump just lets the caller
            // continue.
            try
            {
                DispatcherFrame frame = new DispatcherFrame();

                DispatcherOperationCallback exitFrameCallback = new DispatcherOperationCallback(ExitFrames);

                // ExitFrames is queued at Background priority, so it runs after the
                // higher-priority items; it clears Continue, which ends the nested loop that
                // PushFrame starts.
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, exitFrameCallback, frame);

                Dispatcher.PushFrame(frame);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Continue flagをfalse。
        /// </summary>
        /// <param name="obj">obj.</param>
        /// <returns>result.</returns>
        public static object ExitFrames(object obj)
        {
            ((DispatcherFrame)obj).Continue = false;

            return null;
        }
    }
}
