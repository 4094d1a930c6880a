/*
 * User control that only builds its designer layout: an entity grid with add and remove buttons.
 */
using System.Windows.Forms;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    public partial class JobPublishingControl : UserControl
    {
        public JobPublishingControl()
        {
            InitializeComponent();
        }
    }
}
