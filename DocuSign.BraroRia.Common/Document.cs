/*
 * Wraps one web-service document record (DocuSignApi.Document) and adds a client-side Guid, a page
 * count, a source path and signer-attachment state. Most setters change a value only when it
 * differs and then report the change to the owning DocuSignFile through SetDirty, so Parent must
 * be set before they are used; the parameterless constructor leaves it null. For signer-supplied
 * documents with no bytes, the name, description and instruction setters put a placeholder PDF in
 * place. The nested MatchBox types store page rectangles, sort them, and test whether an object
 * lies inside one. MoveSequenceUp and MoveSequenceDown renumber sequential IDs across the
 * envelope's or template's document list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Permissions;
using DocuSign.BraroRia.Common.DocuSignApi;
using DocuSign.BraroRia.Common.Properties;
 
namespace DocuSign.BraroRia.Common
{
    public class Document
    {
        //used for attachment tabs and signer attachment
        public const int MaxDocumentName = 100; 
        private DocuSignFile m_parent = null;        
        private Guid m_id = Guid.Empty;
        /// <summary>
        /// The wrapped record holds the name, the sequential ID as a string, the PDF bytes and the
        /// transform and attachment-description values, and the properties below read and write
        /// through it.
        /// </summary>
        private DocuSignApi.Document m_document = new DocuSignApi.Document();        
        /// <summary>
        /// The page count is set only by the file and API-record constructors or by the Pages
        /// setter. Replacing PdfBytes later does not recount it.
        /// </summary>
        private int m_pages;
        private string m_source = String.Empty;
        private bool m_placeholder = false;
        private bool m_suppliedBySigner = false;
        private bool m_pdfBytesWereStoredWithDocument = true; // used by Template and Envelope when loading templates to decide whether PdfBytes need to be lazy loaded.
        private bool m_activeTemplateCreated = false;
        private string m_attachmentInstructions = String.Empty;
        private bool m_autoRecognized = false;
        private MatchBoxesCollection m_matchBoxes = new MatchBoxesCollection();

        // Extended Template Recognition
        private List<TemplateRating> m_megaTemplateRatings = new List<TemplateRating>();

        public Document() { }

        public Document(DocuSignFile parent, Guid id, DocuSignApi.Document apiDocument)
        {            
            m_parent = parent;
            m_id = id;
            m_document = apiDocument;
            // The rasterizer is opened only when there are at least two bytes. Zero or one byte
            // leaves m_pages at 0.
            if (PdfBytesSize > 1)
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(m_document.PDFBytes))
                {
                    m_pages = new TallComponents.PDF.Rasterizer.Document(stream).Pages.Count;
                }
            }

        }
                
        public Document(DocuSignFile parent, Guid id, string name)
        {
            m_parent = parent;
            m_id = id;
            // The name is written straight into the record, so it skips the Name setter's
            // trimming, its truncation and its SetDirty call. ID "1" is a default, and
            // DocumentCollection.Add with autoSequence overwrites it.
            m_document.Name = name;
            m_document.ID = "1";
        }

        public Document(DocuSignFile parent, Guid id, System.IO.FileInfo file, bool usePDFTitle)
        {
            m_parent = parent;
            m_id = id;
            // As in the other constructors, fields are set directly, so nothing here marks the
            // parent dirty.
            m_document.Name = System.IO.Path.GetFileNameWithoutExtension(file.Name);
            m_document.ID = "1";
            m_source = file.FullName;
            byte[] bytes = FileHandlers.GetFileBytes(file.FullName);
                
                
            m_document.PDFBytes = bytes;
            if (PdfBytesSize > 1)
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(bytes))
                {
                    TallComponents.PDF.Rasterizer.Document doc = new TallComponents.PDF.Rasterizer.Document(stream);
                    m_pages = doc.Pages.Count;

                    // The PDF title wins over the file name when asked for and present. For
                    // example, file "scan.pdf" with the title "Contract.docx" gives the name
                    // "Contract".
                    if (usePDFTitle && !string.IsNullOrEmpty(doc.Title))
                        m_document.Name = System.IO.Path.GetFileNameWithoutExtension(doc.Title);
                }
            }
            
        }

        public DocuSignFile Parent
        {
            get { return m_parent; }
            set { m_parent = value; }
        }


        /// <summary>
        /// Returns the wrapped record itself. Changes made directly on it do not pass through this
        /// class's setters, so they raise no SetDirty.
        /// </summary>
        public DocuSignApi.Document WebDocument
        {
            get
            {
                return m_document;
            }
        }

        public bool PdfBytesWereStoredWithDocument
        {
            get { return m_pdfBytesWereStoredWithDocument; }
            set { m_pdfBytesWereStoredWithDocument = value; }
        }
        
        /// <summary>
        /// The Id of the document.
        /// WS 3 does not recognize this variable so it will not survive serialization and deserialization.
        /// </summary>
        public Guid Id
        {
            get
            {
                return m_id;
            }

            // DocumentCollection stores a document under the Id it had when added. Changing Id
            // afterwards does not move its dictionary entry.
            set
            {
                if (m_id != value)
                {
                    m_id = value;
                    m_parent.SetDirty(this);
                }
            }
        }

        /// <summary>
        /// This value is the sequence number of the document.  The count is dependant on if the file is for is
        /// a Templeat or an Envelope.
        /// </summary>
        public int SequentialId
        {
            get
            {
                // Non-numeric or null IDs read as -1. For example, "3" gives 3 and "" gives -1.
                int result;
                return int.TryParse(m_document.ID, out result) ? result : -1;
            }

            set
            {
                // The compare is done on the string form, so a stored "07" differs from 7 and is
                // rewritten as "7".
                string val = value.ToString();
                if (m_document.ID != val)
                {
                    m_document.ID = val;
                    m_parent.SetDirty(this);
                }
            }
        }        


        public string Name
        {
            get
            {
                return m_document.Name;
            }

            set
            {
                string val;

                // Null becomes empty. Other values are trimmed and, if longer than
                // MaxDocumentName, cut to 100 characters and trimmed again. For example, a
                // 105-character name whose 100th character is a space ends up 99 characters long.
                if (value == null)
                    val = string.Empty;
                else
                {
                    val = value.Trim();
                    if (val.Length > MaxDocumentName) // server truncates if it is larger.
                    {
                        val = val.Substring(0, MaxDocumentName);
                        val = val.Trim();
                    }
                }

                if (m_document.Name != val)
                {
                    m_document.Name = val;
                    // The placeholder is refreshed before marking dirty, so a signer-supplied
                    // document with no bytes gets its placeholder PDF in the same change.
                    UpdatePlaceholderPDF();
                    m_parent.SetDirty(this);
                }
            }
        }

        public byte[] PdfBytes
        {
            get
            {
                return m_document.PDFBytes;
            }
            set
            {
                // Unlike the other setters this one does not compare first, so assigning the same
                // array still marks the parent dirty.
                m_document.PDFBytes = value;
                m_parent.SetDirty(this);
            }
        }

        /// <summary>
        /// Get the length of the pdf bytes where are are stored or a remote object.
        /// </summary>
        public long PdfBytesSize
        {
            get
            {
                // A null byte array counts as size 0, and callers use 0 to decide whether the
                // bytes still need to be loaded.
                if (PdfBytes != null )
                    return PdfBytes.Length;

                return 0;
            }
        }




        public int Pages
        {
            get
            {
                return m_pages;
            }

            set
            {
                if (m_pages != value)
                {
                    m_pages = value;
                    m_parent.SetDirty(this);
                }
            }
        }
 
        public string Source
        {
            get
            {
                return m_source;
            }

            set
            {
                string val = value == null ? string.Empty : value.Trim();
                if (m_source != val)
                {
                    m_source = val;
                    m_parent.SetDirty(this);
                }
            }
        }

        public bool TransformPdfFields
        {
            get
            {
                return m_document.TransformPdfFields;
            }
            set
            {
                if (m_document.TransformPdfFields != value)
                {
                    m_document.TransformPdfFields = value;
                    m_parent.SetDirty(this);
                }
            }
        }

        public Template Template
        {
            get
            {
                Template tabTemplateToReturn = null;

                // Only an envelope parent is searched. Its tab overlays are scanned for the first
                // template whose Document is this same object, and null is returned for a template
                // parent or when no overlay matches.
                if (Parent is Envelope)
                {
                    foreach (Template tabTemplate in (Parent as Envelope).TabOverlays)
                    {
                        if (tabTemplate.Document == this)
                        {
                            tabTemplateToReturn = tabTemplate;
                            break;
                        }
                    }
                }

                return tabTemplateToReturn;
            }
        }

        /// <summary>
        /// Used by the UI to track whether any template fingerprints were computed 
        /// from a given document.  If true, then the fingerprints must be uploaded  
        /// to the service before the envelope is sent. The only time fingerprints 
        /// must be uploaded is when activeTemplate = 1.
        /// </summary>
		public bool ActiveTemplateCreated
        {
            get { return m_activeTemplateCreated; }
            set { m_activeTemplateCreated = value; }
        }

        public List<TemplateRating> MegaTemplateRatings
        {
            get { return m_megaTemplateRatings; }
            set { m_megaTemplateRatings = value; }
        }

        /// <summary>
        /// Indicates whether the passed page numbers are contained withing the MegaTemplateRatings range property.
        /// </summary>
        /// <param name="startPageNumber"></param>
        /// <param name="endPageNumber"></param>
        /// <returns></returns>
        public bool MegaTemplateRatingsExistOnPages(int startPageNumber, int endPageNumber)
        {
            // Returns false when there are no ratings, and also when startPageNumber is greater
            // than endPageNumber, because the loops then never run.
            if (m_megaTemplateRatings.Count == 0)
                return false;

            bool overlaps = false;
            foreach (TemplateRating rating in m_megaTemplateRatings)
            {
                // Each rating's zero-based page index becomes a one-based range. Index 2 with 3
                // template pages covers pages 3 to 5, so a query for pages 5 to 6 overlaps on page
                // 5 and returns true.
                int ratingStartPage = (int)rating.MatchingPdfPageIndex + 1;
                int ratingEndPage = (int)(rating.MatchingPdfPageIndex + rating.MatchingTemplatePagesCount);

                for (int i = startPageNumber; i <= endPageNumber; i++)
                {
                    for (int j = ratingStartPage; j <= ratingEndPage; j++)
                    {
                        if (i == j)
                        {
                            overlaps = true;
                            // This break leaves only the innermost loop. Once overlaps is true it
                            // is never reset, so the result stays true.
                            break;
                        }
                    }
                }
            }
            return overlaps;
        }

        /// <summary>
        /// Used private to indicate if the document was added to an envelope by auto recognization.
        /// </summary>
        /// <remarks>
        /// Can be used to clean up these auto recognized documents if the users wishes to force the receipients
        /// to sign a new selection of envelope documents.
        /// </remarks>
		public bool AutoRecognized
		{
			get { return m_autoRecognized; }
			set { m_autoRecognized = value; }
		}

        public bool IsPlaceholder
        {
            get { return m_placeholder; }
            set { m_placeholder = value; }
        }

        public bool SuppliedBySigner
        {
            get { return m_suppliedBySigner; }
            set
            {
                // The flag is stored first so that the Name setter and UpdatePlaceholderPDF, both
                // called below, already see it as true.
                m_suppliedBySigner = value;

                if (value)
                {
                    // Pages goes through its setter, so the parent is marked dirty if the count
                    // changes. Setting the flag to false changes nothing but the flag.
                    Pages = 1; // 1 blank page. used in DocuportalSend.

                    // A default name is applied only when the current name is null or empty, so an
                    // existing name is kept.
                    if (string.IsNullOrEmpty(this.Name))
                        Name = Resources.Document_SuppliedBySigner;

                    UpdatePlaceholderPDF();
                }
            }
        }

        public string AttachmentDescription
        {
            get
            {
                return m_document.AttachmentDescription;
            }
            set
            {
                // The static string.Equals treats two nulls as equal and a null and a value as
                // different, so null assignments are handled without an exception.
                if (!string.Equals(m_document.AttachmentDescription, value))
                {
                    m_document.AttachmentDescription = value;
                    UpdatePlaceholderPDF();
                    SetDirty();
                }
            }
        }

        public string AttachmentInstructions
        {
            get
            {
                return m_attachmentInstructions;
            }
            set
            {
                if (!string.Equals(m_attachmentInstructions, value))
                {
                    // Instructions are kept only in this object, not in the wrapped record, so
                    // WebDocument does not carry them.
                    m_attachmentInstructions = value;
                    UpdatePlaceholderPDF();
                    SetDirty();
                }
            }
        }

        private void UpdatePlaceholderPDF()
        {
            // The placeholder is added only when the document is signer-supplied and has no bytes
            // yet. Existing bytes are never replaced, so later name or description changes leave
            // the first placeholder in place.
            if (SuppliedBySigner && PdfBytesSize == 0)
                PdfBytes = Resources.PlaceHolderPDF;
        }

        /// <summary>
        /// Only a getter is provided, but the returned list can still be changed. Changes to the
        /// list itself do not mark anything dirty.
        /// </summary>
        public MatchBoxesCollection MatchBoxes
        {
            get { return m_matchBoxes; }
        }

        [Serializable()]
        public class MatchBox
        {
            private int m_pageNumber;
            private System.Drawing.Rectangle m_rectangle;

            /// <summary>
            /// The back-reference is not serialized and has no setter, so a deserialized box has no
            /// parent and its SetDirty does nothing.
            /// </summary>
            [NonSerialized]
            private Document m_parent = null;

            public MatchBox(Document parent,int pageNumber, System.Drawing.Rectangle rectangle)
            {
                m_parent = parent;
                m_pageNumber = pageNumber;
                m_rectangle = rectangle;
            }

            public MatchBox(Document parent)
            {
                m_parent = parent;
                m_pageNumber = 0;
                m_rectangle = new System.Drawing.Rectangle();
            }

            public MatchBox()
            {
                m_pageNumber = 0;
                m_rectangle = new System.Drawing.Rectangle();
            }

            public int PageNumber
            {
                get { return m_pageNumber; }
                set
                {
                    if (m_pageNumber != value)
                    {
                        m_pageNumber = value;
                        SetDirty();
                    }
                }
            }

            public System.Drawing.Rectangle Rectangle
            {
                // Rectangle is a struct, so this returns a copy. Editing the copy changes nothing,
                // and edits must go through X, Y, Width and Height to change the box and mark it
                // dirty.
                get { return m_rectangle; }
            }

            public int X
            {
                get { return m_rectangle.X; }
                set
                {
                    if (m_rectangle.X != value)
                    {
                        m_rectangle.X = value;
                        SetDirty();
                    }
                }
            }
            
            public int Y
            {
                get { return m_rectangle.Y; }
                set
                {
                    if (m_rectangle.Y != value)
                    {
                        m_rectangle.Y = value;
                        SetDirty();
                    }
                }
            }
            
            public int Width
            {
                get { return m_rectangle.Width; }
                set
                {
                    if (m_rectangle.Width != value)
                    {
                        m_rectangle.Width = value;
                        SetDirty();
                    }
                }
            }
            
            public int Height
            {
                get { return m_rectangle.Height; }
                set
                {
                    if (m_rectangle.Height != value)
                    {
                        m_rectangle.Height = value;
                        SetDirty();
                    }
                }
            }

            public void SetDirty()
            {
                // Marks the file that owns the parent document dirty, passing that file as the
                // sender.
                if (m_parent != null)
                    m_parent.Parent.SetDirty(m_parent.Parent);
            }

            public void Draw(System.Drawing.Graphics g, bool selected, bool enabled)
            {
                // Enabled boxes are drawn at alpha 200 and disabled ones at alpha 30. A selected
                // box gets a 2-pixel dashed pen instead of the default width.
                System.Drawing.Color color = enabled ? System.Drawing.Color.FromArgb(200, System.Drawing.Color.DarkBlue) : System.Drawing.Color.FromArgb(30, System.Drawing.Color.DarkBlue);

                using (System.Drawing.Pen pen = new System.Drawing.Pen(color))
                {
                    if (selected)
                        pen.Width = 2.0F;

                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    g.DrawRectangle(pen, this.m_rectangle);
                }
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            public override bool Equals(object obj)
            {
                MatchBox that = obj as MatchBox;

                if (that == null)
                    return false;

                // Two boxes are equal when both the page and the rectangle values match. The
                // parent document is ignored.
                if (this.PageNumber == that.PageNumber)
                    return this.Rectangle.Equals(that.Rectangle);
                else
                    return false;
            }

            public MatchBox Copy()
            {
                // The copy keeps the same parent document and gets a new rectangle with the same
                // values.
                return new Document.MatchBox(m_parent, m_pageNumber, new System.Drawing.Rectangle(m_rectangle.X, m_rectangle.Y, m_rectangle.Width, m_rectangle.Height));
            }
        }

        // For sorting
        public class MatchBoxComparer : IComparer<Document.MatchBox>
        {
            public int Compare(Document.MatchBox x, Document.MatchBox y)
            {
                // Orders boxes by page, then by top edge, then by left edge. On one page, a box at
                // Y 10, X 50 sorts before a box at Y 20, X 0.
                if (x.PageNumber != y.PageNumber)
                   return x.PageNumber.CompareTo(y.PageNumber);
                else
                    if (x.Rectangle.Y != y.Rectangle.Y)
                        return x.Rectangle.Y.CompareTo(y.Rectangle.Y);
                    else
                        return x.Rectangle.X.CompareTo(y.Rectangle.X);
            }
        }

        // For recuperating only certain pages
        public class MatchBoxesCollection : List<Document.MatchBox>
        {
            public bool IsInsideMatchBox(System.Drawing.Rectangle objectBox, int pageNumber)
            {
                // Tracks whether the page has any boxes at all, so a page without boxes can be
                // treated differently from a page whose boxes all miss.
                bool pageFound = false;
                foreach (Document.MatchBox _box in this)
                {
                    if (_box.PageNumber == pageNumber)
                    {
                        pageFound = true;

                        if (_box.Rectangle.Contains(objectBox))
                            return true;
                    }
                }
                // Returns true if any box on the page fully contains objectBox, and false if the
                // page has boxes but none contains it. A page with no boxes returns true, so every
                // object on it passes.
                return !pageFound; // if we don't find the page among the match boxes, is i ok to replace.
            }

            public Document.MatchBox[] GetMatchBoxesForPage(int pageNumber)
            {
                // Boxes are returned in the list's own order, not sorted.
                List<Document.MatchBox> matchBoxes = new List<MatchBox>();
                foreach (Document.MatchBox _box in this)
                {
                    if (_box.PageNumber == pageNumber)
                        matchBoxes.Add(_box);
                }
                return matchBoxes.ToArray();
            }

        }


        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public void ViewPdf()
        {
            // Bytes are loaded first. If they are still null afterwards, nothing is written or
            // opened.
            LoadPdfBytes(); // in case doc supplied by signer, but data not yet uploaded.
            byte[] theBytes = PdfBytes;
            if (theBytes != null)
            {
                string tempFileName = FileHandlers.GetTempFileName(".pdf");
                FileHandlers.WriteBytes(theBytes, tempFileName);
                // The temporary PDF is opened with the shell's registered viewer and is not
                // deleted here.
                Process.Start(tempFileName);
            }
        }

        public void MoveSequenceUp()
        { 
            // The numbering scope is the envelope, reached either directly or through the parent
            // template. When there is no envelope, the template's own sorted documents are used.
            Envelope envelope = (Parent is Envelope) ? (Parent as Envelope) : (Parent as Template).ParentEnvelope;
            Template template = Parent as Template;

            List<Document> docs = (envelope != null) ? envelope.GetAllEnvelopeAndTemplateDocuments() : template.GetDocumentsSorted();

            Document beforeDoc = null;
            // Finds the document just before this one. If this one is first, beforeDoc stays null
            // and no IDs change, but the parent is still marked dirty.
            foreach (Document doc in docs)
            {
                if (doc == this )
                {
                    break; 
                }
                
                beforeDoc = doc;
            }

            if (null != beforeDoc)
            {
                int currentIndex = 1;

                // Renumbers from 1 while swapping this document with its predecessor. For
                // documents A, B, C with this = C, the result is A = 1, C = 2, B = 3.
                foreach (Document doc in docs)
                {
                    if (doc != this)
                    {
                        if (doc == beforeDoc)
                        {
                            this.SequentialId = currentIndex; 
                            
                            currentIndex++;

                            doc.SequentialId = currentIndex;
                        }
                        else
                        {
                            doc.SequentialId = currentIndex;
                        }
                    }

                    currentIndex++;
                }
            }

            m_parent.SetDirty(this);
        }


        public void MoveSequenceDown()
        {
            Envelope envelope = (Parent is Envelope) ? (Parent as Envelope) : (Parent as Template).ParentEnvelope;
            Template template = Parent as Template;

            List<Document> docs = (envelope != null) ? envelope.GetAllEnvelopeAndTemplateDocuments() : template.GetDocumentsSorted();

            Document beforeDoc = null; 
            Document nextDoc = null;
            // beforeDoc trails the loop by one element, so the element reached right after this
            // one becomes nextDoc. When this one is last, nextDoc stays null and no IDs change.
            foreach (Document doc in docs)
            {
                if (beforeDoc == this)
                {
                    nextDoc = doc;
                    break;
                }

                beforeDoc = doc;
            }

            if (null != nextDoc)
            {
                int currentIndex = 1;

                foreach (Document doc in docs)
                {
                    if (doc != this)
                    {
                        // The following document takes the current index and this one takes the
                        // next index, which swaps their order.
                        if (doc == nextDoc)
                        {
                            doc.SequentialId = currentIndex;
                       
                            currentIndex++;
                            
                            this.SequentialId = currentIndex;
                        }
                        else
                        {
                            doc.SequentialId = currentIndex;
                        }
                    }

                    currentIndex++;
                }
            }

            m_parent.SetDirty(this);
        }

        public void LoadPdfBytes()
        {
            if (Parent is Envelope)
            {
                // Bytes are requested only when none are present. The parent is asked to load
                // them, and this document's size is then checked again.
                if (PdfBytesSize == 0)
                {
                    (Parent as Envelope).LoadPdfBytes(); // in case doc supplied by signer, but data not yet uploaded.
                }
            }
            else
            {
                // Any parent that is not an Envelope is treated as a Template here.
                if (PdfBytesSize == 0)
                {
                    (Parent as Template).LoadPdfBytes(); // in case doc supplied by signer, but data not yet uploaded.
                }

                // If the template could not supply the bytes, the envelope that owns the template
                // is tried next.
                if (PdfBytesSize == 0 && (Parent as Template).ParentEnvelope != null) 
                {
                    (Parent as Template).ParentEnvelope.LoadPdfBytes(); // in case doc supplied by signer, but data not yet uploaded.
                }
            }
        }

        public List<PDFSearch.WordPositionWithPage> FindWordPositions(string word)
        {
            // Signer-supplied documents return an empty list without loading or searching any
            // bytes.
            if (SuppliedBySigner)
                return new List<PDFSearch.WordPositionWithPage>();

            if (PdfBytesSize == 0)
                LoadPdfBytes();

            // Searches the wrapped record's bytes after any load attempt. If loading found
            // nothing, the search receives whatever is still stored there.
            return PDFSearch.FindWordPositions(m_document.PDFBytes, word);
        }

        public bool ContainsWord(string word)
        {
            // Runs a full position search and only checks whether the list is non-empty.
            return FindWordPositions(word).Count > 0;
        }

        public void SetDirty()
        {
            // Unlike the property setters, this checks for a null parent first, and it passes the
            // file itself rather than this document as the sender.
            if (m_parent != null)
            {
                this.m_parent.SetDirty(m_parent);
            }
        }



    }
}
