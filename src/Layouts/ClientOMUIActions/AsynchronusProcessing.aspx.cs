/*
 * A layouts page that, on a button click, reads six collections from a remote SharePoint site
 * through the client object model and shows each one as text in its own label. Each Get method
 * opens its own ClientContext on siteURL, loads one collection of that web, runs the query, and
 * folds the items into a single HTML string. btnAsync_Click runs each method through
 * AsynchronousDelegate and waits for its string before it starts the next one. The methods share
 * no state except the site address.
 */
namespace ClientOMUIActions.Layouts.ClientOMUIActions
{
    using System;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.UI.WebControls;
    using Microsoft.SharePoint;
    using Microsoft.SharePoint.WebControls;
    using Microsoft.SharePoint.Client;
    using System.Web.UI;
    public partial class AsynchronusProcessing : LayoutsPageBase
    {
        /// <summary>
        /// Address that every ClientContext on this page opens, so all six Get methods, and through
        /// them all six labels, read from this one site.
        /// </summary>
        String siteURL = "http://portal.example:8080";

        /// <summary>
        /// Matches every Get method, with no parameters and a string result, so each method can be
        /// bound to it and run through BeginInvoke and EndInvoke.
        /// </summary>
        private delegate string AsynchronousDelegate();

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns the titles of every list in the web, each preceded by a break tag. For example,
        /// lists titled A and B give "&lt;/br&gt;A&lt;/br&gt;B", and an empty collection gives an
        /// empty string. The context is disposed when the using block ends, after the string is
        /// built.
        /// </summary>
        protected string GetLists()
        {
            using (var siteContext = new ClientContext(siteURL))
            {
                siteContext.AuthenticationMode = ClientAuthenticationMode.Default;

                string output = string.Empty;

                //Get the collection of lists
                Microsoft.SharePoint.Client.Web site = siteContext.Web;
                // Load only queues requests; nothing reaches the server until ExecuteQuery, which
                // fills site and site.Lists in one round trip.
                siteContext.Load(site);
                siteContext.Load(site.Lists);
                siteContext.ExecuteQuery();

                ListCollection listsCollection = site.Lists;
                siteContext.ExecuteQuery();

                foreach (Microsoft.SharePoint.Client.List listRecord in listsCollection)
                {
                    // Titles are HTML-encoded because the string goes straight into Label.Text,
                    // which renders as markup; the break tag itself is left unencoded.
                    output = output + "</br>" + HttpUtility.HtmlEncode(listRecord.Title);
                }

                return (output);

            }

        }
        /// <summary>
        /// Same pattern as GetLists, but over the web's list templates, emitting each template's
        /// Name.
        /// </summary>
        protected string GetListTemplates()
        {
            using (var siteContext = new ClientContext(siteURL))
            {
                siteContext.AuthenticationMode = ClientAuthenticationMode.Default;

                string output = string.Empty;

                //Get the collection of list templates
                Microsoft.SharePoint.Client.Web site = siteContext.Web;
                siteContext.Load(site);
                siteContext.Load(site.ListTemplates);
                siteContext.ExecuteQuery();

                ListTemplateCollection listTemplateCollection = site.ListTemplates;
                siteContext.ExecuteQuery();

                foreach (ListTemplate listTemplate in listTemplateCollection)
                {
                    output = output + "</br>" + HttpUtility.HtmlEncode(listTemplate.Name);
                }

                return (output);

            }
        }

        /// <summary>
        /// Same pattern, over the web's Fields collection, emitting each field's Title.
        /// </summary>
        protected string GetFields()
        {
            using (var siteContext = new ClientContext(siteURL))
            {
                siteContext.AuthenticationMode = ClientAuthenticationMode.Default;

                string output = string.Empty;

                //Get the collection of fields
                Microsoft.SharePoint.Client.Web site = siteContext.Web;
                siteContext.Load(site);
                siteContext.Load(site.Fields);
                siteContext.ExecuteQuery();

                FieldCollection fieldCollection = site.Fields;
                siteContext.ExecuteQuery();

                foreach (Field fieldRecord in fieldCollection)
                {
                    output = output + "</br>" + HttpUtility.HtmlEncode(fieldRecord.Title);
                }

                return (output);

            }
        }

        /// <summary>
        /// Unlike the other Get methods, this loads only the Folders collection and not the web
        /// object itself; the output is folder names in the same break-separated form.
        /// </summary>
        protected string GetFolders()
        {
            using (var siteContext = new ClientContext(siteURL))
            {
                siteContext.AuthenticationMode = ClientAuthenticationMode.Default;

                string output = string.Empty;

                //Get the collection of folders
                Microsoft.SharePoint.Client.Web site = siteContext.Web;
                siteContext.Load(site.Folders);
                siteContext.ExecuteQuery();

                FolderCollection folderCollection = site.Folders;
                siteContext.ExecuteQuery();

                foreach (Folder folderRecord in folderCollection)
                {
                    output = output + "</br>" + HttpUtility.HtmlEncode(folderRecord.Name);
                }

                return (output);

            }


        }

        /// <summary>
        /// Same pattern, over the web's role definitions, emitting each definition's Name.
        /// </summary>
        protected string GetRoles()
        {
            using (var siteContext = new ClientContext(siteURL))
            {
                siteContext.AuthenticationMode = ClientAuthenticationMode.Default;

                string output = string.Empty;

                //Get the collection of role definitions
                Microsoft.SharePoint.Client.Web site = siteContext.Web;
                siteContext.Load(site);
                siteContext.Load(site.RoleDefinitions);
                siteContext.ExecuteQuery();

                RoleDefinitionCollection roleDefinitionCollection = site.RoleDefinitions;
                siteContext.ExecuteQuery();

                foreach (RoleDefinition roleDefinition in roleDefinitionCollection)
                {
                    output = output + "</br>" + HttpUtility.HtmlEncode(roleDefinition.Name);
                }

                return (output);

            }

        }

        protected string GetFeatures()
        {
            using (var siteContext = new ClientContext(siteURL))
            {
                siteContext.AuthenticationMode = ClientAuthenticationMode.Default;

                string output = string.Empty;

                //Get the collection of features
                Microsoft.SharePoint.Client.Web site = siteContext.Web;
                siteContext.Load(site);
                siteContext.Load(site.Features);
                siteContext.ExecuteQuery();

                FeatureCollection featureCollection = site.Features;
                siteContext.ExecuteQuery();

                foreach (Feature feature in featureCollection)
                {
                    // Emits the feature's DefinitionId through string concatenation rather than a
                    // name, so each line is an identifier value.
                    output = output + "</br>" + feature.DefinitionId;
                }

                return (output);

            }

        }

        /// <summary>
        /// Fills the six labels in a fixed order: lists, list templates, fields, folders, roles,
        /// features. Each EndInvoke blocks until its call finishes, so the fetches run one after
        /// another while the request thread waits. An exception inside a Get method is rethrown at
        /// its EndInvoke, which leaves the later labels unset.
        /// </summary>
        protected void btnAsync_Click(object sender, EventArgs e)
        {
            AsynchronousDelegate GetListsDelegate = GetLists;
            IAsyncResult AsyncGetLists = GetListsDelegate.BeginInvoke(null, null);
            lblLists.Text = GetListsDelegate.EndInvoke(AsyncGetLists);

            AsynchronousDelegate GetListTemplatesDelegate = GetListTemplates;
            IAsyncResult AsyncGetListTemplates = GetListTemplatesDelegate.BeginInvoke(null, null);
            lblListTemplates.Text = GetListTemplatesDelegate.EndInvoke(AsyncGetListTemplates);

            AsynchronousDelegate GetFieldsDelegate = GetFields;
            IAsyncResult AsyncFields = GetFieldsDelegate.BeginInvoke(null, null);
            lblFields.Text = GetFieldsDelegate.EndInvoke(AsyncFields);

            AsynchronousDelegate GetFoldersDelegate = GetFolders;
            IAsyncResult AsyncFolders = GetFoldersDelegate.BeginInvoke(null, null);
            lblFolders.Text = GetFoldersDelegate.EndInvoke(AsyncFolders);

            AsynchronousDelegate GetRolesDelegate = GetRoles;
            IAsyncResult AsyncRoles = GetRolesDelegate.BeginInvoke(null, null);
            lblRoles.Text = GetRolesDelegate.EndInvoke(AsyncRoles);

            AsynchronousDelegate GetFeaturesDelegate = GetFeatures;
            IAsyncResult AsyncFeatures = GetFeaturesDelegate.BeginInvoke(null, null);
            lblFeatures.Text = GetFeaturesDelegate.EndInvoke(AsyncFeatures);

        }
    }
}
