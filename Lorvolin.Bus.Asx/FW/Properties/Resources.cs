/*
 * Each static property looks up one named string in the assembly's embedded Resources set through
 * a shared ResourceManager, using the Culture override if it is set. The manager is created on
 * first use and reused; the property values are not cached and are looked up on every read. The
 * ACTION_ID_NAME properties are internal, while the EXTERNAL_RECEIVE_ERROR_MESSAGE properties are
 * public. ExternalCommandAnalyzer formats 0046 with the rejected command text and 0012 with the
 * name of the parameter that failed.
 */
namespace Lorvolin.Bus.Asx.FW.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// FW のリソース（Resources.resx）へのアクセサ。
    /// アクション名の文字列（Resources.resx）はリポジトリにないため、参照すると
    /// ResourceManager が MissingManifestResourceException を投げる（ActionIdConverter はそれを捕まえて置換しない）。
    /// 007（AsmExternalRemoteObjectControl）が外部通知エラーの文言を読むため public。
    /// </summary>
    public class Resources
    {
        /// <summary>
        /// Null until a property is first read, then shared by every property.
        /// </summary>
        private static ResourceManager resourceMan;

        /// <summary>
        /// Null by default; GetString then uses the calling thread's CurrentUICulture, so two
        /// threads can get different languages.
        /// </summary>
        private static CultureInfo resourceCulture;

        /// <summary>
        /// このクラスのリソースマネージャー
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                // Created on first use; later reads return the same instance.
                if (resourceMan == null)
                {
                    // The base name must match the embedded resource name in the assembly that
                    // holds this class; renaming the namespace or the resx file without changing
                    // this string makes every lookup fail.
                    resourceMan = new ResourceManager("Lorvolin.Bus.Asx.FW.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// 参照に使うカルチャ（null はスレッドの UI カルチャ）
        /// </summary>
        internal static CultureInfo Culture
        {
            // Returns null unless this assembly has set a culture.
            get { return resourceCulture; }
            // Static, so a value set here changes the language of every later lookup on every
            // thread.
            set { resourceCulture = value; }
        }

        /// <summary>ACTION_ID_NAME_0004</summary>
        internal static string ACTION_ID_NAME_0004
        {
            // For a specific culture the lookup falls back step by step, for example ja-JP, then
            // ja, then the neutral resources.
            get { return ResourceManager.GetString("ACTION_ID_NAME_0004", resourceCulture); }
        }

        /// <summary>ACTION_ID_NAME_0005</summary>
        internal static string ACTION_ID_NAME_0005
        {
            // The literal must match the resx key exactly; IgnoreCase is left false, so the case
            // must match as well.
            get { return ResourceManager.GetString("ACTION_ID_NAME_0005", resourceCulture); }
        }

        /// <summary>ACTION_ID_NAME_0006</summary>
        internal static string ACTION_ID_NAME_0006
        {
            // Nothing is cached here, but ResourceManager keeps the resource sets it loaded, so
            // repeated reads do not load them again.
            get { return ResourceManager.GetString("ACTION_ID_NAME_0006", resourceCulture); }
        }

        /// <summary>ACTION_ID_NAME_0017</summary>
        internal static string ACTION_ID_NAME_0017
        {
            // Internal, so only code in this assembly can read it.
            get { return ResourceManager.GetString("ACTION_ID_NAME_0017", resourceCulture); }
        }

        /// <summary>ACTION_ID_NAME_0018</summary>
        internal static string ACTION_ID_NAME_0018
        {
            get { return ResourceManager.GetString("ACTION_ID_NAME_0018", resourceCulture); }
        }

        /// <summary>ACTION_ID_NAME_0023</summary>
        internal static string ACTION_ID_NAME_0023
        {
            get { return ResourceManager.GetString("ACTION_ID_NAME_0023", resourceCulture); }
        }

        /// <summary>ACTION_ID_NAME_0024</summary>
        internal static string ACTION_ID_NAME_0024
        {
            get { return ResourceManager.GetString("ACTION_ID_NAME_0024", resourceCulture); }
        }

        /// <summary>ACTION_ID_NAME_0025</summary>
        internal static string ACTION_ID_NAME_0025
        {
            get { return ResourceManager.GetString("ACTION_ID_NAME_0025", resourceCulture); }
        }

        /// <summary>ACTION_ID_NAME_0028</summary>
        internal static string ACTION_ID_NAME_0028
        {
            get { return ResourceManager.GetString("ACTION_ID_NAME_0028", resourceCulture); }
        }

        /// <summary>ACTION_ID_NAME_0110</summary>
        internal static string ACTION_ID_NAME_0110
        {
            get { return ResourceManager.GetString("ACTION_ID_NAME_0110", resourceCulture); }
        }

        /// <summary>ACTION_ID_NAME_0150</summary>
        internal static string ACTION_ID_NAME_0150
        {
            get { return ResourceManager.GetString("ACTION_ID_NAME_0150", resourceCulture); }
        }

        /// <summary>ACTION_ID_NAME_0161</summary>
        internal static string ACTION_ID_NAME_0161
        {
            get { return ResourceManager.GetString("ACTION_ID_NAME_0161", resourceCulture); }
        }

        /// <summary>ACTION_ID_NAME_0162</summary>
        internal static string ACTION_ID_NAME_0162
        {
            get { return ResourceManager.GetString("ACTION_ID_NAME_0162", resourceCulture); }
        }

        /// <summary>ACTION_ID_NAME_0180</summary>
        internal static string ACTION_ID_NAME_0180
        {
            get { return ResourceManager.GetString("ACTION_ID_NAME_0180", resourceCulture); }
        }

        /// <summary>ACTION_ID_NAME_1000</summary>
        internal static string ACTION_ID_NAME_1000
        {
            get { return ResourceManager.GetString("ACTION_ID_NAME_1000", resourceCulture); }
        }

        /// <summary>ACTION_ID_NAME_2000</summary>
        internal static string ACTION_ID_NAME_2000
        {
            get { return ResourceManager.GetString("ACTION_ID_NAME_2000", resourceCulture); }
        }

        /// <summary>ACTION_ID_NAME_0002_minus</summary>
        internal static string ACTION_ID_NAME_0002_minus
        {
            get { return ResourceManager.GetString("ACTION_ID_NAME_0002_minus", resourceCulture); }
        }

        /// <summary>ACTION_ID_NAME_0008_minus</summary>
        internal static string ACTION_ID_NAME_0008_minus
        {
            get { return ResourceManager.GetString("ACTION_ID_NAME_0008_minus", resourceCulture); }
        }

        /// <summary>ACTION_ID_NAME_ETC</summary>
        internal static string ACTION_ID_NAME_ETC
        {
            get { return ResourceManager.GetString("ACTION_ID_NAME_ETC", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0012</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0012
        {
            // ExternalCommandAnalyzer formats this with one argument, the parameter name such as
            // "GROUP", so the text may use only the placeholder {0}.
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0012", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0025</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0025
        {
            // Public, but ResourceManager and Culture are internal, so other assemblies cannot
            // pick the language and get the thread UI culture unless this assembly sets Culture.
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0025", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0026</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0026
        {
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0026", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0027</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0027
        {
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0027", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0028</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0028
        {
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0028", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0029</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0029
        {
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0029", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0030</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0030
        {
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0030", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0031</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0031
        {
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0031", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0032</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0032
        {
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0032", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0033</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0033
        {
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0033", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0034</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0034
        {
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0034", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0035</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0035
        {
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0035", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0036</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0036
        {
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0036", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0037</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0037
        {
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0037", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0038</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0038
        {
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0038", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0039</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0039
        {
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0039", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0040</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0040
        {
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0040", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0041</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0041
        {
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0041", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0042</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0042
        {
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0042", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0043</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0043
        {
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0043", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0044</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0044
        {
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0044", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0045</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0045
        {
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0045", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0046</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0046
        {
            // Formatted with the command text as sent, for example "FOO" from "FOO?GROUP=1", so
            // the text may use only {0}.
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0046", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0047</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0047
        {
            // Each read repeats the lookup, so a change to Culture between two reads can return
            // texts in different languages.
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0047", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0048</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0048
        {
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0048", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0049</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0049
        {
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0049", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0050</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0050
        {
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0050", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0051</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0051
        {
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0051", resourceCulture); }
        }

        /// <summary>EXTERNAL_RECEIVE_ERROR_MESSAGE_0052</summary>
        public static string EXTERNAL_RECEIVE_ERROR_MESSAGE_0052
        {
            // GetString returns null rather than throwing when a name is in no resource set of the
            // fallback chain.
            get { return ResourceManager.GetString("EXTERNAL_RECEIVE_ERROR_MESSAGE_0052", resourceCulture); }
        }
    }
}
