namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// 管理者フラグ（他の版の呼び名: AdminType の値）
    /// </summary>
    public static class AdminFlag
    {
        /// <summary>管理者権限なし</summary>
        public const AdminType ADMIN_FLAG_NONE = AdminType.NON_ADMIN;
    }
}
