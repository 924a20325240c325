// Stand-in for System.DirectoryServices.DirectoryEntry and its property cache, bound to a DC of the
// LDIF forest (DirectoryStore); writes are saved to the DC's file.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace System.DirectoryServices
{
    public class DirectoryEntry : IDisposable
    {
        private static readonly string[] Constructed = { "msDS-User-Account-Control-Computed", "msDS-ResultantPSO" };
        private string _path, _dn;
        private readonly string _server, _user, _pass;
        private DcData _dc;
        private PropertyCollection _properties;
        private bool _deleted;

        public DirectoryEntry(string path, string username, string password)
        {
            _path = path;
            _user = username;
            _pass = password;
            string rest = path ?? "";
            if (rest.StartsWith("LDAP://", StringComparison.OrdinalIgnoreCase)) rest = rest.Substring(7);
            int slash = rest.IndexOf('/');
            if (slash >= 0 && !rest.Substring(0, slash).Contains("=")) { _server = rest.Substring(0, slash); rest = rest.Substring(slash + 1); }
            else if (!rest.Contains("=")) { _server = rest; rest = ""; }
            if (_server == "") _server = null;
            _dn = DirectoryStore.NormDn(rest);
        }

        #region Binding
        internal string UserName { get { return _user; } }
        internal string Password { get { return _pass; } }
        internal string PathPrefix { get { return "LDAP://" + (_server != null ? _server + "/" : ""); } }

        internal string DistinguishedName
        {
            get { Bind(); return _dn; }
        }

        /// <summary>Binds as ADSI does on first use: the DC must answer, the credentials must hold, the object must exist.</summary>
        internal DcData Bind()
        {
            if (_deleted) throw DirectoryStore.Error(0x80072030);
            if (_dc == null)
            {
                var dc = DirectoryStore.Resolve(_server, _dn);
                DirectoryStore.CheckCredentials(_user, _pass);
                if (_dn.Length == 0) _dn = dc.DomainDn;
                if (dc.Find(_dn) == null) throw DirectoryStore.Error(0x80072030);
                _dc = dc;
            }
            _dc = DirectoryStore.Fresh(_dc);
            return _dc;
        }

        private void Load(IEnumerable<string> names)
        {
            var dc = Bind();
            var o = dc.Find(_dn);
            if (o == null) throw DirectoryStore.Error(0x80072030);
            // Constructed attributes come in with everything else on the first full load here.
            // ADSI leaves them out of a default load and returns them only after RefreshCache
            // names them.
            foreach (string name in names ?? DirectoryStore.Names(dc, o).Concat(Constructed))
                _properties.Load(name, DirectoryStore.Values(dc, o, name, true).Select(v => DirectoryStore.Typed(name, v, true)));
        }
        #endregion

        public string Path { get { return _path; } }

        public string Name { get { return DirectoryStore.Rdn(DistinguishedName); } }

        public DirectoryEntry Parent
        {
            get { return new DirectoryEntry(PathPrefix + DirectoryStore.ParentDn(DistinguishedName), _user, _pass); }
        }

        public string SchemaClassName
        {
            get
            {
                var classes = Properties["objectClass"];
                return classes.Count > 0 ? (string)classes[classes.Count - 1] : null;
            }
        }

        public PropertyCollection Properties
        {
            get
            {
                if (_properties == null)
                {
                    var properties = new PropertyCollection();
                    _properties = properties;
                    try { Load(null); }
                    catch { _properties = null; throw; }
                }
                return _properties;
            }
        }

        public void RefreshCache(string[] propertyNames)
        {
            if (Properties != null) Load(propertyNames);
        }

        /// <summary>Sets an ADSI (IADsUser) property; only AccountExpirationDate, kept in accountExpires.</summary>
        public void InvokeSet(string propertyName, params object[] args)
        {
            // Any property other than AccountExpirationDate throws NotSupportedException in this
            // stub. The framework passes the name through to the ADSI object's property of that
            // name.
            if (!string.Equals(propertyName, "AccountExpirationDate", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException(propertyName);
            Properties["accountExpires"].Value = new LargeInteger(Convert.ToDateTime(args[0]).ToFileTime());
        }

        public void CommitChanges()
        {
            if (_properties == null || _deleted) return;
            // Pending changes to memberOf, distinguishedName and the constructed attributes are
            // dropped here without an error. Active Directory refuses a write to any of them, so
            // the same commit would throw there.
            var changed = _properties.Changed.Where(p => !Constructed.Contains(p.PropertyName, StringComparer.OrdinalIgnoreCase)
                && !string.Equals(p.PropertyName, "memberOf", StringComparison.OrdinalIgnoreCase)
                && !string.Equals(p.PropertyName, "distinguishedName", StringComparison.OrdinalIgnoreCase)).ToList();
            if (changed.Count == 0) return;
            var dc = Bind();
            string dn = _dn;
            if (dc.Find(dn) == null) throw DirectoryStore.Error(0x80072030);
            DirectoryStore.Write(dc, changed.Select(p => p.PropertyName), d =>
            {
                var o = d.Find(dn);
                if (o == null) return;
                foreach (var p in changed)
                    DirectoryStore.SetValues(o, p.PropertyName, p.Values.Select(DirectoryStore.Raw).ToList());
            });
            foreach (var p in _properties.Changed.ToList()) p.Changed = false;
        }

        /// <summary>Moves the object (and what lies below it) under newParent on every reachable DC of the domain.</summary>
        public void MoveTo(DirectoryEntry newParent)
        {
            var dc = Bind();
            string oldDn = _dn, newDn = DirectoryStore.Rdn(_dn) + "," + newParent.DistinguishedName;
            if (dc.Find(newDn) != null) throw new COMException("The object already exists.", unchecked((int)0x80071392));
            DirectoryStore.Write(dc, null, d => DirectoryStore.Rename(d, oldDn, newDn));
            _dn = DirectoryStore.NormDn(newDn);
            _path = PathPrefix + _dn;
            _properties = null;
        }

        /// <summary>Deletes the object and everything below it, and drops it from the groups it was in.</summary>
        public void DeleteTree()
        {
            var dc = Bind();
            string dn = _dn;
            // The object and its subtree are removed outright from each reachable DC. No tombstone
            // or deleted-objects copy is kept, as Active Directory keeps one.
            DirectoryStore.Write(dc, null, d => DirectoryStore.Rename(d, dn, null));
            _deleted = true;
        }

        /// <summary>
        /// This has nothing to release in this stub. The framework's Dispose releases the
        /// underlying ADSI COM object.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class PropertyCollection
    {
        private readonly Dictionary<string, PropertyValueCollection> _items = new Dictionary<string, PropertyValueCollection>(StringComparer.OrdinalIgnoreCase);

        public PropertyValueCollection this[string propertyName]
        {
            get
            {
                PropertyValueCollection values;
                if (!_items.TryGetValue(propertyName, out values))
                    _items[propertyName] = values = new PropertyValueCollection(propertyName);
                return values;
            }
        }

        public bool Contains(string propertyName)
        {
            PropertyValueCollection values;
            return _items.TryGetValue(propertyName, out values) && values.Count > 0;
        }

        internal void Load(string name, IEnumerable<object> values)
        {
            var collection = this[name];
            collection.Values.Clear();
            collection.Values.AddRange(values);
            collection.Changed = false;
        }

        internal IEnumerable<PropertyValueCollection> Changed
        {
            get { return _items.Values.Where(v => v.Changed); }
        }
    }

    public class PropertyValueCollection : IEnumerable
    {
        internal readonly List<object> Values = new List<object>();
        internal bool Changed;

        internal PropertyValueCollection(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; private set; }

        public int Count { get { return Values.Count; } }

        /// <summary>Null when empty, the value when single, an object[] when several.</summary>
        public object Value
        {
            get { return Values.Count == 0 ? null : Values.Count == 1 ? Values[0] : Values.ToArray(); }
            set
            {
                Values.Clear();
                if (value is object[]) Values.AddRange((object[])value);
                else if (value != null) Values.Add(value);
                Changed = true;
            }
        }

        public object this[int index]
        {
            get { return Values[index]; }
            set { Values[index] = value; Changed = true; }
        }

        public int Add(object value)
        {
            Values.Add(value);
            Changed = true;
            return Values.Count - 1;
        }

        public void Remove(object value)
        {
            int i = Values.FindIndex(v => Same(v, value));
            if (i < 0) return;
            Values.RemoveAt(i);
            Changed = true;
        }

        public bool Contains(object value)
        {
            return Values.Any(v => Same(v, value));
        }

        private static bool Same(object a, object b)
        {
            if (a is string && b is string) return DirectoryStore.DnEq((string)a, (string)b) || string.Equals((string)a, (string)b, StringComparison.OrdinalIgnoreCase);
            return Equals(a, b);
        }

        public IEnumerator GetEnumerator()
        {
            return Values.GetEnumerator();
        }
    }
}
