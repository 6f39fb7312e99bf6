namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// ログオンユーザーの権限(UserDataModel.AdminFlag の値)
    /// </summary>
    public enum LoginAuthority
    {
        /// <summary>操作権限のみ(管理者でない)</summary>
        OperationAuthority = 0,
    }
}
