/*
 * Ten values spread over four nested classes and numbered straight through from 45001 to 45010, so
 * no two classes share a value.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// PropRecND400: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class PropRecND400
    {
        public static class eCamCompress
        {
            public const int H264 = 45001;
            public const int JPEG2000 = 45002;
            public const int JPEG2000_2 = 45003;
            public const int MPEG4 = 45004;
            public const int MPEG4_2 = 45005;
        }

        public static class eCamModel
        {
            public const int ND250 = 45006;
        }

        /// <summary>
        /// On and Off here (45008, 45007) differ from those in eProgramAudio (45010, 45009), so
        /// test a value against the class it came from.
        /// </summary>
        public static class eMicOnOff
        {
            public const int Off = 45007;
            public const int On = 45008;
        }

        public static class eProgramAudio
        {
            public const int Off = 45009;
            public const int On = 45010;
        }
    }
}
