// Stand-in for the Live Search 2.0 XML API (GET /xml.aspx?AppId=…&Query=…&Sources=Web&Web.Count=N): it answers with at
// most N of the pages in pages.xml whose title or description holds every word of the query, in any case.
// It listens on 127.0.0.1:5080 unless --urls says otherwise; a client reaches it as its HTTP proxy.
using System.Text.RegularExpressions;
using System.Xml.Linq;

XNamespace element = "http://schemas.microsoft.com/LiveSearch/2008/04/XML/element";
XNamespace web = "http://schemas.microsoft.com/LiveSearch/2008/04/XML/web";
var pages = XElement.Load(Path.Combine(AppContext.BaseDirectory, "pages.xml")).Elements("page").ToList();

var app = WebApplication.Create(args);
app.MapGet("/xml.aspx", (HttpRequest request) =>
{
    string[] query = request.Query["Query"].ToString().Split(' ', StringSplitOptions.RemoveEmptyEntries);
    var found = pages.Where(page =>
    {
        string[] words = Regex.Split((string)page.Attribute("title") + " " + page.Value, @"\W+");
        return query.All(q => words.Contains(q, StringComparer.OrdinalIgnoreCase));
    }).Take(int.Parse(request.Query["Web.Count"]));
    var response = new XElement(element + "SearchResponse", new XAttribute(XNamespace.Xmlns + "web", web), new XAttribute("Version", "2.0"),
        new XElement(web + "Web", new XElement(web + "Results", found.Select(page => new XElement(web + "WebResult",
            new XElement(web + "Title", (string)page.Attribute("title")),
            new XElement(web + "Description", page.Value),
            new XElement(web + "Url", (string)page.Attribute("url")))))));
    return Results.Content(response.ToString(), "text/xml");
});
app.Run(app.Configuration["urls"] ?? "http://127.0.0.1:5080");
