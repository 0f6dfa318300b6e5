// Stand-in for bstlib.AppSetting, the maker's process-wide settings: only the members the library
// calls.
namespace bstlib
{
    public class AppSetting
    {
        static AppSetting _instance = new AppSetting();

        public static AppSetting GetRef()
        {
            return _instance;
        }

        public int SoftId { get; set; }
    }
}
