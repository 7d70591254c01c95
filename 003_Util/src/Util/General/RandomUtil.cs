/*
 * Produces random dates, strings, integers, doubles, bytes and pale colors from one lazily created
 * Random per thread. Every public method draws from RandomProvider, and the three string helpers
 * all funnel into GetRandomValue with a different choice of character sets.
 */
using System;
using BrireRa.Exce;
using System.Drawing;

namespace BrireRa.Util.General
{
    /// <summary>
    /// 生成随机值的工具类
    /// </summary>
    public static class RandomUtil
    {

        /// <summary>
        /// ThreadStatic gives each thread its own instance, because concurrent calls on one shared
        /// Random can corrupt its state. The field has no initializer, since a ThreadStatic
        /// initializer would run on only one thread.
        /// </summary>
        [ThreadStatic]
        private static Random m_RandomProvider;

        private static Random RandomProvider
        {

            get
            {
                if (m_RandomProvider == null)
                {
                    // Seeding from a new GUID's hash keeps threads that create their instances at
                    // the same moment from getting identical sequences.
                    m_RandomProvider = new Random(Guid.NewGuid().GetHashCode());
                }

                return m_RandomProvider;
            }

        }

        /// <summary>
        /// 获取时间段的随机值
        /// </summary>
        /// <param name="bgnTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>获取时间段的随机值</returns>
        public static DateTime GetDateTimeRandomValue(DateTime bgnTime, DateTime endTime)
        {

            // Picks the finest unit among seconds, minutes, hours and days whose count fits in
            // Int32, truncates the count, and adds a random whole number of that unit below it. A
            // 90-second span yields 0 to 89 seconds. A span of about 100 years is roughly 3.16
            // billion seconds, which is over Int32.MaxValue, so about 52.6 million minutes are
            // used instead.
            double ss = (endTime - bgnTime).TotalSeconds;
            if (ss < 0)
            {
                throw new CheckInputException("结束时间不能小于起始时间");
            }
            if (ss == 0)
            {
                return bgnTime;
            }

            if (ss > Int32.MaxValue)
            {
                double mm = (endTime - bgnTime).TotalMinutes;
                if (mm > Int32.MaxValue)
                {
                    double hh = (endTime - bgnTime).TotalHours;
                    if (hh > Int32.MaxValue)
                    {
                        double dd = (endTime - bgnTime).TotalDays;
                        if (dd > Int32.MaxValue)
                        {
                            throw new CheckInputException("时间差超过:" + dd + "天");
                        }
                        return bgnTime.AddDays(RandomProvider.Next(0, (Int32)dd));
                    }
                    return bgnTime.AddHours(RandomProvider.Next(0, (Int32)hh));
                }
                return bgnTime.AddMinutes(RandomProvider.Next(0, (Int32)mm));
            }
            return bgnTime.AddSeconds(RandomProvider.Next(0, (Int32)ss));

        }

        /// <summary>
        /// 获取指定长度的随机值
        /// </summary>
        /// <param name="isUpper">是否包含大写字母</param>
        /// <param name="isLower">是否包含小写字母</param>
        /// <param name="isNumeric">是否包含数字</param>
        /// <param name="randomLength">指定长度</param>
        /// <returns>随机值</returns>
        public static string GetRandomValue(bool isUpper, bool isLower, bool isNumeric, int randomLength)
        {
            // With no character set chosen, the result is null rather than empty. A zero or
            // negative length returns an empty string.
            if (!isUpper && !isLower && !isNumeric)
            {
                return null;
            }

            string randomString = string.Empty;

            for (int i = 0; i < randomLength; i++)
            {
                string cacheString = string.Empty;

                // The pool is concatenated from the SC constants in upper, lower, digit order, and
                // one position is then drawn uniformly. Each character is equally likely, so
                // larger sets are drawn from more often.
                if (isUpper)
                {
                    cacheString += SC.UPPER_CASE;
                }
                if (isLower)
                {
                    cacheString += SC.LOWER_CASE;
                }
                if (isNumeric)
                {
                    cacheString += SC.DIGITAL;
                }

                int index = RandomProvider.Next(cacheString.Length);
                randomString += cacheString.Substring(index, 1);
            }

            return randomString;

        }

        /// <summary>
        /// 获取指定长度的大写字符串
        /// </summary>
        /// <param name="randomLength">指定长度</param>
        /// <returns>随机值</returns>
        public static string GetUpperRandomValue(int randomLength)
        {

            return GetRandomValue(true, false, false, randomLength);

        }

        /// <summary>
        /// 获取指定长度的小写字符串
        /// </summary>
        /// <param name="randomLength">指定长度</param>
        /// <returns>随机值</returns>
        public static string GetLowerRandomValue(int randomLength)
        {

            return GetRandomValue(false, true, false, randomLength);

        }

        /// <summary>
        /// 获取指定长度的数字串
        /// </summary>
        /// <param name="randomLength">指定长度</param>
        /// <returns>随机值</returns>
        public static string GetNumberRandomValue(int randomLength)
        {

            return GetRandomValue(false, false, true, randomLength);

        }

        /// <summary>
        /// 获取32位随机整数
        /// </summary>
        /// <returns>随机数</returns>
        public static Int32 GetIntRandomValue()
        {

            return RandomProvider.Next();

        }

        /// <summary>
        /// 获取指定最大值的32位随机整数
        /// </summary>
        /// <param name="maxValue">最大值</param>
        /// <returns>随机数</returns>
        public static Int32 GetIntRandomValue(Int32 maxValue)
        {

            // Returns a value from 0 up to maxValue minus 1. Random throws for a negative
            // maxValue.
            return RandomProvider.Next(maxValue);

        }

        /// <summary>
        /// 获取指定最小值及最大值间的32位随机整数
        /// </summary>
        /// <param name="minValue">最小值</param>
        /// <param name="maxValue">最大值</param>
        /// <returns>随机数</returns>
        public static Int32 GetIntRandomValue(Int32 minValue, Int32 maxValue)
        {

            // maxValue is exclusive, so GetIntRandomValue(1, 7) returns 1 through 6.
            return RandomProvider.Next(minValue, maxValue);

        }

        /// <summary>
        /// 获取double类型的随机值
        /// </summary>
        /// <returns>随机值</returns>
        public static double GetDoubleRandomValue()
        {
            return RandomProvider.NextDouble();
        }

        /// <summary>
        /// 获取随机字节数组
        /// </summary>
        /// <param name="buffer">字节数组</param>
        public static void GetBytesRandomValue(Byte[] buffer)
        {

            // Fills the caller's array in place.
            RandomProvider.NextBytes(buffer);

        }

        /// <summary>  
        /// 获取随机颜色值，用于随机验证码干扰颜色  
        /// </summary>  
        /// <returns>随机颜色</returns>  
        public static Color GetColorRandomValue()
        {

            // Upper bounds are exclusive, so red runs 204 to 247, green 215 to 249 and blue 240 to
            // 249, which gives only pale, bluish tones.
            int red = GetIntRandomValue(204, 248);
            int green = GetIntRandomValue(215, 250);
            int blue = GetIntRandomValue(240, 250);

            return Color.FromArgb(red, green, blue);

        }

    }

}
