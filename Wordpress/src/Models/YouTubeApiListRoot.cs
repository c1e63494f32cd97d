/*
 * Shapes for a deserialized YouTube list response: a next-page token plus items, each of which
 * carries a video id.
 */
using System.Collections.Generic;

namespace Wordpress.Models
{
    public class YouTubeApiListId
    {
        public string videoId { get; set; }
    }

    public class YouTubeApiListItem
    {
        public YouTubeApiListId id { get; set; }
    }

    public class YouTubeApiListRoot
    {
        public string nextPageToken { get; set; }
        public List<YouTubeApiListItem> items { get; set; }
    }

}
