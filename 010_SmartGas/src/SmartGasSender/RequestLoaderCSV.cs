/*
 * Turns CSV request files, or zip archives of them, into put-request packets for the objects of a
 * StdObjSet. Each CSV starts with a line whose first ';' field is a hex object id. LoadRequests
 * resolves that id in the loader's own object set, and objParser picks a table, composite or
 * plain-value layout from the object's type. It writes the file's values into the objects and
 * collects PreaparePutRequest results. Nested user structures are read by the recursive
 * readTillEnd, which shares its line cursor through the lineIdx field, so calls on one instance
 * must not overlap.
 */
using EvmeLix;
using ICSharpCode.SharpZipLib.Zip;
using NLog;
using SmartGas;
using SmartGas.Common;
using SmartGas.Objects;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace SmartGasSender
{
	public class RequestLoaderCSV : IRequestLoader
	{
		/// <summary>
		/// Working object set: values parsed from files are written into these objects before
		/// packets are built.
		/// </summary>
		SmartGas.Objects.StdObjSet objList;
		int lineIdx;
		/// <summary>
		/// Keeps the result of DeepClone rather than objSet itself, so value edits made while
		/// parsing land on that result.
		/// </summary>
		public RequestLoaderCSV(SmartGas.Objects.StdObjSet objSet)
		{
			this.objList = (SmartGas.Objects.StdObjSet)EvmeLix.SerializerHelpers.DeepClone(objSet);
		}

		/// <summary>
		/// Each zip entry is parsed as a separate CSV, giving one packet array per entry in archive
		/// order; a non-empty pass becomes the archive password.
		/// </summary>
		public IObjBase[][] LoadRequestsFromZip(byte[] data, string pass = null)
		{
			List<IObjBase[]> outputResult = new List<IObjBase[]>();
			using (MemoryStream zipMs = new MemoryStream(data)) 
			{
				ICSharpCode.SharpZipLib.Zip.ZipFile file = new ICSharpCode.SharpZipLib.Zip.ZipFile(zipMs);
				if (!String.IsNullOrEmpty(pass)) file.Password = pass;
				foreach (ZipEntry el in file)
				{
					using (Stream ms = file.GetInputStream(el))
					{
						IObjBase[] parsedAns = LoadRequests(ms);
						outputResult.Add(parsedAns);
						
					}
				}
			}
				
			return outputResult.Count > 0 ? outputResult.ToArray() : new IObjBase[][] { };
		}

		public IObjBase[] LoadRequests(Stream data)
		{
			StreamReader reader = new StreamReader(data);
			string currLine = "";
			List<String> fileContent = new List<string>();
			while (currLine != null)
			{
				currLine = reader.ReadLine();
				if (currLine != null)
				{
					fileContent.Add(currLine);
				}
			}

			if (fileContent.Count > 0)
			{
				List<IObjBase> outList = new List<IObjBase>();
				string[] csvContent =  fileContent.ToArray();

				ushort firstId;
				// Example: a first line "1A;..." gives firstId 26. A first field that is not hex,
				// or an id absent from objList, yields an empty array.
				if (ushort.TryParse(csvContent.FirstOrDefault().Split(new char[]{';'})[0], NumberStyles.HexNumber, new CultureInfo("pl-PL"), out firstId))
				{
					SmartGas.Objects.Obj objF = objList.GetAllObj().FirstOrDefault(w => w.Id == firstId);
					if (objF != null)
					{
						outList = objParser(objF, csvContent);
					}

					return outList.Count > 0 ? outList.ToArray() : new IObjBase[] { };
				}
			}

			return new IObjBase[]{};
		}


		private List<IObjBase> objParser(SmartGas.Objects.Obj objF, string[] lines)
		{
			List<IObjBase> retList = new List<IObjBase>();
			if (objF is ObjT)
			{
				if (objF is ObjTabList)
				{
					// TABELKA
					string[] firstLine;
					firstLine = lines.First().Split(new char[] { ';' });
					byte mode = 0;
					bool caseStatus =  firstLine.Length > 1 ? byte.TryParse(firstLine[1],out mode) : false;
					List<TableOption> allTableOptions = new List<TableOption>();
					if (caseStatus)
					{	
						firstLine = lines[1].Split(new char[]{';'});
						switch (mode)
						{
							case 0:
								{
									ushort start = ushort.Parse(firstLine[0]);
									ushort count = ushort.Parse(firstLine[1]);

									allTableOptions.Add(new TBL_ACC_IDX(start,count));
									break;
								}
							case 1:
								{
									DateTime bTime = DateTime.Now;
									DateTime eTime = DateTime.Now;
									DateTime.TryParse(firstLine[0], out bTime);
									DateTime.TryParse(firstLine[1], out eTime);

									allTableOptions.Add(new TBL_ACC_TIME(bTime, eTime));
									break;
								}
							case 2:
								{
									DateTime eTime = DateTime.Now;
									DateTime.TryParse(firstLine[0], out eTime);
									ushort rCount = ushort.Parse(firstLine[1]);

									allTableOptions.Add(new TBL_ACC_TIME_BACK(eTime, rCount));
									break;
								}
							case 3:
								{
									
									List<ushort> perLine = new List<ushort>();
									firstLine = lines.Skip(2).Take(1).First().Split(new char[] { ';' });
									for (int k = 1; k < firstLine.Count(); k++)
									{
										perLine.Add(ushort.Parse(firstLine[k], NumberStyles.HexNumber));
									}
									allTableOptions.Add(new TBL_ACC_COLS(perLine.ToArray()));
									break;
								}
							case 4:
								{
									uint startAbsId = uint.Parse(firstLine[0]);
									ushort count = ushort.Parse(firstLine[1]);

									allTableOptions.Add(new TBL_ACC_TOTAL_IDX(startAbsId, count));
									break;
								}
							case 6:
								{
									TimeSpan start = TimeSpan.Parse(firstLine[0]);
									TimeSpan stop = TimeSpan.Parse(firstLine[1]);

									allTableOptions.Add(new TBL_ACC_TIME_BACK_REL_Request(start, stop));
									break;
								}

						}
						
					}

					firstLine = lines.Skip(2).Take(1).First().Split(new char[] { ';' });

					// Each data row must carry at least this many values after its index, or the
					// copy into ObjSaved throws.
					ushort[] colIDs = firstLine.Skip(1).Select(w => ushort.Parse(w, NumberStyles.HexNumber)).ToArray();
					string[] lines1 = lines.Skip(3).ToArray();

					// "(HEX)" in the header's first field, in any letter case, makes row indices
					// hex; otherwise they are parsed as decimal.
					bool hexToEval = firstLine.First().ToUpper().Contains("(HEX)");

					Dictionary<ushort, string[]> allRecords = new Dictionary<ushort, string[]>();

					for (int p = 0; p < lines1.Length; p++)
					{
						string[] zzz = lines1[p].Split(new char[]{';'});
						ushort indexEval = 0;
						if (hexToEval == true)
						{
							indexEval = ushort.Parse(zzz[0], NumberStyles.HexNumber);
						}
						else
						{
							indexEval = ushort.Parse(zzz[0]);
						}
						// Dictionary.Add throws on a repeated row index.
						allRecords.Add(indexEval, zzz.Skip(1).ToArray());
					}
					KeyValuePair<ushort, string[]>[] reoder = allRecords.OrderBy(w => w.Key).ToArray();

					SmartGas.Objects.ObjTabList objT = objF as SmartGas.Objects.ObjTabList;

					
					List<List<Tuple<ushort, string[]>>> AllPositionsRequested = new List<List<Tuple<ushort, string[]>>>();
					List<Tuple<ushort, string[]>> entry = new List<Tuple<ushort, string[]>>();

					// Sorted indices are split into runs of consecutive values, and each run gives
					// one put request. For example, indices 3,4,5,9,10 give the runs 3-5 and 9-10.
					for (int p = 0; p < reoder.Length; p++)
					{
						if (p == 0 || (entry.Last().Item1 + 1 == reoder[p].Key))
						{
							entry.Add(new Tuple<ushort,string[]>(reoder[p].Key, reoder[p].Value));
						}
						else
						{
							AllPositionsRequested.Add(entry);
							entry = new List<Tuple<ushort,string[]>>();
							entry.Add(new Tuple<ushort,string[]>(reoder[p].Key, reoder[p].Value));
						}
					}
					if (entry != null)
					{
						AllPositionsRequested.Add(entry);
					}
					
					// - tutaj czytamy wszystkie kolumny, ale tylko te, dla których podano numer ID
					foreach (List<Tuple<ushort, string[]>> seq in AllPositionsRequested)
					{
						// Column ids are passed to PreaparePrototypeTabObjects only when they
						// differ from ObjToSave's ids or order; otherwise null is passed.
						bool omit_columns_id = !(objT.ObjToSave.Select(z => z.Id).SequenceEqual(colIDs));

						if (objT.PreaparePrototypeTabObjects(seq.First().Item1, seq.Last().Item1, omit_columns_id == true ? colIDs : null))
						{
							for (int p = 0; p < seq.Count; p++)
							{
								for (int r = 0; r < colIDs.Length; r++)
								{
									// Row p of the run goes to ObjSaved[p], and column r goes to
									// its r-th object, as text through ValueStr.
									objT.ObjSaved[p][r].ValueStr = seq[p].Item2[r].ToString();
								}
							}

							// For a mode above 0, the parsed selector comes first and the object's
							// existing selectors follow it, except TBL_ACC_IDX entries. Mode 0
							// leaves Selections unchanged.
							if (mode > 0)
							{
								// dostosuj selektor rekordow
								foreach (TableOption el in objT.Selections)
								{
									if (!(el is TBL_ACC_IDX))
									{
										allTableOptions.Add(el);
									}
								}
								objT.Selections = allTableOptions.ToArray();
							}
								
							IObjBase packetToSend = objT.PreaparePutRequest();
							retList.Add(packetToSend);
						}

					}
				}
			}
			else if (objF is IObjDataComposite)
			{
				// The composite layout drops the id line. The remaining lines are "hexId;value"
				// pairs or, for user structures, the nested layout read by readTillEnd.
				lines = lines.Skip(1).ToArray();
				if (objF.Id >= SmartGasDic.USER_STRUCTURE_1 && objF.Id <= SmartGasDic.USER_STRUCTURE_4)
				{
					// The definition pass must run before the value pass. lineIdx is reset before
					// each pass because both walk the same lines from the start.
					lineIdx = 0;
					readTillEnd(lines,objF.Id,false);
					lineIdx = 0;
					readTillEnd(lines, objF.Id, true);
				}
				else
				{
					SmartGas.Objects.Obj[] objsData = (objList.GetAllObj().FirstOrDefault(w => w.Id == objF.Id) as IObjDataComposite).Value;
				
					foreach (string line in lines)
					{
						string[] sp = line.Split(new char[] { ';' });

						ushort id = ushort.Parse(sp[0], NumberStyles.HexNumber);

						string tmpVal = sp[1];

						// Ids that are not members of the composite are ignored.
						if (objsData.Where(w => w.Id == id).Count() > 0)
						{
							objsData.FirstOrDefault(w => w.Id == id).ValueStr = tmpVal;
						}
					}
				}
				// The whole composite becomes a single packet.
				retList.Add(objF.PreaparePutRequest());
				

			}
			else
			{
				// Plain layout: each line is "hexId;value". A repeated id throws in
				// Dictionary.Add, and ids missing from objList are skipped.
				Dictionary<ushort, string> tmpAns = new Dictionary<ushort, string>();
				foreach (string line in lines)
				{
					string[] tmpArr = line.Split(new char[] { ';' });
					ushort id = ushort.Parse(tmpArr[0], NumberStyles.HexNumber);
					string val = tmpArr[1];

					tmpAns.Add(id, val);
				}
				byte[] rememberedOldConfig = null;
				foreach (KeyValuePair<ushort, string> item in tmpAns)
				{
					SmartGas.Objects.Obj obj = objList.GetAllObj().FirstOrDefault(w => w.Id == item.Key);

					if (obj != null)
					{
						// Each object's raw value is saved, replaced only long enough to build its
						// packet, then restored, so the object set keeps its prior values after
						// parsing.
						byte[] rememberedValue = obj.RawValue;
						// The object with id 256 instead keeps its new value while later entries
						// are prepared, and gets its old raw value back only after the loop.
						if (obj.Id == 256) rememberedOldConfig = rememberedValue;

						obj.ValueStr = item.Value;

						IObjBase packetToSend = obj.PreaparePutRequest();

						retList.Add(packetToSend);

						if (obj.Id != 256) obj.RawValue = rememberedValue; 
					}
				}

				if (rememberedOldConfig != null) objList.GetAllObj().FirstOrDefault(w => w.Id == 256).RawValue = rememberedOldConfig;
			}
			return retList;

		}

		public IObjBase[] LoadRequests(string filePath)
		{
			// Only an exact lower-case ".zip" extension takes the archive path, which uses no
			// password; any other path is read as a single CSV.
			if (Path.GetExtension(filePath) == ".zip")
			{
				IObjBase[][] tmpAns = LoadRequestsFromZip(File.ReadAllBytes(filePath));

				return tmpAns != null && tmpAns.Length > 0 ? tmpAns.SelectMany(w => w).ToArray() : new IObjBase[] { };
			}
			else
			{
				FileStream fs = new FileStream(filePath, FileMode.Open);
				IObjBase[] tmpAns = LoadRequests(fs);
				fs.Close();
				return tmpAns;
			}
		}


		//----------------- for extended technical requests
		private SmartGas.Objects.Obj readTillEnd(string[] lines, ushort objId, bool setValue)
		{
			// Recursive reader starting at lineIdx. A line with two or more fields is a leaf
			// "hexId;value", a one-field line other than #END opens a nested composite with that
			// hex id, and #END closes the current level. With setValue false it fills each
			// composite's Definition with member ids; with true it sets each leaf's ValueStr and
			// each composite's Value. Example: "0A;5", "1B", "0C;7", "#END", "0D;9" give 0x1B the
			// definition [0x0C] and the top object [0x0A, 0x1B, 0x0D].
			List<SmartGas.Objects.Obj> array = new List<SmartGas.Objects.Obj>();
			List<ushort> definition = new List<ushort>();



			while (lineIdx < lines.Length)
			{
				string[] el = lines[lineIdx].Split(new char[] { ';' });
				if (el.Length > 1)
				{
					// to jest czysty wpis unsinged
					ushort id = ushort.Parse(el[0], NumberStyles.HexNumber);
					if (setValue == true)
					{
						string val = el[1];
						// Every leaf id must exist in objList; otherwise xyz is null and the
						// assignment throws.
						SmartGas.Objects.Obj xyz = objList.GetAllObj().FirstOrDefault(w => w.Id == id);
						xyz.ValueStr = val;
						array.Add(xyz);
					}
					else
					{
						definition.Add(id);
					}
					
				}
				else if (true == el.Contains("#END"))
				{
					if (setValue == true)
					{
						// The composite is tried as ObjDataComposite, then as ObjDataComposite2B.
						// It is returned with lineIdx still on #END, and the caller's increment at
						// the end of its loop moves past that line.
						SmartGas.Objects.ObjDataComposite objAss = objList.GetAllObj().FirstOrDefault(w => w.Id == objId) as SmartGas.Objects.ObjDataComposite;
						if (objAss != null)
						{
							objAss.Value = array.ToArray();
							return objAss;
						}
						else
						{
							SmartGas.Objects.ObjDataComposite2B objAssT = objList.GetAllObj().FirstOrDefault(w => w.Id == objId) as SmartGas.Objects.ObjDataComposite2B;
							objAssT.Value = array.ToArray();
							return objAssT;
						}

					}
					else 
					{
						((objList.GetAllObj().FirstOrDefault(w => w.Id == objId) as IObjDataComposite).Definition as ObjDefinition).Value = definition.ToArray();
					}
					break;
				}
				else
				{
					ushort newObjId = ushort.Parse(el[0], NumberStyles.HexNumber);
					definition.Add(newObjId);
					// Skips the composite's id line so that the recursive call starts at its first
					// member.
					lineIdx++;
					array.Add(readTillEnd(lines, newObjId,setValue));
				}
				lineIdx++;
			}

			// Reached when the lines run out, or after #END in the definition pass. The collected
			// members are written to objId and null is returned.
			if (setValue == true) (objList.GetAllObj().FirstOrDefault(w => w.Id == objId) as IObjDataComposite).Value = array.ToArray();
			else ((objList.GetAllObj().FirstOrDefault(w => w.Id == objId) as IObjDataComposite).Definition as ObjDefinition).Value = definition.ToArray();
			return null;
		}

	}
}
