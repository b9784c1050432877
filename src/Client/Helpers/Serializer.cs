/*
 * Converts objects to and from JSON strings with DataContractJsonSerializer, writing dictionaries
 * as plain JSON objects. Both directions return null instead of throwing, on null or blank input
 * and on any serialization failure; GetResponseObject in AccountsWebClient relies on this.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;

namespace Galsatix.AccountsApi.Client.Helpers
{
    public class Serializer
    {
        public static string Serialize<T>(T obj) where T : class
        {
            string json = null;
            if (obj == null)
                return json;

            try
            {
                // Uses the runtime type, so members declared on a derived class are written even
                // when T is a base type.
                DataContractJsonSerializer ser = new DataContractJsonSerializer(obj.GetType(), 
                    new DataContractJsonSerializerSettings { UseSimpleDictionaryFormat = true });

                using (MemoryStream ms = new MemoryStream())
                {
                    ser.WriteObject(ms, obj);
                    json = Encoding.Default.GetString(ms.ToArray());
                }

            }
            catch (Exception)
            {
            }

            return json;
        }

        public static T Deserialize<T>(string str) where T : class
        {
            T ret = null;

            if (string.IsNullOrWhiteSpace(str))
                return ret;

            try
            {
                byte[] bytes = Encoding.Default.GetBytes(str);
                MemoryStream ms = new MemoryStream(bytes, 0, bytes.Length);

                DataContractJsonSerializer d =
                    new DataContractJsonSerializer(typeof(T),
                        new DataContractJsonSerializerSettings { UseSimpleDictionaryFormat = true });

                // Stays null when ReadObject gives null or throws.
                ret = d.ReadObject(ms) as T;
            }
            catch (Exception) { }

            return ret;
        }
    }
}
