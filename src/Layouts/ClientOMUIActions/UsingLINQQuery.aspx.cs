namespace ClientOMUIActions.Layouts.ClientOMUIActions
{
    using System;
    using Microsoft.SharePoint;
    using Microsoft.SharePoint.WebControls;
    using Microsoft.SharePoint.Utilities;
    using Microsoft.SharePoint.Client;
    using System.Linq;
    using System.Collections.Generic;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public partial class UsingLINQQuery : LayoutsPageBase
    {
        /// <summary>
        /// All requests from this page go to this one site.
        /// </summary>
        String siteURL = "http://portal.example:8080";
        
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void btnLINQQuery_Click(object sender, EventArgs e)
        {
            using (var siteContext = new ClientContext(siteURL))
            {
                // Default mode sends the credentials of the process running the page.
                siteContext.AuthenticationMode = ClientAuthenticationMode.Default;

                //get a reference to the client context site and then a reference to the SharePoint site inside it
                Microsoft.SharePoint.Client.Web site = siteContext.Web;

                //get a reference to the Announcements list from the site's list collection
                List announcementsList = site.Lists.GetByTitle("Announcements");


                //create a query that returns all lists that have a title
                var linqQuery = from listNew in site.Lists
                                where listNew.Title != null
                                select listNew;


                //load the query into a new list collection
                IEnumerable<Microsoft.SharePoint.Client.List> newListsCollection = siteContext.LoadQuery(linqQuery);
				
                // Until this call, newListsCollection holds no items; enumerating it first yields
                // nothing useful.
                siteContext.ExecuteQuery();
				
                // Cleared so a second click does not append to the titles of the first.
                lblLists.Text = string.Empty;

                foreach (Microsoft.SharePoint.Client.List newListRecord in newListsCollection)
                {
                    // Each title is encoded because the label text is rendered as raw HTML.
                    lblLists.Text = lblLists.Text + "</br>" + SPHttpUtility.HtmlEncode(newListRecord.Title);
                }

            }
        }
    }
}
