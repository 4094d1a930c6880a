/*
 * Tests the two command types. ParameterCommand hands the command parameter to both its execute
 * and its can-execute functions, while ActionCommand ignores the parameter and calls a
 * parameterless action and condition.
 */
using Ixsato.UI.WPF;
using Ixsato.UI.WPF.Commands;
using Xunit;

namespace Ixsato.UI.WPF.Tests
{
    // WPF's PresentationFramework does not load under Mono: only the commands are tested, not the
    // windows and controls.
    public class CommandTests
    {
        [Fact]
        public void ParameterCommand_HandsTheParameterToBothFunctions()
        {
            object executed = null;
            // The condition (int)p > 1 rejects 1 and accepts 2.
            var command = new ParameterCommand(p => executed = p, p => (int)p > 1);

            Assert.False(command.CanExecute(1));
            Assert.True(command.CanExecute(2));
            command.Execute(3);
            Assert.Equal(3, executed);
        }

        [Fact]
        public void ActionCommand_RunsItsActionAndAsksItsCondition()
        {
            var runs = 0;
            var allowed = false;
            // The condition is read on each CanExecute call, so flipping allowed changes the
            // answer.
            var command = new ActionCommand(() => runs++, () => allowed);

            Assert.False(command.CanExecute(null));
            allowed = true;
            Assert.True(command.CanExecute(null));
            command.Execute(null);
            Assert.Equal(1, runs);
            // Without a condition the command can always execute.
            Assert.True(new ActionCommand(() => { }).CanExecute(null));
        }
    }
}
