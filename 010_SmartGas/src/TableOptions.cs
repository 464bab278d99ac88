/*
 * Reads typed table-access options out of a selection array. Each property searches the array
 * again for the first option of its type, and returns null when the array is null or holds none.
 * IsProper decides whether the combination of options fits a read or a write.
 */
using System;
namespace SmartGas{
	[Serializable()]
	public class TableOptions{

		/// <summary>
		/// When the array holds two options of the same type, the first one wins.
		/// </summary>
		public static T Find<T>(TableOption [] selections) where T : class{
			if (selections == null)
				return null;
			else{
				TableOption res = Array.Find<TableOption>(selections, w=>w is T);
				if (res != null)
					return res as T;
				else
					return null;
			}
		}
		public TableOptions(TableOption [] selections){
			secs = selections;
		}
		public TBL_ACC_COLS Columns { get { return Find<TBL_ACC_COLS>(secs); } }
		public TBL_ACC_IDX Index { get { return Find<TBL_ACC_IDX>(secs); } }
		public TBL_ACC_TIME Time { get { return Find<TBL_ACC_TIME>(secs); } }
		public TBL_ACC_TIME_BACK TimeBack { get { return Find<TBL_ACC_TIME_BACK>(secs); } }
		public TBL_ACC_TOTAL_IDX TotalIndex { get { return Find<TBL_ACC_TOTAL_IDX>(secs); } }
		public TBL_ACC_TIME_BACK_REL_Request TimeBackRel {get {return Find<TBL_ACC_TIME_BACK_REL_Request>(secs);}}
		public bool ResendColumns {
			get {
				return Find<TBL_ACC_COLS_INFO_REQEST>(secs) != null;
			}
		}
		
        /// <summary>
        /// At most one of index, time, time-back and total index may be present, and having none is
        /// also accepted. Reads accept any single one of them, while writes reject time and total
        /// index. Column options are not considered. Example: a write with only a time option
        /// returns false.
        /// </summary>
        public bool IsProper(bool isGet) {
			
			if(isGet)
				if(Index != null && Time == null && TimeBack == null && TotalIndex == null)
					return true;
				else if(Index == null && Time != null && TimeBack == null && TotalIndex == null)
					return true;
				else if(Index == null && Time== null && TimeBack != null && TotalIndex == null)
					return true;
				else if(Index == null && Time== null && TimeBack == null && TotalIndex != null)
					return true;
				else if(Index == null && Time== null && TimeBack == null && TotalIndex == null)
					return true;
				else
					return false;
			else
				if(Index != null && Time == null && TimeBack == null && TotalIndex == null)
					return true;
				else if(Index == null && Time != null && TimeBack == null && TotalIndex == null)
					return false;
				else if(Index == null && Time== null && TimeBack != null && TotalIndex == null)
					return true;
				else if(Index == null && Time== null && TimeBack == null && TotalIndex != null)
					return false;
				else if(Index == null && Time== null && TimeBack == null && TotalIndex == null)
					return true;
				else
					return false;
        }
		TableOption [] secs;
	}
}
