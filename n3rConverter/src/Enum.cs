namespace n3rConverter
{
    internal enum n3rPriority
    {
        None,
        RealTime,
        High,
        AboveNormal,
        Normal,
        BelowNormal,
        Idle,
    };

    /// <summary>
    /// Numbers mirror what RegAccessASM.Language returns, with NONE for an unknown or missing
    /// setting; keep both in step when adding a language.
    /// </summary>
    internal enum Lang
    {
        NONE = -1,
        /// <summary>
        /// カスタム
        /// </summary>
        Custom = 0,
        /// <summary>
        /// 日本語
        /// </summary>
        Japanese = 1,
        /// <summary>
        /// 英語
        /// </summary>
        English = 2,
        /// <summary>
        /// フランス語
        /// </summary>
        French = 3,
        /// <summary>
        /// ドイツ語
        /// </summary>
        German = 4,
        /// <summary>
        /// スペイン語
        /// </summary>
        Spanish = 5,
        /// <summary>
        /// イタリア語
        /// </summary>
        Italian = 6,
        /// <summary>
        /// ロシア語
        /// </summary>
        Russian = 7,
        /// <summary>
        /// タイ語
        /// </summary>
        Thai = 8,
        /// <summary>
        /// 中国語
        /// </summary>
        Chinese = 9,
    };

    internal enum ConvertFileCommand
    {
        Stop = 0,
        Start = 1,
    };

    internal enum ConvertFileEnd
    {
        NORMAL = 0,
        SAPARATE = 1,
        FORCE = 2,
    };
}
