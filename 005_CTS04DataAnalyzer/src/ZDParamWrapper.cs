/*
 * Presents a ZDTable_Param for display, turning its parameter indexes into readable text by
 * matching them against an optional DPTable_Param array.
 */
using System;
using System.Text;
using EvmeLix;

namespace CTS04DataAnalyzer
{
    public class ZDParamWrapper
    {
        private ZDTable_Param zdParam;
        private DPTable_Param[] dpParam;

        public byte Code
        {
            get { return zdParam.Code; }
        }

        public string Description
        {
            get { return zdParam.Description; }
        }

        public byte ParametersNum
        {
            get { return zdParam.ParametersNum; }
        }

        public string ParametersDesc
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Each index becomes the ToString of the first DPTable_Param whose Index matches
                // it, or the bare index when nothing matches or dp is null.
                for (int i = 0; i < zdParam.Parameters.Length; i++)
                {
                    string endSign = Environment.NewLine;

                    // Lines are joined with Environment.NewLine and the last one gets none; for
                    // example, indexes {3,7} with only 3 in dp give the DP text for 3, a line
                    // break, then 7.
                    if (i == zdParam.Parameters.Length - 1)
                        endSign = "";

                    if (dpParam != null)
                    {
                        DPTable_Param x = Array.Find(dpParam, dp => dp.Index == zdParam.Parameters[i]);
                        if (x != null)
                            sb.AppendFormat("{0}" + endSign, x.ToString());
                        else
                            sb.AppendFormat("{0}" + endSign, zdParam.Parameters[i].ToString());

                    }
                    else
                        sb.AppendFormat("{0}" + endSign, zdParam.Parameters[i].ToString());
                }

                return sb.ToString();
            }
        }

        public ZDParamWrapper(ZDTable_Param zd, DPTable_Param[] dp)
        {
            zdParam = zd;
            dpParam = dp;
        }
    }
}
