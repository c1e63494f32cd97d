using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using AngleSharp.Dom;
using AngleSharp.Html.Parser;

namespace Wordpress.Helpers
{
    /// <summary>
    /// Turns the plain-text web addresses of a post body into links.
    /// </summary>
    public static class Parser
    {
        static readonly Regex Url = new(@"\b(?:https?://|www\.)[^\s<>""']+[^\s<>""'.,;:!?)]", RegexOptions.IgnoreCase);

        /// <summary>
        /// Each text outside a link, script or style has its addresses wrapped in &lt;a href&gt;;
        /// everything else stays as it is.
        /// </summary>
        public static async Task<ReadOnlyMemory<char>> ParseLinksAsync(ReadOnlyMemory<char> html)
        {
            var document = await new HtmlParser().ParseDocumentAsync(html.ToString()).ConfigureAwait(false);
            var texts = document.Body!.Descendants<IText>()
                .Where(t => t.ParentElement?.Closest("a,script,style") == null && Url.IsMatch(t.Data)).ToList();
            foreach (var text in texts)
            {
                int last = 0;
                foreach (Match m in Url.Matches(text.Data))
                {
                    text.Parent!.InsertBefore(document.CreateTextNode(text.Data[last..m.Index]), text);
                    var link = document.CreateElement("a");
                    link.SetAttribute("href", m.Value.StartsWith("www.", StringComparison.OrdinalIgnoreCase) ? "http://" + m.Value : m.Value);
                    link.TextContent = m.Value;
                    text.Parent.InsertBefore(link, text);
                    last = m.Index + m.Length;
                }
                text.Data = text.Data[last..];
            }
            return document.Body.InnerHtml.AsMemory();
        }
    }
}
