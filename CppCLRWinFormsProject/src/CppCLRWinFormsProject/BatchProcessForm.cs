/*
 * Lets the user pick a folder and builds one results table from every report in it that parses.
 * Reports are read in file-name order, and each is passed to MainFrm.fillResultsTable. The rows
 * that call adds are then tagged with the report's file name. The table is bound to the grid, and
 * the save button writes that same table to an .xlsx workbook, so saving always exports the last
 * folder processed.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using fm_sharp_connector;

namespace CppCLRWinFormsProject
{
    using static Module1;

    /// <summary>
    /// "Use entire folder": the results of every report in a folder, a row per sensor.
    /// </summary>
    public partial class BatchProcessForm : Form
    {
        private TableLayoutPanel tableLayoutPanel1;
        private Button selectFolderBtn;
        private DataGridView batchResultTbl;
        private Button saveResultTblBtn;
        /// <summary>
        /// Replaced on every folder run; the save button reads whichever instance is current.
        /// </summary>
        private DataTable BatchReportDT;

        public BatchProcessForm()
        {
            InitializeComponent();
            // Gives saving a table before any folder is picked, though the save button stays
            // disabled until a run yields rows.
            BatchReportDT = new DataTable("batch-values");
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.selectFolderBtn = new System.Windows.Forms.Button();
            this.batchResultTbl = new System.Windows.Forms.DataGridView();
            this.saveResultTblBtn = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.batchResultTbl)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.selectFolderBtn, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.batchResultTbl, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.saveResultTblBtn, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(696, 491);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // selectFolderBtn
            // 
            this.selectFolderBtn.Location = new System.Drawing.Point(3, 3);
            this.selectFolderBtn.Name = "selectFolderBtn";
            this.selectFolderBtn.Size = new System.Drawing.Size(100, 23);
            this.selectFolderBtn.TabIndex = 0;
            this.selectFolderBtn.Text = "Select folder";
            this.selectFolderBtn.UseVisualStyleBackColor = true;
            this.selectFolderBtn.Click += new System.EventHandler(this.selectFolderBtn_Click);
            // 
            // batchResultTbl
            // 
            this.batchResultTbl.AllowUserToAddRows = false;
            this.batchResultTbl.AllowUserToDeleteRows = false;
            this.batchResultTbl.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.batchResultTbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.batchResultTbl.Location = new System.Drawing.Point(3, 38);
            this.batchResultTbl.Name = "batchResultTbl";
            this.batchResultTbl.ReadOnly = true;
            this.batchResultTbl.Size = new System.Drawing.Size(690, 415);
            this.batchResultTbl.TabIndex = 1;
            // 
            // saveResultTblBtn
            // 
            this.saveResultTblBtn.Enabled = false;
            this.saveResultTblBtn.Location = new System.Drawing.Point(3, 459);
            this.saveResultTblBtn.Name = "saveResultTblBtn";
            this.saveResultTblBtn.Size = new System.Drawing.Size(75, 23);
            this.saveResultTblBtn.TabIndex = 2;
            this.saveResultTblBtn.Text = "Save to file";
            this.saveResultTblBtn.UseVisualStyleBackColor = true;
            this.saveResultTblBtn.Click += new System.EventHandler(this.saveResultTblBtn_Click);
            // 
            // BatchProcessForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(696, 491);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "BatchProcessForm";
            this.Text = "Use entire folder";
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.batchResultTbl)).EndInit();
            this.ResumeLayout(false);
        }

        private void selectFolderBtn_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog FolderDlg = new FolderBrowserDialog())
            {
                // Cancelling the dialog leaves the current table and grid untouched.
                if (FolderDlg.ShowDialog() == DialogResult.OK)
                {
                    processFolder(FolderDlg.SelectedPath);
                }
            }
        }

        /// <summary>
        /// Lists a row per sensor of every *.txt report in folder that parses, with time to
        /// stabilize at the main window's defaults (threshold 1.0, stable count 5).
        /// </summary>
        private unsafe void processFolder(string folder)
        {
            // A fresh table per run, so rows from a previously chosen folder never mix with the
            // new ones.
            BatchReportDT = new DataTable("batch-values");
            BatchReportDT.Columns.Add("Report", typeof(string));
            // Sorting the paths makes rows follow file names, e.g. every a.txt row before any
            // b.txt row.
            foreach (string file in Directory.GetFiles(folder, "*.txt").OrderBy(f => f))
            {
                // Raw values, no 0..1 rescaling; a file that fails to parse returns null and is
                // silently skipped.
                measurements_t* report = report_parser_open(file, false);
                if (report != null)
                {
                    // Remembering where this report's rows start lets the loop below tag only the
                    // rows just added.
                    int firstRow = BatchReportDT.Rows.Count;
                    MainFrm.fillResultsTable(BatchReportDT, report, Enumerable.Range(0, report->sensorCount), 1.0, 5);
                    for (int i = firstRow; i < BatchReportDT.Rows.Count; i++)
                    {
                        BatchReportDT.Rows[i]["Report"] = Path.GetFileName(file);
                    }
                    // True also frees the report block itself; this must come after
                    // fillResultsTable, which reads the report.
                    report_parser_free(report, true);
                }
            }
            batchResultTbl.DataSource = BatchReportDT;
            // Stays disabled when nothing parsed, for instance an empty folder or one with only
            // broken reports.
            saveResultTblBtn.Enabled = BatchReportDT.Rows.Count > 0;
        }

        private void saveResultTblBtn_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog SaveFileDlg = new SaveFileDialog()
            {
                Filter = "Excel 2007 sheet (*.xlsx)|*.xlsx"
            })
            {
                if (SaveFileDlg.ShowDialog() == DialogResult.OK)
                {
                    // The sheet name is "Table"; the tests open the workbook by that name.
                    ExcelWrapper.SaveDataTable(BatchReportDT, SaveFileDlg.FileName, "Table");
                }
            }
        }
    }
}
