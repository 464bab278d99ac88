/*
 * Loads object requests from a stream, a file path, or a zip, optionally password-protected, which
 * yields an array of request arrays.
 */
using System;
using SmartGas;
using System.IO;

namespace SmartGasSender
{
    public interface IRequestLoader
    {
        IObjBase[][] LoadRequestsFromZip(byte[] data, string pass = null);

        IObjBase[] LoadRequests(Stream data);

        IObjBase[] LoadRequests(String filePath);
    }
}
