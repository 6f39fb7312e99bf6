namespace PersonRegist
{
    /// <summary>
    /// 登録人物の情報
    /// </summary>
    public class PersonData
    {
        //照合情報ID（既存人物への顔追加時に指定）
        public string rt_alarm_matching_info_id { get; set; }
        //名前（新規人物の登録時）
        public string name { get; set; }
        //エリアID（入退管理のエリアがある時）
        public string area_id { get; set; }
    }
}
