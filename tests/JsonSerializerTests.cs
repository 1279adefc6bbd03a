/*
 * Exercises JsonSerializer through IFunctionSerializer: the demo's printed round trip, UTF-8
 * output rewound to the start, array input, and the error contract, where null or empty input
 * yields null and malformed JSON surfaces as NotImplementedException carrying Newtonsoft's parser
 * message.
 */
using System;
using System.IO;
using System.Text;
using BRARENEX.Serverless.Function.Common;
using DefaultNamespace;
using Xunit;

public class JsonSerializerTests
{
    private readonly IFunctionSerializer serializer = new JsonSerializer();

    private static Stream Utf8(string json) => new MemoryStream(Encoding.UTF8.GetBytes(json));

    [Fact]
    public void DemoPrintsTheRoundTrip()
    {
        var output = new StringWriter();
        var original = Console.Out;
        Console.SetOut(output);
        // Console is restored in finally so a throwing demo does not leave later tests writing
        // into this buffer.
        try { Demo.Main(new string[0]); }
        finally { Console.SetOut(original); }
        // RemoveEmptyEntries drops the empty piece after the final newline, leaving exactly the
        // two printed lines.
        var lines = output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(new[] { "{\"KetTest\":\"hello\"}", "json Deserialize KetTest=hello" }, lines);
    }

    [Fact]
    public void SerializeGivesUtf8JsonAtPositionZero()
    {
        var stream = serializer.Serialize(new Demo.TestJson("héllo"));
        Assert.Equal(0, stream.Position);
        Assert.Equal("{\"KetTest\":\"héllo\"}", new StreamReader(stream, Encoding.UTF8).ReadToEnd());
    }

    [Fact]
    public void DeserializeGivesBackSeveralItems()
    {
        var items = serializer.Deserialize<Demo.TestJson[]>(Utf8("[{\"KetTest\":\"a\"},{\"KetTest\":\"b\"}]"));
        Assert.Equal(new[] { "a", "b" }, Array.ConvertAll(items, item => item.KetTest));
    }

    [Fact]
    public void DeserializeErrorPaths()
    {
        Assert.Null(serializer.Deserialize<Demo.TestJson>(null));
        Assert.Null(serializer.Deserialize<Demo.TestJson>(new MemoryStream()));
        // Parsing the same truncated text directly gives the reference message the serializer must
        // pass through.
        var parserError = Assert.ThrowsAny<Newtonsoft.Json.JsonException>(() => Newtonsoft.Json.JsonConvert.DeserializeObject<Demo.TestJson>("{\"KetTest\":"));
        var ex = Assert.Throws<NotImplementedException>(() => serializer.Deserialize<Demo.TestJson>(Utf8("{\"KetTest\":")));
        Assert.Equal(parserError.Message, ex.Message);
    }
}
