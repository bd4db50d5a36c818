/*
 * Builds monthly checklist tables from the shared tb_SAMData table, one public method per check,
 * listing records whose values meet that check's condition. Each method pads the year to four
 * digits and the month to two. It sets tb_SAMData.DefaultView's RowFilter to records whose field
 * listInfoField_SAM[211][1] holds that yyyyMM at characters 10 to 15, sorts the view, and reads
 * skip flags from GetNoUsedData. It then copies qualifying rows into a new table of display
 * columns, filling cells with helpers such as Ox and BodFunction. IsNotWeightReduce also compares
 * each record with the same field-2 value's records from the previous five months. Every call
 * replaces the view's filter and sort left by an earlier call, and returns null when the month has
 * no records.
 */
using System;

namespace DradaRel.DBCtrl
{
    public partial class MDData
    {
        /// <summary>
        /// 당월 체중감소자 결과
        /// </summary>
        public System.Data.DataTable IsNotWeightReduce(string _year, string _month)
        {
            // Lists records of the requested month whose weight, set against an earlier record
            // with the same field 2, passes the 10% or 5% rule below, along with fever fields 127
            // and 129. current_tb and comp_tb are separate tables taken from the shared view, so
            // the nested loops read fixed data even though the view's filter changes between them.
            System.Data.DataTable NotWeightReduce_tb = null;
            System.Data.DataTable current_tb = null;
            System.Data.DataTable comp_tb = null;
            // Convert.ToInt32 throws FormatException for a non-numeric year or month, before the
            // view is touched.
            int year_int = Convert.ToInt32(_year);
            int month_int = Convert.ToInt32(_month);
            // Padding keeps every yyyyMM key the same width, so the string comparisons in the
            // filters order them like dates: year 2024 and month 3 give "2024" and "03", or
            // "202403".
            string year = year_int.ToString("0###");
            string month = month_int.ToString("0#");
            //비교
            int year2 = year_int; int month2 = month_int - 1;
            // Previous month, which selects the 5% rule below. January rolls back to December of
            // the year before, so 2024/01 gives 202312.
            if (month2 == 0) { year2 -= 1; month2 = 12; }
            string year_month2 = year2.ToString("0###") + month2.ToString("0#");
            // Start of the comparison window, five months back. Month 3 gives -2, which is not
            // positive, so it wraps to 10 of the previous year and 2024/03 gives 202310. Month 5
            // gives 0, which also wraps, to 202312.
            int year3 = year_int; int month3 = month_int - 5;
            if (!(month3 > 0)) { year3 -= 1; month3 += 12; }
            // year_month3 is the inclusive lower bound of the comparison filter; the upper bound
            // is the requested month itself, excluded.
            string year_month3 = year3.ToString("0###") + month3.ToString("0#");

            // Exact yyyyMM match on characters 10 to 15 of the date field (the expression
            // Substring is 1-based). The sort puts later date-field values first, then orders by
            // fields 1 and 2.
            tb_SAMData.DefaultView.RowFilter = "Substring(" + this.fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = this.fieldDB.listInfoField_SAM[211][1] + " DESC, " + this.fieldDB.listInfoField_SAM[1][1] + " ASC, " + this.fieldDB.listInfoField_SAM[2][1] + " ASC";
            // The flags are indexed by row position in current_tb, so this call must stay after
            // the filter and sort that produce current_tb and before they change at the
            // comparison filter.
            int[] notUsed = GetNoUsedData(tb_SAMData, 1);

            // ToTable copies the filtered rows into a new table, so re-filtering the shared view
            // for the comparison window does not alter current_tb.
            current_tb = tb_SAMData.DefaultView.ToTable();

            // When the month has no records, the method returns null rather than an empty table,
            // and the comparison filter is never applied, so the view is left on the current
            // month.
            if (current_tb.Rows.Count > 0)
            {
                // Half-open string range: for 2024/03 it keeps keys from 202310 up to but not
                // including 202403, which covers the five months before the requested one.
                tb_SAMData.DefaultView.RowFilter = "Substring(" + this.fieldDB.listInfoField_SAM[211][1] + ", 10, 6) >= '" + year_month3 + "' and Substring(" + this.fieldDB.listInfoField_SAM[211][1] + ", 10, 6) < '" + year + month + "'";
                tb_SAMData.DefaultView.Sort = this.fieldDB.listInfoField_SAM[211][1] + " DESC, " + this.fieldDB.listInfoField_SAM[1][1] + " ASC, " + this.fieldDB.listInfoField_SAM[2][1] + " ASC";
                // Comparison rows share current_tb's sort, newest first, so the first qualifying
                // older record for a resident is the one reported.
                comp_tb = tb_SAMData.DefaultView.ToTable();
                // reduce and reduce5 are set only together with pCent and are cleared right after
                // a row is added, so both are false whenever a new comparison starts. pCent is
                // never cleared, but it is read only after a flag has just set it.
                bool reduce = false;
                bool reduce5 = false;
                string pCent = string.Empty;
                //결과테이블
                NotWeightReduce_tb = new System.Data.DataTable();
                // Every result cell holds display text: the field-1 name, ○ or X marks, short
                // dates, raw weight strings and the "10%" or "5%" label.
                NotWeightReduce_tb.Columns.Add("이름");
                NotWeightReduce_tb.Columns.Add("당월체중감소체크");
                NotWeightReduce_tb.Columns.Add("당월체크날짜");
                NotWeightReduce_tb.Columns.Add("당월몸무게");
                NotWeightReduce_tb.Columns.Add("10%/5%");
                NotWeightReduce_tb.Columns.Add("비교날짜");
                NotWeightReduce_tb.Columns.Add("비교몸무게");
                NotWeightReduce_tb.Columns.Add("당월발열체크");
                NotWeightReduce_tb.Columns.Add("발열에따른검사와처치");
                // Each current record yields at most one result row, because the inner loop stops
                // at the first comparison record that fires a rule.
                for (int j = 0; j < current_tb.Rows.Count; j++)
                {
                    // A record whose flag equals 1 is left out of the result.
                    if (notUsed[j] == 1) continue;
                    // Only current records with field 145 set to exactly "1" are examined, and
                    // only comparison records with the same setting are paired with them.
                    if (current_tb.Rows[j][145].ToString() == "1")
                    {
                        for (int i = 0; i < comp_tb.Rows.Count; i++)
                        {
                            if (comp_tb.Rows[i][145].ToString() == "1")
                            {
                                // Records pair on equal field-2 text. Because comp_tb is sorted
                                // newest first, the first pairing that fires is the latest
                                // qualifying earlier record.
                                if (current_tb.Rows[j][2].ToString() == comp_tb.Rows[i][2].ToString())
                                {
                                    // GetCheckDate's parts 0, 1 and 2 from field 147 are joined
                                    // with dashes. Convert.ToDateTime parses that text with the
                                    // current culture and throws FormatException if it is not a
                                    // valid date. An array shorter than three throws
                                    // IndexOutOfRangeException.
                                    string[] szCurMonther = GetCheckDate(current_tb.Rows[j][147].ToString());
                                    DateTime dtCurMonther = Convert.ToDateTime(szCurMonther[0] + "-" + szCurMonther[1] + "-" + szCurMonther[2]);
                                    string[] szCompMonther = GetCheckDate(comp_tb.Rows[i][147].ToString());
                                    DateTime dtCompMonther = Convert.ToDateTime(szCompMonther[0] + "-" + szCompMonther[1] + "-" + szCompMonther[2]);
                                    // gap is the current date minus the comparison date. gap.Days
                                    // counts whole days and drops any time of day.
                                    TimeSpan gap = dtCurMonther - dtCompMonther;
                                    // Characters 10 to 15 of the comparison record's date field
                                    // choose the rule. Any month other than the previous one goes
                                    // to the 10% rule, and the previous month goes to the 5% rule.
                                    // The Substring(9, 6) call is 0-based and reads the same six
                                    // characters as the filter.
                                    if (comp_tb.Rows[i][211].ToString().Substring(9, 6) != year_month2)
                                    {
                                        // Older months count only when the dates are 31 to 183
                                        // days apart. Example: 2024-07-15 against 2024-04-10 gives
                                        // 96 days, which is inside the range. A comparison dated
                                        // in 2024-06 never reaches this branch.
                                        if (gap.Days >= 31 && gap.Days < 184)
                                        {
                                            // The ratio is (comparison - current) / comparison,
                                            // rounded to 4 places. Example: 60 and 57 give 0.05,
                                            // which is under 0.1, so a record flagged 148 is listed as
                                            // "10%". A weight gain gives a negative ratio and also
                                            // passes. double.Parse throws on an empty or
                                            // non-numeric weight. A comparison weight of 0 does
                                            // not throw; the double division yields an infinity or
                                            // NaN.
                                            if (Math.Round((double.Parse(comp_tb.Rows[i][146].ToString()) - double.Parse(current_tb.Rows[j][146].ToString())) / double.Parse(comp_tb.Rows[i][146].ToString()), 4) < 0.1)
                                            {
                                                // The pair is flagged only when field 148 of the
                                                // current record is "1". Otherwise it adds nothing,
                                                // and the inner loop moves on to the next older
                                                // comparison record.
                                                if (current_tb.Rows[j][148].ToString() == "1")
                                                {
                                                    reduce = true;
                                                    pCent = "10%";
                                                }
                                            }
                                        }
                                    }
                                    else if (comp_tb.Rows[i][211].ToString().Substring(9, 6) == year_month2)
                                    {
                                        // Previous-month records count only when fewer than 31
                                        // days apart. 2024-06-20 against 2024-07-15 gives 25 days
                                        // and is checked. 2024-06-01 against 2024-07-06 gives 35
                                        // days and is passed over.
                                        if (gap.Days < 31)
                                        {
                                            // Same ratio as the 10% rule, with a 0.05 limit.
                                            // Example: 60 and 58 give (60 - 58) / 60 = 0.0333,
                                            // which is under 0.05, so with field 148 at "1" the
                                            // record is labelled "5%".
                                            if (Math.Round((double.Parse(comp_tb.Rows[i][146].ToString()) - double.Parse(current_tb.Rows[j][146].ToString())) / double.Parse(comp_tb.Rows[i][146].ToString()), 4) < 0.05)
                                            {
                                                if (current_tb.Rows[j][148].ToString() == "1")
                                                {
                                                    reduce5 = true;
                                                    pCent = "5%";
                                                }
                                            }
                                        }
                                    }
                                    // A result row is built only from the comparison record that
                                    // fired one of the two rules, so its date and weight are the
                                    // ones shown.
                                    if (reduce || reduce5)
                                    {
                                        System.Data.DataRow r = NotWeightReduce_tb.NewRow();
                                        r["이름"] = current_tb.Rows[j][1].ToString();
                                        // ○ when field 148 is "1" and X for any other text,
                                        // including an empty value.
                                        if (current_tb.Rows[j][148].ToString() == "1") r["당월체중감소체크"] = "○";
                                        else r["당월체중감소체크"] = "X";
                                        // ToShortDateString formats both dates by the current
                                        // culture, so the text varies with the machine's settings.
                                        r["당월체크날짜"] = dtCurMonther.ToShortDateString();
                                        r["당월몸무게"] = current_tb.Rows[j][146].ToString();
                                        r["10%/5%"] = pCent;
                                        r["비교날짜"] = dtCompMonther.ToShortDateString();
                                        r["비교몸무게"] = comp_tb.Rows[i][146].ToString();

                                        // Fields 127 and 129 each show ○ only for exact text "1";
                                        // anything else, empty included, shows X.
                                        if (current_tb.Rows[j][127].ToString() == "1") r["당월발열체크"] = "○";
                                        else r["당월발열체크"] = "X";
                                        if (current_tb.Rows[j][129].ToString() == "1") r["발열에따른검사와처치"] = "○";
                                        else r["발열에따른검사와처치"] = "X";

                                        NotWeightReduce_tb.Rows.Add(r);
                                        reduce = false;
                                        reduce5 = false;
                                        // Breaking here ends the search for this current record;
                                        // the outer loop then moves on to the next one.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Null when the month had no records, and an empty table when records existed but none
            // passed.
            return NotWeightReduce_tb;
        }

        /// <summary>
        /// 침상상태 결과
        /// </summary>
        public System.Data.DataTable IsBedState(string _year, string _month)
        {
            // Lists the month's records with field 72 equal to "1", one row each. Fields 62 to 71
            // pass through BodFunction into the ten activity columns.
            System.Data.DataTable tb = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");
            // The filter and sort overwrite whatever an earlier call left on the shared view. Here
            // the sort is by the date field ascending, then by field 1.
            tb_SAMData.DefaultView.RowFilter = "Substring(" + this.fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = this.fieldDB.listInfoField_SAM[211][1] + " ASC, " + this.fieldDB.listInfoField_SAM[1][1] + " ASC";
            // Count is read after filtering, so a month with no records returns null without
            // calling GetNoUsedData.
            if (tb_SAMData.DefaultView.Count > 0)
            {
                // The loop reads notUsed[i] by view position, so this call has to come after the
                // filter and sort that fix those positions.
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);
                tb = new System.Data.DataTable();
                tb.Columns.Add("이름");
                tb.Columns.Add("와상상태");
                tb.Columns.Add("옷벗고입기");
                tb.Columns.Add("세수하기");
                tb.Columns.Add("양치질하기");
                tb.Columns.Add("목욕하기");
                tb.Columns.Add("식사하기");
                tb.Columns.Add("체위변경하기");
                tb.Columns.Add("일어나앉기");
                tb.Columns.Add("옮겨앉기");
                tb.Columns.Add("방밖으로나오기");
                tb.Columns.Add("화장실사용하기");
                // The loop indexes DefaultView directly, so it reads the live view. Any change to
                // its filter during the loop would shift the rows and the flag positions.
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    // Any nonzero flag skips the record.
                    if (notUsed[i] != 0) continue;
                    // Exact text "1" is required. The same value is then shown through Ox in the
                    // 와상상태 column.
                    if (tb_SAMData.DefaultView[i][72].ToString() == "1")
                    {
                        System.Data.DataRow r = tb.NewRow();
                        r["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                        r["와상상태"] = Ox(tb_SAMData.DefaultView[i][72].ToString());
                        r["옷벗고입기"] = BodFunction(tb_SAMData.DefaultView[i][62].ToString());
                        r["세수하기"] = BodFunction(tb_SAMData.DefaultView[i][63].ToString());
                        r["양치질하기"] = BodFunction(tb_SAMData.DefaultView[i][64].ToString());
                        r["목욕하기"] = BodFunction(tb_SAMData.DefaultView[i][65].ToString());
                        r["식사하기"] = BodFunction(tb_SAMData.DefaultView[i][66].ToString());
                        r["체위변경하기"] = BodFunction(tb_SAMData.DefaultView[i][67].ToString());
                        r["일어나앉기"] = BodFunction(tb_SAMData.DefaultView[i][68].ToString());
                        r["옮겨앉기"] = BodFunction(tb_SAMData.DefaultView[i][69].ToString());
                        r["방밖으로나오기"] = BodFunction(tb_SAMData.DefaultView[i][70].ToString());
                        r["화장실사용하기"] = BodFunction(tb_SAMData.DefaultView[i][71].ToString());

                        tb.Rows.Add(r);
                    }
                }
            }
            // Null for an empty month; otherwise a table that may have no rows.
            return tb;
        }

        /// <summary>
        /// 혼수상태 결과
        /// </summary>
        public System.Data.DataTable IsComaBed(string _year, string _month)
        {
            // Lists records with field 33 equal to "1" whose field 72 is anything but "1", showing
            // both fields through Ox.
            System.Data.DataTable tb = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");
            tb_SAMData.DefaultView.RowFilter = "Substring(" + this.fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = this.fieldDB.listInfoField_SAM[211][1] + " ASC, " + this.fieldDB.listInfoField_SAM[1][1] + " ASC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                // Called after the filter and sort so that notUsed[i] lines up with view position
                // i.
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);
                tb = new System.Data.DataTable();
                tb.Columns.Add("이름");
                tb.Columns.Add("혼수");
                tb.Columns.Add("와상상태");
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    if (notUsed[i] != 0) continue;
                    // Field 72 is tested only for records that passed field 33. An empty field 72
                    // counts as not "1", so that record is listed.
                    if (tb_SAMData.DefaultView[i][33].ToString() == "1")
                        if (tb_SAMData.DefaultView[i][72].ToString() != "1")
                        {
                            System.Data.DataRow r = tb.NewRow();
                            r["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            r["혼수"] = Ox(tb_SAMData.DefaultView[i][33].ToString());
                            r["와상상태"] = Ox(tb_SAMData.DefaultView[i][72].ToString());

                            tb.Rows.Add(r);
                        }
                }
            }
            return tb;
        }

        /// <summary>
        /// 혼수상태(대변조절) 결과
        /// </summary>
        public System.Data.DataTable IsComaStool(string _year, string _month)
        {
            // Lists records with field 33 equal to "1" whose field 73 is not "3", with field 73
            // shown through GetExcrete.
            System.Data.DataTable tb = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");
            tb_SAMData.DefaultView.RowFilter = "Substring(" + this.fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = this.fieldDB.listInfoField_SAM[211][1] + " ASC, " + this.fieldDB.listInfoField_SAM[1][1] + " ASC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);
                tb = new System.Data.DataTable();
                tb.Columns.Add("이름");
                tb.Columns.Add("혼수");
                tb.Columns.Add("대변조절");
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    if (notUsed[i] != 0) continue;
                    // Only exact text "3" keeps a record out; an empty field 73 is listed.
                    if (tb_SAMData.DefaultView[i][33].ToString() == "1")
                        if (tb_SAMData.DefaultView[i][73].ToString() != "3")
                        {
                            System.Data.DataRow r = tb.NewRow();
                            r["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            r["혼수"] = Ox(tb_SAMData.DefaultView[i][33].ToString());
                            r["대변조절"] = GetExcrete(tb_SAMData.DefaultView[i][73].ToString());

                            tb.Rows.Add(r);
                        }
                }
            }
            return tb;
        }

        /// <summary>
        /// 혼수상태(통증빈도) 결과
        /// </summary>
        public System.Data.DataTable IsComaAche(string _year, string _month)
        {
            // Lists records with field 33 equal to "1" whose field 136 is not "0", with field 136
            // shown through GetAche.
            System.Data.DataTable tb = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");
            tb_SAMData.DefaultView.RowFilter = "Substring(" + this.fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = this.fieldDB.listInfoField_SAM[211][1] + " ASC, " + this.fieldDB.listInfoField_SAM[1][1] + " ASC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);
                tb = new System.Data.DataTable();
                tb.Columns.Add("이름");
                tb.Columns.Add("혼수");
                tb.Columns.Add("통증 발생 빈도");
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    if (notUsed[i] != 0) continue;
                    // Only exact text "0" excludes a record, so an empty field 136 is listed.
                    if (tb_SAMData.DefaultView[i][33].ToString() == "1")
                        if (tb_SAMData.DefaultView[i][136].ToString() != "0")
                        {
                            System.Data.DataRow r = tb.NewRow();
                            r["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            r["혼수"] = Ox(tb_SAMData.DefaultView[i][33].ToString());
                            r["통증 발생 빈도"] = GetAche(tb_SAMData.DefaultView[i][136].ToString());

                            tb.Rows.Add(r);
                        }
                }
            }
            return tb;
        }

        /// <summary>
        /// 혼수상태(영양) 결과
        /// </summary>
        public System.Data.DataTable IsComaFeeding(string _year, string _month)
        {
            // Lists records with field 33 equal to "1" where fields 152, 153 and 201 all equal
            // "0", each shown through Ox.
            System.Data.DataTable tb = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");
            tb_SAMData.DefaultView.RowFilter = "Substring(" + this.fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = this.fieldDB.listInfoField_SAM[211][1] + " ASC, " + this.fieldDB.listInfoField_SAM[1][1] + " ASC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);
                tb = new System.Data.DataTable();
                tb.Columns.Add("이름");
                tb.Columns.Add("혼수");
                tb.Columns.Add("정맥영양");
                tb.Columns.Add("경관영양");
                tb.Columns.Add("중심정맥영양");
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    if (notUsed[i] != 0) continue;
                    // All three fields must be exactly "0". An empty value in any of them keeps
                    // the record out.
                    if (tb_SAMData.DefaultView[i][33].ToString() == "1")
                        if (tb_SAMData.DefaultView[i][152].ToString() == "0" && tb_SAMData.DefaultView[i][153].ToString() == "0" && tb_SAMData.DefaultView[i][201].ToString() == "0")
                        {
                            System.Data.DataRow r = tb.NewRow();
                            r["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            r["혼수"] = Ox(tb_SAMData.DefaultView[i][33].ToString());
                            r["정맥영양"] = Ox(tb_SAMData.DefaultView[i][152].ToString());
                            r["경관영양"] = Ox(tb_SAMData.DefaultView[i][153].ToString());
                            r["중심정맥영양"] = Ox(tb_SAMData.DefaultView[i][201].ToString());
                            tb.Rows.Add(r);
                        }
                }
            }
            return tb;
        }

        /// <summary>
        /// 혼수상태(칼로리(Kcal)) 결과 
        /// </summary>
        public System.Data.DataTable IsComaCalory(string _year, string _month)
        {
            // Lists records with field 33 equal to "1", field 152 or 153 equal to "1", field 201
            // equal to "0", and field 154 below 4. Field 154 is shown through Calory.
            System.Data.DataTable tb = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");
            tb_SAMData.DefaultView.RowFilter = "Substring(" + this.fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = this.fieldDB.listInfoField_SAM[211][1] + " ASC, " + this.fieldDB.listInfoField_SAM[1][1] + " ASC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);
                tb = new System.Data.DataTable();
                tb.Columns.Add("이름");
                tb.Columns.Add("혼수");
                tb.Columns.Add("중심정맥영양");
                tb.Columns.Add("정맥영양");
                tb.Columns.Add("경관영양");
                tb.Columns.Add("칼로리비율");
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    if (notUsed[i] != 0) continue;
                    if (tb_SAMData.DefaultView[i][33].ToString() == "1")
                        if ((tb_SAMData.DefaultView[i][152].ToString() == "1" || tb_SAMData.DefaultView[i][153].ToString() == "1") && tb_SAMData.DefaultView[i][201].ToString() == "0")
                        {

                            // Convert.ToInt32 throws FormatException on an empty or non-numeric
                            // field 154, ending the whole call. Values 0 to 3 qualify, and so
                            // would a negative number.
                            if (Convert.ToInt32(tb_SAMData.DefaultView[i][154].ToString()) < 4)
                            {
                                System.Data.DataRow r = tb.NewRow();
                                r["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                                r["혼수"] = Ox(tb_SAMData.DefaultView[i][33].ToString());
                                r["중심정맥영양"] = Ox(tb_SAMData.DefaultView[i][201].ToString());
                                r["정맥영양"] = Ox(tb_SAMData.DefaultView[i][152].ToString());
                                r["경관영양"] = Ox(tb_SAMData.DefaultView[i][153].ToString());
                                r["칼로리비율"] = Calory(tb_SAMData.DefaultView[i][154].ToString());

                                tb.Rows.Add(r);
                            }
                        }
                }
            }
            return tb;
        }

        /// <summary>
        /// 혼수상태(섭취수분량) 결과 
        /// </summary>
        public System.Data.DataTable IsComaFluid(string _year, string _month)
        {
            // Same selection as IsComaCalory, except that field 155 must be 2 or less; it is shown
            // through Fluid.
            System.Data.DataTable tb = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");
            tb_SAMData.DefaultView.RowFilter = "Substring(" + this.fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = this.fieldDB.listInfoField_SAM[211][1] + " ASC, " + this.fieldDB.listInfoField_SAM[1][1] + " ASC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);
                tb = new System.Data.DataTable();
                tb.Columns.Add("이름");
                tb.Columns.Add("혼수");
                tb.Columns.Add("중심정맥영양");
                tb.Columns.Add("정맥영양");
                tb.Columns.Add("경관영양");
                tb.Columns.Add("수분량");
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    if (notUsed[i] != 0) continue;
                    if (tb_SAMData.DefaultView[i][33].ToString() == "1")
                        if ((tb_SAMData.DefaultView[i][152].ToString() == "1" || tb_SAMData.DefaultView[i][153].ToString() == "1") && tb_SAMData.DefaultView[i][201].ToString() == "0")
                        {

                            // Inclusive bound: 2 is listed and 3 is not. An empty or non-numeric
                            // field 155 throws FormatException and ends the call.
                            if (Convert.ToInt32(tb_SAMData.DefaultView[i][155].ToString()) <= 2)
                            {
                                System.Data.DataRow r = tb.NewRow();
                                r["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                                r["혼수"] = Ox(tb_SAMData.DefaultView[i][33].ToString());
                                r["중심정맥영양"] = Ox(tb_SAMData.DefaultView[i][201].ToString());
                                r["정맥영양"] = Ox(tb_SAMData.DefaultView[i][152].ToString());
                                r["경관영양"] = Ox(tb_SAMData.DefaultView[i][153].ToString());
                                r["수분량"] = Fluid(tb_SAMData.DefaultView[i][155].ToString());

                                tb.Rows.Add(r);
                            }
                        }
                }
            }
            return tb;
        }


        /// <summary>
        /// 골수대상(기억력 – 단기) 결과 
        /// </summary>
        public System.Data.DataTable IsCPRShortMem(string _year, string _month)
        {
            // Lists records with field 198 equal to "1" and field 35 equal to "0". Field 198 is
            // shown through Ox and field 35 through GetShortMemory.
            System.Data.DataTable tb = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");
            tb_SAMData.DefaultView.RowFilter = "Substring(" + this.fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = this.fieldDB.listInfoField_SAM[211][1] + " ASC, " + this.fieldDB.listInfoField_SAM[1][1] + " ASC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);
                tb = new System.Data.DataTable();
                tb.Columns.Add("이름");
                tb.Columns.Add("인공호흡기");
                tb.Columns.Add("단기기억력");
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    if (notUsed[i] != 0) continue;
                    // Field 35 is tested only after field 198 passes. Exact text matches mean an
                    // empty value fails both tests.
                    if (tb_SAMData.DefaultView[i][198].ToString() == "1")
                        if (tb_SAMData.DefaultView[i][35].ToString() == "0")
                        {
                            System.Data.DataRow r = tb.NewRow();
                            r["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            r["인공호흡기"] = Ox(tb_SAMData.DefaultView[i][198].ToString());
                            r["단기기억력"] = GetShortMemory(tb_SAMData.DefaultView[i][35].ToString());

                            tb.Rows.Add(r);
                        }
                }
            }
            return tb;
        }

        /// <summary>
        /// 골수대상(인식기술) 결과 
        /// </summary>
        public System.Data.DataTable IsCPRUnderTech(string _year, string _month)
        {
            // Lists records with field 198 equal to "1" whose field 36 is "0", "1" or "2", with
            // field 36 shown through DecisionMaking.
            System.Data.DataTable tb = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");
            tb_SAMData.DefaultView.RowFilter = "Substring(" + this.fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = this.fieldDB.listInfoField_SAM[211][1] + " ASC, " + this.fieldDB.listInfoField_SAM[1][1] + " ASC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);
                tb = new System.Data.DataTable();
                tb.Columns.Add("이름");
                tb.Columns.Add("인공호흡기");
                tb.Columns.Add("인식기술");
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    if (notUsed[i] != 0) continue;
                    if (tb_SAMData.DefaultView[i][198].ToString() == "1")
                        if ((tb_SAMData.DefaultView[i][36].ToString() == "0" || tb_SAMData.DefaultView[i][36].ToString() == "1" || tb_SAMData.DefaultView[i][36].ToString() == "2"))
                        {
                            System.Data.DataRow r = tb.NewRow();
                            r["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            r["인공호흡기"] = Ox(tb_SAMData.DefaultView[i][198].ToString());
                            r["인식기술"] = DecisionMaking(tb_SAMData.DefaultView[i][36].ToString());

                            tb.Rows.Add(r);
                        }
                }
            }
            return tb;
        }

        /// <summary>
        /// 골수대상(이해시키는 능력) 결과 
        /// </summary>
        public System.Data.DataTable IsCPRUnderAblity(string _year, string _month)
        {
            // Lists records with field 198 equal to "1" whose field 37 is "0", "1" or "2", with
            // field 37 shown through GetUnderAbility.
            System.Data.DataTable tb = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");
            tb_SAMData.DefaultView.RowFilter = "Substring(" + this.fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = this.fieldDB.listInfoField_SAM[211][1] + " ASC, " + this.fieldDB.listInfoField_SAM[1][1] + " ASC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);
                tb = new System.Data.DataTable();
                tb.Columns.Add("이름");
                tb.Columns.Add("인공호흡기");
                tb.Columns.Add("이해시키는 능력");
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    if (notUsed[i] != 0) continue;
                    if (tb_SAMData.DefaultView[i][198].ToString() == "1")
                        if ((tb_SAMData.DefaultView[i][37].ToString() == "0" || tb_SAMData.DefaultView[i][37].ToString() == "1" || tb_SAMData.DefaultView[i][37].ToString() == "2"))
                        {
                            System.Data.DataRow r = tb.NewRow();
                            r["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            r["인공호흡기"] = Ox(tb_SAMData.DefaultView[i][198].ToString());
                            r["이해시키는 능력"] = GetUnderAbility(tb_SAMData.DefaultView[i][37].ToString());

                            tb.Rows.Add(r);
                        }
                }
            }
            return tb;
        }

        /// <summary>
        /// 골수대상(의사표현) 결과 
        /// </summary>
        public System.Data.DataTable IsCPRMindExp(string _year, string _month)
        {
            // Lists records with both field 198 and field 38 equal to "1", each shown through Ox.
            System.Data.DataTable tb = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");
            tb_SAMData.DefaultView.RowFilter = "Substring(" + this.fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = this.fieldDB.listInfoField_SAM[211][1] + " ASC, " + this.fieldDB.listInfoField_SAM[1][1] + " ASC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);
                tb = new System.Data.DataTable();
                tb.Columns.Add("이름");
                tb.Columns.Add("인공호흡기");
                tb.Columns.Add("의사표현");
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    if (notUsed[i] != 0) continue;
                    // Only exact text "1" in field 38 qualifies.
                    if (tb_SAMData.DefaultView[i][198].ToString() == "1")
                        if (tb_SAMData.DefaultView[i][38].ToString() == "1")
                        {
                            System.Data.DataRow r = tb.NewRow();
                            r["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            r["인공호흡기"] = Ox(tb_SAMData.DefaultView[i][198].ToString());
                            r["의사표현"] = Ox(tb_SAMData.DefaultView[i][38].ToString());

                            tb.Rows.Add(r);
                        }
                }
            }
            return tb;
        }

        /// <summary>
        /// 체위변경(옮겨앉기) 결과 
        /// </summary>
        public System.Data.DataTable IsPosMoveSit(string _year, string _month)
        {
            // Lists records whose field 67 is 4 or more and whose field 69 is 3 or less, both
            // shown through BodFunction. No gate flag is checked first, so every unskipped record
            // in the month is parsed.
            System.Data.DataTable tb = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");
            tb_SAMData.DefaultView.RowFilter = "Substring(" + this.fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = this.fieldDB.listInfoField_SAM[211][1] + " ASC, " + this.fieldDB.listInfoField_SAM[1][1] + " ASC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);
                tb = new System.Data.DataTable();
                tb.Columns.Add("이름");
                tb.Columns.Add("체위변경하기");
                tb.Columns.Add("옮겨앉기");
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    if (notUsed[i] != 0) continue;
                    // && short-circuits, so field 69 is parsed only when field 67 is at least 4.
                    // Either Convert.ToInt32 throws FormatException on an empty or non-numeric
                    // value, which aborts the call. Example: 4 and 3 is listed; 4 and 4, or 3 and
                    // 1, is not.
                    if (Convert.ToInt32(tb_SAMData.DefaultView[i][67].ToString()) >= 4 && Convert.ToInt32(tb_SAMData.DefaultView[i][69].ToString()) <= 3)
                    {
                        System.Data.DataRow r = tb.NewRow();
                        r["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                        r["체위변경하기"] = BodFunction(tb_SAMData.DefaultView[i][67].ToString());
                        r["옮겨앉기"] = BodFunction(tb_SAMData.DefaultView[i][69].ToString());

                        tb.Rows.Add(r);
                    }
                }
            }
            return tb;
        }

        /// <summary>
        /// 체위변경(일어나 앉기) 결과 
        /// </summary>
        public System.Data.DataTable IsPosStandSit(string _year, string _month)
        {
            // Same pattern as IsPosMoveSit, but it pairs field 67 with field 68 and shows both
            // through BodFunction.
            System.Data.DataTable tb = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");
            tb_SAMData.DefaultView.RowFilter = "Substring(" + this.fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = this.fieldDB.listInfoField_SAM[211][1] + " ASC, " + this.fieldDB.listInfoField_SAM[1][1] + " ASC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);
                tb = new System.Data.DataTable();
                tb.Columns.Add("이름");
                tb.Columns.Add("체위변경하기");
                tb.Columns.Add("일어나앉기");
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    if (notUsed[i] != 0) continue;
                    // Field 68 is parsed only when field 67 is at least 4. Example: 5 and 2 is
                    // listed, while 5 and 4 is not. An empty value throws FormatException.
                    if (Convert.ToInt32(tb_SAMData.DefaultView[i][67].ToString()) >= 4 && Convert.ToInt32(tb_SAMData.DefaultView[i][68].ToString()) <= 3)
                    {
                        System.Data.DataRow r = tb.NewRow();
                        r["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                        r["체위변경하기"] = BodFunction(tb_SAMData.DefaultView[i][67].ToString());
                        r["일어나앉기"] = BodFunction(tb_SAMData.DefaultView[i][68].ToString());

                        tb.Rows.Add(r);
                    }
                }
            }
            // Null when the month had no records; otherwise the table, which may be empty.
            return tb;
        }
    }
}
