/*
 * Opens a fresh form and checks its starting tab, intro text and disabled Next button, then that
 * Back on the first tab hides the window.
 */
using System.Windows.Forms;
using CppCLRWinFormsProject;
using Xunit;

public class StartTests
{
    [Fact]
    public void WindowOpensOnTheOpenReportTabAndExitClosesIt()
    {
        MainFrm form = new MainFrm();
        form.Show();
        Assert.Equal("openFileTab", TestFiles.Get<TabControl>(form, "tabControl1").SelectedTab.Name);
        Assert.StartsWith("This 'Farm monitor PASS/FAIL application'", TestFiles.Get<TextBox>(form, "textBox1").Text);
        Assert.False(TestFiles.Get<Button>(form, "nextBtn").Enabled);

        TestFiles.Call(form, "prevBtn_Click");
        Assert.False(form.Visible);
    }
}
