// The discharge drugs panel (XtraUCDrugInpatientTaken) for patient P0001, visit 1,
// hosted as the EMR main program hosts it; printed sheets are read back from the CUPS-PDF queue.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.BandedGrid;
using ELBEREX.EmrSysCom;
using ELBEREX.EMRDoctOrder;
using Xunit;

namespace EMRDoctOrder.Tests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so the constructor and Dispose set up and tear
    /// down a fresh host form, sample database and panel around each single test.
    /// </summary>
    public class DischargeDrugsTests : IDisposable
    {
        /// <summary>
        /// The panel is added to this form's controls, so disposing the form in Dispose also
        /// disposes the panel.
        /// </summary>
        private Form m_frmHost = new Form();
        private XtraUCDrugInpatientTaken m_uc;

        public DischargeDrugsTests()
        {
            Harness.LoadSample();
            // The extra stock row is inserted before the panel is created, so whatever the panel
            // reads while it loads already includes dispensary code '4302', which
            // PickDispensary_SetsItsCode expects.
            Harness.Sql("insert into drug_stock values ('4302', 'D001', '10mg', 'F01', 10, 1)");
            // The current patient is set before the panel is constructed, because the open test
            // reads rows straight after construction; the assert stops setup if the patient cannot
            // be set.
            Assert.True(EmrSysPubVar.setCurPatient("P0001", 1));
            m_uc = new XtraUCDrugInpatientTaken();
            m_uc.Dock = DockStyle.Fill;
            m_frmHost.Controls.Add(m_uc);
            // Showing the form and pumping messages lets the load handlers run before any test
            // reads the grid or the combo box.
            m_frmHost.Show();
            Application.DoEvents();
        }

        public void Dispose() { m_frmHost.Dispose(); }

        private BandedGridView View { get { return Harness.Get<BandedGridView>(m_uc, "gridViewGroupOrderItems"); } }
        private ComboBox Dispensaries { get { return Harness.Get<ComboBox>(m_uc, "cboDept"); } }
        private TextBox Diagnosis { get { return Harness.Get<TextBox>(m_uc, "txtDiagnose"); } }

        /// <summary>Prints and returns the text of each sheet that this print made, in the order printed.</summary>
        private List<string> Print()
        {
            string strDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            Directory.CreateDirectory(strDir);
            // Files already in the folder are recorded first, so only files that appear after this
            // click are treated as sheets of this print.
            HashSet<string> before = new HashSet<string>(Directory.GetFiles(strDir, "*.pdf"));
            Func<string[]> printed = () => Directory.GetFiles(strDir, "*.pdf").Where(f => !before.Contains(f)).ToArray();
            Harness.Call(m_uc, "btnPrint_Click", m_uc, EventArgs.Empty);
            Stopwatch sw = Stopwatch.StartNew();
            int nLast = -1;
            // Polls every 1.5 s for at most 30 s and stops once at least one new file exists, the
            // count matched the previous poll and no process named "gs" is running; for example
            // counts 1, 2, 2 stop at the third poll. On timeout, whatever has appeared, possibly
            // nothing, is returned.
            while (sw.Elapsed.TotalSeconds < 30)
            {
                Thread.Sleep(1500);
                int n = printed().Length;
                if (n > 0 && n == nLast && Process.GetProcessesByName("gs").Length == 0) break;
                nLast = n;
            }
            // Ordering by write time gives the sheets in print order; standard output is read to
            // the end before WaitForExit so a full pipe cannot stall pdftotext, and each file is
            // deleted so a later print never counts it again.
            return printed().OrderBy(f => File.GetLastWriteTimeUtc(f)).Select(f =>
            {
                Process p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + f + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
                string strText = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                File.Delete(f);
                return strText;
            }).ToList();
        }

        /// <summary>
        /// Counts how many of the given strings occur at least once, not how often; the match is by
        /// substring, so "硝苯地平" also matches a longer drug name that starts with it.
        /// </summary>
        private static int Count(string strText, params string[] names) { return names.Count(s => strText.Contains(s)); }

        [Fact]
        public void Open_ListsThePatientsDischargeDrugsAndTheDispensaries()
        {
            Assert.Equal(7, View.RowCount);
            Assert.Equal("硝苯地平缓释片", View.GetDataRow(0)["ORDER_TEXT"]);
            Assert.Equal(new object[] { "西药房", "中药房" }, Dispensaries.Items.Cast<object>());
        }

        [Fact]
        public void PickDispensary_SetsItsCode()
        {
            Dispensaries.SelectedIndex = 1;
            Assert.Equal("4302", Harness.Get<string>(m_uc, "m_strDispensary"));
        }

        [Fact]
        public void F9InDiagnosis_ChosenNameFillsTheBox_EscapeKeepsIt()
        {
            // Opens the lookup dialog through the F9 key handler, types "fy" into its input and
            // sends the given key; Enter must fill the box with the chosen name, and Escape
            // afterwards must leave that name in place.
            Action<Keys> answer = key => Harness.Dialogs(() => Harness.Call(m_uc, "txtDiagnose_KeyDown", Diagnosis, new KeyEventArgs(Keys.F9)), DialogResult.OK, f =>
            {
                Harness.Get<TextBox>(f, "txtInput").Text = "fy";
                Harness.Call(f, "ProcessCmdKey", new Message(), key);
            });
            answer(Keys.Enter);
            Assert.Equal("肺炎", Diagnosis.Text);
            answer(Keys.Escape);
            Assert.Equal("肺炎", Diagnosis.Text);
        }

        [Fact]
        public void PrintAll_SheetsOfFiveWithTheHeader_ThenMarksClearedAndListReloaded()
        {
            Diagnosis.Text = "高血压";
            // The name is changed only in the database after the grid has loaded, so seeing the
            // new name in row 0 after printing proves the list was reloaded.
            Harness.Sql("update drug_inpatient_taken set drug_name='硝苯地平控释片' where serial_no=1");
            List<string> lstSheets = Print();
            // Seven rows at five per sheet give two sheets: five drugs on the first and two on the
            // second.
            Assert.Equal(2, lstSheets.Count);
            // Each sheet must repeat the header title, the patient's name and the diagnosis typed
            // above, so the count is 3 on every sheet.
            Assert.All(lstSheets, s => Assert.Equal(3, Count(s, "出院带药处方笺", "王建国", "高血压")));
            Assert.Equal(5, Count(lstSheets[0], "硝苯地平", "阿司匹林肠溶片", "盐酸二甲双胍片", "苯磺酸氨氯地平片", "阿莫西林胶囊"));
            Assert.Equal(2, Count(lstSheets[1], "奥美拉唑肠溶胶囊", "5%葡萄糖注射液"));
            Assert.Equal(0L, Harness.Scalar("select count(*) from drug_inpatient_taken where remark is not null"));
            Assert.Equal("硝苯地平控释片", View.GetDataRow(0)["ORDER_TEXT"]);
        }

        [Fact]
        public void PrintNew_OnlyTheRowsMarkedNine()
        {
            // With this option the print takes only the rows marked 9 in the sample data; those
            // three fit on one sheet, and the first two drugs must not appear on it.
            Harness.Get<RadioButton>(m_uc, "rb_new").Checked = true;
            List<string> lstSheets = Print();
            Assert.Single(lstSheets);
            Assert.Equal(3, Count(lstSheets[0], "阿莫西林胶囊", "奥美拉唑肠溶胶囊", "5%葡萄糖注射液"));
            Assert.Equal(0, Count(lstSheets[0], "硝苯地平", "阿司匹林肠溶片"));
        }
    }
}
