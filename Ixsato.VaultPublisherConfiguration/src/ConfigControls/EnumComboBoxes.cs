/*
 * Declares two combo boxes that specialise EnumComboBox2 for the StlExportUnits and
 * StlExportFileStructure enums, adding only empty constructors.
 */
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    public class StlExportUnitsEnumComboBox : EnumComboBox2<StlExportUnits>
    {
        public StlExportUnitsEnumComboBox()
        {
        }
    }

    public class StlExportFileStructureComboBox : EnumComboBox2<StlExportFileStructure>
    {
        public StlExportFileStructureComboBox() { }
    }
}
