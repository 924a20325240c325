/*
 * Plain record describing one directory container: its name, path, distinguished name and
 * container type.
 */
using System;

namespace TrueLastLogon.ActiveDirectory
{
    public class ADContainer
    {
        public string Name { get; set; }
        public string Path { get; set; }
        public string DistinguishedName { get; set; }
        public ContainerType Type { get; set; }
    }
}
