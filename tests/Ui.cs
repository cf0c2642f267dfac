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
    /// events the designer wires, and answers every box or dialog a click opens with its accept
    /// button, or closes it.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// The captions of the boxes and dialogs the last action opened, in order.
        /// </summary>
        public static List<string> Shown = new List<string>();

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

        public static void Fill(Form1 form, params string[] fieldsAndValues)
        {
            for (int i = 0; i < fieldsAndValues.Length; i += 2)
                Field<TextBox>(form, fieldsAndValues[i]).Text = fieldsAndValues[i + 1];
        }

        public static List<string> Click(Form1 form, string button)
        {
            return Boxes(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Field<Button>(form, button), new object[] { EventArgs.Empty }));
        }

        public static List<string> Boxes(Action action)
        {
            List<Form> before = Application.OpenForms.Cast<Form>().ToList();
            Shown = new List<string>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Except(before).ToList())
                {
                    Shown.Add(box.Text);
                    if (box.AcceptButton != null) box.AcceptButton.PerformClick();
                    else box.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
            finally
            {
                timer.Stop();
            }
            return Shown;
        }
    }
}
