// Stand-in for ASM970.control.GUI.FMPanel.FaceMatching.FMPanel.Model.Face.FaceCommon (face-matching panel, another
// product): the operator client's POS screen names it in a using alias and calls none of its members.
namespace ASM970.control.GUI.FMPanel.FaceMatching.FMPanel.Model.Face
{
    /// <summary>
    /// 顔照合の共通定義
    /// </summary>
    public static class FaceCommon
    {
    }
}
