namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// BasicProp: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class BasicProp
    {
        public const int MSG_ID_110212002 = 110212002;
        public const int MSG_ID_112700039 = 112700039;
        public const int MSG_ID_3011015 = 3011015;
        public const int MSG_ID_3011016 = 3011016;
    }
}
