// Stand-in for ASM970.control.GUI.FMPanel.Genetec.Sdk.Entities.Entity (an entity of the Genetec SDK that the
// face-matching panel wraps, another product's): the operator client keeps a list of the linked server's entities.
namespace ASM970.control.GUI.FMPanel.Genetec.Sdk.Entities
{
    /// <summary>
    /// 連携サーバーのエンティティ
    /// </summary>
    public class Entity
    {
    }
}
