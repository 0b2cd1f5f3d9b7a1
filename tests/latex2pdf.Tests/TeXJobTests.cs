/*
 * Calls MainWindow.ReadFolderStructure with saving type 0 (PDF) and types 5 to 8 (JPEG, BMP, PNG,
 * TIFF). The PDF is read back through pdftotext, and each image is checked by its leading bytes
 * and by a blue pixel from the watermark. The last two tests pass LaTeX that fails to typeset and
 * expect a false result.
 */
using System;
using System.Drawing;
using System.IO;
using Xunit;

namespace TexConverter.Tests
{
    /// <summary>The formats that the TeX job makes itself: PDF and the first page as an image.</summary>
    public class TeXJobTests
    {
        [Fact]
        public void PdfHoldsTheDocumentAndTheWatermark()
        {
            using (TestFolder folder = new TestFolder())
            using (MainWindow window = new MainWindow())
            {
                window.ReadFolderStructure(0, 0, folder.Output, folder.WriteTeX("paper"));

                Assert.Equal(new[] { "paper_Extracted_Data.pdf" }, folder.OutputFiles());
                string text = TestFolder.PdfToText(Path.Combine(folder.Output, "paper_Extracted_Data.pdf"));
                Assert.Contains("Quokka", text);
                Assert.Contains("Watermark Sample", text);
            }
        }

        [Theory]
        [InlineData(5, "jpg", "FFD8FF")]
        [InlineData(6, "bmp", "424D")]
        [InlineData(7, "png", "89504E47")]
        [InlineData(8, "tiff", "49492A00")]
        public void ImageIsTheWatermarkedPageInItsFormat(int iSavingType, string extension, string header)
        {
            using (TestFolder folder = new TestFolder())
            using (MainWindow window = new MainWindow())
            {
                window.ReadFolderStructure(0, iSavingType, folder.Output, folder.WriteTeX("paper"));

                string name = "paper_Extracted_Data." + extension;
                Assert.Equal(new[] { name }, folder.OutputFiles());
                byte[] bytes = File.ReadAllBytes(Path.Combine(folder.Output, name));
                // BitConverter.ToString gives hyphen-separated hex, so a PNG starting 89 50 4E 47
                // becomes "89-50-4E-47" and then "89504E47". StartsWith lets the three-byte JPEG
                // header match against four bytes read.
                Assert.StartsWith(header, BitConverter.ToString(bytes, 0, 4).Replace("-", string.Empty));
                // GDI+ keeps the image file locked while the Bitmap lives. Disposing it here,
                // before TestFolder's Dispose, lets the folder be deleted.
                using (Bitmap page = new Bitmap(Path.Combine(folder.Output, name)))
                {
                    Assert.True(HasWatermarkBlue(page), "no watermark at the top of the page");
                }
            }
        }

        /// <summary>0 fails in the PDF case's fallback, 1 in the DOC case after it, 5 at the image case's job result.</summary>
        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(5)]
        public void LaTeXErrorMakesNoOutputAndIsAFailure(int iSavingType)
        {
            using (TestFolder folder = new TestFolder())
            using (MainWindow window = new MainWindow())
            {
                Assert.False(window.ReadFolderStructure(0, iSavingType, folder.Output, folder.WriteTeX("broken", TestFolder.Broken)));

                Assert.Empty(folder.OutputFiles());
            }
        }

        [Fact]
        public void LaTeXErrorIsAFailureWhenAnEarlierPdfIsThere()
        {
            using (TestFolder folder = new TestFolder())
            using (MainWindow window = new MainWindow())
            {
                Assert.True(window.ReadFolderStructure(0, 0, folder.Output, folder.WriteTeX("paper")));
                // WriteTeX overwrites paper.tex with Broken, while paper_Extracted_Data.pdf from
                // the first call is still in the output folder. A false result here shows that
                // success is not judged by the output file existing.
                Assert.False(window.ReadFolderStructure(0, 0, folder.Output, folder.WriteTeX("paper", TestFolder.Broken)));
            }
        }

        /// <summary>The watermark's first line is drawn at (10, 30), in a blue that the black text of the page doesn't have.</summary>
        private static bool HasWatermarkBlue(Bitmap page)
        {
            // Samples every second pixel of a 290 by 50 area, 145 × 25 = 3625 reads. The page must
            // be at least 300 pixels wide and 80 tall, or GetPixel throws. Pure blue (0, 0, 255)
            // gives 255, which passes, while grey (128, 128, 128) gives 0.
            for (int y = 30; y < 80; y += 2)
                for (int x = 10; x < 300; x += 2)
                {
                    Color color = page.GetPixel(x, y);
                    if (color.B - color.R > 40) return true;
                }
            return false;
        }
    }
}
