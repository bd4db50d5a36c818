/*
 * Builds a per-year display table from the assessment records in tb_SAMData, keeping only the
 * items whose check boxes are ticked. Filter first narrows and sorts the shared DefaultView of
 * tb_SAMData. It then creates one output column per ticked box. Finally it walks the view row by
 * row and sends each output column through a switch on its header text to a fixed source column,
 * and coded answers also pass through an unqualified helper method. The head arrays, the box
 * groups, the case labels and the source indexes must stay in step, because nothing compares them
 * at run time apart from the exceptions the method summary lists.
 */
using System.Data;
using Nevron.UI.WinForm.Controls;
using System.Windows.Forms;

namespace DradaRel.DBCtrl
{
    public partial class MDData
    {
        #region public function area ...

        /// <summary>
        /// Builds a new table with an "이름" column followed by one column per ticked box, then fills
        /// one row for every record that passes the year filter. Box ncbElements[i][j] stands for
        /// the header text _head[i][j], so the caller must pass the groups, and the items within
        /// each group, in the same order as the head arrays. An extra group or an extra box is read
        /// against _head only when it is ticked, and then it throws IndexOutOfRangeException.
        /// Passing fewer groups or shorter groups just leaves the remaining items out. A null group
        /// throws NullReferenceException as soon as its Length is read. When no record matches, the
        /// table comes back with its columns and no rows.
        /// </summary>
        public DataTable Filter(string _year, params NCheckBox[][] ncbElements)
        {
            // The header texts serve as column names and also as the case labels in the switch
            // below, and their flattened order decides which source column each item reads.
            // Counting every item across the groups in order from zero, item n reads column n + 3
            // of the view row. For example, head[0][0] reads 3, head[1][0] is item 30 and reads
            // 33, and head[12][1] is item 202 and reads 205. Inserting or removing an item shifts
            // that mapping for every later item, so the indexes in the cases must shift with it.
            // All texts across the groups are distinct, and both Columns.Add and the switch depend
            // on that.
            string[][] head = new string[13][];

            // Group 0 holds 30 items, which read columns 3 to 32. The declared length must equal
            // the number of initializers, or the code does not compile.
            head[0] = new string[30]
            {
                "입원일",
                "요양개시일",
                "평가구분",
                "작성일",
                "입원 직전 있던 곳",
                "교육수준",
                "수축기혈압",
                "이완기혈압",
                "건강생활습관 a.담배",
                "b.술",
                "c.운동",
                "d.식사",
                "장기요양등급 및 신청",
                "장기요양등급 및 이용서비스 a.등급",
                "b.이용 서비스 (1)주·야간보호",
                "(2)방문요양",
                "(3)방문간호",
                "(4)방문목욕",
                "(5)단기보호",
                "(6)복지용구 구입 및 대여",
                "(7)시설입소",
                "(8)기타",
                "장기요양서비스 이용 의향",
                "사회환경 선별조사 a.응답거부",
                "b.식사준비,간병 등",
                "c.전기.수도 등",
                "d.거주지",
                "e.병원비, 주거비 등",
                "f.교통수단",
                "g.긴급도움"
            };

            // Group 1 reads columns 33 and 34.
            head[1] = new string[2] { "혼수", "섬망" };

            // Group 2 reads columns 35 to 61. The three test dates among them (K-MMSE, CDR and
            // GDS) read 55, 58 and 61.
            head[2] = new string[27] 
                {
                    "단기기억력", 
                    "인식기술",
                    "이해시키는 능력",
                    "의사표현",
                    "망상",
                    "환각",
                    "초조/공격성",
                    "우울/낙담",
                    "불안",
                    "들뜬 기분/다행감",
                    "무감동/무관심",
                    "탈억제",
                    "과민/불안정",
                    "이상운동/반복적행동",
                    "수면/야간행동",
                    "식욕/식습관의변화",
                    "케어의저항",
                    "배회",
                    "K-MMSE 실시여부",
                    "K-MMSE 점수",
                    "K-MMSE 검사일",
                    "CDR 실시여부",
                    "CDR 점수",
                    "CDR 검사일",
                    "GDS 실시여부",
                    "GDS 점수",
                    "GDS 검사일"
                };

            // Group 3 reads columns 62 to 72.
            head[3] = new string[11] 
                {
                    "옷벗고 입기",
                    "세수하기",
                    "양치질하기",
                    "목욕하기",
                    "식사하기",
                    "체위변경하기",
                    "일어나앉기",
                    "옮겨앉기",
                    "방밖으로 나오기",
                    "화장실 사용하기",
                    "와상상태"
                };

            // Group 4 reads columns 73 to 84. Its catheter insertion date reads 82.
            head[4] = new string[12] 
                {
                    "대변조절",
                    "소변조절",
                    "배뇨계획",
                    "방광훈련",
                    "규칙적 도뇨",
                    "외부(콘돔형) 카테터",
                    "패드,팬티형 기저귀",
                    "인공루",
                    "유치도뇨관 삽입",
                    "유치도뇨관 삽입일자",
                    "E 해당사항없음",
                    "배뇨일지 작성 여부"
                };

            // Group 5 reads columns 85 to 118.
            head[5] = new string[34] 
                {
                    "당뇨",
                    "당뇨검사실시여부",
                    "공복시 혈당",
                    "식후2시간 혈당",
                    "HbA1c실시 여부",
                    "HbA1c실시 결과",
                    "HbA1c 검사일",
                    "고혈압",
                    "요로감염",
                    "말초혈관질환",
                    "하지마비",
                    "사지마비",
                    "편마비",
                    "뇌성마비",
                    "뇌혈관질환",
                    "파킨슨병",
                    "척수손상",
                    "중증근무력증/기타 근신경장애",
                    "근육의 원발성장애",
                    "다발경화증",
                    "헌팅톤병",
                    "유전성 운동실조",
                    "척수성 근위축/증후군",
                    "전신위축",
                    "안근마비",
                    "비정형바이러스감염",
                    "아급성 괴사성 뇌병증",
                    "후천성면역결핍증",
                    "치매",
                    "고지혈증",
                    "심부전",
                    "만성폐색성폐질환",
                    "천식",
                    "F-1 해당사항없음"
                };

            // Group 6 reads columns 119 to 126.
            head[6] = new string[8] 
                {
                    "콰시오르코르",
                    "영양성 소모증",
                    "소모성 콰시오르코르",
                    "상세불병의 중증 단백질-에너지 영양실조",
                    "중증도/경도의 단백질-에너지 영양실조",
                    "단백질-에너지 영양실조로 인한 발육지연",
                    "상세불명의 단백질-에너지 영양실조",
                    "F-2 해당사항없음"
                };

            // Group 7 reads columns 127 to 143.
            head[7] = new string[17] 
                {
                    "열",
                    "체온",
                    "검사와 처치",
                    "탈수",
                    "구토",
                    "체내출혈",
                    "수술 3개월이내 루 관리",
                    "출혈·감염 등의 문제로 인한 루 관리",
                    "G 해당사항없음",
                    "통증 발생 빈도",
                    "시각 통증 등급",
                    "숫자 통증 등급",
                    "얼굴 통증 등급",
                    "암성통증 치료",
                    "30일 이내 낙상",
                    "31~180일 사이에 낙상",
                    "말기질환"
                };

            // Group 8 reads columns 144 to 155. Its two measurement dates read 147 and 151.
            head[8] = new string[12] 
                {
                    "삼키기",
                    "체중 측정여부",
                    "체중",
                    "체중 측정일",
                    "체중 감소",
                    "키(신장) 측정여부",
                    "키",
                    "키 측정일",
                    "정맥영양",
                    "경관영양",
                    "칼로리",
                    "수분량"
                };

            // Group 9 reads columns 156 to 182. Its new pressure ulcer date reads 165.
            head[9] = new string[27] 
                {
                    "압박성 궤양 1단계",
                    "압박성 궤양 2단계",
                    "압박성 궤양 3단계",
                    "압박성 궤양 4단계",
                    "울/허혈성 궤양 1단계",
                    "울/허혈성 궤양 2단계",
                    "울/허혈성 궤양 3단계",
                    "울/허혈성 궤양 4단계",
                    "새로운 욕창 발생여부",
                    "새로운 욕창 발생일",
                    "욕창(압박성 궤양) 과거력",
                    "2도이상의 화상",
                    "개방성 피부병변",
                    "수술 창상",
                    "발의 감염",
                    "I-1 해당사항없음",
                    "압력을 줄여주는 도구 사용",
                    "체위변경",
                    "피부문제해결위한 영양공급",
                    "피부궤양 드레싱",
                    "드레싱 부위-발",
                    "드레싱 부위-발이외",
                    "피부궤양 이외의 드레싱",
                    "드레싱 부위-발2",
                    "드레싱 부위-발이외2",
                    "수술창상치료",
                    "I-2 해당사항없음"
                };

            // Group 10 reads columns 183 to 186.
            head[10] = new string[4] 
                {
                    "인슐린 주사제 투여 일수",
                    "행동심리증상에 대한 약물 치료 여부",
                    "치매관련 약제 투여 여부",
                    "복용한 의약품 수"
                };

            // Group 11 reads columns 187 to 203.
            head[11] = new string[17] 
                {
                    "정맥주사에 의한 투약",
                    "배뇨관련 루 관리",
                    "배변관련 루 관리",
                    "영양관련 루 관리",
                    "산소요법",
                    "산소포화도",
                    "산소투여일수",
                    "하기도 증기흡입치료",
                    "흡입",
                    "기관절개관 관리",
                    "수혈",
                    "인공호흡기",
                    "인공호흡기-개인용",
                    "인공호흡기-병원용",
                    "중심정맥영양",
                    "K 해당사항 없음",
                    "전무재활치료 실시일수"
                };

            // Group 12 reads columns 204 and 205, the last columns used by this mapping.
            head[12] = new string[2] { "의사", "간호사" };

            // _head refers to the same array object as head, not a copy.
            string[][] _head = head;

            // dt is a new table, separate from tb_SAMData. Values are copied into it as strings,
            // so editing it leaves the source rows unchanged.
            DataTable dt = new DataTable();


            // Keeps only rows whose field named by fieldDB.listInfoField_SAM[211][1] has exactly
            // the text of _year in characters 10 through 15. DataColumn expressions count
            // Substring from 1, so the slice starts at the tenth character. The match is plain
            // string equality with no trimming, so _year must be the same six characters as that
            // slice. The filter and the sort below are set on the table's shared DefaultView, so
            // both stay in force after this method returns and apply to any other reader of that
            // view.
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + _year + "'";
            // Output rows follow this ascending order, because DefaultView[i] walks the filtered
            // and sorted view rather than the order of the underlying table.
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[1][1] + " ASC";

            // Added first, so the name is always column 0 whatever boxes are ticked.
            dt.Columns.Add("이름");

            //
            // toggle datatable column.
            // 
            for (int i = 0; i < ncbElements.Length; ++i)
            {
                // The loop is bounded by the box group, not the head group. _head[i][j] is read
                // only for a ticked box.
                for (int j = 0; j < ncbElements[i].Length; ++j)
                {
                    // Only ticked items become columns, in group order and then item order.
                    // Unticked items are never read from the source rows.
                    if (((CheckBox)ncbElements[i][j]).Checked == true)
                    {
                        // Columns.Add with a name that is already present throws
                        // DuplicateNameException, so no header text may equal another header or
                        // "이름". Columns added by name alone are of type string, so every value
                        // below is stored as text.
                        dt.Columns.Add(_head[i][j]);
                    }
                }
            }

            //
            // duplicate data table.
            //
            for (int i = 0; i < tb_SAMData.DefaultView.Count; ++i)
            {
                // NewRow returns a row with all of dt's columns set to DBNull. The row is not yet
                // part of the table.
                DataRow addrow = dt.NewRow();

                // Column 1 of the view row fills the name. It is set before the column loop, and
                // the switch has no "이름" case, so nothing overwrites it.
                addrow["이름"] = tb_SAMData.DefaultView[i][1];

                // Iterating the table's columns instead of the boxes means a converter runs only
                // for the items that were ticked.
                foreach (DataColumn column in dt.Columns)
                {
                    // These columns have no Expression, so ToString returns the plain ColumnName,
                    // and that is what the labels match. A column whose name has no case here
                    // stays DBNull in every row. Renaming a header in only one place, either the
                    // array or the case label, gives exactly that result.
                    switch (column.ToString())
                    {
                        // Flat item 0, so this case reads column 0 + 3 = 3. The index appears
                        // twice below, once for the check and once for GetCheckDate, and both
                        // copies must change together.
                        case ("입원일"):

                            // Every date case follows this pattern: the source text is formatted
                            // only when IsFilled returns true for it, and otherwise the cell
                            // stays DBNull. A DBNull source value reaches the check as an empty
                            // string, because DBNull.ToString returns "".
                            if (IsFilled(tb_SAMData.DefaultView[i][3].ToString()))
                            {
                                // The view cell is read and turned into text a second time here.
                                // Nothing between the check and this call writes to the source, so
                                // GetCheckDate gets the same string that IsFilled accepted.
                                string[] value = GetCheckDate(tb_SAMData.DefaultView[i][3].ToString());
                                // GetCheckDate must return at least three parts, or this line
                                // throws IndexOutOfRangeException. The parts are joined as year,
                                // month and day with Korean unit markers, so parts A, B and C give
                                // "A년 B월 C일".
                                addrow[_head[0][0]] = value[0] + "년 " + value[1] + "월 " + value[2] + "일";
                            }
                            // C# does not let one case section fall through into the next, so
                            // every section ends with break, and a section left without one does
                            // not compile.
                            break;

                        // Flat item 1 reads column 4. It follows the same check-then-format
                        // pattern as the first date, so an unfilled source leaves this cell
                        // DBNull.
                        case ("요양개시일"):

                            if (IsFilled(tb_SAMData.DefaultView[i][4].ToString()))
                            {
                                string[] value = GetCheckDate(tb_SAMData.DefaultView[i][4].ToString());
                                addrow[_head[0][1]] = value[0] + "년 " + value[1] + "월 " + value[2] + "일";
                            }
                            break;

                        // Flat item 2 reads column 5, the first item in the switch that goes
                        // through a converter rather than the date pattern or a raw copy.
                        case ("평가구분"):

                            // Coded answers pass through a converter chosen per item, which
                            // receives the raw text, or an empty string when the source is DBNull.
                            // Items that share an answer set share a converter. For example, the
                            // fourteen behaviour items from 망상 to 배회 (columns 39 to 52) all use
                            // Behavior.
                            addrow[_head[0][2]] = GetScoreDiv(tb_SAMData.DefaultView[i][5].ToString());

                            break;

                        // Flat item 3 reads column 6. An unfilled date leaves the cell DBNull,
                        // while a raw-text case writes an empty string for the same DBNull source,
                        // so the two kinds of empty cell are not the same value.
                        case ("작성일"):

                            if (IsFilled(tb_SAMData.DefaultView[i][6].ToString()))
                            {
                                string[] value = GetCheckDate(tb_SAMData.DefaultView[i][6].ToString());
                                addrow[_head[0][3]] = value[0] + "년 " + value[1] + "월 " + value[2] + "일";
                            }

                            break;

                        // Flat item 4 reads column 7 through GetBeforeLive. No other case in this
                        // switch calls that converter.
                        case ("입원 직전 있던 곳"):

                            addrow[_head[0][4]] = GetBeforeLive(tb_SAMData.DefaultView[i][7].ToString());

                            break;

                        // Flat item 5 reads column 8 through GetEduStan, which is also called only
                        // here.
                        case ("교육수준"):

                            addrow[_head[0][5]] = GetEduStan(tb_SAMData.DefaultView[i][8].ToString());

                            break;

                        // Flat item 6 reads column 9. The paired value under 이완기혈압 is the next
                        // item and reads column 10.
                        case ("수축기혈압"):

                            // Measures and scores such as blood pressure are copied as raw text
                            // without conversion. A DBNull source becomes an empty cell.
                            addrow[_head[0][6]] = tb_SAMData.DefaultView[i][9].ToString();

                            break;

                        // Flat item 7 reads column 10, copied as raw text like the item before it.
                        case ("이완기혈압"):

                            addrow[_head[0][7]] = tb_SAMData.DefaultView[i][10].ToString();

                            break;

                        // Flat item 8 reads column 11. It is the first of the four 건강생활습관 items
                        // (items 8 to 11, columns 11 to 14), and all four pass through Ox.
                        case ("건강생활습관 a.담배"):

                            addrow[_head[0][8]] = Ox(tb_SAMData.DefaultView[i][11].ToString());

                            break;

                        // Flat item 9 reads column 12 through Ox.
                        case ("b.술"):

                            addrow[_head[0][9]] = Ox(tb_SAMData.DefaultView[i][12].ToString());

                            break;

                        // Flat item 10 reads column 13 through Ox.
                        case ("c.운동"):

                            addrow[_head[0][10]] = Ox(tb_SAMData.DefaultView[i][13].ToString());

                            break;

                        // Flat item 11 reads column 14, the last of the four 건강생활습관 items.
                        case ("d.식사"):

                            addrow[_head[0][11]] = Ox(tb_SAMData.DefaultView[i][14].ToString());

                            break;

                        // Flat item 12 reads column 15. This case is the only caller of its
                        // converter in the switch.
                        case ("장기요양등급 및 신청"):

                            addrow[_head[0][12]] = Get장기요양등급및신청(tb_SAMData.DefaultView[i][15].ToString());

                            break;

                        // Flat item 13 reads column 16, again through a converter that no other
                        // case uses.
                        case ("장기요양등급 및 이용서비스 a.등급"):

                            addrow[_head[0][13]] = Get장기요양등급및이용서비스등급(tb_SAMData.DefaultView[i][16].ToString());

                            break;

                        // Flat item 14 reads column 17. It opens the eight numbered service items
                        // (1) to (8), which are items 14 to 21 and read columns 17 to 24, each
                        // through Ox.
                        case ("b.이용 서비스 (1)주·야간보호"):

                            addrow[_head[0][14]] = Ox(tb_SAMData.DefaultView[i][17].ToString());

                            break;

                        // Flat item 15 reads column 18 through Ox.
                        case ("(2)방문요양"):

                            addrow[_head[0][15]] = Ox(tb_SAMData.DefaultView[i][18].ToString());

                            break;

                        // Flat item 16 reads column 19 through Ox.
                        case ("(3)방문간호"):

                            addrow[_head[0][16]] = Ox(tb_SAMData.DefaultView[i][19].ToString());

                            break;

                        // Flat item 17 reads column 20 through Ox.
                        case ("(4)방문목욕"):

                            addrow[_head[0][17]] = Ox(tb_SAMData.DefaultView[i][20].ToString());

                            break;

                        // Flat item 18 reads column 21 through Ox.
                        case ("(5)단기보호"):

                            addrow[_head[0][18]] = Ox(tb_SAMData.DefaultView[i][21].ToString());

                            break;
                        // Flat item 19 reads column 22. The label has to match the head text
                        // exactly, including its spaces, or the column stays DBNull.
                        case ("(6)복지용구 구입 및 대여"):

                            addrow[_head[0][19]] = Ox(tb_SAMData.DefaultView[i][22].ToString());

                            break;
                        // Flat item 20 reads column 23 through Ox.
                        case ("(7)시설입소"):

                            addrow[_head[0][20]] = Ox(tb_SAMData.DefaultView[i][23].ToString());

                            break;
                        // Flat item 21 reads column 24, the last of the eight numbered service
                        // items.
                        case ("(8)기타"):

                            addrow[_head[0][21]] = Ox(tb_SAMData.DefaultView[i][24].ToString());

                            break;
                        // Flat item 22 reads column 25 through Ox.
                        case ("장기요양서비스 이용 의향"):

                            addrow[_head[0][22]] = Ox(tb_SAMData.DefaultView[i][25].ToString());

                            break;

                        // Flat item 23 reads column 26. It opens the seven 사회환경 items a to g,
                        // which are items 23 to 29 and read columns 26 to 32, all through Ox.
                        case ("사회환경 선별조사 a.응답거부"):

                            addrow[_head[0][23]] = Ox(tb_SAMData.DefaultView[i][26].ToString());

                            break;

                        // Flat item 24 reads column 27. The comma inside the label is plain text,
                        // and Columns.Add accepts it as part of the name.
                        case ("b.식사준비,간병 등"):

                            addrow[_head[0][24]] = Ox(tb_SAMData.DefaultView[i][27].ToString());

                            break;

                        // Flat item 25 reads column 28. The periods in the label are part of the
                        // column name and have no special meaning here.
                        case ("c.전기.수도 등"):

                            addrow[_head[0][25]] = Ox(tb_SAMData.DefaultView[i][28].ToString());

                            break;

                        // Flat item 26 reads column 29 through Ox.
                        case ("d.거주지"):

                            addrow[_head[0][26]] = Ox(tb_SAMData.DefaultView[i][29].ToString());

                            break;

                        // Flat item 27 reads column 30 through Ox.
                        case ("e.병원비, 주거비 등"):

                            addrow[_head[0][27]] = Ox(tb_SAMData.DefaultView[i][30].ToString());

                            break;

                        // Flat item 28 reads column 31 through Ox.
                        case ("f.교통수단"):

                            addrow[_head[0][28]] = Ox(tb_SAMData.DefaultView[i][31].ToString());

                            break;

                        // Flat item 29 reads column 32, the last item of group 0, so group 1
                        // begins with the next case.
                        case ("g.긴급도움"):

                            addrow[_head[0][29]] = Ox(tb_SAMData.DefaultView[i][32].ToString());

                            break;

                        // First item of the second group: item 30 in the flattened order, so it
                        // reads column 30 + 3 = 33.
                        case ("혼수"):

                            // 혼수 goes through Ox, but its neighbour 섬망 goes through GetDelirium,
                            // so the two items of group 1 do not share a converter.
                            addrow[_head[1][0]] = Ox(tb_SAMData.DefaultView[i][33].ToString());

                            break;

                        // Flat item 31 reads column 34 through GetDelirium, which no other case
                        // calls.
                        case ("섬망"):

                            addrow[_head[1][1]] = GetDelirium(tb_SAMData.DefaultView[i][34].ToString());

                            break;

                        // Flat item 32 reads column 35. It is the first item of group 2 and the
                        // only caller of GetShortMemory.
                        case ("단기기억력"):

                            addrow[_head[2][0]] = GetShortMemory(tb_SAMData.DefaultView[i][35].ToString());

                            break;

                        // Flat item 33 reads column 36 through DecisionMaking, which is called
                        // only here.
                        case ("인식기술"):

                            addrow[_head[2][1]] = DecisionMaking(tb_SAMData.DefaultView[i][36].ToString());

                            break;

                        // Flat item 34 reads column 37 through GetUnderAbility, which is called
                        // only here.
                        case ("이해시키는 능력"):

                            addrow[_head[2][2]] = GetUnderAbility(tb_SAMData.DefaultView[i][37].ToString());

                            break;

                        // Flat item 35 reads column 38 through Ox, between two runs of items that
                        // use other converters.
                        case ("의사표현"):

                            addrow[_head[2][3]] = Ox(tb_SAMData.DefaultView[i][38].ToString());

                            break;

                        // Flat item 36 reads column 39. It is the first of fourteen consecutive
                        // items, 36 to 49, that call Behavior, and the run ends with 배회.
                        case ("망상"):

                            addrow[_head[2][4]] = Behavior(tb_SAMData.DefaultView[i][39].ToString());

                            break;

                        // Flat item 37 reads column 40 through Behavior.
                        case ("환각"):

                            addrow[_head[2][5]] = Behavior(tb_SAMData.DefaultView[i][40].ToString());

                            break;

                        // Flat item 38 reads column 41. The slash in the label is part of the
                        // column name.
                        case ("초조/공격성"):

                            addrow[_head[2][6]] = Behavior(tb_SAMData.DefaultView[i][41].ToString());

                            break;

                        // Flat item 39 reads column 42 through Behavior.
                        case ("우울/낙담"):

                            addrow[_head[2][7]] = Behavior(tb_SAMData.DefaultView[i][42].ToString());

                            break;

                        // Flat item 40 reads column 43 through Behavior.
                        case ("불안"):

                            addrow[_head[2][8]] = Behavior(tb_SAMData.DefaultView[i][43].ToString());

                            break;

                        // Flat item 41 reads column 44 through Behavior.
                        case ("들뜬 기분/다행감"):

                            addrow[_head[2][9]] = Behavior(tb_SAMData.DefaultView[i][44].ToString());

                            break;

                        // Flat item 42 reads column 45 through Behavior.
                        case ("무감동/무관심"):

                            addrow[_head[2][10]] = Behavior(tb_SAMData.DefaultView[i][45].ToString());

                            break;

                        // Flat item 43 reads column 46 through Behavior.
                        case ("탈억제"):

                            addrow[_head[2][11]] = Behavior(tb_SAMData.DefaultView[i][46].ToString());

                            break;

                        // Flat item 44 reads column 47 through Behavior.
                        case ("과민/불안정"):

                            addrow[_head[2][12]] = Behavior(tb_SAMData.DefaultView[i][47].ToString());

                            break;

                        // Flat item 45 reads column 48 through Behavior.
                        case ("이상운동/반복적행동"):

                            addrow[_head[2][13]] = Behavior(tb_SAMData.DefaultView[i][48].ToString());

                            break;

                        // Flat item 46 reads column 49 through Behavior.
                        case ("수면/야간행동"):

                            addrow[_head[2][14]] = Behavior(tb_SAMData.DefaultView[i][49].ToString());

                            break;

                        // Flat item 47 reads column 50 through Behavior.
                        case ("식욕/식습관의변화"):

                            addrow[_head[2][15]] = Behavior(tb_SAMData.DefaultView[i][50].ToString());

                            break;

                        // Flat item 48 reads column 51 through Behavior.
                        case ("케어의저항"):

                            addrow[_head[2][16]] = Behavior(tb_SAMData.DefaultView[i][51].ToString());

                            break;

                        // Flat item 49 reads column 52, the last item that calls Behavior.
                        case ("배회"):

                            addrow[_head[2][17]] = Behavior(tb_SAMData.DefaultView[i][52].ToString());

                            break;

                        // Flat item 50 reads column 53. The three tests each take three adjacent
                        // columns in the same order: a flag through Ox, a raw score, and then a
                        // date in the check-then-format pattern.
                        case ("K-MMSE 실시여부"):

                            addrow[_head[2][18]] = Ox(tb_SAMData.DefaultView[i][53].ToString());

                            break;

                        // Flat item 51 reads column 54. The score is copied as raw text, so a
                        // DBNull source becomes an empty string here and not DBNull.
                        case ("K-MMSE 점수"):

                            addrow[_head[2][19]] = tb_SAMData.DefaultView[i][54].ToString();

                            break;

                        // Flat item 52 reads column 55, the date that closes the first test's
                        // three-column block.
                        case ("K-MMSE 검사일"):

                            if (IsFilled(tb_SAMData.DefaultView[i][55].ToString()))
                            {
                                string[] value = GetCheckDate(tb_SAMData.DefaultView[i][55].ToString());
                                addrow[_head[2][20]] = value[0] + "년 " + value[1] + "월 " + value[2] + "일";
                            }

                            break;

                        // Flat item 53 reads column 56 through Ox. It opens the second
                        // three-column test block.
                        case ("CDR 실시여부"):

                            addrow[_head[2][21]] = Ox(tb_SAMData.DefaultView[i][56].ToString());

                            break;

                        // Flat item 54 reads column 57, copied raw.
                        case ("CDR 점수"):

                            addrow[_head[2][22]] = tb_SAMData.DefaultView[i][57].ToString();

                            break;

                        // Flat item 55 reads column 58. Its date is formatted only when IsFilled
                        // accepts the text.
                        case ("CDR 검사일"):

                            if (IsFilled(tb_SAMData.DefaultView[i][58].ToString()))
                            {
                                string[] value = GetCheckDate(tb_SAMData.DefaultView[i][58].ToString());
                                addrow[_head[2][23]] = value[0] + "년 " + value[1] + "월 " + value[2] + "일";
                            }

                            break;

                        // Flat item 56 reads column 59 through Ox. It opens the third test block.
                        case ("GDS 실시여부"):

                            addrow[_head[2][24]] = Ox(tb_SAMData.DefaultView[i][59].ToString());

                            break;

                        // Flat item 57 reads column 60, copied raw.
                        case ("GDS 점수"):

                            addrow[_head[2][25]] = tb_SAMData.DefaultView[i][60].ToString();

                            break;

                        // Flat item 58 reads column 61, the last item of group 2.
                        case ("GDS 검사일"):

                            if (IsFilled(tb_SAMData.DefaultView[i][61].ToString()))
                            {
                                string[] value = GetCheckDate(tb_SAMData.DefaultView[i][61].ToString());
                                addrow[_head[2][26]] = value[0] + "년 " + value[1] + "월 " + value[2] + "일";
                            }

                            break;

                        // Flat item 59 reads column 62. It opens group 3 and the run of ten items,
                        // 59 to 68 in columns 62 to 71, that call BodFunction.
                        case ("옷벗고 입기"):

                            addrow[_head[3][0]] = BodFunction(tb_SAMData.DefaultView[i][62].ToString());

                            break;

                        // Flat item 60 reads column 63 through BodFunction.
                        case ("세수하기"):

                            addrow[_head[3][1]] = BodFunction(tb_SAMData.DefaultView[i][63].ToString());

                            break;

                        // Flat item 61 reads column 64 through BodFunction.
                        case ("양치질하기"):

                            addrow[_head[3][2]] = BodFunction(tb_SAMData.DefaultView[i][64].ToString());

                            break;

                        // Flat item 62 reads column 65 through BodFunction.
                        case ("목욕하기"):

                            addrow[_head[3][3]] = BodFunction(tb_SAMData.DefaultView[i][65].ToString());

                            break;

                        // Flat item 63 reads column 66 through BodFunction. The label differs from
                        // 식사 and d.식사 elsewhere, so the column names stay distinct.
                        case ("식사하기"):

                            addrow[_head[3][4]] = BodFunction(tb_SAMData.DefaultView[i][66].ToString());

                            break;

                        // Flat item 64 reads column 67. This label is not the same text as 체위변경 in
                        // group 9, so both can be columns at once.
                        case ("체위변경하기"):

                            addrow[_head[3][5]] = BodFunction(tb_SAMData.DefaultView[i][67].ToString());

                            break;

                        // Flat item 65 reads column 68 through BodFunction.
                        case ("일어나앉기"):

                            addrow[_head[3][6]] = BodFunction(tb_SAMData.DefaultView[i][68].ToString());

                            break;

                        // Flat item 66 reads column 69 through BodFunction.
                        case ("옮겨앉기"):

                            addrow[_head[3][7]] = BodFunction(tb_SAMData.DefaultView[i][69].ToString());

                            break;

                        // Flat item 67 reads column 70 through BodFunction.
                        case ("방밖으로 나오기"):

                            addrow[_head[3][8]] = BodFunction(tb_SAMData.DefaultView[i][70].ToString());

                            break;

                        // Flat item 68 reads column 71, the last item that calls BodFunction.
                        case ("화장실 사용하기"):

                            addrow[_head[3][9]] = BodFunction(tb_SAMData.DefaultView[i][71].ToString());

                            break;

                        // Flat item 69 reads column 72. It goes through Ox instead of BodFunction
                        // and is the last item of group 3.
                        case ("와상상태"):

                            addrow[_head[3][10]] = Ox(tb_SAMData.DefaultView[i][72].ToString());

                            break;

                        // Flat item 70 reads column 73. It opens group 4, and GetExcrete is shared
                        // only with the next item, which reads column 74.
                        case ("대변조절"):

                            addrow[_head[4][0]] = GetExcrete(tb_SAMData.DefaultView[i][73].ToString());

                            break;

                        // Flat item 71 reads column 74 through GetExcrete.
                        case ("소변조절"):

                            addrow[_head[4][1]] = GetExcrete(tb_SAMData.DefaultView[i][74].ToString());

                            break;

                        // Flat item 72 reads column 75. It starts a run of Ox items that continues
                        // to column 81.
                        case ("배뇨계획"):

                            addrow[_head[4][2]] = Ox(tb_SAMData.DefaultView[i][75].ToString());

                            break;

                        // Flat item 73 reads column 76 through Ox.
                        case ("방광훈련"):

                            addrow[_head[4][3]] = Ox(tb_SAMData.DefaultView[i][76].ToString());

                            break;

                        // Flat item 74 reads column 77 through Ox.
                        case ("규칙적 도뇨"):

                            addrow[_head[4][4]] = Ox(tb_SAMData.DefaultView[i][77].ToString());

                            break;

                        // Flat item 75 reads column 78. The parentheses in the label are plain
                        // text in the column name.
                        case ("외부(콘돔형) 카테터"):

                            addrow[_head[4][5]] = Ox(tb_SAMData.DefaultView[i][78].ToString());

                            break;

                        // Flat item 76 reads column 79 through Ox.
                        case ("패드,팬티형 기저귀"):

                            addrow[_head[4][6]] = Ox(tb_SAMData.DefaultView[i][79].ToString());

                            break;

                        // Flat item 77 reads column 80 through Ox.
                        case ("인공루"):

                            addrow[_head[4][7]] = Ox(tb_SAMData.DefaultView[i][80].ToString());

                            break;

                        // Flat item 78 reads column 81 through Ox. Its date is the next item.
                        case ("유치도뇨관 삽입"):

                            addrow[_head[4][8]] = Ox(tb_SAMData.DefaultView[i][81].ToString());

                            break;

                        // Flat item 79 reads column 82. Group 4 has only this one formatted date.
                        case ("유치도뇨관 삽입일자"):

                            if (IsFilled(tb_SAMData.DefaultView[i][82].ToString()))
                            {
                                string[] value = GetCheckDate(tb_SAMData.DefaultView[i][82].ToString());
                                addrow[_head[4][9]] = value[0] + "년 " + value[1] + "월 " + value[2] + "일";
                            }

                            break;

                        // Flat item 80 reads column 83 through Ox.
                        case ("E 해당사항없음"):

                            addrow[_head[4][10]] = Ox(tb_SAMData.DefaultView[i][83].ToString());

                            break;

                        // Flat item 81 reads column 84, the last item of group 4.
                        case ("배뇨일지 작성 여부"):

                            addrow[_head[4][11]] = Ox(tb_SAMData.DefaultView[i][84].ToString());

                            break;

                        // Flat item 82 reads column 85. It opens group 5 and goes through Ox.
                        case ("당뇨"):

                            addrow[_head[5][0]] = Ox(tb_SAMData.DefaultView[i][85].ToString());

                            break;

                        // Flat item 83 reads column 86 through Ox.
                        case ("당뇨검사실시여부"):

                            addrow[_head[5][1]] = Ox(tb_SAMData.DefaultView[i][86].ToString());

                            break;

                        // Flat item 84 reads column 87. The measured value is copied raw, so a
                        // DBNull source becomes an empty string.
                        case ("공복시 혈당"):

                            addrow[_head[5][2]] = tb_SAMData.DefaultView[i][87].ToString();

                            break;

                        // Flat item 85 reads column 88, also copied raw.
                        case ("식후2시간 혈당"):

                            addrow[_head[5][3]] = tb_SAMData.DefaultView[i][88].ToString();

                            break;

                        // Flat item 86 reads column 89 through Ox. The result and its date follow
                        // in columns 90 and 91.
                        case ("HbA1c실시 여부"):

                            addrow[_head[5][4]] = Ox(tb_SAMData.DefaultView[i][89].ToString());

                            break;

                        // Flat item 87 reads column 90, copied raw.
                        case ("HbA1c실시 결과"):

                            addrow[_head[5][5]] = tb_SAMData.DefaultView[i][90].ToString();

                            break;

                        // Flat item 88 reads column 91 with the check-then-format date pattern.
                        case ("HbA1c 검사일"):

                            if (IsFilled(tb_SAMData.DefaultView[i][91].ToString()))
                            {
                                string[] value = GetCheckDate(tb_SAMData.DefaultView[i][91].ToString());
                                addrow[_head[5][6]] = value[0] + "년 " + value[1] + "월 " + value[2] + "일";
                            }

                            break;

                        // Flat item 89 reads column 92. From here to the end of group 5, items 89
                        // to 115 in columns 92 to 118 all go through Ox.
                        case ("고혈압"):

                            addrow[_head[5][7]] = Ox(tb_SAMData.DefaultView[i][92].ToString());

                            break;

                        // Flat item 90 reads column 93 through Ox.
                        case ("요로감염"):

                            addrow[_head[5][8]] = Ox(tb_SAMData.DefaultView[i][93].ToString());

                            break;

                        // Flat item 91 reads column 94 through Ox.
                        case ("말초혈관질환"):

                            addrow[_head[5][9]] = Ox(tb_SAMData.DefaultView[i][94].ToString());

                            break;

                        // Flat item 92 reads column 95 through Ox.
                        case ("하지마비"):

                            addrow[_head[5][10]] = Ox(tb_SAMData.DefaultView[i][95].ToString());

                            break;

                        // Flat item 93 reads column 96 through Ox.
                        case ("사지마비"):

                            addrow[_head[5][11]] = Ox(tb_SAMData.DefaultView[i][96].ToString());

                            break;

                        // Flat item 94 reads column 97 through Ox.
                        case ("편마비"):

                            addrow[_head[5][12]] = Ox(tb_SAMData.DefaultView[i][97].ToString());

                            break;

                        // Flat item 95 reads column 98 through Ox.
                        case ("뇌성마비"):

                            addrow[_head[5][13]] = Ox(tb_SAMData.DefaultView[i][98].ToString());

                            break;

                        // Flat item 96 reads column 99 through Ox.
                        case ("뇌혈관질환"):

                            addrow[_head[5][14]] = Ox(tb_SAMData.DefaultView[i][99].ToString());

                            break;

                        // Flat item 97 reads column 100, the first source index with three digits.
                        case ("파킨슨병"):

                            addrow[_head[5][15]] = Ox(tb_SAMData.DefaultView[i][100].ToString());

                            break;

                        // Flat item 98 reads column 101 through Ox.
                        case ("척수손상"):

                            addrow[_head[5][16]] = Ox(tb_SAMData.DefaultView[i][101].ToString());

                            break;

                        // Flat item 99 reads column 102. The slash in the label is part of the
                        // column name.
                        case ("중증근무력증/기타 근신경장애"):

                            addrow[_head[5][17]] = Ox(tb_SAMData.DefaultView[i][102].ToString());

                            break;

                        // Flat item 100 reads column 103 through Ox.
                        case ("근육의 원발성장애"):

                            addrow[_head[5][18]] = Ox(tb_SAMData.DefaultView[i][103].ToString());

                            break;

                        // Flat item 101 reads column 104 through Ox.
                        case ("다발경화증"):

                            addrow[_head[5][19]] = Ox(tb_SAMData.DefaultView[i][104].ToString());

                            break;

                        // Flat item 102 reads column 105 through Ox.
                        case ("헌팅톤병"):

                            addrow[_head[5][20]] = Ox(tb_SAMData.DefaultView[i][105].ToString());

                            break;

                        // Flat item 103 reads column 106 through Ox.
                        case ("유전성 운동실조"):

                            addrow[_head[5][21]] = Ox(tb_SAMData.DefaultView[i][106].ToString());

                            break;

                        // Flat item 104 reads column 107 through Ox.
                        case ("척수성 근위축/증후군"):

                            addrow[_head[5][22]] = Ox(tb_SAMData.DefaultView[i][107].ToString());

                            break;

                        // Flat item 105 reads column 108 through Ox.
                        case ("전신위축"):

                            addrow[_head[5][23]] = Ox(tb_SAMData.DefaultView[i][108].ToString());

                            break;

                        // Flat item 106 reads column 109 through Ox.
                        case ("안근마비"):

                            addrow[_head[5][24]] = Ox(tb_SAMData.DefaultView[i][109].ToString());

                            break;

                        // Flat item 107 reads column 110 through Ox.
                        case ("비정형바이러스감염"):

                            addrow[_head[5][25]] = Ox(tb_SAMData.DefaultView[i][110].ToString());

                            break;

                        // Flat item 108 reads column 111 through Ox.
                        case ("아급성 괴사성 뇌병증"):

                            addrow[_head[5][26]] = Ox(tb_SAMData.DefaultView[i][111].ToString());

                            break;

                        // Flat item 109 reads column 112 through Ox.
                        case ("후천성면역결핍증"):

                            addrow[_head[5][27]] = Ox(tb_SAMData.DefaultView[i][112].ToString());

                            break;

                        // Flat item 110 reads column 113 through Ox.
                        case ("치매"):

                            addrow[_head[5][28]] = Ox(tb_SAMData.DefaultView[i][113].ToString());

                            break;

                        // Flat item 111 reads column 114 through Ox.
                        case ("고지혈증"):

                            addrow[_head[5][29]] = Ox(tb_SAMData.DefaultView[i][114].ToString());

                            break;

                        // Flat item 112 reads column 115 through Ox.
                        case ("심부전"):

                            addrow[_head[5][30]] = Ox(tb_SAMData.DefaultView[i][115].ToString());

                            break;

                        // Flat item 113 reads column 116 through Ox.
                        case ("만성폐색성폐질환"):

                            addrow[_head[5][31]] = Ox(tb_SAMData.DefaultView[i][116].ToString());

                            break;

                        // Flat item 114 reads column 117 through Ox.
                        case ("천식"):

                            addrow[_head[5][32]] = Ox(tb_SAMData.DefaultView[i][117].ToString());

                            break;

                        // Flat item 115 reads column 118, the last item of group 5.
                        case ("F-1 해당사항없음"):

                            addrow[_head[5][33]] = Ox(tb_SAMData.DefaultView[i][118].ToString());

                            break;

                        // Flat item 116 reads column 119. Every item of group 6, columns 119 to
                        // 126, goes through Ox.
                        case ("콰시오르코르"):

                            addrow[_head[6][0]] = Ox(tb_SAMData.DefaultView[i][119].ToString());

                            break;

                        // Flat item 117 reads column 120 through Ox.
                        case ("영양성 소모증"):

                            addrow[_head[6][1]] = Ox(tb_SAMData.DefaultView[i][120].ToString());

                            break;

                        // Flat item 118 reads column 121 through Ox.
                        case ("소모성 콰시오르코르"):

                            addrow[_head[6][2]] = Ox(tb_SAMData.DefaultView[i][121].ToString());

                            break;

                        // Flat item 119 reads column 122. This label differs by one character from
                        // the one at column 125, which keeps the two column names distinct.
                        // Editing either text means editing the array entry and this case
                        // together.
                        case ("상세불병의 중증 단백질-에너지 영양실조"):

                            addrow[_head[6][3]] = Ox(tb_SAMData.DefaultView[i][122].ToString());

                            break;

                        // Flat item 120 reads column 123 through Ox.
                        case ("중증도/경도의 단백질-에너지 영양실조"):

                            addrow[_head[6][4]] = Ox(tb_SAMData.DefaultView[i][123].ToString());

                            break;

                        // Flat item 121 reads column 124 through Ox.
                        case ("단백질-에너지 영양실조로 인한 발육지연"):

                            addrow[_head[6][5]] = Ox(tb_SAMData.DefaultView[i][124].ToString());

                            break;

                        // Flat item 122 reads column 125 through Ox.
                        case ("상세불명의 단백질-에너지 영양실조"):

                            addrow[_head[6][6]] = Ox(tb_SAMData.DefaultView[i][125].ToString());

                            break;

                        // Flat item 123 reads column 126, the last item of group 6.
                        case ("F-2 해당사항없음"):

                            addrow[_head[6][7]] = Ox(tb_SAMData.DefaultView[i][126].ToString());

                            break;

                        // Flat item 124 reads column 127. It opens group 7 and goes through Ox.
                        case ("열"):

                            addrow[_head[7][0]] = Ox(tb_SAMData.DefaultView[i][127].ToString());

                            break;

                        // Flat item 125 reads column 128, copied as raw text with no unit added.
                        case ("체온"):

                            addrow[_head[7][1]] = tb_SAMData.DefaultView[i][128].ToString();

                            break;

                        // Flat item 126 reads column 129 through Ox.
                        case ("검사와 처치"):

                            addrow[_head[7][2]] = Ox(tb_SAMData.DefaultView[i][129].ToString());

                            break;

                        // Flat item 127 reads column 130 through Ox.
                        case ("탈수"):

                            addrow[_head[7][3]] = Ox(tb_SAMData.DefaultView[i][130].ToString());

                            break;

                        // Flat item 128 reads column 131 through Ox.
                        case ("구토"):

                            addrow[_head[7][4]] = Ox(tb_SAMData.DefaultView[i][131].ToString());

                            break;

                        // Flat item 129 reads column 132 through Ox.
                        case ("체내출혈"):

                            addrow[_head[7][5]] = Ox(tb_SAMData.DefaultView[i][132].ToString());

                            break;

                        // Flat item 130 reads column 133 through Ox.
                        case ("수술 3개월이내 루 관리"):

                            addrow[_head[7][6]] = Ox(tb_SAMData.DefaultView[i][133].ToString());

                            break;

                        // Flat item 131 reads column 134. The middle dot in the label must match
                        // the head text exactly.
                        case ("출혈·감염 등의 문제로 인한 루 관리"):

                            addrow[_head[7][7]] = Ox(tb_SAMData.DefaultView[i][134].ToString());

                            break;

                        // Flat item 132 reads column 135 through Ox.
                        case ("G 해당사항없음"):

                            addrow[_head[7][8]] = Ox(tb_SAMData.DefaultView[i][135].ToString());

                            break;

                        // Flat item 133 reads column 136 through GetAche, which no other case
                        // calls.
                        case ("통증 발생 빈도"):

                            addrow[_head[7][9]] = GetAche(tb_SAMData.DefaultView[i][136].ToString());

                            break;

                        // Flat item 134 reads column 137. The three grade items in columns 137 to
                        // 139 are all copied raw.
                        case ("시각 통증 등급"):

                            addrow[_head[7][10]] = tb_SAMData.DefaultView[i][137].ToString();

                            break;

                        // Flat item 135 reads column 138, copied raw.
                        case ("숫자 통증 등급"):

                            addrow[_head[7][11]] = tb_SAMData.DefaultView[i][138].ToString();

                            break;

                        // Flat item 136 reads column 139, copied raw.
                        case ("얼굴 통증 등급"):

                            addrow[_head[7][12]] = tb_SAMData.DefaultView[i][139].ToString();

                            break;

                        // Flat item 137 reads column 140 through Ox.
                        case ("암성통증 치료"):

                            addrow[_head[7][13]] = Ox(tb_SAMData.DefaultView[i][140].ToString());

                            break;

                        // Flat item 138 reads column 141. GetYesNoUnknown serves this item and the
                        // items at columns 142, 148 and 166.
                        case ("30일 이내 낙상"):

                            addrow[_head[7][14]] = GetYesNoUnknown(tb_SAMData.DefaultView[i][141].ToString());

                            break;

                        // Flat item 139 reads column 142 through GetYesNoUnknown. The tilde in the
                        // label is plain text.
                        case ("31~180일 사이에 낙상"):

                            addrow[_head[7][15]] = GetYesNoUnknown(tb_SAMData.DefaultView[i][142].ToString());

                            break;

                        // Flat item 140 reads column 143, the last item of group 7.
                        case ("말기질환"):

                            addrow[_head[7][16]] = Ox(tb_SAMData.DefaultView[i][143].ToString());

                            break;

                        // Flat item 141 reads column 144. It opens group 8 and goes through Ox.
                        case ("삼키기"):

                            addrow[_head[8][0]] = Ox(tb_SAMData.DefaultView[i][144].ToString());

                            break;

                        // Flat item 142 reads column 145 through Ox. The value it flags follows in
                        // column 146.
                        case ("체중 측정여부"):

                            addrow[_head[8][1]] = Ox(tb_SAMData.DefaultView[i][145].ToString());

                            break;

                        // Flat item 143 reads column 146, with the unit appended as text.
                        case ("체중"):

                            // The unit is appended unconditionally, so an empty or DBNull source
                            // produces the cell text "Kg" on its own.
                            addrow[_head[8][2]] = tb_SAMData.DefaultView[i][146].ToString() + "Kg";

                            break;

                        // Flat item 144 reads column 147 with the check-then-format date pattern.
                        case ("체중 측정일"):

                            if (IsFilled(tb_SAMData.DefaultView[i][147].ToString()))
                            {
                                string[] value = GetCheckDate(tb_SAMData.DefaultView[i][147].ToString());
                                addrow[_head[8][3]] = value[0] + "년 " + value[1] + "월 " + value[2] + "일";
                            }

                            break;

                        // Flat item 145 reads column 148 through GetYesNoUnknown.
                        case ("체중 감소"):

                            addrow[_head[8][4]] = GetYesNoUnknown(tb_SAMData.DefaultView[i][148].ToString());

                            break;

                        // Flat item 146 reads column 149 through Ox. The value it flags follows in
                        // column 150.
                        case ("키(신장) 측정여부"):

                            addrow[_head[8][5]] = Ox(tb_SAMData.DefaultView[i][149].ToString());

                            break;

                        // Flat item 147 reads column 150.
                        case ("키"):

                            // As with the weight, an empty or DBNull source produces the cell text
                            // "cm" on its own.
                            addrow[_head[8][6]] = tb_SAMData.DefaultView[i][150].ToString() + "cm";

                            break;

                        // Flat item 148 reads column 151, the second formatted date of group 8.
                        case ("키 측정일"):

                            if (IsFilled(tb_SAMData.DefaultView[i][151].ToString()))
                            {
                                string[] value = GetCheckDate(tb_SAMData.DefaultView[i][151].ToString());
                                addrow[_head[8][7]] = value[0] + "년 " + value[1] + "월 " + value[2] + "일";
                            }

                            break;

                        // Flat item 149 reads column 152 through Ox.
                        case ("정맥영양"):

                            addrow[_head[8][8]] = Ox(tb_SAMData.DefaultView[i][152].ToString());

                            break;

                        // Flat item 150 reads column 153 through Ox.
                        case ("경관영양"):

                            addrow[_head[8][9]] = Ox(tb_SAMData.DefaultView[i][153].ToString());

                            break;

                        // Flat item 151 reads column 154 through Calory, which no other case
                        // calls.
                        case ("칼로리"):

                            addrow[_head[8][10]] = Calory(tb_SAMData.DefaultView[i][154].ToString());

                            break;

                        // Flat item 152 reads column 155 through Fluid. It is the last item of
                        // group 8 and the only caller of Fluid.
                        case ("수분량"):

                            addrow[_head[8][11]] = Fluid(tb_SAMData.DefaultView[i][155].ToString());

                            break;

                        // Ulcer counts for each stage are copied raw, with no converter.
                        case ("압박성 궤양 1단계"):

                            // Flat item 153 reads column 156. The eight stage counts run through
                            // column 163 as raw text, so a DBNull count becomes an empty string.
                            addrow[_head[9][0]] = tb_SAMData.DefaultView[i][156].ToString();

                            break;

                        // Flat item 154 reads column 157.
                        case ("압박성 궤양 2단계"):

                            addrow[_head[9][1]] = tb_SAMData.DefaultView[i][157].ToString();

                            break;

                        // Flat item 155 reads column 158.
                        case ("압박성 궤양 3단계"):

                            addrow[_head[9][2]] = tb_SAMData.DefaultView[i][158].ToString();

                            break;

                        // Flat item 156 reads column 159.
                        case ("압박성 궤양 4단계"):

                            addrow[_head[9][3]] = tb_SAMData.DefaultView[i][159].ToString();

                            break;

                        // Flat item 157 reads column 160. This label's four stages, like the block
                        // above, are copied raw.
                        case ("울/허혈성 궤양 1단계"):

                            addrow[_head[9][4]] = tb_SAMData.DefaultView[i][160].ToString();

                            break;

                        // Flat item 158 reads column 161.
                        case ("울/허혈성 궤양 2단계"):

                            addrow[_head[9][5]] = tb_SAMData.DefaultView[i][161].ToString();

                            break;

                        // Flat item 159 reads column 162.
                        case ("울/허혈성 궤양 3단계"):

                            addrow[_head[9][6]] = tb_SAMData.DefaultView[i][162].ToString();

                            break;

                        // Flat item 160 reads column 163, the last raw stage count.
                        case ("울/허혈성 궤양 4단계"):

                            addrow[_head[9][7]] = tb_SAMData.DefaultView[i][163].ToString();

                            break;

                        // Flat item 161 reads column 164 through Ox. Its date is the next item.
                        case ("새로운 욕창 발생여부"):

                            addrow[_head[9][8]] = Ox(tb_SAMData.DefaultView[i][164].ToString());

                            break;

                        // Flat item 162 reads column 165, the only formatted date in group 9.
                        case ("새로운 욕창 발생일"):

                            if (IsFilled(tb_SAMData.DefaultView[i][165].ToString()))
                            {
                                string[] value = GetCheckDate(tb_SAMData.DefaultView[i][165].ToString());
                                addrow[_head[9][9]] = value[0] + "년 " + value[1] + "월 " + value[2] + "일";
                            }

                            break;

                        // Flat item 163 reads column 166 through GetYesNoUnknown.
                        case ("욕창(압박성 궤양) 과거력"):

                            addrow[_head[9][10]] = GetYesNoUnknown(tb_SAMData.DefaultView[i][166].ToString());

                            break;

                        // Flat item 164 reads column 167. Columns 167 to 182 all go through Ox.
                        case ("2도이상의 화상"):

                            addrow[_head[9][11]] = Ox(tb_SAMData.DefaultView[i][167].ToString());

                            break;

                        // Flat item 165 reads column 168 through Ox.
                        case ("개방성 피부병변"):

                            addrow[_head[9][12]] = Ox(tb_SAMData.DefaultView[i][168].ToString());

                            break;

                        // Flat item 166 reads column 169. This label is not the same text as
                        // 수술창상치료 at column 181.
                        case ("수술 창상"):

                            addrow[_head[9][13]] = Ox(tb_SAMData.DefaultView[i][169].ToString());
                            
                            break;

                        // Flat item 167 reads column 170 through Ox.
                        case ("발의 감염"):

                            addrow[_head[9][14]] = Ox(tb_SAMData.DefaultView[i][170].ToString());

                            break;

                        // Flat item 168 reads column 171 through Ox.
                        case ("I-1 해당사항없음"):

                            addrow[_head[9][15]] = Ox(tb_SAMData.DefaultView[i][171].ToString());

                            break;

                        // Flat item 169 reads column 172 through Ox.
                        case ("압력을 줄여주는 도구 사용"):

                            addrow[_head[9][16]] = Ox(tb_SAMData.DefaultView[i][172].ToString());

                            break;

                        // Flat item 170 reads column 173. It must stay distinct from 체위변경하기 in
                        // group 3, which reads column 67.
                        case ("체위변경"):

                            addrow[_head[9][17]] = Ox(tb_SAMData.DefaultView[i][173].ToString());

                            break;

                        // Flat item 171 reads column 174 through Ox.
                        case ("피부문제해결위한 영양공급"):

                            addrow[_head[9][18]] = Ox(tb_SAMData.DefaultView[i][174].ToString());

                            break;

                        // Flat item 172 reads column 175 through Ox.
                        case ("피부궤양 드레싱"):

                            addrow[_head[9][19]] = Ox(tb_SAMData.DefaultView[i][175].ToString());

                            break;

                        // Flat item 173 reads column 176 through Ox.
                        case ("드레싱 부위-발"):

                            addrow[_head[9][20]] = Ox(tb_SAMData.DefaultView[i][176].ToString());

                            break;

                        // Flat item 174 reads column 177 through Ox.
                        case ("드레싱 부위-발이외"):

                            addrow[_head[9][21]] = Ox(tb_SAMData.DefaultView[i][177].ToString());

                            break;

                        // Flat item 175 reads column 178 through Ox.
                        case ("피부궤양 이외의 드레싱"):

                            addrow[_head[9][22]] = Ox(tb_SAMData.DefaultView[i][178].ToString());

                            break;

                        // Flat item 176 reads column 179. Only the trailing 2 keeps this name
                        // apart from the label at column 176, and Columns.Add needs that
                        // difference.
                        case ("드레싱 부위-발2"):

                            addrow[_head[9][23]] = Ox(tb_SAMData.DefaultView[i][179].ToString());

                            break;

                        // Flat item 177 reads column 180. It is kept apart from the label at
                        // column 177 in the same way.
                        case ("드레싱 부위-발이외2"):

                            addrow[_head[9][24]] = Ox(tb_SAMData.DefaultView[i][180].ToString());

                            break;

                        // Flat item 178 reads column 181 through Ox.
                        case ("수술창상치료"):

                            addrow[_head[9][25]] = Ox(tb_SAMData.DefaultView[i][181].ToString());

                            break;

                        // Flat item 179 reads column 182, the last item of group 9.
                        case ("I-2 해당사항없음"):

                            addrow[_head[9][26]] = Ox(tb_SAMData.DefaultView[i][182].ToString());

                            break;

                        // Flat item 180 reads column 183. It opens group 10 and is the only caller
                        // of GetInject.
                        case ("인슐린 주사제 투여 일수"):

                            addrow[_head[10][0]] = GetInject(tb_SAMData.DefaultView[i][183].ToString());

                            break;

                        // Flat item 181 reads column 184 through Ox.
                        case ("행동심리증상에 대한 약물 치료 여부"):

                            addrow[_head[10][1]] = Ox(tb_SAMData.DefaultView[i][184].ToString());

                            break;

                        // Flat item 182 reads column 185 through Ox.
                        case ("치매관련 약제 투여 여부"):

                            addrow[_head[10][2]] = Ox(tb_SAMData.DefaultView[i][185].ToString());

                            break;

                        // Flat item 183 reads column 186. It is copied raw and is the last item of
                        // group 10.
                        case ("복용한 의약품 수"):

                            addrow[_head[10][3]] = tb_SAMData.DefaultView[i][186].ToString();

                            break;

                        // Flat item 184 reads column 187. It opens group 11 and goes through Ox.
                        case ("정맥주사에 의한 투약"):

                            addrow[_head[11][0]] = Ox(tb_SAMData.DefaultView[i][187].ToString());

                            break;

                        // Flat item 185 reads column 188 through Ox.
                        case ("배뇨관련 루 관리"):

                            addrow[_head[11][1]] = Ox(tb_SAMData.DefaultView[i][188].ToString());

                            break;

                        // Flat item 186 reads column 189 through Ox.
                        case ("배변관련 루 관리"):

                            addrow[_head[11][2]] = Ox(tb_SAMData.DefaultView[i][189].ToString());

                            break;

                        // Flat item 187 reads column 190 through Ox.
                        case ("영양관련 루 관리"):

                            addrow[_head[11][3]] = Ox(tb_SAMData.DefaultView[i][190].ToString());

                            break;

                        // Flat item 188 reads column 191 through Ox. The two raw values after it
                        // are columns 192 and 193.
                        case ("산소요법"):

                            addrow[_head[11][4]] = Ox(tb_SAMData.DefaultView[i][191].ToString());

                            break;

                        // Flat item 189 reads column 192, copied raw.
                        case ("산소포화도"):

                            addrow[_head[11][5]] = tb_SAMData.DefaultView[i][192].ToString();

                            break;

                        // Flat item 190 reads column 193, copied raw.
                        case ("산소투여일수"):

                            addrow[_head[11][6]] = tb_SAMData.DefaultView[i][193].ToString();

                            break;

                        // Flat item 191 reads column 194 through Ox.
                        case ("하기도 증기흡입치료"):

                            addrow[_head[11][7]] = Ox(tb_SAMData.DefaultView[i][194].ToString());

                            break;

                        // Flat item 192 reads column 195 through Ox.
                        case ("흡입"):

                            addrow[_head[11][8]] = Ox(tb_SAMData.DefaultView[i][195].ToString());

                            break;

                        // Flat item 193 reads column 196 through Ox.
                        case ("기관절개관 관리"):

                            addrow[_head[11][9]] = Ox(tb_SAMData.DefaultView[i][196].ToString());

                            break;

                        // Flat item 194 reads column 197 through Ox.
                        case ("수혈"):

                            addrow[_head[11][10]] = Ox(tb_SAMData.DefaultView[i][197].ToString());

                            break;

                        // Flat item 195 reads column 198. It is followed by its two variants,
                        // which read columns 199 and 200.
                        case ("인공호흡기"):

                            addrow[_head[11][11]] = Ox(tb_SAMData.DefaultView[i][198].ToString());

                            break;

                        // Flat item 196 reads column 199 through Ox.
                        case ("인공호흡기-개인용"):

                            addrow[_head[11][12]] = Ox(tb_SAMData.DefaultView[i][199].ToString());

                            break;

                        // Flat item 197 reads column 200 through Ox.
                        case ("인공호흡기-병원용"):

                            addrow[_head[11][13]] = Ox(tb_SAMData.DefaultView[i][200].ToString());

                            break;

                        // Flat item 198 reads column 201 through Ox.
                        case ("중심정맥영양"):

                            addrow[_head[11][14]] = Ox(tb_SAMData.DefaultView[i][201].ToString());

                            break;

                        // Flat item 199 reads column 202. This label has a space inside its last
                        // words, and the E, G and F labels do not. The switch compares exact text,
                        // so the head entry must keep the same spacing.
                        case ("K 해당사항 없음"):

                            addrow[_head[11][15]] = Ox(tb_SAMData.DefaultView[i][202].ToString());

                            break;

                        // Flat item 200 reads column 203. It is copied raw and is the last item of
                        // group 11.
                        case ("전무재활치료 실시일수"):

                            addrow[_head[11][16]] = tb_SAMData.DefaultView[i][203].ToString();

                            break;

                        // Flat item 201 reads column 204, copied raw.
                        case ("의사"):

                            addrow[_head[12][0]] = tb_SAMData.DefaultView[i][204].ToString();

                            break;

                        // The last case of the switch, copied raw like the item before it.
                        case ("간호사"):

                            addrow[_head[12][1]] = tb_SAMData.DefaultView[i][205].ToString();

                            // A column name that matched no label leaves the switch without a
                            // write, so that cell stays DBNull.
                            break;
                    }
                }

                // The row is added only after every column has been visited. Cells whose case
                // wrote nothing remain DBNull.
                dt.Rows.Add(addrow);
            }

            // The caller receives dt, while tb_SAMData's DefaultView still carries the year filter
            // and the sort.
            return dt;
        }

        #endregion
    }
}
