/*
 * Wraps one API tab record and adds change tracking, on-screen drawing and anchor-based placement
 * for tabs that recipients fill in on PDF pages. Most property setters write through to the
 * wrapped record and call SetDirty, which tells the owning file (directly, or through a
 * Recipient's parent) that something changed, unless dirty events are switched off; constructors
 * and Clone keep them off while they fill fields. Draw picks a painter by tab type, and each
 * painter sizes the tab, rebuilds the hit-test regions and may move an anchored tab onto its
 * anchor point, so HitTest answers for the last Draw. Anchored tabs are placed by searching a
 * document's text for the anchor string and cloning the root tab at each match; each clone is then
 * turned for rotated pages, and the whole group is shifted to stay on the page. The nested
 * FormField class keeps custom-field settings such as length, line count and validation in the
 * same wrapped record and checks entered values by field kind.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DocuSign.BraroRia.Common.DocuSignApi;
using System.Windows.Forms;
using static DocuSign.BraroRia.Common.PDFSearch;
using PDFNet=pdftron.PDF;
using Drawing2D = System.Drawing.Drawing2D;

using System.IO;
using DocuSign.BraroRia.Common.Properties;
using System.Text.RegularExpressions;
using System.Globalization;
using DocuSign.BraroRia.Common.files;
using System.Runtime.InteropServices;


namespace DocuSign.BraroRia.Common
{
    /// <summary>
    /// Owns two GDI+ regions for hit-testing, one for the scaling control, and a FormField that may
    /// hold a Windows Forms control; Dispose releases the body and anchor regions and the
    /// FormField, and ignores any exception they throw.
    /// </summary>
    public class Tab : IDisposable
    {
        #region Attributes

        /// <summary>
        /// Horizontal anchor offset that the Anchored setter applies when none is set. Because X =
        /// AnchorPoint.X - AnchorXOffset, -9 puts the tab 9 units to the right of the anchor, and
        /// DrawAnchor then draws the connector to the tab's left edge.
        /// </summary>
        public const int ANCHOR_X_DEFAULT_OFFSET = -9;

        public const string REQUIRE_COMPLETION = "requirecompletion";

        /// <summary>
        /// Multiplies ScaleValue for every size in DrawSignatureTab: ScaleValue 1 draws at 0.7,
        /// ScaleValue 0.5 draws at 0.35.
        /// </summary>
        private const float NEW_SIGNATURE_TABS_SCALE = 0.7f;

        /// <summary>
        /// The Y coordinates of signature tab bodies are lowered by 20px.
        /// </summary>
        private const float NEW_SIGNATURE_TABS_Y_OFFSET = 20;

        /// <summary>
        /// This constant determines how scaling is shown in the UI.
        /// </summary>
        public const int SCALING_CONTROL_HEIGHT = 33;


        // If parent is Envelope, then this is a tab from the Envelope.
        private object m_parent;

        /// <summary>
        /// May hold an Envelope, a Recipient or another file object; ParentTabCollection and
        /// SetDirty branch on its runtime type, so changing it changes where the tab is listed and
        /// whom it notifies.
        /// </summary>
        public object Parent
        {
            get { return m_parent; }
            set { m_parent = value; }
        }

        /// <summary>
        /// Gives the tab list of an Envelope or Recipient parent and null for any other parent, so
        /// the anchor placement methods, which add and remove through it, need one of those two
        /// parents.
        /// </summary>
        public TabCollection ParentTabCollection
        {
            get
            {
                TabCollection tabs = null;
                if (Parent is Envelope)
                    tabs = ((Envelope)Parent).Tabs;
                else if (Parent is Recipient)
                    tabs = ((Recipient)Parent).Tabs;
                return tabs;
            }
        }

        /// <summary>
        /// The record the service sends and receives; most properties below read and write it
        /// directly. The webTab constructor replaces it with the received object rather than
        /// copying values into it.
        /// </summary>
        private DocuSignApi.Tab m_tab = new DocuSignApi.Tab();
        public DocuSign.BraroRia.Common.DocuSignApi.Tab WebTab
        {
            get
            {
                return m_tab;
            }
        }

        private bool m_selected = false;
        /// <summary>
        /// Setting it to true shows the form field's TextBox and gives it focus if it lacks focus;
        /// setting it to false hides the box. For other controls or tab kinds it only stores the
        /// flag, which Draw reads to add the green outline.
        /// </summary>
        public bool Selected
        {
            get
            {
                return m_selected;
            }
            set
            {
                m_selected = value;
                if (IsFormFieldTab && FormFieldProperties.UI_Control is TextBox)
                {
                    FormFieldProperties.UI_Control.Visible = m_selected;
                    if (m_selected)
                        if (!FormFieldProperties.UI_Control.Focused)
                            FormFieldProperties.UI_Control.Focus();
                }
            }
        }

        private bool m_enabled = true;
        public bool Enabled
        {
            get
            {
                return m_enabled;
            }
            set
            {
                m_enabled = value;
            }
        }

        /// <summary>
        /// Width and height start at 30 and are recomputed by each Draw painter, so Clone,
        /// DrawAnchor and the fit-inside-page checks use these defaults until the tab has been
        /// drawn once.
        /// </summary>
        private float m_width = 30;
        public float Width
        {
            get
            {
                return m_width;
            }
        }

        private float m_height = 30;
        public float Height
        {
            get
            {
                return m_height;
            }
        }

        private float m_heightUnscaled = 30;

        private Guid m_id = Guid.Empty;
        /// <summary>
        /// Scale of signature-style tabs as a fraction, kept on the record;
        /// SetScaleFromScalingControlY keeps it between 0.5 and 1 in steps of 0.05, and every
        /// constructor starts it at 1 and marks it specified.
        /// </summary>
        public decimal ScaleValue
        {
            get
            {
                return m_tab.ScaleValue;
            }
            set
            {
                if (m_tab.ScaleValue != value)
                {
                    m_tab.ScaleValue = value;
                    SetDirty();
                }
            }
        }

        /// <summary>
        /// Local identity that does not go into the record. Every constructor except the
        /// parameterless one assigns a new Guid, so Clone produces a different Id, and
        /// IsDuplicateAnchoredTab uses it to keep a tab from matching itself.
        /// </summary>
        public Guid Id
        {
            get
            {
                return m_id;
            }
            set
            {
                if (m_id != value)
                {
                    m_id = value;
                    SetDirty();
                }
            }
        }

        private Document m_document;
        public Document Document
        {
            get
            {
                return m_document;
            }
            set
            {
                if (!ReferenceEquals(m_document, value))
                {
                    m_document = value;
                    SetDirty();
                }
            }
        }

        /// <summary>
        /// This is document's sequential id which is 1, 2, 3...
        /// 
        /// Unless you know that the tab's id is the sequential id (which usually
        /// the case with new DocuSignFiles), you should use the Document property
        /// for tab's Document ID.
        /// </summary>
        public int SequentialDocId
        {
            // The record keeps the id as text; when it is missing or not an integer the getter
            // returns -1 instead of throwing.
            get
            {
                int value;
                if (!int.TryParse(m_tab.DocumentID, out value))
                    return -1;
                return value;
            }
            // Stores the number as its string form; only a change in that string marks the tab
            // dirty.
            set
            {
                string sValue = value.ToString();
                if (m_tab.DocumentID != sValue)
                {
                    m_tab.DocumentID = sValue;
                    SetDirty();
                }
            }
        }

        private Guid m_recipientID = Guid.Empty;
        public Guid RecipientId
        {
            get
            {
                return m_recipientID;
            }
            set
            {
                if (m_recipientID != value)
                {
                    m_recipientID = value;
                    SetDirty();
                }
            }
        }

        /// <summary>
        /// This is recipient's sequential id which is 1, 2, 3...
        /// 
        /// Unless you know that the tab's id is the sequential id (which usually
        /// the case with new DocuSignFiles), you should use the RecipientId property
        /// for tab's RecipientID.
        /// </summary>
        public int SequentialRecipientId
        {
            // Same rule as SequentialDocId: -1 when the record's RecipientID text is missing or
            // not an integer.
            get
            {
                int value;
                if (!int.TryParse(m_tab.RecipientID, out value))
                    return -1;
                return value;
            }
            set
            {
                string sValue = value.ToString();
                if (m_tab.RecipientID != sValue)
                {
                    m_tab.RecipientID = sValue;
                    SetDirty();
                }
            }
        }

        public DocuSignApi.TabTypeCode TabType
        {
            get
            {
                return m_tab.Type;
            }
            set
            {
                if (m_tab.Type != value)
                {
                    m_tab.Type = value;
                    SetDirty();
                }
            }
        }

        public string Name
        {
            get
            {
                return m_tab.Name;
            }
            set
            {
                // Null becomes an empty string and the value is trimmed, so setting "  A " after
                // "A" finds them equal and raises no dirty event.
                string s = value != null ? value.Trim() : string.Empty;
                if (m_tab.Name != s)
                {
                    m_tab.Name = s;
                    SetDirty();
                }
            }
        }

        /// <summary>
        /// Label is trimmed the same way; FormField.GroupId keeps a radio button's group name here,
        /// so setting one sets the other.
        /// </summary>
        public string Label
        {
            get
            {
                return m_tab.TabLabel;
            }
            set
            {
                string s = value != null ? value.Trim() : string.Empty;
                if (m_tab.TabLabel != s)
                {
                    m_tab.TabLabel = s;
                    SetDirty();
                }
            }
        }

        /// <summary>
        /// Trimmed like Name; FormField.Checked treats the exact value "X" as checked and an empty
        /// string as unchecked.
        /// </summary>
        public string Value
        {
            get
            {
                return m_tab.Value;
            }
            set
            {
                string s = value != null ? value.Trim() : string.Empty;
                if (m_tab.Value != s)
                {
                    m_tab.Value = s;
                    SetDirty();
                }
            }
        }

        /// <summary>
        /// One-based page, kept as text in the record and read with int.Parse; PlaceAnchoredTabs
        /// sets it from a match's zero-based PageIndex plus one, and the PDF page lookups subtract
        /// one again.
        /// </summary>
        public int PageNumber
        {
            get
            {
                return int.Parse(m_tab.PageNumber);
            }
            set
            {
                string sValue = value.ToString();
                if (m_tab.PageNumber != sValue)
                {
                    m_tab.PageNumber = sValue;
                    SetDirty();
                }
            }
        }

        /// <summary>
        /// Page coordinates in whole units kept as text. For an anchored tab whose string was
        /// found, the painters and PlaceAnchoredTabs derive them as AnchorPoint minus the anchor
        /// offsets.
        /// </summary>
        public int X
        {
            get
            {
                return int.Parse(m_tab.XPosition);
            }
            set
            {
                string sValue = value.ToString();
                if (m_tab.XPosition != sValue)
                {
                    m_tab.XPosition = sValue;
                    SetDirty();
                }
            }
        }

        public int Y
        {
            get
            {
                return int.Parse(m_tab.YPosition);
            }
            set
            {
                string sValue = value.ToString();
                if (m_tab.YPosition != sValue)
                {
                    m_tab.YPosition = sValue;
                    SetDirty();
                }
            }
        }

        /// <summary>
        /// Tab-level flag held on this object rather than the record, and drawn as a red star by
        /// DrawTabAttributes; FormField.Required is a separate flag stored in the record.
        /// </summary>
        private bool m_required = false;
        public bool Required
        {
            get
            {
                return m_required;
            }
            set
            {
                if (m_required != value)
                {
                    m_required = value;
                    SetDirty();
                }
            }
        }

        private bool m_locked = false;
        /// <summary>
        /// Held on this object like Required and drawn as a lock icon; FormField.Locked is the
        /// separate value kept in the record.
        /// </summary>
        public bool Locked
        {
            get
            {
                return m_locked;
            }
            set
            {
                if (m_locked != value)
                {
                    m_locked = value;
                    SetDirty();
                }
            }
        }

        /// <summary>
        /// Stays false until the last line of each constructor, so the setters that constructors
        /// call do not notify the parent; SuppressDirtyEvents exposes it inverted.
        /// </summary>
        private bool m_generatesDirtyEvents;

        public bool SuppressDirtyEvents
        {
            get
            {
                return !m_generatesDirtyEvents;
            }
            set
            {
                m_generatesDirtyEvents = !value;
            }
        }

        /// <summary>
        /// Links a root anchored tab with the clones placed for it. Clone copies the id, so all
        /// copies of one anchor share it; RemoveOtherAnchoredTabsFromGroup and
        /// AdjustAnchoredTabsGroupToFitInsideDocument select tabs by it.
        /// </summary>
        private Guid m_anchorTabGroupId = Guid.Empty;

        public string AnchorTabString
        {
            get
            {
                return m_tab.AnchorTabItem.AnchorTabString;
            }
            // The first assignment also creates a group id, and later assignments keep it;
            // SetDirty runs even when the string is unchanged.
            set
            {
                m_tab.AnchorTabItem.AnchorTabString = value;
                if (m_anchorTabGroupId == Guid.Empty)
                    m_anchorTabGroupId = Guid.NewGuid();
                SetDirty();
            }
        }

        /// <summary>
        /// Offset between anchor point and tab position: X = AnchorPoint.X - AnchorXOffset, so with
        /// an anchor at 150 and offset -9 the tab's X is 159.
        /// </summary>
        public double AnchorXOffset
        {
            get
            {
                return m_tab.AnchorTabItem.XOffset;
            }
            set
            {
                m_tab.AnchorTabItem.XOffset = value;
                SetDirty();
            }
        }

        /// <summary>
        /// Same relation vertically: an anchor at Y 205 with the signature default of 36 gives a
        /// tab Y of 169.
        /// </summary>
        public double AnchorYOffset
        {
            get
            {
                return m_tab.AnchorTabItem.YOffset;
            }
            set
            {
                m_tab.AnchorTabItem.YOffset = value;
                SetDirty();
            }
        }

        /// <summary>
        /// Unit of the anchor offsets; Clone copies it and UnitTypeCodeFromString converts text to
        /// it.
        /// </summary>
        public UnitTypeCode AnchorUnit
        {
            get
            {
                return m_tab.AnchorTabItem.Unit;
            }
            set
            {
                m_tab.AnchorTabItem.Unit = value;
                SetDirty();
            }
        }

        private bool m_anchored = false;
        public bool Anchored
        {
            // A tab counts as anchored only when the flag is set and an anchor string exists, so
            // clearing the string un-anchors it without touching the flag.
            get
            {
                return m_anchored && !string.IsNullOrEmpty(m_tab.AnchorTabItem.AnchorTabString);
            }
            set
            {
                // Turning anchoring on needs AnchorTabString first and throws otherwise. Zero
                // offsets get defaults: X -9, and Y 36 for SignHere, None and InitialHereOptional
                // or 9 for every other type. Non-zero offsets are kept, which is why Clone copies
                // the offsets before setting Anchored.
                if (value)
                {
                    if (!string.IsNullOrEmpty(AnchorTabString))
                    {
                        m_anchored = true;
                        if (AnchorXOffset == 0)
                            AnchorXOffset = ANCHOR_X_DEFAULT_OFFSET;
                        if (AnchorYOffset == 0)
                            if (TabType == TabTypeCode.SignHere || TabType == TabTypeCode.None || TabType == TabTypeCode.InitialHereOptional)
                                AnchorYOffset = 36;
                            else
                                AnchorYOffset = 9;
                    }
                    else
                    {
                        throw new Exception("AnchorTabString must be set.");
                    }
                }
                else
                {
                    m_anchored = false;
                }
                SetDirty();
            }
        }

        private bool m_anchoredToNonExistingString = false;
        /// <summary>
        /// Set on an anchored tab whose string was not found. The painters then leave X and Y
        /// alone, DrawAnchor adds a red question mark, and HitTestAnchor answers only for such
        /// tabs.
        /// </summary>
        public bool AnchoredToNonExistingString
        {
            get { return m_anchoredToNonExistingString; }
            set { m_anchoredToNonExistingString = value; }
        }

        /// <summary>
        /// Pages on which an anchor match may produce tabs, inclusive at both ends. The default
        /// range of 1 to int.MaxValue accepts every page, and IsEmpty reports exactly that default.
        /// </summary>
        public class PageRange
        {
            public int StartPage
            {
                get { return m_startPage; }
                set { m_startPage = value; }
            }
            public int EndPage
            {
                get { return m_endPage; }
                set { m_endPage = value; }
            }
            public bool IsEmpty
            {
                get { return m_startPage == 1 && m_endPage == int.MaxValue; }
            }
            private int m_startPage = 1;
            private int m_endPage = int.MaxValue;
            public PageRange() { }
        }

        /// <summary>
        /// The setter shares the given object, but Clone copies the start and end into the clone's
        /// own range, so clones do not share a range with their root.
        /// </summary>
        private PageRange m_anchoredTabPageRange = new PageRange();
        public PageRange AnchoredTabPageRange
        {
            get { return m_anchoredTabPageRange; }
            set { m_anchoredTabPageRange = value; }
        }

        public Guid AnchorTabGroupId
        {
            get { return m_anchorTabGroupId; }
            set { m_anchorTabGroupId = value; }
        }

        private PointF m_anchorPoint = PointF.Empty; // By default tab Anchor point is on the tab
        /// <summary>
        /// Anchor point describes where the tab is positioned and not necessarily
        /// where the tab is.
        /// </summary>
        public PointF AnchorPoint
        {
            get { return m_anchorPoint; }
            set { m_anchorPoint = value; }
        }

        /// <summary>
        /// Body region, with the lock and star boxes added, that each Draw empties and refills;
        /// HitTest reads what the last Draw left.
        /// </summary>
        private Region m_drawRegion = new Region();

        /// <summary>
        /// Region of the anchor icon, also emptied and refilled by each Draw, for HitTestAnchor.
        /// </summary>
        private Region m_drawAnchorRegion = new Region();

        /// <summary>
        /// Filled only by DrawTabScalingControl, which empties it first; Draw does not touch it.
        /// </summary>
        private Region m_drawScalingControlRegion = new Region();

        private Point m_mouseDragOffset = new Point();
        public Point MouseDragOffset
        {
            get { return m_mouseDragOffset; }
            set { m_mouseDragOffset = value; }
        }

        public bool IsSigningTab
        {
            // Draw also paints InitialHere and SignerAttachment as signature tabs, but they are
            // not counted here.
            get
            {
                // if TabType is empty, then it is a signing tab that hasn't been placed on the document yet.
                return TabType == TabTypeCode.SignHere ||
                       TabType == TabTypeCode.SignHereOptional ||
                       TabType == TabTypeCode.None ||
                       TabType == TabTypeCode.InitialHereOptional;
            }
        }

        public bool IsFormFieldTab
        {
            get
            {
                return TabType == TabTypeCode.Custom;
            }
        }

        /// <summary>
        /// True for Custom, Company and Title tabs; the CustomTabType setter and Clone use it to
        /// decide whether a FormField is rebuilt or copied.
        /// </summary>
        public bool HasLockedAndRequiredForTheRecipient
        {
            get
            {
                return IsFormFieldTab || TabType == TabTypeCode.Company || TabType == TabTypeCode.Title;
            }
        }

        private FormField m_formField;
        public FormField FormFieldProperties
        {
            get
            {
                return m_formField;
            }
            set { m_formField = value; }
        }

        public CustomTabType CustomTabType
        {
            get
            {
                return m_tab.CustomTabType;
            }
            // A changed field kind replaces FormField with a new one built from that kind's
            // defaults (width, Required), so earlier length, validation and list settings are
            // dropped. For Custom tabs all custom-field Specified flags are then set so the record
            // sends them.
            set
            {
                if (m_tab.CustomTabType != value)
                {
                    m_tab.CustomTabType = value;
                    if (IsFormFieldTab || HasLockedAndRequiredForTheRecipient)
                        m_formField = new FormField(this);
                    SetDirty();
                }
                m_tab.CustomTabTypeSpecified = true;

                if (m_tab.Type == TabTypeCode.Custom)
                {
                    m_tab.CustomTabDisableAutoSizeSpecified = true;
                    m_tab.CustomTabHeightSpecified = true;
                    m_tab.CustomTabLockedSpecified = true;
                    m_tab.CustomTabRequiredSpecified = true;
                    m_tab.CustomTabTypeSpecified = true;
                    m_tab.CustomTabWidthSpecified = true;
                    m_tab.TemplateLockedSpecified = true;
                    m_tab.TemplateRequiredSpecified = true;
                }
            }
        }

        public string CustomTabTypeString
        {
            get
            {
                return CustomTabTypeStringFromType(CustomTabType);
            }
        }

        /// <summary>
        /// Any kind without its own case, for example Text, Date or Number, is shown as Data Field.
        /// </summary>
        public static string CustomTabTypeStringFromType(CustomTabType type)
        {
            switch (type)
            {
                case CustomTabType.Checkbox:
                    return "Check Box";
                case CustomTabType.List:
                    return "Drop Down";
                case CustomTabType.Radio:
                    return "Radio Button";
                default:
                    return "Data Field";
            }
        }

        /// <summary>
        /// Types with no case, TabTypeCode.None among them, are shown as the generic word Tab.
        /// </summary>
        public static string TabTypeStringFromType(TabTypeCode type)
        {
            switch (type)
            {
                case TabTypeCode.Company:
                    return "Company";
                case TabTypeCode.Custom:
                    return "Form Field";
                case TabTypeCode.DateSigned:
                    return "Date Signed";
                case TabTypeCode.FullName:
                    return "Name";
                case TabTypeCode.InitialHere:
                    return "Initial";
                case TabTypeCode.InitialHereOptional:
                    return "Optional Initial";
                case TabTypeCode.SignHere:
                    return "Signature";
                case TabTypeCode.SignHereOptional:
                    return "Optional Signature";
                case TabTypeCode.Title:
                    return "Title";
                case TabTypeCode.SignerAttachment:
                    return "Signer Attachment";
                default:
                    return "Tab";
            }
        }

        public string TabTypeString
        {
            get
            {
                // Custom tabs show their field kind, for example Check Box, and other tabs show
                // their tab type name.
                if (TabType == TabTypeCode.Custom)
                    return CustomTabTypeString;
                else
                    return TabTypeStringFromType(TabType);
            }
        }

        public bool IsDuplicateAnchoredTab(Tab t)
        {
            // Two different anchored tabs are duplicates when type, field kind, label, name,
            // anchor string, both offsets and page range all match; position, value and the
            // Required and Locked flags are not compared, and a tab never matches itself because
            // the Ids are equal.
            return t.Anchored && Anchored
                && t.Id != Id
                && t.TabType == TabType
                && t.CustomTabType == CustomTabType
                && t.Label == Label
                && t.Name == Name
                && t.AnchorTabString == AnchorTabString
                && t.AnchorXOffset == AnchorXOffset
                && t.AnchorYOffset == AnchorYOffset
                && t.AnchoredTabPageRange.StartPage == AnchoredTabPageRange.StartPage
                && t.AnchoredTabPageRange.EndPage == AnchoredTabPageRange.EndPage;
        }

        #endregion

        #region Create & Destroy

        /// <summary>
        /// Leaves Id empty and page and position unset in the record; dirty events are switched on
        /// only after the FormField is built.
        /// </summary>
        public Tab()
        {
            m_tab.AnchorTabItem = new AnchorTab();
            m_tab.Value = String.Empty;
            m_tab.ScaleValue = 1;
            m_tab.ScaleValueSpecified = true;

            m_formField = new FormField(this);
            m_generatesDirtyEvents = true;
        }

        /// <summary>
        /// New local tab on page 1 at (1,1) with a fresh Id; these setters run while dirty events
        /// are still off, so the parent is not notified.
        /// </summary>
        public Tab(object parent)
        {
            m_parent = parent;
            Id = Guid.NewGuid();
            PageNumber = 1;
            X = 1;
            Y = 1;
            m_tab.AnchorTabItem = new AnchorTab();
            m_tab.Value = String.Empty;
            m_tab.ScaleValue = 1;
            m_tab.ScaleValueSpecified = true;

            m_formField = new FormField(this);
            m_generatesDirtyEvents = true;
        }

        /// <summary>
        /// Wraps a record received from the service in place, so later setter changes go straight
        /// into that object.
        /// </summary>
        public Tab(object parent, DocuSignApi.Tab webTab)
        {
            m_parent = parent;

            // The FormField is built while m_tab is still the default record, so its constructor's
            // width, height and Required writes land there and the received record keeps its own
            // custom-field values; after the swap FormField reads the received record, because it
            // always goes through m_parent.m_tab.
            m_formField = new FormField(this);

            m_tab = webTab;

            Id = Guid.NewGuid();

            // A received X offset is stored with its sign reversed, for example 9 becomes -9; a
            // record without an anchor item gets an empty one so the anchor properties can read
            // it.
            if (m_tab.AnchorTabItem == null)
                m_tab.AnchorTabItem = new AnchorTab();
            else
                m_tab.AnchorTabItem.XOffset = (-m_tab.AnchorTabItem.XOffset);

            // Anchoring only when a string is present avoids the Anchored setter's exception, and
            // it fills the default offsets where the received ones are zero.
            if (!string.IsNullOrEmpty(m_tab.AnchorTabItem.AnchorTabString))
                Anchored = true;

            // A radio button's group name from the record is copied into the Label, where GroupId
            // keeps it.
            if (FormFieldProperties.HasGroupId && !String.IsNullOrEmpty(m_tab.CustomTabRadioGroupName))
                FormFieldProperties.GroupId = m_tab.CustomTabRadioGroupName;

            if (m_tab.Value == null)
                m_tab.Value = string.Empty;

            if (m_tab.Type == TabTypeCode.Custom)
            {
                m_tab.CustomTabDisableAutoSizeSpecified = true;
                m_tab.CustomTabHeightSpecified = true;
                m_tab.CustomTabLockedSpecified = true;
                m_tab.CustomTabRequiredSpecified = true;
                m_tab.CustomTabTypeSpecified = true;
                m_tab.CustomTabWidthSpecified = true;
                m_tab.TemplateLockedSpecified = true;
                m_tab.TemplateRequiredSpecified = true;
            }

            // Records that arrive without a scale are given 1 and marked specified, the same start
            // value the other constructors use.
            if (!m_tab.ScaleValueSpecified)
            {
                m_tab.ScaleValue = 1;
                m_tab.ScaleValueSpecified = true;
            }

            m_generatesDirtyEvents = true;
        }

        /// <summary>
        /// Builds a tab through the public setters, so name and label are trimmed, on page 1 at
        /// (1,1) with scale 1. The FormField is created after TabType is set, so RequiredByDefault
        /// sees the given type.
        /// </summary>
        public Tab(object parent, Document document, Guid recipientId, TabTypeCode tabType, string name, string label)
        {
            m_parent = parent;
            Id = Guid.NewGuid();
            Document = document;
            RecipientId = recipientId;
            TabType = tabType;
            Name = name;
            Value = String.Empty;
            m_tab.ScaleValue = 1;
            m_tab.ScaleValueSpecified = true;
            Label = label;
            PageNumber = 1;
            X = 1;
            Y = 1;
            m_tab.AnchorTabItem = new AnchorTab();

            m_formField = new FormField(this);
            m_generatesDirtyEvents = true;
        }

        #endregion

        #region Draw

        /// <summary>
        /// One character cell of 6 by 11 units. FormField turns CustomTabWidth and CustomTabHeight
        /// into characters and lines with it: width 60 is 10 characters and height 33 is 3 lines.
        /// </summary>
        public static readonly Size OneCharSize = new Size(6, 11);
        /// <summary>
        /// Narrows the drawn width of form fields to 90 percent of the character count times the
        /// cell width.
        /// </summary>
        public static readonly float hShrink = (float)0.9;
        /// <summary>
        /// Shared by all tabs and never disposed here, unlike the signature font that
        /// DrawSignatureTab makes and disposes on each call.
        /// </summary>
        private static readonly Font REQ_FONT = new Font("Arial", 11, FontStyle.Regular);
        private static readonly Font LABEL_FONT = new Font("Arial", 9, FontStyle.Regular);
        private static readonly Font DATA_FONT = new Font("Arial", 8, FontStyle.Regular);
        private static readonly Font SIGNER_FONT = new Font("Arial", 8, FontStyle.Italic);

        /// <summary>
        /// Empties the body and anchor regions, then lets the painter for the tab type refill them.
        /// A type with no case, TabTypeCode.None among them, draws nothing and leaves HitTest
        /// false. The painters receive X and Y as floats and may reassign X and Y for anchored
        /// tabs, which marks the parent dirty when the value changes.
        /// </summary>
        public void Draw(Graphics g)
        {
            m_drawRegion.MakeEmpty();
            m_drawAnchorRegion.MakeEmpty();
            switch (TabType)
            {
                case TabTypeCode.SignHere:
                    DrawSignatureTab(X, Y, g, Enabled, true, true, false, false, false);
                    break;

                case TabTypeCode.SignHereOptional:
                    DrawSignatureTab(X, Y, g, Enabled, true, true, false, true, false);
                    break;

                case TabTypeCode.InitialHere:
                    DrawSignatureTab(X, Y, g, Enabled, true, true, true, false, false);
                    break;

                case TabTypeCode.InitialHereOptional:
                    DrawSignatureTab(X, Y, g, Enabled, true, true, true, true, false);
                    break;

                case TabTypeCode.SignerAttachment:
                    DrawSignatureTab(X, Y, g, Enabled, true, true, false, false, true);
                    break;

                case TabTypeCode.Company:
                    DrawDataTab(X, Y, g, Resources.Tab_Company, Value, Enabled, true, true);
                    break;

                case TabTypeCode.FullName:
                    DrawDataTab(X, Y, g, Resources.Tab_FullName, Value, Enabled, true, true);
                    break;

                case TabTypeCode.Title:
                    DrawDataTab(X, Y, g, Resources.Tab_Title, Value, Enabled, true, true);
                    break;

                case TabTypeCode.DateSigned:
                    DrawDataTab(X, Y, g, Resources.Tab_DateSigned, Value, Enabled, true, true);
                    break;

                case TabTypeCode.Custom:
                    switch (CustomTabType)
                    {
                        case CustomTabType.Checkbox:
                            Bitmap img = null;
                            // The image follows FormField.Checked, that is whether Value is
                            // exactly "X".
                            if (FormFieldProperties.Checked)
                                img = Resources.IMG_CheckBox;
                            else
                                img = Resources.IMG_CheckBoxUnchecked;
                            DrawFormTab(X, Y, g, Enabled, true, true, img);
                            break;
                        case CustomTabType.Date:
                            DrawFormTab(X, Y, g, Enabled, true, true, Resources.IMG_SingleLine);
                            break;
                        case CustomTabType.Email:
                            DrawFormTab(X, Y, g, Enabled, true, true, Resources.IMG_SingleLine);
                            break;
                        case CustomTabType.List:
                            DrawFormTab(X, Y, g, Enabled, true, true, Resources.IMG_DropDown);
                            break;
                        case CustomTabType.Number:
                            DrawFormTab(X, Y, g, Enabled, true, true, Resources.IMG_SingleLine);
                            break;
                        case CustomTabType.Radio:
                            Bitmap img2 = null;
                            if (FormFieldProperties.Checked)
                                img2 = Resources.IMG_RadioButton;
                            else
                                img2 = Resources.IMG_RadioButtonUnchecked;
                            DrawFormTab(X, Y, g, Enabled, true, true, img2);
                            break;
                        case CustomTabType.SSN:
                            DrawFormTab(X, Y, g, Enabled, true, true, Resources.IMG_SingleLine);
                            break;
                        case CustomTabType.Text:
                            // A Text field with more than one line gets the multi-line image; its
                            // height also grows in DrawFormTab.
                            if (m_formField.NumLines > 1)
                                DrawFormTab(X, Y, g, Enabled, true, true, Resources.IMG_MultiLine);
                            else
                                DrawFormTab(X, Y, g, Enabled, true, true, Resources.IMG_SingleLine);
                            break;
                        case CustomTabType.ZIP5:
                            DrawFormTab(X, Y, g, Enabled, true, true, Resources.IMG_SingleLine);
                            break;
                        case CustomTabType.ZIP5DASH4:
                            DrawFormTab(X, Y, g, Enabled, true, true, Resources.IMG_SingleLine);
                            break;
                        // Custom kinds without a case are drawn as a plain data tab with the
                        // Label, or the Value when one is set.
                        default:
                            DrawDataTab(X, Y, g, Label, Value, Enabled, true, true);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Answers for the regions the last Draw built, the body plus the lock and star boxes;
        /// before any Draw the region is empty and the answer is false.
        /// </summary>
        public bool HitTest(int x, int y)
        {
            bool retVal = false;
            if (m_drawRegion != null)
                retVal = m_drawRegion.IsVisible(x, y);
            return retVal;
        }

        /// <summary>
        /// Only tabs whose anchor string was not found report anchor hits; for every other tab it
        /// returns false wherever the point is.
        /// </summary>
        public bool HitTestAnchor(int x, int y)
        {
            bool retVal = false;
            if (AnchoredToNonExistingString)
                if (m_drawRegion != null)
                    retVal = m_drawAnchorRegion.IsVisible(x, y);
            return retVal;
        }

        /// <summary>
        /// Uses the region from the last DrawTabScalingControl, so it answers false until that has
        /// run.
        /// </summary>
        public bool HitTestScalingControl(int x, int y)
        {
            return m_drawScalingControlRegion.IsVisible(x, y);
        }

        /// <summary>
        /// Turns a pointer Y on the scaling control into a scale from 50 to 100 percent. The base
        /// is Y + 20 + 33 * ScaleValue (plus 3 for None and InitialHereOptional), and every 33
        /// units above it adds 50 percent. Example: Y 100 and scale 1 give base 153; pointer 136
        /// gives 50 + 50 * 17 / 33 = 75.76, which rounds to 75, so ScaleValue becomes 0.75.
        /// </summary>
        public void SetScaleFromScalingControlY(int y)
        {
            float baseY = Y + NEW_SIGNATURE_TABS_Y_OFFSET + (int)Math.Round(SCALING_CONTROL_HEIGHT * ScaleValue);
            // hack: for some reason, the first example editor produces initial tabs 3px lower
            if (TabType == TabTypeCode.None || TabType == TabTypeCode.InitialHereOptional)
                baseY += 3;
            decimal value = 50 + Convert.ToDecimal(50 * ((baseY - y) / (float)SCALING_CONTROL_HEIGHT));
            // Clamped first, so a pointer below the base gives 50 and one more than 33 units above
            // it gives 100.
            if (value > 100) value = 100;
            else if (value < 50) value = 50;

            // round to the closest 5 percent (i.e. 67% is rounded to 65%, but 68% is rounded to 70%)
            int num = (int)(value / 5);
            // rem is taken from the integer part only, so 67.9 gives num 13 and rem 2 and rounds
            // down to 65, while 68 rounds up to 70.
            int rem = (int)value % 5;
            if (rem < 3) // round down for 0, 1, & 2
                value = num * 5;
            else // round up for 3 and 4
                value = (num * 5) + 5;

            // Y is adjusted the have the bottom border of the tab stay fixed
            float oldVal = Convert.ToSingle(ScaleValue);
            float newVal = Convert.ToSingle(value) * 0.01f;
            ScaleValue = Convert.ToDecimal(newVal);
            // Y moves by the change in drawn height: going from 1 to 0.5 gives (0.5 - 1) * 55 *
            // 0.7 = -19.25, which Convert.ToInt32 rounds to -19, so Y grows by 19.
            Y -= Convert.ToInt32((newVal - oldVal) * 55 * NEW_SIGNATURE_TABS_SCALE);
        }

        /// <summary>
        /// Draws the lock icon in the bottom-right corner and the required star just outside the
        /// top-right corner, each on a filled box added to the body region so clicks on them hit
        /// the tab. It reads m_width and m_height, so the caller must size the tab first.
        /// </summary>
        private void DrawTabAttributes(float x, float y, Graphics g, Brush headerBrush, Brush bodyBrush)
        {
            if (Locked)
            {
                int size = 10;
                int dY = 0;
                // Signature-style tabs raise the 10-unit lock by its own size, and check boxes and
                // radio buttons shift it 1.5 units to the right.
                if (TabType == TabTypeCode.SignHere || TabType == TabTypeCode.None || TabType == TabTypeCode.InitialHereOptional)
                    dY = size;
                float dX = 0;
                if (IsFormFieldTab)
                {
                    if (CustomTabType == CustomTabType.Checkbox || CustomTabType == CustomTabType.Radio)
                        dX = 1.5f;
                }
                RectangleF lockRect = new RectangleF(x + dX + m_width - size, y + m_height - size - dY, size, size);
                g.FillRectangle(bodyBrush, lockRect);
                // The container limits the antialias setting to the icon; EndContainer restores
                // the earlier smoothing mode.
                Drawing2D.GraphicsContainer gContainer = g.BeginContainer();
                g.SmoothingMode = Drawing2D.SmoothingMode.AntiAlias;
                g.DrawImage(Resources.IMG_Lock, lockRect);
                g.EndContainer(gContainer);
                m_drawRegion.Union(lockRect);
            }

            if (Required)
            {
                // The 10 by 8 box lies to the right of m_width, outside the tab body, with the
                // star drawn 2 units above the top.
                RectangleF reqRect = new RectangleF(x + m_width, y, 10, 8);
                g.FillRectangle(bodyBrush, reqRect);
                RectangleF starRect = new RectangleF(x + m_width + 1.5f, y - 2, 8, 8);
                g.DrawString("*", REQ_FONT, Brushes.Red, starRect);
                m_drawRegion.Union(reqRect);
            }
        }

        /// <summary>
        /// Sizes the tab from the measured text, the Value if set and otherwise the label, allowing
        /// at least 16 units of text, then adding 12 to the width and 5 to the height: text 40 by
        /// 14 gives a tab 52 by 21.
        /// </summary>
        private void DrawDataTab(float x, float y, Graphics g, string label, string data, bool enabled, bool movable, bool deletable)
        {
            string str = string.IsNullOrEmpty(data) ? label : data;
            SizeF size = g.MeasureString(str, LABEL_FONT);
            m_width = Math.Max(size.Width, 16) + 10 + 2;
            m_height = Math.Max(size.Height, 16) + 5;

            // Moves an anchored tab onto its anchor point; the rectangle below still uses the x
            // and y passed in, so the new position is drawn from the next Draw on.
            if (Anchored && !AnchoredToNonExistingString)
            {
                X = (int)(AnchorPoint.X - AnchorXOffset);
                Y = (int)(AnchorPoint.Y - AnchorYOffset);
            }

            // Enabled tabs use red and translucent yellow, and disabled ones use grays, with the
            // same choices as the other painters.
            Color bodyColor = enabled
                ? Color.FromArgb(200, Color.Yellow)
                : Color.FromArgb(230, 226, 226, 226);
            SolidBrush bkgndBrush = new SolidBrush(bodyColor);
            Color headerColor = enabled
                ? Color.Red
                : Color.FromArgb(86, 86, 86);
            Color bodyBkgndColor = enabled
                ? Color.FromArgb(78, Color.Yellow)
                : Color.FromArgb(178, 240, 240, 240);
            Color strColor = enabled
                ? Color.Black
                : Color.FromArgb(86, 86, 86);
            Brush brush = new SolidBrush(strColor);
            Brush headerBrush = new SolidBrush(headerColor);
            SolidBrush bodyBkgndBrush = new SolidBrush(bodyBkgndColor);
            RectangleF tabRect;

            tabRect = new RectangleF(x, y, m_width, m_height);
            g.FillRectangle(bodyBkgndBrush, tabRect);
            m_drawRegion.Union(tabRect);

            g.DrawString(str, LABEL_FONT, brush, x + 5, y + 2.5f);
            // A 2-unit underline runs from x + 2 to the text width, 3 units above the bottom, and
            // a thin mark rises 17 units from the bottom at x + 4.
            using (Pen penRed = new Pen(headerColor, 2))
                g.DrawLine(penRed, x + 2, y + m_height - 3, x + size.Width, y + m_height - 3);
            using (Pen penRedLight = new Pen(headerColor, 1))
                g.DrawLine(penRedLight, x + 4, y + m_height - 17, x + 4, y + m_height);

            DrawTabAttributes(x, y, g, bkgndBrush, bodyBkgndBrush);

            if (Selected)
                DrawSelectionOutline(x, y, g);

            if (Anchored)
                DrawAnchor(x, y, g, bodyBkgndBrush);
            // Brushes made here are disposed at the end; the shared static fonts are not.
            bkgndBrush.Dispose();
            brush.Dispose();
            headerBrush.Dispose();
            bodyBkgndBrush.Dispose();
        }

        /// <summary>
        /// Draws signature, initial and attachment tabs as a labeled header, a body with a downward
        /// arrow, and either the paper-clip path or a check line; optional tabs get a footer. Sizes
        /// scale with ScaleValue * 0.7: at scale 1 the header is 11.2 units high and a SignHere tab
        /// 36.4 high.
        /// </summary>
        private void DrawSignatureTab(float x, float y, Graphics g, bool enabled, bool movable, bool deletable, bool initial, bool optional, bool signerAttachment)
        {
            float scale = Convert.ToSingle(ScaleValue) * NEW_SIGNATURE_TABS_SCALE;

            // A new font per call, sized 11 * scale points, so 7.7 at full scale; it is disposed
            // at the end.
            Font font = new Font("Arial", 11 * scale, FontStyle.Bold | FontStyle.Italic);
            float headerHeight = 16 * scale;
            float footerHeight = optional ? 16 * scale : 0;

            Color headerColor = enabled
                ? Color.Red
                : Color.FromArgb(86, 86, 86);
            Color check_dXColor = enabled
                ? Color.Green
                : Color.FromArgb(86, 86, 86);
            Color check_2nd_Color = enabled
                ? Color.Gold
                : Color.FromArgb(178, 178, 178);
            Color headerBkgndColor = enabled
                ? Color.FromArgb(200, Color.Yellow)
                : Color.FromArgb(230, 226, 226, 226);
            Color bodyBkgndColor = enabled
                ? Color.FromArgb(78, Color.Yellow)
                : Color.FromArgb(178, 240, 240, 240);
            SolidBrush headerBkgndBrush = new SolidBrush(headerBkgndColor);
            Brush headerBrush = new SolidBrush(headerColor);
            SolidBrush bodyBkgndBrush = new SolidBrush(bodyBkgndColor);
            Pen headerBorderPen = new Pen(headerBkgndBrush, 2 * scale);

            string headerStr;
            if (signerAttachment)
                headerStr = "Attach";
            else
                headerStr = initial ? "Initial" : "Sign Here";
            SizeF headerSize = g.MeasureString(headerStr, font);
            // Width comes from the header text alone, widened by 10 percent for None and
            // InitialHereOptional.
            m_width = headerSize.Width;
            if (TabType == TabTypeCode.None || TabType == TabTypeCode.InitialHereOptional)
                m_width *= 1.1f;

            // Unscaled heights are 70 for attachments, 57 for None and InitialHereOptional and 52
            // otherwise, each times scale.
            if (signerAttachment)
            {
                m_heightUnscaled = 70;
                m_height = m_heightUnscaled * scale;
            }
            else if (TabType == TabTypeCode.None || TabType == TabTypeCode.InitialHereOptional)
            {
                m_heightUnscaled = 57;
                m_height = m_heightUnscaled * scale;
            }
            else
            {
                m_heightUnscaled = 52;
                m_height = m_heightUnscaled * scale;
            }

            if (Anchored && !AnchoredToNonExistingString)
            {
                X = (int)(AnchorPoint.X - AnchorXOffset);
                Y = (int)(AnchorPoint.Y - AnchorYOffset);
            }

            float xHeader = x;
            // The tab is drawn 20 units below Y, or 17 for None and InitialHereOptional;
            // SetScaleFromScalingControlY and DrawTabScalingControl also add 3 for these two
            // types.
            float yHeader = y + NEW_SIGNATURE_TABS_Y_OFFSET;
            // hack: for some reason, the first example editor produces initial tabs 3px lower
            if (TabType == TabTypeCode.None || TabType == TabTypeCode.InitialHereOptional)
                yHeader -= 3;

            RectangleF tabRect;

            tabRect = new RectangleF(xHeader, yHeader, m_width, headerHeight);
            g.FillRectangle(headerBkgndBrush, tabRect);
            m_drawRegion.Union(tabRect);
            // The header text is centered in the header width and nudged one scaled unit right.
            g.DrawString(headerStr, font, headerBrush, xHeader + (m_width - headerSize.Width) / 2 + 1f * scale, yHeader + (headerHeight - headerSize.Height) / 2);

            tabRect = new RectangleF(xHeader, yHeader + headerHeight, m_width, m_height - headerHeight);
            g.FillRectangle(bodyBkgndBrush, tabRect);
            m_drawRegion.Union(tabRect);

            // The arrow starts at the horizontal center just under the header: a shaft 6 scaled
            // units wide and 9 long, then a head 18 wide whose tip lies 18 below the start.
            float arrowX = xHeader + m_width / 2;
            float arrowY = yHeader + headerHeight + 1f * scale;
            Drawing2D.GraphicsPath arrow = new Drawing2D.GraphicsPath();
            float arrow1 = 3 * scale;
            float arrow2 = 9 * scale;
            float arrow3 = 18 * scale;
            arrow.AddLine(arrowX + arrow1, arrowY, arrowX + arrow1, arrowY + arrow2);
            arrow.AddLine(arrowX + arrow1, arrowY + arrow2, arrowX + arrow2, arrowY + arrow2);
            arrow.AddLine(arrowX + arrow2, arrowY + arrow2, arrowX, arrowY + arrow3);
            arrow.AddLine(arrowX, arrowY + arrow3, arrowX - arrow2, arrowY + arrow2);
            arrow.AddLine(arrowX - arrow2, arrowY + arrow2, arrowX - arrow1, arrowY + arrow2);
            arrow.AddLine(arrowX - arrow1, arrowY + arrow2, arrowX - arrow1, arrowY);
            arrow.CloseFigure();
            // Outlined with the wide header-background pen first, then filled in the header color,
            // so the arrow gets a light border.
            g.DrawPath(headerBorderPen, arrow);
            g.FillPath(headerBrush, arrow);

            if (signerAttachment)
            {
                PointF[] pts = {
                    new PointF(4.8f, 10.4f),
                    new PointF(6.8f, 13.7f),
                    new PointF(7f, 14.2f),
                    new PointF(6.9f, 14.5f),
                    new PointF(6.8f, 14.8f),
                    new PointF(6.3f, 15.2f),
                    new PointF(6f, 15.2f),
                    new PointF(5.7f, 15.2f),
                    new PointF(5.2f, 15f),
                    new PointF(1.4f, 9f),
                    new PointF(1.2f, 8.5f),
                    new PointF(1.2f, 8.2f),
                    new PointF(1.4f, 7.8f),
                    new PointF(2f, 7.2f),
                    new PointF(2.5f, 7f),
                    new PointF(3f, 7f),
                    new PointF(3.6f, 7.3f),
                    new PointF(3.9f, 7.7f),
                    new PointF(8.8f, 15.7f),
                    new PointF(9.1f, 16.3f),
                    new PointF(9.1f, 16.9f),
                    new PointF(8.9f, 17.4f),
                    new PointF(8.6f, 17.6f),
                    new PointF(7.8f, 18.1f),
                    new PointF(7.4f, 18.2f),
                    new PointF(7.1f, 18.1f),
                    new PointF(6.4f, 17.7f),
                    new PointF(2.4f, 11.8f)
                };
                // Scales the fixed point list by 3.4 and moves it 3 right and 4 down from the
                // header's top-left; the points are not multiplied by scale, so this path keeps
                // the same size at any ScaleValue.
                for (int i = 0; i < pts.Length; i++)
                {
                    float mult = 3.4f;
                    pts[i].X *= mult;
                    pts[i].Y *= mult;
                    pts[i].X += xHeader + 3;
                    pts[i].Y += yHeader + 4;
                }
                System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
                path.AddLines(pts);
                using (Pen paperClipPen = new Pen(enabled ? Color.Brown : Color.Black, 2.5f))
                    g.DrawPath(paperClipPen, path);
            }
            else
            {
                //draw check
                PointF checkP1 = new PointF(xHeader + 5 * scale, yHeader + m_height - 8 * scale);
                // The horizontal line runs 5 scaled units in from each side, 8 above the body
                // bottom, and the short vertical stroke at 8 from the left runs from 21 to 3 above
                // it.
                PointF checkP2 = new PointF(xHeader + m_width - 5 * scale, yHeader + m_height - 8 * scale);
                PointF checkP3 = new PointF(xHeader + 8 * scale, yHeader + m_height - 21 * scale);
                PointF checkP4 = new PointF(xHeader + 8 * scale, yHeader + m_height - 3 * scale);
                // Each line is drawn twice, first wide in the header-background color and then
                // narrower in the header color, which gives it a light border.
                headerBorderPen.Width = 6 * scale;
                g.DrawLine(headerBorderPen, checkP1, checkP2);
                headerBorderPen.Width = 4 * scale;
                g.DrawLine(headerBorderPen, checkP3, checkP4);

                using (Pen checkPen = new Pen(headerColor, 4 * scale))
                    g.DrawLine(checkPen, checkP1, checkP2);
                using (Pen checkPen_2nd = new Pen(headerColor, 2 * scale))
                    g.DrawLine(checkPen_2nd, checkP3, checkP4);

                //draw option place 2
                if (optional)
                {
                    // The footer sits below the body, with the header-background color and
                    // footerHeight high, and it is added to the body region.
                    using (SolidBrush brush = new SolidBrush(headerBkgndBrush.Color))
                    {
                        tabRect = new RectangleF(xHeader, yHeader + m_height, m_width, footerHeight);
                        g.FillRectangle(brush, tabRect);
                        m_drawRegion.Union(tabRect);
                    }
                    // Splits the footer into two halves with inset borders in the secondary color.
                    using (Pen I_Pen = new Pen(check_2nd_Color))
                    {
                        I_Pen.Alignment = Drawing2D.PenAlignment.Inset;
                        g.DrawRectangle(I_Pen, xHeader, yHeader + m_height, m_width / 2 + 1 * scale, footerHeight);
                        g.DrawRectangle(I_Pen, xHeader + m_width / 2, yHeader + m_height, m_width / 2, footerHeight);
                    }
                    Drawing2D.GraphicsContainer gContainer = g.BeginContainer();
                    g.SmoothingMode = Drawing2D.SmoothingMode.AntiAlias;
                    // Moving the origin by a quarter of the width and to the footer's middle means
                    // the lines drawn around (xHeader, yHeader) land centered in the left half;
                    // the next container does the same at three quarters for the cross.
                    g.TranslateTransform(m_width / 4, m_height + footerHeight / 2);
                    using (Pen check_dX_Pen = new Pen(check_dXColor, 2 * scale))
                    {
                        check_dX_Pen.EndCap = Drawing2D.LineCap.Round;
                        check_dX_Pen.StartCap = Drawing2D.LineCap.Round;
                        check_dX_Pen.LineJoin = Drawing2D.LineJoin.Round;
                        g.DrawLine(check_dX_Pen, xHeader - 4 * scale, yHeader, xHeader, yHeader + 4 * scale);
                        g.DrawLine(check_dX_Pen, xHeader, yHeader + 4 * scale, xHeader + 6 * scale, yHeader - 5.5f * scale);
                    }
                    g.EndContainer(gContainer);
                    gContainer = g.BeginContainer();
                    g.SmoothingMode = Drawing2D.SmoothingMode.AntiAlias;
                    g.TranslateTransform(m_width * 3 / 4, m_height + footerHeight / 2);
                    using (Pen X_Pen = new Pen(headerColor, 2 * scale))
                    {
                        X_Pen.EndCap = Drawing2D.LineCap.Round;
                        X_Pen.StartCap = Drawing2D.LineCap.Round;
                        g.DrawLine(X_Pen, xHeader - 4 * scale, yHeader - 4 * scale, xHeader + 4 * scale, yHeader + 4 * scale);
                        g.DrawLine(X_Pen, xHeader - 4 * scale, yHeader + 4 * scale, xHeader + 4 * scale, yHeader - 4 * scale);
                    }
                    g.EndContainer(gContainer);
                }
            }
            // Lock, star and selection outline use the header origin and the height without the
            // footer.
            DrawTabAttributes(xHeader, yHeader, g, headerBkgndBrush, bodyBkgndBrush);

            if (Selected)
                DrawSelectionOutline(xHeader, yHeader, g);

            // The footer is added to m_height only now, so the anchor connector, Clone, the fit
            // checks and DrawTabSignaturePreview see the full height.
            if (optional)
                m_height += footerHeight;

            // The anchor is drawn from the x and y passed in, without the 20-unit header shift.
            if (Anchored)
                DrawAnchor(x, y, g, bodyBkgndBrush);

            headerBkgndBrush.Dispose();
            headerBrush.Dispose();
            bodyBkgndBrush.Dispose();
            headerBorderPen.Dispose();
            font.Dispose();
        }

        public string DisplayText
        {
            // The Label is the default. A non-empty Value replaces it for kinds other than check
            // box, list and radio, and a radio button shows its Name instead.
            get
            {
                string str = Label;
                if (CustomTabType != CustomTabType.Checkbox && CustomTabType != CustomTabType.List && CustomTabType != CustomTabType.Radio && !string.IsNullOrEmpty(Value))
                    str = Value;
                if (CustomTabType == CustomTabType.Radio)
                    str = Name;
                return str;
            }
        }
        /// <summary>
        /// Sizes a custom field from FormField: width is 12 + 6 * Length * 0.9 + 4, but at least
        /// 31, so Length 10 gives 70. Check boxes and radios are fixed at 23 by 20.
        /// </summary>
        private void DrawFormTab(float x, float y, Graphics g, bool enabled, bool movable, bool deletable, Bitmap image)
        {
            float numLinesFactor = 1;
            if (FormFieldProperties.NumLines > 1)
                numLinesFactor = FormFieldProperties.NumLines;
            m_width = Math.Max((12 + (OneCharSize.Width) * FormFieldProperties.Length * hShrink) + 4, 31);
            if (CustomTabType == CustomTabType.Checkbox || CustomTabType == CustomTabType.Radio)
            {
                m_height = OneCharSize.Height + 6 + 3;
                m_width = 23;
            }
            else
            {
                m_height = (OneCharSize.Height) * numLinesFactor + 3 + 6;
                if (numLinesFactor > 1 || CustomTabType == CustomTabType.List)
                {
                    m_height += 2;
                }
            }
            if (Anchored && !AnchoredToNonExistingString)
            {
                X = (int)(AnchorPoint.X - AnchorXOffset);
                Y = (int)(AnchorPoint.Y - AnchorYOffset);
            }

            Color bodyColor = enabled
                ? Color.FromArgb(200, Color.Yellow)
                : Color.FromArgb(230, 226, 226, 226);
            SolidBrush bkgndBrush = new SolidBrush(bodyColor);
            Color bodyBkgndColor = enabled
                ? Color.FromArgb(78, Color.Yellow)
                : Color.FromArgb(178, 240, 240, 240);
            SolidBrush bodyBkgndBrush = new SolidBrush(bodyBkgndColor);
            Color strColor = enabled
                ? Color.Black
                : Color.FromArgb(86, 86, 86);
            Brush brush = new SolidBrush(strColor);
            Color headerColor = enabled
                ? Color.Red
                : Color.FromArgb(86, 86, 86);
            Brush headerBrush = new SolidBrush(headerColor);

            RectangleF tabRect = new RectangleF(x, y, m_width, m_height);
            g.FillRectangle(bodyBkgndBrush, tabRect);
            m_drawRegion.Union(tabRect);

            // The placeholder image is drawn only while no live control sits on the tab; its width
            // follows the image's aspect ratio at the tab's height.
            if (FormFieldProperties.UI_Control == null)
            {
                RectangleF imageRect = new RectangleF();
                imageRect.X = x + 3;
                imageRect.Y = y + 3;
                imageRect.Height = m_height - 6;
                imageRect.Width = tabRect.Height * image.Width / (float)image.Height;
                g.DrawImage(image, imageRect);
            }
            // A faint red border marks fields whose FormField.Required is set, apart from the star
            // that the Tab-level Required draws.
            if (FormFieldProperties.Required)
            {
                Pen pen = new Pen(
                    Color.FromArgb(100, Color.Red)
                    , 0.1f
                    );
                g.DrawRectangle(pen, x, y, m_width, m_height);
                pen.Dispose();
            }

            DrawTabAttributes(x, y, g, bkgndBrush, bodyBkgndBrush);

            if (Selected)
                DrawSelectionOutline(x, y, g);

            if (Anchored)
                DrawAnchor(x, y, g, bodyBkgndBrush);
            brush.Dispose();
            headerBrush.Dispose();
            bkgndBrush.Dispose();
            bodyBkgndBrush.Dispose();
        }

        /// <summary>
        /// Splits text into at most numLines lines. A line ends at maxCharsPerLine characters, at a
        /// listed punctuation or space once it is past maxCharsPerLine - extra, at a carriage
        /// return, or at the last character. Example: "hello world", 1 line, 8 chars: the space
        /// after "hello" ends the line "hello " (6 &gt; 5), and since text remains it is cut to
        /// "hello...".
        /// </summary>
        public static string[] SplitTextToLines(string text, int numLines, int maxCharsPerLine)
        {
            // extra is the room kept for the ellipsis: 3 normally, 2 below 5 characters per line
            // and 1 below 3.
            int extra = 3; //"...".Length;
            if (maxCharsPerLine < 3) extra = 1;
            else if (maxCharsPerLine < 5) extra = 2;
            List<string> strings = new List<string>();
            string str = string.Empty;
            char[] trimChars = new char[] { '\r', '\n' };
            for (int i = 0; i < text.Length; i++)
            {
                // Carriage returns and line feeds are never added; a carriage return ends the
                // line, while a line feed alone only drops out.
                if (text[i] != '\r' && text[i] != '\n')
                    str += Convert.ToString(text[i]);
                if (str.Length == maxCharsPerLine ||
                    ((" ~!$%*)-_+={}|;'?.,".Contains(Convert.ToString(text[i])) && str.Length > (maxCharsPerLine - extra))
                       || text[i] == '\r' || i == text.Length - 1))
                {
                    // Only CR and LF are trimmed, so a trailing space that ended a line stays in
                    // it, and empty lines are not added.
                    str = str.Trim(trimChars);
                    if (!string.IsNullOrEmpty(str))
                        strings.Add(str);
                    str = string.Empty;
                    // Once numLines lines exist the loop stops; the last line is shortened to
                    // maxCharsPerLine - extra characters plus "..." only when it is longer than
                    // that and text remains.
                    if (strings.Count == numLines)
                    {
                        if (strings[numLines - 1].Length > maxCharsPerLine - extra && i < text.Length - 1)
                            strings[numLines - 1] = strings[numLines - 1].Substring(0, maxCharsPerLine - extra) + "...";
                        break;
                    }

                }
            }
            return strings.ToArray();
        }

        /// <summary>
        /// Draws the 12 by 12 anchor icon centered on (x + AnchorXOffset, y + AnchorYOffset), which
        /// for a placed tab is AnchorPoint, and a red connector to the tab's vertical middle.
        /// </summary>
        private void DrawAnchor(float x, float y, Graphics g, Brush bodyBrush)
        {
            Size anchorSize = new Size(12, 12);
            PointF anchorPos = new PointF((float)(x + AnchorXOffset), (float)(y + AnchorYOffset));
            PointF anchorIconPos = new PointF(anchorPos.X - anchorSize.Width / 2, anchorPos.Y - anchorSize.Height / 2);
            PointF tabCenter = new PointF(x + m_width / 2, y + m_height / 2);
            RectangleF anchorRect = new RectangleF(anchorIconPos, anchorSize);
            g.FillRectangle(bodyBrush, anchorRect);
            Drawing2D.GraphicsContainer gContainer = g.BeginContainer();
            g.SmoothingMode = Drawing2D.SmoothingMode.AntiAlias;
            g.DrawImage(Resources.IMG_Anchor, anchorRect);
            g.EndContainer(gContainer);
            if (m_anchoredToNonExistingString)
                g.DrawString("?", DATA_FONT, Brushes.Red, anchorIconPos.X + anchorSize.Width / 1.85f, anchorIconPos.Y - anchorSize.Height / 1.7f);
            // A negative X offset puts the tab right of the anchor, so the connector ends on its
            // left edge; otherwise it ends on the right edge at x + Width.
            if (AnchorXOffset < 0)
                g.DrawLine(Pens.Red, anchorPos.X, anchorPos.Y, x, tabCenter.Y);
            else
                g.DrawLine(Pens.Red, anchorPos.X, anchorPos.Y, x + Width, tabCenter.Y);
            m_drawAnchorRegion.Union(anchorRect);
        }

        /// <summary>
        /// Green rectangle over the current m_width and m_height; with offset 0 it lies on the
        /// tab's edges.
        /// </summary>
        private void DrawSelectionOutline(float x, float y, Graphics g)
        {
            float offset = 0;
            Drawing2D.GraphicsPath rr = new Drawing2D.GraphicsPath(new PointF[]{
                new PointF(x - offset, y - offset),
                new PointF(x - offset, y + m_height + offset),
                new PointF(x + m_width + offset, y + m_height + offset),
                new PointF(x + m_width + offset, y - offset),
                new PointF(x - offset, y - offset)
            }, new byte[] { (byte)Drawing2D.PathPointType.Start, (byte)Drawing2D.PathPointType.Line, (byte)Drawing2D.PathPointType.Line, (byte)Drawing2D.PathPointType.Line, (byte)Drawing2D.PathPointType.Line });
            Pen p = new Pen(Color.Green, 1);
            try
            {
                p.StartCap = Drawing2D.LineCap.Square;
                p.EndCap = Drawing2D.LineCap.Square;
                g.DrawPath(p, rr);
            }
            finally
            {
                if (p != null)
                    p.Dispose();
            }
        }

        /// <summary>
        /// Draws the vertical scale track beside the tab with a thumb and a percentage label, and
        /// stores a 25-unit-wide hit region around it. The thumb drops as the scale shrinks:
        /// dHeight = (100 - 100 * ScaleValue) * 33 / 50, so 1 gives 0, 0.75 gives 16.5 truncated to
        /// 16, and 0.5 gives 33.
        /// </summary>
        public void DrawTabScalingControl(Graphics g)
        {
            m_drawScalingControlRegion.MakeEmpty();

            int dHeight = (int)((100 - 100 * ScaleValue) * SCALING_CONTROL_HEIGHT / 50);

            float scale = Convert.ToSingle(ScaleValue);

            // The track top is Y + 20 at full scale and rises by (1 - scale) * 39.9 as the scale
            // shrinks.
            float tabCenterY = Y + NEW_SIGNATURE_TABS_Y_OFFSET - ((1 - scale) * 39.9f);
            // hack: for some reason, the first example editor produces initial tabs 3px lower
            if (TabType == TabTypeCode.None || TabType == TabTypeCode.InitialHereOptional)
                tabCenterY += 3;

            Drawing2D.GraphicsContainer gContainer = g.BeginContainer();
            g.SmoothingMode = Drawing2D.SmoothingMode.AntiAlias;

            Drawing2D.GraphicsPath rr = new Drawing2D.GraphicsPath(new PointF[]{
                    new PointF((float)(X - 15), tabCenterY),
                    new PointF((float)(X -  8), tabCenterY),
                    new PointF((float)(X -  8), tabCenterY + SCALING_CONTROL_HEIGHT),
                    new PointF(X - 8.5f, tabCenterY + SCALING_CONTROL_HEIGHT),
                    new PointF((float)(X - 15), tabCenterY)
                }, new byte[] { (byte)Drawing2D.PathPointType.Start, (byte)Drawing2D.PathPointType.Line, (byte)Drawing2D.PathPointType.Line, (byte)Drawing2D.PathPointType.Line, (byte)Drawing2D.PathPointType.Line });

            // Two white strokes, one 13 wide and translucent and one 8 wide, are drawn under the
            // track to make a halo.
            using (Pen pw = new Pen(Color.FromArgb(100, Color.White), 13), pl = new Pen(Color.White, 8))
            {
                g.DrawPath(pw, rr);
                g.DrawPath(pl, rr);
            }

            using (SolidBrush brushO = new SolidBrush(Color.FromArgb(220, Color.White)))
            {
                // The translucent ellipse at X - 47 sits behind the percentage text, level with
                // the thumb.
                g.FillEllipse(brushO, X - 47, tabCenterY + dHeight - 8, 26, 16);

            }

            using (SolidBrush backBrush = new SolidBrush(Color.FromArgb(150, Color.WhiteSmoke)),
                               text_Brush = new SolidBrush(Color.FromArgb(150, Color.Black)))
            {
                g.FillPath(backBrush, rr);
                g.DrawPath(Pens.Gray, rr);
                // The thumb is a box 13 by 5 (33 - 20 and 33 - 28) at X - 18, level with dHeight.
                g.FillRectangle(Brushes.White, X - 18, tabCenterY + dHeight - 2, SCALING_CONTROL_HEIGHT - 20, SCALING_CONTROL_HEIGHT - 28);
                g.DrawRectangle(Pens.Gray, X - 18, tabCenterY + dHeight - 2, SCALING_CONTROL_HEIGHT - 20, SCALING_CONTROL_HEIGHT - 28);
                g.DrawString(string.Format("{0:0}%", ScaleValue * 100), DATA_FONT, Brushes.Black, X - 47, tabCenterY + dHeight - 6);
                // The hit region runs from X - 28 for 25 units and from 5 above the track top to 5
                // below its 33-unit length.
                m_drawScalingControlRegion.Union(new Rectangle(X - 28, (int)tabCenterY - 5, 25, SCALING_CONTROL_HEIGHT + 10));
            }

            g.EndContainer(gContainer);
        }

        /// <summary>
        /// This method should be called for signature and initial tabs only
        /// to draw the preview of where the actual signature will be placed in the
        /// envelope.
        /// </summary>
        public void DrawTabSignaturePreview(Graphics g)
        {
            float scale = Convert.ToSingle(ScaleValue);
            // Uses m_height from the last DrawSignatureTab, which for an optional tab includes the
            // footer; for SignHereOptional the footer's 16 * scale * 0.7 is taken off again.
            float height = (TabType == TabTypeCode.SignHereOptional)
                ? m_height - (16 * scale * NEW_SIGNATURE_TABS_SCALE)
                : m_height;
            Image image = Resources.IMG_SigDemo250;
            // The sample image is scaled to that height with its aspect ratio kept, starting 1.5
            // scaled units right of X and 20 below Y.
            RectangleF rect = new RectangleF(
                X + (1.5f * scale),
                Y + NEW_SIGNATURE_TABS_Y_OFFSET,
                image.Width * height / image.Height,
                height);
            g.DrawImage(image, rect);
        }

        #endregion

        #region Member functions

        /// <summary>
        /// Builds a new tab with a new Id and copies the record fields, flags, anchor settings,
        /// page range and scale, with dirty events off until the end. AnchorPoint, Selected and
        /// Enabled are not copied.
        /// </summary>
        public Tab Clone()
        {
            Tab t = new Tab(Parent, Document, RecipientId, TabType, Name, Label);
            t.SuppressDirtyEvents = true;
            t.WebTab.DocumentID = WebTab.DocumentID;
            t.WebTab.RecipientID = WebTab.RecipientID;
            // Set before the form field is copied, because a changed kind rebuilds FormField from
            // defaults.
            t.CustomTabType = CustomTabType;
            t.SequentialDocId = SequentialDocId;
            t.SequentialRecipientId = SequentialRecipientId;
            t.PageNumber = PageNumber;
            t.X = X;
            t.Y = Y;
            // Size is copied into the fields directly, because Width and Height have no setters.
            t.m_width = Width;
            t.m_height = Height;
            t.Value = Value;
            t.Locked = Locked;
            t.Required = Required;
            t.AnchorXOffset = AnchorXOffset;
            t.AnchorYOffset = AnchorYOffset;
            t.AnchorUnit = AnchorUnit;

            // The string has to come before Anchored, whose setter throws without it; the offsets
            // were copied first, so the Anchored setter keeps them. The group id set next replaces
            // the one that the string setter created.
            t.AnchorTabString = AnchorTabString;
            t.Anchored = Anchored;
            t.AnchoredToNonExistingString = AnchoredToNonExistingString;
            t.AnchorTabGroupId = AnchorTabGroupId;
            t.AnchoredTabPageRange.StartPage = AnchoredTabPageRange.StartPage;
            t.AnchoredTabPageRange.EndPage = AnchoredTabPageRange.EndPage;
            t.ScaleValue = ScaleValue;
            if (IsFormFieldTab || HasLockedAndRequiredForTheRecipient)
            {
                // Copied last, because FormField.Clone switches dirty events back on when it
                // returns.
                t.FormFieldProperties = FormFieldProperties.Clone(t);
            }
            t.SuppressDirtyEvents = false;
            return t;
        }

        /// <summary>
        /// Helper function to construct a tab for the recipient, it can be anchored or not.
        /// </summary>
        public static Tab CreateTab(object parent, Guid recipientId, TabTypeCode tabType, string name, string label)
        {
            // Only Custom tabs keep the given name and label; for other types both stay empty and
            // the document is null.
            Tab t = new Tab(parent, null, Guid.Empty, tabType, string.Empty, string.Empty);
            t.RecipientId = recipientId;
            if (tabType == TabTypeCode.Custom) // for form field tab
            {
                t.Name = name;
                t.Label = label;
            }
            return t;
        }

        /// <summary>
        /// Notify the parent that this tab was changed (if parent is DocumentFile or Recipient).
        /// </summary>
        private void SetDirty()
        {
            // Tells a file parent directly, or a Recipient's parent file, passing this tab; when
            // events are off, or the parent is neither, nothing is notified.
            if (m_generatesDirtyEvents)
            {
                if (Parent is DocuSignFile)
                    (Parent as DocuSignFile).SetDirty(this);
                else if (Parent is Recipient)
                    (Parent as Recipient).Parent.SetDirty(this);
            }
        }

        /// <summary>
        /// Compares case-insensitively with the enum names; null, empty or unknown text gives
        /// Pixels.
        /// </summary>
        public static UnitTypeCode UnitTypeCodeFromString(string unitTypeCodeString)
        {
            if (UnitTypeCode.Cms.ToString().Equals(unitTypeCodeString, StringComparison.InvariantCultureIgnoreCase))
                return UnitTypeCode.Cms;
            if (UnitTypeCode.Inches.ToString().Equals(unitTypeCodeString, StringComparison.InvariantCultureIgnoreCase))
                return UnitTypeCode.Inches;
            if (UnitTypeCode.Mms.ToString().Equals(unitTypeCodeString, StringComparison.InvariantCultureIgnoreCase))
                return UnitTypeCode.Mms;
            if (UnitTypeCode.Pixels.ToString().Equals(unitTypeCodeString, StringComparison.InvariantCultureIgnoreCase))
                return UnitTypeCode.Pixels;
            return UnitTypeCode.Pixels;
        }

        /// <summary>
        /// Places every anchored tab of a template's recipients or an envelope, including template
        /// tabs. Tabs at envelope level go into all its documents; the others search their own
        /// document. A tab with no match is flagged as not found, and in an envelope it is then
        /// removed.
        /// </summary>
        public static void PlaceAllAnchoredTabs(DocuSignFile docuSignFile)
        {
            // Collected into a separate list first, because placement adds clones to the tab
            // collections and removes roots, which would break a foreach running over them.
            List<Tab> anchoredTabs = new List<Tab>();
            if (docuSignFile is Template)
            {
                Template template = docuSignFile as Template;
                foreach (Recipient r in template.Recipients)
                    foreach (Tab t in r.Tabs)
                        if (t.Anchored)
                            anchoredTabs.Add(t);
            }
            else if (docuSignFile is Envelope)
            {
                Envelope envelope = docuSignFile as Envelope;
                foreach (Tab t in envelope.GetAllEnvelopeAndTemplateTabs())
                    if (t.Anchored)
                        anchoredTabs.Add(t);
            }
            foreach (Tab t in anchoredTabs)
            {
                if (t.Parent is Envelope) // envelope level tab
                {
                    PlaceAnchoredTabInAllDocs(t.Parent as Envelope, t);
                }
                else
                {
                    // Removing the other group members first means repeated placement does not
                    // pile up copies; zero matches in a template only flag the tab and keep it.
                    if (PlaceAnchoredTabs(t) == 0)
                    {
                        t.AnchoredToNonExistingString = true;
                        if (docuSignFile is Envelope)
                            t.ParentTabCollection.Remove(t);
                    }
                }
            }
        }

        public static void PlaceAnchoredTabInAllDocs(Envelope envelope, Tab rootTab)
        {
            // if there's a group id, then this tab is part of a tab group, and the tab group may
            // be shared by different documents (or all docs). Since we are going to place tabs
            // one by one, first remove all these already placed tabs that are now part of this tab group - that way
            // we don't have duplicates.
            if (rootTab.AnchorTabGroupId != Guid.Empty)
                rootTab.ParentTabCollection.RemoveOtherAnchoredTabsFromGroup(rootTab);
            // Searches every document and every pre-tagged template document in turn; documents
            // without loaded bytes are loaded first so the text search has content.
            if (rootTab.Anchored)
            {
                int count = 0;
                foreach (Document doc in envelope.Documents)
                {
                    if (doc.PdfBytesSize == 0)
                        doc.LoadPdfBytes();
                    // Pointing the root at each document in turn makes the clones made during that
                    // search carry this document; passing false keeps the clones from earlier
                    // documents.
                    rootTab.Document = doc;
                    count += PlaceAnchoredTabs(rootTab, false);
                }
                foreach (Template t in envelope.PreTaggedDocuments)
                {
                    if (t.Document != null)
                    {
                        if (t.Document.PdfBytesSize == 0)
                            t.Document.LoadPdfBytes();
                        rootTab.Document = t.Document;
                        count += PlaceAnchoredTabs(rootTab, false);
                    }
                }
                // The root is removed only when no document matched; when any did,
                // PlaceAnchoredTabs already removed it.
                if (count == 0)
                {
                    rootTab.ParentTabCollection.Remove(rootTab);
                }
            }
            // Runs even when the root is not anchored, and clears overlaps across the whole
            // envelope.
            RemoveOverlappingAnchoredTabs(envelope);
        }

        /// <summary>
        /// Gives float.MaxValue for tabs in different documents or on different pages; otherwise
        /// the straight-line distance between the anchor points when both are anchored, or between
        /// X and Y otherwise. For example (0,0) and (3,4) are 5 apart.
        /// </summary>
        public float DistanceTo(Tab other)
        {
            if (Document.Id != other.Document.Id)
                return float.MaxValue;
            if (PageNumber != other.PageNumber)
                return float.MaxValue;
            if (Anchored && other.Anchored)
            {
                return (float)Math.Sqrt(Math.Pow(AnchorPoint.X - other.AnchorPoint.X, 2) + Math.Pow(AnchorPoint.Y - other.AnchorPoint.Y, 2));
            }
            return (float)Math.Sqrt(Math.Pow(X - other.X, 2) + Math.Pow(Y - other.Y, 2));
        }

        /// <summary>
        /// Removes one tab per pass until the envelope reports no overlapping anchored tab, so
        /// every pass asks the envelope afresh.
        /// </summary>
        public static void RemoveOverlappingAnchoredTabs(Envelope envelope)
        {
            Tab t1;
            while((t1 = envelope.GetOneOverlappingAnchoredTab()) != null)
            {
                t1.ParentTabCollection.Remove(t1);
            }
        }

        /// <summary>
        /// Same as the two-argument form with earlier group members removed first.
        /// </summary>
        public static int PlaceAnchoredTabs(Tab rootTab)
        {
            return PlaceAnchoredTabs(rootTab, true);
        }

        /// <summary>
        /// Clones the root at each match of its anchor string inside the page range, adds each
        /// clone to the root's collection and returns the number made. The root needs a Document,
        /// since its text is searched. When any clone is made the root is removed and the group is
        /// fitted to the page; otherwise the root stays and its anchor point becomes its own X, Y.
        /// </summary>
        public static int PlaceAnchoredTabs(Tab rootTab, bool removePreviousAnchoredTabs)
        {
            if (rootTab.AnchorTabGroupId != Guid.Empty)
            {
                if (removePreviousAnchoredTabs)
                    rootTab.ParentTabCollection.RemoveOtherAnchoredTabsFromGroup(rootTab);
            }
            int count = 0;
            if (rootTab.Anchored)
            {
                List<PDFSearch.WordPositionWithPage> positions = rootTab.Document.FindWordPositions(rootTab.AnchorTabString);
                if (positions.Count > 0)
                {
                    int pageNum;
                    foreach (WordPositionWithPage wp in positions)
                    {
                        // Match pages are zero-based, so PageIndex 0 is page 1, tested against the
                        // inclusive range.
                        pageNum = wp.PageIndex + 1;
                        if (rootTab.AnchoredTabPageRange.StartPage <= pageNum && pageNum <= rootTab.AnchoredTabPageRange.EndPage)
                        {
                            Tab t = null;
                            // The clone is added before its position is set; Clone ends with dirty
                            // events on, so these setters notify the parent.
                            t = rootTab.Clone();
                            t.ParentTabCollection.Add(t);

                            t.PageNumber = wp.PageIndex + 1;
                            // The anchor point is 10 units past the word's right edge at its
                            // vertical middle: a word at X 100, width 40, Y 200, height 10 gives
                            // (150, 205), and with offsets -9 and 36 the tab lands at (159, 169).
                            t.AnchorPoint = new PointF((float)(wp.Position.X + wp.Position.Width + 10), (float)(wp.Position.Y + (wp.Position.Height / 2.0)));
                            t.X = (int)(t.AnchorPoint.X - t.AnchorXOffset);
                            t.Y = (int)(t.AnchorPoint.Y - t.AnchorYOffset);
                            t.AnchoredToNonExistingString = false;
                            AdjustAnchoredTabPositionInRotatedPDF(t);
                            count++;
                        }
                    }
                    if (count > 0)
                    {
                        // The root leaves the collection but keeps its Parent, so the group
                        // fitting below still finds the clones through ParentTabCollection; it is
                        // skipped when the root is still flagged as not found.
                        rootTab.ParentTabCollection.Remove(rootTab);
                        AdjustAnchoredTabsGroupToFitInsideDocument(rootTab);
                    }
                    else
                        rootTab.AnchorPoint = new PointF(rootTab.X, rootTab.Y);
                }
                else
                {
                    // With no match the root stays in place, and its anchor point is set to its
                    // own position.
                    rootTab.AnchorPoint = new PointF(rootTab.X, rootTab.Y);
                }
            }
            return count;
        }

        /// <summary>
        /// Reads the page's rotation from the document's PDF bytes and turns the tab to match; tabs
        /// without a document, without loaded bytes or without anchoring are left as they are.
        /// </summary>
        private static void AdjustAnchoredTabPositionInRotatedPDF(Tab t)
        {
            if (t.Document == null)
                return;
            if (t.Document.PdfBytesSize == 0)
                return;
            if (!t.Anchored)
                return;
            using (MemoryStream ms = new MemoryStream(t.Document.PdfBytes))
            {
                TallComponents.PDF.Rasterizer.Document tallDoc = new TallComponents.PDF.Rasterizer.Document(ms);

                // Page lists are zero-based, so page 1 is index 0.
                TallComponents.PDF.Rasterizer.Page page = tallDoc.Pages[t.PageNumber - 1];

                RotateTab(t, page, page.Rotate);
            }
        }

        /// <summary>
        /// Shifts every anchored tab of the group together so that none leaves its page. The first
        /// pass finds one correction and the second applies it. Moving X and Y while taking the
        /// same amount off the offsets keeps X = AnchorPoint.X - AnchorXOffset true.
        /// </summary>
        public static void AdjustAnchoredTabsGroupToFitInsideDocument(Tab tab)
        {
            if (!tab.Anchored)
                return;
            if (tab.AnchoredToNonExistingString)
                return;
            // adjust tab's coords if they are going outside page boundaries; since all tabs of a group move together, adjust them too.
            Point offsetCorrection = new Point(0, 0);
            TabCollection tabCollection = tab.ParentTabCollection;
            foreach (Tab t in tabCollection)
            {
                if (t.Anchored && t.AnchorTabGroupId == tab.AnchorTabGroupId)
                {
                    // Each call may widen the correction; the same correction is then used for
                    // every tab of the group, on any page or document.
                    offsetCorrection = AdjustAnchoredTabPositionToFitInsideDocument(t, offsetCorrection);
                }
            }
            if (offsetCorrection.X != 0 || offsetCorrection.Y != 0)
                foreach (Tab t in tabCollection)
                {
                    if (t.Anchored && t.AnchorTabGroupId == tab.AnchorTabGroupId)
                    {
                        // A correction of (5, 0) moves each tab 5 right and turns an X offset of
                        // -9 into -14.
                        t.X += offsetCorrection.X;
                        t.Y += offsetCorrection.Y;
                        t.AnchorXOffset -= offsetCorrection.X;
                        t.AnchorYOffset -= offsetCorrection.Y;
                    }
                }
        }

        /// <summary>
        /// Widens the correction for one tab against its page size, which it reads from the tab's
        /// document bytes. Overflow on the left or top raises a positive correction to the needed
        /// amount; overflow on the right or bottom sets the needed negative amount whenever it is
        /// smaller, which also replaces a positive value.
        /// </summary>
        private static Point AdjustAnchoredTabPositionToFitInsideDocument(Tab t, Point offsetCorrection)
        {
            using (MemoryStream ms = new MemoryStream(t.Document.PdfBytes))
            {
                TallComponents.PDF.Rasterizer.Document tallDoc = new TallComponents.PDF.Rasterizer.Document(ms);
                if (t.X < 0)
                {
                    if (offsetCorrection.X < -t.X)
                        offsetCorrection.X = -t.X;
                }
                else if (t.X + t.Width > tallDoc.Pages[t.PageNumber - 1].Width)
                {
                    // Example: page width 612, X 600, width 30 gives 612 - 600 - 30 = -18, so the
                    // group moves 18 left unless a larger left move is already set.
                    if (offsetCorrection.X > (int)(tallDoc.Pages[t.PageNumber - 1].Width - t.X - t.Width))
                        offsetCorrection.X = (int)(tallDoc.Pages[t.PageNumber - 1].Width - t.X - t.Width);
                }
                if (t.Y < 0)
                {
                    if (offsetCorrection.Y < -t.Y)
                    offsetCorrection.Y = -t.Y;
                }
                else if (t.Y + t.Height > tallDoc.Pages[t.PageNumber - 1].Height)
                {
                    if (offsetCorrection.Y > (int)(tallDoc.Pages[t.PageNumber - 1].Height - t.Y - t.Height))
                        offsetCorrection.Y = (int)(tallDoc.Pages[t.PageNumber - 1].Height - t.Y - t.Height);
                }
            }
            return offsetCorrection;
        }

        /// <summary>
        /// Rotates the tab's position, or its anchor point when anchored, about the page center by
        /// the given degrees in y-up coordinates, using polar form. At 0 degrees on a 600 by 800
        /// page, (100, 100) becomes offset (-200, 300), angle 2.159, and maps back to (100, 100).
        /// </summary>
        public static void RotateTab(Tab t, TallComponents.PDF.Rasterizer.Page tabPage, int degrees)
        {
            PointF pageCenter = new PointF((float)tabPage.Width / 2.0f, (float)tabPage.Height / 2.0f);
            PointF tabPageCenter = pageCenter;
            // For 90 and 270 degrees the source position belongs to the unturned page, so its
            // center uses swapped width and height.
            if (Math.Abs(degrees - 90) < 0.1 || Math.Abs(degrees - 270) < 0.1)
            {
                tabPageCenter = new PointF(pageCenter.Y, pageCenter.X);
            }
            PointF offsetFromCenter = new PointF(t.X - tabPageCenter.X, tabPageCenter.Y - t.Y);
            if (t.Anchored)
            {
                offsetFromCenter = new PointF(t.AnchorPoint.X - tabPageCenter.X, tabPageCenter.Y - t.AnchorPoint.Y);
            }
            double rDist = Math.Sqrt(Math.Pow(offsetFromCenter.X, 2) + Math.Pow(offsetFromCenter.Y, 2));
            // Keeps the division below from being 0 / 0 when the point sits exactly on the center,
            // which would give NaN.
            if (Math.Abs(offsetFromCenter.X) < float.Epsilon)
                offsetFromCenter.X = float.Epsilon;
            double phi = Math.Atan(offsetFromCenter.Y / offsetFromCenter.X);
            // Atan only gives angles from -90 to 90 degrees, so points left of center get 180
            // degrees added.
            if (offsetFromCenter.X < 0)
                phi += Math.PI;
            double rotPhi = phi - degrees * Math.PI / 180;
            PointF rotPos = new PointF((float)(rDist * Math.Cos(rotPhi)), (float)(rDist * Math.Sin(rotPhi)));
            // Example at 90 degrees on an 800 by 600 page: (100, 100) is offset (-200, 300) from
            // (300, 400); turning it by -90 degrees gives (300, 200), which maps to (700, 100).
            Point normalizedPos = new Point(Convert.ToInt32(pageCenter.X + rotPos.X), Convert.ToInt32(pageCenter.Y - rotPos.Y));

            if (t.Anchored)
            {
                // An anchored tab takes the turned point as its anchor, and X and Y follow from
                // the offsets without clamping.
                t.AnchorPoint = (PointF)normalizedPos;
                t.X = (int)(normalizedPos.X - t.AnchorXOffset);
                t.Y = (int)(normalizedPos.Y - t.AnchorYOffset);
            }
            else
            {
                // An unanchored tab is clamped 3 units inside the page: a negative X becomes 3,
                // and an X that would push the right edge past width - 3 becomes width - Width -
                // 3.
                int margin = 3;
                t.X = normalizedPos.X;
                if (t.X < 0)
                    t.X = margin;
                if (t.X + t.Width > tabPage.Width - margin)
                    t.X = (int)(tabPage.Width - t.Width - margin);
                t.Y = normalizedPos.Y;
                if (t.Y < 0)
                    t.Y = margin;
                if (t.Y + t.Height > tabPage.Height - margin)
                    t.Y = (int)(tabPage.Height - t.Height - margin);
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Exceptions from disposing are swallowed, so it can run more than once.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (m_drawAnchorRegion != null)
                    m_drawAnchorRegion.Dispose();
                if (m_drawRegion != null)
                    m_drawRegion.Dispose();
                if (m_formField != null)
                    m_formField.Dispose();
            }
            catch { }
        }

        #endregion

        #region FormField Class

        /// <summary>
        /// This property should be used when Tab.TabType == TabTypeCode.Custom
        /// </summary>
        public class FormField : IDisposable
        {
            /// <summary>
            /// Separator used to split list values in IsValidListSelection.
            /// </summary>
            public const char LIST_SEPARATOR_CHAR = ';';
            /// <summary>
            /// Exact Value that Checked treats as checked; any other value, including "x", is
            /// unchecked.
            /// </summary>
            public const string CHECKED = "X";

            /// <summary>
            /// DefaultNames are the names of tabs that are placed on the envelope document
            /// The names index is a ordinal value of the FormField tabs we currently have, and 
            /// it needs to be changed if new form fields are defined.
            /// 0 - Check Box
            /// 1 - Date
            /// 2 - E-mail
            /// 3 - Drop Down
            /// 4 - Number
            /// 5 - Radio Button
            /// 6 - SSN
            /// 7 - Data Field
            /// 8 - Zip 5
            /// 9 - Zip 5-4
            /// </summary>
            public string[] DefaultNames = new string[]
            {
                "Check Box",
                "Date",
                "E-mail",
                "Drop Down",
                "Number",
                "Radio Button",
                "SSN",
                "Data Field",
                "Zip 5",
                "Zip 5-4"
            };

            /// <summary>
            /// Every property reads and writes through this parent's record, so a record replaced
            /// afterwards is still the one used.
            /// </summary>
            private Tab m_parent;

            /// <summary>
            /// Starts the field at height 1, which NumLines rounds to 0 and clamps to one line. The
            /// width comes from the parent's current kind: 60 for check boxes and lists, otherwise
            /// the minimum characters times 6, for example 30 for ZIP5. Required starts at the
            /// type's default.
            /// </summary>
            public FormField(Tab parent)
            {
                m_parent = parent;
                m_parent.m_tab.CustomTabHeight = 1;

                if (parent.CustomTabType == CustomTabType.Checkbox || parent.CustomTabType == CustomTabType.List)
                {
                    m_parent.m_tab.CustomTabWidth = 10 * OneCharSize.Width;
                }
                else
                {
                    m_parent.m_tab.CustomTabWidth = MinimumCharacters * OneCharSize.Width;
                }

                Required = RequiredByDefault;
                if (NumLines < 1)
                    NumLines = 1;
            }

            /// <summary>
            /// Company and Title are required, as are Custom fields other than check boxes and
            /// lists; every other tab type is not.
            /// </summary>
            public bool RequiredByDefault
            {
                get
                {
                    switch (m_parent.TabType)
                    {
                        case TabTypeCode.Company:
                        case TabTypeCode.Title:
                            return true;
                        case TabTypeCode.Custom:
                            switch (m_parent.CustomTabType)
                            {
                                case CustomTabType.Checkbox:
                                    return false;
                                case CustomTabType.List:
                                    return false;
                                default:
                                    return true;
                            }
                    }
                    return false;
                }
            }

            /// <summary>
            /// Falls back to "Form field" for a kind without a case; the array order has to match
            /// the indices used here.
            /// </summary>
            public string DefaultName
            {
                get
                {
                    switch (m_parent.CustomTabType)
                    {
                        case CustomTabType.Checkbox:
                            return DefaultNames[0];
                        case CustomTabType.Date:
                            return DefaultNames[1];
                        case CustomTabType.Email:
                            return DefaultNames[2];
                        case CustomTabType.List:
                            return DefaultNames[3];
                        case CustomTabType.Number:
                            return DefaultNames[4];
                        case CustomTabType.Radio:
                            return DefaultNames[5];
                        case CustomTabType.SSN:
                            return DefaultNames[6];
                        case CustomTabType.Text:
                            return DefaultNames[7];
                        case CustomTabType.ZIP5:
                            return DefaultNames[8];
                        case CustomTabType.ZIP5DASH4:
                            return DefaultNames[9];
                    }
                    return "Form field";
                }
            }

            /// <summary>
            /// An optional on-screen editor; Tab.Selected shows and focuses it when it is a
            /// TextBox, and Dispose disposes it.
            /// </summary>
            private Control m_uiControl = null;
            public Control UI_Control
            {
                get { return m_uiControl; }
                set { m_uiControl = value; }
            }

            /// <summary>
            /// Kept only on this object and not in the record; Clone copies it.
            /// </summary>
            private int m_tabOrder;
            public int TabOrder
            {
                get
                {
                    return m_tabOrder;
                }
                set
                {
                    if (m_tabOrder != value)
                    {
                        m_tabOrder = value;
                        m_parent.SetDirty();
                    }
                }
            }

            /// <summary>
            /// Character count from CustomTabWidth / 6, rounded and clamped to the kind's range: a
            /// width of 64 gives 11, but a ZIP5 field always reports 5.
            /// </summary>
            public int Length
            {
                get
                {
                    int characters = (int)Math.Round(m_parent.m_tab.CustomTabWidth / (double)OneCharSize.Width);
                    if (characters < MinimumCharacters)
                        characters = MinimumCharacters;
                    else if (characters > MaximumCharacters)
                        characters = MaximumCharacters;
                    return characters;
                }
                set
                {
                    // Clamps first, then writes width = characters * 6 only when the rounded count
                    // changes; a Date set to 3 becomes 10, width 60.
                    int characters = value;
                    if (characters < MinimumCharacters)
                        characters = MinimumCharacters;
                    else if (characters > MaximumCharacters)
                        characters = MaximumCharacters;
                    if ((int)Math.Round(m_parent.m_tab.CustomTabWidth / (double)OneCharSize.Width) != characters)
                    {
                        m_parent.m_tab.CustomTabWidth = characters * OneCharSize.Width;
                        m_parent.SetDirty();
                    }
                    // Marked specified even when nothing changed, so the width is always sent.
                    m_parent.m_tab.CustomTabWidthSpecified = true;
                }
            }

            public bool HasLength
            {
                get
                {
                    return m_parent.IsFormFieldTab && m_parent.CustomTabType != CustomTabType.Radio && m_parent.CustomTabType != CustomTabType.Checkbox;
                }
            }

            public int NumLines
            {
                get
                {
                    // Lines are CustomTabHeight / 11 rounded, at least 1: a height of 33 gives 3
                    // and a height of 1 gives 1.
                    int line = (int)Math.Round((float)m_parent.m_tab.CustomTabHeight / OneCharSize.Height);
                    if (line < 1)
                        line = 1;
                    return line;
                }
                set
                {
                    // Values below 1 become 1, and there is no upper limit; height is written as
                    // lines * 11 only when the rounded count changes.
                    int line = value;
                    if (line < 1)
                        line = 1;
                    if (line != (int)Math.Round((float)m_parent.m_tab.CustomTabHeight / OneCharSize.Height))
                    {
                        m_parent.m_tab.CustomTabHeight = line * OneCharSize.Height;
                        m_parent.SetDirty();
                    }
                    m_parent.m_tab.CustomTabHeightSpecified = true;
                }
            }

            public bool HasNumLines
            {
                get
                {
                    return m_parent.IsFormFieldTab && m_parent.CustomTabType == CustomTabType.Text;
                }
            }

            /// <summary>
            /// Lower bound used by Length and the constructor: 10 for Date, Email, SSN and
            /// ZIP5DASH4, 5 for ZIP5, 4 for lists and 1 otherwise.
            /// </summary>
            public int MinimumCharacters
            {
                get
                {
                    switch (m_parent.CustomTabType)
                    {
                        case CustomTabType.Date:
                            return 10;
                        case CustomTabType.Email:
                            return 10;
                        case CustomTabType.SSN:
                            return 10;
                        case CustomTabType.ZIP5:
                            return 5;
                        case CustomTabType.ZIP5DASH4:
                            return 10;
                        case CustomTabType.List:
                            return 4;
                        default:
                            return 1;
                    }
                }
            }

            /// <summary>
            /// Upper bound: Date 10, Email 100, SSN 11, ZIP5 5, ZIP5DASH4 10, check box and radio
            /// 1, Text 2000, and 255 for the rest, lists and Number among them.
            /// </summary>
            public int MaximumCharacters
            {
                get
                {
                    switch (m_parent.CustomTabType)
                    {
                        case CustomTabType.Date:
                            return 10;
                        case CustomTabType.Email:
                            return 100;
                        case CustomTabType.SSN:
                            return 11;
                        case CustomTabType.ZIP5:
                            return 5;
                        case CustomTabType.ZIP5DASH4:
                            return 10;
                        case CustomTabType.Checkbox:
                            return 1;
                        case CustomTabType.Radio:
                            return 1;
                        case CustomTabType.Text:
                            return 2000;
                        default:
                            return 255;
                    }
                }
            }

            public bool Checked
            {
                get
                {
                    return CHECKED.Equals(m_parent.Value);
                }
                set
                {
                    // Writes "X" or an empty string only on a change, so repeated sets do not mark
                    // the tab dirty again.
                    if (CHECKED.Equals(m_parent.Value) != value)
                    {
                        if (value)
                            m_parent.Value = CHECKED;
                        else
                            m_parent.Value = string.Empty;
                        m_parent.SetDirty();
                    }
                }
            }

            public bool HasDefaultSelectState
            {
                get
                {
                    return m_parent.IsFormFieldTab && (m_parent.CustomTabType == CustomTabType.Checkbox || m_parent.CustomTabType == CustomTabType.Radio);
                }
            }

            /// <summary>
            /// A radio button's group name is stored as the parent's Label, which its setter trims.
            /// </summary>
            public string GroupId
            {
                get
                {
                    return m_parent.Label;
                }
                set
                {
                    if (m_parent.Label != value)
                    {
                        m_parent.Label = value;
                        m_parent.SetDirty();
                    }
                }
            }

            public bool HasGroupId
            {
                get
                {
                    return m_parent.IsFormFieldTab && m_parent.CustomTabType == CustomTabType.Radio;
                }
            }

            public bool HasDataList
            {
                get
                {
                    return m_parent.IsFormFieldTab && m_parent.CustomTabType == CustomTabType.List;
                }
            }

            /// <summary>
            /// Stored in the record as CustomTabLocked and always marked specified; Tab.Locked is a
            /// separate flag.
            /// </summary>
            public bool Locked
            {
                get
                {
                    return m_parent.m_tab.CustomTabLocked;
                }
                set
                {
                    if (m_parent.m_tab.CustomTabLocked != value)
                    {
                        m_parent.m_tab.CustomTabLocked = value;
                        m_parent.SetDirty();
                    }
                    m_parent.m_tab.CustomTabLockedSpecified = true;
                }
            }

            /// <summary>
            /// Stored in the record as CustomTabRequired; the constructor sets it from
            /// RequiredByDefault, and DrawFormTab draws the red border from it.
            /// </summary>
            public bool Required
            {
                get
                {
                    return m_parent.m_tab.CustomTabRequired;
                }
                set
                {
                    if (m_parent.m_tab.CustomTabRequired != value)
                    {
                        m_parent.m_tab.CustomTabRequired = value;
                        m_parent.SetDirty();
                    }
                    m_parent.m_tab.CustomTabRequiredSpecified = true;
                }
            }

            /// <summary>
            /// Used by IsValidValue for Text fields; an empty pattern lets any value pass.
            /// </summary>
            public string ValidationPattern
            {
                get
                {
                    return m_parent.m_tab.CustomTabValidationPattern;
                }
                set
                {
                    if (m_parent.m_tab.CustomTabValidationPattern != value)
                    {
                        m_parent.m_tab.CustomTabValidationPattern = value;
                        m_parent.SetDirty();
                    }
                }
            }

            public string ValidationMessage
            {
                get
                {
                    return m_parent.m_tab.CustomTabValidationMessage;
                }
                set
                {
                    if (m_parent.m_tab.CustomTabValidationMessage != value)
                    {
                        m_parent.m_tab.CustomTabValidationMessage = value;
                        m_parent.SetDirty();
                    }
                }
            }

            /// <remarks>Must be separated with ';' character.</remarks>
            public string ListItems
            {
                get
                {
                    return m_parent.m_tab.CustomTabListItems;
                }
                set
                {
                    if (m_parent.m_tab.CustomTabListItems != value)
                    {
                        m_parent.m_tab.CustomTabListItems = value;
                        m_parent.SetDirty();
                    }
                }
            }

            /// <remarks>Must be separated with ';' character.</remarks>
            public string ListValues
            {
                get
                {
                    return m_parent.m_tab.CustomTabListValues;
                }
                set
                {
                    if (m_parent.m_tab.CustomTabListValues != value)
                    {
                        m_parent.m_tab.CustomTabListValues = value;
                        m_parent.SetDirty();
                    }
                }
            }

            public bool DisableAutoSize
            {
                get
                {
                    return m_parent.m_tab.CustomTabDisableAutoSize;
                }
                set
                {
                    // The exclusive-or is true only when the new value differs, so equal values
                    // raise no dirty event.
                    if (m_parent.m_tab.CustomTabDisableAutoSize ^ value)
                    {
                        m_parent.m_tab.CustomTabDisableAutoSize = value;
                        m_parent.SetDirty();
                    }
                    m_parent.m_tab.CustomTabDisableAutoSizeSpecified = true;
                }
            }

            /// <summary>
            /// Pulls an unanchored form field back onto its page: X and Y below 3 become 3, then
            /// length and line count shrink when the field passes the right or bottom edge. Fields
            /// without a document or loaded bytes are left unchanged.
            /// </summary>
            public void AdjustToFitInsideDocument()
            {
                if (m_parent.Document == null)
                    return;
                if (m_parent.Document.PdfBytesSize == 0)
                    return;
                if (m_parent.Anchored)
                    return;
                if (!m_parent.IsFormFieldTab)
                    return;
                int margin = 3;
                using (MemoryStream ms = new MemoryStream(m_parent.Document.PdfBytes))
                {
                    TallComponents.PDF.Rasterizer.Document tallDoc = new TallComponents.PDF.Rasterizer.Document(ms);

                    TallComponents.PDF.Rasterizer.Page page = tallDoc.Pages[m_parent.PageNumber - 1];
                    if (m_parent.X < margin)
                        m_parent.X = margin;
                    if (m_parent.Y < margin)
                        m_parent.Y = margin;
                    int newLength;
                    if (m_parent.X + m_parent.FormFieldProperties.Length * OneCharSize.Width > (page.Width - margin))
                    {
                        // Example: page width 612, X 500 and Length 30 reach 680 > 609, so the new
                        // length is (int)(112 / 6 - 3) = 15, at least 3; the Length setter then
                        // also applies the kind's limits.
                        newLength = (int)((page.Width - m_parent.X) / OneCharSize.Width - margin);
                        if (newLength < 3)
                            newLength = 3;
                        m_parent.FormFieldProperties.Length = newLength;
                    }
                    int newNumLines;
                    if (m_parent.FormFieldProperties.HasNumLines)
                    {
                        if (m_parent.Y + m_parent.FormFieldProperties.NumLines * OneCharSize.Height > (page.Height - margin))
                        {
                            // Only Text fields change lines: page height 792, Y 760 and 5 lines
                            // reach 815 > 789, and (int)(32 / 11 - 3) is 0, raised to 1.
                            newNumLines = (int)((page.Height - m_parent.Y) / OneCharSize.Height - margin);
                            if (newNumLines < 1)
                                newNumLines = 1;
                            m_parent.FormFieldProperties.NumLines = newNumLines;
                        }
                    }
                }
            }

            /// <summary>
            /// Builds a form field for another tab and copies the settings, with that tab's dirty
            /// events off during the copy. It turns them back on when it returns, even if the
            /// caller had them off, which is why Tab.Clone calls it last.
            /// </summary>
            public Tab.FormField Clone(Tab parent)
            {
                parent.SuppressDirtyEvents = true;
                Tab.FormField formField = new Tab.FormField(parent);
                formField.GroupId = GroupId;
                formField.Length = Length;
                formField.NumLines = NumLines;
                formField.TabOrder = TabOrder;
                formField.Locked = Locked;
                formField.Required = Required;
                formField.DisableAutoSize = DisableAutoSize;
                formField.ValidationPattern = ValidationPattern;
                formField.ValidationMessage = ValidationMessage;
                formField.ListItems = ListItems;
                formField.ListValues = ListValues;
                parent.SuppressDirtyEvents = false;
                return formField;
            }

            /// <summary>
            /// Builds the pattern and runs it once on an empty string; a pattern that fails to
            /// parse gives false.
            /// </summary>
            public static bool IsValidRegex(string testPattern)
            {
                try
                {
                    new Regex(testPattern).IsMatch(string.Empty);
                    return true;
                }
                catch (ArgumentException)
                {
                    return false;
                }
            }

            /// <summary>
            /// Parses with the current culture's number rules, so whether "1,5" passes depends on
            /// that culture.
            /// </summary>
            public static bool IsValidNumber(string s)
            {
                double num;
                return double.TryParse(s, out num);
            }

            /// <summary>
            /// Accepts "123-45-6789" or nine digits in a row and nothing else.
            /// </summary>
            public static bool IsValidSSN(string s)
            {
                Regex re = new Regex("^(\\d{3}-\\d{2}-\\d{4}|\\d{9})$");
                return re.IsMatch(s);
            }

            public static bool IsValidZIP5(string s)
            {
                Regex re = new Regex("^(\\d{5})$");
                return re.IsMatch(s);
            }
            /// <summary>
            /// Accepts "12345-6789" or nine digits in a row.
            /// </summary>
            public static bool IsValidZIP54(string s)
            {
                Regex re = new Regex("^(\\d{5}-\\d{4}|\\d{9})$");
                return re.IsMatch(s);
            }

            /// <summary>
            /// Parses with a culture-free format info whose short date pattern is MM/dd/yyyy;
            /// TryParse is not an exact-format parse, so other forms it can read also pass.
            /// </summary>
            public static bool IsValidDate(string s)
            {
                DateTimeFormatInfo dateFormat = new DateTimeFormatInfo();
                dateFormat.SetAllDateTimePatterns(new string[] { @"MM/dd/yyyy" }, 'd');
                DateTime dt;
                return DateTime.TryParse(s, dateFormat, DateTimeStyles.None, out dt);
            }

            public static bool IsValidSelection(string s)
            {
                // Empty or exactly "X", the two values Checked produces.
                return (string.IsNullOrEmpty(s) || s.Equals("X"));
            }

            public bool IsValidListSelection(string selection, string listValuesAsString)
            {
                // An empty list or empty selection gives false; only the whole list is trimmed, so
                // "Red; Green" holds " Green" and "green" does not match it.
                if (string.IsNullOrEmpty(listValuesAsString) || string.IsNullOrEmpty(selection))
                    return false;
                string[] values = listValuesAsString.Trim().Split(LIST_SEPARATOR_CHAR);
                bool isValid = false;
                foreach (string s in values)
                {
                    // Matching ignores case: "Red;Green" with "green" is valid.
                    if (s.Equals(selection, StringComparison.InvariantCultureIgnoreCase))
                    {
                        isValid = true;
                        break;
                    }
                }
                return isValid;
            }

            public static bool IsValidValueForCustomPattern(string tabValue, string pattern)
            {
                // An empty value or empty pattern passes; a pattern that cannot be built fails
                // every value.
                if (string.IsNullOrEmpty(tabValue) || string.IsNullOrEmpty(pattern))
                    return true;
                try
                {
                    Regex testRegEx = new Regex(pattern);
                    return testRegEx.IsMatch(tabValue);
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Picks the check for the field kind; kinds without a case pass any value.
            /// </summary>
            public bool IsValidValue(string s)
            {
                switch (m_parent.CustomTabType)
                {
                    case CustomTabType.Checkbox:
                    case CustomTabType.Radio:
                        return IsValidSelection(s);
                    case CustomTabType.Date:
                        return IsValidDate(s);
                    case CustomTabType.Email:
                        return Recipient.IsValidEmail(s);
                    case CustomTabType.List:
                        // The list values are read from the parent's Name, split on ';'.
                        return IsValidListSelection(s, m_parent.Name);
                    case CustomTabType.Number:
                        return IsValidNumber(s);
                    case CustomTabType.SSN:
                        return IsValidSSN(s);
                    case CustomTabType.ZIP5:
                        return IsValidZIP5(s);
                    case CustomTabType.ZIP5DASH4:
                        return IsValidZIP54(s);
                    case CustomTabType.Text:
                        return IsValidValueForCustomPattern(s, m_parent.FormFieldProperties.ValidationPattern);
                    default:
                        return true;
                }
            }

            /// <summary>
            /// True for every kind except check box, list and radio, without checking that the tab
            /// is Custom.
            /// </summary>
            public bool IsDataFieldTab
            {
                get
                {
                    return
                        m_parent.CustomTabType != CustomTabType.Checkbox
                        && m_parent.CustomTabType != CustomTabType.List
                        && m_parent.CustomTabType != CustomTabType.Radio;
                }
            }

            #region IDisposable Members

            /// <summary>
            /// Exceptions from disposing the control are swallowed, as in Tab.Dispose.
            /// </summary>
            public void Dispose()
            {
                try
                {
                    if (m_uiControl != null)
                        m_uiControl.Dispose();
                }
                catch { }
            }

            #endregion
        }

        #endregion
    }
}
