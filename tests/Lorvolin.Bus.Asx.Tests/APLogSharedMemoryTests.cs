using System.Linq;
using Lorvolin.Bus.Asx.FW.APLogLib.Common;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>026 SharedMemoryManager: named memory maps holding raw bytes or a table of host names (one process under Mono). Its host-name table is a BinaryFormatter SyncHashtable, which Mono cannot serialize, so it is not run here.</summary>
    public class APLogSharedMemoryTests
    {
        /// <summary>Bytes written are read back from the start of the view and cleared to zero; a map that does not exist reads as null.</summary>
        [Fact]
        public void RawBytesAreReadBackAndClearedAndMissingMapReadsNull()
        {
            Assert.Null(SharedMemoryManager.ReadMemoryMap(SharedMemoryName.Live3SharedMem));
            using (new SharedMemoryManager(SharedMemoryName.ASMDownloadQueueSharedMem, 64))
            {
                SharedMemoryManager.WriteMemoryMap(SharedMemoryName.ASMDownloadQueueSharedMem, new byte[] { 1, 2, 3 });
                Assert.Equal(new byte[] { 1, 2, 3 }, SharedMemoryManager.ReadMemoryMap(SharedMemoryName.ASMDownloadQueueSharedMem).Take(3));

                SharedMemoryManager.ClearMemoryMap(SharedMemoryName.ASMDownloadQueueSharedMem, 64);
                Assert.All(SharedMemoryManager.ReadMemoryMap(SharedMemoryName.ASMDownloadQueueSharedMem).Take(64), b => Assert.Equal(0, b));
            }
        }
    }
}
