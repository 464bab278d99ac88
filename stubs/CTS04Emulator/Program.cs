// Starts the CTS04 stand-in: CTS04Emulator [--port N] [--gprs] [--meter host:port] [--cfg-version 13|14|15|16|116]
using System;
using System.Threading;

namespace CTS04Emulator
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = 5000;
            var emu = (CTS04Emulator)null;
            string meter = null, cfgVersion = null; bool gprs = false;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[++i]);
                else if (args[i] == "--gprs") gprs = true;
                else if (args[i] == "--meter") meter = args[++i];
                else if (args[i] == "--cfg-version") cfgVersion = args[++i];
            }
            emu = new CTS04Emulator(port) { Gprs = gprs, MeterEndpoint = meter };
            if (cfgVersion != null) emu.Plate[4] = cfgVersion;
            emu.Start();
            Console.WriteLine("CTS04 emulator on 127.0.0.1:" + emu.Port + " (passwords: user 1111, owner 2222, producer 3333)");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
