using System.Runtime.Serialization;
using AxWEBMEDIALib;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>019 AxWebMedia wrapper: the control's events reach the wrapper's handlers.</summary>
    public class AxWebMediaTests
    {
        /// <summary>A drop event reaches the handler with the wrapper as sender, and the effect the handler sets goes back to the control.</summary>
        [Fact]
        public void DropEffectSetByHandlerGoesBackToTheControl()
        {
            // Made without a window: under Mono the first thread that makes a control becomes the Windows Forms thread.
            var wrapper = (AxWebMedia)FormatterServices.GetUninitializedObject(typeof(AxWebMedia));
            object sender = null;
            wrapper.OLEDragDrop += (s, e) => { sender = s; e.pdwEffect = 4; };
            uint effect = 1;
            new AxWebMediaEventMulticaster(wrapper).OLEDragDrop(ref effect);
            Assert.Equal(4u, effect);
            Assert.Same(wrapper, sender);
        }
    }
}
