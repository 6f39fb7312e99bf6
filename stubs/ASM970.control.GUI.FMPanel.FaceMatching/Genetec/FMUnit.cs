// Stand-in for ASM970.control.GUI.FMPanel.Genetec.Sdk.Entities.FMUnit (Genetec SDK entity wrapped by the
// face-matching panel, another product's): a face-matching server and its cameras.
using System;
using System.Collections.Generic;

namespace ASM970.control.GUI.FMPanel.Genetec.Sdk.Entities
{
    /// <summary>
    /// 顔照合サーバー
    /// </summary>
    public class FMUnit : Entity
    {
        public string IPAddr { get; set; }
        public string Port { get; set; }
        public string KnowWhoServerName { get; set; }
        public bool EncryptionSupport { get; set; }
        public string EncryptionKey { get; set; }
        public int OperationMode { get; set; }
        public string ServerVersion { get; set; }
        public List<string> FMNodeList { get; set; }
        /// <summary>配下のカメラ</summary>
        public List<Guid> HierarchicalChildren { get; } = new List<Guid>();
    }
}
