/*
 * Provides a lazily created singleton that exposes the output folder for priority-service CSV
 * files. The path is the common application data folder joined with what
 * RegistryMove.FileMoveInstallPass returns for two candidate relative paths.
 */
using System;
using Lorvolin.Bus.Asx.FW.RegistryLib;

namespace Lorvolin.Bus.Asx.FW.Utility
{
    /// <summary>
    /// レポート種別の管理（優先サービスCSVの出力先）
    /// </summary>
    public class ReportTypeManager
    {
        private static object _syncRoot = new object();
        private static ReportTypeManager _instance;

        /// <summary>
        /// インスタンスを取得する
        /// </summary>
        public static ReportTypeManager Instance
        {
            get
            {
                // The null check runs before and again inside the lock, so only one instance is
                // created even when threads race on first use.
                if (_instance == null)
                {
                    lock (_syncRoot)
                    {
                        if (_instance == null)
                        {
                            _instance = new ReportTypeManager();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// 優先サービスCSVの出力先フォルダ
        /// </summary>
        public string PriorityPath
        {
            get
            {
                // Built again on each read rather than cached. The result has no trailing
                // separator.
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                    + RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300\\priority", "\\garsaVik\\ASM300\\priority");
            }
        }
    }
}
