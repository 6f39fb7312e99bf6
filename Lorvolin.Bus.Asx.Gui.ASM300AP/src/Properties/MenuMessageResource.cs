/*
 * Exposes menu message strings as static properties but reads them through
 * SettingMessageResource's ResourceManager, so every key must exist in that resource set. Setting
 * Culture pins lookups to one culture. While it is null, GetString uses the current UI culture.
 * Each key is the property name spelled exactly.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Properties {
    /// <summary>
    /// メニューのメッセージ（文字列は SettingMessageResource.resx にある。MenuMessageResource.resx はない）
    /// </summary>
    public class MenuMessageResource {
        
        /// <summary>
        /// Shared by every getter below. It stays null until the Culture setter runs.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Internal, so other assemblies cannot create instances. All members are static anyway.
        /// </summary>
        internal MenuMessageResource() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Delegates to SettingMessageResource, so a key missing there makes the getter
                // return null.
                return SettingMessageResource.ResourceManager;
            }
        }
        
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Each access performs a fresh lookup. Nothing is cached in this class.
        /// </summary>
        public static string PLUGIN_REGIST_TAB_MENU_PLUGINRESOURCE {
            get {
                return ResourceManager.GetString("PLUGIN_REGIST_TAB_MENU_PLUGINRESOURCE", resourceCulture);
            }
        }

        public static string PLUGIN_REGIST_TAB_MENU_PLUGINRESOURCE_0001 {
            get {
                return ResourceManager.GetString("PLUGIN_REGIST_TAB_MENU_PLUGINRESOURCE_0001", resourceCulture);
            }
        }

        public static string PLUGIN_REGIST_TAB_MENU_PLUGINRESOURCE_0002 {
            get {
                return ResourceManager.GetString("PLUGIN_REGIST_TAB_MENU_PLUGINRESOURCE_0002", resourceCulture);
            }
        }

        public static string PLUGIN_REGIST_TAB_MENU_PLUGINRESOURCE_0003 {
            get {
                return ResourceManager.GetString("PLUGIN_REGIST_TAB_MENU_PLUGINRESOURCE_0003", resourceCulture);
            }
        }

        public static string PLUGIN_REGIST_TAB_MENU_PLUGINRESOURCE_0004 {
            get {
                return ResourceManager.GetString("PLUGIN_REGIST_TAB_MENU_PLUGINRESOURCE_0004", resourceCulture);
            }
        }
    }
}
