/*
 * Turns the rows of tb_SAMData for one year and month into a two-row summary table, and holds the
 * shared settings and in-memory tables of MDData. SetADLAvg sets a row filter on the default view
 * of tb_SAMData and walks the filtered rows. It converts ten code columns into points and sums
 * them, then adds one row of totals and one row of averages per matched row. The filter stays on
 * the shared default view after the method returns, so later reads of tb_SAMData.DefaultView see
 * only that month until the filter is changed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace DradaRel.DBCtrl
{
    public partial class MDData
    {

        #region Property

        /// <summary>
        /// The data folder path is built from the executable's startup folder when MDData is
        /// created, and the database file name below is kept separately from it.
        /// </summary>
        public string DBFilePath = Application.StartupPath + @"\Data\";
        public string DBFileName = "GalnetraData.mdb";

        public string strTableName_SAM_DB = "pat_score_card";
        /// <summary>
        /// Each table field starts empty and is paired with the table-name string above it.
        /// SetADLAvg reads tb_SAMData, so that table must be filled before the call, or the loop
        /// sees no rows.
        /// </summary>
        public DataTable tb_SAMData = new DataTable();
        public string strTableName_PatientScoreCal = "pat_score_cal";
        public DataTable tb_PatientScoreCal = new DataTable();
        public string strTableName_ST = "st";
        public DataTable tb_ST = new DataTable();


        public ClassField fieldDB = new ClassField();
        utilCSV csv = new utilCSV();

        bool IsLoadedSAMDB = false;

        /// <summary>
        /// 2011-0113-03 덤멤의 경우 조사자 체크를 하지 않는다.
        /// </summary>
        public bool m_ISCheckAR_Dem = false;

        /// <summary>
        /// 2011-1213-01 경우 전달비교에서 제외할것인가?
        /// </summary>
        public bool m_이전환자평가표적용경우전달비교에서제외할것인지 = false;
        
        /// <summary>
        /// AR의 11개때문에 추가하는것
        /// 주로 체위변경하기 이하의 5개를 계산할때 
        /// AR에서는 기존[5],[6],[7],[8],[9],[10]에 +11까지 해주어서 6인덱스에 양 5개를 구하면 된다.
        /// </summary>
        public int m_AR관련추가갯수 = 5;

        #endregion

        /// <summary>
        /// Returns a table with a label column and ten score columns. _year and _month are joined
        /// as plain text, so they must already have the widths the stored field uses, such as four
        /// characters for the year and two for the month.
        /// </summary>
        public DataTable SetADLAvg(string _year, string _month)
        {
            int count_rows = 0;
            int code;
            int dress = 0;
            int wash = 0;
            int brush = 0;
            int bath = 0;
            int food = 0;
            int onBed = 0;
            int setUp = 0;
            int sitDown = 0;
            int roomOut = 0;
            int toilet = 0;

            string[] strCol = { " ", "옷벗고입기", "세수하기", "양치질하기", "목욕하기", "식사하기","체위변경하기","일어나앉기","옮겨앉기","방밖으로나오기","화장실사용하기" };
            DataTable dt_ADLAvg = new DataTable();
            DataView rowadlScoreData = this.tb_SAMData.DefaultView;

            // DataColumn expression Substring is 1-based, so this compares characters 10 to 15 of
            // the field named by listInfoField_SAM[211][1] with the six-character year-month text.
            rowadlScoreData.RowFilter = "Substring(" + this.fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + _year + _month + "'";

            // Columns added by name alone are string columns, so the totals and averages written
            // below are stored as their text.
            dt_ADLAvg.Columns.Add(strCol[0]);
            dt_ADLAvg.Columns.Add(strCol[1]);
            dt_ADLAvg.Columns.Add(strCol[2]);
            dt_ADLAvg.Columns.Add(strCol[3]);
            dt_ADLAvg.Columns.Add(strCol[4]);
            dt_ADLAvg.Columns.Add(strCol[5]);
            dt_ADLAvg.Columns.Add(strCol[6]);
            dt_ADLAvg.Columns.Add(strCol[7]);
            dt_ADLAvg.Columns.Add(strCol[8]);
            dt_ADLAvg.Columns.Add(strCol[9]);
            dt_ADLAvg.Columns.Add(strCol[10]);

            // The loop reads through DefaultView, so only rows passing the filter above are
            // counted.
            for (int i = 0; i < this.tb_SAMData.DefaultView.Count; i++)
            {
                // Columns 62 to 71 are read by position. Code 8 scores 5 points and any other code
                // scores code+1; for example, codes 0, 3 and 8 over three rows add 1+4+5 = 10. A
                // DBNull cell becomes empty text, and any text that is not an integer makes
                // Convert.ToInt32 throw FormatException.
                code = Convert.ToInt32(this.tb_SAMData.DefaultView[i][62].ToString());
                if (code == 8)
                    dress = dress + 5;
                else
                    dress = dress + code + 1;

                code = Convert.ToInt32(this.tb_SAMData.DefaultView[i][63].ToString());
                if (code == 8)
                    wash = wash + 5;
                else
                    wash = wash + code + 1;
                
                code = Convert.ToInt32(this.tb_SAMData.DefaultView[i][64].ToString());
                if (code == 8)
                    brush = brush + 5;
                else
                    brush = brush + code + 1;

                code = Convert.ToInt32(this.tb_SAMData.DefaultView[i][65].ToString());
                if (code == 8)
                    bath = bath + 5;
                else
                    bath = bath + code + 1;

                code = Convert.ToInt32(this.tb_SAMData.DefaultView[i][66].ToString());
                if (code == 8)
                    food = food + 5;
                else
                    food = food + code + 1;

                code = Convert.ToInt32(this.tb_SAMData.DefaultView[i][67].ToString());
                if (code == 8)
                    onBed = onBed + 5;
                else
                    onBed = onBed + code + 1;

                code = Convert.ToInt32(this.tb_SAMData.DefaultView[i][68].ToString());
                if (code == 8)
                    setUp = setUp + 5;
                else
                    setUp = setUp + code + 1;

                code = Convert.ToInt32(this.tb_SAMData.DefaultView[i][69].ToString());
                if (code == 8)
                    sitDown = sitDown + 5;
                else
                    sitDown = sitDown + code + 1;

                code = Convert.ToInt32(this.tb_SAMData.DefaultView[i][70].ToString());
                if (code == 8)
                    roomOut = roomOut + 5;
                else
                    roomOut = roomOut + code + 1;

                code = Convert.ToInt32(this.tb_SAMData.DefaultView[i][71].ToString());
                if (code == 8)
                    toilet = toilet + 5;
                else
                    toilet = toilet + code + 1;

                // count_rows ends equal to the filtered row count and is the divisor for every
                // average.
                count_rows = count_rows + 1;
            }


            DataRow newRow = null;
            newRow = dt_ADLAvg.NewRow();
            //환자 조사 총 계수
            newRow[strCol[0]] = "합계";
            newRow[strCol[1]] = dress;
            newRow[strCol[2]] = wash;
            newRow[strCol[3]] = brush;
            newRow[strCol[4]] = bath;
            newRow[strCol[5]] = food;
            newRow[strCol[6]] = onBed;
            newRow[strCol[7]] = setUp;
            newRow[strCol[8]] = sitDown;
            newRow[strCol[9]] = roomOut;
            newRow[strCol[10]] = toilet;
            dt_ADLAvg.Rows.Add(newRow);

            newRow = dt_ADLAvg.NewRow();
            //환자의 조사 1건에 대한 총 등급 획득 개수를 환자의 조사 총 건수로 나누어 환자의 조사시 평균 목표치를 얻어냄
            newRow[strCol[0]] = "평균";
            // Casting to Double avoids integer division, so the example total of 10 over 3 rows
            // gives 3.33. When no row matched, 0.0/0.0 gives NaN, and NaN is stored in every
            // average cell.
            newRow[strCol[1]] = Math.Round((Double)dress / (Double)count_rows, 2);
            newRow[strCol[2]] = Math.Round((Double)wash / (Double)count_rows, 2);
            newRow[strCol[3]] = Math.Round((Double)brush / (Double)count_rows, 2);
            newRow[strCol[4]] = Math.Round((Double)bath / (Double)count_rows, 2);
            newRow[strCol[5]] = Math.Round((Double)food / (Double)count_rows, 2);
            newRow[strCol[6]] = Math.Round((Double)onBed / (Double)count_rows, 2);
            newRow[strCol[7]] = Math.Round((Double)setUp / (Double)count_rows, 2);
            newRow[strCol[8]] = Math.Round((Double)sitDown / (Double)count_rows, 2);
            newRow[strCol[9]] = Math.Round((Double)roomOut / (Double)count_rows, 2);
            newRow[strCol[10]] = Math.Round((Double)toilet / (Double)count_rows, 2);
            dt_ADLAvg.Rows.Add(newRow);

            return dt_ADLAvg;
        }
    }
}
