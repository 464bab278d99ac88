// Stand-in for the MultiInfo SOAP SMS gateway: an HTTP listener on 127.0.0.1 that answers the
// SOAP calls of 007's client (SendSmsRaw, GetSms, ConfirmSms) for one login and password.
// SendSmsRaw stores the message and hands it to Sent (where a simulated meter takes it);
// Enqueue puts an incoming message (a meter's answer) in the queue that GetSms reads, oldest
// first, each once; ConfirmSms removes it. JoinNetwork puts the gateway into the SMS network of
// the GSM modem stand-ins (stubs/ModemStandIn) under the service's number: sent messages go to
// their addressee there, and SMS to that number come in for GetSms.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace MultiInfoStandIn
{
    public class Gateway : IDisposable
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Mi = "http://www.multiinfo.plus.pl";

        public class Sms
        {
            public long Id;
            public string Originator, Destination, Data;
            public int DataType, Dcs;
            public DateTime Enqueued;
            public bool HandedOut;
        }

        readonly HttpListener listener = new HttpListener();
        readonly string login, password;
        long lastId;
        /// <summary>Messages waiting for GetSms (until confirmed)</summary>
        public readonly List<Sms> Incoming = new List<Sms>();
        /// <summary>Messages taken by SendSmsRaw</summary>
        public readonly List<Sms> Outgoing = new List<Sms>();
        /// <summary>Raised for each message taken by SendSmsRaw</summary>
        public event Action<Sms> Sent;
        public string Url { get; private set; }

        public Gateway(int port, string login, string password)
        {
            this.login = login;
            this.password = password;
            Url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Url);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); }
                    catch (Exception) { break; }
                    ThreadPool.QueueUserWorkItem(w => Serve(ctx));
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>An incoming message from originator to the service's number; data in hex when binary</summary>
        public long Enqueue(string originator, string destination, string data, bool binary)
        {
            lock (Incoming)
            {
                var sms = new Sms { Id = ++lastId, Originator = originator, Destination = destination, Data = data,
                    DataType = binary ? 2 : 1, Enqueued = DateTime.Now };
                Incoming.Add(sms);
                Monitor.PulseAll(Incoming);
                return sms.Id;
            }
        }

        public void JoinNetwork(string number)
        {
            ModemStandIn.Network.Join(number, sms => Enqueue(sms.From, number, BitConverter.ToString(sms.Ud).Replace("-", ""), (sms.Dcs & 0x0C) == 4));
            Sent += sms => ModemStandIn.Network.Send(new ModemStandIn.Sms { From = number, To = sms.Destination, Dcs = (byte)sms.Dcs,
                Udl = sms.Data.Length / 2, Ud = Enumerable.Range(0, sms.Data.Length / 2).Select(i => Convert.ToByte(sms.Data.Substring(i * 2, 2), 16)).ToArray() });
        }

        void Serve(HttpListenerContext ctx)
        {
            XElement result;
            int status = 200;
            try
            {
                var call = XDocument.Load(ctx.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                Func<string, string> arg = n => (string)call.Element(Mi + n);
                if (arg("login") != login || arg("password") != password)
                    throw new InvalidOperationException("Błędny login lub hasło");
                result = new XElement(Mi + (call.Name.LocalName + "Response"));
                switch (call.Name.LocalName)
                {
                    case "SendSmsRaw":
                        var s = call.Element(Mi + "sms");
                        var sms = new Sms { Destination = (string)s.Element(Mi + "Destination"), Data = (string)s.Element(Mi + "Data"),
                            Dcs = (int)s.Element(Mi + "Dcs"), Enqueued = DateTime.Now };
                        lock (Incoming)
                            sms.Id = ++lastId;
                        lock (Outgoing)
                            Outgoing.Add(sms);
                        result.Add(new XElement(Mi + "SendSmsRawResult", sms.Id));
                        Sent?.Invoke(sms);
                        break;
                    case "GetSms":
                        var next = Take(int.Parse(arg("timeout")), bool.Parse(arg("waitForSms")));
                        if (next != null)
                            result.Add(new XElement(Mi + "GetSmsResult",
                                new XElement(Mi + "Id", next.Id), new XElement(Mi + "Originator", next.Originator),
                                new XElement(Mi + "Destination", next.Destination), new XElement(Mi + "DataType", next.DataType),
                                new XElement(Mi + "Data", next.Data),
                                new XElement(Mi + "EnqueueDate", next.Enqueued.ToString("yyMMddHHmmssffff", CultureInfo.InvariantCulture))));
                        if (next != null && bool.Parse(arg("markAsRead")))
                            Confirm(next.Id);
                        break;
                    case "ConfirmSms":
                        Confirm(long.Parse(arg("smsId")));
                        break;
                    default:
                        throw new InvalidOperationException("Nieznana metoda " + call.Name.LocalName);
                }
            }
            catch (Exception e)
            {
                status = 500;
                result = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", e.Message));
            }
            var body = Encoding.UTF8.GetBytes(new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap),
                new XElement(Soap + "Body", result))).ToString(SaveOptions.DisableFormatting));
            try
            {
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "text/xml; charset=utf-8";
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
            catch (Exception)
            {
                // the caller went away, or the gateway was stopped while it waited for an SMS
            }
        }

        /// <summary>The oldest message not handed out yet, waiting up to timeout ms for one</summary>
        Sms Take(int timeout, bool wait)
        {
            var until = DateTime.Now.AddMilliseconds(wait ? timeout : 0);
            lock (Incoming)
                while (true)
                {
                    var sms = Incoming.FirstOrDefault(m => !m.HandedOut);
                    if (sms != null)
                    {
                        sms.HandedOut = true;
                        return sms;
                    }
                    var left = until - DateTime.Now;
                    if (left <= TimeSpan.Zero)
                        return null;
                    Monitor.Wait(Incoming, left);
                }
        }

        void Confirm(long id)
        {
            lock (Incoming)
                Incoming.RemoveAll(m => m.Id == id);
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
