/*
 * Groups the integer property IDs for the HD600 DDNS settings under the nested ID class, as a
 * consecutive run from 28001 to 28005.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
    /// <summary>
    /// HD600 DDNS 設定のプロパティID
    /// </summary>
    public static class IdValues
    {
        public static class ID
        {
            public const int DDNS = 28001;
            public const int DDNS_Interval = 28002;
            public const int HostName = 28003;
            public const int UserName = 28004;
            public const int Password = 28005;
        }
    }
}
