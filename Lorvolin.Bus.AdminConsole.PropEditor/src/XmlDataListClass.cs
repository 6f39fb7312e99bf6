using System.Collections.Generic;

namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// レコーダー情報リスト（EditorRecInfo.xml の内容）
    /// </summary>
    public class XmlDataListClass
    {
        /// <summary>レコーダー情報</summary>
        public List<XmlDataClass> XmlData_List = new List<XmlDataClass>();
    }
}
