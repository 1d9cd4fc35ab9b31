/*
 * Shows a labeled fourteen-row grid with two icon buttons, all built by InitializeComponent.
 */
using System.Windows.Forms;

namespace RaldaRa
{
  public partial class PartQuantityControl : UserControl
  {
    public PartQuantityControl()
    {
      // Creates the grid rows and buttons; their fields are null before this call.
      InitializeComponent();
    }
  }
}
