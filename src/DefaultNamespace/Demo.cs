/*
 * Round-trips a TestJson object through the serializer: it writes the object to a stream, prints
 * the stream's text, rewinds the stream, then reads the object back and prints its property.
 */
using System;
namespace DefaultNamespace
{
    public class Demo
    {
        public static void Main(string[] args)
        {
            var jsonSerializer = new BRARENEX.Serverless.Function.Common.JsonSerializer();
            var json = new TestJson("hello");
            //对象序列化
            var stream = jsonSerializer.Serialize(json);
            Console.WriteLine(new System.IO.StreamReader(stream).ReadToEnd());
            // Reading to the end leaves the stream at its end, so rewinding lets Deserialize start
            // from the first byte.
            stream.Position = 0;
            //反序列化
            var test = jsonSerializer.Deserialize<TestJson>(stream);
            if (test != null)
            {
                Console.WriteLine("json Deserialize KetTest={0}", test.KetTest);
            }
        }

        public class TestJson
        {
            public TestJson(string json)
            {
                KetTest = json;
            }

            public string KetTest { get; set; }
        }

    }
}
