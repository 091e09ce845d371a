/*
 * Tests the neural-network path end to end through MainFrm. TestFiles helpers reach the form's
 * members by name, and those tests train on rising versus falling reports, then score a checked
 * report. Lower-level tests write and read a network, check that ComputeOutput ignores surplus
 * inputs, and check that the remove buttons delete only a selected entry.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CppCLRWinFormsProject;
using Xunit;

public unsafe class NeuralNetworkTests
{
    /// <summary>P reports rise, N reports fall; two sensors, eight samples.</summary>
    private static double Rising(int t, int s)
    {
        // Sensor s at sample t: sensor 0 rises 0..7 over eight samples.
        return t + s;
    }

    private static double Falling(int t, int s)
    {
        // Mirror of Rising: sensor 0 falls from 7 to 0.
        return 7 - t + s;
    }

    /// <summary>
    /// Trains on two rising and two falling reports, then scores checkedReport; returns the three
    /// result labels joined by ", ".
    /// </summary>
    private static string TrainAndPredict(string folder, Func<int, int, double> checkedReport)
    {
        MainFrm form = new MainFrm();
        TestFiles.Get<ListBox>(form, "NNTrainPositiveFileList").Items.Add(TestFiles.Report(folder, "p1.txt", 8, 2, Rising));
        // A +0.5 offset makes the two positive reports differ.
        TestFiles.Get<ListBox>(form, "NNTrainPositiveFileList").Items.Add(TestFiles.Report(folder, "p2.txt", 8, 2, (t, s) => Rising(t, s) + 0.5));
        TestFiles.Get<ListBox>(form, "NNTrainNegativeFileList").Items.Add(TestFiles.Report(folder, "n1.txt", 8, 2, Falling));
        TestFiles.Get<ListBox>(form, "NNTrainNegativeFileList").Items.Add(TestFiles.Report(folder, "n2.txt", 8, 2, (t, s) => Falling(t, s) + 0.5));
        TestFiles.Set(form, "reportFilePath", TestFiles.Report(folder, "check.txt", 8, 2, checkedReport));
        TabControl tabs = TestFiles.Get<TabControl>(form, "tabControl1");

        // Two Next clicks take the form through training; the asserts show it ends on
        // checkReportTab with the progress bar full and hidden.
        TestFiles.Call(form, "nextBtn_Click");
        TestFiles.Call(form, "nextBtn_Click");
        Assert.Equal("checkReportTab", tabs.SelectedTab.Name);
        Assert.True(TestFiles.Get<LinkLabel>(form, "NNTrainSaveDatasetBtn").Enabled);
        Assert.False(TestFiles.Get<ProgressBar>(form, "NNTrainProgressBar").Visible);
        Assert.Equal(100, TestFiles.Get<ProgressBar>(form, "NNTrainProgressBar").Value);

        // Next on the results tab computes the scores read below.
        tabs.SelectedTab = TestFiles.Get<TabPage>(form, "NNResultsTab");
        TestFiles.Call(form, "nextBtn_Click");
        string p = TestFiles.Get<Label>(form, "NNResultPScoreLbl").Text;
        string n = TestFiles.Get<Label>(form, "NNResultNScoreLbl").Text;
        return p + ", " + n + ", " + TestFiles.Get<Label>(form, "NNResultTotalScoreLbl").Text;
    }

    [Fact]
    public void TrainedNetworkPassesAReportLikeThePOnesAndFailsOneLikeTheNOnes()
    {
        string folder = TestFiles.Folder();
        // An offset of +0.25 puts the checked report between the two rising ones, so both P
        // reports score.
        Assert.Equal("P-Score: 2, N-Score: 0, PASS", TrainAndPredict(folder, (t, s) => Rising(t, s) + 0.25));
        Assert.Equal("P-Score: 0, N-Score: 2, FAIL", TrainAndPredict(folder, (t, s) => Falling(t, s) + 0.25));
    }

    [Fact]
    public void AWrittenNetworkReadsBackWithTheSameOutputs()
    {
        string folder = TestFiles.Folder();
        measurements_t* report = Module1.report_parser_open(TestFiles.Report(folder, "p.txt", 8, 2, Rising), false);
        // Eight weights plus a bias per perceptron, one weight per sample of the 8-sample report.
        NeuralNetwork* network = Module1.NeuralNetworkCreate(2, 8);
        Module1.NeuralNetworkTrain(network, report, 1d, 0.01);
        // Two steps with different targets and rates leave nonzero, distinct weights to
        // round-trip.
        Module1.NeuralNetworkTrain(network, report, 0d, 0.03);
        Module1.NeuralNetworkWrite(network, Path.Combine(folder, "nn.txt"));

        NeuralNetwork* read = Module1.NeuralNetworkRead(Path.Combine(folder, "nn.txt"));

        Assert.Equal(2, read->sensorCount);
        for (int i = 0; i < 2; i++)
        {
            // Exact equality relies on the "R" format that NeuralNetworkWrite uses.
            Assert.Equal(Module1.ComputeOutput(&network->perceptrons[i], &report->sensors[i]), Module1.ComputeOutput(&read->perceptrons[i], &report->sensors[i]));
        }
        File.WriteAllText(Path.Combine(folder, "bad.txt"), "0.5 x\n");
        // "x" is not a number, so the read returns null.
        Assert.True(Module1.NeuralNetworkRead(Path.Combine(folder, "bad.txt")) == null);
        Module1.NeuralNetworkFree(network);
        Module1.NeuralNetworkFree(read);
        Module1.report_parser_free(report, true);
    }

    [Fact]
    public void InputsPastThePerceptronsWeightsAreNotRead()
    {
        // One perceptron with one input weight and a bias: weights [1, 0.5].
        NeuralNetwork* network = Module1.NeuralNetworkCreate(1, 1);
        *Module1.VectorAt(&network->perceptrons[0].weights, 0) = 1d;
        *Module1.VectorAt(&network->perceptrons[0].weights, 1) = 0.5;
        NativeInteropTypes.DoubleVector inputs = new NativeInteropTypes.DoubleVector();
        Module1.VectorPushBack(&inputs, 2d);
        Module1.VectorPushBack(&inputs, 100d);

        // 1*2 + 0.5 = 2.5 passed through the logistic function; the second input, 100, has no
        // weight and is ignored.
        Assert.Equal(1d / (1d + Math.Exp(-2.5)), Module1.ComputeOutput(&network->perceptrons[0], &inputs), 12);
        Module1.VectorFree(&inputs);
        Module1.NeuralNetworkFree(network);
    }

    [Fact]
    public void DeleteRemovesOnlyASelectedFile()
    {
        MainFrm form = new MainFrm();
        foreach (string list in new[] { "NNTrainPositiveFileList", "NNTrainNegativeFileList" })
        {
            ListBox files = TestFiles.Get<ListBox>(form, list);
            files.Items.AddRange(new object[] { "a.txt", "b.txt" });
            string handler = list == "NNTrainPositiveFileList" ? "NNTrainRmPositiveReportsBtn_Click" : "NNTrainRmNegativeReportsBtn_Click";

            // With nothing selected, the click keeps both entries.
            TestFiles.Call(form, handler);
            Assert.Equal(2, files.Items.Count);
            files.SelectedIndex = 0;
            TestFiles.Call(form, handler);
            Assert.Equal(new object[] { "b.txt" }, files.Items.Cast<object>());
        }
    }
}
