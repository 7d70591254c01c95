/*
 * Exercises general utilities: date differences and ages, random strings and dates, enum
 * dictionaries read through attributes, triple-DES round trips, daily log files and file writes.
 * Each fact stands alone. The logger fact works in its own temp folder and deletes it in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BrireRa.DataBase.Env;
using BrireRa.Exce;
using BrireRa.Util.Attri.DictAttri;
using BrireRa.Util.DECrypt;
using BrireRa.Util.General;
using Xunit;

namespace BrireRa.Tests.Util
{
    /// <summary>
    /// DateUtil、RandomUtil、EnumUtil、DictAttriUtil、Des3Crypt、Logger 与 FileUtil
    /// </summary>
    public class GeneralUtilTests
    {
        [Fact]
        public void DateDifferencesAreTotalsAndRejectReversedDates()
        {
            DateTime bgn = new DateTime(2024, 1, 1);
            // The end lies 25 h 30 min 5 s after the start, so the expected totals are 25 hours,
            // 1530 minutes (25×60+30), 91805 seconds (1530×60+5) and 91805000 ms. Each is a whole
            // total, not one component of the span.
            DateTime end = bgn.AddHours(25).AddMinutes(30).AddSeconds(5);

            Assert.Equal(25, DateUtil.GetHour(bgn, end));
            Assert.Equal(1530, DateUtil.GetMinute(bgn, end));
            Assert.Equal(91805, DateUtil.GetSecond(bgn, end));
            Assert.Equal(91805000, DateUtil.GetMillisecond(bgn, end));
            // Thirty days is 2,592,000,000 ms, above Int32.MaxValue, so the millisecond difference
            // has to hold long values.
            Assert.Equal(30L * 24 * 3600 * 1000, DateUtil.GetMillisecond(bgn, bgn.AddDays(30)));
            // Swapped arguments are expected to throw rather than give a negative count.
            Assert.Throws<DateTimeParamErrorException>(() => DateUtil.GetMinute(end, bgn));
        }

        [Theory]
        [InlineData(0, 30)]
        [InlineData(1, 29)]
        public void AgeCountsTheYearOnTheBirthday(int daysAfterBirthday, int age)
        {
            // Born exactly 30 years ago today gives 30; born one day later, the birthday has not
            // yet come, giving 29.
            Assert.Equal(age, DateUtil.GetAge(DateTime.Today.AddYears(-30).AddDays(daysAfterBirthday)));
        }

        [Fact]
        public void RandomValuesUseTheChosenCharactersAndStayInTheDateRange()
        {
            Assert.Matches("^[A-Z]{50}$", RandomUtil.GetUpperRandomValue(50));
            // With the first flag off and the other two on, only lowercase letters and digits are
            // expected. With all three off the result is null, not an empty string.
            Assert.Matches("^[a-z0-9]{50}$", RandomUtil.GetRandomValue(false, true, true, 50));
            Assert.Null(RandomUtil.GetRandomValue(false, false, false, 5));
            DateTime bgn = new DateTime(1900, 1, 1);
            // A one-hour range and a hundred-year range check that the random date stays inside
            // both short and long spans; an end before the start throws CheckInputException.
            foreach (DateTime end in new[] { bgn.AddHours(1), bgn.AddYears(100) })
            {
                DateTime value = RandomUtil.GetDateTimeRandomValue(bgn, end);
                Assert.InRange(value, bgn, end);
            }
            Assert.Throws<CheckInputException>(() => RandomUtil.GetDateTimeRandomValue(bgn, bgn.AddSeconds(-1)));
        }

        [Fact]
        public void DictEnumGivesDictAndEntriesThatEnumUtilParsesBack()
        {
            // DataBaseType carries a dictionary attribute, so exactly one dictionary comes back
            // with entries in Enum.GetNames order. Each entry's value must equal EnumUtil's parse
            // of its name, and an enum without the attribute, such as DayOfWeek, gives null.
            Dictionary<DictAttribute, List<DictEntryAttribute>> dicts = DictAttriUtil.GetDictAttributes(typeof(DataBaseType));

            KeyValuePair<DictAttribute, List<DictEntryAttribute>> dict = Assert.Single(dicts);
            Assert.Equal(new[] { "DataBaseType", "数据库类型" }, new[] { dict.Key.DictName, dict.Key.DictCnName });
            Assert.Equal(Enum.GetNames(typeof(DataBaseType)), dict.Value.Select(e => e.EntryName));
            Assert.Equal("无", dict.Value[0].EntryCnName);
            Assert.All(dict.Value, e => Assert.Equal(e.EntryValue, EnumUtil.GetEnumValue2Int(typeof(DataBaseType), e.EntryName)));
            Assert.Null(DictAttriUtil.GetDictAttributes(typeof(DayOfWeek)));
        }

        [Fact]
        public void Des3CryptRoundTripsUnderConcurrentUse()
        {
            // The test connection string serves as plaintext; its ciphertext must differ from it,
            // and a string with Chinese text must decrypt back unchanged.
            string plain = TestDb.ConnString;
            Assert.NotEqual(plain, Des3Crypt.Encrypt(plain, SC.BRIRERA));
            Assert.Equal("Pwd=密码", Des3Crypt.Decrypt(Des3Crypt.Encrypt("Pwd=密码", SC.BRIRERA), SC.BRIRERA));

            // A thousand parallel round trips, each with distinct text, check that Encrypt and
            // Decrypt can run on many threads at once without mixing results.
            Parallel.For(0, 1000, i =>
            {
                string text = plain + i;
                Assert.Equal(text, Des3Crypt.Decrypt(Des3Crypt.Encrypt(text, SC.BRIRERA), SC.BRIRERA));
            });
        }

        [Fact]
        public void LoggerAppendsToTheDaysFileInItsFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "T_TEST_log_" + Guid.NewGuid().ToString("N"));
            try
            {
                Logger.SaveLog(folder, "first message");
                Logger.SaveLog(folder, new XyLogicException("second message"));

                // The log file is named by today's date in DateUtil.fYYYYMMDD format with the
                // .xylog extension; the text and the exception message must both land there in
                // call order.
                string log = FileUtil.FileRead(Path.Combine(folder, DateTime.Now.ToString(DateUtil.fYYYYMMDD) + ".xylog"));
                Assert.True(log.IndexOf("first message") >= 0 && log.IndexOf("first message") < log.IndexOf("second message"));

                string file = Path.Combine(folder, "f.txt");
                // The flag false appends and true overwrites: a then b give ab, then c alone
                // replaces it.
                FileUtil.FileWrite(file, false, "a");
                FileUtil.FileWrite(file, false, "b");
                Assert.Equal("ab", FileUtil.FileRead(file));
                FileUtil.FileWrite(file, true, "c");
                Assert.Equal("c", FileUtil.FileRead(file));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
