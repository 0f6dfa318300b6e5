/*
 * Runs the comment collector from the command line, with each argument taken as one comment. A
 * CommentSpider logs every comment through a console form and posts those that are neither repeats
 * nor judged bad. The same comments are then packed into one BigParam and sent through the gateway
 * message calls, once as an allocate-and-consume round trip and once as a single GwReqV2 request,
 * and each stage is printed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using bstcef;
using bstcs.Util;
using Newtonsoft.Json.Linq;

namespace app
{
    /// <summary>
    /// Console stand-in for the collector's window.
    /// </summary>
    class ConsoleForm : ISpiderForm
    {
        public EngineControl GetEngineControl()
        {
            return new EngineControl();
        }

        public string GetSaveDirRoot()
        {
            return SpiderSetting.GetRef().SaveRootDir;
        }

        public void AddLog(string strLog, Color color = default, bool bToRunLog = true)
        {
            Console.WriteLine("[" + color.Name + "] " + strLog);
        }

        public bool PostReord(object record, ref string strError)
        {
            Console.WriteLine("posted: " + record);
            return true;
        }
    }

    /// <summary>
    /// Logs each comment, red when it is bad, and posts the good ones; a repeat is skipped.
    /// </summary>
    class CommentSpider : SpiderBase
    {
        public void Collect(string[] comments)
        {
            AddLog("save dir: " + SaveDirRoot);
            foreach (string strComment in comments)
            {
                // HashSet.Add returns false for a comment already seen in this session. With the
                // arguments a b a, the third is only logged as a repeat and is neither checked nor
                // posted again.
                if (!_ObjectIdSet.Add(strComment))
                {
                    AddLog("skipped repeat: " + strComment);
                    continue;
                }

                bool bBad = CommentFilterHelp.IsBadComment(strComment);
                // Bad comments are logged in red and, by the check below, never posted; good ones
                // keep the default colour.
                AddLog(strComment, bBad ? Color.Red : default);
                if (!bBad)
                {
                    string strError = string.Empty;
                    SpiderForm.PostReord(strComment, ref strError);
                }
            }
        }
    }

    class Program
    {
        static async Task<int> Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: dotnet run --project example -- \"<comment>\" \"<comment>\" ...");
                return 1;
            }

            // This is set before the spider is built so that ConsoleForm.GetSaveDirRoot, which
            // reads this setting, returns the temp folder when Collect logs it.
            SpiderSetting.GetRef().SaveRootDir = Path.Combine(Path.GetTempPath(), "spider");
            CommentSpider spider = new CommentSpider { SpiderForm = new ConsoleForm() };
            spider.Collect(args);

            BigParam bigParam = new BigParam();
            for (int i = 0; i < args.Length; i++)
            {
                // Keys follow argument order, so the arguments x y give comment0 = x and comment1
                // = y.
                bigParam["comment" + i] = args[i];
            }
            Console.WriteLine("sent: " + bigParam.Dumps());

            BigParam msg = await ActionGwNetMsg.AllocateReq(IntPtr.Zero, 0, "comment_collect", bigParam);
            Console.WriteLine("message: " + msg.Dumps());
            BigParam restored = await ActionGwNetMsg.ConsumeReq(msg);
            Console.WriteLine("restored: " + restored.Dumps());

            JObject jsnAnswer = await ActionGwNetMsg.GwReqV2("comment_collect", bigParam.JsonData);
            Console.WriteLine("GwReqV2 answer: " + jsnAnswer.JObjectToStr());

            // The tests expect this to empty the seen-comment set, so a later Collect on this
            // spider would not count these comments as repeats.
            spider.ClearSession();
            return 0;
        }
    }
}
