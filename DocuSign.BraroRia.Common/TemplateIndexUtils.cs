/*
 * Writes the template index out as four CSV files, one each for template names, images, paths and
 * words, in an "Index" folder beside the envelopes folder. The parameterless entry point rebuilds
 * the shared singleton index and dumps it with an empty prefix. The prefix overload builds the
 * four file names and calls the filename overload once per item type. That overload opens a writer
 * that overwrites the file and passes it to the writer overload, which writes a header and then
 * one row per template or per page element.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DocuSign.BraroRia.Common
{
    public class TemplateIndexUtils
    {


        public static void DumpTemplateIndex()
        {
            // The index is rebuilt before the template list is read, so the dump reflects that
            // rebuild.
            TemplateIndexSingle.Instance.RebuildIndex();
            DumpTemplateIndex(TemplateIndexSingle.Instance.GetAllTemplatesIndexedInfo(), "");
        }

        public static void DumpTemplateIndex(List<TemplatePDFInfo> templateInfoList, string prefix)
        {
            DirectoryInfo envsFolder = new DirectoryInfo(Preferences.EnvelopesFolder);
            DirectoryInfo dsenseFolder = envsFolder.Parent;
            // The Index folder sits next to the envelopes folder under their shared parent;
            // DirectoryInfo.Create does nothing if the folder already exists.
            string indexFolder = Path.Combine(dsenseFolder.FullName, @"Index");
            new DirectoryInfo(indexFolder).Create();
            // The prefix goes just before the extension: a prefix of "_a" gives names_a.csv,
            // images_a.csv, paths_a.csv and words_a.csv.
            string templateNamesFilename = Path.Combine(indexFolder, String.Format("names{0}.csv", prefix));
            string templateImagesFilename = Path.Combine(indexFolder, String.Format("images{0}.csv", prefix));
            string templatePathsFilename = Path.Combine(indexFolder, String.Format("paths{0}.csv", prefix));
            string templateWordsFilename = Path.Combine(indexFolder, String.Format("words{0}.csv", prefix));

            DumpTemplateIndex(templateInfoList, templateNamesFilename, ItemType.name);
            DumpTemplateIndex(templateInfoList, templateImagesFilename, ItemType.image);
            DumpTemplateIndex(templateInfoList, templatePathsFilename, ItemType.path);
            DumpTemplateIndex(templateInfoList, templateWordsFilename, ItemType.word);
        }

        // index item type: name, image, path, word
        private enum ItemType : int
        {
            name = 0,
            word = 1,
            path = 2,
            image = 3
        }

        private static void DumpTemplateIndex(List<TemplatePDFInfo> templateInfoList, String filename, ItemType itemType)
        {
            // Passing false to StreamWriter truncates any existing file, and the using block
            // disposes the writer, which flushes it.
            using (TextWriter tw = new StreamWriter(filename, false))
            {
                DumpTemplateIndex(templateInfoList, tw, itemType);
            }
        }

        private static void DumpTemplateIndex(List<TemplatePDFInfo> templateInfoList, TextWriter textWriter, ItemType itemType)
        {
            // Each header lists the columns of the rows written below it; the "line type" column
            // repeats the item type, so rows from different files can be told apart if combined.
            if (itemType == ItemType.path)
            {
                textWriter.WriteLine("template number,page number,line type,path number,x,y,width,height");
            }
            else if (itemType == ItemType.image)
            {
                textWriter.WriteLine("template number,page number,line type,image number,x,y,width,height,imagesize");
            }
            else if (itemType == ItemType.word)
            {
                textWriter.WriteLine("template number,page number,line type,word number,x,y,width,height,word");
            }
            else if (itemType == ItemType.name)
            {
                textWriter.WriteLine("template number,page number,line type,page count,template name,PDF title,filename");
            }

            // Templates are numbered from 1 in list order, and every template advances the counter
            // even if it writes no rows, so the same number refers to the same template in all
            // four files.
            int templateNumber = 1;
            foreach (TemplatePDFInfo template in templateInfoList)
            {
                TemplatePDFPageInfo[] pages = template.PagesInfo;
                if (itemType == ItemType.name)
                {
                    // Write template info (name, file path, page count, PDF title)
                    string templateName = template.TemplateName != null ? template.TemplateName.Replace(',', ';') : "";
                    string pdfTitle = template.PdfTitle != null ? template.PdfTitle.Replace(',', ';') : "";
                    string templateFileName = template.TemplateFileName != null ? template.TemplateFileName : "";
                    // Name rows leave the page number column empty, since they describe the whole
                    // template.
                    textWriter.WriteLine("{0},,names,{1},{2},{3},{4}",
                        templateNumber, template.PageCount, templateName,
                        pdfTitle, templateFileName);
                }
                if (itemType == ItemType.path)
                {
                    // Write paths
                    int pageNumber = 1;
                    foreach (TemplatePDFPageInfo page in pages)
                    {
                        System.Drawing.Rectangle[] paths = page.PathsBoundingRectInfo;
                        int pathNumber = 1;
                        foreach (System.Drawing.Rectangle rect in paths)
                        {
                            // The page column is the page's own PageIndex plus one; for example,
                            // the second path on page index 0 of template 3, at (10,20) sized
                            // 30x5, gives "3,1,path,2,10,20,30,5".
                            textWriter.WriteLine("{0},{1},path,{2},{3}",
                                templateNumber, page.PageIndex + 1,
                                pathNumber++, GetRectangleString(rect));
                        }
                        pageNumber++;
                    }
                }
                if (itemType == ItemType.image)
                {
                    int pageNumber = 1;
                    foreach (TemplatePDFPageInfo page in pages)
                    {
                        ImageInfo[] images = page.ImagesBoundingRectInfo;
                        int imageNumber = 1;
                        foreach (ImageInfo imgInfo in images)
                        {
                            // The image row adds ImageSize as its last column, the byte length of
                            // the image saved as JPEG, or 0 when no bitmap was obtained or saving
                            // failed.
                            textWriter.WriteLine("{0},{1},image,{2},{3},{4}",
                                templateNumber, page.PageIndex + 1,
                                imageNumber++, GetRectangleString(imgInfo.ImageBoundingRect), imgInfo.ImageSize);
                        }
                        pageNumber++;
                    }
                }
                if (itemType == ItemType.word)
                {
                    int pageNumber = 1;
                    foreach (TemplatePDFPageInfo page in pages)
                    {
                        PDFSearch.WordPosition[] topWords = page.TopWords;
                        int wordNumber = 1;
                        foreach (PDFSearch.WordPosition wp in topWords)
                        {
                            // Each page holds at most 25 words, so a page writes up to 25 word
                            // rows, with the word text in the last column.
                            textWriter.WriteLine("{0},{1},word,{2},{3},{4}",
                                 templateNumber, page.PageIndex + 1,
                                 wordNumber++, GetRectangleString(wp.Position), wp.Word);
                        }
                        pageNumber++;
                    }
                }
                templateNumber++;
            }
        }

        /// <summary>
        /// Writes Left, Top, Width and Height joined by commas, filling the x, y, width and height
        /// columns; Top is measured down from the top of the page as produced by
        /// TemplatePDFInfo.GetRectangle.
        /// </summary>
        private static string GetRectangleString(System.Drawing.Rectangle rectangle)
        {
            StringBuilder retVal = new StringBuilder();
            retVal.Append(rectangle.Left);
            retVal.Append(',');
            retVal.Append(rectangle.Top);
            retVal.Append(',');
            retVal.Append(rectangle.Width);
            retVal.Append(',');
            retVal.Append(rectangle.Height);

            return retVal.ToString();
        }
    }
}
