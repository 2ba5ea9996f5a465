// Stands in for pdftron PDFNet's interactive forms (PDFDoc.GetField/GetFieldIterator/Save, Field, FieldIterator):
// the document's AcroForm fields are read, filled, flagged and saved with PDFsharp. RefreshAppearance writes the
// field's text in its /DA font into a new appearance stream.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace pdftron.PDF
{
    public partial class PDFDoc
    {
        private PdfDocument m_form;

        private PdfDocument FormDocument
        {
            get
            {
                if (m_form == null)
                    m_form = PdfReader.Open(new MemoryStream(m_bytes), PdfDocumentOpenMode.Modify);
                return m_form;
            }
        }

        /// <summary>The field with this fully qualified name, or null.</summary>
        public Field GetField(string field_name)
        {
            foreach (Field field in GetFields())
                if (field.Name == field_name)
                    return field;
            return null;
        }

        public FieldIterator GetFieldIterator()
        {
            return new FieldIterator(GetFields());
        }

        /// <summary>
        /// The terminal fields of the AcroForm, read as dictionaries (PDFsharp's field classes ask for fonts
        /// on creation, which this machine has none to give).
        /// </summary>
        private List<Field> GetFields()
        {
            List<Field> fields = new List<Field>();
            PdfDictionary acroForm = FormDocument.Internals.Catalog.Elements.GetDictionary("/AcroForm");
            if (acroForm != null)
                AddFields(acroForm.Elements.GetArray("/Fields"), "", fields);
            return fields;
        }

        private void AddFields(PdfArray kids, string parentName, List<Field> fields)
        {
            for (int i = 0; kids != null && i < kids.Elements.Count; i++)
            {
                PdfDictionary node = kids.Elements.GetDictionary(i);
                string name = node.Elements.ContainsKey("/T") ? parentName + node.Elements.GetString("/T") : null;
                PdfArray children = node.Elements.GetArray("/Kids");
                bool hasFieldKids = children != null && children.Elements.Count > 0 && children.Elements.GetDictionary(0).Elements.ContainsKey("/T");
                if (hasFieldKids)
                    AddFields(children, name == null ? parentName : name + ".", fields);
                else if (name != null)
                    fields.Add(new Field(FormDocument, node, name));
            }
        }

        /// <summary>Writes the document; PDFsharp writes only the objects still in use.</summary>
        public void Save(string path, pdftron.SDF.SDFDoc.SaveOptions flags)
        {
            // The flags are ignored here and the whole file is written out each time, whereas
            // PDFNet's SDFDoc.SaveOptions choose among ways of saving such as incremental or
            // linearized output.
            if (m_form != null)
                m_form.Save(path);
            else
                File.WriteAllBytes(path, m_bytes);
        }

        private void CloseForm()
        {
            if (m_form != null)
                m_form.Dispose();
            m_form = null;
        }
    }

    public class Field
    {
        public enum Flag
        {
            e_read_only = 1 << 0,
            e_multiline = 1 << 12
        }

        private readonly PdfDocument m_document;
        private readonly PdfDictionary m_field;
        internal readonly string Name;

        internal Field(PdfDocument document, PdfDictionary field, string name)
        {
            m_document = document;
            m_field = field;
            Name = name;
        }

        public void SetFlag(Flag flag, bool value)
        {
            int flags = m_field.Elements.GetInteger("/Ff");
            m_field.Elements.SetInteger("/Ff", value ? flags | (int)flag : flags & ~(int)flag);
        }

        public void SetValue(string value)
        {
            m_field.Elements.SetString("/V", value);
        }

        public string GetValueAsString()
        {
            return m_field.Elements.GetString("/V");
        }

        /// <summary>Writes the value into a new normal appearance of each of the field's widgets.</summary>
        public void RefreshAppearance()
        {
            string da = m_field.Elements.GetString("/DA");
            PdfDictionary acroForm = m_document.Internals.Catalog.Elements.GetDictionary("/AcroForm");
            if (da.Length == 0)
                da = acroForm.Elements.GetString("/DA");
            Match font = Regex.Match(da, @"/(\S+)\s+([\d.]+)\s+Tf");
            string fontName = font.Success ? font.Groups[1].Value : "Helv";
            double size = font.Success ? double.Parse(font.Groups[2].Value, System.Globalization.CultureInfo.InvariantCulture) : 0;
            if (size <= 0)
                size = 10;
            bool multiline = (m_field.Elements.GetInteger("/Ff") & (int)Flag.e_multiline) != 0;

            List<PdfDictionary> widgets = new List<PdfDictionary>();
            if (m_field.Elements.ContainsKey("/Rect"))
                widgets.Add(m_field);
            else if (m_field.Elements.GetArray("/Kids") != null)
                for (int i = 0; i < m_field.Elements.GetArray("/Kids").Elements.Count; i++)
                    widgets.Add(m_field.Elements.GetArray("/Kids").Elements.GetDictionary(i));

            foreach (PdfDictionary widget in widgets)
            {
                PdfRectangle rect = widget.Elements.GetRectangle("/Rect");
                // Lines are measured with an average width of half the font size per character and
                // always start at the left edge, whereas PDFNet lays out the appearance text with
                // the font's own glyph widths.
                List<string> lines = Layout(GetValueAsString(), multiline, (rect.Width - 4) / (size * 0.5));
                string y = F(multiline ? rect.Height - 2 - size : (rect.Height - size) / 2 + size * 0.22);
                StringBuilder content = new StringBuilder();
                content.Append("/Tx BMC q BT /" + fontName + " " + F(size) + " Tf 0 g " + F(size * 1.15) + " TL 2 " + y + " Td\n");
                for (int i = 0; i < lines.Count; i++)
                    content.Append((i > 0 ? "T* " : "") + "(" + lines[i].Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") Tj\n");
                content.Append("ET Q EMC");

                PdfDictionary form = new PdfDictionary(m_document);
                form.Elements.SetName("/Type", "/XObject");
                form.Elements.SetName("/Subtype", "/Form");
                form.Elements.SetValue("/BBox", new PdfRectangle(new PdfSharp.Drawing.XRect(0, 0, rect.Width, rect.Height)));
                PdfDictionary dr = acroForm.Elements.GetDictionary("/DR");
                if (dr != null)
                    form.Elements.SetValue("/Resources", dr.Clone());
                byte[] bytes = new byte[content.Length];
                for (int i = 0; i < content.Length; i++)
                    bytes[i] = content[i] < 256 ? (byte)content[i] : (byte)'?';
                form.CreateStream(bytes);
                m_document.Internals.AddObject(form);

                PdfDictionary ap = new PdfDictionary(m_document);
                ap.Elements.SetReference("/N", form);
                widget.Elements.SetValue("/AP", ap);
            }
        }

        private static string F(double value)
        {
            return value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>Breaks the text into lines of at most maxChars characters (average Helvetica width) at spaces.</summary>
        private static List<string> Layout(string text, bool multiline, double maxChars)
        {
            List<string> lines = new List<string>();
            string[] paragraphs = multiline ? text.Replace("\r\n", "\n").Split('\n', '\r') : new string[] { text.Replace("\r", " ").Replace("\n", " ") };
            foreach (string paragraph in paragraphs)
            {
                string line = "";
                foreach (string word in paragraph.Split(' '))
                {
                    if (multiline && line.Length > 0 && line.Length + 1 + word.Length > maxChars)
                    {
                        lines.Add(line);
                        line = word;
                    }
                    else
                        line = line.Length > 0 ? line + " " + word : word;
                }
                lines.Add(line);
            }
            return lines;
        }
    }

    public class FieldIterator
    {
        private readonly List<Field> m_fields;
        private int m_index;

        internal FieldIterator(List<Field> fields)
        {
            m_fields = fields;
        }

        public bool HasNext()
        {
            return m_index < m_fields.Count;
        }

        public void Next()
        {
            m_index++;
        }

        public Field Current()
        {
            return m_fields[m_index];
        }
    }
}
