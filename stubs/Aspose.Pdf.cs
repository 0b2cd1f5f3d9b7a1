// Stand-in for Aspose.PDF, the PDF library sold by Aspose, which no registry here serves.
// It holds only the members that TeX Converter calls. A TeX file is typeset through the Aspose.TeX
// stand-in; DOC and DOCX are handed on to LibreOffice, HTML to poppler's pdftohtml, and the Excel
// format is poppler's pdftotext -layout written as an Excel 2003 XML spreadsheet.
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using Aspose.TeX;
using Aspose.TeX.IO;

namespace Aspose.Pdf
{
    public class TeXLoadOptions { }

    public enum SaveFormat { Html, Excel }

    public class DocSaveOptions
    {
        public enum DocFormat { Doc, DocX }

        public DocFormat Format { get; set; }
    }

    public class Document
    {
        private readonly byte[] pdf;

        /// <summary>
        /// This stub only reads the bytes, so a file that is not a PDF is caught only when a later
        /// Save hands it to a converter. Aspose.PDF parses the document here and throws on an
        /// invalid file.
        /// </summary>
        public Document(string pdfPath)
        {
            pdf = File.ReadAllBytes(pdfPath);
        }

        public Document(string texPath, TeXLoadOptions options)
        {
            string work = Tool.NewFolder();
            try
            {
                TeXOptions texOptions = TeXOptions.ConsoleAppOptions(TeXConfig.ObjectLaTeX);
                texOptions.OutputWorkingDirectory = new OutputFileSystemDirectory(work);
                texOptions.TerminalOut = new OutputMemoryTerminal();
                texOptions.SaveOptions = new Aspose.TeX.Presentation.Pdf.PdfSaveOptions();
                texOptions.JobName = "document";
                if (new TeXJob(texPath, new Aspose.TeX.Presentation.Pdf.PdfDevice(), texOptions).Run() != TeXJobResult.Success)
                    throw new InvalidDataException("LaTeX could not typeset " + texPath);
                pdf = File.ReadAllBytes(Path.Combine(work, "document.pdf"));
            }
            finally
            {
                Directory.Delete(work, true);
            }
        }

        public void Save(string path)
        {
            File.WriteAllBytes(path, pdf);
        }

        public void Save(string path, DocSaveOptions options)
        {
            string extension = options.Format == DocSaveOptions.DocFormat.Doc ? "doc" : "docx";
            Convert(path, (work, input, output) =>
                Tool.Run("soffice", work, "-env:UserInstallation=" + new Uri(Path.Combine(work, "profile")).AbsoluteUri, "--headless",
                    "--infilter=writer_pdf_import", "--convert-to", extension, input));
        }

        public void Save(string path, SaveFormat format)
        {
            Convert(path, (work, input, output) =>
            {
                if (format == SaveFormat.Html)
                {
                    Tool.Run("pdftohtml", work, "-s", "-i", "-noframes", "-q", input, output);
                    return;
                }
                Tool.Run("pdftotext", work, "-layout", "-q", input, "text.txt");
                WriteSpreadsheet(File.ReadAllText(Path.Combine(work, "text.txt")), Path.Combine(work, output));
            });
        }

        /// <summary>Writes the PDF into a folder of its own, where convert makes the output under the name of path, and copies that to path.</summary>
        private void Convert(string path, Action<string, string, string> convert)
        {
            string work = Tool.NewFolder();
            try
            {
                string output = Path.GetFileName(path);
                string input = Path.GetFileNameWithoutExtension(path) + ".pdf";
                Save(Path.Combine(work, input));
                convert(work, input, output);
                File.Copy(Path.Combine(work, output), path, true);
            }
            finally
            {
                Directory.Delete(work, true);
            }
        }

        /// <summary>Excel 2003 XML: a worksheet a page, a row a line, cells split at runs of two or more spaces.</summary>
        private static void WriteSpreadsheet(string text, string path)
        {
            const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
            using (XmlWriter writer = XmlWriter.Create(path, new XmlWriterSettings { Indent = true }))
            {
                writer.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                writer.WriteStartElement("Workbook", ss);
                writer.WriteAttributeString("xmlns", "ss", null, ss);
                string[] pages = text.Split('\f');
                for (int page = 0; page < pages.Length - 1; page++)
                {
                    writer.WriteStartElement("Worksheet", ss);
                    writer.WriteAttributeString("Name", ss, "Page " + (page + 1));
                    writer.WriteStartElement("Table", ss);
                    foreach (string line in pages[page].TrimEnd('\n').Split('\n'))
                    {
                        writer.WriteStartElement("Row", ss);
                        foreach (string cell in Regex.Split(line.Trim(), " {2,}"))
                        {
                            if (cell.Length == 0) continue;
                            writer.WriteStartElement("Cell", ss);
                            writer.WriteStartElement("Data", ss);
                            writer.WriteAttributeString("Type", ss, "String");
                            writer.WriteString(cell);
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }
    }
}
