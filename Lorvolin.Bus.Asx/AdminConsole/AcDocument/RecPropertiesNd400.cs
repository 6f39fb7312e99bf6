/*
 * Defines the ND400 settings set on top of the base definitions. It adds two recording-time
 * properties limited to fixed minute choices. It adds a group of per-camera properties, each sized
 * by CamLength (64), that pair numeric values with display labels. It also adds a per-camera title
 * string and the unit's IP address, which is registered through SetIpAddrId.
 */
namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 共通の設定プロパティ
    /// </summary>
    public class RecPropertiesNd400 : RecProperties
    {
        /// <summary>本体 IP アドレスのプロパティID（保存ファイル名に使う）</summary>
        public const int RecIpAddress = 9100;

        /// <summary>カメラ別プロパティの配列長（カメラ番号・行番号の添字）</summary>
        private const int CamLength = 64;

        /// <summary>カメラメーカー（選択肢）のプロパティID</summary>
        public const int CamMaker = 190;
        /// <summary>カメラ機種（メーカー別の選択肢）のプロパティID</summary>
        public const int CamModel = 192;
        /// <summary>圧縮方式（機種別の選択肢）のプロパティID</summary>
        public const int CamCompress = 193;
        /// <summary>タイムゾーン（選択肢）のプロパティID</summary>
        public const int CamTimeZone = 200;
        /// <summary>録画レート（選択肢）のプロパティID</summary>
        public const int CamRate = 432;
        /// <summary>解像度（Ver5.0x まで）のプロパティID</summary>
        public const int CamResolveOld = 433;
        /// <summary>解像度のプロパティID</summary>
        public const int CamResolve = 434;
        /// <summary>画質のプロパティID</summary>
        public const int CamQuality = 435;
        /// <summary>カメラメーカー名のプロパティID</summary>
        public const int CamMakerName = 437;

        /// <summary>録画時間の選択肢（分）</summary>
        private static readonly int[] RecTimeOptions = new int[] { 1, 3, 5, 10, 30, 60 };

        /// <summary>
        /// ファイルに書く機種名
        /// </summary>
        public override string ModelName
        {
            get { return "ND400"; }
        }

        /// <summary>
        /// ND400 のプロパティ定義
        /// </summary>
        public override void InitFuncs(bool setDefault)
        {
            base.InitFuncs(setDefault);
            // The labels are built from RecTimeOptions so both lists stay the same length and in
            // the same order; for example, 30 becomes "30 min".
            string[] recTimeTexts = new string[RecTimeOptions.Length];
            for (int i = 0; i < RecTimeOptions.Length; i++)
            {
                recTimeTexts[i] = RecTimeOptions[i] + " min";
            }
            // The range 1 to 60 and the default 5 both fall inside RecTimeOptions. The same value
            // and label arrays are passed to both recording-time properties.
            DefineInt(PropCodeRec.EmeRecordingTime, 1, 60, 5, 1, 1, RecTimeOptions, recTimeTexts);
            DefineInt(PropCodeRec.EveAlmRecTime, 1, 60, 5, 1, 1, RecTimeOptions, recTimeTexts);
            int[] makers = new int[] { 0, 1 };
            string[] makerNames = new string[] { "Lorvolin", "ONVIF" };
            // The maker and maker-name properties share one value array and one label array, so
            // value 0 shows "Lorvolin" and value 1 shows "ONVIF" on both.
            DefineInt(CamMaker, 0, 1, 0, CamLength, CamLength, makers, makerNames);
            DefineInt(CamMakerName, 0, 1, 0, CamLength, CamLength, makers, makerNames);
            DefineInt(CamModel, 0, 3, 0, CamLength, CamLength, new int[] { 0, 1, 2, 3 }, new string[] { "NW-Dome", "NW-Box", "NW-Bullet", "ONVIF Camera" });
            DefineInt(CamCompress, 0, 1, 0, CamLength, CamLength, new int[] { 0, 1 }, new string[] { "H.264", "JPEG" });
            // No value or label list is passed, so the time zone is given only as the range -12 to
            // 12 with a default of 0.
            DefineInt(CamTimeZone, -12, 12, 0, CamLength, CamLength, null, null);
            DefineInt(CamRate, 1, 30, 5, CamLength, CamLength, new int[] { 1, 2, 3, 5, 10, 15, 30 }, new string[] { "1ips", "2ips", "3ips", "5ips", "10ips", "15ips", "30ips" });
            string[] resolves = new string[] { "QVGA", "VGA", "1280x960", "1920x1080" };
            // The old resolution property takes only the first three labels of resolves and the
            // range 0 to 2. Value 3, "1920x1080", therefore exists only in CamResolve.
            DefineInt(CamResolveOld, 0, 2, 1, CamLength, CamLength, new int[] { 0, 1, 2 }, new string[] { resolves[0], resolves[1], resolves[2] });
            DefineInt(CamResolve, 0, 3, 1, CamLength, CamLength, new int[] { 0, 1, 2, 3 }, resolves);
            DefineInt(CamQuality, 0, 2, 1, CamLength, CamLength, new int[] { 0, 1, 2 }, new string[] { "Low", "Normal", "High" });
            // The camera entry ID is set before the per-camera title is defined. Each title holds
            // up to 16 characters, starts empty, and has CamLength slots.
            SetCameraEntryId(PropNWCamList.ID.NWCAM_LIST_ENTRY);
            DefineString(PropNWCamList.ID.NWCAM_LIST_CAMERATITLE, 16, string.Empty, CamLength);
            DefineIpAddress(RecIpAddress, "192.168.0.250");
            SetIpAddrId(RecIpAddress);
        }
    }
}
