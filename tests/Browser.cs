using System.Net;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using AngleSharp.Html.Parser;

namespace ObraLio.Tests;

/// <summary>
/// Talks to the running site as a browser would: keeps cookies, follows redirects and posts a
/// Web Forms page back with every field of its form (hidden fields, __EVENTTARGET included).
/// </summary>
public sealed class Browser : IDisposable
{
    public static readonly Uri Site = new("http://127.0.0.1:8080/");

    readonly HttpClient http;
    public readonly CookieContainer Cookies = new();
    public HttpResponseMessage Response { get; private set; }
    public string Html { get; private set; }
    public IHtmlDocument Document { get; private set; }

    public Browser()
    {
        http = new HttpClient(new HttpClientHandler { CookieContainer = Cookies }) { BaseAddress = Site };
    }

    public Task<string> Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, path));

    /// <summary>Posts the page's form back; fields override the form's own values (null removes one).</summary>
    public Task<string> Post(Dictionary<string, string> fields = null, string eventTarget = null, string eventArgument = "",
        (string Field, string FileName, byte[] Bytes)? file = null)
    {
        var values = FormValues();
        values["__EVENTTARGET"] = eventTarget ?? "";
        values["__EVENTARGUMENT"] = eventArgument;
        foreach (var f in fields ?? new Dictionary<string, string>())
        {
            if (f.Value == null) values.Remove(f.Key); else values[f.Key] = f.Value;
        }
        HttpContent content;
        if (file == null)
        {
            content = new FormUrlEncodedContent(values);
        }
        else
        {
            var multipart = new MultipartFormDataContent();
            foreach (var v in values) multipart.Add(new StringContent(v.Value), v.Key);
            var bytes = new ByteArrayContent(file.Value.Bytes);
            bytes.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/octet-stream");
            multipart.Add(bytes, file.Value.Field, file.Value.FileName);
            content = multipart;
        }
        var form = Document.Forms[0];
        var action = new Uri(Response.RequestMessage.RequestUri, form.GetAttribute("action") ?? "");
        return Send(new HttpRequestMessage(HttpMethod.Post, action) { Content = content });
    }

    /// <summary>Clicks a submit button: the form goes back with the button's own name and value.</summary>
    public Task<string> Click(string buttonName, IDictionary<string, string> fields = null)
    {
        var button = Document.QuerySelector($"input[name='{buttonName}']")
            ?? throw new InvalidOperationException($"no button {buttonName} on {Response.RequestMessage.RequestUri}");
        var all = new Dictionary<string, string>(fields ?? new Dictionary<string, string>()) { [buttonName] = button.GetAttribute("value") ?? "" };
        return Post(all);
    }

    /// <summary>Clicks a postback link (a LinkButton) by its text, in the list item that holds every given text.</summary>
    public Task<string> ClickLink(string linkText, params string[] itemTexts) => Post(eventTarget: LinkTarget(linkText, itemTexts));

    /// <summary>
    /// The postback target of the link with the given text whose item holds every given text; a link's item is
    /// its largest enclosing element with no other link of that text.
    /// </summary>
    public string LinkTarget(string linkText, params string[] itemTexts)
    {
        bool Same(IElement a) => a.TextContent.Trim() == linkText && (a.GetAttribute("href") ?? "").StartsWith("javascript:__doPostBack");
        foreach (var link in Document.QuerySelectorAll("a").Where(Same))
        {
            var item = link;
            while (item.ParentElement != null && item.ParentElement.QuerySelectorAll("a").Count(Same) == 1) item = item.ParentElement;
            if (itemTexts.All(t => item.TextContent.Contains(t)))
                return System.Text.RegularExpressions.Regex.Match(link.GetAttribute("href"), @"__doPostBack\('([^']*)'").Groups[1].Value;
        }
        throw new InvalidOperationException($"no link {linkText} by {string.Join(", ", itemTexts)} on {Response.RequestMessage.RequestUri}");
    }

    /// <summary>The value of the option with the given text in a list.</summary>
    public string OptionValue(string list, string text) =>
        Document.QuerySelectorAll($"select[name='{list}'] option").FirstOrDefault(o => o.TextContent.Trim() == text)?.GetAttribute("value")
        ?? throw new InvalidOperationException($"no {text} in {list} on {Response.RequestMessage.RequestUri}");

    /// <summary>Chooses the option with the given text in a list that posts back when changed.</summary>
    public Task<string> Choose(string list, string text) => Post(new Dictionary<string, string> { [list] = OptionValue(list, text) }, list);

    /// <summary>The values a browser would send: text and hidden inputs, checked boxes, selected options.</summary>
    Dictionary<string, string> FormValues()
    {
        var values = new Dictionary<string, string>();
        foreach (var input in Document.Forms[0].QuerySelectorAll<IHtmlInputElement>("input[name]"))
        {
            var type = input.Type;
            if (type is "submit" or "button" or "image" or "file") continue;
            if (type is "checkbox" or "radio" && !input.IsChecked) continue;
            values[input.Name] = input.GetAttribute("value") ?? (type is "checkbox" or "radio" ? "on" : "");
        }
        foreach (var select in Document.Forms[0].QuerySelectorAll<IHtmlSelectElement>("select[name]"))
        {
            var option = select.Options.FirstOrDefault(o => o.IsSelected) ?? select.Options.FirstOrDefault();
            if (option != null) values[select.Name] = option.Value;
        }
        foreach (var area in Document.Forms[0].QuerySelectorAll<IHtmlTextAreaElement>("textarea[name]"))
            values[area.Name] = area.Value ?? "";
        return values;
    }

    async Task<string> Send(HttpRequestMessage request)
    {
        Response = await http.SendAsync(request);
        Html = await Response.Content.ReadAsStringAsync();
        Document = new HtmlParser().ParseDocument(Html);
        return Html;
    }

    public void Dispose() => http.Dispose();
}
