/*
 * Describes one spider: its names, its platform with home and login URLs, whether login is needed,
 * and its database table.
 */
namespace app
{
    public class SpiderConf
    {
        public bool NeedLogin { get; set; }
        public string SpiderName { get; set; }

        public string SpiderZName { get; set; }

        public string PlatName { get; set; }
        public string HomeUrl { get; set; }

        public string LoginUrl { get; set; }

        /// <summary>
        /// 在数据库中的表名
        /// </summary>
        public string TableName { get; set; }

        public string Remark { get; set; }
    }

}
