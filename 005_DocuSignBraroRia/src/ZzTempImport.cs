namespace DocuSign.BraroRia.Controls { public class ImportOutlookContactsDialog : System.Windows.Forms.Form { } }
