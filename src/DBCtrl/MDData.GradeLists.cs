/*
 * Builds report tables and patient lists for a chosen year and month from the shared
 * tb_PatientScoreCal table, plus one staff table from tb_SAMData. Every method sets a RowFilter on
 * a year or yyyyMM slice of a key column, using the 1-based filter Substring(..., 10, 6), which
 * matches C# Substring(9, 6); it also sets a Sort, and most then read rows in view order. The
 * filter and sort stay on the shared DefaultView after return, so each caller must set its own
 * before reading. Where a skip mask is used, GetNoUsedData is built after the filter and sort and
 * read by the same index as the view rows. Month columns are named yyyyMM and matched by name
 * against each row's slice; classification lists come from fieldDB.PatClassDec and monthly counts
 * from fieldDB.MonthPatCom and MonthPatComChart.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace DradaRel.DBCtrl
{ 
    /// <summary>
    /// 여러가지 데이터테이블 가공처리를 담당하는 클래스.
    /// 페이지에서 작업한 DataTable은 mdDT에 넣어주어야 한다.
    /// 페이지에서 배운수도권전체 등의 테이블은 mdDT_AdmVN에 넣어주어야 한다.
    /// </summary>
    public partial class MDData
    //DataView는 DataTable의 NonCopy 버전. 
    //BindingSource는 2차원 : [table][view]
    //DataView는 1차원
    {
        #region 2.상향하향
        /// <summary>
        /// Appends the name and resident field of each patient whose hexadecimal class value in
        /// item 55 rose (IsScoreUp) or fell against a previous-month row of the same resident met
        /// earlier in view order. The ref lists are not cleared first. The returned string stays
        /// empty on every path, so results travel only through the lists. A warning box appears
        /// when either month has no data or the name list ends empty.
        /// </summary>
        public string GetScoreUpDownList(
            ref List<string> listPatName, ref List<string> listPatResi,
            bool IsScoreUp,
            string _curYear, string _curMonth)
        {
            string nPatNum = "";

            // 현재 선택된 년월
            string year_now = Convert.ToInt32(_curYear).ToString("0###");
            string year_pre;
            string month_now = Convert.ToInt32(_curMonth).ToString("0#");
            // Example: year 2021, month 1 gives month_pre "00", so the branch below rolls back to
            // 2020 and "12"; month 7 gives 2021 and "06". "0#" pads to two digits and "0###" to
            // four, so the yyyyMM strings compare correctly as text.
            string month_pre = (Convert.ToInt32(_curMonth) - 1).ToString("0#");
            if (month_pre == "00")
            {
                year_pre = (Convert.ToInt32(_curYear) - 1).ToString("0###");
                month_pre = "12";
            }
            else
                year_pre = Convert.ToInt32(_curYear).ToString("0###");

            // 비교 명세서 년월 유무 확인
            tb_PatientScoreCal.DefaultView.RowFilter =
                "Substring(" + fieldDB.listInfoField_PatScoreCal[3][1] + ", 10, 6) = '" + year_now + month_now + "'";
            // Both months must have at least one row before comparing; otherwise a warning names
            // the missing month and the empty string returns with the lists untouched.
            if (tb_PatientScoreCal.DefaultView.Count == 0)
            {
                MessageBox.Show(year_now + "년 " + month_now + "월 데이터가 없습니다.", "DradaRel", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return nPatNum;
            }
            tb_PatientScoreCal.DefaultView.RowFilter =
                "Substring(" + fieldDB.listInfoField_PatScoreCal[3][1] + ", 10, 6) = '" + year_pre + month_pre + "'";
            if (tb_PatientScoreCal.DefaultView.Count == 0)
            {
                MessageBox.Show(year_pre + "년 " + month_pre + "월 데이터가 없습니다.", "DradaRel", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return nPatNum;
            }


            // 정렬
            tb_PatientScoreCal.DefaultView.RowFilter =
                "Substring(" + fieldDB.listInfoField_PatScoreCal[3][1] + ", 10, 6) >= '" + year_pre + month_pre + "' and " +
                "Substring(" + fieldDB.listInfoField_PatScoreCal[3][1] + ", 10, 6) <= '" + year_now + month_now + "'";
            // The range filter compares text, which holds because both bounds and the slice are
            // fixed-width yyyyMM. The key column sorts first, so a previous-month row only counts
            // if it sorts ahead of the current-month row of the same resident.
            tb_PatientScoreCal.DefaultView.Sort =
                fieldDB.listInfoField_PatScoreCal[3][1] + " ASC," +
                fieldDB.listInfoField_PatScoreCal[1][1] + " ASC, " +
                fieldDB.listInfoField_PatScoreCal[2][1] + " ASC, " +
                fieldDB.listInfoField_PatScoreCal[2][1] + " ASC";

            // listResi and listClass grow in step: index j of each holds the resident and class
            // text of the j-th previous-month row met so far.
            List<string> listResi = new List<string>();
            List<string> listClass = new List<string>();

            // 상향, 하향
            if (IsScoreUp)
            {
                if (tb_PatientScoreCal.DefaultView.Count > 0)
                {
                    string _residentTemp = "";
                    // Remember the resident and month last appended; "13" starts as a value
                    // outside 01-12.
                    string _monthTemp = "13";
                    // Indexed by the same i as the view, so it is built after the filter and sort
                    // above; an entry of 1 drops that row.
                    int[] nNoUsedData = GetNoUsedData(tb_PatientScoreCal, 2);
                    for (int i = 0; i < tb_PatientScoreCal.DefaultView.Count; i++)         // 비교군이 있는 주민번호 리스트
                    {
                        DataRow dr = tb_PatientScoreCal.DefaultView[i].Row;
                        object[] objs = dr.ItemArray;

                        if (nNoUsedData[i] == 1)
                        {
                            continue;
                        }

                        // Characters 13-14 of item 3 are read as the month. When they equal
                        // month_pre the row becomes a baseline; otherwise it is compared against
                        // the baselines.
                        if (objs[3].ToString().Substring(13, 2) == month_pre)
                        {
                            listResi.Add(objs[2].ToString());
                            listClass.Add(objs[55].ToString());
                        }
                        else
                        {
                            // A resident with several previous-month rows is matched once per row,
                            // so one current row can pass the comparison more than once.
                            for (int j = 0; j < listResi.Count; j++)
                            {
                                if (listResi[j] == objs[2].ToString())
                                {
                                    string class_each = objs[55].ToString();
                                    // Both class values are parsed as hex, e.g. "1A" is 26 and
                                    // "0F" is 15, so "1A" against a baseline "0F" counts as a
                                    // rise. Text that is not hex throws a FormatException.
                                    int class_each_dec = int.Parse(class_each, System.Globalization.NumberStyles.AllowHexSpecifier);
                                    int class_all_dec = int.Parse(listClass[j], System.Globalization.NumberStyles.AllowHexSpecifier);

                                    if (class_each_dec > class_all_dec)
                                    {
                                        // Skips the append when resident and month equal the last
                                        // ones appended, which stops repeated baseline matches of
                                        // one row from adding the patient twice. The check is only
                                        // against the most recent entry, and continue moves on to
                                        // the next j.
                                        if (_residentTemp == objs[2].ToString().Trim() && _monthTemp == objs[3].ToString().Substring(13, 2))
                                            continue;

                                        listPatName.Add(objs[1].ToString().Trim());
                                        listPatResi.Add(objs[2].ToString());

                                        _residentTemp = objs[2].ToString().Trim();
                                        _monthTemp = objs[3].ToString().Substring(13, 2);
                                    }
                                }
                            }
                        }
                    }
                }

                // Count includes entries the caller passed in, so the warning shows only if the
                // list was empty beforehand and nothing was added.
                if (listPatName.Count == 0)
                    MessageBox.Show(year_pre + month_pre + " ~ " + year_now + month_now + " 분류군상향 환자가 없습니다.", "DradaRel", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Same pass as the rising case with the comparison reversed: a current value below
                // the baseline, e.g. 15 ("0F") against 26 ("1A"), is recorded.
                if (tb_PatientScoreCal.DefaultView.Count > 0)
                {
                    string _residentTemp = "";
                    string _monthTemp = "13";
                    int[] nNoUsedData = GetNoUsedData(tb_PatientScoreCal, 2);
                    for (int i = 0; i < tb_PatientScoreCal.DefaultView.Count; i++)         // 비교군이 있는 주민번호 리스트
                    {                        
                        DataRow dr = tb_PatientScoreCal.DefaultView[i].Row;
                        object[] objs = dr.ItemArray;

                        if (nNoUsedData[i] == 1)
                        {
                            continue;
                        }

                        if (objs[3].ToString().Substring(13, 2) == month_pre)
                        {
                            listResi.Add(objs[2].ToString());
                            listClass.Add(objs[55].ToString());
                        }
                        else
                        {
                            for (int j = 0; j < listResi.Count; j++)
                            {
                                if (listResi[j] == objs[2].ToString())
                                {
                                    string class_each = objs[55].ToString();
                                    int class_each_dec = int.Parse(class_each, System.Globalization.NumberStyles.AllowHexSpecifier);
                                    int class_all_dec = int.Parse(listClass[j], System.Globalization.NumberStyles.AllowHexSpecifier);

                                    if (class_each_dec < class_all_dec)
                                    {
                                        if (_residentTemp == objs[2].ToString().Trim() && _monthTemp == objs[3].ToString().Substring(13, 2))
                                            continue;

                                        listPatName.Add(objs[1].ToString().Trim());
                                        listPatResi.Add(objs[2].ToString());

                                        _residentTemp = objs[2].ToString().Trim();
                                        _monthTemp = objs[3].ToString().Substring(13, 2);
                                    }
                                }
                            }
                        }
                    }
                }

                if (listPatName.Count == 0)
                    MessageBox.Show(year_pre + month_pre + " ~ " + year_now + month_now + " 분류군하향 환자가 없습니다.", "DradaRel", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return nPatNum;
        }
        #endregion

        #region 3.상향하향안된리스트

        /// <summary>
        /// Computes the same previous and current month pair as GetScoreUpDownList and sets that
        /// range filter and sort on the shared view, then returns a new empty list; the view state
        /// is its only lasting effect.
        /// </summary>
        public List<string> GetPatFirstDateList(
            string _curYear, string _curMonth)
        {
            List<string> vReturn = new List<string>();

            // 현재 선택된 년월
            string year_now = Convert.ToInt32(_curYear).ToString("0###");
            string year_pre;
            string month_now = Convert.ToInt32(_curMonth).ToString("0#");
            string month_pre = (Convert.ToInt32(_curMonth) - 1).ToString("0#");
            if (month_pre == "00")
            {
                year_pre = (Convert.ToInt32(_curYear) - 1).ToString("0###");
                month_pre = "12";
            }
            else
                year_pre = Convert.ToInt32(_curYear).ToString("0###");

            // 정렬
            tb_PatientScoreCal.DefaultView.RowFilter =
                "Substring(" + fieldDB.listInfoField_PatScoreCal[3][1] + ", 10, 6) >= '" + year_pre + month_pre + "' and " +
                "Substring(" + fieldDB.listInfoField_PatScoreCal[3][1] + ", 10, 6) <= '" + year_now + month_now + "'";
            tb_PatientScoreCal.DefaultView.Sort =
                fieldDB.listInfoField_PatScoreCal[3][1] + " ASC," +
                fieldDB.listInfoField_PatScoreCal[1][1] + " ASC, " +
                fieldDB.listInfoField_PatScoreCal[2][1] + " ASC, " +
                fieldDB.listInfoField_PatScoreCal[2][1] + " ASC";

            return vReturn;
        }


        // 분류군비교명세서를 분류별 날짜별 형태로 출력

        public DataTable GetClassDecData(string _year, string _month)
        {
            // Returns one output row per kept statement of the chosen month. Columns come from
            // fields 1 to 4, then one List<string> column per month counted by month_num, each
            // named yyyyMM.
            DataTable vReturn = new DataTable();

            // With month_num at 1 the loop below adds a single month column named for the chosen
            // month itself, e.g. 2021 and 3 give "202103".
            int month_num = 1;

            //현재 선택된 년월
            string year_now = Convert.ToInt32(_year).ToString("0###");
            string month_now = Convert.ToInt32(_month).ToString("0#");

            // 선택된 년월의 명세서 log 검색
            this.tb_PatientScoreCal.DefaultView.RowFilter = "";
            this.tb_PatientScoreCal.DefaultView.RowFilter =
                "Substring(" + this.fieldDB.listInfoField_PatScoreCal[3][1] + ", 10, 6) = '" + year_now + month_now + "'";

            this.tb_PatientScoreCal.DefaultView.Sort =
                this.fieldDB.listInfoField_PatScoreCal[1][1] + " ASC, " +   //진료기록번호
                this.fieldDB.listInfoField_PatScoreCal[2][1] + " ASC, " +   //주민등록번호
                this.fieldDB.listInfoField_PatScoreCal[3][1] + " ASC, " +   //명세서ID
                this.fieldDB.listInfoField_PatScoreCal[4][1] + " ASC";      //MDC

            
            vReturn.Columns.Clear();

            string sColumu_Name = "";

            sColumu_Name = this.fieldDB.listInfoField_PatScoreCal[1][1].Trim();
            vReturn.Columns.Add(new DataColumn(sColumu_Name));

            sColumu_Name = this.fieldDB.listInfoField_PatScoreCal[2][1].Trim();
            vReturn.Columns.Add(new DataColumn(sColumu_Name));

            sColumu_Name = this.fieldDB.listInfoField_PatScoreCal[3][1].Trim();
            vReturn.Columns.Add(new DataColumn(sColumu_Name));

            sColumu_Name = this.fieldDB.listInfoField_PatScoreCal[4][1].Trim();
            vReturn.Columns.Add(new DataColumn(sColumu_Name));


            // 횟수 만큼 컬럼을 추가

            int month_year = Convert.ToInt32(year_now.ToString());
            int month_mon = Convert.ToInt32(month_now.ToString());

            // Month 12 rolls over to January of the next year, so consecutive names run e.g.
            // 202112, 202201.
            for (int i = 0; i < month_num; ++i)
            {
                sColumu_Name = month_year.ToString("0###") + month_mon.ToString("0#");
                vReturn.Columns.Add(new DataColumn(sColumu_Name, typeof(List<string>)));

                ++month_mon;

                if (month_mon > 12)
                {
                    ++month_year;
                    month_mon = 1;
                } 
            }
            

            #region 비교명세서 분류군 확인
            // 확인된 분류군 표시

            if (this.tb_PatientScoreCal.DefaultView.Count > 0)
            {
                // Holds the resident of the last kept row; skipped rows never update it.
                string prevResident = "";

                int[] nNoUsedData = GetNoUsedData(this.tb_PatientScoreCal, 2);
                for (int i = 0; i < this.tb_PatientScoreCal.DefaultView.Count; i++)         // 비교군이 있는 주민번호 리스트
                {
                    if (nNoUsedData[i] == 1)
                    {
                        continue;
                    }

                    // A fresh list per row, filled by PatClassDec and stored as that row's month
                    // cell. A row whose month matches no column leaves the cell as DBNull.
                    List<string> listModel = new List<string>();

                    DataRow dr = this.tb_PatientScoreCal.DefaultView[i].Row;
                    
                    
                    DataRow vNewRow = vReturn.NewRow();

                    // Columns 0-2 copy fields 1-3 by field name, trimmed.
                    vNewRow[0] = dr[this.fieldDB.listInfoField_PatScoreCal[1][1].Trim()].ToString().Trim();       // 진료기록번호+이름
                    vNewRow[1] = dr[this.fieldDB.listInfoField_PatScoreCal[2][1].Trim()].ToString().Trim();       // 아이디 : 주민번호만
                    vNewRow[2] = dr[this.fieldDB.listInfoField_PatScoreCal[3][1].Trim()].ToString().Trim();       // 명세서 ID : 명세서ID

                    // Reads the same yyyyMM characters as the filter, but after Trim; it throws if
                    // the trimmed text is shorter than 15 characters.
                    string sMonth = dr[this.fieldDB.listInfoField_PatScoreCal[3][1].Trim()].ToString().Trim().Substring(9, 6);

                    for (int j = 0; j < month_num; ++j)
                    {
                        // Month columns start at index 4, after the four base columns.
                        if (vReturn.Columns[4 + j].ColumnName == sMonth)
                        {
                            object[] objs = dr.ItemArray;
                            this.fieldDB.PatClassDec(objs, ref listModel);

                            vNewRow[4 + j] = listModel;

                            break;
                        }
                    }

                    string nextResident;

                    // Reads the next view row even when the mask skips that row, and is empty for
                    // the last row.
                    if (i == this.tb_PatientScoreCal.DefaultView.Count - 1)
                        nextResident = "";
                    else
                        nextResident = this.tb_PatientScoreCal.DefaultView[i + 1].Row[this.fieldDB.listInfoField_PatScoreCal[2][1].Trim()].ToString().Trim();

                    // The processing date goes into column 3 only when the resident matches the
                    // last kept row or the next view row, i.e. appears more than once; a lone row
                    // gets an empty string. Insert(4, ".") then Insert(7, ".") turns "20210315"
                    // into "2021.03.15" and needs at least six characters.
                    if (prevResident == dr[this.fieldDB.listInfoField_PatScoreCal[2][1].Trim()].ToString().Trim() ||
                        nextResident == dr[this.fieldDB.listInfoField_PatScoreCal[2][1].Trim()].ToString().Trim())
                        //진료기록번호가 변경되거나, 비교군이 한명인 경우
                    {
                        //명세서 처리 일자
                        vNewRow[3] = dr[this.fieldDB.listInfoField_PatScoreCal[4][1].Trim()].ToString().Trim().Insert(4, ".").Insert(7, ".");
                    }
                    else
                    {
                        vNewRow[3] = "";   // 입원일자        
                    }

                    prevResident = dr[this.fieldDB.listInfoField_PatScoreCal[2][1].Trim()].ToString().Trim();

                    vReturn.Rows.Add(vNewRow);
                }
            }

            #endregion


            return vReturn;
        }

        #endregion

        #region 5.대항인력비율

        /// <summary>
        /// 대항인력비율
        /// </summary>
        /// <param name="_year"></param>
        /// <param name="_month"></param>
        /// <returns></returns>
        public DataTable GetAR(string _year, string _month)
        {
            // Copies six fields of each tb_SAMData row whose field 211 slice equals the chosen
            // yyyyMM into a new text-only table, in the sort order set below. With no matching
            // rows the table keeps its six columns and no rows.
            DataTable vReturn = new DataTable();

            string year_now = Convert.ToInt32(_year).ToString("0###");
            string month_now = Convert.ToInt32(_month).ToString("0#");

            tb_SAMData.DefaultView.RowFilter = "";

            tb_SAMData.DefaultView.RowFilter =
                   "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year_now + month_now + "'";


            tb_SAMData.DefaultView.Sort =
                fieldDB.listInfoField_SAM[1][1] + " ASC, " +   //병원기관 요양기호
                fieldDB.listInfoField_SAM[2][1] + " ASC, " +   //보건기관 선별번호
                fieldDB.listInfoField_SAM[4][1] + " ASC, " +   //청구년
                fieldDB.listInfoField_SAM[206][1] + " ASC, " +   //의사수
                fieldDB.listInfoField_SAM[207][1] + " ASC, " +   //간호사수
                fieldDB.listInfoField_SAM[208][1] + " ASC";    //간호조무사수
                
            vReturn.Columns.Clear();

            string sColumn_Name = "";

            sColumn_Name = fieldDB.listInfoField_SAM[1][1].Trim();
            vReturn.Columns.Add(new DataColumn(sColumn_Name));

            sColumn_Name = fieldDB.listInfoField_SAM[2][1].Trim();
            vReturn.Columns.Add(new DataColumn(sColumn_Name));

            sColumn_Name = fieldDB.listInfoField_SAM[4][1].Trim();
            vReturn.Columns.Add(new DataColumn(sColumn_Name));

            sColumn_Name = fieldDB.listInfoField_SAM[206][1].Trim();
            vReturn.Columns.Add(new DataColumn(sColumn_Name));

            sColumn_Name = fieldDB.listInfoField_SAM[207][1].Trim();
            vReturn.Columns.Add(new DataColumn(sColumn_Name));

            sColumn_Name = fieldDB.listInfoField_SAM[208][1].Trim();
            vReturn.Columns.Add(new DataColumn(sColumn_Name));

            if (tb_SAMData.DefaultView.Count > 0)
            {
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    DataRow dr = tb_SAMData.DefaultView[i].Row;
                    
                    DataRow vNewRow = vReturn.NewRow();

                    vNewRow[0] = dr[fieldDB.listInfoField_SAM[1][1].Trim()].ToString().Trim();      //병원기관 요양기호
                    vNewRow[1] = dr[fieldDB.listInfoField_SAM[2][1].Trim()].ToString().Trim();      //보건기관 선별번호
                    
                    vNewRow[2] = dr[fieldDB.listInfoField_SAM[4][1].Trim()].ToString().Trim();      //청구년
                    vNewRow[3] = dr[fieldDB.listInfoField_SAM[206][1].Trim()].ToString().Trim();    //의사수
                    vNewRow[4] = dr[fieldDB.listInfoField_SAM[207][1].Trim()].ToString().Trim();    //간호사수
                    vNewRow[5] = dr[fieldDB.listInfoField_SAM[208][1].Trim()].ToString().Trim();    //간호조무사

                    vReturn.Rows.Add(vNewRow);
                }
            }

            return vReturn;
        }
 
        #endregion

        #region 6.비교명세서명세서 테이블(병원별)

        // 분류군 비교명세서를 병원별로 보여주고 입원년월에 표시

        public DataTable GetClassDecByResident(string _resident, string _endYear, string _endMonth, int _periodMonth)
        {
            // Builds a single-row table for one resident across _periodMonth months ending at the
            // given month. It has three base columns, then one List<string> column per month named
            // yyyyMM, starting from the start month.
            DataTable vReturn = new DataTable();

            string startYear = "";
            string startMonth = "";

            // startYear and startMonth come back through the refs. The range filter below uses
            // startYear and _endYear as given, so both must already be four-digit year text to
            // line up with the yyyyMM slice.
            GetStartYearMonthFromPeriod(_endYear, _endMonth, _periodMonth, ref startYear, ref startMonth);

            //전진료월 년월
            string year_pre = Convert.ToInt32(startYear).ToString("0###");
            string month_pre = Convert.ToInt32(startMonth).ToString("0#");


            //현재 선택된 년월
            string month_now = Convert.ToInt32(_endMonth).ToString("0#");


            //해당 병원의 검색 조건으로 명세서의 정보를 가져온다
            this.tb_PatientScoreCal.DefaultView.RowFilter =
                "Substring(" + this.fieldDB.listInfoField_PatScoreCal[3][1] + ", 10, 6) >= '" + startYear + month_pre + "' and " +
                "Substring(" + this.fieldDB.listInfoField_PatScoreCal[3][1] + ", 10, 6) <= '" + _endYear + month_now + "' and " +
                this.fieldDB.listInfoField_PatScoreCal[2][1] + " = '" + (_resident == null ? _resident : _resident.Replace("'", "''")) + "'"; //해당 병원의 명세서만 검색            
                
            //명세서 정렬 우선순위
            //1 : 진료기록번호
            //2 : 청구기관코드
            //3 : 명세서 코드
            this.tb_PatientScoreCal.DefaultView.Sort =
                this.fieldDB.listInfoField_PatScoreCal[1][1] + " ASC, " +   //진료기록번호
                this.fieldDB.listInfoField_PatScoreCal[2][1] + " ASC, " +   //주민등록번호
                this.fieldDB.listInfoField_PatScoreCal[3][1] + " ASC";      //명세서ID

            //================================================================================
            // 테이블 컬럼 생성
            vReturn.Columns.Clear();

            string sColumu_Name = "";

            sColumu_Name = this.fieldDB.listInfoField_PatScoreCal[1][1].Trim();
            vReturn.Columns.Add(new DataColumn(sColumu_Name));

            sColumu_Name = this.fieldDB.listInfoField_PatScoreCal[2][1].Trim();
            vReturn.Columns.Add(new DataColumn(sColumu_Name));

            sColumu_Name = this.fieldDB.listInfoField_PatScoreCal[3][1].Trim();
            vReturn.Columns.Add(new DataColumn(sColumu_Name));


            // 횟수 만큼 컬럼을 추가
            int month_year = Convert.ToInt32(year_pre.ToString());
            int month_mon = Convert.ToInt32(month_pre.ToString());

            // Example: start 2020 and 11 with _periodMonth 3 gives columns 202011, 202012 and
            // 202101.
            for (int i = 0; i < _periodMonth; ++i)
            {
                sColumu_Name = month_year.ToString("0###") + month_mon.ToString("0#");
                vReturn.Columns.Add(new DataColumn(sColumu_Name, typeof(List<string>)));

                ++month_mon;

                if (month_mon > 12)
                {
                    ++month_year;
                    month_mon = 1;
                }
            }

            //================================================================================
            // 비고군을 확인해서 행 추가


            // 확인된 분류군 표시
            if (this.tb_PatientScoreCal.DefaultView.Count > 0)
            {
                // The yyyyMM of the last kept row; it decides whether the next row extends that
                // month's list or fills another month.
                string temp_month = "";

                int[] nNoUsedData = GetNoUsedData(this.tb_PatientScoreCal, 2);

                for (int i = 0; i < this.tb_PatientScoreCal.DefaultView.Count; i++)         // 비교군이 있는 주민번호 리스트
                {
                    List<string> listModel = new List<string>();

                    DataRow dr = this.tb_PatientScoreCal.DefaultView[i].Row;

                    if (nNoUsedData[i] == 1)
                    {
                        continue;
                    }

                    // Only the first kept row creates an output row. Every later row edits the
                    // last row added, so all kept records of this resident merge into one row
                    // whose month cells are filled or extended in turn.
                    if (vReturn.Rows.Count == 0)
                    {
                        // 첫 명세서의 행 추가       
                        DataRow vNewRow = vReturn.NewRow();

                        //기본 정보
                        vNewRow[0] = dr[this.fieldDB.listInfoField_PatScoreCal[1][1].Trim()].ToString().Trim();       // 진료기록번호+이름
                        vNewRow[1] = dr[this.fieldDB.listInfoField_PatScoreCal[2][1].Trim()].ToString().Trim();       // 아이디 : 주민번호만
                        vNewRow[2] = dr[this.fieldDB.listInfoField_PatScoreCal[3][1].Trim()].ToString().Trim();       // 명세서 ID : 명세서ID

                        temp_month = dr[this.fieldDB.listInfoField_PatScoreCal[3][1].Trim()].ToString().Trim().Substring(9, 6);

                        //분류군 정보를 List 객체로 저장
                        for (int j = 0; j < _periodMonth; ++j)
                        {
                            // Month columns start at index 3 here, after the three base columns. A
                            // first row whose month has no column is still added, without a list.
                            if (vReturn.Columns[3 + j].ColumnName == temp_month)
                            {
                                object[] objs = dr.ItemArray;
                                this.fieldDB.PatClassDec(objs, ref listModel);

                                vNewRow[3 + j] = listModel;
                                break;
                            }
                        }

                        vReturn.Rows.Add(vNewRow);
                    }
                    else
                    {
                        //명세서의 월 확인
                        DataRow vEditRow = vReturn.Rows[vReturn.Rows.Count - 1];

                        // Same month as the previous kept row, so this row's classifications are
                        // appended to the list already stored in that month's cell.
                        if (temp_month == dr[this.fieldDB.listInfoField_PatScoreCal[3][1].Trim()].ToString().Trim().Substring(9, 6))
                        {
                            // 같은 월이면 현재 행에 명세서를 추가
                            temp_month = dr[this.fieldDB.listInfoField_PatScoreCal[3][1].Trim()].ToString().Trim().Substring(9, 6);
                            object[] objs = dr.ItemArray;
                            this.fieldDB.PatClassDec(objs, ref listModel);

                            List<string> monthList = (List<string>)vEditRow[temp_month];

                            //한달에 명세서는 최대 16개까지로 해서, 혹시 문제가 발생할 경우 16개를 넘어 없어지는 경우 16개까지만 처리
                            if (monthList.Count > 16)
                                monthList.RemoveRange(16, monthList.Count - 16);

                            // The trim to 16 runs before this append, so the list can hold more
                            // than 16 entries afterwards, e.g. 16 held plus 3 new gives 19.
                            for (int k = 0; k < listModel.Count; ++k)
                            {
                                monthList.Add(listModel[k]);
                            }

                            vEditRow[temp_month] = monthList;
                        }
                        else
                        {
                            // 다른 월이면 해당 월 확인
                            temp_month = dr[this.fieldDB.listInfoField_PatScoreCal[3][1].Trim()].ToString().Trim().Substring(9, 6);  //청구년월

                            // A different month assigns the new list to its column, replacing any
                            // list an earlier row put there. temp_month moves to this month even
                            // when no column matches.
                            for (int j = 0; j < _periodMonth; ++j)
                            {
                                if (vReturn.Columns[3 + j].ColumnName == temp_month)
                                {
                                    object[] objs = dr.ItemArray;
                                    this.fieldDB.PatClassDec(objs, ref listModel);

                                    vEditRow[3 + j] = listModel;

                                    break;
                                }
                            }
                        }
                    }

                }
            }

            return vReturn;
        }

        #endregion
               
        #region 7.월별 비중 계산 테이블
        /// <summary>
        /// 월별 비중 계산
        /// </summary>
        /// <param name="_year"></param>
        /// <returns></returns>
        public DataTable GetMonthPatCom(string _year)
        {
            // Counts five groups over twelve months, with one total per month. Both arrays start
            // at zero and are filled only through fieldDB.MonthPatCom for rows the mask keeps.
            int[,] nAccomodation = new int[5, 12];
            int[] nTotalAccomodation = new int[12];

            DataTable tb = new DataTable();
            // The filter takes four characters from position 10, the year alone, so every month of
            // that year is included.
            string year_now = Convert.ToInt32(_year).ToString("0###");

            tb_PatientScoreCal.DefaultView.RowFilter =
                "Substring(" + fieldDB.listInfoField_PatScoreCal[3][1] + ", 10, 4) = '" + year_now + "'";
            // 월을 제외한 년도만 검색
            tb_PatientScoreCal.DefaultView.Sort =
                fieldDB.listInfoField_PatScoreCal[1][1] + " ASC, " +   //진료기록번호
                fieldDB.listInfoField_PatScoreCal[2][1] + " ASC, " +   //주민등록번호
                fieldDB.listInfoField_PatScoreCal[3][1] + " ASC";      //명세서ID

            tb.Columns.Clear();
            // Columns alternate per month: month m gets its count at index 2(m-1) and its
            // percentage at 2(m-1)+1, e.g. March at 4 and 5.
            for (int i = 1; i <= 12; i++)
            {
                string str_month = i.ToString() + "월_계";
                tb.Columns.Add(new DataColumn(str_month));

                str_month = i.ToString() + "월_백분율";
                tb.Columns.Add(new DataColumn(str_month));
            }

            if (tb_PatientScoreCal.DefaultView.Count > 0)
            {
                // 월별분류군 구하기
                int[] nNoUsedData = GetNoUsedData(tb_PatientScoreCal, 2);
                for (int i = 0; i < tb_PatientScoreCal.DefaultView.Count; i++)
                {
                    DataRow dr = tb_PatientScoreCal.DefaultView[i].Row;
                    object[] objs = dr.ItemArray;

                    if (nNoUsedData[i] == 0)
                    {
                        fieldDB.MonthPatCom(objs, ref nAccomodation, ref nTotalAccomodation);
                    }
                }

                // Six rows: rows 0-4 for the five groups and row 5 for the monthly sum. They are
                // created only when the view has data; otherwise the table has its 24 columns and
                // no rows.
                for (int i = 0; i < 6; i++)
                {
                    DataRow vNewRow = tb.NewRow();
                    tb.Rows.Add(vNewRow);
                }

                double[,] nRateMonth = new double[5, 12];
                double[] TotalClaims = new double[12];
                for (int j = 0; j < 5; j++)
                {
                    for (int k = 0; k < 12; k++)
                    {
                        // Zero counts keep a rate of 0 without dividing; e.g. 3 of a monthly total
                        // of 12 gives 25.
                        if (nAccomodation[j, k] != 0)
                        {
                            nRateMonth[j, k] = Math.Round((double)nAccomodation[j, k] / nTotalAccomodation[k] * 100, 2);
                        }
                    }
                }

                for (int j = 0; j < 12; j++)
                {
                    for (int k = 0; k < 5; k++)
                    {
                        tb.Rows[k][j * 2] = nAccomodation[k, j].ToString();
                        tb.Rows[k][j * 2 + 1] = nRateMonth[k, j].ToString("0.##");
                        TotalClaims[j] = TotalClaims[j] + nAccomodation[k, j];
                    }
                    // Row 5 gets only the count column, holding the sum of the five group counts
                    // rather than nTotalAccomodation; its percentage column stays empty. "0.##"
                    // prints 25 as "25" and 33.33 as "33.33".
                    tb.Rows[5][j * 2] = TotalClaims[j].ToString("0.##");
                }
            }

            return tb;
        }
        #endregion

        #region 8.평균 월별 비증 계산
        /// <summary>
        /// 평균 월별비중 계산
        /// </summary>
        /// <param name="_year"></param>
        /// <returns></returns>
        public DataTable GetAverageMonthPatCom(string _year)
        {
            // Builds a 7-row table of group shares from the kept rows of the chosen year. Column
            // "전체평균" holds each group's yearly share of nTotalPat, and columns "1월" to "12월" hold
            // each month's share.
            DataTable tb = new DataTable();
            string year_now = Convert.ToInt32(_year).ToString("0###");

            tb_PatientScoreCal.DefaultView.RowFilter =
                "Substring(" + fieldDB.listInfoField_PatScoreCal[3][1] + ", 10, 4) = '" + year_now + "'";
            // 월을 제외한 년도만 검색
            tb_PatientScoreCal.DefaultView.Sort =
                fieldDB.listInfoField_PatScoreCal[1][1] + " ASC, " +   //진료기록번호
                fieldDB.listInfoField_PatScoreCal[2][1] + " ASC, " +   //주민등록번호
                fieldDB.listInfoField_PatScoreCal[3][1] + " ASC";      //명세서ID

            tb.Columns.Clear();

            for (int i = 0; i <= 12; i++)
            {
                string str_month;
                if (i == 0)
                {
                    str_month = "전체평균";
                }
                else
                {
                    str_month = i.ToString() + "월";
                }

                tb.Columns.Add(new DataColumn(str_month));
            }

            // Seven groups by twelve months, with per-month totals in nMonth, per-group yearly
            // counts in nMonthlyAccomodation and the overall count in nTotalPat. All of them are
            // filled only through fieldDB.MonthPatComChart.
            int[,] nAccomodation = new int[7, 12];
            int nTotalPat = 0;
            int[] nMonth = new int[12];
            int[] nMonthlyAccomodation = new int[7];
            double[] nResult = new double[7];
            double[,] nResultMonthly = new double[7, 12];

            if (tb_PatientScoreCal.DefaultView.Count > 0)
            {
                // 월별분류군 구하기
                int[] nNoUsedData = GetNoUsedData(tb_PatientScoreCal, 2);
                for (int i = 0; i < tb_PatientScoreCal.DefaultView.Count; i++)
                {
                    DataRow dr = tb_PatientScoreCal.DefaultView[i].Row;
                    object[] objs = dr.ItemArray;

                    if (nNoUsedData[i] == 0)
                    {
                        fieldDB.MonthPatComChart(objs, ref nTotalPat, ref nMonth, ref nAccomodation, ref nMonthlyAccomodation);
                    }
                }

                for (int k = 0; k < 7; k++)
                {
                    // Yearly share per group, e.g. 5 of 40 gives 12.5.
                    nResult[k] = Math.Round((double)nMonthlyAccomodation[k] / (double)nTotalPat * 100, 2);
                }

                for (int i = 0; i < 7; i++)
                {
                    for (int j = 0; j < 12; j++)
                    {
                        // A month with a zero total keeps the raw count instead of dividing by
                        // zero; otherwise the count becomes a percentage, e.g. 4 of 20 gives 20.
                        if (nMonth[j] == 0)
                        {
                            nResultMonthly[i, j] = Math.Round((double)nAccomodation[i, j], 2);
                        }
                        else
                        {
                            nResultMonthly[i, j] = Math.Round((double)nAccomodation[i, j] / (double)nMonth[j] * 100, 2);
                        }
                    }
                }

                for (int i = 0; i < 7; i++)
                {
                    // col walks columns 1-12, one per month, after the yearly share in column 0.
                    int col = 1;
                    DataRow vNewRow = tb.NewRow();
                    // The columns were created without a type, so they are string columns and each
                    // double is stored as text.
                    vNewRow[0] = nResult[i];

                    for (int j = 0; j < 12; j++)
                    {
                        vNewRow[col] = nResultMonthly[i, j];
                        col++;
                    }
                    tb.Rows.Add(vNewRow);
                }
            }

            return tb;
        }
        #endregion
    }
} 
