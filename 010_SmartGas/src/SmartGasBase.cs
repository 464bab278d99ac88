/*
 * Wires a communication channel into a layered stack: the datagram sender and receiver feed a
 * SendController and ReceiveController, those feed a packet layer, and the packet layer feeds one
 * master device shared by two object senders. One sender works on ObjSet and the other on a
 * deep-cloned isolated copy. The constructor must run first, because it sets the object sets,
 * masters, factories and ack settings that Connect reads. Connect builds the stack and Disconnect
 * tears it down and unhooks its events, while sent and received traffic is recorded into Packets
 * and Datagrams under one shared lock.
 */
using System;
using System.Collections.ObjectModel;
using SmartGas.DatagramLayer.Datagrams;
using SmartGas.PacketLayer;
using SmartGas.Objects;
using System.Threading;
using EvmeLix;
using NLog;
using System.IO;
using System.ComponentModel;

using SmartGasSender;
using SmartGasMaster;

namespace SmartGas
{
  public class SmartGasBase:NotificationBase,IActiveConnection, INotifyPropertyChanged, IDisposable
  {
    public bool ServiceMode { get; set; }

    /// <summary>
    /// Static, so one target is shared by every instance; the getter creates it on first access.
    /// </summary>
    static RenbeRa.Logger.LimitedMemoryTarget _loggerTarget;

    public static RenbeRa.Logger.LimitedMemoryTarget LoggerTarget
    {
      get {
        if (_loggerTarget == null) {
          _loggerTarget = new RenbeRa.Logger.LimitedMemoryTarget();
          // Added to NLog's configuration, or no log event ever reaches LogWritten.
          var cfg = NLog.LogManager.Configuration ?? new NLog.Config.LoggingConfiguration();
          // Reassigning Configuration below makes NLog apply the new rule to loggers that already
          // exist.
          cfg.AddRuleForAllLevels(_loggerTarget);
          NLog.LogManager.Configuration = cfg;
        }
        return _loggerTarget;
      }
    }

    /// <summary>
    /// Both histories are written from the event handlers below and read through Packets and
    /// Datagrams, all under lockObj.
    /// </summary>
    ObservableCollection<ObjArgs> packets = new ObservableCollection<ObjArgs>();
    ObservableCollection<DatagramArgs> datagrams = new ObservableCollection<DatagramArgs>();
    ObservableCollection<IObjBase> reqestsToSend = new ObservableCollection<IObjBase>();
    object lockObj = new object();

    /// <summary>
    /// Sent and received datagrams go into the same list, so it holds both directions in the order
    /// the events fired.
    /// </summary>
    void datagramSender_DatagramSent(object sender, DatagramArgs e)
    {
      lock (lockObj) {
        datagrams.Add(e);
      }
    }

    void datagramReceiver_DatagramReceived(object sender, DatagramArgs e)
    {
      lock (lockObj) {
        datagrams.Add(e);
      }
    }

    void SgMaster_ResponseArrived(object sender, ObjArgs e)
    {
      lock (lockObj) {
        packets.Add(e);
      }
    }

    void SendCtrl_PacketSent(object sender, DatagramsArgs e)
    {
      lock (lockObj) {
        // Sent packets are rebuilt from their datagrams through PacketFact and tagged Dir.Sent;
        // responses from the master arrive already as ObjArgs.
        packets.Add(PacketRepoHelper.GetFromDatagrmsArgs(e, PacketFact, Dir.Sent));
      }
    }

    /// <summary>
    /// Defaults to 65535, so no limit applies until a caller sets one.
    /// </summary>
    ushort m_MaxRequestsInPacket = UInt16.MaxValue;

    /// <summary>
    /// Used when sending requests  to  device on Master side
    /// </summary>
    public ushort MaxRequestsInPacket
    {
      get { 
        return m_MaxRequestsInPacket; }
      // Pushes the value into whichever senders exist; Connect copies it again into freshly built
      // senders, so a value set before connecting still applies.
      set {
        if (SmartGasSender != null) {
          SmartGasSender.MaxRequestsPerPacket = value;
        }
        if (SmartGasSenderIsolated != null) {
          SmartGasSenderIsolated.MaxRequestsPerPacket = value;
        }
        m_MaxRequestsInPacket = value; 
        OnPropertyChanged("MaxRequestsInPacket");      
      }
    }

    public ObservableCollection<IObjBase> RequestsToSend
    {
      get { return reqestsToSend; }
      set { 
        reqestsToSend = value;
       OnPropertyChanged("RequestsToSend"); 
      }
    }


    public ObservableCollection<ObjArgs> Packets
    {
      get { 
        // The lock covers only fetching the reference; a caller enumerating the collection does so
        // outside the lock.
        lock (lockObj) {
          return packets; 
        }
      }      
    }

    public ObservableCollection<DatagramArgs> Datagrams
    {
      get {
        lock (lockObj) {
          return datagrams;
        }  
      }
    }

    DateTime _connectionTime;
    public DateTime ConnectionTime
    { get { return _connectionTime; } private set { _connectionTime = value; OnPropertyChanged("ConnectionTime"); } }

    public BusyService BusyService {
      get; private set;
    } = new BusyService();

    /// <summary>
    /// One instance is passed to the SendController and both senders on every Connect, so it
    /// survives reconnects.
    /// </summary>
    public ManualResetEvent StopEvent {
      get;
      private set;
    } = new ManualResetEvent(false);

    

    /// <summary>
    /// Connect subscribes the delegate this event holds at that moment, so only handlers added
    /// before Connect are forwarded from the senders.
    /// </summary>
    public event EventHandler<EventArgs<uint>> WrongIV;

    public void Connect(DatagramsCommunication lr, Func<bool> toDo = null)
    {
      // The link's channel becomes the active connection, which is opened below.
      if (lr.Comm != null) {
        // Setting ActiveConnection also replaces the keep-alive worker for the new channel.
        ActiveConnection = lr.Comm;
      }
      DatagramReceiver = lr.DatagramReceiver;
      DatagramSender = lr.DatagramSender;
      // The receiver may be null, but the sender is dereferenced unconditionally, so lr must
      // supply one.
      if (DatagramReceiver != null) {
        DatagramReceiver.DatagramReceived += datagramReceiver_DatagramReceived;
      }
      DatagramSender.DatagramSent += datagramSender_DatagramSent;
      // Copied before any layer is created so the packet layer uses this link's datagram policy.
      FactoryDtg.DatagramCreationPolicy = lr.DatagramCreationPolicy;
      bool b = true;
      // With no channel there is no port to open, so b stays true and the link runs on the given
      // sender and receiver alone.
      if (comm != null) {
        b = comm.Open();
      }
      if (b) {
        // The AckWaiter listens on the same receiver so acknowledgements for sent packets can be
        // matched.
        SendCtrl = new SendController(DatagramSender, new AckWaiter(DatagramReceiver), AckSettings, StopEvent);

        RcvCtrl = new ReceiveController(DatagramSender, DatagramReceiver);

        SendCtrl.PacketSent += SendCtrl_PacketSent;

        PacketLayer = new LayerBasedOnDatagrams<IPacket>(FactoryDtg, SendCtrl, RcvCtrl, PacketFact);

        // Detaching the previous master's handler keeps a reconnect from recording each response
        // twice.
        if (SgMaster != null) {
          SgMaster.ResponseArrived -= SgMaster_ResponseArrived;          
        }
        SgMaster = new SmartGasMasterDevice(PacketLayer);
        SgMaster.ResponseArrived += SgMaster_ResponseArrived;

        // Both senders share SgMaster and its packet layer; they differ only in the IMaster, one
        // bound to ObjSet and one to the isolated copy.
        SmartGasSender = new SmartGasObjSender(SgMaster, Master, StopEvent, TimeoutRetriesCfg, DatagramReceiver);
        SmartGasSenderIsolated = new SmartGasObjSender(SgMaster, MasterIsolated, StopEvent, TimeoutRetriesCfg, DatagramReceiver);
        SmartGasSender.WrongIV += WrongIV;
        SmartGasSenderIsolated.WrongIV += WrongIV;
        SmartGasSender.MaxRequestsPerPacket = MaxRequestsInPacket;
        SmartGasSenderIsolated.MaxRequestsPerPacket = MaxRequestsInPacket;
        
        // Rollback path: it unhooks and disposes what was just built but leaves DatagramSender,
        // DatagramReceiver and ActiveConnection assigned.
        if (toDo!=null && !toDo()) {
          if (comm != null) {
            comm.Close();
          }
          SmartGasSender.WrongIV -= WrongIV;
          SmartGasSenderIsolated.WrongIV -= WrongIV;
          DatagramSender.DatagramSent -= datagramSender_DatagramSent;
          if (DatagramReceiver != null) {
            DatagramReceiver.DatagramReceived -= datagramReceiver_DatagramReceived;
          }
          PacketLayer.Dispose();
          SendCtrl.PacketSent -= SendCtrl_PacketSent;
          SendCtrl.Dispose();
          RcvCtrl.Dispose();
          SgMaster.ResponseArrived -= SgMaster_ResponseArrived;
          SgMaster.Dispose();
          SgMaster = null;
          SmartGasSender.Dispose();
          SmartGasSender = null;
          SmartGasSenderIsolated.Dispose();
          SmartGasSenderIsolated = null;
          PacketLayer = null;
          RcvCtrl = null;
          SendCtrl = null;
          return;
        }
        // Raises Connected before ConnectionTime is set below, so Connected handlers still see the
        // previous time.
        IsConnected = true;

        if (comm != null) {
          logger.Info(string.Format("Otworzono port komunikacyjny  {0} {1} ", FactoryDtg.DatagramCreationPolicy.ToString(), comm.Info));
        }
       

        ConnectionTime = DateTime.Now;

        logger.Info(string.Format("Komunikacja: {0} Receiver: {1} Sender: {2} ", FactoryDtg.DatagramCreationPolicy.ToString(),

          (DatagramReceiver != null ? DatagramReceiver.ToString() : ""),

          DatagramSender.ToString()));
      }
      else {
        // Reached only when comm.Open returned false, which implies comm is not null here.
        logger.Info("Brak polaczenia " + comm.Info);
      }
    }

    StdObjSet m_ObjSetIsolated = null;
    /// <summary>
    /// Cloned lazily from ObjSet; the constructor touches this right after ObjSet is set, so the
    /// copy reflects ObjSet at construction and is not refreshed later.
    /// </summary>
    public StdObjSet ObjSetIsolated
    {
      get {
        if (m_ObjSetIsolated == null) {
          m_ObjSetIsolated = EvmeLix.SerializerHelpers.DeepClone(ObjSet);
        }
        
        return m_ObjSetIsolated;
      }
    }

    /// <summary>
    /// Does nothing unless connected; BeforeDisconnect is raised while the stack is still intact.
    /// </summary>
    public void Disconnect()
    {
      if (IsConnected == true) {
        if (BeforeDisconnect != null) {
          BeforeDisconnect(this, EventArgs.Empty);
        }
        if (comm != null) {
          try {
            comm.Dispose();                  
          } catch (Exception) {
            comm.Close();          
          }          
          // Clearing ActiveConnection stops the keep-alive worker only if it is busy.
          ActiveConnection = null;
        }
        SmartGasSender.WrongIV -= WrongIV;
        SmartGasSenderIsolated.WrongIV -= WrongIV;

        
        DatagramSender.DatagramSent -= datagramSender_DatagramSent;
        // The packet layer is disposed before the datagram sender and receiver it was built on.
        PacketLayer.Dispose();
        // Unlike the rollback in Connect, the sender and receiver are disposed and cleared here,
        // so the next Connect must supply new ones in lr.
        DatagramSender.Dispose();
        DatagramSender = null;
        if (DatagramReceiver != null) {
          DatagramReceiver.DatagramReceived -= datagramReceiver_DatagramReceived;
          DatagramReceiver.Dispose();
          DatagramReceiver = null;
        }
        SendCtrl.PacketSent -= SendCtrl_PacketSent;
        SendCtrl.Dispose();
        RcvCtrl.Dispose();
        if (SgMaster != null) {
          SgMaster.ResponseArrived -= SgMaster_ResponseArrived;
          SgMaster.Dispose();
          SgMaster = null;
        }
        SmartGasSender.Dispose();
        SmartGasSender = null;
        SmartGasSenderIsolated.Dispose();
        SmartGasSenderIsolated = null;
        IsConnected = false;
        logger.Info(string.Format("Zamknieto port komunikacyjny "));
        // default(DateTime) marks that no connection is open.
        ConnectionTime = default(DateTime);
        PacketLayer = null;
        RcvCtrl = null;
        SendCtrl = null;
      }
    }

    /// <summary>
    /// Terminated is raised even if there was no connection to close.
    /// </summary>
    public void Terminate()
    {
          Disconnect();
          if (Terminated != null) {
            Terminated(this, EventArgs.Empty);
          }
    }

    public event EventHandler Terminated;
    public event EventHandler BeforeDisconnect;

    private bool _isConnected;
    public bool IsConnected 
    {
      get
      { return _isConnected; }
      // PropertyChanged fires on every assignment, but Connected fires only when the new value is
      // true.
      private set
      { _isConnected = value;
        if (_isConnected) {
          if (Connected != null) {
            Connected(this, EventArgs.Empty);
          }
        }
        OnPropertyChanged("IsConnected");
      }
    }

    public event EventHandler Connected;

    DatagramFactoryBase _factoryDtg;
    public DatagramFactoryBase FactoryDtg
    {
      get { return _factoryDtg; }
      private set { _factoryDtg = value; }
    }

    AckSettings _ackSettings;
    public AckSettings AckSettings
    {
      get
      { return _ackSettings; }
      private set
      { _ackSettings = value; OnPropertyChanged("AckSettings"); }
    }

    AckSettings _TimeoutRetriesCfg;
    public AckSettings TimeoutRetriesCfg
    {
      get
      { return _TimeoutRetriesCfg; }
      private set
      { _TimeoutRetriesCfg = value; OnPropertyChanged("TimeoutRetriesCfg"); }
    }

    PacketCreator _packetFact;
    public PacketCreator PacketFact
    {
      get { return _packetFact; }
      private set { _packetFact = value; }
    }

    IDatagramReceiver _datagramReceiver;
    public IDatagramReceiver DatagramReceiver
    {
      get { return _datagramReceiver; }
      private set
      { _datagramReceiver = value;  OnPropertyChanged("DatagramReceiver");  }
    }

    IDatagramSender _datagramSender;
    public IDatagramSender DatagramSender
    {
      get { return _datagramSender; }
      private set 
      { _datagramSender = value;                 
        OnPropertyChanged("DatagramSender");
      }
    }

    ISendController _sendCtrl;
    public ISendController SendCtrl
    {
      get
      { return _sendCtrl; }
      private set
      { _sendCtrl = value; OnPropertyChanged("SendCtrl"); }
    }

    IReceiveController _rcvCtrl;
    public IReceiveController RcvCtrl
    {
      get
      { return _rcvCtrl; }
      private set
      { _rcvCtrl = value; OnPropertyChanged("RcvCtrl"); }
    }

    ITransferLayer<IPacket> _packetLayer;
    public ITransferLayer<IPacket> PacketLayer
    {
      get
      { return _packetLayer; }
      private set
      { _packetLayer = value; OnPropertyChanged("PacketLayer"); }
    }

    SmartGasMasterDevice _sgMaster;
    public SmartGasMasterDevice SgMaster
    {
      get
      { return _sgMaster; }
      private set
      { _sgMaster = value; OnPropertyChanged("SgMaster");  }
    }

    IMaster _master;
    public IMaster Master
    {
      get { return _master; }
      private set { _master = value; OnPropertyChanged("Master"); }
    }

    IMaster _masterIsolated;
    public IMaster MasterIsolated
    {
      get { return _masterIsolated; }
      private set { _masterIsolated = value; OnPropertyChanged("MasterIsolated"); }
    }

    ObjectLayer _objRespL;
    public ObjectLayer ObjRespL
    {
      get { return _objRespL; }
      private set { _objRespL = value; OnPropertyChanged("ObjRespL"); }
    }

    StdObjSet _objSet;
    public StdObjSet ObjSet
    {
      get { return _objSet; }
      private set { _objSet = value; OnPropertyChanged("ObjSet"); }
    }

    /// <summary>
    /// Unlike ObjSetIsolated, each call returns a new independent clone of the current ObjSet.
    /// </summary>
    public StdObjSet GetDeepCopyObjSet()
    {
      return EvmeLix.SerializerHelpers.DeepClone(_objSet);
    }

    static Logger logger = LogManager.GetCurrentClassLogger();
    
    /// <summary>
    /// Does not call Disconnect; it stops keep-alive, disposes the clock, empties both histories
    /// and drops the object sets.
    /// </summary>
    public void Dispose()
    {
      if (keepAliveComm != null) {
        keepAliveComm.Stop();
      }      
      if (SmartClock != null) {
        SmartClock.Dispose();
      }
      if (Packets != null) {
        Packets.Clear();
      }
      if (Datagrams != null) {
        Datagrams.Clear();
      }
      ObjSet = null;
      m_ObjSetIsolated = null;
      BusyService.Dispose();
    }

    SmartGasObjSender smartGasSenderIsolated;
    public SmartGasObjSender SmartGasSenderIsolated
    {
      get { return smartGasSenderIsolated; }
      private set {
        smartGasSenderIsolated = value;
        OnPropertyChanged("SmartGasSenderIsolated");
      }
    }
    SmartGasObjSender smartGasSender;
    public SmartGasObjSender SmartGasSender
    {
      get { return smartGasSender; }
      private set { 
        smartGasSender = value;
        OnPropertyChanged("SmartGasSender");
      }
    }

    bool m_IsMaster;

    public bool IsMaster
    {
      get { return m_IsMaster; }
      // PacketFact must already be set; the constructor assigns it before setting IsMaster.
      set
      {
        m_IsMaster = value;
        if (value == true) {
          PacketFact.Direction = true;
        }
        else {
          PacketFact.Direction = false;
        }
        OnPropertyChanged("IsMaster");
      }
    }

    SmartGasTimeNotification m_SmartClock;
    public SmartGasTimeNotification SmartClock
    {
      get { 
        if (m_SmartClock == null) {
          // Bound to ObjSet's clock group on first access and not rebuilt afterwards.
          m_SmartClock = new SmartGasTimeNotification(this.ObjSet.ClockObjGroup);
        }
        return m_SmartClock; }
    }

    bool keepAlive;

    public bool KeepAliveActive
    {
      get { return keepAlive; }
      // With no channel yet the flag is only stored; ActiveConnection reads it later and starts
      // the new keep-alive worker then.
      set
      {
        keepAlive = value;
        if (KeepAliveActive && keepAliveComm != null) {
          keepAliveComm.Start();
        }
        if (!KeepAliveActive && keepAliveComm != null) {
          keepAliveComm.Stop();
        }
        OnPropertyChanged("KeepAliveActive");
      }
    }

    CommunicationKeepAlive keepAliveComm;

    ICommunication comm;
    public ICommunication ActiveConnection 
    {
      get { return comm; }
      set
      { //wylaczenie komniacji keepalive
        // An old worker that is not busy is replaced without being stopped.
        if (keepAliveComm != null && keepAliveComm.IsBusy) {
          keepAliveComm.Stop();
          keepAliveComm = null;
        }
        comm = value;
        if (comm != null) {
          // Each new channel gets its own keep-alive worker with a 30-second interval.
          keepAliveComm = new CommunicationKeepAlive(comm, TimeSpan.FromSeconds(30), null);
          if (KeepAliveActive == true) {
            keepAliveComm.Start();
          }
        }
        OnPropertyChanged("ActiveConnection");
      }
    }

    public bool UseSmartGasObjToKeepAlive
    {
      get;
      set;
    }

    /// <summary>
    /// Returns a new array of fifteen objects on each read; ObjSet must be a CRS04ObjSet, otherwise
    /// the as-cast yields null and building the array throws.
    /// </summary>
    public Obj[] DeviceNamePlate
    {
      get
      {
        return new Obj[] {ObjSet.InfoObjGroup.SERIAL_NBR,ObjSet.InfoObjGroup.STANDARD_PARAMETER_LIST_VERSION,
          ObjSet.InfoObjGroup.DEVICE_TYPE_NAME,ObjSet.InfoObjGroup.FIRMWARE_VERSION,ObjSet.InfoObjGroup.HARDWARE_VERSION,
          ObjSet.DiagnosticsObjGroup.BATTERY_LEVEL,ObjSet.ModemObjGroup.GSM_QUALITY,(ObjSet as CRS04ObjSet).CRS04TempGroup.MAGNETICSENSOR_CURRENTLYWORKGASMETER,
          ObjSet.CountersUsageObjGroup.UNITS,ObjSet.CountersUsageObjGroup.VOLUME,ObjSet.CountersUsageObjGroup.ENERGY,ObjSet.ClockObjGroup.CLOCK,
          ObjSet.ClockObjGroup.TIME_ZONE_OFFSET,ObjSet.ClockObjGroup.TIME_ZONE_OFFSET_WINTER,ObjSet.ClockObjGroup.TIME_ZONE_OFFSET_SUMMER};
      }
    }

    /// <summary>
    /// Order matters: ObjSet must exist before ObjSetIsolated and the masters, and PacketFact
    /// before IsMaster.
    /// </summary>
    public SmartGasBase(bool isMaster = true, StdObjSet objSet = null, PacketCreator packetFactory = null)
    {
      if (objSet == null) {
        var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"SmartGasDefinitions.csv");
        // Definitions come from a CSV next to the application; the flag is true unless the UI
        // language is Polish, for example "en" gives true and "pl" gives false.
        ObjSet = ObjSetFactory.GetCRS04Set(new SmartGas.Objects.ObjDefinitions(path, System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower() != "pl")) as StdObjSet;
      }
      else {
        ObjSet = objSet;
      }
      ObjRespL = new ObjectLayer(true);
      Master = new MasterSmartGasStandardOBJs(ObjRespL, ObjSet);
      // Reading ObjSetIsolated here performs the deep clone immediately.
      MasterIsolated = new MasterSmartGasStandardOBJs(ObjRespL, ObjSetIsolated);
      // Connect later replaces this creation policy with the one carried by the link.
      this.FactoryDtg = new DatagramFactoryBase(DatagramCreationPolicy.SMS, 140);

      if (packetFactory == null) {
        PacketFact = new PacketCreator(null, 0u);
      }
      else {
        PacketFact = packetFactory;
      }
      IsMaster = isMaster;
      // Set after IsMaster, and applied to a caller-supplied factory as well.
      PacketFact.Seso = SESO.SC;

      // AckSettings goes to the SendController and TimeoutRetriesCfg to both object senders; both
      // start at a 10-second timeout.
      this.AckSettings = new AckSettings(TimeSpan.FromMilliseconds(10000), 1);

      this.TimeoutRetriesCfg = new AckSettings(TimeSpan.FromMilliseconds(10000), 1);
    }
  }
}
