// Stand-in for the DevExpress WinForms controls that Form1.Designer.cs uses, which can't be had
// here. Each is the plain Windows Forms control it corresponds to, with only the members the
// designer calls.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public XtraTabPage SelectedTabPage
        {
            get { return (XtraTabPage)SelectedTab; }
            set { SelectedTab = value; }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class XtraTabPage : TabPage
    {
    }
}

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Button
    {
    }

    /// <summary>
    /// Sizes itself to its text, so that a label is never cut short.
    /// </summary>
    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
        }
    }

    public class TextEdit : TextBox
    {
        private readonly TextEditProperties _properties = new TextEditProperties();

        public object EditValue
        {
            get { return Text; }
            set { Text = value == null ? string.Empty : value.ToString(); }
        }

        public TextEditProperties Properties
        {
            get { return _properties; }
        }
    }

    public class TextEditProperties : ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }
    }
}
