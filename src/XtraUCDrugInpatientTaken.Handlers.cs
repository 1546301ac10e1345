/*
 * Shows the current patient's discharge-medication rows for this visit in a grid and prints them
 * as prescription slips holding at most five drug lines each. The load handler fills
 * m_dsDoctorOrders and dtGroupOrderItems, which btnPrint_Click walks and afterwards reloads. The
 * dispensary combo is filled in the same row order as m_dsDispensary, so
 * cboDept_SelectedIndexChanged can turn a combo index back into a DEPT_CODE. After printing, the
 * remark column is cleared for the whole visit, so rows marked "9" are no longer picked up by the
 * new-only print mode.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ELBEREX.EmrSysCom;
using ELBEREX.EmrSysDAL;
using Npgsql;

namespace ELBEREX.EMRDoctOrder
{
    public partial class XtraUCDrugInpatientTaken : DevExpress.XtraEditors.XtraUserControl, EmrEditUCInterface
    {
        /// <summary>
        /// 加载当前病人本次住院的出院带药和药房列表
        /// </summary>
        private void XtraUCDrugInpatientTaken_Load(object sender, EventArgs e)
        {
            m_strPatientID = EmrSysPubVar.getCurPatientID();
            m_nVisitID = EmrSysPubVar.getCurVisitID();
            // The aliases give each drug row the column names of a doctor order (ORDER_TEXT,
            // ORDER_NO and so on), so the grid and the print loop, which reads order_text, can
            // treat these rows as orders; SERIAL_NO supplies both the order number and the sort
            // order.
            string strSql = "select DRUG_INPATIENT_TAKEN.*,SERIAL_NO as KEEP_OLD_ORDER_NO,1 as KEEP_OLD_ORDER_SUB_NO,'A' as ORDER_CLASS,SERIAL_NO as ORDER_NO,1 as ORDER_SUB_NO,DRUG_NAME as ORDER_TEXT,DRUG_CODE as ORDER_CODE from DRUG_INPATIENT_TAKEN where patient_id=@patient_id and visit_id=@visit_id order by SERIAL_NO";
            m_dsDoctorOrders = DALUseSpecial.Query(strSql, m_strDBConnet, new NpgsqlParameter("patient_id", m_strPatientID), new NpgsqlParameter("visit_id", m_nVisitID));
            if (m_dsDoctorOrders.Tables.Count > 0)
            {
                // dtGroupOrderItems is the table btnPrint_Click iterates; if the query returns no
                // table it keeps its previous value and the grid is not rebound.
                dtGroupOrderItems = m_dsDoctorOrders.Tables[0];
                gridGroupOrderItems.DataSource = m_dsDoctorOrders.Tables[0];
            }
            //药房
            strSql = "SELECT DEPT_CODE,DEPT_NAME FROM DEPT_DICT WHERE DEPT_CODE IN (SELECT STORAGE FROM DRUG_STOCK) ORDER BY DEPT_CODE";
            // Only departments whose code appears as a STORAGE in DRUG_STOCK are listed, sorted by
            // code.
            m_dsDispensary = DALUseSpecial.Query(strSql, m_strDBConnet);
            if (m_dsDispensary.Tables.Count > 0)
            {
                // Names are added in table row order, which cboDept_SelectedIndexChanged relies on
                // to map an index to a row.
                foreach (DataRow dr in m_dsDispensary.Tables[0].Rows)
                    cboDept.Items.Add(dr["DEPT_NAME"].ToString());
                // Setting index 0 raises SelectedIndexChanged, so m_strDispensary gets the first
                // department's code as soon as the list loads; with no departments it is not set
                // here.
                if (cboDept.Items.Count > 0)
                    cboDept.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Builds a label/value header table and a five-slot body table, fills the slots with
        /// column-padded drug lines, sends a page to frmPrint each time five lines are collected or
        /// the last row is reached, then clears the remark flags and reloads the list.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            frmPrescriptionPrint frmPrint = new frmPrescriptionPrint();
            DataTable dtBase = new DataTable();
            DataTable dtPre = new DataTable();
            // Both tables get two string columns named "0" and "1": column 0 holds a label and
            // column 1 its value, the layout PrintPrescription receives.
            for (int i = 0; i <= 1; i++)
            {
                DataColumn dc = new DataColumn(i.ToString(), typeof(string));
                dtBase.Columns.Add(dc);
                dc = new DataColumn(i.ToString(), typeof(string));
                dtPre.Columns.Add(dc);
            }
            DataRow dr = dtBase.NewRow();
            dr[0] = "ID号";
            dr[1] = EmrSysPubVar.getCurPatientID();
            dtBase.Rows.Add(dr);
            dr = dtBase.NewRow();
            dr[0] = "住院号";
            dr[1] = EmrSysPubVar.getCurPatientInpNo();
            dtBase.Rows.Add(dr);
            dr = dtBase.NewRow();
            dr[0] = "床号";
            dr[1] = EmrSysPubVar.getCurPatientBedLabel();
            dtBase.Rows.Add(dr);
            dr = dtBase.NewRow();
            dr[0] = "科室";
            dr[1] = EmrSysPubFunction.getDeptName(EmrSysPubVar.getCurPatientDeptCode(), false);
            dtBase.Rows.Add(dr);
            dr = dtBase.NewRow();
            dr[0] = "姓名";
            dr[1] = EmrSysPubVar.getCurPatientName();
            dtBase.Rows.Add(dr);
            dr = dtBase.NewRow();
            dr[0] = "性别";
            dr[1] = EmrSysPubVar.getCurPatientSex();
            dtBase.Rows.Add(dr);
            dr = dtBase.NewRow();
            dr[0] = "年龄";
            dr[1]=EmrSysPubFunction.GetAge(EmrSysPubVar.getCurVisitAdmissionDateTime(), EmrSysPubVar.getCurPatientBirthDate());
            dtBase.Rows.Add(dr);
            dr = dtBase.NewRow();
            dr[0] = "诊断";
            dr[1] = txtDiagnose.Text;
            dtBase.Rows.Add(dr);
            dr = dtBase.NewRow();
            dr[0] = "医师";
            dr[1] = EmrSysPubVar.getOperator();
            dtBase.Rows.Add(dr);
            dr = dtBase.NewRow();
            dr[0] = "开单日期";
            // The format yields a four-digit year and zero-padded month and day, each followed by
            // its Chinese unit character.
            dr[1] = getSpecialServerNow().ToString("yyyy年MM月dd日");
            dtBase.Rows.Add(dr);
            dr = dtBase.NewRow();
            dr[0] = "药房";
            dr[1] = "出院带药";
            dtBase.Rows.Add(dr);
            dr = dtBase.NewRow();
            dr[0] = "费别";
            dr[1] = txtCHARGE_TYPE.Text;
            dtBase.Rows.Add(dr);
            // Five placeholder rows are the slots of one page; each holds a single space until a
            // drug line fills column 1.
            for (int i = 1; i <= 5; i++)
            {
                 dr = dtPre.NewRow();
                 dr[0] = "[处方" + i.ToString() + "]";
                 dr[1] =" ";
                 dtPre.Rows.Add(dr);
            }

            string prtDrugText = "";
            string pName, pAmount, pUnits,pDosage, pDosageUnits, pAdministration, pFrequency, strSpec, pRemark;
            // rowNum counts drug lines taken for printing and drives the page break every five;
            // preNum is the next free slot in dtPre and returns to 0 after each page.
            int rowNum = 0;
            int preNum = 0;
            for (int i = 0; i < dtGroupOrderItems.Rows.Count; i++)
            {
                DataRow drRow = dtGroupOrderItems.Rows[i];
                pName = "";
                if (drRow["order_text"] != System.DBNull.Value) pName = drRow["order_text"].ToString();
                strSpec = "";
                if (drRow["drug_spec"] != System.DBNull.Value) strSpec = drRow["drug_spec"].ToString();
                pAmount = "0";
                // Null amounts print as 0; other values go through decimal and the #,##0.####
                // format, so 2.5000 becomes 2.5 and 1234 becomes 1,234, with at most four decimals
                // kept.
                if (drRow["amount"] != System.DBNull.Value) pAmount = Convert.ToDecimal(drRow["amount"].ToString()).ToString("#,##0.####");
                pUnits = "";
                if (drRow["units"] != System.DBNull.Value) pUnits = drRow["units"].ToString();
                pDosage = "0";
                if (drRow["dosage"] != System.DBNull.Value) pDosage = Convert.ToDecimal(drRow["dosage"].ToString()).ToString("#,##0.####");
                pDosageUnits = "";
                if (drRow["dosage_units"] != System.DBNull.Value) pDosageUnits = drRow["dosage_units"].ToString();
                pAdministration = "";
                if (drRow["administration"] != System.DBNull.Value) pAdministration = drRow["administration"].ToString();
                pFrequency = "";
                if (drRow["frequency"] != System.DBNull.Value) pFrequency = drRow["frequency"].ToString();
                pRemark = "";
                if (drRow["remark"] != System.DBNull.Value) pRemark = drRow["remark"].ToString();
                string strPrintContent = "";//打印字符串,中间变量.要求由多个子段组成

                // In new-only mode a row is printed only when its remark is exactly "9"; any other
                // row leaves strPrintContent empty and advances neither rowNum nor preNum.
                if (rb_new.Checked == true)
                {
                    if (pRemark.Equals("9") == true)
                    {
                        rowNum++;
                        // A zero dosage prints only the dosage unit plus eight extra spaces
                        // instead of "dosage×unit". Every pad is a width minus a byte count,
                        // capped so at least one space remains: an 8-byte name gets 20-8=12
                        // spaces, a 25-byte name gets 20-19=1. Counting bytes under
                        // Encoding.Default makes a character take two columns wherever that
                        // encoding stores it in two bytes.
                        if (Convert.ToDecimal(pDosage) == 0)
                        {
                             //计算对比打印内容长度
                            strPrintContent = strPrintContent + pName+this.getSpace(20 - Math.Min(19, System.Text.Encoding.Default.GetByteCount(pName))) + strSpec + "×" + pAmount + pUnits; 
                            // Spec and amount share one pad: a 5-byte spec with a 1-byte amount
                            // gives 14-5-1=8 spaces, and the caps of 9 and 4 keep it at 1 or more.
                            strPrintContent = strPrintContent + this.getSpace(14 - Math.Min(9, System.Text.Encoding.Default.GetByteCount(strSpec)) - Math.Min(4, System.Text.Encoding.Default.GetByteCount(pAmount)));
                            // This pad subtracts the combined bytes of dosage units, units and
                            // dosage, capped at 7, from 10, so 3 to 10 spaces follow; the
                            // administration pad after it is 1 to 8 spaces.
                            strPrintContent = strPrintContent + pDosageUnits + this.getSpace(10 - Math.Min(7, System.Text.Encoding.Default.GetByteCount(pDosageUnits) +System.Text.Encoding.Default.GetByteCount(pUnits) + System.Text.Encoding.Default.GetByteCount(pDosage)))+ this.getSpace(8); 
                             strPrintContent =strPrintContent+ pAdministration +this.getSpace(8 - Math.Min(7,System.Text.Encoding.Default.GetByteCount(pAdministration))) + pFrequency;
                        }
                        else
                        {
                            strPrintContent = strPrintContent + pName + this.getSpace(20 - Math.Min(19, System.Text.Encoding.Default.GetByteCount(pName))) + strSpec + "×" + pAmount + pUnits; 
                            strPrintContent = strPrintContent + this.getSpace(14 - Math.Min(9, System.Text.Encoding.Default.GetByteCount(strSpec)) - Math.Min(4,System.Text.Encoding.Default.GetByteCount(pAmount)));
                            strPrintContent = strPrintContent + pDosage + "×" + pDosageUnits + this.getSpace(10 - Math.Min(7, System.Text.Encoding.Default.GetByteCount(pDosageUnits) + System.Text.Encoding.Default.GetByteCount(pUnits) + System.Text.Encoding.Default.GetByteCount(pDosage))); 
                            //显示药品规格和药品计量单位
                            strPrintContent = strPrintContent + pAdministration + this.getSpace(8 - Math.Min(7, System.Text.Encoding.Default.GetByteCount(pAdministration))) + pFrequency;
                        }
                    }
                }
                else
                {
                    // Outside new-only mode every row counts, so pages break strictly every five
                    // drug rows.
                    rowNum++;
                    //计算对比打印内容长度
                    if (Convert.ToDecimal(pDosage) == 0)
                    {
                        //计算对比打印内容长度
                        strPrintContent = strPrintContent + pName + this.getSpace(20 - Math.Min(19, System.Text.Encoding.Default.GetByteCount(pName))) + strSpec + "×" + pAmount + pUnits;
                        strPrintContent = strPrintContent + this.getSpace(14 - Math.Min(9, System.Text.Encoding.Default.GetByteCount(strSpec)) - Math.Min(4, System.Text.Encoding.Default.GetByteCount(pAmount)));
                        strPrintContent = strPrintContent + pDosageUnits + this.getSpace(10 - Math.Min(7, System.Text.Encoding.Default.GetByteCount(pDosageUnits) + System.Text.Encoding.Default.GetByteCount(pUnits) + System.Text.Encoding.Default.GetByteCount(pDosage))) + this.getSpace(8); 
                        strPrintContent = strPrintContent + pAdministration + this.getSpace(8 - Math.Min(7, System.Text.Encoding.Default.GetByteCount(pAdministration))) + pFrequency;
                    }
                    else
                    {
                        strPrintContent = strPrintContent + pName + this.getSpace(20 - Math.Min(19, System.Text.Encoding.Default.GetByteCount(pName))) + strSpec + "×" + pAmount + pUnits;
                        strPrintContent = strPrintContent + this.getSpace(14 - Math.Min(9, System.Text.Encoding.Default.GetByteCount(strSpec)) - Math.Min(4, System.Text.Encoding.Default.GetByteCount(pAmount)));
                        // Same column layout as the matching branch of the new-only mode.
                        strPrintContent = strPrintContent + pDosage + "×" + pDosageUnits + this.getSpace(10 - Math.Min(7, System.Text.Encoding.Default.GetByteCount(pDosageUnits) + System.Text.Encoding.Default.GetByteCount(pUnits) + System.Text.Encoding.Default.GetByteCount(pDosage))); 
                        //显示药品规格和药品计量单位
                        strPrintContent = strPrintContent + pAdministration + this.getSpace(8 - Math.Min(7, System.Text.Encoding.Default.GetByteCount(pAdministration))) + pFrequency;
                    }
                }
                // Only non-empty lines take a slot, so rows skipped in new-only mode leave no gaps
                // on the page.
                if (strPrintContent.Length > 0)
                {
                    dtPre.Rows[preNum][1] = strPrintContent;
                    preNum ++;
                }
                // prtDrugText only records whether the current page has pending lines; a page
                // prints when the fifth line lands or at the last table row, so a final page with
                // fewer than five lines is still printed and a run with no printable rows prints
                // nothing.
                prtDrugText = prtDrugText+strPrintContent;
                if (prtDrugText.Length>0)
                {
                    if (rowNum % 5 == 0 || i == dtGroupOrderItems.Rows.Count - 1)
                    {
                        prtDrugText = "";
                        preNum = 0;
                        frmPrint.PrintPrescription("出院带药处方笺", dtBase, dtPre);
                        // Slots return to a single space so a short final page does not repeat
                        // lines from the previous page.
                        for (int j = 0; j < 5; j++)
                            dtPre.Rows[j][1] = " ";
                    }
                }
            }
            frmPrint.Dispose();
            //更新标志位值
            string strSql;
            // A null patient ID becomes empty, and single quotes are doubled (a'b becomes a''b)
            // because the ID is placed straight into the SQL text.
            string strPatientID = (m_strPatientID ?? "").Replace("'", "''");
            // Clears remark on every drug row of this visit, printed or not, and runs even when no
            // page was printed.
            strSql = "update drug_inpatient_taken set remark=null where patient_id='" + strPatientID + "' and visit_id=" + m_nVisitID;
            // The list is reloaded only when the update touched at least one row; otherwise the
            // grid keeps its current data.
            if (DALUseSpecial.ExecuteSql(strSql, m_strDBConnet) > 0)
            {
                strSql = "select DRUG_INPATIENT_TAKEN.*,SERIAL_NO as KEEP_OLD_ORDER_NO,1 as KEEP_OLD_ORDER_SUB_NO,'A' as ORDER_CLASS,SERIAL_NO as ORDER_NO,1 as ORDER_SUB_NO,DRUG_NAME as ORDER_TEXT,DRUG_CODE as ORDER_CODE from DRUG_INPATIENT_TAKEN where patient_id='" + strPatientID + "' and visit_id=" + m_nVisitID + " order by SERIAL_NO";
                this.m_dsDoctorOrders = DALUseSpecial.Query(strSql, m_strDBConnet);
                if (this.m_dsDoctorOrders.Tables.Count > 0)
                {
                    this.dtGroupOrderItems = this.m_dsDoctorOrders.Tables[0];
                    this.gridGroupOrderItems.DataSource = m_dsDoctorOrders.Tables[0];
                }
            }  
        }

        private void gridViewGroupOrderItems_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }


        private void txtDiagnose_KeyDown(object sender, KeyEventArgs e)
        {
            // F9 opens the diagnosis code picker; a returned name replaces the diagnosis text,
            // while an empty name leaves it unchanged.
            if (e.KeyCode == Keys.F9)
            {
                codeStruc codeDiag = new codeStruc();
                codeDiag = EmrSysPubFunction.openCodeInput("diag", "");
                if (codeDiag.codename.Length > 0)
                {
                    txtDiagnose.Text = codeDiag.codename;
                }
            }
        }

        /// <summary>
        /// Returns false on every call, whatever the state of the control.
        /// </summary>
        public bool getCloseFlag()
        {
            return false;
        }

        private void cboDept_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_dsDispensary.Tables.Count > 0)
            {
                // The row-count guard skips indexes past the end of the dispensary table; an index
                // maps to the right row only because the combo was filled in table order on load.
                if (m_dsDispensary.Tables[0].Rows.Count > cboDept.SelectedIndex)
                    m_strDispensary = m_dsDispensary.Tables[0].Rows[cboDept.SelectedIndex]["DEPT_CODE"].ToString();               
            }
        }
    }
}
