/*
 * Drives the form by reflection from a written two-sensor, four-sample report to its results
 * table, and checks each figure against hand-worked values. WalkToParameters is the shared setup:
 * it points the private report path at the file and presses Next until the parameters tab shows.
 * The last test calls the native median helper directly.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CppCLRWinFormsProject;
using Xunit;

public unsafe class ResultsTests
{
    /// <summary>
    /// Steps between samples are 2, 2 and 3, which the gradient, smoothness and length figures
    /// below are worked from.
    /// </summary>
    private static readonly double[] Curve = { 0, 2, 4, 7 };

    /// <summary>Sensor 1 is Curve, sensor 2 the same reversed; dt is 1 s, the baseline 2 samples.</summary>
    private static MainFrm WalkToParameters()
    {
        MainFrm form = new MainFrm();
        // Index 3 - t reverses the curve for sensor 2, so its steps are -3, -2 and -2.
        TestFiles.Set(form, "reportFilePath", TestFiles.Report(TestFiles.Folder(), "r.txt", 4, 2, (t, s) => Curve[s == 0 ? t : 3 - t]));
        // Three presses lead from the open-report tab to the parameters tab, as the next test
        // asserts.
        for (int i = 0; i < 3; i++)
        {
            TestFiles.Call(form, "nextBtn_Click");
        }
        return form;
    }

    [Fact]
    public void NextOnTheParametersTabShowsTheFiguresOfEveryCheckedSensor()
    {
        MainFrm form = WalkToParameters();
        TabControl tabs = TestFiles.Get<TabControl>(form, "tabControl1");
        Assert.Equal("calcParamValTab", tabs.SelectedTab.Name);
        Assert.True(TestFiles.Get<TextBox>(form, "reportTimeToStabilizeThresholdBox").Enabled);
        Assert.True(TestFiles.Get<TextBox>(form, "reportTimeToStabilizeStableCntBox").Enabled);

        TestFiles.Call(form, "nextBtn_Click");

        Assert.Equal("resultsTab", tabs.SelectedTab.Name);
        Assert.True(TestFiles.Get<Button>(form, "SaveResultTblBtn").Enabled);
        DataTable shown = (DataTable)TestFiles.Get<DataGridView>(form, "reporResultTbl").DataSource;
        Assert.Equal(2, shown.Rows.Count);
        DataRow row = shown.Rows[0];
        Assert.Equal("Sensor 1", row["Sensor"]);
        Assert.Equal(0d, row["Minimum"]);
        Assert.Equal(7d, row["Maximum"]);
        // Trapezoids of width 1: (0+2)/2 + (2+4)/2 + (4+7)/2 = 9.5.
        Assert.Equal(9.5, (double)row["Trapezoidal area"], 9);
        Assert.Equal(-1d, row["Time to stabilize"]);
        // Baseline {0, 2} deviates by 1, the rest {4, 7} by 1.5.
        Assert.Equal(1.5, (double)row["Ratio of standard deviations"], 9);
        Assert.Equal(3d, row["Maximum gradient"]);
        Assert.Equal(2d, row["Minimum gradient"]);
        // Steps 2, 2, 3 have mean 7/3 and population variance 2/9.
        Assert.Equal(Math.Sqrt(2d / 9), (double)row["Smoothness"], 9);
        Assert.Equal(2 * Math.Sqrt(5) + Math.Sqrt(10), (double)row["Curve length"], 9);
        // Mean 3.25, median 3, deviation sqrt(6.6875).
        Assert.Equal(0.75 / Math.Sqrt(6.6875), (double)row["Skewness"], 9);
        // 44.5 is the trapezoid sum of squared values, 2 + 10 + 32.5; the numerator is each
        // segment's length times its mean height of 1, 3 and 5.5.
        Assert.Equal((4 * Math.Sqrt(5) + 5.5 * Math.Sqrt(10)) / 44.5, (double)row["Surface area to volume ratio"], 9);
        Assert.Equal(-2d, shown.Rows[1]["Maximum gradient"]);
    }

    [Fact]
    public void TimeToStabilizeReadsTheBoxesWithACommaOrAPoint()
    {
        MainFrm form = WalkToParameters();
        TestFiles.Get<TextBox>(form, "reportTimeToStabilizeStableCntBox").Text = "1";
        double[] found = new double[2];
        string[] thresholds = { "1,5", "2.5" };
        for (int i = 0; i < thresholds.Length; i++)
        {
            TestFiles.Get<TextBox>(form, "reportTimeToStabilizeThresholdBox").Text = thresholds[i];
            // The previous Next left the results tab showing, so the parameters tab is selected
            // again before each press.
            TestFiles.Get<TabControl>(form, "tabControl1").SelectedTab = TestFiles.Get<TabPage>(form, "calcParamValTab");
            TestFiles.Call(form, "nextBtn_Click");
            found[i] = (double)TestFiles.Get<DataTable>(form, "SensorReportDT").Rows[0]["Time to stabilize"];
        }
        Assert.Equal(new[] { -1d, 1d }, found);
    }

    [Fact]
    public void MedianTakesTheMiddleOfASortedCopy()
    {
        NativeInteropTypes.DoubleVector odd = new NativeInteropTypes.DoubleVector();
        NativeInteropTypes.DoubleVector even = new NativeInteropTypes.DoubleVector();
        foreach (double value in new double[] { 3, 1, 2 })
        {
            Module1.VectorPushBack(&odd, value);
            Module1.VectorPushBack(&even, value + 1);
        }
        Module1.VectorPushBack(&even, 1);

        // 3, 1, 2 sorts to 1, 2, 3, and 4, 2, 3, 1 sorts to 1, 2, 3, 4, whose middle pair averages
        // 2.5.
        Assert.Equal(2d, Module1.calculateMedian(&odd));
        Assert.Equal(2.5, Module1.calculateMedian(&even));
        // The first element is still 3, so the median left the caller's vector in its order.
        Assert.Equal(3d, *Module1.VectorAt(&odd, 0));
        Module1.VectorFree(&odd);
        Module1.VectorFree(&even);
    }
}
