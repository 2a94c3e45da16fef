// Stand-in for CsQuery: only the members ReportExporter calls, handed on to AngleSharp 0.17.1.
using System.Collections.Generic;
using System.IO;
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using AngleSharp.Html.Parser;

namespace CsQuery
{
    public sealed class CQ
    {
        private readonly IHtmlDocument document;

        private readonly IEnumerable<IElement> elements;

        private CQ(IHtmlDocument document, IEnumerable<IElement> elements)
        {
            this.document = document;
            this.elements = elements;
        }

        // A missing file throws, as CsQuery does.
        public static CQ CreateDocumentFromFile(string path)
        {
            return new CQ(new HtmlParser().ParseDocument(File.ReadAllText(path)), new IElement[0]);
        }

        public CQ Select(string selector)
        {
            return new CQ(this.document, this.document.QuerySelectorAll(selector));
        }

        public void Text(string value)
        {
            foreach (IElement element in this.elements)
            {
                element.TextContent = value;
            }
        }

        public void Html(string value)
        {
            foreach (IElement element in this.elements)
            {
                element.InnerHtml = value;
            }
        }

        public void Attr(string name, string value)
        {
            foreach (IElement element in this.elements)
            {
                element.SetAttribute(name, value);
            }
        }

        // AngleSharp's default formatter already escapes only what HTML requires.
        public void Save(string path, DomRenderingOptions options)
        {
            File.WriteAllText(path, this.document.ToHtml());
        }
    }

    public enum DomRenderingOptions
    {
        HtmlEncodingMinimum
    }
}
