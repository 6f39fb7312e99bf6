/*
 * Hands a callback to the given synchronization context with Post when one exists, otherwise runs
 * it at once on the calling thread.
 */
using System.Threading;

namespace Lorvolin.Bus.AdminConsole.PSSSDK
{
    class Utility
    {
        public static void SendEventToUI(SynchronizationContext context, SendOrPostCallback callback)
        {
            if(context != null)
            {
                context.Post(callback, null);
            }
            else
            {
                // Without a context, event handlers run synchronously on the caller's own thread.
                callback(null);
            }
        }
    }
}
