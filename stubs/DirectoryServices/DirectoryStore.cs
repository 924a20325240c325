// Stand-in for Active Directory itself: a forest kept as one LDIF file per domain controller
// (file name = DC host name) in the folder TLL_DIRECTORY_PATH names, or directory/ beside this assembly.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace System.DirectoryServices
{
    internal sealed class DirObject
    {
        public string Dn;
        public readonly Dictionary<string, List<object>> Attrs = new Dictionary<string, List<object>>(StringComparer.OrdinalIgnoreCase);

        public List<object> Get(string name)
        {
            List<object> v;
            return Attrs.TryGetValue(name, out v) ? v : new List<object>();
        }

        public string First(string name)
        {
            var v = Get(name);
            return v.Count > 0 ? v[0] as string : null;
        }

        public bool IsA(string objectClass)
        {
            return Get("objectClass").Any(c => string.Equals(c as string, objectClass, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>One domain controller: its file, its domain and the objects as it sees them.</summary>
    internal sealed class DcData
    {
        public string Host, FilePath, DomainDn;
        public bool Unreachable;
        public DateTime Stamp;
        public long Length;
        public List<string> Header = new List<string>();
        public DirObject RootDse;
        public List<DirObject> Objects = new List<DirObject>();
        public string DomainName { get { return DirectoryStore.DnsOf(DomainDn); } }

        public DirObject Find(string dn)
        {
            return Objects.FirstOrDefault(o => DirectoryStore.DnEq(o.Dn, dn));
        }
    }

    internal enum Syntax { Str, Int, Large, Bool, Octet, Time }

    internal static class DirectoryStore
    {
        public const string FolderVariable = "TLL_DIRECTORY_PATH";
        private static readonly Dictionary<string, DcData> Cache = new Dictionary<string, DcData>();
        private static readonly Dictionary<string, Syntax> Syntaxes = new Dictionary<string, Syntax>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Kept by each DC on its own; every other attribute replicates across the domain.</summary>
        private static readonly HashSet<string> NonReplicated = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "lastLogon", "lastLogoff", "logonCount", "badPwdCount", "badPasswordTime" };

        static DirectoryStore()
        {
            Add(Syntax.Large, "accountExpires badPasswordTime lastLogoff lastLogon lastLogonTimestamp lockoutTime pwdLastSet maxPwdAge minPwdAge lockoutDuration lockOutObservationWindow forceLogoff creationTime modifiedCount uSNChanged uSNCreated msDS-MaximumPasswordAge msDS-MinimumPasswordAge msDS-LockoutDuration msDS-LockoutObservationWindow");
            Add(Syntax.Int, "userAccountControl logonCount badPwdCount primaryGroupID sAMAccountType instanceType groupType minPwdLength pwdHistoryLength pwdProperties lockoutThreshold msDS-User-Account-Control-Computed msDS-PasswordSettingsPrecedence msDS-MinimumPasswordLength msDS-PasswordHistoryLength msDS-LockoutThreshold countryCode codePage adminCount systemFlags msDS-SupportedEncryptionTypes");
            Add(Syntax.Bool, "msDS-PasswordComplexityEnabled msDS-PasswordReversibleEncryptionEnabled isCriticalSystemObject showInAdvancedViewOnly");
            Add(Syntax.Octet, "objectGUID objectSid nTSecurityDescriptor logonHours thumbnailPhoto jpegPhoto userCertificate sIDHistory");
            Add(Syntax.Time, "whenCreated whenChanged dSCorePropagationData");
        }

        private static void Add(Syntax syntax, string names)
        {
            foreach (string n in names.Split(' ')) Syntaxes[n] = syntax;
        }

        public static Syntax SyntaxOf(string attr)
        {
            Syntax s;
            return Syntaxes.TryGetValue(attr, out s) ? s : Syntax.Str;
        }

        public static string Folder
        {
            get
            {
                string env = Environment.GetEnvironmentVariable(FolderVariable);
                return !string.IsNullOrEmpty(env) ? env : Path.Combine(Path.GetDirectoryName(typeof(DirectoryStore).Assembly.Location), "directory");
            }
        }

        #region Errors
        public static COMException Error(uint hresult)
        {
            string message;
            switch (hresult)
            {
                case 0x8007203A: message = "The server is not operational."; break;
                case 0x8007052E: message = "The user name or password is incorrect."; break;
                case 0x80072030: message = "There is no such object on the server."; break;
                case 0x8007054B: message = "The specified domain either does not exist or could not be contacted."; break;
                default: message = "A directory error occurred."; break;
            }
            return new COMException(message, unchecked((int)hresult));
        }
        #endregion

        #region Forest and DCs
        public static List<DcData> All()
        {
            lock (Cache)
            {
                var result = new List<DcData>();
                if (!Directory.Exists(Folder)) return result;
                foreach (string file in Directory.GetFiles(Folder, "*.ldif").OrderBy(f => Path.GetFileName(f), StringComparer.OrdinalIgnoreCase))
                {
                    var info = new FileInfo(file);
                    DcData dc;
                    if (!Cache.TryGetValue(file, out dc) || dc.Stamp != info.LastWriteTimeUtc || dc.Length != info.Length)
                        Cache[file] = dc = Load(file);
                    result.Add(dc);
                }
                return result;
            }
        }

        public static List<string> Domains()
        {
            return All().Select(d => d.DomainName).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
        }

        public static List<DcData> DcsOf(string domain)
        {
            return All().Where(d => string.Equals(d.DomainName, (domain ?? "").Trim().TrimEnd('.'), StringComparison.OrdinalIgnoreCase)).ToList();
        }

        /// <summary>The DC's data as its file holds it now.</summary>
        public static DcData Fresh(DcData dc)
        {
            return All().FirstOrDefault(d => string.Equals(d.FilePath, dc.FilePath, StringComparison.Ordinal)) ?? dc;
        }

        /// <summary>The domain's first reachable DC (the DC locator's answer).</summary>
        public static DcData FirstReachable(string domain)
        {
            var dcs = DcsOf(domain);
            if (dcs.Count == 0) throw Error(0x8007054B);
            var dc = dcs.FirstOrDefault(d => !d.Unreachable);
            if (dc == null) throw Error(0x8007203A);
            return dc;
        }

        /// <summary>The DC a path names (host name, short host name or domain name), or for a serverless path the first DC of the DN's domain.</summary>
        public static DcData Resolve(string server, string dn)
        {
            DcData dc;
            if (string.IsNullOrEmpty(server))
            {
                // A serverless path goes to the first reachable DC in file-name order. The Windows
                // DC locator instead chooses a DC by site, priority and weight.
                string domain = All().Select(d => d.DomainDn).Where(d => DnEq(d, dn) || IsUnder(dn, d)).OrderByDescending(d => d.Length).FirstOrDefault();
                if (domain == null) throw Error(0x8007054B);
                return FirstReachable(DnsOf(domain));
            }
            server = server.Split(':')[0].Trim();
            var all = All();
            dc = all.FirstOrDefault(d => string.Equals(d.Host, server, StringComparison.OrdinalIgnoreCase));
            if (dc == null)
            {
                var shortMatches = all.Where(d => d.Host.StartsWith(server + ".", StringComparison.OrdinalIgnoreCase)).ToList();
                if (shortMatches.Count == 1) dc = shortMatches[0];
                else if (all.Any(d => string.Equals(d.DomainName, server, StringComparison.OrdinalIgnoreCase))) return FirstReachable(server);
            }
            if (dc == null || dc.Unreachable) throw Error(0x8007203A);
            return dc;
        }

        /// <summary>Null user means the current credentials; otherwise the user must exist in the forest with that userPassword.</summary>
        public static void CheckCredentials(string user, string password)
        {
            // An empty user name passes here without any check. Windows would bind with the
            // caller's logon credentials instead.
            if (string.IsNullOrEmpty(user)) return;
            string prefix = null, name = user;
            int slash = user.IndexOf('\\');
            if (slash >= 0) { prefix = user.Substring(0, slash); name = user.Substring(slash + 1); }
            foreach (string domain in Domains())
            {
                if (prefix != null && !string.Equals(prefix, domain, StringComparison.OrdinalIgnoreCase)
                    && !string.Equals(prefix, domain.Split('.')[0], StringComparison.OrdinalIgnoreCase)) continue;
                var dc = DcsOf(domain).FirstOrDefault(d => !d.Unreachable);
                if (dc == null) continue;
                foreach (var o in dc.Objects.Where(o => o.IsA("user")))
                {
                    string sam = o.First("sAMAccountName");
                    bool match = string.Equals(sam, name, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(o.First("userPrincipalName"), user, StringComparison.OrdinalIgnoreCase)
                        || DnEq(o.Dn, user)
                        || (user.Contains("@") && prefix == null && string.Equals(sam + "@" + domain, user, StringComparison.OrdinalIgnoreCase));
                    if (match)
                    {
                        // Only the plain userPassword value decides the bind here, so a disabled,
                        // locked-out or expired account still binds. Active Directory refuses such
                        // an account.
                        if (o.First("userPassword") == password) return;
                        throw Error(0x8007052E);
                    }
                }
            }
            throw Error(0x8007052E);
        }
        #endregion

        #region Reading values
        /// <summary>Stored values plus the ones the DC works out: distinguishedName, name, memberOf and, when asked, the constructed attributes.</summary>
        public static List<object> Values(DcData dc, DirObject o, string attr, bool constructed)
        {
            if (string.Equals(attr, "distinguishedName", StringComparison.OrdinalIgnoreCase)) return new List<object> { o.Dn };
            if (string.Equals(attr, "userPassword", StringComparison.OrdinalIgnoreCase)) return new List<object>();
            if (string.Equals(attr, "name", StringComparison.OrdinalIgnoreCase) && o.Get("name").Count == 0)
                return new List<object> { RdnValue(o.Dn) };
            if (string.Equals(attr, "memberOf", StringComparison.OrdinalIgnoreCase))
                return dc.Objects.Where(g => g.Get("member").Any(m => DnEq(m as string, o.Dn))).Select(g => (object)g.Dn).ToList();
            if (constructed && o.IsA("user"))
            {
                if (string.Equals(attr, "msDS-ResultantPSO", StringComparison.OrdinalIgnoreCase))
                {
                    var pso = ResultantPso(dc, o);
                    return pso == null ? new List<object>() : new List<object> { pso.Dn };
                }
                if (string.Equals(attr, "msDS-User-Account-Control-Computed", StringComparison.OrdinalIgnoreCase))
                    return new List<object> { ComputedFlags(dc, o).ToString(CultureInfo.InvariantCulture) };
            }
            return new List<object>(o.Get(attr));
        }

        public static IEnumerable<string> Names(DcData dc, DirObject o)
        {
            var names = new List<string>(o.Attrs.Keys.Where(n => !string.Equals(n, "userPassword", StringComparison.OrdinalIgnoreCase)));
            foreach (string n in new[] { "distinguishedName", "name", "memberOf" })
                if (!names.Contains(n, StringComparer.OrdinalIgnoreCase) && Values(dc, o, n, false).Count > 0) names.Add(n);
            return names;
        }

        /// <summary>The value as the Windows library hands it out; through a DirectoryEntry a large integer is a HighPart/LowPart object.</summary>
        public static object Typed(string attr, object raw, bool forEntry)
        {
            var bytes = raw as byte[];
            if (bytes != null) return bytes.Clone();
            string s = (string)raw;
            switch (SyntaxOf(attr))
            {
                case Syntax.Int:
                    int i;
                    return int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? (object)i : s;
                case Syntax.Large:
                    long l = ParseLarge(s);
                    return forEntry ? new LargeInteger(l) : (object)l;
                case Syntax.Bool:
                    return string.Equals(s, "TRUE", StringComparison.OrdinalIgnoreCase);
                case Syntax.Time:
                    return ParseTime(s);
                case Syntax.Octet:
                    return Encoding.UTF8.GetBytes(s);
                default:
                    return s;
            }
        }

        /// <summary>A value written back to the file: numbers in decimal, dates as generalized time, binary as bytes.</summary>
        public static object Raw(object value)
        {
            if (value is byte[]) return ((byte[])value).Clone();
            if (value is bool) return (bool)value ? "TRUE" : "FALSE";
            if (value is DateTime) return ((DateTime)value).ToUniversalTime().ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + ".0Z";
            if (value is Guid) return ((Guid)value).ToByteArray();
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>Sample files may write a time as now, now-30d, now+2h, now-15m (kept as written until changed).</summary>
        private static bool TryNow(string s, out DateTime time)
        {
            time = DateTime.UtcNow;
            s = (s ?? "").Trim();
            if (!s.StartsWith("now", StringComparison.OrdinalIgnoreCase)) return false;
            if (s.Length == 3) return true;
            double n;
            if (!double.TryParse(s.Substring(3, s.Length - 4), NumberStyles.Float, CultureInfo.InvariantCulture, out n)) return false;
            switch (char.ToLowerInvariant(s[s.Length - 1]))
            {
                case 'd': time = time.AddDays(n); return true;
                case 'h': time = time.AddHours(n); return true;
                case 'm': time = time.AddMinutes(n); return true;
            }
            return false;
        }

        public static long ParseLarge(string s)
        {
            DateTime t;
            if (TryNow(s, out t)) return t.ToFileTimeUtc();
            return long.Parse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        public static DateTime ParseTime(string s)
        {
            DateTime t;
            if (TryNow(s, out t)) return t;
            return DateTime.SpecifyKind(DateTime.ParseExact(s.Trim().Substring(0, 14), "yyyyMMddHHmmss", CultureInfo.InvariantCulture), DateTimeKind.Utc);
        }

        private static DirObject ResultantPso(DcData dc, DirObject user)
        {
            var groups = Values(dc, user, "memberOf", false).Cast<string>().ToList();
            // The PSO with the lowest msDS-PasswordSettingsPrecedence wins here, with ties going
            // to file order and a group-linked PSO counting the same as one linked to the user.
            // Active Directory prefers a PSO linked to the user itself and breaks ties by the
            // smallest objectGUID.
            return dc.Objects.Where(p => p.IsA("msDS-PasswordSettings"))
                .Where(p => p.Get("msDS-PSOAppliesTo").Any(t => DnEq(t as string, user.Dn) || groups.Any(g => DnEq(g, t as string))))
                .OrderBy(p => p.Get("msDS-PasswordSettingsPrecedence").Count > 0 ? ParseLarge(p.First("msDS-PasswordSettingsPrecedence")) : long.MaxValue)
                .FirstOrDefault();
        }

        /// <summary>LOCKOUT (0x10) while lockoutTime plus the lockout duration lies ahead, PASSWORD_EXPIRED (0x800000) once pwdLastSet plus the maximum age has passed.</summary>
        private static int ComputedFlags(DcData dc, DirObject user)
        {
            int flags = 0;
            var domain = dc.Find(dc.DomainDn) ?? new DirObject();
            var pso = ResultantPso(dc, user);
            Func<string, string, long> policy = (psoAttr, domainAttr) =>
            {
                string v = pso != null && pso.Get(psoAttr).Count > 0 ? pso.First(psoAttr) : domain.First(domainAttr);
                return v == null ? 0 : ParseLarge(v);
            };
            long now = DateTime.UtcNow.ToFileTimeUtc();
            long lockoutTime = user.Get("lockoutTime").Count > 0 ? ParseLarge(user.First("lockoutTime")) : 0;
            if (lockoutTime > 0)
            {
                long duration = policy("msDS-LockoutDuration", "lockoutDuration");
                if (duration == 0 || duration == long.MinValue || lockoutTime + Math.Abs(duration) > now) flags |= 0x10;
            }
            int uac = user.Get("userAccountControl").Count > 0 ? (int)ParseLarge(user.First("userAccountControl")) : 0;
            long pwdLastSet = user.Get("pwdLastSet").Count > 0 ? ParseLarge(user.First("pwdLastSet")) : 0;
            long maxAge = policy("msDS-MaximumPasswordAge", "maxPwdAge");
            if ((uac & 0x10000) == 0 && pwdLastSet > 0 && maxAge != 0 && maxAge != long.MinValue && pwdLastSet + Math.Abs(maxAge) < now)
                flags |= 0x800000;
            return flags;
        }
        #endregion

        #region Writing
        /// <summary>
        /// Applies a change on the DC and saves its file; unless only non-replicated attributes are
        /// touched, the change is replicated to the other reachable DCs of the domain.
        /// </summary>
        public static void Write(DcData bound, IEnumerable<string> attrs, Action<DcData> change)
        {
            // Replication is immediate and synchronous: each reachable DC of the domain gets the
            // change and has its file saved before Write returns. A DC marked unreachable never
            // receives the change later, unlike Active Directory replication, which lags and then
            // catches up.
            bool replicate = attrs == null || attrs.Any(a => !NonReplicated.Contains(a));
            var targets = DcsOf(bound.DomainName).Where(d => !d.Unreachable && (replicate || string.Equals(d.Host, bound.Host, StringComparison.OrdinalIgnoreCase)));
            foreach (var dc in targets)
            {
                change(dc);
                Save(dc);
            }
        }

        public static void SetValues(DirObject o, string attr, List<object> values)
        {
            string key = o.Attrs.Keys.FirstOrDefault(k => string.Equals(k, attr, StringComparison.OrdinalIgnoreCase)) ?? attr;
            if (values.Count == 0) o.Attrs.Remove(key);
            else o.Attrs[key] = values;
        }

        /// <summary>Rewrites every DN equal to or below oldDn (object names and DN values) to sit below newDn; a null newDn drops them.</summary>
        public static void Rename(DcData dc, string oldDn, string newDn)
        {
            Func<string, string> map = dn =>
            {
                if (DnEq(dn, oldDn)) return newDn;
                if (!IsUnder(dn, oldDn)) return dn;
                return newDn == null ? null : NormDn(dn).Substring(0, NormDn(dn).Length - NormDn(oldDn).Length) + NormDn(newDn);
            };
            if (newDn == null) dc.Objects.RemoveAll(o => DnEq(o.Dn, oldDn) || IsUnder(o.Dn, oldDn));
            foreach (var o in dc.Objects)
            {
                o.Dn = map(o.Dn);
                foreach (string key in o.Attrs.Keys.ToList())
                {
                    var values = o.Attrs[key];
                    // Any string value equal to or below oldDn is rewritten or dropped, whatever
                    // the attribute's syntax, so a description holding such DN text changes too.
                    // Active Directory updates only DN-valued attributes.
                    if (!values.Any(v => v is string && (DnEq((string)v, oldDn) || IsUnder((string)v, oldDn)))) continue;
                    SetValues(o, key, values.Select(v => v is string ? (object)map((string)v) : v).Where(v => v != null).ToList());
                }
            }
        }
        #endregion

        #region DN helpers
        private static int SplitAt(string dn)
        {
            for (int i = 0; i < dn.Length; i++)
            {
                if (dn[i] == '\\') i++;
                else if (dn[i] == ',') return i;
            }
            return -1;
        }

        public static string Rdn(string dn)
        {
            int i = SplitAt(dn);
            return i < 0 ? dn : dn.Substring(0, i);
        }

        public static string RdnValue(string dn)
        {
            string rdn = Rdn(dn);
            return rdn.Substring(rdn.IndexOf('=') + 1).Trim();
        }

        public static string ParentDn(string dn)
        {
            int i = SplitAt(dn);
            return i < 0 ? "" : dn.Substring(i + 1).Trim();
        }

        /// <summary>Drops the blanks around the unescaped commas and equals signs.</summary>
        public static string NormDn(string dn)
        {
            if (dn == null) return null;
            var parts = new List<string>();
            while (dn.Length > 0)
            {
                int i = SplitAt(dn);
                string rdn = i < 0 ? dn : dn.Substring(0, i);
                int eq = rdn.IndexOf('=');
                parts.Add(eq < 0 ? rdn.Trim() : rdn.Substring(0, eq).Trim() + "=" + rdn.Substring(eq + 1).Trim());
                dn = i < 0 ? "" : dn.Substring(i + 1);
            }
            return string.Join(",", parts);
        }

        public static bool DnEq(string a, string b)
        {
            return a != null && b != null && string.Equals(NormDn(a), NormDn(b), StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsUnder(string dn, string baseDn)
        {
            return dn != null && baseDn != null && NormDn(dn).EndsWith("," + NormDn(baseDn), StringComparison.OrdinalIgnoreCase);
        }

        public static string DnsOf(string dn)
        {
            return string.Join(".", (dn ?? "").Split(',').Select(p => p.Trim())
                .Where(p => p.StartsWith("DC=", StringComparison.OrdinalIgnoreCase)).Select(p => p.Substring(3)));
        }
        #endregion

        #region LDIF
        private static DcData Load(string file)
        {
            var info = new FileInfo(file);
            var dc = new DcData { Host = Path.GetFileNameWithoutExtension(file), FilePath = file, Stamp = info.LastWriteTimeUtc, Length = info.Length };
            var lines = new List<string>();
            bool started = false;
            foreach (string line in File.ReadAllLines(file))
            {
                if (line.StartsWith(" ") && lines.Count > 0 && lines[lines.Count - 1].Length > 0) lines[lines.Count - 1] += line.Substring(1);
                else if (line.StartsWith("#")) { if (!started) dc.Header.Add(line); }
                else { lines.Add(line.TrimEnd()); started |= line.Trim().Length > 0; }
            }
            DirObject current = null;
            foreach (string line in lines.Concat(new[] { "" }))
            {
                if (line.Length == 0)
                {
                    if (current != null)
                    {
                        if (current.Dn.Length == 0) dc.RootDse = current;
                        else dc.Objects.Add(current);
                    }
                    current = null;
                    continue;
                }
                int colon = line.IndexOf(':');
                if (colon < 0) continue;
                string name = line.Substring(0, colon).Trim();
                object value;
                if (line.Length > colon + 1 && line[colon + 1] == ':')
                {
                    byte[] bytes = Convert.FromBase64String(line.Substring(colon + 2).Trim());
                    value = SyntaxOf(name) == Syntax.Octet ? (object)bytes : Encoding.UTF8.GetString(bytes);
                }
                else value = line.Substring(colon + 1).TrimStart();
                if (current == null)
                {
                    if (string.Equals(name, "version", StringComparison.OrdinalIgnoreCase)) continue;
                    if (!string.Equals(name, "dn", StringComparison.OrdinalIgnoreCase))
                        throw new InvalidDataException(file + ": a record must start with dn:");
                    current = new DirObject { Dn = NormDn((string)value) };
                    continue;
                }
                List<object> values;
                if (!current.Attrs.TryGetValue(name, out values)) current.Attrs[name] = values = new List<object>();
                values.Add(value);
            }
            var root = dc.RootDse ?? new DirObject();
            dc.DomainDn = NormDn(root.First("defaultNamingContext")
                ?? dc.Objects.Where(o => o.IsA("domainDNS")).Select(o => o.Dn).FirstOrDefault() ?? "");
            dc.Unreachable = string.Equals(root.First("unreachable"), "TRUE", StringComparison.OrdinalIgnoreCase);
            return dc;
        }

        private static void Save(DcData dc)
        {
            var sb = new StringBuilder();
            foreach (string line in dc.Header) sb.Append(line).Append('\n');
            if (dc.Header.Count > 0) sb.Append('\n');
            foreach (var o in (dc.RootDse != null ? new[] { dc.RootDse } : new DirObject[0]).Concat(dc.Objects))
            {
                WriteLine(sb, "dn", o.Dn);
                foreach (var kv in o.Attrs)
                    foreach (object v in kv.Value) WriteLine(sb, kv.Key, v);
                sb.Append('\n');
            }
            File.WriteAllText(dc.FilePath, sb.ToString());
            var info = new FileInfo(dc.FilePath);
            dc.Stamp = info.LastWriteTimeUtc;
            dc.Length = info.Length;
        }

        private static void WriteLine(StringBuilder sb, string name, object value)
        {
            var bytes = value as byte[];
            string s = value as string;
            if (bytes == null && (s.StartsWith(" ") || s.StartsWith(":") || s.StartsWith("<") || s.Any(c => c < 32 || c > 126)))
                bytes = Encoding.UTF8.GetBytes(s);
            if (bytes != null) sb.Append(name).Append(":: ").Append(Convert.ToBase64String(bytes)).Append('\n');
            else sb.Append(name).Append(s.Length > 0 ? ": " : ":").Append(s).Append('\n');
        }
        #endregion
    }

    /// <summary>What ADSI hands out for a large integer read through a DirectoryEntry (IADsLargeInteger).</summary>
    internal sealed class LargeInteger
    {
        private readonly long _value;
        public LargeInteger(long value) { _value = value; }
        public int HighPart { get { return (int)(_value >> 32); } }
        public int LowPart { get { return unchecked((int)_value); } }
        /// <summary>
        /// ToString gives the decimal value here. The real IADsLargeInteger reaches .NET as a COM
        /// object whose ToString shows only its type name, so code that needs the number must
        /// combine HighPart and LowPart.
        /// </summary>
        public override string ToString() { return _value.ToString(CultureInfo.InvariantCulture); }
        internal long Value { get { return _value; } }
    }
}
