using System.Windows.Forms;

namespace Ixsato.VaultPublisherConfiguration
{
    /// <summary>
    /// Message boxes of the add-in, captioned with the application name. Where no one can answer (the
    /// Job Processor), messages go to the trace log instead and the default answer is returned.
    /// </summary>
    public static class Messages
    {
        /// <summary>False where no user sees the messages.</summary>
        public static bool Interactive { get; set; } = true;

        public static DialogResult ShowErrorMessageBox(string message, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK) =>
            Show(message, caption, buttons, MessageBoxIcon.Error);

        public static DialogResult ShowWarningMessageBox(string message, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK) =>
            Show(message, caption, buttons, MessageBoxIcon.Warning);

        public static DialogResult ShowInfoMessageBox(string message, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK) =>
            Show(message, caption, buttons, MessageBoxIcon.Information);

        public static DialogResult ShowQuestionMessageBox(string message, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.YesNo) =>
            Show(message, caption, buttons, MessageBoxIcon.Question);

        private static DialogResult Show(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (string.IsNullOrWhiteSpace(caption))
            {
                caption = PublisherConfigurationCore.AppNameStatic;
            }
            if (!Interactive)
            {
                Logger.Trace($"{icon}: {caption}: {message}");
                return DialogResult.None;
            }
            return MessageBox.Show(message, caption, buttons, icon);
        }
    }
}
