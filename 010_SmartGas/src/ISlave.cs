/*
 * Builds a response byte array from an input stream.
 */
using System.IO;


namespace SmartGas
{
    public interface ISlave
    {
        byte[] PreapareResponse(Stream inData);
    }
}
