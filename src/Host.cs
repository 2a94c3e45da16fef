using System.Windows.Forms;

/// <summary>
/// Progress messages of the version upgrade: written to the trace and, once the form is shown,
/// to its status label.
/// </summary>
internal static class Host
{
    // The flag's meaning is not known; every caller passes false.
    internal static void Trace(string message, bool flag)
    {
        System.Diagnostics.Trace.WriteLine(message);
        foreach (Form form in Application.OpenForms)
        {
            foreach (Control label in form.Controls.Find("statusLabel", true))
            {
                label.Text = message;
            }
        }
    }
}
