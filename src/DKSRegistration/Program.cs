using System;

namespace DKS
{
    /// <summary>
    /// Start of the registration program: DKSRegistration NAME KEY [VERSION]
    /// </summary>
    public class Program
    {
        /// <summary>
        /// The DKS versions a registration can be checked for
        /// </summary>
        public enum DKSVersionEnum
        {
            Undefine,
            DKS61,
            DKS62,
            DKS72,
            DKS101
        }

        /// <summary>
        /// The DKS version the registration is checked for
        /// </summary>
        public static DKSVersionEnum DKSVersion = DKSVersionEnum.Undefine;

        static int Main(string[] args)
        {
            if (args.Length > 2)
            {
                DKSVersion = (DKSVersionEnum)Enum.Parse(typeof(DKSVersionEnum), args[2]);
            }

            CLDKSRegistration.RegistryFailedReasonsEnm reason;
            if (CLDKSRegistration.CheckRegistration(args.Length > 0 ? args[0] : null, args.Length > 1 ? args[1] : null, out reason))
            {
                Console.WriteLine("Registration OK");
                return 0;
            }

            Console.WriteLine("Registration failed: " + reason);
            return 1;
        }
    }
}
