/*
 * Compares each person's current-month rows with their previous-month rows in the shared
 * tb_SAMData table, and sorts people into groups by their four item scores (columns 67-70) and
 * four stage counts (columns 156-159). All three methods build the same two-month window from the
 * requested year and month. Each sets that window as the filter and sort on the table's
 * DefaultView, then walks the view once. Previous-month rows are held in parallel lists, and every
 * other row is matched against them on columns 2 and 3. GetProprietyEstimate_newlow and
 * GetProprietyEstimate_better return names by appending to the lists passed in, while
 * ProprietyEstimate_newlowDetail returns a table of previous/current row pairs. The filter and
 * sort stay on tb_SAMData.DefaultView after each call, so later readers of that view see them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;

namespace DradaRel.DBCtrl
{
    public partial class MDData
    {
        /// <summary>
        /// Appends to _listLowName the trimmed names of people whose four item scores are all below
        /// 3 in both months. Names from that group that also had no stage counts last month but at
        /// least one this month go to _listNewLowName as well. Neither list is cleared first, so
        /// callers get their existing contents extended. The returned string is the empty szQry it
        /// starts with, and all results come back through the two lists.
        /// </summary>
        public string GetProprietyEstimate_newlow(string _year, string _month, ref List<string> _listNewLowName, ref List<string> _listLowName)
        {
            String szQry = "";

            // 평가작성일자를 체크해 조회기간을 산정 = 조회년도, 월
            String startYear = _year;
            // "0###" pads the year to four digits and "0#" pads the month to two, so the yyyyMM
            // strings built below have a fixed width and compare correctly as text; month 3 gives
            // startMonth "02" and endMonth "03".
            String endYear = Convert.ToInt32(_year).ToString("0###");
            String startMonth, endMonth;
            endMonth = Convert.ToInt32(_month).ToString("0#");
            startMonth = (Convert.ToInt32(_month) - 1).ToString("0#");
            // Month 1 makes startMonth "00", so the window rolls back to December of the previous
            // year: year Y, month 1 spans (Y-1)12 to Y01. Both inputs must parse as integers, and
            // the month is expected in 1-12.
            if (startMonth == "00")
            {
                startYear = (Convert.ToInt32(_year) - 1).ToString("0###");
                startMonth = "12";
            }
            else
                startYear = Convert.ToInt32(_year).ToString("0###");
            int iMonth1E3over = 0;
            int iMonth1Ehigh = 0;
            int inCount = 0;

            // Parallel buffers for previous-month rows: index k in every list refers to the same
            // row, so all eleven lists must always grow together.
            List<String> arrPSN_FNM = new List<string>(), arrPSNNUM = new List<string>(), arrHNGL = new List<string>();
            List<int> arrBDG1SCORE1 = new List<int>(), arrBDG1SCORE2 = new List<int>(), arrBDG1SCORE3 = new List<int>(), arrBDG1SCORE4 = new List<int>();
            List<int> arrCBDS1SCORE1, arrCBDS1SCORE2, arrCBDS1SCORE3, arrCBDS1SCORE4;
            arrCBDS1SCORE1 = new List<int>();
            arrCBDS1SCORE2 = new List<int>();
            arrCBDS1SCORE3 = new List<int>();
            arrCBDS1SCORE4 = new List<int>();

            // dv and dv2 are the same DefaultView object, so the filter and the sort both land on
            // one view, which the loop then reads through tb_SAMData.DefaultView.
            DataView dv = tb_SAMData.DefaultView;
            // DataColumn expression Substring is 1-based, so (10, 6) takes the same six characters
            // as a zero-based Substring(9, 6): year at 9-12 and month at 13-14, which the loop
            // reads below.
            dv.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) >= '" + startYear + startMonth +
                "' and Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) <= '" + endYear + endMonth + "'";
            DataView dv2 = tb_SAMData.DefaultView;
            // The loop can only match a current row against previous-month rows already buffered,
            // so it relies on this ascending sort on column 211 to put those rows first.
            dv2.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC, " +
                       fieldDB.listInfoField_SAM[2][1] + " ASC, " + fieldDB.listInfoField_SAM[4][1] + " DESC";

            string s202개월고정년월 = "";
            // With an empty view nothing is appended, and the method returns the empty string.
            if (tb_SAMData.DefaultView.Count > 0)
            {
                // The array is read by view position j, so it is fetched after the filter and sort
                // have fixed the view order; an entry of 1 skips that row.
                int[] iNoUseArr = GetNoUsedData(tb_SAMData, 1);
                for (int j = 0; j < tb_SAMData.DefaultView.Count; j++)
                {
                    // ItemArray gives values by column position, so the numeric indices below are
                    // positions in tb_SAMData.
                    DataRow rsdr = tb_SAMData.DefaultView[j].Row;
                    object[] values = rsdr.ItemArray;

                    s202개월고정년월 = values[211].ToString().Substring(9, 4);
                    if (iNoUseArr[j] == 1)
                        continue;

                    // Only the month part is compared. The window holds exactly two months, so any
                    // row outside startMonth is treated as a current-month row. Previous rows are
                    // buffered and never compared themselves.
                    if (values[211].ToString().Substring(13, 2) == startMonth)     //현재 Data 의 앞달에 Data이면 저장
                    {
                        arrPSN_FNM.Add(values[1].ToString());
                        arrPSNNUM.Add(values[2].ToString());
                        arrHNGL.Add(values[3].ToString());
                        arrBDG1SCORE1.Add(Convert.ToInt32(values[67]));
                        arrBDG1SCORE2.Add(Convert.ToInt32(values[68]));
                        arrBDG1SCORE3.Add(Convert.ToInt32(values[69]));
                        arrBDG1SCORE4.Add(Convert.ToInt32(values[70]));
                        arrCBDS1SCORE1.Add(Convert.ToInt32(values[156]));
                        arrCBDS1SCORE2.Add(Convert.ToInt32(values[157]));
                        arrCBDS1SCORE3.Add(Convert.ToInt32(values[158]));
                        arrCBDS1SCORE4.Add(Convert.ToInt32(values[159]));
                        inCount++;

                        continue;
                    }
                    else                                                           //현재 Data를 뽑아낸다
                    {
                        // Linear search over the buffered previous rows. The first row whose
                        // columns 2 and 3 equal the current row's is tested, and the break below
                        // stops the search once the column 5 check passes.
                        for (int k = 0; k < arrPSNNUM.Count; k++)
                        {
                            //==> 이름(ref가명사용)과 성별이 같아야 같은사람이다.
                            if (values[2].ToString() == arrPSNNUM[k] && values[3].ToString() == arrHNGL[k])
                            {

                                /*==> 이전환자평가표적용여부 = '무'는 신규진입자로 분류함 
                                  (전월자료 여부 무 			: 신규진입만 계산)
                                  (전월자료 여부 유(이전환자평가표 유)	: 신규진입 계산 안됨)*/
                                if ((m_이전환자평가표적용경우전달비교에서제외할것인지 && values[5].ToString() == "2") ||
                                       (m_이전환자평가표적용경우전달비교에서제외할것인지 == false && values[5].ToString() != "1"))
                                {
                                    // Reached only when column 5 passes the check on
                                    // m_이전환자평가표적용경우전달비교에서제외할것인지: with the flag true it must be
                                    // "2", and with the flag false anything but "1" passes. Both
                                    // tests read only the current row, so when they fail, no later
                                    // buffered match can pass either. Here all eight scores (four
                                    // from last month, four from now) must be below 3.
                                    if ((Convert.ToInt32(arrBDG1SCORE1[k]) < 3) && (Convert.ToInt32(arrBDG1SCORE2[k]) < 3) &&
                                       (Convert.ToInt32(arrBDG1SCORE3[k]) < 3) && (Convert.ToInt32(arrBDG1SCORE4[k]) < 3) &&
                                       (Convert.ToInt32(values[67]) < 3) && (Convert.ToInt32(values[68]) < 3) &&
                                       (Convert.ToInt32(values[69]) < 3) && (Convert.ToInt32(values[70]) < 3))
                                    {
                                        // Example: previous 2,1,0,2 and current 1,1,2,0 qualify,
                                        // while any 3, 4 or 8 in either month excludes the person.
                                        // If the stage counts were 0,0,0,0 last month and are
                                        // 1,0,0,0 now, the name also goes to _listNewLowName. A
                                        // person with two qualifying current rows is added twice.
                                        _listLowName.Add(values[1].ToString().Trim());
                                        iMonth1E3over++;

                                        //==> 신규진입본인부담경감신청대상자 계산 <== 
                                        //   해당욕창 4개월 자료가 없고
                                        //   해당기간 욕창 자료가 1개월이상 존재
                                        if ((Convert.ToInt32(arrCBDS1SCORE1[k]) + Convert.ToInt32(arrCBDS1SCORE2[k]) + Convert.ToInt32(arrCBDS1SCORE3[k]) +
                                            Convert.ToInt32(arrCBDS1SCORE4[k])) == 0 &&
                                            (Convert.ToInt32(values[156].ToString()) + Convert.ToInt32(values[157].ToString()) + Convert.ToInt32(values[158].ToString()) +
                                            Convert.ToInt32(values[159].ToString())) >= 1)
                                        {
                                            // 신규진입 입력횟수 체크
                                            _listNewLowName.Add(values[1].ToString().Trim());
                                            iMonth1Ehigh++;

                                        }//if(욕창1단계2)
                                    }//if(욕창1단계)
                                    // Runs after any match that passes the column 5 check, whether
                                    // or not the scores qualified, so only the first such buffered
                                    // row is ever compared.
                                    break;
                                }//if(전월자료 여부)
                            }//if(이름 및 성별)
                        }//for(전달자료 검색루틴)
                    }//else(현재 Data 뽑아내기루틴)
                }//for(전체 data를 하나씩 꺼내서 비교체크)

                //==> 욕창1,2단계 수가 제로이면 01로 변경 
                if (iMonth1E3over == 0)
                    iMonth1E3over = 1;

            }//(조회건수 있으면)

            // Always the empty string; callers read the ref lists instead.
            return szQry;

        }//GetProprietyEstimate_newlow()

        /// <summary>
        /// Applies the same selection as the _listNewLowName path of GetProprietyEstimate_newlow.
        /// For each person it selects, it adds two rows to a new table, previous month first and
        /// then current month. Each row holds the trimmed name, the first six characters of column
        /// 2, a month label, text labels for the four item scores and the four raw stage counts.
        /// </summary>
        public DataTable ProprietyEstimate_newlowDetail(string _year, string _month)
        {
            DataTable dt = new DataTable();

            // 평가작성일자를 체크해 조회기간을 산정 = 조회년도, 월
            String startYear = _year;
            String endYear = Convert.ToInt32(_year).ToString("0###");
            String startMonth, endMonth;
            endMonth = Convert.ToInt32(_month).ToString("0#");
            startMonth = (Convert.ToInt32(_month) - 1).ToString("0#");
            if (startMonth == "00")
            {
                startYear = (Convert.ToInt32(_year) - 1).ToString("0###");
                startMonth = "12";
            }
            else
                startYear = Convert.ToInt32(_year).ToString("0###");
            int iMonth1E3over = 0;
            int iMonth1Ehigh = 0;
            
            List<String> arrPSN_FNM = new List<string>(), arrPSNNUM = new List<string>(), arrHNGL = new List<string>();
            List<int> arrBDG1SCORE1 = new List<int>(), arrBDG1SCORE2 = new List<int>(), arrBDG1SCORE3 = new List<int>(), arrBDG1SCORE4 = new List<int>();
            List<int> arrCBDS1SCORE1, arrCBDS1SCORE2, arrCBDS1SCORE3, arrCBDS1SCORE4;
            arrCBDS1SCORE1 = new List<int>();
            arrCBDS1SCORE2 = new List<int>();
            arrCBDS1SCORE3 = new List<int>();
            arrCBDS1SCORE4 = new List<int>();

            ArrayList strBDG1 = new ArrayList(), strPrevBDG1 = new ArrayList();

            String 이름 = "", 생년월일 = "";

            DataView dv = tb_SAMData.DefaultView;
            // Clearing first and then setting gives the same final filter that the other two
            // methods apply directly.
            dv.RowFilter = "";
            dv.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) >= '" + startYear + startMonth +
                "' and Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) <= '" + endYear + endMonth + "'";
            DataView dv2 = tb_SAMData.DefaultView;
            dv2.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC, " +
                       fieldDB.listInfoField_SAM[2][1] + " ASC, " + fieldDB.listInfoField_SAM[4][1] + " DESC";

            string s202개월고정년월 = "";

            // Eleven string columns: cells 0-1 hold name and column 2 prefix, cell 2 the month
            // label, cells 3-6 the labels for columns 67-70 in order, and cells 7-10 the counts
            // from columns 156-159.
            dt.Columns.Add("이름");
            dt.Columns.Add("생년월일");

            dt.Columns.Add("달");
            dt.Columns.Add("체위변경");
            dt.Columns.Add("일어나앉기");
            dt.Columns.Add("옮겨앉기");
            dt.Columns.Add("방 밖으로 나오기");

            dt.Columns.Add("압박궤양1단계");
            dt.Columns.Add("압박궤양2단계");
            dt.Columns.Add("압박궤양3단계");
            dt.Columns.Add("압박궤양4단계");


            DataRow dr;

            // An empty view returns the table with its columns and no rows.
            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] iNoUseArr = GetNoUsedData(tb_SAMData, 1);
                for (int j = 0; j < tb_SAMData.DefaultView.Count; j++)
                {
                    DataRow rsdr = tb_SAMData.DefaultView[j].Row;
                    object[] values = rsdr.ItemArray;

                    s202개월고정년월 = values[211].ToString().Substring(9, 4);
                    if (iNoUseArr[j] == 1)
                        continue;

                    // Buffers previous-month rows exactly as GetProprietyEstimate_newlow does;
                    // every other row in the window is searched against them.
                    if (values[211].ToString().Substring(13, 2) == startMonth)     //현재 Data 의 앞달에 Data이면 저장
                    {
                        arrPSN_FNM.Add(values[1].ToString());
                        arrPSNNUM.Add(values[2].ToString());
                        arrHNGL.Add(values[3].ToString());
                        arrBDG1SCORE1.Add(Convert.ToInt32(values[67]));
                        arrBDG1SCORE2.Add(Convert.ToInt32(values[68]));
                        arrBDG1SCORE3.Add(Convert.ToInt32(values[69]));
                        arrBDG1SCORE4.Add(Convert.ToInt32(values[70]));
                        arrCBDS1SCORE1.Add(Convert.ToInt32(values[156]));
                        arrCBDS1SCORE2.Add(Convert.ToInt32(values[157]));
                        arrCBDS1SCORE3.Add(Convert.ToInt32(values[158]));
                        arrCBDS1SCORE4.Add(Convert.ToInt32(values[159]));
                        iMonth1E3over++;

                        continue;
                    }
                    else                                                           //현재 Data를 뽑아낸다
                    {
                        for (int k = 0; k < arrPSNNUM.Count; k++)
                        {
                            // Same matching rules as GetProprietyEstimate_newlow: columns 2 and 3
                            // must match, column 5 must pass the flag check, all eight scores must
                            // be below 3, and the stage counts must go from a total of 0 to at
                            // least 1.
                            if (values[2].ToString() == arrPSNNUM[k] && values[3].ToString() == arrHNGL[k])
                            {
                                if ((m_이전환자평가표적용경우전달비교에서제외할것인지 && values[5].ToString() == "2") ||
                                       (m_이전환자평가표적용경우전달비교에서제외할것인지 == false && values[5].ToString() != "1"))
                                {
                                    if ((Convert.ToInt32(arrBDG1SCORE1[k]) < 3) && (Convert.ToInt32(arrBDG1SCORE2[k]) < 3) &&
                                       (Convert.ToInt32(arrBDG1SCORE3[k]) < 3) && (Convert.ToInt32(arrBDG1SCORE4[k]) < 3) &&
                                       (Convert.ToInt32(values[67]) < 3) && (Convert.ToInt32(values[68]) < 3) &&
                                       (Convert.ToInt32(values[69]) < 3) && (Convert.ToInt32(values[70]) < 3))
                                    {
                                        if((Convert.ToInt32(arrCBDS1SCORE1[k]) + Convert.ToInt32(arrCBDS1SCORE2[k]) + Convert.ToInt32(arrCBDS1SCORE3[k]) +
                                            Convert.ToInt32(arrCBDS1SCORE4[k])) == 0 &&
                                            (Convert.ToInt32(values[156].ToString()) + Convert.ToInt32(values[157].ToString()) + Convert.ToInt32(values[158].ToString()) +
                                            Convert.ToInt32(values[159].ToString())) >= 1)
                                        {
                                            // New lists for each selected person, so one person's
                                            // cells never carry into the next pair of rows.
                                            strPrevBDG1 = new ArrayList();
                                            strBDG1 = new ArrayList();

                                            이름 = values[1].ToString().Trim();
                                            // Substring(0, 6) throws if column 2 holds fewer than
                                            // six characters.
                                            생년월일 = values[2].ToString().Substring(0, 6);

                                            // The labels are not zero-padded: month 3 gives "3월"
                                            // here and "2월" for the previous row, and month 1
                                            // gives "1월" and "12월".
                                            strBDG1.Add(Convert.ToInt32(_month).ToString() + "월");

                                            if (Convert.ToInt32(_month) == 1)
                                                strPrevBDG1.Add("12월");
                                            else
                                                strPrevBDG1.Add((Convert.ToInt32(_month) - 1).ToString() + "월");

                                            iMonth1E3over++;

                                            // Each score adds one label through the switch, and a
                                            // value with no case adds nothing. Cells are filled by
                                            // list position, so every score must be 0, 1, 2, 3, 4
                                            // or 8 to keep the later cells under their headings.
                                            foreach (int score in new int[] { Convert.ToInt32(values[67]), Convert.ToInt32(values[68]),
                                                                              Convert.ToInt32(values[69]), Convert.ToInt32(values[70]) })
                                            {
                                                switch (score)
                                                {
                                                    case 0: strBDG1.Add("완전 자립"); break;
                                                    case 1: strBDG1.Add("감독 필요"); break;
                                                    case 2: strBDG1.Add("약간의 도움"); break;
                                                    case 3: strBDG1.Add("상당한 도움"); break;
                                                    case 4: strBDG1.Add("전적인 도움"); break;
                                                    case 8: strBDG1.Add("행위 발생안함"); break;
                                                }
                                            }

                                            foreach (int score in new int[] { arrBDG1SCORE1[k], arrBDG1SCORE2[k], arrBDG1SCORE3[k], arrBDG1SCORE4[k] })
                                            {
                                                switch (score)
                                                {
                                                    case 0: strPrevBDG1.Add("완전 자립"); break;
                                                    case 1: strPrevBDG1.Add("감독 필요"); break;
                                                    case 2: strPrevBDG1.Add("약간의 도움"); break;
                                                    case 3: strPrevBDG1.Add("상당한 도움"); break;
                                                    case 4: strPrevBDG1.Add("전적인 도움"); break;
                                                    case 8: strPrevBDG1.Add("행위 발생안함"); break;
                                                }
                                            }

                                            // The stage counts are copied as text in stage order
                                            // 1-4, after the four labels.
                                            strBDG1.Add(values[156].ToString());
                                            strBDG1.Add(values[157].ToString());
                                            strBDG1.Add(values[158].ToString());
                                            strBDG1.Add(values[159].ToString());

                                            strPrevBDG1.Add(arrCBDS1SCORE1[k].ToString());
                                            strPrevBDG1.Add(arrCBDS1SCORE2[k].ToString());
                                            strPrevBDG1.Add(arrCBDS1SCORE3[k].ToString());
                                            strPrevBDG1.Add(arrCBDS1SCORE4[k].ToString());

                                            iMonth1Ehigh++;

                                            // Each list holds 1 + 4 + 4 = 9 entries, written to
                                            // dr[2] through dr[10], which fill the eleven columns
                                            // together with the name and the prefix.
                                            dr = dt.NewRow();

                                            dr[0] = 이름;
                                            dr[1] = 생년월일;
                                            for (int g = 0; g < strPrevBDG1.Count; g++)
                                            {
                                                dr[g + 2] = strPrevBDG1[g];

                                            }
                                            // The previous-month row is added before the
                                            // current-month row, so every selected person appears
                                            // as an adjacent pair in time order.
                                            dt.Rows.Add( dr );

                                            dr = dt.NewRow();

                                            dr[0] = 이름;
                                            dr[1] = 생년월일;
                                            for (int g = 0; g < strBDG1.Count; g++)
                                            {
                                                dr[g + 2] = strBDG1[g];

                                            }
                                            dt.Rows.Add( dr );

                                        }
                                    }
                                    // As in GetProprietyEstimate_newlow, only the first buffered
                                    // match that passes the column 5 check is used.
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // The table is new on each call and holds only pairs of rows, so its row count is
            // always even.
            return dt;
        }

        /// <summary>
        /// Looks at people with at least one item score of 3 or more in both months who also had
        /// stage counts last month. arrHigh gets their trimmed names unless the change is mixed,
        /// and arrBetterHigh gets only strict improvements. Both lists are appended to, not
        /// cleared. The returned string is always empty.
        /// </summary>
        public string GetProprietyEstimate_better(string _curYear, string _curMonth, ref List<string> arrHigh, ref List<string> arrBetterHigh)
        {
            string szQry = "";

            // 평가작성일자를 체크해 조회기간을 산정 = 현재년도, 월
            string startYear = _curYear;
            string endYear = Convert.ToInt32(_curYear).ToString("0###");
            string startMonth, endMonth;
            endMonth = Convert.ToInt32(_curMonth).ToString("0#");
            // Same two-month window as the other methods, including the roll back to December for
            // month 1.
            startMonth = (Convert.ToInt32(_curMonth) - 1).ToString("0#");
            if (startMonth == "00")
            {
                startYear = (Convert.ToInt32(_curYear) - 1).ToString("0###");
                startMonth = "12";
            }
            else
                startYear = Convert.ToInt32(_curYear).ToString("0###");

            // Parallel buffers of previous-month rows, one entry per row at the same index k.
            List<String> arrPSN_FNM = new List<string>(), arrPSNNUM = new List<string>(), arrHNGL = new List<string>();
            List<int> arrBDG1SCORE1 = new List<int>(), arrBDG1SCORE2 = new List<int>(), arrBDG1SCORE3 = new List<int>(), arrBDG1SCORE4 = new List<int>();
            List<int> arrCBDS1SCORE1 = new List<int>(), arrCBDS1SCORE2 = new List<int>(), arrCBDS1SCORE3 = new List<int>(), arrCBDS1SCORE4 = new List<int>();

            DataView dv = tb_SAMData.DefaultView;
            dv.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) >= '" + startYear + startMonth +
                "' and Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) <= '" + endYear + endMonth + "'";
            DataView dv2 = tb_SAMData.DefaultView;
            dv2.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC, " +
                       fieldDB.listInfoField_SAM[2][1] + " ASC, " + fieldDB.listInfoField_SAM[4][1] + " DESC";

            string s202개월고정년월 = "";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] iNoUseArr = GetNoUsedData(tb_SAMData, 1);
                for (int j = 0; j < tb_SAMData.DefaultView.Count; j++)
                {
                    DataRow rsdr = tb_SAMData.DefaultView[j].Row;
                    object[] values = rsdr.ItemArray;

                    s202개월고정년월 = values[211].ToString().Substring(9, 4);
                    if (iNoUseArr[j] == 1)
                        continue;

                    // Previous-month rows are only buffered here. Every other row in the window is
                    // a current row, searched against them below.
                    if (values[211].ToString().Substring(13, 2) == startMonth)     //현재 Data 의 앞달에 Data이면 저장
                    {
                        arrPSN_FNM.Add(values[1].ToString());
                        arrPSNNUM.Add(values[2].ToString());
                        arrHNGL.Add(values[3].ToString());
                        arrBDG1SCORE1.Add(Convert.ToInt32(values[67]));
                        arrBDG1SCORE2.Add(Convert.ToInt32(values[68]));
                        arrBDG1SCORE3.Add(Convert.ToInt32(values[69]));
                        arrBDG1SCORE4.Add(Convert.ToInt32(values[70]));
                        arrCBDS1SCORE1.Add(Convert.ToInt32(values[156]));
                        arrCBDS1SCORE2.Add(Convert.ToInt32(values[157]));
                        arrCBDS1SCORE3.Add(Convert.ToInt32(values[158]));
                        arrCBDS1SCORE4.Add(Convert.ToInt32(values[159]));

                        continue;
                    }
                    else                                                           //현재 Data를 뽑아낸다
                    {
                        for (int k = 0; k < arrPSNNUM.Count; k++)
                        {
                            // The person match and the column 5 check are the same as in
                            // GetProprietyEstimate_newlow.
                            if (values[2].ToString() == arrPSNNUM[k] && values[3].ToString() == arrHNGL[k])
                            {
                                //전월자료 여부 무(this program define) 전월자료 여부 유(이전환자평가표유) 경우
                                //전월자료 여부 유(이전환자평가표무)
                                if ((m_이전환자평가표적용경우전달비교에서제외할것인지 && values[5].ToString() == "2") ||
                                       (m_이전환자평가표적용경우전달비교에서제외할것인지 == false && values[5].ToString() != "1"))
                                {
                                    //전월과 현재 모두 이동 항목 중 하나라도 3 이상이면
                                    if (((Convert.ToInt32(arrBDG1SCORE1[k]) >= 3) || (Convert.ToInt32(arrBDG1SCORE2[k]) >= 3) ||
                                       (Convert.ToInt32(arrBDG1SCORE3[k]) >= 3) || (Convert.ToInt32(arrBDG1SCORE4[k]) >= 3)) &&
                                       ((Convert.ToInt32(values[67]) >= 3) || (Convert.ToInt32(values[68]) >= 3) ||
                                       (Convert.ToInt32(values[69]) >= 3) || (Convert.ToInt32(values[70]) >= 3)))
                                    {
                                        // Reached when at least one previous score and at least
                                        // one current score are 3 or more, e.g. previous 3,0,1,2
                                        // and current 0,4,0,0. If all four are below 3 in either
                                        // month, neither list changes.
                                        int ulcerTotalMonth = 0, topStageMonth = 0;
                                        int ulcerTotalBefore = 0, topStageBefore = 0;
                                        bool higherMonthB = false, higherBefore = false;

                                        //전월 욕창 단계별 수의 합
                                        ulcerTotalBefore = arrCBDS1SCORE1[k] + arrCBDS1SCORE2[k] + arrCBDS1SCORE3[k] + arrCBDS1SCORE4[k];

                                        //전월에 욕창이 있으면
                                        if (ulcerTotalBefore > 0)
                                        {
                                            //현재 욕창 단계별 수의 합
                                            ulcerTotalMonth = Convert.ToInt32(values[159]) + Convert.ToInt32(values[158]) +
                                                        Convert.ToInt32(values[157]) + Convert.ToInt32(values[156]);

                                            //전월 최고 욕창 단계
                                            if (arrCBDS1SCORE4[k] > 0)
                                                topStageBefore = 4;
                                            else if (arrCBDS1SCORE3[k] > 0)
                                                topStageBefore = 3;
                                            else if (arrCBDS1SCORE2[k] > 0)
                                                topStageBefore = 2;
                                            else if (arrCBDS1SCORE1[k] > 0)
                                                topStageBefore = 1;

                                            //현재 최고 욕창 단계
                                            if (Convert.ToInt32(values[159]) > 0)
                                                topStageMonth = 4;
                                            else if (Convert.ToInt32(values[158]) > 0)
                                                topStageMonth = 3;
                                            else if (Convert.ToInt32(values[157]) > 0)
                                                topStageMonth = 2;
                                            else if (Convert.ToInt32(values[156]) > 0)
                                                topStageMonth = 1;

                                            // The top stage is the highest stage with a nonzero
                                            // count, or 0 when all four are zero. The totals sum
                                            // the four counts, and the two measures are compared
                                            // separately below.
                                            higherMonthB = false;
                                            higherBefore = false;

                                            // higherBefore means last month was worse on the total
                                            // or on the top stage, and higherMonthB means this
                                            // month is worse on either. Both can be true at once.
                                            if (ulcerTotalBefore > ulcerTotalMonth || topStageBefore > topStageMonth)
                                                higherBefore = true;
                                            if (ulcerTotalBefore < ulcerTotalMonth || topStageBefore < topStageMonth)
                                                higherMonthB = true;

                                            // Names are added unless both flags are set. Previous
                                            // 3,0,0,0 (total 3, top 1) against current 0,1,0,0
                                            // (total 1, top 2) sets both, so the person is left
                                            // out of both lists. Unchanged counts set neither
                                            // flag, and a worsening sets only higherMonthB; either
                                            // way the person goes into arrHigh alone.
                                            if ((higherMonthB == false) || (higherBefore == false))
                                                arrHigh.Add(values[1].ToString().Trim());
                                            // Only a strict improvement lands here: previous
                                            // 0,0,1,0 (top 3) against current 1,0,0,0 (top 1) sets
                                            // higherBefore alone. A current total of 0 leaves
                                            // topStageMonth at 0 and always counts as improved,
                                            // because ulcerTotalBefore is above 0 on this path.
                                            if ((higherBefore == true) && (higherMonthB == false))
                                            {
                                                arrBetterHigh.Add(values[1].ToString().Trim());
                                            }
                                        }//if(전월 욕창)
                                    }//if(이동 항목)
                                    // Only the first buffered match that passes the column 5 check
                                    // is evaluated for each current row.
                                    break;
                                }//if(전월자료 여부)
                            }//if(이름 및 성별)
                        }//for(전달자료 검색루틴)
                    }//else(현재 Data 뽑아내기루틴)
                }//for(전체 data를 하나씩 꺼내서 비교체크)
            }//(조회건수 있으면)

            // Always the empty string; the results are only in arrHigh and arrBetterHigh.
            return szQry;

        }//GetProprietyEstimate_better()
    }

}
