namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// PropCommonMulti: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class PropCommonMulti
    {
        public static class ID
        {
            public const int NWCAM_MAKER_MODEL = 38001;
        }
    }
}
