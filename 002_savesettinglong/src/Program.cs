/*
 * Writes one registry value from the command line, where the arguments give a root hive, a subkey
 * path, a value name and the value content, which is stored as a DWORD. Main picks the hive by its
 * short name, opens the subkey for writing and sets the value, and any exception on the way
 * becomes a single failure message.
 */
namespace savesettinglong
{
    using System;
    using Microsoft.Win32;

    class Program
    {
        static void Main(string[] args)
        {
            // Only an empty argument list prints usage; one to three arguments pass this check,
            // then fail on an index inside the try and print the failure message.
            if (args.Length > 0)
            {
                try
                {
                    // The match ignores case and only needs the text to appear somewhere, so
                    // "(Default)" also becomes the empty name that addresses the key's default
                    // value.
                    if (args[2].ToLower().Contains("(default)"))
                    { 
                        // Convert from reg file default value name to Windows API name
                        args[2] = "";
                    }

                    Console.WriteLine("Setting value \"{0}\" in \"{1}\"", args[3], args[2]);

                    // Hive names match in any case; any other name falls through every case, so
                    // nothing is written and no failure is printed.
                    switch (args[0].ToLower())
                    {
                        case "hklm":
                            RegistryKey regKeyLocalMachine;
                            // OpenSubKey returns null for a missing subkey, so SetValue then
                            // throws into the catch; the text content must also convert to a
                            // 32-bit integer for the DWord kind, or SetValue throws.
                            regKeyLocalMachine = Registry.LocalMachine.OpenSubKey(args[1], true);
                            regKeyLocalMachine.SetValue(args[2], args[3], RegistryValueKind.DWord);
                            break;
                        case "hkcu":
                            RegistryKey regKeyCurrentUser;
                            regKeyCurrentUser = Registry.CurrentUser.OpenSubKey(args[1], true);
                            regKeyCurrentUser.SetValue(args[2], args[3], RegistryValueKind.DWord);
                            break;
                        case "hkcc":
                            RegistryKey regKeyCurrentConfig;
                            regKeyCurrentConfig = Registry.CurrentConfig.OpenSubKey(args[1], true);
                            regKeyCurrentConfig.SetValue(args[2], args[3], RegistryValueKind.DWord);
                            break;
                        case "hkcr":
                            RegistryKey regKeyClassesRoot;
                            regKeyClassesRoot = Registry.ClassesRoot.OpenSubKey(args[1], true);
                            regKeyClassesRoot.SetValue(args[2], args[3], RegistryValueKind.DWord);
                            break;
                        case "hku":
                            RegistryKey regKeyUsers;
                            regKeyUsers = Registry.Users.OpenSubKey(args[1], true);
                            regKeyUsers.SetValue(args[2], args[3], RegistryValueKind.DWord);
                            break;
                    }                    
                }
                catch (Exception)
                {
                    Console.WriteLine("Setting Registry Value not Successful.");
                }
            }
            else
            {
                PrintUsage();
            }
        }

        static void PrintUsage()
        {
            Console.WriteLine(
                "Usage:" +
                Environment.NewLine +
                Environment.NewLine +
                "RootKey Subkey ValueName ValueContent" +
                Environment.NewLine +
                Environment.NewLine +
                "Example:" +
                Environment.NewLine +
                "HKCU \"Software\\WinRAR\\ArcHistory\" \"Key\" \"1\"");
        }
    }
}
