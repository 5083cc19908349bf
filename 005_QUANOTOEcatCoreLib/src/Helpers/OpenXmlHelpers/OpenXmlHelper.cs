/*
 * Builds the spec document and converts it to HTML as soon as an instance is constructed. The
 * constructor prepares a fixed folder under the user's temp path and deletes any previous
 * spec.docx and spec.html. It then lets OpenXmlFormatHelper write a new spec.docx there and
 * converts that file into spec.html in the same folder with the PowerTools WmlToHtmlConverter.
 * Images found during conversion are written to a spec_files folder beside the HTML and referenced
 * by relative paths. Folder-creation and conversion errors are logged through Serilog rather than
 * rethrown.
 */
using QUANOTO.Ecat.CoreLib.Models;
using DocumentFormat.OpenXml.Packaging;
using OpenXmlPowerTools;
using Serilog;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using DocsHelpers = QUANOTO.Ecat.CoreLib.Helpers.OpenXmlHelpers;

namespace QUANOTO.Ecat.CoreLib.Helpers.OpenXmlHelpers
{
    public class OpenXmlHelper
    {
        private string _tempDOCxDirectory;
        private readonly List<Spec> _specs;

        /// <summary>
        /// Set by CreateTempDir during construction; ConvertToHTML reads it to find spec.docx.
        /// </summary>
        public string TempDOCxDirectory { get => _tempDOCxDirectory; set => _tempDOCxDirectory = value; }
        /// <summary>
        /// True when OpenXmlFormatHelper had no specs to write; conversion still runs and finds no
        /// file.
        /// </summary>
        public bool Cancelled { get; private set; }
        public OpenXmlHelper(List<Spec> specs)
        {
            _specs = specs;
            Cancelled = false;
            // Order matters: BuildDocument sets TempDOCxDirectory and writes spec.docx, and
            // ConvertToHTML depends on both.
            BuildDocument();
            ConvertToHTML();
        }


        /// <summary>
        /// Create the word document
        /// </summary>
        private void BuildDocument()
        {
            CreateTempDir();

            FormattedText();
        }

        /// <summary>
        /// Creates the temp directory
        /// </summary>
        private void CreateTempDir()
        {
            TempDOCxDirectory = Path.Combine(Path.GetTempPath(), "ECAT", "SpecDocuments");

            // Creation errors are logged and swallowed, and the build goes on with the same path.
            if (!Directory.Exists(TempDOCxDirectory))
            {
                try
                {
                    _ = Directory.CreateDirectory(TempDOCxDirectory);
                }
                catch (Exception ex)
                {
                    Log.Logger.Error(ex, "[OpenXmlHelper].CreateTempDir");
                }
            }
            else
            {
                //remove old file.
                File.Delete(Path.Combine(TempDOCxDirectory, "spec.docx"));
                // Deleting the previous outputs keeps a stale spec.html from surviving a run that
                // writes nothing; File.Delete does not throw when the file is absent.
                File.Delete(Path.Combine(TempDOCxDirectory, "spec.html"));
            }
        }

        /// <summary>
        /// Format the text into a word document.
        /// </summary>
        private void FormattedText()
        {
            // The format helper only stores the list here; the document is written by
            // CreateDocument, which sets its Cancelled flag when the list is empty.
            OpenXmlFormatHelper formatHelper = new(_specs);

            if (!formatHelper.Cancelled)
            {
                formatHelper.CreateDocument();
                Cancelled = formatHelper.Cancelled;
            }
            else
            {
                Cancelled = true;
            }
        }

        /// <summary>
        /// Converts the docx document into an html file;
        /// </summary>
        private void ConvertToHTML()
        {
            string wordDocumentPath = Path.Combine(TempDOCxDirectory, "spec.docx");
            string htmlDocPath = TempDOCxDirectory;
            try
            {
                // Only OpenXmlPackageException is caught here, logged when spec.docx cannot be
                // opened as a package.
                ConvertToHtml(wordDocumentPath, htmlDocPath);
            }
            catch (OpenXmlPackageException e)
            {
                Log.Logger.Error(e, "[OpenXmlHelper].ConvertToHTML");
            }

        }

        /// <summary>
        /// Convert the .docx file into an html file.
        /// </summary>
        /// <param name="file">The word document being converted.</param>
        /// <param name="outputDirectory">The directory where the files will be created.</param>
        public static void ConvertToHtml(string file, string outputDirectory)
        {
            FileInfo fileInfo = new(file);

            // A missing input file is not an error; the method returns without output.
            if (fileInfo.Exists)
            {
                Console.WriteLine(fileInfo.Name);
                byte[] byteArray = File.ReadAllBytes(fileInfo.FullName);
                using MemoryStream memoryStream = new();
                memoryStream.Write(byteArray, 0, byteArray.Length);
                using (WordprocessingDocument wDoc = WordprocessingDocument.Open(memoryStream, true))
                {
                    // The output name is the input name with .docx replaced by .html, so spec.docx
                    // becomes spec.html; without an output directory it resolves against the
                    // current directory.
                    FileInfo destFileInfo = new(fileInfo.Name.Replace(".docx", ".html"));
                    if (outputDirectory != null && outputDirectory != string.Empty)
                    {
                        DirectoryInfo di = new(outputDirectory);
                        if (!di.Exists)
                        {
                            // An absent output directory throws, and since this is outside the
                            // inner try the exception leaves this method.
                            throw new OpenXmlPowerToolsException("Output directory does not exist");
                        }

                        destFileInfo = new FileInfo(Path.Combine(di.FullName, destFileInfo.Name));
                    }

                    // Strips the five characters of ".html" and appends "_files", so a path ending
                    // in spec.html gives one ending in spec_files.
                    string imageDirectoryName = destFileInfo.FullName.Substring(0, destFileInfo.FullName.Length - 5) + "_files";
                    int imageCounter = 0;

                    string? pageTitle = fileInfo.FullName;

                    if (wDoc.CoreFilePropertiesPart != null)
                    {
                        // Uses the Dublin Core title from the core properties when present,
                        // otherwise the input file's full path.
                        pageTitle = (string?)wDoc.CoreFilePropertiesPart.GetXDocument().Descendants(DC.title).FirstOrDefault() ?? fileInfo.FullName;
                    }

                    WmlToHtmlConverterSettings settings = new()
                    {
                        AdditionalCss = "body { margin: 1cm auto; max-width: 20cm; padding: 0; }",
                        PageTitle = pageTitle,
                        FabricateCssClasses = true,
                        CssClassPrefix = "pt-",
                        RestrictToSupportedLanguages = false,
                        RestrictToSupportedNumberingFormats = false,
                        ImageHandler = imageInfo =>
                        {
                            // Called once per image; the folder is created lazily, so none appears
                            // when the document has no images.
                            DirectoryInfo localDirInfo = new(imageDirectoryName);
                            if (!localDirInfo.Exists)
                            {
                                localDirInfo.Create();
                            }

                            // The counter is captured from the enclosing method, so images are
                            // numbered image1, image2 and so on within one conversion.
                            ++imageCounter;
                            // The subtype after the slash in the content type picks the saved
                            // format, so image/jpeg gives jpeg; TIFF is saved as GIF and x-wmf as
                            // wmf.
                            string extension = imageInfo.ContentType.Split('/')[1].ToLower();
                            ImageFormat imageFormat = null;
                            if (extension == "png")
                            {
                                // Convert png to png.
                                imageFormat = ImageFormat.Png;
                            }
                            else if (extension == "gif")
                            {
                                // Convert gif to gif.
                                imageFormat = ImageFormat.Gif;
                            }
                            else if (extension == "bmp")
                            {
                                // Convert bmp to bmp
                                imageFormat = ImageFormat.Bmp;
                            }
                            else if (extension == "jpeg")
                            {
                                // Convert jpeg to jpeg.
                                imageFormat = ImageFormat.Jpeg;
                            }
                            else if (extension == "tiff")
                            {
                                // Convert tiff to gif.
                                extension = "gif";
                                imageFormat = ImageFormat.Gif;
                            }
                            else if (extension == "x-wmf")
                            {
                                // Convert wmf to wmf.
                                extension = "wmf";
                                imageFormat = ImageFormat.Wmf;
                            }

                            if (imageFormat == null)
                            {
                                // Any other image type, and any save error below, makes the
                                // handler return null instead of an img element.
                                return null;
                            }

                            string imageFileName = imageDirectoryName + "/image" + imageCounter.ToString() + "." + extension;

                            try
                            {
                                imageInfo.Bitmap.Save(imageFileName, imageFormat);
                            }
                            catch (System.Runtime.InteropServices.ExternalException)
                            {
                                return null;
                            }

                            // The src is relative to the HTML file, such as spec_files/image1.png,
                            // because the image folder sits beside it; alt is added only when the
                            // image has alt text.
                            XElement? imgElement = new(Xhtml.img,
                                new XAttribute(NoNamespace.src, localDirInfo.Name + "/image" + imageCounter.ToString() + "." + extension),
                                imageInfo.ImgStyleAttribute,
                                imageInfo.AltText != null ? new XAttribute(NoNamespace.alt, imageInfo.AltText) : null);
                            return imgElement;
                        }
                    };

                    try
                    {
                        XElement htmlElement = WmlToHtmlConverter.ConvertToHtml(wDoc, settings);
                        // Wraps the converted element in a document with an HTML doctype and
                        // writes it as UTF-8 text to the destination, replacing any existing file.
                        XDocument htmlDoc = new(
                            new XDocumentType("html", null, null, null),
                            htmlElement);
                        string html = htmlDoc.ToString(SaveOptions.None);
                        File.WriteAllText(destFileInfo.FullName, html, Encoding.UTF8);
                    }
                    catch (Exception e)
                    {
                        Log.Logger.Error(e, "[OpenXmlHelper].ConvertToHtml");
                    }
                }
            }

        }
    }
}
