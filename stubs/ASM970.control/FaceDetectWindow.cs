// Stand-in for ASM970.control's FaceDetectWindow: the window that shows the faces found for face
// tracking. The face tracking engine is not available (stubs/Lib_FaceTracking), so this stand-in
// shows nothing. It is a plain class, not a WPF Window, so that the live monitor, which holds one
// in a field, loads under Mono where PresentationFramework is missing. Only the members the live
// monitor calls exist; when closed it tells its owner through MainFormEnableSet.
namespace ASM970.control.GUI.FMPanel.FaceMatching.Pages
{
    public class FaceDetectWindow
    {
        /// <summary>Called when the window ends face tracking (isErr: ended by an error).</summary>
        public MainFormEnableSetDelegate MainFormEnableSet { get; set; }

        /// <summary>Where the window opens. Kept without a backing field of the WPF type.</summary>
        public System.Windows.WindowStartupLocation WindowStartupLocation
        {
            get { return (System.Windows.WindowStartupLocation)_startupLocation; }
            set { _startupLocation = (int)value; }
        }

        private int _startupLocation;

        /// <summary>Whether the window stays in front.</summary>
        public bool Topmost { get; set; }

        /// <summary>Whether Show was called and the window not closed yet.</summary>
        public bool IsShown { get; private set; }

        /// <summary>Shows the window (the stand-in only records it).</summary>
        public void Show()
        {
            IsShown = true;
        }

        /// <summary>Closes the window; isErr tells the owner whether it ended by an error.</summary>
        public void Close(bool isErr)
        {
            IsShown = false;
            MainFormEnableSet?.Invoke(isErr);
        }
    }
}
