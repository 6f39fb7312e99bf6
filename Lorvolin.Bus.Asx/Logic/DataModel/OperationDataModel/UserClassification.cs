namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// ユーザー区分(UserDataModel.UserClassification の値)
    /// </summary>
    public static class UserClassification
    {
        /// <summary>通常ユーザー</summary>
        public const int User_Normal = 0;
    }
}
