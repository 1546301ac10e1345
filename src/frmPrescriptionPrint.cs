/*
 * Prints a prescription slip straight to the default printer, with no preview or print dialog:
 * PrintPrescription stores the title and two tables in fields, and the PrintPage handler reads
 * them to draw the title, patient details three to a row, a rule, and the prescription lines.
 * Everything is drawn on a single page, as the handler never sets HasMorePages.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ELBEREX.EMRDoctOrder
{
    /// <summary>
    /// 处方笺打印：不显示窗口，直接在默认打印机上打印
    /// </summary>
    public class frmPrescriptionPrint : Form
    {
        private string m_strTitle = "";
        private DataTable m_dtBase = null;
        private DataTable m_dtPre = null;

        /// <summary>
        /// 打印一张处方笺
        /// </summary>
        /// <param name="strTitle">标题</param>
        /// <param name="dtBase">病人信息，第0列为名称，第1列为内容</param>
        /// <param name="dtPre">处方行，第0列为序号，第1列为内容</param>
        public void PrintPrescription(string strTitle, DataTable dtBase, DataTable dtPre)
        {
            m_strTitle = strTitle;
            m_dtBase = dtBase;
            m_dtPre = dtPre;
            using (PrintDocument pd = new PrintDocument())
            {
                pd.DocumentName = strTitle;
                // StandardPrintController prints without the progress dialog the default
                // controller shows.
                pd.PrintController = new StandardPrintController();
                pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                // Print raises PrintPage before it returns, so the fields set above are in place
                // while the handler draws.
                pd.Print();
            }
        }

        /// <summary>
        /// 得到含中文字形的等宽字体，没有时用系统的等宽字体
        /// </summary>
        private FontFamily getFontFamily()
        {
            foreach (FontFamily ff in FontFamily.Families)
            {
                if (ff.Name == "宋体" || ff.Name == "WenQuanYi Zen Hei Mono") return ff;
            }
            return FontFamily.GenericMonospace;
        }

        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            //以磅为单位排版，页边距（百分之一英寸）换算成磅
            g.PageUnit = GraphicsUnit.Point;
            // MarginBounds is in hundredths of an inch and a point is 1/72 inch, hence 0.72: a
            // 100-unit margin becomes 72 points.
            float fLeft = e.MarginBounds.Left * 0.72F;
            float fWidth = e.MarginBounds.Width * 0.72F;
            float y = e.MarginBounds.Top * 0.72F;
            FontFamily ff = getFontFamily();
            using (Font fontTitle = new Font(ff, 16F, FontStyle.Bold))
            using (Font font = new Font(ff, 10F))
            {
                //标题居中
                SizeF sz = g.MeasureString(m_strTitle, fontTitle);
                g.DrawString(m_strTitle, fontTitle, Brushes.Black, fLeft + (fWidth - sz.Width) / 2, y);
                // Leaves 10 points below the title.
                y += sz.Height + 10;
                //病人信息，每行三项，内容过长时后一项右移
                float fHeight = font.GetHeight(g) + 6;
                float x = fLeft;
                for (int i = 0; i < m_dtBase.Rows.Count; i++)
                {
                    string strText = m_dtBase.Rows[i][0].ToString() + "：" + m_dtBase.Rows[i][1].ToString();
                    // Item i%3 starts at its third of the width, but never left of where the
                    // previous item ended: with a width of 450, the second item starts at fLeft +
                    // 150 unless the first item plus 6 points already reaches past that.
                    x = (i % 3 == 0) ? fLeft : Math.Max(x, fLeft + (i % 3) * fWidth / 3);
                    g.DrawString(strText, font, Brushes.Black, x, y);
                    x += g.MeasureString(strText, font).Width + 6;
                    // A row ends after its third item or after the last item, so a final short row
                    // still moves y down.
                    if (i % 3 == 2 || i == m_dtBase.Rows.Count - 1) y += fHeight;
                }
                g.DrawLine(Pens.Black, fLeft, y, fLeft + fWidth, y);
                y += 10;
                //处方
                for (int i = 0; i < m_dtPre.Rows.Count; i++)
                {
                    g.DrawString(m_dtPre.Rows[i][0].ToString() + " " + m_dtPre.Rows[i][1].ToString(), font, Brushes.Black, fLeft, y);
                    // Each prescription line advances two row pitches, leaving a blank line
                    // between entries.
                    y += fHeight * 2;
                }
            }
        }
    }
}
