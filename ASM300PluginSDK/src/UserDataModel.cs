namespace ASM300PluginSDK
{
    /// <summary>
    /// ユーザー情報
    /// </summary>
    public class UserDataModel
    {
        /// <summary> ユーザー連番 </summary>
        public int UserSeq { get; set; }

        /// <summary> ユーザーID </summary>
        public string UserId { get; set; }

        /// <summary> 管理者権限 true:あり false:なし </summary>
        public bool AdminFlag { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public UserDataModel()
        {
        }
    }
}
