using System.Windows.Forms;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// Live display: a camera dragged from the operator client's tree onto a split of the live monitor
    /// (asm300liveIP) travels through the ASM_DragDrop shared memory that DragDropMemoryMap writes and reads.
    /// Mono keeps named memory maps inside one process, so here writer and reader are one process.
    /// </summary>
    public class OperatorClientDragDropTests
    {
        [Fact]
        public void DroppedCameraIsReadOnceThenCleared()
        {
            using (new DragDropMemoryMap())
            {
                var eq = new EquipmentModel { EquipmentId = 3, EquipmentName = "rec3", IPAddress = "127.0.0.1" };
                DragDropMemoryMap.WriteMemoryMap(eq, DragDropEffects.Copy);

                Assert.True(DragDropMemoryMap.ReadMemoryMap(out EquipmentModel read, out DragDropEffects effect));
                Assert.Equal(3, read.EquipmentId);
                Assert.Equal("rec3", read.EquipmentName);
                Assert.Equal(DragDropEffects.Copy, effect);

                DragDropMemoryMap.ClearMemoryMap();
                Assert.False(DragDropMemoryMap.ReadMemoryMap(out read, out effect));
                Assert.Null(read);
            }
        }
    }
}
