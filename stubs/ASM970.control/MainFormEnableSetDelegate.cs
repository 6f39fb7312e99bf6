// Stand-in for ASM970.control's MainFormEnableSetDelegate: the owner's callback when face tracking ends.
namespace ASM970.control.GUI.FMPanel.FaceMatching.Pages
{
    public delegate bool MainFormEnableSetDelegate(bool isErr);
}
