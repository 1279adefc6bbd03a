/*
 * Converts objects to and from UTF-8 JSON streams using Json.NET.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Text;

namespace BRARENEX.Serverless.Function.Common
{
    public class JsonSerializer: IFunctionSerializer
    {

        public T Deserialize<T>(Stream ins)
        {
            try
            {
                string json = "";
                // A null or zero-length stream is not read, so json stays empty.
                if (ins != null && ins.Length > 0)
                {
                    byte[] bytes = new byte[ins.Length];
                    // With throwOnEndOfStream false, an early end of stream leaves the trailing
                    // bytes zero instead of throwing.
                    ins.ReadAtLeast(bytes, bytes.Length, false);
                    json = Encoding.UTF8.GetString(bytes);
                }

                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as NotImplementedException, keeping only the original
                // message.
                throw new NotImplementedException(ex.Message);
            }


        }

        public Stream Serialize<T>(T value)
        {
            try
            {
                string json = JsonConvert.SerializeObject(value);
                // The new MemoryStream starts at position 0, ready to read.
                return new MemoryStream(Encoding.UTF8.GetBytes(json));
            }
            catch (Exception ex)
            {
                throw new NotImplementedException(ex.Message);
            }

        }
    }
}
