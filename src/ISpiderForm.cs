using bstcef;
using Newtonsoft.Json.Linq;
using System.Drawing;

namespace app
{
    /// <summary>
    /// spider调用界面的接口
    /// </summary>
    public interface ISpiderForm
    {
        /// <summary>
        /// Returns the browser engine control of the window.
        /// </summary>
        EngineControl GetEngineControl();

        string GetSaveDirRoot();

        void AddLog(string strLog, Color color = default, bool bToRunLog = true);

        /// <summary>
        /// Returns whether the record was posted; strError carries the failure text.
        /// </summary>
        bool PostReord(object record, ref string strError);
    }
}
