namespace Lorvolin.Bus.Asx.FW.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// FW のリソース（Resources.resx）へのアクセサ。
    /// アクション名の文字列（Resources.resx）はリポジトリにないため、参照すると
    /// ResourceManager が MissingManifestResourceException を投げる（ActionIdConverter はそれを捕まえて置換しない）。
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        /// <summary>
        /// このクラスのリソースマネージャー
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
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
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>ACTION_ID_NAME_0004</summary>
        internal static string ACTION_ID_NAME_0004
        {
            get { return ResourceManager.GetString("ACTION_ID_NAME_0004", resourceCulture); }
        }

        /// <summary>ACTION_ID_NAME_0005</summary>
        internal static string ACTION_ID_NAME_0005
        {
            get { return ResourceManager.GetString("ACTION_ID_NAME_0005", resourceCulture); }
        }

        /// <summary>ACTION_ID_NAME_0006</summary>
        internal static string ACTION_ID_NAME_0006
        {
            get { return ResourceManager.GetString("ACTION_ID_NAME_0006", resourceCulture); }
        }

        /// <summary>ACTION_ID_NAME_0017</summary>
        internal static string ACTION_ID_NAME_0017
        {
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
    }
}
