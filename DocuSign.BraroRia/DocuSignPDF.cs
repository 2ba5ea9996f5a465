namespace DocuSign.BraroRia
{
   /// <summary>
   /// A PDF handed to the program (command line, second start).
   /// </summary>
   public static class DocuSignPDF
   {
      public const string Extension = ".pdf";
   }
}
