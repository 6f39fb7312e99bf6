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
    }
}
