using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using AngleSharp.Dom;
using AngleSharp.Html.Parser;

namespace Wordpress.Helpers
{
    /// <summary>
    /// Translates the text of a post body and keeps its images, videos and other media as they are.
    /// </summary>
    public static class TranslateHandler
    {
        public static async Task<ReadOnlyMemory<char>> ParseMediaAsync(ReadOnlyMemory<char> html, ReadOnlyMemory<char> lang)
        {
            var document = await new HtmlParser().ParseDocumentAsync(html.ToString()).ConfigureAwait(false);
            var texts = document.Body!.Descendants<IText>()
                .Where(t => !string.IsNullOrWhiteSpace(t.Data) && t.ParentElement?.Closest("script,style") == null).ToList();
            foreach (var text in texts)
            {
                // Only the words go to the translator; the spaces around them stay.
                var m = Regex.Match(text.Data, @"^(\s*)(.*?)(\s*)$", RegexOptions.Singleline);
                var sentences = await GetJson.TranslateText(m.Groups[2].Value, lang.ToString()).ConfigureAwait(false);
                text.Data = m.Groups[1].Value + string.Concat(sentences.Select(s => s.Trans)) + m.Groups[3].Value;
            }
            return document.Body.InnerHtml.AsMemory();
        }
    }
}
