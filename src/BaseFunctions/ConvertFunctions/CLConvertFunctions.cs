using System;
using System.Text;
using System.Globalization;
namespace BaseFunctions.ConvertFunctions
{
    /// <summary>
    /// Summary description for CLConvertFunctions.
    /// </summary>
    public class CLConvertFunctions
    {
        /// <summary>
        /// Convert a char to a byte value
        /// </summary>
        /// <param name="inputString">The whole string</param>
        /// <param name="position">The possition value for the string</param>
        /// <returns></returns>
        public static byte ConvertToByte(string inputString, int position)
        {
            string sTemp = inputString.Substring(position, 1);

            byte[] bConvert = Encoding.Default.GetBytes(sTemp);

            return bConvert[0];
        }

        /// <summary>
        /// Convert's a string value to an byte value
        /// </summary>
        /// <param name="inputString">The string to convert</param>
        /// <returns></returns>
        public static byte[] ConvertToByte(string inputString)
        {
            byte[] bConvert = new byte[inputString.Length];

            for (int loop = 0; loop < inputString.Length; loop++)
            {
                bConvert[loop] = CLConvertFunctions.ConvertToByte(inputString, loop);
            }

            return bConvert;
        }

        /// <summary>
        /// Converts an byte value to an ASCII string
        /// </summary>
        /// <param name="inputByte">The byte array to convert</param>
        /// <returns></returns>
        public static string ConvertToString(byte[] inputByte)
        {
            string sConvert = null;

            for (int loop = 0; loop < inputByte.Length; loop++)
            {
                sConvert += ConvertToString(inputByte[loop]);
            }

            return sConvert;
        }

        /// <summary>
        /// Converts an byte array to an ASCII string
        /// </summary>
        /// <param name="inputByte">The byte array to convert</param>
        /// <param name="start">Start position from the array where to start the conversion</param>
        /// <param name="stop">Stop position from the array where to stop the conversion</param>
        /// <returns></returns>
        public static string ConvertToString(byte[] inputByte, int start, int stop)
        {
            string sConvert = null;

            start = Math.Min(inputByte.Length - 1, start);
            stop = Math.Min(inputByte.Length - 1, stop);

            for (int loop = start; loop <= stop; loop++)
            {
                sConvert += ConvertToString(inputByte[loop]);
            }

            return sConvert;
        }

        /// <summary>
        /// Converts an byte to an ASCII string
        /// </summary>
        /// <param name="inputByte">The byte array to convert</param>
        /// <returns></returns>
        public static string ConvertToString(byte inputByte)
        {
            byte[] bTemp = new byte[1];
            bTemp[0] = inputByte;

            return Encoding.Default.GetString(bTemp);
        }
        /// <summary>
        /// Converts a byte array with values of 0 and 1 to an byte number. 
        /// Example: byte01010000 = 80. The highest bit is 1000 0000!!!!
        /// </summary>
        /// <param name="BitArray">The byte array to convert</param>
        /// <returns></returns>
        public static byte ConvertBitArrToByte(Byte[] BitArray)
        {
            byte bytTmp = 0;
            BitArray = (Byte[])BitArray.Clone();
            Array.Reverse(BitArray);
            if (BitArray.Length == 8)
                for (int i = 0; i < BitArray.Length; i++)
                    if (BitArray[i] == 1)
                    {
                        double pw = Math.Pow(2, i);
                        bytTmp += (byte)pw;
                    }

            return (bytTmp);
        }

        /// <summary>
        /// Converts an byte array with 8 bytes and with each value 1 0r 0 to an ASCII string
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string ByteToString(Byte[] input)
        {
            if (input.Length == 8)
            {
                int iTemp = 0;

                for (int i = 0; i < 8; i++)
                {
                    if (input[i] == 1)
                    {
                        iTemp += (int)Math.Pow(2, i);
                    }
                }

                return Convert.ToChar(iTemp).ToString();
            }

            return null;
        }

        /// <summary>
        /// Converts a sting value to a int value
        /// </summary>
        /// <param name="value">The string to convert</param>
        /// <returns></returns>
        public static int ConvertStringToInt(string value)
        {
            try
            {
                if (value == null || value == "")
                {
                    return 0;
                }

                return Convert.ToInt32(value);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Converts a sting value to a long value
        /// </summary>
        /// <param name="value">The string to convert</param>
        /// <returns></returns>
        public static long ConvertStringToLong(string value)
        {
            try
            {
                if (value == null || value == "")
                {
                    return 0;
                }

                return Convert.ToInt64(value);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Converts a sting value to a float value
        /// </summary>
        /// <param name="value">The string to convert</param>
        /// <returns></returns>
        public static float ConvertStringToFloat(string value)
        {
            try
            {
                if (value == null || value == "")
                {
                    return 0;
                }
                
                value = value.Replace(",", ".");

                float tempfloat; 
                if (float.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out tempfloat))
                    return tempfloat; 
                else
                    return 0; 
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Converts a sting value to a decimal value
        /// </summary>
        /// <param name="value">The string to convert</param>
        /// <returns></returns>
        public static decimal ConvertStringToDecimal(string value)
        {
            try
            {
                if (value == null || value == "")
                {
                    return 0;
                }
                
                value = value.Replace(",", ".");

                return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Converts an object value to a decimal value
        /// </summary>
        /// <param name="value">The object to convert</param>
        /// <returns></returns>
        public static decimal ConvertObjectToDecimal(object value)
        {
            try
            {
                if (value == null)
                {
                    return 0;
                }

                string sTemp = value.ToString().Replace(",", ".");

                if (sTemp == "")
                {
                    return 0;
                }

                return Convert.ToDecimal(sTemp, CultureInfo.InvariantCulture);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Converts an object value to a boolean value. 
        /// 0 = false
        /// 1 = true
        /// </summary>
        /// <param name="value">The object to convert</param>
        /// <returns></returns>
        public static bool ConvertObjectToBool(object value)
        {
            try
            {
                if (value == null)
                {
                    return false;
                }

                if (value.ToString() == "1")
                {
                    return true;
                }

                return Convert.ToBoolean(value);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Converts an object into an int value.
        /// If object is empty - return 0
        /// </summary>
        /// <param name="value">The object to convert.</param>
        /// <returns></returns>
        public static int ConvertObjectToInt(object value)
        {
            try
            {
                if (value == null || value.ToString() == "")
                {
                    return 0;
                }

                return Convert.ToInt32(value.ToString());
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Converts an object value to a long integer value
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <returns></returns>
        public static long ConvertObjectToLong(object value)
        {
            try
            {
                if (value == null || value.ToString() == "")
                {
                    return 0;
                }

                return long.Parse(value.ToString());
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Converts an object value to a long integer value
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <param name="standardValue">Standard value if cast is not working</param>
        /// <returns></returns>
        public static long ConvertObjectToLong(object value, long standardValue)
        {
            try
            {
                if (value == null || value.ToString() == "")
                {
                    return standardValue;
                }

                return long.Parse(value.ToString());
            }
            catch
            {
                return standardValue;
            }
        }

        /// <summary>
        /// Converts an object value to a string value
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <returns></returns>
        public static string ConvertObjectToString(object value)
        {
            try
            {
                if (value == null)
                {
                    return "";
                }

                return value.ToString();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Converts an decimal value to an string value. The value is are returned as an US culture value e.g. 12.445
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ConvertDecimalToString(decimal value)
        {
            try
            {
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            catch
            {
                return "0";
            }
        }

        /// <summary>
        /// Converts an float value to an string value. The value is are returned as an US culture value e.g. 12.445
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public static string ConvertFloatToString(float f)
        {
            try
            {
                return Convert.ToString(f, CultureInfo.InvariantCulture);
            }
            catch
            {
                return "0";
            }
        }

        /// <summary>
        /// Rounds the value with a format string
        /// </summary>
        /// <param name="value">The value to round</param>
        /// <param name="FormatString">Formatstring e.g. "f2", "f4"</param>
        /// <returns></returns>
        public static decimal RoundDecimal(decimal value, string FormatString)
        {
            String[] stringTest = FormatString.Split('.');
            if (stringTest.Length == 2)
            {
                decimal Factor = CLConvertFunctions.ConvertStringToDecimal("1" + stringTest[1]);
                int intNewValue = CLBaseFunctions.Gauss(value * Factor, FormatString);

                return (Convert.ToDecimal(intNewValue) / Factor);
            }
            else
            {
                string newValue = value.ToString(FormatString);
                return Convert.ToDecimal(newValue);
            }
        }

        /// <summary>
        /// Converts a string value to a date time value. On error the minimum value
        /// is returned.
        /// </summary>
        /// <param name="value">The value that contains the (culture invariant) DateTime string</param>
        public static DateTime ConvertStringToDateTime(string value)
        {
            try
            {
                if (value == null || value == "")
                {
                    return DateTime.MinValue;
                }

                DateTime retValue = Convert.ToDateTime(value, CultureInfo.InvariantCulture);

                if (retValue.Year == 9999 && retValue.Month == 12 && retValue.Day == 31 && retValue.Hour == 23 && retValue.Minute == 59 && retValue.Second == 59)
                {
                    return DateTime.MaxValue;
                }

                return retValue;
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Converts a database table object in a .Net date time. Use it in case the value is not sure to be not of type datetime
        /// or dbnull.
        /// On error the minimum value will be returned!
        /// </summary>
        /// <param name="value">The object that contains the datetime table content.</param>
        /// <returns></returns>
        public static DateTime ConvertDbObjectToDateTime(object value)
        {
            try
            {
                if (value == null || value == DBNull.Value)
                {
                    return DateTime.MinValue;
                }

                DateTime retValue;

                if (value.GetType() != typeof(System.DateTime))
                {
                    retValue = Convert.ToDateTime(value, CultureInfo.InvariantCulture);
                }
                else
                {
                    retValue = (System.DateTime)value;
                }


                if (retValue.Year == 9999 && retValue.Month == 12 && retValue.Day == 31 && retValue.Hour == 23 && retValue.Minute == 59 && retValue.Second == 59)
                {
                    return DateTime.MaxValue;
                }

                if (retValue.Year == 1899 && retValue.Month == 12 && retValue.Day == 31 && retValue.Hour == 23 && retValue.Minute == 59 && retValue.Second == 59)
                {
                    return DateTime.MinValue;
                }

                return retValue;
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Converts a database table object into a string. Use it only if the object value will not be nullable e.g. text, varchar
        /// </summary>
        /// <param name="value">The object that contains the string</param>
        /// <returns></returns>
        public static string ConvertDbObjectToString(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return null;
            }

            return (value.ToString());
        }

        /// <summary>
        /// Converts a database table object into a boolean value. On error false.
        /// </summary>
        /// <param name="value">The object that contains the boolean table object</param>
        /// <returns></returns>
        public static bool ConvertDbObjectToBool(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return false;
            }

            try
            {
                return Convert.ToBoolean(value);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Converts a database table object into a int value. On error 0
        /// </summary>
        /// <param name="value">The object that contains the int table object</param>
        /// <returns></returns>
        public static int ConvertDbObjectToInt(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return 0;
            }

            try
            {
                return Convert.ToInt32(value);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Converts a database table object into a long value. On error 0
        /// </summary>
        /// <param name="value">The object that contains the long table object</param>
        /// <returns></returns>
        public static long ConvertDbObjectToLong(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return 0;
            }

            try
            {
                return Convert.ToInt64(value);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Converts a object from a table to a float value. On error 0.0 will be returned.
        /// </summary>
        /// <param name="value">The object that contains the floating point number</param>
        /// <returns></returns>
        public static float ConvertDBObjectToFloat(object value)
        {
            if (value == null)
            {
                return 0;
            }

            float returnValue; 
            if (float.TryParse(value.ToString(), out returnValue))
                return returnValue;
            else
                 return 0;
        }

        /// <summary>
        /// Converts a object from a table to a decimal value. On error 0.0 will be returned.
        /// </summary>
        /// <param name="value">The object that contains the floating point number</param>
        /// <returns></returns>
        public static decimal ConvertDBObjectToDecimal(object value)
        {
            if (value == null)
            {
                return 0;
            }

            return ConvertStringToDecimal(value.ToString());
        }

        /// <summary>
        /// Converts a datetime object into a culture invariant string value. On error null.
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <returns></returns>
        public static string ConvertDateTimeToString(DateTime value)
        {
            try
            {
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Converts a string date in webserver format e.g. 2007-04-12 into a .Net datetime object. 
        /// In MySql webserver format means YYYY-MM-DD.
        /// </summary>
        /// <param name="WebServerDate">The webserver date to convert. Exp. 2007-04-12</param>
        /// <returns></returns>
        public static System.DateTime ConvertWebServerDateToDateTime(string WebServerDate)
        {
            DateTime retValue;
            try
            {
                string[] dateString = WebServerDate.Split('-');

                retValue = new DateTime(Convert.ToInt32(dateString[0]), Convert.ToInt32(dateString[1]),
                    Convert.ToInt32(dateString[2]));
            }
            catch
            {
                retValue = DateTime.MinValue;
            }

            return retValue;
        }
    }
}
