/*
 * Base for spiders. It keeps a per-session set of object ids and routes logging, the save root and
 * the browser engine through the ISpiderForm in SpiderForm, which must be set before those members
 * are used.
 */
using System.Collections.Generic;
using System.Drawing;
using bstcef;
using bstlib;
using Newtonsoft.Json.Linq;

namespace app
{
    public class SpiderBase
    {
        public JObject _task_setting_json = null;

        /// <summary>
        /// Ids seen in the current session; ClearSession empties it.
        /// </summary>
        protected HashSet<string> _ObjectIdSet = new HashSet<string>();

        public virtual void ClearSession()
        {
            _ObjectIdSet.Clear();
        }

        public void SetContinueButtonState(string collect_mode)
        {
        }

        public ISpiderForm SpiderForm { get; set; }

        public bool IsRuning { get; set; }

        protected EngineControl EngineControlObj
        {
            get
            {
                return SpiderForm.GetEngineControl();
            }
        }

        protected void AddLog(string strLog, Color color = default)
        {
            // When the caller omits the color, the log is written in black, and the form's own
            // default is used for bToRunLog.
            if (color == default(Color))
            {
                color = Color.Black;
            }

            SpiderForm.AddLog(strLog, color);
        }

        protected string SaveDirRoot
        {
            get
            {
                return SpiderForm.GetSaveDirRoot();
            }
        }

        protected string SessionDir { get; set; }
    }

}
