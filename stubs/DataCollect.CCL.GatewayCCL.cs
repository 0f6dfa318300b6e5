// Stand-in for DataCollect.CCL.GatewayCCL, the native gateway: the gateway server can't be had here,
// so the gateway's state is kept in the process. Bodies come back Base64-encoded, as from the gateway.
using System;
using System.Collections.Generic;
using System.Text;

namespace DataCollect.CCL
{
    public class GatewayCCL
    {
        static readonly Dictionary<int, string> _actionBodies = new Dictionary<int, string>();

        static int _lastActionId = 0;

        /// <summary>
        /// Stores the body under a new action id and returns that id.
        /// </summary>
        public int AllocateReq(string strActionName, string strBody)
        {
            lock (_actionBodies)
            {
                int nActionId = ++_lastActionId;
                _actionBodies[nActionId] = strBody;
                return nActionId;
            }
        }

        /// <summary>
        /// Hands back the body stored under the action id and forgets it; returns 0, or -1 when
        /// the id is unknown.
        /// </summary>
        public int ConsumeReq(int nSoftId, int nActionId, ref string strBody)
        {
            string strStored;
            lock (_actionBodies)
            {
                if (!_actionBodies.Remove(nActionId, out strStored))
                {
                    return -1;
                }
            }

            strBody = ToBase64(strStored);
            return 0;
        }

        /// <summary>
        /// Answers with the request itself.
        /// </summary>
        public int GwReqV2(string strActionName, string strInJson, ref string strOutJson)
        {
            strOutJson = ToBase64(strInJson);
            return 0;
        }

        static string ToBase64(string strText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(strText));
        }
    }
}
