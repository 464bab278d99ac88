using CyroLia.MultiInfoSMS;
using System;
using System.IO;
using System.Threading;

namespace SMSReceiver
{
    /// <summary>
    /// Start of the SMS service: takes SMS from the MultiInfo gateway, keeps them in the
    /// repository and prints the stored ones newer than lastId, then each new one, until Ctrl+C.
    /// SMSReceiver.exe login password serviceId certificate.p12 certificatePassword [lastId]
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            if (args.Length < 5)
            {
                Console.Error.WriteLine("Użycie: SMSReceiver login hasło idSerwisu certyfikat.p12 hasłoCertyfikatu [ostatnieId]");
                Environment.Exit(2);
            }
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            using (var receiver = new MultiInfoSMSRawReceiver(args[0], args[1], int.Parse(args[2]), File.ReadAllBytes(args[3]), args[4], true))
            using (var service = new SMSService(new SMSRepositoryTest(), receiver, args.Length > 5 ? long.Parse(args[5]) : -1))
            {
                service.SMSReceived += (s, e) => Console.WriteLine("{0:yyyy-MM-dd HH:mm:ss} [{1}] {2} -> {3} {4}: {5}",
                    e.TimeStamp, e.Id, e.Originator, e.Destination, e.IsBinary ? "bin" : "txt", e.Data);
                service.Start();
                receiver.Start();
                Console.WriteLine("Odbiór SMS uruchomiony (Ctrl+C kończy)");
                stop.WaitOne();
                service.Stop();
            }
        }
    }
}
