/*
 * Builds a monthly detail table from the class's shared tb_SAMData table. The method narrows and
 * sorts tb_SAMData.DefaultView by a year-month key, gets a per-row skip flag from GetNoUsedData,
 * and walks the view in order. Each row is tested against four criteria in turn: a stool value,
 * pressure-ulcer counts, a coma pattern and paralysis flags. The first criterion that matches
 * decides the row's fate, and the row is kept only if its [5] text is not "1" and its [81] text is
 * "1". Kept rows have their coded values turned into Korean labels and are added to a new
 * DataTable, which is returned.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;

namespace DradaRel.DBCtrl
{
    public partial class MDData
    {
        /// <summary>
        /// 환자 관련 자료 추출(환자상세정보)
        /// </summary>
        /// <param name="_year"></param>
        /// <param name="_month"></param>
        /// <returns></returns>
        public DataTable ProprietyEstimate_highureDetail(string _year, string _month)
        {
            // A new table is made on every call and handed to the caller. The year and month
            // become a key: year "2019" and month "3" give "2019" plus "03", which is "201903".
            // The filter keeps rows whose listInfoField_SAM[211] field has that key in the six
            // characters Substring reads from position 10. Rows are then sorted by that field, by
            // entries 1 and 2 ascending, and by entry 4 descending. A non-numeric year or month
            // makes Convert.ToInt32 throw before the view changes. The filter and sort stay on the
            // shared view after the method returns.
            DataTable resultView = new DataTable();

            int cnt = 0;

            // 새로 만드는 리스트
            List<string> listInfo_0 = new List<string>();  // 성명
            List<string> listInfo_1 = new List<string>();  // 생년월일
            List<string> listInfo_2 = new List<string>();  // 평가a
            List<string> listInfo_3 = new List<string>();  // 혼수
            List<string> listInfo_4 = new List<string>();  // 옷벗고입기
            List<string> listInfo_5 = new List<string>();  // 세수
            List<string> listInfo_6 = new List<string>();  // 양치
            List<string> listInfo_7 = new List<string>();  // 목욕
            List<string> listInfo_8 = new List<string>();  // 식사
            List<string> listInfo_9 = new List<string>();  // 체위변경
            List<string> listInfo_10 = new List<string>(); // 일어나앉기
            List<string> listInfo_11 = new List<string>(); // 옮겨앉기
            List<string> listInfo_12 = new List<string>(); // 방밖으로나오기
            List<string> listInfo_13 = new List<string>(); // 화장실
            List<string> listInfo_14 = new List<string>(); // 대변조절
            List<string> listInfo_15 = new List<string>(); // 사지마비
            List<string> listInfo_16 = new List<string>(); // 하지마비
            List<string> listInfo_17 = new List<string>(); // 척수장애
            // These two are the only int lists. Their numbers become text only when they are
            // copied into the string columns of the result row.
            List<int> listInfo_18 = new List<int>();       // 3단계 압박궤양
            List<int> listInfo_19 = new List<int>();       // 4단계 압박궤양
            List<string> listInfo_20 = new List<string>(); // 유치도뇨

            // 문자열 변수
            string _inputDateString = "";

            // 입력날짜 처리
            _inputDateString = Convert.ToInt32(_year).ToString("0###") + Convert.ToInt32(_month).ToString("0#");

            // 환자정보 데이터 선택
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + _inputDateString + "'";

            // 환자정보 데이터 정렬
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " +
                fieldDB.listInfoField_SAM[1][1] + " ASC, " +
                fieldDB.listInfoField_SAM[2][1] + " ASC, " +
                fieldDB.listInfoField_SAM[4][1] + " DESC";

            // 데이터 필드 추가
            resultView.Columns.Add("이름");
            // Columns.Add with only a name creates string columns, so every cell, the counts
            // included, holds text. The row-filling code below reuses these names exactly, and a
            // name that does not match makes the DataRow indexer throw for that row.
            resultView.Columns.Add("생년");
            resultView.Columns.Add("평가구분");
            resultView.Columns.Add("혼수");
            resultView.Columns.Add("옷벗고입기");
            resultView.Columns.Add("세수하기");
            resultView.Columns.Add("양치질하기");
            resultView.Columns.Add("목욕하기");
            resultView.Columns.Add("식사하기");
            resultView.Columns.Add("체위변경하기");
            resultView.Columns.Add("일어나앉기");
            resultView.Columns.Add("옮겨앉기");
            resultView.Columns.Add("방밖으로나오기");
            resultView.Columns.Add("화장실사용하기");
            resultView.Columns.Add("대변조절");
            resultView.Columns.Add("사지마비");
            resultView.Columns.Add("하지마비");
            resultView.Columns.Add("척수손상");
            // The two ulcer columns get the decimal text of the stored counts, for example "2".
            resultView.Columns.Add("압박궤양3단계");
            resultView.Columns.Add("압박궤양4단계");
            // There are twenty-one columns in all. When the filter matches no rows, the loop is
            // skipped and the table comes back with these columns and no rows.
            resultView.Columns.Add("유치도뇨관삽입");


            //데이터 행 추가
            if (tb_SAMData.DefaultView.Count > 0)
            {
                // 삭제 체크가 없는 리스트
                int[] _noUsedList = GetNoUsedData(tb_SAMData, 1);

                // 환자정보 루프시작
                // -----------------------------------------------------------------------------------
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    // 해당 필드(DataRow) 가져오기
                    DataRow _row = tb_SAMData.DefaultView[i].Row;

                    // 해당 필드(DataRow)에 해당되는 ItemArray 값을 가져온다.
                    object[] _arry = _row.ItemArray;

                    // 삭제 체크가 있으면 다음 루프로 건너가기
                    if (_noUsedList[i] == 1) continue;

                    // 대변조절 입력이 3(조절 못함)
                    if (_arry[73].ToString() == "3")
                    {
                        // 평가구분에서 1이 아닐때
                        if (_arry[5].ToString() != "1")
                        {
                            // 유치도뇨관 삽입인 경우
                            if (_arry[81].ToString() == "1")
                            {
                                // Reached for a view row that has no 1 flag in _noUsedList, whose
                                // [73] text is exactly "3", whose [5] text is not "1" and whose
                                // [81] text is "1". _noUsedList is read by view position, so it
                                // needs one entry for every row of the filtered, sorted view, in
                                // that order. A row with [73] "3" that fails either inner test is
                                // dropped by the continue below and is never tried against the
                                // later criteria.
                                listInfo_0.Add(_arry[1].ToString().Trim());
                                // Keeps the first six characters of the birth field, so a
                                // ten-character value keeps characters 0 to 5. Text shorter than
                                // six characters makes Substring throw, which ends the call and
                                // discards every row already built.
                                listInfo_1.Add((_arry[2].ToString()).Substring(0, 6));

                                // 평가구분
                                switch (Convert.ToInt32(_arry[5]))
                                {
                                    // The outer test compares text, but this switch compares the
                                    // converted number. Case 1 is therefore met only by a value
                                    // whose text is not exactly "1" yet converts to 1; a plain
                                    // stored 1 never gets this far.
                                    case 1:
                                        {
                                            listInfo_2.Add("입원평가");
                                            break;
                                        }
                                    // A stored 2 takes this arm, the first label a row with a
                                    // plain numeric [5] can actually receive on this path.
                                    case 2:
                                        {
                                            listInfo_2.Add("계속입원평가");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_2.Add("이전환자평가표적용");
                                            break;
                                        }
                                    // Any other number, for example 4, is kept as its own text
                                    // "4", so the cell still shows what was stored. DBNull, or
                                    // text that is not a whole number, makes Convert.ToInt32 above
                                    // throw and end the call.
                                    default:
                                        {
                                            listInfo_2.Add(_arry[5].ToString());
                                            break;
                                        }
                                }
                                // 혼수
                                switch (Convert.ToInt32(_arry[33]))
                                {
                                    // The coma value is not part of this branch's test, so a 0 or
                                    // a 1 can both appear here.
                                    case 0:
                                        {
                                            listInfo_3.Add("아님");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_3.Add("혼수");
                                            break;
                                        }
                                    // A value outside 0 and 1, for example 2, keeps its raw text,
                                    // so this list still gets exactly one entry for the row.
                                    default:
                                        {
                                            listInfo_3.Add(_arry[33].ToString());
                                            break;
                                        }
                                }
                                // 옷벗고입기
                                switch (Convert.ToInt32(_arry[62]))
                                {
                                    // The dressing switch and the nine after it, through toilet
                                    // use, share one scale: 0 to 4 and 8 have labels, and any
                                    // other number goes to default. None of these values is
                                    // limited on this path, so any of them can appear.
                                    case 0:
                                        {
                                            listInfo_4.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_4.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_4.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_4.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_4.Add("전적인 도움");
                                            break;
                                        }
                                    // 8 stands outside the 0 to 4 run and has its own label. 5, 6
                                    // and 7 have no case and go to default.
                                    case 8:
                                        {
                                            listInfo_4.Add("행위 발생안함");
                                            break;
                                        }
                                    // Every switch in this block must add exactly one entry,
                                    // because the row is filled from the last element of each
                                    // list. The default arm makes sure of that for any number that
                                    // converts; a stored 6, for example, adds "6".
                                    default:
                                        {
                                            listInfo_4.Add(_arry[62].ToString());
                                            break;
                                        }
                                }
                                // 세수
                                switch (Convert.ToInt32(_arry[63]))
                                {
                                    // Reads [63]. DBNull or non-numeric text makes Convert.ToInt32
                                    // throw here, and the whole call ends without a table.
                                    case 0:
                                        {
                                            listInfo_5.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_5.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_5.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_5.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_5.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_5.Add("행위 발생안함");
                                            break;
                                        }
                                    // For example, a stored 9 is not in the scale and is kept as
                                    // "9".
                                    default:
                                        {
                                            listInfo_5.Add(_arry[63].ToString());
                                            break;
                                        }
                                }
                                // 양치
                                switch (Convert.ToInt32(_arry[64]))
                                {
                                    // Reads [64] on the same scale; a stored 1 lands on this arm's
                                    // neighbour, case 1.
                                    case 0:
                                        {
                                            listInfo_6.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_6.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_6.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_6.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_6.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_6.Add("행위 발생안함");
                                            break;
                                        }
                                    // For example, a stored 5 becomes "5", which keeps listInfo_6
                                    // exactly as long as the other lists.
                                    default:
                                        {
                                            listInfo_6.Add(_arry[64].ToString());
                                            break;
                                        }
                                }
                                // 목욕
                                switch (Convert.ToInt32(_arry[65]))
                                {
                                    // Reads [65]. A stored 4 goes to case 4 below, the top of the
                                    // 0 to 4 run.
                                    case 0:
                                        {
                                            listInfo_7.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_7.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_7.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_7.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_7.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_7.Add("행위 발생안함");
                                            break;
                                        }
                                    // A stored 7 has no label and shows as "7".
                                    default:
                                        {
                                            listInfo_7.Add(_arry[65].ToString());
                                            break;
                                        }
                                }
                                // 식사
                                switch (Convert.ToInt32(_arry[66]))
                                {
                                    // Reads [66]. Each of these activity switches converts its own
                                    // index again, so a bad value fails at the first switch that
                                    // reads it.
                                    case 0:
                                        {
                                            listInfo_8.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_8.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_8.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_8.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_8.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_8.Add("행위 발생안함");
                                            break;
                                        }
                                    // For example, 10 is outside the scale and is kept as "10".
                                    default:
                                        {
                                            listInfo_8.Add(_arry[66].ToString());
                                            break;
                                        }
                                }
                                // 체위변경
                                switch (Convert.ToInt32(_arry[67]))
                                {
                                    // Reads [67] on the same six-value scale.
                                    case 0:
                                        {
                                            listInfo_9.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_9.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_9.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_9.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_9.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_9.Add("행위 발생안함");
                                            break;
                                        }
                                    // For example, a stored 5 shows as raw "5".
                                    default:
                                        {
                                            listInfo_9.Add(_arry[67].ToString());
                                            break;
                                        }
                                }
                                // 일어나앉기
                                switch (Convert.ToInt32(_arry[68]))
                                {
                                    // Reads [68]; a stored 2 gives the case 2 label.
                                    case 0:
                                        {
                                            listInfo_10.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_10.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_10.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_10.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_10.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_10.Add("행위 발생안함");
                                            break;
                                        }
                                    // Unlabelled values such as 6 pass through as their own text.
                                    default:
                                        {
                                            listInfo_10.Add(_arry[68].ToString());
                                            break;
                                        }
                                }
                                // 옮겨앉기
                                switch (Convert.ToInt32(_arry[69]))
                                {
                                    // Reads [69] on the same scale.
                                    case 0:
                                        {
                                            listInfo_11.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_11.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_11.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_11.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_11.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_11.Add("행위 발생안함");
                                            break;
                                        }
                                    // For example, a stored 9 stays "9".
                                    default:
                                        {
                                            listInfo_11.Add(_arry[69].ToString());
                                            break;
                                        }
                                }
                                // 방 밖으로 나오기
                                switch (Convert.ToInt32(_arry[70]))
                                {
                                    // Reads [70]; a stored 8 goes to the case 8 label.
                                    case 0:
                                        {
                                            listInfo_12.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_12.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_12.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_12.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_12.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_12.Add("행위 발생안함");
                                            break;
                                        }
                                    // Any number outside 0 to 4 and 8 keeps its raw text here as
                                    // well.
                                    default:
                                        {
                                            listInfo_12.Add(_arry[70].ToString());
                                            break;
                                        }
                                }
                                // 화장실 사용
                                switch (Convert.ToInt32(_arry[71]))
                                {
                                    // Reads [71], the last of the activity run before the stool
                                    // value at [73].
                                    case 0:
                                        {
                                            listInfo_13.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_13.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_13.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_13.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_13.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_13.Add("행위 발생안함");
                                            break;
                                        }
                                    // For example, a stored 5 appears as "5".
                                    default:
                                        {
                                            listInfo_13.Add(_arry[71].ToString());
                                            break;
                                        }
                                }
                                // 대변조절
                                switch (Convert.ToInt32(_arry[73]))
                                {
                                    // On this path the [73] text is "3", so the converted value is
                                    // always 3 and case 3 is taken. The switch has no default arm,
                                    // which works only because of that guarantee.
                                    case 0:
                                        {
                                            listInfo_14.Add("조절할 수 있음");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_14.Add("가끔 실금함");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_14.Add("자주 실금함");
                                            break;
                                        }
                                    // Every row of this branch takes this arm, so its 대변조절 cell
                                    // always reads "조절 못함".
                                    case 3:
                                        {
                                            listInfo_14.Add("조절 못함");
                                            break;
                                        }
                                }
                                // 유치도뇨관삽입
                                switch (Convert.ToInt32(_arry[81]))
                                {
                                    // On this path the [81] text is "1", so case 1 is taken and
                                    // the cell reads "삽입". The switch has no default arm, so under
                                    // a different guard listInfo_20 could miss its entry, and the
                                    // row would then be filled from an earlier row's element or
                                    // fail on an empty list.
                                    case 0:
                                        {
                                            listInfo_20.Add("안함");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_20.Add("삽입");
                                            break;
                                        }
                                }
                                // 사지마비
                                switch (Convert.ToInt32(_arry[96]))
                                {
                                    // [96] feeds the 사지마비 column and [95] the 하지마비 column, in that
                                    // order. The branch tests compare their text, but this switch
                                    // compares the converted number.
                                    case 0:
                                        {
                                            listInfo_15.Add("아님");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_15.Add("사지마비");
                                            break;
                                        }
                                    // A value such as 2 keeps its raw text, so listInfo_15 still
                                    // grows by one.
                                    default:
                                        {
                                            listInfo_15.Add(_arry[96].ToString());
                                            break;
                                        }
                                }

                                // 하지마비
                                switch (Convert.ToInt32(_arry[95]))
                                {
                                    // Which list gets its entry first does not matter, because
                                    // each list is read on its own when the row is filled.
                                    case 0:
                                        {
                                            listInfo_16.Add("아님");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_16.Add("하지마비");
                                            break;
                                        }
                                    // An unlabelled value such as 3 is kept as "3".
                                    default:
                                        {
                                            listInfo_16.Add(_arry[95].ToString());
                                            break;
                                        }
                                }

                                // 척수장애
                                switch (Convert.ToInt32(_arry[101]))
                                {
                                    // [101], the third paralysis flag: 0 and 1 have labels, and
                                    // any other number stays raw.
                                    case 0:
                                        {
                                            listInfo_17.Add("아님");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_17.Add("척수손상");
                                            break;
                                        }
                                    // A value such as 2 is written as "2".
                                    default:
                                        {
                                            listInfo_17.Add(_arry[101].ToString());
                                            break;
                                        }
                                }

                                // 3단계 압박궤양수
                                listInfo_18.Add(Convert.ToInt32(_arry[158].ToString()));

                                // 4단계 압박궤양수
                                listInfo_19.Add(Convert.ToInt32(_arry[159].ToString()));

                                // 카운터 증가
                                cnt++;

                                // 새로운 행을 추가
                                DataRow resultRow = resultView.NewRow();

                                // 최종 결과 테이블에 데이터 전송
                                resultRow["이름"] = listInfo_0[listInfo_0.Count - 1].ToString();
                                // Each cell takes the element just added, at Count - 1, so every
                                // list must have grown by one for this row. The lists grow only
                                // inside the kept-row blocks, so they all stay as long as the
                                // number of kept rows.
                                resultRow["생년"] = listInfo_1[listInfo_1.Count - 1].ToString();
                                // For example, a stored 2 gives "계속입원평가", and a stored 4 gives
                                // "4".
                                resultRow["평가구분"] = listInfo_2[listInfo_2.Count - 1].ToString();
                                resultRow["혼수"] = listInfo_3[listInfo_3.Count - 1].ToString();
                                resultRow["옷벗고입기"] = listInfo_4[listInfo_4.Count - 1].ToString();
                                resultRow["세수하기"] = listInfo_5[listInfo_5.Count - 1].ToString();
                                resultRow["양치질하기"] = listInfo_6[listInfo_6.Count - 1].ToString();
                                resultRow["목욕하기"] = listInfo_7[listInfo_7.Count - 1].ToString();
                                // The activity cells hold the label text, or the raw number as
                                // text when the value had no label.
                                resultRow["식사하기"] = listInfo_8[listInfo_8.Count - 1].ToString();
                                resultRow["체위변경하기"] = listInfo_9[listInfo_9.Count - 1].ToString();
                                resultRow["일어나앉기"] = listInfo_10[listInfo_10.Count - 1].ToString();
                                resultRow["옮겨앉기"] = listInfo_11[listInfo_11.Count - 1].ToString();
                                resultRow["방밖으로나오기"] = listInfo_12[listInfo_12.Count - 1].ToString();
                                resultRow["화장실사용하기"] = listInfo_13[listInfo_13.Count - 1].ToString();
                                // This branch always writes "조절 못함" here, as shown above.
                                resultRow["대변조절"] = listInfo_14[listInfo_14.Count - 1].ToString();
                                resultRow["사지마비"] = listInfo_15[listInfo_15.Count - 1].ToString();
                                resultRow["하지마비"] = listInfo_16[listInfo_16.Count - 1].ToString();
                                resultRow["척수손상"] = listInfo_17[listInfo_17.Count - 1].ToString();
                                // The int count becomes decimal text; 0 gives "0". This branch did
                                // not test the ulcer counts, so both may be zero here.
                                resultRow["압박궤양3단계"] = listInfo_18[listInfo_18.Count - 1].ToString();
                                resultRow["압박궤양4단계"] = listInfo_19[listInfo_19.Count - 1].ToString();
                                // No ToString is needed, because listInfo_20 already holds
                                // strings; the text is the same.
                                resultRow["유치도뇨관삽입"] = listInfo_20[listInfo_20.Count - 1];
                                // 리스트에 행을 추가한다.
                                resultView.Rows.Add(resultRow);
                            }
                        }
                        // Whether or not the row was kept, control moves to the next view row. A
                        // row that met the [73] test is never checked against the ulcer, coma or
                        // paralysis criteria.
                        continue;
                    }
                    // 압박궤양 수가 있는 경우
                    else if (Convert.ToInt32(_arry[158]) >= 1 || Convert.ToInt32(_arry[159]) >= 1)
                    {
                        // 평가구분에서 1이 아닐때
                        if (_arry[5].ToString() != "1")
                        {
                            // 유치도뇨관 삽입인 경우
                            if (_arry[81].ToString() == "1")
                            {
                                // Reached when the [73] text is not "3" and at least one of [158]
                                // or [159] converts to 1 or more, together with the same [5] and
                                // [81] tests. The || stops early, so the test converts [159] only
                                // when [158] is below 1. For example, counts of 0 and 2 reach
                                // here, while 0 and 0 fall through to the coma test.
                                listInfo_0.Add(_arry[1].ToString().Trim());
                                // As in the first branch, a value shorter than six characters
                                // throws here and ends the whole call.
                                listInfo_1.Add((_arry[2].ToString()).Substring(0, 6));

                                // 평가구분
                                switch (Convert.ToInt32(_arry[5]))
                                {
                                    // As in the first branch, this case needs text other than "1"
                                    // that still converts to 1.
                                    case 1:
                                        {
                                            listInfo_2.Add("입원평가");
                                            break;
                                        }
                                    // A stored 2 lands here.
                                    case 2:
                                        {
                                            listInfo_2.Add("계속입원평가");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_2.Add("이전환자평가표적용");
                                            break;
                                        }
                                    // For example, a stored 7 is shown as "7".
                                    default:
                                        {
                                            listInfo_2.Add(_arry[5].ToString());
                                            break;
                                        }
                                }
                                // 혼수
                                switch (Convert.ToInt32(_arry[33]))
                                {
                                    // Coma is not part of this branch's test. A row with coma 1
                                    // and a pressure ulcer is therefore kept here and labelled
                                    // "혼수", and it never reaches the coma branch.
                                    case 0:
                                        {
                                            listInfo_3.Add("아님");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_3.Add("혼수");
                                            break;
                                        }
                                    // A value such as 2 is kept as raw text.
                                    default:
                                        {
                                            listInfo_3.Add(_arry[33].ToString());
                                            break;
                                        }
                                }
                                // 옷벗고입기
                                switch (Convert.ToInt32(_arry[62]))
                                {
                                    // Any scale value can appear on this path; a stored 2, for
                                    // example, gives "약간의 도움".
                                    case 0:
                                        {
                                            listInfo_4.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_4.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_4.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_4.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_4.Add("전적인 도움");
                                            break;
                                        }
                                    // 8 gets its own label, apart from the 0 to 4 run.
                                    case 8:
                                        {
                                            listInfo_4.Add("행위 발생안함");
                                            break;
                                        }
                                    // For example, a stored 5 keeps its raw text "5".
                                    default:
                                        {
                                            listInfo_4.Add(_arry[62].ToString());
                                            break;
                                        }
                                }
                                // 세수
                                switch (Convert.ToInt32(_arry[63]))
                                {
                                    // Reads [63]. A value that does not convert throws here, even
                                    // though the row already passed the ulcer test.
                                    case 0:
                                        {
                                            listInfo_5.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_5.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_5.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_5.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_5.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_5.Add("행위 발생안함");
                                            break;
                                        }
                                    // For example, 6 becomes "6".
                                    default:
                                        {
                                            listInfo_5.Add(_arry[63].ToString());
                                            break;
                                        }
                                }
                                // 양치
                                switch (Convert.ToInt32(_arry[64]))
                                {
                                    // Reads [64]; a stored 3 goes to case 3.
                                    case 0:
                                        {
                                            listInfo_6.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_6.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_6.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_6.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_6.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_6.Add("행위 발생안함");
                                            break;
                                        }
                                    // Unlabelled values pass through as their own text.
                                    default:
                                        {
                                            listInfo_6.Add(_arry[64].ToString());
                                            break;
                                        }
                                }
                                // 목욕
                                switch (Convert.ToInt32(_arry[65]))
                                {
                                    // Reads [65]; every value from 0 to 4 has an arm.
                                    case 0:
                                        {
                                            listInfo_7.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_7.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_7.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_7.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_7.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_7.Add("행위 발생안함");
                                            break;
                                        }
                                    // For example, 9 is kept as "9".
                                    default:
                                        {
                                            listInfo_7.Add(_arry[65].ToString());
                                            break;
                                        }
                                }
                                // 식사
                                switch (Convert.ToInt32(_arry[66]))
                                {
                                    // Reads [66] on the same scale.
                                    case 0:
                                        {
                                            listInfo_8.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_8.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_8.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_8.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_8.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_8.Add("행위 발생안함");
                                            break;
                                        }
                                    // A stored 7 gives "7".
                                    default:
                                        {
                                            listInfo_8.Add(_arry[66].ToString());
                                            break;
                                        }
                                }
                                // 체위변경
                                switch (Convert.ToInt32(_arry[67]))
                                {
                                    // Reads [67]; a stored 1 goes to case 1.
                                    case 0:
                                        {
                                            listInfo_9.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_9.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_9.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_9.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_9.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_9.Add("행위 발생안함");
                                            break;
                                        }
                                    // Unlabelled numbers keep their raw text.
                                    default:
                                        {
                                            listInfo_9.Add(_arry[67].ToString());
                                            break;
                                        }
                                }
                                // 일어나앉기
                                switch (Convert.ToInt32(_arry[68]))
                                {
                                    // Reads [68] on the same scale.
                                    case 0:
                                        {
                                            listInfo_10.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_10.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_10.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_10.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_10.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_10.Add("행위 발생안함");
                                            break;
                                        }
                                    // For example, 5 becomes "5".
                                    default:
                                        {
                                            listInfo_10.Add(_arry[68].ToString());
                                            break;
                                        }
                                }
                                // 옮겨앉기
                                switch (Convert.ToInt32(_arry[69]))
                                {
                                    // Reads [69]; a stored 4 goes to case 4.
                                    case 0:
                                        {
                                            listInfo_11.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_11.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_11.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_11.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_11.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_11.Add("행위 발생안함");
                                            break;
                                        }
                                    // A stored 6 stays "6".
                                    default:
                                        {
                                            listInfo_11.Add(_arry[69].ToString());
                                            break;
                                        }
                                }
                                // 방 밖으로 나오기
                                switch (Convert.ToInt32(_arry[70]))
                                {
                                    // Reads [70] on the same scale.
                                    case 0:
                                        {
                                            listInfo_12.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_12.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_12.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_12.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_12.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_12.Add("행위 발생안함");
                                            break;
                                        }
                                    // Unlabelled values pass through unchanged as text.
                                    default:
                                        {
                                            listInfo_12.Add(_arry[70].ToString());
                                            break;
                                        }
                                }
                                // 화장실 사용
                                switch (Convert.ToInt32(_arry[71]))
                                {
                                    // Reads [71], the last activity value converted for this row.
                                    case 0:
                                        {
                                            listInfo_13.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_13.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_13.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_13.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_13.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_13.Add("행위 발생안함");
                                            break;
                                        }
                                    // For example, 10 becomes "10".
                                    default:
                                        {
                                            listInfo_13.Add(_arry[71].ToString());
                                            break;
                                        }
                                }
                                // 대변조절
                                switch (Convert.ToInt32(_arry[73]))
                                {
                                    // The [73] text is never exactly "3" here, because such a row
                                    // would have taken the first branch. This switch has a
                                    // default, so a stored 5, for example, is kept as "5".
                                    case 0:
                                        {
                                            listInfo_14.Add("조절할 수 있음");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_14.Add("가끔 실금함");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_14.Add("자주 실금함");
                                            break;
                                        }
                                    // Reached only when the text is not exactly "3" yet converts
                                    // to 3.
                                    case 3:
                                        {
                                            listInfo_14.Add("조절 못함");
                                            break;
                                        }
                                    // Gives listInfo_14 an entry for any value that converts.
                                    default:
                                        {
                                            listInfo_14.Add(_arry[73].ToString());
                                            break;
                                        }
                                }
                                // 유치도뇨관삽입
                                switch (Convert.ToInt32(_arry[81]))
                                {
                                    // The [81] text is "1" on this path, so case 1 is taken. Like
                                    // the first branch, this switch relies on that guard because
                                    // it has no default arm.
                                    case 0:
                                        {
                                            listInfo_20.Add("안함");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_20.Add("삽입");
                                            break;
                                        }
                                }
                                // 사지마비
                                switch (Convert.ToInt32(_arry[96]))
                                {
                                    // [96] is read before [95], with the same labels as in the
                                    // first branch.
                                    case 0:
                                        {
                                            listInfo_15.Add("아님");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_15.Add("사지마비");
                                            break;
                                        }
                                    // A value such as 2 is kept as "2".
                                    default:
                                        {
                                            listInfo_15.Add(_arry[96].ToString());
                                            break;
                                        }
                                }

                                // 하지마비
                                switch (Convert.ToInt32(_arry[95]))
                                {
                                    // Reads [95] for the 하지마비 column.
                                    case 0:
                                        {
                                            listInfo_16.Add("아님");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_16.Add("하지마비");
                                            break;
                                        }
                                    // Unlabelled values are kept raw.
                                    default:
                                        {
                                            listInfo_16.Add(_arry[95].ToString());
                                            break;
                                        }
                                }

                                // 척수장애
                                switch (Convert.ToInt32(_arry[101]))
                                {
                                    // Reads [101] for the 척수손상 column.
                                    case 0:
                                        {
                                            listInfo_17.Add("아님");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_17.Add("척수손상");
                                            break;
                                        }
                                    // For example, 3 becomes "3".
                                    default:
                                        {
                                            listInfo_17.Add(_arry[101].ToString());
                                            break;
                                        }
                                }

                                // 3단계 압박궤양수
                                listInfo_18.Add(Convert.ToInt32(_arry[158].ToString()));

                                // 4단계 압박궤양수
                                listInfo_19.Add(Convert.ToInt32(_arry[159].ToString()));

                                // 카운터 증가
                                cnt++;

                                // 새로운 행을 추가
                                DataRow resultRow = resultView.NewRow();

                                // 최종 결과 테이블에 데이터 전송
                                resultRow["이름"] = listInfo_0[listInfo_0.Count - 1].ToString();
                                // Every list grew by one in this block, so Count - 1 is this row's
                                // entry for each column.
                                resultRow["생년"] = listInfo_1[listInfo_1.Count - 1].ToString();
                                // For example, a stored 3 gives "이전환자평가표적용".
                                resultRow["평가구분"] = listInfo_2[listInfo_2.Count - 1].ToString();
                                resultRow["혼수"] = listInfo_3[listInfo_3.Count - 1].ToString();
                                resultRow["옷벗고입기"] = listInfo_4[listInfo_4.Count - 1].ToString();
                                resultRow["세수하기"] = listInfo_5[listInfo_5.Count - 1].ToString();
                                resultRow["양치질하기"] = listInfo_6[listInfo_6.Count - 1].ToString();
                                resultRow["목욕하기"] = listInfo_7[listInfo_7.Count - 1].ToString();
                                resultRow["식사하기"] = listInfo_8[listInfo_8.Count - 1].ToString();
                                resultRow["체위변경하기"] = listInfo_9[listInfo_9.Count - 1].ToString();
                                resultRow["일어나앉기"] = listInfo_10[listInfo_10.Count - 1].ToString();
                                resultRow["옮겨앉기"] = listInfo_11[listInfo_11.Count - 1].ToString();
                                resultRow["방밖으로나오기"] = listInfo_12[listInfo_12.Count - 1].ToString();
                                resultRow["화장실사용하기"] = listInfo_13[listInfo_13.Count - 1].ToString();
                                // Any of the four stool labels, or a raw number, except a plain
                                // "3".
                                resultRow["대변조절"] = listInfo_14[listInfo_14.Count - 1].ToString();

                                resultRow["사지마비"] = listInfo_15[listInfo_15.Count - 1].ToString();
                                resultRow["하지마비"] = listInfo_16[listInfo_16.Count - 1].ToString();
                                resultRow["척수손상"] = listInfo_17[listInfo_17.Count - 1].ToString();
                                // At least one of the two ulcer cells is 1 or more on this path,
                                // for example "0" and "2".
                                resultRow["압박궤양3단계"] = listInfo_18[listInfo_18.Count - 1].ToString();
                                resultRow["압박궤양4단계"] = listInfo_19[listInfo_19.Count - 1].ToString();
                                // Always "삽입" here, because of the [81] guard.
                                resultRow["유치도뇨관삽입"] = listInfo_20[listInfo_20.Count - 1];
                                // 리스트에 행을 추가한다.
                                resultView.Rows.Add(resultRow);
                            }
                        }
                        // A row with ulcers whose [5] text is "1" or whose [81] text is not "1" is
                        // dropped here, without trying the coma or paralysis tests.
                        continue;
                    }

                    // 혼수환자
                    else if (_arry[33].ToString() == "1" && Convert.ToInt32(_arry[62]) >= 4 && Convert.ToInt32(_arry[63]) >= 4 &&
                        Convert.ToInt32(_arry[64]) >= 4 && Convert.ToInt32(_arry[65]) >= 4 && Convert.ToInt32(_arry[66]) >= 4 &&
                        Convert.ToInt32(_arry[67]) >= 4 && Convert.ToInt32(_arry[68]) >= 4 && Convert.ToInt32(_arry[69]) >= 4 &&
                        Convert.ToInt32(_arry[70]) >= 4 && Convert.ToInt32(_arry[71]) >= 4)
                    {
                        // 평가구분에서 1이 아닐때
                        if (_arry[5].ToString() != "1")
                        {
                            // 유치도뇨관 삽입인 경우
                            if (_arry[81].ToString() == "1")
                            {
                                // Reached only when the [33] text is "1", each of [62] through
                                // [71] converts to 4 or more, the [73] text is not "3" and both
                                // ulcer counts are below 1, together with the [5] and [81] tests.
                                // The && chain stops at the first part that fails, so later
                                // indexes are not converted after that. 8 passes the ≥ 4 test, so
                                // a mix of 4s and 8s qualifies.
                                listInfo_0.Add(_arry[1].ToString().Trim());
                                listInfo_1.Add((_arry[2].ToString()).Substring(0, 6));

                                // 평가구분
                                switch (Convert.ToInt32(_arry[5]))
                                {
                                    // As before, this case needs text other than "1" that converts
                                    // to 1.
                                    case 1:
                                        {
                                            listInfo_2.Add("입원평가");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_2.Add("계속입원평가");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_2.Add("이전환자평가표적용");
                                            break;
                                        }
                                    // A stored 5, for example, shows as "5".
                                    default:
                                        {
                                            listInfo_2.Add(_arry[5].ToString());
                                            break;
                                        }
                                }
                                // 혼수
                                switch (Convert.ToInt32(_arry[33]))
                                {
                                    // The [33] text is "1" on this path, so this switch always
                                    // lands on case 1. It has no default arm, which works only
                                    // because of that guarantee.
                                    case 0:
                                        {
                                            listInfo_3.Add("아님");
                                            break;
                                        }
                                    // Every row of this branch takes this arm and is labelled
                                    // "혼수".
                                    case 1:
                                        {
                                            listInfo_3.Add("혼수");
                                            break;
                                        }
                                }
                                // 옷벗고입기
                                switch (Convert.ToInt32(_arry[62]))
                                {
                                    // Values 0 to 3 cannot reach this switch on this path, because
                                    // the branch test needs 4 or more. Only 4, 8 or an unlabelled
                                    // number such as 5 arrives here.
                                    case 0:
                                        {
                                            listInfo_4.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_4.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_4.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_4.Add("상당한 도움");
                                            break;
                                        }
                                    // A stored 4, the smallest value the branch test allows, lands
                                    // here.
                                    case 4:
                                        {
                                            listInfo_4.Add("전적인 도움");
                                            break;
                                        }
                                    // A stored 8 also passes the ≥ 4 test and lands here.
                                    case 8:
                                        {
                                            listInfo_4.Add("행위 발생안함");
                                            break;
                                        }
                                    // Numbers such as 5, 6, 7 or 9 pass the branch test but have
                                    // no label, so they appear raw.
                                    default:
                                        {
                                            listInfo_4.Add(_arry[62].ToString());
                                            break;
                                        }
                                }
                                // 세수
                                switch (Convert.ToInt32(_arry[63]))
                                {
                                    // As with dressing, cases 0 to 3 cannot be reached for [63] on
                                    // this path.
                                    case 0:
                                        {
                                            listInfo_5.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_5.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_5.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_5.Add("상당한 도움");
                                            break;
                                        }
                                    // The most common arm here, with 4 as the lower limit the
                                    // branch test sets.
                                    case 4:
                                        {
                                            listInfo_5.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_5.Add("행위 발생안함");
                                            break;
                                        }
                                    // For example, a stored 6 passed the test and appears as "6".
                                    default:
                                        {
                                            listInfo_5.Add(_arry[63].ToString());
                                            break;
                                        }
                                }
                                // 양치
                                switch (Convert.ToInt32(_arry[64]))
                                {
                                    // Cases 0 to 3 cannot be reached for [64] on this path.
                                    case 0:
                                        {
                                            listInfo_6.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_6.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_6.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_6.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_6.Add("전적인 도움");
                                            break;
                                        }
                                    // 8 satisfies the branch test and takes this arm.
                                    case 8:
                                        {
                                            listInfo_6.Add("행위 발생안함");
                                            break;
                                        }
                                    // For example, 7 is kept as "7".
                                    default:
                                        {
                                            listInfo_6.Add(_arry[64].ToString());
                                            break;
                                        }
                                }
                                // 목욕
                                switch (Convert.ToInt32(_arry[65]))
                                {
                                    // Cases 0 to 3 cannot be reached for [65] on this path.
                                    case 0:
                                        {
                                            listInfo_7.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_7.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_7.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_7.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_7.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_7.Add("행위 발생안함");
                                            break;
                                        }
                                    // For example, a stored 9 stays "9".
                                    default:
                                        {
                                            listInfo_7.Add(_arry[65].ToString());
                                            break;
                                        }
                                }
                                // 식사
                                switch (Convert.ToInt32(_arry[66]))
                                {
                                    // For [66], only 4, 8 or an unlabelled number of 5 or more can
                                    // arrive.
                                    case 0:
                                        {
                                            listInfo_8.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_8.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_8.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_8.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_8.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_8.Add("행위 발생안함");
                                            break;
                                        }
                                    // For example, 5 becomes "5".
                                    default:
                                        {
                                            listInfo_8.Add(_arry[66].ToString());
                                            break;
                                        }
                                }
                                // 체위변경
                                switch (Convert.ToInt32(_arry[67]))
                                {
                                    // Cases 0 to 3 cannot be reached for [67] on this path.
                                    case 0:
                                        {
                                            listInfo_9.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_9.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_9.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_9.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_9.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_9.Add("행위 발생안함");
                                            break;
                                        }
                                    // Unlabelled values of 5 or more are kept raw.
                                    default:
                                        {
                                            listInfo_9.Add(_arry[67].ToString());
                                            break;
                                        }
                                }
                                // 일어나앉기
                                switch (Convert.ToInt32(_arry[68]))
                                {
                                    // Cases 0 to 3 cannot be reached for [68] on this path.
                                    case 0:
                                        {
                                            listInfo_10.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_10.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_10.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_10.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_10.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_10.Add("행위 발생안함");
                                            break;
                                        }
                                    // For example, a stored 6 appears as "6".
                                    default:
                                        {
                                            listInfo_10.Add(_arry[68].ToString());
                                            break;
                                        }
                                }
                                // 옮겨앉기
                                switch (Convert.ToInt32(_arry[69]))
                                {
                                    // Cases 0 to 3 cannot be reached for [69] on this path.
                                    case 0:
                                        {
                                            listInfo_11.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_11.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_11.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_11.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_11.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_11.Add("행위 발생안함");
                                            break;
                                        }
                                    // For example, 7 is kept as "7".
                                    default:
                                        {
                                            listInfo_11.Add(_arry[69].ToString());
                                            break;
                                        }
                                }
                                // 방 밖으로 나오기
                                switch (Convert.ToInt32(_arry[70]))
                                {
                                    // Cases 0 to 3 cannot be reached for [70] on this path.
                                    case 0:
                                        {
                                            listInfo_12.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_12.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_12.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_12.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_12.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_12.Add("행위 발생안함");
                                            break;
                                        }
                                    // For example, a stored 9 stays "9".
                                    default:
                                        {
                                            listInfo_12.Add(_arry[70].ToString());
                                            break;
                                        }
                                }
                                // 화장실 사용
                                switch (Convert.ToInt32(_arry[71]))
                                {
                                    // Cases 0 to 3 cannot be reached for [71] on this path, the
                                    // last value the branch test checked.
                                    case 0:
                                        {
                                            listInfo_13.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_13.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_13.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_13.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_13.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_13.Add("행위 발생안함");
                                            break;
                                        }
                                    // For example, 5 becomes "5".
                                    default:
                                        {
                                            listInfo_13.Add(_arry[71].ToString());
                                            break;
                                        }
                                }
                                // 대변조절
                                switch (Convert.ToInt32(_arry[73]))
                                {
                                    // [73] can be any value here except the text "3"; for example,
                                    // 0 gives "조절할 수 있음".
                                    case 0:
                                        {
                                            listInfo_14.Add("조절할 수 있음");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_14.Add("가끔 실금함");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_14.Add("자주 실금함");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_14.Add("조절 못함");
                                            break;
                                        }
                                    // A stored 4, for example, is kept as "4".
                                    default:
                                        {
                                            listInfo_14.Add(_arry[73].ToString());
                                            break;
                                        }
                                }
                                // 유치도뇨관삽입
                                switch (Convert.ToInt32(_arry[81]))
                                {
                                    // Case 1 is taken because of the [81] guard, as in the other
                                    // branches.
                                    case 0:
                                        {
                                            listInfo_20.Add("안함");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_20.Add("삽입");
                                            break;
                                        }
                                }
                                // 사지마비
                                switch (Convert.ToInt32(_arry[96]))
                                {
                                    // Paralysis is not part of this branch's test, so a coma row
                                    // with a paralysis flag of 1 is kept here and never reaches
                                    // the paralysis branch.
                                    case 0:
                                        {
                                            listInfo_15.Add("아님");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_15.Add("사지마비");
                                            break;
                                        }
                                    // A value such as 2 is kept as "2".
                                    default:
                                        {
                                            listInfo_15.Add(_arry[96].ToString());
                                            break;
                                        }
                                }

                                // 하지마비
                                switch (Convert.ToInt32(_arry[95]))
                                {
                                    // Reads [95] with the same 0 and 1 labels.
                                    case 0:
                                        {
                                            listInfo_16.Add("아님");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_16.Add("하지마비");
                                            break;
                                        }
                                    // Unlabelled values are kept raw.
                                    default:
                                        {
                                            listInfo_16.Add(_arry[95].ToString());
                                            break;
                                        }
                                }

                                // 척수장애
                                switch (Convert.ToInt32(_arry[101]))
                                {
                                    // Reads [101] with the same 0 and 1 labels.
                                    case 0:
                                        {
                                            listInfo_17.Add("아님");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_17.Add("척수손상");
                                            break;
                                        }
                                    // For example, 3 becomes "3".
                                    default:
                                        {
                                            listInfo_17.Add(_arry[101].ToString());
                                            break;
                                        }
                                }

                                // 3단계 압박궤양수
                                listInfo_18.Add(Convert.ToInt32(_arry[158].ToString()));

                                // 4단계 압박궤양수
                                listInfo_19.Add(Convert.ToInt32(_arry[159].ToString()));

                                // 카운터 증가
                                cnt++;

                                // 새로운 행을 추가
                                DataRow resultRow = resultView.NewRow();

                                // 최종 결과 테이블에 데이터 전송
                                resultRow["이름"] = listInfo_0[listInfo_0.Count - 1].ToString();
                                // As in the other branches, each cell reads the entry this row
                                // just added.
                                resultRow["생년"] = listInfo_1[listInfo_1.Count - 1].ToString();
                                resultRow["평가구분"] = listInfo_2[listInfo_2.Count - 1].ToString();
                                // Always "혼수" on this path, because of the coma guard.
                                resultRow["혼수"] = listInfo_3[listInfo_3.Count - 1].ToString();
                                // Holds "전적인 도움", "행위 발생안함" or a raw number of 5 or more, never a
                                // label for 0 to 3.
                                resultRow["옷벗고입기"] = listInfo_4[listInfo_4.Count - 1].ToString();
                                resultRow["세수하기"] = listInfo_5[listInfo_5.Count - 1].ToString();
                                resultRow["양치질하기"] = listInfo_6[listInfo_6.Count - 1].ToString();
                                resultRow["목욕하기"] = listInfo_7[listInfo_7.Count - 1].ToString();
                                resultRow["식사하기"] = listInfo_8[listInfo_8.Count - 1].ToString();
                                resultRow["체위변경하기"] = listInfo_9[listInfo_9.Count - 1].ToString();
                                resultRow["일어나앉기"] = listInfo_10[listInfo_10.Count - 1].ToString();
                                resultRow["옮겨앉기"] = listInfo_11[listInfo_11.Count - 1].ToString();
                                resultRow["방밖으로나오기"] = listInfo_12[listInfo_12.Count - 1].ToString();
                                // The same limit applies to all ten activity cells in this branch.
                                resultRow["화장실사용하기"] = listInfo_13[listInfo_13.Count - 1].ToString();
                                resultRow["대변조절"] = listInfo_14[listInfo_14.Count - 1].ToString();

                                resultRow["사지마비"] = listInfo_15[listInfo_15.Count - 1].ToString();
                                resultRow["하지마비"] = listInfo_16[listInfo_16.Count - 1].ToString();
                                resultRow["척수손상"] = listInfo_17[listInfo_17.Count - 1].ToString();
                                // Both ulcer cells here read "0" or a lower number, because a
                                // count of 1 or more sent the row to the ulcer branch.
                                resultRow["압박궤양3단계"] = listInfo_18[listInfo_18.Count - 1].ToString();
                                resultRow["압박궤양4단계"] = listInfo_19[listInfo_19.Count - 1].ToString();
                                // Always "삽입" here, because of the [81] guard.
                                resultRow["유치도뇨관삽입"] = listInfo_20[listInfo_20.Count - 1];
                                // 리스트에 행을 추가한다.
                                resultView.Rows.Add(resultRow);
                            }
                        }
                        // A coma-pattern row that fails the [5] or [81] test is dropped here and
                        // is not tried against the paralysis test.
                        continue;
                    }
                    // 마비 환자
                    else if (_arry[96].ToString() == "1" || _arry[95].ToString() == "1" || _arry[101].ToString() == "1")
                    {
                        // 평가구분에서 1이 아닐때
                        if (_arry[5].ToString() != "1")
                        {
                            // 유치도뇨관 삽입인 경우
                            if (_arry[81].ToString() == "1")
                            {
                                // Reached when the [96], [95] or [101] text is "1" and the row
                                // missed every earlier criterion: the [73] text is not "3", both
                                // ulcer counts are below 1, and the row does not match the coma
                                // pattern. The [5] and [81] tests follow as before. A row with
                                // none of the three flags, or one that fails the inner tests, adds
                                // nothing, because this is the last test.
                                listInfo_0.Add(_arry[1].ToString().Trim());
                                listInfo_1.Add((_arry[2].ToString()).Substring(0, 6));

                                // 평가구분
                                switch (Convert.ToInt32(_arry[5]))
                                {
                                    // As before, this case needs text other than "1" that converts
                                    // to 1.
                                    case 1:
                                        {
                                            listInfo_2.Add("입원평가");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_2.Add("계속입원평가");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_2.Add("이전환자평가표적용");
                                            break;
                                        }
                                    // For example, a stored 4 shows as "4".
                                    default:
                                        {
                                            listInfo_2.Add(_arry[5].ToString());
                                            break;
                                        }
                                }
                                // 혼수
                                switch (Convert.ToInt32(_arry[33]))
                                {
                                    // Coma can be 1 here when some activity value is below 4. For
                                    // example, [33] 1 with [62] 3 fails the coma test and can land
                                    // in this branch.
                                    case 0:
                                        {
                                            listInfo_3.Add("아님");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_3.Add("혼수");
                                            break;
                                        }
                                    // A value such as 2 is kept as "2".
                                    default:
                                        {
                                            listInfo_3.Add(_arry[33].ToString());
                                            break;
                                        }
                                }
                                // 옷벗고입기
                                switch (Convert.ToInt32(_arry[62]))
                                {
                                    // Activity values are not limited on this path, so any scale
                                    // value can appear.
                                    case 0:
                                        {
                                            listInfo_4.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_4.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_4.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_4.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_4.Add("전적인 도움");
                                            break;
                                        }
                                    // 8 gets its own label, apart from the 0 to 4 run.
                                    case 8:
                                        {
                                            listInfo_4.Add("행위 발생안함");
                                            break;
                                        }
                                    // For example, 5 keeps its raw text "5".
                                    default:
                                        {
                                            listInfo_4.Add(_arry[62].ToString());
                                            break;
                                        }
                                }
                                // 세수
                                switch (Convert.ToInt32(_arry[63]))
                                {
                                    // Reads [63]; a value that does not convert throws here and
                                    // ends the call.
                                    case 0:
                                        {
                                            listInfo_5.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_5.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_5.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_5.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_5.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_5.Add("행위 발생안함");
                                            break;
                                        }
                                    // For example, 6 becomes "6".
                                    default:
                                        {
                                            listInfo_5.Add(_arry[63].ToString());
                                            break;
                                        }
                                }
                                // 양치
                                switch (Convert.ToInt32(_arry[64]))
                                {
                                    // Reads [64]; a stored 0 goes to case 0.
                                    case 0:
                                        {
                                            listInfo_6.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_6.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_6.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_6.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_6.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_6.Add("행위 발생안함");
                                            break;
                                        }
                                    // Unlabelled values pass through as text.
                                    default:
                                        {
                                            listInfo_6.Add(_arry[64].ToString());
                                            break;
                                        }
                                }
                                // 목욕
                                switch (Convert.ToInt32(_arry[65]))
                                {
                                    // Reads [65] on the same scale.
                                    case 0:
                                        {
                                            listInfo_7.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_7.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_7.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_7.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_7.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_7.Add("행위 발생안함");
                                            break;
                                        }
                                    // For example, 9 is kept as "9".
                                    default:
                                        {
                                            listInfo_7.Add(_arry[65].ToString());
                                            break;
                                        }
                                }
                                // 식사
                                switch (Convert.ToInt32(_arry[66]))
                                {
                                    // Reads [66]; a stored 2 goes to case 2.
                                    case 0:
                                        {
                                            listInfo_8.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_8.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_8.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_8.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_8.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_8.Add("행위 발생안함");
                                            break;
                                        }
                                    // A stored 7 gives "7".
                                    default:
                                        {
                                            listInfo_8.Add(_arry[66].ToString());
                                            break;
                                        }
                                }
                                // 체위변경
                                switch (Convert.ToInt32(_arry[67]))
                                {
                                    // Reads [67] on the same scale.
                                    case 0:
                                        {
                                            listInfo_9.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_9.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_9.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_9.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_9.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_9.Add("행위 발생안함");
                                            break;
                                        }
                                    // Unlabelled numbers keep their raw text.
                                    default:
                                        {
                                            listInfo_9.Add(_arry[67].ToString());
                                            break;
                                        }
                                }
                                // 일어나앉기
                                switch (Convert.ToInt32(_arry[68]))
                                {
                                    // Reads [68]; a stored 3 goes to case 3.
                                    case 0:
                                        {
                                            listInfo_10.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_10.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_10.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_10.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_10.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_10.Add("행위 발생안함");
                                            break;
                                        }
                                    // For example, 5 becomes "5".
                                    default:
                                        {
                                            listInfo_10.Add(_arry[68].ToString());
                                            break;
                                        }
                                }
                                // 옮겨앉기
                                switch (Convert.ToInt32(_arry[69]))
                                {
                                    // Reads [69] on the same scale.
                                    case 0:
                                        {
                                            listInfo_11.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_11.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_11.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_11.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_11.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_11.Add("행위 발생안함");
                                            break;
                                        }
                                    // A stored 6 stays "6".
                                    default:
                                        {
                                            listInfo_11.Add(_arry[69].ToString());
                                            break;
                                        }
                                }
                                // 방 밖으로 나오기
                                switch (Convert.ToInt32(_arry[70]))
                                {
                                    // Reads [70]; a stored 4 goes to case 4.
                                    case 0:
                                        {
                                            listInfo_12.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_12.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_12.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_12.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_12.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_12.Add("행위 발생안함");
                                            break;
                                        }
                                    // Unlabelled values are kept raw.
                                    default:
                                        {
                                            listInfo_12.Add(_arry[70].ToString());
                                            break;
                                        }
                                }
                                // 화장실 사용
                                switch (Convert.ToInt32(_arry[71]))
                                {
                                    // Reads [71], the last activity value converted for this row.
                                    case 0:
                                        {
                                            listInfo_13.Add("완전 자립");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_13.Add("감독 필요");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_13.Add("약간의 도움");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_13.Add("상당한 도움");
                                            break;
                                        }
                                    case 4:
                                        {
                                            listInfo_13.Add("전적인 도움");
                                            break;
                                        }
                                    case 8:
                                        {
                                            listInfo_13.Add("행위 발생안함");
                                            break;
                                        }
                                    // For example, 10 becomes "10".
                                    default:
                                        {
                                            listInfo_13.Add(_arry[71].ToString());
                                            break;
                                        }
                                }
                                // 대변조절
                                switch (Convert.ToInt32(_arry[73]))
                                {
                                    // As in the ulcer branch, the [73] text is never exactly "3"
                                    // here; a stored 1, for example, gives "가끔 실금함".
                                    case 0:
                                        {
                                            listInfo_14.Add("조절할 수 있음");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_14.Add("가끔 실금함");
                                            break;
                                        }
                                    case 2:
                                        {
                                            listInfo_14.Add("자주 실금함");
                                            break;
                                        }
                                    case 3:
                                        {
                                            listInfo_14.Add("조절 못함");
                                            break;
                                        }
                                    // Values outside 0 to 3, such as 5, are kept as raw text.
                                    default:
                                        {
                                            listInfo_14.Add(_arry[73].ToString());
                                            break;
                                        }
                                }
                                // 유치도뇨관삽입
                                switch (Convert.ToInt32(_arry[81]))
                                {
                                    // Case 1 is taken because of the [81] guard.
                                    case 0:
                                        {
                                            listInfo_20.Add("안함");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_20.Add("삽입");
                                            break;
                                        }
                                }
                                // 사지마비
                                switch (Convert.ToInt32(_arry[96]))
                                {
                                    // At least one of the three paralysis switches below lands on
                                    // case 1 on this path, because the branch test needs one of
                                    // their texts to be "1".
                                    case 0:
                                        {
                                            listInfo_15.Add("아님");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_15.Add("사지마비");
                                            break;
                                        }
                                    // A value such as 2 is kept as "2".
                                    default:
                                        {
                                            listInfo_15.Add(_arry[96].ToString());
                                            break;
                                        }
                                }

                                // 하지마비
                                switch (Convert.ToInt32(_arry[95]))
                                {
                                    // With [96] at 0, a row can still be here because [95] or
                                    // [101] is "1".
                                    case 0:
                                        {
                                            listInfo_16.Add("아님");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_16.Add("하지마비");
                                            break;
                                        }
                                    // Unlabelled values are kept raw.
                                    default:
                                        {
                                            listInfo_16.Add(_arry[95].ToString());
                                            break;
                                        }
                                }

                                // 척수장애
                                switch (Convert.ToInt32(_arry[101]))
                                {
                                    // Reads [101]; a stored 1 gives "척수손상".
                                    case 0:
                                        {
                                            listInfo_17.Add("아님");
                                            break;
                                        }
                                    case 1:
                                        {
                                            listInfo_17.Add("척수손상");
                                            break;
                                        }
                                    // For example, 3 becomes "3".
                                    default:
                                        {
                                            listInfo_17.Add(_arry[101].ToString());
                                            break;
                                        }
                                }

                                // 3단계 압박궤양수
                                listInfo_18.Add(Convert.ToInt32(_arry[158].ToString()));

                                // 4단계 압박궤양수
                                listInfo_19.Add(Convert.ToInt32(_arry[159].ToString()));

                                // 카운터 증가
                                cnt++;

                                // 새로운 행을 추가
                                DataRow resultRow = resultView.NewRow();

                                // 최종 결과 테이블에 데이터 전송
                                resultRow["이름"] = listInfo_0[listInfo_0.Count - 1].ToString();
                                // As in the other branches, each cell reads the entry this row
                                // just added.
                                resultRow["생년"] = listInfo_1[listInfo_1.Count - 1].ToString();
                                resultRow["평가구분"] = listInfo_2[listInfo_2.Count - 1].ToString();
                                resultRow["혼수"] = listInfo_3[listInfo_3.Count - 1].ToString();
                                resultRow["옷벗고입기"] = listInfo_4[listInfo_4.Count - 1].ToString();
                                resultRow["세수하기"] = listInfo_5[listInfo_5.Count - 1].ToString();
                                resultRow["양치질하기"] = listInfo_6[listInfo_6.Count - 1].ToString();
                                resultRow["목욕하기"] = listInfo_7[listInfo_7.Count - 1].ToString();
                                resultRow["식사하기"] = listInfo_8[listInfo_8.Count - 1].ToString();
                                resultRow["체위변경하기"] = listInfo_9[listInfo_9.Count - 1].ToString();
                                resultRow["일어나앉기"] = listInfo_10[listInfo_10.Count - 1].ToString();
                                resultRow["옮겨앉기"] = listInfo_11[listInfo_11.Count - 1].ToString();
                                resultRow["방밖으로나오기"] = listInfo_12[listInfo_12.Count - 1].ToString();
                                resultRow["화장실사용하기"] = listInfo_13[listInfo_13.Count - 1].ToString();
                                // Any stool label except a row whose [73] text was exactly "3".
                                resultRow["대변조절"] = listInfo_14[listInfo_14.Count - 1].ToString();

                                // At least one of these three cells reads its case 1 label in this
                                // branch.
                                resultRow["사지마비"] = listInfo_15[listInfo_15.Count - 1].ToString();
                                resultRow["하지마비"] = listInfo_16[listInfo_16.Count - 1].ToString();
                                resultRow["척수손상"] = listInfo_17[listInfo_17.Count - 1].ToString();
                                // Both ulcer cells read "0" or lower here, because a count of 1 or
                                // more would have sent the row to the ulcer branch.
                                resultRow["압박궤양3단계"] = listInfo_18[listInfo_18.Count - 1].ToString();
                                resultRow["압박궤양4단계"] = listInfo_19[listInfo_19.Count - 1].ToString();
                                // Always "삽입" here, because of the [81] guard.
                                resultRow["유치도뇨관삽입"] = listInfo_20[listInfo_20.Count - 1];
                                // 리스트에 행을 추가한다.
                                resultView.Rows.Add(resultRow);
                            }
                        }
                        // This is the last criterion, so this continue has the same effect as
                        // reaching the end of the loop body.
                        continue;
                    }
                }
            }
            // Returns the table the method built. tb_SAMData.DefaultView keeps the filter and sort
            // set above, so other users of that view see only this month's rows in this order
            // until they reset it.
            return resultView;
        }
    }
}
