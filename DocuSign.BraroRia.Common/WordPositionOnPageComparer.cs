/*
 * Sorts word positions by ascending Y, then by ascending X when Y is equal, and returns 0 only
 * when both coordinates match.
 */
using System.Collections.Generic;
using static DocuSign.BraroRia.Common.PDFSearch;

namespace DocuSign.BraroRia.Common
{
    public class WordPositionOnPageComparer : IComparer<WordPosition>
    {
        public int Compare(WordPosition x, WordPosition y)
        {
            if (x.Position.Y < y.Position.Y)
            {
                return -1;
            }
            else if (x.Position.Y > y.Position.Y)
            {
                return 1;
            }
            else
            {
                // Only equal Y values reach here, so words sharing one Y sort by ascending X.
                if (x.Position.X < y.Position.X)
                {
                    return -1;
                }
                else if (x.Position.X > y.Position.X)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }
    }
}
