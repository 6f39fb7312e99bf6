/*
 * Holds one equipment model: its catalog name, a version set from inside the assembly, and a
 * private copy of its string key/value information, read through GetInfo. Commands are described
 * by entries named "Command." plus a command name, whose value is a type name.
 * ContainsTypeCommandName checks for that entry, and NewTypeCommand resolves the type from this
 * class's own assembly and creates an instance. The integer constants mirror DBEquipmentType
 * values, so callers can compare stored equipment kinds as plain ints.
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// 機器種別（カタログ名と、その機種の情報（キーと値））
    /// </summary>
    public class EquipmentType
    {
        // 登録機器の種別（EquipmentModel.EquipmentType の値。DBEquipmentType と同じ）
        public const int Recorder = (int)Logic.Equipments.DBEquipmentType.Recorder;
        public const int Camera = (int)Logic.Equipments.DBEquipmentType.Camera;
        public const int NetworkMic = (int)Logic.Equipments.DBEquipmentType.NetworkMic;
        public const int Decoder = (int)Logic.Equipments.DBEquipmentType.Decoder;
        public const int SwitchingController = (int)Logic.Equipments.DBEquipmentType.SwitchingController;
        public const int VideoOutputHub = (int)Logic.Equipments.DBEquipmentType.VideoOutputHub;
        /// <summary>
        /// CAMERA and AlphaType.NW_CAMERA carry the same value as Camera, so any of them matches
        /// the same stored kind, but two of them can't be case labels in one switch.
        /// </summary>
        public const int CAMERA = Camera;

        /// <summary>他の版の呼び名（登録機器の種別）</summary>
        public static class AlphaType { public const int NW_CAMERA = Camera; }

        private readonly Dictionary<string, string> _info;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="catalogName">カタログ名</param>
        /// <param name="info">機種の情報</param>
        public EquipmentType(string catalogName, IDictionary<string, string> info)
        {
            CatalogName = catalogName;
            // The dictionary is copied, so later changes to the caller's dictionary don't reach
            // this instance. A null argument gives an empty set, which keeps GetInfo working.
            _info = info == null ? new Dictionary<string, string>() : new Dictionary<string, string>(info);
        }

        /// <summary>
        /// カタログ名
        /// </summary>
        public string CatalogName { get; private set; }

        /// <summary>
        /// バージョン（機種定義の Version）
        /// </summary>
        public string Version { get; internal set; }

        /// <summary>
        /// 機種の情報を取得する
        /// </summary>
        /// <param name="name">情報名</param>
        /// <returns>値（無い場合は空文字）</returns>
        public string GetInfo(string name)
        {
            string value;
            // A missing key gives an empty string, not null. A null name throws from TryGetValue.
            return _info.TryGetValue(name, out value) ? value : string.Empty;
        }

        /// <summary>
        /// 機種の情報（キーと値）
        /// </summary>
        public IDictionary<string, string> Infos
        {
            // Returns the internal dictionary itself, so edits made through it change what GetInfo
            // returns.
            get { return _info; }
        }

        /// <summary>
        /// 機種のコマンド（機種の情報"Command.名前"にクラス名）を持つか
        /// </summary>
        /// <param name="name">コマンド名</param>
        public bool ContainsTypeCommandName(string name)
        {
            // For name "Zoom" the key looked up is "Command.Zoom", and an empty value counts as
            // absent.
            return !string.IsNullOrEmpty(GetInfo(CommandPrefix + name));
        }

        /// <summary>
        /// 機種のコマンド（機種の情報"Command.名前"のクラス）を作成する
        /// </summary>
        /// <param name="name">コマンド名</param>
        /// <returns>コマンド（クラスの無い場合はnull）</returns>
        public object NewTypeCommand(string name)
        {
            // Assembly.GetType returns null when the name isn't found in this assembly, and then
            // the result is null. Activator.CreateInstance needs a parameterless constructor.
            Type commandType = ContainsTypeCommandName(name) ? typeof(EquipmentType).Assembly.GetType(GetInfo(CommandPrefix + name)) : null;
            return commandType == null ? null : Activator.CreateInstance(commandType);
        }

        /// <summary>
        /// 機種の映像コントロール（WebMedia ActiveX）を作成する
        /// </summary>
        /// <param name="type">映像コーデック方式(型番)</param>
        public object NewControl(string type)
        {
            return new Lorvolin.Bus.Asx.Logic.Equipments.Common.WebMediaActiveX();
        }

        /// <summary>
        /// コマンドのクラス名を持つ情報名の接頭辞
        /// </summary>
        private const string CommandPrefix = "Command.";

        public override string ToString()
        {
            return CatalogName;
        }
    }
}
