using Configs;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CodeMerger
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                var configs = new Configs.Configs();

                using (var file = new StreamWriter(configs.CodeFile, false))
                {

                    // The output file is created before the scan, so it can appear among the .j
                    // results; the filter drops it by full path so it never imports itself. Union
                    // also removes duplicate paths, and OrderBy keeps the output order stable.
                    IEnumerable<string> files = Directory.GetFiles(configs.CodeFolder, "*.j", SearchOption.AllDirectories).Where(x => Path.GetFullPath(x) != Path.GetFullPath(configs.CodeFile)).Union(Directory.GetFiles(configs.CodeFolder, "*.zn", SearchOption.AllDirectories)).OrderBy(x => x);

                    foreach (string dirFile in files)
                    {
                        // Extension comparison is case-sensitive, so files named like ".J" are
                        // skipped.
                        if (new FileInfo(dirFile).Extension.Equals(".j"))
                            file.WriteLine(string.Format(@"//! import vjass ""{0}""", formatURL(dirFile)));
                        else if (new FileInfo(dirFile).Extension.Equals(".zn"))
                            file.WriteLine(string.Format(@"//! import zinc  ""{0}""", formatURL(dirFile)));
                    }
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
                // Only the error path waits for a key, keeping the message visible.
                Console.Read();
            }
        }

        static string formatURL(string url)
        {
            return url.Replace("\\", "/");
        }
    }
}
