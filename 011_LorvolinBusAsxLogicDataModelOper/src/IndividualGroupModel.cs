using System;
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// IndividualGroupModel
    /// </summary>
    [Serializable]
    public class IndividualGroupModel
    {
        public string GroupDetail { get; set; }
        public string GroupName { get; set; }
        public int GroupSeq { get; set; }
        public int Order { get; set; }
        public int ScreenCount { get; set; }
        public List<CameraGroupDataModel> CameraGroupData { get; set; } = new List<CameraGroupDataModel>();
        public int UserSeq { get; set; }
    }
}
