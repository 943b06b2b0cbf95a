/*
 * Checks that savesettinglong writes an integer value that getregkey then reads back. It covers
 * each of the five hive abbreviations in mixed case, the "(Default)" name, and failing input.
 */
using Xunit;

namespace Tests
{
    public class SaveSettingLongTests : Tool
    {
        [Theory]
        [InlineData("hKlm", "LocalMachine")]
        [InlineData("HKCU", "CurrentUser")]
        [InlineData("Hkcc", "CurrentConfig")]
        [InlineData("hkcr", "ClassesRoot")]
        [InlineData("HKU", "Users")]
        public void WritesDwordThatGetRegKeyReadsBack(string hive, string folder)
        {
            // The subkey sits directly under the hive, and every hive except CurrentUser is seeded
            // under the MONO_REGISTRY_PATH folder.
            Key(folder, "Test");
            // The confirmation ends in a newline, unlike the bare value that GetRegKey prints.
            Assert.Equal((0, "Setting value \"7\" in \"Count\"\n"), SaveSettingLong(hive, "Test", "Count", "7"));
            Assert.Equal((0, "7"), GetRegKey(hive, "Test", "Count"));
        }

        [Fact]
        public void DefaultNameWritesUnnamedValue()
        {
            Key("CurrentUser", @"Software\Test");
            // "(Default)" is reported as an empty name and is read back by asking for an empty
            // value name.
            Assert.Equal((0, "Setting value \"3\" in \"\"\n"), SaveSettingLong("HKCU", @"Software\Test", "(Default)", "3"));
            Assert.Equal((0, "3"), GetRegKey("HKCU", @"Software\Test", ""));
        }

        /// <summary>
        /// The cases are a non-integer value "x", a key that was never created, and only three
        /// arguments.
        /// </summary>
        [Theory]
        [InlineData(@"HKCU Software\Test Count x")]
        [InlineData(@"HKCU Software\Missing Count 1")]
        [InlineData(@"HKCU Software\Test Count")]
        public void NotIntegerMissingKeyOrTooFewArgumentsFail(string args)
        {
            Key("CurrentUser", @"Software\Test");
            // Only the final line is checked, so any text before it and the exit code may vary.
            Assert.EndsWith("Setting Registry Value not Successful.\n", SaveSettingLong(args.Split(' ')).Item2);
            // (0, "") is getregkey's answer for an absent value, so this proves nothing was
            // written.
            Assert.Equal((0, ""), GetRegKey("HKCU", @"Software\Test", "Count"));
        }

        [Fact]
        public void NoArgumentsPrintUsage() =>
            Assert.StartsWith("Usage:", SaveSettingLong().Item2);
    }
}
