namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// 設定画面から起動する設定エディタ(PropEditor)に渡す値
    /// </summary>
    public static class SettingWindowConstant
    {
        /// <summary>セキュリティモード ON（PropEditor の第1引数 "True"/"False"）</summary>
        public const string FLAG_ON_CLICK = "True";

        /// <summary>呼び出し元（運用画面）の識別子（PropEditor MainApp の KEY_PARAM_FROM_ASM）</summary>
        public const string CHANNEL_REC = "{BCE0956B-70FF-46FA-80D5-FCD602E7483A}";
    }
}
