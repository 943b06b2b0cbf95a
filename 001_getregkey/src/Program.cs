/*
 * Reads one registry value named on the command line, writes it to standard output and returns 0,
 * or returns 1 if anything throws. The arguments are the hive name (lowercased before matching),
 * the subkey path and the value name.
 */
using System;

namespace getregkey
{
    class Program
    {
        static int Main(string[] args)
        {
            Microsoft.Win32.RegistryKey rk;
            // Too few arguments, a missing subkey that leaves rk null, or denied access all land
            // in the catch and give exit code 1.
            try
            {
                
                //Read HKLM
                if (args[0].ToLower() == "hklm")
                {
                    rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(args[1]);
                    Console.Write(rk.GetValue(args[2]));
                }
                //Read HKCU
                if (args[0].ToLower() == "hkcu")
                {
                    rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(args[1]);
                    Console.Write(rk.GetValue(args[2]));
                }
                //Read HKCC
                if (args[0].ToLower() == "hkcc")
                {
                    rk = Microsoft.Win32.Registry.CurrentConfig.OpenSubKey(args[1]);
                    Console.Write(rk.GetValue(args[2]));
                }
                //Read HKCR
                if (args[0].ToLower() == "hkcr")
                {
                    rk = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(args[1]);
                    Console.Write(rk.GetValue(args[2]));
                }
                //Read HKU
                if (args[0].ToLower() == "hku")
                {
                    rk = Microsoft.Win32.Registry.Users.OpenSubKey(args[1]);
                    Console.Write(rk.GetValue(args[2]));
                }
                // An unmatched hive name or a missing value writes nothing but still returns 0.
                return 0;
            }
            catch
            {
                return 1;
            }

        }
    }
}
