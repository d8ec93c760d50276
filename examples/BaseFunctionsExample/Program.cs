/*
 * Prints the library's four-part product version, then for each command-line argument prints the
 * argument, its hex MD5 digest, its Base64 form, whether it passes the e-mail check, and the text
 * recovered after a TripleDES round trip with one fixed key.
 */
using System;
using BaseFunctions;
using BaseFunctions.Encryption;

namespace BaseFunctionsExample
{
    /// <summary>
    /// Example: prints what a few of BaseFunctions' calls make of each argument.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("Version " + CLBaseFunctions.GetProductVersion(ProductVersionFormat.MainMinorBuildPart));
            foreach (string text in args)
            {
                string cipher = TripleDESEncryption.EncryptData(text, "example key");
                Console.WriteLine(text);
                Console.WriteLine("  MD5:            " + CLBaseFunctions.GetMD5Hash(text, true));
                Console.WriteLine("  Base64:         " + CLBaseFunctions.ConvertStringToBase64String(text));
                Console.WriteLine("  e-mail address: " + CLBaseFunctions.IsValidEmailAdress(text));
                Console.WriteLine("  TripleDES back: " + TripleDESEncryption.DecryptData(cipher, "example key"));
            }
        }
    }
}
