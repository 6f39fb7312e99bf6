/*
 * Holds the data shapes that SqlApplyOldDatabaseSetting uses: a public record of recorder, camera,
 * map and group strings, a private struct describing a column by name, value and type as strings,
 * and a static path to tableScheme.xml, built once from ConstantManager.GetApplicationXmlPath()
 * when the type is initialized.
 */
using System.ComponentModel;
using System;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    ///  <para>システム名称 : ASM300</para>
    ///	 <para>ファイル名 : SqlApplyOldDatabaseSetting.cs</para>
    ///  <para>概要 : データベースを最新バージョンに昇格する</para>
    /// </summary>
    public partial class SqlApplyOldDatabaseSetting : Component
    {
        #region クラス
        /// <summary>
        /// レコーダのカメラと装置の情報を保持するクラス。
        /// </summary>
        public class RecorderCameraInfo
        {
            /// <summary>
            /// Every field, ids included, is a public string that starts out null, and nothing in
            /// this class fills or checks them.
            /// </summary>
            public string recorderName;
            public string recorderCatalogName;
            public string recorderId;
            public string cameraName;
            public string cameraCatalogName;
            public string cameraId;
            public string mapName;
            public string groupName;
        }
        #endregion
        #region 定義体
        /// <summary>
        /// カラムを追加する処理で使用する構造体を定義する
        /// </summary>
        private struct AddColumnData
        {
            /// <summary>カラム名称を定義する</summary>
            public String columnName;
            /// <summary>カラムの値を定義する</summary>
            public String columnValue;
            /// <summary>カラムのデータ型を定義する</summary>
            public String columnType;
        }
        #endregion

        // ファイルパス
        private static string _xmlFilePath = ConstantManager.GetApplicationXmlPath() + "\\tableScheme.xml";
    }
}
