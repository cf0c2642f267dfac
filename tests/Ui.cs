using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BackupDataOnly;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Drives Form1 as a user would: opens it as Program does, clicks its buttons through the Click
    /// events the designer wires, and closes every box a click opens.
    /// </summary>
    static class Ui
    {
        public static Form1 Open()
        {
            Form1 form = new Form1();
            form.Show();
            return form;
        }

        public static T Field<T>(Form1 form, string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Returns the captions of the boxes the click opened, in order.
        /// </summary>
        public static List<string> Click(Form1 form, string button)
        {
            List<string> captions = new List<string>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                {
                    captions.Add(box.Text);
                    box.Close();
                }
            };
            timer.Start();
            try
            {
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(Field<Button>(form, button), new object[] { EventArgs.Empty });
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
            finally
            {
                timer.Stop();
            }
            return captions;
        }
    }
}
