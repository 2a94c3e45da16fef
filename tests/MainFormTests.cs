// The main window driven through its controls, one test per job of its pages; a form shown under Xvfb.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public sealed class MainFormTests
{
    private readonly SettingsStore settings = SettingsStore.GetInstance();

    internal static MainForm Open()
    {
        MainForm form = new MainForm();
        form.Show();
        Application.DoEvents();
        return form;
    }

    internal static T Find<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    internal static void Click(Form form, string name)
    {
        Find<Button>(form, name).PerformClick();
        Application.DoEvents();
    }

    internal static int Page(Form form)
    {
        return Find<TabControl>(form, "Validator").SelectedIndex;
    }

    // Keeps the window working until the condition holds (at most 20 s).
    internal static bool Pump(Func<bool> condition)
    {
        for (int i = 0; i < 1000 && !condition(); i++)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
        return condition();
    }

    // Presses the button of the next message box that opens.
    internal static void Answer(string button)
    {
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is MainForm)).ToList())
            {
                timer.Dispose();
                box.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
            }
        };
        timer.Start();
    }

    // Picks this file in the next file dialog that opens.
    internal static void Choose(string file)
    {
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => !(f is MainForm)).ToList())
            {
                timer.Dispose();
                Func<Control, System.Collections.Generic.IEnumerable<Control>> all = null;
                all = c => c.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(all(child)));
                all(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                ((Button)dialog.AcceptButton).PerformClick();
            }
        };
        timer.Start();
    }

    [Fact]
    public void EveryPageIsReachedAndLeft()
    {
        using (MainForm form = Open())
        {
            Assert.Equal(0, Page(form));
            Click(form, "RecordsButton");
            Assert.Equal(8, Page(form));
            Click(form, "NewButton");
            Assert.Equal(0, Page(form));
            Click(form, "SettingsButton");
            Assert.Equal(9, Page(form));
            Click(form, "SaveSettingsButton");
            Assert.Equal(0, Page(form));
            // A new record opens its kind's page; cancelling asks first and returns to the main page.
            string[] cancelButtons = { "PressureTestCancelButton", "FlowTestCancelButton", "TankCancelButton", "PitCancelButton" };
            for (int kind = 0; kind < 4; kind++)
            {
                Find<ComboBox>(form, "KindSelector").SelectedIndex = kind;
                Click(form, "CreateButton");
                Assert.Equal(1 + kind, Page(form));
                Answer("No");
                Click(form, cancelButtons[kind]);
                Assert.Equal(1 + kind, Page(form));
                Answer("Yes");
                Click(form, cancelButtons[kind]);
                Assert.Equal(0, Page(form));
            }
        }
    }

    [Fact]
    public void SettingsAreCheckedSavedAndKeptAfterARestart()
    {
        string line1 = settings.GetLine1(), phone = settings.GetPhone(), logoFile = settings.GetLogoFile();
        long count = settings.GetPageCount();
        Header header = settings.GetHeaderKind();
        try
        {
            using (MainForm form = Open())
            {
                Click(form, "SettingsButton");
                TextBox phoneBox = Find<TextBox>(form, "PhoneInput"), countBox = Find<TextBox>(form, "PageCountInput");
                Assert.Equal(count.ToString(), countBox.Text);
                Find<TextBox>(form, "Line1Input").Text = "Line one";
                phoneBox.Text = "12a";
                Assert.Equal(Color.Red, phoneBox.ForeColor);
                Click(form, "SaveSettingsButton");
                Assert.Equal(9, Page(form));
                Assert.Equal(line1, settings.GetLine1());
                // The configured space is taken out of the phone number.
                phoneBox.Text = "0301 234";
                Assert.Equal("0301234", phoneBox.Text);
                Assert.Equal(SystemColors.ControlText, phoneBox.ForeColor);
                countBox.Text = "0";
                Assert.Equal(Color.Red, countBox.ForeColor);
                Click(form, "SaveSettingsButton");
                Assert.Equal(9, Page(form));
                countBox.Text = "17";
                // The logo header with no logo stored counts as a change and opens the logo choice.
                Find<ComboBox>(form, "HeaderKindSelector").SelectedIndex = 0;
                Assert.True(Find<PictureBox>(form, "LogoImageBox").Enabled && Find<Button>(form, "BrowseLogoButton").Enabled);
                Find<ComboBox>(form, "HeaderKindSelector").SelectedIndex = 1;
                Assert.False(Find<PictureBox>(form, "LogoImageBox").Enabled || Find<Button>(form, "BrowseLogoButton").Enabled);
                Click(form, "SaveSettingsButton");
                Assert.Equal(0, Page(form));
                // Cancel puts the saved values back.
                Click(form, "SettingsButton");
                Find<TextBox>(form, "Line1Input").Text = "changed";
                Answer("Yes");
                Click(form, "CancelSettingsButton");
                Assert.Equal(0, Page(form));
                Assert.Equal("Line one", Find<TextBox>(form, "Line1Input").Text);
            }
            SettingsStore restarted = new SettingsStore(AppUtilities.AppDirectory + "settings.txt");
            Assert.Equal(new object[] { "Line one", "0301234", 17L }, new object[] { restarted.GetLine1(), restarted.GetPhone(), restarted.GetPageCount() });
            // A logo browsed while one is stored replaces it on saving.
            using (MainForm form = Open())
            {
                foreach (string logo in new[] { "first-logo.png", "second-logo.png" })
                {
                    using (Bitmap image = new Bitmap(60, 20))
                    {
                        image.Save(Path.Combine(Path.GetTempPath(), logo));
                    }
                    Click(form, "SettingsButton");
                    Find<ComboBox>(form, "HeaderKindSelector").SelectedIndex = 0;
                    Choose(Path.Combine(Path.GetTempPath(), logo));
                    Click(form, "BrowseLogoButton");
                    Click(form, "SaveSettingsButton");
                    Assert.Equal(logo, settings.GetLogoFile());
                }
            }
        }
        finally
        {
            foreach (string logo in new[] { "first-logo.png", "second-logo.png" })
            {
                File.Delete(AppUtilities.AppDirectory + logo);
            }
            settings.SetHeaderKind(header);
            settings.SetLogoFile(logoFile);
            settings.SetLine1(line1);
            settings.SetPhone(phone);
            settings.SetPageCount(count);
            settings.Save();
        }
    }

    [Fact]
    public void RecordListWithTheDatabaseClosed()
    {
        using (MainForm form = Open())
        {
            Click(form, "RecordsButton");
            Control list = Find<Control>(form, "ListControl");
            Assert.Empty(list.Controls.OfType<ListView>().Single().Items);
            // Nothing is selected: delete asks nothing and opening does nothing.
            Click(form, "DeleteButton");
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
            Assert.Equal(8, Page(form));
            Assert.Empty(Application.OpenForms.Cast<Form>().Where(f => !(f is MainForm)));
            Click(form, "NewButton");
            Assert.Equal(0, Page(form));
        }
    }

    [Fact]
    public void DetailsPageTurnsFourPrintPagesAndKeepsTheirCaptions()
    {
        using (MainForm form = Open())
        {
            Find<ComboBox>(form, "KindSelector").SelectedIndex = 2;
            Click(form, "CreateButton");
            // A new record reaches its details at the end of a run; here they are shown directly.
            typeof(MainForm).GetMethod("ShowRecordDetails", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
            Find<TabControl>(form, "Validator").SelectedIndex = 7;
            Button previous = Find<Button>(form, "PreviousPageButton"), next = Find<Button>(form, "NextPageButton");
            TextBox caption = Find<TextBox>(form, "PrintPageCaptionInput");
            Assert.False(Find<Button>(form, "ReportButton").Enabled);
            Assert.Equal("1", Find<Label>(form, "PrintPageIndexLabel").Text);
            Assert.False(previous.Enabled);
            caption.Text = "first";
            for (int page = 2; page <= 4; page++)
            {
                next.PerformClick();
                Assert.Equal(page.ToString(), Find<Label>(form, "PrintPageIndexLabel").Text);
                Assert.Equal(string.Empty, caption.Text);
            }
            Assert.False(next.Enabled);
            caption.Text = "fourth";
            for (int page = 3; page >= 1; page--)
            {
                previous.PerformClick();
            }
            Assert.Equal("first", caption.Text);
            Assert.False(previous.Enabled);
            next.PerformClick();
            next.PerformClick();
            next.PerformClick();
            Assert.Equal("fourth", caption.Text);
            // Editing returns to the record's kind page.
            Click(form, "EditButton");
            Assert.Equal(3, Page(form));
        }
    }

    [Fact]
    public void OlderStoredVersionRunsTheUpgradeSteps()
    {
        string version = settings.GetProgramVersion();
        try
        {
            // The last two steps touch no data: the new version is stored.
            settings.SetProgramVersion("1.5.2.0");
            new MainForm().Dispose();
            Assert.Equal(typeof(MainForm).Assembly.GetName().Version.ToString(), settings.GetProgramVersion());
            // The first step's batch fails with the database closed: the version stays for the next start.
            settings.SetProgramVersion("1.0.3.0");
            new MainForm().Dispose();
            Assert.Equal("1.0.3.0", settings.GetProgramVersion());
        }
        finally
        {
            settings.SetProgramVersion(version);
            settings.Save();
        }
    }
}

[CollectionDefinition("Devices")]
public sealed class DeviceCollection : ICollectionFixture<DeviceFixture>
{
}

[Collection("Devices")]
public sealed class MainFormDeviceTests
{
    private readonly DeviceFixture devices;

    public MainFormDeviceTests(DeviceFixture fixture)
    {
        devices = fixture;
        devices.Reset();
    }

    [Fact]
    public void StartShowsTheLivePressureAndTheDevicesStatus()
    {
        using (MainForm form = MainFormTests.Open())
        {
            Assert.Equal(0, MainFormTests.Page(form));
            Label pressure = MainFormTests.Find<Label>(form, "LivePressureLabel");
            Label status = MainFormTests.Find<Label>(form, "PrimaryStatusLabel"), state = MainFormTests.Find<Label>(form, "SecondaryStatusLabel");
            MainFormTests.Pump(() => pressure.Text == "1234");
            Assert.Equal("1234 " + DeviceState.Connected, pressure.Text + " " + state.Text);
            Assert.EndsWith(" 4711", status.Text);
            devices.Write("pressure=2.5");
            MainFormTests.Pump(() => pressure.Text == "2500");
            Assert.Equal("2500", pressure.Text);
            string connected = status.Text;
            devices.Write("transmitter=stopped", "meter=stopped");
            Assert.True(MainFormTests.Pump(() => status.Text != connected && state.Text != DeviceState.Connected.ToString()));
            devices.Write();
            Assert.True(MainFormTests.Pump(() => status.Text == connected && state.Text == DeviceState.Connected.ToString()));
        }
    }
}
