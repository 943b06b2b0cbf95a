/*
 * Gives each test its own temporary root. Key seeds registry folders inside it, and the run
 * helpers launch the built tools under mono pointed at that root. Dispose removes the root, which
 * xUnit does after each test because the class is IDisposable.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Tests
{
    /// <summary>Runs the built tools under mono with HOME and MONO_REGISTRY_PATH in a fresh temporary folder.</summary>
    public abstract class Tool : IDisposable
    {
        // tests/bin/CONFIGURATION/net10.0/
        static readonly string Bin = AppContext.BaseDirectory;
        /// <summary>
        /// This is an instance field, so every test instance creates a separate folder.
        /// </summary>
        readonly string root = Directory.CreateTempSubdirectory().FullName;

        /// <summary>Creates a key as Mono keeps it: a lower-case folder, values in values.xml.</summary>
        protected void Key(string hive, string subkey, string values = "")
        {
            // CurrentUser lives under HOME's .mono/registry and other hives under the reg folder.
            // These match the HOME and MONO_REGISTRY_PATH that Run sets.
            string hives = hive == "CurrentUser" ? Path.Combine(root, "home", ".mono", "registry") : Path.Combine(root, "reg");
            string path = Path.Combine(hives, hive, subkey.ToLower().Replace('\\', '/'));
            Directory.CreateDirectory(path);
            // Without values this writes an empty <values/> element, giving a key with no values.
            File.WriteAllText(Path.Combine(path, "values.xml"), "<values>" + values + "</values>");
        }

        protected (int, string) GetRegKey(params string[] args) => Run("001_getregkey", "getregkey", args);

        protected (int, string) SaveSettingLong(params string[] args) => Run("002_savesettinglong", "savesettinglong", args);

        (int, string) Run(string folder, string name, string[] args)
        {
            // Bin is tests/bin/CONFIGURATION/net10.0/, so its parent names the build
            // configuration, which the tool is expected to share.
            string configuration = new DirectoryInfo(Bin).Parent.Name;
            var start = new ProcessStartInfo("mono") { RedirectStandardOutput = true };
            // Four levels up from net10.0 leaves the tests folder. For example, this gives
            // 001_getregkey/src/bin/Debug/net48/getregkey.exe.
            start.ArgumentList.Add(Path.GetFullPath(Path.Combine(Bin, "../../../..", folder, "src/bin", configuration, "net48", name + ".exe")));
            // ArgumentList passes each argument as is, with no quoting needed.
            foreach (string arg in args)
                start.ArgumentList.Add(arg);
            start.Environment["HOME"] = Path.Combine(root, "home");
            start.Environment["MONO_REGISTRY_PATH"] = Path.Combine(root, "reg");
            using var process = Process.Start(start);
            // Reading to the end before WaitForExit keeps a full output pipe from blocking the
            // child. Standard error is not captured.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return (process.ExitCode, output);
        }

        public void Dispose() => Directory.Delete(root, true);
    }
}
