/*
 * Pins the CLConvertFunctions conversions between strings, bytes, bit arrays, numbers, dates and
 * database values. Bad, empty, null or DBNull input is expected to give a default such as 0,
 * false, null or DateTime.MinValue rather than throw. Database dates at the edges of their range
 * are mapped onto DateTime.MinValue and DateTime.MaxValue.
 */
using System;
using BaseFunctions.ConvertFunctions;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    public class ConvertFunctionsTests
    {
        [Fact]
        public void ByteAndCharConversions()
        {
            // The index picks one character and returns its code: index 1 of "AB" is 'B', 66.
            Assert.Equal(66, CLConvertFunctions.ConvertToByte("AB", 1));
            Assert.Equal(new byte[] { 65, 66, 67 }, CLConvertFunctions.ConvertToByte("ABC"));
            Assert.Equal("ABC", CLConvertFunctions.ConvertToString(new byte[] { 65, 66, 67 }));
            // A length past the end of the array is clamped: from index 1 only "BC" remains.
            Assert.Equal("BC", CLConvertFunctions.ConvertToString(new byte[] { 65, 66, 67 }, 1, 9));
            Assert.Equal("C", CLConvertFunctions.ConvertToString((byte)67));

            // ConvertBitArrToByte reads the most significant bit first: 0,1,0,1,0,0,0,0 is 64 + 16
            // = 80. An array of fewer than eight bits gives 0.
            Assert.Equal(80, CLConvertFunctions.ConvertBitArrToByte(new byte[] { 0, 1, 0, 1, 0, 0, 0, 0 }));
            Assert.Equal(0, CLConvertFunctions.ConvertBitArrToByte(new byte[] { 1, 1 }));
            // ByteToString reads the least significant bit first: bits 0 and 6 set give 1 + 64 =
            // 65, 'A'. An array shorter than eight gives null.
            Assert.Equal("A", CLConvertFunctions.ByteToString(new byte[] { 1, 0, 0, 0, 0, 0, 1, 0 }));
            Assert.Null(CLConvertFunctions.ByteToString(new byte[] { 1 }));
        }

        [Fact]
        public void ValueConversionsGiveDefaultsForEmptyOrBadInput()
        {
            Assert.Equal(42, CLConvertFunctions.ConvertStringToInt("42"));
            Assert.Equal(0, CLConvertFunctions.ConvertStringToInt("x"));
            Assert.Equal(5000000000L, CLConvertFunctions.ConvertStringToLong("5000000000"));
            Assert.Equal(0, CLConvertFunctions.ConvertStringToLong(""));
            // A comma is read as the decimal separator, so "1,5" gives 1.5.
            Assert.Equal(1.5f, CLConvertFunctions.ConvertStringToFloat("1,5"));
            Assert.Equal(0f, CLConvertFunctions.ConvertStringToFloat("x"));
            Assert.Equal(1.25m, CLConvertFunctions.ConvertStringToDecimal("1,25"));
            Assert.Equal(0m, CLConvertFunctions.ConvertStringToDecimal(null));

            Assert.Equal(2.5m, CLConvertFunctions.ConvertObjectToDecimal("2,5"));
            Assert.Equal(0m, CLConvertFunctions.ConvertObjectToDecimal(""));
            Assert.True(CLConvertFunctions.ConvertObjectToBool("True"));
            Assert.False(CLConvertFunctions.ConvertObjectToBool("x"));
            // A long within int range converts. Null gives 0.
            Assert.Equal(7, CLConvertFunctions.ConvertObjectToInt(7L));
            Assert.Equal(0, CLConvertFunctions.ConvertObjectToInt(null));
            Assert.Equal(7L, CLConvertFunctions.ConvertObjectToLong("7"));
            Assert.Equal(0L, CLConvertFunctions.ConvertObjectToLong("x"));
            // The second argument replaces the default of 0 for both unparsable and null input.
            Assert.Equal(-1L, CLConvertFunctions.ConvertObjectToLong("x", -1));
            Assert.Equal(-1L, CLConvertFunctions.ConvertObjectToLong(null, -1));
            Assert.Equal("", CLConvertFunctions.ConvertObjectToString(null));
            Assert.Equal("3", CLConvertFunctions.ConvertObjectToString(3));

            // DBNull gives DateTime.MinValue.
            Assert.Equal(DateTime.MinValue, CLConvertFunctions.ConvertDbObjectToDateTime(DBNull.Value));
            // The database's largest and smallest timestamps map to DateTime.MaxValue and
            // DateTime.MinValue. Other dates, and date strings, pass through.
            Assert.Equal(DateTime.MaxValue, CLConvertFunctions.ConvertDbObjectToDateTime(new DateTime(9999, 12, 31, 23, 59, 59)));
            Assert.Equal(DateTime.MinValue, CLConvertFunctions.ConvertDbObjectToDateTime(new DateTime(1899, 12, 31, 23, 59, 59)));
            Assert.Equal(new DateTime(2021, 3, 4), CLConvertFunctions.ConvertDbObjectToDateTime("2021-03-04"));
            Assert.Equal(DateTime.MinValue, CLConvertFunctions.ConvertDbObjectToDateTime("x"));
            // DBNull gives null here, while ConvertObjectToString(null) gives an empty string.
            Assert.Null(CLConvertFunctions.ConvertDbObjectToString(DBNull.Value));
            Assert.Equal("a", CLConvertFunctions.ConvertDbObjectToString("a"));
            // A numeric 1 is true. DBNull and unparsable text are false.
            Assert.True(CLConvertFunctions.ConvertDbObjectToBool(1));
            Assert.False(CLConvertFunctions.ConvertDbObjectToBool(DBNull.Value));
            Assert.False(CLConvertFunctions.ConvertDbObjectToBool("x"));
            Assert.Equal(5, CLConvertFunctions.ConvertDbObjectToInt(5L));
            Assert.Equal(0, CLConvertFunctions.ConvertDbObjectToInt(DBNull.Value));
            Assert.Equal(0, CLConvertFunctions.ConvertDbObjectToInt("x"));
            // A decimal above the int range still converts to long.
            Assert.Equal(5000000000L, CLConvertFunctions.ConvertDbObjectToLong(5000000000m));
            Assert.Equal(0L, CLConvertFunctions.ConvertDbObjectToLong(DBNull.Value));
            Assert.Equal(3f, CLConvertFunctions.ConvertDBObjectToFloat(3));
            Assert.Equal(0f, CLConvertFunctions.ConvertDBObjectToFloat(DBNull.Value));
            Assert.Equal(1.5m, CLConvertFunctions.ConvertDBObjectToDecimal("1,5"));
            Assert.Equal(0m, CLConvertFunctions.ConvertDBObjectToDecimal(DBNull.Value));
        }

        [Fact]
        public void ValueConversionsToText()
        {
            // Output uses '.' as the decimal separator, even though input parsing above reads a
            // comma.
            Assert.Equal("12.445", CLConvertFunctions.ConvertDecimalToString(12.445m));
            Assert.Equal("1.5", CLConvertFunctions.ConvertFloatToString(1.5f));
            // Dates come out as MM/dd/yyyy HH:mm:ss.
            Assert.Equal("03/04/2021 05:06:07", CLConvertFunctions.ConvertDateTimeToString(new DateTime(2021, 3, 4, 5, 6, 7)));
            // RoundDecimal rounds up to the format's two places: 1.231 gives 1.24, not 1.23. The
            // "f2" format gives the same result.
            Assert.Equal(1.24m, CLConvertFunctions.RoundDecimal(1.231m, "0.00"));
            Assert.Equal(1.24m, CLConvertFunctions.RoundDecimal(1.239m, "f2"));

            Assert.Equal(new DateTime(2021, 3, 4, 5, 6, 7), CLConvertFunctions.ConvertStringToDateTime("2021-03-04 05:06:07"));
            // The largest database timestamp parses to DateTime.MaxValue.
            Assert.Equal(DateTime.MaxValue, CLConvertFunctions.ConvertStringToDateTime("9999-12-31 23:59:59"));
            Assert.Equal(DateTime.MinValue, CLConvertFunctions.ConvertStringToDateTime("x"));
            Assert.Equal(new DateTime(2007, 4, 12), CLConvertFunctions.ConvertWebServerDateToDateTime("2007-04-12"));
            // Only the dash-separated yyyy-MM-dd form is accepted. Slashes give DateTime.MinValue.
            Assert.Equal(DateTime.MinValue, CLConvertFunctions.ConvertWebServerDateToDateTime("2007/04/12"));
        }
    }
}
