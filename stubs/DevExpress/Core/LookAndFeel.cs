// Stand-in for DevExpress.LookAndFeel: DefaultLookAndFeel and UserLookAndFeel. Skins are only remembered by name.
using System.ComponentModel;

namespace DevExpress.LookAndFeel
{
  public partial class UserLookAndFeel
  {
    public string SkinName { get; set; }
  }

  public partial class DefaultLookAndFeel : Component
  {
    public DefaultLookAndFeel() { }
    public DefaultLookAndFeel(IContainer container) { container?.Add(this); }

    public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
  }
}
