/*
 * Drives MainWindow the way a user would: each test shows the form, fills lstFiles and txtFolder
 * through controls found by their designer names, clicks btnConvert, then checks the sorted output
 * file names and lblStatus. No test picks a value in cmbFormat, yet the first two tests still
 * expect .pdf files named after each input with _Extracted_Data added.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace TexConverter.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// Searches the whole control tree by Name. A name that matches nothing makes [0] throw,
        /// and a control of another type makes the cast throw, so a renamed designer control fails
        /// the test here.
        /// </summary>
        private static T Find<T>(Form window, string name) where T : Control
        {
            return (T)window.Controls.Find(name, true)[0];
        }

        [Fact]
        public void ConvertTurnsEachListedFileIntoThePickedFormatInTheFolder()
        {
            using (TestFolder folder = new TestFolder())
            using (MainWindow window = new MainWindow())
            {
                // Button.PerformClick raises Click only when the button can be selected, which
                // needs a visible form, so without Show the click would do nothing.
                window.Show();
                Find<ListBox>(window, "lstFiles").Items.AddRange(new object[] { folder.WriteTeX("first"), folder.WriteTeX("second") });
                Find<TextBox>(window, "txtFolder").Text = folder.Output;
                Find<Button>(window, "btnConvert").PerformClick();

                Assert.Equal(new[] { "first_Extracted_Data.pdf", "second_Extracted_Data.pdf" }, folder.OutputFiles());
                Assert.Equal("Conversion done", Find<Label>(window, "lblStatus").Text);
            }
        }

        [Fact]
        public void ConvertSaysHowManyFilesFailed()
        {
            using (TestFolder folder = new TestFolder())
            using (MainWindow window = new MainWindow())
            {
                window.Show();
                // Broken uses an undefined command, which stops pdflatex with an error, so exactly
                // one of the two files is expected to fail.
                Find<ListBox>(window, "lstFiles").Items.AddRange(new object[] { folder.WriteTeX("first"), folder.WriteTeX("broken", TestFolder.Broken) });
                Find<TextBox>(window, "txtFolder").Text = folder.Output;
                Find<Button>(window, "btnConvert").PerformClick();

                Assert.Equal(new[] { "first_Extracted_Data.pdf" }, folder.OutputFiles());
                Assert.Equal("Conversion failed for 1 of 2 files", Find<Label>(window, "lblStatus").Text);
            }
        }

        [Fact]
        public void ConvertWithoutFileOrFolderConvertsNothingAndSaysSo()
        {
            using (TestFolder folder = new TestFolder())
            using (MainWindow window = new MainWindow())
            {
                window.Show();
                // The first click has an empty list and a valid folder; the second has a file and
                // an empty folder. Each message is checked with only its own cause present, and
                // the case where both are missing is not tested.
                Find<TextBox>(window, "txtFolder").Text = folder.Output;
                Find<Button>(window, "btnConvert").PerformClick();
                Assert.Equal("No file to convert", Find<Label>(window, "lblStatus").Text);
                Assert.Empty(folder.OutputFiles());

                Find<ListBox>(window, "lstFiles").Items.Add(folder.WriteTeX("first"));
                Find<TextBox>(window, "txtFolder").Text = string.Empty;
                Find<Button>(window, "btnConvert").PerformClick();
                Assert.Equal("No destination folder", Find<Label>(window, "lblStatus").Text);
            }
        }
    }
}
