// Stand-in for the product's server: the merge engine's plain stand-in, which fills a document's tags with the data it is given.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.CustomProperties;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.VariantTypes;
using A = DocumentFormat.OpenXml.Drawing;
using P = DocumentFormat.OpenXml.Presentation;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Lormevik.Server
{
    internal static class Merge
    {
        /// <summary>
        /// Writes each value as the text of the tags that name it: the content controls of a Word
        /// document (by their Tag), the shapes of a PowerPoint presentation (by their TAG shape tag).
        /// The result is marked merged (custom document property IsMerged).
        /// </summary>
        public static byte[] Fill(byte[] document, string documentName, IDictionary<string, object> data)
        {
            // Pictures and tables are left to the real engine.
            var values = data.Where(v => !(v.Value is byte[]) && !(v.Value is System.Data.DataTable)).ToDictionary(v => v.Key, v => v.Value);
            using (var stream = new MemoryStream())
            {
                stream.Write(document, 0, document.Length);
                if (string.Equals(Path.GetExtension(documentName), ".pptx", StringComparison.OrdinalIgnoreCase))
                {
                    using (var presentation = PresentationDocument.Open(stream, true))
                    {
                        foreach (var slide in presentation.PresentationPart.SlideParts)
                            FillSlide(slide, values);
                        MarkMerged(presentation.CustomFilePropertiesPart ?? presentation.AddCustomFilePropertiesPart());
                    }
                }
                else
                {
                    using (var word = WordprocessingDocument.Open(stream, true))
                    {
                        var main = word.MainDocumentPart;
                        foreach (var root in new OpenXmlPartRootElement[] { main.Document }.Concat(main.HeaderParts.Select(h => h.Header)).Concat(main.FooterParts.Select(f => f.Footer)))
                        {
                            foreach (var control in root.Descendants<W.SdtElement>().ToList())
                            {
                                var tag = control.SdtProperties == null ? null : control.SdtProperties.GetFirstChild<W.Tag>();
                                object value;
                                if (tag != null && tag.Val != null && values.TryGetValue(tag.Val.Value, out value))
                                    SetText(control.Descendants<W.Text>().ToList(), Text(value), () => control.Descendants<W.Run>().FirstOrDefault() ?? AppendRun(control));
                            }
                        }
                        MarkMerged(word.CustomFilePropertiesPart ?? word.AddCustomFilePropertiesPart());
                    }
                }
                return stream.ToArray();
            }
        }

        private static W.Run AppendRun(W.SdtElement control)
        {
            var content = control.Elements().First(e => e.LocalName == "sdtContent");
            var run = new W.Run();
            if (content is W.SdtContentBlock)
                content.AppendChild(new W.Paragraph(run));
            else
                content.AppendChild(run);
            return run;
        }

        private static void FillSlide(SlidePart slide, IDictionary<string, object> values)
        {
            foreach (var shape in slide.Slide.Descendants<P.Shape>())
            {
                var tags = shape.Descendants<P.CustomerDataTags>().FirstOrDefault();
                var part = tags == null ? null : slide.GetPartById(tags.Id) as UserDefinedTagsPart;
                var name = part == null ? null : part.TagList.Elements<P.Tag>().FirstOrDefault(t => t.Name == "TAG");
                object value;
                if (name != null && values.TryGetValue(name.Val, out value) && shape.TextBody != null)
                {
                    var body = shape.TextBody;
                    SetText(body.Descendants<A.Text>().ToList(), Text(value), () =>
                    {
                        var paragraph = body.Elements<A.Paragraph>().FirstOrDefault() ?? body.AppendChild(new A.Paragraph());
                        return paragraph.AppendChild(new A.Run());
                    });
                }
            }
        }

        /// <summary>The first text element takes the value, the others are emptied.</summary>
        private static void SetText<T>(List<T> texts, string value, Func<OpenXmlElement> newRun) where T : OpenXmlLeafTextElement, new()
        {
            if (texts.Count == 0)
            {
                var text = new T();
                newRun().AppendChild(text);
                texts.Add(text);
            }
            texts[0].Text = value;
            foreach (var text in texts.Skip(1))
                text.Text = string.Empty;
        }

        private static string Text(object value)
        {
            if (value is DateTime)
                return ((DateTime)value).ToString("d", CultureInfo.CurrentCulture);
            return Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty;
        }

        private static void MarkMerged(CustomFilePropertiesPart part)
        {
            var properties = part.Properties ?? (part.Properties = new Properties());
            foreach (var old in properties.Elements<CustomDocumentProperty>().Where(p => p.Name == "IsMerged").ToList())
                old.Remove();
            int id = properties.Elements<CustomDocumentProperty>().Select(p => p.PropertyId.Value).DefaultIfEmpty(1).Max() + 1;
            properties.AppendChild(new CustomDocumentProperty(new VTLPWSTR(true.ToString())) { FormatId = "{D5CDD505-2E9C-101B-9397-08002B2CF9AE}", PropertyId = id, Name = "IsMerged" });
            properties.Save();
        }
    }
}
