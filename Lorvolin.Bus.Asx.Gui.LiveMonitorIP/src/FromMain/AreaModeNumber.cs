namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    /// <summary>
    /// 画面分割形態の番号（画面数、同じ画面数の別配置は 画面数×100＋配置番号）
    /// ImageAreaUC.GetScreenCount が返す値と同じ
    /// </summary>
    public enum AreaModeNumber : uint
    {
        /// <summary>2分割A</summary>
        TwoAMode = 201,
        /// <summary>2分割B</summary>
        TwoBMode = 202,
        /// <summary>3分割A</summary>
        ThreeAMode = 301,
        /// <summary>3分割B</summary>
        ThreeBMode = 302,
        /// <summary>3分割C</summary>
        ThreeCMode = 303,
        /// <summary>4分割</summary>
        FourMode = 4,
        /// <summary>4分割A</summary>
        FourAMode = 401,
        /// <summary>4分割B</summary>
        FourBMode = 402,
        /// <summary>4分割C</summary>
        FourCMode = 403,
        /// <summary>4分割D</summary>
        FourDMode = 404,
        /// <summary>4分割E</summary>
        FourEMode = 405,
        /// <summary>4分割M</summary>
        FourMMode = 406,
        /// <summary>5分割</summary>
        FiveMode = 5,
        /// <summary>6分割</summary>
        SixMode = 6,
        /// <summary>6分割A</summary>
        SixAMode = 601,
        /// <summary>6分割B</summary>
        SixBMode = 602,
        /// <summary>6分割C</summary>
        SixCMode = 603,
        /// <summary>7分割</summary>
        SevenMode = 7,
        /// <summary>7分割A</summary>
        SevenAMode = 701,
        /// <summary>9分割</summary>
        NineMode = 9,
        /// <summary>9分割（その他）</summary>
        NineEtcMode = 999,
        /// <summary>10分割</summary>
        TenMode = 10,
        /// <summary>13分割</summary>
        ThirteenMode = 13,
        /// <summary>16分割</summary>
        SixteenMode = 16,
        /// <summary>25分割</summary>
        TwentyFiveMode = 25,
        /// <summary>36分割</summary>
        ThirtySixMode = 36,
        /// <summary>49分割</summary>
        FortyNineMode = 49,
        /// <summary>64分割</summary>
        SixtyFourMode = 64,
    }
}
