/*
 * Implements the plug-in interface with fixed values: identity strings, a square icon path, its
 * own full type name as the main class, and no external CGIs. Each newWindow call builds a new
 * small WPF window titled with DisplayName and showing ProductName as its content.
 */
using System.Windows;

namespace ASM300PluginSDK.Example
{
    /// <summary>
    /// プラグインの例（SDKバージョン1: IASM300Plugin）
    /// ExamplePlugin.dll を運用クライアントの Plugin/&lt;ベンダー名&gt;/ に置くと、AddOnManager が一覧に載せる。
    /// 起動はプラグインのライセンスがあるときだけ（運用クライアントが確かめる）。
    /// </summary>
    public class ExamplePlugin : IASM300Plugin
    {
        public string Name => "ExamplePlugin";

        public string DisplayName => "Example plug-in";

        /// <summary>アイコン（四角のPathデータ）</summary>
        public string Data => "M0,0 L16,0 L16,16 L0,16 Z";

        public string MainClassName => typeof(ExamplePlugin).FullName;

        /// <summary>
        /// An empty array rather than null, so the property can always be enumerated.
        /// </summary>
        public string[] ExternalCGIs => new string[0];

        public string ProductName => "ASM300 example plug-in";

        public string ProductCode => "{6F1D2C8A-3B4E-4F5A-9C7D-1E2F3A4B5C6D}";

        public string VendorName => "Example";

        /// <summary>プラグインの画面</summary>
        public object newWindow()
        {
            return new Window { Title = DisplayName, Content = ProductName, Width = 320, Height = 120 };
        }
    }
}
