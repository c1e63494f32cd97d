/*
 * Json.NET models for the WordPress REST answers the app reads: a post with its embedded author,
 * featured image and term names, a comment, and the translation answer. Each property is filled
 * from the JSON key named in its JsonProperty attribute; a key missing from the answer leaves the
 * property at its default value, such as null or zero.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Wordpress.Models
{
    /// <summary>
    /// One post of the WordPress REST API (/wp-json/wp/v2/posts with _embed).
    /// </summary>
    public class RootObject
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        /// <summary>
        /// WordPress gives "date" in the site's time zone with no offset, so Json.NET reads it with
        /// an unspecified DateTimeKind.
        /// </summary>
        [JsonProperty("date")]
        public DateTime Date { get; set; }

        /// <summary>
        /// Title and Content are GuidClass objects whose HTML is read from Rendered, the same way
        /// the comment sheet reads Comment.Content.
        /// </summary>
        [JsonProperty("title")]
        public GuidClass Title { get; set; }

        [JsonProperty("content")]
        public GuidClass Content { get; set; }

        /// <summary>
        /// Only category ids; the names come through Embedded.WpTerm.
        /// </summary>
        [JsonProperty("categories")]
        public List<int> Categories { get; set; }

        /// <summary>
        /// Present only when the posts were requested with _embed, and null otherwise.
        /// </summary>
        [JsonProperty("_embedded")]
        public Embedded Embedded { get; set; }
    }

    public class Embedded
    {
        [JsonProperty("author")]
        public List<PostAuthor> Author { get; set; }

        /// <summary>
        /// The key contains a colon, so it can only be mapped through the attribute.
        /// </summary>
        [JsonProperty("wp:featuredmedia")]
        public List<FeaturedMedia> WpFeaturedmedia { get; set; }

        /// <summary>
        /// One list per taxonomy; the first holds the post's categories.
        /// </summary>
        [JsonProperty("wp:term")]
        public List<List<Term>> WpTerm { get; set; }
    }

    public class PostAuthor
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("avatar_urls")]
        public AvatarUrls AvatarUrls { get; set; }
    }

    public class AvatarUrls
    {
        /// <summary>
        /// WordPress keys avatar URLs by pixel size, and "24" is the smallest of them.
        /// </summary>
        [JsonProperty("24")]
        public string Small { get; set; }
    }

    public class FeaturedMedia
    {
        [JsonProperty("source_url")]
        public string SourceUrl { get; set; }

        [JsonProperty("media_details")]
        public MediaDetails MediaDetails { get; set; }
    }

    public class MediaDetails
    {
        [JsonProperty("sizes")]
        public MediaSizes Sizes { get; set; }
    }

    public class MediaSizes
    {
        [JsonProperty("medium")]
        public MediaSize Medium { get; set; }

        [JsonProperty("full")]
        public MediaSize Full { get; set; }
    }

    public class MediaSize
    {
        [JsonProperty("source_url")]
        public string SourceUrl { get; set; }
    }

    public class Term
    {
        [JsonProperty("name")]
        public string Name { get; set; }
    }

    /// <summary>
    /// One comment of /wp-json/wp/v2/comments.
    /// </summary>
    public class Comment
    {
        [JsonProperty("author_name")]
        public string AuthorName { get; set; }

        [JsonProperty("content")]
        public GuidClass Content { get; set; }
    }

    /// <summary>
    /// The translation endpoint's answer (dj=1): the text cut into sentences.
    /// </summary>
    public class Translation
    {
        [JsonProperty("sentences")]
        public List<Sentence> Sentences { get; set; }
    }

    public class Sentence
    {
        [JsonProperty("trans")]
        public string Trans { get; set; }
    }
}
