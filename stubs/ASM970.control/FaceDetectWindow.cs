// Stand-in for ASM970.control's FaceDetectWindow: the window that shows the faces found for face
// tracking. It shows the window and, when closed, tells its owner through MainFormEnableSet.
using System.Windows;

namespace ASM970.control.GUI.FMPanel.FaceMatching.Pages
{
    public class FaceDetectWindow : Window
    {
        /// <summary>Called when the window ends face tracking (isErr: ended by an error).</summary>
        public MainFormEnableSetDelegate MainFormEnableSet { get; set; }

        /// <summary>Closes the window; isErr tells the owner whether it ended by an error.</summary>
        public void Close(bool isErr)
        {
            Close();
            MainFormEnableSet?.Invoke(isErr);
        }
    }
}
