/*
 * Tests report loading through MainFrm and report_parser_open. Generated report files are opened
 * with Next, and the tests check the labels and the grid, the sensor selection, 0..1 normalization
 * and the files that must parse to null. A last test checks that ExcelWrapper workbooks match the
 * tables the form holds.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using CppCLRWinFormsProject;
using fm_sharp_connector;
using Xunit;

public unsafe class ReportTests
{
    /// <summary>
    /// One Next click parses reportFilePath; the tests then expect NNTrainTab to be selected.
    /// </summary>
    private static MainFrm OpenReport(string path)
    {
        MainFrm form = new MainFrm();
        TestFiles.Set(form, "reportFilePath", path);
        TestFiles.Call(form, "nextBtn_Click");
        return form;
    }

    [Fact]
    public void NextParsesTheReportAndFillsTheReportTab()
    {
        // Four samples of two sensors: sample 3 holds 3.5 and 13.5.
        string path = TestFiles.Report(TestFiles.Folder(), "r.txt", 4, 2, (t, s) => t + 10 * s + 0.5);
        MainFrm form = OpenReport(path);

        Assert.Equal("NNTrainTab", TestFiles.Get<TabControl>(form, "tabControl1").SelectedTab.Name);
        Assert.Equal("28/06/2024 11:41:00", TestFiles.Get<Label>(form, "reportTSLbl").Text);
        Assert.Equal("Test 1", TestFiles.Get<Label>(form, "reportNameLbl").Text);
        string[] phases = { "reportBaseLineValLbl", "reportAbsorbValLbl", "reportPauseValLbl", "reportDesorbValLbl", "reportFlushValLbl", "reportWaitValLbl" };
        // The phases 2+1+1+0+0+0 give the "4 sec" total profile time.
        Assert.Equal(new[] { "2", "1", "1", "0", "0", "0" }, phases.Select(name => TestFiles.Get<Label>(form, name).Text));
        Assert.Equal("4 sec", TestFiles.Get<Label>(form, "reportTotalProfileTimeValLbl").Text);
        // 4 samples over 4 seconds gives 1 point per second; 8 is 4 samples times 2 sensors.
        Assert.Equal("1", TestFiles.Get<Label>(form, "reportDataPointPerSecValLbl").Text);
        Assert.Equal("8", TestFiles.Get<Label>(form, "reportTotalPointsCountValLbl").Text);
        Assert.Equal("2", TestFiles.Get<Label>(form, "reportSensorCountValLbl").Text);
        DataTable shown = (DataTable)TestFiles.Get<DataGridView>(form, "reportSensorValGridView").DataSource;
        Assert.Equal(new[] { "Sensor 1", "Sensor 2" }, shown.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
        Assert.Equal(new object[] { 3.5, 13.5 }, shown.Rows[3].ItemArray);
        Assert.True(TestFiles.Get<Button>(form, "SaveParsedTableBtn").Enabled);
        Assert.True(TestFiles.Get<CheckBox>(form, "reportNormalizeCheckBox").Enabled);
    }

    [Fact]
    public void UncheckedSensorsLeaveTheGridAndCheckedOnesStay()
    {
        string path = TestFiles.Report(TestFiles.Folder(), "r.txt", 4, 3, (t, s) => t + 10 * s);
        MainFrm form = OpenReport(path);
        CheckedListBox sensors = TestFiles.Get<CheckedListBox>(form, "SensorSelectListBox");
        // Every sensor starts checked.
        Assert.Equal(new[] { 0, 1, 2 }, sensors.CheckedIndices.Cast<int>());

        sensors.SetItemChecked(1, false);
        // Going back to the first tab and clicking Next again rebuilds the grid from the checked
        // sensors; column names keep the original numbers, so "Sensor 3" remains.
        TestFiles.Get<TabControl>(form, "tabControl1").SelectedIndex = 0;
        TestFiles.Call(form, "nextBtn_Click");

        Assert.Equal(new[] { 0, 2 }, sensors.CheckedIndices.Cast<int>());
        DataTable shown = (DataTable)TestFiles.Get<DataGridView>(form, "reportSensorValGridView").DataSource;
        Assert.Equal(new[] { "Sensor 1", "Sensor 3" }, shown.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
    }

    [Fact]
    public void NormalizeRescalesEverySensorFromZeroToOne()
    {
        // Sensor 0 runs 10..16 and sensor 1 runs 5..2, while sensor 2 is constant 7.
        string path = TestFiles.Report(TestFiles.Folder(), "r.txt", 4, 3, (t, s) => s == 0 ? 10 + 2 * t : s == 1 ? 5 - t : 7);
        MainFrm form = OpenReport(path);
        TestFiles.Get<CheckBox>(form, "reportNormalizeCheckBox").Checked = true;

        DataTable shown = (DataTable)TestFiles.Get<DataGridView>(form, "reportSensorValGridView").DataSource;
        // (12-10)/(16-10) = 1/3; for sensor 1, (4-2)/3 = 2/3.
        Assert.Equal(new[] { 0d, 1d / 3, 2d / 3, 1d }, shown.Rows.Cast<DataRow>().Select(r => (double)r[0]));
        Assert.Equal(new[] { 1d, 2d / 3, 1d / 3, 0d }, shown.Rows.Cast<DataRow>().Select(r => (double)r[1]));
        // A sensor that never changes becomes 0, not NaN.
        Assert.Equal(new[] { 0d, 0d, 0d, 0d }, shown.Rows.Cast<DataRow>().Select(r => (double)r[2]));
    }

    [Theory]
    [InlineData(null)]
    [InlineData("Name: Test 1\nDate: 28/06/2024 11:41:00\nBaseLine: 2\nAbsorb: 1\nPause: 1\nDesorb: 0\nFlush: 0\n1 2\n")]
    [InlineData("Name: Test 1\nDate: 2024-06-28\nBaseLine: 2\nAbsorb: 1\nPause: 1\nDesorb: 0\nFlush: 0\nWait: 0\n1 2\n")]
    [InlineData(TestFiles.Header + "1 2\n3\n")]
    [InlineData(TestFiles.Header + "1 2\n3 x\n")]
    public void AFileThatGivesNoReportParsesToNull(string text)
    {
        string path = Path.Combine(TestFiles.Folder(), "r.txt");
        if (text != null)
        {
            File.WriteAllText(path, text);
        }
        Assert.True(Module1.report_parser_open(path, false) == null);
    }

    [Fact]
    public void SavedWorkbooksHoldTheTablesShown()
    {
        string folder = TestFiles.Folder();
        MainFrm form = OpenReport(TestFiles.Report(folder, "r.txt", 4, 2, (t, s) => t * t + s));
        // With the fourth tab selected, Next fills the two tables that the loop reads.
        TestFiles.Get<TabControl>(form, "tabControl1").SelectedIndex = 3;
        TestFiles.Call(form, "nextBtn_Click");

        foreach (string table in new[] { "SensorValueDT", "SensorReportDT" })
        {
            DataTable shown = TestFiles.Get<DataTable>(form, table);
            string file = Path.Combine(folder, table + ".xlsx");
            ExcelWrapper.SaveDataTable(shown, file, "Table");
            using (XLWorkbook workbook = new XLWorkbook(file))
            {
                IXLWorksheet sheet = workbook.Worksheet("Table");
                // Sheet row 1 holds the headers, so table row i sits on sheet row i + 2, and the
                // last used row is Rows.Count + 1.
                Assert.Equal(shown.Columns[1].ColumnName, sheet.Cell(1, 2).GetString());
                Assert.Equal(shown.Rows.Count + 1, sheet.LastRowUsed().RowNumber());
                Assert.Equal(shown.Rows[1][1], sheet.Cell(3, 2).GetDouble());
            }
        }
    }
}
