/*
 * Builds monthly and yearly statistics by narrowing a table's DefaultView with a RowFilter on a
 * year or year-month slice of a key column, sorting it, and walking the visible rows. In most
 * methods, rows whose GetNoUsedData entry is nonzero are skipped. The remaining rows have their
 * ItemArray passed to a fieldDB accumulator that fills counters by ref. Those counters then become
 * percentages, or are copied into a new DataTable whose columns are months. Each method overwrites
 * the shared DefaultView RowFilter and Sort and leaves them set, so later readers of that view see
 * the last filter applied.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;

namespace DradaRel.DBCtrl
{
    public partial class MDData
    {
        //파이차트에 넘어갈 평가부문 평균을 내는 함수
        public double[] GetPatScoreComPie(string _year, string _month)
        {
            // sum receives five per-category counters from fieldDB.PatScoreComPie, and count is
            // the number of rows passed in, so each pie entry is sum[k]/count expressed as a
            // percentage.
            int[] sum = new int[5];
            double[] avgPie = new double[5];
            // "0###" pads the year to four digits and "0#" pads the month to two, so "2011" and
            // "3" make the filter compare against "201103".
            string strYear = Convert.ToInt32(_year).ToString("0###");
            string strMonth = Convert.ToInt32(_month).ToString("0#");
            // The DataView expression Substring is 1-based, so start 10 with length 6 takes the
            // 10th to 15th characters of the key column, the same slice C# Substring(9, 6) takes
            // in GetClassDecName.
            tb_PatientScoreCal.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_PatScoreCal[3][1] + ", 10, 6) = '" + strYear + strMonth + "'"; // 진료월 : 주부
            tb_PatientScoreCal.DefaultView.Sort =
                fieldDB.listInfoField_PatScoreCal[1][1] + " ASC, "
                + fieldDB.listInfoField_PatScoreCal[2][1] + " ASC, "
                + fieldDB.listInfoField_PatScoreCal[3][1] + " ASC";
            int count = 0;
            if (tb_PatientScoreCal.DefaultView.Count > 0)
            {
                // noUseData is read by the same view position i as the row, so its entries follow
                // the filtered and sorted order set just above; only rows whose entry is 0 are
                // accumulated and counted.
                int[] noUseData = GetNoUsedData(tb_PatientScoreCal, 2);   // 계획서의해지 여부
                for (int i = 0; i < tb_PatientScoreCal.DefaultView.Count; i++)
                {
                    DataRow Row;
                    Row = tb_PatientScoreCal.DefaultView[i].Row;
                    object[] ro = Row.ItemArray;
                    if (noUseData[i] == 0)
                    {
                        fieldDB.PatScoreComPie(ro, ref sum);
                        count++;
                    }
                }
            }
            // Example: sum[0] = 3 over count = 8 rows gives 3/8*100 = 37.5, rounded to two
            // decimals.
            avgPie[0] = Math.Round((((double)sum[0] / (double)count) * 100), 2);
            avgPie[1] = Math.Round((((double)sum[1] / (double)count) * 100), 2);
            avgPie[2] = Math.Round(((double)sum[2] / (double)count) * 100, 2);
            avgPie[3] = Math.Round(((double)sum[3] / (double)count) * 100, 2);
            avgPie[4] = Math.Round(((double)sum[4] / (double)count) * 100, 2);
            return avgPie;
        }

        //주부별 평균의 표(excel이용)에 쓰이는 함수
        public DataTable GetAverageClassOfDet(string _year)               // 요양기관 전체평균
        {
            // aSum and aClaNum feed the yearly column; MonthSum[class, month] and MonthSum2[month]
            // feed the twelve monthly columns; fieldDB.AverageClassOfDet fills all of them.
            int aSum = 0;
            int[] aClaNum = new int[4];
            int[,] MonthSum = new int[4, 12];
            int[] MonthSum2 = new int[12];

            DataTable attach = new DataTable();
            string strYear = Convert.ToInt32(_year).ToString("0###");
            // Length 4 keeps only the year part of the same slice, so rows from every month of the
            // year pass.
            tb_PatientScoreCal.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_PatScoreCal[3][1] + ", 10, 4) = '" + strYear + "'"; // 진료월 : 주부
            tb_PatientScoreCal.DefaultView.Sort =
                fieldDB.listInfoField_PatScoreCal[1][1] + " ASC, "
                + fieldDB.listInfoField_PatScoreCal[2][1] + " ASC, "
                + fieldDB.listInfoField_PatScoreCal[3][1] + " ASC";
            attach.Columns.Clear();
            // Thirteen columns: index 0 is the yearly average and indexes 1 to 12 are "1월" to
            // "12월", which is why a monthly value goes to Row[j + 1].
            for (int i = 0; i <= 12; i++)
            {
                string Month;
                if (i == 0)
                {
                    Month = "전체평균";
                }
                else
                {
                    Month = i.ToString() + "월";
                }
                attach.Columns.Add(new DataColumn(Month));
            }
            if (tb_PatientScoreCal.DefaultView.Count > 0)
            {
                int[] noUseData = GetNoUsedData(tb_PatientScoreCal, 2);   // 계획서의해지 여부
                for (int i = 0; i < tb_PatientScoreCal.DefaultView.Count; i++)
                {
                    DataRow Row;
                    Row = tb_PatientScoreCal.DefaultView[i].Row;
                    object[] ro = Row.ItemArray;
                    if (noUseData[i] == 0) fieldDB.AverageClassOfDet(ro, ref aSum, ref aClaNum, ref MonthSum, ref MonthSum2);
                }
            }

            double Avg = 0;                             //주/부별 계
            double monthAvg = 0;                        //주/부별 계
            // One output row per class index 0 to 3; column 0 is aClaNum[i]/aSum*100 rounded to
            // three decimals, so 5 of 20 gives 25.
            for (int i = 0; i < 4; i++)
            {
                DataRow Row = attach.NewRow();
                Avg = Math.Round((((double)aClaNum[i] / (double)aSum) * 100), 3);
                Row[0] = Avg;
                for (int j = 0; j < 12; j++)            //첫째 컬럼제외
                {                                       //월별평균
                    // A month with no total yields 0 rather than a division by zero.
                    if (MonthSum2[j] == 0)              //나누었을때 0 나옴
                    {
                        monthAvg = 0;
                    }
                    else
                    {
                        // Example: MonthSum[1, 2] = 3 and MonthSum2[2] = 4 put 75 in the "3월"
                        // column of row 1.
                        monthAvg = Math.Round((((double)MonthSum[i, j] / (double)MonthSum2[j]) * 100.0), 3);
                    }
                    Row[j + 1] = monthAvg;
                }
                attach.Rows.Add(Row);
            }
            return attach;
        }

        //월별평균의 표(excel이용)에 쓰이는 함수
        public DataTable GetMonthClassOfDet(string _year)                 // 개인별 평균
        {
            // Both arrays are indexed [item 0..38, month 0..11] and filled by fieldDB.ClassOfDet.
            int[,] valCount = new int[39, 12];
            int[,] totCount = new int[39, 12];

            DataTable attach = new DataTable();
            string strYear = Convert.ToInt32(_year).ToString("0###");
            tb_PatientScoreCal.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_PatScoreCal[3][1] + ", 10, 4) = '" + strYear + "'"; // 진료월 : 주부
            tb_PatientScoreCal.DefaultView.Sort =
                fieldDB.listInfoField_PatScoreCal[1][1] + " ASC, "
                + fieldDB.listInfoField_PatScoreCal[2][1] + " ASC, "
                + fieldDB.listInfoField_PatScoreCal[3][1] + " ASC";
            attach.Columns.Clear();
            // Two columns per month, "n월_주" then "n월_부", 24 in all, so month index m occupies
            // columns 2m and 2m+1.
            for (int i = 1; i <= 12; i++)
            {
                string Month;
                Month = i.ToString() + "월_주";
                attach.Columns.Add(new DataColumn(Month));
                Month = i.ToString() + "월_부";
                attach.Columns.Add(new DataColumn(Month));
            }
            if (tb_PatientScoreCal.DefaultView.Count > 0)
            {
                int[] noUseData = GetNoUsedData(tb_PatientScoreCal, 2);   // 계획서의해지 여부
                for (int i = 0; i < tb_PatientScoreCal.DefaultView.Count; i++)
                {
                    DataRow Row;
                    Row = tb_PatientScoreCal.DefaultView[i].Row;
                    object[] ro = Row.ItemArray;
                    if (noUseData[i] == 0) fieldDB.ClassOfDet(ro, ref valCount, ref totCount);
                }
                // One row per item: Row[2m] gets valCount and Row[2m+1] gets totCount, so month
                // index 2 (March) writes columns 4 and 5. With no visible rows, the table comes
                // back with its 24 columns and no rows.
                for (int i = 0; i < 39; i++)
                {
                    int j = 0;
                    DataRow Row = attach.NewRow();
                    for (int m = 0; m < 12; m++)
                    {
                        Row[j] = valCount[i, m];
                        Row[j + 1] = totCount[i, m];
                        j = j + 2;
                    }
                    attach.Rows.Add(Row);
                }
            }
            return attach;
        }

        //계획서의 의사,진료과별항목
        public DataTable GetClassDecName(string _name, string _resident)
        {
            // Single quotes are doubled so the values can sit inside quoted literals of the
            // RowFilter expression; a null argument stays null.
            string escapedName = _name == null ? null : _name.Replace("'", "''");
            string escapedResident = _resident == null ? null : _resident.Replace("'", "''");
            DataTable attach = new DataTable();
            string rowFilter = null;
            // An empty name filters by exact resident; an empty resident matches the name anywhere
            // within field 1 through Like; otherwise both must match exactly. When both are empty,
            // the first branch wins.
            if (escapedName == "")
            {
                rowFilter = fieldDB.listInfoField_PatScoreCal[2][1] + " = '" + escapedResident + "'";
            }
            else if (escapedResident == "")
            {
                rowFilter = fieldDB.listInfoField_PatScoreCal[1][1] + " Like '%" + escapedName + "%'";
            }
            else
            {
                rowFilter = fieldDB.listInfoField_PatScoreCal[1][1] + " = '" + escapedName + "' and "
                    + fieldDB.listInfoField_PatScoreCal[2][1] + " = '" + escapedResident + "'";
            }
            tb_PatientScoreCal.DefaultView.RowFilter = rowFilter;
            // This order (field 1, then 3, then 2, then 4) sets both the row order of the result
            // and the order in which the per-row columns below are added.
            tb_PatientScoreCal.DefaultView.Sort =
                fieldDB.listInfoField_PatScoreCal[1][1] + " ASC, "
                + fieldDB.listInfoField_PatScoreCal[3][1] + " ASC, "
                + fieldDB.listInfoField_PatScoreCal[2][1] + " ASC, "
                + fieldDB.listInfoField_PatScoreCal[4][1] + " ASC";

            attach.Columns.Clear();

            // Three text columns carry fields 1, 2 and 3 under their trimmed names; every further
            // column is added one per visible row.
            string colName = fieldDB.listInfoField_PatScoreCal[1][1].Trim();
            attach.Columns.Add(new DataColumn(colName));
            colName = fieldDB.listInfoField_PatScoreCal[2][1].Trim();
            attach.Columns.Add(new DataColumn(colName));
            colName = fieldDB.listInfoField_PatScoreCal[3][1].Trim();
            attach.Columns.Add(new DataColumn(colName));

            if (tb_PatientScoreCal.DefaultView.Count > 0)
            {
                string strClass = "";
                for (int i = 0; i < tb_PatientScoreCal.DefaultView.Count; i++)
                {
                    List<string> temp_list = new List<string>();
                    DataRow Row;
                    Row = tb_PatientScoreCal.DefaultView[i].Row;
                    DataRow attRow;
                    attRow = attach.NewRow();
                    attRow[0] = Row[fieldDB.listInfoField_PatScoreCal[1][1].Trim()].ToString().Trim();
                    attRow[1] = Row[fieldDB.listInfoField_PatScoreCal[2][1].Trim()].ToString().Trim();
                    attRow[2] = Row[fieldDB.listInfoField_PatScoreCal[3][1].Trim()].ToString().Trim();
                    // 의료기관명의 명칭이 같아도 계획서가 다르면 이항목이 나오도록 2010.08.19
                    strClass = Row[fieldDB.listInfoField_PatScoreCal[3][1].Trim()].ToString().Trim().Substring(9, 6);

                    // strClass is characters 10 to 15 of the field-3 value, so that value needs at
                    // least 15 characters. Each row adds one List<string> column named strClass,
                    // or strClass_i with the row index when that name already exists, so the table
                    // gains one column per row.
                    if (attach.Columns.Contains(strClass))
                        attach.Columns.Add(new DataColumn(strClass + "_" + i.ToString(), typeof(System.Collections.Generic.List<string>)));
                    else
                        attach.Columns.Add(new DataColumn(strClass, typeof(System.Collections.Generic.List<string>)));

                    // The scan stops at the first extra column named exactly strClass; the list
                    // filled by fieldDB.PatClassDec goes into that cell, and this row's other
                    // extra cells stay DBNull.
                    for (int j = 0; j < attach.Columns.Count - 3; j++)
                    {
                        if (attach.Columns[3 + j].ColumnName == strClass)
                        {
                            object[] ro = Row.ItemArray;
                            fieldDB.PatClassDec(ro, ref temp_list);
                            attRow[3 + j] = temp_list;

                            break;
                        }
                    }

                    attach.Rows.Add(attRow);
                }
            }
            return attach;
        }

        //광역별보고:타당성평가(서울특별시)
        public DataTable GetProprietyEstimate2(string _year, ref int count)
        {
            // tempSt holds ten items by twelve months as strings; every cell starts as "0", so a
            // month without a row shows 0.
            DataTable attach = new DataTable();
            attach.Columns.Clear();
            string strYear = Convert.ToInt32(_year).ToString("0###");

            string[,] tempSt = new string[10, 12];                              // 첫배열 : 항목 타당성(주/부) 계 요양일수(주/부) 계 사용약품가액비율 검사뷸 건강보험부담액 건강보험부담액비율
                                                                                // 둘째배열 : 월
            for (int j = 0; j < 12; j++)
            {
                for (int k = 0; k < 10; k++)
                {
                    tempSt[k, j] = "0";
                }
            }

            // Start 1 with length 4 takes the first four characters of the year-month column,
            // which is the year.
            tb_ST.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_ST[1][1] + ", 1, 4) = '" + strYear + "'"; // 통계년월 : 년
            tb_ST.DefaultView.Sort = fieldDB.listInfoField_ST[1][1] + " ASC";

            // count is only ever set to -1, and only when no row matches the year; otherwise the
            // caller's value is left as it was.
            if (tb_ST.DefaultView.Count > 0)
            {
                int rowIndex = 0;
                for (rowIndex = 0; rowIndex < tb_ST.DefaultView.Count; rowIndex++)
                {
                    int i;                                                          //통계 년월 :월(01  ~  12)
                    DataRow Row = tb_ST.DefaultView[rowIndex].Row;
                    object[] ro = Row.ItemArray;
                    // Characters 4 and 5 of the second value give the month, so "201103" becomes
                    // month 3 and column index 2. ro[2] through ro[11] fill rows 0 to 9 of that
                    // column, and if two rows share a month, the later visited one wins.
                    string _month = ro[1].ToString().Substring(4, 2);
                    i = Convert.ToInt32(_month);
                    tempSt[0, i - 1] = ro[2].ToString().Trim();                     //1월부터 12월
                    tempSt[1, i - 1] = ro[3].ToString().Trim();                     //1월부터 12월
                    tempSt[2, i - 1] = ro[4].ToString().Trim();                     //1월부터 12월
                    tempSt[3, i - 1] = ro[5].ToString().Trim();                     //1월부터 12월
                    tempSt[4, i - 1] = ro[6].ToString().Trim();                     //1월부터 12월
                    tempSt[5, i - 1] = ro[7].ToString().Trim();                     //1월부터 12월
                    tempSt[6, i - 1] = ro[8].ToString().Trim();                     //1월부터 12월
                    tempSt[7, i - 1] = ro[9].ToString().Trim();                     //1월부터 12월
                    tempSt[8, i - 1] = ro[10].ToString().Trim();                     //1월부터 12월
                    tempSt[9, i - 1] = ro[11].ToString().Trim();                     //1월부터 12월
                }
            }
            else
                count = -1;                 //데이터 없음

            // Twelve columns "1월" to "12월", one per month index of tempSt.
            for (int i = 1; i <= 12; i++)
            {
                string Month = i.ToString() + "월";
                attach.Columns.Add(new DataColumn(Month));
            }

            // Ten rows, one per item, each copying its twelve monthly strings.
            for (int i = 0; i < 10; i++)
            {
                DataRow Row = attach.NewRow();
                for (int j = 0; j < 12; j++)
                {
                    Row[j] = tempSt[i, j];
                }
                attach.Rows.Add(Row);
            }
			return attach;
        }

        // 전달과 당월을 비교한 평가 비율
        public DataTable GetProprietyEstimate(string _year, ref int cntNullList)
        {
            // Computes ten monthly rates for _year. Five rates come from cntTotal counters. The
            // other five compare each record with the same name and resident in the previous
            // month. The name, resident, amount and etc lists are parallel: entry j of month slot
            // m describes one record in all of them, and etc[k][m][j] is its k-th of 56 integer
            // values.
            DataTable attach = new DataTable();

            // Thirteen month slots; the loop below treats slot i-1 as the month before slot i, so
            // slot 0 only ever serves as the predecessor of January.
            List<string>[] temp_List_SAMData_Name = new List<string>[13];
            List<string>[] temp_List_SAMData_Resident = new List<string>[13];
            List<decimal>[] temp_List_SAMData_Amount = new List<decimal>[13];
            List<List<int>>[] temp_List_SAMData_Etc = new List<List<int>>[56];
            // cntTotal[k][m] for k 0 to 11 holds the numerator and denominator counters behind the
            // first five rates.
            List<int[]> cntTotal = new List<int[]>();

            for (int i = 0; i < 13; ++i)
                temp_List_SAMData_Name[i] = new List<string>();
            for (int i = 0; i < 13; ++i)
                temp_List_SAMData_Resident[i] = new List<string>();
            for (int i = 0; i < 13; ++i)
                temp_List_SAMData_Amount[i] = new List<decimal>();

            for (int i = 0; i < 56; ++i)
            {
                temp_List_SAMData_Etc[i] = new List<List<int>>();

                for (int j = 0; j < 13; ++j)
                {
                    temp_List_SAMData_Etc[i].Add(new List<int>());
                }
            }

            for (int i = 0; i < 12; ++i)
                cntTotal.Add(new int[13]);

            string strYear = System.Convert.ToInt32(_year).ToString("0###");
            // strBeforeYear is one year earlier, so for 2011 the range starts at "201012".
            string strBeforeYear = (System.Convert.ToInt32(_year) - 1).ToString("0###");

            attach.Columns.Clear();
            for (int i = 1; i <= 12; i++)
            {
                string Month = i.ToString() + "월";
                attach.Columns.Add(new DataColumn(Month));
            }

            // String comparison on the six-character year-month slice admits thirteen months, the
            // previous December through December of _year, for example "201012" to "201112".
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) >= '"     //차트년도 : 주부 2011.09.07
                 + strBeforeYear + "12"
                 + "' and Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) <= '"
                 + strYear + "12"
                 + "'";
            // Within a month, this sort fixes the list order of records and therefore which
            // previous-month record is met first for a given name and resident.
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[2][1] + " ASC, " + fieldDB.listInfoField_SAM[4][1] + " DESC";

            if (tb_SAMData.DefaultView.Count > 0)
            {
                // The table is passed with 1 here, against 2 for tb_PatientScoreCal; as above,
                // entries are read by view position.
                int[] noUseData = GetNoUsedData(tb_SAMData, 1);             // 계획서의해지 여부
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    DataRow Row;
                    Row = tb_SAMData.DefaultView[i].Row;
                    object[] ro = Row.ItemArray;
                    if (noUseData[i] == 0)
                        fieldDB.ProprietyEstimate(ro, ref temp_List_SAMData_Name, ref temp_List_SAMData_Resident, ref temp_List_SAMData_Amount, ref temp_List_SAMData_Etc, ref cntTotal, strYear);
                }
            }

            List<List<int>>[] etc = temp_List_SAMData_Etc;

            decimal[] rate_sjb = new decimal[13];
            decimal[] rate_ygc = new decimal[13];
            decimal[] rate_mncrc = new decimal[13];
            decimal[] rate_jbncrc = new decimal[13];
            decimal[] rate_total = new decimal[13];

            int[] cntGyeob = new int[13];
            int[] cntGyeobYes = new int[13];
            decimal[] rate_gyeob = new decimal[13];
            int[] cntHase = new int[13];
            int[] cntPatesRobi = new int[13];
            decimal[] rate_hase = new decimal[13];
            int[] cntPesRobi = new int[13];
            int[] cntPesRobies = new int[13];
            decimal[] rate_pesju = new decimal[13];
            int[] cntPatetMar = new int[13];
            int[] cntPetMar = new int[13];
            decimal[] rate_pemar = new decimal[13];
            int[] cntHyTot = new int[13];
            int[] cntHyMar = new int[13];
            decimal[] rate_hytot = new decimal[13];

            for (int i = 1; i <= 12; i++)                                   // 1월부터 12월까지
            {
                int prevCount = temp_List_SAMData_Name[i - 1].Count;        // 전달
                int curCount = temp_List_SAMData_Name[i].Count;             // 해당 월

                // Every record of month i is compared with every record of month i-1. A pair needs
                // the same name and resident and must pass the etc[15] test. The break sits inside
                // that test, so a record pairs with at most one predecessor, and a same-name
                // record that fails the test does not stop the scan.
                if (prevCount > 0 && curCount > 0)
                {
                    for (int j = 0; j < curCount; j++)
                    {
                        for (int k0 = 0; k0 < prevCount; k0++)
                        {                                                   // m_이전환자평가표적용경우전달비교에서제외할것인지 : false 일때는 이전 적용경우도 계산에 포함시켜서 돌림
                            if (temp_List_SAMData_Name[i - 1][k0] == temp_List_SAMData_Name[i][j] && temp_List_SAMData_Resident[i - 1][k0] == temp_List_SAMData_Resident[i][j])
                            {
                                // With the flag true, only etc[15] equal to 2 passes; with it
                                // false, any value except 1 passes.
                                if ((m_이전환자평가표적용경우전달비교에서제외할것인지 == true && etc[15][i][j] == 2) || (m_이전환자평가표적용경우전달비교에서제외할것인지 == false && etc[15][i][j] != 1))
                                {
                                    // The pair enters cntHyTot when the previous sum of etc[1] to
                                    // etc[10] is nonzero and etc[27] is not 1 in both months. It
                                    // enters cntHyMar when that sum fell, so 5 to 3 counts and 5
                                    // to 5 does not.
                                    int All_Sum_robi = 0;
                                    int All_Sum_robi2 = 0;
                                    for (int n = 1; n <= 10; n++)
                                    {
                                        All_Sum_robi += etc[n][i - 1][k0];
                                        All_Sum_robi2 += etc[n][i][j];
                                    }

                                    if (All_Sum_robi != 0 && (etc[27][i - 1][k0] != 1 || etc[27][i][j] != 1))
                                    {
                                        cntHyTot[i]++;
                                        if (All_Sum_robi - All_Sum_robi2 > 0) cntHyMar[i]++;
                                    }

                                    // cntHase needs etc[26] equal to 1 in both months;
                                    // cntPatesRobi counts those pairs whose etc[11] to etc[14] sum
                                    // went from 0 to at least 1.
                                    int All_Sum_four = etc[11][i - 1][k0] + etc[12][i - 1][k0] + etc[13][i - 1][k0] + etc[14][i - 1][k0];
                                    int All_Sum_four2 = etc[11][i][j] + etc[12][i][j] + etc[13][i][j] + etc[14][i][j];

                                    if (etc[26][i - 1][k0] == 1 && etc[26][i][j] == 1)
                                    {
                                        cntHase[i]++;
                                        if (All_Sum_four == 0 && All_Sum_four2 >= 1)
                                        {
                                            cntPatesRobi[i]++;
                                        }
                                    }

                                    // The level is the highest nonzero index among etc[11] to
                                    // etc[14], mapped to 1 through 4. For example, a previous
                                    // 2,0,0,0 has sum 2 and level 1.
                                    if (All_Sum_four > 0)
                                    {
                                        int All_Sum_two = 0;
                                        if (etc[14][i - 1][k0] > 0) All_Sum_two = 4;
                                        else if (etc[13][i - 1][k0] > 0) All_Sum_two = 3;
                                        else if (etc[12][i - 1][k0] > 0) All_Sum_two = 2;
                                        else if (etc[11][i - 1][k0] > 0) All_Sum_two = 1;

                                        int All_Sum_two2 = 0;
                                        if (etc[14][i][j] > 0) All_Sum_two2 = 4;
                                        else if (etc[13][i][j] > 0) All_Sum_two2 = 3;
                                        else if (etc[12][i][j] > 0) All_Sum_two2 = 2;
                                        else if (etc[11][i][j] > 0) All_Sum_two2 = 1;

                                        // A pair enters cntPesRobi unless sum and level move in
                                        // opposite directions. Example: prev 2,0,0,0 and current
                                        // all zero is down only, so it counts in both. Prev
                                        // 0,3,0,0 (sum 3, level 2) against current 0,0,0,1 (sum 1,
                                        // level 4) is both down and up, so it is skipped.
                                        bool isDown = All_Sum_four > All_Sum_four2 || All_Sum_two > All_Sum_two2;
                                        bool isUp = All_Sum_four < All_Sum_four2 || All_Sum_two < All_Sum_two2;
                                        if (!isDown || !isUp)
                                        {
                                            cntPesRobi[i]++;
                                            if (isDown) cntPesRobies[i]++;
                                        }
                                    }

                                    // The drop must reach 5% of the previous amount: 200000
                                    // falling to 190000 drops 10000, which equals 5% and counts.
                                    if (etc[30][i - 1][k0] == 1 && etc[30][i][j] == 1 && etc[28][i][j] != 1 && etc[31][i][j] != 1)
                                    {
                                        cntGyeob[i]++;
                                        decimal prevAmount = temp_List_SAMData_Amount[i - 1][k0];
                                        decimal curAmount = temp_List_SAMData_Amount[i][j];

                                        if (prevAmount - curAmount >= prevAmount * 0.05m)
                                        {
                                            cntGyeobYes[i]++;
                                        }
                                    }

                                    int All_Sum_hase = 0;
                                    // The level is 3 if etc[33] >= 7, etc[34] >= 7 or etc[35] >=
                                    // 4; it is 2 if these are >= 4, >= 4 or >= 3; otherwise it is
                                    // 1. Only pairs whose previous month is at level 2 or higher
                                    // enter the count.
                                    if (etc[33][i - 1][k0] >= 7 || etc[34][i - 1][k0] >= 7 || etc[35][i - 1][k0] >= 4)
                                    {
                                        All_Sum_hase = 3;
                                    }
                                    else if (etc[33][i - 1][k0] >= 4 || etc[34][i - 1][k0] >= 4 || etc[35][i - 1][k0] >= 3)
                                    {
                                        All_Sum_hase = 2;
                                    }
                                    else
                                    {
                                        All_Sum_hase = 1;
                                    }
                                    int All_Sum_hase2 = 0;
                                    if (etc[33][i][j] >= 7 || etc[34][i][j] >= 7 || etc[35][i][j] >= 4)
                                    {
                                        All_Sum_hase2 = 3;
                                    }
                                    else if (etc[33][i][j] >= 4 || etc[34][i][j] >= 4 || etc[35][i][j] >= 3)
                                    {
                                        All_Sum_hase2 = 2;
                                    }
                                    else
                                    {
                                        All_Sum_hase2 = 1;
                                    }
                                    if (All_Sum_hase >= 2)
                                    {
                                        cntPatetMar[i]++;
                                        bool One_a = false;
                                        bool Two_a = false;
                                        bool Three_a = false;
                                        bool Four_a = false;
                                        if (All_Sum_hase > All_Sum_hase2)
                                        {
                                            One_a = true;
                                        }
                                        else if (All_Sum_hase < All_Sum_hase2)
                                        {
                                            Two_a = true;
                                        }
                                        if (etc[32][i - 1][k0] > etc[32][i][j])
                                        {
                                            Three_a = true;
                                        }
                                        else if (etc[32][i - 1][k0] < etc[32][i][j])
                                        {
                                            Four_a = true;
                                        }
                                        // A pair improves when the level or etc[32] drops, but not
                                        // when one drops while the other rises. For example, a
                                        // level going from 3 to 2 with etc[32] unchanged improves,
                                        // while the same drop with a higher etc[32] does not.
                                        if (One_a == true || Three_a == true)
                                        {
                                            if (!(One_a == true && Four_a == true) && !(Three_a == true && Two_a == true))
                                            {
                                                cntPetMar[i]++;
                                            }
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // When either month has no records, the five pair-based rates become -1, and
                    // the block below leaves them there.
                    rate_gyeob[i] = -1;
                    rate_hase[i] = -1;
                    rate_pesju[i] = -1;
                    rate_pemar[i] = -1;
                    rate_hytot[i] = -1;
                }

                // Each of these four rates is cntTotal[odd]/cntTotal[even]*100 rounded to two
                // decimals, staying 0 when the denominator is 0; 3 of 12 gives 25.
                if (cntTotal[0][i] != 0) rate_sjb[i] = Math.Round((decimal)cntTotal[1][i] / (decimal)cntTotal[0][i] * 100, 2);
                if (cntTotal[2][i] != 0) rate_ygc[i] = Math.Round((decimal)cntTotal[3][i] / (decimal)cntTotal[2][i] * 100, 2);
                if (cntTotal[4][i] != 0) rate_mncrc[i] = Math.Round((decimal)cntTotal[5][i] / (decimal)cntTotal[4][i] * 100, 2);
                if (cntTotal[6][i] != 0) rate_jbncrc[i] = Math.Round((decimal)cntTotal[7][i] / (decimal)cntTotal[6][i] * 100, 2);
                if (cntTotal[8][i] != 0)
                {
                    // cntTotal[10] is written back as [8] minus [9]; 20 and 5 give 15/20 = 75.
                    cntTotal[10][i] = cntTotal[8][i] - cntTotal[9][i];
                    rate_total[i] = Math.Round((decimal)cntTotal[10][i] / (decimal)cntTotal[8][i] * 100, 2);
                }

                if (prevCount > 0 && curCount > 0)
                {
                    // With records in both months but no pair reaching a given denominator, that
                    // rate stays 0.
                    if (cntGyeob[i] != 0) rate_gyeob[i] = Math.Round((decimal)cntGyeobYes[i] / (decimal)cntGyeob[i] * 100, 2);
                    if (cntHase[i] != 0) rate_hase[i] = Math.Round((decimal)cntPatesRobi[i] / (decimal)cntHase[i] * 100, 2);
                    if (cntPesRobi[i] != 0) rate_pesju[i] = Math.Round((decimal)cntPesRobies[i] / (decimal)cntPesRobi[i] * 100, 2);
                    if (cntPatetMar[i] != 0) rate_pemar[i] = Math.Round((decimal)cntPetMar[i] / (decimal)cntPatetMar[i] * 100, 2);
                    if (cntHyTot[i] != 0) rate_hytot[i] = Math.Round((decimal)cntHyMar[i] / (decimal)cntHyTot[i] * 100, 2);
                }

                // Ten values in this fixed order become rows 0 to 9 of the result.
                List<string> temp_list19 = new List<string>();
                temp_list19.Add(System.Convert.ToString(rate_sjb[i]));
                temp_list19.Add(System.Convert.ToString(rate_ygc[i]));
                temp_list19.Add(System.Convert.ToString(rate_mncrc[i]));
                temp_list19.Add(System.Convert.ToString(rate_jbncrc[i]));
                temp_list19.Add(System.Convert.ToString(rate_total[i]));
                temp_list19.Add(System.Convert.ToString(rate_gyeob[i]));
                temp_list19.Add(System.Convert.ToString(rate_hase[i]));
                temp_list19.Add(System.Convert.ToString(rate_pesju[i]));
                temp_list19.Add(System.Convert.ToString(rate_pemar[i]));
                temp_list19.Add(System.Convert.ToString(rate_hytot[i]));

                // cntNullList rises by one for each month whose ten strings all equal "0"; a -1
                // rate keeps the month from counting, and the caller's starting value carries
                // over.
                for (int k = 0; k < temp_list19.Count; k++)
                {
                    if (temp_list19[k] != "0") break;
                    if (k == temp_list19.Count - 1) cntNullList++;
                }

                // The first pass (January) creates the ten rows with values in column 0; every
                // later month writes column i-1 of those same rows.
                if (attach.Rows.Count == 0)
                {
                    for (int l = 0; l < temp_list19.Count; l++)
                    {
                        DataRow Row;
                        Row = attach.NewRow();
                        Row[0] = temp_list19[l];
                        attach.Rows.Add(Row);
                    }
                }
                else
                {
                    for (int l = 0; l < temp_list19.Count; l++)
                    {
                        DataRow Row;
                        Row = attach.Rows[l];
                        Row[i - 1] = temp_list19[l];
                    }
                }
            }
            return attach;
        }
    }
}
