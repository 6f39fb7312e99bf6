/*
 * Reads and writes one ExternalAccessLogModel as a settings file under the machine-wide
 * application data folder. Both methods hand the work to SettingFile and return its 0/-1 status
 * unchanged. The file path is built once from two candidate relative paths chosen through
 * RegistryMove.
 */
using System;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 外部アプリケーションアクセス制御ログ設定（施工設定ファイル）
    /// </summary>
    public class ExternalAccessLog
    {
        /// <summary>施工設定ファイル</summary>
        private static readonly string FILE_PATH = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
            + RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300\\setting\\ExternalAccessLog.xml", "\\garsaVik\\ASM300\\setting\\ExternalAccessLog.xml");

        /// <summary>
        /// 外部アプリケーションアクセス制御ログ設定情報を書き込む
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int SetExternalAccessLog(ExternalAccessLogModel externalModel)
        {
            // FILE_PATH is static readonly, so it is worked out once for the process and every
            // call writes the same file.
            return SettingFile<ExternalAccessLogModel>.Write(FILE_PATH, externalModel);
        }

        /// <summary>
        /// 外部アプリケーションアクセス制御ログ設定情報を読み込む（ファイルがなければ既定値）
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetExternalAccessLog(out ExternalAccessLogModel externalModel)
        {
            // Check the return code before using the out model, because it is whatever
            // SettingFile.Read supplied.
            return SettingFile<ExternalAccessLogModel>.Read(FILE_PATH, out externalModel);
        }
    }
}
