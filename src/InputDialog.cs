using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

/// <summary>
/// Asks for one number. OK closes only when the text parses in the current culture.
/// </summary>
internal sealed class InputDialog : Form
{
    private readonly TextBox input = new TextBox();

    private double value;

    // The flag's meaning is not known; the caller passes false.
    internal InputDialog(string title, string prompt, string initialText, bool flag)
    {
        Button ok = new Button();
        Button cancel = new Button();
        Label label = new Label();
        this.Text = title;
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.StartPosition = FormStartPosition.CenterParent;
        this.MinimizeBox = false;
        this.MaximizeBox = false;
        this.ClientSize = new Size(300, 104);
        label.Text = prompt;
        label.SetBounds(12, 12, 276, 20);
        this.input.Text = initialText;
        this.input.SetBounds(12, 36, 276, 20);
        ok.Text = "OK";
        ok.SetBounds(132, 70, 75, 23);
        ok.Click += OnOkClick;
        cancel.Text = "Cancel";
        cancel.SetBounds(213, 70, 75, 23);
        cancel.DialogResult = DialogResult.Cancel;
        this.AcceptButton = ok;
        this.CancelButton = cancel;
        this.Controls.AddRange(new Control[] { label, this.input, ok, cancel });
    }

    internal double GetValue()
    {
        return this.value;
    }

    private void OnOkClick(object sender, System.EventArgs e)
    {
        if (double.TryParse(this.input.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out this.value))
        {
            this.DialogResult = DialogResult.OK;
        }
        else
        {
            this.input.SelectAll();
            this.input.Focus();
        }
    }
}
