// Stand-in for the maker's bstcs.Util library: string and JSON helpers, Base64Ex and BigParam,
// with only the members the library calls.
using System;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace bstcs.Util
{
    public static class StringEx
    {
        public static string ReverseStr(this string strText)
        {
            char[] chars = strText.ToCharArray();
            Array.Reverse(chars);
            return new string(chars);
        }

        public static bool IsTrue(this string strText)
        {
            return !string.IsNullOrEmpty(strText);
        }

        public static JObject StrToJObject(this string strJson)
        {
            return JObject.Parse(strJson);
        }

        public static string JObjectToStr(this JObject jsnObject)
        {
            return jsnObject.ToString(Formatting.None);
        }
    }

    public static class Base64Ex
    {
        public static string Decode(string strBase64)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(strBase64));
        }
    }

    /// <summary>
    /// A parameter set held as one JSON object.
    /// </summary>
    public class BigParam
    {
        public JObject JsonData { get; set; } = new JObject();

        public object this[string strKey]
        {
            set
            {
                JsonData[strKey] = JToken.FromObject(value);
            }
        }

        public string Dumps()
        {
            return JsonData.JObjectToStr();
        }

        public int GetInt32Value(string strKey)
        {
            return JsonData.Value<int>(strKey);
        }

        public string GetStringValue(string strKey)
        {
            return JsonData.Value<string>(strKey);
        }
    }
}
