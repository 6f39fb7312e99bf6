namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Setting.Define
{
    /// <summary>
    /// 設定の定義
    /// </summary>
    public class AparamProperty
    {
        /// <summary>
        /// 利用者の操作権限(UserDataModel.AdminFlag の値。0 は管理者でない利用者: 構成を変更できない)
        /// </summary>
        public enum UserOperationAuthority
        {
            AUTHORITY_NO_ORDER = 0,
        }
    }
}
