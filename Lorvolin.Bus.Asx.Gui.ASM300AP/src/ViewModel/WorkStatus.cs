/*
 * Carries a single working flag that raises no change notification.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    public class WorkStatus
    {
        public bool IsWorking { get; set; }
    }
}
