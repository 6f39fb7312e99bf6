/*
 * Maps device model codes and version codes to the display strings, menu and tab word ID arrays
 * and default file name that the property editor needs. All lookups go through Hashtables that the
 * constructor fills once. A model and version pair is first turned into an internal model-version
 * index (a ModelVerCode value) through m_tblModelVersion, and that index then keys the menu, tab
 * and default-file tables. SetThisProperties runs this chain and copies the results into the
 * fields behind the public properties, and ExistDefFile probes the data folder for a prefixed copy
 * of the default file. The remaining public methods read the same tables to list and count models
 * and versions.
 */
using System;
using System.Collections;
using System.IO;

namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// プロパティ機器管理情報クラス
    /// </summary>
    public class MngDeviceInfo
    {
        #region Member
        //プロパティ（モデル名）
        protected string    m_modelString;
        //プロパティ（バージョン）
        protected string    m_versionString;
        //プロパティ（プロパティモデルバージョンインデックス）
        protected int       m_idxModelVer;
        //メニューワードID配列（プロパティモデルバージョンインデックスで一意）
        protected int[]     m_menuWords;
        //タブワードID配列（プロパティモデルバージョンインデックスで一意）
        protected int[][]   m_tubWords;
        //デフォルトファイル（プロパティモデルバージョンインデックスで一意だが、ファイルの存在チェック後にセットされる）
        protected string    m_fileDefault;
        //プロパティ保存用
        protected int m_indexModel;
        /// <summary>
        /// m_indexModel and m_indexVersion are only stored and returned through IndexModel and
        /// IndexVersion. Nothing in this class reads them, so their meaning is set entirely by the
        /// callers that assign them.
        /// </summary>
        protected int m_indexVersion;

        /// <summary> モデル名 </summary>
        public string ModelString
        {
            // SetThisProperties fills this from GetModelString, so it holds an empty string for a
            // model code found in neither support table, not null.
            get     { return m_modelString; }
            set     { m_modelString = value; }
        }
        /// <summary> バージョン </summary>
        public string VersionString
        {
            // In the ND400/HD600/HD700 path this is the localized version word, or empty if the
            // version is not listed. For every other model it is the name of the matching
            // ModelVerCode member, taken from the enum itself.
            get     { return m_versionString; }
            set     { m_versionString = value; }
        }
        /// <summary> プロパティモデルバージョンインデックス </summary>
        public int IdxModelVer
        {
            // This is the ModelVerCode integer that keys m_tblMenuWord, m_tblTabWord and
            // m_tblDefFile, or -1 after a failed lookup. SetThisProperties only writes it for the
            // ND400/HD600/HD700 path, so for other models it keeps any earlier value.
            get     { return m_idxModelVer; }
            set     { m_idxModelVer = value; }
        }
        /// <summary> コンボボックスのインデックス保存用 </summary>
        public int IndexModel
        {
            // This is a plain stored value with no link to the lookup tables.
            get     { return m_indexModel; }
            set     { m_indexModel = value; }
        }
        /// <summary> コンボボックスのインデックス保存用 </summary>
        public int IndexVersion
        {
            get     { return m_indexVersion; }
            set     { m_indexVersion = value; }
        }
        /// <summary> メニューワードID配列 </summary>
        public int[] ListMenuIds
        {
            // The getter returns the array object held in m_tblMenuWord. Every ND400 index shares
            // one array and every HD index shares another, so writing into an element changes the
            // menus for all of those indexes. It is null when the index maps to a null entry.
            get     { return m_menuWords; }
            set     { m_menuWords = value; }
        }
        /// <summary> タブワードID配列 </summary>
        public int[][] ListMenuTabIds
        {
            // Row i holds the tab word IDs for entry i of ListMenuIds, so the outer length equals
            // the menu count (8 or 9 here). Like the menu array, one jagged array is shared by all
            // ND400 indexes and another by all HD indexes.
            get     { return m_tubWords; }
            set     { m_tubWords = value; }
        }
        /// <summary> デフォルトファイル（フルパス）</summary>
        public string DefaultFile
        {
            // This holds the full path returned by ExistDefFile, or empty when no prefixed file
            // exists. SetThisProperties only updates it when the action mode is PSSCT, so in other
            // modes it keeps its previous value.
            get     { return m_fileDefault; }
            set     { m_fileDefault = value; }
        }

        /// <summary> サポートするモデルリスト </summary>
        protected Hashtable m_tblSupportModel = null;

        /// <summary> サポートする新規モデルリスト </summary>
        protected Hashtable m_tblSupportNewModel = null;
        /// <summary> サポートするバージョンリスト（プロパティモデルコードをキーとする） </summary>
        protected Hashtable m_tblSupportVersion = null;

        /// <summary> サポートするモデルバージョンリスト（内部管理用、プロパティモデル＋プロパティバージョンをキーとする） </summary>
        protected Hashtable m_tblModelVersion = null;
        /// <summary> プロパティモデルバージョンに対するメニューワードテーブル </summary>
        protected Hashtable m_tblMenuWord = null;
        /// <summary> プロパティモデルバージョンに対するタブワードテーブル </summary>
        protected Hashtable m_tblTabWord = null;
        /// <summary> プロパティモデルバージョンに対するデフォルトファイルテーブル </summary>
        protected Hashtable m_tblDefFile = null;
        #endregion

        #region Define
        /// <summary> プロパティモデルのコード（一覧用/全て保存チェック用） </summary>
        public enum ModelCode
        {
            /// <summary>
            /// The members run from 0 (ND400) to 17 (NX510) and are cast to int to key
            /// m_tblSupportModel, m_tblSupportNewModel, m_tblSupportVersion and m_tblModelVersion.
            /// Reordering or inserting members would shift those keys and the int values callers
            /// pass in.
            /// </summary>
            ND400,
            ND300,
            ND200,
            HD600,
            HD700,
            NV300,
            NV250,
            NX400,
            NX300,
            NX200,
            NX100,
            NU101,
            NU201,
            NU300,
            NU301,
            NX310,
            NX410,
            NX510,
            // MainApp が使う呼び名
            Nd490 = ND400,
            /// <summary>
            /// Each alias is assigned an existing member, so for example HD650 and HD600 are both
            /// 3. Because a Hashtable keyed by the int value cannot tell them apart, either name
            /// reaches the same table entry.
            /// </summary>
            HD650 = HD600,
            HD750 = HD700,
            NV30 = NV300,
            NV20 = NV250,
            NX40 = NX400,
            NX30 = NX300,
            NX20 = NX200,
            NX10 = NX100,
            NU10 = NU101,
            NU20 = NU201,
            NU30 = NU300,
            NU32 = NU301,
            NX31 = NX310,
            NX41 = NX410,
            NX5X0 = NX510,
            /// <summary>
            /// All is 18, one past NX510 (17), so it never collides with a real model.
            /// GetSupportModelVer treats it as the request to sum over every model in
            /// m_tblModelVersion.
            /// </summary>
            All				= 18,
        }

        /// <summary> プロパティバージョンのコード（iVM OU1A対応の為、バージョン毎に案内を変更） </summary>
        public enum VersionCode
        {
            /// <summary>
            /// The values run from 0 to 35 in declaration order and key the per-model version
            /// tables and the model-version tables. ND400 lists every code except Ver26x to Ver29x
            /// (10 to 13), while HD600/HD700 list Ver10x and Ver20x to Ver29x only.
            /// </summary>
            Ver10x = 0,
            Ver11x,
            Ver12x,
            Ver13x,
            Ver20x,
            Ver21x,
            Ver22x,
            Ver23x,
            Ver24x,
            Ver25x,
            Ver26x, // v2.60
            Ver27x, // v2.70
            Ver28x,
            Ver29x,
            Ver30x, // v3.00
            Ver31x,
            Ver32x,
            Ver33x, // v3.30
            Ver34x, // v3.40
            Ver40x, // v4.00
            Ver41x, // v4.10
            Ver42x, // v4.20
            Ver43x, // v4.30
            Ver44x, // v4.40
            Ver45x, // v4.50
            Ver50x, // v5.00
            Ver51x, // v5.10
            Ver52x, // v5.20
            Ver53x, // v5.30
            Ver55x, // v5.50
            Ver56x, // v5.60			
            Ver57x, // v5.70
            Ver58x, // v5.80
            Ver59x, // v5.90
            Ver60x, // v6.00
            Ver61x, // v6.10			
            /// <summary>
            /// LatestND takes 36 by position and is not added to any table the constructor builds.
            /// </summary>
            LatestND,
            /// <summary>
            /// VerNone (37) is the only key in the ND300 and ND200 version tables, which marks
            /// those models as having a single unnamed version.
            /// </summary>
            VerNone         = 37,
        }

        /// <summary> プロパティモデルバージョンのコード </summary>
        public enum ModelVerCode
        {
            // モデルND400
            Nd4V10x          = 0,
            /// <summary>
            /// Nd4V11x repeats 0, so Ver10x and Ver11x of ND400 resolve to the same index and share
            /// menus, tabs and default file. The next member, Nd4V12x, continues from 1, which
            /// keeps the ND400 indexes contiguous from 0 to 30.
            /// </summary>
            Nd4V11x          = 0,
            Nd4V12x,
            Nd4V13x,
            Nd4V20x,
            Nd4V21x,
            Nd4V22x,
            Nd4V23x,
            Nd4V24x,
            Nd4V25x,
            Nd4V30x,
            Nd4V31x,
            Nd4V32x,
            Nd4V33x,
            Nd4V34x,
            Nd4V40x,
            Nd4V41x,
            Nd4V42x,
            Nd4V43x,
            Nd4V44x,
            Nd4V45x,
            Nd4V50x,
            Nd4V51x,
            Nd4V52x,
            Nd4V53x,
            Nd4V55x,
            Nd4V56x,
            Nd4V57x,
            Nd4V58x,
            Nd4V59x,
            Nd4V60x,
            Nd4V61x,
                /// <summary>
                /// Nd4VLatest is set to 31, one past Nd4V61x (30). No table built here uses it as a
                /// key.
                /// </summary>
                Nd4VLatest=31,
            // モデルND300
            Nd3             = 32,
            // モデルND200
            Nd2             = 33,
            // モデルHD600
            HD600v10x       = 34,
            /// <summary>
            /// HD600 versions 1.0x, 2.0x and 2.1x all share index 34, so the tables below need only
            /// one entry for them, added under HD600v10x.
            /// </summary>
            HD600v20x       = 34,
            HD600v21x       = 34,
            /// <summary>
            /// From 2.2x through 2.9x, HD600 shares index 35. Its single table entry is added under
            /// HD600v22x.
            /// </summary>
            HD600v22x       = 35,
            HD600v23x       = 35,
            HD600v24x       = 35,
            HD600v25x       = 35,
            HD600v26x       = 35,
            HD600v27x       = 35,   //v2.70
            HD600v28x       = 35,
            HD600v29x       = 35,
            // モデルHD700
            HD700v10x       = 36,
            /// <summary>
            /// HD700 uses the same grouping as HD600, with index 36 for 1.0x to 2.1x.
            /// </summary>
            HD700v20x       = 36,
            HD700v21x       = 36,
            /// <summary>
            /// HD700 2.2x through 2.9x share index 37, added once under HD700v22x.
            /// </summary>
            HD700v22x       = 37,
            HD700v23x       = 37,
            HD700v24x       = 37,
            HD700v25x       = 37,
            HD700v26x       = 37,
            HD700v27x       = 37,   //v2.70
            HD700v28x       = 37,
            HD700v29x       = 37,
            /// <summary>
            /// The NV300, NV250, NX400, NX300, NX200 and NX100 indexes from 38 to 156 have no
            /// entries in the constructor's tables. They matter only in the name scan of
            /// SetThisProperties, where the version argument is compared against every ModelVerCode
            /// value.
            /// </summary>
            Nv3V102         = 38,
            Nv3V103         = 39,
            Nv3V110         = 40,
            Nv3V120         = 41,
            Nv3V121         = 42,
            Nv3V130         = 43,
            Nv3V140         = 44,
            Nv3V150         = 45,
            Nv3V160         = 46,
            Nv3V170         = 47,
            Nv3V180         = 48,
            Nv3V190         = 49,
            Nv3V200         = 50,
            Nv3V210         = 51,
            Nv3V220         = 52,
            Nv3V230         = 53,
                Nv3VLatest = 54,
            Nv2V100         = 55,
            Nv2V110         = 56,
            Nv2V111         = 57,
            Nv2V120         = 58,
            Nv2V131         = 59,
            Nv2V140         = 60,
            Nv2V150         = 61,
            Nv2V160         = 62,
            Nv2V161         = 63,
            Nv2V170         = 64,
            Nv2V180         = 65,
            Nv2V190         = 66,
            Nv2V200         = 67,
            Nv2V210         = 68,
            Nv2V220         = 69,
            Nv2V230         = 70,
                Nv2VLatest = 71,
            // モデルNX400
            Nx4V100         = 72,
            Nx4V110         = 73,
            Nx4V200         = 74,
            Nx4V210         = 75,
            Nx4V220         = 76,
            Nx4V230         = 77,
            Nx4V240         = 78,
            Nx4V250         = 79,
            Nx4V300         = 80,
            Nx4V310         = 81,
            Nx4V320         = 82,
            Nx4V400         = 83,
            Nx4V410         = 84,
            Nx4V420         = 85,
            Nx4V430         = 86,
            Nx4V440         = 87,
            Nx4V450         = 88,   //v4.50
            Nx4V460         = 89,   //v4.60
            Nx4V500         = 90,   //v5.00
            Nx4V510         = 91,   //v5.10
            Nx4V520         = 92,   //v5.20
            Nx4V530         = 93,   //v5.30
            Nx4VLatest      = 94,
            // モデルNX300
            Nx3V100         = 95,
            Nx3V200         = 96,
            Nx3V220         = 97,
            Nx3V230         = 98,
            Nx3V240         = 99,
            Nx3V250         = 100,
            Nx3V300         = 101,
            Nx3V310         = 102,
            Nx3V320         = 103,
            Nx3V400         = 104,
            Nx3V410         = 105,
            Nx3V420         = 106,
            Nx3V430         = 107,
            Nx3V440         = 108,
            Nx3V450         = 109,
            Nx3V460         = 110,  //v4.60
            Nx3V500         = 111,  //v5.00
            Nx3V510         = 112,  //v5.10
            Nx3V520         = 113,  //v5.20
            Nx3V530         = 114,  //v5.30
            Nx3VLatest      = 115,
            // モデルNX200
            Nx2V100         = 116,
            Nx2V110         = 117,
            Nx2V200         = 118,
            Nx2V220         = 119,
            Nx2V230         = 120,
            Nx2V240         = 121,
            Nx2V250         = 122,
            Nx2V300         = 123,
            Nx2V310         = 124,
            Nx2V320         = 125,
            Nx2V400         = 126,
            Nx2V410         = 127,
            Nx2V420         = 128,
            Nx2V430         = 129,
            Nx2V440         = 130,
            Nx2V450         = 131,
            Nx2V445         = 132,
            Nx2V460         = 133,  //v4.60
            Nx2V500         = 134,  //v5.00
            Nx2V510         = 135,  //v5.10
            Nx2V520         = 136,  //v5.20
            Nx2V530         = 137,  //v5.30
            Nx2VLatest      = 138,
            // モデルNX100
            Nx1V100         = 139,
            Nx1V110         = 140,
            Nx1V300         = 141,
            Nx1V310         = 142,
            Nx1V320         = 143,
            Nx1V400         = 144,
            Nx1V410         = 145,
            Nx1V420         = 146,
            Nx1V430         = 147,
            Nx1V440         = 148,
            Nx1V450         = 149,
            Nx1V445         = 150,
            Nx1V460         = 151,  //v4.60
            Nx1V500         = 152,  //v5.00
            Nx1V510         = 153,  //v5.10
            Nx1V520         = 154,  //v5.20
            Nx1V530         = 155,  //v5.30
            Nx1VLatest      = 156,
            // モデルNU101
            Nu101V100       = 1,
            /// <summary>
            /// NU101, like NU201, NU300, NU301, NX310, NX410 and NX510, reuses 1, 2 and 3, which
            /// are also ND400 indexes (Nd4V12x is 1). In the name scan a version of 1, 2 or 3
            /// cannot identify the model, and ToString yields one name for the shared value.
            /// </summary>
            Nu101V110       = 2,
            Nu101V120       = 3,
            /// <summary>
            /// The Latest members for the NU and NX x10 models use distinct values from 10005 to
            /// 10011, so in the name scan each of them resolves to a single name.
            /// </summary>
            Nu101VLatest    = 10005,
            // モデルNU201
            Nu201V100       = 1,
            Nu201V110       = 2,
            Nu201V120       = 3,
            Nu201VLatest    = 10006,
            // モデルNU300
            Nu300V100       = 1,
            Nu300V110       = 2,
            Nu300V120       = 3,
            Nu300VLatest    = 10007,
            // モデルNU301
            Nu301V100       = 1,
            Nu301V110       = 2,
            Nu301V120       = 3,
            Nu301VLatest    = 10008,
            // モデルNX310
            Nx310V100		= 1,
            Nx310VLatest    = 10009,
            // モデルNX410
            Nx410V100		= 1,
            Nx410VLatest    = 10010,
            // モデルNX510
            Nx510V100		= 1,
            Nx510VLatest    = 10011,
        }

        /// <summary> 型番表示用のワードへの番号 </summary>
        protected enum WordModel 
        {
            /// <summary>
            /// The values are word IDs. DispRec and InternalRec pairs are passed into SupportModel
            /// for the five original models, and DispRecNV300, DispRecNV250 and DispRecNX400 are
            /// resolved through MainApp.WordCtrl.GetWord.
            /// </summary>
            Dummy               = 0,
            DispRecND400        = 3100001,
            DispCamNS202A       = 3100002,  //v3.20
            DispCamNW484        = 3100003,  //v3.20
            DispCamNS950        = 3100004,  //v3.20
            DispCamNS960        = 3100005,  //v3.20
            DispRecND300        = 3100006,
            DispRecND200        = 3100007,
            DispRecHD600        = 3100008,
            DispRecHD700        = 3100009,
            DispRecNV300        = 3100010,
            DispRecNV250        = 3100011,
            DispRecNX400        = 3100012,
            /// <summary>
            /// The Internal* IDs become the second argument of SupportModel. GetModelString reads
            /// only DispModelName, so this class never uses the internal name itself.
            /// </summary>
            InternalRecND400    = 3100100,
            InternalRecND300    = 3100101,
            InternalRecND200    = 3100102,
            InternalRecHD600    = 3100103,
            InternalRecHD700    = 3100104,
        };
        /// <summary> バージョン表示用のワードへの番号 </summary>
        private enum WordVersion
        {
            Dummy           = 0,
            /// <summary>
            /// Each value is a word ID resolved through MainApp.WordCtrl.GetWord when the version
            /// tables are built. The IDs do not follow the version order; for example Ver26X is
            /// higher than Ver30X.
            /// </summary>
            Ver10X          = 3101001,
            /// <summary>
            /// Ver1X is the word the HD600 and HD700 tables show for VersionCode.Ver10x, whereas
            /// ND400 uses Ver10X for the same code.
            /// </summary>
            Ver1X           = 3101009,      // v3.02   (NVPRO_RP-1 新規追加)
            Ver200          = 3101002,
            Ver201          = 3101003,
            Ver2X           = 3101010,      // v5.10   (NVPRO_RP-1 新規追加)
            Ver102          = 3101004,
            Ver11X          = 3101005,
            Ver12X          = 3101006,
            Ver13X          = 3101007,
            Ver20X          = 3101008,
            Ver21X          = 3101011,
            // 非ワード化
            Ver22X          = 3101012,
            Ver23X          = 3101013,
            Ver24X          = 3101014,
            Ver25X          = 3101015,
            Ver26X          = 3101019,      // v2.60
            Ver27X          = 3101020,      // v2.70
            Ver28X          = 3101021,
            Ver29X          = 3101022,
            Ver30X          = 3101016,
            Ver31X          = 3101017,
            Ver32X          = 3101018,
            Ver33X          = 3101023,      // v3.30
            Ver34X          = 3101024,      // v3.40
            Ver40X          = 3101025,      // v4.00
            Ver41X          = 3101026,      // v4.10
            Ver42X          = 3101028,      // v4.20
            Ver43X          = 3101027,      // v4.30
            Ver44X          = 3101029,      // v4.40
            Ver45X          = 3101030,      // v4.50
            Ver50X          = 3101031,      // v5.00
            Ver51X          = 3101032,      // v5.10
            Ver52X          = 3101033,      // v5.20
            Ver53X          = 3101034,      // v5.30
            Ver55X          = 3101035,      // v5.50
            Ver56X          = 3101036,      // v5.60
            Ver57X          = 3101037,      // v5.70
            Ver58X          = 3101038,      // v5.80
            Ver59X          = 3101039,      // v5.90
            Ver60X          = 3101040,      // v6.00
            Ver61X          = 3101041,      // v6.10
            /// <summary>
            /// VerNone is the word shown as the single version of ND300 and ND200.
            /// </summary>
            VerNone         = 110000002,
        }

        /// <summary> メニューワードへの番号 </summary>
        private enum WordMenu
        {
            Dummy           = 0,
            /// <summary>
            /// These IDs are stored raw in the menu arrays. This class never resolves them to text,
            /// so the caller that reads ListMenuIds must do so.
            /// </summary>
            Basic           = 3201001,
            Emergency       = 3201002,
            EventAct        = 3201003,
            Schedule        = 3201004,
            Camera          = 3201005,
            Server          = 3201006,
            Network         = 3201007,
            User            = 3201008,
            Maintenance     = 3201009,
            Comm            = 3201010,  //v2.60
            MultiScreen     = 3201011,
            Alarm           = 3201012,
            Authentication  = 3201013,
            Simple          = 3201014,
            Display         = 3201015,
            Communicate     = 3201016,
        }

        /// <summary> タブワードへの番号 </summary>
        private enum WordTab
        {
                Dummy              = 0,

                // 3201001_001 基本設置画面
                Basic              = 3202001,
                TimeDate           = 3202002,
                TimeDateHD600      = 3202046,

                // 3201002_004 緊急録画起動設定
                Emergency          = 3202003,

                // 3201003_001 アラーム端子動作設定
                Terminal           = 3202004,

                // 3201003_002 サイトAlarm接続動作設定
                SiteAlarm          = 3202005,

                // 3201003_003 コマンドAlarm接続動作設定
                CommandAlarm       = 3202006,

                // 3201004_001 Time Table設定
                TimeTable          = 3202007,

                // 3201004_002 特定日設定
                SpecialDays        = 3202008,

                // 3201005_001 カメラ基本的設定
                NwCamera           = 3202009,

                // 3201005_002 グループ
                Group              = 3202010,

                // 3201005_003 シーケンス
                Sequence           = 3202011,

                // 3201006_001 NTP
                Ntp                = 3202012,

                // 3201006_002 FTP
                Ftp                = 3202013,

                // 3201006_003 メール
                Mail               = 3202014,

                // 3201007_001 プロキシ
                Proxy              = 3202015,

                // 3201007_002 DDns
                Ddns               = 3202016,

                // 3201007_003 SNMP
                Snmp               = 3202017,

                // 3201007_004 Lorvolin独自プロトコル
                LorvolinAlarmProtocol           = 3202018,

                // 3201008_001-1 管理者
                AdministratorUser  = 3202019,

                // 3201008_001-2 ホスト
                Host               = 3202020,

                // 3201008_003 ユーザーレベル
                UserLevel          = 3202021,

                // 3201009_001 製品情報
                ProductInformation = 3202022,

                // 3201009_004 ハードディスク
                Disk               = 3202023,

                // 3201009_005 SDメモリーカード
                SDmemoryCard       = 3202024,


                // 3201010_001 JPEG・MPEG-4
                JpegMpeg4          = 3202025,

                // 3201010_002 カメラ
                Camera             = 3202026,

                // 3201010_003 音声
                Audio              = 3202027,

                // 3201010_004 画像安定化
                ImageAbf           = 3202028,

                // 3201011_001 マルチ画面
                MultiScreen        = 3202029,

                // 3201012_001-2 アラーム通知
                Alarm              = 3202030,

                // 3201012_002 メール通知
                Notification       = 3202031,

                // 3201013_001 ユーザー
                User               = 3202032,

                // 3201013_002 ネットワーク
                Network            = 3202033,

                // 3201015_002 FTP
                FtpPeriodic        = 3202034,

                // 3201016_001 カメラ設定
                Setup              = 2284005,

                // 3201016_002 録画
                Recording          = 3202035,

                // 3201016_003 共通
                Common             = 3202036,

                // 3201016_004 端子コマンド
                TerminalCommand    = 3202037,

                // 3201016_005 ビデオロス
                VideoLoss          = 3202038,

                // 3201016_006 VMD
                VMD                = 3202039,

                // 3201016_007 モニタ1
                Monitor1           = 3202040,

                // 3201016_008 モニタ2
                Monitor2           = 3202041,

                // 3201016_009 カメラタイトル
                CameraTitle        = 2251008,

                // 3201016_010 カスケード表示
                Cascade            = 3202042,

                // 3201016_011 カメラ制御
                CameraControl      = 2284012,

                // 3201016_012 P-S データ設定
                PSDataSetup        = 3202043,

                // 3201016_013 RS485設定
                RS485Setup         = 3202044,

                // 3201017_005 DNS
                Dns                = 2271014,

                // 3201017_006 送信設定
                Transmission       = 3202045,
        }

        /// <summary> デフォルトファイル名指定用のワードへの番号 </summary>
        private enum WordDefFile
        {
            /// <summary>
            /// Several names share an ID, for example RecND400v41x and RecND400v42x are both
            /// 3203015, so those versions get the same default file name. The constructor resolves
            /// these IDs to file names with GetWord.
            /// </summary>
            Dummy           = 0,
            RecND400v10x    = 3203001,
            RecND400v11x    = 3203001,    //v3.00
            RecND400v12x    = 3203002,
            RecND400v20x    = 3203006,
            RecND400v30x    = 3203009,
            RecND400v31x    = 3203010,
            RecND400v32x    = 3203013,
            RecND400v33x    = 3203014,
            RecND400v41x    = 3203015,
            RecND400v42x    = 3203015,
            RecND400v43x    = 3203016,
            RecND400v44x    = 3203016,
            RecND400v45x    = 3203016,
            RecND400v50x    = 3203016,
            RecND400v51x    = 3203019,
            RecND400v52x    = 3203019,
            RecND400v53x    = 3203019,
            RecND400v55x    = 3203019,
            RecND400v56x    = 3203019,
            RecND400v57x    = 3203019,
            RecND400v58x    = 3203019,
            RecND400v59x    = 3203019,
            RecND400v60x    = 3203019,
            RecHD600v10x    = 3203007,
            RecHD600v20x    = 3203007,    //v3.00
            RecHD600v22x    = 3203011,
            RecHD600v23x    = 3203011,
            RecHD600v24x    = 3203011,
            RecHD600v25x    = 3203011,    //v3.30
            RecHD600v26x    = 3203011,    //v3.40
            RecHD600v27x    = 3203011,    //v4.00
            RecHD600v28x    = 3203011,
            RecHD600v29x    = 3203011,
            RecHD700v10x    = 3203008,
            RecHD700v20x    = 3203008,    //v3.00
            RecHD700v22x    = 3203012,
            RecHD700v23x    = 3203012,
            RecHD700v24x    = 3203012,
            RecHD700v25x    = 3203012,    //v3.30
            RecHD700v26x    = 3203012,    //v3.40
            RecHD700v27x    = 3203012,    //v4.00
            RecHD700v28x    = 3203012,
            RecHD700v29x    = 3203012,
        }
        #endregion

        #region Method
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MngDeviceInfo()
        {
            //サポートするモデルコードを設定
            //プロパティ対象モデルコードリストを作成（キー：モデルコード、データ：モデル名ワードID 一般的に表示するモデル名）
            m_tblSupportModel = new Hashtable();
                // Each of the five original models maps to a SupportModel built from its display
                // and internal word IDs. The keys are the same five that appear in
                // m_tblSupportVersion and m_tblModelVersion, so a model with a name here also has
                // version data.
                m_tblSupportModel.Add((int)ModelCode.ND400, new SupportModel((int)WordModel.DispRecND400,   (int)WordModel.InternalRecND400));
                m_tblSupportModel.Add((int)ModelCode.ND300, new SupportModel((int)WordModel.DispRecND300,   (int)WordModel.InternalRecND300));
                m_tblSupportModel.Add((int)ModelCode.ND200, new SupportModel((int)WordModel.DispRecND200,   (int)WordModel.InternalRecND200));
                m_tblSupportModel.Add((int)ModelCode.HD600, new SupportModel((int)WordModel.DispRecHD600,   (int)WordModel.InternalRecHD600));
                m_tblSupportModel.Add((int)ModelCode.HD700, new SupportModel((int)WordModel.DispRecHD700,   (int)WordModel.InternalRecHD700));

            // NVは独立した項目をもつが、プロパティ上表示を分けるとプロパティモデルの数が増えタブも行数が増える
            // また既存のND300,200はNVの表示を必要としないため別テーブルを作成しておく
            m_tblSupportNewModel = new Hashtable();
                // This table stores the already resolved name string instead of a SupportModel.
                // GetModelString therefore casts its entries to string and must not treat them as
                // SupportModel. These models have no version or model-version tables.
                m_tblSupportNewModel.Add((int)ModelCode.NV300, MainApp.WordCtrl.GetWord((int)WordModel.DispRecNV300));
                m_tblSupportNewModel.Add((int)ModelCode.NV250, MainApp.WordCtrl.GetWord((int)WordModel.DispRecNV250));
                m_tblSupportNewModel.Add((int)ModelCode.NX400, MainApp.WordCtrl.GetWord((int)WordModel.DispRecNX400));

            // ND400のバージョンリスト
			Hashtable HashVerNd = new Hashtable();
                // The version names are resolved here, so MainApp.WordCtrl must already be usable
                // when an instance is constructed. The table holds 32 entries, Ver10x to Ver61x
                // without Ver26x to Ver29x.
                HashVerNd.Add((int)VersionCode.Ver10x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver10X));
                HashVerNd.Add((int)VersionCode.Ver11x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver11X));
                HashVerNd.Add((int)VersionCode.Ver12x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver12X));
                HashVerNd.Add((int)VersionCode.Ver13x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver13X));
                HashVerNd.Add((int)VersionCode.Ver20x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver20X));
                HashVerNd.Add((int)VersionCode.Ver21x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver21X));
                HashVerNd.Add((int)VersionCode.Ver22x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver22X));
                HashVerNd.Add((int)VersionCode.Ver23x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver23X));
                HashVerNd.Add((int)VersionCode.Ver24x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver24X));
                HashVerNd.Add((int)VersionCode.Ver25x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver25X));
                HashVerNd.Add((int)VersionCode.Ver30x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver30X));
                HashVerNd.Add((int)VersionCode.Ver31x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver31X));
                HashVerNd.Add((int)VersionCode.Ver32x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver32X));
                HashVerNd.Add((int)VersionCode.Ver33x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver33X));	// v3.30
                HashVerNd.Add((int)VersionCode.Ver34x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver34X));	// v3.40
                HashVerNd.Add((int)VersionCode.Ver40x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver40X));	// v4.00
                HashVerNd.Add((int)VersionCode.Ver41x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver41X));	// v4.10
                HashVerNd.Add((int)VersionCode.Ver42x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver42X));	// v4.20
                HashVerNd.Add((int)VersionCode.Ver43x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver43X));	// v4.30
                HashVerNd.Add((int)VersionCode.Ver44x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver44X));	// v4.40
                HashVerNd.Add((int)VersionCode.Ver45x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver45X));	// v4.50
                HashVerNd.Add((int)VersionCode.Ver50x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver50X));	// v5.00
                HashVerNd.Add((int)VersionCode.Ver51x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver51X));	// v5.10
                HashVerNd.Add((int)VersionCode.Ver52x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver52X));	// v5.20
                HashVerNd.Add((int)VersionCode.Ver53x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver53X));	// v5.30
                HashVerNd.Add((int)VersionCode.Ver55x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver55X));	// v5.50
                HashVerNd.Add((int)VersionCode.Ver56x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver56X));	// v5.60
                HashVerNd.Add((int)VersionCode.Ver57x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver57X));	// v5.70
                HashVerNd.Add((int)VersionCode.Ver58x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver58X));	// v5.80
                HashVerNd.Add((int)VersionCode.Ver59x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver59X));	// v5.90
                HashVerNd.Add((int)VersionCode.Ver60x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver60X));	// v6.00
                HashVerNd.Add((int)VersionCode.Ver61x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver61X));	// v6.10

            // ND300のバージョンリスト（バージョン指定なし）
            Hashtable HashVerNd300 = new Hashtable();
                // ND300 has one entry keyed by VerNone (37).
                HashVerNd300.Add((int)VersionCode.VerNone, MainApp.WordCtrl.GetWord((int)WordVersion.VerNone));

            // ND200のバージョンリスト（バージョン指定なし）
            Hashtable HashVerNd200 = new Hashtable();
                HashVerNd200.Add((int)VersionCode.VerNone, MainApp.WordCtrl.GetWord((int)WordVersion.VerNone));

            // HD600のバージョンリスト
            Hashtable HashVerHd600 = new Hashtable();
                // HD600 lists 11 versions, keyed by Ver10x and Ver20x to Ver29x.
                HashVerHd600.Add((int)VersionCode.Ver10x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver1X));
                HashVerHd600.Add((int)VersionCode.Ver20x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver20X));
                HashVerHd600.Add((int)VersionCode.Ver21x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver21X));
                HashVerHd600.Add((int)VersionCode.Ver22x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver22X));
                HashVerHd600.Add((int)VersionCode.Ver23x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver23X));
                HashVerHd600.Add((int)VersionCode.Ver24x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver24X));
                HashVerHd600.Add((int)VersionCode.Ver25x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver25X));
                HashVerHd600.Add((int)VersionCode.Ver26x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver26X));	// v2.60
                HashVerHd600.Add((int)VersionCode.Ver27x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver27X));	// v2.70
                HashVerHd600.Add((int)VersionCode.Ver28x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver28X));
                HashVerHd600.Add((int)VersionCode.Ver29x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver29X));

            // HD700のバージョンリスト
            Hashtable HashVerHd700 = new Hashtable();
                HashVerHd700.Add((int)VersionCode.Ver10x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver1X));
                HashVerHd700.Add((int)VersionCode.Ver20x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver20X));
                HashVerHd700.Add((int)VersionCode.Ver21x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver21X));
                HashVerHd700.Add((int)VersionCode.Ver22x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver22X));
                HashVerHd700.Add((int)VersionCode.Ver23x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver23X));
                HashVerHd700.Add((int)VersionCode.Ver24x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver24X));
                HashVerHd700.Add((int)VersionCode.Ver25x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver25X));
                HashVerHd700.Add((int)VersionCode.Ver26x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver26X));	// v2.60
                HashVerHd700.Add((int)VersionCode.Ver27x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver27X));	// v2.70
                HashVerHd700.Add((int)VersionCode.Ver28x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver28X));
                HashVerHd700.Add((int)VersionCode.Ver29x, MainApp.WordCtrl.GetWord((int)WordVersion.Ver29X));

            // モデル毎のバージョンテーブルを作成
            m_tblSupportVersion = new Hashtable();
                // Only the five original models get a version table. GetVersionList therefore
                // returns null for NV300, NV250, NX400 and every other code, and
                // GetSupportVersionNum returns -1 for them.
                m_tblSupportVersion.Add((int)ModelCode.ND400, HashVerNd);
                m_tblSupportVersion.Add((int)ModelCode.ND300, HashVerNd300);
                m_tblSupportVersion.Add((int)ModelCode.ND200, HashVerNd200);
                m_tblSupportVersion.Add((int)ModelCode.HD600, HashVerHd600);
                m_tblSupportVersion.Add((int)ModelCode.HD700, HashVerHd700);

            /////////////////////////////////////////////////////////////////////////////////////////
            //◆ create tables
            /////////////////////////////////////////////////////////////////////////////////////////

            /////////////////////////////////////////////////////////////////////////////////////////
            // モデルバージョンリスト
            //   プロパティモデルバージョン用
            //     key:(int)プロパティバージョン（プロパティモデル毎のテーブル）
            //     value:(int)プロパティモデルバージョンインデックス
            /////////////////////////////////////////////////////////////////////////////////////////
            // モデルND400
            Hashtable HashModVerNd400 = new Hashtable();
                // The keys are VersionCode values and the values are ModelVerCode indexes, so this
                // table decides which version shares which menus, tabs and default file. Adding a
                // version requires an entry here and, for a new index, entries in the three index
                // tables below.
                HashModVerNd400.Add((int)VersionCode.Ver10x,          (int)ModelVerCode.Nd4V10x);
                // Ver11x maps to Nd4V11x, which is 0, the same index as Ver10x.
                HashModVerNd400.Add((int)VersionCode.Ver11x,          (int)ModelVerCode.Nd4V11x);
                HashModVerNd400.Add((int)VersionCode.Ver12x,          (int)ModelVerCode.Nd4V12x);
                HashModVerNd400.Add((int)VersionCode.Ver13x,          (int)ModelVerCode.Nd4V13x);
                HashModVerNd400.Add((int)VersionCode.Ver20x,          (int)ModelVerCode.Nd4V20x);
                HashModVerNd400.Add((int)VersionCode.Ver21x,          (int)ModelVerCode.Nd4V21x);
                HashModVerNd400.Add((int)VersionCode.Ver22x,          (int)ModelVerCode.Nd4V22x);
                HashModVerNd400.Add((int)VersionCode.Ver23x,          (int)ModelVerCode.Nd4V23x);
                HashModVerNd400.Add((int)VersionCode.Ver24x,          (int)ModelVerCode.Nd4V24x);
                HashModVerNd400.Add((int)VersionCode.Ver25x,          (int)ModelVerCode.Nd4V25x);
                HashModVerNd400.Add((int)VersionCode.Ver30x,          (int)ModelVerCode.Nd4V30x);
                HashModVerNd400.Add((int)VersionCode.Ver31x,          (int)ModelVerCode.Nd4V31x);
                HashModVerNd400.Add((int)VersionCode.Ver32x,          (int)ModelVerCode.Nd4V32x);
                HashModVerNd400.Add((int)VersionCode.Ver33x,          (int)ModelVerCode.Nd4V33x);
                HashModVerNd400.Add((int)VersionCode.Ver34x,          (int)ModelVerCode.Nd4V34x);
                HashModVerNd400.Add((int)VersionCode.Ver40x,          (int)ModelVerCode.Nd4V40x);
                HashModVerNd400.Add((int)VersionCode.Ver41x,          (int)ModelVerCode.Nd4V41x);
                HashModVerNd400.Add((int)VersionCode.Ver42x,          (int)ModelVerCode.Nd4V42x);
                HashModVerNd400.Add((int)VersionCode.Ver43x,          (int)ModelVerCode.Nd4V43x);
                HashModVerNd400.Add((int)VersionCode.Ver44x,          (int)ModelVerCode.Nd4V44x);
                HashModVerNd400.Add((int)VersionCode.Ver45x,          (int)ModelVerCode.Nd4V45x);
                HashModVerNd400.Add((int)VersionCode.Ver50x,          (int)ModelVerCode.Nd4V50x);
                HashModVerNd400.Add((int)VersionCode.Ver51x,          (int)ModelVerCode.Nd4V51x);
                HashModVerNd400.Add((int)VersionCode.Ver52x,          (int)ModelVerCode.Nd4V52x);
                HashModVerNd400.Add((int)VersionCode.Ver53x,          (int)ModelVerCode.Nd4V53x);
                HashModVerNd400.Add((int)VersionCode.Ver55x,          (int)ModelVerCode.Nd4V55x);
                HashModVerNd400.Add((int)VersionCode.Ver56x,          (int)ModelVerCode.Nd4V56x);
                HashModVerNd400.Add((int)VersionCode.Ver57x,          (int)ModelVerCode.Nd4V57x);
                HashModVerNd400.Add((int)VersionCode.Ver58x,          (int)ModelVerCode.Nd4V58x);
                HashModVerNd400.Add((int)VersionCode.Ver59x,          (int)ModelVerCode.Nd4V59x);
                HashModVerNd400.Add((int)VersionCode.Ver60x,          (int)ModelVerCode.Nd4V60x);
                HashModVerNd400.Add((int)VersionCode.Ver61x,          (int)ModelVerCode.Nd4V61x);

            // モデルND300
            Hashtable HashModVerNd300 = new Hashtable();
                // ND300's only version, VerNone, maps to index 32.
                HashModVerNd300.Add((int)VersionCode.VerNone,         (int)ModelVerCode.Nd3);

            // モデルND200
            Hashtable HashModVerNd200 = new Hashtable();
                HashModVerNd200.Add((int)VersionCode.VerNone,         (int)ModelVerCode.Nd2);

            // モデルHD600
            Hashtable HashModVerHd600 = new Hashtable();
                // Ver10x, Ver20x and Ver21x yield 34, and Ver22x to Ver29x yield 35, so the 11
                // HD600 versions collapse onto two indexes.
                HashModVerHd600.Add((int)VersionCode.Ver10x,          (int)ModelVerCode.HD600v10x);
                HashModVerHd600.Add((int)VersionCode.Ver20x,          (int)ModelVerCode.HD600v20x);
                HashModVerHd600.Add((int)VersionCode.Ver21x,          (int)ModelVerCode.HD600v21x);
                HashModVerHd600.Add((int)VersionCode.Ver22x,          (int)ModelVerCode.HD600v22x);
                HashModVerHd600.Add((int)VersionCode.Ver23x,          (int)ModelVerCode.HD600v23x);
                HashModVerHd600.Add((int)VersionCode.Ver24x,          (int)ModelVerCode.HD600v24x);
                HashModVerHd600.Add((int)VersionCode.Ver25x,          (int)ModelVerCode.HD600v25x);
                HashModVerHd600.Add((int)VersionCode.Ver26x,          (int)ModelVerCode.HD600v26x);
                HashModVerHd600.Add((int)VersionCode.Ver27x,          (int)ModelVerCode.HD600v27x);
                HashModVerHd600.Add((int)VersionCode.Ver28x,          (int)ModelVerCode.HD600v28x);
                HashModVerHd600.Add((int)VersionCode.Ver29x,          (int)ModelVerCode.HD600v29x);

            // モデルHD700
            Hashtable HashModVerHd700 = new Hashtable();
                HashModVerHd700.Add((int)VersionCode.Ver10x,          (int)ModelVerCode.HD700v10x);
                HashModVerHd700.Add((int)VersionCode.Ver20x,          (int)ModelVerCode.HD700v20x);
                HashModVerHd700.Add((int)VersionCode.Ver21x,          (int)ModelVerCode.HD700v21x);
                HashModVerHd700.Add((int)VersionCode.Ver22x,          (int)ModelVerCode.HD700v22x);
                HashModVerHd700.Add((int)VersionCode.Ver23x,          (int)ModelVerCode.HD700v23x);
                HashModVerHd700.Add((int)VersionCode.Ver24x,          (int)ModelVerCode.HD700v24x);
                HashModVerHd700.Add((int)VersionCode.Ver25x,          (int)ModelVerCode.HD700v25x);
                HashModVerHd700.Add((int)VersionCode.Ver26x,          (int)ModelVerCode.HD700v26x);
                HashModVerHd700.Add((int)VersionCode.Ver27x,          (int)ModelVerCode.HD700v27x);
                HashModVerHd700.Add((int)VersionCode.Ver28x,          (int)ModelVerCode.HD700v28x);
                HashModVerHd700.Add((int)VersionCode.Ver29x,          (int)ModelVerCode.HD700v29x);

			// モデルVerテーブルを作成
			m_tblModelVersion = new Hashtable();
                // GetModelVerIndex looks up the model here and then the version in the inner
                // table. GetSupportModelVer counts entries here: 32 + 1 + 1 + 11 + 11 = 56 for
                // All.
                m_tblModelVersion.Add((int)ModelCode.ND400,             HashModVerNd400);
                m_tblModelVersion.Add((int)ModelCode.ND300,             HashModVerNd300);
                m_tblModelVersion.Add((int)ModelCode.ND200,             HashModVerNd200);
                m_tblModelVersion.Add((int)ModelCode.HD600,             HashModVerHd600);
                m_tblModelVersion.Add((int)ModelCode.HD700,             HashModVerHd700);

            /////////////////////////////////////////////////////////////////////////////////////////
            // メニューワードテーブル
            //   プロパティモデルバージョン用
            //     key:(int)プロパティモデルバージョンインデックス
            //     data:(int[])メニュー毎のワードID配列
            /////////////////////////////////////////////////////////////////////////////////////////
            // 標準レコーダ用
            int[] arrNd400Menu;
            // ActionCooperation is read only while the constructor runs, so the menu and tab
            // arrays reflect the mode at construction time. The same test appears below for the
            // tabs, and both must agree so that the menu and tab arrays stay parallel.
            if( MainApp.ActionCooperation == ActionMode.ASM ) // ASM連携の場合はカメラメニューを表示しない
            {
                // In ASM mode the ND400 menu has 8 entries, without Camera.
                arrNd400Menu = new int[]{   (int)WordMenu.Basic,                  (int)WordMenu.Emergency,
                                            (int)WordMenu.EventAct,               (int)WordMenu.Schedule,
                                            (int)WordMenu.Server,                 (int)WordMenu.Network,
                                            (int)WordMenu.User,                   (int)WordMenu.Maintenance,};
            } else {
                // Outside ASM mode the ND400 menu has 9 entries, with Camera in fifth place.
                arrNd400Menu = new int[]{   (int)WordMenu.Basic,                  (int)WordMenu.Emergency,
                                            (int)WordMenu.EventAct,               (int)WordMenu.Schedule,
                                            (int)WordMenu.Camera,                 (int)WordMenu.Server,
                                            (int)WordMenu.Network,                (int)WordMenu.User,
                                            (int)WordMenu.Maintenance,};
            }

            // 簡易レコーダ（HD600/HD700用）
            int[] arrHdMenu = new int[]{    (int)WordMenu.Basic,                  (int)WordMenu.EventAct,
                                            (int)WordMenu.Schedule,               (int)WordMenu.Display,
                                            (int)WordMenu.Communicate,            (int)WordMenu.Server,
                                            (int)WordMenu.Network,                (int)WordMenu.User,
                                            (int)WordMenu.Maintenance,
                                            };

            // モデルリストの順番に
            m_tblMenuWord = new Hashtable();
                // Keys are model-version indexes. Nd4V11x is not added because it equals Nd4V10x
                // (0), and Hashtable.Add throws on a duplicate key, so each shared index must be
                // added exactly once. Every ND400 index from 0 to 30 receives the same array
                // object.
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V10x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V12x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V13x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V20x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V21x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V22x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V23x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V24x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V25x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V30x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V31x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V32x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V33x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V34x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V40x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V41x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V42x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V43x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V44x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V45x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V50x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V51x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V52x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V53x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V55x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V56x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V57x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V58x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V59x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V60x,            arrNd400Menu);
                m_tblMenuWord.Add((int)ModelVerCode.Nd4V61x,            arrNd400Menu);

                // ND300 and ND200 map to null. Any reader of these entries must accept a null
                // array.
                m_tblMenuWord.Add((int)ModelVerCode.Nd3,                null);
                m_tblMenuWord.Add((int)ModelVerCode.Nd2,                null);
                // Only the first name of each shared HD index is used as the key, giving 34 and 35
                // for HD600 and 36 and 37 for HD700. All four keys receive the same arrHdMenu
                // object.
                m_tblMenuWord.Add((int)ModelVerCode.HD600v10x,          arrHdMenu);
                m_tblMenuWord.Add((int)ModelVerCode.HD600v22x,          arrHdMenu);
                m_tblMenuWord.Add((int)ModelVerCode.HD700v10x,          arrHdMenu);
                m_tblMenuWord.Add((int)ModelVerCode.HD700v22x,          arrHdMenu);

                /////////////////////////////////////////////////////////////////////////////////////////
                // タブワードテーブル
                //   プロパティモデルバージョン用
                //     key:(int)プロパティモデルバージョンインデックス
                //     data:int[][] - タブ毎のワードID配列のメニュー毎の2次元
                /////////////////////////////////////////////////////////////////////////////////////////
                // タブのワードID配列(標準レコーダ用)
                int[][] arrNd400Tab;
            // This test must match the menu test above. The ASM tab array drops the camera row
            // exactly where the ASM menu drops Camera.
            if (MainApp.ActionCooperation == ActionMode.ASM)
            {
                // The ASM array has 8 rows, in the same order as the 8 ASM menus.
                arrNd400Tab = new int[][]{
                /*基本設置*/                new int[]{  (int)WordTab.Basic,(int)WordTab.TimeDate},
                /*緊急録画*/                new int[]{  (int)WordTab.Emergency},
                /*イベント/アクション*/     new int[]{  (int)WordTab.Basic,
                                                        (int)WordTab.Terminal,
                                                        (int)WordTab.SiteAlarm,
                                                        (int)WordTab.CommandAlarm},
                /*標準レコード実施*/        new int[]{  (int)WordTab.TimeTable,
                                                        (int)WordTab.SpecialDays},
                /*サーバ */                 new int[]{  (int)WordTab.Ntp,
                                                        (int)WordTab.Ftp,
                                                        (int)WordTab.Mail,
                                                        (int)WordTab.Proxy},
                /*ネットワーク*/            new int[]{  (int)WordTab.Basic,
                                                        (int)WordTab.Ddns,
                                                        (int)WordTab.Snmp,
                                                        (int)WordTab.LorvolinAlarmProtocol},
                /*ユーザー  */              new int[]{  (int)WordTab.Basic,
                                                        (int)WordTab.AdministratorUser,
                                                        (int)WordTab.Host,
                                                        (int)WordTab.UserLevel},
                /*メンテナンス*/            new int[]{  (int)WordTab.Disk}
                };
            } else {
                // The non-ASM array has 9 rows, with the camera row fifth to line up with
                // WordMenu.Camera.
                arrNd400Tab = new int[][]{
                /*基本設置*/                new int[]{  (int)WordTab.Basic,(int)WordTab.TimeDate},
                /*緊急録画*/                new int[]{  (int)WordTab.Emergency},
                /*イベント/アクション*/     new int[]{  (int)WordTab.Basic,
                                                        (int)WordTab.Terminal,
                                                        (int)WordTab.SiteAlarm,
                                                        (int)WordTab.CommandAlarm},
                /*標準レコード実施*/        new int[]{  (int)WordTab.TimeTable,
                                                        (int)WordTab.SpecialDays},
                /*カメラ*/                  new int[]{  (int)WordTab.NwCamera,
                                                        (int)WordTab.Group,
                                                        (int)WordTab.Sequence},
                /*サーバ */                 new int[]{  (int)WordTab.Ntp,
                                                        (int)WordTab.Ftp,
                                                        (int)WordTab.Mail,
                                                        (int)WordTab.Proxy},
                /*ネットワーク*/            new int[]{  (int)WordTab.Basic,
                                                        (int)WordTab.Ddns,
                                                        (int)WordTab.Snmp,
                                                        (int)WordTab.LorvolinAlarmProtocol},
                /*ユーザー  */              new int[]{  (int)WordTab.Basic,
                                                        (int)WordTab.AdministratorUser,
                                                        (int)WordTab.Host,
                                                        (int)WordTab.UserLevel},
                /*メンテナンス*/            new int[]{  (int)WordTab.Disk}
                };
            }

            // タブワードテーブル(HD600/HD700用)
            int[][] arrHdTab = new int[][]{
                /*基本設置*/                new int[]{  (int)WordTab.Basic,
                                                        (int)WordTab.TimeDateHD600,
                                                        (int)WordTab.Recording,
                                                        (int)WordTab.Audio,
                                                        (int)WordTab.Emergency},
                /*イベント/アクション*/     new int[]{  (int)WordTab.Common,
                                                        (int)WordTab.TerminalCommand,
                                                        (int)WordTab.SiteAlarm,
                                                        (int)WordTab.VideoLoss,
                                                        (int)WordTab.VMD},
                /*標準レコード実施*/        new int[]{  (int)WordTab.TimeTable,
                                                        (int)WordTab.SpecialDays},
                /*表示*/                    new int[]{  (int)WordTab.Common,
                                                        (int)WordTab.Monitor1,
                                                        (int)WordTab.Monitor2,
                                                        (int)WordTab.CameraTitle,
                                                        (int)WordTab.Network,
                                                        (int)WordTab.Cascade},
                /*通信*/                    new int[]{  (int)WordTab.CameraControl,
                                                        (int)WordTab.PSDataSetup,
                                                        (int)WordTab.RS485Setup},
                /*サーバ*/                  new int[]{  (int)WordTab.Ntp,
                                                        (int)WordTab.Ftp,
                                                        (int)WordTab.Mail},
                /*ネットワーク*/            new int[]{  (int)WordTab.Basic,
                                                        (int)WordTab.Dns,
                                                        (int)WordTab.Ddns,
                                                        (int)WordTab.Snmp,
                                                        (int)WordTab.LorvolinAlarmProtocol,
                                                        (int)WordTab.Transmission},
                /*ユーザー*/                new int[]{  (int)WordTab.Basic,
                                                        (int)WordTab.AdministratorUser,
                                                        (int)WordTab.Host,
                                                        (int)WordTab.UserLevel},
                /*メンテナンス*/            new int[]{  (int)WordTab.Disk}
                                            };

            // The keys match m_tblMenuWord one for one (0 to 30, 32, 33 and 34 to 37), so that
            // after the Contains checks in SetThisProperties the menu and tab arrays come from the
            // same index.
            m_tblTabWord = new Hashtable();
                // Nd4V11x is again left out, since it is the same key (0) as Nd4V10x.
                m_tblTabWord.Add((int)ModelVerCode.Nd4V10x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V12x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V13x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V20x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V21x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V22x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V23x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V24x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V25x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V30x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V31x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V32x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V33x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V34x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V40x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V41x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V42x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V43x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V44x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V45x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V50x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V51x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V52x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V53x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V55x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V56x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V57x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V58x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V59x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V60x,          arrNd400Tab);
                m_tblTabWord.Add((int)ModelVerCode.Nd4V61x,          arrNd400Tab);

                // As in the menu table, ND300 and ND200 map to null.
                m_tblTabWord.Add((int)ModelVerCode.Nd3,          null);
                m_tblTabWord.Add((int)ModelVerCode.Nd2,          null);
                // The HD indexes share arrHdTab, whose 9 rows match the 9 entries of arrHdMenu.
                m_tblTabWord.Add((int)ModelVerCode.HD600v10x,          arrHdTab);
                m_tblTabWord.Add((int)ModelVerCode.HD600v22x,          arrHdTab);
                m_tblTabWord.Add((int)ModelVerCode.HD700v10x,          arrHdTab);
                m_tblTabWord.Add((int)ModelVerCode.HD700v22x,          arrHdTab);

            /////////////////////////////////////////////////////////////////////////////////////////
            // デフォルトファイルテーブル
            //   プロパティモデルバージョン用
            //     key:(int)プロパティモデルバージョンインデックス
            //     data:(string)デフォルトファイル名
            /////////////////////////////////////////////////////////////////////////////////////////
            m_tblDefFile = new Hashtable();
                // The word IDs are resolved to file names here. The file itself is located later,
                // when SetThisProperties passes the name to ExistDefFile.
                m_tblDefFile.Add((int)ModelVerCode.Nd4V10x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v10x));
                m_tblDefFile.Add((int)ModelVerCode.Nd4V12x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v12x));
                // Nd4V13x reuses the RecND400v12x word, so 1.2x and 1.3x look for the same file.
                m_tblDefFile.Add((int)ModelVerCode.Nd4V13x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v12x));
                m_tblDefFile.Add((int)ModelVerCode.Nd4V20x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v20x));
                m_tblDefFile.Add((int)ModelVerCode.Nd4V21x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v20x));
                m_tblDefFile.Add((int)ModelVerCode.Nd4V22x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v20x));
                m_tblDefFile.Add((int)ModelVerCode.Nd4V23x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v20x));
                m_tblDefFile.Add((int)ModelVerCode.Nd4V24x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v20x));
                m_tblDefFile.Add((int)ModelVerCode.Nd4V25x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v20x));
                m_tblDefFile.Add((int)ModelVerCode.Nd4V30x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v30x));
                m_tblDefFile.Add((int)ModelVerCode.Nd4V31x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v31x));
                m_tblDefFile.Add((int)ModelVerCode.Nd4V32x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v32x));
                m_tblDefFile.Add((int)ModelVerCode.Nd4V33x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v33x));
                // Nd4V34x and Nd4V40x both use RecND400v33x (3203014), giving 3.3x, 3.4x and 4.0x
                // one default file.
                m_tblDefFile.Add((int)ModelVerCode.Nd4V34x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v33x));
                m_tblDefFile.Add((int)ModelVerCode.Nd4V40x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v33x));
                // RecND400v41x and RecND400v42x are the same ID, 3203015, and v43x through v50x
                // share 3203016.
                m_tblDefFile.Add((int)ModelVerCode.Nd4V41x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v41x));
                m_tblDefFile.Add((int)ModelVerCode.Nd4V42x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v42x));
                m_tblDefFile.Add((int)ModelVerCode.Nd4V43x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v43x));
                m_tblDefFile.Add((int)ModelVerCode.Nd4V44x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v44x));
                m_tblDefFile.Add((int)ModelVerCode.Nd4V45x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v45x));
                m_tblDefFile.Add((int)ModelVerCode.Nd4V50x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v50x));
                m_tblDefFile.Add((int)ModelVerCode.Nd4V51x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v51x));
                m_tblDefFile.Add((int)ModelVerCode.Nd4V52x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v52x));
                m_tblDefFile.Add((int)ModelVerCode.Nd4V53x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v53x));
                m_tblDefFile.Add((int)ModelVerCode.Nd4V55x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v55x));
                m_tblDefFile.Add((int)ModelVerCode.Nd4V56x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v56x));
                m_tblDefFile.Add((int)ModelVerCode.Nd4V57x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v57x));
                m_tblDefFile.Add((int)ModelVerCode.Nd4V58x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v58x));
                m_tblDefFile.Add((int)ModelVerCode.Nd4V59x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v59x));
                m_tblDefFile.Add((int)ModelVerCode.Nd4V60x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v60x));
                // Nd4V61x reuses RecND400v60x, and v51x through v60x all share the ID 3203019.
                m_tblDefFile.Add((int)ModelVerCode.Nd4V61x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecND400v60x));

                // A null name is stored for ND300 and ND200.
                m_tblDefFile.Add((int)ModelVerCode.Nd3,          null);
                m_tblDefFile.Add((int)ModelVerCode.Nd2,          null);
                // Each HD index gets its own word, with 34 and 35 for HD600 and 36 and 37 for
                // HD700.
                m_tblDefFile.Add((int)ModelVerCode.HD600v10x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecHD600v10x));
                m_tblDefFile.Add((int)ModelVerCode.HD600v22x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecHD600v22x));
                m_tblDefFile.Add((int)ModelVerCode.HD700v10x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecHD700v10x));
                m_tblDefFile.Add((int)ModelVerCode.HD700v22x,          MainApp.WordCtrl.GetWord((int)WordDefFile.RecHD700v22x));
            }

        /// <summary>
        /// プロパティ対象モデルコードリストを取得する
        /// </summary>
        /// <returns> プロパティ対象モデルコードリスト（キー：モデルコード、データ：モデル名ワードID 一般的に表示するモデル名） </returns>
        public Hashtable GetModelList()
        {
            // The caller receives the field itself, not a copy, so adding or removing entries
            // changes the model list this instance uses. Only the five original models appear
            // here; NV300, NV250 and NX400 are kept in the separate new-model table.
            return m_tblSupportModel;
        }
        /// <summary>
        /// プロパティ対象のバージョンコードリストを取得する
        /// </summary>
        /// <param name="model"> プロパティ対象モデルコード </param>
        /// <returns> バージョンコードリストのハッシュテーブル（キー:バージョンコード、データ:バージョンワード番号） </returns>
        public Hashtable GetVersionList( int model )
        {
            // The result is null for a model without a version table, and callers test for that
            // instead of catching an exception.
            Hashtable tblVersion = null;
            if( m_tblSupportVersion.Contains(model) ) {
                tblVersion = (Hashtable)m_tblSupportVersion[model];
            }
            return tblVersion;
        }
        /// <summary>
        /// プロパティ対象のバージョンコードリスト全数をプロパティモデルコード別に調査する
        /// </summary>
        /// <param name="modelCode"> モデルコード(Allで全数分) </param>
        /// <returns> バージョンコード数 </returns>
        public int GetSupportModelVer(ModelCode modelCode)
        {
            // The count is of version entries, not of distinct indexes. HD600 counts 11 even
            // though it maps to only two indexes.
            Hashtable tblVersion;
            int nVerNum = 0;
            // With All the method sums every inner table: 32 for ND400, 1 each for ND300 and
            // ND200, and 11 each for HD600 and HD700, which gives 56.
            if (ModelCode.All == modelCode)
            {
                foreach (DictionaryEntry item in m_tblModelVersion)
                {
                    tblVersion = (Hashtable)item.Value;
                    nVerNum += tblVersion.Count;
                }
            } else { 
                // A model absent from m_tblModelVersion, such as NV300, leaves the count at 0
                // rather than signalling an error.
                if (m_tblModelVersion.Contains((int)modelCode))
                {
                    tblVersion = (Hashtable)m_tblModelVersion[(int)modelCode];
                    nVerNum = tblVersion.Count;
                }
            }
            return nVerNum;
        }
        /// <summary>
        /// プロパティ対象のモデル数を 取得する
        /// </summary>
        /// <returns> モデル数 </returns>
        public int GetSupportModelNum()
        {
            // The total counts both tables, which gives 5 + 3 = 8 here, even though only the first
            // five models have version data.
            return m_tblSupportModel.Count + m_tblSupportNewModel.Count;
        }
        /// <summary>
        /// プロパティ対象のバージョン数を 取得する
        /// </summary>
        /// <param name="model"> モデルコード </param>
        /// <returns> バージョン数、プロパティ対象モデルコードに存在しない場合はマイナス１ </returns>
        public int GetSupportVersionNum( int model )
        {
            // This goes through GetVersionList, so models without a version table return -1, while
            // ND300 and ND200 return 1.
            Hashtable tblVersion = GetVersionList(model);
            if( null == tblVersion ) {
                return -1;
            }
            return tblVersion.Count;
        }
        /// <summary>
        /// プロパティモデルコード対応のモデル名を取得する
        /// </summary>
        /// <param name="model"> モデルコード番号 </param>
        /// <returns> 該当モデル名（見つからない場合は空文字） </returns>
        public string GetModelString( int model )
        {
            // A code found in neither table, such as NX300 (8), returns an empty string. This is
            // the only not-found result, and the method never returns a distinct null for it.
            if( ( !m_tblSupportModel.Contains(model) ) && ( !m_tblSupportNewModel.Contains(model)) )
            {
                // 見つからない
                return string.Empty;
            // 新規モデルは新規モデルリストから取得
            } else if( ( (int)ModelCode.NV300 == model ) ||
							( (int)ModelCode.NV250 == model ) ||
							( (int)ModelCode.NX400 == model ) ) {
                // These three codes are kept in the new-model table, which holds strings, so the
                // value is cast to string here. Letting them fall through to the SupportModel cast
                // below would fail.
                return (string)m_tblSupportNewModel[model];
            }
            // Only the five original models reach this point, and their entries are SupportModel
            // objects. Just the display name is returned.
            SupportModel supMdl = (SupportModel)m_tblSupportModel[model];
            return supMdl.DispModelName;
        }
        /// <summary>
        /// プロパティモデルコードおよびプロパティバージョンに対応するバージョン名を取得する
        /// （ファームウェアのバージョンではないことに注意、v3.00以前はWindowsアプリケーションとのバージョン合わせ込みのためファームウェアとは異なる）
        /// </summary>
        /// <param name="model"> モデルコード番号 </param>
        /// <param name="version"> バージョンコード番号 </param>
        /// <returns> 該当バージョン名（見つからない場合は空文字） </returns>
        public string GetVersionString( int model, int version )
        {
            // The method returns an empty string when either the model or the version is missing.
            // For example, HD600 with Ver30x returns empty, because HD600 lists nothing after
            // Ver29x.
            Hashtable tblVersion = GetVersionList(model);
            if( null == tblVersion ) {
                return string.Empty;
            }
            // The version is checked against the chosen model's own table, so the same code can be
            // valid for one model and missing for another.
            if( ! tblVersion.Contains(version) ) {
                return string.Empty;
            }
            return (string)tblVersion[version];
        }
        /// <summary>
        /// プロパティモデルバージョンに対するインデックスを取得する
        /// （内部管理用インデックス。全部のテーブルで使用するので先に取得しておく）
        /// </summary>
        /// <param name="model"> モデル </param>
        /// <param name="version"> バージョン </param>
        /// <returns> インデックス番号（見つからない場合は-1） </returns>
        public int GetModelVerIndex( int model, int version )
        {
            // The lookup has two levels, model and then version. Example: ND400 (0) with Ver34x
            // (18) gives Nd4V34x, which is 13, and HD600 (3) with Ver25x (9) gives 35.
            Hashtable tblVersion = null;
            if( ! m_tblModelVersion.Contains(model) ) {
                return -1;
            }
            tblVersion = (Hashtable)m_tblModelVersion[model];
            if( ! tblVersion.Contains(version) ) {
                return -1;
            }
            // The index is returned as a plain int, and -1 is the failure value, so callers
            // compare against -1 before using it as a table key.
            return (int)tblVersion[version];
        }
        /// <summary>
        /// プロパティモデルコードおよびプロパティモデルバージョンコードから都合の良いメンバ変数をセットする
        /// </summary>
        /// <param name="model"> モデルコード番号 </param>
        /// <param name="version"> バージョンコード番号 </param>
        public bool SetThisProperties(int model, int version, ActionMode _bActionMode = ActionMode.PSSCT)
        {
            // The fields are assigned as each step succeeds, so a false return can leave earlier
            // fields updated. For a code found in neither support table, m_modelString becomes
            // empty and the method continues into the enum branch below.
            m_modelString = GetModelString(model);
            // GetModelString returns an empty string for an unknown model, so this test reacts
            // only to a null value coming back from it.
            if( null == m_modelString ) {
                return false;
            }
            // ND400/HD600/HD700はテーブルからバージョン、メニュー、タブ、デフォルトファイルを設定する
			if( ( (int)ModelCode.ND400 == model ) ||
				(int)ModelCode.HD600 == model ||
				(int)ModelCode.HD700 == model )
			{
				// The version word is stored before the index lookup. For an unlisted version this
				// leaves an empty string in m_versionString, and the method then returns false at
				// the -1 test.
				m_versionString = GetVersionString(model, version);
                // 内部管理用テーブルで使用する４テーブルのキーとして使用する（view用キーの元）
                m_idxModelVer = GetModelVerIndex(model,version);
                // A -1 index stops the method here, so the menu, tab and default-file fields keep
                // their earlier values.
                if( -1 == m_idxModelVer ) {
                    return false;
                }
                // メニューワードID配列
                if( ! m_tblMenuWord.Contains(m_idxModelVer) ) {
                    // Each table is checked with Contains before it is read, and a missing key
                    // returns false instead of throwing.
                    return false;
                }
                // This takes the shared array reference itself, so ListMenuIds exposes the array
                // that every other index in the same group also uses.
                m_menuWords = (int[])m_tblMenuWord[m_idxModelVer];
                // タブワードID配列
                if( ! m_tblTabWord.Contains(m_idxModelVer) ) {
                    return false;
                }
                // The tab array comes from the same index as the menus, which keeps the menu count
                // and the tab row count aligned.
                m_tubWords = (int[][])m_tblTabWord[m_idxModelVer];
                // デフォルトファイル
                if( ! m_tblDefFile.Contains(m_idxModelVer) ) {
                    // The presence of the key is checked in every mode, even though the name is
                    // only used in PSSCT mode.
                    return false;
                }
                // Only PSSCT mode searches for a default file. Other modes skip the disk probe and
                // leave m_fileDefault unchanged.
                if (_bActionMode == ActionMode.PSSCT)
                {
                    // The table holds a bare file name, and ExistDefFile turns it into a full path
                    // of an existing prefixed file, or empty. Trace for ND400 Ver34x: index 13,
                    // then word 3203014, then the search for its prefixed forms.
                    m_fileDefault = ExistDefFile((string)m_tblDefFile[m_idxModelVer]);
                }
            } else {
                // それ以外はバージョンをモデルバージョンのenum列挙から参照
                foreach(ModelVerCode item in Enum.GetValues(typeof(ModelVerCode)))
                {
                    // Here the version argument is compared against ModelVerCode values, not
                    // VersionCode values, and the model argument is not used. Example: version 111
                    // matches only Nx3V500, so m_versionString becomes "Nx3V500".
                    if( version == (int)item )
                    {
                        // When several members share the value, as 1 does for Nd4V12x, Nu101V100
                        // and others, ToString returns a single name for that value, so the
                        // resulting text cannot tell those models apart.
                        m_versionString = item.ToString();
                    }
                }
                // A false return here means the scan found no member with that value and
                // m_versionString was still null.
                if (null == m_versionString)
                {
                    return false;
                }
            }

            // True means that for ND400, HD600 and HD700 the menu, tab and index fields were all
            // found, and for other models that a version name was set. It does not mean a default
            // file exists, since m_fileDefault can still be empty.
            return true;
        }

        /// <summary>
        /// デフォルトファイル名に接頭辞を付けたファイルをデータパス配下で探し、
        /// 最初に見付かったファイルのフルパスを返す
        /// </summary>
        /// <param name="baseDefFile"> デフォルトファイル名 </param>
        /// <returns> 存在するデフォルトファイルのフルパス（見つからない場合は空文字） </returns>
        protected string ExistDefFile( string baseDefFile )
        {
            // The prefixes are tried in this order, and the first existing file wins. If both the
            // P_ and G_ versions exist, the P_ file is returned.
            string[] paths = new string[] { "P_", "G_", "J_", "CH_" };
            
            // 加工済みファイルを探す（どれか1つでも見つかればOK）
            foreach( string type in paths ) {
                // Each candidate is the prefix joined directly to the base name, placed under
                // AcCommon.SharedInstance.DataPath. With a base name "name.ext" the first path
                // checked is DataPath combined with "P_name.ext". A null base name leaves just the
                // prefix, because string concatenation treats null as empty.
                string sFile = System.IO.Path.Combine(AcCommon.SharedInstance.DataPath, type+baseDefFile);
                // File.Exists returns false rather than throwing when the path is invalid or
                // inaccessible, so a failed check moves on to the next prefix.
                if( System.IO.File.Exists(sFile) ) {
                    return sFile;
                }
            }

            // The method returns an empty string, never null, when no prefix matches. DefaultFile
            // therefore becomes empty, and callers need to test for that.
            return string.Empty;
        }
        #endregion
    }
}
