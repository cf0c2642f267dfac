/*
 * Checks the buttons that need no server: the machine-name buttons on both tabs, and the exit
 * buttons on both tabs.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class Form1Tests
    {
        [Theory]
        [InlineData("btnGetPCName", "txtServerName")]
        [InlineData("btnRestoreLoadMachineName", "txtRestoreServerName")]
        public void MachineNameButtonFillsServerName(string button, string field)
        {
            using (var form = Ui.Open())
            {
                Ui.Click(form, button);
                Assert.Equal(Environment.MachineName, Ui.Field<TextBox>(form, field).Text);
            }
        }

        [Theory]
        [InlineData("btnExit")]
        [InlineData("btnRestoreClose")]
        public void ExitClosesTheWindow(string button)
        {
            // The form is not in a using block, because the button itself is expected to dispose
            // it.
            var form = Ui.Open();
            Ui.Click(form, button);
            Assert.True(form.IsDisposed);
        }
    }
}
