using System.ServiceModel;
using Lorvolin.Bus.Asx.Gui.ASM300AP;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// Operator client (asm300ope, WPF): the parts of its start that use no WPF type.
    /// </summary>
    public class OperatorClientTests
    {
        /// <summary>
        /// Start (App.OnStartup/Application_Startup) feeds the progress app through ProgressbarClient.
        /// With no progress app to talk to, every call of the start's sequence does nothing and the
        /// start goes on.
        /// </summary>
        [Fact]
        public void StartGoesOnWithoutTheProgressApp()
        {
            var client = new ProgressbarClient();
            client.Operation(ProgressbarClient.Operations.Show, ProgressbarClient.ShowType.Show, null, -1, 0, 0);
            client.Operation(ProgressbarClient.Operations.Message, ProgressbarClient.ShowType.None, "MSG_INITIALIZING", -1, 0, 0);
            client.Operation(ProgressbarClient.Operations.Hide, ProgressbarClient.ShowType.None, null, -1, 0, 0);
            client.Close();

            Assert.Null(ProgressbarClient._progressService);
        }

        /// <summary>
        /// Exit (App.OnExit) closes the progress app through ProgressbarClient.Close. When the
        /// channel to the progress app has faulted (the app exited), Close goes on and drops the
        /// channel, as Operation does, so the exit goes on to close the mutex.
        /// </summary>
        [Fact]
        public void ExitGoesOnWhenTheProgressAppIsGone()
        {
            var client = new ProgressbarClient();
            ProgressbarClient._progressService = new FaultedProgressApp();
            client.Close();

            Assert.Null(ProgressbarClient._progressService);
        }

        /// <summary>A channel to a progress app that has exited: every call throws as WCF does.</summary>
        private class FaultedProgressApp : ProgressbarApp.IProgressApp
        {
            public void Show() { throw new CommunicationObjectFaultedException(); }
            public void Hide() { throw new CommunicationObjectFaultedException(); }
            public void Close() { throw new CommunicationObjectFaultedException(); }
            public void SetProgress(string message, int progValue) { throw new CommunicationObjectFaultedException(); }
            public void TopLeft(int top, int left) { throw new CommunicationObjectFaultedException(); }
        }
    }
}
