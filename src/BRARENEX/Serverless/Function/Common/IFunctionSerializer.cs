/*
 * Declares generic conversion between typed values and streams, both directions.
 */
using System.IO;

namespace BRARENEX.Serverless.Function.Common
{
    public interface IFunctionSerializer
    {
        T Deserialize<T>(Stream ins);

        Stream Serialize<T>(T value);
    }
}
