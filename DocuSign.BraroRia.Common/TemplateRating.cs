/*
 * Holds one result of rating a template against a PDF: a percentage score from 0 to 100, the
 * matching PDF page index, the template page count, and the template's name and file name. The
 * constructor validates its input once, and read-only properties expose the fields so values never
 * change afterwards. Equals and GetHashCode compare all five fields, so two ratings with the same
 * contents are treated as equal.
 */
using System;

namespace DocuSign.BraroRia.Common
{
   public class TemplateRating
   {
      string m_filename;
      string m_name;
      uint m_rating;
      uint matchingPdfPageIndex;
      uint matchingTemplatePagesCount;

      public TemplateRating(string name, string filename, uint rating, uint matchingPdfPageIndex, uint matchingTemplatePagesCount)
      {
         // A uint rules out negative ratings, so 0 to 100 are accepted and 101 throws. Rating is
         // checked first, so when both the rating and the name are bad, the rating error is the
         // one reported.
         if (rating > 100)
         {
            throw new ArgumentException("rating too big");
         }
         else if (string.IsNullOrEmpty(name))
         {
            throw new ArgumentException("name null or empty");
         }
         // Filename is not validated and may be null, which is why Equals and GetHashCode handle a
         // null Filename.
         this.m_filename = filename;
         this.m_rating = rating;
         this.m_name = name;         
         this.matchingPdfPageIndex = matchingPdfPageIndex;
         this.matchingTemplatePagesCount = matchingTemplatePagesCount;
      }

      public uint Rating
      {
         get
         {
            return this.m_rating;
         }
      }

      public string Filename
      {
         get
         {
            return this.m_filename;
         }
      }

      public string Name
      {
         get
         {
            return this.m_name;
         }
      }

      public uint MatchingPdfPageIndex
      {
         get
         {
            return this.matchingPdfPageIndex;
         }
      }

      public uint MatchingTemplatePagesCount
      {
         get
         {
            return this.matchingTemplatePagesCount;
         }
      }

      public override string ToString()
      {
         // Example: rating 85, page index 2, page count 3, name "Invoice" and file "inv.pdf" give
         // "85% 2/3 Invoice inv.pdf".
         return m_rating + "% " + matchingPdfPageIndex + "/" + matchingTemplatePagesCount + " " + m_name + " " + m_filename;
      }

      public override bool Equals(object obj)
      {
         // Instances of subclasses also pass this check.
         if (obj is TemplateRating)
         {
            TemplateRating tr = obj as TemplateRating;
            // All five fields must match; a null Filename matches only another null Filename.
            if (string.Equals(Filename, tr.Filename) &&
                 this.MatchingPdfPageIndex == tr.MatchingPdfPageIndex &&
                 this.MatchingTemplatePagesCount == tr.MatchingTemplatePagesCount &&
                 this.Name.Equals(tr.Name) &&
                 this.Rating == tr.Rating)
            {
               return true;
            }
            else
               return false;
         }
         else
            return false;
      }

      public override int GetHashCode()
      {
         // Summing the field hashes keeps equal ratings at equal hashes; a null Filename hashes
         // as zero.
         return (this.Filename == null ? 0 : this.Filename.GetHashCode()) + 
            this.MatchingPdfPageIndex.GetHashCode() + 
            this.MatchingTemplatePagesCount.GetHashCode() + 
            this.Name.GetHashCode() + 
            this.Rating.GetHashCode();
      }
   }
}
