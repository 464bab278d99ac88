using System;
using System.Threading;
using EvmeLix;
using SmartGas;
using SmartGas.Objects;

namespace PulseDataAnalyzer
{
    /// <summary>
    /// Reads the magnetic sensor output (AK09970N_HandleStructOutput) from the device every delay
    /// ms while active and gives each reading out as PulseData, the raw counts multiplied by
    /// scale. A failed read gives out null.
    /// </summary>
    public class PulseDataReceiver : IPulseDataReceiver
    {
        private readonly SmartGasBase sg;
        private readonly double scale;
        private readonly int delay;
        private Thread thread;
        private volatile bool active;

        public event EventHandler<EventArgs<PulseData>> PulseDataArrived;

        public PulseDataReceiver(SmartGasBase sg, double scale, int delay)
        {
            this.sg = sg;
            this.scale = scale;
            this.delay = delay;
        }

        public bool IsActive { get { return active; } }

        public void Start()
        {
            if (active) return;
            active = true;
            thread = new Thread(Receive) { IsBackground = true, Name = "PulseDataReceiver" };
            thread.Start();
        }

        public void Stop()
        {
            active = false;
        }

        private void Receive()
        {
            var obj = (sg.ObjSet as CRS04ObjSet).CRS04TempGroup.AK09970N_HandleStructOutput;
            while (active)
            {
                PulseData data = null;
                try
                {
                    var res = sg.SmartGasSender.GetResponse(obj.PreapareGetRequest());
                    if (res != null && res.Length == 1 && res[0].Id == obj.Id && res[0].LastOperation == ObjErrorCode.OBJD_OK)
                    {
                        var v = obj.Value;
                        data = new PulseData { TimeStamp = DateTime.Now, FieldXmT = v.X * scale, FieldYmT = v.Y * scale, FieldZmT = v.Z * scale };
                    }
                }
                catch (Exception)
                {
                }
                if (!active) break;
                var h = PulseDataArrived;
                if (h != null) h(this, new EventArgs<PulseData>(data));
                Thread.Sleep(Math.Max(delay, 1));
            }
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
