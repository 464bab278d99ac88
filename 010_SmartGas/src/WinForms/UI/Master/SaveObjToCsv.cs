/*
 * Builds semicolon-separated text from device objects and writes it to files. Single objects are
 * queued with AddSimpleObjectToSave and written by Save, while composite objects, object tables,
 * alarm lists and permission levels each have their own builder and save method. The FillWithData
 * overloads produce the text, and the save methods pass it to File.WriteAllText, which replaces
 * any file at the path. Object ids are written in hexadecimal, but row indexes are hexadecimal
 * only in the permissions-table layout.
 */
using SmartGas.Alarms;
using SmartGas.Common;
using SmartGas.Layers.Objects.StdList.Helpers;
using SmartGas.Objects;
using SmartGas.Properties;
using System.IO;
using System.Linq;
using System.Text;

namespace SmartGas.WinForms.UI.Master
{
    public class SaveObjToCsv : ISaveObj
    {
        #region Fields
        /// <summary>
        /// Objects queued by AddSimpleObjectToSave, written in insertion order by the parameterless
        /// FillWithData.
        /// </summary>
        private System.Collections.Generic.List<Obj> _itemList;
        #endregion

        #region Constructors
        public SaveObjToCsv()
        {
            _itemList = new System.Collections.Generic.List<Obj>();
        }
        #endregion

        public void AddSimpleObjectToSave(Obj item)
        {
            _itemList.Add(item);
        }

        public void SaveComplexObj(IObjDataComposite CompositObj, string path)
        {
            StringBuilder sb = new StringBuilder("");
            FillWithData(CompositObj, sb);
            File.WriteAllText(path, sb.ToString());
        }

        public StringBuilder FillWithData(IObjDataComposite comObj, StringBuilder sb = null)
        {
            if (sb == null)
                sb = new StringBuilder("");

            // The composite's id uses three lowercase hex digits, and leaves use two uppercase
            // ones. Id 0x1A gives "01a", and a leaf with id 5 and value abc gives "05;abc".
            sb.AppendLine(comObj.Id.ToString("x3"));
            foreach (var item in comObj.Value)
            {
                if (item is IObjDataComposite)
                {
                    // Nested composites recurse into the same builder and are closed with #END;
                    // the top-level composite gets no closing marker.
                    FillWithData(item as IObjDataComposite, sb);
                    sb.AppendLine("#END");
                }
                else
                {
                    sb.AppendLine(string.Format("{0};{1}", item.Id.ToString("X2"), item.ValueStr));
                }
            }

            return sb;
        }

        public StringBuilder FillWithData(ObjTabList table)
        {
            StringBuilder sb = new StringBuilder("");

            // Permission tables get a two-line header and hexadecimal row indexes; every other
            // table takes the three-line layout in the else branch.
            if (table.Id == SmartGasDic.WPP_ACCESS_PERMISSIONS)
            {
                TableOptions opt = new TableOptions(table.Selections);
                // Row numbering starts at the index selection's StartIdx, or at zero when the
                // table has no index selection.
                int rowIdx_s = 0;
                int rowIdx_e = 0;
                if (opt.Index != null)
                {
                    rowIdx_s = opt.Index.StartIdx;
                    rowIdx_e = opt.Index.StopIdx;
                }
                if (rowIdx_e == 0 && table.ObjSaved != null && table.ObjSaved.Count > 0)
                    rowIdx_e = table.ObjSaved[0].Length;

                sb.Append(table.Id.ToString("X2") + ";");

                // With no saved rows, only the table id and one separator are written.
                if (table.ObjSaved != null && table.ObjSaved.Count > 0)
                {
                    // Trace for column ids 0x11E and 0x11F: the first pass writes the table id
                    // with two separators, then an empty line because that line has already ended.
                    // The second pass writes "Id (HEX);11e;11f" once its trailing separator is
                    // dropped. This is the same shape SavePermissions writes.
                    for (int i = 0; i < 2; i++)
                    {
                        // Header columns come from the first row; each data row is then written
                        // with its own length.
                        for (int j = 0; j < table.ObjSaved[0].Length + 1; j++)
                        {
                            if (i == 0 && j == 0)
                            {
                                sb.AppendLine(";");
                            }
                            else if (i == 1)
                            {
                                if (j == 0)
                                    sb.Append("Id (HEX);");
                                else
                                    sb.Append(table.ObjSaved[0][j - 1].Id.ToString("X2").ToLower() + ";");
                            }
                        }
                        if (sb[sb.Length - 1] == ';')
                            sb.Remove(sb.Length - 1, 1);
                        sb.AppendLine();
                    }

                    foreach (var itemRow in table.ObjSaved)
                    {
                        for (int i = 0; i < itemRow.Length + 1; i++)
                        {
                            if (i == 0)
                            {
                                // Row indexes here are two-digit uppercase hex, so a start of 10
                                // is written as 0A.
                                sb.Append(rowIdx_s.ToString("X2") + ";");
                                rowIdx_s++;
                            }
                            else
                                sb.Append(itemRow[i - 1].ValueStr + ";");
                        }
                        // Each row holds at least its index field, so the last character is always
                        // a separator to drop.
                        sb.Remove(sb.Length - 1, 1);
                        sb.AppendLine();
                    }
                }
            }
			else
			{
                // Only the first selection is written to the header.
                TableOption[] selections = table.Selections;

				TableOptions opt = new TableOptions(selections);
				int rowIdx_s = 0;
				int rowIdx_e = 0;
				if (opt.Index != null)
				{
					rowIdx_s = opt.Index.StartIdx;
					rowIdx_e = opt.Index.StopIdx;
				}

				sb.Append(table.Id.ToString("X2") + ";");
				if (table.ObjSaved != null && table.ObjSaved.Count > 0)
				{
					if (rowIdx_e == 0)
						rowIdx_e = table.ObjSaved[0].Length;

					// Three header lines are written: the table id with the first selection's
					// code, that selection's range values, and RowIdx followed by the column ids.
					// Example: an index selection from 0 to 10 gives a second line of "0;10".
					// Without selections, or with another selection type, the first line holds the
					// table id alone and the second line is empty.
					for (int i = 0; i < 3; i++)
					{
						for (int j = 0; j < table.ObjSaved[0].Length + 1; j++)
						{
                            if (selections != null && selections.Length > 0)
                            {
                                if (i == 0 && j == 0)
                                {
                                    sb.Append(selections[0].Code.ToString() + ";");
                                    continue;
                                }
                                if (i == 1 && j == 0)
                                {
                                    // The index and time types write start and stop. The
                                    // total-index type writes start and row count, and the
                                    // time-back type writes stop time and row count.
                                    if (selections[0] is TBL_ACC_IDX)
                                    {
                                        TBL_ACC_IDX range = selections[0] as TBL_ACC_IDX;
                                        sb.Append(string.Format("{0};{1};", range.StartIdx, range.StopIdx));
                                    }
                                    else if (selections[0] is TBL_ACC_TIME)
                                    {
                                        TBL_ACC_TIME range = selections[0] as TBL_ACC_TIME;
                                        sb.Append(string.Format("{0};{1};", range.StartTime, range.StopTime));
                                    }

                                    else if (selections[0] is TBL_ACC_TIME_BACK_REL_Response)
                                    {
                                        TBL_ACC_TIME_BACK_REL_Response range = selections[0] as TBL_ACC_TIME_BACK_REL_Response;
                                        sb.Append(string.Format("{0};{1};", range.StartTime, range.StopTime));
                                    }
                                    else if (selections[0] is TBL_ACC_TOTAL_IDX)
                                    {
                                        TBL_ACC_TOTAL_IDX range = selections[0] as TBL_ACC_TOTAL_IDX;
                                        sb.Append(string.Format("{0};{1};", range.StartIdx, range.RowCount));
                                    }
                                    else if (selections[0] is TBL_ACC_TIME_BACK)
                                    {
                                        TBL_ACC_TIME_BACK range = selections[0] as TBL_ACC_TIME_BACK;
                                        sb.Append(string.Format("{0};{1};", range.StopTime, range.RowCount));
                                    }
                                }
                            }
							if (i == 2)
							{
								if (j == 0)
									sb.Append("RowIdx;");
								else
									sb.Append(table.ObjSaved[0][j - 1].Id.ToString("X2") + ";");
							}
						}
						// Removes the trailing separator when the header line holds at least one
						// field.
						if (sb[sb.Length - 1] == ';')
							sb.Remove(sb.Length - 1, 1);
						sb.AppendLine();
					}

					foreach (var itemRow in table.ObjSaved)
					{
						for (int i = 0; i < itemRow.Length + 1; i++)
						{
							if (i == 0)
							{
								// Unlike the permissions layout, row indexes here are decimal, so
								// a start of 10 is written as 10.
								sb.Append(rowIdx_s + ";");
                                rowIdx_s++;
							}
							else
								sb.Append(itemRow[i - 1].ValueStr + ";");
						}
						sb.Remove(sb.Length - 1, 1);
						sb.AppendLine();
					}
				}

			}

			return sb;
        }

        public StringBuilder FillWithData()
        {
            StringBuilder sb = new StringBuilder("");

            foreach (var item in this._itemList)
            {
                // Lines end with a line-feed character only, unlike the AppendLine calls
                // elsewhere, which use Environment.NewLine.
                sb.Append(string.Format("{0};{1}\n", item.Id.ToString("X2"), item.ValueStr));
            }

            return sb;
        }

        public void SaveComplexObj(ObjTabList table, string path)
        {
            // Writes the same text as SavePermissionObj; both take the layout that matches the
            // table id.
            StringBuilder sb = FillWithData(table);
            File.WriteAllText(path, sb.ToString());
        }

        /// <summary>
        /// Genarate raport string for alarms
        /// </summary>
        public string GenerateAlarmRaport(AlarmItem[] source, SmartGasBase sg)
        {
            AlarmItemExtraDescriptionProvider extraDescProvider = new AlarmItemExtraDescriptionProvider(sg.ObjSet);

            // The header holds six quoted column titles from resources. Each alarm is prefixed
            // with a new line, so the text has no trailing line break, and a null or empty source
            // yields the header alone.
            StringBuilder sb = new StringBuilder(string.Format("\"{0}\";\"{1}\";\"{2}\";\"{3}\";\"{4}\";\"{5}\"", Resources.UnikalnyIndex, Resources.CzasLokalny, Resources.Kod, Resources.Opis, Resources.Parametry, Resources.OpisRozszerzony));
            if (source != null && source.Length > 0)
            {
                foreach (var item in source)
                {
                    // The code is written twice, as its integer value and as its name, and the
                    // clock is written with its UTC offset.
                    sb.Append(System.Environment.NewLine + string.Format("\"{0}\";\"{1}\";\"{2}\";\"{3}\";\"{4}\";\"{5}\"", item.Unique_idx, item.Clock.ToString("yyyy-MM-dd HH:mm:ss zzz"), (int)item.Code, item.Code, item.Parameter, extraDescProvider.GetExtraDescription(item)));
                }
            }
            return sb.ToString();
        }

        public void SaveAlarms(AlarmItem[] source, string path, SmartGasBase sgb)
        {
            File.WriteAllText(path, GenerateAlarmRaport(source,sgb));
        }

        /// <summary>
        /// Save Permission obj for users ids
        /// </summary>
        public void SavePermissions(AccessLvlObj[] alvs, string path)
        {
            // Rows are sorted by Id, and a null array throws from OrderBy.
            var sortedAls = alvs.OrderBy(w => w.Id);
            StringBuilder sb = new StringBuilder("");
            // These fixed header lines follow the same shape as the permissions-table layout of
            // FillWithData.
            sb.AppendLine("60E;;");
            sb.AppendLine();
            sb.AppendLine("Id (HEX);11e;11f");
            foreach (var item in sortedAls)
            {
                sb.Append(item.Id.ToString("X2") + ";");
                sb.Append(item.ReadLvl.ToString() + ";");
                sb.Append(item.WriteLvl.ToString());
                sb.AppendLine();
            }
            File.WriteAllText(path, sb.ToString());
        }

        public void SavePermissionObj(ObjTabList table, string path)
        {
            StringBuilder sb = FillWithData(table);
            File.WriteAllText(path, sb.ToString());
        }

        public void Save(string path)
        {
            StringBuilder sb = FillWithData();
            // An empty queue writes nothing, so an existing file at the path is left as it was.
            if (!sb.ToString().Equals(""))
                File.WriteAllText(path, sb.ToString());
        }
    }
}
