/*
 * Defines constant property IDs for the network camera list, numbered one after another from 41001
 * in alphabetical order of name.
 */
namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 ネットワークカメラ登録一覧のプロパティID（1次元目がカメラ番号）
    /// </summary>
    public static class PropNWCamList
    {
        public static class ID
        {
            /// <summary>
            /// These IDs are plain integers, so if they are used in the same RecProperties store
            /// they must not coincide with other IDs such as the 33001 range or the PropRecKind
            /// ranges starting at 9001, 9201 and 9301.
            /// </summary>
            public const int NWCAM_LIST_CAMERATITLE = 41001;
            public const int NWCAM_LIST_ENTRY = 41002;
            public const int NWCAM_LIST_FRAME = 41003;
            public const int NWCAM_LIST_IFNO = 41004;
            public const int NWCAM_LIST_IP = 41005;
            public const int NWCAM_LIST_MAKERCODE = 41006;
            public const int NWCAM_LIST_MODEL = 41007;
            public const int NWCAM_LIST_MODELNAME = 41008;
            public const int NWCAM_LIST_NO = 41009;
            public const int NWCAM_LIST_PAIRING = 41010;
            public const int NWCAM_LIST_PORT = 41011;
            public const int NWCAM_LIST_PW = 41012;
            public const int NWCAM_LIST_QUALITY = 41013;
            public const int NWCAM_LIST_SIZE = 41014;
            public const int NWCAM_LIST_TIMEZONE = 41015;
            public const int NWCAM_LIST_USECOMPRESSION = 41016;
            public const int NWCAM_LIST_USER = 41017;
        }
    }
}
