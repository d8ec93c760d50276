/*
 * Pins the behaviour of the CLBaseFunctions helpers with xUnit facts: paths, MD5 and crypt hashes,
 * random IDs, command-line parsing, date and time conversions, age, e-mail checks, number
 * formatting, Base64, check states, culture names and string helpers. Most facts pair a normal
 * input with empty, null or malformed input, and so record the fallback value each helper returns:
 * an empty string, null, DateTime.MinValue or -1. Only CheckStateAndCultureMapping changes shared
 * state, the thread cultures, and it puts them back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BaseFunctions;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    public class CLBaseFunctionsTests
    {
        [Fact]
        public void GetAppPathIsTheFolderOfBaseFunctions()
        {
            // The expected folder is the one holding the BaseFunctions assembly, not the folder of
            // the test runner.
            string folder = Path.GetDirectoryName(typeof(CLBaseFunctions).Assembly.Location);
            Assert.Equal(folder, CLBaseFunctions.GetAppPath());
            Assert.True(Path.IsPathRooted(CLBaseFunctions.GetAppPath()));
        }

        [Fact]
        public void PathFunctionsSplitFileAndFolder()
        {
            // The application data path must lie below the common application data folder and end
            // in the product folder name given on the next line.
            Assert.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), CLBaseFunctions.GetAppDataPath());
            Assert.EndsWith("Fabrikam Imaging", CLBaseFunctions.GetAppDataPath());
            Assert.Equal("report.txt", CLBaseFunctions.GetFilenameFromPath("/tmp/data/report.txt"));
            Assert.Equal("/tmp/data", CLBaseFunctions.GetPathFromFileNameWithPath("/tmp/data/report.txt"));
            // A path containing a NUL character gives an empty string from both path helpers
            // instead of an exception.
            Assert.Equal("", CLBaseFunctions.GetFilenameFromPath("/tmp/da\0ta/report.txt"));
            Assert.Equal("", CLBaseFunctions.GetPathFromFileNameWithPath("/tmp/da\0ta/report.txt"));
        }

        [Fact]
        public void HashesAndIds()
        {
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", CLBaseFunctions.GetMD5Hash("abc", true));
            // Without hex output the raw 16 digest bytes come back as text decoded with
            // Encoding.Default, so the expected value is built the same way.
            Assert.Equal(Encoding.Default.GetString(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("abc"))), CLBaseFunctions.GetMD5Hash("abc", false));
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "abc");
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", CLBaseFunctions.GetMD5HashFromFile(file));
            // Hashing must still succeed while another handle has the file open for reading.
            using (File.OpenRead(file))
            {
                Assert.Equal("900150983cd24fb0d6963f7d28e17f72", CLBaseFunctions.GetMD5HashFromFile(file));
            }
            File.Delete(file);
            // Once the file is deleted the hash is an empty string and no exception is thrown.
            Assert.Equal("", CLBaseFunctions.GetMD5HashFromFile(file));

            string id = CLBaseFunctions.GetRandomID(12);
            Assert.Equal(12, id.Length);
            // Two IDs of the same length are expected to differ. This holds only with high
            // probability, because the IDs are random.
            Assert.NotEqual(id, CLBaseFunctions.GetRandomID(12));
            // Each byte becomes two lower-case hex digits: 0 gives "00", 10 gives "0a" and 255
            // gives "ff".
            Assert.Equal("000aff", CLBaseFunctions.ConvertByte2Hex(new byte[] { 0, 10, 255 }));

            // Empty or null input gives an empty string from all three crypt hashes.
            Assert.Equal("", CLBaseFunctions.GetCryptHashCodePwd(""));
            Assert.Equal("", CLBaseFunctions.GetCryptHashCodeManagementServer(null));
            Assert.Equal("", CLBaseFunctions.GetCryptHashCodePin(""));
            string pwd = CLBaseFunctions.GetCryptHashCodePwd("secret");
            // The hash is deterministic, and the next lines show that the password, PIN and
            // management-server variants give different hashes for the same input.
            Assert.Equal(pwd, CLBaseFunctions.GetCryptHashCodePwd("secret"));
            Assert.NotEqual(pwd, CLBaseFunctions.GetCryptHashCodePwd("secret2"));
            Assert.NotEqual(pwd, CLBaseFunctions.GetCryptHashCodePin("secret"));
            Assert.NotEqual(pwd, CLBaseFunctions.GetCryptHashCodeManagementServer("secret"));
        }

        [Fact]
        public void CommandLineParsing()
        {
            // The message mixes a bare file path, a quoted value with spaces, a value with a comma
            // and a value containing '#', so each kind of value is parsed in one call.
            string message = "C:\\Temp\\Report.txt /Example=\"Test mit Leerzeichen\" Count=2,3 TestOfProperty=ktaed#kurz";
            // The key is matched with its leading slash, and the surrounding quotes are stripped
            // from the value.
            Assert.Equal("Test mit Leerzeichen", CLBaseFunctions.GetValueFromString(message, "/Example"));
            Assert.Equal("2,3", CLBaseFunctions.GetValueFromString(message, "Count"));
            Assert.Equal("ktaed#kurz", CLBaseFunctions.GetValueFromString(message, "TestOfProperty"));
            Assert.Equal("", CLBaseFunctions.GetValueFromString(null, "Count"));
            Assert.Equal("", CLBaseFunctions.GetValueFromString(message, "Missing"));
            // The value ends at the next space, so "1" comes back rather than the rest of the
            // line.
            Assert.Equal("1", CLBaseFunctions.GetValueFromString("Befehlsarame=1 Example=2,3", "Befehlsarame"));

            string cmd, parameters;
            // A leading space and a quoted program path containing a space: the command comes back
            // without quotes, and the parameters are the rest of the line unchanged.
            CLBaseFunctions.GetCommandLineValues(" \"C:\\test\\bild 1.bmp\" -e Test1 10 /Orients,/NoMenue", out cmd, out parameters);
            Assert.Equal("C:\\test\\bild 1.bmp", cmd);
            Assert.Equal("-e Test1 10 /Orients,/NoMenue", parameters);
            // The double space between program and argument does not reach the parameters.
            CLBaseFunctions.GetCommandLineValues("notepad.exe  a.txt", out cmd, out parameters);
            Assert.Equal("notepad.exe", cmd);
            Assert.Equal("a.txt", parameters);
            CLBaseFunctions.GetCommandLineValues("notepad.exe", out cmd, out parameters);
            Assert.Equal("notepad.exe", cmd);
            // With no parameters the out value is null, not an empty string.
            Assert.Null(parameters);
        }

        [Fact]
        public void DateConversions()
        {
            DateTime date = new DateTime(2021, 3, 4, 5, 6, 7);
            // ISO dates are parsed, including the leap day of 2020.
            Assert.Equal(new DateTime(2020, 2, 29), CLBaseFunctions.GetDate("2020-02-29"));
            Assert.Equal(DateTime.MinValue, CLBaseFunctions.GetDate("no date"));
            // 1899-12-31 is treated as the database's empty date and becomes DateTime.MinValue,
            // while any other date passes through unchanged.
            Assert.Equal(DateTime.MinValue, CLBaseFunctions.GetDataBaseDate(new DateTime(1899, 12, 31)));
            Assert.Equal(date, CLBaseFunctions.GetDataBaseDate(date));

            Assert.Equal("202103040506", CLBaseFunctions.ConvertDateToCommonString(date));
            Assert.Equal("20210304", CLBaseFunctions.ConvertDateToShortCommonString(date));
            Assert.Equal(new DateTime(2021, 3, 4, 5, 6, 0), CLBaseFunctions.ConvertCommonStringToDate("202103040506"));
            // An eight-character string is read as a date only, at midnight.
            Assert.Equal(date.Date, CLBaseFunctions.ConvertCommonStringToDate("20210304"));
            // A string of another length, or one with non-digits, gives DateTime.MinValue.
            Assert.Equal(DateTime.MinValue, CLBaseFunctions.ConvertCommonStringToDate("2021"));
            Assert.Equal(DateTime.MinValue, CLBaseFunctions.ConvertCommonStringToDate("2021xx04"));

            // Date parts are not zero-padded and are joined with '-'. DateTime.MinValue instead
            // becomes the padded, slash-separated 1899/12/31 date at midnight.
            Assert.Equal("#2021-3-4 5:6:7#", CLBaseFunctions.ConvertDateTimeToDataBaseDate(date));
            Assert.Equal("#1899/12/31 00:00:00#", CLBaseFunctions.ConvertDateTimeToDataBaseDate(DateTime.MinValue));
            // Leading spaces are allowed, and a date without a time is read as midnight.
            Assert.Equal(date, CLBaseFunctions.ConvertProtocolDateToDate(" 2021-03-04 05:06:07"));
            Assert.Equal(date.Date, CLBaseFunctions.ConvertProtocolDateToDate("2021-03-04"));
            Assert.Equal(DateTime.MinValue, CLBaseFunctions.ConvertProtocolDateToDate(""));
            Assert.Equal(DateTime.MinValue, CLBaseFunctions.ConvertProtocolDateToDate("2021-xx-04"));

            // The min-time form is the padded, slash-separated day at 00:00:00, but
            // DateTime.MinValue maps to 1899/12/31 with 23:59:59.
            Assert.Equal("#2021/03/04 00:00:00#", CLBaseFunctions.GetDatabaseDateMinTime(date));
            Assert.Equal("#1899/12/31 23:59:59#", CLBaseFunctions.GetDatabaseDateMinTime(DateTime.MinValue));
            Assert.Equal("#2021/03/04 23:59:59#", CLBaseFunctions.GetDatabaseDateMaxTime(date));
            // The span is absolute, so swapping the two arguments still gives two hours.
            Assert.Equal(TimeSpan.FromHours(2), CLBaseFunctions.GetAbsTimeSpan(date, date.AddHours(2)));
            Assert.Equal(TimeSpan.FromHours(2), CLBaseFunctions.GetAbsTimeSpan(date.AddHours(2), date));
        }

        [Fact]
        public void GetAgeCountsWholeYears()
        {
            // Built from today's date, so the birthday always falls exactly 30 years back,
            // whenever the test runs.
            DateTime birthday = DateTime.Today.AddYears(-30);
            Assert.Equal(30, CLBaseFunctions.GetAge(birthday));
            // A birthday one day later has not yet come round this year, so the age is one less.
            Assert.Equal(29, CLBaseFunctions.GetAge(birthday.AddDays(1)));
            // The string overload parses the text that DateTime.ToString makes in the current
            // culture.
            Assert.Equal(30, CLBaseFunctions.GetAge(birthday.ToString()));
            // A birthday in the future and unparsable text both give -1.
            Assert.Equal(-1, CLBaseFunctions.GetAge(DateTime.Today.AddYears(1)));
            Assert.Equal(-1, CLBaseFunctions.GetAge("no date"));
        }

        [Fact]
        public void IsValidEmailAdressChecksOneOrAList()
        {
            // One address with an '@' passes, and without it the check fails.
            Assert.True(CLBaseFunctions.IsValidEmailAdress("max.mustermann@example.com"));
            Assert.False(CLBaseFunctions.IsValidEmailAdress("max.mustermann.example.com"));
            // Without the list flag, a comma-separated pair counts as a single invalid address.
            Assert.False(CLBaseFunctions.IsValidEmailAdress("max@example.com, eva@example.de"));
            // With the flag, each comma-separated entry is checked, and a trailing comma is
            // tolerated. One bad entry fails the whole list, and an empty list is invalid.
            Assert.True(CLBaseFunctions.IsValidEmailAdress("max@example.com, eva@example.de,", true));
            Assert.False(CLBaseFunctions.IsValidEmailAdress("max@example.com, eva(at)example.de", true));
            Assert.False(CLBaseFunctions.IsValidEmailAdress("", true));
        }

        [Fact]
        public void NumberAndTimeFormatting()
        {
            // By default the value is rounded to two places: 1.235 gives 1.24.
            Assert.Equal(1.24m, CLBaseFunctions.ConvertDecimalToCurrency(1.235m));
            // With false the extra digits are cut off, so 1.239 gives 1.23, not 1.24.
            Assert.Equal(1.23m, CLBaseFunctions.ConvertDecimalToCurrency(1.239m, false));
            // A value with more digits than a float holds exactly still comes back exact to the
            // cent.
            Assert.Equal(30000000.12m, CLBaseFunctions.ConvertDecimalToCurrency(30000000.129m, false));
            // Days are folded into hours (1 day 2 h gives 26), minutes get two digits and seconds
            // are dropped.
            Assert.Equal("26:05", CLBaseFunctions.ConvertTimeSpanToHourFormat(new TimeSpan(1, 2, 5, 9)));
            // A negative span gets a leading minus, and the hours are not padded.
            Assert.Equal("-0:30", CLBaseFunctions.ConvertTimeSpanToHourFormat(TimeSpan.FromMinutes(-30)));
            Assert.Equal("26:05:09", CLBaseFunctions.ConvertTimeSpanToHourFormatWithSecs(new TimeSpan(1, 2, 5, 9)));
            Assert.Equal("-0:30:15", CLBaseFunctions.ConvertTimeSpanToHourFormatWithSecs(new TimeSpan(0, 0, -30, -15)));
            // Gauss rounds up to the next whole number: 1.2 gives 2, and a whole 2.0 stays 2, for
            // both double and decimal.
            Assert.Equal(2, CLBaseFunctions.Gauss(1.2));
            Assert.Equal(2, CLBaseFunctions.Gauss(2.0));
            Assert.Equal(2, CLBaseFunctions.Gauss(1.2m));
            Assert.Equal(2, CLBaseFunctions.Gauss(2m));
            // With a format the value is first cut to the format's places (1.001 to 1.00), so
            // rounding up gives 1 rather than 2.
            Assert.Equal(1, CLBaseFunctions.Gauss(1.001, "0.00"));
            Assert.Equal(1, CLBaseFunctions.Gauss(1.001m, "0.00"));
        }

        [Fact]
        public void Base64Text()
        {
            // The text goes through its UTF-8 bytes, so the umlaut and 'ß' survive the round trip
            // on the next line.
            Assert.Equal("R3LDvMOfZQ==", CLBaseFunctions.ConvertStringToBase64String("Grüße"));
            Assert.Equal("Grüße", CLBaseFunctions.ConvertBase64StringToString("R3LDvMOfZQ=="));
            // Null input gives null, while an empty Base64 string gives an empty string.
            Assert.Null(CLBaseFunctions.ConvertStringToBase64String(null));
            Assert.Equal("", CLBaseFunctions.ConvertBase64StringToString(""));
        }

        [Fact]
        public void CheckStateAndCultureMapping()
        {
            // 0 maps to Unchecked, 1 to Checked, and other values such as 7 to Indeterminate.
            Assert.Equal(CheckState.Unchecked, CLBaseFunctions.GetCheckStateFromInt(0));
            Assert.Equal(CheckState.Checked, CLBaseFunctions.GetCheckStateFromInt(1));
            Assert.Equal(CheckState.Indeterminate, CLBaseFunctions.GetCheckStateFromInt(7));
            Assert.Equal("de-DE", CLBaseFunctions.GetCultureName(LanguageEnum.German));
            // Croatian maps to a neutral culture name with no region part.
            Assert.Equal("hr", CLBaseFunctions.GetCultureName(LanguageEnum.Croatian));

            // Both thread cultures are saved here and restored in finally, so a failed assertion
            // cannot leave other tests running under French or Japanese.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture, uiCulture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-FR");
                // DB_Default follows the current culture for fr-FR, but with ja-JP it gives de-DE
                // instead.
                Assert.Equal("fr-FR", CLBaseFunctions.GetCultureName(LanguageEnum.DB_Default));
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("ja-JP");
                Assert.Equal("de-DE", CLBaseFunctions.GetCultureName(LanguageEnum.DB_Default));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = uiCulture;
            }
        }

        [Fact]
        public void StringChecks()
        {
            // Letters and digits alone are not special, while a space or an '@' is.
            Assert.False(CLBaseFunctions.HasSpecialCharacters("Mustermann1"));
            Assert.True(CLBaseFunctions.HasSpecialCharacters("Max Mustermann"));
            Assert.True(CLBaseFunctions.HasSpecialCharacters("max@example.com"));
            // Null text with a second argument gives false rather than an exception.
            Assert.False(CLBaseFunctions.HasSpecialCharacters(null, "x"));
            // ';' becomes ',' and the CR LF pair becomes the three spaces seen in the expected
            // value. Null gives an empty string.
            Assert.Equal("a,b   c", CLBaseFunctions.ReplaceCSVChars("a;b\r\nc"));
            Assert.Equal("", CLBaseFunctions.ReplaceCSVChars(null));

            List<string> list = new List<string> { "a", "b" };
            // Lists are compared item by item in order. Two nulls are equal, and a null, a shorter
            // list or a changed item makes them unequal.
            Assert.True(CLBaseFunctions.StringListsEqual(list, new List<string> { "a", "b" }));
            Assert.True(CLBaseFunctions.StringListsEqual(null, null));
            Assert.False(CLBaseFunctions.StringListsEqual(list, null));
            Assert.False(CLBaseFunctions.StringListsEqual(list, new List<string> { "a" }));
            Assert.False(CLBaseFunctions.StringListsEqual(list, new List<string> { "a", "c" }));

            // For a DataView row filter, '*', '%', '[' and ']' are each wrapped in brackets and a
            // single quote is doubled. Null comes back as null.
            Assert.Equal("c[*]x[%][[]1[]]O''Neil", CLBaseFunctions.EscapeRowFilterString("c*x%[1]O'Neil"));
            Assert.Null(CLBaseFunctions.EscapeRowFilterString(null));
        }
    }
}
