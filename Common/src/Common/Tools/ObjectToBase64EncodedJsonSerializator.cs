/*
 * Serializes any object to JSON, encodes it as UTF-8 and returns the bytes as a Base64 string.
 */
using System;
using System.Text;
using Newtonsoft.Json;

namespace Common.Tools
{
    public static class ObjectToBase64EncodedJsonSerializator
    {
        public static string Serialize(object value)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value)));
        }
    }
}
