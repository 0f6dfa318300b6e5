using System.Collections.Generic;

namespace app
{
    public class CommentFilterHelp
    {
        /// <summary>
        /// Flags a comment as negative if any keyword appears as a substring; matching is
        /// case-sensitive and ordinal.
        /// </summary>
        public static bool IsBadComment(string strComment)
        {
            List<string> keys = new List<string>() { "辣鸡", "不好", "坏的", "真的服了", "后悔", "缺", "不建议", "质量一般", "假货", "不检查",
                    "要退货","垃圾","骗","不是特别好","退货","太慢","差评","无语","失望","谴责"};

            // Returns at the first match, so keyword order affects only speed.
            foreach (string strKey in keys)
            {
                if (strComment.Contains(strKey))
                {
                    return true;
                }
            }

            return false;
        }

    }
}
