// Stand-in for System.DirectoryServices.ActiveDirectory (forest, domains, DC location, schema) over
// the LDIF forest: every file is a DC, its rootDSE record names its domain.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace System.DirectoryServices.ActiveDirectory
{
    public enum DirectoryContextType
    {
        Domain = 0,
        Forest = 1,
        DirectoryServer = 2
    }

    public class DirectoryContext
    {
        public DirectoryContext(DirectoryContextType contextType) : this(contextType, null, null, null) { }
        public DirectoryContext(DirectoryContextType contextType, string name) : this(contextType, name, null, null) { }
        public DirectoryContext(DirectoryContextType contextType, string username, string password) : this(contextType, null, username, password) { }

        public DirectoryContext(DirectoryContextType contextType, string name, string username, string password)
        {
            ContextType = contextType;
            Name = name;
            UserName = username;
            Password = password;
        }

        public DirectoryContextType ContextType { get; private set; }
        public string Name { get; private set; }
        public string UserName { get; private set; }
        internal string Password { get; private set; }
    }

    public class Domain : IDisposable
    {
        internal Domain(string name) { Name = name; }

        public string Name { get; private set; }

        /// <summary>The machine counts as joined to the forest's first domain.</summary>
        public static Domain GetComputerDomain()
        {
            string first = DirectoryStore.Domains().FirstOrDefault();
            if (first == null) throw DirectoryStore.Error(0x8007054B);
            return new Domain(first);
        }

        public void Dispose()
        {
        }
    }

    public class DomainCollection : ReadOnlyCollectionBase
    {
        internal DomainCollection(IEnumerable<Domain> domains) { InnerList.AddRange(domains.ToList()); }
        public Domain this[int index] { get { return (Domain)InnerList[index]; } }
    }

    public class Forest : IDisposable
    {
        private Forest() { }

        public string Name { get; private set; }
        public DomainCollection Domains { get; private set; }

        /// <summary>
        /// The context's Name and ContextType are not read, so every call gives the store's one
        /// forest. It is named after the domain with the fewest dot-separated labels; for example,
        /// with c.a.b and a.b it picks a.b. The real GetForest resolves the forest the context
        /// names.
        /// </summary>
        public static Forest GetForest(DirectoryContext context)
        {
            var domains = DirectoryStore.Domains();
            if (domains.Count == 0) throw DirectoryStore.Error(0x8007054B);
            DirectoryStore.CheckCredentials(context.UserName, context.Password);
            return new Forest
            {
                Name = domains.OrderBy(d => d.Split('.').Length).First(),
                Domains = new DomainCollection(domains.Select(d => new Domain(d)))
            };
        }

        public void Dispose()
        {
        }
    }

    public class DomainController : IDisposable
    {
        internal DomainController(string name) { Name = name; }

        /// <summary>The DC's host name (its file's name).</summary>
        public string Name { get; private set; }

        /// <summary>Every DC of the context's domain, reachable or not, in file-name order.</summary>
        public static DomainControllerCollection FindAll(DirectoryContext context)
        {
            DirectoryStore.FirstReachable(context.Name);
            DirectoryStore.CheckCredentials(context.UserName, context.Password);
            return new DomainControllerCollection(DirectoryStore.DcsOf(context.Name).Select(d => new DomainController(d.Host)));
        }

        /// <summary>The domain's first reachable DC.</summary>
        public static DomainController FindOne(DirectoryContext context)
        {
            var dc = DirectoryStore.FirstReachable(context.Name);
            DirectoryStore.CheckCredentials(context.UserName, context.Password);
            return new DomainController(dc.Host);
        }

        public void Dispose()
        {
        }
    }

    public class DomainControllerCollection : ReadOnlyCollectionBase
    {
        internal DomainControllerCollection(IEnumerable<DomainController> dcs) { InnerList.AddRange(dcs.ToList()); }
        public DomainController this[int index] { get { return (DomainController)InnerList[index]; } }
    }

    public class ActiveDirectorySchema : IDisposable
    {
        private DcData _dc;

        public static ActiveDirectorySchema GetSchema(DirectoryContext context)
        {
            var dc = DirectoryStore.Resolve(context.Name, null);
            DirectoryStore.CheckCredentials(context.UserName, context.Password);
            return new ActiveDirectorySchema { _dc = dc };
        }

        /// <summary>The class with the attributes its objects on this DC carry.</summary>
        public ActiveDirectorySchemaClass FindClass(string ldapDisplayName)
        {
            // Property names come from attributes found on this DC's objects that match the class
            // name, so an attribute that no object carries is left out. A class that no object has
            // gives an empty list instead of an exception. The real schema class lists every
            // attribute the schema defines for it.
            var names = _dc.Objects.Where(o => o.IsA(ldapDisplayName)).SelectMany(o => DirectoryStore.Names(_dc, o))
                .Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(n => n, StringComparer.OrdinalIgnoreCase);
            return new ActiveDirectorySchemaClass(names.Select(n => new ActiveDirectorySchemaProperty(n)));
        }

        public void Dispose()
        {
        }
    }

    public class ActiveDirectorySchemaClass
    {
        private readonly List<ActiveDirectorySchemaProperty> _properties;
        internal ActiveDirectorySchemaClass(IEnumerable<ActiveDirectorySchemaProperty> properties) { _properties = properties.ToList(); }

        public ReadOnlyActiveDirectorySchemaPropertyCollection GetAllProperties()
        {
            return new ReadOnlyActiveDirectorySchemaPropertyCollection(_properties);
        }
    }

    public class ActiveDirectorySchemaProperty
    {
        internal ActiveDirectorySchemaProperty(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public class ReadOnlyActiveDirectorySchemaPropertyCollection : ReadOnlyCollectionBase
    {
        internal ReadOnlyActiveDirectorySchemaPropertyCollection(IEnumerable<ActiveDirectorySchemaProperty> properties) { InnerList.AddRange(properties.ToList()); }
        public ActiveDirectorySchemaProperty this[int index] { get { return (ActiveDirectorySchemaProperty)InnerList[index]; } }
    }
}
