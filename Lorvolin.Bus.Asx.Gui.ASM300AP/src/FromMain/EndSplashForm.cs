using System;
using System.Drawing;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.AsDB;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain {
    // Implementation of subthread symbol for starting and ending of startup screen
    public partial class EndSplashForm : Form {

        AsLogicMain _asLogicMain;

        private System.IAsyncResult _asyncResult = null;

        /// <summary>
        /// Start menu color settings
        /// </summary>
        private Color _orgBackColor;

        /// <summary>
        ///Start Screen Flash: Amount of change per 1 of R
        /// </summary>
        private float _incR;
        /// <summary>
        ///Start Screen Flash: Amount of change per 1 of G
        /// </summary>
        private float _incG;
        /// <summary>
        ///Start Screen Flash: Amount of change per 1 of B
        /// </summary>
        private float _incB;

        /// <summary>
        ///Flashing: Display transition     
        /// </summary>
        private float _nowR;

        /// <summary>
        ///Flashing: Display transition 
        /// </summary>
        private float _nowG;

        /// <summary>
        ///Flashing: Display transition
        /// </summary>
        private float _nowB;

        /// <summary>
        ///Flashing: Maximum transition value
        /// </summary>
        private const int MAX_RGB = 192;

        /// <summary>
        ///Flashing: Number of milliseconds for one cycle
        /// </summary>
        private const int TOTAL_MS = 3003;

        /// <summary>
        ///Flashing: Switching interval
        /// </summary>
        private const int INTERVAL = 33;

        /// <summary>
        ///Initialization
        /// </summary>
        public EndSplashForm() {
            InitializeComponent();
            int h = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
            int w = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
            // This puts the form's top-left corner, not its centre, at the middle of the primary
            // screen.
            this.Location = new Point(w / 2, h / 2);
        }

        /// <summary>
        ///Initialization
        /// </summary>
        /// <param name="asLogicMain"></param>
        public EndSplashForm(AsLogicMain asLogicMain) {
            InitializeComponent();
            _asLogicMain = asLogicMain;
            
        }

        private void EndSplashForm_Load(object sender, EventArgs e) {

            if ((int)ConstantManager.Lineup == (int)ConstantManager.LineupType.ASM30) {
                this.Text = "ASM30";
            }
            ////Save screen color
            _orgBackColor = this.BackColor;
           //// Save display transition (first value is the original display color)
            _nowR = _orgBackColor.R;
            _nowG = _orgBackColor.G;
            _nowB = _orgBackColor.B;
           //// Calculate the amount of change per round of the Screen color
            float msTimes = TOTAL_MS / INTERVAL;
            _incR = (MAX_RGB - this.BackColor.R) / msTimes;
            _incG = (MAX_RGB - this.BackColor.G) / msTimes;
            _incB = (MAX_RGB - this.BackColor.B) / msTimes;

            // The delegate's BeginInvoke runs EndFunction on a thread-pool thread, so the timer
            // and painting keep running on the UI thread meanwhile.
            _asyncResult = (new EndFunctionDelegate(EndFunction)).BeginInvoke(null, null);

            // This overrides the designer's interval of 300 ms, so the fade steps every 33 ms.
            tmrEnd.Interval = INTERVAL;
            tmrEnd.Start();
        }

        private void EndSplashForm_Shown(object sender, EventArgs e) {
            NotoSans.Instance.SetNotoSans(this);
        }

        private void EndSplashForm_FormClosing(object sender, FormClosingEventArgs e) {
            // This blocks the UI thread until EndFunction returns, so the form cannot finish
            // closing while shutdown work is still running.
            if (_asyncResult != null) {
                // Wait until execution is complete
                _asyncResult.AsyncWaitHandle.WaitOne();
                _asyncResult.AsyncWaitHandle.Close();
            }
        }

        /// <summary>
        /// Timer Tick event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmrEnd_Tick(object sender, EventArgs e) {
            ////R Calculate the display by adding the amount of change of
            _nowR = _nowR + _incR;
            ////Collar movements between Max and Min
            if (_nowR > MAX_RGB){
                // Clamping to the exact end values is needed. It is what lets the truncated ints
                // below equal MAX_RGB or the original channel exactly, which triggers the turn.
                _nowR = MAX_RGB;
            } else if (_nowR < _orgBackColor.R) {
                _nowR = _orgBackColor.R;
            }
            ////G Calculate the display by adding the amount of change of
            _nowG = _nowG + _incG;
            if (_nowG > MAX_RGB){
                _nowG = MAX_RGB;
            } else if (_nowG < _orgBackColor.G){
                _nowG = _orgBackColor.G;
            }
            ////B Calculate the display by adding the amount of change of
            _nowB = _nowB + _incB;
            if (_nowB > MAX_RGB){
                _nowB = MAX_RGB;
            } else if (_nowB < _orgBackColor.B){
                _nowB = _orgBackColor.B;
            }
            // The casts truncate. Because each channel is clamped to its exact end value, the
            // equality test below still becomes true at both ends.
            int r = (int)_nowR;
            int g = (int)_nowG;
            int b = (int)_nowB;
            ////Setting the display contents
            this.BackColor = Color.FromArgb((int)_nowR, (int)_nowG, (int)_nowB);
            ////Adjusting Increase and Decrease in the Amount of Change
            if ((r == _orgBackColor.R && g == _orgBackColor.G && b == _orgBackColor.B)
                || (r == MAX_RGB && g == MAX_RGB && b == MAX_RGB)) {
                // Negating the steps reverses the fade, so the colour swings back and forth
                // between the original colour and 192,192,192.
                _incR = -_incR;
                _incG = -_incG;
                _incB = -_incB;

                //Closed processing if subthread is finished
                if (_asyncResult == null) {
                    // This closes only at a turning point, and only when no async handle was
                    // stored.
                    Close();
                }
            }
            // This closes on the first tick after the work completes, wherever the fade currently
            // is.
            if (_asyncResult != null && _asyncResult.IsCompleted) {
                Close();
            }
        }

        //End Process
        private delegate void EndFunctionDelegate();
        private void EndFunction() {
            // This runs off the UI thread, so nothing here may touch this form's controls
            // directly.
            App.CheckLiveIP();
            if (_asLogicMain != null)
                _asLogicMain.AfterLogOff();
        }

        /// <summary>
        ///End Display: End Processing Display
        /// </summary>
        public Label Message {
            get { return lblEndingMessage; }
            set { lblEndingMessage = value; }
        }

    }
}
