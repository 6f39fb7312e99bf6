namespace Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.SearchConditionControl.Properties
{
    /// <summary>
    /// 検索条件コントロールの文言(条件演算子の表示)
    /// </summary>
    public static class Resources
    {
        /// <summary>等しい</summary>
        public static string STR_EQUAL { get { return "="; } }

        /// <summary>等しくない</summary>
        public static string STR_NOT_EQUAL { get { return "≠"; } }

        /// <summary>より小さい</summary>
        public static string STR_LESS { get { return "<"; } }

        /// <summary>以下</summary>
        public static string STR_LESS_EQUAL { get { return "≦"; } }

        /// <summary>より大きい</summary>
        public static string STR_GREATER { get { return ">"; } }

        /// <summary>以上</summary>
        public static string STR_GREATER_EQUAL { get { return "≧"; } }
    }
}
