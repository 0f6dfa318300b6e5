/*
 * Holds process-wide settings in one lazily created instance reached through GetRef. The protected
 * constructor leaves creation to GetRef and to subclasses.
 */
namespace app
{
    public class SpiderSetting
    {
        protected SpiderSetting()
        {
        }

        static SpiderSetting _instance = null;

        public static SpiderSetting GetRef()
        {
            if (_instance == null)
            {
                _instance = new SpiderSetting();
            }
            return _instance;
        }

        public string SaveRootDir { get; set; }

        public bool IsRuning { get; set; }
    }
}
