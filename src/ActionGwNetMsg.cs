/*
 * Wraps calls into a native gateway library, each run on a pool thread through Task.Run so the
 * caller is not blocked. AllocateReq sends a serialized parameter set and gets back an action id.
 * ConsumeReq later fetches that action's body by id and rebuilds a JSON object. GwReqV2 does a
 * single JSON request and reply. AllocateReq and ConsumeReq work as a pair: ConsumeReq must be
 * given the message AllocateReq returned, since that message carries the action id and the
 * held-back tail of the body.
 */
using bstcs.Util;
using DataCollect.CCL;
using Newtonsoft.Json.Linq;
using System;
using System.Threading.Tasks;

namespace app
{
    public class ActionGwNetMsg
    {
        public class GwNameSpace
        {
            public const string Name_action_id = "action_id";
            public const string Name_body_left = "body_left";
        }

        public static async Task<BigParam> AllocateReq(IntPtr handle, int nMsgId, string strActionName, BigParam bigParam)
        {
            string strBody = bigParam.Dumps();

            string strBodyLeft = string.Empty;


            // Only the first 100 characters go to the gateway, and the rest is kept reversed in
            // the returned message. For example, a 130-character dump sends characters 0–99 and
            // stores characters 100–129 reversed. The tail is cut before strBody is shortened,
            // because the next line overwrites strBody.
            if (strBody.Length > 100)
            {
                strBodyLeft = strBody.Substring(100).ReverseStr();
                strBody = strBody.Substring(0, 100);
            }

            var nActionId = await Task.Run(() =>
            {
                GatewayCCL gatewayCCL = new GatewayCCL();
                return gatewayCCL.AllocateReq(strActionName, strBody);
            });

            BigParam asyncMsg = new BigParam();
            asyncMsg["opcode"] = strActionName;
            // Together with body_left, this id is what ConsumeReq reads back, so these keys must
            // match the ones it looks up.
            asyncMsg[GwNameSpace.Name_action_id] = nActionId;

            asyncMsg[GwNameSpace.Name_body_left] = strBodyLeft;

            return asyncMsg;
        }

        public static async Task<BigParam> ConsumeReq(BigParam msgResult)
        {
            int nSoftId = bstlib.AppSetting.GetRef().SoftId;
            int nActionId = msgResult.GetInt32Value(GwNameSpace.Name_action_id);
            string sBodyLeft = msgResult.GetStringValue(GwNameSpace.Name_body_left);
            string actionBody = "";

            await Task.Run(() =>
            {
                GatewayCCL gatewayCCL = new GatewayCCL();
                gatewayCCL.ConsumeReq(nSoftId, nActionId, ref actionBody);
            });

            // The gateway returns the body Base64-encoded, so it is decoded before the tail is
            // added.
            string strBody = Base64Ex.Decode(actionBody);

            if (sBodyLeft.IsTrue())
            {
                // The stored tail is reversed again to restore its order and is appended to the
                // decoded gateway body.
                strBody += sBodyLeft.ReverseStr();
            }

            BigParam retBigParam = new BigParam();
            retBigParam.JsonData = strBody.StrToJObject();

            return retBigParam;
        }

        // Gw网关请求
        public static async Task<JObject> GwReqV2(string strActionName, JObject jsnInput)
        {
            string strOutJson = string.Empty;

            await Task.Run(() =>
            {
                string strInJson = jsnInput.JObjectToStr();
                GatewayCCL gatewayCCL = new GatewayCCL();
                return gatewayCCL.GwReqV2(strActionName, strInJson, ref strOutJson);
            });

            // The gateway reply arrives Base64-encoded and is decoded before it is parsed as JSON.
            strOutJson = Base64Ex.Decode(strOutJson);
            return strOutJson.StrToJObject();
        }
    }



}
