/*
 * Drive the pages over HTTP against the server that the shared Site fixture starts, and check the
 * HTML they render. Tests that need data write their own site file first, then fetch a page or
 * post it back with Site.Click. xUnit shares one Site across the class and runs its tests one at a
 * time, so these rewrites of the single file don't overlap.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

public class PageTests : IClassFixture<Site>
{
    private const string Pages = "_layouts/ClientOMUIActions/";
    private readonly Site site;

    public PageTests(Site site) => this.site = site;

    /// <summary>
    /// The lazy match takes the first span with that id; if there is none, the failed match yields
    /// an empty string, so a missing label fails an Equal check rather than throwing.
    /// </summary>
    private static string Label(string html, string id) => Regex.Match(html, $"<span id=\"{id}\">(.*?)</span>").Groups[1].Value;

    [Fact]
    public async Task CreationPagesShowTheirControls()
    {
        string list = await site.Client.GetStringAsync(Pages + "ListCreationPage.aspx");
        Assert.Contains("name=\"__REQUESTDIGEST\"", list);
        Assert.Contains("name=\"TxtListName1\"", list);
        Assert.Contains("name=\"TxtListName\"", list);
        Assert.Contains("Type a name for the new list:", list);
        Assert.Contains("Type a description of the new list:", list);
        string library = await site.Client.GetStringAsync(Pages + "DocumentLibraryCreationPage.aspx");
        Assert.Contains("<form method=\"post\" action=\"DocumentLibraryCreationPage.aspx\"", library);
    }

    [Fact]
    public async Task AsynchronusProcessingFillsEachLabelFromTheSite()
    {
        // The attribute R&amp;D parses to R&D, so the expected R&amp;D shows that the page
        // HTML-encodes list titles.
        site.WriteSiteFile("<List Title='R&amp;D' /><List Title='Tasks' /><ListTemplate Name='Contacts' /><Field Title='Expires' />"
            + "<Folder Name='Lists' /><RoleDefinition Name='Read' /><Feature DefinitionId='00bfea71-1c5e-4a24-b310-ba51c3eb7a57' />");
        string html = await (await site.Click(Pages + "AsynchronusProcessing.aspx", "btnAsync")).Content.ReadAsStringAsync();
        Assert.Equal("</br>R&amp;D</br>Tasks", Label(html, "lblLists"));
        Assert.Equal("</br>Contacts", Label(html, "lblListTemplates"));
        Assert.Equal("</br>Expires", Label(html, "lblFields"));
        Assert.Equal("</br>Lists", Label(html, "lblFolders"));
        Assert.Equal("</br>Read", Label(html, "lblRoles"));
        Assert.Equal("</br>00bfea71-1c5e-4a24-b310-ba51c3eb7a57", Label(html, "lblFeatures"));
    }

    /// <summary>
    /// An empty title or expires string leaves that element out; Author and Editor carry
    /// Type='User', which the item indexer turns into FieldUserValue.
    /// </summary>
    private static string Item(int id, string title, string expires) =>
        $"<Item><ID>{id}</ID>{title}<Created>2010-11-01</Created><Modified>2010-11-02</Modified>"
        + $"<Author Type='User'>Author {id}</Author><Editor Type='User'>Editor {id}</Editor>{expires}</Item>";

    [Fact]
    public async Task CamlQueryKeepsTitledAnnouncementsThatExpireByTheDate()
    {
        // Each item tests one boundary: item 1 expires exactly at 2010-12-08T00:00:00Z, item 2 one
        // second later, item 3 has no Title and item 4 no Expires; only item 1 is expected, and
        // the row text and the two tr tags check this.
        site.WriteSiteFile("<List Title='Announcements'>"
            + Item(1, "<Title>Kept</Title>", "<Expires>2010-12-08T00:00:00Z</Expires>")
            + Item(2, "<Title>Later</Title>", "<Expires>2010-12-08T00:00:01Z</Expires>")
            + Item(3, "", "<Expires>2010-12-01T00:00:00Z</Expires>")
            + Item(4, "<Title>No expiry</Title>", "")
            + "</List>");
        string html = await (await site.Click(Pages + "UsingCAMLQuery.aspx", "btnCAMLQuery")).Content.ReadAsStringAsync();
        Assert.Contains("<td>1</td><td>Kept</td><td>2010-11-01</td><td>2010-11-02</td><td>Author 1</td><td>Editor 1</td><td>2010-12-08T00:00:00Z</td>", html);
        Assert.Equal(2, Regex.Matches(html, "<tr>").Count);
    }

    [Fact]
    public async Task CamlQueryReportsNoMatchAndFailsWithoutTheList()
    {
        site.WriteSiteFile("<List Title='Announcements'>" + Item(1, "<Title>Later</Title>", "<Expires>2011-01-01T00:00:00Z</Expires>") + "</List>");
        string html = await (await site.Click(Pages + "UsingCAMLQuery.aspx", "btnCAMLQuery")).Content.ReadAsStringAsync();
        Assert.Contains("<td>Query returned zero results.</td>", html);

        // With no Announcements list, the deferred GetByTitle lookup throws during ExecuteQuery,
        // and the unhandled error reaches the client as status 500.
        site.WriteSiteFile("<List Title='Tasks' />");
        var response = await site.Click(Pages + "UsingCAMLQuery.aspx", "btnCAMLQuery");
        Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
    }

    [Fact]
    public async Task LinqQueryListsTitledListsOnceOnEachClick()
    {
        // The middle List has no Title attribute, and the expected label leaves it out.
        site.WriteSiteFile("<List Title='Shared Documents' /><List /><List Title='Tasks' />");
        string first = await (await site.Click(Pages + "UsingLINQQuery.aspx", "btnLINQQuery")).Content.ReadAsStringAsync();
        Assert.Equal("</br>Shared Documents</br>Tasks", Label(first, "lblLists"));
        // Posting the first response's hidden fields makes this a second postback on the same page
        // state; the unchanged label shows that the titles are not appended twice.
        string second = await (await site.Click(Pages + "UsingLINQQuery.aspx", "btnLINQQuery", first)).Content.ReadAsStringAsync();
        Assert.Equal("</br>Shared Documents</br>Tasks", Label(second, "lblLists"));
    }

    [Fact]
    public async Task WebPartPageShowsUIDemoWithItsUserControl()
    {
        var response = await site.Client.GetAsync("WebPartPage.aspx");
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Contains("<h2>UIDemo</h2>", await response.Content.ReadAsStringAsync());
    }
}
