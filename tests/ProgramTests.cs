/*
 * Tests the built program end to end by running it as a separate dotnet process in a temporary
 * folder. Before each run, Run rewrites the program's config file with this test's folder and
 * output file. The first test checks the import file the program writes. The second checks that
 * the program prints an error and exits when the folder does not exist.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace CodeMerger.Tests
{
    public class ProgramTests
    {
        // Points the built program's settings at folder and file, then runs it in dir with no input.
        static string Run(string dir, string folder, string file)
        {
            // The config next to the dll is replaced on every call, so each run reads only this
            // call's settings.
            File.WriteAllText(Path.Combine(AppContext.BaseDirectory, "CodeMerger.dll.config"), string.Format(
                @"<configuration><appSettings><add key=""CodeFolder"" value=""{0}""/><add key=""CodeFile"" value=""{1}""/></appSettings></configuration>", folder, file));
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "CodeMerger.dll"))
            {
                WorkingDirectory = dir, RedirectStandardInput = true, RedirectStandardOutput = true
            };
            using var process = Process.Start(start);
            // Closing input means any read sees end of stream, so the process can exit before the
            // 30 second wait fails.
            process.StandardInput.Close();
            Assert.True(process.WaitForExit(30000));
            return process.StandardOutput.ReadToEnd();
        }

        [Fact]
        public void WritesSortedImportsAndSkipsOtherFilesAndItself()
        {
            var dir = Directory.CreateTempSubdirectory().FullName;
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            foreach (var name in new[] { "sub/b.zn", "sub/a.j", "c.txt", "out.j" })
                File.WriteAllText(Path.Combine(dir, name), "");

            // Both spellings of the same output path must keep out.j out of its own listing.
            foreach (var file in new[] { "./out.j", "out.j" })
            {
                Run(dir, ".", file);

                // Only the .j and .zn files are listed, sorted by path, with the zinc label padded
                // to the width of vjass.
                Assert.Equal(new[] { @"//! import vjass ""./sub/a.j""", @"//! import zinc  ""./sub/b.zn""" },
                    File.ReadAllLines(Path.Combine(dir, "out.j")));
            }
        }

        [Fact]
        public void PrintsTheErrorAndEndsWithoutInput()
        {
            var dir = Directory.CreateTempSubdirectory().FullName;

            // The missing folder's name must appear in the printed output.
            Assert.Contains("missing", Run(dir, "missing", "out.j"));
        }
    }
}
