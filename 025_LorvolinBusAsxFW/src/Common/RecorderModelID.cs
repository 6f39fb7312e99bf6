namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// BIN ファイル用の録画機ID（DeviceSettingAssistant.GetRecorderModelIDForSetBin の値。0 は機種不明）
    /// </summary>
    public static class RecorderModelID
    {
        public const int Unknown = 0;
        public const int ND400 = 20000;
        public const int NV3 = 20001;

        /// <summary>他の版の機種（GetRecorderModelIDForSetBin が返さない値。製品の値ではない）</summary>
        public enum Models
        {
            SV300Rm = 20201,
            SV300MidRw,
            SV300Rl,
            SV300DlRd,
            SV300DlRdxb,
            SV300DlRln,
            SV300DlRlnxb,
            SV600Rheavy,
            SV600Rlarge,
            SV300ModelC,
            SV300MidR,
            SV300MidL,
        }
    }
}
