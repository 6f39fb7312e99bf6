// Stand-in for ASM970.control.GUI.FMPanel.FaceMatching.IFaceMatchingBase (face-matching panel, another product): the
// window that hosts the panel (the operator client's FMWindow) passes itself to the panel as its host.
namespace ASM970.control.GUI.FMPanel.FaceMatching
{
    /// <summary>
    /// 顔照合パネルを載せるウィンドウ
    /// </summary>
    public interface IFaceMatchingBase
    {
    }
}
