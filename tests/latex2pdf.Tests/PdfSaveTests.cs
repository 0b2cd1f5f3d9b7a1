/*
 * Calls MainWindow.ReadFolderStructure directly with saving types 1 to 4, which follow the order
 * of cmbFormat's items (DOC, DOCX, Excel, HTML). Each test checks that the output folder holds
 * only the converted file, with no PDF left behind, and that the file holds the word from
 * TestFolder.Document.
 */
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml;
using Xunit;

namespace TexConverter.Tests
{
    /// <summary>The formats made from the typeset PDF: DOC, DOCX, Excel and HTML.</summary>
    public class PdfSaveTests
    {
        [Theory]
        [InlineData(1, "doc")]
        [InlineData(2, "docx")]
        [InlineData(3, "xml")]
        [InlineData(4, "html")]
        public void DocumentTextReachesTheFormatAndThePdfIsGone(int iSavingType, string extension)
        {
            using (TestFolder folder = new TestFolder())
            using (MainWindow window = new MainWindow())
            {
                // The Excel case is expected under the extension xml, since it is an XML
                // spreadsheet rather than an .xlsx file.
                window.ReadFolderStructure(0, iSavingType, folder.Output, folder.WriteTeX("paper"));

                string name = "paper_Extracted_Data." + extension;
                Assert.Equal(new[] { name }, folder.OutputFiles());
                Assert.Contains("Quokka", ReadText(Path.Combine(folder.Output, name), extension));
            }
        }

        /// <summary>The text that each format holds, after checking that the file is of that format.</summary>
        private static string ReadText(string path, string extension)
        {
            switch (extension)
            {
                case "doc":
                    byte[] bytes = File.ReadAllBytes(path);
                    // These four bytes are the signature of the compound file format that a binary
                    // .doc uses, so any other kind of file fails before its text is read.
                    Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, new[] { bytes[0], bytes[1], bytes[2], bytes[3] });
                    // UTF-16 text decodes only from its own byte parity. Decoding from offset 0
                    // and again from offset 1, then joining the two results, finds the word
                    // whichever parity it starts at.
                    return Encoding.Unicode.GetString(bytes) + Encoding.Unicode.GetString(bytes, 1, bytes.Length - 1);
                case "docx":
                    using (ZipArchive zip = new ZipArchive(File.OpenRead(path)))
                    using (StreamReader reader = new StreamReader(zip.GetEntry("word/document.xml").Open()))
                        return reader.ReadToEnd();
                case "xml":
                    XmlDocument workbook = new XmlDocument();
                    workbook.Load(path);
                    Assert.Equal("Workbook", workbook.DocumentElement.LocalName);
                    StringBuilder cells = new StringBuilder();
                    // Collects every Data element in the spreadsheet namespace, one per line,
                    // which is where the Aspose.Pdf stub's WriteSpreadsheet puts each cell.
                    foreach (XmlNode data in workbook.GetElementsByTagName("Data", "urn:schemas-microsoft-com:office:spreadsheet"))
                        cells.AppendLine(data.InnerText);
                    return cells.ToString();
                default:
                    string html = File.ReadAllText(path);
                    Assert.StartsWith("<!DOCTYPE html>", html);
                    return html;
            }
        }
    }
}
