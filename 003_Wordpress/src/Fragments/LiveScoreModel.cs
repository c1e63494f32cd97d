using AngleSharp.Dom;
using Org.Apache.Http.Client;
using System;

namespace Wordpress.Fragments
{
    /// <summary>
    /// Each field is a nullable ReadOnlyMemory&lt;char&gt;; interpolating it yields its characters,
    /// or an empty string when null.
    /// </summary>
    public class LiveScoreModel
    {
        public ReadOnlyMemory<char> ?teamOne { get; set; }
        public ReadOnlyMemory<char> ?teamTwo { get; set; }
        public ReadOnlyMemory<char> ?penaltiesScore { get; set; }
        public ReadOnlyMemory<char> ?teamOnePic { get; set; }

        public ReadOnlyMemory<char> ?teamTwoPic { get; set; }
        public ReadOnlyMemory<char> ?outCome { get; set; }
        public ReadOnlyMemory<char> ?matchTime { get; set; }
        public ReadOnlyMemory<char> ?detailsLink { get; set; }
    }
}
