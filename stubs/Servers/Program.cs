// Stand-in for the servers the app talks to: the live-scores site jdwel.com (HTTPS), the WordPress
// REST site and the translation endpoint (plain HTTP), answering from the files in data/.
using System.Globalization;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

string dataDir = Path.Combine(AppContext.BaseDirectory, "data");
JsonNode scores = JsonNode.Parse(File.ReadAllText(Path.Combine(dataDir, "matches.json")));
JsonNode site = JsonNode.Parse(File.ReadAllText(Path.Combine(dataDir, "posts.json")));
var jsonOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

var builder = WebApplication.CreateBuilder(args);
builder.Logging.SetMinimumLevel(LogLevel.Warning);
builder.WebHost.ConfigureKestrel(k =>
{
    k.ListenLocalhost(int.Parse(Environment.GetEnvironmentVariable("STUB_HTTP_PORT") ?? "5080"));
    string cert = Environment.GetEnvironmentVariable("STUB_CERT");
    if (!string.IsNullOrEmpty(cert))
    {
        var x509 = X509Certificate2.CreateFromPemFile(cert, Environment.GetEnvironmentVariable("STUB_KEY"));
        k.Listen(IPAddress.Loopback, int.Parse(Environment.GetEnvironmentVariable("STUB_HTTPS_PORT") ?? "443"),
            l => l.UseHttps(x509));
    }
});
var app = builder.Build();

string Base(HttpContext c) => $"{c.Request.Scheme}://{c.Request.Host}";
string H(string s) => WebUtility.HtmlEncode(s);
IResult Html(string title, string body) => Results.Content(
    $"<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>{H(title)}</title></head><body>{body}</body></html>",
    "text/html; charset=utf-8");
IResult Json(JsonNode n, int status = 200) =>
    Results.Content(n.ToJsonString(jsonOptions), "application/json; charset=UTF-8", Encoding.UTF8, status);
IResult Image(string name)
{
    string path = Path.Combine(dataDir, "img", Path.GetFileName(name));
    return File.Exists(path) ? Results.Bytes(File.ReadAllBytes(path), "image/png") : Results.NotFound();
}

// ---- jdwel.com: day pages, match pages and logos ----
JsonArray matches = scores["matches"].AsArray();
DateTime MatchDay(JsonNode m) => m["date"] is JsonNode d
    ? DateTime.ParseExact((string)d, "yyyy-MM-dd", CultureInfo.InvariantCulture)
    : DateTime.Today.AddDays((int)m["day"]);
string TeamName(JsonNode m, string side) => (string)scores["teams"][(string)m[side]];

string Card(JsonNode m, string b)
{
    string state = (string)m["state"];
    bool played = m["goals"] is JsonArray, live = state == "live";
    string Team(string side) => $"<div class=\"team {side}team\"><div><img src=\"{b}/logos/{m[side]}.png\" alt=\"\"></div>" +
                                $"<span>{H(TeamName(m, side))}</span></div>";
    var sb = new StringBuilder($"<li class=\"single_match{(live ? " live_match" : "")}\">{Team("home")}");
    sb.Append($"<div class=\"middle_column\"><span{(played ? "" : " hidden")}><span class=\"hometeam\">{m["goals"]?[0]}</span>")
      .Append($" - <span class=\"awayteam\">{m["goals"]?[1]}</span></span><div><span>{m["time"]}</span></div></div>")
      .Append(Team("away"))
      .Append($"<div class=\"status_box d-inline-block\"><span>{(live ? $"{m["minute"]}'" : (string)scores["statuses"][state])}</span></div>");
    if (m["pens"] is JsonArray pens)
        sb.Append($"<div class=\"pen_score mt-2\">{pens[0]} - {pens[1]}</div>");
    return sb.Append($"<div class=\"match_tab\"><a href=\"{b}/match/{m["id"]}\">تفاصيل المباراة</a></div></li>").ToString();
}

IResult Day(HttpContext c, DateTime day)
{
    string b = Base(c);
    var list = matches.Where(m => MatchDay(m) == day.Date).OrderBy(m => (string)m["time"]).ToList();
    var sb = new StringBuilder($"<h1>مباريات {day:yyyy-MM-dd}</h1>");
    // Live matches are listed on top and again in the day's list, as the site does.
    var live = list.Where(m => (string)m["state"] == "live").ToList();
    if (live.Count > 0)
        sb.Append("<h2>مباشر</h2><ul class=\"live_now\">").AppendJoin("", live.Select(m => Card(m, b))).Append("</ul>");
    sb.Append("<ul class=\"matches\">").AppendJoin("", list.Select(m => Card(m, b)))
      .Append(list.Count == 0 ? "<li class=\"no_matches\">لا توجد مباريات</li>" : "").Append("</ul>");
    return Html($"jdwel {day:yyyy-MM-dd}", sb.ToString());
}

app.MapGet("/today", (HttpContext c) => Day(c, DateTime.Today));
app.MapGet("/tomorrow", (HttpContext c) => Day(c, DateTime.Today.AddDays(1)));
app.MapGet("/yesterday", (HttpContext c) => Day(c, DateTime.Today.AddDays(-1)));
app.MapGet("/matches", (HttpContext c, string date) =>
    DateTime.TryParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var day)
        ? Day(c, day) : Results.NotFound());
app.MapGet("/match/{id:int}", (int id) =>
{
    JsonNode m = matches.FirstOrDefault(x => (int)x["id"] == id);
    if (m is null) return Results.NotFound();
    string league = (string)m["league"];
    return Html($"{TeamName(m, "home")} - {TeamName(m, "away")}",
        $"<div id=\"match_page\">{(league is null ? "" : $"<h6 class=\"mt-3 mb-0\">{H(league)}</h6>")}" +
        $"<h1>{H(TeamName(m, "home"))} - {H(TeamName(m, "away"))}</h1><div class=\"match_info col-12\"><ul>" +
        $"<li class=\"match_date\">{MatchDay(m):yyyy-MM-dd} {m["time"]}</li></ul></div></div>");
});
app.MapGet("/logos/{name}", (string name) => Image(name));

// ---- WordPress REST site ----
JsonArray posts = site["posts"].AsArray();
JsonNode Avatars(string b, string author) => new JsonObject
{
    ["24"] = $"{b}/wp-content/uploads/avatar-{author}-24x24.png",
    ["48"] = $"{b}/wp-content/uploads/avatar-{author}-48x48.png",
    ["96"] = $"{b}/wp-content/uploads/avatar-{author}-96x96.png"
};
IResult WpError(string code, string message) =>
    Json(new JsonObject { ["code"] = code, ["message"] = message, ["data"] = new JsonObject { ["status"] = 400 } }, 400);
int[] Ids(string s)
{
    var parts = (s ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
    return parts.All(p => int.TryParse(p, out _)) ? parts.Select(int.Parse).ToArray() : null;
}

// Pages a newest-first list as WordPress does: per_page 1..100 (default 10), page from 1, totals in headers.
IResult Paged(HttpContext c, IEnumerable<JsonNode> items, Func<JsonNode, JsonNode> shape)
{
    var q = c.Request.Query;
    int per = 10, page = 1;
    if ((q.ContainsKey("per_page") && !int.TryParse(q["per_page"], out per)) ||
        (q.ContainsKey("page") && !int.TryParse(q["page"], out page)) || per < 1 || per > 100 || page < 1)
        return WpError("rest_invalid_param", "Invalid parameter(s): per_page, page");
    var all = items.OrderByDescending(x => (DateTime)x["date"]).ToList();
    int pages = (all.Count + per - 1) / per;
    if (page > Math.Max(pages, 1))
        return WpError("rest_post_invalid_page_number",
            "The page number requested is larger than the number of pages available.");
    c.Response.Headers["X-WP-Total"] = all.Count.ToString();
    c.Response.Headers["X-WP-TotalPages"] = pages.ToString();
    return Json(new JsonArray(all.Skip((page - 1) * per).Take(per).Select(shape).ToArray()));
}

JsonNode Post(JsonNode p, string b, bool embed)
{
    int id = (int)p["id"];
    string author = p["author"].ToString(), image = (string)p["image"];
    // featured_media is made as 1000 plus the post id, and the embedded media below uses the same
    // id; WordPress gives the attachment's own id.
    var o = new JsonObject
    {
        ["id"] = id, ["date"] = (string)p["date"], ["link"] = $"{b}/?p={id}", ["type"] = "post", ["status"] = "publish",
        ["title"] = new JsonObject { ["rendered"] = (string)p["title"] },
        ["content"] = new JsonObject { ["rendered"] = (string)p["content"], ["protected"] = false },
        ["author"] = (int)p["author"], ["featured_media"] = image is null ? 0 : 1000 + id,
        ["categories"] = p["categories"].DeepClone()
    };
    if (!embed) return o;
    // The second wp:term list, for tags, is always empty here, while WordPress embeds the post's
    // tags.
    var embedded = new JsonObject
    {
        ["author"] = new JsonArray(new JsonObject
        {
            ["id"] = (int)p["author"], ["name"] = (string)site["authors"][author], ["avatar_urls"] = Avatars(b, author)
        }),
        ["wp:term"] = new JsonArray(new JsonArray(p["categories"].AsArray().Select(cat => (JsonNode)new JsonObject
        {
            ["id"] = (int)cat, ["name"] = (string)site["categories"][cat.ToString()], ["taxonomy"] = "category"
        }).ToArray()), new JsonArray())
    };
    if (image is not null)
        embedded["wp:featuredmedia"] = new JsonArray(new JsonObject
        {
            ["id"] = 1000 + id, ["source_url"] = $"{b}/wp-content/uploads/{image}.png",
            ["media_details"] = new JsonObject
            {
                ["sizes"] = new JsonObject
                {
                    ["medium"] = new JsonObject { ["source_url"] = $"{b}/wp-content/uploads/{image}-300x200.png" },
                    ["full"] = new JsonObject { ["source_url"] = $"{b}/wp-content/uploads/{image}.png" }
                }
            }
        });
    o["_embedded"] = embedded;
    return o;
}

app.MapGet("/wp-json/wp/v2/posts", (HttpContext c) =>
{
    // Only categories, exclude, page, per_page and _embed are read. Other WordPress query
    // arguments such as search, orderby or order are ignored, and results always come newest
    // first.
    var q = c.Request.Query;
    int[] cats = Ids(q["categories"]), exclude = Ids(q["exclude"]);
    if (cats is null || exclude is null) return WpError("rest_invalid_param", "Invalid parameter(s): categories, exclude");
    var found = posts.Where(p => (cats.Length == 0 || p["categories"].AsArray().Any(x => cats.Contains((int)x)))
                                 && !exclude.Contains((int)p["id"]));
    return Paged(c, found, p => Post(p, Base(c), q.ContainsKey("_embed")));
});
app.MapGet("/wp-json/wp/v2/comments", (HttpContext c) =>
{
    int[] post = Ids(c.Request.Query["post"]);
    if (post is null) return WpError("rest_invalid_param", "Invalid parameter(s): post");
    string b = Base(c);
    var found = site["comments"].AsArray().Where(x => post.Length == 0 || post.Contains((int)x["post"]));
    // Every comment gets the avatar URLs for author "0", while WordPress gives each commenter
    // their own avatar.
    return Paged(c, found, x => new JsonObject
    {
        ["id"] = (int)x["id"], ["post"] = (int)x["post"], ["parent"] = 0, ["author_name"] = (string)x["author_name"],
        ["date"] = (string)x["date"], ["link"] = $"{b}/?p={x["post"]}#comment-{x["id"]}",
        ["content"] = new JsonObject { ["rendered"] = (string)x["content"] }, ["author_avatar_urls"] = Avatars(b, "0")
    });
});
app.MapGet("/", (int? p) =>
{
    JsonNode post = posts.FirstOrDefault(x => (int)x["id"] == p);
    if (post is null) return Results.NotFound();
    int comments = site["comments"].AsArray().Count(x => (int)x["post"] == p);
    return Html(WebUtility.HtmlDecode((string)post["title"]),
        $"<article id=\"post-{p}\"><h1 class=\"entry-title\">{post["title"]}</h1><time>{post["date"]}</time>" +
        $"<span class=\"author\">{H((string)site["authors"][post["author"].ToString()])}</span>" +
        $"<div class=\"entry-content\">{post["content"]}</div><p class=\"comments\">{comments}</p></article>");
});
// Serves an upload by its base name; a "-WxH" size suffix names the same file.
app.MapGet("/wp-content/uploads/{name}", (string name) => Image(Regex.Replace(name, @"-\d+x\d+(?=\.png$)", "")));

// ---- Translation endpoint: one entry per sentence, the translation marked with the target language ----
app.MapGet("/translate_a/single", (string tl, string q) =>
{
    // Nothing is translated: each sentence comes back prefixed with the target language in
    // brackets, and blank ones come back unchanged. The source is reported as ar if any Arabic
    // letter appears and en otherwise, whereas the real service detects the language.
    var sentences = Regex.Matches(q, @"[^\n]*?(?:[.!?]+(?:[ \t]+|\n+|$)|\n+|$)")
        .Where(s => s.Length > 0)
        .Select(s => (JsonNode)new JsonObject
        {
            ["trans"] = string.IsNullOrWhiteSpace(s.Value) ? s.Value : $"[{tl}] {s.Value}", ["orig"] = s.Value
        });
    return Json(new JsonObject
    {
        ["sentences"] = new JsonArray(sentences.ToArray()), ["src"] = Regex.IsMatch(q, @"\p{IsArabic}") ? "ar" : "en"
    });
});

app.Run();
