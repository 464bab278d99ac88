/*
 * Decodes GazModem timestamps from a byte array into nullable DateTime values, one field per byte
 * with a two-digit year. GMDateTime selects the layout: full (seconds to year, 6 bytes), recorded
 * (minutes to year, 5 bytes), daily (hour to year, 4 bytes), or the four-byte TimeAndDate form,
 * which also handles unknown values. The positional overload reports where reading stopped, so
 * callers can keep parsing later fields from the same buffer.
 */
using System;
using NLog;

namespace EvmeLix
{
    /// <summary>
    /// Funkcje pomocnicze do obsługi znaczników czasu transmiji GazModem
    /// </summary>
    static class GazModemDeviceTime
    {
        /// <summary>
        /// Records the error message when the bytes do not form a valid DateTime; such timestamps
        /// are then returned as null.
        /// </summary>
        private static Logger logger = NLog.LogManager.GetCurrentClassLogger();  
        /// <summary>
        /// funkcja wyodrębnia z podanej tablicy bajtów znacznik czasu. 
        /// </summary>
        /// <param name="rawData">dane z których ma zostać wyodrębniony  znacznik czasu</param>
        /// <param name="timeType">rodzaj znacznika czasu</param>
        /// <returns>wyodrębniony znacznik czasu</returns>
        public static DateTime? ConvertFromRawGMDateTime(byte[] rawData, GMDateTime timeType)
        {
            // The out argument overwrites pos; the stop position is thrown away because this
            // overload returns only the value.
            int pos = 0;
            return ConvertFromRawGMDateTime(rawData, pos, out pos, timeType);
        }
        /// <summary>
        /// funkcja wyodrębnia z tablicy bajtów znacznik czasu.
        /// </summary>
        /// <param name="rawData">tablica bajtów</param>
        /// <param name="startPos">pozycja od której zaczynamy wyodrębnianie znacznika czasu</param>
        /// <param name="stopPos">pozycja na której wyodrębnianie znacznika się zakończyło</param>
        /// <param name="timeType">rodzaj wyodrębnianego znacznika</param>
        public static DateTime? ConvertFromRawGMDateTime(byte[] rawData, int startPos, out int stopPos, GMDateTime timeType)
        {
            // curPos advances by one per byte read, even when the date turns out invalid, so
            // stopPos always lands after the whole field. Reading past the end of the array throws
            // IndexOutOfRangeException, which is not caught.
            int curPos = startPos;

            DateTime? retDateTime =null;

            switch (timeType)
            {
                case GMDateTime.FullDateTime:
                    {
                        //sekunda
                        byte sec = rawData[curPos++];
                        //minuta
                        byte min = rawData[curPos++];
                        //godzina
                        byte hr = rawData[curPos++];
                        //dzień
                        byte day = rawData[curPos++];
                        //miesiąc
                        byte mth = rawData[curPos++];
                        //rok
                        byte year = rawData[curPos++];
                        // Year bytes 80..255 map to 1900 plus the byte, and 0..79 map to 2000 plus
                        // the byte. For example, 79 gives 2079, 80 gives 1980 and 24 gives 2024.
                        int yyear = year + 2000;
                        if (year >= 80)
                        {
                            yyear = year + 1900;
                        }
                        // An all-zero full timestamp means no date and yields null without any
                        // construction attempt; only this layout has that check.
                        if (year == 0 &&
                            mth == 0 &&
                            day == 0 &&
                            hr == 0 &&
                            min == 0 &&
                            sec == 0)
                        {
                            retDateTime = null;
                        }
                        else
                        {
                            // Fields out of range, such as month 0 or day 31 in April, make the
                            // DateTime constructor throw. The error is logged and null returned,
                            // so callers get the same result as for an empty timestamp.
                            try
                            {
                                retDateTime = new DateTime(yyear, mth, day, hr, min, sec);
                            }
                            catch (Exception exc)
                            {
                                logger.Error(exc.Message);
                                retDateTime = null;
                            }
                        }
                    }
                    break;
                case GMDateTime.RecordedDateTime:
                    {
                        //minuta
                        byte min = rawData[curPos++];
                        //godzina
                        byte hr = rawData[curPos++];
                        //dzień
                        byte day = rawData[curPos++];
                        //miesiąc
                        byte mth = rawData[curPos++];
                        //rok
                        byte year = rawData[curPos++];
                        int yyear = year + 2000;
                        if (year >= 80)
                        {
                            yyear = year + 1900;
                        }
                        try
                        {
                            // This layout stores no seconds, so they are fixed at zero.
                            retDateTime = new DateTime(yyear, mth, day, hr, min, 00);
                        }
                        catch (Exception exc)
                        {
                            logger.Error(exc.Message);
                            retDateTime = null;
                        }
                    }
                    break;
                case GMDateTime.DailyDateTime:
                    {

                        //godzina
                        byte hr = rawData[curPos++];
                        //dzień
                        byte day = rawData[curPos++];
                        //miesiąc
                        byte mth = rawData[curPos++];
                        //rok
                        byte year = rawData[curPos++];
                        int yyear = year + 2000;
                        if (year >= 80)
                        {
                            yyear = year + 1900;
                        }
                        try
                        {
                            // Only the hour is stored, and minutes and seconds are zero. For
                            // example, bytes 6, 15, 3, 24 decode to 2024-03-15 06:00:00.
                            retDateTime = new DateTime(yyear, mth, day, hr, 00, 00);
                        }
                        catch (Exception exc)
                        {
                            logger.Error(exc.Message);
                            retDateTime = null;
                        }
                    }
                    break;
                // Unrecognised GMDateTime values share the TimeAndDate layout and consume four
                // bytes.
                default:
                case GMDateTime.TimeAndDate:
                    {

                        //godzina
                        byte sec = rawData[curPos++];
                        //dzień
                        byte min = rawData[curPos++];
                        //miesiąc
                        byte hour = rawData[curPos++];
                        //rok
                        byte year = rawData[curPos++];
                        //rok
                        int yyear = year + 2000;
                        if (year >= 80)
                        {
                            yyear = year + 1900;
                        }

                        try
                        {
                            retDateTime = new DateTime(yyear, hour, min, sec, 00, 00);
                        }
                        catch (Exception exc)
                        {
                            logger.Error(exc.Message);
                            retDateTime = null;
                        }
                    }

                    break;

            }
            // Reports the position just past the consumed bytes: the start plus 6, 5 or 4,
            // depending on the layout.
            stopPos = curPos;

            return retDateTime;
        }
    }
}
