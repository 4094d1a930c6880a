/*
 * Names the licence panels, numbered implicitly from zero in the order declared.
 */
namespace Ixsato.Licence.UI.WPF.Controls
{
    public enum LicencePanelEnum
    {
        /// <summary>
        /// Zero, so it is the enum's default value.
        /// </summary>
        Invalid,
        ConnectionType,
        ConnectionWeb,
        ConnectionStandAlone,
        Deconnection,
        CreateAccount,
        CreateAccountMessage,
        BorrowShareLicence,
        CreateTrialMessage
    }
}
