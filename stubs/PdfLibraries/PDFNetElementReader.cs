// Stands in for pdftron PDFNet's ElementReader, Element, CharIterator and CharData: walks a page's content
// operations as parsed by PdfPig (form XObjects entered with FormBegin, left with End), giving paths and images
// with their boxes in PDF user space, form XObjects, and text objects with their character codes. Image pixels
// come from PdfPig.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Graphics;
using UglyToad.PdfPig.Graphics.Operations;
using UglyToad.PdfPig.Graphics.Operations.InlineImages;
using UglyToad.PdfPig.Graphics.Operations.PathConstruction;
using UglyToad.PdfPig.Graphics.Operations.SpecialGraphicsState;
using UglyToad.PdfPig.Graphics.Operations.TextObjects;
using UglyToad.PdfPig.Graphics.Operations.TextShowing;
using UglyToad.PdfPig.Logging;
using UglyToad.PdfPig.Parser;
using UglyToad.PdfPig.Tokens;

namespace pdftron.PDF
{
    public class ElementReader : IDisposable
    {
        private class Frame
        {
            public IReadOnlyList<IGraphicsStateOperation> Ops;
            public int Index;
            public DictionaryToken Resources;
            public TransformationMatrix Ctm;
            public Stack<TransformationMatrix> Saved = new Stack<TransformationMatrix>();
        }

        private Page m_page;
        private readonly Stack<Frame> m_frames = new Stack<Frame>();
        private readonly List<PdfPoint> m_path = new List<PdfPoint>();
        private Element m_last;

        public void Begin(Page page)
        {
            m_page = page;
            m_frames.Clear();
            m_path.Clear();
            DictionaryToken resources = null;
            for (DictionaryToken node = page.PdfPigPage.Dictionary; node != null && resources == null; node = Resolve(node, NameToken.Parent) as DictionaryToken)
                resources = Resolve(node, NameToken.Resources) as DictionaryToken;
            m_frames.Push(new Frame { Ops = page.PdfPigPage.Operations, Resources = resources, Ctm = TransformationMatrix.Identity });
        }

        /// <summary>Enters the form XObject that Next returned last.</summary>
        public void FormBegin()
        {
            Frame parent = m_frames.Peek();
            StreamToken form = m_last.Form;
            ArrayToken matrix = Resolve(form.StreamDictionary, NameToken.Matrix) as ArrayToken;
            TransformationMatrix ctm = parent.Ctm;
            if (matrix != null && matrix.Length == 6)
                ctm = TransformationMatrix.FromArray(matrix.Data.Select(t => ((NumericToken)t).Double).ToArray()).Multiply(parent.Ctm);

            ReadOnlyMemory<byte> content = form.Decode(m_page.Document.Structure.FilterProvider, m_page.Document.Structure.TokenScanner);
            IReadOnlyList<IGraphicsStateOperation> ops = new PageContentParser(ReflectionGraphicsStateOperationFactory.Instance, new StackDepthGuard(256), true)
                .Parse(m_page.GetIndex(), new MemoryInputBytes(content), new NoLog());
            DictionaryToken resources = Resolve(form.StreamDictionary, NameToken.Resources) as DictionaryToken;
            m_frames.Push(new Frame { Ops = ops, Resources = resources ?? parent.Resources, Ctm = ctm });
        }

        /// <summary>Leaves the current form XObject (or the page).</summary>
        public void End()
        {
            if (m_frames.Count > 0)
                m_frames.Pop();
        }

        /// <summary>The next element of the current content stream, or null at its end.</summary>
        public Element Next()
        {
            m_last = ReadNext();
            return m_last;
        }

        private Element ReadNext()
        {
            if (m_frames.Count == 0)
                return null;
            Frame f = m_frames.Peek();
            while (f.Index < f.Ops.Count)
            {
                IGraphicsStateOperation op = f.Ops[f.Index++];
                if (op is Push)
                    f.Saved.Push(f.Ctm);
                else if (op is Pop && f.Saved.Count > 0)
                    f.Ctm = f.Saved.Pop();
                else if (op is ModifyCurrentTransformationMatrix)
                    f.Ctm = TransformationMatrix.FromArray(((ModifyCurrentTransformationMatrix)op).Value).Multiply(f.Ctm);
                else if (op is BeginNewSubpath)
                    AddPoints(f, ((BeginNewSubpath)op).X, ((BeginNewSubpath)op).Y);
                else if (op is AppendStraightLineSegment)
                    AddPoints(f, ((AppendStraightLineSegment)op).X, ((AppendStraightLineSegment)op).Y);
                else if (op is AppendDualControlPointBezierCurve)
                {
                    AppendDualControlPointBezierCurve c = (AppendDualControlPointBezierCurve)op;
                    AddPoints(f, c.X1, c.Y1, c.X2, c.Y2, c.X3, c.Y3);
                }
                else if (op is AppendStartControlPointBezierCurve)
                {
                    AppendStartControlPointBezierCurve v = (AppendStartControlPointBezierCurve)op;
                    AddPoints(f, v.X2, v.Y2, v.X3, v.Y3);
                }
                else if (op is AppendEndControlPointBezierCurve)
                {
                    AppendEndControlPointBezierCurve y = (AppendEndControlPointBezierCurve)op;
                    AddPoints(f, y.X1, y.Y1, y.X3, y.Y3);
                }
                else if (op is AppendRectangle)
                {
                    AppendRectangle re = (AppendRectangle)op;
                    AddPoints(f, re.LowerLeftX, re.LowerLeftY, re.LowerLeftX + re.Width, re.LowerLeftY,
                        re.LowerLeftX + re.Width, re.LowerLeftY + re.Height, re.LowerLeftX, re.LowerLeftY + re.Height);
                }
                else if (op.GetType().Namespace == typeof(UglyToad.PdfPig.Graphics.Operations.PathPainting.EndPath).Namespace)
                {
                    if (m_path.Count == 0)
                        continue;
                    Element path = new Element(Element.Type.e_path) { BBox = BoundsOf(m_path) };
                    m_path.Clear();
                    return path;
                }
                else if (op is BeginText)
                    return new Element(Element.Type.e_text_begin);
                else if (op is EndText)
                    return new Element(Element.Type.e_text_end);
                else if (op is ShowText)
                    return TextElement(((ShowText)op).Bytes, ((ShowText)op).Text);
                else if (op is MoveToNextLineShowText)
                    return TextElement(((MoveToNextLineShowText)op).Bytes, ((MoveToNextLineShowText)op).Text);
                else if (op is MoveToNextLineShowTextWithSpacing)
                    return TextElement(((MoveToNextLineShowTextWithSpacing)op).Bytes, ((MoveToNextLineShowTextWithSpacing)op).Text);
                else if (op is ShowTextsWithPositioning)
                {
                    List<byte> codes = new List<byte>();
                    foreach (IToken t in ((ShowTextsWithPositioning)op).Array)
                    {
                        if (t is StringToken)
                            codes.AddRange(((StringToken)t).GetBytes());
                        else if (t is HexToken)
                            codes.AddRange(((HexToken)t).Bytes.ToArray());
                    }
                    return new Element(Element.Type.e_text) { CharCodes = codes.ToArray() };
                }
                else if (op is EndInlineImage)
                    return new Element(Element.Type.e_inline_image) { BBox = UnitSquare(f), Page = m_page };
                else if (op is InvokeNamedXObject)
                {
                    DictionaryToken xObjects = f.Resources == null ? null : Resolve(f.Resources, NameToken.Xobject) as DictionaryToken;
                    StreamToken xObject = xObjects == null ? null : Resolve(xObjects, ((InvokeNamedXObject)op).Name) as StreamToken;
                    if (xObject == null)
                        continue;
                    NameToken subtype = Resolve(xObject.StreamDictionary, NameToken.Subtype) as NameToken;
                    if (NameToken.Form.Equals(subtype))
                        return new Element(Element.Type.e_form) { Form = xObject };
                    if (NameToken.Image.Equals(subtype))
                        return new Element(Element.Type.e_image) { BBox = UnitSquare(f), Page = m_page };
                }
            }
            return null;
        }

        /// <summary>PdfPig keeps a literal string's codes as its text, a hex string's as bytes.</summary>
        private static Element TextElement(ReadOnlyMemory<byte> bytes, string text)
        {
            byte[] codes = bytes.Length > 0 || text == null ? bytes.ToArray() : text.Select(c => (byte)c).ToArray();
            return new Element(Element.Type.e_text) { CharCodes = codes };
        }

        private void AddPoints(Frame f, params double[] xy)
        {
            for (int i = 0; i + 1 < xy.Length; i += 2)
                m_path.Add(f.Ctm.Transform(new PdfPoint(xy[i], xy[i + 1])));
        }

        private static Rect UnitSquare(Frame f)
        {
            return BoundsOf(new List<PdfPoint> { f.Ctm.Transform(new PdfPoint(0, 0)), f.Ctm.Transform(new PdfPoint(1, 0)),
                f.Ctm.Transform(new PdfPoint(1, 1)), f.Ctm.Transform(new PdfPoint(0, 1)) });
        }

        private static Rect BoundsOf(List<PdfPoint> points)
        {
            return new Rect(points.Min(p => p.X), points.Min(p => p.Y), points.Max(p => p.X), points.Max(p => p.Y));
        }

        private IToken Resolve(DictionaryToken dictionary, NameToken key)
        {
            IToken token;
            if (!dictionary.TryGet(key, out token))
                return null;
            while (token is IndirectReferenceToken)
                token = m_page.Document.Structure.GetObject(((IndirectReferenceToken)token).Data).Data;
            return token;
        }

        public void Dispose()
        {
            m_frames.Clear();
        }

        private class NoLog : ILog
        {
            public void Debug(string message) { }
            public void Debug(string message, Exception ex) { }
            public void Warn(string message) { }
            public void Error(string message) { }
            public void Error(string message, Exception ex) { }
        }
    }

    public class Element
    {
        /// <summary>
        /// Only these kinds of element are produced here, while PDFNet's Element.Type also has
        /// kinds such as e_null, e_shading, e_text_new_line and the marked-content ones, which this
        /// stub never returns.
        /// </summary>
        public enum Type
        {
            e_path,
            e_text_begin,
            e_text,
            e_text_end,
            e_image,
            e_inline_image,
            e_form
        }

        private readonly Type m_type;
        internal Rect BBox;
        internal byte[] CharCodes;
        internal StreamToken Form;
        internal Page Page;

        internal Element(Type type)
        {
            m_type = type;
        }

        public new Type GetType()
        {
            return m_type;
        }

        /// <summary>Sets out_bbox to the element's box in user space; false when the element has none.</summary>
        public bool GetBBox(Rect out_bbox)
        {
            // Only path, image and inline-image elements get a box in this stub, so text elements
            // give false here, whereas PDFNet's GetBBox also gives a box for a text element.
            if (BBox == null)
                return false;
            out_bbox.Set(BBox.x1, BBox.y1, BBox.x2, BBox.y2);
            return true;
        }

        /// <summary>The image's pixels (PdfPig's image at the same place on the page), or null.</summary>
        public Bitmap GetBitmap()
        {
            if (Page == null)
                return null;
            foreach (IPdfImage image in Page.PdfPigPage.GetImages())
            {
                PdfRectangle b = image.Bounds;
                if (Math.Abs(b.Left - BBox.x1) > 1 || Math.Abs(b.Bottom - BBox.y1) > 1 || Math.Abs(b.Width - BBox.Width()) > 1 || Math.Abs(b.Height - BBox.Height()) > 1)
                    continue;
                byte[] png;
                byte[] bytes = image.TryGetPng(out png) ? png : image.RawBytes.ToArray();
                try
                {
                    return new Bitmap(new MemoryStream(bytes));
                }
                catch (ArgumentException)
                {
                    return null;
                }
            }
            return null;
        }

        public CharIterator GetCharIterator()
        {
            return new CharIterator(CharCodes ?? new byte[0]);
        }
    }

    public struct CharData
    {
        public int char_code;
    }

    public class CharIterator
    {
        private readonly byte[] m_codes;
        private int m_index;

        /// <summary>
        /// Each byte counts as one character code in this stub, so a two-byte code of a composite
        /// (Type0) font comes back as two codes, whereas PDFNet's CharIterator gives one char_code
        /// for each character, however many bytes it takes.
        /// </summary>
        internal CharIterator(byte[] codes)
        {
            m_codes = codes;
        }

        public bool HasNext()
        {
            return m_index < m_codes.Length;
        }

        public void Next()
        {
            m_index++;
        }

        public CharData Current()
        {
            return new CharData { char_code = m_codes[m_index] };
        }
    }
}
