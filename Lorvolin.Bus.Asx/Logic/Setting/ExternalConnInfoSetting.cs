/*
 * Reads and writes one ExternalConnInfoSettingModel as a settings file under the machine-wide
 * application data folder. It works the same way as the access-log settings class: a path is fixed
 * once through RegistryMove, and each method passes through SettingFile's 0/-1 result.
 */
using System;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 外部アプリケーションアクセス設定（施工設定ファイル）
    /// </summary>
    public class ExternalConnInfoSetting
    {
        /// <summary>施工設定ファイル</summary>
        private static readonly string FILE_PATH = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
            + RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300\\setting\\ExternalConnInfo.xml", "\\garsaVik\\ASM300\\setting\\ExternalConnInfo.xml");

        /// <summary>
        /// 外部アプリケーションアクセス設定情報を施工設定ファイルに書き込む
        /// </summary>
        /// <param name="externalModel">設定値</param>
        /// <returns>0:正常 -1:異常</returns>
        public int SetExternalConnectionInfo(ExternalConnInfoSettingModel externalModel)
        {
            // The path was fixed when the type was first used, so writes within one process always
            // go to the same file.
            return SettingFile<ExternalConnInfoSettingModel>.Write(FILE_PATH, externalModel);
        }

        /// <summary>
        /// 外部アプリケーションアクセス設定情報を施工設定ファイルから読み込む（ファイルがなければ既定値）
        /// </summary>
        /// <param name="externalModel">設定値</param>
        /// <returns>0:正常 -1:異常</returns>
        public int GetExternalConnectionInfo(out ExternalConnInfoSettingModel externalModel)
        {
            // The out value comes straight from SettingFile.Read, so test for 0 before trusting
            // it.
            return SettingFile<ExternalConnInfoSettingModel>.Read(FILE_PATH, out externalModel);
        }
    }
}
