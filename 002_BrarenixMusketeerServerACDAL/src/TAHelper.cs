using System;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using SharedResources = Brarenix.Musketeer.Shared.SharedResources;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Helpers that work on the time-of-day part of DateTime values, expressed as minutes since
    /// midnight. Most methods log any exception and return a neutral value (0, "00:00" or the input
    /// date) instead of throwing.
    /// </summary>
    internal static class TAHelper
    {
        /// <summary>
        /// Returns iValue percent of the time of day in minutes, truncated. Example: 02:30 at 150
        /// gives 150 * 1.5 = 225.
        /// </summary>
        internal static int GetValue(DateTime dtHours, int iValue)
        {
            try
            {
                double iMinutes = iValue; // this is a precentage
                double _iTemp = dtHours.Hour * 60 + dtHours.Minute;
                _iTemp *= (double)(iMinutes / 100d);
                return (int)_iTemp;
            }
            catch (Exception exc)
            {
                RILCommonDebug.ErrorLog(exc, true);
            }
            return 0;
        }

        /// <summary>
        /// Minutes from dtFrom to dtTo on the clock, ignoring dates and seconds. The result is
        /// negative when dtTo is earlier in the day. A time of exactly midnight counts as unset and
        /// gives 0.
        /// </summary>
        internal static int DateDiff(DateTime dtFrom, DateTime dtTo)
        {
            try
            {
                if (IsHourEmpty(dtFrom) || IsHourEmpty(dtTo))
                    return 0;
                int _dFrom = dtFrom.Hour * 60 + dtFrom.Minute;
                int _dTo = dtTo.Hour * 60 + dtTo.Minute;
                int _dMinutes = _dTo - _dFrom;
                return _dMinutes;
            }
            catch (Exception exc)
            {
                RILCommonDebug.ErrorLog(exc, true);
            }
            return 0;
        }

        /// <summary>
        /// Minutes from dtFrom to the minute-of-day xTo, clamped so the result is never negative.
        /// An exact match returns 1, not 0, so callers can tell "reached" apart from "unset".
        /// </summary>
        internal static int DateDiff(DateTime dtFrom, int xTo)
        {
            try
            {
                if (IsHourEmpty(dtFrom))
                    return 0;

                int _dFrom = dtFrom.Hour * 60 + dtFrom.Minute;
                int _dTo = xTo - _dFrom;
                if (_dTo < 0)
                    _dTo = 0;
                else if (_dTo == 0)
                    _dTo = 1;
                
                return _dTo;
            }
            catch (Exception exc)
            {
                RILCommonDebug.ErrorLog(exc, true);
            }
            return 0;
        }

        /// <summary>
        /// Builds midnight of dtHours' date plus iMinutes. The original time of day is dropped, and
        /// negative minutes move to the previous day.
        /// </summary>
        internal static DateTime GetHour(DateTime dtHours, int iMinutes)
        {
            DateTime dtRet = dtHours.Date;
            try
            {
                dtRet = dtRet.AddMinutes(iMinutes);
            }
            catch (Exception exc) { RILCommonDebug.ErrorLog(exc, true); }

            return dtRet;
        }

        /// <summary>
        /// Midnight (seconds ignored) is treated as "no hour set" throughout this class.
        /// </summary>
        internal static bool IsHourEmpty(DateTime dtDate)
        {
            return dtDate.Hour == 0 && dtDate.Minute == 0;
        }

        /// <summary>
        /// Filter covering the whole calendar day of dtDate, from 00:00:00 to 23:59:59 inclusive.
        /// </summary>
        internal static string DateBuilder(string strField, DateTime dtDate)
        {
            DateTime dtFrom = dtDate.Date;
            DateTime dtTo = dtDate.Date.AddDays(1);
            dtTo = dtTo.AddSeconds(-1);
            string Filter = BaseDB.FilterBuilder(strField,
                                                    dtFrom,
                                                    OperatorsEnum.GreaterThanOrEqual);
            Filter = BaseDB.FilterBuilderConcat(Filter,
                                                    strField,
                                                    dtTo,
                                                    OperatorsEnum.LessThanOrEqual,
                                                    false, null, RelationsEnum.And);
            return Filter;
        }

        /// <summary>
        /// Formats minutes as HH:MM. Hours are not wrapped at 24, so 1500 gives "25:00". Negative
        /// input yields a negative minute part.
        /// </summary>
        internal static string SetHour(int iMinutes)
        {
            try
            {
                int hour = iMinutes / 60;
                int minute = iMinutes % 60;
                return (hour.ToString("D2") + ":" + minute.ToString("D2"));
            }
            catch (Exception exc)
            {
                RILCommonDebug.ErrorLog(exc, true);
            }
            return "00:00";
        }

        /// <summary>
        /// Takes the auto-in time of the first payment, applied to the clock-out date. This throws,
        /// and is logged, when arrPayments is empty.
        /// </summary>
        internal static void SetAutoIn(TAScheduleInfo scdInfo, ref TADetailsInfo DetailInfo)
        {
            try
            {
                DateTime dtWork = DetailInfo.dtTimeOut.Date.AddHours(scdInfo.arrPayments[0].dtAutoIn.Hour).AddMinutes(scdInfo.arrPayments[0].dtAutoIn.Minute);
                DateTime dtDate = DetailInfo.dtTimeOut.Date;

                // For overnight schedules the auto time is moved back 12 hours, which can land on
                // the previous day.
                if (scdInfo.bOverNight) dtWork = dtWork.AddHours(-12); //24 hour shifts

                // Auto-in applies only if it is before clock-out. Otherwise the clock-in becomes
                // midnight of the out date, which reads as empty.
                if (dtWork.CompareTo(DetailInfo.dtTimeOut) < 0)
                {
                    DetailInfo.dtTimeIn = dtWork;
                    DetailInfo.bAutoIn = true;
                    DetailInfo.tComment = SharedResources.Resources.TAStrings.strAutoIn;
                }
                else
                {
                    DetailInfo.dtTimeIn = dtDate;
                }
            }
            catch (Exception exc)
            {
                RILCommonDebug.ErrorLog(exc, true);
            }
        }

        /// <summary>
        /// Try to set auto out, this methods checks the schedule payments and set auto out 
        /// returns false if it's too early to set auto out
        /// </summary>
        /// <param name="scdInfo">Scedule Info from DB</param>
        /// <param name="DetailInfo">Using IN day, check the payments time if possible and set auto out</param>
        /// <returns>False if it's too early to set auto out</returns>
        internal static bool SetAutoOut(TAScheduleInfo scdInfo, ref TADetailsInfo DetailInfo)
        {
            try
            {
                // The auto-out time is anchored to the existing dtTimeOut date, so callers must
                // set dtTimeOut to the working day before calling.
                DateTime dtWork = DetailInfo.dtTimeOut.Date.AddHours(scdInfo.arrPayments[0].dtAutoOut.Hour).AddMinutes(scdInfo.arrPayments[0].dtAutoOut.Minute);
                DateTime dtDate = DetailInfo.dtTimeOut.Date;

                if (scdInfo.bOverNight) dtWork = dtWork.AddHours(-12); //24 hour shifts

                // Auto-out applies only after clock-in. Otherwise dtTimeOut is reset to midnight
                // and false is returned.
                if (dtWork.CompareTo(DetailInfo.dtTimeIn) > 0)
                {
                    DetailInfo.dtTimeOut = dtWork;
                    DetailInfo.bAutoOut = true;
                    DetailInfo.tComment = SharedResources.Resources.TAStrings.strAutoOut;
                    return true;
                }
                else
                    DetailInfo.dtTimeOut = dtDate;
            }
            catch (Exception exc)
            {
                RILCommonDebug.ErrorLog(exc, true);
            }
            return false;
        }

        /// <summary>
        /// Compare time of out with schedule payment and set early leave accordingly
        /// </summary>
        /// <param name="scdInfo">Schedule Info from DB</param>
        /// <param name="DetailInfo">Check all the payment that are set to End hour and compare it with time of out, set the lowest value in early leave params</param>
        internal static void SetEarlyLeave(TAScheduleInfo scdInfo, ref TADetailsInfo DetailInfo)
        {
            try
            {
                // Unlike auto in/out, overnight schedules shift the minimum end forward 12 hours
                // here.
                DateTime dtWork = DetailInfo.dtTimeOut.Date.AddHours(scdInfo.arrPayments[0].dtMinEnd.Hour).AddMinutes(scdInfo.arrPayments[0].dtMinEnd.Minute);
                if (scdInfo.bOverNight) dtWork = dtWork.AddHours(12);
                // Compares clock times only. A shifted dtWork on the next day still counts by time
                // of day.
                int iTemp = DateDiff(DetailInfo.dtTimeOut, dtWork);

                // Any positive gap is recorded. Because DateDiff is used, a midnight clock-out or
                // a midnight end time records nothing.
                if (iTemp > 0)
                {
                    DetailInfo.iLeave = iTemp;
                    DetailInfo.dtLeave = GetHour(DetailInfo.dtTimeOut, DetailInfo.iLeave);
                }
            }
            catch (Exception exc) { RILCommonDebug.ErrorLog(exc, true); }
        }

        /// <summary>
        /// Compare time of IN with schedule payment and set late leave accordingly
        /// </summary>
        /// <param name="scdInfo">Schedule Info from DB</param>
        /// <param name="DetailInfo">Check all the payment that are set to Start hour and compare it with time of IN, set the lowest value in late params</param>
        internal static void SetLate(TAScheduleInfo scdInfo, ref TADetailsInfo DetailInfo)
        {
            try
            {
                DateTime dtWork = DetailInfo.dtTimeOut.Date.AddHours(scdInfo.arrPayments[0].dtMaxStart.Hour).AddMinutes(scdInfo.arrPayments[0].dtMaxStart.Minute);
                if (scdInfo.bOverNight) dtWork = dtWork.AddHours(12);
                int iTemp = DateDiff(dtWork, DetailInfo.dtTimeIn);

                // A one-minute gap is tolerated and is not recorded as late.
                if (iTemp > 1)
                {
                    DetailInfo.iLate = iTemp;
                    // dtLate holds the late minutes as a time on the clock-in date. For example,
                    // 17 minutes late gives 00:17.
                    DetailInfo.dtLate = GetHour(DetailInfo.dtTimeIn, DetailInfo.iLate);
                }
            }
            catch (Exception exc) { RILCommonDebug.ErrorLog(exc, true); }
        }

        /// <summary>
        /// The minute difference is returned as a time of day on dtTimeIn's date.
        /// </summary>
        internal static DateTime GetDateDiff(DateTime dtTimeIn, DateTime dtTimeOut)
        {
            return GetHour(dtTimeIn, DateDiff(dtTimeIn, dtTimeOut));
        }
        
        /// <summary>
        /// Computes time difference in minutes
        /// </summary>
        /// <param name="FromHour">Starting hour</param>
        /// <param name="ToHour">End hour</param>
        /// <returns>int representing difference between 2 dates in minutes</returns>
        internal static int ComputeMinutesDiff(DateTime FromHour, DateTime ToHour)
        {
            try
            {
                if ((IsHourEmpty(FromHour) && FromHour.Second != 1) || IsHourEmpty(ToHour))
                    return 0;
                // Negative spans are made positive, so the order of the arguments does not matter.
                Int64 iDiff = IsHourEmpty(FromHour) ? ComputeMinutes(ToHour) : TAHelper.DateDiff(FromHour, ToHour);
                if (iDiff < 1) iDiff = System.Math.Abs(iDiff);
                // A start of 00:00:01 adds one minute. It gets past the IsHourEmpty check above
                // while still meaning midnight.
                if (FromHour.Hour == 0 && FromHour.Minute == 0 && FromHour.Second == 1)
                    iDiff++;
                return (int)iDiff;
            }
            catch (Exception exc) { RILCommonDebug.ErrorLog(exc, true); }
            return 0;
        }

        /// <summary>
        /// Transfers a DateTime to int representing no. of minutes
        /// </summary>
        /// <param name="dtHour">This date's hour/minutes values will be converted to int</param>
        /// <returns>int value representing hour:minute</returns>
        internal static int ComputeMinutes(DateTime dtHour)
        {
            try
            {
                if (IsHourEmpty(dtHour))
                    return 0;
                int iMinutes = dtHour.Hour * 60 + dtHour.Minute;
                return iMinutes;
            }
            catch (Exception exc) { RILCommonDebug.ErrorLog(exc, true); }
            return 0;
        }
    }
}
