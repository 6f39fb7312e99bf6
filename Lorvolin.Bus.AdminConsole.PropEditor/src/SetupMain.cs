/*
 * Builds the tabbed settings screen for the connected recorder from a jagged table of page types.
 * The constructor uses the recorder's model-and-version index to pick one builder, and keeps that
 * builder's table in m_setupPagesCreateFunc for the life of the control. The outer index of the
 * table is the menu and the inner index is the tab. ChangeSelectMenu switches menus in a fixed
 * order: SaveCurPage saves the current tab's page, EraceCurPages disposes the old pages, and
 * CreateNewPages turns one row of types into live page controls. The Deselecting and Selected
 * handlers share m_setupCurPages, whose positions match the tab indexes, to save a page before
 * leaving it and to notify a page when it is shown.
 */
using System;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.PropEditor.RecND400;

namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    // ページ生成関数テーブルDelegate
    delegate System.Type[][] DevicePagesTable();
    /// <summary>
    /// Delegate for a method that takes no arguments and returns one CommonPageSetup page, unlike
    /// DevicePagesTable above, which returns the whole jagged table of page types for a recorder.
    /// </summary>
    delegate CommonPageSetup SetupPagesTable();

    public partial class SetupMain : UserControl
    {
        // โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“
        // ๅฎš็พฉ
        private CommonPageSetup[] m_setupCurPages; // ⓒ๑ڸIX

        /// <summary>
        /// This field holds the page types per menu for the connected recorder, and it is set once
        /// in the constructor.
        /// </summary>
        System.Type[][] m_setupPagesCreateFunc = null;   // ศบX^ณOheBNX


        // โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“
        // RXgN^
        public SetupMain()
        {
            // Runs before BackColor is assigned, so the assignment on the next lines wins over
            // anything the designer code sets, and tabCtrlSetup exists before any page is built.
            InitializeComponent();
            // The application's background color replaces the color set in the designer.
            this.BackColor = MainApp.BackgroundColor;

            // ๅฏพๅฟœๆฉŸ็จฎ๏ผˆๅž‹็•ช+ใƒใƒผใ‚ธใƒงใƒณ๏ผ‰ใƒšใƒผใ‚ธ็”Ÿๆˆ้–ขๆ•ฐใƒ†ใƒผใƒ–ใƒซ
            DevicePagesTable[] setupPagesCreateFunc = new DevicePagesTable[MainApp.DevInfo.GetSupportModelVer(MngDeviceInfo.ModelCode.All)];
            // ๆ–ฐๆฉŸ็จฎ่ฟฝๅŠ 
            //                                  m_model, m_ver
            setupPagesCreateFunc[0] = new DevicePagesTable(RecNd400v10x);//0:ND400,Ver1.0x
            // Index 0 gets RecNd400v10x, the only ND400 builder that lists the original FTP page
            // PageRecSrvFtp and basic network page PageRecNetBasic; every other ND400 builder in
            // the table lists the V12 variants.
            setupPagesCreateFunc[0] = new DevicePagesTable(RecNd400v10x);//0:ND400,Ver1.0x
            // Index 1 is the first slot mapped to RecNd400v12x. PageRecSrvFtpV12 and
            // PageRecNetBasicV12x first appear in that builder, and every later ND400 builder
            // keeps both.
            setupPagesCreateFunc[1] = new DevicePagesTable(RecNd400v12x);//1:ND400,Ver1.2x
            // Because indexes 1 through 8 return one identical page list, giving one of those
            // versions different pages means writing a new builder and assigning it only at that
            // index. Changing RecNd400v12x itself changes all eight.
            setupPagesCreateFunc[2] = new DevicePagesTable(RecNd400v12x);//2:ND400,Ver1.2x
            setupPagesCreateFunc[3] = new DevicePagesTable(RecNd400v12x);//3:ND400,Ver1.2x
            setupPagesCreateFunc[4] = new DevicePagesTable(RecNd400v12x);//4:ND400,Ver1.2x
            setupPagesCreateFunc[5] = new DevicePagesTable(RecNd400v12x);//5:ND400,Ver1.2x
            setupPagesCreateFunc[6] = new DevicePagesTable(RecNd400v12x);//6:ND400,Ver1.2x
            setupPagesCreateFunc[7] = new DevicePagesTable(RecNd400v12x);//7:ND400,Ver1.2x
            setupPagesCreateFunc[8] = new DevicePagesTable(RecNd400v12x);//8:ND400,Ver1.2x
            // Index 9 maps to RecNd400v30x, the first builder with PageRecBasBasicV30x as the
            // first basic-settings tab. Every ND400 builder assigned after it keeps that page.
            setupPagesCreateFunc[9] = new DevicePagesTable(RecNd400v30x);//9:ND400,Ver3.0x
            // Index 10 maps to RecNd400v31x. Its network menu lists RecHD600.PageRecNetDdnsV31x,
            // the same DDNS page class that the HD600 version 2 builder uses, and later ND400
            // builders keep it.
            setupPagesCreateFunc[10] = new DevicePagesTable(RecNd400v31x);//10:ND400,Ver3.1x
            // Index 11 maps to RecNd400v32x, whose camera menu lists PageRecCamRegistV32. That
            // menu only exists when MainApp.ActionCooperation is not ASM, so under ASM this
            // version shows the same tabs as index 10.
            setupPagesCreateFunc[11] = new DevicePagesTable(RecNd400v32x);//11:ND400,Ver3.2x
            // Indexes 12 through 14 map to RecNd400v33x. It is the first builder whose services
            // menu starts with PageRecSrvNtpV33 instead of PageRecSrvNtp.
            setupPagesCreateFunc[12] = new DevicePagesTable(RecNd400v33x);//12:ND400,Ver3.3x
            setupPagesCreateFunc[13] = new DevicePagesTable(RecNd400v33x);//13:ND400,Ver3.3x
            setupPagesCreateFunc[14] = new DevicePagesTable(RecNd400v33x);//14:ND400,Ver3.3x
            // Indexes 15 and 16 map to RecNd400v41x, which lists the same page types, menu for
            // menu, as RecNd400v33x. As a result, indexes 12 through 16 show identical tabs.
            setupPagesCreateFunc[15] = new DevicePagesTable(RecNd400v41x);//15:ND400,Ver4.1x
            setupPagesCreateFunc[16] = new DevicePagesTable(RecNd400v41x);//16:ND400,Ver4.1x
            // Indexes 17 through 20 map to RecNd400v43x, which replaces the camera registration
            // page with PageRecCamRegistV43 and otherwise matches RecNd400v41x.
            setupPagesCreateFunc[17] = new DevicePagesTable(RecNd400v43x);//17:ND400,Ver4.3x
            setupPagesCreateFunc[18] = new DevicePagesTable(RecNd400v43x);//18:ND400,Ver4.3x
            setupPagesCreateFunc[19] = new DevicePagesTable(RecNd400v43x);//19:ND400,Ver4.3x
            setupPagesCreateFunc[20] = new DevicePagesTable(RecNd400v43x);//20:ND400,Ver4.3x
            // Indexes 21 through 30 map to RecNd400v51x, which lists the same page types, menu for
            // menu, as RecNd400v43x. As a result, indexes 17 through 30 show identical tabs.
            setupPagesCreateFunc[21] = new DevicePagesTable(RecNd400v51x);//21:ND400,Ver5.1x
            setupPagesCreateFunc[22] = new DevicePagesTable(RecNd400v51x);//22:ND400,Ver5.1x
            setupPagesCreateFunc[23] = new DevicePagesTable(RecNd400v51x);//23:ND400,Ver5.1x
            setupPagesCreateFunc[24] = new DevicePagesTable(RecNd400v51x);//24:ND400,Ver5.1x
            setupPagesCreateFunc[25] = new DevicePagesTable(RecNd400v51x);//25:ND400,Ver5.1x
            setupPagesCreateFunc[26] = new DevicePagesTable(RecNd400v51x);//26:ND400,Ver5.1x
            setupPagesCreateFunc[27] = new DevicePagesTable(RecNd400v51x);//27:ND400,Ver5.1x
            setupPagesCreateFunc[28] = new DevicePagesTable(RecNd400v51x);//28:ND400,Ver5.1x
            setupPagesCreateFunc[29] = new DevicePagesTable(RecNd400v51x);//29:ND400,Ver5.1x
            setupPagesCreateFunc[30] = new DevicePagesTable(RecNd400v51x);//30:ND400,Ver5.1x
            // Index 34 uses RecHd600v10x. The HD600 builders have no camera registration menu and
            // never test ActionCooperation, so their nine menus keep fixed slots whatever the
            // action mode is.
            setupPagesCreateFunc[34] = new DevicePagesTable(RecHd600v10x);//34:HD600,Ver1
            // Index 35 uses RecHd600v22x, which builds the same nine menus as index 34 but with
            // the DDNS tab taken from PageRecNetDdnsV31x.
            setupPagesCreateFunc[35] = new DevicePagesTable(RecHd600v22x);//35:HD600,Ver2
            // Index 36 reuses the HD600 version 1 builder, so the HD650 at this index gets the
            // same page classes as the HD600 at index 34.
            setupPagesCreateFunc[36] = new DevicePagesTable(RecHd600v10x);//36:HD650,Ver1
            // Index 37 reuses the HD600 version 2 builder, which pairs this slot with index 35 in
            // the same way that index 36 is paired with index 34.
            setupPagesCreateFunc[37] = new DevicePagesTable(RecHd600v22x);//37:HD650,Ver2
            // The recorder's model and version index picks one builder from the table, and only
            // that builder runs, so one control only ever shows pages for the recorder it was
            // created for. Several indexes share a builder when their firmware versions use the
            // same pages, for example indexes 1 through 8 all map to RecNd400v12x.
            DevicePagesTable delegateMethod = setupPagesCreateFunc[(int)MainApp.DevInfo.IdxModelVer];
            // Only page types are kept here. Page instances are created later, one menu at a time,
            // in CreateNewPages.
            m_setupPagesCreateFunc = delegateMethod.Invoke();
        }

        #region HD650

        /// <summary>
        /// ๆฉŸ็จฎ๏ผˆๅž‹็•ช+ ใƒใƒผใ‚ธใƒงใƒณ๏ผ‰ใซๅฟœใ˜ใŸ่จญๅฎš็”ปๅƒใƒšใƒผใ‚ธใ‚’็”Ÿๆˆใ—่ฟ”ๅดใ™ใ‚‹ใƒกใ‚ฝใƒƒใƒ‰ใ€‚Ver1.00x:6ใƒกใƒ‹ใƒฅใƒผ๏ผˆใƒšใƒผใ‚ธๆ•ฐ๏ผ‰
        /// </summary>
        /// <returns>็”Ÿๆˆๆธˆใฟ่จญๅฎš็”ปๅƒใƒšใƒผใ‚ธ้…ๅˆ—</returns>
        private System.Type[][] RecHd600v10x()
        {
            // The outer array has one slot per menu listed by DevInfo. Menus are filled in order
            // from slot 0, and any slot not filled stays null.
            System.Type[][] setupPagesCreateFunc = new Type[MainApp.DevInfo.ListMenuIds.Length][];
            // indexMenu is both the slot being filled and the count of slots filled so far. Each
            // assignment uses the current value and then advances it, so it ends at nine.
            // MainApp.DevInfo.ListMenuIds must therefore have at least nine entries, or the ninth
            // assignment throws IndexOutOfRangeException.
            int indexMenu = 0;


            // ่จญๅฎš็”ปๅƒไฝœๆˆใƒกใ‚ฝใƒƒใƒ‰ใ‚’ๅ‘ผใถ้–ขๆ•ฐใƒใ‚คใƒณใ‚ฟ้…ๅˆ—็”Ÿๆˆ
            // ๅŸบๆœฌ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[5]
                                                      {
                                                          typeof(RecHD600.PageRecBasBasic),
                                                          typeof(RecHD600.PageRecBasTime),
                                                          typeof(RecHD600.PageRecBasRecording),
                                                          typeof(RecHD600.PageRecBasAudio),
                                                          typeof(PageRecEmeRecording)
                                                      };
            // ใ‚คใƒ™ใƒณใƒˆ้€šๅ ฑ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[5]
                                                      {
                                                          typeof(RecHD600.PageRecEveCommon),
                                                          typeof(PageRecEveTrm),
                                                          typeof(RecHD600.PageRecEveSite),
                                                          typeof(RecHD600.PageRecEveVideoLoss),
                                                          typeof(RecHD600.PageRecEveVmd)
                                                      };
            // ใ‚นใ‚ฑใ‚ธใƒฅใƒผใƒซใ‚ญใƒฃใƒญใƒƒใƒˆ
            setupPagesCreateFunc[indexMenu++] = new System.Type[2]
                                                      {
                                                          typeof(RecHD600.PageRecSchTimeTbl),
                                                          typeof(RecHD600.PageRecSchSpDay)
                                                      };

            // ่กจ็คบ็”ปๅƒ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[6]
                                                      {
                                                          typeof(RecHD600.PageRecDispCommon),
                                                          typeof(RecHD600.PageRecDispMonitor1),
                                                          typeof(RecHD600.PageRecDispMonitor2),
                                                          typeof(RecHD600.PageRecDispCamTitle),
                                                          typeof(RecHD600.PageRecDispNetwork),
                                                          typeof(RecHD600.PageRecDispCascade)
                                                      };
            // ๅค–้ƒจๆฉŸๅ™จ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[3]
                                                      {
                                                          typeof(RecHD600.PageRecNetCamCtrl),
                                                          typeof(RecHD600.PageRecNetPsData),
                                                          typeof(RecHD600.PageRecNetRs485)
                                                      };
            // ใ‚คใƒณใ‚ฟใƒผใƒใƒƒใƒˆๆŽฅ็ถš
            setupPagesCreateFunc[indexMenu++] = new System.Type[3]
                                                      {
                                                          typeof(RecHD600.PageRecSrvNtp),
                                                          typeof(RecHD600.PageRecSrvFtp),
                                                          typeof(RecHD600.PageRecSrvMail)
                                                      };

            // ใƒใƒƒใƒˆใƒฏใƒผใ‚ฏๆ็ตใƒฉใ‚คใƒณ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[6]
                                                      {
                                                          typeof(RecHD600.PageRecNetBasic),
                                                          typeof(RecHD600.PageRecNetDns),
                                                          typeof(RecHD600.PageRecNetDdns),
                                                          typeof(PageRecNetSnmp),
                                                          typeof(RecHD600.PageRecNetPanp),
                                                          typeof(RecHD600.PageRecNetTransmission)
                                                      };
            // ใƒฆใƒผใ‚ถใƒผ็ฎก็†
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecUsrBasic),
                                                          typeof(RecHD600.PageRecUsrUser),
                                                          typeof(RecHD600.PageRecUsrHost),
                                                          typeof(RecHD600.PageRecUsrLevel)
                                                      };

            // ใƒ‡ใ‚ฃใ‚นใ‚ฏ็ฎก็†
            setupPagesCreateFunc[indexMenu++] = new System.Type[1]
                                                      {
                                                          typeof(RecHD600.PageRecMainDisk)
                                                      };

            // HD600 and HD650 version 1 get nine menus.
            return setupPagesCreateFunc;
        }

        /// <summary>
        /// Builds the table for indexes 35 and 37. Like every builder, it runs once in the
        /// constructor, and its result is only read later by CreateNewPages and
        /// tabCtrlSetup_Selected.
        /// </summary>
        private System.Type[][] RecHd600v22x()
        {
            // This builder matches the HD600 version 1 builder except that the network menu uses
            // the DDNS page PageRecNetDdnsV31x.
            System.Type[][] setupPagesCreateFunc = new Type[MainApp.DevInfo.ListMenuIds.Length][];
            // indexMenu advances after each menu and ends at nine here, the same as in the version
            // 1 HD600 builder. The outer array sized from ListMenuIds needs at least nine slots.
            int indexMenu = 0;


            // ่จญๅฎš็”ปๅƒไฝœๆˆใƒกใ‚ฝใƒƒใƒ‰ใ‚’ๅ‘ผใถ้–ขๆ•ฐใƒใ‚คใƒณใ‚ฟ้…ๅˆ—็”Ÿๆˆ
            // ๅŸบๆœฌ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[5]
                                                      {
                                                          typeof(RecHD600.PageRecBasBasic),
                                                          typeof(RecHD600.PageRecBasTime),
                                                          typeof(RecHD600.PageRecBasRecording),
                                                          typeof(RecHD600.PageRecBasAudio),
                                                          typeof(PageRecEmeRecording)
                                                      };
            // ใ‚คใƒ™ใƒณใƒˆ้€šๅ ฑ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[5]
                                                      {
                                                          typeof(RecHD600.PageRecEveCommon),
                                                          typeof(PageRecEveTrm),
                                                          typeof(RecHD600.PageRecEveSite),
                                                          typeof(RecHD600.PageRecEveVideoLoss),
                                                          typeof(RecHD600.PageRecEveVmd)
                                                      };
            // ใ‚นใ‚ฑใ‚ธใƒฅใƒผใƒซใ‚ญใƒฃใƒญใƒƒใƒˆ
            setupPagesCreateFunc[indexMenu++] = new System.Type[2]
                                                      {
                                                          typeof(RecHD600.PageRecSchTimeTbl),
                                                          typeof(RecHD600.PageRecSchSpDay)
                                                      };

            // ่กจ็คบ็”ปๅƒ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[6]
                                                      {
                                                          typeof(RecHD600.PageRecDispCommon),
                                                          typeof(RecHD600.PageRecDispMonitor1),
                                                          typeof(RecHD600.PageRecDispMonitor2),
                                                          typeof(RecHD600.PageRecDispCamTitle),
                                                          typeof(RecHD600.PageRecDispNetwork),
                                                          typeof(RecHD600.PageRecDispCascade)
                                                      };
            // ๅค–้ƒจๆฉŸๅ™จ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[3]
                                                      {
                                                          typeof(RecHD600.PageRecNetCamCtrl),
                                                          typeof(RecHD600.PageRecNetPsData),
                                                          typeof(RecHD600.PageRecNetRs485)
                                                      };
            // ใ‚คใƒณใ‚ฟใƒผใƒใƒƒใƒˆๆŽฅ็ถš
            setupPagesCreateFunc[indexMenu++] = new System.Type[3]
                                                      {
                                                          typeof(RecHD600.PageRecSrvNtp),
                                                          typeof(RecHD600.PageRecSrvFtp),
                                                          typeof(RecHD600.PageRecSrvMail)
                                                      };

            // ใƒใƒƒใƒˆใƒฏใƒผใ‚ฏๆ็ตใƒฉใ‚คใƒณ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[6]
                                                      {
                                                          typeof(RecHD600.PageRecNetBasic),
                                                          typeof(RecHD600.PageRecNetDns),
                                                          typeof(RecHD600.PageRecNetDdnsV31x),
                                                          typeof(PageRecNetSnmp),
                                                          typeof(RecHD600.PageRecNetPanp),
                                                          typeof(RecHD600.PageRecNetTransmission)
                                                      };
            // ใƒฆใƒผใ‚ถใƒผ็ฎก็†
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecUsrBasic),
                                                          typeof(RecHD600.PageRecUsrUser),
                                                          typeof(RecHD600.PageRecUsrHost),
                                                          typeof(RecHD600.PageRecUsrLevel)
                                                      };

            // ใƒ‡ใ‚ฃใ‚นใ‚ฏ็ฎก็†
            setupPagesCreateFunc[indexMenu++] = new System.Type[1]
                                                      {
                                                          typeof(RecHD600.PageRecMainDisk)
                                                      };

            // HD600 and HD650 version 2 get nine menus.
            return setupPagesCreateFunc;
        }

        #endregion


        /// <summary>
        /// ๆฉŸ็จฎ๏ผˆๅž‹็•ช+ ใƒใƒผใ‚ธใƒงใƒณ๏ผ‰ใซๅฟœใ˜ใŸ่จญๅฎš็”ปๅƒใƒšใƒผใ‚ธใ‚’็”Ÿๆˆใ—่ฟ”ๅดใ™ใ‚‹ใƒกใ‚ฝใƒƒใƒ‰ใ€‚Ver1.00x:6ใƒกใƒ‹ใƒฅใƒผ๏ผˆใƒšใƒผใ‚ธๆ•ฐ๏ผ‰
        /// </summary>
        /// <returns>็”Ÿๆˆๆธˆใฟ่จญๅฎš็”ปๅƒใƒšใƒผใ‚ธ้…ๅˆ—</returns>
        #region ND400
        private System.Type[][] RecNd400v10x()
        {
          // ND400 version 1.0x. With ActionCooperation not ASM there are nine menus, and with ASM
          // there are eight.
          System.Type[][] setupPagesCreateFunc = new Type[MainApp.DevInfo.ListMenuIds.Length][];
          // Because the camera menu is conditional, each later menu is placed by indexMenu rather
          // than by a fixed number. indexMenu ends at nine normally and at eight under ASM.
          int indexMenu=0;


            // ่จญๅฎš็”ปๅƒไฝœๆˆใƒกใ‚ฝใƒƒใƒ‰ใ‚’ๅ‘ผใถ้–ขๆ•ฐใƒใ‚คใƒณใ‚ฟ้…ๅˆ—็”Ÿๆˆ
            // ๅŸบๆœฌ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[2]
                                                      {
                                                          typeof(PageRecBasBasic),
                                                          typeof(PageRecBasTime)
                                                      };
            // ้€ฃๅ‹•่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[1] { typeof(PageRecEmeRecording) };
            // ใ‚คใƒ™ใƒณใƒˆ้€šๅ ฑ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecEveBasic),
                                                          typeof(PageRecEveTrm),
                                                          typeof(RecHD600.PageRecEveSite),
                                                          typeof(PageRecEveCmd)
                                                      };
            // ใ‚นใ‚ฑใ‚ธใƒฅใƒผใƒซใ‚ญใƒฃใƒญใƒƒใƒˆ
            setupPagesCreateFunc[indexMenu++] = new System.Type[2]
                                                      {
                                                          typeof(PageRecSchTimeTbl),
                                                          typeof(PageRecSchSpDay)
                                                      };
            // ใ‚ซใƒกใƒฉ็™ป้Œฒ่จญๅฎš
            if (MainApp.ActionCooperation != ActionMode.ASM) // ASM
            {
                // When ActionCooperation is ASM, this menu is skipped and every later menu moves
                // down one slot. Services then sits at index 4 instead of 5, and the last slot of
                // the outer array stays null.
                setupPagesCreateFunc[indexMenu++] = new System.Type[3]
                                                          {
                                                              typeof (PageRecCamRegist),
                                                              typeof (PageRecCamGroup),
                                                              typeof (PageRecCamSequence)
                                                          };
            }        // ใ‚ตใƒผใƒ“ใ‚น่จญๅฎช
            // RecHD600.PageRecSrvMail comes from the HD600 page namespace, yet it is placed among
            // ND400 service pages. Both recorder families show this same mail page class, so a
            // change to it affects both.
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecSrvNtp),
                                                          typeof(PageRecSrvFtp),
                                                          typeof(RecHD600.PageRecSrvMail),
                                                          typeof(PageRecSrvProxy)
                                                      };
            // ใƒใƒƒใƒˆใƒฏใƒผใ‚ฏ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecNetBasic),
                                                          typeof(RecHD600.PageRecNetDdns),
                                                          typeof(PageRecNetSnmp),
                                                          typeof(PageRecNetPanp)
                                                      };
            // ใƒฆใƒผใ‚ถใƒผ็ฎก็†
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecUsrBasic),
                                                          typeof(PageRecUsrUser),
                                                          typeof(PageRecUsrHost),
                                                          typeof(PageRecUsrLevel)
                                                      };
            // ใƒ‡ใ‚ฃใ‚นใ‚ฏ็ฎก็†
            setupPagesCreateFunc[indexMenu++] = new System.Type[1] { typeof(PageRecMainDisk) };

            // Under ASM the last slot of the returned table is null. CreateNewPages reads Length
            // on whichever row the menu index names, so a menu index that reaches that null row
            // throws NullReferenceException.
            return setupPagesCreateFunc;
        }

        /// <summary>
        /// Builder for indexes 1 through 8. The constructor invokes it once, and only when
        /// IdxModelVer is one of those values.
        /// </summary>
        private System.Type[][] RecNd400v12x()
        {
            // This builder differs from version 1.0x only in the FTP page (PageRecSrvFtpV12) and
            // the basic network page (PageRecNetBasicV12x).
            System.Type[][] setupPagesCreateFunc = new Type[MainApp.DevInfo.ListMenuIds.Length][];
            // indexMenu starts at 0 and places each menu in order. The optional camera menu
            // decides whether the services menu lands in slot 4 or slot 5.
            int indexMenu = 0;


            // ่จญๅฎš็”ปๅƒไฝœๆˆใƒกใ‚ฝใƒƒใƒ‰ใ‚’ๅ‘ผใถ้–ขๆ•ฐใƒใ‚คใƒณใ‚ฟ้…ๅˆ—็”Ÿๆˆ
            // ๅŸบๆœฌ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[2]
                                                      {
                                                          typeof(PageRecBasBasic),
                                                          typeof(PageRecBasTime)
                                                      };
            // ้€ฃๅ‹•่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[1] { typeof(PageRecEmeRecording) };
            // ใ‚คใƒ™ใƒณใƒˆ้€šๅ ฑ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecEveBasic),
                                                          typeof(PageRecEveTrm),
                                                          typeof(RecHD600.PageRecEveSite),
                                                          typeof(PageRecEveCmd)
                                                      };
            // ใ‚นใ‚ฑใ‚ธใƒฅใƒผใƒซใ‚ญใƒฃใƒญใƒƒใƒˆ
            setupPagesCreateFunc[indexMenu++] = new System.Type[2]
                                                      {
                                                          typeof(PageRecSchTimeTbl),
                                                          typeof(PageRecSchSpDay)
                                                      };
            // ใ‚ซใƒกใƒฉ็™ป้Œฒ่จญๅฎš
            if (MainApp.ActionCooperation != ActionMode.ASM) // ASM
            {
                // When ActionCooperation is ASM, this menu is skipped, so every later menu index
                // shifts down by one.
                setupPagesCreateFunc[indexMenu++] = new System.Type[3]
                                                          {
                                                              typeof (PageRecCamRegist),
                                                              typeof (PageRecCamGroup),
                                                              typeof (PageRecCamSequence)
                                                          };
            }// ใ‚ตใƒผใƒ“ใ‚น่จญๅฎš
            // Tab order within each inner array is the order in which tabs appear. It must match
            // MainApp.DevInfo.ListMenuTabIds for the same menu, because CreateNewPages labels tab
            // i from entry i of that list.
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                           typeof(PageRecSrvNtp),
                                                          typeof(PageRecSrvFtpV12),
                                                          typeof(RecHD600.PageRecSrvMail),
                                                          typeof(PageRecSrvProxy)
                                                      };
            // ใƒใƒƒใƒˆใƒฏใƒผใ‚ฏ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecNetBasicV12x),
                                                          typeof(RecHD600.PageRecNetDdns),
                                                          typeof(PageRecNetSnmp),
                                                          typeof(PageRecNetPanp)
                                                      };
            // ใƒฆใƒผใ‚ถใƒผ็ฎก็†
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecUsrBasic),
                                                          typeof(PageRecUsrUser),
                                                          typeof(PageRecUsrHost),
                                                          typeof(PageRecUsrLevel)
                                                      };
            // ใƒ‡ใ‚ฃใ‚นใ‚ฏ็ฎก็†
            setupPagesCreateFunc[indexMenu++] = new System.Type[1] { typeof(PageRecMainDisk) };

            // The returned table is kept by the constructor in m_setupPagesCreateFunc and is never
            // rebuilt, so a later change to ActionCooperation does not change the menu layout of
            // an existing control.
            return setupPagesCreateFunc;
        }
		// ๆœชไฝฟ็”จ
        private System.Type[][] RecNd400v30x()
        {
            // This builder differs from version 1.2x only in the basic settings page
            // (PageRecBasBasicV30x).
            System.Type[][] setupPagesCreateFunc = new Type[MainApp.DevInfo.ListMenuIds.Length][];
            // indexMenu places menus in order, exactly as in the 1.2x builder. Only the type in
            // the first basic-settings slot differs between the two tables.
            int indexMenu = 0;


            // ่จญๅฎš็”ปๅƒไฝœๆˆใƒกใ‚ฝใƒƒใƒ‰ใ‚’ๅ‘ผใถ้–ขๆ•ฐใƒใ‚คใƒณใ‚ฟ้…ๅˆ—็”Ÿๆˆ
            // ๅŸบๆœฌ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[2]
                                                      {
                                                          typeof(PageRecBasBasicV30x),
                                                          typeof(PageRecBasTime)
                                                      };
            // ้€ฃๅ‹•่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[1] { typeof(PageRecEmeRecording) };
            // ใ‚คใƒ™ใƒณใƒˆ้€šๅ ฑ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecEveBasic),
                                                          typeof(PageRecEveTrm),
                                                          typeof(RecHD600.PageRecEveSite),
                                                          typeof(PageRecEveCmd)
                                                      };
            // ใ‚นใ‚ฑใ‚ธใƒฅใƒผใƒซใ‚ญใƒฃใƒญใƒƒใƒˆ
            setupPagesCreateFunc[indexMenu++] = new System.Type[2]
                                                      {
                                                          typeof(PageRecSchTimeTbl),
                                                          typeof(PageRecSchSpDay)
                                                      };
            // ใ‚ซใƒกใƒฉ็™ป้Œฒ่จญๅฎš
            if (MainApp.ActionCooperation != ActionMode.ASM) // ASM
            {
                // When ActionCooperation is ASM, this menu is skipped, so every later menu index
                // shifts down by one.
                setupPagesCreateFunc[indexMenu++] = new System.Type[3]
                                                          {
                                                              typeof (PageRecCamRegist),
                                                              typeof (PageRecCamGroup),
                                                              typeof (PageRecCamSequence)
                                                          };
            }
            // ใ‚ตใƒผใƒ“ใ‚น่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                             typeof(PageRecSrvNtp),
                                                          typeof(PageRecSrvFtpV12),
                                                          typeof(RecHD600.PageRecSrvMail),
                                                          typeof(PageRecSrvProxy)
                                                      };
            // ใƒใƒƒใƒˆใƒฏใƒผใ‚ฏ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecNetBasicV12x),
                                                          typeof(RecHD600.PageRecNetDdns),
                                                          typeof(PageRecNetSnmp),
                                                          typeof(PageRecNetPanp)
                                                      };
            // ใƒฆใƒผใ‚ถใƒผ็ฎก็†
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecUsrBasic),
                                                          typeof(PageRecUsrUser),
                                                          typeof(PageRecUsrHost),
                                                          typeof(PageRecUsrLevel)
                                                      };
            // ใƒ‡ใ‚ฃใ‚นใ‚ฏ็ฎก็†
            setupPagesCreateFunc[indexMenu++] = new System.Type[1] { typeof(PageRecMainDisk) };

            // The table returned for index 9 is nine menus long, or eight menus plus a null final
            // slot when ActionCooperation is ASM.
            return setupPagesCreateFunc;
        }

        /// <summary>
        /// Builder for index 10 only. Its table differs from index 9 in the second tab of the
        /// network menu.
        /// </summary>
        private System.Type[][] RecNd400v31x()
        {
            // This builder differs from version 3.0x only in the DDNS page (PageRecNetDdnsV31x).
            System.Type[][] setupPagesCreateFunc = new Type[MainApp.DevInfo.ListMenuIds.Length][];
            // indexMenu again ends at nine normally and at eight under ASM, because only the
            // camera menu is conditional.
            int indexMenu = 0;


            // ่จญๅฎš็”ปๅƒไฝœๆˆใƒกใ‚ฝใƒƒใƒ‰ใ‚’ๅ‘ผใถ้–ขๆ•ฐใƒใ‚คใƒณใ‚ฟ้…ๅˆ—็”Ÿๆˆ
            // ๅŸบๆœฌ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[2]
                                                      {
                                                          typeof(PageRecBasBasicV30x),
                                                          typeof(PageRecBasTime)
                                                      };
            // ้€ฃๅ‹•่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[1] { typeof(PageRecEmeRecording) };
            // ใ‚คใƒ™ใƒณใƒˆ้€šๅ ฑ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecEveBasic),
                                                          typeof(PageRecEveTrm),
                                                          typeof(RecHD600.PageRecEveSite),
                                                          typeof(PageRecEveCmd)
                                                      };
            // ใ‚นใ‚ฑใ‚ธใƒฅใƒผใƒซใ‚ญใƒฃใƒญใƒƒใƒˆ
            setupPagesCreateFunc[indexMenu++] = new System.Type[2]
                                                      {
                                                          typeof(PageRecSchTimeTbl),
                                                          typeof(PageRecSchSpDay)
                                                      };
            // ใ‚ซใƒกใƒฉ็™ป้Œฒ่จญๅฎš
            if (MainApp.ActionCooperation != ActionMode.ASM) // ASM
            {
                // When ActionCooperation is ASM, this menu is skipped, so every later menu index
                // shifts down by one.
                setupPagesCreateFunc[indexMenu++] = new System.Type[3]
                                                          {
                                                              typeof (PageRecCamRegist),
                                                              typeof (PageRecCamGroup),
                                                              typeof (PageRecCamSequence)
                                                          };
            }
            // ใ‚ตใƒผใƒ“ใ‚น่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                        typeof(PageRecSrvNtp),
                                                          typeof(PageRecSrvFtpV12),
                                                          typeof(RecHD600.PageRecSrvMail),
                                                          typeof(PageRecSrvProxy)
                                                      };
            // ใƒใƒƒใƒˆใƒฏใƒผใ‚ฏ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecNetBasicV12x),
                                                          typeof(RecHD600.PageRecNetDdnsV31x),
                                                          typeof(PageRecNetSnmp),
                                                          typeof(PageRecNetPanp)
                                                      };
            // ใƒฆใƒผใ‚ถใƒผ็ฎก็†
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecUsrBasic),
                                                          typeof(PageRecUsrUser),
                                                          typeof(PageRecUsrHost),
                                                          typeof(PageRecUsrLevel)
                                                      };
            // ใƒ‡ใ‚ฃใ‚นใ‚ฏ็ฎก็†
            setupPagesCreateFunc[indexMenu++] = new System.Type[1] { typeof(PageRecMainDisk) };

            // The returned table lists RecHD600.PageRecNetDdnsV31x in the network menu, and every
            // later ND400 builder carries that entry forward.
            return setupPagesCreateFunc;
        }

        /// <summary>
        /// Builder for index 11 only. It is the first ND400 builder whose camera menu starts with
        /// PageRecCamRegistV32.
        /// </summary>
        private System.Type[][] RecNd400v32x()
        {
            // This builder differs from version 3.1x in the camera registration page
            // (PageRecCamRegistV32) and the disk page (PageRecMainDiskV32).
            System.Type[][] setupPagesCreateFunc = new Type[MainApp.DevInfo.ListMenuIds.Length][];
            // indexMenu is local to this call, so each builder starts numbering its menus at slot
            // 0 independently.
            int indexMenu = 0;


            // ่จญๅฎš็”ปๅƒไฝœๆˆใƒกใ‚ฝใƒƒใƒ‰ใ‚’ๅ‘ผใถ้–ขๆ•ฐใƒใ‚คใƒณใ‚ฟ้…ๅˆ—็”Ÿๆˆ
            // ๅŸบๆœฌ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[2]
                                                      {
                                                          typeof(PageRecBasBasicV30x),
                                                          typeof(PageRecBasTime)
                                                      };
            // ้€ฃๅ‹•่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[1] { typeof(PageRecEmeRecording) };
            // ใ‚คใƒ™ใƒณใƒˆ้€šๅ ฑ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecEveBasic),
                                                          typeof(PageRecEveTrm),
                                                          typeof(RecHD600.PageRecEveSite),
                                                          typeof(PageRecEveCmd)
                                                      };
            // ใ‚นใ‚ฑใ‚ธใƒฅใƒผใƒซใ‚ญใƒฃใƒญใƒƒใƒˆ
            setupPagesCreateFunc[indexMenu++] = new System.Type[2]
                                                      {
                                                          typeof(PageRecSchTimeTbl),
                                                          typeof(PageRecSchSpDay)
                                                      };
            // ใ‚ซใƒกใƒฉ็™ป้Œฒ่จญๅฎš
            if (MainApp.ActionCooperation != ActionMode.ASM) // ASM
            {
                // When ActionCooperation is ASM, this menu is skipped, so every later menu index
                // shifts down by one.
                setupPagesCreateFunc[indexMenu++] = new System.Type[3]
                                                          {
                                                              typeof (PageRecCamRegistV32),
                                                              typeof (PageRecCamGroup),
                                                              typeof (PageRecCamSequence)
                                                          };
            }
            // ใ‚ตใƒผใƒ“ใ‚น่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                        typeof(PageRecSrvNtp),
                                                          typeof(PageRecSrvFtpV12),
                                                          typeof(RecHD600.PageRecSrvMail),
                                                          typeof(PageRecSrvProxy)
                                                      };
            // ใƒใƒƒใƒˆใƒฏใƒผใ‚ฏ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecNetBasicV12x),
                                                          typeof(RecHD600.PageRecNetDdnsV31x),
                                                          typeof(PageRecNetSnmp),
                                                          typeof(PageRecNetPanp)
                                                      };
            // ใƒฆใƒผใ‚ถใƒผ็ฎก็†
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecUsrBasic),
                                                          typeof(PageRecUsrUser),
                                                          typeof(PageRecUsrHost),
                                                          typeof(PageRecUsrLevel)
                                                      };
            // ใƒ‡ใ‚ฃใ‚นใ‚ฏ็ฎก็†
            setupPagesCreateFunc[indexMenu++] = new System.Type[1] { typeof(PageRecMainDisk) };

            // Under ASM the camera menu, together with its PageRecCamRegistV32 entry, is absent,
            // and this returned table then equals the one for index 10.
            return setupPagesCreateFunc;
        }

        /// <summary>
        /// Builder for indexes 12 through 14. Its services menu starts with PageRecSrvNtpV33
        /// instead of PageRecSrvNtp.
        /// </summary>
        private System.Type[][] RecNd400v33x()
        {
            // This builder differs from version 3.2x only in the NTP page (PageRecSrvNtpV33).
            System.Type[][] setupPagesCreateFunc = new Type[MainApp.DevInfo.ListMenuIds.Length][];
            // indexMenu ends at nine normally and at eight under ASM, as in every ND400 builder.
            int indexMenu = 0;


            // ่จญๅฎš็”ปๅƒไฝœๆˆใƒกใ‚ฝใƒƒใƒ‰ใ‚’ๅ‘ผใถ้–ขๆ•ฐใƒใ‚คใƒณใ‚ฟ้…ๅˆ—็”Ÿๆˆ
            // ๅŸบๆœฌ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[2]
                                                      {
                                                          typeof(PageRecBasBasicV30x),
                                                          typeof(PageRecBasTime)
                                                      };
            // ้€ฃๅ‹•่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[1] { typeof(PageRecEmeRecording) };
            // ใ‚คใƒ™ใƒณใƒˆ้€šๅ ฑ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecEveBasic),
                                                          typeof(PageRecEveTrm),
                                                          typeof(RecHD600.PageRecEveSite),
                                                          typeof(PageRecEveCmd)
                                                      };
            // ใ‚นใ‚ฑใ‚ธใƒฅใƒผใƒซใ‚ญใƒฃใƒญใƒƒใƒˆ
            setupPagesCreateFunc[indexMenu++] = new System.Type[2]
                                                      {
                                                          typeof(PageRecSchTimeTbl),
                                                          typeof(PageRecSchSpDay)
                                                      };
            // ใ‚ซใƒกใƒฉ็™ป้Œฒ่จญๅฎš
            if (MainApp.ActionCooperation != ActionMode.ASM) // ASM
            {
                // When ActionCooperation is ASM, this menu is skipped, so every later menu index
                // shifts down by one.
                setupPagesCreateFunc[indexMenu++] = new System.Type[3]
                                                          {
                                                              typeof (PageRecCamRegistV32),
                                                              typeof (PageRecCamGroup),
                                                              typeof (PageRecCamSequence)
                                                          };
            }
            // ใ‚ตใƒผใƒ“ใ‚น่จญๅฎž
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecSrvNtpV33),
                                                          typeof(PageRecSrvFtpV12),
                                                          typeof(RecHD600.PageRecSrvMail),
                                                          typeof(PageRecSrvProxy)
                                                      };
            // ใƒใƒƒใƒˆใƒฏใƒผใ‚ฏ่จญๅฎž
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecNetBasicV12x),
                                                          typeof(RecHD600.PageRecNetDdnsV31x),
                                                          typeof(PageRecNetSnmp),
                                                          typeof(PageRecNetPanp)
                                                      };
            // ใƒฆใƒผใ‚ถใƒผ็ฎก็†
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecUsrBasic),
                                                          typeof(PageRecUsrUser),
                                                          typeof(PageRecUsrHost),
                                                          typeof(PageRecUsrLevel)
                                                      };
            // ใƒ‡ใ‚ฃใ‚นใ‚ฏ็ฎก็†
            setupPagesCreateFunc[indexMenu++] = new System.Type[1] { typeof(PageRecMainDisk) };

            // The returned table keeps PageRecCamRegistV32 and PageRecMainDisk, so only the NTP
            // tab separates it from the table for index 11.
            return setupPagesCreateFunc;
        }

        /// <summary>
        /// Builder for indexes 15 and 16. Its menus and tabs list the same types, in the same
        /// order, as the builder for indexes 12 through 14.
        /// </summary>
        private System.Type[][] RecNd400v41x()
        {
            // This builder differs from version 3.3x only in the user level page
            // (PageRecUsrLevelV41).
            System.Type[][] setupPagesCreateFunc = new Type[MainApp.DevInfo.ListMenuIds.Length][];
            // indexMenu advances after every assigned menu, so the services menu lands in slot 5,
            // or in slot 4 when ASM skips the camera menu.
            int indexMenu = 0;


            // ่จญๅฎš็”ปๅƒไฝœๆˆใƒกใ‚ฝใƒƒใƒ‰ใ‚’ๅ‘ผใถ้–ขๆ•ฐใƒใ‚คใƒณใ‚ฟ้…ๅˆ—็”Ÿๆˆ
            // ๅŸบๆœฌ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[2]
                                                      {
                                                          typeof(PageRecBasBasicV30x),
                                                          typeof(PageRecBasTime)
                                                      };
            // ้€ฃๅ‹•่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[1] { typeof(PageRecEmeRecording) };
            // ใ‚คใƒ™ใƒณใƒˆ้€šๅ ฑ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecEveBasic),
                                                          typeof(PageRecEveTrm),
                                                          typeof(RecHD600.PageRecEveSite),
                                                          typeof(PageRecEveCmd)
                                                      };
            // ใ‚นใ‚ฑใ‚ธใƒฅใƒผใƒซใ‚ญใƒฃใƒญใƒƒใƒˆ
            setupPagesCreateFunc[indexMenu++] = new System.Type[2]
                                                      {
                                                          typeof(PageRecSchTimeTbl),
                                                          typeof(PageRecSchSpDay)
                                                      };
            // ใ‚ซใƒกใƒฉ็™ป้Œฒ่จญๅฎš
            if (MainApp.ActionCooperation != ActionMode.ASM) // ASM
            {
                // When ActionCooperation is ASM, this menu is skipped, so every later menu index
                // shifts down by one.
                setupPagesCreateFunc[indexMenu++] = new System.Type[3]
                                                          {
                                                              typeof (PageRecCamRegistV32),
                                                              typeof (PageRecCamGroup),
                                                              typeof (PageRecCamSequence)
                                                          };
            }
            // ใ‚ตใƒผใƒ“ใ‚น่จญๅฎž
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecSrvNtpV33),
                                                          typeof(PageRecSrvFtpV12),
                                                          typeof(RecHD600.PageRecSrvMail),
                                                          typeof(PageRecSrvProxy)
                                                      };
            // ใƒใƒƒใƒˆใƒฏใƒผใ‚ฏ่จญๅฎž
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecNetBasicV12x),
                                                          typeof(RecHD600.PageRecNetDdnsV31x),
                                                          typeof(PageRecNetSnmp),
                                                          typeof(PageRecNetPanp)
                                                      };
            // ใƒฆใƒผใ‚ถใƒผ็ฎก็†
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecUsrBasic),
                                                          typeof(PageRecUsrUser),
                                                          typeof(PageRecUsrHost),
                                                          typeof(PageRecUsrLevel)
                                                      };
            // ใƒ‡ใ‚ฃใ‚นใ‚ฏ็ฎก็†
            setupPagesCreateFunc[indexMenu++] = new System.Type[1] { typeof(PageRecMainDisk) };

            // The returned table lists PageRecUsrLevel as the fourth user-management tab, the same
            // class that the earlier ND400 builders list.
            return setupPagesCreateFunc;
        }


        /// <summary>
        /// Builder for indexes 17 through 20. It is the first ND400 builder with
        /// PageRecCamRegistV43 in the camera menu.
        /// </summary>
        private System.Type[][] RecNd400v43x()
        {
            // This builder differs from version 4.1x only in the camera registration page
            // (PageRecCamRegistV43).
            System.Type[][] setupPagesCreateFunc = new Type[MainApp.DevInfo.ListMenuIds.Length][];
            // indexMenu follows the same eight-or-nine menu pattern, decided by whether
            // ActionCooperation is ASM.
            int indexMenu = 0;


            // ่จญๅฎš็”ปๅƒไฝœๆˆใƒกใ‚ฝใƒƒใƒ‰ใ‚’ๅ‘ผใถ้–ขๆ•ฐใƒใ‚คใƒณใ‚ฟ้…ๅˆ—็”Ÿๆˆ
            // ๅŸบๆœฌ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[2]
                                                      {
                                                          typeof(PageRecBasBasicV30x),
                                                          typeof(PageRecBasTime)
                                                      };
            // ้€ฃๅ‹•่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[1] { typeof(PageRecEmeRecording) };
            // ใ‚คใƒ™ใƒณใƒˆ้€šๅ ฑ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecEveBasic),
                                                          typeof(PageRecEveTrm),
                                                          typeof(RecHD600.PageRecEveSite),
                                                          typeof(PageRecEveCmd)
                                                      };
            // ใ‚นใ‚ฑใ‚ธใƒฅใƒผใƒซใ‚ญใƒฃใƒญใƒƒใƒˆ
            setupPagesCreateFunc[indexMenu++] = new System.Type[2]
                                                      {
                                                          typeof(PageRecSchTimeTbl),
                                                          typeof(PageRecSchSpDay)
                                                      };
            // ใ‚ซใƒกใƒฉ็™ป้Œฒ่จญๅฎš
            if (MainApp.ActionCooperation != ActionMode.ASM) // ASM
            {
                // When ActionCooperation is ASM, this menu is skipped, so every later menu index
                // shifts down by one.
                setupPagesCreateFunc[indexMenu++] = new System.Type[3]
                                                          {
                                                              typeof (PageRecCamRegistV43),
                                                              typeof (PageRecCamGroup),
                                                              typeof (PageRecCamSequence)
                                                          };
            }
            // ใ‚ตใƒผใƒ“ใ‚น่จญๅฎž
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecSrvNtpV33),
                                                          typeof(PageRecSrvFtpV12),
                                                          typeof(RecHD600.PageRecSrvMail),
                                                          typeof(PageRecSrvProxy)
                                                      };
            // ใƒใƒƒใƒˆใƒฏใƒผใ‚ฏ่จญๅฎž
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecNetBasicV12x),
                                                          typeof(RecHD600.PageRecNetDdnsV31x),
                                                          typeof(PageRecNetSnmp),
                                                          typeof(PageRecNetPanp)
                                                      };
            // ใƒฆใƒผใ‚ถใƒผ็ฎก็†
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecUsrBasic),
                                                          typeof(PageRecUsrUser),
                                                          typeof(PageRecUsrHost),
                                                          typeof(PageRecUsrLevel)
                                                      };
            // ใƒ‡ใ‚ฃใ‚นใ‚ฏ็ฎก็†
            setupPagesCreateFunc[indexMenu++] = new System.Type[1] { typeof(PageRecMainDisk) };

            // Under ASM the camera menu and its PageRecCamRegistV43 tab are absent, and this
            // returned table then equals the one for indexes 15 and 16.
            return setupPagesCreateFunc;
        }

        /// <summary>
        /// Builder for the largest ND400 range, indexes 21 through 30. Its menus and tabs list the
        /// same types as the builder for indexes 17 through 20.
        /// </summary>
        private System.Type[][] RecNd400v51x()
        {
            // This builder differs from version 4.3x only in the disk page (PageRecMainDiskV51).
            System.Type[][] setupPagesCreateFunc = new Type[MainApp.DevInfo.ListMenuIds.Length][];
            // indexMenu ends at nine normally and at eight under ASM, leaving the last slot of the
            // outer array null in the ASM case.
            int indexMenu = 0;


            // ่จญๅฎš็”ปๅƒไฝœๆˆใƒกใ‚ฝใƒƒใƒ‰ใ‚’ๅ‘ผใถ้–ขๆ•ฐใƒใ‚คใƒณใ‚ฟ้…ๅˆ—็”Ÿๆˆ
            // ๅŸบๆœฌ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[2]
                                                      {
                                                          typeof(PageRecBasBasicV30x),
                                                          typeof(PageRecBasTime)
                                                      };
            // ้€ฃๅ‹•่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[1] { typeof(PageRecEmeRecording) };
            // ใ‚คใƒ™ใƒณใƒˆ้€šๅ ฑ่จญๅฎš
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecEveBasic),
                                                          typeof(PageRecEveTrm),
                                                          typeof(RecHD600.PageRecEveSite),
                                                          typeof(PageRecEveCmd)
                                                      };
            // ใ‚นใ‚ฑใ‚ธใƒฅใƒผใƒซใ‚ญใƒฃใƒญใƒƒใƒˆ
            setupPagesCreateFunc[indexMenu++] = new System.Type[2]
                                                      {
                                                          typeof(PageRecSchTimeTbl),
                                                          typeof(PageRecSchSpDay)
                                                      };
            // ใ‚ซใƒกใƒฉ็™ป้Œฒ่จญๅฎš
            if (MainApp.ActionCooperation != ActionMode.ASM) // ASM
            {
                // When ActionCooperation is ASM, this menu is skipped, so every later menu index
                // shifts down by one.
                setupPagesCreateFunc[indexMenu++] = new System.Type[3]
                                                          {
                                                              typeof (PageRecCamRegistV43),
                                                              typeof (PageRecCamGroup),
                                                              typeof (PageRecCamSequence)
                                                          };
            }
            // ใ‚ตใƒผใƒ“ใ‚น่จญๅฎž
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecSrvNtpV33),
                                                          typeof(PageRecSrvFtpV12),
                                                          typeof(RecHD600.PageRecSrvMail),
                                                          typeof(PageRecSrvProxy)
                                                      };
            // ใƒใƒƒใƒˆใƒฏใƒผใ‚ฏ่จญๅฎž
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecNetBasicV12x),
                                                          typeof(RecHD600.PageRecNetDdnsV31x),
                                                          typeof(PageRecNetSnmp),
                                                          typeof(PageRecNetPanp)
                                                      };
            // ใƒฆใƒผใ‚ถใƒผ็ฎก็†
            setupPagesCreateFunc[indexMenu++] = new System.Type[4]
                                                      {
                                                          typeof(PageRecUsrBasic),
                                                          typeof(PageRecUsrUser),
                                                          typeof(PageRecUsrHost),
                                                          typeof(PageRecUsrLevel)
                                                      };
            // ใƒ‡ใ‚ฃใ‚นใ‚ฏ็ฎก็†
            setupPagesCreateFunc[indexMenu++] = new System.Type[1]{typeof(PageRecMainDisk)};

            // The returned table lists PageRecMainDisk in the disk menu, the same class that the
            // other ND400 builders list.
            return setupPagesCreateFunc;
        }



        # endregion

        #region ใ‚คใƒ™ใƒณใƒˆใƒใƒณใƒ‰ใƒฉ
        // โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“
        ///<summary>็”ป้ข่กจ็คบๆ™‚ๅ‡ฆ็†
        ///ใƒกใƒ‹ใƒฅใƒผ๏ผˆๅคงๅˆ†้กž๏ผ‰ใ‚’้ธๆŠž็Šถๆ…‹ใซใ™ใ‚‹
        ///</summary>
        private void SetupMain_Load(object sender, EventArgs e)
        {
            // The first menu is built when the control loads. Because no pages exist yet, there is
            // nothing to save first.
            ChangeSelectMenu(0);                                // ๅˆๆœŸใƒกใƒ‹ใƒฅใƒผ๏ผˆ ๅŸบๆœฌ่จญๅฎš๏ผ‰
        }
        #endregion

        #region ใ‚ฟใƒ–ๅˆ‡ๆ›ฟใˆๆๅ‡ฆ็†

        /// <summary>
        /// ใ‚ฟใƒ–ใƒšใƒผใ‚ธ้–‹ๆๅ‡ฆ็†
        /// ใƒšใƒผใ‚ธๅˆ‡ๆ›ฟใˆๆๅ‰ใฎใƒšใƒผใ‚ธๅ†…ๅฎนใ‚’็ขบๅฎšๆๆ–นๆณ•๏ผˆใƒ”ใƒฉ๏ผˆใƒผใ‚ฐใƒฉใƒ•ๅ†…๏ผ‰ใฎๆœ€ใˆๅŒใ‚’ๅฏพๅฟœ๏ผๅž‹็•ชใฎ็ชใ‚Šๆ่ฒผใ‚Šๆ่ฒผใุ็ชใŽ่พผใฟ๏ผ‰
        /// </summary>
        private void tabCtrlSetup_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            // SelectedIndex is -1 while the tab control has no pages. In that case there is
            // nothing to save, so leaving is allowed.
            if (0 > tabCtrlSetup.SelectedIndex) return; // ใƒšใƒผใ‚ธๆœช็”Ÿๆˆ็Šถๆ…‹ๅฏพ็ญ็—ขๅ‘Š

            // SaveCurPage returns the SaveProperties result of the page on the tab being left, so
            // a tab switch goes ahead only when that page accepts its current values.
            if (!SaveCurPage())                         // ใƒšใƒผใ‚ธๅ†…ๅฎน็ขบๅฎšๆ
            {                                           // ๆ็ขบๅฎš็ขบๅฎšๆๆใฏๆๅๆ
                // Cancelling keeps the user on the page whose values failed to save, so invalid
                // input is not lost by switching tabs.
                e.Cancel = true;                        // ใƒšใƒผใ‚ธๆๅๆๆ็ญๆ ใŸๆๆๅๆ
            }
        }
        #endregion

        #region ใ‚ฟใƒ–ๅค–้ƒจไฝฟ็”จใƒกใ‚ฝใƒƒใƒ‰

        /// <summary>
        /// ๅค–้ƒจไฝฟ็”จใƒกใ‚ฝใƒƒใƒ‰๏ผšใ‚ตใ‚คใƒ‰ๆ ใŽใ‹ใ‚‰ๅ‘ผใฐใ‚Œใ‚‹๏ผˆๆ€ใ†๏ผˆๅŸบๆœฌ่จญๅฎš็ญ๏ผ‰๏ผ‰
        /// ใƒกใ‚ฝใƒƒใƒ‰ๆๅ†…ๅฎนๆ๏ผš
        ///   ใƒšใƒผใ‚ธๆๅ†…ๅฎนใ‚’็ขบๅฎšๆๆ–นๆณ•๏ผˆใƒ”ใƒฉ๏ผˆใƒผใ‚ฐใƒฉใƒ•ๅ†…๏ผ‰ใฎๆœ€ใˆๅŒใ‚’ๅฏพๅฟœ๏ผๅž‹็•ชใฎ็ชใ‚Šๆ่ฒผใ‚Šๆ่ฒผใ‚Šๆ็ขบๅฎš็ญ๏ผ‰
        ///   ๆฌกใฎใƒกใƒ‹ใƒฅใƒผ้ธๆŠžใฒๅฏพๅฟœ๏ผˆๅˆๆœŸ็Šถๆ…‹๏ผ‰
        /// </summary>
        public bool ChangeSelectMenu(int menuIndex)
        {
            // m_setupCurPages is null only before the first menu is built, so the first call from
            // Load skips saving.
            if (null != m_setupCurPages)                // ใƒšใƒผใ‚ธๆ
            {
                // Save first, while the pages still exist. If the page refuses to save, the
                // current menu and its pages stay as they are, and the caller gets false.
                if (!SaveCurPage()) return false;       // ใƒšใƒผใ‚ธๅ†…ๅฎน็ขบๅฎšๆ
                // Erase only after a successful save, because the page whose properties were just
                // saved gets disposed here.
                EraceCurPages();                        // ๆ็ช็พดๆ็ญๅž‹ๅ” ๆดน็˜‚ไธ‚ๆๅ่น‡ๆ
            }
            // New pages are built only on the first call or after a successful save and erase, so
            // the old pages of a menu are never left on the tab control next to the new ones.
            CreateNewPages(menuIndex);                  // ๆฌกๆๅ”„ใƒกใƒ‹ใƒฅใƒผ้ธๆŠžใฒๅฏพๅฟœ๏ผˆๅˆๆœŸ็Šถๆ…‹๏ผ‰
            // A true result tells the caller that the requested menu's pages are now shown, while
            // false means the previous menu is still on screen and the caller can keep its own
            // selection unchanged.
            return true;
        }
        #endregion

        #region ๆ็ช็”ป้ข้ƒจๅๆ

        // โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“
        ///<summary>ๆ็กบๅฎšๆ
        ///</summary>
        private void EraceCurPages()
        {
            // The tabs are removed before the pages are disposed, so the tab control no longer
            // holds controls that are about to be disposed.
            tabCtrlSetup.TabPages.Clear();              // ใƒšใƒผใ‚ธๅ‰Š้™ค
            // This loop disposes every page of the previous menu, including the ones the user
            // never opened.
            for (int pageIndex = 0; pageIndex < m_setupCurPages.Length; pageIndex++)
            {
                // After this loop m_setupCurPages still points at the disposed pages until
                // CreateNewPages replaces the array. Nothing touches them in that gap, because
                // TabPages was cleared and SelectedIndex is then -1, so SaveCurPage returns true
                // without indexing the array.
                m_setupCurPages[pageIndex].Dispose();   // ใƒšใƒผใ‚ธๅ‰Š้™ค
            }
        }

        // โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“
        ///<summary>็พๅจใฎใƒšใƒผใ‚ธๅฑžๆง็ขบๅฎš
        ///</summary>
        public bool SaveCurPage()
        {
            // With no page built there is nothing to save, and this counts as success so the
            // caller can go on.
            if (0 > tabCtrlSetup.SelectedIndex) return true;    // ใƒšใƒผใ‚ธๆœช็”Ÿๆˆ็Šถๆ…‹ๅฏพ็ญ็—ข๏ผๆญฃๅธธๆ‰ฑใ„
            // The selected tab index is also the index into m_setupCurPages, because
            // CreateNewPages adds tabs and pages in the same order.
            return m_setupCurPages[tabCtrlSetup.SelectedIndex].SaveProperties();
        }

        // โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“โ“
        ///<summary>ๆใๅ‚ใƒšใƒผใ‚ธๅ‰Š้™คใƒšใƒผใ‚ธๅ‰Š้™คใƒšใƒผใ‚ธๅ‰Š้™คใƒšใƒผ็”พๅจใƒšใƒผใ‚ธ็ขบๅฎš
        ///</summary>
        private void CreateNewPages(int menuIndex)
        {
            // ใฟใƒ–็ฎก็†้…ๅˆ—็”Ÿๆˆ
            m_setupCurPages = new CommonPageSetup[m_setupPagesCreateFunc[menuIndex].Length]; // ไธ‚ๆ็”ป้ข้ƒจๅๆๆๆๆ
            // The outer index is the menu and the inner array holds that menu's tab pages in
            // display order.
            Type page;
            // Page i and tab i are created in the same pass, so m_setupCurPages[i] always sits on
            // TabPages[i], and SaveCurPage and tabCtrlSetup_Selected rely on that pairing. For
            // example, menu 0 of an HD600 row yields five pages and five tabs, from
            // RecHD600.PageRecBasBasic through PageRecEmeRecording. The tab text for each comes
            // from ListMenuTabIds[menuIndex][i] passed through MainApp.WordCtrl.GetWord.
            for (int i = 0; i < m_setupPagesCreateFunc[menuIndex].Length; ++i)
            {
                // ไธ‚ๆ็”ป้ข้ƒจๅๆๆๆๆๆๆ(313)๏ผˆๆข’ๆฉ่ฟๆ็ด ๆ็ชทๆ็กๅพ‹ๆๅๆ๏ผ‰ๆๆๆ
                page = m_setupPagesCreateFunc[menuIndex][i];
                // CreateInstance with no arguments calls the type's public parameterless
                // constructor. Every listed type must derive from CommonPageSetup, or the cast
                // throws InvalidCastException.
                m_setupCurPages[i] = (CommonPageSetup)(page.InvokeMember(null,
                                                                         System.Reflection.BindingFlags.CreateInstance,
                                                                         null,
                                                                         null,
                                                                         null));
                // ๅ’Œไฝœๆๆฝด็พๅจไฟฃใฎๆไฟฃๆˆๆฎ‹ๆแ็งˆๆ๏ผˆๆไฟฃๆ่ผ”๏ผˆๆๆๅ“ฌๆไฟฃๆˆๆฎ‹ๆค’ๅฑ‘๏ผ‰๏ผˆ๏ผ‘/2๏ผ‰๏ผ‰
                tabCtrlSetup.TabPages.Add(new System.Windows.Forms.TabPage(MainApp.WordCtrl.GetWord(MainApp.DevInfo.ListMenuTabIds[menuIndex][i])));

                // ๅ’Œไฝœๆๆฝด็พๅจไฟฃใฎๆๆๅˆๆๅฟๅ“ฎๆๆ๏ผˆๆไฟฃๆ่ผ”๏ผˆๆๆๅ“ฌๆไฟฃๆˆๆฎ‹ๆค’ๅฑ‘๏ผ‰๏ผˆ๏ผ’/2๏ผ‰๏ผ‰
                tabCtrlSetup.TabPages[i].Controls.Add(m_setupCurPages[i]);
            }

			// Tabs use the shared standard font face at one point above the standard size, for
			// example 10 when the standard size is 9.
			tabCtrlSetup.Font = new System.Drawing.Font(AcCommon.SharedInstance.StdFontFaceName, AcCommon.SharedInstance.StdFontSize+1);
            // Selecting the first tab makes the first page of the new menu the current page that
            // SaveCurPage will save next.
            tabCtrlSetup.SelectedIndex = 0;                 // ๆๆๅ’Œ็’็”ป้ข็ฅ็ช้€ฅ
        }
        #endregion

        /// <summary>
        /// Handles the tab control's Selected event and forwards it to the page on the newly
        /// selected tab. The bounds check keeps an index outside the current page array, such as a
        /// negative value, from reaching m_setupCurPages.
        /// </summary>
        private void tabCtrlSetup_Selected(object sender, TabControlEventArgs e)
        {
            // The upper bound is the number of pages in the current menu, so an index outside the
            // built pages is ignored.
            int maxTabIndex = m_setupCurPages.Length;
            // ๅ…จไฝ“ๆราๅทฎๆๆ๏ผŒใพๆฎ‹ๅฐๆ๏ผŒๅฐ็พŽๅ—ๆฏ”๏ผŒๅŠฃๅฑ”ๅŒๆ๏ผŒๆญฃๆ็ฏๆ็”จๆ็Žปๆฐฎๆใฎๆใƒ•๏ผŒใ‚š
            if (0 <= e.TabPageIndex && maxTabIndex > e.TabPageIndex)
            {
                // Each page is told when its tab becomes selected, so it can refresh what it
                // shows.
                m_setupCurPages[e.TabPageIndex].Selected();
            }
        }
    }
}
