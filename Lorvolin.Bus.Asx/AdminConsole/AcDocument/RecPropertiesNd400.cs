namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 共通の設定プロパティ
    /// </summary>
    public class RecPropertiesNd400 : RecProperties
    {
        /// <summary>本体 IP アドレスのプロパティID（保存ファイル名に使う）</summary>
        public const int RecIpAddress = 9100;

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
            string[] recTimeTexts = new string[RecTimeOptions.Length];
            for (int i = 0; i < RecTimeOptions.Length; i++)
            {
                recTimeTexts[i] = RecTimeOptions[i] + " min";
            }
            DefineInt(PropCodeRec.EmeRecordingTime, 1, 60, 5, 1, 1, RecTimeOptions, recTimeTexts);
            DefineInt(PropCodeRec.EveAlmRecTime, 1, 60, 5, 1, 1, RecTimeOptions, recTimeTexts);
            DefineIpAddress(RecIpAddress, "192.168.0.250");
            SetIpAddrId(RecIpAddress);
        }
    }
}
