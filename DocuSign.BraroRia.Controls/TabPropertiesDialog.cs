/*
 * Edits one Tab in a modal form. The constructor decides which controls apply to the tab's kind.
 * Load copies the tab's values into the controls. OK runs a chain of checks and, if every check
 * passes, writes the controls back into the same Tab object; it can also save a copy to the custom
 * form-field library. The Lines and Length handlers keep lines × length near
 * FormFieldProperties.MaximumCharacters. Callers call CheckAnchored (optional) before showing the
 * form, then read Tab and NewTabSavedToLibrary after ShowDialog returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Common.DocuSignApi;
using Tab = DocuSign.BraroRia.Common.Tab;
using Recipient = DocuSign.BraroRia.Common.Recipient;
using Document = DocuSign.BraroRia.Common.Document;
using Envelope = DocuSign.BraroRia.Common.Envelope;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using DocuSign.BraroRia.Controls.Properties;

namespace DocuSign.BraroRia.Controls
{
    /// <summary>
    /// Works on the caller's Tab instance directly rather than returning a new one, so changes made
    /// by btnOK_Click are visible through the caller's own reference. The public static helpers
    /// IsValidTabValueWithErrorMessage and ConfirmPlaceAnchoredTabs need no dialog instance and can
    /// be called from other screens.
    /// </summary>
    public class TabPropertiesDialog : System.Windows.Forms.Form
    {
        #region Methods

        /// <summary>
        /// The tab passed to the constructor. The constructor hands this same object to
        /// setUpDownLength, so its Length and NumLines can already be clamped before the user
        /// presses anything.
        /// </summary>
        private Tab m_tab;
        /// <summary>
        /// Recipients listed in cboRecipient. The form-field constructor passes an empty list, so
        /// the combo stays empty and no index is selected in Load.
        /// </summary>
        private List<Recipient> m_recipients;
        /// <summary>
        /// When true, chkLocked and chkRequired are disabled and never written back.
        /// ConfirmPlaceAnchoredTabs also refuses an anchor word with no matches instead of offering
        /// to keep it.
        /// </summary>
        private bool m_parentIsEnvelope;
        /// <summary>
        /// Set only by CheckAnchored. Load reads it to force the Anchor box on, and
        /// Application_Idle reads it to enable and focus the anchor word box.
        /// </summary>
        private bool m_prepareAnchored;
        /// <summary>
        /// True only through the two-argument constructor. It skips the anchor confirmation and the
        /// grouped-tab warning in btnOK_Click, and leaves the library checkbox hidden. Load
        /// pre-fills an empty label with TabTypeString instead.
        /// </summary>
        private bool m_outsideTagger;
        /// <summary>
        /// Becomes true only after a SaveToDisk call in btnOK_Click; it stays false if the
        /// duplicate-name dialog is cancelled.
        /// </summary>
        private bool m_newTabSavedToLibrary;
        /// <summary>
        /// When true, btnOK_Click takes the library-save path even if the save checkbox was never
        /// shown or ticked.
        /// </summary>
        private bool m_newTab;

        /// <summary>
        /// These two fields cache the Custom mask's regex and message. Switching the mask away from
        /// Custom clears the text boxes, and switching back restores them from here.
        /// </summary>
        private string m_customValidationPattern = "";
        private string m_customValidationMessage = "";

        /// <summary>
        /// Chains to the main constructor with no recipients and parentIsEnvelope false, then
        /// overrides its enabling: the label becomes editable and the locked/required boxes become
        /// read-only.
        /// </summary>
        public TabPropertiesDialog(Tab formFieldTab,  bool newTab) : this(formFieldTab, new List<Recipient>(), false)
        {
            label1.Enabled = false;
            txtLabel.Enabled = true;
            // Disabled but not skipped: because parentIsEnvelope is false here, btnOK_Click still
            // writes chkLocked and chkRequired back, and they carry the values Load copied from
            // the tab.
            chkLocked.Enabled = false;
            chkRequired.Enabled = false;
            m_outsideTagger = true;
            m_newTab = newTab;
        }

        /// <summary>
        /// Sets only Enabled, Visible, labels and spinner ranges; the tab's values are copied into
        /// the controls later, in TabPropertiesDialog_Load.
        /// </summary>
        public TabPropertiesDialog(Tab tab, List<Recipient> recipients,  bool parentIsEnvelope)
        {
            // Must come first, because every control field is null until InitializeComponent
            // creates it.
            InitializeComponent();

            m_tab = tab;
            m_recipients = recipients;
            m_parentIsEnvelope = parentIsEnvelope;
            
            // For other tabs these three boxes stay disabled from the designer, and btnOK_Click
            // writes a box back only when it is enabled.
            if (tab.IsFormFieldTab)
            {
                txtLabel.Enabled = true;
                txtName.Enabled = true;
                txtValue.Enabled = true;
            }

          
            chkLocked.Enabled = !m_parentIsEnvelope;
            chkRequired.Enabled = !m_parentIsEnvelope;

            // Always disabled, and btnOK_Click never reads it, so the recipient is shown but
            // cannot be changed here.
            cboRecipient.Enabled = false;

            groupBoxFromFieldSettings.Enabled = m_tab.IsFormFieldTab;
            if (tab.IsFormFieldTab)
            {
                labelLength.Enabled = (tab.FormFieldProperties.HasLength);
                // The Length spinner is enabled only when the range has room, e.g. Min 5 and Max 5
                // leave it disabled. For masked types, setUpDownLength below can set Enabled
                // again.
                numericUpDownLength.Enabled = tab.FormFieldProperties.HasLength && tab.FormFieldProperties.MaximumCharacters > tab.FormFieldProperties.MinimumCharacters;

                labelLines.Enabled = (tab.FormFieldProperties.HasNumLines);
                numericUpDownLines.Enabled = (tab.FormFieldProperties.HasNumLines);

                // The mask combo is filled only for tabs that are not Checkbox, List or Radio.
                // Those three names are then removed, so a text field cannot be switched into a
                // selection type.
                if (tab.CustomTabType != CustomTabType.Checkbox &&
                    tab.CustomTabType != CustomTabType.List &&
                    tab.CustomTabType != CustomTabType.Radio
                    )
                {
                    // Items are enum names as strings; btnOK_Click and
                    // comboBoxMask_SelectedIndexChanged turn them back with Enum.Parse, so each
                    // item must match an enum member exactly.
                    comboBoxMask.Items.AddRange(Enum.GetNames(typeof(CustomTabType)));
                    comboBoxMask.Items.Remove(CustomTabType.Checkbox.ToString());
                    comboBoxMask.Items.Remove(CustomTabType.Radio.ToString());
                    comboBoxMask.Items.Remove(CustomTabType.List.ToString());

                    // btnOK_Click reads this group's Enabled flag to decide whether to validate
                    // the value and whether to write CustomTabType.
                    groupBoxFormFieldValidation.Enabled = true;
                    // Receives the real tab, not a clone, so any clamping of Length or NumLines is
                    // stored in m_tab.
                    setUpDownLength(tab);
                }
                
                // For Radio the Label box holds the group and the Name box holds the value
                // returned when the button is chosen.
                if (tab.CustomTabType == CustomTabType.Radio)
                {
                    labelLabel.Text  = "Group:";
                    labelName.Text = "Return value:";
                }
                else if (tab.CustomTabType == CustomTabType.List)
                {
                    // For List the two boxes trade roles. Load shows Tab.Value in the Name box as
                    // the default and Tab.Name in the Value box as the ';'-separated items.
                    // btnOK_Click swaps them back.
                    labelName.Text = "Default:";
                    labelData.Text = "Drop Down\r\nvalues:";
                    buttonEditList.Visible = true;
                    txtValue.MaxLength = 2048;
                }
                else if (tab.CustomTabType == CustomTabType.Checkbox)
                {
                    // With this box disabled, btnOK_Click leaves FormFieldProperties.Required of a
                    // Checkbox unchanged.
                    chkRequiredForRecipient.Enabled = false;
                }
                
                if (tab.FormFieldProperties.HasDefaultSelectState)
                {
                    chkChecked.Enabled = true;
                }
                else
                {
                    // Fixed length is offered only for single-line fields;
                    // numericUpDownLines_ValueChanged later re-evaluates this whenever Lines
                    // changes.
                    if (tab.FormFieldProperties.NumLines < 2)
                        checkBoxFixedLength.Enabled = true;
                }
            }

            // In WinForms a disabled group makes its children report Enabled false, which the
            // enabled checks in btnOK_Click rely on.
            groupBoxRecipient.Enabled = tab.HasLockedAndRequiredForTheRecipient;

            groupBoxSignerAttachment.Enabled = tab.TabType == TabTypeCode.SignerAttachment;
        }
        public Tab Tab  
        {
            get
            {
                return m_tab;
            }
        }

        public bool NewTabSavedToLibrary
        {
            get
            {
                return m_newTabSavedToLibrary;
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Setup controls before showing the form
        /// </summary>
        /// <param name="sender">Event's sender</param>
        /// <param name="e">Event's arguments</param>
        private void TabPropertiesDialog_Load(object sender, EventArgs e)
        {
            // Everything in Load runs inside the "UI Policy" exception handler; if the policy
            // swallows an exception, the form opens with only the controls filled before the
            // failure.
            try
            {
                txtLabel.Text = m_tab.Label;
                txtName.Text = m_tab.Name;
                txtValue.Text = m_tab.Value;
                chkLocked.Checked = m_tab.Locked;
                chkRequired.Checked = m_tab.Required;
                // Setting Checked raises chkAnchor_CheckedChanged when the value changes, which
                // enables and focuses the anchor word box.
                chkAnchor.Checked = m_tab.Anchored || m_prepareAnchored;
                txtAnchorWord.Text = m_tab.AnchorTabString;


                // NOTES FOR RECIPIENT (START):
                if (m_tab.HasLockedAndRequiredForTheRecipient)
                {
                    chkRequiredForRecipient.Checked = m_tab.FormFieldProperties.Required;
                    chkLockedForRecipient.Checked = m_tab.FormFieldProperties.Locked;
                }
                // NOTES FOR RECIPIENT (END).

                if (m_tab.IsFormFieldTab)
                {
                    if (m_tab.FormFieldProperties.HasLength)
                    {
                        // NumericUpDown.Value throws when outside Minimum..Maximum. For masked
                        // types, setUpDownLength in the constructor has already pulled Length into
                        // range.
                        numericUpDownLength.Value = m_tab.FormFieldProperties.Length;
                        if (m_tab.CustomTabType == CustomTabType.List)
                        {
                            // Reverses the +3 that btnOK_Click adds for List. Stored Length 10
                            // shows as 7 and is saved back as 10. Stored Length 2 gives -1, is
                            // shown as 1, and is saved back as 4.
                            int l = m_tab.FormFieldProperties.Length - 3;
                            if (l < 1)
                                l = 1;

                            numericUpDownLength.Value = l;
                        }

                        // For masked types this raises comboBoxMask_SelectedIndexChanged, which
                        // resets the spinners and the validation boxes. For List the name is not
                        // among the items, so nothing is selected.
                        comboBoxMask.SelectedItem = m_tab.CustomTabType.ToString();
                        checkBoxFixedLength.Checked = m_tab.FormFieldProperties.DisableAutoSize;
                    }
                    if (m_tab.FormFieldProperties.HasNumLines)
                    {
                        // Raises numericUpDownLines_ValueChanged when the value changes, which
                        // recomputes the fixed-length box and may shrink Length to stay within
                        // MaximumCharacters.
                        numericUpDownLines.Value = m_tab.FormFieldProperties.NumLines;
                    }
                    // If this changes the check state, chkChecked_CheckedChanged fires and
                    // replaces txtValue with "X" or empty, whatever the field type.
                    chkChecked.Checked = m_tab.FormFieldProperties.Checked;

                    if (m_tab.FormFieldProperties.HasDefaultSelectState)
                    {
                        // The value box is disabled, so btnOK_Click never writes it back; the
                        // selection state travels through FormFieldProperties.Checked instead.
                        txtValue.Enabled = false;
                        if (chkChecked.Checked)
                        {
                            txtValue.Text = "X"; 
                        }
                        else
                        {
                            txtValue.Text = String.Empty;
                        }
                    }

                    // Must run after the SelectedItem assignment above, because that handler
                    // clears or restores these boxes; the same handler restores from the cache
                    // fields, which still hold "" at that point.
                    txtValidationPattern.Text = m_tab.FormFieldProperties.ValidationPattern;
                    txtValidationMessage.Text = m_tab.FormFieldProperties.ValidationMessage;

                    m_customValidationPattern = m_tab.FormFieldProperties.ValidationPattern;
                    m_customValidationMessage = m_tab.FormFieldProperties.ValidationMessage;

                    labelCSV.Visible = m_tab.CustomTabType == CustomTabType.List;
                    if (m_tab.CustomTabType == CustomTabType.List)
                    {
                        // Swaps Name and Value into the boxes for List, as described in the
                        // constructor; btnOK_Click swaps them back.
                        txtName.Text = m_tab.Value;
                        txtValue.Text = m_tab.Name;
                    }
                }

                if (groupBoxSignerAttachment.Enabled)
                {
                    // The attachment option is stored in Tab.Value as the text
                    // "requirecompletion", compared case-insensitively here.
                    checkBoxRequireSignerReview.Checked = string.Equals(m_tab.Value, "requirecompletion", StringComparison.OrdinalIgnoreCase);
                }

                // Recipient Combo
                cboRecipient.Items.Clear();
                // Defaults to the first recipient when none matches RecipientId; with duplicate
                // ids the last match wins.
                int index = 0;
                foreach (Recipient recipient in m_recipients)
                {
                    cboRecipient.Items.Add(recipient.DisplayNameWithRoutingOrder);
                    if (recipient.Id == m_tab.RecipientId)
                    {
                        index = cboRecipient.Items.Count - 1;
                    }
                }
                if (m_recipients.Count > 0)
                {
                    cboRecipient.SelectedIndex = index;
                }


                
                // The library checkbox stays hidden from the designer unless the dialog runs
                // inside the tagger.
                if (!m_outsideTagger)
                {
                    checkBoxSaveToFormFieldLibrary.Visible = true;
                }
                else
                {
                    if (txtLabel.Enabled && string.IsNullOrEmpty(txtLabel.Text))
                    {
                        txtLabel.Text = m_tab.TabTypeString;
                    }
                }

                toolTip1.SetToolTip(txtValidationPattern, Resources.TabPropertiesDialog_RegularExpression);

                // Focus cannot move to a control while the form is still loading, so the anchor
                // box is focused on the first idle cycle after the form appears.
                Application.Idle += Application_Idle;
            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "UI Policy");
                if (rethrow)
                    throw;
            }
        }

        void Application_Idle(object sender, EventArgs e)
        {
            // Unsubscribes first, so the handler runs once even though Idle fires repeatedly.
            Application.Idle -= Application_Idle;
            if (m_prepareAnchored)
            {
                txtAnchorWord.Enabled = true;
                labelMandatory.Enabled = true;
                txtAnchorWord.Focus();
            }
        }
        

        /// <summary>
        /// Has effect only if called before the dialog is shown, because Load and Application_Idle
        /// read the flag.
        /// </summary>
        public void CheckAnchored()
        {
            m_prepareAnchored = true;
        }

        /// <summary>
        /// Estimates how many characters fit across the tab's page: the page width divided by
        /// Tab.OneCharSize.Width, truncated. With a width of 612 and a character width of 7 it
        /// returns 87. It returns 100 when there is no document, the PDF bytes are empty, or
        /// loading or page lookup throws.
        /// </summary>
        private int GetMaxTabLengthInChars(Tab tab)
        {
            if (tab.Document == null)
            {
                return 100;
            }
            else
            {
                if (tab.Document.PdfBytesSize == 0)
                {
                    return 100;
                }
                else //calculating (max counter of chars over the document's width) 
                {
                    try
                    {
                        //Load Document
                        using (System.IO.MemoryStream stream = new System.IO.MemoryStream(tab.Document.PdfBytes))
                        {
                            //create document
                            TallComponents.PDF.Rasterizer.Document myDocument = new TallComponents.PDF.Rasterizer.Document(stream);
                            //set up page
                            TallComponents.PDF.Rasterizer.Page page = myDocument.Pages[tab.PageNumber - 1];
                            //calculate total symbols
                            return (int)(page.Width / Tab.OneCharSize.Width);
                        }
                    }
                    catch (Exception)
                    { }

                    // Reached only when the rasterizer path threw, for example when PageNumber - 1
                    // is outside the page list.
                    return 100;
                }
            }
        }



        /// <summary>
        /// OK button click event handler
        /// </summary>
        /// <param name="sender">Event's sender</param>
        /// <param name="e">Event's arguments</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Checks run in a fixed order: label, drop-down items, tool tip, anchor word, regex,
            // value, lines. The first failure shows a message, focuses its control and returns
            // with the dialog still open. Writes to m_tab start only after all checks and the
            // anchor confirmation pass.
            try
            {
                if (txtLabel.Enabled && String.IsNullOrEmpty(txtLabel.Text.Trim()))
                {
                    MessageBox.Show(this, Resources.CustomTabEditor_LabelRequired,  Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtLabel.Focus();
                    return;
                }

                // check there is at least one item in the dropdown default values and the default one is one of them
                if (m_tab.CustomTabType == CustomTabType.List)
                {
                    string[] listOfItems;
                    // Only the Value box must be non-empty here; the default in the Name box may
                    // be empty.
                    if (String.IsNullOrEmpty(txtValue.Text.Trim()))
                    {
                        MessageBox.Show(this, Resources.TabPropertiesDialog_DropDownValuesRequired,  Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtValue.Focus();
                        return;
                    }

                    // Items are not trimmed and matching is case-sensitive. "Red;Green;;Blue" with
                    // default "Green" passes and the empty entry is skipped. "Red; Green" with
                    // default "Green" fails, because the item is " Green".
                    listOfItems = txtValue.Text.Trim().Split(';');

                    bool defaultIsListed = false;
                    foreach (string s in listOfItems)
                    {
                        if (String.IsNullOrEmpty(s))
                            continue;
                        if (s.Equals(txtName.Text.Trim()))
                        {
                            defaultIsListed = true;
                            break;
                        }
                    }

                    //default values in streamline aren't mandatory.
                    if (String.IsNullOrEmpty(txtName.Text.Trim()))
                    {
                        defaultIsListed = true;
                    }

                    if (!defaultIsListed)
                    {
                        MessageBox.Show(Resources.TabPropertiesDialog_DefaultMustBeOneOfDropDownValues, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtName.Focus();
                        return;
                    }

                    // With auto-size on, the length grows to the longest item. Items "A;Medium"
                    // with length 3 end at 6. Each change also raises
                    // numericUpDownLength_ValueChanged.
                    if (!checkBoxFixedLength.Checked)
                    {
                        //we need to increase the max length of the drop-down if the user enters a long drop-down item value
                        foreach (string s in listOfItems)
                        {
                            if (numericUpDownLength.Value < s.Length)
                            {
                                numericUpDownLength.Value = s.Length;
                            }
                        }
                    }
                }

                // List is excluded because its Name box holds the optional default rather than a
                // tool tip.
                if ( txtName.Enabled && String.IsNullOrEmpty(txtName.Text.Trim()) && m_tab.CustomTabType != CustomTabType.List)
                {
                    MessageBox.Show(this, Resources.CustomTabEditor_ToolTipRequired, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtName.Focus();
                    return;
                }

                if (txtAnchorWord.Enabled && String.IsNullOrEmpty(txtAnchorWord.Text.Trim()) && chkAnchor.Checked)
                {
                    MessageBox.Show(this, Resources.CustomTabEditor_AnchorWordRequired, 
                                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtAnchorWord.Focus();
                    return;
                }

                if (m_tab.IsFormFieldTab && !String.IsNullOrEmpty(txtValidationPattern.Text.Trim()) && !Tab.FormField.IsValidRegex(txtValidationPattern.Text.Trim()))
                {
                    MessageBox.Show(this, Resources.TabPropertiesDialog_InvalidValidationPattern, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtValidationPattern.Focus();
                    return;
                }

                // The value is checked against a clone that carries the mask and pattern chosen in
                // the dialog. These are set on the clone instead of being assigned to m_tab before
                // the checks finish.
                if (m_tab.IsFormFieldTab && groupBoxFormFieldValidation.Enabled && !String.IsNullOrEmpty(txtValue.Text))
                {
                    // SelectedItem can be null when nothing is selected, so the combo's Text is
                    // used as the name to parse.
                    string tabType = comboBoxMask.SelectedItem as string;
                    if (string.IsNullOrEmpty(tabType))
                    {
                        tabType = comboBoxMask.Text;
                    }

                    Tab tabToCheck = m_tab.Clone();
                    tabToCheck.CustomTabType = (CustomTabType)Enum.Parse(typeof(CustomTabType), tabType);
                    tabToCheck.FormFieldProperties.ValidationPattern = txtValidationPattern.Text.Trim();
                    tabToCheck.FormFieldProperties.ValidationMessage = txtValidationMessage.Text.Trim();

                    // The limit is the smaller of the page estimate and the Length spinner. A page
                    // estimate of 87 and a spinner of 30 give 30.
                    int maxTabLengthInChars = GetMaxTabLengthInChars(tabToCheck);
                    
                    if(maxTabLengthInChars > (int)numericUpDownLength.Value)
                    {
                        maxTabLengthInChars = (int)numericUpDownLength.Value;
                    }

                    // Passing both spinners lets the Custom case offer to add lines and update the
                    // Lines spinner in place.
                    if (!IsValidTabValueWithErrorMessage(tabToCheck, txtValue.Text, maxTabLengthInChars, numericUpDownLines, numericUpDownLength))
                    {
                        txtValue.Focus();
                        return;
                    }
                }

                // Lines must not exceed ceil(MaximumCharacters / length). With 500 and 30 that is
                // ceil(16.67) = 17, so 18 lines are refused. The float factor stops integer
                // division from truncating 16.67 to 16.
                if (m_tab.IsFormFieldTab &&
                    numericUpDownLines.Value >
                    (int)Math.Ceiling((m_tab.FormFieldProperties.MaximumCharacters/((int)numericUpDownLength.Value*1f))))
                {
                    MessageBox.Show(this, string.Format(Resources.TabPropertiesDialog_FieldSizeExceedsLimits,m_tab.FormFieldProperties.MaximumCharacters),Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // With a single line only the length can be lowered, so focus goes there;
                    // otherwise the Lines box is focused.
                    if (numericUpDownLines.Value == 1)
                    {
                        numericUpDownLength.Focus();
                    }
                    else
                    {
                        numericUpDownLines.Focus();
                    }
                    return;
                }


                if (chkAnchor.Checked)
                {
                    // Repeats until no double space is left: four spaces become two and then one.
                    // The trim then removes spaces at either end.
                    while (txtAnchorWord.Text.Contains("  ")) // we shouldn't be able to have more than one consecutive spaces.
                    {
                        txtAnchorWord.Text = txtAnchorWord.Text.Replace("  ", " ");
                    }

                    txtAnchorWord.Text = txtAnchorWord.Text.Trim();


                    // Outside the tagger no document search is done. Passing resetTabAnchorOffset
                    // true zeroes the offsets whenever the user confirms a new or changed anchor
                    // word.
                    if (!m_outsideTagger && !ConfirmPlaceAnchoredTabs(m_tab, txtAnchorWord.Text, this, false, true, m_parentIsEnvelope))
                    {
                        return;
                    }

                    m_tab.AnchorTabString = txtAnchorWord.Text;
                }

                else
                {

                    if (!m_outsideTagger && m_tab.Anchored)
                    {
                        // Subtracts one so the tab being edited is not counted. A group of 4
                        // reports 3 other tabs.
                        int otherAnchoredTabs = m_tab.ParentTabCollection.CountGroupedTabs(m_tab.AnchorTabGroupId) - 1;
                        if (otherAnchoredTabs > 0 && MessageBox.Show(string.Format(Resources.Tagger_TabsWillBeDeleted, otherAnchoredTabs), Application.ProductName, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                        {
                            return;
                        }
                    }

                    // Offsets are zeroed every time the anchor is turned off, even if the tab was
                    // never anchored.
                    m_tab.AnchorXOffset = 0;
                    m_tab.AnchorYOffset = 0;
                }
                
                // The locked/required boxes are written only when the parent is not an envelope,
                // matching their disabled state from the constructor.
                if (!m_parentIsEnvelope)
                {
                    m_tab.Locked = chkLocked.Checked;
                    m_tab.Required = chkRequired.Checked;
                }

                
                m_tab.Anchored = chkAnchor.Checked;

                // Each box is written only when enabled, so fields the constructor left disabled
                // keep the tab's original values.
                if (txtLabel.Enabled)
                {
                    m_tab.Label = txtLabel.Text;
                }
                if (txtName.Enabled)
                {
                    m_tab.Name = txtName.Text;
                }
                if (txtValue.Enabled)
                {
                    m_tab.Value = txtValue.Text;
                }

                // Make dropdown names and values correct
                if (m_tab.CustomTabType == CustomTabType.List)
                {
                    // Puts the default back into Value and the item list into Name. The trailing
                    // ';' is stripped before whitespace, so "Red;" becomes "Red" but "Red; "
                    // becomes "Red;".
                    m_tab.Value = txtName.Text.TrimEnd(';').TrimEnd();
                    m_tab.Name = txtValue.Text.TrimEnd();
                }

                if (m_tab.IsFormFieldTab)
                {
                    if (groupBoxFormFieldValidation.Enabled)
                    {
                        string tabType = comboBoxMask.SelectedItem as string;
                        if (string.IsNullOrEmpty(tabType))
                        {
                            tabType = comboBoxMask.Text;
                        }
                        // Same parsing as in the validation block, now applied to m_tab itself.
                        m_tab.CustomTabType = (CustomTabType)Enum.Parse(typeof(CustomTabType), tabType);
                    }

                    if (m_tab.FormFieldProperties.HasLength)
                    {
                        m_tab.FormFieldProperties.Length = (int)numericUpDownLength.Value;
                        if (m_tab.CustomTabType == CustomTabType.List)
                        {
                            // compensate for the 2 char drop-down arrow and a char spacer
                            m_tab.FormFieldProperties.Length = (int)numericUpDownLength.Value + 3; 
                        }
                        m_tab.FormFieldProperties.DisableAutoSize = checkBoxFixedLength.Checked;
                    }
                    // Enabled for HasNumLines tabs in the constructor, and by the mask handler
                    // only while the mask is Custom, so other masks keep their stored NumLines.
                    if (numericUpDownLines.Enabled)
                    {
                        m_tab.FormFieldProperties.NumLines = (int)numericUpDownLines.Value;
                    }

                    if (m_tab.FormFieldProperties.HasDefaultSelectState)
                    {
                        m_tab.FormFieldProperties.Checked = chkChecked.Checked;
                    }

                    // Written for every form field; the mask handler clears both boxes for masks
                    // other than Custom, so those tabs get empty strings.
                    m_tab.FormFieldProperties.ValidationPattern = txtValidationPattern.Text.Trim();
                    m_tab.FormFieldProperties.ValidationMessage = txtValidationMessage.Text.Trim();
                }

                // NOTES FOR RECIPIENT (START):
                if (m_tab.HasLockedAndRequiredForTheRecipient)
                {
                    if (chkRequiredForRecipient.Enabled)
                    {
                        m_tab.FormFieldProperties.Required = this.chkRequiredForRecipient.Checked;
                    }

                    if (chkLockedForRecipient.Enabled)
                    {
                        m_tab.FormFieldProperties.Locked = this.chkLockedForRecipient.Checked;
                    }
                }
                // NOTES FOR RECIPIENT (END).

                if (groupBoxSignerAttachment.Enabled)
                {
                    // Overrides any Value written above from txtValue.
                    m_tab.Value = checkBoxRequireSignerReview.Checked ? "requirecompletion" : string.Empty;
                }

                if (checkBoxSaveToFormFieldLibrary.Checked || m_newTab)
                {
                    CustomTab customTab = new CustomTab(m_tab);
                    // A new library entry is saved directly. For a match, DuplicateNameDialog
                    // decides: OK calls SaveToDisk(true), Cancel skips the save, and any other
                    // result calls SaveToDisk(false).
                    if (CustomTab.GetFirstMatchingCustomTab(customTab) == null)
                    {
                        customTab.SaveToDisk();
                        m_newTabSavedToLibrary = true;
                    }
                    else
                    {
                        DialogResult result = (new DuplicateNameDialog(customTab.Label, true).ShowDialog(this));
                        // Cancelling here skips only the library save; the dialog still closes
                        // with DialogResult.OK below.
                        if (result != DialogResult.Cancel)
                        {
                            customTab.SaveToDisk(result == DialogResult.OK);
                            m_newTabSavedToLibrary = true;
                        }
                    }

                    // Let the UI catch up
                    Application.DoEvents();
                }

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // If the policy swallows the exception, the dialog stays open and m_tab keeps
                // whatever was written before the failure.
                bool rethrow = ExceptionPolicy.HandleException(ex, "UI Policy");
                if (rethrow)
                    throw;
            }
        }

        /// <summary>
        /// Validates text against the tab's CustomTabType and shows its own message box on failure.
        /// Types without a case pass. For Custom, both spinners may be passed as null to skip the
        /// line and capacity checks.
        /// </summary>
        public static bool IsValidTabValueWithErrorMessage(Tab tab, string text, int maxTabLengthInChars, NumericUpDown numericUpDownLines, NumericUpDown numericUpDownLength )
        {
            switch (tab.CustomTabType)
            {
                case CustomTabType.Email:
                    if (!Recipient.IsValidEmail(text))
                    {
                        MessageBox.Show(Resources.ContactEditor_InvalidEmail, Application.ProductName);
                        return(false);
                    }
                    break;
                case CustomTabType.Number:
                    if (!Tab.FormField.IsValidNumber(text))
                    {
                        MessageBox.Show(Resources.TabPropertiesDialog_NumberRequired, Application.ProductName);
                        return (false);
                    }
                    break;
                case CustomTabType.SSN:
                    if (!Tab.FormField.IsValidSSN(text))
                    {
                        MessageBox.Show(Resources.TabPropertiesDialog_SsnRequired, Application.ProductName);
                        return (false);
                    }
                    break;
                case CustomTabType.ZIP5:
                    if (!Tab.FormField.IsValidZIP5(text))
                    {
                        MessageBox.Show(Resources.TabPropertiesDialog_Zip5Required, Application.ProductName);
                        return (false);
                    }
                    break;
                case CustomTabType.ZIP5DASH4:
                    if (!Tab.FormField.IsValidZIP54(text))
                    {
                        MessageBox.Show(Resources.TabPropertiesDialog_Zip54Required, Application.ProductName);
                        return (false);
                    }
                    break;
                case CustomTabType.Date:
                    if (!Tab.FormField.IsValidDate(text))
                    {
                        MessageBox.Show(Resources.TabPropertiesDialog_DateFormat, Application.ProductName);
                        return (false);
                    }
                    break;
                case CustomTabType.Custom:
                    // An empty Custom value passes without pattern or size checks.
                    if (!String.IsNullOrEmpty(text))
                    {
                        if (!Tab.FormField.IsValidValueForCustomPattern(text, tab.FormFieldProperties.ValidationPattern))
                        {
                            // A tab's own ValidationMessage takes precedence; the generic resource
                            // text is used only when it is empty.
                            if (String.IsNullOrEmpty(tab.FormFieldProperties.ValidationMessage))
                            {
                                MessageBox.Show(Resources.TabPropertiesDialog_InvalidDataInTheField, Application.ProductName);
                            }
                            else
                            {
                                MessageBox.Show(tab.FormFieldProperties.ValidationMessage, Application.ProductName);
                            }
                            return false;
                        }
                        if (numericUpDownLines != null && numericUpDownLength != null)
                        {
                            // Counts the lines the text needs at maxTabLengthInChars per line,
                            // with Int32.MaxValue as the line limit.
                            int numLines = Tab.SplitTextToLines(text, Int32.MaxValue, maxTabLengthInChars).Length;
                            if (numLines > numericUpDownLines.Value)
                            {
                                // Yes grows the Lines spinner and goes on to the capacity check;
                                // No rejects the value.
                                if (MessageBox.Show(Resources.TabPropertiesDialog_AddMoreLines,
                                                    Application.ProductName, MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {
                                    // update maximum # of lines in dialog
                                    int maxLines = (int)
                                        Math.Ceiling((tab.FormFieldProperties.MaximumCharacters/
                                                      ((int)numericUpDownLength.Value*1.0f)));
                                    if (maxLines > numericUpDownLines.Maximum)
                                        maxLines = (int) numericUpDownLines.Maximum;

                                    // split text into the new # of lines
                                    numericUpDownLines.Value = Tab.SplitTextToLines(text, maxLines,
                                                                                    (int) numericUpDownLength.Value).
                                                                                    Length;
                                    Application.DoEvents(); // Pump the message queue for the dialog activation.
                                }
                                else
                                {
                                    return false;
                                }
                            }

                            // Total capacity is lines × length. 40 characters against 1 line of 30
                            // is refused, and the message gets 40, 30, 1 and 30.
                            if (text.Length >
                                numericUpDownLines.Value*numericUpDownLength.Value)
                            {
                                MessageBox.Show(
                                    string.Format(Resources.TabPropertiesDialog_TextExceedsMultilineSize,
                                                  text.Length, (int) numericUpDownLength.Value,
                                                  (int) numericUpDownLines.Value,
                                                  (int) numericUpDownLength.Value*(int) numericUpDownLines.Value),
                                    Application.ProductName);
                                return false;
                            }
                        }
                    }
                    break;
                case CustomTabType.Checkbox:
                case CustomTabType.Radio:
                    // Checkbox and Radio share one selection check.
                    if (!Tab.FormField.IsValidSelection(text))
                    {
                        MessageBox.Show(Resources.TabPropertiesDialog_SelectionFormat, Application.ProductName);
                        return (false);
                    }
                    break;


            }
            return (true);
        }

        /// <summary>
        /// Counts matches of anchorWord and decides whether anchoring may go ahead. No match:
        /// AnchoredToNonExistingString is set first, then the method refuses outright for envelopes
        /// and asks Yes/No for templates. Over 100 matches: refuses. Otherwise it asks OK/Cancel
        /// with the count when the word changed, was newly set, the tab was not anchored, or
        /// alwaysConfirm is true.
        /// </summary>
        public static bool ConfirmPlaceAnchoredTabs(Tab tab, string anchorWord, Control owner, bool alwaysConfirm, bool resetTabAnchorOffset, bool parentIsEnvelope)
        {
            owner.Cursor = Cursors.WaitCursor;
            
            int count = 0;
            // For an envelope the search covers every document plus each pre-tagged template's
            // document; for any other parent, only the tab's own document.
            if (tab.Parent is Envelope)
            {
                foreach (Document document in ((Envelope)tab.Parent).Documents)
                {
                    count += document.FindWordPositions(anchorWord).Count;
                }
                foreach (Template preTaggedTemplate in ((Envelope)tab.Parent).PreTaggedDocuments)
                {
                    if(preTaggedTemplate.Document != null)
                    {
                        if (preTaggedTemplate.Document.PdfBytesSize == 0)
                        {
                            // Template PDFs may not be loaded yet; searching empty bytes would
                            // report no matches.
                            preTaggedTemplate.LoadPdfBytes();
                        }
                        count += preTaggedTemplate.Document.FindWordPositions(anchorWord).Count;
                    }
                }                                                
            }
            else
            {
                count = tab.Document.FindWordPositions(anchorWord).Count;
            }

            owner.Cursor = Cursors.Default;

            if (count == 0)
            {
                // The flag is set before the question, so it stays set even when the method then
                // returns false.
                tab.AnchoredToNonExistingString = true;
                if (parentIsEnvelope)
                {
                    MessageBox.Show(Resources.TabPropertiesDialog_CannotFindAnchorWordEnvelope, Application.ProductName);
                    return (false);
                }
                else if (MessageBox.Show(Resources.TabPropertiesDialog_CannotFindAnchorWordTemplate, Application.ProductName, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return (false);
                }
            }
            if (count > 100)
            {
                MessageBox.Show(Resources.TabPropertiesDialog_TooManyInstances, Application.ProductName);
                return (false);
            }
            else if (
                (!string.IsNullOrEmpty(tab.AnchorTabString) && !tab.AnchorTabString.Equals(anchorWord)) ||
                (string.IsNullOrEmpty(tab.AnchorTabString) && !string.IsNullOrEmpty(anchorWord)) ||
                !tab.Anchored || alwaysConfirm)
            {
                // When the template user accepted a word with no matches, count is 0, so no prompt
                // appears but the offsets are still reset.
                if (count > 0 && MessageBox.Show(String.Format(Resources.TabPropertiesDialog_ConfirmPlaceAnchorTabs, count), Application.ProductName, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return (false);
                }
                if (resetTabAnchorOffset)
                {
                    tab.AnchorXOffset = 0;
                    tab.AnchorYOffset = 0;
                }
            }
            return (true);
        }

        /// <summary>
        /// Cancel button click event handler
        /// </summary>
        /// <param name="sender">Event's sender</param>
        /// <param name="e">Event's arguments</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // btnCancel also has DialogResult.Cancel from the designer; the handler sets it
                // again and closes explicitly.
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "UI Policy");
                if (rethrow)
                    throw;
            }
        }

        #endregion

        private void chkAnchor_CheckedChanged(object sender, EventArgs e)
        {
            // The box must be both enabled and checked, and the mandatory star follows the anchor
            // box's state.
            txtAnchorWord.Enabled = chkAnchor.Enabled && chkAnchor.Checked;
            labelMandatory.Enabled = txtAnchorWord.Enabled;

            if (txtAnchorWord.Enabled)
            {
                txtAnchorWord.Focus();
            }
        }

        private void comboBoxMask_SelectedIndexChanged(object sender, EventArgs e)
        {
            String tabType = comboBoxMask.SelectedItem.ToString();
            
            // Lines can be edited only for the Custom mask; btnOK_Click writes NumLines only while
            // this spinner is enabled.
            numericUpDownLines.Enabled = tabType.Equals(CustomTabType.Custom.ToString());

            // Applying the new type to a clone lets setUpDownLength compute ranges for it without
            // assigning it to m_tab; the type is stored only by btnOK_Click.
            Tab t = m_tab.Clone();
            t.CustomTabType = (CustomTabType)Enum.Parse(typeof(CustomTabType), tabType);

            setUpDownLength(t);

            // A label or tool tip equal to any entry of DefaultNames is replaced by the new type's
            // DefaultName; anything the user typed is kept.
            foreach (string s in t.FormFieldProperties.DefaultNames)
            {
                if (s.Equals(txtLabel.Text))
                {
                    txtLabel.Text = t.FormFieldProperties.DefaultName;
                }
            }
            foreach (string s in t.FormFieldProperties.DefaultNames)
            {
                if (s.Equals(txtName.Text))
                {
                    txtName.Text = t.FormFieldProperties.DefaultName;
                }
            }


            bool isCustomField = t.CustomTabType == CustomTabType.Custom;
            // Disabling comes before the clearing below, so the TextChanged handlers, which update
            // only while enabled, leave the cached Custom pattern and message intact.
            labelRegexPattern.Enabled = labelValidationMessage.Enabled = txtValidationPattern.Enabled = txtValidationMessage.Enabled = labelOptional1.Enabled = labelOptional2.Enabled = isCustomField;
            if (!isCustomField)
            {
                txtValidationPattern.Text = "";
                txtValidationMessage.Text = "";
            }
            else
            {
                txtValidationPattern.Text = m_customValidationPattern;
                txtValidationMessage.Text = m_customValidationMessage;
            }
        }

        /// <summary>
        /// Sets the Length range from the tab's limits, then fits both spinners to that type. Any
        /// clamped Length or NumLines is written into t as well as into the spinners.
        /// </summary>
        private void setUpDownLength(Tab t)
        {
            numericUpDownLength.Maximum = t.FormFieldProperties.MaximumCharacters;
            numericUpDownLength.Minimum = t.FormFieldProperties.MinimumCharacters;

            switch (t.CustomTabType)
            {
                case CustomTabType.Date: 
                case CustomTabType.SSN:
                case CustomTabType.ZIP5:
                case CustomTabType.ZIP5DASH4:
                    // Fixed-format types get their full width, a locked Length spinner and one
                    // line.
                    numericUpDownLength.Value = t.FormFieldProperties.MaximumCharacters;
                    numericUpDownLength.Enabled = false;
                    numericUpDownLines.Value = 1;
                    break;
                default:
                    
                    numericUpDownLength.Enabled = true;
                    // Make sure values are within the constraints
                    if (numericUpDownLength.Maximum < t.FormFieldProperties.Length)
                    {
                        t.FormFieldProperties.Length = (int)numericUpDownLength.Maximum;
                    }
                    else if (numericUpDownLength.Minimum > t.FormFieldProperties.Length)
                    {
                        t.FormFieldProperties.Length = (int)numericUpDownLength.Minimum;
                    }
                    numericUpDownLength.Value = t.FormFieldProperties.Length;
                    // Lines are clamped against the spinner's designer range of 1 to 80, not
                    // against a tab limit.
                    if (numericUpDownLines.Maximum < t.FormFieldProperties.NumLines)
                    {
                        t.FormFieldProperties.NumLines = (int)numericUpDownLines.Maximum;
                    }
                    else if (numericUpDownLines.Minimum > t.FormFieldProperties.NumLines)
                    {
                        t.FormFieldProperties.NumLines = (int)numericUpDownLines.Minimum;
                    }
                    numericUpDownLines.Value = t.FormFieldProperties.NumLines;
                    break;

            }
        }

        private void buttonEditList_Click(object sender, EventArgs e)
        {
            // Seeds the editor with the current ';'-separated text and replaces it only when the
            // editor returns OK.
            ListEditDialog dialog = new ListEditDialog(txtValue.Text);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                txtValue.Text = dialog.CSVItems;
            }
        }

        private void chkChecked_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the disabled value box showing "X" or empty to match the check state.
            if (chkChecked.Checked)
            {
                txtValue.Text = "X";
            }
            else
            {
                txtValue.Text = String.Empty;
            }
        }

        private void checkBoxSaveToFormFieldLibrary_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxSaveToFormFieldLibrary.Checked)
            {
                // Ticking makes the label editable and focused; for tabs that are not form fields
                // an empty label is pre-filled with TabTypeString, so the label check in
                // btnOK_Click can pass.
                if (!m_tab.IsFormFieldTab && string.IsNullOrEmpty(txtLabel.Text))
                {
                    txtLabel.Text = m_tab.TabTypeString;
                }
                txtLabel.Enabled = true;
                txtLabel.Focus();
            }
            else
            {
                // Unticking clears and disables the label only for tabs that are not form fields;
                // btnOK_Click then neither requires nor writes it.
                if (!m_tab.IsFormFieldTab)
                {
                    txtLabel.Text = string.Empty;
                    txtLabel.Enabled = false;
                }
            }
        }

        private void numericUpDownLines_ValueChanged(object sender, EventArgs e)
        {
            if (m_tab.IsFormFieldTab)
            {
                // Fixed length is available only for a single line and is forced on for several
                // lines. If lines × length exceeds MaximumCharacters, Length becomes ceil(max /
                // lines). With 100, length 30 and 4 lines: 120 > 100, so Length becomes 25. The
                // resulting Length event finds 4 × 25 = 100 and stops.
                checkBoxFixedLength.Enabled = m_tab.FormFieldProperties.HasLength && numericUpDownLines.Value == 1;
                checkBoxFixedLength.Checked = m_tab.FormFieldProperties.DisableAutoSize || (m_tab.FormFieldProperties.HasLength && numericUpDownLines.Value != 1);
                if (numericUpDownLines.Value * numericUpDownLength.Value > m_tab.FormFieldProperties.MaximumCharacters)
                {
                    numericUpDownLength.Value = (int)Math.Ceiling((m_tab.FormFieldProperties.MaximumCharacters / ((int)numericUpDownLines.Value * 1.0f)));
                }
            }
            else
            {
                checkBoxFixedLength.Enabled = false;
                checkBoxFixedLength.Checked = false;
            }
        }

        private void numericUpDownLength_ValueChanged(object sender, EventArgs e)
        {
            // The mirror of the Lines rule. With MaximumCharacters 100, 4 lines and Length raised
            // to 40: Lines becomes ceil(2.5) = 3. The Lines event sets Length to ceil(33.3) = 34.
            // This event then computes 3 again, an unchanged value that raises no further event,
            // and the field ends at 3 lines of 34.
            if (m_tab.IsFormFieldTab && numericUpDownLines.Value * numericUpDownLength.Value > m_tab.FormFieldProperties.MaximumCharacters)
            {
                numericUpDownLines.Value = (int)Math.Ceiling((m_tab.FormFieldProperties.MaximumCharacters / ((int)numericUpDownLength.Value * 1.0f)));
            }
        }

        private void txtValidationPattern_TextChanged(object sender, EventArgs e)
        {
            // Updated only while enabled, so clearing by the mask handler or disabling by the
            // group never overwrites the cached Custom pattern.
            if (txtValidationPattern.Enabled)
            {
                m_customValidationPattern = txtValidationPattern.Text.Trim();
            }
        }

        private void txtValidationMessage_TextChanged(object sender, EventArgs e)
        {
            if (txtValidationMessage.Enabled)
            {
                m_customValidationMessage = txtValidationMessage.Text.Trim();
            }

        }

        #region Dispose/Initialization

        /// <summary>
        /// Dispose of instance resources
        /// </summary>
        /// <param name="disposing">whether or not this is being called from Dispose</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Create and initialize the controls
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabPropertiesDialog));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.labelLabel = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.labelData = new System.Windows.Forms.Label();
            this.cboRecipient = new System.Windows.Forms.ComboBox();
            this.txtLabel = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.chkLocked = new System.Windows.Forms.CheckBox();
            this.chkRequired = new System.Windows.Forms.CheckBox();
            this.groupBoxTabAttributes = new System.Windows.Forms.GroupBox();
            this.labelMandatory = new System.Windows.Forms.Label();
            this.txtAnchorWord = new System.Windows.Forms.TextBox();
            this.labelAnchorWord = new System.Windows.Forms.Label();
            this.chkAnchor = new System.Windows.Forms.CheckBox();
            this.groupBoxFromFieldSettings = new System.Windows.Forms.GroupBox();
            this.chkChecked = new System.Windows.Forms.CheckBox();
            this.numericUpDownLines = new System.Windows.Forms.NumericUpDown();
            this.labelLines = new System.Windows.Forms.Label();
            this.numericUpDownLength = new System.Windows.Forms.NumericUpDown();
            this.labelLength = new System.Windows.Forms.Label();
            this.buttonEditList = new System.Windows.Forms.Button();
            this.groupBoxRecipient = new System.Windows.Forms.GroupBox();
            this.checkBoxFixedLength = new System.Windows.Forms.CheckBox();
            this.chkRequiredForRecipient = new System.Windows.Forms.CheckBox();
            this.chkLockedForRecipient = new System.Windows.Forms.CheckBox();
            this.labelCSV = new System.Windows.Forms.Label();
            this.checkBoxSaveToFormFieldLibrary = new System.Windows.Forms.CheckBox();
            this.groupBoxFormFieldValidation = new System.Windows.Forms.GroupBox();
            this.labelOptional2 = new System.Windows.Forms.Label();
            this.labelOptional1 = new System.Windows.Forms.Label();
            this.comboBoxMask = new System.Windows.Forms.ComboBox();
            this.labelMask = new System.Windows.Forms.Label();
            this.txtValidationMessage = new System.Windows.Forms.TextBox();
            this.labelValidationMessage = new System.Windows.Forms.Label();
            this.txtValidationPattern = new System.Windows.Forms.TextBox();
            this.labelRegexPattern = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxSignerAttachment = new System.Windows.Forms.GroupBox();
            this.checkBoxRequireSignerReview = new System.Windows.Forms.CheckBox();
            this.groupBoxTabAttributes.SuspendLayout();
            this.groupBoxFromFieldSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLength)).BeginInit();
            this.groupBoxRecipient.SuspendLayout();
            this.groupBoxFormFieldValidation.SuspendLayout();
            this.groupBoxSignerAttachment.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(315, 587);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 20);
            this.btnCancel.TabIndex = 41;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(229, 587);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 20);
            this.btnOK.TabIndex = 40;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Recipient:";
            // 
            // labelLabel
            // 
            this.labelLabel.AutoSize = true;
            this.labelLabel.Location = new System.Drawing.Point(18, 44);
            this.labelLabel.Name = "labelLabel";
            this.labelLabel.Size = new System.Drawing.Size(36, 13);
            this.labelLabel.TabIndex = 3;
            this.labelLabel.Text = "Label:";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(18, 72);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(49, 13);
            this.labelName.TabIndex = 4;
            this.labelName.Text = "Tool Tip:";
            // 
            // labelData
            // 
            this.labelData.Location = new System.Drawing.Point(18, 100);
            this.labelData.Name = "labelData";
            this.labelData.Size = new System.Drawing.Size(72, 50);
            this.labelData.TabIndex = 5;
            this.labelData.Text = "Data:";
            // 
            // cboRecipient
            // 
            this.cboRecipient.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cboRecipient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRecipient.FormattingEnabled = true;
            this.cboRecipient.Location = new System.Drawing.Point(93, 13);
            this.cboRecipient.Name = "cboRecipient";
            this.cboRecipient.Size = new System.Drawing.Size(302, 21);
            this.cboRecipient.TabIndex = 0;
            // 
            // txtLabel
            // 
            this.txtLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLabel.Enabled = false;
            this.txtLabel.Location = new System.Drawing.Point(93, 41);
            this.txtLabel.MaxLength = 512;
            this.txtLabel.Name = "txtLabel";
            this.txtLabel.Size = new System.Drawing.Size(302, 20);
            this.txtLabel.TabIndex = 1;
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.Enabled = false;
            this.txtName.Location = new System.Drawing.Point(93, 69);
            this.txtName.MaxLength = 2048;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(302, 20);
            this.txtName.TabIndex = 2;
            // 
            // txtValue
            // 
            this.txtValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtValue.Enabled = false;
            this.txtValue.Location = new System.Drawing.Point(93, 98);
            this.txtValue.MaxLength = 2000;
            this.txtValue.Multiline = true;
            this.txtValue.Name = "txtValue";
            this.txtValue.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtValue.Size = new System.Drawing.Size(302, 52);
            this.txtValue.TabIndex = 3;
            // 
            // chkLocked
            // 
            this.chkLocked.AutoSize = true;
            this.chkLocked.Location = new System.Drawing.Point(30, 19);
            this.chkLocked.Name = "chkLocked";
            this.chkLocked.Size = new System.Drawing.Size(62, 17);
            this.chkLocked.TabIndex = 20;
            this.chkLocked.Text = "Locked";
            this.chkLocked.UseVisualStyleBackColor = true;
            // 
            // chkRequired
            // 
            this.chkRequired.AutoSize = true;
            this.chkRequired.Location = new System.Drawing.Point(151, 19);
            this.chkRequired.Name = "chkRequired";
            this.chkRequired.Size = new System.Drawing.Size(69, 17);
            this.chkRequired.TabIndex = 21;
            this.chkRequired.Text = "Required";
            this.chkRequired.UseVisualStyleBackColor = true;
            // 
            // groupBoxTabAttributes
            // 
            this.groupBoxTabAttributes.Controls.Add(this.labelMandatory);
            this.groupBoxTabAttributes.Controls.Add(this.txtAnchorWord);
            this.groupBoxTabAttributes.Controls.Add(this.labelAnchorWord);
            this.groupBoxTabAttributes.Controls.Add(this.chkAnchor);
            this.groupBoxTabAttributes.Controls.Add(this.chkRequired);
            this.groupBoxTabAttributes.Controls.Add(this.chkLocked);
            this.groupBoxTabAttributes.Location = new System.Drawing.Point(21, 503);
            this.groupBoxTabAttributes.Name = "groupBoxTabAttributes";
            this.groupBoxTabAttributes.Size = new System.Drawing.Size(374, 70);
            this.groupBoxTabAttributes.TabIndex = 10;
            this.groupBoxTabAttributes.TabStop = false;
            this.groupBoxTabAttributes.Text = "Tab Attributes";
            // 
            // labelMandatory
            // 
            this.labelMandatory.AutoSize = true;
            this.labelMandatory.Enabled = false;
            this.labelMandatory.Location = new System.Drawing.Point(357, 46);
            this.labelMandatory.Name = "labelMandatory";
            this.labelMandatory.Size = new System.Drawing.Size(11, 13);
            this.labelMandatory.TabIndex = 9;
            this.labelMandatory.Text = "*";
            // 
            // txtAnchorWord
            // 
            this.txtAnchorWord.Enabled = false;
            this.txtAnchorWord.Location = new System.Drawing.Point(85, 43);
            this.txtAnchorWord.MaxLength = 100;
            this.txtAnchorWord.Name = "txtAnchorWord";
            this.txtAnchorWord.Size = new System.Drawing.Size(268, 20);
            this.txtAnchorWord.TabIndex = 23;
            // 
            // labelAnchorWord
            // 
            this.labelAnchorWord.AutoSize = true;
            this.labelAnchorWord.Location = new System.Drawing.Point(6, 46);
            this.labelAnchorWord.Name = "labelAnchorWord";
            this.labelAnchorWord.Size = new System.Drawing.Size(73, 13);
            this.labelAnchorWord.TabIndex = 7;
            this.labelAnchorWord.Text = "Anchor Word:";
            // 
            // chkAnchor
            // 
            this.chkAnchor.AutoSize = true;
            this.chkAnchor.Location = new System.Drawing.Point(271, 19);
            this.chkAnchor.Name = "chkAnchor";
            this.chkAnchor.Size = new System.Drawing.Size(60, 17);
            this.chkAnchor.TabIndex = 22;
            this.chkAnchor.Text = "Anchor";
            this.chkAnchor.UseVisualStyleBackColor = true;
            this.chkAnchor.CheckedChanged += new System.EventHandler(this.chkAnchor_CheckedChanged);
            // 
            // groupBoxFromFieldSettings
            // 
            this.groupBoxFromFieldSettings.Controls.Add(this.chkChecked);
            this.groupBoxFromFieldSettings.Controls.Add(this.numericUpDownLines);
            this.groupBoxFromFieldSettings.Controls.Add(this.labelLines);
            this.groupBoxFromFieldSettings.Controls.Add(this.numericUpDownLength);
            this.groupBoxFromFieldSettings.Controls.Add(this.labelLength);
            this.groupBoxFromFieldSettings.Location = new System.Drawing.Point(21, 171);
            this.groupBoxFromFieldSettings.Name = "groupBoxFromFieldSettings";
            this.groupBoxFromFieldSettings.Size = new System.Drawing.Size(374, 46);
            this.groupBoxFromFieldSettings.TabIndex = 11;
            this.groupBoxFromFieldSettings.TabStop = false;
            this.groupBoxFromFieldSettings.Text = "Form Field Settings";
            // 
            // chkChecked
            // 
            this.chkChecked.AutoSize = true;
            this.chkChecked.Enabled = false;
            this.chkChecked.Location = new System.Drawing.Point(292, 21);
            this.chkChecked.Name = "chkChecked";
            this.chkChecked.Size = new System.Drawing.Size(69, 17);
            this.chkChecked.TabIndex = 13;
            this.chkChecked.Text = "Checked";
            this.chkChecked.UseVisualStyleBackColor = true;
            this.chkChecked.CheckedChanged += new System.EventHandler(this.chkChecked_CheckedChanged);
            // 
            // numericUpDownLines
            // 
            this.numericUpDownLines.Enabled = false;
            this.numericUpDownLines.Location = new System.Drawing.Point(223, 18);
            this.numericUpDownLines.Maximum = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.numericUpDownLines.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownLines.Name = "numericUpDownLines";
            this.numericUpDownLines.Size = new System.Drawing.Size(40, 20);
            this.numericUpDownLines.TabIndex = 11;
            this.numericUpDownLines.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownLines.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownLines.ValueChanged += new System.EventHandler(this.numericUpDownLines_ValueChanged);
            // 
            // labelLines
            // 
            this.labelLines.AutoSize = true;
            this.labelLines.Enabled = false;
            this.labelLines.Location = new System.Drawing.Point(182, 20);
            this.labelLines.Name = "labelLines";
            this.labelLines.Size = new System.Drawing.Size(35, 13);
            this.labelLines.TabIndex = 2;
            this.labelLines.Text = "Lines:";
            // 
            // numericUpDownLength
            // 
            this.numericUpDownLength.Enabled = false;
            this.numericUpDownLength.Location = new System.Drawing.Point(114, 18);
            this.numericUpDownLength.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.numericUpDownLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownLength.Name = "numericUpDownLength";
            this.numericUpDownLength.Size = new System.Drawing.Size(48, 20);
            this.numericUpDownLength.TabIndex = 10;
            this.numericUpDownLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownLength.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownLength.ValueChanged += new System.EventHandler(this.numericUpDownLength_ValueChanged);
            // 
            // labelLength
            // 
            this.labelLength.AutoSize = true;
            this.labelLength.Enabled = false;
            this.labelLength.Location = new System.Drawing.Point(6, 20);
            this.labelLength.Name = "labelLength";
            this.labelLength.Size = new System.Drawing.Size(102, 13);
            this.labelLength.TabIndex = 0;
            this.labelLength.Text = "Length (characters):";
            // 
            // buttonEditList
            // 
            this.buttonEditList.Location = new System.Drawing.Point(21, 127);
            this.buttonEditList.Name = "buttonEditList";
            this.buttonEditList.Size = new System.Drawing.Size(66, 23);
            this.buttonEditList.TabIndex = 4;
            this.buttonEditList.Text = "Edit List...";
            this.buttonEditList.UseVisualStyleBackColor = true;
            this.buttonEditList.Visible = false;
            this.buttonEditList.Click += new System.EventHandler(this.buttonEditList_Click);
            // 
            // groupBoxRecipient
            // 
            this.groupBoxRecipient.Controls.Add(this.checkBoxFixedLength);
            this.groupBoxRecipient.Controls.Add(this.chkRequiredForRecipient);
            this.groupBoxRecipient.Controls.Add(this.chkLockedForRecipient);
            this.groupBoxRecipient.Enabled = false;
            this.groupBoxRecipient.Location = new System.Drawing.Point(20, 455);
            this.groupBoxRecipient.Name = "groupBoxRecipient";
            this.groupBoxRecipient.Size = new System.Drawing.Size(375, 42);
            this.groupBoxRecipient.TabIndex = 32;
            this.groupBoxRecipient.TabStop = false;
            this.groupBoxRecipient.Text = "For the Recipient, the Form Field is:";
            // 
            // checkBoxFixedLength
            // 
            this.checkBoxFixedLength.AutoSize = true;
            this.checkBoxFixedLength.Enabled = false;
            this.checkBoxFixedLength.Location = new System.Drawing.Point(271, 20);
            this.checkBoxFixedLength.Name = "checkBoxFixedLength";
            this.checkBoxFixedLength.Size = new System.Drawing.Size(87, 17);
            this.checkBoxFixedLength.TabIndex = 18;
            this.checkBoxFixedLength.Text = "Fixed Length";
            this.checkBoxFixedLength.UseVisualStyleBackColor = true;
            // 
            // chkRequiredForRecipient
            // 
            this.chkRequiredForRecipient.AutoSize = true;
            this.chkRequiredForRecipient.Location = new System.Drawing.Point(151, 20);
            this.chkRequiredForRecipient.Name = "chkRequiredForRecipient";
            this.chkRequiredForRecipient.Size = new System.Drawing.Size(69, 17);
            this.chkRequiredForRecipient.TabIndex = 17;
            this.chkRequiredForRecipient.Text = "Required";
            this.chkRequiredForRecipient.UseVisualStyleBackColor = true;
            // 
            // chkLockedForRecipient
            // 
            this.chkLockedForRecipient.AutoSize = true;
            this.chkLockedForRecipient.Location = new System.Drawing.Point(30, 20);
            this.chkLockedForRecipient.Name = "chkLockedForRecipient";
            this.chkLockedForRecipient.Size = new System.Drawing.Size(62, 17);
            this.chkLockedForRecipient.TabIndex = 16;
            this.chkLockedForRecipient.Text = "Locked";
            this.chkLockedForRecipient.UseVisualStyleBackColor = true;
            // 
            // labelCSV
            // 
            this.labelCSV.AutoSize = true;
            this.labelCSV.Location = new System.Drawing.Point(90, 154);
            this.labelCSV.Name = "labelCSV";
            this.labelCSV.Size = new System.Drawing.Size(213, 13);
            this.labelCSV.TabIndex = 33;
            this.labelCSV.Text = "Separate values should be separated by \";\"";
            this.labelCSV.Visible = false;
            // 
            // checkBoxSaveToFormFieldLibrary
            // 
            this.checkBoxSaveToFormFieldLibrary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxSaveToFormFieldLibrary.AutoSize = true;
            this.checkBoxSaveToFormFieldLibrary.Location = new System.Drawing.Point(20, 590);
            this.checkBoxSaveToFormFieldLibrary.Name = "checkBoxSaveToFormFieldLibrary";
            this.checkBoxSaveToFormFieldLibrary.Size = new System.Drawing.Size(157, 17);
            this.checkBoxSaveToFormFieldLibrary.TabIndex = 34;
            this.checkBoxSaveToFormFieldLibrary.Text = "Save to Custom Form Fields";
            this.checkBoxSaveToFormFieldLibrary.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.checkBoxSaveToFormFieldLibrary.UseVisualStyleBackColor = true;
            this.checkBoxSaveToFormFieldLibrary.Visible = false;
            this.checkBoxSaveToFormFieldLibrary.CheckedChanged += new System.EventHandler(this.checkBoxSaveToFormFieldLibrary_CheckedChanged);
            // 
            // groupBoxFormFieldValidation
            // 
            this.groupBoxFormFieldValidation.Controls.Add(this.labelOptional2);
            this.groupBoxFormFieldValidation.Controls.Add(this.labelOptional1);
            this.groupBoxFormFieldValidation.Controls.Add(this.comboBoxMask);
            this.groupBoxFormFieldValidation.Controls.Add(this.labelMask);
            this.groupBoxFormFieldValidation.Controls.Add(this.txtValidationMessage);
            this.groupBoxFormFieldValidation.Controls.Add(this.labelValidationMessage);
            this.groupBoxFormFieldValidation.Controls.Add(this.txtValidationPattern);
            this.groupBoxFormFieldValidation.Controls.Add(this.labelRegexPattern);
            this.groupBoxFormFieldValidation.Enabled = false;
            this.groupBoxFormFieldValidation.Location = new System.Drawing.Point(21, 223);
            this.groupBoxFormFieldValidation.Name = "groupBoxFormFieldValidation";
            this.groupBoxFormFieldValidation.Size = new System.Drawing.Size(374, 173);
            this.groupBoxFormFieldValidation.TabIndex = 35;
            this.groupBoxFormFieldValidation.TabStop = false;
            this.groupBoxFormFieldValidation.Text = "Form Field Validation";
            // 
            // labelOptional2
            // 
            this.labelOptional2.AutoSize = true;
            this.labelOptional2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelOptional2.Location = new System.Drawing.Point(8, 141);
            this.labelOptional2.Name = "labelOptional2";
            this.labelOptional2.Size = new System.Drawing.Size(52, 13);
            this.labelOptional2.TabIndex = 19;
            this.labelOptional2.Text = "(Optional)";
            // 
            // labelOptional1
            // 
            this.labelOptional1.AutoSize = true;
            this.labelOptional1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelOptional1.Location = new System.Drawing.Point(8, 71);
            this.labelOptional1.Name = "labelOptional1";
            this.labelOptional1.Size = new System.Drawing.Size(52, 13);
            this.labelOptional1.TabIndex = 18;
            this.labelOptional1.Text = "(Optional)";
            // 
            // comboBoxMask
            // 
            this.comboBoxMask.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMask.FormattingEnabled = true;
            this.comboBoxMask.Location = new System.Drawing.Point(90, 19);
            this.comboBoxMask.Name = "comboBoxMask";
            this.comboBoxMask.Size = new System.Drawing.Size(116, 21);
            this.comboBoxMask.TabIndex = 17;
            this.comboBoxMask.SelectedIndexChanged += new System.EventHandler(this.comboBoxMask_SelectedIndexChanged);
            // 
            // labelMask
            // 
            this.labelMask.AutoSize = true;
            this.labelMask.Location = new System.Drawing.Point(6, 22);
            this.labelMask.Name = "labelMask";
            this.labelMask.Size = new System.Drawing.Size(36, 13);
            this.labelMask.TabIndex = 16;
            this.labelMask.Text = "Mask:";
            // 
            // txtValidationMessage
            // 
            this.txtValidationMessage.Location = new System.Drawing.Point(90, 80);
            this.txtValidationMessage.MaxLength = 255;
            this.txtValidationMessage.Multiline = true;
            this.txtValidationMessage.Name = "txtValidationMessage";
            this.txtValidationMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtValidationMessage.Size = new System.Drawing.Size(271, 85);
            this.txtValidationMessage.TabIndex = 15;
            this.txtValidationMessage.TextChanged += new System.EventHandler(this.txtValidationMessage_TextChanged);
            // 
            // labelValidationMessage
            // 
            this.labelValidationMessage.AutoSize = true;
            this.labelValidationMessage.Location = new System.Drawing.Point(6, 111);
            this.labelValidationMessage.Name = "labelValidationMessage";
            this.labelValidationMessage.Size = new System.Drawing.Size(78, 26);
            this.labelValidationMessage.TabIndex = 2;
            this.labelValidationMessage.Text = "Validation \r\nError Message:";
            // 
            // txtValidationPattern
            // 
            this.txtValidationPattern.Location = new System.Drawing.Point(90, 49);
            this.txtValidationPattern.MaxLength = 255;
            this.txtValidationPattern.Name = "txtValidationPattern";
            this.txtValidationPattern.Size = new System.Drawing.Size(272, 20);
            this.txtValidationPattern.TabIndex = 14;
            this.txtValidationPattern.TextChanged += new System.EventHandler(this.txtValidationPattern_TextChanged);
            // 
            // labelRegexPattern
            // 
            this.labelRegexPattern.AutoSize = true;
            this.labelRegexPattern.Location = new System.Drawing.Point(6, 52);
            this.labelRegexPattern.Name = "labelRegexPattern";
            this.labelRegexPattern.Size = new System.Drawing.Size(78, 13);
            this.labelRegexPattern.TabIndex = 0;
            this.labelRegexPattern.Text = "Regex Pattern:";
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 300;
            this.toolTip1.AutoPopDelay = 3000;
            this.toolTip1.InitialDelay = 100;
            this.toolTip1.ReshowDelay = 60;
            // 
            // groupBoxSignerAttachment
            // 
            this.groupBoxSignerAttachment.Controls.Add(this.checkBoxRequireSignerReview);
            this.groupBoxSignerAttachment.Location = new System.Drawing.Point(21, 403);
            this.groupBoxSignerAttachment.Name = "groupBoxSignerAttachment";
            this.groupBoxSignerAttachment.Size = new System.Drawing.Size(374, 46);
            this.groupBoxSignerAttachment.TabIndex = 42;
            this.groupBoxSignerAttachment.TabStop = false;
            this.groupBoxSignerAttachment.Text = "Signer Attachment";
            // 
            // checkBoxRequireSignerReview
            // 
            this.checkBoxRequireSignerReview.AutoSize = true;
            this.checkBoxRequireSignerReview.Location = new System.Drawing.Point(30, 20);
            this.checkBoxRequireSignerReview.Name = "checkBoxRequireSignerReview";
            this.checkBoxRequireSignerReview.Size = new System.Drawing.Size(187, 17);
            this.checkBoxRequireSignerReview.TabIndex = 0;
            this.checkBoxRequireSignerReview.Text = "Require signer review after upload";
            this.checkBoxRequireSignerReview.UseVisualStyleBackColor = true;
            // 
            // TabPropertiesDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(410, 619);
            this.Controls.Add(this.groupBoxSignerAttachment);
            this.Controls.Add(this.groupBoxFormFieldValidation);
            this.Controls.Add(this.checkBoxSaveToFormFieldLibrary);
            this.Controls.Add(this.labelCSV);
            this.Controls.Add(this.groupBoxRecipient);
            this.Controls.Add(this.buttonEditList);
            this.Controls.Add(this.groupBoxFromFieldSettings);
            this.Controls.Add(this.groupBoxTabAttributes);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.txtLabel);
            this.Controls.Add(this.cboRecipient);
            this.Controls.Add(this.labelData);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TabPropertiesDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tab Properties";
            this.Load += new System.EventHandler(this.TabPropertiesDialog_Load);
            this.groupBoxTabAttributes.ResumeLayout(false);
            this.groupBoxTabAttributes.PerformLayout();
            this.groupBoxFromFieldSettings.ResumeLayout(false);
            this.groupBoxFromFieldSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLength)).EndInit();
            this.groupBoxRecipient.ResumeLayout(false);
            this.groupBoxRecipient.PerformLayout();
            this.groupBoxFormFieldValidation.ResumeLayout(false);
            this.groupBoxFormFieldValidation.PerformLayout();
            this.groupBoxSignerAttachment.ResumeLayout(false);
            this.groupBoxSignerAttachment.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// No DialogResult is set in the designer, so pressing OK or Enter (AcceptButton) closes
        /// the form only after btnOK_Click's checks pass.
        /// </summary>
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelLabel;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelData;
        private System.Windows.Forms.ComboBox cboRecipient;
        private System.Windows.Forms.TextBox txtLabel;
        private System.Windows.Forms.TextBox txtName;
        /// <summary>
        /// Designer MaxLength is 2000; the constructor raises it to 2048 for List tabs.
        /// </summary>
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.CheckBox chkLocked;
        private System.Windows.Forms.CheckBox chkRequired;
        private System.Windows.Forms.GroupBox groupBoxTabAttributes;
        private System.Windows.Forms.CheckBox chkAnchor;
        private System.Windows.Forms.Label labelMandatory;
        private System.Windows.Forms.TextBox txtAnchorWord;
        private System.Windows.Forms.Label labelAnchorWord;
        private System.Windows.Forms.GroupBox groupBoxFromFieldSettings;
        private System.Windows.Forms.Label labelLength;
        /// <summary>
        /// The designer range of 1 to 250 stays in force until setUpDownLength replaces it with the
        /// tab's MinimumCharacters and MaximumCharacters.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownLength;
        private System.Windows.Forms.Label labelLines;
        /// <summary>
        /// The designer range of 1 to 80 caps maxLines in IsValidTabValueWithErrorMessage and the
        /// NumLines clamp in setUpDownLength.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownLines;
        private System.Windows.Forms.Button buttonEditList;
        private System.Windows.Forms.GroupBox groupBoxRecipient;
        private System.Windows.Forms.CheckBox chkRequiredForRecipient;
        private System.Windows.Forms.CheckBox chkLockedForRecipient;
        private System.Windows.Forms.CheckBox chkChecked;
        private Label labelCSV;
        /// <summary>
        /// Hidden by the designer; Load makes it visible only when the dialog runs inside the
        /// tagger.
        /// </summary>
        private CheckBox checkBoxSaveToFormFieldLibrary;
        private CheckBox checkBoxFixedLength;
        private GroupBox groupBoxFormFieldValidation;
        private ComboBox comboBoxMask;
        private Label labelMask;
        private ToolTip toolTip1;
        private TextBox txtValidationMessage;
        private Label labelValidationMessage;
        private TextBox txtValidationPattern;
        private Label labelRegexPattern;
        private Label labelOptional1;
        private Label labelOptional2;


        #endregion

        private GroupBox groupBoxSignerAttachment;
        private CheckBox checkBoxRequireSignerReview;
    }
}
