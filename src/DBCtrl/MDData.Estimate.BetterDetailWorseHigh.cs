/*
 * Finds people whose pressure-ulcer counts (fields 156 to 159) changed between a given month and
 * the month before it, using rows of tb_SAMData keyed by the year-month inside field 211. Each
 * method filters and sorts the shared DefaultView to those two months and skips rows flagged by
 * GetNoUsedData. It caches previous-month values in parallel lists and then matches each later
 * current-month row to a cached person by fields 2 and 3. A matched pair is compared only if both
 * months have an activity score (fields 67 to 70) of at least 3 and the earlier month had an
 * ulcer. Results come back as DataTables with two rows per person or as lists of names, and the
 * view keeps its filter and sort afterwards.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Resources;
using System.Windows.Forms;
using DradaRel.DBCtrl;


namespace DradaRel.DBCtrl
{
    public partial class MDData
    {
        /// <summary>
        /// 적정성 상중하 평가 간편보드
        /// ,급여일자 테이블에서 전달일자, 저번달 급여일자의 자료를 읽어 해당월 상중하 평가와 저번달 상중하 평가를 마치고,
        /// 전달에 비해 당월이 호전된 사례를 검출해 낸다.
        /// </summary>
        /// <param name="_year">급여일자(년월) 9999</param>
        /// <param name="_month">급여일자(년월) 99</param>
        public DataTable ProprietyEstimate_betterHighDetail(string _year, string _month) //호전자대상자 보여주기 테이블
        {

            //급여일자에 대해 SAM 테이블에서 정보를 가져옴
            //정보들을 기초로 해당월 , 저번달에 대해 상중하 에 대해서 비교 검출
            string YYYYofmonth = Convert.ToInt32(_year).ToString("0###");
            // Builds the two year-month keys. The format "0###" pads the year to four digits and
            // "0#" pads the month to two, so year 7 and month 3 give "0007" and "03", with a
            // previous month of "02". Convert.ToInt32 throws when the input text is not a number.
            string backYear;
            string MMofmonth = Convert.ToInt32(_month).ToString("0#");
            // Only a month of 1 makes the previous month "00". In that case the key wraps to
            // December of the year before, so month 1 of year Y is compared with month 12 of year
            // Y-1. The wrap assumes months from 1 to 12; a month of 0 gives "-01" and does not
            // wrap.
            string backMonth = (Convert.ToInt32(_month) - 1).ToString("0#");
            if (backMonth == "00")
            {
                backYear = (Convert.ToInt32(_year) - 1).ToString("0###");
                backMonth = "12";
            }
            else
                backYear = Convert.ToInt32(_year).ToString("0###");

            // These lists are parallel: each usable previous-month row adds one entry to every
            // list at once, so a single index rowWork reaches the same person's values in all of
            // them. Field 2 goes into _listInst and field 3 into _listBirth, and together these
            // two form the key used to match current-month rows.
            List<string> _listBirth = new List<string>();
            List<int> _listBodyPosition = new List<int>();
            List<int> _listGetUpSit = new List<int>();
            List<int> _listMoveSit = new List<int>();
            List<int> _listRoomOut = new List<int>();
            List<int> _listUlcerStage1 = new List<int>();
            List<int> _listUlcerStage2 = new List<int>();
            List<int> _listUlcerStage3 = new List<int>();
            List<int> _listUlcerStage4 = new List<int>();
            List<string> _listNo = new List<string>();//사회보장번호에 대한 표준
            List<string> _listInst = new List<string>();

            List<string> _listMonthF = new List<string>();//해당월 전월 상하 검출
            List<string> _listMonthB = new List<string>();//해당월 전월 상하 검출

            //박스 플랏 비교되는 대상
            int _ulcerTotalF;
            int _ulcerTotalB;

            //문자열 변수대입
            string patientName, birthDate;


            string ONEGrade = "";
            string SiteGrade = "";

            //View 수선
            tb_SAMData.DefaultView.RowFilter = ""; //특정자료없이 보여준다.
            // Keeps only rows whose field 211 text, at 1-based characters 10 to 15, lies between
            // the previous and current year-month keys, both ends included. Both keys are
            // six-digit strings of the same shape, so comparing them as strings gives the same
            // order as comparing them as year-months. Any earlier filter on the shared DefaultView
            // is replaced here.
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) >= '" + backYear + backMonth + "' and Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) <= '" + YYYYofmonth + MMofmonth + "'"; //급여일자 룰을 정한다.
            // Sorts by field 211, then fields 1 and 2 ascending, then field 4 descending. The loop
            // below matches a current-month row only against previous-month rows it has already
            // read, so this order must place the previous month's rows first. When rows share a
            // field 211 value, the later sort keys decide which duplicate is cached first, and the
            // first cached match is the one used.
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC, " + fieldDB.listInfoField_SAM[2][1] + " ASC, " + fieldDB.listInfoField_SAM[4][1] + " DESC"; //
            string _workYear;
            // The result has eleven text columns: name, birth text, month label, the four activity
            // items and the four ulcer-stage counts. Each selected person adds two rows, the
            // previous month first and then the current month.
            DataTable workTable = new DataTable();
            workTable.Columns.Add("이름");
            workTable.Columns.Add("생년월일");
            workTable.Columns.Add("달");
            workTable.Columns.Add("체위변경");
            workTable.Columns.Add("일어나앉기");
            workTable.Columns.Add("옮겨앉기");
            workTable.Columns.Add("방 밖으로 나오기");
            workTable.Columns.Add("압박궤양1단계");
            workTable.Columns.Add("압박궤양2단계");
            workTable.Columns.Add("압박궤양3단계");
            workTable.Columns.Add("압박궤양4단계");


            if (tb_SAMData.DefaultView.Count > 0)
            {
                // The returned flags are read by view position rowNoSam, so this call has to come
                // after RowFilter and Sort are set. A flag of 1 drops that row from both caching
                // and matching.
                int[] isMixData = GetNoUsedData(tb_SAMData, 1); // 0 일때 정상 1일때 혼합스케일 또는 유난히튀는 임상적사례

                for (int rowNoSam = 0; rowNoSam < tb_SAMData.DefaultView.Count; rowNoSam++)
                {
                    DataRow row = tb_SAMData.DefaultView[rowNoSam].Row;
                    object[] rowData = row.ItemArray;

                    // Field 211 must be text of at least 15 characters. 0-based positions 9 to 12
                    // hold the year and 13 to 14 hold the month, the same span the row filter
                    // reads. Shorter text makes Substring throw ArgumentOutOfRangeException.
                    _workYear = rowData[211].ToString().Substring(9, 4);

                    if (isMixData[rowNoSam] == 1) //혼합스케일(또는 유난히 튀는 임상적 사례라면 해당 행 무시, 대상자에 제외
                    {
                        continue;
                    }

                    // Only the month digits are checked, not the year. This is enough because, for
                    // months 1 to 12, the filter leaves exactly two year-months and their months
                    // always differ. Fields 67 to 70 and 156 to 159 must convert to integers, or
                    // Convert.ToInt32 throws.
                    if (rowData[211].ToString().Substring(13, 2) == backMonth) //전달 급여월이면 비교를 위해서  리스트에 저장
                    {
                        _listNo.Add(rowData[1].ToString());
                        _listInst.Add(rowData[2].ToString());
                        _listBirth.Add(rowData[3].ToString());//표준사회보장번호를 위해

                        _listBodyPosition.Add(Convert.ToInt32(rowData[67]));
                        _listGetUpSit.Add(Convert.ToInt32(rowData[68]));
                        _listMoveSit.Add(Convert.ToInt32(rowData[69]));
                        _listRoomOut.Add(Convert.ToInt32(rowData[70]));

                        _listUlcerStage1.Add(Convert.ToInt32(rowData[156]));
                        _listUlcerStage2.Add(Convert.ToInt32(rowData[157]));
                        _listUlcerStage3.Add(Convert.ToInt32(rowData[158]));
                        _listUlcerStage4.Add(Convert.ToInt32(rowData[159]));

                        continue;
                    }

                    //해당월 급여 탐색
                    for (int rowWork = 0; rowWork < _listInst.Count; rowWork++)
                    {
                        // Every row that reaches this point is from the current month. The cache
                        // is searched in the order rows were stored, so a person with no usable
                        // previous-month row adds nothing. When m_이전환자평가표적용경우전달비교에서제외할것인지 is true,
                        // only rows whose field 5 is "2" pass. When it is false, any field 5 other
                        // than "1" passes. A row that fails this check moves on to the next cached
                        // entry instead of stopping.
                        if (rowData[2].ToString() == _listInst[rowWork] && rowData[3].ToString() == _listBirth[rowWork])
                        {
                            //이전 기본평가표를 적용한 환자 제외
                            if ((m_이전환자평가표적용경우전달비교에서제외할것인지 == true && rowData[5].ToString() == "2") || (m_이전환자평가표적용경우전달비교에서제외할것인지 == false && rowData[5].ToString() != "1"))
                            {
                                // Both months need at least one of the four activity values at 3
                                // or more. For example, a previous month of (1,3,1,1) and a
                                // current month of (2,2,4,1) qualify. A previous month of
                                // (2,2,2,2) never qualifies, whatever the current values are.
                                if ((_listBodyPosition[rowWork] >= 3 || _listGetUpSit[rowWork] >= 3 || _listMoveSit[rowWork] >= 3 || _listRoomOut[rowWork] >= 3) &&(Convert.ToInt32(rowData[67]) >= 3 || Convert.ToInt32(rowData[68]) >= 3 || Convert.ToInt32(rowData[69]) >= 3 || Convert.ToInt32(rowData[70]) >= 3))//체위변경 일어나 앉기 옮겨 앉기 방밖으로 나오기 박스플랏 최소 3-3인 경우에 대해서만 차이 검출
                                {
                                    // Sums the stage 1 to 4 counts (fields 156 to 159) for the
                                    // previous month. _ulcerTotalF below sums the same fields for
                                    // the current month in reverse order, which gives the same total.
                                    _ulcerTotalB = _listUlcerStage1[rowWork] + _listUlcerStage2[rowWork] + _listUlcerStage3[rowWork] + _listUlcerStage4[rowWork];
                                    // The comparison runs only when the previous month had at
                                    // least one ulcer counted. A person whose previous total is 0
                                    // is never listed, even if ulcers appear in the current month.
                                    if (_ulcerTotalB > 0)
                                    {
                                        _ulcerTotalF = Convert.ToInt32(rowData[159]) + Convert.ToInt32(rowData[158]) + Convert.ToInt32(rowData[157]) + Convert.ToInt32(rowData[156]);

                                        // iExistB and iExistF hold the highest stage with a
                                        // non-zero count, checked from 4 down to 1, or 0 when all
                                        // four counts are zero. How many ulcers sit in the lower
                                        // stages does not change this value.
                                        int iExistB = 0;
                                        if (_listUlcerStage4[rowWork] > 0)
                                            iExistB = 4;
                                        else if (_listUlcerStage3[rowWork] > 0)
                                            iExistB = 3;
                                        else if (_listUlcerStage2[rowWork] > 0)
                                            iExistB = 2;
                                        else if (_listUlcerStage1[rowWork] > 0)
                                            iExistB = 1;

                                        int iExistF = 0;
                                        if (Convert.ToInt32(rowData[159]) > 0)
                                            iExistF = 4;
                                        else if (Convert.ToInt32(rowData[158]) > 0)
                                            iExistF = 3;
                                        else if (Convert.ToInt32(rowData[157]) > 0)
                                            iExistF = 2;
                                        else if (Convert.ToInt32(rowData[156]) > 0)
                                            iExistF = 1;

                                        bool isBetter = false;
                                        bool isWorse = false;
                                        // A case counts as improved when the total falls or the
                                        // top stage falls, but it is dropped if either one rises,
                                        // so mixed changes are left out. Example: previous
                                        // (1,0,1,0) gives total 2 and top stage 3, and current
                                        // (0,1,0,0) gives total 1 and top stage 2; only isBetter
                                        // is set, so the person is listed. Previous (2,0,0,0),
                                        // with total 2 and top stage 1, against current (0,1,0,0),
                                        // with total 1 and top stage 2, sets both flags and is
                                        // skipped. When both the totals and the top stages are
                                        // equal, neither flag is set.
                                        if (_ulcerTotalB > _ulcerTotalF || iExistB > iExistF)
                                            isBetter = true;
                                        if (_ulcerTotalB < _ulcerTotalF || iExistB < iExistF)
                                            isWorse = true;

                                        if (isBetter && !isWorse)
                                        {
                                            List<string> _listCurMonth = new List<string>();
                                            List<string> _listPreMonth = new List<string>();

                                            // The name comes from field 1 and the birth column
                                            // from the first six characters of field 2, both taken
                                            // from the current-month row. Field 2 must have at
                                            // least six characters, or Substring throws.
                                            patientName = rowData[1].ToString();
                                            birthDate = rowData[2].ToString().Substring(0, 6);


                                            // Month labels come from _month without the leading
                                            // zero, so month "03" gives "3월" and a previous label
                                            // of "2월". Month 1 gives a previous label of "12월".
                                            _listCurMonth.Add(Convert.ToInt32(_month).ToString() + "월");

                                            if (Convert.ToInt32(_month) == 1)
                                                _listPreMonth.Add("12월");
                                            else
                                                _listPreMonth.Add((Convert.ToInt32(_month) - 1).ToString() + "월");

                                            // The activity values pass through BodFunction before
                                            // display, while the ulcer counts below are written as
                                            // their raw text.
                                            _listCurMonth.Add(BodFunction( rowData[67].ToString()));
                                            _listCurMonth.Add(BodFunction(rowData[68].ToString()));
                                            _listCurMonth.Add(BodFunction(rowData[69].ToString()));
                                            _listCurMonth.Add(BodFunction(rowData[70].ToString()));


                                            _listCurMonth.Add(rowData[156].ToString());
                                            _listCurMonth.Add(rowData[157].ToString());
                                            _listCurMonth.Add(rowData[158].ToString());
                                            _listCurMonth.Add(rowData[159].ToString());

                                            // Previous-month values come from the cache at index
                                            // rowWork. The activity entries are the integers
                                            // stored at caching time, turned back into text for
                                            // BodFunction.
                                            _listPreMonth.Add(BodFunction(_listBodyPosition[rowWork].ToString()));
                                            _listPreMonth.Add(BodFunction(_listGetUpSit[rowWork].ToString()));
                                            _listPreMonth.Add(BodFunction(_listMoveSit[rowWork].ToString()));
                                            _listPreMonth.Add(BodFunction(_listRoomOut[rowWork].ToString()));

                                            _listPreMonth.Add(_listUlcerStage1[rowWork].ToString());
                                            _listPreMonth.Add(_listUlcerStage2[rowWork].ToString());
                                            _listPreMonth.Add(_listUlcerStage3[rowWork].ToString());
                                            _listPreMonth.Add(_listUlcerStage4[rowWork].ToString());

                                            DataRow insRow;
                                            insRow = workTable.NewRow();
                                            insRow[0] = patientName;
                                            insRow[1] = birthDate;
                                            // Values fill columns 2 to 10 in list order: the month
                                            // label, the four activity values, then the stage 1 to
                                            // 4 counts. Nine entries plus name and birth text fill
                                            // all eleven columns.
                                            for (int qq = 0; qq < _listPreMonth.Count; qq++)
                                            {
                                                insRow[qq + 2] = _listPreMonth[qq];
                                            }
                                            // The previous-month row is added before the
                                            // current-month row, so each person shows up as an
                                            // adjacent pair in that order.
                                            workTable.Rows.Add(insRow);

                                            insRow = workTable.NewRow();
                                            insRow[0] = patientName;
                                            insRow[1] = birthDate;
                                            for (int qq = 0; qq < _listCurMonth.Count; qq++)
                                            {
                                                insRow[qq + 2] = _listCurMonth[qq];
                                            }
                                            workTable.Rows.Add(insRow);
                                        }
                                    }
                                }
                                // Stops at the first cached entry that matched the key and passed
                                // the field 5 check, whether or not the person was listed. Any
                                // later cached duplicate with the same key is never compared for
                                // this row.
                                break;
                            }
                        }
                    }
                }
            }

            // The table is empty when the view has no rows or when nobody meets every condition.
            // The DefaultView keeps the filter and sort set above.
            return workTable;
        }



        /// <summary>
        /// 전달에 비해 당월이 저하된 사례를 찾아낸다.
        /// </summary>
        /// <param name="_year"></param>
        /// <param name="_month"></param>
        /// <param name="_listWorseHighName"></param>
        /// <param name="_listHighName"></param>
        public string GetProprietyEstimate_worsehigh(string _year, string _month, ref List<string> _listWorseHighName, ref List<string> _listHighName) //악화자대상자 보여주기 테이블
        {

            // The findings come back through the two ref lists, and result stays this empty string
            // on every path. Neither list is cleared, so names are appended to whatever the caller
            // passed in, and both lists must already exist.
            string result = "";

            //급여일자에 대해 SAM 테이블에서 정보를 가져옴
            //정보들을 기초로 해당월 , 저번달에 대해 상중하 에 대해서 비교 검출
            string YYYYofmonth = Convert.ToInt32(_year).ToString("0###");
            string backYear;
            string MMofmonth = Convert.ToInt32(_month).ToString("0#");
            // Builds the keys the same way as ProprietyEstimate_betterHighDetail, including the
            // wrap from month 1 to month 12 of the year before.
            string backMonth = (Convert.ToInt32(_month) - 1).ToString("0#");
            if (backMonth == "00")
            {
                backYear = (Convert.ToInt32(_year) - 1).ToString("0###");
                backMonth = "12";
            }
            else
                backYear = Convert.ToInt32(_year).ToString("0###");

            // The same parallel cache as in the improved-case search: one index per usable
            // previous-month row, matched on fields 2 and 3.
            List<string> _listBirth = new List<string>();
            List<int> _listBodyPosition = new List<int>();
            List<int> _listGetUpSit = new List<int>();
            List<int> _listMoveSit = new List<int>();
            List<int> _listRoomOut = new List<int>();
            List<int> _listUlcerStage1 = new List<int>();
            List<int> _listUlcerStage2 = new List<int>();
            List<int> _listUlcerStage3 = new List<int>();
            List<int> _listUlcerStage4 = new List<int>();
            List<string> _listNo = new List<string>();//사회보장번호에 대한 표준
            List<string> _listInst = new List<string>();

            //박스 플랏 비교되는 대상
            int _ulcerTotalF;
            int _ulcerTotalB;

            string ONEGrade = "";
            string SiteGrade = "";


            // Assigning RowFilter replaces any earlier expression on the shared view, so no
            // clearing step is needed before it. The same two-month range as in the other methods
            // results.
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) >= '" + backYear + backMonth + "' and Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) <= '" + YYYYofmonth + MMofmonth + "'"; //급여일자 룰을 정한다.
            // The same order as in the other two methods. Caching previous-month rows before they
            // are matched depends on it.
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC, " + fieldDB.listInfoField_SAM[2][1] + " ASC, " + fieldDB.listInfoField_SAM[4][1] + " DESC"; //


            string _workYear;
            if (tb_SAMData.DefaultView.Count > 0)
            {

                // Called after the filter and sort, so that its flags line up with the view
                // positions rowNoSam.
                int[] isMixData = GetNoUsedData(tb_SAMData, 1); // 0 일때 정상 1일때 혼합스케일 또는 유난히튀는 임상적사례

                for (int rowNoSam = 0; rowNoSam < tb_SAMData.DefaultView.Count; rowNoSam++)
                {
                    DataRow row = tb_SAMData.DefaultView[rowNoSam].Row;
                    object[] rowData = row.ItemArray;

                    // Field 211 needs at least 15 characters here, or Substring throws.
                    _workYear = rowData[211].ToString().Substring(9, 4);

                    if (isMixData[rowNoSam] == 1) //혼합스케일(또는 유닌리 튀는 임상적 사례라면 해당 행 무시, 대상자에 제외
                    {
                        continue;
                    }

                    // Previous-month rows are cached and skipped. Everything after this point
                    // handles current-month rows.
                    if (rowData[211].ToString().Substring(13, 2) == backMonth) //전달 급여월이면 비교를 위해서  리스트에 저장
                    {
                        _listNo.Add(rowData[1].ToString());
                        _listInst.Add(rowData[2].ToString());
                        _listBirth.Add(rowData[3].ToString());//표준사회보장번호를 위해

                        _listBodyPosition.Add(Convert.ToInt32(rowData[67]));
                        _listGetUpSit.Add(Convert.ToInt32(rowData[68]));
                        _listMoveSit.Add(Convert.ToInt32(rowData[69]));
                        _listRoomOut.Add(Convert.ToInt32(rowData[70]));

                        _listUlcerStage1.Add(Convert.ToInt32(rowData[156]));
                        _listUlcerStage2.Add(Convert.ToInt32(rowData[157]));
                        _listUlcerStage3.Add(Convert.ToInt32(rowData[158]));
                        _listUlcerStage4.Add(Convert.ToInt32(rowData[159]));

                        continue;
                    }

                    //해당월 급여 탐색
                    for (int rowWork = 0; rowWork < _listInst.Count; rowWork++)
                    {
                        // Matches a cached person by fields 2 and 3, then applies the same field 5
                        // rule driven by m_이전환자평가표적용경우전달비교에서제외할것인지. A row that fails keeps
                        // searching the cache.
                        if (rowData[2].ToString() == _listInst[rowWork] && rowData[3].ToString() == _listBirth[rowWork])
                        {

                            //이전 기본평가표를 적용한 환자 제외
                            if ((m_이전환자평가표적용경우전달비교에서제외할것인지 == true && rowData[5].ToString() == "2") || (m_이전환자평가표적용경우전달비교에서제외할것인지 == false && rowData[5].ToString() != "1"))
                            {
                                if ((_listBodyPosition[rowWork] >= 3 || _listGetUpSit[rowWork] >= 3 || _listMoveSit[rowWork] >= 3 || _listRoomOut[rowWork] >= 3) &&
                                            (Convert.ToInt32(rowData[67]) >= 3 || Convert.ToInt32(rowData[68]) >= 3 || Convert.ToInt32(rowData[69]) >= 3 || Convert.ToInt32(rowData[70]) >= 3))//체위변경 일어나 앉기 옮겨 앉기 방밖으로 나오기 박스플랏 최소 3-3인 경우에 대해서만 차이 검출
                                {
                                    // _listHighName gets the trimmed field 1 of every matched
                                    // current-month row that meets the activity threshold, with or
                                    // without ulcers, so it holds everyone compared. A name
                                    // appears twice if two current-month rows match.
                                    _listHighName.Add(rowData[1].ToString().Trim());

                                    _ulcerTotalB = _listUlcerStage1[rowWork] + _listUlcerStage2[rowWork] +
                                                            _listUlcerStage3[rowWork] + _listUlcerStage4[rowWork];
                                    // Worsening is checked only when the previous month had at
                                    // least one ulcer. Such a person still stays in _listHighName.
                                    if (_ulcerTotalB > 0)
                                    {
                                        _ulcerTotalF = Convert.ToInt32(rowData[159]) + Convert.ToInt32(rowData[158]) +
                                                                Convert.ToInt32(rowData[157]) + Convert.ToInt32(rowData[156]);
                                        // Worsening is decided in two steps. A higher total lists
                                        // the person at once; otherwise a higher top stage does.
                                        // Example: previous (0,0,1,0), total 1, against current
                                        // (2,0,0,0), total 2, counts as worse by total even though
                                        // the top stage fell from 3 to 1.
                                        if (_ulcerTotalF > _ulcerTotalB)
                                        {
                                            _listWorseHighName.Add(rowData[1].ToString().Trim());
                                        }
                                        else
                                        {


                                            int iExistF = 0;
                                            int iExistB = 0;

                                            // Finds the highest non-zero stage, from 4 down to 1,
                                            // or 0 when none is counted. This is reached only when
                                            // the current total is not higher.
                                            if (_listUlcerStage4[rowWork] > 0)
                                                iExistB = 4;
                                            else if (_listUlcerStage3[rowWork] > 0)
                                                iExistB = 3;
                                            else if (_listUlcerStage2[rowWork] > 0)
                                                iExistB = 2;
                                            else if (_listUlcerStage1[rowWork] > 0)
                                                iExistB = 1;

                                            if (Convert.ToInt32(rowData[159]) > 0)
                                                iExistF = 4;
                                            else if (Convert.ToInt32(rowData[158]) > 0)
                                                iExistF = 3;
                                            else if (Convert.ToInt32(rowData[157]) > 0)
                                                iExistF = 2;
                                            else if (Convert.ToInt32(rowData[156]) > 0)
                                                iExistF = 1;

                                            // Example: previous (0,2,0,0), with total 2 and top
                                            // stage 2, against current (1,0,1,0), with total 2 and
                                            // top stage 3, is listed as worse by stage. Equal or
                                            // lower totals with no higher stage leave the person
                                            // only in _listHighName.
                                            if (iExistF > iExistB)
                                            {
                                                _listWorseHighName.Add(rowData[1].ToString().Trim());
                                            }
                                        }
                                    }
                                }
                                // Only the first cached entry that matched and passed the field 5
                                // check is used for this row.
                                break;
                            }
                        }
                    }
                }
            }
            // Always the empty string. Callers read the two ref lists instead.
            return result;
        }


        /// <summary>
        /// 전달에 비해 당월이 저하된 사례를 찾아낸다.
        /// </summary>
        /// <param name="_year"></param>
        /// <param name="_month"></param>
        public DataTable ProprietyEstimate_worsehighDetail(string _year, string _month) //악화자대상자 보여주기 테이블
        {

            //급여일자에 대해 SAM 테이블에서 정보를 가져옴
            //정보들을 기초로 해당월 , 저번달에 대해 상중하 에 대해서 비교 검출
            string YYYYofmonth = Convert.ToInt32(_year).ToString("0###");
            string backYear;
            string MMofmonth = Convert.ToInt32(_month).ToString("0#");
            // The same key building as above, including the month 1 wrap to month 12 of the year
            // before.
            string backMonth = (Convert.ToInt32(_month) - 1).ToString("0#");

            if (backMonth == "00")
            {
                backYear = (Convert.ToInt32(_year) - 1).ToString("0###");
                backMonth = "12";
            }
            else
                backYear = Convert.ToInt32(_year).ToString("0###");

            // The same parallel cache: one index per usable previous-month row, keyed by fields 2
            // and 3.
            List<string> _listBirth = new List<string>();
            List<int> _listBodyPosition = new List<int>();
            List<int> _listGetUpSit = new List<int>();
            List<int> _listMoveSit = new List<int>();
            List<int> _listRoomOut = new List<int>();
            List<int> _listUlcerStage1 = new List<int>();
            List<int> _listUlcerStage2 = new List<int>();
            List<int> _listUlcerStage3 = new List<int>();
            List<int> _listUlcerStage4 = new List<int>();
            List<string> _listNo = new List<string>();//사회보장번호에 대한 표준
            List<string> _listInst = new List<string>();

            List<string> _listMonthF = new List<string>();//해당월 전월 상하 검출
            List<string> _listMonthB = new List<string>();//해당월 전월 상하 검출

            //박스 플랏 비교되는 대상
            int _ulcerTotalF;
            int _ulcerTotalB;

            //문자열 변수대입
            string patientName, birthDate;
            string ONEGrade = "";
            string SiteGrade = "";

            //View 수선
            tb_SAMData.DefaultView.RowFilter = ""; //특정자료없이 보여준다.
            // Restricts the shared view to the previous and current year-months, replacing any
            // earlier filter.
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) >= '" + backYear + backMonth + "' and Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) <= '" + YYYYofmonth + MMofmonth + "'"; //급여일자 룰을 정한다.
            // The same order as the other methods, so previous-month rows are cached before
            // current-month rows look for them.
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC, " + fieldDB.listInfoField_SAM[2][1] + " ASC, " + fieldDB.listInfoField_SAM[4][1] + " DESC"; //


            string _workYear;
            // The same eleven-column layout as the improved-case table, with a previous-month row
            // and a current-month row for each listed person.
            DataTable workTable = new DataTable();
            workTable.Columns.Add("이름");
            workTable.Columns.Add("생년월일");
            workTable.Columns.Add("달");
            workTable.Columns.Add("체위변경");
            workTable.Columns.Add("일어나앉기");
            workTable.Columns.Add("옮겨앉기");
            workTable.Columns.Add("방 밖으로 나오기");
            workTable.Columns.Add("압박궤양1단계");
            workTable.Columns.Add("압박궤양2단계");
            workTable.Columns.Add("압박궤양3단계");
            workTable.Columns.Add("압박궤양4단계");


            if (tb_SAMData.DefaultView.Count > 0)
            {
                
                // Flags are read by view position, so this call follows the filter and sort above.
                int[] isMixData = GetNoUsedData(tb_SAMData, 1); // 0 일때 정상 1일때 혼합스케일 또는 유난히튀는 임상적사례

                for (int rowNoSam = 0; rowNoSam < tb_SAMData.DefaultView.Count; rowNoSam++)
                {
                    DataRow row = tb_SAMData.DefaultView[rowNoSam].Row;
                    object[] rowData = row.ItemArray;

                    // Field 211 needs at least 15 characters, or Substring throws.
                    _workYear = rowData[211].ToString().Substring(9, 4);

                    if (isMixData[rowNoSam] == 1) //혼합스케일(또는 유닌리 튀는 임상적 사례라면 해당 행 무시, 대상자에 제외
                    {
                        continue;
                    }

                    // Previous-month rows are only cached here. Current-month rows continue to the
                    // matching loop.
                    if (rowData[211].ToString().Substring(13, 2) == backMonth) //전달 급여월이면 비교를 위해서  리스트에 저장
                    {
                        _listNo.Add(rowData[1].ToString());
                        _listInst.Add(rowData[2].ToString());
                        _listBirth.Add(rowData[3].ToString());//표준사회보장번호를 위해

                        _listBodyPosition.Add(Convert.ToInt32(rowData[67]));
                        _listGetUpSit.Add(Convert.ToInt32(rowData[68]));
                        _listMoveSit.Add(Convert.ToInt32(rowData[69]));
                        _listRoomOut.Add(Convert.ToInt32(rowData[70]));

                        _listUlcerStage1.Add(Convert.ToInt32(rowData[156]));
                        _listUlcerStage2.Add(Convert.ToInt32(rowData[157]));
                        _listUlcerStage3.Add(Convert.ToInt32(rowData[158]));
                        _listUlcerStage4.Add(Convert.ToInt32(rowData[159]));

                        continue;
                    }

                    //해당월 급여 탐색
                    for (int rowWork = 0; rowWork < _listInst.Count; rowWork++)
                    {
                        // Matches on fields 2 and 3, then applies the field 5 rule. A row that
                        // fails the field 5 check keeps searching the cache.
                        if (rowData[2].ToString() == _listInst[rowWork] && rowData[3].ToString() == _listBirth[rowWork])
                        {

                            //이전 기본평가표를 적용한 환자 제외
                            if ((m_이전환자평가표적용경우전달비교에서제외할것인지 == true && rowData[5].ToString() == "2") || (m_이전환자평가표적용경우전달비교에서제외할것인지 == false && rowData[5].ToString() != "1"))
                            {
                                // Both months need an activity value of at least 3 in one of
                                // fields 67 to 70.
                                if ((_listBodyPosition[rowWork] >= 3 || _listGetUpSit[rowWork] >= 3 || _listMoveSit[rowWork] >= 3 || _listRoomOut[rowWork] >= 3) &&
                                            (Convert.ToInt32(rowData[67]) >= 3 || Convert.ToInt32(rowData[68]) >= 3 || Convert.ToInt32(rowData[69]) >= 3 || Convert.ToInt32(rowData[70]) >= 3))//체위변경 일어나 앉기 옮겨 앉기 방밖으로 나오기 박스플랏 최소 3-3인 경우에 대해서만 차이 검출
                                {
                                    _ulcerTotalB = _listUlcerStage1[rowWork] + _listUlcerStage2[rowWork] +
                                                            _listUlcerStage3[rowWork] + _listUlcerStage4[rowWork];
                                    // Only a previous month with at least one ulcer is compared. A
                                    // previous total of 0 never produces rows.
                                    if (_ulcerTotalB > 0)
                                    {
                                        _ulcerTotalF = Convert.ToInt32(rowData[159]) + Convert.ToInt32(rowData[158]) +
                                                                Convert.ToInt32(rowData[157]) + Convert.ToInt32(rowData[156]);
                                        // Uses the same two-step rule as
                                        // GetProprietyEstimate_worsehigh. With the same table
                                        // contents and flag value, this table holds a row pair for
                                        // each name that method adds to _listWorseHighName.
                                        if (_ulcerTotalF > _ulcerTotalB)
                                        {
                                            // Builds the previous and current rows the same way as
                                            // the improved-case table: month label, activity
                                            // values through BodFunction, then raw stage counts.
                                            List<string> _listCurMonth = new List<string>();
                                            List<string> _listPreMonth = new List<string>();

                                            patientName = rowData[1].ToString();
                                            birthDate = rowData[2].ToString().Substring(0, 6);


                                            // Labels come from _month without zero padding, with
                                            // month 1 giving "12월" for the previous row.
                                            _listCurMonth.Add(Convert.ToInt32(_month).ToString() + "월");

                                            if (Convert.ToInt32(_month) == 1)
                                                _listPreMonth.Add("12월");
                                            else
                                                _listPreMonth.Add((Convert.ToInt32(_month) - 1).ToString() + "월");

                                            _listCurMonth.Add(BodFunction( rowData[67].ToString()));
                                            _listCurMonth.Add(BodFunction(rowData[68].ToString()));
                                            _listCurMonth.Add(BodFunction(rowData[69].ToString()));
                                            _listCurMonth.Add(BodFunction(rowData[70].ToString()));
                                            _listCurMonth.Add(rowData[156].ToString());
                                            _listCurMonth.Add(rowData[157].ToString());
                                            _listCurMonth.Add(rowData[158].ToString());
                                            _listCurMonth.Add(rowData[159].ToString());

                                            _listPreMonth.Add(BodFunction(_listBodyPosition[rowWork].ToString()));
                                            _listPreMonth.Add(BodFunction(_listGetUpSit[rowWork].ToString()));
                                            _listPreMonth.Add(BodFunction(_listMoveSit[rowWork].ToString()));
                                            _listPreMonth.Add(BodFunction(_listRoomOut[rowWork].ToString()));
                                            _listPreMonth.Add(_listUlcerStage1[rowWork].ToString());
                                            _listPreMonth.Add(_listUlcerStage2[rowWork].ToString());
                                            _listPreMonth.Add(_listUlcerStage3[rowWork].ToString());
                                            _listPreMonth.Add(_listUlcerStage4[rowWork].ToString());

                                            DataRow insRow;
                                            insRow = workTable.NewRow();
                                            // The previous-month row goes in first and the
                                            // current-month row after it.
                                            insRow[0] = patientName;
                                            insRow[1] = birthDate;
                                            for (int qq = 0; qq < _listPreMonth.Count; qq++)
                                            {
                                                insRow[qq + 2] = _listPreMonth[qq];
                                            }
                                            workTable.Rows.Add(insRow);

                                            insRow = workTable.NewRow();
                                            insRow[0] = patientName;
                                            insRow[1] = birthDate;
                                            for (int qq = 0; qq < _listCurMonth.Count; qq++)
                                            {
                                                insRow[qq + 2] = _listCurMonth[qq];
                                            }
                                            workTable.Rows.Add(insRow);
                                        }
                                        else
                                        {


                                            // Reached when the current total is equal or lower. A
                                            // higher top stage alone then marks the case as worse.
                                            int iExistF = 0;
                                            int iExistB = 0;

                                            if (_listUlcerStage4[rowWork] > 0)
                                                iExistB = 4;
                                            else if (_listUlcerStage3[rowWork] > 0)
                                                iExistB = 3;
                                            else if (_listUlcerStage2[rowWork] > 0)
                                                iExistB = 2;
                                            else if (_listUlcerStage1[rowWork] > 0)
                                                iExistB = 1;

                                            if (Convert.ToInt32(rowData[159]) > 0)
                                                iExistF = 4;
                                            else if (Convert.ToInt32(rowData[158]) > 0)
                                                iExistF = 3;
                                            else if (Convert.ToInt32(rowData[157]) > 0)
                                                iExistF = 2;
                                            else if (Convert.ToInt32(rowData[156]) > 0)
                                                iExistF = 1;

                                            // For example, a previous top stage of 2 and a current
                                            // top stage of 3 list the person even when the total
                                            // fell from 3 to 1.
                                            if (iExistF > iExistB)
                                            {
                                                // Produces the same row pair as the higher-total
                                                // branch, so the table does not show which of the
                                                // two rules selected the person.
                                                List<string> _listCurMonth = new List<string>();
                                                List<string> _listPreMonth = new List<string>();

                                                patientName = rowData[1].ToString();
                                                birthDate = rowData[2].ToString().Substring(0, 6);


                                                _listCurMonth.Add(Convert.ToInt32(_month).ToString() + "월");

                                                if (Convert.ToInt32(_month) == 1)
                                                    _listPreMonth.Add("12월");
                                                else
                                                    _listPreMonth.Add((Convert.ToInt32(_month) - 1).ToString() + "월");

                                                _listCurMonth.Add(BodFunction(rowData[67].ToString()));
                                                _listCurMonth.Add(BodFunction(rowData[68].ToString()));
                                                _listCurMonth.Add(BodFunction(rowData[69].ToString()));
                                                _listCurMonth.Add(BodFunction(rowData[70].ToString()));
                                                _listCurMonth.Add(rowData[156].ToString());
                                                _listCurMonth.Add(rowData[157].ToString());
                                                _listCurMonth.Add(rowData[158].ToString());
                                                _listCurMonth.Add(rowData[159].ToString());

                                                _listPreMonth.Add(BodFunction(_listBodyPosition[rowWork].ToString()));
                                                _listPreMonth.Add(BodFunction(_listGetUpSit[rowWork].ToString()));
                                                _listPreMonth.Add(BodFunction(_listMoveSit[rowWork].ToString()));
                                                _listPreMonth.Add(BodFunction(_listRoomOut[rowWork].ToString()));
                                                _listPreMonth.Add(_listUlcerStage1[rowWork].ToString());
                                                _listPreMonth.Add(_listUlcerStage2[rowWork].ToString());
                                                _listPreMonth.Add(_listUlcerStage3[rowWork].ToString());
                                                _listPreMonth.Add(_listUlcerStage4[rowWork].ToString());

                                                DataRow insRow;
                                                insRow = workTable.NewRow();
                                                insRow[0] = patientName;
                                                insRow[1] = birthDate;
                                                for (int qq = 0; qq < _listPreMonth.Count; qq++)
                                                {
                                                    insRow[qq + 2] = _listPreMonth[qq];
                                                }
                                                workTable.Rows.Add(insRow);

                                                insRow = workTable.NewRow();
                                                insRow[0] = patientName;
                                                insRow[1] = birthDate;
                                                for (int qq = 0; qq < _listCurMonth.Count; qq++)
                                                {
                                                    insRow[qq + 2] = _listCurMonth[qq];
                                                }
                                                workTable.Rows.Add(insRow);
                                            }
                                        }
                                    }
                                }
                                // Stops at the first cached entry that matched and passed the
                                // field 5 check. Later duplicates with the same key are ignored.
                                break;
                            }
                        }
                    }
                }
            }

            // Empty when nothing matches. The view keeps the filter and sort set by this method.
            return workTable;
        }
    }
}
