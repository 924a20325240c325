/*
 * Holds a directory group's name, path and distinguished name; ToString returns the name, so the
 * group displays as its name.
 */
namespace TrueLastLogon.ActiveDirectory
{
    public class ADGroup
    {
        public string Name { get; set; }
        public string Path { get; set; }
        public string DistinguishedName { get; set; }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
