using System;
using System.IO;
using System.Windows.Forms;

using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Controls.Properties;


namespace DocuSign.BraroRia.Controls
{
  /// <summary>
  /// The envelopes (.dsx) of Drafts, Outbox, Invalid Items and Sent Items.
  /// </summary>
  public class EnvelopeManager : WorkspaceManager<Envelope>
  {
    /// <summary>
    /// The main window, set once at the start.
    /// </summary>
    public static Form MainForm;

    public EnvelopeManager() : base("*" + DocuSignFile.EnvelopeDsxExtension, DocuSignFile.EnvelopeDsxExtension)
    {
      AddColumn("ColName", Resources.EnvelopeManager_ColName, true, delegate(Envelope e) { return e.Subject; });
      AddColumn("ColRecipient", Resources.EnvelopeManager_ColRecipient, true, delegate(Envelope e) { return e.AllRecipients; });
      AddColumn("ColDocuments", Resources.EnvelopeManager_ColDocuments, true, delegate(Envelope e) { return e.Documents.Count; });
      AddColumn("ColPages", Resources.EnvelopeManager_ColPages, true, delegate(Envelope e) { return e.Documents.TotalPages; });
      AddColumn("ColMessage", Resources.EnvelopeManager_ColMessage, true, delegate(Envelope e) { return e.SoapErrorMessage; });
      AddColumn("ColLastModified", Resources.EnvelopeManager_ColLastModified, true, delegate(Envelope e) { return e.LastModified; });
      AddFileNameColumn(Resources.EnvelopeManager_ColFileName);
    }

    protected override string ColumnsSetting
    {
      get { return Preferences.EnvelopeColumns; }
      set { Preferences.EnvelopeColumns = value; }
    }

    protected override string ArrangeBySetting
    {
      get { return Preferences.EnvelopeArrangeBy; }
      set { Preferences.EnvelopeArrangeBy = value; }
    }

    /// <summary>
    /// Envelopes in the outbox wait for the sender and cannot be opened for editing.
    /// </summary>
    public override bool CanOpen
    {
      get
      {
        return string.IsNullOrEmpty(m_directory) ||
          !string.Equals(new DirectoryInfo(m_directory).FullName, new DirectoryInfo(Preferences.OutboxFolder).FullName);
      }
    }

    public override void OpenSelectedItems()
    {
      if (!CanOpen)
      {
        MessageBox.Show(this, Resources.EnvelopeManager_CannotEditEnvelopeInOutbox, Application.ProductName);
        return;
      }
      base.OpenSelectedItems();
    }

    protected override void OpenItem(Envelope item)
    {
      Edit(new Envelope(new FileInfo(FullPath(item))));
    }

    /// <summary>
    /// Opens the editor on a new, empty envelope.
    /// </summary>
    public override void NewItem(bool visible)
    {
      Envelope envelope = new Envelope();
      envelope.Directory = NewItemDirectory(visible, Preferences.DraftsFolder);
      Edit(envelope);
    }

    /// <summary>
    /// Opens the editor on a new envelope holding the PDF.
    /// </summary>
    public void NewItem(FileInfo fi, bool usePDFTitle)
    {
      Envelope envelope = new Envelope();
      envelope.Documents.Add(fi, usePDFTitle);
      Edit(envelope);
    }

    private void Edit(Envelope envelope)
    {
      ShowEditor(envelope, new EnvelopeEditor(envelope, null));
    }
  }
}
