// Stand-in for Novacode DocX (not served by NuGet). Only the members that SmartGasMaster's
// reports call; a real .docx is written through DocumentFormat.OpenXml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;

namespace Novacode
{
    public enum Orientation { Portrait, Landscape }
    public enum Alignment { left, center, right, both }
    public enum TableDesign { TableGrid, ColorfulGridAccent1, ColorfulGridAccent2 }
    public enum AutoFit { Contents, Window, ColumnWidth, Fixed }

    public class PageLayout { public Orientation Orientation { get; set; } }

    public class DocX : IDisposable
    {
        readonly WordprocessingDocument doc;
        readonly W.Body body;
        public PageLayout PageLayout { get; } = new PageLayout();
        public Headers Headers { get; private set; }
        public Footers Footers { get; private set; }

        DocX(WordprocessingDocument doc)
        {
            this.doc = doc;
            var main = doc.AddMainDocumentPart();
            main.Document = new W.Document(body = new W.Body());
        }

        public static DocX Create(Stream stream) => new DocX(WordprocessingDocument.Create(stream, WordprocessingDocumentType.Document));
        public static DocX Create(string path) => new DocX(WordprocessingDocument.Create(path, WordprocessingDocumentType.Document));

        internal MainDocumentPart Main => doc.MainDocumentPart;

        public void AddHeaders() => Headers = new Headers(NewPart<HeaderPart>(), NewPart<HeaderPart>(), NewPart<HeaderPart>());
        public void AddFooters() => Footers = new Footers(NewPart<FooterPart>(), NewPart<FooterPart>(), NewPart<FooterPart>());

        Container NewPart<T>() where T : OpenXmlPart, IFixedContentTypePart
        {
            var part = Main.AddNewPart<T>();
            OpenXmlPartRootElement root;
            if (part is HeaderPart h) root = h.Header = new W.Header();
            else root = ((FooterPart)(OpenXmlPart)part).Footer = new W.Footer();
            return new Container(part, root);
        }

        public Image AddImage(Stream s)
        {
            var ms = new MemoryStream();
            s.CopyTo(ms);
            return new Image(ms.ToArray());
        }

        public Paragraph InsertParagraph() => new Paragraph(Main, body.AppendChild(new W.Paragraph()));
        public Paragraph InsertParagraph(string text) => InsertParagraph().Append(text);

        public Table AddTable(int rows, int cols) => new Table(Main, rows, cols);
        public Table InsertTable(Table t) { body.AppendChild(t.Element); body.AppendChild(new W.Paragraph()); return t; }
        public Table InsertTable(int rows, int cols) => InsertTable(AddTable(rows, cols));

        public void Save()
        {
            var sect = new W.SectionProperties();
            if (Headers != null)
                Headers.AddReferences(sect, Main);
            if (Footers != null)
                Footers.AddReferences(sect, Main);
            bool land = PageLayout.Orientation == Orientation.Landscape;
            sect.Append(new W.PageSize { Width = land ? 16838U : 11906U, Height = land ? 11906U : 16838U, Orient = land ? W.PageOrientationValues.Landscape : W.PageOrientationValues.Portrait });
            sect.Append(new W.PageMargin { Top = 1134, Bottom = 1134, Left = 1134U, Right = 1134U, Header = 567U, Footer = 567U });
            body.RemoveAllChildren<W.SectionProperties>();
            body.AppendChild(sect);
            Main.Document.Save();
            doc.Save();
        }

        public void Dispose() => doc.Dispose();
    }

    /// <summary>Header or footer part and its root element.</summary>
    public class Container
    {
        internal readonly OpenXmlPart Part;
        internal readonly OpenXmlPartRootElement Root;
        internal Container(OpenXmlPart part, OpenXmlPartRootElement root) { Part = part; Root = root; }

        public Paragraph InsertParagraph() => new Paragraph(Part, Root.AppendChild(new W.Paragraph()));

        bool pageNumbers;
        public bool PageNumbers
        {
            get { return pageNumbers; }
            set
            {
                if (value && !pageNumbers)
                    Root.AppendChild(new W.Paragraph(new W.ParagraphProperties(new W.Justification { Val = W.JustificationValues.Right }),
                        new W.SimpleField(new W.Run(new W.Text("1"))) { Instruction = " PAGE " }));
                pageNumbers = value;
            }
        }
    }

    public class Header : Container { internal Header(Container c) : base(c.Part, c.Root) { } }
    public class Footer : Container { internal Footer(Container c) : base(c.Part, c.Root) { } }

    public class Headers
    {
        public Header odd, even, first;
        internal Headers(Container o, Container e, Container f) { odd = new Header(o); even = new Header(e); first = new Header(f); }
        internal void AddReferences(W.SectionProperties s, MainDocumentPart m)
        {
            s.Append(new W.HeaderReference { Type = W.HeaderFooterValues.Default, Id = m.GetIdOfPart(odd.Part) });
            s.Append(new W.HeaderReference { Type = W.HeaderFooterValues.Even, Id = m.GetIdOfPart(even.Part) });
            s.Append(new W.HeaderReference { Type = W.HeaderFooterValues.First, Id = m.GetIdOfPart(first.Part) });
        }
    }

    public class Footers
    {
        public Footer odd, even, first;
        internal Footers(Container o, Container e, Container f) { odd = new Footer(o); even = new Footer(e); first = new Footer(f); }
        internal void AddReferences(W.SectionProperties s, MainDocumentPart m)
        {
            s.Append(new W.FooterReference { Type = W.HeaderFooterValues.Default, Id = m.GetIdOfPart(odd.Part) });
            s.Append(new W.FooterReference { Type = W.HeaderFooterValues.Even, Id = m.GetIdOfPart(even.Part) });
            s.Append(new W.FooterReference { Type = W.HeaderFooterValues.First, Id = m.GetIdOfPart(first.Part) });
        }
    }

    public class Image
    {
        internal readonly byte[] Data;
        internal Image(byte[] data) { Data = data; }
        public Picture CreatePicture(int height, int width) => new Picture(Data, height, width);
        public Picture CreatePicture()
        {
            using (var bmp = new System.Drawing.Bitmap(new MemoryStream(Data)))
                return new Picture(Data, bmp.Height, bmp.Width);
        }
    }

    public class Picture
    {
        internal readonly byte[] Data;
        internal readonly int Height, Width;
        internal Picture(byte[] data, int height, int width) { Data = data; Height = height; Width = width; }
    }

    public class Paragraph
    {
        readonly OpenXmlPart part;
        internal readonly W.Paragraph Element;
        W.Run last;
        static uint pictureId;

        internal Paragraph(OpenXmlPart part, W.Paragraph p) { this.part = part; Element = p; }

        public Paragraph Append(string text)
        {
            var lines = (text ?? "").Replace("\r\n", "\n").Split('\n');
            last = new W.Run();
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0)
                    last.AppendChild(new W.Break());
                last.AppendChild(new W.Text(lines[i]) { Space = SpaceProcessingModeValues.Preserve });
            }
            Element.AppendChild(last);
            return this;
        }

        public Paragraph AppendLine(string text) => Append(text + "\n");

        W.RunProperties Props => last.RunProperties ?? last.PrependChild(new W.RunProperties());

        public Paragraph Font(System.Drawing.FontFamily f) { Props.AppendChild(new W.RunFonts { Ascii = f.Name, HighAnsi = f.Name }); return this; }
        public Paragraph FontSize(double size) { Props.AppendChild(new W.FontSize { Val = ((int)(size * 2)).ToString() }); return this; }
        public Paragraph Color(System.Drawing.Color c) { Props.AppendChild(new W.Color { Val = Hex(c) }); return this; }
        public Paragraph Bold() { Props.AppendChild(new W.Bold()); return this; }

        internal static string Hex(System.Drawing.Color c) => $"{c.R:X2}{c.G:X2}{c.B:X2}";

        public Alignment Alignment
        {
            set
            {
                var pp = Element.ParagraphProperties ?? Element.PrependChild(new W.ParagraphProperties());
                pp.Justification = new W.Justification { Val = value == Alignment.center ? W.JustificationValues.Center : value == Alignment.right ? W.JustificationValues.Right : value == Alignment.both ? W.JustificationValues.Both : W.JustificationValues.Left };
            }
        }

        public Paragraph InsertParagraphBeforeSelf(Paragraph p)
        {
            var copy = (W.Paragraph)p.Element.CloneNode(true);
            Element.InsertBeforeSelf(copy);
            return new Paragraph(part, copy);
        }

        public Paragraph AppendPicture(Picture pic) => InsertPicture(pic, int.MaxValue);

        public Paragraph InsertPicture(Picture pic, int index = 0)
        {
            ImagePart img = part is HeaderPart h ? h.AddImagePart(ImagePartType.Png) : part is FooterPart f ? f.AddImagePart(ImagePartType.Png) : ((MainDocumentPart)part).AddImagePart(ImagePartType.Png);
            using (var ms = new MemoryStream(pic.Data))
                img.FeedData(ms);
            string rel = part.GetIdOfPart(img);
            long cx = pic.Width * 9525L, cy = pic.Height * 9525L;
            uint id = ++pictureId;
            var drawing = new W.Drawing(new DW.Inline(
                new DW.Extent { Cx = cx, Cy = cy },
                new DW.DocProperties { Id = id, Name = "Picture " + id },
                new A.Graphic(new A.GraphicData(new PIC.Picture(
                    new PIC.NonVisualPictureProperties(new PIC.NonVisualDrawingProperties { Id = id, Name = "image" + id }, new PIC.NonVisualPictureDrawingProperties()),
                    new PIC.BlipFill(new A.Blip { Embed = rel }, new A.Stretch(new A.FillRectangle())),
                    new PIC.ShapeProperties(new A.Transform2D(new A.Offset { X = 0, Y = 0 }, new A.Extents { Cx = cx, Cy = cy }), new A.PresetGeometry { Preset = A.ShapeTypeValues.Rectangle })))
                { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" }))
            { DistanceFromTop = 0U, DistanceFromBottom = 0U, DistanceFromLeft = 0U, DistanceFromRight = 0U });
            var runs = Element.Elements<W.Run>().ToList();
            var run = new W.Run(drawing);
            if (index < runs.Count) runs[index].InsertBeforeSelf(run); else Element.AppendChild(run);
            return this;
        }
    }

    public class Cell
    {
        internal readonly W.TableCell Element;
        public List<Paragraph> Paragraphs { get; }
        internal Cell(OpenXmlPart part, W.TableCell c)
        {
            Element = c;
            Paragraphs = new List<Paragraph> { new Paragraph(part, c.AppendChild(new W.Paragraph())) };
        }
        W.TableCellProperties Props => Element.TableCellProperties ?? Element.PrependChild(new W.TableCellProperties());
        public System.Drawing.Color FillColor { set { Props.Shading = new W.Shading { Val = W.ShadingPatternValues.Clear, Color = "auto", Fill = Paragraph.Hex(value) }; } }
        internal float Width { set { Props.TableCellWidth = new W.TableCellWidth { Width = ((int)(value * 20)).ToString(), Type = W.TableWidthUnitValues.Dxa }; } }
    }

    public class Row
    {
        internal readonly W.TableRow Element;
        public List<Cell> Cells { get; } = new List<Cell>();
        internal Row(OpenXmlPart part, W.TableRow r, int cols)
        {
            Element = r;
            for (int i = 0; i < cols; i++)
                Cells.Add(new Cell(part, r.AppendChild(new W.TableCell())));
        }
        W.TableRowProperties Props => Element.TableRowProperties ?? Element.PrependChild(new W.TableRowProperties());
        public bool TableHeader { set { Props.RemoveAllChildren<W.TableHeader>(); if (value) Props.AppendChild(new W.TableHeader()); } }
        public bool BreakAcrossPages { set { Props.RemoveAllChildren<W.CantSplit>(); if (!value) Props.AppendChild(new W.CantSplit()); } }
    }

    public class Table
    {
        internal readonly W.Table Element;
        public List<Row> Rows { get; } = new List<Row>();
        public TableDesign Design { get; set; }
        W.TableProperties Props => Element.GetFirstChild<W.TableProperties>();
        public AutoFit AutoFit { set { Props.TableLayout = new W.TableLayout { Type = value == AutoFit.Fixed ? W.TableLayoutValues.Fixed : W.TableLayoutValues.Autofit }; } }
        public Alignment Alignment { set { Props.TableJustification = new W.TableJustification { Val = value == Alignment.center ? W.TableRowAlignmentValues.Center : value == Alignment.right ? W.TableRowAlignmentValues.Right : W.TableRowAlignmentValues.Left }; } }

        internal Table(OpenXmlPart part, int rows, int cols)
        {
            W.BorderType B<T>() where T : W.BorderType, new() => new T { Val = W.BorderValues.Single, Size = 4U };
            Element = new W.Table(new W.TableProperties(new W.TableBorders(B<W.TopBorder>(), B<W.LeftBorder>(), B<W.BottomBorder>(), B<W.RightBorder>(), B<W.InsideHorizontalBorder>(), B<W.InsideVerticalBorder>())));
            for (int i = 0; i < rows; i++)
                Rows.Add(new Row(part, Element.AppendChild(new W.TableRow()), cols));
        }

        public void SetWidths(float[] widths)
        {
            foreach (var r in Rows)
                for (int i = 0; i < r.Cells.Count && i < widths.Length; i++)
                    r.Cells[i].Width = widths[i];
        }
    }
}
