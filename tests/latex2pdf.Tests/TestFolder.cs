using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// The conversions share the watermark copy in the temp folder: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TexConverter.Tests
{
    /// <summary>A temp folder with an input folder for .tex files and an empty output folder.</summary>
    public sealed class TestFolder : IDisposable
    {
        public const string Document = "\\documentclass{article}\n\\begin{document}\nQuokka\n\\end{document}\n";
        public const string Broken = "\\documentclass{article}\n\\begin{document}\n\\undefinedcommand\n\\end{document}\n";

        /// <summary>
        /// Each test gets a new folder, so no test sees another's files.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public TestFolder()
        {
            Directory.CreateDirectory(Path.Combine(root, "in"));
            // Inputs are kept out of this folder, so OutputFiles lists converted files only.
            Output = Directory.CreateDirectory(Path.Combine(root, "out")).FullName;
        }

        public string Output { get; }

        public string WriteTeX(string name, string text = Document)
        {
            string path = Path.Combine(root, "in", name + ".tex");
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>The names of the files in the output folder, in order.</summary>
        public string[] OutputFiles()
        {
            string[] names = Array.ConvertAll(Directory.GetFiles(Output), Path.GetFileName);
            // Ordinal sorting keeps the order independent of culture, to match the expected
            // arrays.
            Array.Sort(names, StringComparer.Ordinal);
            return names;
        }

        /// <summary>The text of a PDF, as poppler's pdftotext reads it.</summary>
        public static string PdfToText(string pdf)
        {
            // The "-" output argument makes pdftotext write to standard output.
            using (Process process = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                return process.StandardOutput.ReadToEnd();
            }
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }
    }
}
