// Stand-in for System.DirectoryServices.DirectorySearcher and its results: searches the objects the
// bound DC's LDIF file holds, with the values typed as the Windows library types them.
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace System.DirectoryServices
{
    public enum SearchScope
    {
        Base = 0,
        OneLevel = 1,
        Subtree = 2
    }

    public enum SortDirection
    {
        Ascending = 0,
        Descending = 1
    }

    public class SortOption
    {
        public string PropertyName { get; set; }
        public SortDirection Direction { get; set; }
    }

    public class DirectorySearcher : IDisposable
    {
        private const string DefaultFilter = "(objectClass=*)";
        private readonly DirectoryEntry _root;
        private string _filter = DefaultFilter;

        public DirectorySearcher(DirectoryEntry searchRoot)
        {
            _root = searchRoot;
            PropertiesToLoad = new StringCollection();
            SearchScope = SearchScope.Subtree;
            ClientTimeout = TimeSpan.FromSeconds(-1);
            Sort = new SortOption();
        }

        public DirectorySearcher(DirectoryEntry searchRoot, string filter, string[] propertiesToLoad, SearchScope scope)
            : this(searchRoot)
        {
            Filter = filter;
            if (propertiesToLoad != null) PropertiesToLoad.AddRange(propertiesToLoad);
            SearchScope = scope;
        }

        /// <summary>An empty filter stands for (objectClass=*), as in the framework.</summary>
        public string Filter
        {
            get { return _filter; }
            set { _filter = string.IsNullOrEmpty(value) ? DefaultFilter : value; }
        }

        public StringCollection PropertiesToLoad { get; private set; }
        public SearchScope SearchScope { get; set; }
        /// <summary>
        /// PageSize and ClientTimeout are stored but never read here, and FindAll returns every
        /// match at once. In the framework, a PageSize of 0 gets at most the server's size limit,
        /// which is 1000 objects by default in Active Directory.
        /// </summary>
        public int PageSize { get; set; }
        public TimeSpan ClientTimeout { get; set; }
        public SortOption Sort { get; set; }

        public SearchResultCollection FindAll()
        {
            var filter = LdapFilter.Parse(_filter);
            var dc = _root.Bind();
            string baseDn = _root.DistinguishedName;
            var found = dc.Objects.Where(o => SearchScope == SearchScope.Base ? DirectoryStore.DnEq(o.Dn, baseDn)
                    : SearchScope == SearchScope.OneLevel ? DirectoryStore.DnEq(DirectoryStore.ParentDn(o.Dn), baseDn)
                    : DirectoryStore.DnEq(o.Dn, baseDn) || DirectoryStore.IsUnder(o.Dn, baseDn))
                .Where(o => filter.Matches(a => DirectoryStore.Values(dc, o, a, true)))
                .ToList();
            if (Sort != null && !string.IsNullOrEmpty(Sort.PropertyName))
            {
                Func<DirObject, object> key = o =>
                {
                    var v = DirectoryStore.Values(dc, o, Sort.PropertyName, true);
                    return v.Count == 0 ? null : DirectoryStore.Typed(Sort.PropertyName, v[0], false);
                };
                IComparer<object> comparer = Comparer<object>.Create((a, b) =>
                    a == null || b == null ? (a == null ? 1 : 0) - (b == null ? 1 : 0)
                    : a is string ? string.Compare((string)a, (string)b, StringComparison.OrdinalIgnoreCase) : Comparer.Default.Compare(a, b));
                found = Sort.Direction == SortDirection.Descending ? found.OrderByDescending(key, comparer).ToList() : found.OrderBy(key, comparer).ToList();
            }
            var names = PropertiesToLoad.Cast<string>().Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            return new SearchResultCollection(found.Select(o =>
            {
                var properties = new ResultPropertyCollection();
                foreach (string name in names.Count > 0 ? names : DirectoryStore.Names(dc, o))
                {
                    var values = DirectoryStore.Values(dc, o, name, names.Count > 0);
                    if (values.Count > 0) properties.Add(name, values.Select(v => DirectoryStore.Typed(name, v, false)));
                }
                string path = _root.PathPrefix + o.Dn;
                properties.Add("adspath", new object[] { path });
                return new SearchResult(path, properties, _root);
            }));
        }

        public SearchResult FindOne()
        {
            return FindAll().Cast<SearchResult>().FirstOrDefault();
        }

        public void Dispose()
        {
        }
    }

    public class SearchResultCollection : ReadOnlyCollectionBase, IDisposable
    {
        internal SearchResultCollection(IEnumerable<SearchResult> results)
        {
            InnerList.AddRange(results.ToList());
        }

        public SearchResult this[int index] { get { return (SearchResult)InnerList[index]; } }

        /// <summary>
        /// This does nothing here. The framework's SearchResultCollection.Dispose frees the native
        /// search handle behind the results.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class SearchResult
    {
        private readonly DirectoryEntry _root;

        internal SearchResult(string path, ResultPropertyCollection properties, DirectoryEntry root)
        {
            Path = path;
            Properties = properties;
            _root = root;
        }

        public string Path { get; private set; }
        public ResultPropertyCollection Properties { get; private set; }

        /// <summary>An entry for the object, with the search root's credentials.</summary>
        public DirectoryEntry GetDirectoryEntry()
        {
            return new DirectoryEntry(Path, _root.UserName, _root.Password);
        }
    }

    public class ResultPropertyCollection
    {
        private readonly Dictionary<string, ResultPropertyValueCollection> _items = new Dictionary<string, ResultPropertyValueCollection>(StringComparer.OrdinalIgnoreCase);

        internal void Add(string name, IEnumerable<object> values)
        {
            _items[name] = new ResultPropertyValueCollection(values);
        }

        /// <summary>An absent property gives an empty collection.</summary>
        public ResultPropertyValueCollection this[string name]
        {
            get
            {
                ResultPropertyValueCollection values;
                return _items.TryGetValue(name, out values) ? values : new ResultPropertyValueCollection(new object[0]);
            }
        }

        public bool Contains(string propertyName)
        {
            return _items.ContainsKey(propertyName);
        }
    }

    public class ResultPropertyValueCollection : ReadOnlyCollectionBase
    {
        internal ResultPropertyValueCollection(IEnumerable<object> values)
        {
            InnerList.AddRange(values.ToList());
        }

        public object this[int index] { get { return InnerList[index]; } }
    }
}
