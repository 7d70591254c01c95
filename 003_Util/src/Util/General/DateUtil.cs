using System;

namespace BrireRa.Util.General
{
    /// <summary>
    /// 日期和时间操作类
    /// </summary>
    public class DateUtil
    {
        ///<summary>
        ///毫秒的倍数
        ///</summary>
        public const Int32 MILLISECOND_OF_SECOND = 1000;
        ///<summary>
        ///一分钟由60秒组成
        ///</summary>
        private const Int32 SECOND_OF_MINUTE = 60;
        ///<summary>
        ///一小时由60分钟组成
        ///</summary>
        private const Int32 SECOND_OF_HOUR = SECOND_OF_MINUTE * 60;
        ///<summary>
        ///一天由24小时组成
        ///</summary>
        private const Int32 SECOND_OF_DAY = SECOND_OF_HOUR * 24;
        ///<summary>
        ///一周由7天组成
        ///</summary>
        private const Int32 SECOND_OF_WEEK = SECOND_OF_DAY * 7;
        ///<summary>
        ///一月按一年的十二分之一计算
        ///</summary>
        private const Int32 SECOND_OF_MONTH = SECOND_OF_YEAR / MONTHS_OF_YEAR;
        ///<summary>
        ///一年由365天组成
        ///</summary>
        private const Int32 SECOND_OF_YEAR = SECOND_OF_DAY * DAYS_OF_YEAR;
        ///<summary>
        ///一年含12个月
        ///</summary>
        private const Int32 MONTHS_OF_YEAR = 12;
        ///<summary>
        ///一年含365天
        ///</summary>
        private const Int32 DAYS_OF_YEAR = 365;

        /// <summary>
        /// 获取指定月份中的天数
        /// </summary>
        /// <param name="dt">datetime</param>
        /// <returns></returns>
        public static int GetDayNumOfMonth(DateTime dt)
        {
            int year = dt.Year;
            int month = dt.Month;

            // DaysInMonth accounts for leap years: February 2024 gives 29, February 2023 gives 28.
            return DateTime.DaysInMonth(year, month);
        }

        /// <summary>
        /// 得到日期的年龄
        /// </summary>
        /// <param name="birthday">出生日期</param>
        /// <returns>返回年龄</returns>
        public static int GetAge(System.DateTime birthday)
        {
            int birth_year = birthday.Year;
            int birth_month = birthday.Month;
            int birth_day = birthday.Day;

            // Age is measured against local DateTime.Now, so the result can change at local
            // midnight.
            DateTime now = DateTime.Now;
            int now_year = now.Year;
            int now_month = now.Month;
            int now_day = now.Day;

            // Month is unpadded and day is padded to two digits, so the string reads as
            // month*100+day: 5 March gives "305", 31 December gives "1231", and comparing the
            // numbers orders dates within a year.
            string str_birth_val = birth_month.ToString() + birth_day.ToString("00");
            string str_now_val = now_month.ToString() + now_day.ToString("00");

            if (now_year > birth_year)
            {
                // A birthday not yet reached this year subtracts one; a 29 February birthday
                // counts as reached only from 1 March in non-leap years, since 228 < 229.
                if (Int32.Parse(str_now_val) >= Int32.Parse(str_birth_val))
                {
                    return now_year - birth_year;
                }
                else
                {
                    return now_year - birth_year - 1;
                }
            }
            else
            {
                // A birth year equal to or after the current year returns 0, future dates
                // included.
                return 0;
            }
        }

        #region 日期格式

        ///<summary>
        ///两位的年(格式化) "yy"
        ///</summary>
        public static string fYY = "yy";
        ///<summary>
        ///四位的年(格式化) "yyyy"
        ///</summary>
        public static string fYYYY = "yyyy";
        ///<summary>
        ///月(格式化) "MM"
        ///</summary>
        public static string fMM = "MM";
        ///<summary>
        ///日(格式化) "dd"
        ///</summary>
        public static string fDD = "dd";
        ///<summary>
        ///月/日(格式化) "MM/dd"
        ///</summary>
        public static string fMM_DD = "MM/dd";
        ///<summary>
        ///四位的年(格式化) "yyyyMM"
        ///</summary>
        public static string fYYYYMM = "yyyyMM";
        ///<summary>
        ///年月日表示格式(格式化) "yyyyMMdd"
        ///</summary>
        public static string fYYYYMMDD = "yyyyMMdd";
        ///<summary>
        ///年/月表示格式(格式化) "yyyy/MM"
        ///</summary>
        public static string fYYYY_MM = "yyyy/MM";
        ///<summary>
        ///年/月/日表示格式(格式化) "yy/MM/dd"
        ///</summary>
        public static string fYY_MM_DD = "yy/MM/dd";
        ///<summary>
        ///年/月/日表示格式(格式化) "yyyy/MM/dd"
        ///</summary>
        public static string fYYYY_MM_DD = "yyyy/MM/dd";
        ///<summary>
        ///年-月-日表示格式(格式化) "yyyy-MM-dd"
        ///</summary>
        public static string fOYYYY_MM_DD = "yyyy-MM-dd";
        ///<summary>
        ///时:分表示格式(格式化) "HH:mm"
        ///</summary>
        public static string fHH_MI = "HH:mm";
        ///<summary>
        ///时分表示格式(格式化) "HHmm"
        ///</summary>
        public static string fHHMI = "HHmm";
        ///<summary>
        ///年/月/日 时:分表示格式(格式化) "yy/MM/dd HH:mm"
        ///</summary>
        public static string fYY_MM_DD_HH_MI = "yy/MM/dd HH:mm";
        ///<summary>
        ///年/月/日 时:分表示格式(格式化) "yyyy/MM/dd HH:mm"
        ///</summary>
        public static string fYYYY_MM_DD_HH_MI = "yyyy/MM/dd HH:mm";
        ///<summary>
        ///年/月/日 时:分:秒表示格式(格式化) "yyyy/MM/dd HH:mm:ss"
        ///</summary>
        public static string fYYYY_MM_DD_HH_MI_SS = "yyyy/MM/dd HH:mm:ss";
        ///<summary>
        ///年/月/日 时:分:秒表示格式(格式化) "yyyy/MM/dd HH:mm:ss.fff"
        ///</summary>
        public static string fYYYY_MM_DD_HH_MI_SS_FFF = "yyyy/MM/dd HH:mm:ss.fff";
        ///<summary>
        ///时:分:秒表示格式(格式化) "HH:mm:ss"
        ///</summary>
        public static string fHH_MI_SS = "HH:mm:ss";
        ///<summary>
        ///时:分:秒.毫秒表示格式(格式化) "HH:mm:ss.fff"
        ///</summary>
        public static string fHH_MI_SS_FFF = "HH:mm:ss.fff";
        ///<summary>
        ///年月日时分表示格式(格式化) "yyyyMMddHHmm"
        ///</summary>
        public static string fYYYYMMDDHHMI = "yyyyMMddHHmm";
        ///<summary>
        ///年月日时分秒表示格式(格式化) "yyyyMMddHHmmss"
        ///</summary>
        public static string fYYYYMMDDHHMISS = "yyyyMMddHHmmss";
        ///<summary>
        ///年月日时分秒毫秒表示格式(格式化) "yyyyMMddHHmmssfff"
        ///</summary>
        public static string fYYYYMMDDHHMISSFFF = "yyyyMMddHHmmssfff";
        ///<summary>
        ///时表示格式(格式化) "HH"
        ///</summary>
        public static string fHH = "HH";
        ///<summary>
        ///分表示格式(格式化) "mm"
        ///</summary>
        public static string fMI = "mm";
        ///<summary>
        ///毫秒表示格式(格式化) "fff"
        ///</summary>
        public static string fFFF = "fff";
        ///<summary>
        ///年的6位表示格式(格式化) "yyMMdd"
        ///</summary>
        public static string fYYMMDD = "yyMMdd";
        ///<summary>
        ///年月日 时分秒表示格式(格式化) "yyyy-MM-dd HH:mm:ss"
        ///</summary>
        public static string fYYYY_MM_DD_HH_MM_SS = "yyyy-MM-dd HH:mm:ss";

        #endregion
    
        /// <summary>
        /// 从到日期中，取得年月日，并格式化
        /// </summary>
        /// <param name="dateTime">要格式化的字符串</param>
        /// <param name="formatter">格式</param>
        /// <returns>格式化后的日期</returns>
        public static string GetDateString(System.DateTime dateTime, string formatter)
        {
            return dateTime.ToString(formatter);
        }

        /// <summary>
        /// 相差毫秒数
        /// </summary>
        /// <param name="bgnDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public static Int64 GetMillisecond(DateTime bgnDate, DateTime endDate)
        {
            // Equal times pass and give 0; only a start strictly after the end throws. Subtraction
            // ignores DateTime.Kind, so both values need the same time base.
            if (bgnDate.CompareTo(endDate) > 0)
                throw new Exce.DateTimeParamErrorException("起始时间大于结束时间:" + bgnDate + "," + endDate);

            return (Int64)(endDate - bgnDate).TotalMilliseconds;
        }

        /// <summary>
        /// 相差秒数
        /// </summary>
        /// <param name="bgnDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public static Int32 GetSecond(DateTime bgnDate, DateTime endDate)
        {
            if (bgnDate.CompareTo(endDate) > 0)
                throw new Exce.DateTimeParamErrorException("起始时间大于结束时间:" + bgnDate + "," + endDate);

            // The cast drops the fraction: 2.9 seconds apart gives 2.
            return (Int32)(endDate - bgnDate).TotalSeconds;
        }

        /// <summary>
        /// 相差分钟数(取整)
        /// </summary>
        /// <param name="bgnDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public static Int32 GetMinute(DateTime bgnDate, DateTime endDate)
        {
            if (bgnDate.CompareTo(endDate) > 0)
                throw new Exce.DateTimeParamErrorException("起始时间大于结束时间:" + bgnDate + "," + endDate);

            // Truncates toward zero: 119 seconds apart gives 1 minute.
            return (Int32)(endDate - bgnDate).TotalMinutes;
        }

        /// <summary>
        /// 相差小时数(取整)
        /// </summary>
        /// <param name="bgnDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public static Int32 GetHour(DateTime bgnDate, DateTime endDate)
        {
            if (bgnDate.CompareTo(endDate) > 0)
                throw new Exce.DateTimeParamErrorException("起始时间大于结束时间:" + bgnDate + "," + endDate);

            return (Int32)(endDate - bgnDate).TotalHours;
        }

        /// <summary>
        /// 相差天数(取整)
        /// </summary>
        /// <param name="bgnDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public static Int32 GetDay(DateTime bgnDate, DateTime endDate)
        {
            if (bgnDate.CompareTo(endDate) > 0)
                throw new Exce.DateTimeParamErrorException("起始时间大于结束时间:" + bgnDate + "," + endDate);

            // Days counts whole 24-hour spans, not calendar dates: 23:00 to 22:59 the next day
            // gives 0.
            return (endDate - bgnDate).Days;
        }

        /// <summary>
        /// 相差周数(取整)
        /// </summary>
        /// <param name="bgnDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public static Int32 GetWeek(DateTime bgnDate, DateTime endDate)
        {
            if (bgnDate.CompareTo(endDate) > 0)
                throw new Exce.DateTimeParamErrorException("起始时间大于结束时间:" + bgnDate + "," + endDate);

            // Integer division: 13 days gives 1 week, 14 gives 2.
            return ((endDate - bgnDate).Days / 7);
        }

        /// <summary>
        /// 相差月数(取整)
        /// </summary>
        /// <param name="bgnDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public static Int32 GetMonth(DateTime bgnDate, DateTime endDate)
        {
            // Multiplied in Int64 because the day count times 86,400 can exceed Int32 over long
            // ranges; GetDay also performs the order check and may throw.
            Int64 second = (Int64)GetDay(bgnDate, endDate) * SECOND_OF_DAY;

            // A month is fixed at 2,628,000 seconds (365/12 days): 60 days gives 5,184,000 /
            // 2,628,000 = 1, and 61 days gives 2.
            return (Int32)(second / SECOND_OF_MONTH);
        }

        /// <summary>
        /// 相差年数(取整)
        /// </summary>
        /// <param name="bgnDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public static Int32 GetYear(DateTime bgnDate, DateTime endDate)
        {
            Int64 second = (Int64)GetDay(bgnDate, endDate) * SECOND_OF_DAY;

            // A year is fixed at 365 days of 86,400 seconds, so 365 days gives 1 even across a
            // leap day, and 364 gives 0.
            return (Int32)(second / SECOND_OF_YEAR);
        }
    }
}
