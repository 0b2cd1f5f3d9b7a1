/*
 * Converts TeX files chosen in the form into PDF, Word, spreadsheet, HTML or raster image files,
 * one file at a time. btnConvert_Click walks the file list and calls ReadFolderStructure for each
 * entry, passing the combo box index as the output format. The PDF-based formats first produce an
 * intermediate PDF, either from an Aspose.TeX job or, if that job fails, from Aspose.Pdf's TeX
 * loader. While the readonly flag field is true, that PDF is stamped through manipulatePdf
 * (iTextSharp), and images are stamped through AddWatermark (System.Drawing). Each stamped copy is
 * written to a fixed name in the temp folder and then copied back over the original output.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Aspose.TeX;
using Aspose.Pdf;
using iTextSharp.text;
using iTextSharp.text.pdf;



namespace TexConverter
{
    public partial class MainWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Read by every branch of ReadFolderStructure and again inside manipulatePdf. Because it
        /// is readonly and initialised to true, the watermark steps always run. If it were false,
        /// manipulatePdf would create no destination file, and each caller would keep its unstamped
        /// output.
        /// </summary>
        private readonly bool c44226aa5355eedfb054fb477f77b7f7c = true; // demo version: every output gets the watermark
        /// <summary>
        /// Holds the watermarked copies under fixed names, one name per extension. A second
        /// conversion to the same format therefore reuses, and first deletes, the same temp file.
        /// </summary>
        private string strWatermarkFolder = Path.GetTempPath(); // folder of the watermarked copy

        /// <summary>
        /// Builds the designer controls, then gives the format combo box a valid starting
        /// selection.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            // If this line were missing, SelectedIndex would stay -1, ReadFolderStructure would
            // fall into its default branch, and it would report success without writing anything.
            cmbFormat.SelectedIndex = 0; // pdf
        }

        /// <summary>
        /// Function shows in the status line the number of the file being converted
        /// </summary>
        /// <param name="iFileNumber">file number, counting from 1</param>
        /// <param name="iUnused">-1</param>
        private void ShowFileNumber(int iFileNumber, int iUnused)
        {
            // The caller passes a one-based number, so the first file shows as "Converting file
            // 1". The second parameter is ignored.
            lblStatus.Text = "Converting file " + iFileNumber;
            // The conversion loop runs synchronously on the UI thread, so without this forced
            // repaint the label would not update until every file had finished.
            lblStatus.Refresh();
        }

        /// <summary>
        /// Function converts the selected TeX file into the chosen output format
        /// </summary>
        /// <param name="num">num</param>
        /// <param name="iSavingType">iSavingType</param>
        /// <param name="folderPath">folder path</param>
        /// <param name="strTreePath">tree path</param>
        /// <returns>true when the file is converted</returns>
        public bool ReadFolderStructure(int num, int iSavingType, string folderPath, string strTreePath) // iSavingType 0 means pdf, 1 means doc, 2 means docx, 3 means excel, 4 means html, 5 means jpeg, 6 means bmp, 7 means png, 8 means tiff
        {

            // Anything that escapes a branch is caught here and turned into a false result, so the
            // caller only has to count failures.
            try
            {
                // num is the zero-based list index, so adding 1 gives the one-based number the
                // status line shows.
                ShowFileNumber(num + 1, -1);

                // Stays empty if the path contains no directory separator, and the output names
                // then start directly with "_Extracted_Data".
                string strFileName = string.Empty; // selected single or group files name
                try
                {
                    int iIndex;
                    // Keeps only the text after the last separator. For example,
                    // "C:\docs\paper.tex" becomes "paper.tex".
                    if ((iIndex = strTreePath.LastIndexOf(Path.DirectorySeparatorChar)) != -1)
                    {
                        strFileName = strTreePath.Substring(iIndex + 1); // selected single or group files name
                    }

                    // Cuts at the last dot, so "paper.tex" becomes "paper" and "paper.v2.tex"
                    // becomes "paper.v2". A name without a dot is kept whole.
                    if ((iIndex = strFileName.LastIndexOf('.')) != -1)
                    {
                        strFileName = strFileName.Substring(0, iIndex); // selected single or group files name
                    }
                }
                catch
                {

                }

                // Cases 0 to 8 follow the same order as the format combo box. Any other value
                // reaches default, and the method returns true without producing a file.
                switch (iSavingType)
                {
                    case 0:
                        {
                            // This path must match what the TeX job writes. The output directory
                            // is folderPath and the job name is the same base name, so the
                            // existence check below can tell whether the job produced its PDF.
                            string strExtractFullPath = folderPath + Path.DirectorySeparatorChar + strFileName + "_Extracted_Data.pdf";

                            try
                            {
                                Aspose.TeX.TeXJobResult res;
                                // Console-style options with the ObjectLaTeX configuration,
                                // redirected so that output files go to the destination folder
                                // instead of the working directory.
                                TeXOptions texOptions = TeXOptions.ConsoleAppOptions(TeXConfig.ObjectLaTeX);
                                texOptions.OutputWorkingDirectory = new Aspose.TeX.IO.OutputFileSystemDirectory(folderPath);
                                // The job name becomes the base name of the generated file, which
                                // ties the job's output to strExtractFullPath.
                                texOptions.JobName = strFileName + "_Extracted_Data";
                                texOptions.SaveOptions = new Aspose.TeX.Presentation.Pdf.PdfSaveOptions();
                                res = new TeXJob(strTreePath, new Aspose.TeX.Presentation.Pdf.PdfDevice(),
                                    texOptions).Run();
                                // Takes the fallback either when the job reports a result other
                                // than Success or when it reports success but no PDF appeared at
                                // the expected path.
                                if (res != Aspose.TeX.TeXJobResult.Success || !System.IO.File.Exists(strExtractFullPath))
                                {
                                    // Second route: Aspose.Pdf reads the TeX source itself through
                                    // TeXLoadOptions and saves the PDF to the same expected path.
                                    Aspose.Pdf.Document doc = new Aspose.Pdf.Document(strTreePath, new Aspose.Pdf.TeXLoadOptions());
                                    // Save the file to disk
                                    doc.Save(strExtractFullPath);
                                }
                                // Stamps only when a PDF actually exists at this point, so a
                                // failed fallback that threw has already left through the catch.
                                if (System.IO.File.Exists(strExtractFullPath) && c44226aa5355eedfb054fb477f77b7f7c)
                                {
                                    string strOutPutFile = strWatermarkFolder;
                                    strOutPutFile = strOutPutFile + Path.DirectorySeparatorChar + "_Watermark" + "_Extracted_Data.pdf";
                                    // Removes a stale copy from an earlier run first.
                                    // manipulatePdf swallows its own errors, so the existence
                                    // check below must only ever see a file from this call.
                                    if (System.IO.File.Exists(strOutPutFile)) System.IO.File.Delete(strOutPutFile);
                                    manipulatePdf(strExtractFullPath, strOutPutFile);
                                    // If stamping failed, the unstamped PDF is left in place and
                                    // the branch still succeeds.
                                    if (System.IO.File.Exists(strOutPutFile))
                                    {
                                        System.IO.File.Delete(strExtractFullPath);
                                        // Overwrite is true, but the original was deleted just
                                        // above anyway. The temp copy stays in the temp folder
                                        // until the next run deletes it.
                                        System.IO.File.Copy(strOutPutFile, strExtractFullPath, true);
                                    }
                                }

                            }
                            catch
                            {
                                // Returns false on any failure in the PDF branch, leaving in the
                                // destination folder whatever PDF was already written.
                                return false;
                            }

                                                               
                            break;
                        }
                    // Builds and stamps the PDF exactly as case 0 does, then converts it to .doc
                    // and removes the PDF, so only the Word file remains.
                    case 1:
                        {
                            string strExtractFullPath = folderPath + Path.DirectorySeparatorChar + strFileName + "_Extracted_Data.pdf";
                            try
                            {
                                Aspose.TeX.TeXJobResult res;
                                TeXOptions texOptions = TeXOptions.ConsoleAppOptions(TeXConfig.ObjectLaTeX);
                                texOptions.OutputWorkingDirectory = new Aspose.TeX.IO.OutputFileSystemDirectory(folderPath);
                                texOptions.JobName = strFileName + "_Extracted_Data";
                                texOptions.SaveOptions = new Aspose.TeX.Presentation.Pdf.PdfSaveOptions();
                                res = new TeXJob(strTreePath, new Aspose.TeX.Presentation.Pdf.PdfDevice(),
                                    texOptions).Run();
                                if (res != Aspose.TeX.TeXJobResult.Success || !System.IO.File.Exists(strExtractFullPath))
                                {
                                    Aspose.Pdf.Document doc = new Aspose.Pdf.Document(strTreePath, new Aspose.Pdf.TeXLoadOptions());
                                    // Save the file to disk
                                    doc.Save(strExtractFullPath);
                                }
                                if (System.IO.File.Exists(strExtractFullPath) && c44226aa5355eedfb054fb477f77b7f7c)
                                {
                                    string strOutPutFile = strWatermarkFolder;
                                    strOutPutFile = strOutPutFile + Path.DirectorySeparatorChar + "_Watermark" + "_Extracted_Data.pdf";
                                    if (System.IO.File.Exists(strOutPutFile)) System.IO.File.Delete(strOutPutFile);
                                    manipulatePdf(strExtractFullPath, strOutPutFile);
                                    if (System.IO.File.Exists(strOutPutFile))
                                    {
                                        System.IO.File.Delete(strExtractFullPath);
                                        System.IO.File.Copy(strOutPutFile, strExtractFullPath, true);
                                    }
                                }

                                // Word output options. The Format property selects between the
                                // binary .doc and the .docx layout.
                                DocSaveOptions saveOptions;

                                saveOptions = new DocSaveOptions();
                                saveOptions.Format = DocSaveOptions.DocFormat.Doc;

                                // Reopens the PDF from disk, so the saved document includes the
                                // watermark applied above.
                                Aspose.Pdf.Document pdfDocument = new Aspose.Pdf.Document(strExtractFullPath);

                                string outputFile = folderPath + Path.DirectorySeparatorChar + strFileName + "_Extracted_Data.doc";

                                // Writes the .doc next to the source-derived name, for example
                                // "paper_Extracted_Data.doc".
                                pdfDocument.Save(outputFile, saveOptions);

                                // The PDF was only an intermediate step for this format, so it is
                                // removed once the Word file is saved.
                                System.IO.File.Delete(strExtractFullPath);
                            }
                            catch
                            {
                                // File.Delete does not throw when the file is absent, so this also
                                // works when the failure happened before any PDF existed. If the
                                // delete itself throws, the outer catch still returns false.
                                System.IO.File.Delete(strExtractFullPath); // the intermediate pdf
                                return false;
                            }

                            break;
                        }
                    // Same steps as case 1. Only the Word format value and the file extension
                    // differ.
                    case 2:
                        {
                            string strExtractFullPath = folderPath + Path.DirectorySeparatorChar + strFileName + "_Extracted_Data.pdf";
                            try
                            {
                                Aspose.TeX.TeXJobResult res;
                                TeXOptions texOptions = TeXOptions.ConsoleAppOptions(TeXConfig.ObjectLaTeX);
                                texOptions.OutputWorkingDirectory = new Aspose.TeX.IO.OutputFileSystemDirectory(folderPath);
                                texOptions.JobName = strFileName + "_Extracted_Data";
                                texOptions.SaveOptions = new Aspose.TeX.Presentation.Pdf.PdfSaveOptions();
                                res = new TeXJob(strTreePath, new Aspose.TeX.Presentation.Pdf.PdfDevice(),
                                    texOptions).Run();
                                if (res != Aspose.TeX.TeXJobResult.Success || !System.IO.File.Exists(strExtractFullPath))
                                {
                                    Aspose.Pdf.Document doc = new Aspose.Pdf.Document(strTreePath, new Aspose.Pdf.TeXLoadOptions());
                                    // Save the file to disk
                                    doc.Save(strExtractFullPath);
                                }
                                if (System.IO.File.Exists(strExtractFullPath) && c44226aa5355eedfb054fb477f77b7f7c)
                                {
                                    string strOutPutFile = strWatermarkFolder;
                                    strOutPutFile = strOutPutFile + Path.DirectorySeparatorChar + "_Watermark" + "_Extracted_Data.pdf";
                                    if (System.IO.File.Exists(strOutPutFile)) System.IO.File.Delete(strOutPutFile);
                                    manipulatePdf(strExtractFullPath, strOutPutFile);
                                    if (System.IO.File.Exists(strOutPutFile))
                                    {
                                        System.IO.File.Delete(strExtractFullPath);
                                        System.IO.File.Copy(strOutPutFile, strExtractFullPath, true);
                                    }
                                }

                                DocSaveOptions saveOptions;

                                saveOptions = new DocSaveOptions();
                                // DocX selects the Office Open XML variant of the Word output.
                                saveOptions.Format = DocSaveOptions.DocFormat.DocX;

                                Aspose.Pdf.Document pdfDocument = new Aspose.Pdf.Document(strExtractFullPath);

                                string outputFile = folderPath + Path.DirectorySeparatorChar + strFileName + "_Extracted_Data.docx";

                                pdfDocument.Save(outputFile, saveOptions);

                                System.IO.File.Delete(strExtractFullPath);
                            }
                            catch
                            {
                                System.IO.File.Delete(strExtractFullPath); // the intermediate pdf
                                return false;
                            }

                            break;
                        }
                    // Same PDF steps as case 1, followed by a spreadsheet export through
                    // Aspose.Pdf.
                    case 3:
                        {
                            string strExtractFullPath = folderPath + Path.DirectorySeparatorChar + strFileName + "_Extracted_Data.pdf";
                            try
                            {
                                Aspose.TeX.TeXJobResult res;
                                TeXOptions texOptions = TeXOptions.ConsoleAppOptions(TeXConfig.ObjectLaTeX);
                                texOptions.OutputWorkingDirectory = new Aspose.TeX.IO.OutputFileSystemDirectory(folderPath);
                                texOptions.JobName = strFileName + "_Extracted_Data";
                                texOptions.SaveOptions = new Aspose.TeX.Presentation.Pdf.PdfSaveOptions();
                                res = new TeXJob(strTreePath, new Aspose.TeX.Presentation.Pdf.PdfDevice(),
                                    texOptions).Run();
                                if (res != Aspose.TeX.TeXJobResult.Success || !System.IO.File.Exists(strExtractFullPath))
                                {
                                    Aspose.Pdf.Document doc = new Aspose.Pdf.Document(strTreePath, new Aspose.Pdf.TeXLoadOptions());
                                    // Save the file to disk
                                    doc.Save(strExtractFullPath);
                                }
                                if (System.IO.File.Exists(strExtractFullPath) && c44226aa5355eedfb054fb477f77b7f7c)
                                {
                                    string strOutPutFile = strWatermarkFolder;
                                    strOutPutFile = strOutPutFile + Path.DirectorySeparatorChar + "_Watermark" + "_Extracted_Data.pdf";
                                    if (System.IO.File.Exists(strOutPutFile)) System.IO.File.Delete(strOutPutFile);
                                    manipulatePdf(strExtractFullPath, strOutPutFile);
                                    if (System.IO.File.Exists(strOutPutFile))
                                    {
                                        System.IO.File.Delete(strExtractFullPath);
                                        System.IO.File.Copy(strOutPutFile, strExtractFullPath, true);
                                    }
                                }

                                Aspose.Pdf.Document pdfDocument = new Aspose.Pdf.Document(strExtractFullPath);

                                string outputFile = folderPath + Path.DirectorySeparatorChar + strFileName + "_Extracted_Data.xml";

                                // Saves with SaveFormat.Excel under the ".xml" name built above.
                                // The extension comes from outputFile, not from the format.
                                pdfDocument.Save(outputFile, Aspose.Pdf.SaveFormat.Excel);

                                System.IO.File.Delete(strExtractFullPath);
                            }
                            catch
                            {
                                System.IO.File.Delete(strExtractFullPath); // the intermediate pdf
                                return false;
                            }

                            break;
                        }
                    // Same PDF steps as case 1, followed by an HTML export through Aspose.Pdf.
                    case 4:
                        {
                            string strExtractFullPath = folderPath + Path.DirectorySeparatorChar + strFileName + "_Extracted_Data.pdf";
                            try
                            {
                                Aspose.TeX.TeXJobResult res;
                                TeXOptions texOptions = TeXOptions.ConsoleAppOptions(TeXConfig.ObjectLaTeX);
                                texOptions.OutputWorkingDirectory = new Aspose.TeX.IO.OutputFileSystemDirectory(folderPath);
                                texOptions.JobName = strFileName + "_Extracted_Data";
                                texOptions.SaveOptions = new Aspose.TeX.Presentation.Pdf.PdfSaveOptions();
                                res = new TeXJob(strTreePath, new Aspose.TeX.Presentation.Pdf.PdfDevice(),
                                    texOptions).Run();
                                if (res != Aspose.TeX.TeXJobResult.Success || !System.IO.File.Exists(strExtractFullPath))
                                {
                                    Aspose.Pdf.Document doc = new Aspose.Pdf.Document(strTreePath, new Aspose.Pdf.TeXLoadOptions());
                                    // Save the file to disk
                                    doc.Save(strExtractFullPath);
                                }
                                if (System.IO.File.Exists(strExtractFullPath) && c44226aa5355eedfb054fb477f77b7f7c)
                                {
                                    string strOutPutFile = strWatermarkFolder;
                                    strOutPutFile = strOutPutFile + Path.DirectorySeparatorChar + "_Watermark" + "_Extracted_Data.pdf";
                                    if (System.IO.File.Exists(strOutPutFile)) System.IO.File.Delete(strOutPutFile);
                                    manipulatePdf(strExtractFullPath, strOutPutFile);
                                    if (System.IO.File.Exists(strOutPutFile))
                                    {
                                        System.IO.File.Delete(strExtractFullPath);
                                        System.IO.File.Copy(strOutPutFile, strExtractFullPath, true);
                                    }
                                }

                                Aspose.Pdf.Document pdfDocument = new Aspose.Pdf.Document(strExtractFullPath);

                                string outputFile = folderPath + Path.DirectorySeparatorChar + strFileName + "_Extracted_Data.html";

                                // Aspose.Pdf writes the HTML to the given path. Any extra
                                // resources it creates are not removed by the cleanup below, which
                                // deletes only the PDF.
                                pdfDocument.Save(outputFile, Aspose.Pdf.SaveFormat.Html);

                                System.IO.File.Delete(strExtractFullPath);
                            }
                            catch
                            {
                                System.IO.File.Delete(strExtractFullPath); // the intermediate pdf
                                return false;
                            }

                            break;
                        }
                    // Image branches render the TeX source straight to a raster file, with no
                    // intermediate PDF and no Aspose.Pdf fallback.
                    case 5:
                        {
                            // The watermark step below runs only if a file exists at exactly this
                            // path after rendering.
                            string strExtractFullPath = folderPath + Path.DirectorySeparatorChar + strFileName + "_Extracted_Data.jpg";

                            try
                            {
                                Aspose.TeX.TeXJobResult res;
                                TeXOptions texOptions = TeXOptions.ConsoleAppOptions(TeXConfig.ObjectLaTeX);
                                texOptions.OutputWorkingDirectory = new Aspose.TeX.IO.OutputFileSystemDirectory(folderPath);
                                texOptions.JobName = strFileName + "_Extracted_Data";
                                texOptions.TerminalOut = new Aspose.TeX.IO.OutputMemoryTerminal();
                                texOptions.SaveOptions = new Aspose.TeX.Presentation.Image.JpegSaveOptions();
                                // ImageDevice paired with JpegSaveOptions makes the job write JPEG
                                // output into folderPath under the job name.
                                res = new TeXJob(strTreePath, new Aspose.TeX.Presentation.Image.ImageDevice(true),
                                    texOptions).Run();
                                // A failed render ends the method with false directly. Nothing
                                // else is written, so there is nothing to clean up.
                                if (res != Aspose.TeX.TeXJobResult.Success) return false;

                                if (System.IO.File.Exists(strExtractFullPath) && c44226aa5355eedfb054fb477f77b7f7c)
                                {
                                    string strOutPutFile = strWatermarkFolder;
                                    strOutPutFile = strOutPutFile + Path.DirectorySeparatorChar + "_Watermark" + "_Extracted_Data.jpg";
                                    if (System.IO.File.Exists(strOutPutFile)) System.IO.File.Delete(strOutPutFile);
                                    // The last argument 0 selects JPEG encoding in AddWatermark's
                                    // switch, so the stamped copy keeps the same format as the
                                    // original.
                                    AddWatermark(strExtractFullPath, "Watermark Sample", strOutPutFile, 0);
                                    if (System.IO.File.Exists(strOutPutFile))
                                    {
                                        System.IO.File.Delete(strExtractFullPath);
                                        System.IO.File.Copy(strOutPutFile, strExtractFullPath, true);
                                    }
                                }

                            }
                            catch
                            {
                                return false;
                            }


                            break;
                        }
                    // Bitmap variant of case 5. The save options and the AddWatermark index (1)
                    // differ.
                    case 6:
                        {
                            string strExtractFullPath = folderPath + Path.DirectorySeparatorChar + strFileName + "_Extracted_Data.bmp";

                            try
                            {
                                Aspose.TeX.TeXJobResult res;
                                TeXOptions texOptions = TeXOptions.ConsoleAppOptions(TeXConfig.ObjectLaTeX);
                                texOptions.OutputWorkingDirectory = new Aspose.TeX.IO.OutputFileSystemDirectory(folderPath);
                                texOptions.JobName = strFileName + "_Extracted_Data";
                                texOptions.TerminalOut = new Aspose.TeX.IO.OutputMemoryTerminal(); // to convert without showing messages on the console line
                                texOptions.SaveOptions = new Aspose.TeX.Presentation.Image.BmpSaveOptions();
                                res = new TeXJob(strTreePath, new Aspose.TeX.Presentation.Image.ImageDevice(true),
                                    texOptions).Run();
                                if (res != Aspose.TeX.TeXJobResult.Success) return false;

                                if (System.IO.File.Exists(strExtractFullPath) && c44226aa5355eedfb054fb477f77b7f7c)
                                {
                                    string strOutPutFile = strWatermarkFolder;
                                    strOutPutFile = strOutPutFile + Path.DirectorySeparatorChar + "_Watermark" + "_Extracted_Data.bmp";
                                    if (System.IO.File.Exists(strOutPutFile)) System.IO.File.Delete(strOutPutFile);
                                    // Index 1 makes AddWatermark save the stamped copy as BMP.
                                    AddWatermark(strExtractFullPath, "Watermark Sample", strOutPutFile, 1);
                                    if (System.IO.File.Exists(strOutPutFile))
                                    {
                                        System.IO.File.Delete(strExtractFullPath);
                                        System.IO.File.Copy(strOutPutFile, strExtractFullPath, true);
                                    }
                                }

                            }
                            catch
                            {
                                return false;
                            }

                            break;
                        }
                    // PNG variant of case 5, with AddWatermark index 2.
                    case 7:
                        {
                            string strExtractFullPath = folderPath + Path.DirectorySeparatorChar + strFileName + "_Extracted_Data.png";

                            try
                            {
                                Aspose.TeX.TeXJobResult res;
                                TeXOptions texOptions = TeXOptions.ConsoleAppOptions(TeXConfig.ObjectLaTeX);
                                texOptions.OutputWorkingDirectory = new Aspose.TeX.IO.OutputFileSystemDirectory(folderPath);
                                texOptions.JobName = strFileName + "_Extracted_Data";
                                texOptions.TerminalOut = new Aspose.TeX.IO.OutputMemoryTerminal(); // to convert without showing messages on the console line
                                texOptions.SaveOptions = new Aspose.TeX.Presentation.Image.PngSaveOptions();
                                res = new TeXJob(strTreePath, new Aspose.TeX.Presentation.Image.ImageDevice(true),
                                    texOptions).Run();
                                if (res != Aspose.TeX.TeXJobResult.Success) return false;

                                if (System.IO.File.Exists(strExtractFullPath) && c44226aa5355eedfb054fb477f77b7f7c)
                                {
                                    string strOutPutFile = strWatermarkFolder;
                                    strOutPutFile = strOutPutFile + Path.DirectorySeparatorChar + "_Watermark" + "_Extracted_Data.png";
                                    if (System.IO.File.Exists(strOutPutFile)) System.IO.File.Delete(strOutPutFile);
                                    // Index 2 makes AddWatermark save the stamped copy as PNG.
                                    AddWatermark(strExtractFullPath, "Watermark Sample", strOutPutFile, 2);
                                    if (System.IO.File.Exists(strOutPutFile))
                                    {
                                        System.IO.File.Delete(strExtractFullPath);
                                        System.IO.File.Copy(strOutPutFile, strExtractFullPath, true);
                                    }
                                }

                            }
                            catch
                            {
                                return false;
                            }

                            break;
                        }
                    // TIFF variant of case 5, with AddWatermark index 3.
                    case 8:
                        {
                            string strExtractFullPath = folderPath + Path.DirectorySeparatorChar + strFileName + "_Extracted_Data.tiff";

                            try
                            {
                                Aspose.TeX.TeXJobResult res;
                                TeXOptions texOptions = TeXOptions.ConsoleAppOptions(TeXConfig.ObjectLaTeX);
                                texOptions.OutputWorkingDirectory = new Aspose.TeX.IO.OutputFileSystemDirectory(folderPath);
                                texOptions.JobName = strFileName + "_Extracted_Data";
                                texOptions.TerminalOut = new Aspose.TeX.IO.OutputMemoryTerminal(); // to convert without showing messages on the console line
                                texOptions.SaveOptions = new Aspose.TeX.Presentation.Image.TiffSaveOptions();
                                res = new TeXJob(strTreePath, new Aspose.TeX.Presentation.Image.ImageDevice(true),
                                    texOptions).Run();
                                if (res != Aspose.TeX.TeXJobResult.Success) return false;

                                if (System.IO.File.Exists(strExtractFullPath) && c44226aa5355eedfb054fb477f77b7f7c)
                                {
                                    string strOutPutFile = strWatermarkFolder;
                                    strOutPutFile = strOutPutFile + Path.DirectorySeparatorChar + "_Watermark" + "_Extracted_Data.tiff";
                                    if (System.IO.File.Exists(strOutPutFile)) System.IO.File.Delete(strOutPutFile);
                                    // Index 3 makes AddWatermark save the stamped copy as TIFF.
                                    AddWatermark(strExtractFullPath, "Watermark Sample", strOutPutFile, 3);
                                    if (System.IO.File.Exists(strOutPutFile))
                                    {
                                        System.IO.File.Delete(strExtractFullPath);
                                        System.IO.File.Copy(strOutPutFile, strExtractFullPath, true);
                                    }
                                }
                            }
                            catch
                            {
                                return false;
                            }
                            break;
                        }

                    default:
                        break;
                }
             }
            catch (System.Exception e) //exceptions.
            {
                // Both catch clauses give the same result. The second one also covers thrown
                // objects that are not System.Exception.
                return false;
            }
            catch
            { return false; }
            // Also reached by the default branch, so an unknown format index counts as success.
            return true;

        }
        //End of ReadFolderStructure function

        /// <summary>
        /// Function allows to manipulate pdf 
        /// </summary>
        /// <param name="src">source directory path of file</param>
        /// <param name="dest">destination directory path of file</param>
        public void manipulatePdf(String src, String dest)
        {
            // All failures are swallowed, including a missing or unreadable source. Callers detect
            // success only by checking whether dest exists afterwards.
            try
            {
                PdfReader reader = new PdfReader(src);
                // iText numbers pages from 1, so the loop below runs from 1 to n inclusive.
                int n = reader.NumberOfPages;
                if (c44226aa5355eedfb054fb477f77b7f7c)
                {
                    // FileMode.Create creates or truncates dest. The stamped document is completed
                    // when stamper.Close runs, and if the flag is false, dest is never created at
                    // all.
                    PdfStamper stamper = new PdfStamper(reader, new FileStream(dest, FileMode.Create));

                    iTextSharp.text.Rectangle pagesize;

                    // Watermark for all PDF Pages
                    for (int pageNumber = 1; pageNumber <= n; pageNumber++)
                    {
                        PdfContentByte under = stamper.GetUnderContent(pageNumber);
                        // A 40-point Times Roman font, built on every pass for use in the phrase
                        // below.
                        iTextSharp.text.Font FONT = new iTextSharp.text.Font(iTextSharp.text.Font.TIMES_ROMAN, 40);


                        // Unlike plain GetPageSize, this size swaps width and height on pages
                        // rotated by 90 or 270 degrees, so the centre matches the page as
                        // displayed. For example, a 595 by 842 page gives a centre at (297.5,
                        // 421).
                        pagesize = reader.GetPageSizeWithRotation(pageNumber);

                        // The over-content layer draws on top of the existing page, so the text
                        // stays visible above images.
                        PdfContentByte over = stamper.GetOverContent(pageNumber);

                        Phrase p = new Phrase("Watermark Sample", FONT);


                        // Saving the state here and restoring it after the text keeps the opacity
                        // and colour changes from affecting later drawing on this layer.
                        over.SaveState();
                        // set transparency
                        PdfGState state = new PdfGState();
                        // Fill opacity 0.8 lets the page show slightly through the blue text.
                        state.FillOpacity = 0.8f;
                        over.SetGState(state);

                        over.SetColorFill(BaseColor.Blue);
                        // Centre alignment at half the width and height puts the middle of the
                        // phrase at the page centre. The final 0 means the text is not rotated.
                        ColumnText.ShowTextAligned(over, Element.ALIGN_CENTER,
                            p, pagesize.Width / 2, pagesize.Height / 2, 0);
                        over.RestoreState();

                        // A second layer beneath the page content, set up with Helvetica at 40
                        // points, opacity 0.4 and a 45-degree text call at the same centre point.
                        // Text placed in this layer is covered by anything opaque on the page.
                        PdfContentByte under1 = stamper.GetUnderContent(pageNumber);
                        under1.SetFontAndSize(BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.WINANSI, false), 40);
                        PdfGState state1 = new PdfGState();
                        state1.FillOpacity = 0.4f;
                        under1.SetGState(state1);
                        under1.SetColorFill(BaseColor.Blue);
                        under1.BeginText();
                        under1.ShowTextAligned(Element.ALIGN_CENTER, "", pagesize.Width / 2, pagesize.Height / 2, 45f);
                        under1.EndText();
                    }

                    //close the stamper          
                    stamper.Close();
                }
                // close the reader   
                reader.Close();
            }
            catch(Exception e)
            { }
        }

        // This permits to add watermark on images using different types
        public void AddWatermark(string fs, string watermarkText, string outputFile, int iImageType)
        {
            // Like manipulatePdf, any failure is silent, and the caller judges success by whether
            // outputFile exists.
            try
            {
                // Image.FromFile keeps the source file locked until the image is disposed. The
                // Dispose at the end releases it before the caller deletes and replaces that file.
                System.Drawing.Image image = System.Drawing.Image.FromFile(fs);
                System.Drawing.Font font = new System.Drawing.Font("Tahoma", 40, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);

                // The first argument is alpha, here 100 out of 255, which makes the text
                // semi-transparent.
                System.Drawing.Color color = System.Drawing.Color.FromArgb(100, 69, 39, 239);

                System.Drawing.Point watermarkLocation = new System.Drawing.Point(10, 30);
                // The second copy starts 20 pixels in and halfway down the image. For example, an
                // image 600 pixels high gets its second line at y = 300.
                System.Drawing.Point watermarkLocation1 = new System.Drawing.Point(20, image.Height / 2);
                System.Drawing.SolidBrush semiTransBrush = new System.Drawing.SolidBrush(color);

                System.Drawing.Graphics graphics = null;

                try
                {
                    // Graphics.FromImage throws for images with an indexed pixel format, which is
                    // why the catch below redraws onto a new bitmap.
                    graphics = System.Drawing.Graphics.FromImage(image);
                }
                catch
                {
                    //store the original image
                    System.Drawing.Image originalImage = image;
                    // A new Bitmap uses a 32-bit ARGB format that Graphics can draw on. The old
                    // image is copied onto it pixel for pixel and then disposed, which releases
                    // the source file.
                    image = new System.Drawing.Bitmap(image.Width, image.Height);

                    //use raster
                    graphics = System.Drawing.Graphics.FromImage(image);

                    //copy the original image
                    graphics.DrawImage(originalImage, new System.Drawing.Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, System.Drawing.GraphicsUnit.Pixel);

                    //dispose it
                    originalImage.Dispose();
                }

                // The same text is drawn twice: once near the top-left corner and once at
                // mid-height.
                graphics.DrawString(watermarkText, font, semiTransBrush, watermarkLocation);
                graphics.DrawString(watermarkText, font, semiTransBrush, watermarkLocation1);
                // Disposing the Graphics before saving ensures its drawing has been applied to the
                // image.
                graphics.Dispose();


                // The index comes from ReadFolderStructure's image branches: 0 is JPEG, 1 BMP, 2
                // PNG and 3 TIFF.
                switch (iImageType)
                {
                    case 0:
                        {
                                         image.Save(outputFile, System.Drawing.Imaging.ImageFormat.Jpeg);
                            break;
                        }
                    case 1:
                        {

                            image.Save(outputFile, System.Drawing.Imaging.ImageFormat.Bmp);
                            break;
                        }
                    case 2:
                        {

                            image.Save(outputFile, System.Drawing.Imaging.ImageFormat.Png);
                            break;
                        }
                    case 3:
                        {
                            image.Save(outputFile, System.Drawing.Imaging.ImageFormat.Tiff);
                            break;
                        }

                    // Any other index saves nothing. The caller then finds no outputFile and keeps
                    // the unstamped image.
                    default:
                        break;
                }



                // Releases the image and, through it, any lock still held on the source file.
                image.Dispose();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Adds one or more TeX sources to the conversion list.
        /// </summary>
        private void btnAddFiles_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Multiselect = true;
                openFileDialog.Filter = "TeX files (*.tex;*.ltx)|*.tex;*.ltx";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // AddRange appends to the existing entries without checking for duplicates. A
                    // file added twice is converted twice, and the second run writes over the same
                    // output names.
                    lstFiles.Items.AddRange(openFileDialog.FileNames);
                }
            }
        }

        /// <summary>
        /// Lets the user pick the destination folder, which btnConvert_Click passes to
        /// ReadFolderStructure as folderPath.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    txtFolder.Text = folderBrowserDialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Checks that there is input and a destination, then converts every listed file in order
        /// and reports how many failed.
        /// </summary>
        private void btnConvert_Click(object sender, EventArgs e)
        {
            // With nothing listed, it stops before touching the format or the folder.
            if (lstFiles.Items.Count == 0)
            {
                lblStatus.Text = "No file to convert";
                return;
            }
            // Only an empty string is rejected here. Whether the folder actually exists is not
            // checked before conversion.
            if (txtFolder.Text == string.Empty)
            {
                lblStatus.Text = "No destination folder";
                return;
            }

            // Counts files for which ReadFolderStructure returned false. One failed file does not
            // stop the remaining ones.
            int iFailed = 0;
            for (int i = 0; i < lstFiles.Items.Count; i++)
            {
                // The combo box index is passed straight through as iSavingType, so the order of
                // the combo items must match cases 0 to 8.
                if (!ReadFolderStructure(i, cmbFormat.SelectedIndex, txtFolder.Text, lstFiles.Items[i].ToString())) iFailed++;
            }
            // For example, with 5 files and 2 failures, the label reads "Conversion failed for 2
            // of 5 files".
            lblStatus.Text = iFailed == 0 ? "Conversion done" : "Conversion failed for " + iFailed + " of " + lstFiles.Items.Count + " files";
        }


    }
}
