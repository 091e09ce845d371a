/*
 * Checks folder processing: two valid reports and one broken one give a row per sensor of the
 * valid reports only.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CppCLRWinFormsProject;
using Xunit;

public class BatchTests
{
    [Fact]
    public void AFolderListsARowPerSensorOfEveryReportThatParses()
    {
        string folder = TestFiles.Folder();
        TestFiles.Report(folder, "a.txt", 4, 2, (t, s) => t * (s + 1));
        TestFiles.Report(folder, "b.txt", 5, 3, (t, s) => t + s);
        // The second sample line holds one value instead of two, so this file yields no rows.
        File.WriteAllText(Path.Combine(folder, "broken.txt"), TestFiles.Header + "1 2\n3\n");
        BatchProcessForm form = new BatchProcessForm();

        TestFiles.Call(form, "processFolder", folder);

        DataTable shown = (DataTable)TestFiles.Get<DataGridView>(form, "batchResultTbl").DataSource;
        Assert.Equal("Report", shown.Columns[0].ColumnName);
        Assert.Equal(new[] { "a.txt", "a.txt", "b.txt", "b.txt", "b.txt" }, shown.Rows.Cast<DataRow>().Select(r => (string)r["Report"]));
        // Maxima: a.txt has 4 samples of t*(s+1), giving 3 and 6; b.txt has 5 of t+s, giving 4, 5,
        // 6.
        Assert.Equal(new[] { 3d, 6d, 4d, 5d, 6d }, shown.Rows.Cast<DataRow>().Select(r => (double)r["Maximum"]));
        Assert.True(TestFiles.Get<Button>(form, "saveResultTblBtn").Enabled);
    }
}
