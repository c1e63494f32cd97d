/*
 * Holds one match card's eight fields as optional character memory and defines equality by their
 * combined text.
 */
using AngleSharp.Dom;
using System;

namespace Wordpress.Fragments
{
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

        // Two cards with the same text in every field are the same match.
        string Key => $"{teamOne}|{teamTwo}|{penaltiesScore}|{teamOnePic}|{teamTwoPic}|{outCome}|{matchTime}|{detailsLink}";
        /// <summary>
        /// An absent field interpolates as empty, so missing and empty compare equal: teamOne "A",
        /// teamTwo "B", rest absent gives "A|B||||||".
        /// </summary>
        public override bool Equals(object obj) => obj is LiveScoreModel other && Key == other.Key;
        /// <summary>
        /// Hashes the same key, so equal models hash alike.
        /// </summary>
        public override int GetHashCode() => Key.GetHashCode();
    }
}
