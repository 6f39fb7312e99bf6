// Stand-in for ASM970.control.GUI.FMPanel.Genetec.Sdk.Entities.Entity (an entity of the Genetec SDK that the
// face-matching panel wraps, another product's): the operator client keeps a list of the linked server's entities.
using System;

namespace ASM970.control.GUI.FMPanel.Genetec.Sdk.Entities
{
    /// <summary>
    /// 連携サーバーのエンティティ
    /// </summary>
    public class Entity
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int LogicalId { get; set; }
    }
}
