/*
 * Keeps a table of object arrays, one per row, with a start and stop time, and reshapes it.
 * AddColumn merges a parallel list into each row, and SortObjByColumn transposes the table.
 * GetTimeColumnIndex finds the transposed row whose first object carries a given Id, and the
 * extension method only forwards to it.
 */
using SmartGas.Objects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SmartGas.Archive
{
    public class ObjTabReturnData
    {
        public ObjTabReturnData()
        {
            this.Objects = new List<Obj[]>();
        }
        public ObjTabReturnData(List<Obj[]> objects, DateTime startTime, DateTime stopTime)
        {
            this.Objects = objects;
            StartTime = startTime;
            StopTime = stopTime;
        }
        public ObjTabReturnData(DateTime startTime, DateTime stopTime)
        {
            this.Objects = new List<Obj[]>();
            StartTime = startTime;
            StopTime = stopTime;
        }

        public List<Obj[]> Objects { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime StopTime { get; set; }

        /// <summary>
        /// Uzupełnia tablicę obiektów względem parametru, gdzie tablica ma format
        /// [Object][Response]
        /// </summary>
        /// <param name="obj"></param>
        public void AddColumn(List<Obj[]> obj)
        {
            // Rows are matched by index, so both lists must have the same count or the exception
            // below is thrown; a null entry leaves its row as it was.
            if (this.Objects.Count == obj.Count)
            {
                List<Obj[]> tmpObjs = new List<Obj[]>();
                for (int i = 0; i < this.Objects.Count; i++)
                {
                    List<Obj> tmpList = new List<Obj>();


                    tmpList.AddRange(this.Objects[i]);
                    if (obj[i] != null)
                    {
                        // Index Count - 2 puts the new objects before the last two, e.g. row
                        // [a,b,c,d] plus [x,y] gives [a,b,x,y,c,d]; a row shorter than two makes
                        // the index negative and InsertRange throws.
                        tmpList.InsertRange(tmpList.Count - 2, obj[i]); //Zawsze wstaw w pobliże zegara, lub na 2 obiekty przed końcem listy
                    }
                    tmpObjs.Add(tmpList.ToArray());
                }
                this.Objects = tmpObjs;
            }
            else
            {
                throw new Exception("Nie prawidłowa długość tablic");
            }
        }

        /// <summary>
        /// Tworzy nową tablicę obiektów która jest poskładana względem pozycji w tablicy obiektów.
        /// CZyli pierwszy rekord zawiera obiekty z pierwszej pozycji, drugi
        /// </summary>
        /// <returns></returns>
        public List<Obj[]> SortObjByColumn()
        {
            List<Obj[]> tmpObjs = new List<Obj[]>();
            // Loops over the first row's length, e.g. rows [a1,a2,a3] and [b1,b2,b3] give [a1,b1],
            // [a2,b2], [a3,b3]; an empty table throws on Objects[0], and a row shorter than the
            // first throws on indexing.
            for (int i = 0; i < this.Objects[0].Length; i++)
            {
                List<Obj> tmpList = new List<Obj>();
                for (int j = 0; j < this.Objects.Count; j++)
                {
                    tmpList.Add(this.Objects[j][i]);
                }
                tmpObjs.Add(tmpList.ToArray());
            }
            return tmpObjs;
        }

        /// <summary>
        /// Returns -1 for a null or empty list or a null first row; otherwise it gives the index of
        /// the last row whose first object has the Id, found again through IndexOf.
        /// </summary>
        public static int GetTimeColumnIndex(List<Obj[]> sortedObj, int Id)
        {
            int colIndex = -1;
            if (sortedObj != null && sortedObj.Count > 0 && sortedObj[0] != null)
            {
                foreach (var obj in sortedObj)
                {
                    if (obj != null && obj.Length > 0 && obj[0].Id == Id)
                    {
                        colIndex = sortedObj.IndexOf(obj);
                    }
                }
            }
            return colIndex;
        }
    }

    public static class ObjTabReturnDataExtensions
    {
        public static int GetTimeColumnIndex(this List<Obj[]> sortedObj, int Id)
        {
            return ObjTabReturnData.GetTimeColumnIndex(sortedObj, Id);
        }
    }
}
