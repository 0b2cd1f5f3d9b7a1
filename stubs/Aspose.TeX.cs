// Stand-in for Aspose.TeX, the TeX engine and renderer sold by Aspose, which no registry here serves.
// It holds only the members that TeX Converter calls. TeXJob.Run hands the typesetting on to
// pdflatex (TeX Live) and, for images, the rendering on to poppler's pdftoppm and System.Drawing.
// An ImageDevice renders only the first page of the document.
using System;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using Aspose.TeX.IO;
using Aspose.TeX.Presentation;
using Aspose.TeX.Presentation.Image;

namespace Aspose.TeX
{
    public enum TeXJobResult { Success, Failure }

    public sealed class TeXConfig
    {
        public static readonly TeXConfig ObjectLaTeX = new TeXConfig();

        private TeXConfig() { }
    }

    public class TeXOptions
    {
        public OutputFileSystemDirectory OutputWorkingDirectory { get; set; }
        public SaveOptions SaveOptions { get; set; }
        public OutputMemoryTerminal TerminalOut { get; set; }
        public string JobName { get; set; }

        /// <summary>
        /// The config argument is ignored in this stub, and pdflatex always runs. In Aspose.TeX the
        /// config picks the engine's format.
        /// </summary>
        public static TeXOptions ConsoleAppOptions(TeXConfig config)
        {
            return new TeXOptions();
        }
    }

    public class TeXJob
    {
        private readonly string path;
        private readonly Device device;
        private readonly TeXOptions options;

        public TeXJob(string path, Device device, TeXOptions options)
        {
            this.path = Path.GetFullPath(path);
            this.device = device;
            this.options = options;
        }

        public TeXJobResult Run()
        {
            string jobName = options.JobName ?? Path.GetFileNameWithoutExtension(path);
            string work = Tool.NewFolder();
            try
            {
                string log = Tool.Run("pdflatex", Path.GetDirectoryName(path), "-interaction=nonstopmode", "-halt-on-error",
                    "-output-directory=" + work, "-jobname=" + jobName, Path.GetFileName(path));
                if (options.TerminalOut != null) options.TerminalOut.Write(log); else Console.Write(log);

                string pdf = Path.Combine(work, jobName + ".pdf");
                if (!File.Exists(pdf)) return TeXJobResult.Failure;
                string output = Path.Combine(options.OutputWorkingDirectory.Path, jobName);
                if (device is ImageDevice)
                {
                    ImageSaveOptions image = (ImageSaveOptions)options.SaveOptions;
                    Tool.Run("pdftoppm", work, "-png", "-singlefile", "-f", "1", "-l", "1", pdf, "page");
                    using (System.Drawing.Image page = System.Drawing.Image.FromFile(Path.Combine(work, "page.png")))
                        page.Save(output + image.Extension, image.Format);
                }
                else
                {
                    File.Copy(pdf, output + ".pdf", true);
                }
                return TeXJobResult.Success;
            }
            finally
            {
                Directory.Delete(work, true);
            }
        }
    }

    internal static class Tool
    {
        /// <summary>Makes a new empty folder in the temp folder.</summary>
        public static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
        }

        /// <summary>Runs a program to its end, with no input, and returns what it printed.</summary>
        public static string Run(string program, string workingDirectory, params string[] arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(program, string.Join(" ", Array.ConvertAll(arguments, a => "\"" + a + "\"")))
            {
                WorkingDirectory = workingDirectory,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (Process process = Process.Start(start))
            {
                process.StandardInput.Close();
                System.Threading.Tasks.Task<string> error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output + error.Result;
            }
        }
    }
}

namespace Aspose.TeX.IO
{
    public class OutputFileSystemDirectory
    {
        public OutputFileSystemDirectory(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }

    /// <summary>Keeps the engine's messages in memory instead of showing them on the console.</summary>
    public class OutputMemoryTerminal
    {
        private readonly System.Text.StringBuilder messages = new System.Text.StringBuilder();

        internal void Write(string text)
        {
            messages.Append(text);
        }
    }
}

namespace Aspose.TeX.Presentation
{
    public abstract class Device { }

    public abstract class SaveOptions { }
}

namespace Aspose.TeX.Presentation.Pdf
{
    public class PdfDevice : Device { }

    public class PdfSaveOptions : SaveOptions { }
}

namespace Aspose.TeX.Presentation.Image
{
    /// <summary>Renders the first page on a white background.</summary>
    public class ImageDevice : Device
    {
        /// <summary>
        /// whiteBackground is ignored in this stub, since pdftoppm renders every page on white. In
        /// Aspose.TeX, false leaves the background transparent.
        /// </summary>
        public ImageDevice(bool whiteBackground) { }
    }

    public abstract class ImageSaveOptions : SaveOptions
    {
        protected ImageSaveOptions(ImageFormat format, string extension)
        {
            Format = format;
            Extension = extension;
        }

        internal ImageFormat Format { get; }
        internal string Extension { get; }
    }

    public class JpegSaveOptions : ImageSaveOptions
    {
        public JpegSaveOptions() : base(ImageFormat.Jpeg, ".jpg") { }
    }

    public class BmpSaveOptions : ImageSaveOptions
    {
        public BmpSaveOptions() : base(ImageFormat.Bmp, ".bmp") { }
    }

    public class PngSaveOptions : ImageSaveOptions
    {
        public PngSaveOptions() : base(ImageFormat.Png, ".png") { }
    }

    public class TiffSaveOptions : ImageSaveOptions
    {
        public TiffSaveOptions() : base(ImageFormat.Tiff, ".tiff") { }
    }
}
