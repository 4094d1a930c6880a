using Ixsato.UI.WPF.Windows;
using Xunit;

namespace Ixsato.UI.WPF.Tests
{
    public class FlatMessageBoxTests
    {
        [Fact]
        public void ShowError_GivesTheTextToTheSinkAndReturnsItsAnswer()
        {
            string shown = null;
            FlatMessageBox.Sink = text => { shown = text; return false; };
            try
            {
                Assert.False(FlatMessageBox.ShowError("Quadri is not running"));
                Assert.Equal("Quadri is not running", shown);
            }
            finally
            {
                FlatMessageBox.Sink = null;
            }
        }
    }
}
