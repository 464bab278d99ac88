/*
 * Answers a request packet as a slave device. PreapareResponse parses the request through the
 * request ObjectLayer, passes each parsed object to HandleRequest, and checks the answers against
 * a byte budget of MaxBufferOut. An answer that does not fit becomes a 0x8007 error or, for a
 * multi-row table, is trimmed to the rows that fit. HandleRequest checks, in order, that the
 * object exists, read/write rights, access level, authorization and readiness, and only then
 * delegates to the matching object. If parsing stops early, the objects read so far are still
 * answered and an error for the failing header is appended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SmartGas;
using SmartGas.Objects;
using System.IO;
using SmartGas.DatagramLayer;
using SmartGas.Common;
using NLog;
using SmartGas.Helpers;
using System.Timers;
using SmartGas.DatagramLayer.Datagrams;
namespace SmartGas {
	public class SlaveSmartGas:ISlave{
		private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// When IsActive is false, HandleRequest skips all level and authorization checks.
        /// </summary>
        protected IAccessLvlActive accLvlActive;
        /// <summary>
        /// Supplies per-object minimum read and write levels, which are compared with
        /// accessLevel.Level.
        /// </summary>
        protected IAccessLevelService accLvlReadWrite;
		protected AccLvl accessLevel;
		ObjectLayer response, request;
        public ushort MaxBufferOut {get;set; }

		public SlaveSmartGas(ObjectLayer rqst, ObjectLayer rsp, IStdObjList objects, AccLvl aLvl, IAccessLevelService alSrvc,IAccessLvlActive aclAct, ushort buffOut){
            
            MaxBufferOut = buffOut;
			response = rsp;
			request = rqst;
			Objects = objects;
			accessLevel = aLvl;
			accLvlReadWrite = alSrvc;
			accLvlActive = aclAct;
		}


		#region ISlave Members

        protected IStdObjList Objects { get; private set; }
		public byte[] PreapareResponse(Stream inData){
			// Collects the output bytes; an empty array is returned when nothing was answered.
			List<byte> response = new List<byte>();
			try{
                // InitBinary refills request.ObjActions; on a parse failure it throws after
                // publishing the objects read so far, and the catch blocks below answer them.
                this.request.InitBinary(inData);
                List<IObjBase> responseObjs = new List<IObjBase>();
                // Remaining bytes. Each error is charged 4 bytes, and a table error is added even
                // past the limit, so this value may drop below zero.
                int leftBufferSize = MaxBufferOut;
                foreach (IObjBase reqObj in request.ObjActions)
                {
                    IObjBase respObj = HandleRequest(reqObj);
                    if (respObj != null)
                    {
                        if (leftBufferSize >= respObj.GetBinary().Length)
                        {
                            responseObjs.Add(respObj);
                            leftBufferSize -= respObj.GetBinary().Length;
                        }
                        else
                        {
                            // Over budget: table errors are kept, a multi-row ObjTabData is
                            // trimmed according to its selection kind, and any other answer
                            // becomes a 0x8007 error.
                            if (respObj is ObjTabResponseError)
                            {
                                responseObjs.Add(respObj);
                                leftBufferSize -= respObj.GetBinary().Length;
                            }
                            else
                                if (respObj is ObjTabData)
                                {
                                    ObjTabData objTabLarge = respObj as ObjTabData;
                                    // Trimming needs at least two rows; a single oversized row, or
                                    // no rows, ends in the 0x8007 error below.
                                    if (objTabLarge.DataRows != null && objTabLarge.DataRows.Length > 1)
                                    {
                                        TableOptions opt = new TableOptions(objTabLarge.Selections);
										// For a time range, the kept rows are a trailing run, and
										// StartTime is then rewritten to the time of the first
										// kept row.
										if (opt.Time != null) {
											List<byte []> rws = new List<byte[]>();
											// Rows are dropped from the front until the length
											// with the rows left fits, so the latest run of rows is
											// kept.
											int totalLength = respObj.GetBinary().Length;
											// Example: 10 header bytes, three 20-byte rows and a
											// budget of 50. The total starts at 70, so row one is
											// skipped and the total becomes 50; rows two and three
											// are kept. Because the total only falls, the kept
											// rows are always a contiguous tail.
											foreach(byte [] row in objTabLarge.DataRows){
												if(totalLength<=leftBufferSize)
													rws.Add(row);
												totalLength-=row.Length;
											}
											if (rws.Count > 0) {
												bool isTimeArrayUpdated = false;
												// With a column selection, the start time comes from
												// the stored table instead of the row bytes. The
												// first kept row sits at StopIdx - count + 1 of the
												// range Find matched (StopIdx 20 with 3 rows kept
												// gives 18), and its 1036 column is read as a
												// DateTime. The answer is accepted even when Find
												// returns null, leaving StartTime unchanged.
												if (opt.Columns != null){
													ObjTabList refObj = Objects.GetAllObj().FirstOrDefault(w => w.Id == objTabLarge.Header.Id) as ObjTabList;
													FoundIdxs res = refObj.Find(opt.Time.StartTime, opt.Time.StopTime);
													if (res != null){
														Obj [][] newSt = refObj.GetData((ushort)(res.StopIdx-rws.Count+1),(ushort)(res.StopIdx-rws.Count+1), new ushort[]{1036});
														opt.Time.StartTime = (newSt[0][0] as ObjVal<DateTime>).Value;
													}
													isTimeArrayUpdated = true;
												}else{
													// Without columns, the row bytes are decoded:
													// DataRows[Length - count] is the first row of the
													// kept tail. Its fields are read in ObjToSave order
													// until the 1036 column is reached, and that
													// column's raw seconds become StartTime. If the
													// table is not an ObjTabList or has no 1036 column,
													// the flag stays false and a 0x8007 error is sent.
													byte [] lastRow = objTabLarge.DataRows[objTabLarge.DataRows.Length-rws.Count];
													Obj objMatch = Objects.GetAllObj().FirstOrDefault(w=>w.Id == objTabLarge.Header.Id);
													if(objMatch is ObjTabList){
														ObjectLayer objLay = new ObjectLayer(true);
														if((objMatch as ObjTabList).ObjToSave.Any(z=>z.Id == 1036))
															using(MemoryStream mem = new MemoryStream(lastRow)){
																foreach(Obj obj in (objMatch as ObjTabList).ObjToSave){
																	// Earlier columns are parsed only to move mem
																	// forward to the next field.
																	IObjBase newObj = objLay.Init(new ObjHeader(true, obj.Id, false), mem);
																	if(obj.Id == 1036){
																		opt.Time.StartTime = newObj.ExtraData.GetTimeFromRawSeconds();
																		isTimeArrayUpdated = true;
																		break;
																	}
																}
															}
													}
												}
												// The deduction below uses the trimmed length,
												// because respObj and objTabLarge are the same
												// object.
												if(isTimeArrayUpdated){
													objTabLarge.DataRows = rws.ToArray();
													responseObjs.Add(objTabLarge);
													leftBufferSize -= respObj.GetBinary().Length;
												}else{
													responseObjs.Add(new ObjTabResponseError(respObj.Header.Id, (respObj as ObjTab).Selections, 0x8007, respObj.Header.IsGet));
													leftBufferSize -= 4;
												}
											}else{
												responseObjs.Add(new ObjTabResponseError(respObj.Header.Id, (respObj as ObjTab).Selections, 0x8007, respObj.Header.IsGet));
												leftBufferSize -= 4;
											}
										}
                                        else
											if (opt.TimeBack != null) {
											List<byte []> rws = new List<byte[]>();
											// The header-only length is the starting point, and
											// rows are added while the running total stays within
											// the budget.
											int totalLength = respObj.GetBinary().Length - objTabLarge.DataRows.Sum(x=>x.Length);
											foreach(byte [] row in objTabLarge.DataRows){
                                                totalLength += row.Length;
                                                if (totalLength > leftBufferSize)
                                                    break;
												rws.Add(row);
											}
											if (rws.Count > 0) {
												// Changes the option object held in
												// objTabLarge.Selections. Example: 10 header bytes,
												// 20-byte rows and a budget of 45 give totals of 30
												// and then 50, so one row is kept and RowCount
												// becomes 1.
												opt.TimeBack.RowCount = (ushort)rws.Count;
												objTabLarge.DataRows = rws.ToArray();
												responseObjs.Add(objTabLarge);
												leftBufferSize-=respObj.GetBinary().Length;
											}else{
												responseObjs.Add(new ObjTabResponseError(respObj.Header.Id, (respObj as ObjTab).Selections, 0x8007, respObj.Header.IsGet));
												leftBufferSize-=4;
											}
														
										}else
											if (opt.Index != null) {
											List<byte []> rws = new List<byte[]>();
                                            // Counts from the front like the time-back case,
                                            // starting from the header-only length.
                                            int totalLength = respObj.GetBinary().Length - objTabLarge.DataRows.Sum(x=>x.Length);
											foreach(byte [] row in objTabLarge.DataRows){
                                                totalLength += row.Length; 
                                                if (totalLength > leftBufferSize)
                                                    break;
												rws.Add(row);
											}
											if (rws.Count > 0) {
												// StopIdx is narrowed to the last row kept; for
												// example, StartIdx 5 with 3 rows kept gives StopIdx
												// 7.
												opt.Index.StopIdx = (ushort)(opt.Index.StartIdx+(ushort)(rws.Count-1));
												objTabLarge.DataRows = rws.ToArray();
												responseObjs.Add(objTabLarge);
												leftBufferSize-=respObj.GetBinary().Length;
											}else{
												responseObjs.Add(new ObjTabResponseError(respObj.Header.Id, (respObj as ObjTab).Selections, 0x8007, respObj.Header.IsGet));
												leftBufferSize-=4;
											}
										}else{
											// Any other selection kind cannot be trimmed, so it
											// becomes a 0x8007 error.
											responseObjs.Add(new ObjTabResponseError(respObj.Header.Id, (respObj as ObjTab).Selections, 0x8007, respObj.Header.IsGet));
											leftBufferSize-=4;
										}
                                    }else{
                                        responseObjs.Add(new ObjTabResponseError(respObj.Header.Id, (respObj as ObjTab).Selections, 0x8007, respObj.Header.IsGet));//Buffer overflow
                                        leftBufferSize-=4;
                                    }
                                }else
                                    if (respObj is ObjTab){
                                        responseObjs.Add(new ObjTabResponseError(respObj.Header.Id, (respObj as ObjTab).Selections, 0x8007, respObj.Header.IsGet));//Buffer overflow
                                        leftBufferSize-=4;
                                    }else{
                                        responseObjs.Add(new ObjResponseError(respObj.Header.Id, 0x8007, respObj.Header.IsGet));
                                        leftBufferSize -= 4;
                                    }
                        }
                    }
                }
                // Written in request order; trimmed tables go out with their reduced rows.
                foreach (var r in responseObjs)
                {
                    response.AddRange(r.GetBinary());
                }
			}catch(UnexpectedPacketLength ex){
                // Parsing stopped early: the objects read before the failing one are answered
                // without the byte budget, then a 0x8006 error naming the failing header is
                // appended.
                List<IObjBase> responseObjs = new List<IObjBase>();
                foreach (IObjBase reqObj in request.ObjActions){
                    IObjBase respObj = HandleRequest(reqObj);
                    if (respObj != null)
                        responseObjs.Add(respObj);
                }
                foreach (var r in responseObjs){
                    response.AddRange(r.GetBinary());
                }
				response.AddRange(new ObjResponseError(ex.Hdr.Id, 0x8006, ex.Hdr.IsGet).GetBinary()); //:=INCOMPLETED_COMMAND_ERR;
				logger.Warn(ex.Message);
			}catch(NotFoundHandleProcedure ex){
                // Same handling for a header that no class could handle, ending with a 0x8200
                // error.
                List<IObjBase> responseObjs = new List<IObjBase>();
                foreach (IObjBase reqObj in request.ObjActions)
                {
                    IObjBase respObj = HandleRequest(reqObj);
                    if (respObj != null)
                        responseObjs.Add(respObj);
                }
                foreach (var r in responseObjs)
                {
                    response.AddRange(r.GetBinary());
                }
                response.AddRange(new ObjResponseError(ex.Hdr.Id, 0x8200, ex.Hdr.IsGet).GetBinary());//:=HANDLER_NOT_FOUND;
				logger.Warn(ex.Message);
			}
			if (response.Count > 0)
				return response.ToArray();
			return new byte[0];
            
		}
		#endregion
		/// <summary>
		/// Checks run in a fixed order and the first failure wins; each error keeps the request's
		/// selections when the request is an ObjTab. Example with checks active: level 1 reading an
		/// object whose read minimum is 2 gets 0x800C even if unauthorized, because the level check
		/// comes first.
		/// </summary>
		protected virtual IObjBase HandleRequest(IObjBase rqst) {
			// Looks up all objects by Id; the first match is used.
			Obj handleObj = Array.Find<Obj>(Objects.GetAllObj(), o => o.Id == rqst.Header.Id);
			if (handleObj == null) {
				if (rqst is ObjTab)
					return new ObjTabResponseError(rqst.Header.Id, (rqst as ObjTab).Selections, 0x8001, rqst.Header.IsGet); //:=NOT_EXIST_ERR ;
				else
					return new ObjResponseError(rqst.Header.Id, 0x8001, rqst.Header.IsGet);
			}
			if (rqst.Header.IsGet && !handleObj.CanRead) 
				if (rqst is ObjTab)
					return new ObjTabResponseError(rqst.Header.Id, (rqst as ObjTab).Selections, 0x8002, rqst.Header.IsGet); //:=NOT_READ_ONLY ;
				else
					return new ObjResponseError(rqst.Header.Id, 0x8002, rqst.Header.IsGet);
			if (!rqst.Header.IsGet && !handleObj.CanWrite)
				if (rqst is ObjTab)
					return new ObjTabResponseError(rqst.Header.Id, (rqst as ObjTab).Selections, 0x8003, rqst.Header.IsGet); //:=NOT_WRITE_ONLY ;
				else
					return new ObjResponseError(rqst.Header.Id, 0x8003, rqst.Header.IsGet);
			// A minimum of 0 passes every check here, since no byte level is below 0 and the
			// authorization checks need a minimum above 0.
			if (accLvlActive.IsActive) {
				if (rqst.Header.IsGet && accessLevel.Level < accLvlReadWrite.GetMinAccessLevel(AccessLevelMode.Read, handleObj.Id))
					if (rqst is ObjTab)
						return new ObjTabResponseError(rqst.Header.Id, (rqst as ObjTab).Selections, 0x800C, rqst.Header.IsGet);//:=ACCESS_NO_LEVEL_REQ_MEM_CMD;
					else
						return new ObjResponseError(rqst.Header.Id, 0x800C, rqst.Header.IsGet);
				if (!rqst.Header.IsGet && accessLevel.Level < accLvlReadWrite.GetMinAccessLevel(AccessLevelMode.Write, handleObj.Id))
					if (rqst is ObjTab)
						return new ObjTabResponseError(rqst.Header.Id, (rqst as ObjTab).Selections, 0x800C, rqst.Header.IsGet);//:=ACCESS_NO_LEVEL_REQ_MEM_CMD;
					else
						return new ObjResponseError(rqst.Header.Id, 0x800C, rqst.Header.IsGet);
				if (!accessLevel.IsAuthorized && rqst.Header.IsGet && accLvlReadWrite.GetMinAccessLevel(AccessLevelMode.Read, handleObj.Id) > 0)
					if (rqst is ObjTab)
						return new ObjTabResponseError(rqst.Header.Id, (rqst as ObjTab).Selections, 0x800D, rqst.Header.IsGet);//:=ACCESS_NO_AUTH_REQ_MEM_CMD;
					else
						return new ObjResponseError(rqst.Header.Id, 0x800D, rqst.Header.IsGet);
				if (!accessLevel.IsAuthorized && !rqst.Header.IsGet && accLvlReadWrite.GetMinAccessLevel(AccessLevelMode.Write, handleObj.Id) > 0)
					if (rqst is ObjTab)
						return new ObjTabResponseError(rqst.Header.Id, (rqst as ObjTab).Selections, 0x800D, rqst.Header.IsGet);//:=ACCESS_NO_AUTH_REQ_MEM_CMD;
					else
						return new ObjResponseError(rqst.Header.Id, 0x800D, rqst.Header.IsGet);
			}
			// A latched object refuses reads and writes alike until it is initialised; this check
			// runs after the access checks.
			if (handleObj is ILatched && !(handleObj as ILatched).IsInitialised) {
				if (rqst is ObjTab)
					return new ObjTabResponseError(rqst.Header.Id, (rqst as ObjTab).Selections, 0x800E, rqst.Header.IsGet);//:=NOT_READY_FOR_REQ;
				else
					return new ObjResponseError(rqst.Header.Id, 0x800E, rqst.Header.IsGet);
			}
			return handleObj.PreapareResponse(rqst);
		}
	}
	
}
