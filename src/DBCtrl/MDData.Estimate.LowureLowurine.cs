/*
 * Selects rows of tb_SAMData for one evaluation month and sorts them into name lists or a labelled
 * table. Each of the three methods sets the same RowFilter and Sort on the shared
 * tb_SAMData.DefaultView, so each call replaces the view state left by the previous one.
 * GetProprietyEstimate_lowure and GetProprietyEstimate_lowurine walk the view and add trimmed
 * column 1 values to caller-supplied ref lists for included, flagged and excluded rows.
 * ProprietyEstimate_lowureDetail applies the lowure rules again, keeps only rows whose column 81
 * is "1", and returns one DataTable row per match, with coded values turned into Korean labels.
 * Columns are read by ItemArray position, so the code relies on listInfoField_SAM[n][1] naming the
 * column at position n.
 */
using System;
using System.Collections.Generic;
using ADOX;
using System.Windows.Forms;
using System.Data;


namespace DradaRel.DBCtrl
{
    public partial class MDData
    {
        /// <summary>
        ///   대상자 추출
        /// </summary>
        /// <param name="_year">평가년도</param>
        /// <param name="_month">평가월</param>
        /// <returns></returns>
        public string GetProprietyEstimate_lowure(string _year, string _month,
            ref List<string> _listUrethralName
            , ref List<string> _listLowName
            , ref List<string> _listExcep)
        {
            // Nothing below assigns this, so the caller gets its results only through the three
            // ref lists.
            string nResult = "";

            // Zero-pads to build the yyyymm key. For example, _year "2024" gives "2024", _year
            // "24" gives "0024", and _month "3" gives "03", so the key is "202403".
            // Convert.ToInt32 throws FormatException on non-numeric input.
            string mYear4 = Convert.ToInt32(_year).ToString("0###");
            string mMonth = Convert.ToInt32(_month).ToString("0#");
            // Per-call tallies of included, flagged and excluded rows. They are local and are not
            // returned.
            int nNormalCount = 0;
            int nUrethralCount = 0;
            int nExcepCount = 0;

            // DataColumn expression Substring is 1-based, so characters 10 to 15 of column 211
            // (0-based 9 to 14) must equal the yyyymm key. A matching row therefore has at least
            // 15 characters there, which keeps the later Substring(9, 4) and Substring(13, 2)
            // calls in range.
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6)" + " = '" + mYear4 + mMonth + "'";
            // Sorts by column 211, then column 1, then column 2 ascending, and column 4
            // descending. Rows sharing the first three keys sit next to each other, with the
            // largest column 4 first. The other two methods rely on this adjacency for their
            // duplicate skip.
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC, " + fieldDB.listInfoField_SAM[2][1] + " ASC, " + fieldDB.listInfoField_SAM[4][1] + " DESC";
            string mRowYear = "";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                // Called after the filter and sort are set. Its result is read by view position i,
                // so one entry per view row is expected, and an entry of 1 skips that row.
                int[] mSkip = GetNoUsedData(tb_SAMData, 1);
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    // o[n] is the value of the n-th column of tb_SAMData for this view row.
                    DataRow dr = tb_SAMData.DefaultView[i].Row;
                    object[] o = dr.ItemArray;

                    // Takes the four characters at 0-based positions 9 to 12 of column 211, which
                    // for a matching row equal mYear4.
                    mRowYear = o[211].ToString().Substring(9, 4);
                    // Skipped rows are dropped before any column is converted, so bad values in
                    // them cannot raise a conversion error.
                    if (mSkip[i] == 1) continue;
                    // A row is considered only if column 73 is not "3", none of columns 95, 96 and
                    // 101 is "1", and columns 158 and 159 are both below 1. A row failing any of
                    // these reaches the end of the loop body without being added to any list.
                    if (o[73].ToString() != "3")
                    {
                        if (o[95].ToString() != "1" && o[96].ToString() != "1" && o[101].ToString() != "1")
                        {
                            // Convert.ToInt32 throws on DBNull or non-numeric text, so columns 158
                            // and 159 must hold numbers for every row that gets this far.
                            if (Convert.ToInt32(o[158]) < 1 && Convert.ToInt32(o[159]) < 1) //3,4단계 압박궤양 없고
                            {
                                // Passes unless column 33 is "1" and every one of columns 62 to 71
                                // is at least 4. For example, column 33 "1" with column 62 = 4 and
                                // column 63 = 2 passes on column 63. Evaluation stops at the first
                                // true operand, so later columns are converted only when the
                                // earlier ones fail.
                                if (o[33].ToString() != "1"
                                    || Convert.ToInt32(o[62]) < 4
                                    || Convert.ToInt32(o[63]) < 4  //세수
                                    || Convert.ToInt32(o[64]) < 4
                                    || Convert.ToInt32(o[65]) < 4
                                    || Convert.ToInt32(o[66]) < 4
                                    || Convert.ToInt32(o[67]) < 4
                                    || Convert.ToInt32(o[68]) < 4
                                    || Convert.ToInt32(o[69]) < 4
                                    || Convert.ToInt32(o[70]) < 4
                                    || Convert.ToInt32(o[71]) < 4)
                                {
                                    // Column 5 decides the split: any value other than "1" puts
                                    // the name in _listLowName, while "1" puts it in _listExcep.
                                    if (o[5].ToString() != "1")
                                    {
                                        #region ==========대상자로 추가
                                        _listLowName.Add(o[1].ToString().Trim());
                                        nNormalCount++;
                                        // Every name added to _listUrethralName has just been
                                        // added to _listLowName, so the first list is a subset of
                                        // the second.
                                        if (o[81].ToString() == "1")  //유지도뇨
                                        {
                                            _listUrethralName.Add(o[1].ToString().Trim());
                                            nUrethralCount++;
                                        }

                                        #endregion
                                        // Leaves the iteration before the nNormalCount check at
                                        // the end of the loop body.
                                        continue;
                                    }
                                    else
                                    {   
                                        #region ==========대상제외
                                        _listExcep.Add(o[1].ToString().Trim());
                                        nExcepCount++;
                                        #endregion
                                        continue;
                                    }
                                }
                            }
                        }
                    }

                    if(nNormalCount == 0)
                        nNormalCount = 1;
                }
            }

            return nResult;
        }

        /// <summary>
        ///   노인인수 IMPORT할 목록 리턴함수
        /// </summary>
        /// <param name="_year"></param>
        /// <param name="_month"></param>
        public DataTable ProprietyEstimate_lowureDetail(string _year, string _month)
        {
            DataTable resultView = new DataTable();

            // Parallel lists, one per output column. Each accepted row appends exactly one value
            // to each list, so index Count - 1 in every list refers to the same source row when
            // newRow is filled. Any new column must keep this one-append-per-row rule.
            List<string> strName = new List<string>();
            List<string> strBirth = new List<string>();
            List<string> str평가구분 = new List<string>();
            List<string> str혼수 = new List<string>();
            List<string> str옷벗고입기 = new List<string>();
            List<string> str세수하기 = new List<string>();
            List<string> str양치질하기 = new List<string>();
            List<string> str목욕하기 = new List<string>();
            List<string> str식사하기 = new List<string>();
            List<string> str체위변경하기 = new List<string>();
            List<string> str일어나앉기 = new List<string>();
            List<string> str옮겨앉기 = new List<string>();
            List<string> str방밖으로나오기 = new List<string>();
            List<string> str화장실사용하기 = new List<string>();
            List<string> str대변조절 = new List<string>();
            List<string> str사지마비 = new List<string>();
            List<string> str하지마비 = new List<string>();
            List<string> str척수손상 = new List<string>();
            List<int> 압박_3 = new List<int>();
            List<int> 압박_4 = new List<int>();
            List<string> str기 = new List<string>();
            // Key of the last row that passed the duplicate check: trimmed column 2 plus the two
            // month characters of column 211.
            string strCurRegNo = "";
            string strCurMonth = "";

            string mYear4 = Convert.ToInt32(_year).ToString("0###");
            string mMonth = Convert.ToInt32(_month).ToString("0#");
            // Clears the shared view first, then applies the same month filter and sort as
            // GetProprietyEstimate_lowure, so rows are visited in the same order.
            tb_SAMData.DefaultView.RowFilter = "";
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6)" + " = '" + mYear4 + mMonth + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC, " + fieldDB.listInfoField_SAM[2][1] + " ASC, " + fieldDB.listInfoField_SAM[4][1] + " DESC";

            // Columns.Add with only a name creates string columns, so the integers stored later
            // are kept as text.
            resultView.Columns.Add("이름");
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
            resultView.Columns.Add("압박궤양3단계");
            resultView.Columns.Add("압박궤양4단계");
            resultView.Columns.Add("유치도뇨관삽입");
            
            if (tb_SAMData.DefaultView.Count > 0)
            {
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    DataRow dr = tb_SAMData.DefaultView[i].Row;
                    object[] o = dr.ItemArray;

                    // Skips only a row that directly follows the last kept row with the same
                    // column 2 value and month. Because of the sort, this keeps the first row of
                    // each adjacent group, the one with the largest column 4. Rows with equal keys
                    // that are not adjacent are each processed.
                    if (strCurRegNo == o[2].ToString().Trim() && strCurMonth == o[211].ToString().Substring(13, 2))
                        continue;
                    // The key is stored before any rule is checked. If the first row of a group is
                    // rejected, its duplicates are still skipped rather than tried in its place.
                    strCurRegNo = o[2].ToString().Trim();
                    strCurMonth = o[211].ToString().Substring(13, 2);

                    // This method does not call GetNoUsedData, so only the duplicate check filters
                    // rows before these rules, which otherwise match GetProprietyEstimate_lowure.
                    if (o[73].ToString() == "3") continue;

                    if (o[95].ToString() != "1" && o[96].ToString() != "1" && o[101].ToString() != "1")
                    {
                        if (Convert.ToInt32(o[158]) < 1 && Convert.ToInt32(o[159]) < 1) //3,4단계 압박궤양 없고
                        {
                            if (o[33].ToString() != "1"
                                || Convert.ToInt32(o[62]) < 4
                                || Convert.ToInt32(o[63]) < 4  //세수
                                || Convert.ToInt32(o[64]) < 4
                                || Convert.ToInt32(o[65]) < 4
                                || Convert.ToInt32(o[66]) < 4
                                || Convert.ToInt32(o[67]) < 4
                                || Convert.ToInt32(o[68]) < 4
                                || Convert.ToInt32(o[69]) < 4
                                || Convert.ToInt32(o[70]) < 4
                                || Convert.ToInt32(o[71]) < 4)
                            {
                                if (o[5].ToString() != "1")
                                {
                                    // Only rows whose column 81 is "1" are output. Rows that pass
                                    // every other rule but hold a different value here are
                                    // dropped, not recorded anywhere.
                                    if(o[81].ToString() == "1")
                                    {
                                        strName.Add(o[1].ToString().Trim());
                                        // The 생년 value is the first six characters of column 2.
                                        // Substring throws ArgumentOutOfRangeException if that
                                        // value is shorter than six characters.
                                        strBirth.Add(o[2].ToString().Substring(0, 6));
                                        // Each switch maps a numeric code to its label and falls
                                        // back to the raw text for a code without a label. For
                                        // example, a column 62 value of 5 is written as "5".
                                        switch (Convert.ToInt32(o[5]))
                                        {
                                            case 1: str평가구분.Add("입원평가"); break; case 2: str평가구분.Add("계속입원평가"); break; case 3: str평가구분.Add("이전환자평가표적용"); break; default: str평가구분.Add(o[5].ToString()); break;
                                        }
                                        switch (Convert.ToInt32(o[33]))
                                        {
                                            case 0: str혼수.Add("아님"); break; case 1: str혼수.Add("혼수"); break; default: str혼수.Add(o[33].ToString()); break;
                                        }
                                        // Columns 62 to 71 share one scale: 0 to 4 map to
                                        // increasing levels of help, and 8 maps to "행위 발생안함".
                                        switch (Convert.ToInt32(o[62]))
                                        {
                                            case 0: str옷벗고입기.Add("완전 자립"); break; case 1: str옷벗고입기.Add("감독 필요"); break; case 2: str옷벗고입기.Add("약간의 도움"); break; case 3: str옷벗고입기.Add("상당한 도움"); break; case 4: str옷벗고입기.Add("전적인 도움"); break; case 8: str옷벗고입기.Add("행위 발생안함"); break; default: str옷벗고입기.Add(o[62].ToString()); break;
                                        }
                                        switch (Convert.ToInt32(o[63]))
                                        {
                                            case 0: str세수하기.Add("완전 자립"); break; case 1: str세수하기.Add("감독 필요"); break; case 2: str세수하기.Add("약간의 도움"); break; case 3: str세수하기.Add("상당한 도움"); break; case 4: str세수하기.Add("전적인 도움"); break; case 8: str세수하기.Add("행위 발생안함"); break; default: str세수하기.Add(o[63].ToString()); break;
                                        }
                                        switch (Convert.ToInt32(o[64]))
                                        {
                                            case 0: str양치질하기.Add("완전 자립"); break; case 1: str양치질하기.Add("감독 필요"); break; case 2: str양치질하기.Add("약간의 도움"); break; case 3: str양치질하기.Add("상당한 도움"); break; case 4: str양치질하기.Add("전적인 도움"); break; case 8: str양치질하기.Add("행위 발생안함"); break; default: str양치질하기.Add(o[64].ToString()); break;
                                        }
                                        switch (Convert.ToInt32(o[65]))
                                        {
                                            case 0: str목욕하기.Add("완전 자립"); break; case 1: str목욕하기.Add("감독 필요"); break; case 2: str목욕하기.Add("약간의 도움"); break; case 3: str목욕하기.Add("상당한 도움"); break; case 4: str목욕하기.Add("전적인 도움"); break; case 8: str목욕하기.Add("행위 발생안함"); break; default: str목욕하기.Add(o[65].ToString()); break;
                                        }
                                        switch (Convert.ToInt32(o[66]))
                                        {
                                            case 0: str식사하기.Add("완전 자립"); break; case 1: str식사하기.Add("감독 필요"); break; case 2: str식사하기.Add("약간의 도움"); break; case 3: str식사하기.Add("상당한 도움"); break; case 4: str식사하기.Add("전적인 도움"); break; case 8: str식사하기.Add("행위 발생안함"); break; default: str식사하기.Add(o[66].ToString()); break;
                                        }
                                        switch (Convert.ToInt32(o[67]))
                                        {
                                            case 0: str체위변경하기.Add("완전 자립"); break; case 1: str체위변경하기.Add("감독 필요"); break; case 2: str체위변경하기.Add("약간의 도움"); break; case 3: str체위변경하기.Add("상당한 도움"); break; case 4: str체위변경하기.Add("전적인 도움"); break; case 8: str체위변경하기.Add("행위 발생안함"); break; default: str체위변경하기.Add(o[67].ToString()); break;
                                        }
                                        switch (Convert.ToInt32(o[68]))
                                        {
                                            case 0: str일어나앉기.Add("완전 자립"); break; case 1: str일어나앉기.Add("감독 필요"); break; case 2: str일어나앉기.Add("약간의 도움"); break; case 3: str일어나앉기.Add("상당한 도움"); break; case 4: str일어나앉기.Add("전적인 도움"); break; case 8: str일어나앉기.Add("행위 발생안함"); break; default: str일어나앉기.Add(o[68].ToString()); break;
                                        }
                                        switch (Convert.ToInt32(o[69]))
                                        {
                                            case 0: str옮겨앉기.Add("완전 자립"); break; case 1: str옮겨앉기.Add("감독 필요"); break; case 2: str옮겨앉기.Add("약간의 도움"); break; case 3: str옮겨앉기.Add("상당한 도움"); break; case 4: str옮겨앉기.Add("전적인 도움"); break; case 8: str옮겨앉기.Add("행위 발생안함"); break; default: str옮겨앉기.Add(o[69].ToString()); break;
                                        }
                                        switch (Convert.ToInt32(o[70]))
                                        {
                                            case 0: str방밖으로나오기.Add("완전 자립"); break; case 1: str방밖으로나오기.Add("감독 필요"); break; case 2: str방밖으로나오기.Add("약간의 도움"); break; case 3: str방밖으로나오기.Add("상당한 도움"); break; case 4: str방밖으로나오기.Add("전적인 도움"); break; case 8: str방밖으로나오기.Add("행위 발생안함"); break; default: str방밖으로나오기.Add(o[70].ToString()); break;
                                        }
                                        switch (Convert.ToInt32(o[71]))
                                        {
                                            case 0: str화장실사용하기.Add("완전 자립"); break; case 1: str화장실사용하기.Add("감독 필요"); break; case 2: str화장실사용하기.Add("약간의 도움"); break; case 3: str화장실사용하기.Add("상당한 도움"); break; case 4: str화장실사용하기.Add("전적인 도움"); break; case 8: str화장실사용하기.Add("행위 발생안함"); break; default: str화장실사용하기.Add(o[71].ToString()); break;
                                        }
                                        switch (Convert.ToInt32(o[73]))
                                        {
                                            case 0: str대변조절.Add("조절할 수 있음"); break; case 1: str대변조절.Add("가끔 실금함"); break; case 2: str대변조절.Add("자주 실금함"); break; case 3: str대변조절.Add("조절 못함"); break; default: str대변조절.Add(o[73].ToString()); break;
                                        }
                                        // This switch has no default case. The branch is reached
                                        // only when column 81 is "1", so case 1 always appends
                                        // "삽입", and str기 stays the same length as the other lists.
                                        switch (Convert.ToInt32(o[81]))
                                        {
                                            case 0: str기.Add("안함"); break; case 1: str기.Add("삽입"); break;
                                        }
                                        // Column 96 fills 사지마비 and column 95 fills 하지마비. Both
                                        // passed the not-"1" test above.
                                        switch (Convert.ToInt32(o[96]))
                                        {
                                            case 0: str사지마비.Add("아님"); break; case 1: str사지마비.Add("사지마비"); break; default: str사지마비.Add(o[96].ToString()); break;
                                        }
                                        switch (Convert.ToInt32(o[95]))
                                        {
                                            case 0: str하지마비.Add("아님"); break; case 1: str하지마비.Add("하지마비"); break; default: str하지마비.Add(o[95].ToString()); break;
                                        }
                                        switch (Convert.ToInt32(o[101]))
                                        {
                                            case 0: str척수손상.Add("아님"); break; case 1: str척수손상.Add("척수손상"); break; default: str척수손상.Add(o[101].ToString()); break;
                                        }
                                        // Reparses the pressure values from text. In this branch
                                        // both are below 1, and they are stored in the string
                                        // columns as text.
                                        압박_3.Add(Convert.ToInt32(o[158].ToString()));
                                        압박_4.Add(Convert.ToInt32(o[159].ToString()));

                                        // Builds the output row from the last element of each
                                        // list, which holds the values just appended for this
                                        // source row.
                                        DataRow newRow = resultView.NewRow();
                                        newRow["이름"] = strName[strName.Count - 1];
                                        newRow["생년"] = strBirth[strBirth.Count - 1];
                                        newRow["평가구분"] = str평가구분[str평가구분.Count - 1];
                                        newRow["혼수"] = str혼수[str혼수.Count - 1];
                                        newRow["옷벗고입기"] = str옷벗고입기[str옷벗고입기.Count - 1];
                                        newRow["세수하기"] = str세수하기[str세수하기.Count - 1];
                                        newRow["양치질하기"] = str양치질하기[str양치질하기.Count - 1];
                                        newRow["목욕하기"] = str목욕하기[str목욕하기.Count - 1];
                                        newRow["식사하기"] = str식사하기[str식사하기.Count - 1];
                                        newRow["체위변경하기"] = str체위변경하기[str체위변경하기.Count - 1];
                                        newRow["일어나앉기"] = str일어나앉기[str일어나앉기.Count - 1];
                                        newRow["옮겨앉기"] = str옮겨앉기[str옮겨앉기.Count - 1];
                                        newRow["방밖으로나오기"] = str방밖으로나오기[str방밖으로나오기.Count - 1];
                                        newRow["화장실사용하기"] = str화장실사용하기[str화장실사용하기.Count - 1];
                                        newRow["대변조절"] = str대변조절[str대변조절.Count - 1];
                                        newRow["사지마비"] = str사지마비[str사지마비.Count - 1];
                                        newRow["하지마비"] = str하지마비[str하지마비.Count - 1];
                                        newRow["척수손상"] = str척수손상[str척수손상.Count - 1];
                                        newRow["압박궤양3단계"] = 압박_3[압박_3.Count - 1];
                                        newRow["압박궤양4단계"] = 압박_4[압박_4.Count - 1];
                                        newRow["유치도뇨관삽입"] = str기[str기.Count - 1];
                                        resultView.Rows.Add(newRow);



                                    }

                                }

                            }

                        }
                    }
                }
            }

            // When no row matches, the table still has all 21 columns and no rows.
            return resultView;
        }

        /// <summary>
        ///   대상자 추출
        /// </summary>
        /// <param name="_year">평가년도</param>
        /// <param name="_month">평가월</param>
        /// <returns></returns>
        public string GetProprietyEstimate_lowurine(string _year, string _month,
            ref List<string> _listUrine
            , ref List<string> _listLowName
            , ref List<string> _listExcep)
        {
            string nResult = "";

            string mYear4 = Convert.ToInt32(_year).ToString("0###");
            string mMonth = Convert.ToInt32(_month).ToString("0#");
            int nNormalCount = 0;
            int nUrethralCount = 0;
            int nExcepCount = 0;
           
            // Key of the last row that passed the duplicate check, compared in the same way as in
            // ProprietyEstimate_lowureDetail.
            string strCurMonth = "";
            string strCurRegNo = "";
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6)" + " = '" + mYear4 + mMonth + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC, " + fieldDB.listInfoField_SAM[2][1] + " ASC, " + fieldDB.listInfoField_SAM[4][1] + " DESC";
            string mRowYear = "";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    DataRow dr = tb_SAMData.DefaultView[i].Row;
                    object[] o = dr.ItemArray;

                    mRowYear = o[211].ToString().Substring(9, 4);
                    // Uses the same adjacent-duplicate skip as ProprietyEstimate_lowureDetail.
                    // This method applies neither GetNoUsedData nor the column 73, 95, 96, 101,
                    // 158 or 159 rules.
                    if (strCurRegNo == o[2].ToString().Trim() && strCurMonth == o[211].ToString().Substring(13, 2))
                        continue;
                    strCurRegNo = o[2].ToString().Trim();
                    strCurMonth = o[211].ToString().Substring(13, 2);

                    // A row goes to _listExcep if any of these holds: column 5 is "1", column 81
                    // is "1", column 188 is "1", or the row fails the column 33 and columns 62 to
                    // 71 test below. Column 5 is trimmed here, so " 1" also counts as "1".
                    if (o[5].ToString().Trim() != "1")
                    {
                        if (o[81].ToString() != "1")
                        {
                            if (o[188].ToString() != "1")  
                            {
                                if (o[33].ToString() != "1"
                                    || Convert.ToInt32(o[62]) < 4
                                    || Convert.ToInt32(o[63]) < 4  //세수
                                    || Convert.ToInt32(o[64]) < 4
                                    || Convert.ToInt32(o[65]) < 4
                                    || Convert.ToInt32(o[66]) < 4
                                    || Convert.ToInt32(o[67]) < 4
                                    || Convert.ToInt32(o[68]) < 4
                                    || Convert.ToInt32(o[69]) < 4
                                    || Convert.ToInt32(o[70]) < 4
                                    || Convert.ToInt32(o[71]) < 4)
                                {
                                    // Second gate: the row must not have both column 36 = "3" and
                                    // column 35 = "1". It must also have columns 67 and 68 both
                                    // below 4, or column 69 below 4, or column 70 below 4. For
                                    // example, 67 = 2, 68 = 5, 69 = 4, 70 = 3 passes on column 70.
                                    // A row failing this gate goes to no list, not to _listExcep.
                                    if ((o[36].ToString() != "3" || o[35].ToString() != "1")
                                        && ((Convert.ToInt32(o[67]) < 4 && Convert.ToInt32(o[68]) < 4)
                                            || Convert.ToInt32(o[69]) < 4
                                            || Convert.ToInt32(o[70]) < 4))
                                    {
                                        #region ==========판정

                                        _listLowName.Add(o[1].ToString().Trim());
                                        nNormalCount++;
                                        // Column 74 must be exactly "2" or "3". Every name added
                                        // to _listUrine was also just added to _listLowName.
                                        if (o[74].ToString() == "2" || o[74].ToString() == "3")
                                        {
                                            _listUrine.Add(o[1].ToString().Trim());
                                            nUrethralCount++;
                                        }
                                        #endregion
                                    }

                                    // Reached whether or not the second gate passed, so only the
                                    // gate decides between _listLowName and no list.
                                    continue;  //다음 사람으로 
                                }
                                else
                                {
                                    #region ==========대상제외

                                    _listExcep.Add(o[1].ToString().Trim());
                                    nExcepCount++;
                                    
                                    #endregion
                                    continue;
                                }
                            }
                            else
                            {

                                #region ==========대상제외

                                _listExcep.Add(o[1].ToString().Trim());
                                nExcepCount++;
                                #endregion
                                continue;
                            }
                            
                        }
                        else
                        {
                            #region ==========대상제외

                            // This branch has no continue, but it is the last statement of the
                            // loop body, so control moves to the next row the same way.
                            _listExcep.Add(o[1].ToString().Trim());
                            nExcepCount++;
                            
                            #endregion
                        }
                    }
                    else
                    {
                        #region ==========대상제외

                        _listExcep.Add(o[1].ToString().Trim());
                        nExcepCount++;
                        
                        #endregion
                        continue;
                    }
                }

                //대상자여부없으니...기본값을
                if(nNormalCount == 0)
                    nNormalCount = 1;
            }

            return nResult;
        }
    }
}
