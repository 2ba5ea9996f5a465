using System;
using System.Collections.Generic;
using DocuSign.BraroRia.Common;

namespace DocuSign.BraroRia.Controls
{
    /// <summary>
    /// Orders template ratings by the document page where their match begins.
    /// </summary>
    public class TemplateRatingPageComparer : IComparer<TemplateRating>
    {
        public int Compare(TemplateRating x, TemplateRating y)
        {
            return x.MatchingPdfPageIndex.CompareTo(y.MatchingPdfPageIndex);
        }
    }
}
