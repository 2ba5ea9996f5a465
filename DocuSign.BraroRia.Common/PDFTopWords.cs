using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace DocuSign.BraroRia.Common
{
    /// <summary>
    /// This class maintain an instance of TemplateIndex that can be access by all other objects in the Document Sense assembly
    /// </summary>
    public class TemplateIndexSingle
    {
        /// <summary>
        /// Created once by the static constructor and shared for the life of the application
        /// domain.
        /// </summary>
        static readonly TemplateIndex index;

        // Explicit static constructor to tell C# compiler not to mark type as beforefieldinit
        static TemplateIndexSingle()
        {
            index = new TemplateIndex();
        }

        /// <summary>
        /// Gets the instance of the TemplateIndex.
        /// </summary>
        /// <value>The instance of the TemplateIndex</value>
        public static TemplateIndex Instance
        {
            get
            {
                return index;
            }
        }
    }

    [Serializable]
    public sealed class TemplatePDFInfo
    {
        public const int MAX_TOP_WORDS_PER_PAGE = 25;
        public const int MAX_PATH_ELEMENTS_PER_PAGE = 25;
        public const int MAX_IMAGES_PER_PAGE = 25;

        // set to true to evaluate first page only
        private bool m_evaluateFirstPageOnly;
        
        private string templateFileName;
        private string templateName;
        private string pdfTitle;
        private uint pagesCount;

        private List<string> identifyingWords = new List<string>();
        private uint identifyingWordsPageIndex;

        public TemplatePDFPageInfo[] PagesInfo;

        #region constructors
        /// <summary>
        /// Initializes a new instance of the TemplatePDFInfo class based upon the info stored in Template on disk,
        /// does not use evaluate first page only
        /// </summary>
        /// <param name="templateFilename"></param>
        public TemplatePDFInfo(FileInfo templateFilename)
        {
            templateFileName = templateFilename.FullName;
            Template template = new Template(templateFilename);
            templateName = template.Name;
            if (template.Document != null)
            {
                template.LoadPdfBytes();
                if (template.Document.PdfBytesWereStoredWithDocument)
                {
                    this.processPDF(template.Document.PdfBytes, template.Document.MatchBoxes);
                }
            }
        }

        /// <summary>
        /// General constructor that takes a pdfstream and whether to evaluate the first page only.
        /// </summary>
        public TemplatePDFInfo(Stream pdfStream, bool evaluateFirstPageOnly, Document.MatchBoxesCollection matchBoxesCollection)
        {
            m_evaluateFirstPageOnly = evaluateFirstPageOnly;

            // Reads the whole stream in one call sized by Length, so the stream must support
            // Length and be positioned at its start.
            Byte[] bytes = new Byte[pdfStream.Length];
            pdfStream.Read(bytes, 0, (int)pdfStream.Length);

            this.processPDF(bytes, matchBoxesCollection);
        }

        /// <summary>
        /// General constructor that takes a PDFDoc and whether to evaluate the first page only.
        /// </summary>
        public TemplatePDFInfo(pdftron.PDF.PDFDoc doc, bool evaluateFirstPageOnly, Document.MatchBoxesCollection matchBoxesCollection)
        {
            m_evaluateFirstPageOnly = evaluateFirstPageOnly;

            this.processPDF(doc, matchBoxesCollection);
        }
        #endregion constructors

        #region processPDF()
        /// <summary>
        /// Uses the PdfDoc class to load and access the pdf
        /// </summary>
        /// <param name="pdfBytes">Bytes array representing the Pdf</param>
        private void processPDF(Byte[] pdfBytes, Document.MatchBoxesCollection matchBoxesCollection)
        {
            pdftron.PDF.PDFDoc doc = null;
            try
            {
                doc = new pdftron.PDF.PDFDoc(pdfBytes, pdfBytes.Length);
                // Must be called before any page access, or encrypted documents cannot be read.
                doc.InitSecurityHandler();

                this.processPDF(doc, matchBoxesCollection);
            }
            catch (Exception ex)
            {
                // Load or parse failures are only traced. The instance can be left with null
                // PagesInfo, or with PagesInfo only partly filled.
                Trace.WriteLine(ex.ToString());
            }
            finally
            {
                if (doc != null)
                    doc.Close();
            }
        }

        /// <summary>
        /// Uses the PdfDoc class to load and access the pdf
        /// </summary>
        /// <param name="doc">PDFDoc representing the Pdf</param>
        private void processPDF(pdftron.PDF.PDFDoc doc, Document.MatchBoxesCollection matchBoxesCollection) 
        {
            // A null collection is replaced by an empty one so that match-box calls need no null
            // checks.
            if (matchBoxesCollection == null)
            {
                matchBoxesCollection = new Document.MatchBoxesCollection();
            }

            pdftron.PDF.PDFDocInfo docInfo = doc.GetDocInfo();

            pdfTitle = docInfo.GetTitle();
            pagesCount = Convert.ToUInt32(doc.GetPageCount());

            // One slot per page. A slot stays null for any page that was not evaluated.
            PagesInfo = new TemplatePDFPageInfo[pagesCount];
            extractPdfElements(doc, matchBoxesCollection);

            Trace.WriteLine(this.ToString());
        }
        #endregion processPDF()

        #region extractPdfElements()
        /// <summary>
        /// Parses the higher level element types: words, images, and vector paths.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="matchBoxesCollection"></param>
        private void extractPdfElements(pdftron.PDF.PDFDoc doc, Document.MatchBoxesCollection matchBoxesCollection)
        {
            pdftron.PDF.TextExtractor textExtractor = null;
            pdftron.PDF.ElementReader elementReader = null;
            try
            {
                textExtractor = new pdftron.PDF.TextExtractor();
                // textExtractor.Begin() must be called for each new Page
                elementReader = new pdftron.PDF.ElementReader();
                pdftron.PDF.PageIterator pageIter = doc.GetPageIterator();
                while (pageIter.HasNext())
                {
                    List<PDFSearch.WordPosition> textsBoundingRectInfo = new List<PDFSearch.WordPosition>();
                    List<ImageInfo> imagesBoundingRectInfo = new List<ImageInfo>();
                    List<System.Drawing.Rectangle> pathsBoundingRectInfo = new List<System.Drawing.Rectangle>();

                    pdftron.PDF.Page page = pageIter.Current();

                    uint pageNumber = Convert.ToUInt32(pageIter.GetPageNumber());

                    // get height of actual contents, CropBox
                    pdftron.PDF.Rect cropBox = page.GetBox(pdftron.PDF.Page.Box.e_crop);
                    double pageHeight = cropBox.Height();
                    // A zero crop height would put every flipped rectangle at a top of -y-height,
                    // so the media box height is used instead.
                    if (pageHeight == 0)
                    {
                        // cropbox is 0, if cropbox is empty, get the MediaBox
                        cropBox = page.GetBox(pdftron.PDF.Page.Box.e_media);
                        pageHeight = cropBox.Height();
                    }
                    textExtractor.Begin(page);
                    for (pdftron.PDF.TextExtractor.Line line = textExtractor.GetFirstLine(); line.IsValid(); line = line.GetNextLine())
                    {
                        for (pdftron.PDF.TextExtractor.Word word = line.GetFirstWord(); word.IsValid(); word = word.GetNextWord())
                        {
                            pdftron.PDF.Rect bbox = word.GetBBox();
                            string wordString = word.GetString();

                            // Converts the PDF box (origin bottom-left, y growing upward) to a
                            // top-left-origin rectangle. For example, with a page height of 792
                            // and a word box at y1 = 700 and height 12, the top is 792 - 700 - 12
                            // = 80.
                            System.Drawing.Rectangle bounds = GetRectangle(pageHeight, bbox.x1, bbox.y1, bbox.Width(), bbox.Height());

                            if (matchBoxesCollection.IsInsideMatchBox(bounds, (int)pageNumber))
                            {
                                textsBoundingRectInfo.Add(new PDFSearch.WordPosition(wordString, bounds));
                            }
                        }
                    } // for (Line line = textExtractor.GetFirstLine(); line.IsValid(); line = line.GetNextLine())

                    // Words that follow a word ending with a colon are not included, as these are often
                    // extra words added to the identifier list by the TemplateCreator.

                    bool hasMatchBoxesForPage = matchBoxesCollection.GetMatchBoxesForPage((int)pageNumber).Length > 0;

                    // Colon filtering only runs when the page has no match boxes. Pages with match
                    // boxes keep every word found inside them, in extraction order.
                    if (!hasMatchBoxesForPage)
                    {
                        //This logic only runs for pages without match boxes.
                        //In this logic we sort the words on their location on the page and then remove any words
                        //that follow a word ending with a colon.  
                        // The comparer puts the words in reading position before adjacency is
                        // judged, so "previous word" means the word just before this one on the
                        // page.
                        textsBoundingRectInfo.Sort(new WordPositionOnPageComparer());
                        List<PDFSearch.WordPosition> itemsToRemove = new List<PDFSearch.WordPosition>();
                        bool previousItemEndsWithColon = false;
                        foreach (PDFSearch.WordPosition wordPosition in textsBoundingRectInfo)
                        {
                            bool currentItemEndsWithColon = wordPosition.Word.EndsWith(":", StringComparison.InvariantCultureIgnoreCase);

                            // Only the first non-colon word after a colon word is dropped. A run
                            // of colon words such as "Name:" "Date:" keeps all of them.
                            if (currentItemEndsWithColon == false)
                                if (previousItemEndsWithColon == true)
                                    itemsToRemove.Add(wordPosition);
                            previousItemEndsWithColon = currentItemEndsWithColon;

                        }

                        foreach (PDFSearch.WordPosition itemToRemove in itemsToRemove)
                        {
                            // Remove drops the first entry equal to the item. If WordPosition
                            // compares by value, an identical earlier entry could be removed
                            // instead.
                            textsBoundingRectInfo.Remove(itemToRemove);
                        }
                    }

                    // now just get the top most words                   
                    if (textsBoundingRectInfo.Count > TemplatePDFInfo.MAX_TOP_WORDS_PER_PAGE)
                    {
                        int numberToRemove = textsBoundingRectInfo.Count - MAX_TOP_WORDS_PER_PAGE;
                        textsBoundingRectInfo.RemoveRange(MAX_TOP_WORDS_PER_PAGE, numberToRemove);
                    }

                    // done with text elements, begin analyzing paths and images
                    elementReader.Begin(pageIter.Current());
                    // Runs after the text pass on the same page. Images and paths are capped
                    // inside processElements, not trimmed afterwards.
                    processElements(elementReader, pageNumber, pageHeight, imagesBoundingRectInfo, pathsBoundingRectInfo, matchBoxesCollection);
                    elementReader.End(); // onto the next page

                    // fill the updated page info
                    PagesInfo[pageNumber - 1] = new TemplatePDFPageInfo(pageNumber - 1, textsBoundingRectInfo.ToArray(), imagesBoundingRectInfo.ToArray(), pathsBoundingRectInfo.ToArray(), matchBoxesCollection.GetMatchBoxesForPage((int)pageNumber));

                    // With first-page-only set, PagesInfo still has one slot per page, but only
                    // index 0 is filled. Every other slot stays null.
                    if (m_evaluateFirstPageOnly)
                        break;

                    pageIter.Next();
                } // while (pageIter.HasNext())
            }
            finally
            {
                if (elementReader != null)
                    elementReader.Dispose();

                if (textExtractor != null)
                    textExtractor.Dispose();

            }
        } // extractPdfElements()

        /// <summary>
        /// Flips PDF user-space coordinates into screen-style coordinates measured from the top of
        /// the page. Each value is truncated toward zero by the int casts, not rounded.
        /// </summary>
        public static System.Drawing.Rectangle GetRectangle(double pageHeight, double x, double y, double width, double height)
        {
            // Fractional parts are dropped, so a 0.6-point-wide element becomes width 0.
            // processElements relies on this to skip paths whose width or height truncates to
            // zero.
            return new System.Drawing.Rectangle((int)x, (int)(pageHeight - y - height), (int)width, (int)height);
        }

        /// <summary>
        /// Examines parsed page elements, for now only retrieving paths and images
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="pageNumber"></param>
        /// <param name="pageHeight"></param>
        /// <param name="imagesBoundingRectInfo"></param>
        /// <param name="pathsBoundingRectInfo"></param>
        private void processElements(pdftron.PDF.ElementReader reader, uint pageNumber, double pageHeight, List<ImageInfo> imagesBoundingRectInfo, List<System.Drawing.Rectangle> pathsBoundingRectInfo, Document.MatchBoxesCollection matchBoxes)
        {
            pdftron.PDF.Element element;

            // Elements are read until Next returns null. This happens both at the end of the page
            // and at the end of a form XObject's nested content.
            while ((element = reader.Next()) != null)
            {
                switch (element.GetType())
                {
                    case pdftron.PDF.Element.Type.e_path:
                        pdftron.PDF.Rect eleBbox = new pdftron.PDF.Rect();
                        if (element.GetBBox(eleBbox))
                        {
                            System.Drawing.Rectangle newRect = GetRectangle(pageHeight, eleBbox.x1, eleBbox.y1, eleBbox.Width(), eleBbox.Height());

                            // The path cap is checked before the match-box test, so once 25 paths
                            // are stored, later paths are ignored even if they lie inside a match
                            // box.
                            if (newRect.Width > 0 && newRect.Height > 0 && pathsBoundingRectInfo.Count < TemplatePDFInfo.MAX_PATH_ELEMENTS_PER_PAGE
                                && matchBoxes.IsInsideMatchBox(newRect, (int)pageNumber))
                                pathsBoundingRectInfo.Add(newRect);
                        }
                        break;
                    case pdftron.PDF.Element.Type.e_image:
                    case pdftron.PDF.Element.Type.e_inline_image:
                        // inline image has no content stream
                        pdftron.PDF.Rect iBbox = new pdftron.PDF.Rect();
                        long iSize = 0;
                        if (element.GetBBox(iBbox))
                        {
                            System.Drawing.Rectangle iRect = GetRectangle(pageHeight, iBbox.x1, iBbox.y1, iBbox.Width(), iBbox.Height());
                            // Used only to measure the image's size as a JPEG. A failed or missing
                            // bitmap leaves the size at 0, and the image is still recorded.
                            System.Drawing.Bitmap bitMap = element.GetBitmap();

                            if (bitMap != null)
                            {
                                using (MemoryStream ms = new MemoryStream())
                                {
                                    try
                                    {
                                        bitMap.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                                        iSize = ms.Length;
                                    }
                                    catch (Exception ex)
                                    {
                                        Trace.WriteLine(ex.ToString());
                                    }
                                }
                            }

                            if (imagesBoundingRectInfo.Count < TemplatePDFInfo.MAX_IMAGES_PER_PAGE
                                && matchBoxes.IsInsideMatchBox(iRect, (int)pageNumber))
                                imagesBoundingRectInfo.Add(new ImageInfo(iRect, iSize));
                        }
                        break;
                    case pdftron.PDF.Element.Type.e_form:
                        Trace.WriteLine("Process Element.Type.e_form");
                        // FormBegin moves the reader into the form's content. The recursive call
                        // consumes it, and End returns to the parent stream before the outer loop
                        // continues.
                        reader.FormBegin(); // iterate over nested elements
                        // Nested elements share the same lists, so the per-page caps cover form
                        // content and page content together.
                        this.processElements(reader, pageNumber, pageHeight, imagesBoundingRectInfo, pathsBoundingRectInfo, matchBoxes);
                        reader.End();
                        break;

                }
            }
        }
        #endregion extractPdfElements()



        #region public properties
        /// <summary>
        /// File name of the template that the TemplatePDFInfo represents
        /// </summary>
        public string TemplateFileName
        {
            get
            {
                return templateFileName;
            }
            set
            {
                templateFileName = value;
            }
        }
      
        /// <summary>
        /// Name of the template that the TemplatePDFInfo represents
        /// </summary>
        public string TemplateName
        {
            get
            {
                return templateName;
            }
            set
            {
                templateName = value;
            }
        }

        /// <summary>
        /// PdfTitle from the pdf file, if avail.
        /// </summary>
        public string PdfTitle
        {
            get
            {
                return pdfTitle;
            }
        }

        /// <summary>
        /// PageCount of the template
        /// </summary>
        public uint PageCount
        {
            get
            {
                return pagesCount;
            }
        }

        /// <summary>
        /// WordPosition info of words found in the parse
        /// </summary>
        public PDFSearch.WordPosition[] TopWords
        {
            get
            {
                // Only page 0 is consulted. This throws if PagesInfo exists but has no pages.
                if (PagesInfo != null)
                    return PagesInfo[0].TopWords;
                else
                    return new PDFSearch.WordPosition[0];
            }
        }

        /// <summary>
        /// Sets the identifying words and the page index that were used to create this Template or that were subsequently updated.
        /// </summary>
        /// <param name="identifyingWords">WordPosition list of words identifying the template.</param>
        /// <param name="identifyingWordsPageIndex">Page index on which the identifu ing words were found.</param>
        private void SetIdentifyingWords(List<string> identifyingWords, uint identifyingWordsPageIndex)
        {
            this.identifyingWords = identifyingWords;
            this.identifyingWordsPageIndex = identifyingWordsPageIndex;
        }
        
        /// <summary>
        /// Identifying words of the template.
        /// </summary>
        public List<string> IdentifyingWords
        {
            get
            {
                return identifyingWords;
            }
        }

        /// <summary>
        /// Page Index containing Identifying words.  Combined with words, this will be used to identify the template in the BundleInspector.
        /// </summary>
        public uint IdentifyingWordsPageIndex
        {
            get
            {
                return identifyingWordsPageIndex;
            }
        }
        #endregion public properties                

        public Document.MatchBoxesCollection GetMatchBoxes()
        {
            // A new collection is returned each time, so changing it does not affect the stored
            // page info.
            Document.MatchBoxesCollection boxes = new Document.MatchBoxesCollection();
            if (this.PagesInfo != null)
            {
                foreach (TemplatePDFPageInfo pageInfo in this.PagesInfo)
                {
                    // Null page slots, which exist after first-page-only processing of a
                    // multi-page PDF, are skipped.
                    if (pageInfo != null)
                        boxes.AddRange(pageInfo.MatchBoxes);
                }
            }
            return boxes;
        }

        /// <summary>
        /// Extracts a string of words from the WordPosition list
        /// </summary>
        /// <param name="words"></param>
        /// <returns></returns>
        public static List<string> GetWordsAsStringList(List<PDFSearch.WordPosition> words)
        {
            List<string> stringList = new List<string>();
            foreach (PDFSearch.WordPosition wp in words)
            {
                stringList.Add(wp.Word);
            }
            return stringList;
        }
        /// <summary>
        /// Extracts a string of words from the WordPosition list
        /// </summary>
        /// <param name="words"></param>
        /// <returns></returns>
        public static System.Collections.ObjectModel.ReadOnlyCollection<String> GetWordsAsStringList(PDFSearch.WordPosition[] words)
        {
            List<string> stringList = new List<string>();
            foreach (PDFSearch.WordPosition wp in words)
            {
                stringList.Add(wp.Word);
            }

            return new System.Collections.ObjectModel.ReadOnlyCollection<string>(stringList);
        }
        /// <summary>
        /// Adds all items to a string with commas delimiting them
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static String GetListOfStringsAsString(List<string> list)
        {
            string retVal = "";
            // An empty list gives an empty string, and no trailing comma is added.
            for (int i = 0; i < list.Count; i++)
            {
                retVal += list[i];

                if (i < list.Count - 1)
                {
                    retVal += ",";
                }
            }
            return retVal;
        }

        #region public override string ToString()
        public override string ToString()
        {
            string retVal = "";
            string formatStr = "\r\nTemplate name: {0}, PDF title: {1}, File name: {2}\r\nPages: {3}";
            retVal = string.Format(formatStr, templateName, pdfTitle, templateFileName, pagesCount);
            for (uint i = 0; i < pagesCount; i++)
            {
                // Null slots from pages that were not evaluated are skipped.
                if (PagesInfo[i] != null)
                    retVal += "\r\n\t" + PagesInfo[i].ToString();
            }

            return retVal;
        }
        #endregion 
        
        public static string GetWordsAsString(List<PDFSearch.WordPosition> words)
        {
            string str = "";
            foreach (PDFSearch.WordPosition wp in words)
            {
                // Each word is followed by a space, including the last one.
                str += wp.Word + " ";
            }
            return str;
        }
        public static string GetWordsAsString(PDFSearch.WordPosition[] words)
        {
            string str = "";
            foreach (PDFSearch.WordPosition wp in words)
            {
                str += wp.Word + " ";
            }
            return str;
        }
    } // class TemplatePDFInfo

    [Serializable]
    public class ImageInfo
    {
        public System.Drawing.Rectangle ImageBoundingRect;
        public long ImageSize;

        public ImageInfo(System.Drawing.Rectangle imageBoundingRect, long imageSize)
        {
            this.ImageBoundingRect = imageBoundingRect;
            this.ImageSize = imageSize;
        }
    }

    [Serializable]
    public class TemplatePDFPageInfo
    {
        private uint pageIndex;

        public PDFSearch.WordPosition[] TopWords; 

        public ImageInfo[] ImagesBoundingRectInfo;
        public System.Drawing.Rectangle[] PathsBoundingRectInfo;
        public Document.MatchBox[] MatchBoxes;
        
        public TemplatePDFPageInfo(uint pageIndex, PDFSearch.WordPosition[] topWords, ImageInfo[] imagesBoundingRectInfo, System.Drawing.Rectangle[] pathsBoundingRectInfo, Document.MatchBox[] matchBoxes)
        {
            this.pageIndex = pageIndex;
            this.TopWords = topWords;
            this.ImagesBoundingRectInfo = imagesBoundingRectInfo;
            this.PathsBoundingRectInfo = pathsBoundingRectInfo;
            this.MatchBoxes = matchBoxes;
        }

        public uint PageIndex
        {
            get
            {
                return pageIndex;
            }
        }

        public override string ToString()
        {
            string retVal = "Page index: {0} \r\n\t\tTop Words: {1}\r\n\t\tImages: {2}\r\n\t\tPaths: {3}";
            retVal = string.Format(retVal, pageIndex, TemplatePDFInfo.GetWordsAsString(TopWords), getImagesInfoAsString(ImagesBoundingRectInfo), getRectanglesAsString(PathsBoundingRectInfo));
            return retVal;
        }

        public static string getRectanglesAsString(System.Drawing.Rectangle[] rects)
        {
            string retVal = "";
            foreach (System.Drawing.Rectangle rect in rects)
            {
                retVal += "(" + rect.X + "," + rect.Y + ") " + rect.Width + "x" + rect.Height + " ";
            }
            return retVal;
        }
        public static string getImagesInfoAsString(ImageInfo[] imagesInfo)
        {
            string retVal = "";
            foreach (ImageInfo iInfo in imagesInfo)
            {
                // Integer division reports the JPEG size in whole kB. For example, 1500 bytes
                // gives 1.
                retVal += "(" + iInfo.ImageBoundingRect.X + "," + iInfo.ImageBoundingRect.Y + ") " + iInfo.ImageBoundingRect.Width + "x" + iInfo.ImageBoundingRect.Height + " " + iInfo.ImageSize / 1024 + " kB ";
            }
            return retVal;
        }
    } // class TemplatePDFPageInfo

    /// <summary>
    /// Gets the template's top left words for company checking and other purposes
    /// </summary>
    public class PDFTopWords
    {
        /// <summary>
        /// Returns the pageIndex for the template and the words list from the filename
        /// </summary>
        /// <param name="templateFilename"></param>
        /// <param name="pageIndex"></param>
        /// <param name="identifyingWords"></param>
        public static void GetTemplateIdentifyingWords(string templateFilename, out uint pageIndex, List<string> identifyingWords)
        {
            Template template = new Template(new FileInfo(templateFilename));
            pageIndex = template.IdentifyingWordsPageIndex;
            if (identifyingWords != null && template.IdentifyingWords != null)
                identifyingWords.AddRange(template.IdentifyingWords);
        }

        /// <summary>
        /// Gets top words and gets confirmation that there exists words in the stream that match the words the template was based on
        /// </summary>
        /// <param name="stream">stream from PDF</param>
        /// <param name="pageIndex">page index used to find the identifying words</param>
        /// <param name="identifyingWords">words searched for to make sure the document satisfies the template</param>
        /// <param name="topWords">this list is updated with up to 25 of the top words from the document</param>
        /// <returns>true if success</returns>
        public static bool GetTopWords(Stream stream, uint pageIndex, List<string> identifyingWords, List<string> topWords)
        {
            bool retVal = false;
            if (stream != null)
            {
                PDFSearch pdf = new PDFSearch();
                try
                {
                    uint pageCount = 0; // page count of the document

                    Byte[] bytes = new Byte[stream.Length];
                    stream.Read(bytes, 0, (int)stream.Length);

                    pdf.OpenPDF(bytes, 1.0);

                    uint totalSearched;

                    List<PDFSearch.WordPosition> topWordPositions = new List<PDFSearch.WordPosition>();
                    // Asks for up to 25 words starting at page index 0. The list is appended to
                    // and never cleared.
                    pdf.GetAllWords(0, TemplatePDFInfo.MAX_TOP_WORDS_PER_PAGE, topWordPositions, out totalSearched);
                    foreach (PDFSearch.WordPosition wp in topWordPositions)
                        topWords.Add(wp.Word);

                    pageCount = pdf.GetPageCount();
                    // An identification page index beyond the document's page count leaves the
                    // result false.
                    if (pageIndex < pageCount)
                    {
                        // if condition to handle "bad" templates (more words on indentification page than actual PDF)
                        if (identifyingWords != null)
                        {
                            List<PDFSearch.WordPosition> words = new List<PDFSearch.WordPosition>();
                            uint wordCount = 0;
                            // uint.MaxValue asks for every word on the identification page.
                            pdf.GetAllWords(pageIndex, uint.MaxValue/*getAllWords*/, words, out wordCount);


                            // Starts true so that an empty identifying list counts as a match. Any
                            // single missing word makes the result false.
                            retVal = true;
                            //retVal contract is that it returns true if the words match and any exceptions but it doesn't matter if no words were found
                            //so, not setting this to false if wordsFromPdfStream is null.
                            foreach (String w in identifyingWords)
                            {
                                bool found = false;
                                foreach (PDFSearch.WordPosition wp in words)
                                {
                                    // The comparison is ordinal and case-sensitive, and must match
                                    // the whole word.
                                    if (wp.Word.Equals(w))
                                    {
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found)
                                {
                                    retVal = false;
                                    break;
                                }
                            }

                        } // if (identifyingWords != null)
                    } // if (pageIndex < pageCount)

                }
                finally
                {
                    // The PDF is closed even when reading or searching throws. The exception still
                    // propagates to the caller.
                    pdf.ClosePDF();
                }
            }
            return retVal;
        } // GetTopWords(Stream stream, uint pageIndex, List<string> identifyingWords, List<string> topWords)
    }

} // namespace DocuSign.BraroRia.Common
