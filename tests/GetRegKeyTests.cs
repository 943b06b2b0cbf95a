/*
 * Checks the getregkey tool against a key seeded in the constructor. Each test runs the tool as a
 * child process and compares its exit code and printed text.
 */
using Xunit;

namespace Tests
{
    public class GetRegKeyTests : Tool
    {
        public GetRegKeyTests()
        {
            // xUnit builds a new instance for each test, so every test gets its own temporary
            // folder holding this key. The hive is given by its folder name, yet read back as both
            // "HKCU" and "hkcu".
            Key("CurrentUser", @"Software\Test", "<value name=\"Owner\" type=\"string\">Alice</value><value name=\"Count\" type=\"int\">5</value>");
        }

        [Fact]
        public void PrintsStringAndDwordValues()
        {
            Assert.Equal((0, "Alice"), GetRegKey("HKCU", @"Software\Test", "Owner"));
            Assert.Equal((0, "5"), GetRegKey("hkcu", @"Software\Test", "Count"));
        }

        /// <summary>
        /// A missing key or only two arguments gives exit code 1, while an absent value on an
        /// existing key gives exit code 0. Both print nothing.
        /// </summary>
        [Theory]
        [InlineData(1, "", @"HKCU Software\Missing Owner")]
        [InlineData(1, "", @"HKCU Software\Test")]
        [InlineData(0, "", @"HKCU Software\Test Absent")]
        public void MissingKeyTooFewArgumentsAndAbsentValue(int exitCode, string output, string args) =>
            Assert.Equal((exitCode, output), GetRegKey(args.Split(' ')));
    }
}
