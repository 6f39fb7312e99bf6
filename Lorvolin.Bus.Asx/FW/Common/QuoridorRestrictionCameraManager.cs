/*
 * Keeps the names of camera models whose quoridortype is 1, read from CameraSettingManager when
 * the singleton is first used. It checks given model names against them as prefixes. IsQuoridor
 * separately tests whether a resolution value lies between 301 and 400.
 */
namespace Lorvolin.Bus.Asx.FW.Common
{
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    /// <summary>
    /// クオリダー制限対象カメラのリストを管理するクラス
    /// </summary>
    public class QuoridorRestrictionCameraManager
    {
        private static QuoridorRestrictionCameraManager _quoridorRestrictionInstance;
        private static object _syncRoot = new object();

        /// <summary>
        /// Used as a set: only the keys matter, and every value is null.
        /// </summary>
        private Dictionary<string, object> _quoridorRestrictionTable = new Dictionary<string, object>();

        private QuoridorRestrictionCameraManager()
        {
            Load();
        }

        /// <summary>
        /// インスタンスを返す
        /// </summary>
        public static QuoridorRestrictionCameraManager Instance
        {
            get
            {
                if (_quoridorRestrictionInstance == null)
                {
                    lock (_syncRoot)
                    {
                        if (_quoridorRestrictionInstance == null)
                        {
                            _quoridorRestrictionInstance = new QuoridorRestrictionCameraManager();
                        }
                    }
                }

                return _quoridorRestrictionInstance;
            }
        }

        /// <summary>
        /// クオリダー対象のカメラモデルを登録する
        /// </summary>
        public void Load()
        {
            // Dictionary.Add throws ArgumentException on a name already present, so two models
            // with the same name, or a second call to this public Load, make it throw.
            foreach(var model in CameraSettingManager.Instance.GetAllCameraModel())
            {
                if (model.quoridortype == 1)
                {
                    _quoridorRestrictionTable.Add(model.name, null);
                }
            }
        }
        /// <summary>
        /// Key名をカメラ名とし、クオリダー対象かを判定する
        /// </summary>
        /// <param name="modelName">カメラ名</param>
        /// <returns>対象時:True、非対象時:false</returns>
        public bool IsQuoridorRestrictionCamera(string modelName)
        {
            // A null name passes this check and then makes Regex.Replace throw
            // ArgumentNullException.
            if(modelName != string.Empty)
            {
                // 先頭の英字とハイフンを除去する
                modelName = Regex.Replace(modelName, @"^[a-zA-Z]+-", "");

                // Key値と一致を確認する
                foreach (string key in _quoridorRestrictionTable.Keys)
                {
                    // Each key is used unescaped as a regex prefix. For example, key "U21" matches
                    // "ABC-U2130" once it is stripped to "U2130", and a '.' in a key acts as a
                    // wildcard.
                    if (Regex.IsMatch(modelName, "^" + key))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 解像度がクオリダー対象の範囲(301～400)かを判定する
        /// </summary>
        /// <param name="resolution">解像度</param>
        /// <returns>対象時:True、非対象時:false</returns>
        public bool IsQuoridor(int resolution)
        {
            // Both ends are inclusive: 301 and 400 give true, while 300 and 401 give false.
            return resolution >= 301 && resolution <= 400;
        }
    }
}
