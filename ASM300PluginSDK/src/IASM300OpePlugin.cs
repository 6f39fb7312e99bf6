/*
 * Contract for a plugin that exposes only a parameterless Run entry point.
 */
using System.Windows;

#nullable enable
namespace ASM300PluginSDK
{
    #region Plugin Interface

    // プラグインのインターフェース
    public interface IASM300OpePlugin
    {
        void Run();
    }
    #endregion
}
