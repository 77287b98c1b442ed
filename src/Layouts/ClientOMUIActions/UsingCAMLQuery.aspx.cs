namespace ClientOMUIActions.Layouts.ClientOMUIActions
{
    using System;
    using System.Data;
    using Microsoft.SharePoint.Client;
    using Microsoft.SharePoint.WebControls;
    using System.Web.UI;

    public partial class UsingCAMLQuery : LayoutsPageBase
    {
		/// <summary>
		/// All requests from this page go to this one site; a page on another farm needs this value
		/// changed.
		/// </summary>
		String siteURL = "http://portal.example:8080";

        /// <summary>
        /// Nothing runs on load; all work waits for the button click.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void btnCAMLQuery_Click(object sender, EventArgs e)
        {
            using (var siteContext = new ClientContext(siteURL))
            {
                // Default mode sends the credentials of the process running the page, not a user
                // name and password.
                siteContext.AuthenticationMode = ClientAuthenticationMode.Default;

                //get a reference to the client context site and then a reference to the SharePoint site inside it
                Web site = siteContext.Web;

                //get a reference to the Announcements list from the site's list collection
                List announcementsList = site.Lists.GetByTitle("Announcements");

                //create a query of type CAML
                CamlQuery query = new CamlQuery();

                //assign the query to get items which do not have null titles and are less than or equal to the expiration date
                query.ViewXml =
                    @"
                                    <View>
                                        <Query>
                                            <Where>
                                                <And>
                                                     <IsNotNull>
                                                        <FieldRef Name='Title' />
                                                     </IsNotNull>
                                                     <Leq>
                                                        <FieldRef Name='Expires' />
                                                        <Value Type='DateTime'>2010-12-08T00:00:00Z</Value>
                                                     </Leq>
                                                </And>
                                            </Where>
                                        </Query>
                                    </View>";

                //actually execute the query
                ListItemCollection listItems = announcementsList.GetItems(query);
                // Nothing is fetched until ExecuteQuery; reading listItems before it throws
                // because the collection is not yet loaded.
                siteContext.Load(listItems);

                // One round trip to the server runs the GetByTitle lookup and the CAML query
                // together; a missing "Announcements" list fails here, not earlier.
                siteContext.ExecuteQuery();

                //use a data table as a temp to easily bind to the GridView
                DataTable dt = new DataTable();
                dt.Columns.Add("ID");
                dt.Columns.Add("Title");
                dt.Columns.Add("Created");
                dt.Columns.Add("Modified");
                dt.Columns.Add("CreatedBy");
                dt.Columns.Add("ModifiedBy");
                dt.Columns.Add("Expires");

                //create a row for each item returned
                for (int i = 0; i < listItems.Count; i++)
                {
                    dt.Rows.Add(dt.NewRow());
                    // Each value is written to the row just added, at index Count - 1; ToString
                    // throws if an item has no value in that field.
                    dt.Rows[dt.Rows.Count - 1]["ID"] = listItems[i]["ID"].ToString();
                    dt.Rows[dt.Rows.Count - 1]["Title"] = listItems[i]["Title"].ToString();
                    dt.Rows[dt.Rows.Count - 1]["Created"] = listItems[i]["Created"].ToString();
                    dt.Rows[dt.Rows.Count - 1]["Modified"] = listItems[i]["Modified"].ToString();
                    // Author and Editor come back as user lookups, so the display name is read
                    // from LookupValue rather than ToString.
                    dt.Rows[dt.Rows.Count - 1]["CreatedBy"] = ((FieldUserValue)listItems[i]["Author"]).LookupValue;
                    dt.Rows[dt.Rows.Count - 1]["ModifiedBy"] = ((FieldUserValue)listItems[i]["Editor"]).LookupValue;
                    dt.Rows[dt.Rows.Count - 1]["Expires"] = listItems[i]["Expires"].ToString();
                }

                // With no matching items the grid would show nothing, so a single row carries a
                // message in the ID column instead.
                if (dt.Rows.Count > 0)
                {
                    //bind the data table to the grid
                    spGrdMain.DataSource = dt;
                    spGrdMain.DataBind();
                }
                else //the query returned nothing.  Show it in the GridView
                {
                    dt.Rows.Add(dt.NewRow());
                    dt.Rows[dt.Rows.Count - 1]["ID"] = "Query returned zero results.";
                    spGrdMain.DataSource = dt;
                    spGrdMain.DataBind();
                }
            }
        }
    }
}
