/*
 * Holds the "rendered" string of a JSON object, bound through Newtonsoft.Json attributes.
 */
using Newtonsoft.Json;

namespace Wordpress.Models
{
    public class GuidClass
    {
        [JsonProperty("rendered")]
        public string Rendered { get; set; }
    }
}
