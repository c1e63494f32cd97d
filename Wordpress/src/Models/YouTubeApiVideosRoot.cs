/*
 * Shapes for a deserialized YouTube video-details response, where each item carries an id, a
 * snippet and statistics. The four single-url classes each hold one link.
 */
using System.Collections.Generic;

namespace Wordpress.Models
{
    public class Default
    {
        public string url { get; set; }
    }

    public class Medium
    {
        public string url { get; set; }
    }

    public class High
    {
        public string url { get; set; }
    }

    public class Standard
    {
        public string url { get; set; }
    }

    public class Localized
    {
        public string title { get; set; }
        public string description { get; set; }
    }

    public class Statistics
    {
        /// <summary>
        /// The counts are nullable, so a field missing from the response stays null rather than
        /// reading as zero.
        /// </summary>
        public int? viewCount { get; set; }
        public int? likeCount { get; set; }
        public int? dislikeCount { get; set; }
        public int? favoriteCount { get; set; }
        public int? commentCount { get; set; }
    }

    public class YouTubeApiDetailsItem
    {
        public Snippet snippet { get; set; }
        public string id { get; set; }
        public Statistics statistics { get; set; }
    }

    public class YouTubeApiDetailsRoot
    {
        public List<YouTubeApiDetailsItem> items { get; set; }
    }
}
