/*
 * Turns a byte stream into a list of protocol objects and turns the list back into bytes.
 * InitBinary reads one header at a time and hands it to Init, which picks an object class from the
 * header's ID group, error flag and get flag and from whether the layer is a response, then lets
 * that object read its own body. GetBinary concatenates the objects' bytes. When parsing fails,
 * ObjActions is set to the objects read so far before the exception leaves, so a caller can still
 * answer them. ObjectLayerCreator builds layers with a fixed IsResponse flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using SmartGas;
using SmartGas.Common;
using NLog;
using SmartGas.Helpers;
using SmartGas.DatagramLayer.Datagrams;
namespace SmartGas {
	[Serializable () ]
	public class ObjectLayer : EvmeLix.NotificationBase, IBinary{
		public ObjectLayer(bool isResponse){
			IsResponse = isResponse;
			ObjActions = new IObjBase[0];
			
		}
		public bool IsResponse { get; private set; }
		/// <summary>
		/// Each assignment raises a change notification for ObjActions, including the partial
		/// assignments made when parsing fails.
		/// </summary>
		public IObjBase [] ObjActions {get{return objActions; }
												private set {
													objActions = value;
													OnPropertyChanged("ObjActions"); }}
		private IObjBase [] objActions;		
		#region IBinary Members

		public bool InitBinary(Stream inData){
			
				List<IObjBase> objs = new List<IObjBase>();
				// Each pass consumes one header and then one object body; any failure while
				// reading a body reaches this loop as UnexpectedPacketLength from Init.
				while(inData.Position<inData.Length){
					IObjHdr hdr = new ObjHeader();
					hdr.InitBinary(inData);
                    try
                    {
                        IObjBase obj = Init(hdr, inData);
                        if (obj != null)
                            objs.Add(obj);
                        else
                        {
                            // Publishes the objects parsed before this header, so the caller's
                            // NotFoundHandleProcedure handler can still answer them.
                            ObjActions = objs.Count > 0 ? objs.ToArray() : new IObjBase[0]; 
                            logger.Error(()=>hdr.ToString());
                            throw new NotFoundHandleProcedure(hdr);//:=HANDLER_NOT_FOUND;
                        }
                    }
                    catch (UnexpectedPacketLength ex)
                    {
                        logger.Error(ex.Message);
                        // Same partial publish before rethrowing, so PreapareResponse can answer
                        // the earlier objects and then append the error.
                        ObjActions = objs.Count > 0 ? objs.ToArray() : new IObjBase[0]; 
                        throw ex;
                    }
				}
			ObjActions = objs.Count>0?objs.ToArray():new IObjBase[0];
			return true;
		}
		private static Logger logger = LogManager.GetCurrentClassLogger();
		public virtual IObjBase Init(IObjHdr hdr, Stream inData){
			IObjBase obj=null;
			SmartObjectPool idGrp = hdr.Id.GetIDGroup();
			// On a response, an error flag in the header selects an error object: the table form
			// for ObjVar2B and the plain form for every other group.
			if(hdr.IsError && IsResponse && idGrp == SmartObjectPool.ObjVar2B)
				obj = new ObjTabResponseError();
			else
				if(hdr.IsError && IsResponse && idGrp != SmartObjectPool.ObjVar2B)
					obj = new ObjResponseError();
				else
					switch(idGrp){
						// A Reserved ID throws a plain Exception, which InitBinary does not catch,
						// so it leaves InitBinary without ObjActions being updated.
						case SmartObjectPool.Reserved:
							String err = "Not proper ID: "+hdr.Id.ToString("x3");
							logger.Error(err);
							throw new Exception(err);
						// For the fixed-size groups, a response to a get and a request to set
						// carry a value, while the other two cases carry only the header. The
						// value starts as a zero buffer of the group's size (1, 2, 3 or 4 bytes)
						// before InitBinary reads from the stream.
						case SmartObjectPool.Obj1B:
							if(IsResponse)
								if(hdr.IsGet)
									obj = new ObjMainData<ObjDataFixed>(hdr, new ObjDataFixed(1, new byte[]{0x00}));
								else
									obj = new ObjMainNoData(false, hdr.Id);
							else
								if(hdr.IsGet)
									obj = new ObjMainNoData(true, hdr.Id);
								else
									obj = new ObjMainData<ObjDataFixed>(hdr, new ObjDataFixed(1, new byte[]{0x00}));
							break;
						case SmartObjectPool.Obj2B:
							if(IsResponse)
								if(hdr.IsGet)
									obj = new ObjMainData<ObjDataFixed>(hdr, new ObjDataFixed(2, new byte[]{0x00, 00}));
								else
									obj = new ObjMainNoData(false, hdr.Id);
							else
								if(hdr.IsGet)
									obj = new ObjMainNoData(true, hdr.Id);
								else
									obj = new ObjMainData<ObjDataFixed>(hdr, new ObjDataFixed(2, new byte[]{0x00, 00}));
							break;
						case SmartObjectPool.Obj3B:
							if(IsResponse)
								if(hdr.IsGet)
									obj = new ObjMainData<ObjDataFixed>(hdr, new ObjDataFixed(3, new byte[]{0x00, 0x00, 0x00}));
								else
									obj = new ObjMainNoData(false, hdr.Id);
							else
								if(hdr.IsGet)
									obj = new ObjMainNoData(true, hdr.Id);
								else
									obj = new ObjMainData<ObjDataFixed>(hdr, new ObjDataFixed(3, new byte[]{0x00, 0x00, 0x00}));
							break;
						case SmartObjectPool.Obj4B:
							if(IsResponse)
								if(hdr.IsGet)
									obj = new ObjMainData<ObjDataFixed>(hdr, new ObjDataFixed(4, new byte[]{0x00, 0x00, 0x00, 0x00}));
								else
									obj = new ObjMainNoData(hdr.IsGet, hdr.Id);
							else
								if(hdr.IsGet)
									obj = new ObjMainNoData(hdr.IsGet, hdr.Id);
								else
									obj = new ObjMainData<ObjDataFixed>(hdr, new ObjDataFixed(4, new byte[]{0x00, 0x00, 0x00, 0x00}));
							break;
						// Same direction rule, with a variable-length payload that starts empty.
						case SmartObjectPool.ObjVar1B:
							if(IsResponse)
								if(hdr.IsGet)
									obj = new ObjMainData<ObjDataVar1B>(hdr, new ObjDataVar1B(new byte[0]));
								else
									obj = new ObjMainNoData(hdr.IsGet, hdr.Id);
							else
								if(hdr.IsGet)
									obj = new ObjMainNoData(hdr.IsGet, hdr.Id);
								else
									obj = new ObjMainData<ObjDataVar1B>(hdr, new ObjDataVar1B(new byte[0]));	
							break;
						// For tables, the data-carrying form is ObjTabData and the header-only
						// form is ObjTab, chosen by the same direction rule; selections and rows
						// start null.
						case SmartObjectPool.ObjVar2B:
							if(IsResponse){
								if(hdr.IsGet)
										obj = new ObjTabData(hdr.Id, hdr.IsGet, null, null, IsResponse);
								else
									obj = new ObjTab(hdr.Id, hdr.IsGet, null, IsResponse, false);
							}else{
								if(hdr.IsGet)
									obj = new ObjTab(hdr.Id, hdr.IsGet, null, IsResponse, false);
								else
									obj = new ObjTabData(hdr.Id, hdr.IsGet, null, null, IsResponse);
							}
							break;
					}
			// Remembers the position just after the header so that a failed body read can rewind
			// to it; any exception from the body read is reported as UnexpectedPacketLength for
			// this header.
			long curPos = inData.Position;
			try{
				(obj as IObjBinary).InitBinary(hdr, inData);
			}catch(Exception ex){
				logger.Error(ex.Message);
				inData.Position = curPos;
				throw new UnexpectedPacketLength(hdr);
			}
			return obj;
		}
		/// <summary>
		/// Concatenates the objects in ObjActions order; an empty layer yields an empty array.
		/// </summary>
		public byte[] GetBinary(){
			List<byte> res = new List<byte>();
			foreach (IObjBase obj in ObjActions)
				res.AddRange(obj.GetBinary());
			return res.ToArray();
		}
		#endregion
	}

	
	[Serializable()]
	public class ObjectLayerCreator : ICreator<ObjectLayer>{
		public bool IsResponse { get; set; }
		public ObjectLayerCreator(){
			
		}
		public ObjectLayerCreator(bool isResponse){
			IsResponse = isResponse;
		}
		#region IDatagramCreator Members

		/// <summary>
		/// Ignores data and returns an empty layer; Init is the parsing path.
		/// </summary>
		public ObjectLayer Create(byte[] data){
			return new ObjectLayer(IsResponse);
		}
		/// <summary>
		/// Parses a whole packet. Exceptions from InitBinary pass to the caller, and the stream is
		/// disposed either way.
		/// </summary>
		public ObjectLayer Init(byte[] rawPacket){
			ObjectLayer res = new ObjectLayer(IsResponse);
			using(MemoryStream mem = new MemoryStream(rawPacket)){
				res.InitBinary(mem);
				return res;
			}
		}
		#endregion
	}


}
