using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.Interfaces
{
    /// <summary>
    /// A configuration page: the control shown in a tab or dialog, what it configures and its values.
    /// </summary>
    public interface IConfigControl
    {
        Control BaseControl { get; }

        ConfigControlType CfgControlType { get; }

        Image ControlIcon { get; }

        Size ControlSize { get; }

        string DisplayName { get; }

        EntityClassIds EntityClassId { get; }

        string SystemName { get; }

        /// <summary>True when the values are valid; otherwise ResultItems tell why.</summary>
        bool IsValidate { get; }

        List<ResultItem> ResultItems { get; }

        object GetValues();
    }
}
