namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// ユーザーのデータモデルの値定義
    /// </summary>
    public class OrgaUserDataModel
    {
        /// <summary>
        /// 管理者フラグ（UserDataModel.AdminFlag）の値
        /// </summary>
        public enum AdminValues
        {
            /// <summary>管理者</summary>
            Admin = 1,
        }
    }
}
