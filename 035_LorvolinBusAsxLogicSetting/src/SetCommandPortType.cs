namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 録画機の機種（BIN ファイル用の録画機ID、DeviceSettingAssistant.GetRecorderModelIDForSetBin の値）。
    /// NONE/ND400/NX300/NX400/NX310 はその値、ほかは他の版の機種で値は製品の値ではない
    /// </summary>
    public enum SetCommandPortType
    {
        NONE = 0,
        ND400 = 20000,
        NX400 = 20011,
        NX300 = 20013,
        NX310 = 20019,
        NX610 = 20101,
        NX620,
        NX800,
        NX300_2,
        NX4_300,
        NX5_300,
        WJ_ND400,
        NX4_300_V1,
        NX4_300_V2,
        NX4_4M_NA,
        NX2_600_4M,
        NX2_600_4M_V2,
        NX300PLUS,
        NX300PLUS_V1,
        ASE40,
        ASE100,
        ASE400,
        ASE800,
    }
}
