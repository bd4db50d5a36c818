/*
 * Builds monthly check lists from the shared table tb_SAMData. Each public method takes a year and
 * month and narrows tb_SAMData.DefaultView to rows whose column, named at
 * listInfoField_SAM[211][1], holds that yyyyMM in the six characters from position 10. It then
 * returns a new DataTable with a row for each record that meets its rule. Every method sorts the
 * view the same way and then asks GetNoUsedData for a flag array that it reads by view position,
 * so flagged residents are skipped. The view's filter and sort are shared state: each call
 * overwrites them and leaves them in place, so calls must not interleave, and later code sees the
 * last month a method set.
 */
using System;
using System.Data;
using System.Windows.Forms;


namespace DradaRel.DBCtrl
{
    public partial class MDData
    {
        /// <summary>
        /// Lists residents whose five scores in columns 67 to 71 do not keep rising or staying
        /// level, meaning some column holds a larger number than the one after it. For example,
        /// 1,1,2,3,3 is not listed, while 2,1,2,3,3 is listed because 67 is greater than 68. Each
        /// score is shown after passing through BodFunction.
        /// </summary>
        public DataTable IsDailyCapablity2(string _year, string _month)
        {
            DataTable result = null;
            // Year and month are written as four and two digits so they match the six characters
            // cut from the date column: _year "2017" and _month "3" give "2017" + "03" = "201703".
            // Text that is not numeric throws FormatException here, before the view is touched.
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");

            // 해당 년월만 가공
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            // Rows are ordered by field 211, then field 1. notUsed[i] is read at the same
            // position as DefaultView[i], so this filter and sort must be set before GetNoUsedData
            // and must stay unchanged until the loop ends.
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";
            // When the month has no rows, the method returns null rather than an empty table, so
            // callers must check for null.
            if (tb_SAMData.DefaultView.Count > 0)
            {
                // 사후에 사용처리를 했거나, 평가자 perimission에 포함하는 사용자는 계산하지 않음
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);

                result = new DataTable();
                result.Columns.Add("이름");
                result.Columns.Add("체위변경하기");
                result.Columns.Add("일어나앉기");
                result.Columns.Add("옮겨앉기");
                result.Columns.Add("방밖으로나오기");
                result.Columns.Add("화장실사용하기");

                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    // Only residents flagged 0 are checked. The array is indexed by view position,
                    // so it needs at least as many entries as the view has rows.
                    if (notUsed[i] == 0)
                    {
                        // Each comparison parses both cells with Convert.ToInt32, so an empty or
                        // non-numeric cell in columns 67 to 71 throws and stops the whole list.
                        // The || chain stops at the first drop it finds, so later cells in that
                        // row may never be parsed.
                        if (Convert.ToInt32(tb_SAMData.DefaultView[i][67].ToString()) > Convert.ToInt32(tb_SAMData.DefaultView[i][68].ToString()) || Convert.ToInt32(tb_SAMData.DefaultView[i][68].ToString()) > Convert.ToInt32(tb_SAMData.DefaultView[i][69].ToString()) || Convert.ToInt32(tb_SAMData.DefaultView[i][69].ToString()) > Convert.ToInt32(tb_SAMData.DefaultView[i][70].ToString()) || Convert.ToInt32(tb_SAMData.DefaultView[i][70].ToString()) > Convert.ToInt32(tb_SAMData.DefaultView[i][71].ToString()))
                        {
                            DataRow temp = result.NewRow();
                            // Column 1 supplies the displayed name in every list this file builds.
                            temp["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            temp["체위변경하기"] = BodFunction(tb_SAMData.DefaultView[i][67].ToString());
                            temp["일어나앉기"] = BodFunction(tb_SAMData.DefaultView[i][68].ToString());
                            temp["옮겨앉기"] = BodFunction(tb_SAMData.DefaultView[i][69].ToString());
                            temp["방밖으로나오기"] = BodFunction(tb_SAMData.DefaultView[i][70].ToString());
                            temp["화장실사용하기"] = BodFunction(tb_SAMData.DefaultView[i][71].ToString());
                            result.Rows.Add(temp);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Lists residents with a nonzero total in columns 157 to 159 or in 161 to 163 who have at
        /// most one of the four flags in columns 172 to 175 set to "1". The result has thirteen
        /// unnamed columns filled by position: the name, the six raw counts, three flags passed
        /// through Ox, and a dressing-site text in column 10.
        /// </summary>
        public DataTable IsBadSkin(string _year, string _month)
        {
            DataTable result = null;
            // Declared once for the whole method and reused for each qualifying resident.
            string dressingSite = string.Empty;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");

            // 해당 년월만 가공
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                // 사후에 사용처리를 했거나, 평가자 perimission에 포함하는 사용자는 계산하지 않음
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);

                result = new DataTable();
                // These columns get default names, so callers must read the thirteen cells by
                // index 0 to 12.
                result.Columns.Add();
                result.Columns.Add();
                result.Columns.Add();
                result.Columns.Add();
                result.Columns.Add();
                result.Columns.Add();
                result.Columns.Add();
                result.Columns.Add();
                result.Columns.Add();
                result.Columns.Add();
                result.Columns.Add();
                result.Columns.Add();
                result.Columns.Add();

                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    if (notUsed[i] == 0)
                    {
                        // Each group is summed and tested against 1, so 0,0,1 in columns 157 to
                        // 159 qualifies. Because values are added rather than tested one by one,
                        // the test reads the group total only. Every cell in both groups must
                        // parse as an integer, or an exception ends the method.
                        if (Convert.ToInt32(tb_SAMData.DefaultView[i][157].ToString()) + Convert.ToInt32(tb_SAMData.DefaultView[i][158].ToString()) + Convert.ToInt32(tb_SAMData.DefaultView[i][159].ToString()) >= 1 || Convert.ToInt32(tb_SAMData.DefaultView[i][161].ToString()) + Convert.ToInt32(tb_SAMData.DefaultView[i][162].ToString()) + Convert.ToInt32(tb_SAMData.DefaultView[i][163].ToString()) >= 1)
                        {
                            int careCount = 0;
                            // Only the exact text "1" counts as set; any other text, including
                            // "01", leaves careCount unchanged.
                            if (tb_SAMData.DefaultView[i][172].ToString() == "1")
                                careCount++;
                            if (tb_SAMData.DefaultView[i][173].ToString() == "1")
                                careCount++;
                            if (tb_SAMData.DefaultView[i][174].ToString() == "1")
                                careCount++;
                            if (tb_SAMData.DefaultView[i][175].ToString() == "1")
                                careCount++;

                            // For example, a resident with only 172 = "1" has careCount 1 and is
                            // listed, while one with 172 and 175 set has 2 and is not.
                            if (careCount <= 1)
                            {
                                DataRow temp = result.NewRow();
                                temp[0] = tb_SAMData.DefaultView[i][1].ToString();
                                // The counts are copied as raw text and are not converted for
                                // display.
                                temp[1] = tb_SAMData.DefaultView[i][157].ToString();
                                temp[2] = tb_SAMData.DefaultView[i][158].ToString();
                                temp[3] = tb_SAMData.DefaultView[i][159].ToString();
                                temp[4] = tb_SAMData.DefaultView[i][161].ToString();
                                temp[5] = tb_SAMData.DefaultView[i][162].ToString();
                                temp[6] = tb_SAMData.DefaultView[i][163].ToString();
                                temp[7] = Ox(tb_SAMData.DefaultView[i][172].ToString());
                                temp[8] = Ox(tb_SAMData.DefaultView[i][173].ToString());
                                temp[9] = Ox(tb_SAMData.DefaultView[i][174].ToString());
                                // Column 10 describes a dressing site only when flag 175 is "1";
                                // otherwise it holds "X".
                                if (tb_SAMData.DefaultView[i][175].ToString() == "1")
                                {
                                    // dressingSite is declared outside the loop, so it is cleared here to
                                    // keep one resident's text from carrying into the next.
                                    dressingSite = string.Empty;
                                    // Column 176 gives "발" and column 177 gives "발 이외". With both
                                    // set, the text becomes "발 / 발 이외". If 175 is set but neither
                                    // 176 nor 177 is, the cell is an empty string, not "X".
                                    if (tb_SAMData.DefaultView[i][176].ToString() == "1")
                                        dressingSite = "발";
                                    if (tb_SAMData.DefaultView[i][177].ToString() == "1")
                                    {
                                        if (dressingSite.Length > 0)
                                            dressingSite += " / 발 이외";
                                        else
                                            dressingSite = "발 이외";
                                    }
                                    temp[10] = dressingSite;
                                }
                                else
                                {
                                    temp[10] = "X";
                                }
                                result.Rows.Add(temp);
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Compares each resident's record in the selected month with previous-month records that
        /// share its column 2 value. It lists those who had a count in columns 158, 159, 162 or 163
        /// last month but zero across columns 156 to 163 now. Both months must have rows; if either
        /// is empty, the method returns null.
        /// </summary>
        public DataTable IsSkinTrb(string _year, string _month)
        {
            DataTable result = null;
            DataTable current = null;
            DataTable lastmonth = null;

            int curYear = Convert.ToInt32(_year);     //  2017
            int curMonth = Convert.ToInt32(_month);   //  3

            string year = curYear.ToString("0###");
            string month = curMonth.ToString("0#");
            int LastYear = curYear;                   // 2017
            int LastMonth = curMonth - 1;
            if (LastMonth == 0)      // 1 - 1 = 0
            {
                LastYear--;         // 2017 - 1 = 2016
                LastMonth = 12;     // 0 => 12
            }
            // For _year "2017" and _month "1", the wrap above gives Lyear "2016" and Lmonth "12",
            // so the second filter looks for "201612".
            string Lyear = LastYear.ToString("0###");
            string Lmonth = LastMonth.ToString("0#");

            // 해당 년월만 가공
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";
            // 사후에 사용처리를 했거나, 평가자 perimission에 포함하는 사용자는 계산하지 않음
            int[] notUsed = GetNoUsedData(tb_SAMData, 1);
            // 선택된 년월의 DataTable를 저장
            current = tb_SAMData.DefaultView.ToTable();
            // notUsed and current were both taken while the view showed the selected month in the
            // same order, so notUsed[i] matches current.Rows[i]. Both must be taken before the
            // filter below switches the view to the previous month. current is a separate table,
            // so it keeps its rows after that switch.
            if (current.Rows.Count > 0)
            {
                // 한 달 전 년월만 가공
                tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + Lyear + Lmonth + "'";
                // After this call returns, the shared view is left on the previous month rather
                // than the selected one.
                tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";

                // This snapshot of last month is not screened through GetNoUsedData, so a resident
                // flagged there can still supply the earlier side of a match.
                lastmonth = tb_SAMData.DefaultView.ToTable();
                if (lastmonth.Rows.Count > 0)
                {
                    result = new DataTable();
                    result.Columns.Add();
                    result.Columns.Add();
                    result.Columns.Add();
                    result.Columns.Add();
                    result.Columns.Add();
                    result.Columns.Add();
                    result.Columns.Add();
                    result.Columns.Add();
                    result.Columns.Add();
                    result.Columns.Add();
                    result.Columns.Add();
                    result.Columns.Add();
                    result.Columns.Add();

                    for (int i = 0; i < current.Rows.Count; i++)
                    {
                        // Here a flag of 1 means skip, the mirror of the == 0 test the other
                        // methods use to include a row.
                        if (notUsed[i] == 1)
                            continue;

                        // Every last-month row is scanned for each current row, with no break. If
                        // several last-month rows share the key, one result row is added for each
                        // match that qualifies.
                        for (int j = 0; j < lastmonth.Rows.Count; j++)
                        {
                            // Column 2 is the key that links a resident across the two months, and
                            // it is compared as text.
                            if (current.Rows[i][2].ToString() == lastmonth.Rows[j][2].ToString())
                            {
                                // A last-month total above zero across these four counts marks a
                                // problem recorded last month.
                                if (Convert.ToInt32(lastmonth.Rows[j][158].ToString()) +
                                    Convert.ToInt32(lastmonth.Rows[j][159].ToString()) +
                                    Convert.ToInt32(lastmonth.Rows[j][162].ToString()) +
                                    Convert.ToInt32(lastmonth.Rows[j][163].ToString()) > 0)
                                {
                                    // All eight columns 156 to 163 must add up to 0 this month.
                                    // For example, with last month's 158 = 1: if every current
                                    // cell is 0 the resident is listed, and if current 160 = 1
                                    // they are not.
                                    if (Convert.ToInt32(current.Rows[i][156].ToString()) +
                                        Convert.ToInt32(current.Rows[i][157].ToString()) +
                                        Convert.ToInt32(current.Rows[i][158].ToString()) +
                                        Convert.ToInt32(current.Rows[i][159].ToString()) +
                                        Convert.ToInt32(current.Rows[i][160].ToString()) +
                                        Convert.ToInt32(current.Rows[i][161].ToString()) +
                                        Convert.ToInt32(current.Rows[i][162].ToString()) +
                                        Convert.ToInt32(current.Rows[i][163].ToString()) == 0)
                                    {
                                        DataRow temp = result.NewRow();
                                        // Column 0 holds the name, columns 1 to 4 last month's
                                        // four counts, and columns 5 to 12 this month's eight
                                        // counts, all as text.
                                        temp[0] = current.Rows[i][1].ToString();
                                        temp[1] = lastmonth.Rows[j][158].ToString();
                                        temp[2] = lastmonth.Rows[j][159].ToString();
                                        temp[3] = lastmonth.Rows[j][162].ToString();
                                        temp[4] = lastmonth.Rows[j][163].ToString();
                                        temp[5] = current.Rows[i][156].ToString();
                                        temp[6] = current.Rows[i][157].ToString();
                                        temp[7] = current.Rows[i][158].ToString();
                                        temp[8] = current.Rows[i][159].ToString();
                                        temp[9] = current.Rows[i][160].ToString();
                                        temp[10] = current.Rows[i][161].ToString();
                                        temp[11] = current.Rows[i][162].ToString();
                                        temp[12] = current.Rows[i][163].ToString();
                                        result.Rows.Add(temp);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Lists residents with column 201 set to "1" whose GetADL result over columns 66, 67, 69
        /// and 71 is 10 or less. The four inputs are shown through BodFunction next to the flag.
        /// </summary>
        public DataTable IsInTra(string _year, string _month)
        {
            DataTable result = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");

            // 해당 년월만 가공
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                // 사후에 사용처리를 했거나, 평가자 perimission에 포함하는 사용자는 계산하지 않음
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);

                result = new DataTable();
                result.Columns.Add("이름");
                result.Columns.Add("중심정맥영양");
                result.Columns.Add("식사하기");
                result.Columns.Add("체위변경하기");
                result.Columns.Add("옮겨앉기");
                result.Columns.Add("화장실사용하기");

                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    if (notUsed[i] == 0)
                    {
                        if (tb_SAMData.DefaultView[i][201].ToString() == "1")
                        {
                            // GetADL receives the raw text of the four cells, and the limit of 10
                            // is applied to whatever integer it returns.
                            int iADL = GetADL(tb_SAMData.DefaultView[i][66].ToString(), tb_SAMData.DefaultView[i][67].ToString(), tb_SAMData.DefaultView[i][69].ToString(), tb_SAMData.DefaultView[i][71].ToString());
                            if (iADL <= 10)
                            {
                                DataRow temp = result.NewRow();
                                temp["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                                temp["중심정맥영양"] = Ox(tb_SAMData.DefaultView[i][201].ToString());
                                temp["식사하기"] = BodFunction(tb_SAMData.DefaultView[i][66].ToString());
                                temp["체위변경하기"] = BodFunction(tb_SAMData.DefaultView[i][67].ToString());
                                temp["옮겨앉기"] = BodFunction(tb_SAMData.DefaultView[i][69].ToString());
                                temp["화장실사용하기"] = BodFunction(tb_SAMData.DefaultView[i][71].ToString());
                                result.Rows.Add(temp);
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Lists residents with column 153 set to "1" whose column 154 value is below 2, or exactly
        /// 2 with a column 155 value below 2.
        /// </summary>
        public DataTable IsInTu(string _year, string _month)
        {
            DataTable result = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");

            // 해당 년월만 가공
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                // 사후에 사용처리를 했거나, 평가자 perimission에 포함하는 사용자는 계산하지 않음
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);

                result = new DataTable();
                result.Columns.Add("이름");
                result.Columns.Add("경관영양");
                result.Columns.Add("칼로리");
                result.Columns.Add("수분량");

                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    if (notUsed[i] == 0)
                    {
                        if (tb_SAMData.DefaultView[i][153].ToString() == "1")
                        {
                            // Column 155 is parsed only when 154 equals 2, because || and && stop
                            // early. Examples: 154 = 1 is listed whatever 155 holds; 154 = 2 with
                            // 155 = 1 is listed; 154 = 2 with 155 = 2 is not; 154 = 3 is not.
                            if (Convert.ToInt32(tb_SAMData.DefaultView[i][154].ToString()) < 2 || (Convert.ToInt32(tb_SAMData.DefaultView[i][154].ToString()) == 2 && Convert.ToInt32(tb_SAMData.DefaultView[i][155].ToString()) < 2))
                            {
                                DataRow temp = result.NewRow();
                                temp["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                                temp["경관영양"] = Ox(tb_SAMData.DefaultView[i][153].ToString());
                                // Calory and Fluid turn the raw codes in columns 154 and 155 into
                                // the display text stored in these cells.
                                temp["칼로리"] = Calory(tb_SAMData.DefaultView[i][154].ToString());
                                temp["수분량"] = Fluid(tb_SAMData.DefaultView[i][155].ToString());
                                result.Rows.Add(temp);
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Lists residents who have one of the conditions flagged in columns 167 to 170 without the
        /// treatment flags that branch checks among columns 178 to 181. The else-if chain stops at
        /// the first branch that qualifies, so each resident gives at most one row. Every branch
        /// fills the same name and nine flag columns, passing each flag through Ox.
        /// </summary>
        public DataTable IsSkinElse(string _year, string _month)
        {
            DataTable result = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");

            // 해당 년월만 가공
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                // 사후에 사용처리를 했거나, 평가자 perimission에 포함하는 사용자는 계산하지 않음
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);

                result = new DataTable();
                result.Columns.Add("이름");
                result.Columns.Add("2도이상 화상");
                result.Columns.Add("개방성피부병변");
                result.Columns.Add("수술창상");
                result.Columns.Add("발의감염");
                result.Columns.Add("피부궤양이외의드레싱");
                result.Columns.Add("드래싱부위-발");
                result.Columns.Add("드래싱부위-발이외");
                result.Columns.Add("수술창상치료");
                result.Columns.Add("해당없음");

                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    if (notUsed[i] == 0)
                    {
                        // Branch for column 167: the resident is listed unless 178 is "1" and at
                        // least one of 179 or 180 is also "1". For example, 167 = 1 with 178 = 1
                        // and 179 = 180 = 0 is listed, while 178 = 1 with 180 = 1 falls through to
                        // the next tests.
                        if (tb_SAMData.DefaultView[i][167].ToString() == "1" && (tb_SAMData.DefaultView[i][178].ToString() != "1" || (tb_SAMData.DefaultView[i][179].ToString() != "1" && tb_SAMData.DefaultView[i][180].ToString() != "1")))
                        {
                            DataRow temp = result.NewRow();
                            temp["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            temp["2도이상 화상"] = Ox(tb_SAMData.DefaultView[i][167].ToString());
                            temp["개방성피부병변"] = Ox(tb_SAMData.DefaultView[i][168].ToString());
                            temp["수술창상"] = Ox(tb_SAMData.DefaultView[i][169].ToString());
                            temp["발의감염"] = Ox(tb_SAMData.DefaultView[i][170].ToString());
                            temp["피부궤양이외의드레싱"] = Ox(tb_SAMData.DefaultView[i][178].ToString());
                            temp["드래싱부위-발"] = Ox(tb_SAMData.DefaultView[i][179].ToString());
                            temp["드래싱부위-발이외"] = Ox(tb_SAMData.DefaultView[i][180].ToString());
                            temp["수술창상치료"] = Ox(tb_SAMData.DefaultView[i][181].ToString());
                            temp["해당없음"] = Ox(tb_SAMData.DefaultView[i][182].ToString());
                            result.Rows.Add(temp);
                        }
                        else if (tb_SAMData.DefaultView[i][168].ToString() == "1" && (tb_SAMData.DefaultView[i][178].ToString() != "1" || (tb_SAMData.DefaultView[i][179].ToString() != "1" && tb_SAMData.DefaultView[i][180].ToString() != "1")))
                        {
                            // Reached only when the 167 branch did not match. A resident whose 167
                            // condition is treated can still be listed here, or in a later branch,
                            // for another untreated condition.
                            DataRow temp = result.NewRow();
                            temp["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            temp["2도이상 화상"] = Ox(tb_SAMData.DefaultView[i][167].ToString());
                            temp["개방성피부병변"] = Ox(tb_SAMData.DefaultView[i][168].ToString());
                            temp["수술창상"] = Ox(tb_SAMData.DefaultView[i][169].ToString());
                            temp["발의감염"] = Ox(tb_SAMData.DefaultView[i][170].ToString());
                            temp["피부궤양이외의드레싱"] = Ox(tb_SAMData.DefaultView[i][178].ToString());
                            temp["드래싱부위-발"] = Ox(tb_SAMData.DefaultView[i][179].ToString());
                            temp["드래싱부위-발이외"] = Ox(tb_SAMData.DefaultView[i][180].ToString());
                            temp["수술창상치료"] = Ox(tb_SAMData.DefaultView[i][181].ToString());
                            temp["해당없음"] = Ox(tb_SAMData.DefaultView[i][182].ToString());
                            result.Rows.Add(temp);
                        }
                        else if (tb_SAMData.DefaultView[i][169].ToString() == "1" && tb_SAMData.DefaultView[i][181].ToString() != "1")
                        {
                            // For column 169, only flag 181 matters; columns 178 to 180 play no
                            // part in this branch.
                            DataRow temp = result.NewRow();
                            temp["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            temp["2도이상 화상"] = Ox(tb_SAMData.DefaultView[i][167].ToString());
                            temp["개방성피부병변"] = Ox(tb_SAMData.DefaultView[i][168].ToString());
                            temp["수술창상"] = Ox(tb_SAMData.DefaultView[i][169].ToString());
                            temp["발의감염"] = Ox(tb_SAMData.DefaultView[i][170].ToString());
                            temp["피부궤양이외의드레싱"] = Ox(tb_SAMData.DefaultView[i][178].ToString());
                            temp["드래싱부위-발"] = Ox(tb_SAMData.DefaultView[i][179].ToString());
                            temp["드래싱부위-발이외"] = Ox(tb_SAMData.DefaultView[i][180].ToString());
                            temp["수술창상치료"] = Ox(tb_SAMData.DefaultView[i][181].ToString());
                            temp["해당없음"] = Ox(tb_SAMData.DefaultView[i][182].ToString());
                            result.Rows.Add(temp);
                        }
                        else if (tb_SAMData.DefaultView[i][170].ToString() == "1" && (tb_SAMData.DefaultView[i][178].ToString() != "1" || tb_SAMData.DefaultView[i][179].ToString() != "1"))
                        {
                            // For column 170, the resident is listed unless both 178 and 179 are
                            // "1"; column 180 is not considered here.
                            DataRow temp = result.NewRow();
                            temp["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            temp["2도이상 화상"] = Ox(tb_SAMData.DefaultView[i][167].ToString());
                            temp["개방성피부병변"] = Ox(tb_SAMData.DefaultView[i][168].ToString());
                            temp["수술창상"] = Ox(tb_SAMData.DefaultView[i][169].ToString());
                            temp["발의감염"] = Ox(tb_SAMData.DefaultView[i][170].ToString());
                            temp["피부궤양이외의드레싱"] = Ox(tb_SAMData.DefaultView[i][178].ToString());
                            temp["드래싱부위-발"] = Ox(tb_SAMData.DefaultView[i][179].ToString());
                            temp["드래싱부위-발이외"] = Ox(tb_SAMData.DefaultView[i][180].ToString());
                            temp["수술창상치료"] = Ox(tb_SAMData.DefaultView[i][181].ToString());
                            temp["해당없음"] = Ox(tb_SAMData.DefaultView[i][182].ToString());
                            result.Rows.Add(temp);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Lists residents whose column 54 score, read only when column 53 is "1", disagrees with
        /// the code in column 36. A score of 25 or more expects "0", 10 or less expects "3", 11 to
        /// 15 expects "2", and 16 to 24 expects "1". Any other code lists the resident.
        /// </summary>
        public DataTable IsImplement(string _year, string _month)
        {
            DataTable result = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");

            // 해당 년월만 가공
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                // 사후에 사용처리를 했거나, 평가자 perimission에 포함하는 사용자는 계산하지 않음
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);

                result = new DataTable();
                result.Columns.Add("이름");
                result.Columns.Add("K-MMSE 실시여부");
                result.Columns.Add("K-MMSE");
                result.Columns.Add("인식기술");

                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    // Because && stops early, column 54 is parsed only for rows with column 53 set
                    // to "1", so other rows need no number there.
                    if (notUsed[i] == 0 && tb_SAMData.DefaultView[i][53].ToString() == "1")
                    {
                        // The >= 25 test runs first, then the <= tests in rising order, so each
                        // integer score falls into exactly one band. For example, a score of 12
                        // with code "1" fails <= 10, matches <= 15, and is listed because "1" is
                        // not "2".
                        if (Convert.ToInt32(tb_SAMData.DefaultView[i][54].ToString()) >= 25)
                        {
                            if (tb_SAMData.DefaultView[i][36].ToString() != "0")
                            {
                                DataRow temp = result.NewRow();
                                temp["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                                temp["K-MMSE 실시여부"] = Ox(tb_SAMData.DefaultView[i][53].ToString());
                                temp["K-MMSE"] = tb_SAMData.DefaultView[i][54].ToString();
                                // DecisionMaking turns the code in column 36 into the text shown
                                // in this column.
                                temp["인식기술"] = DecisionMaking(tb_SAMData.DefaultView[i][36].ToString());
                                result.Rows.Add(temp);
                            }
                        }
                        else if (Convert.ToInt32(tb_SAMData.DefaultView[i][54].ToString()) <= 10)
                        {
                            if (tb_SAMData.DefaultView[i][36].ToString() != "3")
                            {
                                DataRow temp = result.NewRow();
                                temp["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                                temp["K-MMSE 실시여부"] = Ox(tb_SAMData.DefaultView[i][53].ToString());
                                temp["K-MMSE"] = tb_SAMData.DefaultView[i][54].ToString();
                                temp["인식기술"] = DecisionMaking(tb_SAMData.DefaultView[i][36].ToString());
                                result.Rows.Add(temp);
                            }
                        }
                        else if (Convert.ToInt32(tb_SAMData.DefaultView[i][54].ToString()) <= 15)
                        {
                            if (tb_SAMData.DefaultView[i][36].ToString() != "2")
                            {
                                DataRow temp = result.NewRow();
                                temp["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                                temp["K-MMSE 실시여부"] = Ox(tb_SAMData.DefaultView[i][53].ToString());
                                temp["K-MMSE"] = tb_SAMData.DefaultView[i][54].ToString();
                                temp["인식기술"] = DecisionMaking(tb_SAMData.DefaultView[i][36].ToString());
                                result.Rows.Add(temp);
                            }
                        }
                        else if (Convert.ToInt32(tb_SAMData.DefaultView[i][54].ToString()) <= 24)
                        {
                            if (tb_SAMData.DefaultView[i][36].ToString() != "1")
                            {
                                DataRow temp = result.NewRow();
                                temp["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                                temp["K-MMSE 실시여부"] = Ox(tb_SAMData.DefaultView[i][53].ToString());
                                temp["K-MMSE"] = tb_SAMData.DefaultView[i][54].ToString();
                                temp["인식기술"] = DecisionMaking(tb_SAMData.DefaultView[i][36].ToString());
                                result.Rows.Add(temp);
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Lists residents with column 89 set to "1" whose date in column 91 is at least 90 days
        /// before the date in column 6. Rows where either date is empty are skipped before any
        /// parsing.
        /// </summary>
        public DataTable IsHba1c(string _year, string _month)
        {
            DataTable result = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");

            // 해당 년월만 가공
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                // 사후에 사용처리를 했거나, 평가자 perimission에 포함하는 사용자는 계산하지 않음
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);

                result = new DataTable();
                result.Columns.Add("이름");
                result.Columns.Add("최근실시일");
                result.Columns.Add("평가표작성일");
                result.Columns.Add("평가표작성일까지의 기간");

                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    if (notUsed[i] == 0)
                    {
                        if (tb_SAMData.DefaultView[i][89].ToString() == "1")
                        {
                            if (tb_SAMData.DefaultView[i][6].ToString() != string.Empty && tb_SAMData.DefaultView[i][91].ToString() != string.Empty)
                            {
                                // The first three elements from GetCheckDate are used as year,
                                // month and day, joined with hyphens and parsed by
                                // Convert.ToDateTime. That call throws if the parts do not form a
                                // valid date.
                                string[] _current = GetCheckDate(tb_SAMData.DefaultView[i][6].ToString());
                                DateTime current = Convert.ToDateTime(_current[0] + "-" + _current[1] + "-" + _current[2]);
                                string[] _lastinstday = GetCheckDate(tb_SAMData.DefaultView[i][91].ToString());
                                DateTime lastinstday = Convert.ToDateTime(_lastinstday[0] + "-" + _lastinstday[1] + "-" + _lastinstday[2]);

                                // The subtraction takes the column 6 date minus the column 91
                                // date. A later column 91 date gives negative days and is not
                                // listed. For example, from 2017-01-01 to 2017-04-01 is 31 + 28 +
                                // 31 = 90 days, so the resident is listed.
                                TimeSpan difDay = current - lastinstday;
                                if (difDay.Days >= 90)
                                {
                                    DataRow temp = result.NewRow();
                                    temp["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                                    // The display text is rebuilt from the split parts rather than
                                    // the parsed DateTime, so each part appears exactly as
                                    // GetCheckDate returned it.
                                    temp["최근실시일"] = _lastinstday[0] + "년 " + _lastinstday[1] + "월 " + _lastinstday[2] + "일";
                                    temp["평가표작성일"] = _current[0] + "년 " + _current[1] + "월 " + _current[2] + "일";
                                    temp["평가표작성일까지의 기간"] = difDay.Days.ToString();
                                    result.Rows.Add(temp);
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }
    }
}
