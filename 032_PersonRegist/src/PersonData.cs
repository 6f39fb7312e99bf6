namespace PersonRegist
{
    /// <summary>
    /// 登録人物の情報
    /// </summary>
    public class PersonData
    {
        //照合情報ID（既存人物への顔追加時に指定）
        public string rt_alarm_matching_info_id { get; set; }
    }
}
