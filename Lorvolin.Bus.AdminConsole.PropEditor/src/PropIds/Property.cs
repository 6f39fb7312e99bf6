namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// Property: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class Property
    {
        public const int Prop_basic_buzzer = 46001;
        public const int Prop_basic_engine_time = 46002;
        public const int Prop_basic_language = 46003;
        public const int Prop_basic_last = 46004;
    }
}
