/*
 * Checks the gateway message calls, the comment filter, and SpiderBase's logging and session
 * clearing. Two nested helpers stand in for the form and a spider: TestForm records each log line
 * with its colour, and TestSpider hands the spider's log call and seen-id set to the tests.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using bstcef;
using bstcs.Util;
using Newtonsoft.Json.Linq;
using Xunit;

namespace app.Tests
{
    public class AppTests
    {
        class TestForm : ISpiderForm
        {
            /// <summary>
            /// Each AddLog call appends the text and the colour the form actually received, so
            /// tests can check what SpiderBase passes on.
            /// </summary>
            public List<(string, Color)> Logs = new List<(string, Color)>();

            public EngineControl GetEngineControl()
            {
                return new EngineControl();
            }

            public string GetSaveDirRoot()
            {
                return "";
            }

            public void AddLog(string strLog, Color color = default, bool bToRunLog = true)
            {
                Logs.Add((strLog, color));
            }

            public bool PostReord(object record, ref string strError)
            {
                return true;
            }
        }

        class TestSpider : SpiderBase
        {
            public void Log(string strLog, Color color = default)
            {
                AddLog(strLog, color);
            }

            public HashSet<string> ObjectIdSet => _ObjectIdSet;
        }

        [Theory]
        [InlineData(200, true)]
        [InlineData(20, false)]
        public async Task GatewayRoundTripRestoresBody(int nTextLength, bool bHasBodyLeft)
        {
            BigParam bigParam = new BigParam();
            // '好' is three bytes in UTF-8, so the comment is 600 bytes at length 200 and 60 bytes
            // at length 20; the test expects only the longer one to leave text in body_left.
            bigParam["comment"] = new string('好', nTextLength);
            bigParam["count"] = 3;

            BigParam msg = await ActionGwNetMsg.AllocateReq(System.IntPtr.Zero, 1, "comment_collect", bigParam);
            Assert.Equal("comment_collect", msg.GetStringValue("opcode"));
            Assert.True(msg.GetInt32Value("action_id") > 0);
            Assert.Equal(bHasBodyLeft, msg.GetStringValue("body_left").IsTrue());

            BigParam result = await ActionGwNetMsg.ConsumeReq(msg);
            // This compares dumped JSON strings, so the restored set must match the original in
            // both values and key order.
            Assert.Equal(bigParam.Dumps(), result.Dumps());
        }

        [Fact]
        public async Task GwReqV2ReturnsRequest()
        {
            JObject jsnInput = new JObject { ["comment"] = "好评", ["count"] = 2 };

            JObject jsnOutput = await ActionGwNetMsg.GwReqV2("comment_check", jsnInput);

            // The gateway answer is expected to equal the request, property for property.
            Assert.True(JToken.DeepEquals(jsnInput, jsnOutput));
        }

        [Fact]
        public void IsBadCommentFindsKeyword()
        {
            Assert.True(CommentFilterHelp.IsBadComment("东西是假货，要退货"));
            Assert.False(CommentFilterHelp.IsBadComment("质量很好，物流也快"));
        }

        [Fact]
        public void SpiderBaseLogsThroughFormAndClearsSession()
        {
            TestForm form = new TestForm();
            TestSpider spider = new TestSpider { SpiderForm = form };

            spider.Log("plain");
            spider.Log("bad", Color.Red);
            // The first call passes the default colour, yet the form is expected to receive
            // Color.Black, so SpiderBase is expected to replace an unset colour with black.
            Assert.Equal(new List<(string, Color)> { ("plain", Color.Black), ("bad", Color.Red) }, form.Logs);

            spider.ObjectIdSet.Add("id1");
            spider.ClearSession();
            Assert.Empty(spider.ObjectIdSet);
        }
    }
}
