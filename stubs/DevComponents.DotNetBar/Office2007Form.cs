// Stand-in for the DevComponents.DotNetBar library, which no registry here serves: only the
// main window's base form, a plain Windows Forms form.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
	public class Office2007Form : Form
	{
	}
}
