/*
 * Extracts word positions from PDF pages with the pdftron library and returns them as integer
 * rectangles with a top-left origin, scaled by a caller-supplied factor. The instance API keeps
 * one document open at a time. OpenPDF loads it and fixes the scale, GetWordLocations and
 * GetAllWords each read one zero-based page into caller-owned lists, and ClosePDF or Dispose
 * releases it. The instance methods report outcomes through integer status codes. Each static
 * member opens and closes its own document: it searches a phrase, fills the placeholder form, or
 * reads its instructions back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using pdftron;
using pdftron.PDF;

namespace DocuSign.BraroRia.Common
{
    /// <summary>
    /// This file contains the PDF word search class
    /// </summary>
    public class PDFSearch : IDisposable
    {
        //let's keep one copy of PDF file in memory, search in memory.
        private PDFDoc m_PDFDoc = null;

        /// <summary>
        /// Immutable pair of a word's text and its bounding box. The fields are protected so the
        /// derived class's ToString can read them.
        /// </summary>
        [Serializable]
        public class WordPosition
        {
            protected string m_word;
            protected Rectangle m_bbox;

            public WordPosition(string word, Rectangle position)
            {
                m_word = word;
                m_bbox = position;
            }

            public string Word
            {
                get
                {
                    return m_word;
                }
            }

            public Rectangle Position
            {
                get
                {
                    return m_bbox;
                }
            }
        }

        public class WordPositionWithPage : WordPosition
        {
            /// <summary>
            /// Zero based PageIndex
            /// </summary>
            private int m_pageIndex;

            public WordPositionWithPage(string word, Rectangle position, Int32 pageIndex)
                : base(word, position)
            {
                m_pageIndex = pageIndex;
            }

            /// <summary>
            /// Zero based PageIndex
            /// </summary>
            public Int32 PageIndex
            {
                get
                {
                    return m_pageIndex;
                }
            }

            public override string ToString()
            {
                return string.Format("Word: {0}, page index: {1}, position: {2},{3}", m_word, m_pageIndex, m_bbox.X, m_bbox.Y);
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Dispose is implemented explicitly, so it is reachable only through an IDisposable
        /// reference such as a using statement. It only calls ClosePDF, which does nothing when no
        /// document is open.
        /// </summary>
        void IDisposable.Dispose()
        {
            ClosePDF();
        }

        #endregion

        public uint GetPageCount()
        {
            if (!IsPDFOpen())
            {
                return 0;
            }

            return (uint)m_PDFDoc.GetPageCount();
        }

        /// <returns>
        /// 0: ok
        /// 1: The pdf is already open
        /// 2: scale is zero, cannot calculate the size of the bounding rect
        /// 3: Open pdf failed
        /// </returns>
        public Int32 OpenPDF(byte[] fileBytes, Double scale)
        {
            // The open check comes first, so calling again while a document is open leaves that
            // document and its scale untouched.
            if (IsPDFOpen())
            {
                return 1;
            }

            // A scale within 0.000001 of zero is rejected because GetRectangle multiplies every
            // coordinate and size by it, which would collapse all boxes to nothing. Negative
            // scales pass this check.
            if (scale < 0.000001 && scale > -0.000001)
            {
                return 2;
            }

            if (OpenDocument(fileBytes) != 0)
            {
                return 3;
            }

            // The scale is stored only after a successful open, so a failed call keeps the
            // previous value, which is 1.0 before any open.
            m_scale = scale;
            return 0;
        }

        /// <returns>
        /// 0: ok
        /// 1: The pdf is already open
        /// 2: scale is zero, cannot calculate the size of the bounding rect
        /// 3: Open pdf failed
        /// </returns>
        public Int32 OpenPDF(String filename, Double scale)
        {
            if (IsPDFOpen())
            {
                return 1;
            }

            if ((scale < 0.000001 && scale > -0.000001))
            {
                return 2;
            }

            if (OpenDocument(filename) != 0)
            {
                return 3;
            }

            m_scale = scale;
            return 0;
        }

        private Int32 OpenDocument(byte[] fileBytes)
        {
            try
            {
                // Any exception from loading or from InitSecurityHandler becomes status 1, which
                // OpenPDF reports as 3.
                m_PDFDoc = new PDFDoc(fileBytes, fileBytes.Length);
                m_PDFDoc.InitSecurityHandler();
            }
            catch (Exception)
            {
                return 1;
            }

            return 0;
        }

        private Int32 OpenDocument(String filename)
        {
            try
            {
                m_PDFDoc = new PDFDoc(filename);
                m_PDFDoc.InitSecurityHandler();
            }
            catch (Exception )
            {
                return 1;
            }

            return 0;
        }

        public void ClosePDF()
        {
            if (!IsPDFOpen())
            {
                return;
            }

            // Setting the field to null after Close is what makes IsPDFOpen report false and lets
            // OpenPDF accept a new document.
            m_PDFDoc.Close();
            m_PDFDoc = null;
        }

        private Boolean IsPDFOpen()
        {
            if (m_PDFDoc == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get the bounding rectangles of the first "maxWords" occurances of "wordToFind" in the open PDF
        /// </summary>
        /// <returns>
        /// 0: ok
        /// 1: The pdf was not opened yet, or boundingRects already holds maxWords entries
        /// 2: Invalid pageIndex, should be zero based
        /// 3: exception, unknown.
        /// </returns>
        public Int32 GetWordLocations(UInt32 pageIndex, String wordToFind, UInt32 maxWords, List<Rectangle> boundingRects)
        {
            // The checks run in this order: an empty search word returns 0 with nothing added, a
            // list already holding maxWords entries returns 1, and only then is the document
            // checked. boundingRects is appended to and never cleared, so one list can collect
            // hits over several calls, and maxWords caps the list's total size.
            if (string.IsNullOrEmpty(wordToFind))
            {
                return 0;
            }

            if (boundingRects.Count >= maxWords)
            {
                return 1;
            }

            if (!IsPDFOpen())
            {
                return 1;
            }

            using (TextExtractor txt_extractor = new TextExtractor())
            {
                try
                {
                    if (pageIndex >= m_PDFDoc.GetPageCount())
                    {
                        return 2;
                    }

                    // pageIndex is zero-based, but GetPageIterator takes a one-based page number,
                    // hence the + 1.
                    PageIterator itr = m_PDFDoc.GetPageIterator((Int32)pageIndex + 1);
                    Page pg = itr.Current();

                    // The page height comes from the crop box, falling back to the media box when
                    // the crop box has zero height. GetRectangle needs this height to flip the y
                    // axis.
                    Rect rect = pg.GetBox(Page.Box.e_crop);
                    Double pageHeight = rect.Height();
                    if (pageHeight == 0.0)
                    {
                        rect = pg.GetBox(Page.Box.e_media);
                        pageHeight = rect.Height();
                    }
                    txt_extractor.Begin(pg);

                    // Lines and then words are walked in extraction order, and the method returns
                    // 0 as soon as the list reaches maxWords. The hits kept are therefore the
                    // first ones in that order. An exception anywhere in the walk returns 3, and
                    // entries already added stay in the list.
                    for (TextExtractor.Line line = txt_extractor.GetFirstLine(); line.IsValid(); line = line.GetNextLine())
                    {
                        for (TextExtractor.Word word = line.GetFirstWord(); word.IsValid(); word = word.GetNextWord())
                        {
                            Rect wordBBox = word.GetBBox();
                            String strWord = word.GetString();

                            AddIfFound(strWord, wordBBox, wordToFind, pageHeight, boundingRects);
                            if (boundingRects.Count >= maxWords)
                            {
                                return 0;
                            }
                        }
                    }
                }
                catch
                {
                    return 3;
                }
            }
            return 0;
        }

        /// <summary>
        /// Matches wordToFind as a case-sensitive substring of the extracted word using
        /// string.IndexOf. At most one box is added per word, for the first occurrence.
        /// </summary>
        private void AddIfFound(String word, Rect wordBBox, String wordToFind, Double pageHeight, List<Rectangle> boundingRects)
        {
            Int32 startIndex = word.IndexOf(wordToFind);
            if (startIndex >= 0)
            {
                /// Found it, add the bbox
                Double xPos = wordBBox.x1;
                Double width = wordBBox.Width();

                // When the hit is part of a longer word, its box is estimated by assuming every
                // character has the same width. For the word "signature" at 90 units wide,
                // searching "nat" gives unitWidth 10 and startIndex 3, so xPos moves 30 to the
                // right and width becomes 30.
                if (word.Length > wordToFind.Length)
                {
                    Double unitWidth = width / word.Length;

                    xPos = xPos + startIndex * unitWidth;
                    width = wordToFind.Length * unitWidth;
                }

                // wordBBox.y1 is treated as the bottom of the box; GetRectangle turns it into a
                // top edge.
                boundingRects.Add(GetRectangle(pageHeight, xPos, wordBBox.y1, width, wordBBox.Height()));
            }
        }

        /// <summary>
        /// Get all the words pageIndex in the open PDF
        /// </summary>
        /// <returns>
        /// 0: ok
        /// 1: theWords.Count exceeds the maximum
        /// 2: pdf is not open or the pageIndex is out of range
        /// 4: exception, unknown.
        /// </returns>
        public Int32 GetAllWords(UInt32 pageIndex, UInt32 maxWords, List<WordPosition> theWords, out UInt32 totalWordCount)
        {
            // totalWordCount is set first, so it is 0 on every early return.
            totalWordCount = 0;
            if (theWords.Count >= maxWords)
            {
                return 1;
            }

            // Unlike GetWordLocations, a closed document and an out-of-range page both return 2,
            // and there is no shortcut for empty input.
            if (!IsPDFOpen())
            {
                return 2;
            }

            if (pageIndex >= m_PDFDoc.GetPageCount())
            {
                return 2;
            }

            using (TextExtractor txt_extractor = new TextExtractor())
            {
                try
                {
                    PageIterator itr = m_PDFDoc.GetPageIterator((Int32)pageIndex + 1);
                    Page pg = itr.Current();

                    Rect rect = pg.GetBox(Page.Box.e_crop);
                    Double pageHeight = rect.Height();
                    if (pageHeight == 0.0)
                    {
                        rect = pg.GetBox(Page.Box.e_media);
                        pageHeight = rect.Height();
                    }
                    txt_extractor.Begin(pg);

                    for (TextExtractor.Line line = txt_extractor.GetFirstLine(); line.IsValid(); line = line.GetNextLine())
                    {
                        for (TextExtractor.Word word = line.GetFirstWord(); word.IsValid(); word = word.GetNextWord())
                        {
                            // Every word on the page is counted, but only words that fit under
                            // maxWords are added. With 3 entries already in the list, maxWords 10
                            // and 12 words on the page, 7 are added and totalWordCount is 12. An
                            // exception returns 4 and keeps whatever was gathered so far.
                            totalWordCount++;
                            if (theWords.Count < maxWords)
                            {
                                Rect wordBBox = word.GetBBox();
                                String strWord = word.GetString();

                                Rectangle rectBBox = GetRectangle(pageHeight, wordBBox.x1, wordBBox.y1, wordBBox.Width(), wordBBox.Height());

                                theWords.Add(new PDFSearch.WordPosition(strWord, rectBBox));
                            }
                        }
                    }
                }
                catch
                {
                    return 4;
                }
            }
            return 0;
        }

        /// <summary>
        /// Converts a PDF-space box, with its origin at the bottom left and y pointing up, into a
        /// top-left Rectangle multiplied by m_scale. Each value is truncated toward zero by the
        /// cast. For pageHeight 792, y 700, height 12 and scale 2, the top becomes (792 - 700 - 12)
        /// * 2 = 160 and the height 24.
        /// </summary>
        private Rectangle GetRectangle(Double pageHeight, Double x, Double y, Double width, Double height)
        {
            return new Rectangle((Int32)(x * m_scale), (Int32)((pageHeight - y - height) * m_scale),
                (Int32)(width * m_scale), (Int32)(height * m_scale));
        }

        private Double m_scale = 1.0;

        #region Static

        /// <summary>
        /// Searches a space-separated phrase on every page and returns one entry per complete
        /// match. Each entry holds only the phrase's last word, its box and its zero-based page. A
        /// blank phrase or null bytes give an empty list. Exceptions are not caught here, but the
        /// finally block still closes the document and disposes the extractor.
        /// </summary>
        public static List<WordPositionWithPage> FindWordPositions(byte[] pdfBytes, string searchedWord)
        {
            List<WordPositionWithPage> allWordOccurrences = new List<WordPositionWithPage>();

            if (string.IsNullOrEmpty(searchedWord.Trim()) || pdfBytes == null)
            {
                return allWordOccurrences;
            }

            // The phrase is split on single spaces. For "Sign Here" the words are "Sign" and
            // "Here" and lastWordMatchIndex is 1. For a single word it is 0, so every page word
            // goes straight to the last-word branch.
            string[] searchWords = searchedWord.Split(' ');
            // searchWordsIndex counts the leading phrase words matched so far. It is not reset
            // between lines or pages, so a phrase may span a line or page break.
            int searchWordsIndex = 0;
            int lastWordMatchIndex = searchWords.Length - 1;

            PDFDoc doc = null;
            TextExtractor txt_extractor = null;
            try
            {
                txt_extractor = new TextExtractor();
                doc = new PDFDoc(pdfBytes, pdfBytes.Length);
                doc.InitSecurityHandler();

                PageIterator pageIterator = doc.GetPageIterator();
                while (pageIterator.HasNext())
                {
                    Page page = pageIterator.Current();
                    Rect pageRect = page.GetBox(Page.Box.e_media);
                    // Unlike the instance methods, the height here comes from the media box only.
                    Double pageHeight = pageRect.Height();
                
                    txt_extractor.Begin(page);

                    for (TextExtractor.Line currentLine = txt_extractor.GetFirstLine(); currentLine.IsValid(); currentLine = currentLine.GetNextLine())
                    {
                        for (TextExtractor.Word word = currentLine.GetFirstWord(); word.IsValid(); word = word.GetNextWord())
                        {
                            string wordString = word.GetString();

                            if (searchWordsIndex < lastWordMatchIndex)
                            {
                                // Leading words must equal the page word exactly, using invariant
                                // culture, case-sensitive and with punctuation included. Any
                                // mismatch restarts the phrase from its first word.
                                if (searchWords[searchWordsIndex].Equals(wordString, StringComparison.InvariantCulture))
                                {
                                    searchWordsIndex++;
                                }
                                else
                                {
                                    searchWordsIndex = 0;
                                }
                            }
                            else
                            {
                                // Only the last word tolerates surrounding punctuation, so "Here."
                                // still completes "Sign Here".
                                if (wordMatchesWithoutPunctuation(wordString, searchWords[lastWordMatchIndex]))
                                {
                                    Rect bbox = word.GetBBox();
                                    Rectangle rectBBox = TemplatePDFInfo.GetRectangle(pageHeight, bbox.x1, bbox.y1, bbox.Width(), bbox.Height());
                                    // page.GetIndex() is one-based, so 1 is subtracted to get the
                                    // zero-based PageIndex.
                                    allWordOccurrences.Add(new WordPositionWithPage(wordString, rectBBox, page.GetIndex() - 1));
                                }
                                
                                // Reset searchIndex always afther the last match. Otherwise we'd miss matches if the two match groups overlap.
                                searchWordsIndex = 0;
                            }
                        }                        
                    }
                    pageIterator.Next();
                }

                pageIterator = null;
            }
            finally
            {
                if (doc != null)
                {
                    doc.Close();
                    doc = null;
                }
                if (txt_extractor != null)
                {
                    txt_extractor.Dispose();
                    txt_extractor = null;
                }
            }                    

            return allWordOccurrences;
        }

        /// <summary>
        /// Tries an exact invariant-culture comparison first. It then strips the listed punctuation
        /// and spaces from both ends of the page word only, never from the middle, and compares
        /// ordinally, so "(Here)," becomes "Here". An empty or null page word never matches.
        /// </summary>
        private static bool wordMatchesWithoutPunctuation(string word, string searchedWord)
        {
            if (string.IsNullOrEmpty(word))
            {
                return false;
            }
            if (word.Equals(searchedWord, StringComparison.InvariantCulture))
            {
                return true;
            }
            
            word = word.Trim(' ', '?', '\"', ',', '\'', ';', ':', '.', '(', ')', '[', ']', '%', '*', '$', '-', '_', '<', '>');
            return word.Equals(searchedWord);
        }


        /// <summary>
        /// Fills the embedded placeholder PDF's Instructions field as multi-line and its
        /// Description field as single-line, marks both read-only, and returns the saved file's
        /// bytes. RefreshAppearance regenerates each field's visible appearance, so the new value
        /// shows when the page is rendered.
        /// </summary>
        public static byte[] FillPdf(String descr, String instructions)
        {
            PDFDoc doc = new PDFDoc(Properties.Resources.PlaceHolderPDF, Properties.Resources.PlaceHolderPDF.Length);

            // Set Instructions field
            Field f = doc.GetField("Instructions");
            f.SetFlag(Field.Flag.e_multiline, true);
            f.SetFlag(Field.Flag.e_read_only, true);
            f.SetValue(instructions);
            f.RefreshAppearance();

            Field d = doc.GetField("Description");
            d.SetFlag(Field.Flag.e_multiline, false);
            d.SetFlag(Field.Flag.e_read_only, true);
            d.SetValue(descr);
            d.RefreshAppearance();

            // The document is saved to a new temporary file with unused objects removed and later
            // read back as bytes. The temp file is then deleted, and a failed delete is ignored,
            // leaving the file behind without failing the call.
            string tempPDFFileName = System.IO.Path.GetTempFileName();

            doc.Save(tempPDFFileName, pdftron.SDF.SDFDoc.SaveOptions.e_remove_unused);
            doc.Close();
            doc.Dispose();

            // Make sure to release all resources that we borrowed from pdftron
            doc = null;
            System.GC.Collect();
            System.Threading.Thread.Sleep(800);

            byte[] retBytes = System.IO.File.ReadAllBytes(tempPDFFileName);
            try
            {
                System.IO.File.Delete(tempPDFFileName);
            }
            catch
            {
            }

            return retBytes;
        }

        /// <summary>
        /// Returns the value of an Instructions form field when one exists, otherwise text scraped
        /// from form XObjects on the first page. Any exception is swallowed and the text gathered
        /// so far, possibly empty, is returned. The finally block disposes the reader and closes
        /// the document either way.
        /// </summary>
        public static string GetSignerAttachmentInstructions(byte[] placeHolderPDF)
        {
            PDFDoc doc = null;
            string signerAttachmentInstructions = string.Empty;

            ElementReader elementReader = null;
            try
            {
                doc = new PDFDoc(placeHolderPDF, placeHolderPDF.Length);
                doc.InitSecurityHandler();

                FieldIterator fieldIterator = doc.GetFieldIterator();
                while (fieldIterator.HasNext()) { fieldIterator.Next(); }

                Field instructionsField = doc.GetField("Instructions");
                if (instructionsField != null)
                {
                    signerAttachmentInstructions = instructionsField.GetValueAsString();
                }
                else
                {
                    // firstForm is shared across the whole first page, so only the first nested
                    // form met in any top-level form is skipped. Every later nested form is
                    // entered and scanned for text.
                    bool firstForm = true;
                    elementReader = new ElementReader();

                    PageIterator pgitr = doc.GetPageIterator();
                    if (pgitr.HasNext())
                    {
                        elementReader.Begin(pgitr.Current());
                        for (Element pageElement = elementReader.Next(); pageElement != null; pageElement = elementReader.Next())
                        {
                            if (pageElement.GetType() == Element.Type.e_form)
                            {
                                // Each FormBegin is paired with an End after its inner loop,
                                // returning the reader to the enclosing content stream. The final
                                // End closes the page opened by Begin.
                                elementReader.FormBegin();
                                for (Element formElement = elementReader.Next(); formElement != null; formElement = elementReader.Next())
                                {
                                    if (formElement.GetType() == Element.Type.e_form)
                                    {
                                        if (firstForm)
                                        {
                                            firstForm = false;
                                        }
                                        else
                                        {
                                            elementReader.FormBegin();
                                            for (Element nestedFormElement = elementReader.Next(); nestedFormElement != null; nestedFormElement = elementReader.Next())
                                            {
                                                if (nestedFormElement.GetType() == Element.Type.e_text_begin)
                                                {
                                                    // After a text-begin element, the rest of that
                                                    // nested form is read. Each element's character
                                                    // codes are cast to bytes, keeping only the low 8
                                                    // bits, then decoded as UTF-8 and appended with CRLF
                                                    // when non-empty. Elements that throw are skipped by
                                                    // the empty catch.
                                                    for (Element textElement = elementReader.Next(); textElement != null; textElement = elementReader.Next())
                                                    {
                                                        try
                                                        {
                                                            List<byte> buffer = new List<byte>();
                                                            for (CharIterator charItr = textElement.GetCharIterator(); charItr.HasNext(); charItr.Next())
                                                            {
                                                                buffer.Add((byte)charItr.Current().char_code);
                                                            }

                                                            string curTxt = System.Text.Encoding.UTF8.GetString(buffer.ToArray());
                                                            if (!string.IsNullOrEmpty(curTxt))
                                                            {
                                                                signerAttachmentInstructions = signerAttachmentInstructions + curTxt + "\r\n";
                                                            }
                                                        }
                                                        catch
                                                        {

                                                        }
                                                    }
                                                }
                                            }
                                            elementReader.End();
                                        }
                                    }
                                }
                                elementReader.End();
                            }
                        }
                        elementReader.End();
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (elementReader != null)
                {
                    elementReader.Dispose();
                    elementReader = null;
                }

                if (doc != null)
                {
                    doc.Close();
                    doc.Dispose();
                    doc = null;
                }
            }

            return signerAttachmentInstructions;
        }
        #endregion Static
    }
}
