// Stand-in for DevExpress.XtraEditors.XtraForm: the skinned form, here a plain WinForms Form.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
  public partial class XtraForm : Form
  {
  }
}
