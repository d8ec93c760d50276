using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Net;
using System.Globalization;

using System.Reflection;

using System.Runtime.Versioning;

namespace BaseFunctions
{
    /// <summary>
    /// Basisfunktionen
    /// </summary>
    public class CLBaseFunctions
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public CLBaseFunctions()
        { }

        #region  Filename/Path functions

        /// <summary>
        /// Liefert den aktuellen Applicationpath, OHNE einen '\' am ende
        /// </summary>
        public static string GetAppPath()
        {
             string sPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
             if (sPath.EndsWith("\\"))
                 return sPath.Substring(0, sPath.Length - 1);
             return sPath;

        }



        /// <summary>
        /// Liefert den allgemeinen Anwendungsdatenpfad für alle Nutzer
        /// </summary>
        /// <returns></returns>
        public static string GetAppDataPath()
        {
            return System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Fabrikam Imaging";
        }

        /// <summary>
        /// Extract Filename only from filename with path
        /// </summary>
        public static string GetFilenameFromPath(string path)
        {
            try
            {
                return Path.GetFileName(path);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Extract Path only from filename with path
        /// </summary>
        public static string GetPathFromFileNameWithPath(string path)
        {
            try
            {
                return Path.GetDirectoryName(path);
            }
            catch
            {
                return "";
            }

        }
        #endregion

        #region CHECKSUM functions
        /// <summary>
        /// Calculate MD5 Hashcode
        /// </summary>
        /// <param name="Text"></param>
        /// <param name="ConvertToHex"></param>
        /// <returns></returns>
        public static string GetMD5Hash(string Text, bool ConvertToHex)
        {
            MD5 MyMd5Hash = MD5.Create();
            byte[] PassphraseBytes = System.Text.Encoding.UTF8.GetBytes(Text);
            byte[] HashBytes = MyMd5Hash.ComputeHash(PassphraseBytes);
            if (ConvertToHex)
                return ConvertByte2Hex(HashBytes);
            else
                return System.Text.Encoding.Default.GetString(HashBytes);

        }
        /// <summary>
        /// Rückgabe des Integrity-Check Hashcodes mittels MD5-Hash der Datei oder "" falls die Datei nicht existiert
        /// </summary>
        /// <param name="file_name"></param>
        /// <returns></returns>
        public static string GetMD5HashFromFile(string file_name)
        {
            if (!File.Exists(file_name))
                return ("");
        
                FileStream file = new FileStream(file_name, FileMode.Open, FileAccess.Read);
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);
                file.Close();
                return ConvertByte2Hex(retVal);
            
        
        }

        /// <summary>
        /// Eindeutige ID generieren
        /// </summary>
        public static string GetRandomID(int length)
        {
            RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();

            byte[] bytes = new byte[length];
            rng.GetNonZeroBytes(bytes);
            return Convert.ToBase64String(bytes).Substring(0,length);
        }
        #endregion

        #region Getter /Setter for Fields and command-lines

        /// <summary>
        /// Beispiele: 1) message = "Befehlsarame=1 Example=2,3 TestOfProperty=ktaed#kurz" 
        ///                valueName="Example"
        /// Beispiele: 2) message = "/Example=\"Test mit Anführungszeichen und leerzeichen\""
        ///                valueName="Example"
        /// </summary>
        /// <param name="message"></param>
        /// <param name="valueName"></param>
        /// <returns></returns>
        public static string GetValueFromString(string message, string valueName)
        {
            try
            {
                //C:\Temp\Report.txt /Example=\"Test mit Anführungszeichen und leerzeichen\" /TestOfProperty=ktaed#kurz

                int pos = message.IndexOf(" " + valueName + "=", StringComparison.InvariantCultureIgnoreCase) + valueName.Length + 2;//Position des beginns vom Wert
                if (pos == valueName.Length + 1 && !message.StartsWith(valueName + "=", StringComparison.InvariantCultureIgnoreCase)) return "";//Name nicht gefunden (am Anfang steht er ohne Leerzeichen)
                string value = message.Substring(pos);
                int endPos;
                if (value.StartsWith("\""))//wenn der Wert mit " anfängt dann wird bis zum nächsten " ausgelesen ...
                {
                    value = value.Substring(1, value.Length - 1);
                    endPos = value.IndexOf('"');
                    return value.Substring(0, endPos);
                }
                else
                {
                    int pos2 = value.IndexOf('=');
                    if (pos2 == -1) return value;
                    else
                    {
                        value = value.Substring(0, pos2);
                        int pos3 = value.LastIndexOf(" ");
                        return value.Substring(0, pos3);
                    }
                }

            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Aufbereitung Befehlszeile für Ausführung einer Shell (soll funktionieren mit Anführungszeichen)
        /// Übergeben wird z.Bsp.  "C:\test\bild 1.bmp" -e Test1 10 /Orients,/NoMenue
        /// </summary>
        /// <param name="CommandLine"></param>
        /// <param name="cmd"></param>
        /// <param name="parameters"></param>
        public static void GetCommandLineValues(string CommandLine, out string cmd, out string parameters)
        {
            cmd = null;
            parameters = null;

            CommandLine = CommandLine.Trim();
            if (CommandLine.Trim().StartsWith("\""))
            {

                int p = CommandLine.IndexOf("\"", 2, StringComparison.InvariantCulture);
                if (p != -1)
                {
                    cmd = CommandLine.Substring(1, p - 1);
                }
                parameters = CommandLine.Substring(p + 1).Trim();
            }
            else
            {
                int p = CommandLine.IndexOf(" ", 0, StringComparison.InvariantCulture);
                if (p != -1)
                {
                    cmd = CommandLine.Substring(0, p);
                    parameters = CommandLine.Substring(p + 1).Trim();
                }
                else
                {
                    cmd = CommandLine;
                    parameters = null;
                }
            }
        }

        /// <summary>
        /// Versionsnummer der Software
        /// </summary>
        /// <returns></returns>
        public static string GetProductVersion(ProductVersionFormat VersionFormat)
        {
            string version = Application.ProductVersion;
            string[] versionArray = version.Split('.');
            // 4 Teilversionen sicherstellen ...
            if (versionArray.Length < 4)
            {
                string[] tmpArray = new string[] { "0", "0", "0", "0" };
                System.Array.Copy(versionArray, tmpArray, versionArray.Length);
                versionArray = tmpArray;
            }
            switch (VersionFormat)
            {
                case ProductVersionFormat.MainVersion:
                    {
                        return versionArray[0];
                    }
                case ProductVersionFormat.MinorVersion:
                    {
                        return versionArray[1];
                    }
                case ProductVersionFormat.BuildNumber:
                    {
                        return versionArray[2];
                    }
                case ProductVersionFormat.PartNumber:
                    {
                        return versionArray[3];
                    }
                case ProductVersionFormat.MainMinor:
                    {
                        return versionArray[0] + "." + versionArray[1];
                    }
                case ProductVersionFormat.MainMinorBuild:
                    {

                        return versionArray[0] + "." + versionArray[1] + "." + versionArray[2];

                    }
                case ProductVersionFormat.MainMinorBuildPart:
                    {
                        return versionArray[0] + "." + versionArray[1] + "." + versionArray[2] + "." + versionArray[3];
                    }
            }
            return null;
        }
        #endregion

        #region MD5/Other Hash converter methods
        /// <summary>
        /// AppDataHashCode erzeugen
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string GetCryptHashCodePwd(string data)
        {
            if (data == "" || data == null) return "";
            data = data + "PWD_SALT_PLACEHOLDER";
            MD5 md5 = MD5.Create();
            Byte[] originalBytes = System.Text.Encoding.Default.GetBytes(data);
            Byte[] encodedBytes = md5.ComputeHash(originalBytes);

            return Convert.ToBase64String(encodedBytes).GetHashCode().ToString("X");
        }

        /// <summary>
        /// CryptHashcode für Managementserver erzeugen
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string GetCryptHashCodeManagementServer(string data)
        {
            if (data == "" || data == null) return "";

            data = data + "MGMT_SALT_PLACEHOLDER";
            MD5 md5 = MD5.Create();
            Byte[] originalBytes = System.Text.Encoding.Default.GetBytes(data);
            Byte[] encodedBytes = md5.ComputeHash(originalBytes);

            return Convert.ToBase64String(encodedBytes).GetHashCode().ToString("X");
        }

        /// <summary>
        /// wandelt einen String in einen Cryptis HashKey um
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string GetCryptHashCodePin(string data)
        {
            if (data == "" || data == null) return "";

            data = data + "PIN_SALT_PLACEHOLDER";
            MD5 md5 = MD5.Create();
            Byte[] originalBytes = System.Text.Encoding.Default.GetBytes(data);
            Byte[] encodedBytes = md5.ComputeHash(originalBytes);

            return Convert.ToBase64String(encodedBytes).GetHashCode().ToString("X");
        }
        #endregion
        #region Methods for Data Access

        /// <summary>
        /// Veraltet nicht benutzen
        /// </summary>
        /// <param name="Grid"></param>
        /// <param name="field"></param>
        /// <returns></returns>
        public static string GetDataTableFieldValue(System.Windows.Forms.DataGrid Grid, string field)
        {
            try
            {
                System.Windows.Forms.BindingManagerBase bm;
                bm = Grid.BindingContext[Grid.DataSource, Grid.DataMember];
                System.Data.DataRow dr;
                dr = ((System.Data.DataRowView)bm.Current).Row;
                return dr[field].ToString();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Holen von Daten aus der DataTable des DataGrid.BindingContext in der Grid-Componente
        /// Call: CLBaseFunctions.GetDataTableFieldValue(dataGrid1, "bispC_Name");
        /// </summary>
        /// <param name="Grid"></param>
        /// <param name="field"></param>
        /// <returns></returns>
        public static string GetDataTableFieldValue(System.Windows.Forms.DataGrid Grid, string field, int row)
        {
            try
            {
                System.Windows.Forms.CurrencyManager cm;
                cm = (CurrencyManager)Grid.BindingContext[Grid.DataSource, Grid.DataMember];
                DataRow dr;
                dr = ((System.Data.DataRowView)cm.List[row]).Row;
                return dr[field].ToString();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// returns Row from DataGrid
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public static System.Data.DataRow GetRowFromGrid(System.Windows.Forms.DataGrid grid)
        {
            try
            {
                System.Windows.Forms.BindingManagerBase bm;
                bm = grid.BindingContext[grid.DataSource, grid.DataMember];
                System.Data.DataRow dr;
                dr = ((System.Data.DataRowView)bm.Current).Row;
                return dr;
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region Date - Functions

        #region DateCenter

        /// <summary>
        /// Datum aus String convertieren. Bei Unschlüssiger Konvertierung wird DateTime.MinValue zurückgeliefert
        /// </summary>
        /// <param name="stringDate"></param>
        /// <returns></returns>
        public static DateTime GetDate(string stringDate)
        {
            try
            {
                return DateTime.Parse(stringDate);
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// VerarbeitungsDatum aus Datenbank holen
        /// </summary>
        /// <param name="DataBaseDate"></param>
        /// <returns></returns>
        public static DateTime GetDataBaseDate(DateTime DataBaseDate)
        {
            if (DataBaseDate.CompareTo(new DateTime(1900, 01, 01)) == -1)
            {
                return DateTime.MinValue;
            }
            else
            {
                return DataBaseDate;
            }
        }

        /// <summary>
        /// wandelt das Datum in einen String um der von der Funktion STRTODATETIME in LIdrawGlobalFunktions.pas umgewandelt werden kann
        /// </summary>
        /// <returns></returns>
        public static string ConvertDateToCommonString(DateTime Date)
        {
            //YYYYMMDDHHMM wird zurückgeliefert
            return Date.Year.ToString("0000")
                + Date.Month.ToString("00")
                + Date.Day.ToString("00")
                + Date.Hour.ToString("00")
                + Date.Minute.ToString("00");

        }

        /// <summary>
        /// wandelt das Datum in einen String um der von der Funktion STRTODATETIME in LIdrawGlobalFunktions.pas umgewandelt werden kann
        /// </summary>
        /// <returns></returns>
        public static string ConvertDateToShortCommonString(DateTime Date)
        {
            //YYYYMMDD wird zurückgeliefert

            return Date.Year.ToString("0000") + Date.Month.ToString("00") + Date.Day.ToString("00");


        }

        /// <summary>
        /// Datumsstring ohne Seperatoren in ein Date konvertieren
        /// </summary>
        /// <param name="DateString"></param>
        /// <returns></returns>
        public static DateTime ConvertCommonStringToDate(string DateString)
        {

            try
            {
                if (DateString.Length == 12)
                {
                    return new DateTime(Convert.ToInt32(DateString.Substring(0, 4)), Convert.ToInt32(DateString.Substring(4, 2)), Convert.ToInt32(DateString.Substring(6, 2)), Convert.ToInt32(DateString.Substring(8, 2)), Convert.ToInt32(DateString.Substring(10, 2)), 0);
                }
                else if (DateString.Length == 8)
                {

                    return new DateTime(Convert.ToInt32(DateString.Substring(0, 4)), Convert.ToInt32(DateString.Substring(4, 2)), Convert.ToInt32(DateString.Substring(6, 2)));
                }
                else
                {
                    return DateTime.MinValue;
                }
            }
            catch
            {
                return DateTime.MinValue;
            }
        }


        public static string ConvertDateTimeToDataBaseDate(System.DateTime dbDate)
        {
            if (dbDate == DateTime.MinValue)
            {
                return GetDatabaseDateMinTime(new System.DateTime(1899, 12, 31, 23, 59, 59));
            }
            else
            {
                string ret;
                ret = "#" + dbDate.Year.ToString("0000") + "-";
                ret += dbDate.Month.ToString() + "-";
                ret += dbDate.Day.ToString() + " ";
                ret += dbDate.Hour.ToString() + ":";
                ret += dbDate.Minute.ToString() + ":";
                ret += dbDate.Second.ToString() + "#";
                return ret;
            }
        }

        /// <summary>
        /// Converts a Date string from the communication protocol format ("yyyy-MM-dd HH:mm:ss") to a date
        /// </summary>
        /// <param name="DateString"></param>
        /// <returns></returns>
        public static DateTime ConvertProtocolDateToDate(string DateString)
        {
            try
            {
                if (string.IsNullOrEmpty(DateString))
                {
                    return DateTime.MinValue;
                }
                DateString = DateString.Trim();
                if (DateString.Length == 10)
                {
                    return new DateTime(Convert.ToInt32(DateString.Substring(0, 4)), Convert.ToInt32(DateString.Substring(5, 2)), Convert.ToInt32(DateString.Substring(8, 2)));
                }
                else if (DateString.Length == 19)
                {
                    return new DateTime(Convert.ToInt32(DateString.Substring(0, 4)), Convert.ToInt32(DateString.Substring(5, 2)), Convert.ToInt32(DateString.Substring(8, 2)),
                                        Convert.ToInt32(DateString.Substring(11, 2)), Convert.ToInt32(DateString.Substring(14, 2)), Convert.ToInt32(DateString.Substring(17, 2)));

                }
                else
                {
                    return DateTime.MinValue;
                }
            }
            catch (Exception)
            {
                return DateTime.MinValue;
            }
        }


        public static string GetDatabaseDateMinTime(DateTime d)
        {
            if (d == DateTime.MinValue)
            {
                return "#1899/12/31 23:59:59#";
            }
            string ret;
            try
            {
                ret = "#" + d.ToString("yyyy") + "/" + d.ToString("MM") + "/" + d.ToString("dd") + " 00:00:00#";
            }
            catch
            {
                ret = "#1899/12/31 23:59:59#";
            }

            return ret;
        }

        public static string GetDatabaseDateMaxTime(DateTime d)
        {
            string ret;
            try
            {
                ret = "#" + d.ToString("yyyy") + "/" + d.ToString("MM") + "/" + d.ToString("dd") + " 23:59:59#";
            }
            catch
            {
                ret = "#00/00/00 23:59:59#";
            }

            return ret;
        }

        #endregion
        /// <summary>
        /// Alter aus String als int zurückgeben
        /// </summary>
        /// <param name="Birthday"></param>
        /// <returns></returns>
        public static int GetAge(string birthday)
        {
            try
            {
                DateTime b = DateTime.Parse(birthday);
                return GetAge(b);
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// Integer für das Alter zurückliefern
        /// </summary>
        /// <param name="Birthday"></param>
        /// <returns></returns>
        public static int GetAge(DateTime birthday)
        {
            try
            {

                int age = System.DateTime.Now.Year - birthday.Year;

                DateTime NowsDayThisYear = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
                int birthdayDay = (birthday.Month == 2 && birthday.Day == 29 && !DateTime.IsLeapYear(System.DateTime.Now.Year)) ? 28 : birthday.Day;
                DateTime BirthdayDayThisYear = new DateTime(System.DateTime.Now.Year, birthday.Month, birthdayDay);

                if (System.DateTime.Compare(NowsDayThisYear, BirthdayDayThisYear) < 0)
                {
                    age--;
                }
                if (age < 0) age = -1;

                return age;
            }
            catch
            {
                return -1;
            }
        }
        
        #endregion
        #region Net Stuff
        /// <summary>
        /// checkt ob eine gültige Emailadresse eingegeben wurde
        /// </summary>
        /// <param name="EmailAdress"></param>
        /// <returns></returns>
        public static bool IsValidEmailAdress(string EmailAdress)
        {
            return IsValidEmailAdress(EmailAdress, false);
        }


        /// <summary>
        /// Überprüft ob eine gültige EmailAdresse angegeben wurde
        /// </summary>
        /// <param name="MultiAdressesAllowed">true: mehrere Adressen mit einem , getrennt zulässig</param>
        public static bool IsValidEmailAdress(string EmailAdress, bool MultiAdressesAllowed)
        {
            // Mehrere Adressen mit , getrennt zulässig        

            if (MultiAdressesAllowed)
            {
                if (string.IsNullOrEmpty(EmailAdress)) return false;

                string[] AdressenListe = EmailAdress.Split(',');
                bool AdressenListeOK = true;

                for (int i = 0; i < AdressenListe.Length; i++)
                {
                    if (!string.IsNullOrEmpty(AdressenListe[i]))
                    {
                        AdressenListeOK &= System.Text.RegularExpressions.Regex.IsMatch(AdressenListe[i].Trim(), @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
                    }
                }
                return AdressenListeOK;
            }
            else
            {
                return System.Text.RegularExpressions.Regex.IsMatch(EmailAdress, @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
            }
        }
        #endregion
        #region Conversation Stuff
        /// <summary>
        /// Wert auf die zweite Nachkommastelle runden
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static decimal ConvertDecimalToCurrency(decimal val)
        {
            return ConvertDecimalToCurrency(val, true);
        }
       

        /// <summary>
        /// Wert auf die zweite Nachkommastelle runden
        /// </summary>
        /// <param name="val"></param>
        /// <param name="AllowRounding">true = aufrunden, false abschneiden</param>
        /// <returns></returns>
        public static decimal ConvertDecimalToCurrency(decimal val, bool AllowRounding)
        {
            if (AllowRounding)
            {
                return Convert.ToDecimal(string.Format("{0:f}", val));
            }
            else
            {
                decimal val2 = (long)((val) * 100);
                return Convert.ToDecimal(string.Format("{0:f}", val2 / 100));
            }
        }

        /// <summary>
        /// Einen TimeSpan im Stil  00:00 liefern 
        /// </summary>
        /// <param name="ts"></param>
        /// <returns></returns>
        public static string ConvertTimeSpanToHourFormat(System.TimeSpan ts)
        {
            string strTimeSpan = (ts.Ticks < 0 ? "-" : "") + Convert.ToString(Math.Abs((int)ts.TotalHours)) + ":";
            strTimeSpan += Math.Abs(ts.Minutes).ToString("00");
            return strTimeSpan;
        }


        /// <summary>
        /// Einen TimeSpan im Stil  00:00:00 liefern 
        /// </summary>
        /// <param name="ts"></param>
        /// <returns></returns>
        public static string ConvertTimeSpanToHourFormatWithSecs(System.TimeSpan ts)
        {
            string strTimeSpan = (ts.Ticks < 0 ? "-" : "") + Convert.ToString(Math.Abs((int)ts.TotalHours)) + ":";
            strTimeSpan += Math.Abs(ts.Minutes).ToString("00") + ":";
            strTimeSpan += Math.Abs(ts.Seconds).ToString("00");
            return strTimeSpan;
        }
        #endregion
        #region Base64-Conversion
        /// <summary>
        /// wandelt einen String in einen Base64-String um
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ConvertStringToBase64String(string value)
        {
            try
            {
                if (string.IsNullOrEmpty(value))
                {
                    return value;
                }
                Byte[] MsgBuffer = System.Text.Encoding.UTF8.GetBytes(value);
                return Convert.ToBase64String(MsgBuffer);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// wandelt einen Base64-String in einen String zurück
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ConvertBase64StringToString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            Byte[] BufferAsBytes = Convert.FromBase64String(value);
            return System.Text.Encoding.UTF8.GetString(BufferAsBytes);
        }
        #endregion
        #region Converters & drivers

        /// <summary>
        /// integer mit gauss umwandeln
        /// </summary>
        public static int Gauss(double val, string Format)
        {
            try
            {
                return Gauss(Convert.ToDouble(val.ToString(Format)));
            }
            catch
            {
                return 0;
            }
        }

        public static int Gauss(double val)
        {
            return (int)System.Math.Ceiling(val);
        }

        /// <summary>
        /// integer mit gauss umwandeln
        /// </summary>
        public static int Gauss(decimal val, string Format)
        {
            try
            {
                return Gauss(Convert.ToDecimal(val.ToString(Format)));
            }
            catch
            {
                return 0;
            }
        }
        public static int Gauss(decimal val)
        {
            if ((int)val == val)
            {
                return (int)val;
            }
            else
            {
                return (int)Math.Ceiling(val);
            }
        }

        /// <summary>
        /// immmer einen Positiven zeitwert unabhängig der DateTime
        /// </summary>
        /// <param name="DateTime1"></param>
        /// <param name="DateTime2"></param>
        /// <returns></returns>
        public static System.TimeSpan GetAbsTimeSpan(System.DateTime DateTime1, System.DateTime DateTime2)
        {
            System.TimeSpan sTest = DateTime1 - DateTime2;

            if (sTest.TotalSeconds < 0)
            {
                return DateTime2 - DateTime1;
            }
            else
            {
                return sTest;
            }
        }
        #endregion
        #region private methods
        /// <summary>
        /// Konvertierung von Bytestreams in Hexzeichen (Literal Repräsentation)
        /// </summary>
        /// <param name="PhraseBytes"></param>
        /// <returns></returns>
        public static string ConvertByte2Hex(byte[] PhraseBytes)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < PhraseBytes.Length; i++)
            {
                string h = Convert.ToString(PhraseBytes[i], 16);

                if (h.Length == 2)
                    sb.Append(h);
                else
                    sb.Append("0" + h);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Konvertierung von Hexzeichenketten in Strings und umgekehrt (für die Verschlüsselung / zum testen)
        /// </summary>
        private static byte[] ConvertHex2Byte(string HexString)
        {
            byte[] bytes = new byte[HexString.Length / 2];

            for (int i = 0; i < HexString.Length; i += 2)
            {
                bytes[i / 2] = Convert.ToByte(HexString.Substring(i, 2), 16);
            }
            return bytes;
        }

        /// <summary>
        /// Konvertierung von Hexzeichenketten in Strings und umgekehrt (für die Verschlüsselung / zum testen)
        /// </summary>
        private static string ConvertHex2String(string PhraseHex)
        {
            byte[] PhraseAsBytes = ConvertHex2Byte(PhraseHex);
            return System.Text.Encoding.UTF8.GetString(PhraseAsBytes);
        }

        /// <summary>
        /// Konvertierung vom String zu Hex Literalen Repräsentation
        /// </summary>
        private string ConvertString2Hex(string PhraseString)
        {
            byte[] PhraseAsBytes = System.Text.Encoding.UTF8.GetBytes(PhraseString);
            return ConvertByte2Hex(PhraseAsBytes);
        }
        #endregion
        #region Typconverter

        /// <summary>
        /// gibt den CheckState zum Int wert zurück
        /// wert 0 = Unchecked
        ///      1 = Checked
        ///      2 = Indeterminate
        /// </summary>
        /// <param name="myInt"></param>
        /// <returns></returns>
        public static System.Windows.Forms.CheckState GetCheckStateFromInt(int myInt)
        {
            switch (myInt)
            {
                case 0: return System.Windows.Forms.CheckState.Unchecked;
                case 1: return System.Windows.Forms.CheckState.Checked;
                case 2: return System.Windows.Forms.CheckState.Indeterminate;
                default: return System.Windows.Forms.CheckState.Indeterminate;

            }
        }

        /// <summary>
        /// Liefert einen Kulturinfostring (CultureName) basierend auf der aktuell gewählten Dialogsprache
        /// 
        /// http://msdn2.microsoft.com/en-us/library/ccaw7sk5.aspx
        /// 
        /// Alternative CultureName ermitteln  : System.Threading.Thread.CurrentThread.CurrentCulture.Name
        /// Alternative CultureName setzen     : Thread.CurrentThread.CurrentCulture = new CultureInfo(CultureName);
        /// 
        /// </summary>
        /// <param name="lang"></param>
        /// <returns></returns>
        public static string GetCultureName(LanguageEnum lang)
        {
            switch (lang)
            {
                case LanguageEnum.Czech: return "cs-CZ";
                case LanguageEnum.Dutch: return "nl-NL";
                case LanguageEnum.American: return "en-US";
                case LanguageEnum.English: return "en-GB";
                case LanguageEnum.French: return "fr-FR";
                case LanguageEnum.German: return "de-DE";
                case LanguageEnum.Italian: return "it-IT";
                case LanguageEnum.Norwegian: return "no";
                case LanguageEnum.Polish: return "pl-PL";
                case LanguageEnum.Portuguese: return "pt-PT";
                case LanguageEnum.Spanish: return "es-ES";
                case LanguageEnum.Turkish: return "tr-TR";
                case LanguageEnum.Greek: return "el-GR";
                case LanguageEnum.Swedish: return "sv";
                case LanguageEnum.Afghans: return "vi";
                case LanguageEnum.Croatian: return "hr";
            }

            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.StartsWith("de-") || System.Threading.Thread.CurrentThread.CurrentUICulture.Name.StartsWith("de-")) { return "de-DE"; }
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.StartsWith("cs-") || System.Threading.Thread.CurrentThread.CurrentUICulture.Name.StartsWith("cs-")) { return "cs-CZ"; }
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.StartsWith("nl-") || System.Threading.Thread.CurrentThread.CurrentUICulture.Name.StartsWith("nl-")) { return "nl-NL"; }
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.StartsWith("en-") || System.Threading.Thread.CurrentThread.CurrentUICulture.Name.StartsWith("en-")) { return "en-GB"; }
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.StartsWith("fr-") || System.Threading.Thread.CurrentThread.CurrentUICulture.Name.StartsWith("fr-")) { return "fr-FR"; }
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.StartsWith("it-") || System.Threading.Thread.CurrentThread.CurrentUICulture.Name.StartsWith("it-")) { return "it-IT"; }
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.StartsWith("no-") || System.Threading.Thread.CurrentThread.CurrentUICulture.Name.StartsWith("no-")) { return "no"; }
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.StartsWith("pl-") || System.Threading.Thread.CurrentThread.CurrentUICulture.Name.StartsWith("pl-")) { return "pl-PL"; }
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.StartsWith("pt-") || System.Threading.Thread.CurrentThread.CurrentUICulture.Name.StartsWith("pt-")) { return "pt-PT"; }
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.StartsWith("es-") || System.Threading.Thread.CurrentThread.CurrentUICulture.Name.StartsWith("es-")) { return "es-ES"; }
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.StartsWith("tr-") || System.Threading.Thread.CurrentThread.CurrentUICulture.Name.StartsWith("tr-")) { return "tr-TR"; }
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.StartsWith("el-") || System.Threading.Thread.CurrentThread.CurrentUICulture.Name.StartsWith("el-")) { return "el-GR"; }
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.StartsWith("sv-") || System.Threading.Thread.CurrentThread.CurrentUICulture.Name.StartsWith("sv-")) { return "sv"; }
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.StartsWith("ps-") || System.Threading.Thread.CurrentThread.CurrentUICulture.Name.StartsWith("ps-")) { return "vi"; }
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.StartsWith("hr-") || System.Threading.Thread.CurrentThread.CurrentUICulture.Name.StartsWith("hr-")) { return "hr"; }

            return "de-DE";

        }
        #endregion
        #region String Validations

        /// <summary>
        /// Prüft einen String auf nicht erlaubte ZEichen
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool HasSpecialCharacters(string str)
        {
            string SearchChars = " ^°!²§³$%&/{([)]=}ß?´`+*~#'.:,;*+\\\""; // search not only special chars but also " " [space]

            return HasSpecialCharacters(str, SearchChars);
        }

        /// <summary>
        ///  True zurückgeben wenn Zeichen aus einem Array an einem bestimmten Ort stehen
        /// </summary>
        /// <param name="searchIn">Zu durchsuchender Text</param>
        /// <param name="searchFor">Nicht erlaubte Zeichen</param>
        /// <returns></returns>
        public static bool HasSpecialCharacters(string searchIn, string searchFor)
        {
            if (searchIn == null || searchIn == "" || searchFor == null || searchFor == "")
            {
                return false;
            }
            for (int i = 0; i < searchFor.Length; i++)
            {
                string substr = (searchFor[i]).ToString();
                if (searchIn.Contains(substr))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Löscht alle ZEichen die als CSV Trennzeichen erkannt werden können. Anders ists im Reportmanager nicht zu regeln.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string ReplaceCSVChars(string text)
        {
            if (text == null)
            {
                return "";
            }
            return text.Replace(";", ",").Replace("\r\n", "   ");
        }

        #endregion
        #region StringList methods
        /// <summary>
        /// Vergleicht zwei Listen miteinander und gibt True wenn die die StringLists die selben sind, False wenn die listen nicht gleich sind.
        /// </summary>
        /// <param name="list1"></param>
        /// <param name="list2"></param>
        /// <returns></returns>
        public static bool StringListsEqual(System.Collections.Generic.List<string> list1, System.Collections.Generic.List<string> list2)
        {
            if (list1 == list2 || (list1 == null && list2 == null))
            {
                return true;
            }

            if (list1 == null && !(list2 == null) || !(list1 == null) && list2 == null)
            {
                return false;
            }

            if (list1.Count != list2.Count)
            {
                return false;
            }

            for (int i = 0; i < list1.Count; i++)
            {
                if (list1[i] != list2[i])
                {
                    return false;
                }
            }
            return true;
        }
        #endregion
        #region Filter methods

        /// <summary>
        /// Makiert ungültige Zeichen für einen Filter den man für eine DataView in einem Stringdataset machen kann.
        /// http://msdn.microsoft.com/en-us/library/system.data.datacolumn.expression.aspx
        ///  SQL like Patterns wie % und * können in Strings, die für Filter-Puposes benutzt werden, nicht alleine benutzt werden. Man muss diese Zeichen 
        /// mittels eckigen Klammern makieren.
        /// 
        /// Beispiel: 
        ///               "c*" => "[c*]"
        /// 
        ///         "%, _, or [] => [%], [_], andso on.
        ///          1. % or *
        ///          2. _ (underscore)
        ///          3. [ or ]
        ///          4. An apostrophe (') must be escaped by two apostrophes
        /// </summary>
        /// <param name="filterString"></param>
        /// <returns></returns>
        public static string EscapeRowFilterString(string filterString)
        {
            if (string.IsNullOrEmpty(filterString))
            {
                return filterString;
            }

            char[] sChar = filterString.ToCharArray();

            System.Text.StringBuilder returnBuilder = new System.Text.StringBuilder();

            for (int cnt = 0; cnt < sChar.Length; cnt++)
            {
                string addStr = sChar[cnt].ToString();
                if (addStr == "*")
                {
                    addStr = "[*]";
                }
                else if (addStr == "%")
                {
                    addStr = "[%]";
                }
                else if (addStr == "[")
                {
                    addStr = "[[]";
                }
                else if (addStr == "]")
                {
                    addStr = "[]]";
                }
                else if (addStr == "'")
                {
                    addStr = "''";
                }
                returnBuilder.Append(addStr);
            }
            return returnBuilder.ToString();
        }
        #endregion
    }


    #region Encryption
    namespace Encryption
    {
        /// <summary>
        /// We use the TripleDES encryption algorithm to encrypt strings. 
        /// This is a MUCH stronger encryption method than the default. 
        /// </summary>
        public class TripleDESEncryption
        {
            /// <summary>
            /// Encryption
            /// </summary>
            /// <param name="data"></param>
            /// <returns></returns>
            public static string EncryptData(string data, string Key)
            {
                if (data == "" || data == null)
                {
                    return "";
                }

                if (Key.Length < 24)
                {
                    Key = Key + "KEY_PADDING_PLACEHOLDER_";
                }
                byte[] Key0 = System.Text.Encoding.UTF8.GetBytes(Key.Substring(0, 24));
                byte[] IV0 = System.Text.Encoding.UTF8.GetBytes(Key.Substring(0, 8));
                Array.Resize(ref Key0, 24);
                Array.Resize(ref IV0, 8);
                return EncryptData(data, Key0, IV0);
            }

            /// <summary>
            /// Decryption
            /// </summary>
            /// <param name="data"></param>
            /// <returns></returns>
            public static string DecryptData(string data, string Key)
            {
                if (data == "" || data == null)
                {
                    return "";
                }

                if (Key.Length < 24)
                {
                    Key = Key + "KEY_PADDING_PLACEHOLDER_";
                }
                byte[] Key0 = System.Text.Encoding.UTF8.GetBytes(Key.Substring(0, 24));
                byte[] IV0 = System.Text.Encoding.UTF8.GetBytes(Key.Substring(0, 8));
                Array.Resize(ref Key0, 24);
                Array.Resize(ref IV0, 8);
                return DecryptData(data, Key0, IV0);
            }

            /// <summary>
            /// Encryption
            /// </summary>
            /// <param name="data"></param>
            /// <returns></returns>
            public static string EncryptData(string data, byte[] desKey, byte[] desIV)
            {

                MemoryStream MemStrm = new MemoryStream();
                Byte[] MsgBuffer = new UnicodeEncoding().GetBytes(data);
                TripleDESCryptoServiceProvider sdc = new TripleDESCryptoServiceProvider();
                CryptoStream CStr = new CryptoStream(MemStrm, sdc.CreateEncryptor(desKey, desIV), CryptoStreamMode.Write);
                CStr.Write(MsgBuffer, 0, MsgBuffer.Length);
                CStr.Close();
                MemStrm.Close();

                byte[] CipherBytes = MemStrm.ToArray();
                char[] CipherChars = new char[CipherBytes.Length / 2];
                Buffer.BlockCopy(CipherBytes, 0, CipherChars, 0, CipherBytes.Length);
                return new string(CipherChars);
            }

            /// <summary>
            /// Encryption
            /// </summary>
            /// <param name="data"></param>
            /// <returns></returns>
            public static string EncryptData(byte[] desKey, byte[] desIV, string data)
            {
                MemoryStream MemStrm = new MemoryStream();
                Byte[] MsgBuffer = new UnicodeEncoding().GetBytes(data);
                TripleDESCryptoServiceProvider sdc = new TripleDESCryptoServiceProvider();
                CryptoStream CStr = new CryptoStream(MemStrm, sdc.CreateEncryptor(desKey, desIV), CryptoStreamMode.Write);
                CStr.Write(MsgBuffer, 0, MsgBuffer.Length);
                CStr.Close();
                MemStrm.Close();
                byte[] CipherBytes = MemStrm.ToArray();
                char[] CipherChars = new char[CipherBytes.Length / 2];
                Buffer.BlockCopy(CipherBytes, 0, CipherChars, 0, CipherBytes.Length);
                return new string(CipherChars);
            }

            /// <summary>
            /// verwendet einmal angelegte Crypto provider zur Entschlüsselung
            /// </summary>
            /// <param name="data"></param>
            /// <returns></returns>
            public static string DecryptData(string data, byte[] desKey, byte[] desIV)
            {
                try
                {
                    MemoryStream MemStrm = new MemoryStream();
                    Byte[] MsgBuffer = new Byte[data.Length * 2];
                    Buffer.BlockCopy(data.ToCharArray(), 0, MsgBuffer, 0, MsgBuffer.Length);
                    TripleDESCryptoServiceProvider sdc = new TripleDESCryptoServiceProvider();
                    CryptoStream CStr = new CryptoStream(MemStrm, sdc.CreateDecryptor(desKey, desIV), CryptoStreamMode.Write);
                    CStr.Write(MsgBuffer, 0, MsgBuffer.Length);
                    CStr.Close();
                    MemStrm.Close();

                    return new UnicodeEncoding().GetString(MemStrm.ToArray());
                }
                catch
                {
                    return null;
                }

            }

        }

        /// <summary>
        /// Simple Encryption Methode als Alternative auf Basis von Rijndael
        /// </summary>
        public class RijndaelSimple
        {

            /// <summary>
            /// Encrypt 
            /// </summary>
            /// <param name="plainText"></param>
            /// <param name="passPhrase"></param>
            /// <param name="saltValue"></param>
            /// <param name="hashAlgorithm"></param>
            /// <param name="passwordIterations"></param>
            /// <param name="initVector"></param>
            /// <param name="keySize"></param>
            /// <returns></returns>
            public static string Encrypt(string plainText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
            {

                try
                {

                    // Convert strings into byte arrays.
                    // Let us assume that strings only contain ASCII codes.
                    // If strings include Unicode characters, use Unicode, UTF7, of UTF8 
                    // encoding.
                    byte[] initVectorBytes = System.Text.Encoding.ASCII.GetBytes(initVector);
                    byte[] saltValueBytes = System.Text.Encoding.ASCII.GetBytes(saltValue);

                    // Convert our plaintext into a byte array.
                    // Let us assume that plaintext contains UTF8-encoded characters.
                    byte[] plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);

                    // First, we must create a password, from which the key will be derived.
                    // This password will be generated from the specified passphrase and 
                    // salt value. The password will be created using the specified hash 
                    // algorithm. Password creation can be done in several iterations.
                    PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, hashAlgorithm, passwordIterations);

                    // Use the password to generate pseudo-random bytes for the encryption
                    // key. Specify the size of the key in bytes (instead of bits).
                    byte[] keyBytes = password.GetBytes(keySize / 8);

                    // Create uninitialized Rijndael encryption object.
                    RijndaelManaged symmetricKey = new RijndaelManaged();

                    // It is reasonable to set encryption mode to Cipher Block Chaining
                    // (CBC). Use default options for other symmetric key parameters.
                    symmetricKey.Mode = CipherMode.CBC;

                    // Generate encryptor from the existing key bytes and initialization 
                    // vector. Key size will be defined based on the number of the key 
                    // bytes.
                    ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes);

                    // Define memory stream which will be used to hold encrypted data.
                    MemoryStream memoryStream = new MemoryStream();

                    // Define cryptographic stream (always use Write mode for encryption).
                    CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
                    // Start encrypting.
                    cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);

                    // Finish encrypting.
                    cryptoStream.FlushFinalBlock();

                    // Convert our encrypted data from a memory stream into a byte array.
                    byte[] cipherTextBytes = memoryStream.ToArray();

                    // Close both streams.
                    memoryStream.Close();
                    cryptoStream.Close();

                    // Convert encrypted data into a base64-encoded string.
                    string cipherText = Convert.ToBase64String(cipherTextBytes);

                    // Return encrypted string.
                    return cipherText;
                }
                catch
                {
                    return null;
                }
            }

            /// <summary>
            /// Decrypt
            /// </summary>
            /// <param name="cipherText"></param>
            /// <param name="passPhrase"></param>
            /// <param name="saltValue"></param>
            /// <param name="hashAlgorithm"></param>
            /// <param name="passwordIterations"></param>
            /// <param name="initVector"></param>
            /// <param name="keySize"></param>
            /// <returns></returns>
            public static string Decrypt(string cipherText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
            {

                try
                {

                    byte[] initVectorBytes = System.Text.Encoding.ASCII.GetBytes(initVector);
                    byte[] saltValueBytes = System.Text.Encoding.ASCII.GetBytes(saltValue);

                    byte[] cipherTextBytes = Convert.FromBase64String(cipherText);

                    PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, hashAlgorithm, passwordIterations);

                    byte[] keyBytes = password.GetBytes(keySize / 8);
                    RijndaelManaged symmetricKey = new RijndaelManaged();
                    symmetricKey.Mode = CipherMode.CBC;
                    ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes);

                    MemoryStream memoryStream = new MemoryStream(cipherTextBytes);

                    CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);

                    // Since at this point we don't know what the size of decrypted data
                    // will be, allocate the buffer long enough to hold ciphertext;
                    // plaintext is never longer than ciphertext.
                    byte[] plainTextBytes = new byte[cipherTextBytes.Length];

                    // Start decrypting.
                    int decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);

                    // Close both streams.
                    memoryStream.Close();
                    cryptoStream.Close();

                    string plainText = Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);

                    return plainText;

                }
                catch
                {
                    return null;
                }
            }
        }
    }
    #endregion
    #region LanguageID
    // lang Constants

    /// <summary>
    /// Sprachenkonstanten für die Systemsprache
    /// </summary>
    public enum LanguageEnum
    {
        /// <summary>
        /// de-DE
        /// </summary>
        German = 0,
        /// <summary>
        /// en-US
        /// </summary>
        American = 1,
        Afghans = 2,
        /// <summary>
        /// it-IT
        /// </summary>
        Italian = 3,
        /// <summary>
        /// fr-FR
        /// </summary>
        French = 4,
        /// <summary>
        /// es-ES
        /// </summary>
        Spanish = 5,
        /// <summary>
        /// nl-NL
        /// </summary>
        Dutch = 6,
        /// <summary>
        /// Sprache in der Datenbanken aufgebaut sind
        /// </summary>
        DB_Default = 7,
        /// <summary>
        /// cs-CZ
        /// </summary>
        Czech = 8,
        /// <summary>
        /// pt-PT
        /// </summary>
        Portuguese = 9,
        /// <summary>
        /// pl-PL
        /// </summary>
        Polish = 10,
        /// <summary>
        /// no
        /// </summary>
        Norwegian = 11,
        /// <summary>
        /// en-GB
        /// </summary>
        English = 12,
        /// <summary>
        /// tr-TR
        /// </summary>
        Turkish = 13,
        /// <summary>
        /// el-GR
        /// </summary>
        Greek = 14,
        /// <summary>
        /// sv
        /// </summary>
        Swedish = 15,
        /// <summary>
        /// hr
        /// </summary>
        Croatian = 16
    }
    #endregion
}
namespace BaseFunctions.NetWork
{
    #region Netz-ID
    /// <summary>
    /// Zusätzliche Informationen für die Kommunikation über das Netz
    /// </summary>
    public class NetWorkInfo
    {
        [System.Runtime.InteropServices.DllImport("iphlpapi.dll")]
        private static extern int SendARP(int DestIP, int SrcIP, [System.Runtime.InteropServices.Out] byte[] pMacAddr, ref int PhyAddrLen);

        /// <summary>
        /// MAC Adresse für eine Arbeitsstation aus dem Netzwerk holen.
        /// </summary>
        /// <returns></returns>
        public static string GetMAC(string ipAdress)
        {
            System.Net.IPAddress destip = System.Net.IPAddress.Parse(ipAdress);
            byte[] pMacAddr = new byte[6];
            int byteLen = pMacAddr.Length;
            if (SendARP((int)destip.Address, 0, pMacAddr, ref byteLen) != 0) return "";
            string strMacAdress = System.BitConverter.ToString(pMacAddr, 0, byteLen);
            return strMacAdress;
        }
    }
    #endregion
}
