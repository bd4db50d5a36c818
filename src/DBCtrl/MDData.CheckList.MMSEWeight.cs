/*
 * Builds three report tables for one inspection year and month from the shared tb_SAMData table.
 * The first lists records whose date in column 55 lies more than 180 days before the first day of
 * the following month. The second lists items set to "1" in a patient's previous-month record but
 * "0" in the current one. The third lists current-month weights that fell by at least 10% against
 * an earlier record or by 5% against the previous month's record. Each method narrows
 * tb_SAMData.DefaultView with a RowFilter on the yyyyMM slice of field 211, calls
 * GetNoUsedData(tb_SAMData, 1) while that filter and sort are in place, and indexes its flags by
 * row position. Every method rewrites the same view's RowFilter and Sort, leaves them set
 * afterwards, and returns null when the current month has no rows.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace DradaRel.DBCtrl
{
    public partial class MDData
    {
        #region 미조치 환자 검증 함수

        /// <summary>
        /// 미조치자 확인 DataTable 생성 메소드
        /// </summary>
        /// <param name="_year">검사년도</param>
        /// <param name="_month">검사월</param>
        /// <returns>MD_IsMMSEXceed</returns>
        public DataTable IsMMSEXceed(string _year, string _month)
        {
            // Stays null when the month filter matches no rows, so callers get null rather than an
            // empty table in that case. Once any row matches, a table is returned even if no
            // record passes the 180-day test.
            DataTable md_IsMMSEXceed = null;

            //미조치자용 날짜 포맷
            string checkYear = Convert.ToInt32(_year).ToString("0###");
            // "0###" pads the year to at least four digits and "0#" pads the month to two, so year
            // "2024" and month "3" become "2024" and "03". The filter compares against their
            // concatenation "202403", which must match the six characters taken from field 211.
            string checkMonth = Convert.ToInt32(_month).ToString("0#");

            // 최초 검사(tb_SAMData) 자료 필터
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + checkYear + checkMonth + "'";
            // The RowFilter set just above uses the DataColumn expression SUBSTRING, which counts
            // from 1, so (…, 10, 6) takes the characters at 0-based offsets 9 to 14, the yyyyMM
            // part of field 211. This sort fixes the view order that both GetNoUsedData and the
            // loop below index by i. The filter and sort stay set on tb_SAMData.DefaultView after
            // the method returns.
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";
            #region 최초 검사 당월 검사 확인 후 없으면 패스
            // With no rows for the month nothing else runs and the method returns null.
            if (tb_SAMData.DefaultView.Count > 0)
            {
                // 사용 중지된 데이터를 검색하여 배열에 넣어줌.
                int[] notUsed = this.GetNoUsedData(tb_SAMData, 1); // 사용안함 체크여부

                // 미조치자 출력을 위한 데이터  
                int stageYear = Convert.ToInt32(checkYear); // 당월
                // The cutoff is the first day of the month after the inspection month; for
                // inspection month 2024-03 this gives year 2024, month 4.
                int stageMonth = (Convert.ToInt32(checkMonth)) + 1;  // 당월

                // December rolls into January of the next year: month 12 becomes 13 here, so
                // 2023-12 gives stageYear 2024 and stageMonth 1.
                if (stageMonth > 12)
                {
                    stageYear++;
                    stageMonth = 1;
                }

                // Header prefix such as "2024년 4월 01일까지의 ", with the month not zero-padded. It
                // becomes part of the third column's name, and the fill code below must build
                // exactly the same string to address that column.
                string stageStr = (stageYear.ToString() + "년 " + stageMonth.ToString() + "월 01일까지의 ");

                // Parsed from "yyyy-M-01". Every gap below is measured from this date, so a record
                // dated 2024-03-31 with inspection month 2024-03 counts 1 day.
                DateTime stageDate = Convert.ToDateTime(stageYear.ToString() + "-" + stageMonth.ToString() + "-01");
                // Created only after at least one row matched the month.
                md_IsMMSEXceed = new DataTable();

                #region 컬럼 생성
                md_IsMMSEXceed.Columns.Add("이름");
                md_IsMMSEXceed.Columns.Add("마지막실시일");
                // Columns.Add with only a name creates string columns, so all three cells are
                // stored as text.
                md_IsMMSEXceed.Columns.Add(stageStr + "기간");
                #endregion

                #region dataTable 검증 for문

                // 최초 FS DataTable 자료 Count 만큼 증가
                for (int i = 0; i < tb_SAMData.DefaultView.Count; ++i)
                {
                    // 사용안함 체크 : 0 이면 진행 
                    if (notUsed[i] == 0)
                    {
                        // DataTable 한줄 읽어옴.
                        DataRow dr = tb_SAMData.DefaultView[i].Row;
                        // ItemArray is read by position: index 1 supplies the name shown in the
                        // report and index 55 the date tested against the cutoff.
                        object[] line = dr.ItemArray;
                        // Any exception from an unparsable or missing date, in GetCheckDate or
                        // Convert.ToDateTime, is swallowed, and that record is left out of the
                        // report without notice.
                        try
                        {
                            // 마지막 실시일이 180일 넘은 사람 출력
                            string[] mmseDate = GetCheckDate(line[55].ToString());

                            // Only the first three entries of GetCheckDate's result are used,
                            // joined with dashes as year-month-day for Convert.ToDateTime.
                            DateTime mmseCheckYMD = Convert.ToDateTime(mmseDate[0] + "-" + mmseDate[1] + "-" + mmseDate[2]);
                            // Positive when the record lies before the cutoff. A record dated
                            // after the cutoff gives a negative gap and is never listed.
                            TimeSpan TimeGap = stageDate - mmseCheckYMD;

                            // Strictly more than 180 whole days. With cutoff 2024-01-01, a record
                            // dated 2023-07-01 gives 184 days and is listed, while one dated
                            // 2023-07-05 gives exactly 180 and is not.
                            if (TimeGap.Days > 180)
                            {
                                DataRow _dr = md_IsMMSEXceed.NewRow();
                                _dr["이름"] = line[1].ToString();
                                // The displayed date follows the current culture's short date
                                // pattern.
                                _dr["마지막실시일"] = mmseCheckYMD.ToShortDateString();
                                // The day count is stored as text under the column name built from
                                // stageStr.
                                _dr[stageStr + "기간"] = TimeGap.Days.ToString();

                                md_IsMMSEXceed.Rows.Add(_dr);
                            }
                        }
                        catch { }

                    }
                }

                #endregion
            }
            #endregion

            // Null when the month had no rows; otherwise the table of listed records, which may
            // have no rows.
            return md_IsMMSEXceed;
        }

        #endregion

        #region 혈성환자 검증 함수

        /// <summary>
        /// 혼성환자 확인 DataTable 생성 메소드
        /// </summary>
        /// <param name="_year"></param>
        /// <param name="_month"></param>
        /// <returns></returns>
        public DataTable IsInCur(string _year, string _month)
        {
            // Remains null when either the current or the previous month has no rows; the result
            // table exists only when both do.
            DataTable md_IsInCur = null; // 전월이 없음. (당월만 등록)
            DataTable tmpBForTable = null;
            DataTable tmpCurTable = null;

            //혼성기준 : 검사년도,검사월 포맷
            int stageYear = Convert.ToInt32(_year);
            // Month stays numeric here so the previous month can be computed by subtraction.
            int stageMonth = Convert.ToInt32(_month);

            string checkYear = stageYear.ToString("0###");
            // Same padding as in IsMMSEXceed, giving the yyyyMM key for the current month.
            string checkMonth = stageMonth.ToString("0#");

            //혼성기준 : 전 검사년도, 전 검사월 포맷 
            int stageYearBefore = stageYear;
            // The comparison month is the one just before the inspection month.
            int stageMonthBefore = stageMonth - 1;

            // January wraps to December of the prior year, so inspection 2024-01 compares against
            // key "202312".
            if (stageMonthBefore == 0)
            {
                stageYearBefore--;
                stageMonthBefore = 12;
            }

            string checkYearBefore = stageYearBefore.ToString("0###");
            // Padded the same way so the key matches the six characters the filter extracts.
            string checkMonthBefore = stageMonthBefore.ToString("0#");

            // 최초 검사(tb_SAMData) 자료 필터
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + checkYear + checkMonth + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";

            // This must run while the view still holds the current month's filter and sort,
            // because notUsed[i] is later read against row i of tmpCurTable.
            int[] notUsed = this.GetNoUsedData(tb_SAMData, 1);
            // ToTable copies the filtered, sorted rows into a new table. tmpCurTable therefore
            // keeps the current month even after the view is re-filtered below.
            tmpCurTable = tb_SAMData.DefaultView.ToTable();

            // Without current-month rows the previous month is never read and null is returned.
            if (tmpCurTable.Rows.Count > 0)
            {
                // Re-points the same shared view at the previous month. When this branch runs,
                // tb_SAMData.DefaultView is left with this filter after the method returns.
                tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + checkYearBefore + checkMonthBefore + "'";
                tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";
                // Snapshot of the previous month, sorted the same way as the current month.
                tmpBForTable = tb_SAMData.DefaultView.ToTable();

                // Without previous-month rows there is nothing to compare, so no table is created
                // and null is returned.
                if (tmpBForTable.Rows.Count > 0)
                {
                    #region 컬럼 생성

                    // Four string columns: patient name, item label, previous-month mark and
                    // current-month mark.
                    md_IsInCur = new DataTable();
                    md_IsInCur.Columns.Add("이름");
                    md_IsInCur.Columns.Add("질환");
                    md_IsInCur.Columns.Add("전월");
                    md_IsInCur.Columns.Add("당월");

                    #endregion

                    #region dataTable 검증 for문

                    // Every current-month row is compared with every previous-month row, so the
                    // work grows with the product of the two row counts.
                    for (int i = 0; i < tmpCurTable.Rows.Count; ++i)
                    {
                        // 사용안함 체크 : 0 이면 진행
                        if (notUsed[i] == 1)
                            continue;

                        // 전월 Row 읽기
                        for (int ii = 0; ii < tmpBForTable.Rows.Count; ++ii)
                        {
                            // Rows are paired when column 2 matches as text. If the previous month
                            // holds two rows with the same column 2 value, each pairing is
                            // checked, so the same item can be reported twice for one patient.
                            if (tmpCurTable.Rows[i][2].ToString() == tmpBForTable.Rows[ii][2].ToString())
                            {
                                #region 21. 혼수 항목 체크
                                // Each item check is independent and fires only on the exact
                                // strings "0" now and "1" before. A null or DBNull cell yields ""
                                // and never matches, and an item that stayed set or is newly set
                                // this month is not reported. One patient can therefore produce
                                // several rows, one for each item that went from set to cleared.
                                if (tmpCurTable.Rows[i][33].ToString() == "0" && tmpBForTable.Rows[ii][33].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    // The name comes from the current-month row's column 1.
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "혼수";
                                    // The marks are fixed: ○ because the item was set last month,
                                    // X because it is not set this month.
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 48. 당뇨 항목 체크
                                // The blocks that follow repeat the same rule on other column
                                // positions, each with its own label in the 질환 cell.
                                if (tmpCurTable.Rows[i][85].ToString() == "0" && tmpBForTable.Rows[ii][85].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "당뇨";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion
                                #region 49. 고혈압 항목 체크
                                if (tmpCurTable.Rows[i][92].ToString() == "0" && tmpBForTable.Rows[ii][92].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "고혈압";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion
                                #region 50. 요로감염 항목 체크
                                if (tmpCurTable.Rows[i][93].ToString() == "0" && tmpBForTable.Rows[ii][93].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "요로감염";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion
                                #region 51. 말초혈관질환 항목 체크
                                if (tmpCurTable.Rows[i][94].ToString() == "0" && tmpBForTable.Rows[ii][94].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "말초혈관질환";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion
                                #region 52. 하지마비 항목 체크
                                if (tmpCurTable.Rows[i][95].ToString() == "0" && tmpBForTable.Rows[ii][95].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "하지마비";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion
                                #region 53. 사지마비 항목 체크
                                if (tmpCurTable.Rows[i][96].ToString() == "0" && tmpBForTable.Rows[ii][96].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "사지마비";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 54. 편마비 항목 체크
                                if (tmpCurTable.Rows[i][97].ToString() == "0" && tmpBForTable.Rows[ii][97].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "편마비";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 55. 뇌성마비 항목 체크
                                if (tmpCurTable.Rows[i][98].ToString() == "0" && tmpBForTable.Rows[ii][98].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "뇌성마비";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 56. 뇌혈관질환 항목 체크
                                if (tmpCurTable.Rows[i][99].ToString() == "0" && tmpBForTable.Rows[ii][99].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "뇌혈관질환";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 57. 파킨슨증후군 항목 체크
                                if (tmpCurTable.Rows[i][100].ToString() == "0" && tmpBForTable.Rows[ii][100].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "파킨슨";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 58. 척수손상 항목 체크
                                if (tmpCurTable.Rows[i][101].ToString() == "0" && tmpBForTable.Rows[ii][101].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "척수손상";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 59. 중증근무력증 및 기타 근신경성 장애 항목 체크
                                if (tmpCurTable.Rows[i][102].ToString() == "0" && tmpBForTable.Rows[ii][102].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "중증근무력증 및 기타 근신경성 장애";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 60. 근육의 원발성 장애 항목 체크
                                if (tmpCurTable.Rows[i][103].ToString() == "0" && tmpBForTable.Rows[ii][103].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "근육의 원발성 장애";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 61. 다발성경화증 항목 체크
                                if (tmpCurTable.Rows[i][104].ToString() == "0" && tmpBForTable.Rows[ii][104].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "다발성경화증";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 62. 헌팅톤병 항목 체크
                                if (tmpCurTable.Rows[i][105].ToString() == "0" && tmpBForTable.Rows[ii][105].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "헌팅톤병";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 63. 유전성 운동실조 항목 체크
                                if (tmpCurTable.Rows[i][106].ToString() == "0" && tmpBForTable.Rows[ii][106].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "유전성 운동실조";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 64. 척추성 근육위축 및 관련 증후군 항목 체크
                                if (tmpCurTable.Rows[i][107].ToString() == "0" && tmpBForTable.Rows[ii][107].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "척추성 근육위축 및 관련 증후군";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 65. 전신 위축 항목 체크
                                if (tmpCurTable.Rows[i][108].ToString() == "0" && tmpBForTable.Rows[ii][108].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "전신 위축";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 66. 안근마비 항목 체크
                                if (tmpCurTable.Rows[i][109].ToString() == "0" && tmpBForTable.Rows[ii][109].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "안근마비";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 67. 비정형바이러스감염 항목 체크
                                if (tmpCurTable.Rows[i][110].ToString() == "0" && tmpBForTable.Rows[ii][110].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "비정형바이러스감염";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 68. 아급성 괴사성 뇌병증 항목 체크
                                if (tmpCurTable.Rows[i][111].ToString() == "0" && tmpBForTable.Rows[ii][111].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "아급성 괴사성 뇌병증";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 69. 후천성면역결핍증 항목 체크
                                if (tmpCurTable.Rows[i][112].ToString() == "0" && tmpBForTable.Rows[ii][112].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "후천성면역결핍증";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 70. 치매 항목 체크
                                if (tmpCurTable.Rows[i][113].ToString() == "0" && tmpBForTable.Rows[ii][113].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "치매";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 71. 고지혈증 항목 체크
                                if (tmpCurTable.Rows[i][114].ToString() == "0" && tmpBForTable.Rows[ii][114].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "고지혈증";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 72. 심부전 항목 체크
                                if (tmpCurTable.Rows[i][115].ToString() == "0" && tmpBForTable.Rows[ii][115].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "심부전";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 73. 만성폐색성폐질환 항목 체크
                                if (tmpCurTable.Rows[i][116].ToString() == "0" && tmpBForTable.Rows[ii][116].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "만성폐색성폐질환";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 74. 천식 항목 체크
                                if (tmpCurTable.Rows[i][117].ToString() == "0" && tmpBForTable.Rows[ii][117].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "천식";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 76. 콰시오르코르 항목 체크
                                if (tmpCurTable.Rows[i][119].ToString() == "0" && tmpBForTable.Rows[ii][119].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "콰시오르코르";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 77. 영양성 소모증 항목 체크
                                if (tmpCurTable.Rows[i][120].ToString() == "0" && tmpBForTable.Rows[ii][120].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "영양성 소모증";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 78. 소모성 콰시오르코르 항목 체크
                                if (tmpCurTable.Rows[i][121].ToString() == "0" && tmpBForTable.Rows[ii][121].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "소모성 콰시오르코르";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 79. 상세불명의 중증 단백칼로리 영양실조 항목 체크
                                if (tmpCurTable.Rows[i][122].ToString() == "0" && tmpBForTable.Rows[ii][122].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "상세불명의 중증 단백칼로리 영양실조";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 80. 중증도 및 경도의 단백칼로리 영양실조 항목 체크
                                if (tmpCurTable.Rows[i][123].ToString() == "0" && tmpBForTable.Rows[ii][123].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "중증도 및 경도의 단백칼로리 영양실조";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 81. 단백칼로리 영양실조로 인한 발육지체 항목 체크
                                if (tmpCurTable.Rows[i][124].ToString() == "0" && tmpBForTable.Rows[ii][124].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "단백칼로리 영양실조로 인한 발육지체";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 82. 상세불명의 단백칼로리 영양실조 항목 체크
                                if (tmpCurTable.Rows[i][125].ToString() == "0" && tmpBForTable.Rows[ii][125].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "상세불명의 단백칼로리 영양실조";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 102. 배뇨관련 루 관리 항목 체크
                                // From here the checked positions are 188, 189, 190, 196 and 198.
                                if (tmpCurTable.Rows[i][188].ToString() == "0" && tmpBForTable.Rows[ii][188].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "배뇨관련 루 관리";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 116. 배변관련 루 관리 항목 체크
                                if (tmpCurTable.Rows[i][189].ToString() == "0" && tmpBForTable.Rows[ii][189].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "배변관련 루 관리";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 영양관련 루 관리 항목 체크
                                if (tmpCurTable.Rows[i][190].ToString() == "0" && tmpBForTable.Rows[ii][190].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "영양관련 루 관리";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 120. 기관절개관 관리 항목 체크
                                if (tmpCurTable.Rows[i][196].ToString() == "0" && tmpBForTable.Rows[ii][196].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "기관절개관 관리";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion

                                #region 122. 인공호흡 항목 체크
                                if (tmpCurTable.Rows[i][198].ToString() == "0" && tmpBForTable.Rows[ii][198].ToString() == "1")
                                {
                                    DataRow _dr = md_IsInCur.NewRow();
                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();
                                    _dr["질환"] = "인공호흡";
                                    _dr["전월"] = "○";
                                    _dr["당월"] = "X";

                                    md_IsInCur.Rows.Add(_dr);
                                }
                                #endregion
                            }
                        }
                    }
                    #endregion
                }
            }

            // Null unless both months had rows; otherwise a table that may be empty.
            return md_IsInCur;
        }
        #endregion

        #region 체중감소등 증상
        /// <summary>
        /// 체중감소등 증상확인 DataTable 생성 메소드
        /// </summary>
        /// <param name="_year"></param>
        /// <param name="_month"></param>
        /// <returns></returns>
        public DataTable IsWeightReduce(string _year, string _month)
        {
            // Null only when the current month has no rows. Unlike IsInCur, a table is created
            // even when the earlier months have no rows.
            DataTable md_IsWeightReduce = null; // 전월이 없음. (당월만 등록)
            DataTable tmpBeforeTable = null;
            DataTable tmpCurTable = null;

            //체증강소 :검사년도, 검사월 포맷
            int stageYear = Convert.ToInt32(_year);
            int stageMonth = Convert.ToInt32(_month);

            string checkYear = stageYear.ToString("0###");
            // yyyyMM key for the inspection month, built as in the other checks.
            string checkMonth = stageMonth.ToString("0#");            

            //체증강소 : 전 검사년도, 전 검사월 포맷             
            int stageYearBefore = stageYear;
            // Previous-month key, used to choose which threshold applies to an earlier record.
            int stageMonthBefore = stageMonth - 1;       

            // January wraps: inspection 2024-01 gives previous key "202312".
            if (stageMonthBefore == 0)
            {
                stageYearBefore--;
                stageMonthBefore = 12;
            }

            string checkYearBefore = stageYearBefore.ToString("0###");
            // Compared later against the same six characters read from each earlier record.
            string checkMonthBefore = stageMonthBefore.ToString("0#");


            //체증강소 : 비교 시작 검사년도, 비교 시작 검사월 포맷             
            int stageYearB2 = stageYear;
            // Start of the earlier window, five months before the inspection month.
            int stageMonthB2 = stageMonth - 5;
            
            // Non-positive months wrap into the prior year by adding 12. Inspection 2024-03 gives
            // 3 − 5 = −2, so 2023-10; inspection 2024-05 gives 0, so 2023-12; inspection 2024-06
            // gives 2024-01 with no wrap.
            if (stageMonthB2 <= 0)
            {
                stageYearB2--;
                stageMonthB2 += 12;
            }

            string checkYearB2 = stageYearB2.ToString("0###");
            string checkMonthB2 = stageMonthB2.ToString("0#");            
            

            // 최초 검사(tb_SAMData) 자료 필터
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + checkYear + checkMonth + "'";
            // Current month is sorted by field 211 descending, then fields 1 and 2 ascending.
            // GetNoUsedData is called under this order so its flags line up with the rows of
            // tmpCurTable.
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " DESC, " + fieldDB.listInfoField_SAM[1][1] + " ASC, " + fieldDB.listInfoField_SAM[2][1] + " ASC";

            int[] notUsed = this.GetNoUsedData(tb_SAMData, 1); // 사용안함 체크여부
            // Copy taken before the view is re-filtered, so it keeps the current month.
            tmpCurTable = tb_SAMData.DefaultView.ToTable();

            // If the current month has no rows nothing further runs and null is returned.
            if (tmpCurTable.Rows.Count > 0)
            {
                // The earlier window runs from the start month up to, but not including, the
                // inspection month. Six-digit yyyyMM strings compare in date order, so for
                // inspection 2024-03 this keeps "202310" through "202402".
                tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) >= '" + checkYearB2 + checkMonthB2 + "' and Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) < '" + checkYear + checkMonth + "'";
                // The inner loop stops at the first earlier row that produces a report entry, so
                // this order decides which earlier record is shown when several qualify.
                tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " DESC, " + fieldDB.listInfoField_SAM[1][1] + " ASC, " + fieldDB.listInfoField_SAM[2][1] + " ASC";
                // Snapshot of the earlier window. It may be empty, in which case the loop reports
                // nothing.
                tmpBeforeTable = tb_SAMData.DefaultView.ToTable();

                // Created as soon as the current month has rows, before any comparison is made.
                md_IsWeightReduce = new DataTable();

                #region 컬럼 생성

                md_IsWeightReduce.Columns.Add("이름");

                md_IsWeightReduce.Columns.Add("당월체중감소체크");
                md_IsWeightReduce.Columns.Add("당월체크날짜");
                md_IsWeightReduce.Columns.Add("당월몸무게");
                // Holds "10%" or "5%", naming the rule that produced the row.
                md_IsWeightReduce.Columns.Add("10%/5%");
                md_IsWeightReduce.Columns.Add("비교날짜");
                md_IsWeightReduce.Columns.Add("비교몸무게");
                md_IsWeightReduce.Columns.Add("당월발열체크");
                md_IsWeightReduce.Columns.Add("발열에따른검사와처치");

                #endregion

                #region dataTable 검증 for문

                // tmpCurTable keeps the row order notUsed was built from, so the same index i
                // applies to both.
                for (int i = 0; i < tmpCurTable.Rows.Count; ++i)
                {
                    // 사용안함 체크 : 0 이면 진행
                    if (notUsed[i] == 1)
                        continue;


                    // 전월 Row 읽기
                    if (tmpCurTable.Rows[i][145].ToString() == "1")
                    {
                        // Only current rows whose column 145 equals "1" are compared at all;
                        // others produce nothing.
                        for (int ii = 0; ii < tmpBeforeTable.Rows.Count; ++ii)
                        {
                            // The earlier record must also be weighed (145) to be used for
                            // comparison; the weight-loss flag is 148.
                            if (tmpBeforeTable.Rows[ii][145].ToString() == "1")
                            {
                                // 환자 아이디가 같으면 조사 진행
                                if (tmpCurTable.Rows[i][2].ToString() == tmpBeforeTable.Rows[ii][2].ToString())
                                {
                                    // Both dates come from column 147 through GetCheckDate, joined
                                    // as year-month-day. These parses are not inside a try, so a
                                    // bad date ends the whole call with an exception.
                                    string[] strCheckDate = this.GetCheckDate(tmpCurTable.Rows[i][147].ToString()); // 진행
                                    DateTime checkDate = Convert.ToDateTime(strCheckDate[0] + "-" + strCheckDate[1] + "-" + strCheckDate[2]);

                                    string[] strCompareDate = this.GetCheckDate(tmpBeforeTable.Rows[ii][147].ToString());  //비교
                                    DateTime compareDate = Convert.ToDateTime(strCompareDate[0] + "-" + strCompareDate[1] + "-" + strCompareDate[2]);

                                    // Days from the earlier record's date to the current record's
                                    // date.
                                    TimeSpan timegap = checkDate - compareDate; // 진행 - 비교  

                                    // Column 211 is read by position at 0-based offset 9, the same
                                    // six characters the 1-based filter SUBSTRING(…, 10, 6)
                                    // selected. Earlier records outside the previous month use the
                                    // 10% rule over a 31–183 day gap; previous-month records use
                                    // the 5% rule under 31 days.
                                    if (tmpBeforeTable.Rows[ii][211].ToString().Substring(9, 6) != checkYearBefore + checkMonthBefore)
                                    {
                                        // Example: dates 2024-03-15 and 2023-12-10 give 96 days,
                                        // inside the range. A gap under 31 days or of 184 days or
                                        // more skips this record.
                                        if (timegap.Days >= 31 && timegap.Days < 184)   // timegap이 31일 ~183일
                                        {
                                            // The loss fraction is (earlier − current) / earlier
                                            // weight from column 146, rounded to four places. A
                                            // drop from 60 to 54 gives 6/60 = 0.1000 and
                                            // qualifies; 60 to 54.1 gives 0.0983 and does not. A
                                            // gain gives a negative fraction, and an earlier
                                            // weight of 0 gives NaN or −Infinity, which also fail.
                                            // A non-numeric weight makes double.Parse throw out of
                                            // the method.
                                            if (Math.Round(((double.Parse(tmpBeforeTable.Rows[ii][146].ToString()) - double.Parse(tmpCurTable.Rows[i][146].ToString())) / double.Parse(tmpBeforeTable.Rows[ii][146].ToString())), 4) >= 0.10) //비교몸무게로 나누기
                                            {
                                                // A row is reported only when column 148 of the
                                                // current record is not "1", so records that already
                                                // carry that flag are not listed.
                                                if (tmpCurTable.Rows[i][148].ToString() != "1")
                                                {
                                                    DataRow _dr = md_IsWeightReduce.NewRow();
                                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();


                                                    if (tmpCurTable.Rows[i][148].ToString() == "1") _dr["당월체중감소체크"] = "○";
                                                    else _dr["당월체중감소체크"] = "X";

                                                    _dr["당월체크날짜"] = checkDate.ToShortDateString();
                                                    _dr["당월몸무게"] = tmpCurTable.Rows[i][146].ToString();
                                                    // Marks this row as produced by the 10% rule over
                                                    // the longer gap.
                                                    _dr["10%/5%"] = "10%";
                                                    _dr["비교날짜"] = compareDate.ToShortDateString();
                                                    _dr["비교몸무게"] = tmpBeforeTable.Rows[ii][146].ToString();

                                                    // 당월발열체크 is filled from column 127 and, below,
                                                    // 발열에따른검사와처치 from column 129, each ○ for "1" and X
                                                    // otherwise.
                                                    if (tmpCurTable.Rows[i][127].ToString() == "1") _dr["당월발열체크"] = "○";
                                                    else _dr["당월발열체크"] = "X";
                                                    
                                                    if (tmpCurTable.Rows[i][129].ToString() == "1") _dr["발열에따른검사와처치"] = "○";
                                                    else _dr["발열에따른검사와처치"] = "X";

                                                    md_IsWeightReduce.Rows.Add(_dr);
                                                    // Ends the scan of earlier records for this current
                                                    // row, so each current row yields at most one report
                                                    // row.
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else if (tmpBeforeTable.Rows[ii][211].ToString().Substring(9, 6) == checkYearBefore + checkMonthBefore)
                                    {
                                        // For a previous-month record the gap must be under 31
                                        // days: 2024-03-05 against 2024-02-20 gives 14 days and
                                        // passes.
                                        if (timegap.Days < 31)    // timegap이 30일 이내이면
                                        {
                                            // The 5% threshold is applied after rounding to four
                                            // places: 60 to 57 gives 0.0500 and qualifies, while
                                            // 60 to 57.01 gives 0.0498 and does not.
                                            if (Math.Round(((double.Parse(tmpBeforeTable.Rows[ii][146].ToString()) - double.Parse(tmpCurTable.Rows[i][146].ToString())) / double.Parse(tmpBeforeTable.Rows[ii][146].ToString())), 4) >= 0.05) //비교몸무게로 나누기
                                            {
                                                if (tmpCurTable.Rows[i][148].ToString() != "1")
                                                {
                                                    DataRow _dr = md_IsWeightReduce.NewRow();
                                                    _dr["이름"] = tmpCurTable.Rows[i][1].ToString();

                                                    if (tmpCurTable.Rows[i][148].ToString() == "1") _dr["당월체중감소체크"] = "○";
                                                    else _dr["당월체중감소체크"] = "X";

                                                    _dr["당월체크날짜"] = checkDate.ToShortDateString();
                                                    _dr["당월몸무게"] = tmpCurTable.Rows[i][146].ToString();
                                                    // Marks this row as produced by the 5% rule against
                                                    // the previous month.
                                                    _dr["10%/5%"] = "5%";
                                                    _dr["비교날짜"] = compareDate.ToShortDateString();
                                                    _dr["비교몸무게"] = tmpBeforeTable.Rows[ii][146].ToString();

                                                    if (tmpCurTable.Rows[i][127].ToString() == "1") _dr["당월발열체크"] = "○";
                                                    else _dr["당월발열체크"] = "X";
                                                    
                                                    if (tmpCurTable.Rows[i][129].ToString() == "1") _dr["발열에따른검사와처치"] = "○";
                                                    else _dr["발열에따른검사와처치"] = "X";

                                                    md_IsWeightReduce.Rows.Add(_dr);
                                                    // Same early exit as in the 10% branch, keeping one
                                                    // report row per current record.
                                                    break;
                                                }
                                            }
                                        }                                        
                                    }                                    
                                }
                            }
                        }
                    }
                }

                #endregion
            }

            // Null when the current month had no rows; otherwise a table that may be empty.
            return md_IsWeightReduce;
        }

        #endregion
    }
}
