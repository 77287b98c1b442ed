// Stand-in for SharePoint's client object model (Microsoft.SharePoint.Client): only the members
// that the pages call. A site is a plain XML site file, named in the web.config's appSettings under
// the site URL; ExecuteQuery reads it afresh and fills everything that Load and LoadQuery queued.
namespace Microsoft.SharePoint.Client
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Net;
    using System.Xml.Linq;

    public enum ClientAuthenticationMode
    {
        Default
    }

    public class ClientContext : IDisposable
    {
        private readonly string url;
        private readonly List<Action<XElement>> queue = new List<Action<XElement>>();

        public ClientContext(string url)
        {
            this.url = url;
        }

        public ClientAuthenticationMode AuthenticationMode { get; set; }

        public Web Web { get; } = new Web();

        public void Load(ClientObject clientObject)
        {
            queue.Add(clientObject.Fill);
        }

        /// <summary>The result stays empty until ExecuteQuery evaluates the query.</summary>
        public IEnumerable<T> LoadQuery<T>(IQueryable<T> query)
        {
            var result = new List<T>();
            queue.Add(site => result.AddRange(new EnumerableQuery<T>(new SourceLoader(site).Visit(query.Expression))));
            return result;
        }

        /// <summary>One round trip: reads the site file and fills all that is queued.</summary>
        public void ExecuteQuery()
        {
            // Here the round trip is a file read: the URL is looked up in appSettings and the
            // named XML file is loaded, whereas SharePoint's ClientContext sends the queued
            // requests to the server; a URL with no entry throws the WebException that SharePoint
            // gives when the host name cannot be resolved.
            string file = ConfigurationManager.AppSettings[url];
            if (file == null)
            {
                throw new WebException("The remote name could not be resolved: '" + new Uri(url).Host + "'", WebExceptionStatus.NameResolutionFailure);
            }
            XElement site = XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file));
            foreach (Action<XElement> fill in queue)
            {
                fill(site);
            }
            queue.Clear();
        }

        public void Dispose()
        {
        }

        /// <summary>Fills the collections that a queued LINQ query reads from and puts their items in their place.</summary>
        private class SourceLoader : ExpressionVisitor
        {
            private readonly XElement site;

            public SourceLoader(XElement site)
            {
                this.site = site;
            }

            protected override Expression VisitConstant(ConstantExpression node)
            {
                IQueryable source = (node.Value as ClientObject)?.Source(site);
                return source == null ? node : Expression.Constant(source, typeof(IQueryable<>).MakeGenericType(source.ElementType));
            }
        }
    }

    public abstract class ClientObject
    {
        internal abstract void Fill(XElement site);

        internal virtual IQueryable Source(XElement site) => null;
    }

    public class Web : ClientObject
    {
        public ListCollection Lists { get; } = new ListCollection();

        public ListTemplateCollection ListTemplates { get; } = new ListTemplateCollection();

        public FieldCollection Fields { get; } = new FieldCollection();

        public FolderCollection Folders { get; } = new FolderCollection();

        public RoleDefinitionCollection RoleDefinitions { get; } = new RoleDefinitionCollection();

        public FeatureCollection Features { get; } = new FeatureCollection();

        /// <summary>
        /// An empty body: loading the Web sets nothing here, whereas in SharePoint Load on a Web
        /// retrieves its scalar properties such as Title.
        /// </summary>
        internal override void Fill(XElement site)
        {
        }
    }

    /// <summary>Holds no items until ExecuteQuery fills it; reading it before then throws.</summary>
    public class ClientObjectCollection<T> : ClientObject, IQueryable<T>
    {
        private readonly Func<XElement, IEnumerable<T>> read;
        private List<T> items;

        internal ClientObjectCollection(Func<XElement, IEnumerable<T>> read)
        {
            this.read = read;
        }

        public int Count => Items.Count;

        public T this[int index] => Items[index];

        public Type ElementType => typeof(T);

        public Expression Expression => Expression.Constant(this);

        public IQueryProvider Provider => new EnumerableQuery<T>(Expression);

        private List<T> Items => items ?? throw new InvalidOperationException("The collection has not been initialized. It has not been requested or the request has not been executed.");

        public IEnumerator<T> GetEnumerator() => Items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal override void Fill(XElement site)
        {
            items = read(site).ToList();
        }

        internal override IQueryable Source(XElement site)
        {
            Fill(site);
            return items.AsQueryable();
        }
    }

    public class ListCollection : ClientObjectCollection<List>
    {
        internal ListCollection()
            : base(site => site.Elements("List").Select(list => new List((string)list.Attribute("Title"), any => list)))
        {
        }

        /// <summary>The title is looked up when a query on the list runs.</summary>
        public List GetByTitle(string title)
        {
            return new List(title, site => site.Elements("List").FirstOrDefault(list => (string)list.Attribute("Title") == title)
                ?? throw new InvalidOperationException("List '" + title + "' does not exist at this site."));
        }
    }

    public class ListTemplateCollection : ClientObjectCollection<ListTemplate>
    {
        internal ListTemplateCollection()
            : base(site => site.Elements("ListTemplate").Select(template => new ListTemplate { Name = (string)template.Attribute("Name") }))
        {
        }
    }

    public class FieldCollection : ClientObjectCollection<Field>
    {
        internal FieldCollection()
            : base(site => site.Elements("Field").Select(field => new Field { Title = (string)field.Attribute("Title") }))
        {
        }
    }

    public class FolderCollection : ClientObjectCollection<Folder>
    {
        internal FolderCollection()
            : base(site => site.Elements("Folder").Select(folder => new Folder { Name = (string)folder.Attribute("Name") }))
        {
        }
    }

    public class RoleDefinitionCollection : ClientObjectCollection<RoleDefinition>
    {
        internal RoleDefinitionCollection()
            : base(site => site.Elements("RoleDefinition").Select(role => new RoleDefinition { Name = (string)role.Attribute("Name") }))
        {
        }
    }

    public class FeatureCollection : ClientObjectCollection<Feature>
    {
        internal FeatureCollection()
            : base(site => site.Elements("Feature").Select(feature => new Feature { DefinitionId = (Guid)feature.Attribute("DefinitionId") }))
        {
        }
    }

    public class ListItemCollection : ClientObjectCollection<ListItem>
    {
        internal ListItemCollection(Func<XElement, IEnumerable<ListItem>> read)
            : base(read)
        {
        }
    }

    public class ListTemplate
    {
        public string Name { get; internal set; }
    }

    public class Field
    {
        public string Title { get; internal set; }
    }

    public class Folder
    {
        public string Name { get; internal set; }
    }

    public class RoleDefinition
    {
        public string Name { get; internal set; }
    }

    public class Feature
    {
        public Guid DefinitionId { get; internal set; }
    }

    public class CamlQuery
    {
        public string ViewXml { get; set; }
    }

    public class FieldUserValue
    {
        public string LookupValue { get; internal set; }
    }

    public class List
    {
        private readonly Func<XElement, XElement> find;

        internal List(string title, Func<XElement, XElement> find)
        {
            Title = title;
            this.find = find;
        }

        public string Title { get; }

        /// <summary>Keeps the list's items that the query's Where matches.</summary>
        public ListItemCollection GetItems(CamlQuery query)
        {
            XElement where = XElement.Parse(query.ViewXml).Element("Query")?.Element("Where");
            return new ListItemCollection(site => find(site).Elements("Item")
                .Where(item => where == null || Matches(where, item))
                .Select(item => new ListItem(item)));
        }

        /// <summary>An item that lacks the field fails IsNotNull and Leq; Leq compares DateTime values.</summary>
        private static bool Matches(XElement condition, XElement item)
        {
            // SharePoint evaluates the whole CAML query on the server and compares by field type;
            // this stub knows only Where, And, IsNotNull and Leq, throws NotSupportedException on
            // any other element, and compares Leq values as dates only.
            switch (condition.Name.LocalName)
            {
                case "Where":
                case "And":
                    return condition.Elements().All(part => Matches(part, item));
                case "IsNotNull":
                    return item.Element((string)condition.Element("FieldRef").Attribute("Name")) != null;
                case "Leq":
                    XElement value = item.Element((string)condition.Element("FieldRef").Attribute("Name"));
                    return value != null && Date(value.Value) <= Date(condition.Element("Value").Value);
                default:
                    throw new NotSupportedException("CAML element " + condition.Name + " is not supported.");
            }
        }

        private static DateTime Date(string value)
        {
            return DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
        }
    }

    /// <summary>Values are the item's child elements; one marked Type="User" is a user lookup.</summary>
    public class ListItem
    {
        private readonly XElement item;

        internal ListItem(XElement item)
        {
            this.item = item;
        }

        public object this[string fieldName]
        {
            get
            {
                XElement value = item.Element(fieldName);
                if (value == null)
                {
                    return null;
                }
                // Non-user values come back as the element's text, whereas SharePoint returns
                // typed values such as DateTime for date fields and int for ID.
                return (string)value.Attribute("Type") == "User" ? new FieldUserValue { LookupValue = value.Value } : (object)value.Value;
            }
        }
    }
}
