using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace LANNOLOR.Solutions.Generic.UI
{
    /// <summary>
    /// Property-grid editor of a Tabular parameter, named by the Editor attribute that XsdToClass
    /// puts on the Tabular properties of the classes it generates. It opens a dialog over the
    /// parameter's Value text, one table row a line with tab-separated columns.
    /// </summary>
    public class TabularTypeEditor : UITypeEditor
    {
        /// <summary>
        /// The grid shows a button that opens the dialog.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Shows the Value text in a dialog and stores the edited text when the dialog is closed
        /// with OK. A read-only parameter is shown but not changed. The Tabular itself is returned,
        /// and anything else passes through untouched.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            Tabular tabular = value as Tabular;
            IWindowsFormsEditorService editorService = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (tabular == null || editorService == null)
                return value;

            using (Form form = new Form())
            {
                TextBox textBox = new TextBox();
                textBox.Multiline = true;
                textBox.AcceptsReturn = true;
                textBox.AcceptsTab = true;
                textBox.WordWrap = false;
                textBox.ScrollBars = ScrollBars.Both;
                textBox.Dock = DockStyle.Fill;
                textBox.ReadOnly = tabular.ReadOnly;
                textBox.Text = tabular.Value;

                Button okButton = new Button();
                okButton.Text = "OK";
                okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
                Button cancelButton = new Button();
                cancelButton.Text = "Cancel";
                cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;

                FlowLayoutPanel buttons = new FlowLayoutPanel();
                buttons.FlowDirection = FlowDirection.RightToLeft;
                buttons.Dock = DockStyle.Bottom;
                buttons.AutoSize = true;
                buttons.Controls.Add(cancelButton);
                buttons.Controls.Add(okButton);

                form.Text = tabular.DisplayName;
                form.StartPosition = FormStartPosition.CenterParent;
                form.CancelButton = cancelButton;
                form.Controls.Add(textBox);
                form.Controls.Add(buttons);

                if (editorService.ShowDialog(form) == System.Windows.Forms.DialogResult.OK && !tabular.ReadOnly)
                    tabular.Value = textBox.Text;
            }
            return tabular;
        }
    }
}
