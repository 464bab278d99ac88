// Start of the MultiInfo gateway stand-in (see Gateway.cs):
// mono MultiInfoStandIn.exe [port=8781] [login=smartgas] [password=smartgas] [serviceNumber [PTY=NUMBER]...]
// With a service number the gateway joins the SMS network of the GSM modem stand-ins, and each
// PTY=NUMBER starts an SMS modem stand-in on that pty (e.g. the meter's: SmartGasMeter --sms).
// Each line "ORIGINATOR HEXDATA" typed on its input queues a binary SMS for GetSms, as if a
// device had sent it.
using System;
using System.Threading;

namespace MultiInfoStandIn
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8781;
            var gw = new Gateway(port, args.Length > 1 ? args[1] : "smartgas", args.Length > 2 ? args[2] : "smartgas");
            gw.Sent += sms => Console.WriteLine("SendSmsRaw {0} -> {1}: {2}", sms.Id, sms.Destination, sms.Data);
            gw.Start();
            if (args.Length > 3)
                gw.JoinNetwork(args[3]);
            for (int i = 4; i < args.Length; i++)
                ModemStandIn.Modem.StartSms(args[i]).IsBackground = true;
            Console.WriteLine("MultiInfo stand-in: " + gw.Url);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 2)
                    Console.WriteLine("GetSms: SMS {0} queued", gw.Enqueue(parts[0], "", parts[1], true));
            }
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
