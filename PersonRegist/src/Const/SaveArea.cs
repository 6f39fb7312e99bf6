/*
 * Holds one area's ID and name, as read from the area list reply.
 */
namespace PersonRegist.Const
{
    /// <summary>
    /// 入退管理のエリア情報
    /// </summary>
    public class SaveArea
    {
        public string area_id { get; set; }
        public string area_name { get; set; }
    }
}
