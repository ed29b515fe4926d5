/*
 * Runs the program's entry point on its own STA thread and closes Form1 from an idle handler once
 * the form is visible. It then checks that main returns 0 after the window closes.
 */
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace formTest.Tests
{
    [Collection("Module1")]
    public class ProgramTests
    {
        [Fact]
        public void MainShowsForm1UntilItIsClosedThenReturnsZero()
        {
            var shown = false;
            var result = -1;
            var thread = new Thread(() =>
            {
                // Idle is registered on this thread before main starts, so it fires once main's
                // message loop is idle with the form open.
                Application.Idle += (sender, arguments) =>
                {
                    var form = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
                    if (form is Form1 && form.Visible)
                    {
                        shown = true;
                        form.Close();
                    }
                };
                result = Module1.main(new string[0]);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // The one-minute limit makes a form that never closes fail the test instead of hanging
            // it.
            Assert.True(thread.Join(60000));
            Assert.True(shown);
            Assert.Equal(0, result);
        }
    }
}
