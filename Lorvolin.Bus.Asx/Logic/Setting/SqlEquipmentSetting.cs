using System;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 機器設定のSQL（ユーザー設定の魚眼カメラ処理が処理の間だけ保持する）
    /// </summary>
    public class SqlEquipmentSetting : IDisposable
    {
        /// <summary>
        /// 破棄
        /// </summary>
        public void Dispose()
        {
        }
    }
}
