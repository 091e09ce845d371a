/*
 * Drives a six-tab wizard that takes a device report file from choosing a file, through parsing
 * and per-sensor figures, to a neural-network PASS/FAIL vote. Next calls the step handlers. Each
 * handler acts only when the selected tab index equals its ApplStep value, and then selects the
 * following tab. Native state lives in two pointers: report, the parsed file from
 * report_parser_open, and NN, the network that training builds or a dataset supplies. Each
 * pointer's old value is freed before a new one is stored. The DataTables bound to the two grids
 * are rebuilt per step, and the Save buttons write them to .xlsx files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using System.Runtime.InteropServices;
using fm_sharp_connector;

namespace CppCLRWinFormsProject
{
    using static Module1;

    public partial class MainFrm : Form
    {

        private Button nextBtn;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Button prevBtn;
        private TabControl tabControl1;
        private TabPage openFileTab;
        private TabPage checkReportTab;
        private TabPage calcParamValTab;
        private TabPage resultsTab;
        private TextBox textBox1;
        private Label label1;
        private Label label2;
        private Button openReportBtn;
        private Label reportFileLbl;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Parsed report owned by this form; analyzeReport frees it before parsing again and
        /// FormClosing frees it at exit. Null means nothing has been parsed yet or the last parse
        /// failed.
        /// </summary>
        private unsafe measurements_t* report = null;
        /// <summary>
        /// Network used by printPrediction; NNTrainStep and NNTrainOpenDatasetBtn_LinkClicked free
        /// the previous one before storing a new one. Null until a network is trained or opened.
        /// </summary>
        private unsafe NeuralNetwork* NN = null;
        /// <summary>
        /// Path picked in openReportBtn_Click; the constructor sets it empty, and checkReportStep
        /// treats empty as no file chosen.
        /// </summary>
        private String reportFilePath;
        private Label label3;
        private Label reportTSLbl;
        private Label label4;
        private Label label7;
        private Label reportBaseLineValLbl;
        private Label label6;
        private Label reportNameLbl;
        private Label label5;
        private Label label15;
        private Label reportTotalProfileTimeValLbl;
        private Label label14;
        private Label reportWaitValLbl;
        private Label label12;
        private Label reportFlushValLbl;
        private Label label11;
        private Label reportDesorbValLbl;
        private Label label9;
        private Label reportPauseValLbl;
        private Label label8;
        private Label reportAbsorbValLbl;
        private DataGridView reportSensorValGridView;
        private Label reportSensorCountValLbl;
        private Label label18;
        private Label reportTotalPointsCountValLbl;
        private Label label16;
        private Label reportDataPointPerSecValLbl;
        private Label label10;
        private TextBox reportTimeToStabilizeThresholdBox;
        private Label label13;
        private Label label17;
        private TextBox reportTimeToStabilizeStableCntBox;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel4;
        private Label label20;
        private DataGridView reporResultTbl;
        private Button SaveParsedTableBtn;
        private Button SaveResultTblBtn;
        private CheckBox reportNormalizeCheckBox;
        /// <summary>
        /// Parsed values of the checked sensors, one column per sensor and one row per sample;
        /// analyzeReport replaces it and SaveParsedTableBtn writes it.
        /// </summary>
        private DataTable SensorValueDT;
        private LinkLabel BatchProcessWndShowBtn;
        private TabPage NNTrainTab;
        private ListBox NNTrainPositiveFileList;
        private Label label22;
        private Label label19;
        private Button NNTrainAddNegativeReportsBtn;
        private Button NNTrainAddPositiveReportsBtn;
        private Label label24;
        private ListBox NNTrainNegativeFileList;
        private Label label23;
        private TabPage NNResultsTab;
        private Label label26;
        private Label label25;
        private Label NNResultNScoreLbl;
        private Label NNResultPScoreLbl;
        private Button NNTrainRmPositiveReportsBtn;
        private Button NNTrainRmNegativeReportsBtn;
        private ProgressBar NNTrainProgressBar;
        private Label label27;
        private NumericUpDown NNTrainEpochsCountBox;
        private Label label28;
        private TextBox NNTrainLearningRateBox;
        private LinkLabel NNTrainOpenDatasetBtn;
        private LinkLabel NNTrainSaveDatasetBtn;
        /// <summary>
        /// Item i stands for sensor index i (labelled i + 1), so a checked index is a sensor index.
        /// </summary>
        private CheckedListBox SensorSelectListBox;
        private Label NNResultTotalScoreLbl;
        private Label label29;
        /// <summary>
        /// Vote threshold for printPrediction; its comma default is read through readDecimalBox.
        /// </summary>
        private TextBox NNReportThresholdBox;

        public unsafe MainFrm()
        {
            // If InitializeComponent throws, constructed stays false and the finally block
            // disposes the half-built form before the exception leaves the constructor.
            bool constructed = false;

            try
            {
                InitializeComponent();
                reportFilePath = "";

                SensorValueDT = new DataTable("sensor-values");
                SensorReportDT = new DataTable("report-values");

                constructed = true;
            }
            finally
            {
                if (!constructed) base.Dispose(true);
            }
        }

        /// <summary>
        /// Values equal the tab indexes in the order InitializeComponent adds the tabs (open file
        /// 0, train 1, view report 2, parameters 3, results 4, NN results 5); every step check
        /// compares SelectedIndex against these, so both orders must stay in step.
        /// </summary>
        private enum ApplStep
        {
            SelectFileStep,
            NNTrainStep,
            ReportOpenedStep,
            EnterCalcParamsStep,
            calcShowResults,
            NNShowResultsStep,
        }

        /// <summary>
        /// Calculation results bound to reporResultTbl; calculateResultsStep replaces it and
        /// SaveResultTblBtn writes it.
        /// </summary>
        private DataTable SensorReportDT;

        /// <summary>
        /// With disposing true, the designer container is released first, and the finally block
        /// makes base.Dispose run even if that throws; otherwise only base.Dispose(false) runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Designer layout: a one-column table holds the tab control in a filling row and the
        /// Exit/Next buttons in a 37-pixel row. Next, the Save buttons, the normalize box and the
        /// two parameter boxes start disabled and are enabled as steps complete. The decimal
        /// defaults carry a comma (0,01, 1,0, 0,5), which readDecimalBox accepts; epochs range from
        /// 1 to 10000, default 100.
        /// </summary>
        private void InitializeComponent()
        {
            this.nextBtn = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.prevBtn = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.openFileTab = new System.Windows.Forms.TabPage();
            this.SensorSelectListBox = new System.Windows.Forms.CheckedListBox();
            this.BatchProcessWndShowBtn = new System.Windows.Forms.LinkLabel();
            this.reportFileLbl = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.openReportBtn = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.NNTrainTab = new System.Windows.Forms.TabPage();
            this.NNTrainOpenDatasetBtn = new System.Windows.Forms.LinkLabel();
            this.NNTrainSaveDatasetBtn = new System.Windows.Forms.LinkLabel();
            this.label28 = new System.Windows.Forms.Label();
            this.NNTrainLearningRateBox = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.NNTrainEpochsCountBox = new System.Windows.Forms.NumericUpDown();
            this.NNTrainProgressBar = new System.Windows.Forms.ProgressBar();
            this.NNTrainRmNegativeReportsBtn = new System.Windows.Forms.Button();
            this.NNTrainRmPositiveReportsBtn = new System.Windows.Forms.Button();
            this.NNTrainAddNegativeReportsBtn = new System.Windows.Forms.Button();
            this.NNTrainAddPositiveReportsBtn = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
            this.NNTrainNegativeFileList = new System.Windows.Forms.ListBox();
            this.label23 = new System.Windows.Forms.Label();
            this.NNTrainPositiveFileList = new System.Windows.Forms.ListBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.checkReportTab = new System.Windows.Forms.TabPage();
            this.reportNormalizeCheckBox = new System.Windows.Forms.CheckBox();
            this.SaveParsedTableBtn = new System.Windows.Forms.Button();
            this.reportSensorValGridView = new System.Windows.Forms.DataGridView();
            this.reportSensorCountValLbl = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.reportTotalPointsCountValLbl = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.reportDataPointPerSecValLbl = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.reportTotalProfileTimeValLbl = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.reportWaitValLbl = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.reportFlushValLbl = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.reportDesorbValLbl = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.reportPauseValLbl = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.reportAbsorbValLbl = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.reportBaseLineValLbl = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.reportNameLbl = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.reportTSLbl = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.calcParamValTab = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label13 = new System.Windows.Forms.Label();
            this.reportTimeToStabilizeStableCntBox = new System.Windows.Forms.TextBox();
            this.reportTimeToStabilizeThresholdBox = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.resultsTab = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label20 = new System.Windows.Forms.Label();
            this.reporResultTbl = new System.Windows.Forms.DataGridView();
            this.SaveResultTblBtn = new System.Windows.Forms.Button();
            this.NNResultsTab = new System.Windows.Forms.TabPage();
            this.label29 = new System.Windows.Forms.Label();
            this.NNReportThresholdBox = new System.Windows.Forms.TextBox();
            this.NNResultTotalScoreLbl = new System.Windows.Forms.Label();
            this.NNResultNScoreLbl = new System.Windows.Forms.Label();
            this.NNResultPScoreLbl = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.openFileTab.SuspendLayout();
            this.NNTrainTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NNTrainEpochsCountBox)).BeginInit();
            this.checkReportTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reportSensorValGridView)).BeginInit();
            this.calcParamValTab.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.resultsTab.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reporResultTbl)).BeginInit();
            this.NNResultsTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // nextBtn
            // 
            this.nextBtn.Enabled = false;
            this.nextBtn.Location = new System.Drawing.Point(573, 3);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 0;
            this.nextBtn.Text = "Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tabControl1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(696, 491);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Controls.Add(this.nextBtn, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.prevBtn, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 447);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(690, 31);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // prevBtn
            // 
            this.prevBtn.Dock = System.Windows.Forms.DockStyle.Right;
            this.prevBtn.Location = new System.Drawing.Point(492, 3);
            this.prevBtn.Name = "prevBtn";
            this.prevBtn.Size = new System.Drawing.Size(75, 25);
            this.prevBtn.TabIndex = 1;
            this.prevBtn.Text = "Exit";
            this.prevBtn.UseVisualStyleBackColor = true;
            this.prevBtn.Click += new System.EventHandler(this.prevBtn_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.openFileTab);
            this.tabControl1.Controls.Add(this.NNTrainTab);
            this.tabControl1.Controls.Add(this.checkReportTab);
            this.tabControl1.Controls.Add(this.calcParamValTab);
            this.tabControl1.Controls.Add(this.resultsTab);
            this.tabControl1.Controls.Add(this.NNResultsTab);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(3, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(690, 438);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // openFileTab
            // 
            this.openFileTab.Controls.Add(this.SensorSelectListBox);
            this.openFileTab.Controls.Add(this.BatchProcessWndShowBtn);
            this.openFileTab.Controls.Add(this.reportFileLbl);
            this.openFileTab.Controls.Add(this.label2);
            this.openFileTab.Controls.Add(this.openReportBtn);
            this.openFileTab.Controls.Add(this.textBox1);
            this.openFileTab.Controls.Add(this.label1);
            this.openFileTab.Location = new System.Drawing.Point(4, 22);
            this.openFileTab.Name = "openFileTab";
            this.openFileTab.Padding = new System.Windows.Forms.Padding(3);
            this.openFileTab.Size = new System.Drawing.Size(682, 412);
            this.openFileTab.TabIndex = 0;
            this.openFileTab.Text = "Open report file";
            this.openFileTab.UseVisualStyleBackColor = true;
            // 
            // SensorSelectListBox
            // 
            this.SensorSelectListBox.FormattingEnabled = true;
            this.SensorSelectListBox.Location = new System.Drawing.Point(6, 251);
            this.SensorSelectListBox.MultiColumn = true;
            this.SensorSelectListBox.Name = "SensorSelectListBox";
            this.SensorSelectListBox.Size = new System.Drawing.Size(670, 124);
            this.SensorSelectListBox.TabIndex = 6;
            // 
            // BatchProcessWndShowBtn
            // 
            this.BatchProcessWndShowBtn.AutoSize = true;
            this.BatchProcessWndShowBtn.Location = new System.Drawing.Point(566, 388);
            this.BatchProcessWndShowBtn.Name = "BatchProcessWndShowBtn";
            this.BatchProcessWndShowBtn.Size = new System.Drawing.Size(84, 13);
            this.BatchProcessWndShowBtn.TabIndex = 5;
            this.BatchProcessWndShowBtn.TabStop = true;
            this.BatchProcessWndShowBtn.Text = "Use entire folder";
            this.BatchProcessWndShowBtn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BatchProcessWndShowBtn_LinkClicked);
            // 
            // reportFileLbl
            // 
            this.reportFileLbl.AutoSize = true;
            this.reportFileLbl.Location = new System.Drawing.Point(132, 388);
            this.reportFileLbl.Name = "reportFileLbl";
            this.reportFileLbl.Size = new System.Drawing.Size(0, 13);
            this.reportFileLbl.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(87, 388);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Report: ";
            // 
            // openReportBtn
            // 
            this.openReportBtn.Location = new System.Drawing.Point(6, 383);
            this.openReportBtn.Name = "openReportBtn";
            this.openReportBtn.Size = new System.Drawing.Size(75, 23);
            this.openReportBtn.TabIndex = 2;
            this.openReportBtn.Text = "Open report";
            this.openReportBtn.UseVisualStyleBackColor = true;
            this.openReportBtn.Click += new System.EventHandler(this.openReportBtn_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(6, 31);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.Size = new System.Drawing.Size(670, 214);
            this.textBox1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 25);
            this.label1.TabIndex = 0;
            this.label1.Text = "Open report file";
            // 
            // NNTrainTab
            // 
            this.NNTrainTab.Controls.Add(this.NNTrainOpenDatasetBtn);
            this.NNTrainTab.Controls.Add(this.NNTrainSaveDatasetBtn);
            this.NNTrainTab.Controls.Add(this.label28);
            this.NNTrainTab.Controls.Add(this.NNTrainLearningRateBox);
            this.NNTrainTab.Controls.Add(this.label27);
            this.NNTrainTab.Controls.Add(this.NNTrainEpochsCountBox);
            this.NNTrainTab.Controls.Add(this.NNTrainProgressBar);
            this.NNTrainTab.Controls.Add(this.NNTrainRmNegativeReportsBtn);
            this.NNTrainTab.Controls.Add(this.NNTrainRmPositiveReportsBtn);
            this.NNTrainTab.Controls.Add(this.NNTrainAddNegativeReportsBtn);
            this.NNTrainTab.Controls.Add(this.NNTrainAddPositiveReportsBtn);
            this.NNTrainTab.Controls.Add(this.label24);
            this.NNTrainTab.Controls.Add(this.NNTrainNegativeFileList);
            this.NNTrainTab.Controls.Add(this.label23);
            this.NNTrainTab.Controls.Add(this.NNTrainPositiveFileList);
            this.NNTrainTab.Controls.Add(this.label22);
            this.NNTrainTab.Controls.Add(this.label19);
            this.NNTrainTab.Location = new System.Drawing.Point(4, 22);
            this.NNTrainTab.Name = "NNTrainTab";
            this.NNTrainTab.Padding = new System.Windows.Forms.Padding(3);
            this.NNTrainTab.Size = new System.Drawing.Size(682, 412);
            this.NNTrainTab.TabIndex = 4;
            this.NNTrainTab.Text = "Train neural network";
            this.NNTrainTab.UseVisualStyleBackColor = true;
            // 
            // NNTrainOpenDatasetBtn
            // 
            this.NNTrainOpenDatasetBtn.AutoSize = true;
            this.NNTrainOpenDatasetBtn.Location = new System.Drawing.Point(319, 12);
            this.NNTrainOpenDatasetBtn.Name = "NNTrainOpenDatasetBtn";
            this.NNTrainOpenDatasetBtn.Size = new System.Drawing.Size(81, 13);
            this.NNTrainOpenDatasetBtn.TabIndex = 20;
            this.NNTrainOpenDatasetBtn.TabStop = true;
            this.NNTrainOpenDatasetBtn.Text = "or open dataset";
            this.NNTrainOpenDatasetBtn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.NNTrainOpenDatasetBtn_LinkClicked);
            // 
            // NNTrainSaveDatasetBtn
            // 
            this.NNTrainSaveDatasetBtn.AutoSize = true;
            this.NNTrainSaveDatasetBtn.Enabled = false;
            this.NNTrainSaveDatasetBtn.Location = new System.Drawing.Point(546, 378);
            this.NNTrainSaveDatasetBtn.Name = "NNTrainSaveDatasetBtn";
            this.NNTrainSaveDatasetBtn.Size = new System.Drawing.Size(133, 13);
            this.NNTrainSaveDatasetBtn.TabIndex = 19;
            this.NNTrainSaveDatasetBtn.TabStop = true;
            this.NNTrainSaveDatasetBtn.Text = "Save dataset (NN dataset)";
            this.NNTrainSaveDatasetBtn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.NNTrainSaveDatasetBtn_LinkClicked);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(244, 378);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(72, 13);
            this.label28.TabIndex = 18;
            this.label28.Text = "Learning rate:";
            // 
            // NNTrainLearningRateBox
            // 
            this.NNTrainLearningRateBox.Location = new System.Drawing.Point(322, 375);
            this.NNTrainLearningRateBox.Name = "NNTrainLearningRateBox";
            this.NNTrainLearningRateBox.Size = new System.Drawing.Size(100, 20);
            this.NNTrainLearningRateBox.TabIndex = 17;
            this.NNTrainLearningRateBox.Text = "0,01";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(30, 378);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(46, 13);
            this.label27.TabIndex = 16;
            this.label27.Text = "Epochs:";
            // 
            // NNTrainEpochsCountBox
            // 
            this.NNTrainEpochsCountBox.Location = new System.Drawing.Point(82, 376);
            this.NNTrainEpochsCountBox.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.NNTrainEpochsCountBox.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NNTrainEpochsCountBox.Name = "NNTrainEpochsCountBox";
            this.NNTrainEpochsCountBox.Size = new System.Drawing.Size(120, 20);
            this.NNTrainEpochsCountBox.TabIndex = 15;
            this.NNTrainEpochsCountBox.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // NNTrainProgressBar
            // 
            this.NNTrainProgressBar.Location = new System.Drawing.Point(33, 187);
            this.NNTrainProgressBar.Name = "NNTrainProgressBar";
            this.NNTrainProgressBar.Size = new System.Drawing.Size(602, 23);
            this.NNTrainProgressBar.TabIndex = 14;
            this.NNTrainProgressBar.Visible = false;
            // 
            // NNTrainRmNegativeReportsBtn
            // 
            this.NNTrainRmNegativeReportsBtn.Location = new System.Drawing.Point(435, 347);
            this.NNTrainRmNegativeReportsBtn.Name = "NNTrainRmNegativeReportsBtn";
            this.NNTrainRmNegativeReportsBtn.Size = new System.Drawing.Size(75, 23);
            this.NNTrainRmNegativeReportsBtn.TabIndex = 13;
            this.NNTrainRmNegativeReportsBtn.Text = "Delete N file";
            this.NNTrainRmNegativeReportsBtn.UseVisualStyleBackColor = true;
            this.NNTrainRmNegativeReportsBtn.Click += new System.EventHandler(this.NNTrainRmNegativeReportsBtn_Click);
            // 
            // NNTrainRmPositiveReportsBtn
            // 
            this.NNTrainRmPositiveReportsBtn.Location = new System.Drawing.Point(102, 347);
            this.NNTrainRmPositiveReportsBtn.Name = "NNTrainRmPositiveReportsBtn";
            this.NNTrainRmPositiveReportsBtn.Size = new System.Drawing.Size(75, 23);
            this.NNTrainRmPositiveReportsBtn.TabIndex = 12;
            this.NNTrainRmPositiveReportsBtn.Text = "Delete P file";
            this.NNTrainRmPositiveReportsBtn.UseVisualStyleBackColor = true;
            this.NNTrainRmPositiveReportsBtn.Click += new System.EventHandler(this.NNTrainRmPositiveReportsBtn_Click);
            // 
            // NNTrainAddNegativeReportsBtn
            // 
            this.NNTrainAddNegativeReportsBtn.Location = new System.Drawing.Point(354, 347);
            this.NNTrainAddNegativeReportsBtn.Name = "NNTrainAddNegativeReportsBtn";
            this.NNTrainAddNegativeReportsBtn.Size = new System.Drawing.Size(75, 23);
            this.NNTrainAddNegativeReportsBtn.TabIndex = 11;
            this.NNTrainAddNegativeReportsBtn.Text = "Add N file";
            this.NNTrainAddNegativeReportsBtn.UseVisualStyleBackColor = true;
            this.NNTrainAddNegativeReportsBtn.Click += new System.EventHandler(this.NNTrainAddNegativeReportsBtn_Click);
            // 
            // NNTrainAddPositiveReportsBtn
            // 
            this.NNTrainAddPositiveReportsBtn.Location = new System.Drawing.Point(21, 347);
            this.NNTrainAddPositiveReportsBtn.Name = "NNTrainAddPositiveReportsBtn";
            this.NNTrainAddPositiveReportsBtn.Size = new System.Drawing.Size(75, 23);
            this.NNTrainAddPositiveReportsBtn.TabIndex = 10;
            this.NNTrainAddPositiveReportsBtn.Text = "Add P file";
            this.NNTrainAddPositiveReportsBtn.UseVisualStyleBackColor = true;
            this.NNTrainAddPositiveReportsBtn.Click += new System.EventHandler(this.NNTrainAddPositiveReportsBtn_Click);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(351, 48);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(167, 13);
            this.label24.TabIndex = 9;
            this.label24.Text = "List with files marked Negative (N)";
            // 
            // NNTrainNegativeFileList
            // 
            this.NNTrainNegativeFileList.FormattingEnabled = true;
            this.NNTrainNegativeFileList.Location = new System.Drawing.Point(354, 64);
            this.NNTrainNegativeFileList.Name = "NNTrainNegativeFileList";
            this.NNTrainNegativeFileList.Size = new System.Drawing.Size(322, 277);
            this.NNTrainNegativeFileList.TabIndex = 8;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(18, 48);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(160, 13);
            this.label23.TabIndex = 7;
            this.label23.Text = "List with files marked Positive (P)";
            // 
            // NNTrainPositiveFileList
            // 
            this.NNTrainPositiveFileList.FormattingEnabled = true;
            this.NNTrainPositiveFileList.Location = new System.Drawing.Point(21, 64);
            this.NNTrainPositiveFileList.Name = "NNTrainPositiveFileList";
            this.NNTrainPositiveFileList.Size = new System.Drawing.Size(313, 277);
            this.NNTrainPositiveFileList.TabIndex = 6;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(6, 3);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(305, 25);
            this.label22.TabIndex = 5;
            this.label22.Text = "Training simple neural network";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 3);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(0, 13);
            this.label19.TabIndex = 0;
            // 
            // checkReportTab
            // 
            this.checkReportTab.Controls.Add(this.reportNormalizeCheckBox);
            this.checkReportTab.Controls.Add(this.SaveParsedTableBtn);
            this.checkReportTab.Controls.Add(this.reportSensorValGridView);
            this.checkReportTab.Controls.Add(this.reportSensorCountValLbl);
            this.checkReportTab.Controls.Add(this.label18);
            this.checkReportTab.Controls.Add(this.reportTotalPointsCountValLbl);
            this.checkReportTab.Controls.Add(this.label16);
            this.checkReportTab.Controls.Add(this.reportDataPointPerSecValLbl);
            this.checkReportTab.Controls.Add(this.label15);
            this.checkReportTab.Controls.Add(this.reportTotalProfileTimeValLbl);
            this.checkReportTab.Controls.Add(this.label14);
            this.checkReportTab.Controls.Add(this.reportWaitValLbl);
            this.checkReportTab.Controls.Add(this.label12);
            this.checkReportTab.Controls.Add(this.reportFlushValLbl);
            this.checkReportTab.Controls.Add(this.label11);
            this.checkReportTab.Controls.Add(this.reportDesorbValLbl);
            this.checkReportTab.Controls.Add(this.label9);
            this.checkReportTab.Controls.Add(this.reportPauseValLbl);
            this.checkReportTab.Controls.Add(this.label8);
            this.checkReportTab.Controls.Add(this.reportAbsorbValLbl);
            this.checkReportTab.Controls.Add(this.label7);
            this.checkReportTab.Controls.Add(this.reportBaseLineValLbl);
            this.checkReportTab.Controls.Add(this.label6);
            this.checkReportTab.Controls.Add(this.reportNameLbl);
            this.checkReportTab.Controls.Add(this.label5);
            this.checkReportTab.Controls.Add(this.reportTSLbl);
            this.checkReportTab.Controls.Add(this.label4);
            this.checkReportTab.Controls.Add(this.label3);
            this.checkReportTab.Location = new System.Drawing.Point(4, 22);
            this.checkReportTab.Name = "checkReportTab";
            this.checkReportTab.Padding = new System.Windows.Forms.Padding(3);
            this.checkReportTab.Size = new System.Drawing.Size(682, 412);
            this.checkReportTab.TabIndex = 1;
            this.checkReportTab.Text = "View report results";
            this.checkReportTab.UseVisualStyleBackColor = true;
            // 
            // reportNormalizeCheckBox
            // 
            this.reportNormalizeCheckBox.AutoSize = true;
            this.reportNormalizeCheckBox.Enabled = false;
            this.reportNormalizeCheckBox.Location = new System.Drawing.Point(96, 387);
            this.reportNormalizeCheckBox.Name = "reportNormalizeCheckBox";
            this.reportNormalizeCheckBox.Size = new System.Drawing.Size(140, 17);
            this.reportNormalizeCheckBox.TabIndex = 28;
            this.reportNormalizeCheckBox.Text = "Normalize sensor values";
            this.reportNormalizeCheckBox.UseVisualStyleBackColor = true;
            this.reportNormalizeCheckBox.CheckedChanged += new System.EventHandler(this.reportNormalizeCheckBox_CheckedChanged);
            // 
            // SaveParsedTableBtn
            // 
            this.SaveParsedTableBtn.Enabled = false;
            this.SaveParsedTableBtn.Location = new System.Drawing.Point(9, 383);
            this.SaveParsedTableBtn.Name = "SaveParsedTableBtn";
            this.SaveParsedTableBtn.Size = new System.Drawing.Size(75, 23);
            this.SaveParsedTableBtn.TabIndex = 27;
            this.SaveParsedTableBtn.Text = "Save table";
            this.SaveParsedTableBtn.UseVisualStyleBackColor = true;
            this.SaveParsedTableBtn.Click += new System.EventHandler(this.SaveParsedTableBtn_Click);
            // 
            // reportSensorValGridView
            // 
            this.reportSensorValGridView.AllowUserToAddRows = false;
            this.reportSensorValGridView.AllowUserToDeleteRows = false;
            this.reportSensorValGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.reportSensorValGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.reportSensorValGridView.Location = new System.Drawing.Point(9, 83);
            this.reportSensorValGridView.MultiSelect = false;
            this.reportSensorValGridView.Name = "reportSensorValGridView";
            this.reportSensorValGridView.ReadOnly = true;
            this.reportSensorValGridView.RowHeadersVisible = false;
            this.reportSensorValGridView.Size = new System.Drawing.Size(668, 289);
            this.reportSensorValGridView.TabIndex = 26;
            // 
            // reportSensorCountValLbl
            // 
            this.reportSensorCountValLbl.AutoSize = true;
            this.reportSensorCountValLbl.Location = new System.Drawing.Point(491, 67);
            this.reportSensorCountValLbl.Name = "reportSensorCountValLbl";
            this.reportSensorCountValLbl.Size = new System.Drawing.Size(13, 13);
            this.reportSensorCountValLbl.TabIndex = 25;
            this.reportSensorCountValLbl.Text = "0";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(399, 67);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(78, 13);
            this.label18.TabIndex = 24;
            this.label18.Text = "Sensors count:";
            // 
            // reportTotalPointsCountValLbl
            // 
            this.reportTotalPointsCountValLbl.AutoSize = true;
            this.reportTotalPointsCountValLbl.Location = new System.Drawing.Point(491, 54);
            this.reportTotalPointsCountValLbl.Name = "reportTotalPointsCountValLbl";
            this.reportTotalPointsCountValLbl.Size = new System.Drawing.Size(13, 13);
            this.reportTotalPointsCountValLbl.TabIndex = 23;
            this.reportTotalPointsCountValLbl.Text = "0";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(356, 54);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(121, 13);
            this.label16.TabIndex = 22;
            this.label16.Text = "Total data points stored:";
            // 
            // reportDataPointPerSecValLbl
            // 
            this.reportDataPointPerSecValLbl.AutoSize = true;
            this.reportDataPointPerSecValLbl.Location = new System.Drawing.Point(491, 41);
            this.reportDataPointPerSecValLbl.Name = "reportDataPointPerSecValLbl";
            this.reportDataPointPerSecValLbl.Size = new System.Drawing.Size(13, 13);
            this.reportDataPointPerSecValLbl.TabIndex = 21;
            this.reportDataPointPerSecValLbl.Text = "0";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(319, 41);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(158, 13);
            this.label15.TabIndex = 20;
            this.label15.Text = "Acquired data point per second:";
            // 
            // reportTotalProfileTimeValLbl
            // 
            this.reportTotalProfileTimeValLbl.AutoSize = true;
            this.reportTotalProfileTimeValLbl.Location = new System.Drawing.Point(491, 28);
            this.reportTotalProfileTimeValLbl.Name = "reportTotalProfileTimeValLbl";
            this.reportTotalProfileTimeValLbl.Size = new System.Drawing.Size(33, 13);
            this.reportTotalProfileTimeValLbl.TabIndex = 19;
            this.reportTotalProfileTimeValLbl.Text = "0 sec";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(390, 28);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(87, 13);
            this.label14.TabIndex = 18;
            this.label14.Text = "Total profile time:";
            // 
            // reportWaitValLbl
            // 
            this.reportWaitValLbl.AutoSize = true;
            this.reportWaitValLbl.Location = new System.Drawing.Point(240, 67);
            this.reportWaitValLbl.Name = "reportWaitValLbl";
            this.reportWaitValLbl.Size = new System.Drawing.Size(13, 13);
            this.reportWaitValLbl.TabIndex = 17;
            this.reportWaitValLbl.Text = "0";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(200, 67);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(32, 13);
            this.label12.TabIndex = 16;
            this.label12.Text = "Wait:";
            // 
            // reportFlushValLbl
            // 
            this.reportFlushValLbl.AutoSize = true;
            this.reportFlushValLbl.Location = new System.Drawing.Point(66, 67);
            this.reportFlushValLbl.Name = "reportFlushValLbl";
            this.reportFlushValLbl.Size = new System.Drawing.Size(13, 13);
            this.reportFlushValLbl.TabIndex = 15;
            this.reportFlushValLbl.Text = "0";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(25, 67);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(35, 13);
            this.label11.TabIndex = 14;
            this.label11.Text = "Flush:";
            // 
            // reportDesorbValLbl
            // 
            this.reportDesorbValLbl.AutoSize = true;
            this.reportDesorbValLbl.Location = new System.Drawing.Point(240, 54);
            this.reportDesorbValLbl.Name = "reportDesorbValLbl";
            this.reportDesorbValLbl.Size = new System.Drawing.Size(13, 13);
            this.reportDesorbValLbl.TabIndex = 13;
            this.reportDesorbValLbl.Text = "0";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(188, 54);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(44, 13);
            this.label9.TabIndex = 12;
            this.label9.Text = "Desorb:";
            // 
            // reportPauseValLbl
            // 
            this.reportPauseValLbl.AutoSize = true;
            this.reportPauseValLbl.Location = new System.Drawing.Point(66, 54);
            this.reportPauseValLbl.Name = "reportPauseValLbl";
            this.reportPauseValLbl.Size = new System.Drawing.Size(13, 13);
            this.reportPauseValLbl.TabIndex = 11;
            this.reportPauseValLbl.Text = "0";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(20, 54);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(40, 13);
            this.label8.TabIndex = 10;
            this.label8.Text = "Pause:";
            // 
            // reportAbsorbValLbl
            // 
            this.reportAbsorbValLbl.AutoSize = true;
            this.reportAbsorbValLbl.Location = new System.Drawing.Point(240, 41);
            this.reportAbsorbValLbl.Name = "reportAbsorbValLbl";
            this.reportAbsorbValLbl.Size = new System.Drawing.Size(13, 13);
            this.reportAbsorbValLbl.TabIndex = 9;
            this.reportAbsorbValLbl.Text = "0";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(189, 41);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(43, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "Absorb:";
            // 
            // reportBaseLineValLbl
            // 
            this.reportBaseLineValLbl.AutoSize = true;
            this.reportBaseLineValLbl.Location = new System.Drawing.Point(66, 41);
            this.reportBaseLineValLbl.Name = "reportBaseLineValLbl";
            this.reportBaseLineValLbl.Size = new System.Drawing.Size(13, 13);
            this.reportBaseLineValLbl.TabIndex = 7;
            this.reportBaseLineValLbl.Text = "0";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 41);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(54, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "BaseLine:";
            // 
            // reportNameLbl
            // 
            this.reportNameLbl.AutoSize = true;
            this.reportNameLbl.Location = new System.Drawing.Point(238, 28);
            this.reportNameLbl.Name = "reportNameLbl";
            this.reportNameLbl.Size = new System.Drawing.Size(37, 13);
            this.reportNameLbl.TabIndex = 5;
            this.reportNameLbl.Text = "Test 0";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(194, 28);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(38, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Name:";
            // 
            // reportTSLbl
            // 
            this.reportTSLbl.AutoSize = true;
            this.reportTSLbl.Location = new System.Drawing.Point(66, 28);
            this.reportTSLbl.Name = "reportTSLbl";
            this.reportTSLbl.Size = new System.Drawing.Size(110, 13);
            this.reportTSLbl.TabIndex = 3;
            this.reportTSLbl.Text = "01/01/1970 00:00:00";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(27, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Date:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(3, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(190, 25);
            this.label3.TabIndex = 1;
            this.label3.Text = "View report results";
            // 
            // calcParamValTab
            // 
            this.calcParamValTab.Controls.Add(this.tableLayoutPanel3);
            this.calcParamValTab.Controls.Add(this.label10);
            this.calcParamValTab.Location = new System.Drawing.Point(4, 22);
            this.calcParamValTab.Name = "calcParamValTab";
            this.calcParamValTab.Size = new System.Drawing.Size(682, 412);
            this.calcParamValTab.TabIndex = 2;
            this.calcParamValTab.Text = "Enter a calculation parameters";
            this.calcParamValTab.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 37.54448F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 62.45552F));
            this.tableLayoutPanel3.Controls.Add(this.label13, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.reportTimeToStabilizeStableCntBox, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.reportTimeToStabilizeThresholdBox, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.label17, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 28);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 4;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 63F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(682, 384);
            this.tableLayoutPanel3.TabIndex = 8;
            // 
            // label13
            // 
            this.label13.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(114, 6);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(139, 13);
            this.label13.TabIndex = 3;
            this.label13.Text = "Time to stablize - Threshold:";
            // 
            // reportTimeToStabilizeStableCntBox
            // 
            this.reportTimeToStabilizeStableCntBox.Enabled = false;
            this.reportTimeToStabilizeStableCntBox.Location = new System.Drawing.Point(259, 28);
            this.reportTimeToStabilizeStableCntBox.Name = "reportTimeToStabilizeStableCntBox";
            this.reportTimeToStabilizeStableCntBox.Size = new System.Drawing.Size(185, 20);
            this.reportTimeToStabilizeStableCntBox.TabIndex = 6;
            this.reportTimeToStabilizeStableCntBox.Text = "5";
            // 
            // reportTimeToStabilizeThresholdBox
            // 
            this.reportTimeToStabilizeThresholdBox.Enabled = false;
            this.reportTimeToStabilizeThresholdBox.Location = new System.Drawing.Point(259, 3);
            this.reportTimeToStabilizeThresholdBox.Name = "reportTimeToStabilizeThresholdBox";
            this.reportTimeToStabilizeThresholdBox.Size = new System.Drawing.Size(185, 20);
            this.reportTimeToStabilizeThresholdBox.TabIndex = 4;
            this.reportTimeToStabilizeThresholdBox.Text = "1,0";
            // 
            // label17
            // 
            this.label17.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(57, 31);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(196, 13);
            this.label17.TabIndex = 5;
            this.label17.Text = "Time to stabilize - Minimum stable count:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(5, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(268, 25);
            this.label10.TabIndex = 2;
            this.label10.Text = "Enter a comparable values";
            // 
            // resultsTab
            // 
            this.resultsTab.Controls.Add(this.tableLayoutPanel4);
            this.resultsTab.Location = new System.Drawing.Point(4, 22);
            this.resultsTab.Name = "resultsTab";
            this.resultsTab.Size = new System.Drawing.Size(682, 412);
            this.resultsTab.TabIndex = 3;
            this.resultsTab.Text = "Results";
            this.resultsTab.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.label20, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.reporResultTbl, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.SaveResultTblBtn, 0, 2);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 3;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.666667F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 90.33334F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(682, 412);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(3, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(189, 25);
            this.label20.TabIndex = 4;
            this.label20.Text = "Calculation results";
            // 
            // reporResultTbl
            // 
            this.reporResultTbl.AllowUserToAddRows = false;
            this.reporResultTbl.AllowUserToDeleteRows = false;
            this.reporResultTbl.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.reporResultTbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reporResultTbl.Location = new System.Drawing.Point(3, 39);
            this.reporResultTbl.Name = "reporResultTbl";
            this.reporResultTbl.ReadOnly = true;
            this.reporResultTbl.Size = new System.Drawing.Size(676, 334);
            this.reporResultTbl.TabIndex = 5;
            // 
            // SaveResultTblBtn
            // 
            this.SaveResultTblBtn.Enabled = false;
            this.SaveResultTblBtn.Location = new System.Drawing.Point(3, 379);
            this.SaveResultTblBtn.Name = "SaveResultTblBtn";
            this.SaveResultTblBtn.Size = new System.Drawing.Size(75, 23);
            this.SaveResultTblBtn.TabIndex = 6;
            this.SaveResultTblBtn.Text = "Save to file";
            this.SaveResultTblBtn.UseVisualStyleBackColor = true;
            this.SaveResultTblBtn.Click += new System.EventHandler(this.SaveResultTblBtn_Click);
            // 
            // NNResultsTab
            // 
            this.NNResultsTab.Controls.Add(this.label29);
            this.NNResultsTab.Controls.Add(this.NNReportThresholdBox);
            this.NNResultsTab.Controls.Add(this.NNResultTotalScoreLbl);
            this.NNResultsTab.Controls.Add(this.NNResultNScoreLbl);
            this.NNResultsTab.Controls.Add(this.NNResultPScoreLbl);
            this.NNResultsTab.Controls.Add(this.label26);
            this.NNResultsTab.Controls.Add(this.label25);
            this.NNResultsTab.Location = new System.Drawing.Point(4, 22);
            this.NNResultsTab.Name = "NNResultsTab";
            this.NNResultsTab.Padding = new System.Windows.Forms.Padding(3);
            this.NNResultsTab.Size = new System.Drawing.Size(682, 412);
            this.NNResultsTab.TabIndex = 5;
            this.NNResultsTab.Text = "Neural network results";
            this.NNResultsTab.UseVisualStyleBackColor = true;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(8, 104);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(57, 13);
            this.label29.TabIndex = 9;
            this.label29.Text = "Threshold:";
            // 
            // NNReportThresholdBox
            // 
            this.NNReportThresholdBox.Location = new System.Drawing.Point(71, 101);
            this.NNReportThresholdBox.Name = "NNReportThresholdBox";
            this.NNReportThresholdBox.Size = new System.Drawing.Size(95, 20);
            this.NNReportThresholdBox.TabIndex = 8;
            this.NNReportThresholdBox.Text = "0,5";
            // 
            // NNResultTotalScoreLbl
            // 
            this.NNResultTotalScoreLbl.AutoSize = true;
            this.NNResultTotalScoreLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NNResultTotalScoreLbl.ForeColor = System.Drawing.Color.Red;
            this.NNResultTotalScoreLbl.Location = new System.Drawing.Point(5, 134);
            this.NNResultTotalScoreLbl.Name = "NNResultTotalScoreLbl";
            this.NNResultTotalScoreLbl.Size = new System.Drawing.Size(0, 33);
            this.NNResultTotalScoreLbl.TabIndex = 7;
            // 
            // NNResultNScoreLbl
            // 
            this.NNResultNScoreLbl.AutoSize = true;
            this.NNResultNScoreLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NNResultNScoreLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.NNResultNScoreLbl.Location = new System.Drawing.Point(261, 66);
            this.NNResultNScoreLbl.Name = "NNResultNScoreLbl";
            this.NNResultNScoreLbl.Size = new System.Drawing.Size(96, 25);
            this.NNResultNScoreLbl.TabIndex = 6;
            this.NNResultNScoreLbl.Text = "N-Score:";
            // 
            // NNResultPScoreLbl
            // 
            this.NNResultPScoreLbl.AutoSize = true;
            this.NNResultPScoreLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NNResultPScoreLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.NNResultPScoreLbl.Location = new System.Drawing.Point(10, 66);
            this.NNResultPScoreLbl.Name = "NNResultPScoreLbl";
            this.NNResultPScoreLbl.Size = new System.Drawing.Size(95, 25);
            this.NNResultPScoreLbl.TabIndex = 5;
            this.NNResultPScoreLbl.Text = "P-Score:";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(8, 41);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(97, 13);
            this.label26.TabIndex = 3;
            this.label26.Text = "Analysis per sensor";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(6, 3);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(311, 25);
            this.label25.TabIndex = 1;
            this.label25.Text = "Neural network analysis results";
            // 
            // MainFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(696, 491);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainFrm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Farm monitor PASS/FAIL user interface";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFrm_FormClosing);
            this.Load += new System.EventHandler(this.MainFrm_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.openFileTab.ResumeLayout(false);
            this.openFileTab.PerformLayout();
            this.NNTrainTab.ResumeLayout(false);
            this.NNTrainTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NNTrainEpochsCountBox)).EndInit();
            this.checkReportTab.ResumeLayout(false);
            this.checkReportTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reportSensorValGridView)).EndInit();
            this.calcParamValTab.ResumeLayout(false);
            this.calcParamValTab.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.resultsTab.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reporResultTbl)).EndInit();
            this.NNResultsTab.ResumeLayout(false);
            this.NNResultsTab.PerformLayout();
            this.ResumeLayout(false);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Steps are tried from the last tab back to the first. A step that selects the next
            // tab lands on an index whose check has already run in this click, so each click
            // advances at most one step. From the results tab, the click only selects the NN
            // results tab; the prediction is computed on the next click there.
            NNResultsStep();
            if (tabControl1.SelectedIndex == (int)ApplStep.calcShowResults)
            {
                tabControl1.SelectedTab = NNResultsTab;
            }

            // calculateResultsStep is checked before enterCalculationParamsStep, so enabling the
            // parameter boxes and computing with them take two separate clicks.
            calculateResultsStep();
            enterCalculationParamsStep();
            NNTrainStep();
            checkReportStep();
        }

        private void prevBtn_Click(object sender, EventArgs e)
        {
            // The left button, labelled Exit, ends the application rather than stepping back.
            Application.Exit();
        }

        private void MainFrm_Load(object sender, EventArgs e)
        {
            // Fixed introduction shown in the read-only box on the first tab.
            textBox1.Text = "This 'Farm monitor PASS/FAIL application' has been created due to lack of real hardware, and should provide 'proof-of-concept' and test real C / C++ code which will be moved after to the real device.\r\n\r\nWith application could be analyzed a report file from the device(like: 'Test-report-2806241141.txt').In the first step, the application will be trying to open and parse it and do next calculations per sensor : \r\n\r\n* Finding minimum and maximum values in sensors values \r\n* Calculating 'Enclosed trapezoidal area' \r\n* Calculating 'Time to stabilize' \r\n* Calculating 'Ratio of standard deviations' \r\n* Calculating 'Maximum and minimum gradients'\r\n* Calculating 'Smoothness'\r\n* Calculating 'Curve length'\r\n* Calculating 'Skewness of curve'\r\n* Calculating 'Surface area to volume ratio (about revolution)'\r\n\r\nThe next values will be compared with some relative values, which are next gives an answer, was tested measurement pass or fail\r\n";
        }

        private unsafe void MainFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (report != null)
            {
                // Releases the native report when the window closes; with no report parsed there
                // is nothing to free.
                report_parser_free(report, true);
            }
        }

        private void SaveResultTblBtn_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog SaveFileDlg = new SaveFileDialog()
            {
                Filter = "Excel 2007 sheet (*.xlsx)|*.xlsx"
            })
            {
                if (SaveFileDlg.ShowDialog() == DialogResult.OK)
                {
                    // This saves the calculation results table, not the parsed sensor values table
                    // that SaveParsedTableBtn_Click writes.
                    ExcelWrapper.SaveDataTable(SensorReportDT, SaveFileDlg.FileName, "Table");
                }
            }
        }

        private void SaveParsedTableBtn_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog SaveFileDlg = new SaveFileDialog()
            {
                Filter = "Excel 2007 sheet (*.xlsx)|*.xlsx"
            })
            {
                if (SaveFileDlg.ShowDialog() == DialogResult.OK)
                {
                    // Writes the parsed values, holding only the columns of sensors that were
                    // checked at the last parse.
                    ExcelWrapper.SaveDataTable(SensorValueDT, SaveFileDlg.FileName, "Table");
                }
            }
        }

        private void reportNormalizeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling reparses the file with the new normalize flag, refreshing the report tab;
            // the results table is rebuilt only when the parameters step runs again.
            analyzeReport();
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Next is enabled after a change to any tab but the NN results one; this handler never
            // disables it.
            if(tabControl1.SelectedTab != NNResultsTab)
            {
                this.nextBtn.Enabled = true;
            }
        }

        private void BatchProcessWndShowBtn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (BatchProcessForm form = new BatchProcessForm())
            {
                // Modal: the main window waits until the batch window is closed.
                form.ShowDialog();
            }
        }

        private void NNTrainAddPositiveReportsBtn_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog m_OpenFileDialog = new OpenFileDialog()
            {
                Filter = "Text report (*.txt)|*.txt|Any file (*.*)|*.*",
                Multiselect = true
            })
            {
                if (m_OpenFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Each chosen path is appended, duplicates included; NNTrainStep reads the
                    // training files from these lists.
                    for (int i = 0; i < m_OpenFileDialog.FileNames.Length; i++)
                    {
                        NNTrainPositiveFileList.Items.Add(m_OpenFileDialog.FileNames[i]);
                    }
                }
            }
        }

        private void NNTrainAddNegativeReportsBtn_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog m_OpenFileDialog = new OpenFileDialog()
            {
                Filter = "Text report (*.txt)|*.txt|Any file (*.*)|*.*",
                Multiselect = true
            })
            {
                if (m_OpenFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Files added here train with target 0, against 1 for the positive list.
                    for (int i = 0; i < m_OpenFileDialog.FileNames.Length; i++)
                    {
                        NNTrainNegativeFileList.Items.Add(m_OpenFileDialog.FileNames[i]);
                    }
                }
            }
        }

        private void NNTrainRmPositiveReportsBtn_Click(object sender, EventArgs e)
        {
            if(NNTrainPositiveFileList.Items.Count > 0)
            {
                // SelectedIndex is -1 when nothing is selected, so this check keeps RemoveAt from
                // throwing.
                if(NNTrainPositiveFileList.SelectedIndex >= 0)
                {
                    NNTrainPositiveFileList.Items.RemoveAt(NNTrainPositiveFileList.SelectedIndex);
                }
            }
        }

        private void NNTrainRmNegativeReportsBtn_Click(object sender, EventArgs e)
        {
            if(NNTrainNegativeFileList.Items.Count > 0)
            {
                if(NNTrainNegativeFileList.SelectedIndex >= 0)
                {
                    NNTrainNegativeFileList.Items.RemoveAt(NNTrainNegativeFileList.SelectedIndex);
                }
            }
        }

        private void checkReportStep()
        {
            // Parsing waits until Next is pressed on the first tab. The next tab is training, not
            // the report view; the report tab is reached afterwards through NNTrainStep.
            if (tabControl1.SelectedIndex == (int)ApplStep.SelectFileStep && !String.IsNullOrEmpty(reportFilePath))
            {
                analyzeReport();
                tabControl1.SelectedTab = NNTrainTab;
            }
        }

        private unsafe void enterCalculationParamsStep()
        {
            if (tabControl1.SelectedIndex == (int)ApplStep.ReportOpenedStep && report != null)
            {
                tabControl1.SelectedTab = calcParamValTab;
                // The parameter boxes start disabled and are enabled only once a parsed report
                // reaches this step.
                reportTimeToStabilizeThresholdBox.Enabled = true;
                reportTimeToStabilizeStableCntBox.Enabled = true;
            }
        }

        private unsafe void NNResultsStep()
        {
            // Needs both a network and a parsed report, because printPrediction dereferences both.
            if (tabControl1.SelectedIndex == (int)ApplStep.NNShowResultsStep && NN != null && report != null)
            {
                printPrediction();
            }
        }

        private void openReportBtn_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog m_OpenFileDialog = new OpenFileDialog()
            {
                Filter = "Text report (*.txt)|*.txt|Any file (*.*)|*.*"
            })
            {
                if (m_OpenFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Only the path is stored; the file is parsed when Next is pressed on this
                    // tab.
                    reportFilePath = m_OpenFileDialog.FileName;
                    reportFileLbl.Text = reportFilePath;
                    nextBtn.Enabled = true;
                }
            }
        }

        /// <summary>
        /// The sensors checked in SensorSelectListBox, by index; every per-sensor view covers these.
        /// </summary>
        private List<int> checkedSensors()
        {
            // Example: with Sensor 1 and Sensor 3 checked, this returns [0, 2].
            return SensorSelectListBox.CheckedIndices.Cast<int>().ToList();
        }

        /// <summary>
        /// The boxes' defaults carry a decimal comma, so a comma and a point both mark the decimals,
        /// whatever the machine's culture.
        /// </summary>
        private static double readDecimalBox(TextBox box)
        {
            // Example: "0,01" becomes "0.01" and parses to 0.01. Text with both grouping and
            // decimal marks, such as 1,000.5, turns into 1.000.5 and throws FormatException.
            return double.Parse(box.Text.Replace(',', '.'), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Parses reportFilePath again, freeing the previous report, and fills the report tab. The
        /// sensor list is refilled, all checked, only when the sensor count changes, so the user's
        /// checks stay; the values grid shows the checked sensors.
        /// </summary>
        private unsafe void analyzeReport()
        {
            if (report != null)
            {
                report_parser_free(report, true);
                report = null;
            }
            // The parser applies normalization; changing the checkbox calls this method again to
            // reparse.
            report = report_parser_open(reportFilePath, reportNormalizeCheckBox.Checked);
            // On failure report stays null, so the step handlers that require a report do nothing.
            if (report == null)
            {
                MessageBox.Show("The report could not be read: " + reportFilePath, Text);
                return;
            }

            // timestamp counts seconds from the Unix epoch built here; for example, 3600 shows one
            // hour past it.
            reportTSLbl.Text = new DateTime(1970, 1, 1).AddSeconds(report->timestamp).ToString(ReportDateFormat, CultureInfo.InvariantCulture);
            // name.data is read as a null-terminated ANSI string.
            reportNameLbl.Text = Marshal.PtrToStringAnsi(new IntPtr(report->name.data));
            reportBaseLineValLbl.Text = report->baseline.ToString();
            reportAbsorbValLbl.Text = report->absorb.ToString();
            reportPauseValLbl.Text = report->pause.ToString();
            reportDesorbValLbl.Text = report->desorb.ToString();
            reportFlushValLbl.Text = report->flush.ToString();
            reportWaitValLbl.Text = report->wait.ToString();
            reportTotalProfileTimeValLbl.Text = report_total_profile_time(report) + " sec";
            reportDataPointPerSecValLbl.Text = report_data_points_per_second(report).ToString();
            // The sensor count is cast to match the ulong sample count; for example, 600 samples ×
            // 8 sensors shows 4800.
            reportTotalPointsCountValLbl.Text = (report_sample_count(report) * (ulong)report->sensorCount).ToString();
            reportSensorCountValLbl.Text = report->sensorCount.ToString();

            // Only the count is compared, so a new file with the same number of sensors keeps the
            // previous checks.
            if (SensorSelectListBox.Items.Count != report->sensorCount)
            {
                SensorSelectListBox.Items.Clear();
                for (int i = 0; i < report->sensorCount; i++)
                {
                    SensorSelectListBox.Items.Add("Sensor " + (i + 1), true);
                }
            }
            List<int> sensors = checkedSensors();
            // A new table rather than a cleared one, so the grid rebinds to the new column set.
            SensorValueDT = new DataTable("sensor-values");
            foreach (int i in sensors)
            {
                SensorValueDT.Columns.Add("Sensor " + (i + 1), typeof(double));
            }
            for (ulong j = 0ul; j < report_sample_count(report); j++)
            {
                DataRow row = SensorValueDT.NewRow();
                for (int i = 0; i < sensors.Count; i++)
                {
                    // Column i holds sensors[i], not sensor i. With Sensor 1 and Sensor 3 checked,
                    // row[1] gets sample j of sensor index 2. With nothing checked, the rows have
                    // no columns.
                    row[i] = *VectorAt(&report->sensors[sensors[i]], j);
                }
                SensorValueDT.Rows.Add(row);
            }
            reportSensorValGridView.DataSource = SensorValueDT;
            SaveParsedTableBtn.Enabled = true;
            // Normalize is enabled only after a successful parse, so toggling it always has a file
            // path to reparse.
            reportNormalizeCheckBox.Enabled = true;
        }

        /// <summary>
        /// Adds the results columns to table where it lacks them, then one row of figures for each
        /// listed sensor of report. The batch window fills its table through this too.
        /// </summary>
        internal static unsafe void fillResultsTable(DataTable table, measurements_t* report, IEnumerable<int> sensors, double threshold, int stableCount)
        {
            // Only missing columns are added, so a table the batch window reuses keeps its columns
            // and gains rows.
            string[] columns = { "Sensor", "Minimum", "Maximum", "Trapezoidal area", "Time to stabilize", "Ratio of standard deviations", "Maximum gradient", "Minimum gradient", "Smoothness", "Curve length", "Skewness", "Surface area to volume ratio" };
            foreach (string column in columns)
            {
                if (!table.Columns.Contains(column))
                {
                    table.Columns.Add(column, column == "Sensor" ? typeof(string) : typeof(double));
                }
            }
            // Sample spacing in seconds: 10 points per second gives 0.1. For the baseline count
            // below, 600 samples with a baseline of 60 in a 300-second profile give 120, truncated
            // by the cast.
            double dt = 1d / report_data_points_per_second(report);
            // The baseline phase's samples are the first BaseLine / total profile time of them.
            ulong baselineCount = (ulong)(report_sample_count(report) * (double)report->baseline / report_total_profile_time(report));
            foreach (int i in sensors)
            {
                // x points into the report's own vector for sensor i; every figure below reads
                // from it.
                NativeInteropTypes.DoubleVector* x = &report->sensors[i];
                double max, min, maxGradient, minGradient, smoothness;
                // The figures come back through pointers to the locals.
                GetAmplitudes(x, &max, &min);
                calculateGradients(x, dt, &maxGradient, &minGradient, &smoothness);
                DataRow row = table.NewRow();
                row["Sensor"] = "Sensor " + (i + 1);
                row["Minimum"] = min;
                row["Maximum"] = max;
                row["Trapezoidal area"] = calculateTrapezoidalArea(x, dt);
                // threshold and stableCount are the caller's values, taken from the parameter
                // boxes in calculateResultsStep.
                row["Time to stabilize"] = timeToStabilize(x, threshold, stableCount);
                row["Ratio of standard deviations"] = calculateRatioOfStandardDeviations(x, baselineCount);
                row["Maximum gradient"] = maxGradient;
                row["Minimum gradient"] = minGradient;
                row["Smoothness"] = smoothness;
                row["Curve length"] = calculateCurveLength(x, dt);
                row["Skewness"] = calculateSkewness(x);
                row["Surface area to volume ratio"] = surfaceAreaToVolumeRatio(x, dt);
                table.Rows.Add(row);
            }
        }

        /// <summary>
        /// Runs only on the parameters tab with a report: the results table is rebuilt from the
        /// checked sensors with the threshold and stable count the boxes hold.
        /// </summary>
        private unsafe void calculateResultsStep()
        {
            if (tabControl1.SelectedIndex == (int)ApplStep.EnterCalcParamsStep && report != null)
            {
                // A fresh table each time, so repeating the step replaces earlier rows instead of
                // adding to them.
                SensorReportDT = new DataTable("report-values");
                // Non-numeric text in either box makes the parse throw FormatException.
                fillResultsTable(SensorReportDT, report, checkedSensors(), readDecimalBox(reportTimeToStabilizeThresholdBox), int.Parse(reportTimeToStabilizeStableCntBox.Text));
                reporResultTbl.DataSource = SensorReportDT;
                SaveResultTblBtn.Enabled = true;
                tabControl1.SelectedTab = resultsTab;
            }
        }

        /// <summary>
        /// Runs only on the training tab. When either list holds files, a new network replaces the
        /// old one, trained on those reports (P 1, N 0); when both are empty the network in hand,
        /// perhaps opened from a dataset, stays. Then the report tab is selected.
        /// </summary>
        private unsafe void NNTrainStep()
        {
            if (tabControl1.SelectedIndex == (int)ApplStep.NNTrainStep)
            {
                int fileCount = NNTrainPositiveFileList.Items.Count + NNTrainNegativeFileList.Items.Count;
                if (fileCount > 0)
                {
                    measurements_t*[] reports = new measurements_t*[fileCount];
                    int sensorCount = 0;
                    ulong sampleCount = 0ul;
                    for (int i = 0; i < fileCount; i++)
                    {
                        // The index runs through the positive files first, then the negative ones:
                        // with 3 P and 2 N files, i = 3 and i = 4 read negative items 0 and 1.
                        object file = i < NNTrainPositiveFileList.Items.Count ? NNTrainPositiveFileList.Items[i] : NNTrainNegativeFileList.Items[i - NNTrainPositiveFileList.Items.Count];
                        reports[i] = report_parser_open(file.ToString(), reportNormalizeCheckBox.Checked);
                        // Files that fail to parse stay null and are skipped for sizing, training
                        // and freeing.
                        if (reports[i] != null)
                        {
                            // The network is sized to the largest sensor and sample counts among
                            // the readable reports; if none can be read, both stay 0.
                            sensorCount = Math.Max(sensorCount, reports[i]->sensorCount);
                            sampleCount = Math.Max(sampleCount, report_sample_count(reports[i]));
                        }
                    }
                    if (NN != null)
                    {
                        NeuralNetworkFree(NN);
                    }
                    // NN is replaced even when some of the files were unreadable.
                    NN = NeuralNetworkCreate(sensorCount, sampleCount);

                    int epochs = (int)NNTrainEpochsCountBox.Value;
                    double rate = readDecimalBox(NNTrainLearningRateBox);
                    // The bar counts epochs and is full after the last one.
                    NNTrainProgressBar.Maximum = epochs;
                    NNTrainProgressBar.Value = 0;
                    NNTrainProgressBar.Visible = true;
                    // Each epoch trains once on every readable report in list order.
                    for (int epoch = 0; epoch < epochs; epoch++)
                    {
                        for (int i = 0; i < fileCount; i++)
                        {
                            if (reports[i] != null)
                            {
                                NeuralNetworkTrain(NN, reports[i], i < NNTrainPositiveFileList.Items.Count ? 1d : 0d, rate);
                            }
                        }
                        NNTrainProgressBar.Value = epoch + 1;
                        // The loop runs on the UI thread, so Update forces the bar to repaint
                        // between epochs.
                        NNTrainProgressBar.Update();
                    }
                    NNTrainProgressBar.Visible = false;

                    for (int i = 0; i < fileCount; i++)
                    {
                        if (reports[i] != null)
                        {
                            // The training reports are freed here; only NN outlives this step.
                            report_parser_free(reports[i], true);
                        }
                    }
                    // Saving becomes possible only once a network exists.
                    NNTrainSaveDatasetBtn.Enabled = true;
                }
                tabControl1.SelectedTab = checkReportTab;
            }
        }

        private unsafe void NNTrainSaveDatasetBtn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (SaveFileDialog SaveFileDlg = new SaveFileDialog()
            {
                Filter = "NN dataset (*.txt)|*.txt"
            })
            {
                if (SaveFileDlg.ShowDialog() == DialogResult.OK)
                {
                    // The link is enabled only after NN is set, by training or by opening a
                    // dataset.
                    NeuralNetworkWrite(NN, SaveFileDlg.FileName);
                }
            }
        }

        /// <summary>
        /// The opened network replaces the one in hand; a file that holds no network keeps it.
        /// </summary>
        private unsafe void NNTrainOpenDatasetBtn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (OpenFileDialog m_OpenFileDialog = new OpenFileDialog()
            {
                Filter = "NN dataset (*.txt)|*.txt"
            })
            {
                if (m_OpenFileDialog.ShowDialog() == DialogResult.OK)
                {
                    NeuralNetwork* network = NeuralNetworkRead(m_OpenFileDialog.FileName);
                    // A failed read leaves the current network and the save link as they were.
                    if (network == null)
                    {
                        MessageBox.Show("The dataset could not be read: " + m_OpenFileDialog.FileName, Text);
                        return;
                    }
                    if (NN != null)
                    {
                        NeuralNetworkFree(NN);
                    }
                    NN = network;
                    NNTrainSaveDatasetBtn.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Each checked sensor that the network has a perceptron for votes P when its output reaches
        /// the threshold, else N; the report passes when the P votes outnumber the N votes.
        /// </summary>
        private unsafe void printPrediction()
        {
            double threshold = readDecimalBox(NNReportThresholdBox);
            int pScore = 0;
            int nScore = 0;
            foreach (int i in checkedSensors())
            {
                // Checked sensors beyond the network's sensor count cast no vote.
                if (i < NN->sensorCount)
                {
                    if (ComputeOutput(&NN->perceptrons[i], &report->sensors[i]) >= threshold)
                    {
                        pScore++;
                    }
                    else
                    {
                        nScore++;
                    }
                }
            }
            NNResultPScoreLbl.Text = "P-Score: " + pScore;
            NNResultNScoreLbl.Text = "N-Score: " + nScore;
            // Ties fail: 2 P and 2 N votes give FAIL, and so does having no votes at all.
            NNResultTotalScoreLbl.Text = pScore > nScore ? "PASS" : "FAIL";
        }
    }
}
