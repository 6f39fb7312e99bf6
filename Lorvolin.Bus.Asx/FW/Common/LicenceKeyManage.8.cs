/*
 * Holds licence state: registry locations, value names, trial days, per-licence device counts, the
 * enums used in licence checks, imports from RegHide.dll for a hidden registry area, and the
 * loaded fields. Two lazily created objects share one lock: Instance reads through the licence
 * server proxy, and InstanceDirect reads the registry itself. GetRegistry and GetRegistryDirect
 * refill the setup key, start date, installation info, MPRID info and the main and option
 * registration lists. The lists are built locally and swapped in at the end, so readers see either
 * the old list or the new one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.LicenceRemoteObject;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// ライセンス管理クラスです。（フィールド・定数・インスタンス・レジストリ読込）
    /// </summary>
    public partial class LicenceKeyManage
    {
        #region ━━ 定数 ━━

        /// <summary>ライセンスサーバー（リモートオブジェクト）のURL</summary>
        private const string LICENCE_REMOTE_URL = "ipc://licenceReg/message";

        /// <summary>製品のレジストリパス（移動前）</summary>
        private const string SOFTWARE_PASS = @"SOFTWARE\Lorvolin\ASM300";

        /// <summary>製品のレジストリパス（移動後）</summary>
        private const string SOFTWARE_PASS_MOVED = @"SOFTWARE\garsaVik\ASM300";

        /// <summary>本体登録情報のパス（非公開レジストリ）</summary>
        private const string PRODUCT_TYPE_PASS_NO = @"\Dradelin\No";

        /// <summary>削除・試用情報のパス（非公開レジストリ）</summary>
        private const string PRODUCT_TYPE_PASS_DAY = @"\ClientsInfo\Day";

        /// <summary>インストール情報のパス</summary>
        private const string MPRD_INFO_USE_PASS = @"\fssk\diskmng\.3";

        /// <summary>インストール情報のパス（旧製品）</summary>
        private const string MPRD_INFO_USE_PASS_AS2M00 = @"\fssk\diskmng\.2";

        /// <summary>MPRID情報の値名</summary>
        private const string MPRD_INFO_USE_NAME = "num1";

        /// <summary>セットアップキーの値名</summary>
        private const string SETUP_KEY_USE_NAME = "num2";

        /// <summary>開始日の値名</summary>
        private const string START_DATE_USE_NAME = "num3";

        /// <summary>インストール情報：モデルコードの値名</summary>
        private const string INSTALL_INFO_MODELCODE = "ModelCode";

        /// <summary>インストール情報：仕向けコードの値名</summary>
        private const string INSTALL_INFO_DESTINATIONSCODE = "DestinationsCode";

        /// <summary>インストール情報：暗号化バージョンの定数名</summary>
        private const string INSTALL_INFO_ENCRYPTEDVERSION_KEY_NAME = "EncryptedVersion";

        /// <summary>インストール情報：製品区分の定数名</summary>
        private const string INSTALL_INFO_PRODUCTCATEGORY_KEY_NAME = "ProductCategory";

        /// <summary>本体登録情報の値名</summary>
        private const string MAIN_TYPE_NAME = "Main";

        /// <summary>本体登録情報の値名（2件目）</summary>
        private const string MAIN_TYPE_NAME2 = "Main2";

        /// <summary>オプション登録情報の値名（後ろに番号）</summary>
        private const string OPTION_TYPE_NAME = "Option";

        /// <summary>オプション登録数の値名</summary>
        private const string OPTION_NUM_NAME = "OptionNum";

        /// <summary>ライセンスキーの値名</summary>
        private const string LICENCE_KEY = "LicenceKey";

        /// <summary>製品版の解除方法</summary>
        private const string PRODUCT_VALUE = "1";

        /// <summary>セットアップキーの復号キー（製品が持つ値は無い：空のため復号は失敗する）</summary>
        private const string SETUP_KEY_DECODE_KEY = "";

        /// <summary>セットアップキーの既定値（製品が持つ値は無い）</summary>
        private const string SETUP_DEFAULT_KEY = "";

        /// <summary>試用日数</summary>
        private const int SAMPLE_DAYS = 60;

        /// <summary>ライセンス1単位のレコーダー数</summary>
        private const int MAX_RECORDER = 32;

        /// <summary>ライセンス1単位のエンコーダー数</summary>
        private const int MAX_ENCORDER = 32;

        // 登録番号（デモ・リファレンス）
        private const string DEMO_REGISTRATIONNO_ASM200 = "CL-AST-APP-DEMO-200";
        private const string DEMO_REGISTRATIONNO_ASM20 = "CL-AST-APP-DEMO-20";
        private const string DEMO_REGISTRATIONNO_ASM300 = "CL-AST-APP-DEMO-300";
        private const string DEMO_REGISTRATIONNO_ASM30 = "CL-AST-APP-DEMO-30";
        private const string RETAIL_REGISTRATIONNO_ASM300_REFERENCE = "CL-AST-APP-AUTO-SK-REF";
        private const string RETAIL_REGISTRATIONNO_ASM30_REFERENCE = "CL-ASE-APP-AUTO-SK-10";
        private const string DEMO_REGISTRATIONNO_ASE202 = "CL-AST-APP-DEMO-SK-WAY-10";
        private const string DEMO_REGISTRATIONNO_ASE203 = "CL-AST-APP-DEMO-SK-WAY-20";
        private const string DEMO_REGISTRATIONNO_ASE204 = "CL-AST-APP-DEMO-SK-WAY-64";
        private const string DEMO_REGISTRATIONNO_ASE250 = "CL-AST-APP-DEMO-SK-EX";
        private const string DEMO_REGISTRATIONNO_ZENTELIX = "CL-AST-APP-5RCD-ADM";
        private const string DEMO_REGISTRATIONNO_FACESEARCH = "CL-AST-APP-AUTO-FSC-01";
        private const string DEMO_REGISTRATIONNO_ASE205 = "CL-AST-APP-DEMO-SK-WAY-50";
        private const string DEMO_REGISTRATIONNO_HEATMAP = "CL-ASE-APP-DEMO-SK-HEATMAP";
        private const string DEMO_REGISTRATIONNO_POS = "CL-AST-APP-DEMO-SK-POS-010";
        private const string DEMO_REGISTRATIONNO_ASE251 = "CL-AST-APP-DEMO-SK-EX-005";

        // 登録キー（デモ・リファレンス）：製品が持つキーは無い。空のキーは登録キー検証を通らない。
        private const string DEMO_REGISTKEY_ASM200 = "";
        private const string DEMO_REGISTKEY_ASM20 = "";
        private const string DEMO_REGISTKEY_ASM300 = "";
        private const string DEMO_REGISTKEY_ASM30 = "";
        private const string RETAIL_REGISTKEY_ASM300_REFERENCE = "";
        private const string RETAIL_REGISTKEY_ASM30_REFERENCE = "";
        private const string DEMO_REGISTKEY_ASE202 = "";
        private const string DEMO_REGISTKEY_ASE203 = "";
        private const string DEMO_REGISTKEY_ASE204 = "";
        private const string DEMO_REGISTKEY_ASE250 = "";
        private const string DEMO_REGISTKEY_ZENTELIX = "";
        private const string DEMO_REGISTKEY_FACESEARCH = "";
        private const string DEMO_REGISTKEY_ASE205 = "";
        private const string DEMO_REGISTKEY_HEATMAP = "";
        private const string DEMO_REGISTKEY_POS = "";
        private const string DEMO_REGISTKEY_ASE251 = "";

        /// <summary>ライセンスのバックアップフォルダ</summary>
        private static readonly string BACKUP_FILE_PATH = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lorvolin", "ASM300", "licence");

        #endregion

        #region ━━ 列挙体 ━━

        /// <summary>登録キー生成・組合せチェックの戻り値</summary>
        public enum GenRegistKeyReturnValue
        {
            /// <summary>
            /// Values run 0 to 8 in declaration order, so inserting a member renumbers every member
            /// after it.
            /// </summary>
            NO_ERROR = 0,
            ALL_CHECK_NO_ERROR,
            ALL_CHECK_ERROR,
            ALL_CHECK_CANCEL,
            ALL_CHECK_DEL_RETAIL,
            ALL_CHECK_200_EXTEND_TO_CAL,
            ALL_CHECK_200_EXTEND_TO_LITE,
            ALL_CHECK_FREE_200_EXTEND_TO_CAL,
            ALL_CHECK_FREE_200_TO_LITE,
        }

        /// <summary>登録キー追加の種別</summary>
        public enum REGIST_KEY_SELECT
        {
            /// <summary>
            /// Numbered 0 to 3 in this order.
            /// </summary>
            ADD_MAIN_MASTER = 0,
            ADD_MAIN_NOTMASTER,
            ADD_OPTION_MASTER,
            ADD_OPTION_NOTASTER,
        }

        /// <summary>分類（第1階層）</summary>
        public enum CategoryFirstLevel
        {
            /// <summary>
            /// Numbered 0 to 4 in declaration order, so default(CategoryFirstLevel) is
            /// PermanentType.
            /// </summary>
            PermanentType = 0,
            NumberOfDaysSpecifiedType,
            DatePeriodSpecifiedType,
            UntilTheExpirationNumberSpecifiedType,
            FileMakerRuntimeType,
        }

        /// <summary>オプション製品コードの機能</summary>
        public enum ProductCodeOpFuncion
        {
            /// <summary>
            /// The only named value is 7; any other integer cast to this type has no name.
            /// </summary>
            PluginOptionInfo2 = 7,
        }

        /// <summary>分類コード</summary>
        public enum CategoryCode
        {
            /// <summary>
            /// The only named value is 3.
            /// </summary>
            Entity_ASRX = 3,
        }

        /// <summary>機器構成の分類</summary>
        public enum CategoryEquipmentConfig
        {
            /// <summary>
            /// Mini takes the implicit value 0, so default(CategoryEquipmentConfig) is Mini.
            /// </summary>
            Mini,
        }

        /// <summary>クライアント種別</summary>
        public enum ClientType
        {
            /// <summary>
            /// The only named value is 6.
            /// </summary>
            CLIENT_MPG = 6,
        }

        /// <summary>ライセンス種別</summary>
        public enum LicenceType
        {
            /// <summary>
            /// The only named value is 5.
            /// </summary>
            CAL = 5,
        }

        /// <summary>ラインナップ</summary>
        public enum LineUp
        {
            /// <summary>
            /// The first member is 0 and the second is 1, so default(LineUp) is the first.
            /// </summary>
            ASM300,
            LITE,
        }

        /// <summary>モデル定義値</summary>
        public enum ModelDefinitionValue
        {
            /// <summary>
            /// No member has the value 0, so default(ModelDefinitionValue) matches no name, and the
            /// values are not consecutive, so adding 1 does not step to the next member.
            /// </summary>
            ASM300 = 0x231,
            ASM300CH = 0x232,
            ASM30 = 0x235,
            ASM300NW = 0x252,
            ASM30NW = 0x254,
        }

        /// <summary>登録キーの分類</summary>
        public enum RegistKeyCategory
        {
            /// <summary>
            /// Numbered 0 to 5, so Standard is the default value.
            /// </summary>
            Standard = 0,
            Actual,
            Promotion,
            Maintenance,
            CAL,
            ReferenceLicense,
        }

        /// <summary>登録キーの種別</summary>
        public enum RegistKeyType
        {
            /// <summary>
            /// Release is 0, so an unset RegistKeyType reads as Release, not Demo.
            /// </summary>
            Release = 0,
            Demo,
        }

        #endregion

        #region ━━ 非公開レジストリ（ネイティブDLL） ━━

        /// <summary>
        /// CharSet.Unicode marshals every string in these imports as UTF-16; Open and Create return
        /// a handle as IntPtr, which the other calls take as their first argument.
        /// </summary>
        [DllImport("RegHide.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr RegHideOpen(string pass);

        [DllImport("RegHide.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr RegHideCreate(string pass);

        [DllImport("RegHide.dll", CharSet = CharSet.Unicode)]
        private static extern int RegHideQuery(IntPtr handle, string name, StringBuilder value);

        [DllImport("RegHide.dll", CharSet = CharSet.Unicode)]
        private static extern int RegHideSet(IntPtr handle, string name, string value);

        [DllImport("RegHide.dll", CharSet = CharSet.Unicode)]
        private static extern int RegHideDeleteValue(IntPtr handle, string name);

        [DllImport("RegHide.dll", CharSet = CharSet.Unicode)]
        private static extern int RegHideDelete(IntPtr handle);

        #endregion

        #region ━━ フィールド ━━

        /// <summary>
        /// One lock object guards both singleton getters, so creating either instance is serialised
        /// against the other.
        /// </summary>
        private static object _syncRoot = new object();
        /// <summary>
        /// Instance and _instanceDirect are separate objects, each holding its own loaded fields.
        /// </summary>
        private static LicenceKeyManage instance;
        private static LicenceKeyManage _instanceDirect;

        /// <summary>ライセンスサーバー（リモートオブジェクト）</summary>
        private LicenceRemoteObject msg;

        /// <summary>true:レジストリを直接読む false:ライセンスサーバー経由</summary>
        private bool _local;

        /// <summary>レジストリを読めたか</summary>
        private bool _registryAccessReady;

        /// <summary>製品のレジストリパス</summary>
        private string _SoftwarePass;

        /// <summary>セットアップキー</summary>
        private string _setupKey = SETUP_DEFAULT_KEY;

        /// <summary>開始日</summary>
        private DateTime _startDate = DateTime.MaxValue;

        /// <summary>MPRID情報</summary>
        private string _strMPRIDInfo;

        /// <summary>インストール情報</summary>
        private InstallationInfo _instrallationInfo;

        /// <summary>本体登録情報</summary>
        private List<RegistKeyInfoMain> _lRegistKeyInfoMain = new List<RegistKeyInfoMain>();

        /// <summary>オプション登録情報</summary>
        private List<RegistKeyInfoOption> _lRegistKeyInfoOption = new List<RegistKeyInfoOption>();

        /// <summary>ASE203と組み合わせられるモデルコード</summary>
        private List<int> _lASE203Code = new List<int>();

        /// <summary>ライセンス対象のプラグイン情報（無い場合null）</summary>
        private List<LicencePluginInfo> _dicPluginInfo;

        #endregion

        #region ━━ プロパティ ━━

        /// <summary>
        /// インスタンス（ライセンスサーバー経由で読む）
        /// </summary>
        public static LicenceKeyManage Instance
        {
            get
            {
                // Every get takes the lock, so concurrent first calls create exactly one object.
                lock (_syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new LicenceKeyManage();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// インスタンス（レジストリを直接読む。サービス用）
        /// </summary>
        public static LicenceKeyManage InstanceDirect
        {
            get
            {
                lock (_syncRoot)
                {
                    if (_instanceDirect == null)
                    {
                        _instanceDirect = new LicenceKeyManage();
                        // _local is set inside the lock before the reference is returned, so no
                        // caller sees this instance with _local false on first use; a later
                        // GetRegistry(false) on it still switches it to the server path.
                        _instanceDirect._local = true;
                    }
                    return _instanceDirect;
                }
            }
        }

        /// <summary>レジストリを読めたか</summary>
        public bool RegistryAccessReady
        {
            // Stays false until something sets it: GetRegistryDirect sets it from the installation
            // info read, CreateRegistry clears it on failure, and GetRegistry tests it just after
            // GetSetupKey.
            get { return _registryAccessReady; }
        }

        /// <summary>開始日</summary>
        public DateTime StartDate
        {
            // Starts at DateTime.MaxValue, so when nothing was loaded a caller sees MaxValue
            // rather than a default date.
            get { return _startDate; }
        }

        /// <summary>インストール情報</summary>
        public InstallationInfo InstallationInfo
        {
            // Null until a load fills it.
            get { return _instrallationInfo; }
        }

        /// <summary>本体登録情報</summary>
        public List<RegistKeyInfoMain> RegistKeyInfoMain
        {
            // Returns the live list; a load replaces the field with a new list, so a reference
            // taken earlier keeps the old contents.
            get { return _lRegistKeyInfoMain; }
        }

        /// <summary>オプション登録情報</summary>
        public List<RegistKeyInfoOption> RegistKeyInfoOption
        {
            get { return _lRegistKeyInfoOption; }
        }

        /// <summary>登録済みの本体登録情報（無い場合は既定値）</summary>
        public RegistKeyInfoMain RegistKeyInfoMainRegisted
        {
            get
            {
                // The first entry marked Registed wins; with none, a fresh default object is
                // returned on each call, never null, and changing it does not touch the stored
                // list.
                foreach (RegistKeyInfoMain info in _lRegistKeyInfoMain)
                {
                    if (info.RegistrationExistence == (int)RegistrationExistence.Registed)
                    {
                        return info;
                    }
                }
                return new RegistKeyInfoMain();
            }
        }

        #endregion

        #region ━━ メソッド ━━

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private LicenceKeyManage()
        {
            // The registry path is fixed once per instance here by
            // RegistryMove.FileMoveInstallPass from the two candidate paths; CreateRegistry works
            // on this field.
            _SoftwarePass = RegistryLib.RegistryMove.FileMoveInstallPass(SOFTWARE_PASS, SOFTWARE_PASS_MOVED);
        }

        /// <summary>
        /// ライセンス情報を読み込む
        /// </summary>
        /// <param name="local">true:レジストリを直接読む false:ライセンスサーバー経由</param>
        public void GetRegistry(bool local)
        {
            APLog.Print("LicenceKeyManage.GetRegistry", APLog.LogLevel.Info, "Start local=" + local);
            _local = local;
            // The proxy is obtained only for server reads and only once per instance;
            // Activator.GetObject builds a remoting proxy without contacting the server, so
            // connection errors show up on the first call made through it.
            if (!_local && msg == null)
            {
                msg = (LicenceRemoteObject)Activator.GetObject(typeof(LicenceRemoteObject), LICENCE_REMOTE_URL);
            }

            // New lists are filled and assigned at the end, so when registry access is not ready
            // both public lists become empty, dropping entries from any earlier load.
            List<RegistKeyInfoMain> lRegistKeyInfoMain = new List<RegistKeyInfoMain>();
            List<RegistKeyInfoOption> lRegistKeyInfoOption = new List<RegistKeyInfoOption>();

            GetSetupKey(ref _setupKey);
            if (_registryAccessReady)
            {
                // The XML step runs after the registry step on the same InstallationInfo
                // reference, so it starts from whatever the registry step left.
                GetStartDate(ref _startDate);
                GetInstallationInfoFromRegstry(ref _instrallationInfo);
                GetInstallationInfoFromXml(ref _instrallationInfo);
                GetMPRIDInfo(ref _strMPRIDInfo);
                GetRegistKeyInfoMain(ref lRegistKeyInfoMain);
                GetRegistKeyInfoOption(ref lRegistKeyInfoOption);
            }
            // Because assignment happens only after all reads, an exception part-way through
            // leaves the previous lists in place.
            _lRegistKeyInfoMain = lRegistKeyInfoMain;
            _lRegistKeyInfoOption = lRegistKeyInfoOption;
            APLog.Print("LicenceKeyManage.GetRegistry", APLog.LogLevel.Info, "End ready=" + _registryAccessReady);
        }

        /// <summary>
        /// ライセンス情報のレジストリを作る（初回起動時）。
        /// 試用開始日などの値の格納形式は隠されているため値は書かず、ライセンス情報を読む平文のキー
        /// （HKLM の SOFTWARE\Lorvolin\ASM300）がなければ作るだけ。作れなければ RegistryAccessReady を false にする。
        /// </summary>
        /// <param name="startDate">利用開始日（"s" 形式。書かない）</param>
        /// <param name="type">種別（書かない）</param>
        /// <param name="approvePromotionTime">プロモーション承認日時（書かない）</param>
        public void CreateRegistry(string startDate, int type, DateTime approvePromotionTime)
        {
            APLog.Print("LicenceKeyManage.CreateRegistry", APLog.LogLevel.Info, "Start key=" + _SoftwarePass);
            try
            {
                // CreateSubKey opens the key if it exists or creates it, and the handle is
                // disposed at once since nothing is written; it can throw when the process lacks
                // write access to HKLM.
                Microsoft.Win32.Registry.LocalMachine.CreateSubKey(_SoftwarePass).Dispose();
            }
            catch (Exception ex)
            {
                // Success does not set the flag back to true; only a failure changes it here.
                _registryAccessReady = false;
                APLog.Print("LicenceKeyManage.CreateRegistry", APLog.LogLevel.Error, "ex=" + ex);
            }
        }

        /// <summary>
        /// ライセンス情報をレジストリから直接読み込む（サービス用）
        /// </summary>
        /// <param name="xml">true:インストール情報を定数定義xmlからも読む</param>
        public void GetRegistryDirect(bool xml)
        {
            // Leaves _local true on whichever instance calls this, so no server proxy is used.
            _local = true;
            List<RegistKeyInfoMain> lRegistKeyInfoMain = new List<RegistKeyInfoMain>();
            List<RegistKeyInfoOption> lRegistKeyInfoOption = new List<RegistKeyInfoOption>();

            GetSetupKeyDirect(ref _setupKey);
            GetStartDateDirect(ref _startDate);
            // Unlike GetRegistry, readiness comes from the installation info read, and every other
            // read runs whether or not that read succeeded.
            _registryAccessReady = GetInstallationInfoFromRegstryDirect(ref _instrallationInfo);
            if (xml)
            {
                GetInstallationInfoFromXml(ref _instrallationInfo);
            }
            GetMPRIDInfoDirect(ref _strMPRIDInfo);
            GetRegistKeyInfoMainDirect(ref lRegistKeyInfoMain);
            GetRegistKeyInfoOptionDirect(ref lRegistKeyInfoOption);
            _lRegistKeyInfoMain = lRegistKeyInfoMain;
            _lRegistKeyInfoOption = lRegistKeyInfoOption;
        }

        /// <summary>
        /// 登録キーを検証し、登録番号・モデルコード等を取り出す。
        /// 検証方式を持たないため、どの登録キーも検証を通らない（ライセンスは登録されない）。
        /// </summary>
        /// <returns>常にfalse</returns>
        private bool GetCheckRegistKeyInfo(string registKey, ref string registrationNo, ref string modelCode, ref string income, ref string contractCode)
        {
            // The ref arguments are left as the caller passed them, and a warning is logged on
            // every call.
            APLog.Print("LicenceKeyManage.GetCheckRegistKeyInfo", APLog.LogLevel.Warn, "登録キー不正");
            return false;
        }

        #endregion
    }
}
