/*
 * Builds a property page whose constructor first creates its controls, then fills six labels with
 * text looked up by numeric word ID through MainApp.WordCtrl, and finally indexes the page's
 * multi-screen controls by display pattern. Each of the thirteen DispScreen_HD6V10 patterns it
 * handles gets one check box in m_chkboxHash and one ordered array of camera combo boxes in
 * m_combHash. With these two tables, a pattern's controls can be reached by key instead of by
 * field name. Both tables are filled once, in the constructor, after the controls exist.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcFileIO;
using Lorvolin.Bus.AdminConsole.AcFileIO.DataFileHd600v10x;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
    public partial class PageRecDispCommon : CommonPageSetup
    {
        /// <summary>
        /// Holds one check box per display pattern, under the same thirteen keys as m_combHash, so
        /// a key present in one table is present in the other.
        /// </summary>
        private Dictionary<DispScreen_HD6V10, CheckBox> m_chkboxHash; // チェックボックスハッシュ
        /// <summary>
        /// Holds each pattern's camera combo boxes in slot order; each array's length equals the
        /// count in its key's name, so WD7変形画面 holds 7 boxes and H16画面 holds 16.
        /// </summary>
        private Dictionary<DispScreen_HD6V10, AcForms.ComboBoxExt[]> m_combHash; // コンボボックスの配列ハッシュ

        /// <summary>
        /// The label's Text is not set by the designer list here but by the constructor, from word
        /// ID 2254000; its combo box gets no text there.
        /// </summary>
        private Label labelTimeDateDisplayPosition;
        private AcForms.ComboBoxExt comboTimeDateDisplayPosition;
        private Label labelCameraTitleDisplayPosition;
        private AcForms.ComboBoxExt comboCameraTitleDisplayPosition;
        private Label labelLineColorOnTheMultiScreen;
        private AcForms.ComboBoxExt comboLineColorOnTheMultiScreen;
        /// <summary>
        /// labelMultiScreenSetup, labelUse and labelPatternCameraSetup get their text in the
        /// constructor from word IDs 2254150, 2254151 and 2254152.
        /// </summary>
        private Label labelMultiScreenSetup;
        private Label labelUse;
        private Label labelPatternCameraSetup;
        private Label label6;
        /// <summary>
        /// Filed under A4画面 together with the four combo4ScreenACam boxes; the fields are declared
        /// Cam1, Cam3, Cam4, Cam2, but the constructor's array puts them in 1 to 4 order.
        /// </summary>
        private CheckBox chkBox4ScreenA;
        private AcForms.ComboBoxExt combo4ScreenACam1;
        private AcForms.ComboBoxExt combo4ScreenACam3;
        private Panel panel5;
        private AcForms.ComboBoxExt combo4ScreenACam4;
        private AcForms.ComboBoxExt combo4ScreenACam2;
        private Panel panel8;
        /// <summary>
        /// Filed under B4変形画面1, whose combos are named Cam5 to Cam8 yet sit at indexes 0 to 3 of
        /// their array.
        /// </summary>
        private CheckBox chkBox4ScreenB;
        private AcForms.ComboBoxExt combo4ScreenBCam8;
        private AcForms.ComboBoxExt combo4ScreenBCam7;
        private Label label7;
        private AcForms.ComboBoxExt combo4ScreenBCam6;
        private AcForms.ComboBoxExt combo4ScreenBCam5;
        private Panel panel13;
        private CheckBox chkBox4ScreenC;
        private AcForms.ComboBoxExt combo4ScreenCCam12;
        private AcForms.ComboBoxExt combo4ScreenCCam11;
        private Label label8;
        private AcForms.ComboBoxExt combo4ScreenCCam10;
        private AcForms.ComboBoxExt combo4ScreenCCam9;
        private Panel panel18;
        private CheckBox chkBox4ScreenD;
        private AcForms.ComboBoxExt combo4ScreenDCam16;
        private AcForms.ComboBoxExt combo4ScreenDCam15;
        private Label label9;
        private AcForms.ComboBoxExt combo4ScreenDCam14;
        private AcForms.ComboBoxExt combo4ScreenDCam13;
        private Panel panelWhole;
        private Panel panel24;
        /// <summary>
        /// Filed under WD4変形画面1; its combos restart their numbering at Cam1.
        /// </summary>
        private CheckBox chkBox4ScreenWD;
        private AcForms.ComboBoxExt combo4ScreenWDCam3;
        private Label label10;
        private AcForms.ComboBoxExt combo4ScreenWDCam2;
        private AcForms.ComboBoxExt combo4ScreenWDCam1;
        private Panel panel29;
        /// <summary>
        /// Filed under WD7変形画面, paired with seven combo7ScreenWD boxes whose fields are declared
        /// further down.
        /// </summary>
        private CheckBox chkBox7ScreenWD;
        private Label label11;
        private AcForms.ComboBoxExt combo4ScreenWDCam4;
        private Panel panel44;
        private Panel panel49;
        private CheckBox chkBox9ScreenWD;
        private Label label15;
        /// <summary>
        /// Filed under B9変形画面, which mixes Cam-numbered and CamOff-numbered combo boxes in one
        /// array.
        /// </summary>
        private CheckBox chkBox9ScreenB;
        private Label label14;
        private AcForms.ComboBoxExt combo9ScreenBCam10;
        private Panel panel39;
        private CheckBox chkBox9ScreenA;
        private Label label13;
        private Panel panel34;
        /// <summary>
        /// Filed under H8画面 with the eight combo8Screen boxes.
        /// </summary>
        private CheckBox chkBox8Screen;
        private Label label12;
        private AcForms.ComboBoxExt combo8ScreenCam1;
        private Panel panel64;
        /// <summary>
        /// Filed under H16画面, the pattern with the most combo boxes.
        /// </summary>
        private CheckBox chkBox16Screen;
        private Label label18;
        private AcForms.ComboBoxExt combo16ScreenCam3;
        private Panel panel59;
        /// <summary>
        /// Filed under B12変形画面, which, like B9変形画面, mixes Cam and CamOff boxes.
        /// </summary>
        private CheckBox chkBox12ScreenWDB;
        private Label label17;
        private Panel panel54;
        /// <summary>
        /// Filed under A12変形画面, whose twelve combos are all Cam-numbered, Cam1 to Cam12.
        /// </summary>
        private CheckBox chkBox12ScreenWDA;
        private Label label16;
        /// <summary>
        /// The combo fields from here down are declared out of slot order; the constructor's
        /// arrays, not this list, decide which box holds which slot.
        /// </summary>
        private AcForms.ComboBoxExt combo16ScreenCam4;
        private AcForms.ComboBoxExt combo16ScreenCam14;
        private AcForms.ComboBoxExt combo16ScreenCam16;
        private AcForms.ComboBoxExt combo16ScreenCam10;
        private AcForms.ComboBoxExt combo16ScreenCam12;
        private AcForms.ComboBoxExt combo16ScreenCam6;
        private AcForms.ComboBoxExt combo16ScreenCam8;
        private AcForms.ComboBoxExt combo16ScreenCam2;
        private AcForms.ComboBoxExt combo16ScreenCam13;
        private AcForms.ComboBoxExt combo16ScreenCam15;
        private AcForms.ComboBoxExt combo16ScreenCam9;
        private AcForms.ComboBoxExt combo16ScreenCam11;
        private AcForms.ComboBoxExt combo16ScreenCam5;
        private AcForms.ComboBoxExt combo16ScreenCam7;
        private AcForms.ComboBoxExt combo16ScreenCam1;
        private AcForms.ComboBoxExt combo12ScreenWDBCam13;
        private AcForms.ComboBoxExt combo12ScreenWDBCam15;
        private AcForms.ComboBoxExt combo12ScreenWDBCamOff6;
        private AcForms.ComboBoxExt combo12ScreenWDBCamOff3;
        private AcForms.ComboBoxExt combo12ScreenWDBCamOff8;
        private AcForms.ComboBoxExt combo12ScreenWDBCamOff1;
        private AcForms.ComboBoxExt combo12ScreenWDBCamOff2;
        private AcForms.ComboBoxExt combo12ScreenWDBCamOff7;
        private AcForms.ComboBoxExt combo12ScreenWDBCamOff4;
        private AcForms.ComboBoxExt combo12ScreenWDBCamOff5;
        private AcForms.ComboBoxExt combo12ScreenWDBCam14;
        private AcForms.ComboBoxExt combo12ScreenWDBCam16;
        private AcForms.ComboBoxExt combo12ScreenWDACam1;
        private AcForms.ComboBoxExt combo12ScreenWDACam3;
        private AcForms.ComboBoxExt combo12ScreenWDACam4;
        private AcForms.ComboBoxExt combo12ScreenWDACam10;
        private AcForms.ComboBoxExt combo12ScreenWDACam2;
        private AcForms.ComboBoxExt combo12ScreenWDACam7;
        private AcForms.ComboBoxExt combo12ScreenWDACam9;
        private AcForms.ComboBoxExt combo12ScreenWDACam12;
        private AcForms.ComboBoxExt combo12ScreenWDACam8;
        private AcForms.ComboBoxExt combo12ScreenWDACam5;
        private AcForms.ComboBoxExt combo12ScreenWDACam11;
        private AcForms.ComboBoxExt combo12ScreenWDACam6;
        private AcForms.ComboBoxExt combo9ScreenWDCam1;
        private AcForms.ComboBoxExt combo9ScreenWDCam2;
        private AcForms.ComboBoxExt combo9ScreenWDCam3;
        private AcForms.ComboBoxExt combo9ScreenWDCam6;
        private AcForms.ComboBoxExt combo9ScreenWDCam7;
        private AcForms.ComboBoxExt combo9ScreenWDCam5;
        private AcForms.ComboBoxExt combo9ScreenWDCam4;
        private AcForms.ComboBoxExt combo9ScreenWDCam9;
        private AcForms.ComboBoxExt combo9ScreenWDCam8;
        private AcForms.ComboBoxExt combo9ScreenBCamOff2;
        private AcForms.ComboBoxExt combo9ScreenBCam15;
        private AcForms.ComboBoxExt combo9ScreenBCam12;
        private AcForms.ComboBoxExt combo9ScreenBCamOff1;
        private AcForms.ComboBoxExt combo9ScreenBCam14;
        private AcForms.ComboBoxExt combo9ScreenBCam11;
        private AcForms.ComboBoxExt combo9ScreenBCam16;
        private AcForms.ComboBoxExt combo9ScreenBCam13;
        private AcForms.ComboBoxExt combo9ScreenACam9;
        private AcForms.ComboBoxExt combo9ScreenACam1;
        private AcForms.ComboBoxExt combo9ScreenACam6;
        private AcForms.ComboBoxExt combo9ScreenACam4;
        private AcForms.ComboBoxExt combo9ScreenACam3;
        private AcForms.ComboBoxExt combo9ScreenACam7;
        private AcForms.ComboBoxExt combo9ScreenACam8;
        private AcForms.ComboBoxExt combo9ScreenACam2;
        private AcForms.ComboBoxExt combo9ScreenACam5;
        private AcForms.ComboBoxExt combo7ScreenWDCam7;
        private AcForms.ComboBoxExt combo7ScreenWDCam6;
        private AcForms.ComboBoxExt combo7ScreenWDCam5;
        private AcForms.ComboBoxExt combo8ScreenCam6;
        private AcForms.ComboBoxExt combo8ScreenCam2;
        private AcForms.ComboBoxExt combo8ScreenCam3;
        private AcForms.ComboBoxExt combo8ScreenCam4;
        private AcForms.ComboBoxExt combo8ScreenCam8;
        private AcForms.ComboBoxExt combo8ScreenCam5;
        private AcForms.ComboBoxExt combo8ScreenCam7;
        private AcForms.ComboBoxExt combo7ScreenWDCam1;
        private AcForms.ComboBoxExt combo7ScreenWDCam3;
        private AcForms.ComboBoxExt combo7ScreenWDCam2;
        private AcForms.ComboBoxExt combo7ScreenWDCam4;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Works in three steps: create the controls, set the six label texts, then build the two
        /// pattern tables.
        /// </summary>
        public PageRecDispCommon()
        {
            // Must run first: the control fields have no initializer and start null, so the Text
            // assignments below would throw and the tables would store nulls if the controls were
            // not created beforehand.
            InitializeComponent();
            #region 各ラベル初期化

            // Each label shows whatever MainApp.WordCtrl.GetWord returns for its numeric ID; only
            // these six labels get text here.
            labelTimeDateDisplayPosition.Text = MainApp.WordCtrl.GetWord(2254000);
            labelCameraTitleDisplayPosition.Text = MainApp.WordCtrl.GetWord(2254050);
            labelLineColorOnTheMultiScreen.Text = MainApp.WordCtrl.GetWord(2254100);
            labelMultiScreenSetup.Text = MainApp.WordCtrl.GetWord(2254150);
            labelUse.Text = MainApp.WordCtrl.GetWord(2254151);
            labelPatternCameraSetup.Text = MainApp.WordCtrl.GetWord(2254152);
            #endregion

            #region 各ハッシュの初期化
            // チェックボックスのハッシュ作成
            m_chkboxHash = new Dictionary<DispScreen_HD6V10, CheckBox>();
            // Dictionary.Add throws ArgumentException on a repeated key, so adding a pattern twice
            // would make the constructor fail; all thirteen keys here are distinct. The table
            // stores the control each field refers to at this moment, so assigning a new control
            // to a field later would leave the table pointing at the old one.
            m_chkboxHash.Add(DispScreen_HD6V10.A4画面, this.chkBox4ScreenA);
            m_chkboxHash.Add(DispScreen_HD6V10.B4変形画面1, this.chkBox4ScreenB);
            m_chkboxHash.Add(DispScreen_HD6V10.C4変形画面2, this.chkBox4ScreenC);
            m_chkboxHash.Add(DispScreen_HD6V10.D4変形画面3, this.chkBox4ScreenD);
            m_chkboxHash.Add(DispScreen_HD6V10.WD4変形画面1, this.chkBox4ScreenWD);
            m_chkboxHash.Add(DispScreen_HD6V10.WD7変形画面, this.chkBox7ScreenWD);
            m_chkboxHash.Add(DispScreen_HD6V10.H8画面, this.chkBox8Screen);
            m_chkboxHash.Add(DispScreen_HD6V10.A9変形画面, this.chkBox9ScreenA);
            m_chkboxHash.Add(DispScreen_HD6V10.B9変形画面, this.chkBox9ScreenB);
            m_chkboxHash.Add(DispScreen_HD6V10.WD9変形画面, this.chkBox9ScreenWD);
            m_chkboxHash.Add(DispScreen_HD6V10.A12変形画面, this.chkBox12ScreenWDA);
            m_chkboxHash.Add(DispScreen_HD6V10.B12変形画面, this.chkBox12ScreenWDB);
            m_chkboxHash.Add(DispScreen_HD6V10.H16画面, this.chkBox16Screen);

            // コンフォボックスのハッシュ作成
            m_combHash = new Dictionary<DispScreen_HD6V10, AcForms.ComboBoxExt[]>();
            // The order listed sets the slot index, so index 0 is the first box named; for A4画面
            // that is Cam1 to Cam4 at indexes 0 to 3.
            m_combHash.Add(DispScreen_HD6V10.A4画面,   new [] { 
                this.combo4ScreenACam1, this.combo4ScreenACam2, this.combo4ScreenACam3,
                this.combo4ScreenACam4, });
            // An index is a position within the pattern, not the camera number in the field name:
            // here combo4ScreenBCam5 is at index 0 and Cam8 at index 3.
            m_combHash.Add(DispScreen_HD6V10.B4変形画面1, new [] { 
                this.combo4ScreenBCam5, this.combo4ScreenBCam6, this.combo4ScreenBCam7,
                this.combo4ScreenBCam8, });
            // C4変形画面2 and D4変形画面3 follow the same shift, with Cam9 and Cam13 at index 0 of their
            // arrays and Cam12 and Cam16 at index 3.
            m_combHash.Add(DispScreen_HD6V10.C4変形画面2, new [] { 
                this.combo4ScreenCCam9, this.combo4ScreenCCam10, this.combo4ScreenCCam11, 
                this.combo4ScreenCCam12, });
            m_combHash.Add(DispScreen_HD6V10.D4変形画面3, new [] { 
                this.combo4ScreenDCam13, this.combo4ScreenDCam14, this.combo4ScreenDCam15, 
                this.combo4ScreenDCam16, });
            m_combHash.Add(DispScreen_HD6V10.WD4変形画面1, new [] { 
                this.combo4ScreenWDCam1, this.combo4ScreenWDCam2, this.combo4ScreenWDCam3, 
                this.combo4ScreenWDCam4, });
            // WD7変形画面 gets seven boxes, Cam1 to Cam7 at indexes 0 to 6.
            m_combHash.Add(DispScreen_HD6V10.WD7変形画面, new [] { 
                this.combo7ScreenWDCam1, this.combo7ScreenWDCam2, this.combo7ScreenWDCam3, 
                this.combo7ScreenWDCam4, this.combo7ScreenWDCam5, this.combo7ScreenWDCam6, 
                this.combo7ScreenWDCam7, });
            // H8画面 gets eight boxes, Cam1 to Cam8 at indexes 0 to 7.
            m_combHash.Add(DispScreen_HD6V10.H8画面, new [] { 
                this.combo8ScreenCam1, this.combo8ScreenCam2, this.combo8ScreenCam3, 
                this.combo8ScreenCam4, this.combo8ScreenCam5, this.combo8ScreenCam6, 
                this.combo8ScreenCam7, this.combo8ScreenCam8, });
            m_combHash.Add(DispScreen_HD6V10.A9変形画面, new [] { 
                this.combo9ScreenACam1, this.combo9ScreenACam2, this.combo9ScreenACam3, 
                this.combo9ScreenACam4, this.combo9ScreenACam5, this.combo9ScreenACam6, 
                this.combo9ScreenACam7, this.combo9ScreenACam8, this.combo9ScreenACam9, });
            // Cam10 to Cam16 take indexes 0 to 6, and CamOff1 and CamOff2 take indexes 7 and 8,
            // giving nine boxes to match the 9 in the key.
            m_combHash.Add(DispScreen_HD6V10.B9変形画面, new [] { 
                this.combo9ScreenBCam10, this.combo9ScreenBCam11, this.combo9ScreenBCam12, 
                this.combo9ScreenBCam13, this.combo9ScreenBCam14, this.combo9ScreenBCam15, 
                this.combo9ScreenBCam16, this.combo9ScreenBCamOff1, this.combo9ScreenBCamOff2, });
            // WD9変形画面 uses Cam1 to Cam9 at indexes 0 to 8, unlike B9変形画面 with its shifted
            // numbering.
            m_combHash.Add(DispScreen_HD6V10.WD9変形画面, new [] { 
                this.combo9ScreenWDCam1, this.combo9ScreenWDCam2, this.combo9ScreenWDCam3, 
                this.combo9ScreenWDCam4, this.combo9ScreenWDCam5, this.combo9ScreenWDCam6, 
                this.combo9ScreenWDCam7, this.combo9ScreenWDCam8, this.combo9ScreenWDCam9, });
            // A12変形画面 lists Cam1 to Cam12 straight through at indexes 0 to 11.
            m_combHash.Add(DispScreen_HD6V10.A12変形画面, new [] { 
                this.combo12ScreenWDACam1, this.combo12ScreenWDACam2, this.combo12ScreenWDACam3, 
                this.combo12ScreenWDACam4, this.combo12ScreenWDACam5, this.combo12ScreenWDACam6, 
                this.combo12ScreenWDACam7, this.combo12ScreenWDACam8, this.combo12ScreenWDACam9,
                this.combo12ScreenWDACam10, this.combo12ScreenWDACam11, this.combo12ScreenWDACam12});

            // Cam13 to Cam16 fill indexes 0 to 3 and CamOff1 to CamOff8 fill indexes 4 to 11,
            // giving twelve boxes.
            m_combHash.Add(DispScreen_HD6V10.B12変形画面, new [] { 
                this.combo12ScreenWDBCam13, this.combo12ScreenWDBCam14, this.combo12ScreenWDBCam15, 
                this.combo12ScreenWDBCam16, this.combo12ScreenWDBCamOff1, this.combo12ScreenWDBCamOff2, 
                this.combo12ScreenWDBCamOff3, this.combo12ScreenWDBCamOff4, this.combo12ScreenWDBCamOff5,
                this.combo12ScreenWDBCamOff6, this.combo12ScreenWDBCamOff7, this.combo12ScreenWDBCamOff8});
            // H16画面 is the last key added, bringing each table to thirteen entries; its array
            // holds Cam1 to Cam16 at indexes 0 to 15.
            m_combHash.Add(DispScreen_HD6V10.H16画面, new [] { 
                this.combo16ScreenCam1, this.combo16ScreenCam2, this.combo16ScreenCam3, 
                this.combo16ScreenCam4, this.combo16ScreenCam5, this.combo16ScreenCam6, 
                this.combo16ScreenCam7, this.combo16ScreenCam8, this.combo16ScreenCam9, 
                this.combo16ScreenCam10, this.combo16ScreenCam11, this.combo16ScreenCam12, 
                this.combo16ScreenCam13, this.combo16ScreenCam14, this.combo16ScreenCam15, 
                this.combo16ScreenCam16 });

            #endregion
        }
    }
}
