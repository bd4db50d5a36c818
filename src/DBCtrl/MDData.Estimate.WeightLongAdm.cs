using System;
using System.Collections.Generic;
using System.Data;

namespace DradaRel.DBCtrl
{
    public partial class MDData
    {
        /// <summary>
        /// Compares each patient's current-month record with the previous month's and appends to
        /// the caller's lists, which are never cleared here. Always returns an empty string.
        /// </summary>
        public string GetProprietyEstimate_WeightReduce(string _curYear, string _curMonth, ref List<string> _list비만환자, ref List<string> _list말기환자, ref List<string> _listWeightReduce, ref List<string> _listWeightPat)
        {
            string szMessage = "";
            string szYear = "";
            // "0###" pads the year to four digits and "0#" pads the month to two, matching the
            // fixed-width text in column 211.
            string szCurYear = Convert.ToInt32(_curYear).ToString("0###");
            string szMonth = Convert.ToInt32(_curMonth).ToString("0#");
            string szPreYear = "";
            string szPreMonth = (Convert.ToInt32(_curMonth) - 1).ToString("0#");

            // For January, month minus one gives "00", so it wraps to "12" and the year drops by
            // one.
            if (szPreMonth == "00")
            {
                szPreYear = (Convert.ToInt32(_curYear) - 1).ToString("0###");
                szPreMonth = "12";
            }
            else
            {
                szPreYear = Convert.ToInt32(_curYear).ToString("0###");
            }

            List<string> list수진자ID = new List<string>();
            List<string> list수진자성명 = new List<string>();
            List<string> list심결번호 = new List<string>();
            List<int> list체중측정여부 = new List<int>();
            List<decimal> list건강보험체중 = new List<decimal>();
            bool bObese = false;
            bool bTerminal = false;

            #region "데이터뷰 새로 생성"

            DataView tempView = tb_SAMData.DefaultView;
            // The DataColumn expression Substring is 1-based, so (10, 6) reads the same year-month
            // digits as the 0-based Substring(9, 4) and Substring(13, 2) below. The bounds are
            // fixed-width digit strings, so text order matches date order. When the current month
            // is 01, the range starts at month 12 of the previous year. The filter stays on the
            // table's shared DefaultView after the method returns.
            tempView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) >= " + "'" + szPreYear + szPreMonth + "'" + " and Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) <= " + "'" + szCurYear + szMonth + "'";
            // A current-month row only matches entries already collected, so previous-month rows
            // must be read first. Column 211, which holds the year-month, leads the sort for that
            // reason.
            this.tb_SAMData.DefaultView.Sort = this.fieldDB.listInfoField_SAM[211][1] + " ASC, " +
                this.fieldDB.listInfoField_SAM[1][1] + " ASC, " +
                this.fieldDB.listInfoField_SAM[2][1] + " ASC, " +
                this.fieldDB.listInfoField_SAM[4][1] + " DESC";
            #endregion

            if (tb_SAMData.DefaultView.Count > 0)
            {
                // Used_Check is read by view position i, so it has to be fetched after the filter
                // and sort above. A value of 1 skips the row entirely.
                int[] Used_Check = this.GetNoUsedData(tb_SAMData, 1);
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    DataRow row = tb_SAMData.DefaultView[i].Row;
                    object[] objArr = row.ItemArray;

                    szYear = objArr[211].ToString().Substring(9, 4);

                    // Only the month digits are compared. This is enough because the filter keeps
                    // just two consecutive months. Any row whose month differs from the previous
                    // month is treated as current.
                    if (Used_Check[i] == 1)
                    {
                        continue;
                    }
                    else if (objArr[211].ToString().Substring(13, 2) == szPreMonth)  // 전월.
                    {
                        list수진자ID.Add(objArr[1].ToString());
                        list수진자성명.Add(objArr[2].ToString());
                        list심결번호.Add(objArr[3].ToString());
                        list체중측정여부.Add(Convert.ToInt32(objArr[145]));
                        list건강보험체중.Add(Convert.ToDecimal(objArr[146]));
                    }
                    else // 금월.
                    {
                        // Current-month rows are matched to earlier entries by name (column 2) and
                        // column 3, not by ID. The break sits inside the check on column 5, so an
                        // entry that matches but fails that check lets the search go on to later
                        // entries.
                        for (int j = 0; j < list수진자성명.Count; j++)
                        {
                            if (objArr[2].ToString() == list수진자성명[j] && objArr[3].ToString() == list심결번호[j])
                            {
                                if (
                                    (m_이전환자평가표적용경우전달비교에서제외할것인지 && objArr[5].ToString() == "2") ||
                                    (!m_이전환자평가표적용경우전달비교에서제외할것인지 && objArr[5].ToString() != "1")
                                    )
                                {
                                    // Both months need column 145 equal to 1. Otherwise the match
                                    // still ends the search with nothing recorded.
                                    if (objArr[145].ToString() == "1" && list체중측정여부[j] == 1)
                                    {
                                        bObese = false;
                                        bTerminal = false;

                                        #region "비만환자 : "
                                        // The two zero checks guard the division below. The ratio
                                        // is column 146 over the square of column 150 (cm) in metres.
                                        // For example, 80 and 170 give about 27.68, which is 25 or
                                        // more, so the patient is listed as obese. Only this month's
                                        // values are used.
                                        if (objArr[149].ToString() == "1" &&
                                            Convert.ToDecimal(objArr[150].ToString()) != 0 &&
                                            Convert.ToDecimal(objArr[146].ToString()) != 0)
                                        {
                                            decimal bmi = Convert.ToDecimal(objArr[146].ToString()) / (Convert.ToDecimal(objArr[150].ToString()) * Convert.ToDecimal(objArr[150].ToString())) * 10000;
                                            if (bmi >= 25)
                                            {
                                                _list비만환자.Add(objArr[1].ToString().Trim());
                                                bObese = true;
                                            }
                                        }
                                        #endregion

                                        #region "말기환자 : "
                                        // Obese and terminal are tested independently, so one
                                        // patient can be added to both lists.
                                        if (objArr[143].ToString() == "1")
                                        {
                                            _list말기환자.Add(objArr[1].ToString().Trim());
                                            bTerminal = true;
                                        }
                                        #endregion

                                        // Only patients in neither list are counted in
                                        // _listWeightPat and compared for loss.
                                        if (bObese == false && bTerminal == false)
                                        {
                                            _listWeightPat.Add(objArr[1].ToString().Trim());

                                            decimal preWeight = list건강보험체중[j];
                                            decimal curWeight = Convert.ToDecimal(objArr[146]);
                                            // The test is inclusive and measured against last
                                            // month's weight. A change from 60 to 57 loses 3,
                                            // which equals 60 × 0.05, so it is flagged. A change
                                            // from 60 to 57.1 is not. A gain gives a negative
                                            // difference and is never flagged.
                                            if (preWeight - curWeight >= preWeight * 0.05M)
                                            {
                                                _listWeightReduce.Add(objArr[1].ToString().Trim());
                                            }
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }
                } // end i
            }

            return szMessage;
        }

        /// <summary>
        /// Puts each current-month patient in at most one of three medical-need lists, checked from
        /// highest to lowest. Patients in none go to _listLongAdmPat and are tested for a long
        /// stay. Lists are appended to, never cleared. Always returns an empty string.
        /// </summary>
        public string GetProprietyEstimate_LongAdm(string _curYear, string _curMonth, ref List<string> _list의료최고도, ref List<string> _list의료고도, ref List<string> _list의료중도, ref List<string> _listLongAdm, ref List<string> _listLongAdmPat)
        {
            string szMessage = "";
            string szYear = "";
            string szCurYear = Convert.ToInt32(_curYear).ToString("0###");
            string szWMonth_Comp = Convert.ToInt32(_curMonth).ToString("0#");
            int adlScore = 0;
            string szTier = "";

            DataView tempView = tb_SAMData.DefaultView;
            tempView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = " + "'" + szCurYear + szWMonth_Comp + "'";
            this.tb_SAMData.DefaultView.Sort = this.fieldDB.listInfoField_SAM[211][1] + " ASC, " +
                this.fieldDB.listInfoField_SAM[1][1] + " ASC, " +
                this.fieldDB.listInfoField_SAM[2][1] + " ASC, " +
                this.fieldDB.listInfoField_SAM[4][1] + " DESC";

            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] Used_Check = this.GetNoUsedData(tb_SAMData, 1);
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    DataRow row = tb_SAMData.DefaultView[i].Row;
                    object[] objArr = row.ItemArray;

                    szYear = objArr[211].ToString().Substring(9, 4);

                    if (Used_Check[i] == 1)
                    {
                        continue;
                    }
                    else
                    {
                        #region "12일 최종 개정 공문 : 의료최고도 : ADL = 11점, 의료고도 : ADL = 18점, 의료중도 : ADL = 11~17"

                        // adlScore sums columns 66, 67, 69 and 71. Each adds its value plus one, and a
                        // code of 8 adds 5. For example 0, 2, 3 and 8 give 1 + 3 + 4 + 5 = 13.
                        // szTier names the tier already assigned. Each lower tier and the long-stay
                        // check run only while it is empty, so a patient lands in at most one tier
                        // list.
                        adlScore = 0;
                        szTier = "";

                        #region "초기화면"
                        //================================================================================
                        // 초기 의료최고도
                        #region "의료최고도"
                        if (objArr[66].ToString() == "8") { adlScore += 5; } else { adlScore += Convert.ToInt32(objArr[66].ToString()) + 1; } //CDC
                        if (objArr[67].ToString() == "8") { adlScore += 5; } else { adlScore += Convert.ToInt32(objArr[67].ToString()) + 1; } //CTC
                        if (objArr[69].ToString() == "8") { adlScore += 5; } else { adlScore += Convert.ToInt32(objArr[69].ToString()) + 1; } //FTH
                        if (objArr[71].ToString() == "8") { adlScore += 5; } else { adlScore += Convert.ToInt32(objArr[71].ToString()) + 1; } //SC

                        if (adlScore >= 11 && (objArr[33].ToString() == "1" ||
                                           objArr[201].ToString() == "1" ||
                                           objArr[198].ToString() == "1"))
                        {
                            _list의료최고도.Add(objArr[1].ToString().Trim());
                            szTier = "의료최고도";
                        }
                        #endregion

                        //================================================================================
                        // 초기 의료고도
                        #region "의료고도"
                        if (szTier == "")
                        {
                            // iCnt counts the criteria met, and one is enough. Most score rules
                            // here need adlScore of 18 or more, but column 96 needs only 11 and the
                            // respiratory rule only 9.
                            int iCnt = 0;

                            if (Convert.ToInt32(objArr[98].ToString()) == 1 && adlScore >= 18) { iCnt++; }
                            if (Convert.ToInt32(objArr[101].ToString()) == 1 && adlScore >= 18 &&
                                        (Convert.ToInt32(objArr[95].ToString()) == 1 ||
                                        Convert.ToInt32(objArr[96].ToString()) == 1 ||
                                        Convert.ToInt32(objArr[97].ToString()) == 1)) { iCnt++; }
                            if (Convert.ToInt32(objArr[96].ToString()) == 1 && adlScore >= 11) { iCnt++; }
                            if (Convert.ToInt32(objArr[97].ToString()) == 1 && adlScore >= 18) { iCnt++; }
                            if (Convert.ToInt32(objArr[100].ToString()) == 1 && adlScore >= 18) { iCnt++; }

                            if ((Convert.ToInt32(objArr[102].ToString()) == 1 ||
                                Convert.ToInt32(objArr[103].ToString()) == 1 ||
                                Convert.ToInt32(objArr[105].ToString()) == 1 ||
                                Convert.ToInt32(objArr[106].ToString()) == 1 ||
                                Convert.ToInt32(objArr[107].ToString()) == 1 ||
                                Convert.ToInt32(objArr[108].ToString()) == 1 ||
                                Convert.ToInt32(objArr[109].ToString()) == 1 ||
                                Convert.ToInt32(objArr[110].ToString()) == 1 ||
                                Convert.ToInt32(objArr[111].ToString()) == 1)
                                && adlScore >= 18) { iCnt++; }
                            if (Convert.ToInt32(objArr[112].ToString()) == 1 && adlScore >= 18) { iCnt++; }
                            if (Convert.ToInt32(objArr[104].ToString()) == 1 && adlScore >= 18) { iCnt++; }
                            if ((Convert.ToInt32(objArr[172].ToString()) + //1     단순배뇨관삽입술
                                Convert.ToInt32(objArr[173].ToString()) + //2     도뇨관삽입술(근수성 신경인성 질환으로 도뇨가 필요한자)
                                Convert.ToInt32(objArr[174].ToString()) + //3     도뇨관삽입술(그외 질환에 의한 소변으로 도뇨가 필요한 자)
                                Convert.ToInt32(objArr[175].ToString())) >= 2 &&  // 항목수 기준//4     지속적도뇨 + 방광세척
                                (Convert.ToInt32(objArr[158].ToString()) >= 1 || // 이뇨제 투여중인 자 - 경구
                                Convert.ToInt32(objArr[159].ToString()) >= 1 || // 이뇨제 투여중인 자 - 외용
                                Convert.ToInt32(objArr[162].ToString()) >= 1 || // 폐쇄성폐질환 치료제 투여중인 자 - 경구
                                Convert.ToInt32(objArr[163].ToString()) >= 1   // 폐쇄성폐질환 치료제 투여중인 자 - 외용
                                )) { iCnt++; }

                            // 기본선택이 '아니오'임.
                            if (objArr[148].ToString().Trim() == "") { objArr[148] = "2"; }
                            // objArr is the copy that ItemArray returns, so the "2" written into
                            // column 148 above is only a default for this evaluation and leaves
                            // the DataRow unchanged. Without it, Convert.ToInt32 would throw on a
                            // blank cell.
                            if (Convert.ToInt32(objArr[127].ToString()) == 1 &&//1     동의능력 결여
                                Convert.ToInt32(objArr[129].ToString()) == 1 &&//3     가능한 성인후견인이 필요하나 전혀 없는 자
                                (Convert.ToInt32(objArr[130].ToString()) == 1 ||//4     성인후견인이 보호종결 되었음에도 계속 3자 또는 보호기관 전화를 고집하며 입원을 지속하는 자
                                Convert.ToInt32(objArr[131].ToString()) == 1 ||//7     부적절한 경제적인 금전관리 부족(80세 이상 - 무연금)
                               Convert.ToInt32(objArr[148].ToString()) == 1)//7 //8     무의탁(80세 이상 - 무신고 또는 무종교)
                               ) { iCnt++; }

                            if (Convert.ToInt32(objArr[167].ToString()) == 1) { iCnt++; }//9     정신과 또는 신경과적 전문적 치료가 필요하나 가능한 성인후견인이 필요하나 전혀 없는 자

                            if (Convert.ToInt32(objArr[136]) == 2 &&// - '아니오' 이면 
                                (Convert.ToInt32(objArr[137]) >= 7 || //4     점수를 만족 인지기능 평점-경력수준  // 범위 기준
                                Convert.ToInt32(objArr[138]) >= 7 || //2     점수를 만족 인지기능 평점-의사소통 // 범위 기준
                                Convert.ToInt32(objArr[139]) >= 4)) //3     점수를 만족 인지기능 평점-행동양상 // 범위 기준
                            {
                                iCnt++;
                            }

                            // Blank cells in columns 154 and 155 become "0" in the local copy
                            // only, because Convert.ToInt32 throws on an empty string. The row
                            // itself keeps its blank values.
                            if (objArr[154].ToString().Trim() == "") { objArr[154] = "0"; }
                            if (objArr[155].ToString().Trim() == "") { objArr[155] = "0"; }

                            // Level 3 or more in column 154 counts alone. Level 2 also needs
                            // column 155 of 2 or more, so 2 with 1 does not count.
                            if (Convert.ToInt32(objArr[153]) == 1 &&//1     2-3단계
                                (Convert.ToInt32(objArr[154]) >= 3 || // 3수준 // 대상 
                                (Convert.ToInt32(objArr[154]) == 2 && // 2수준 // 대상
                                Convert.ToInt32(objArr[155]) >= 2 // 범위 // 기준 예) 인지기능을 2로 선택함. 그리고 행위선택을 1로 선택해야 해당됨.
                                ))) { iCnt++; }

                            if (Convert.ToInt32(objArr[196].ToString()) == 1) { iCnt++; }//2     호흡부전/폐부전/폐고혈압(폐동맥성압저 20mmHg초)

                            if (Convert.ToInt32(objArr[85]) == 1 &&//2     질병진단 기준 - 점수를 만족 - 중증호흡부전(산직접압(SaO2) 또는 동맥혈산소분압(PaO2)이 정상치에서 각 4% 및 3%이하의 감소)
                                Convert.ToInt32(objArr[170]) == 1 &&//3    검사소견 기준 - 점수를 만족 - 동맥혈가스검사의 동맥혈 SaO2 (%)/PaO2 (mmHg)는 위의 과거 병력에서 진단(상세기준)
                                Convert.ToInt32(objArr[178]) == 1 && //9   질병 특이적 기준 - 예 - 만성 호흡부전이 있는 자
                                Convert.ToInt32(objArr[179]) == 1 &&//10   질병 특이적 기준 - 예 - 평가원 고시 기준을 충족하고, 보건복지부가 인정하는 경우
                               adlScore >= 9) { iCnt++; }

                            if (Convert.ToInt32(objArr[191].ToString()) == 1) { iCnt++; }//13  -질병 특이적 기준 -예- 외과(격리병상)

                            // With adlScore of 10 or less, columns 198 and 201 place the patient here.
                            // This covers patients the highest tier passed over only because their
                            // score was under 11.
                            if ((Convert.ToInt32(objArr[198]) == 1 ||//1     뇌병변/뇌수막의 1.2.3.4군 해당자
                                Convert.ToInt32(objArr[201]) == 1) &&//2     뇌병변/뇌수막의 5.6.7.8군 해당자
                                adlScore <= 10) { iCnt++; }

                            if (iCnt >= 1)
                            {
                                _list의료고도.Add(objArr[1].ToString().Trim());
                                szTier = "의료고도";
                            }
                        }
                        #endregion

                        //================================================================================
                        // 초기 의료중도
                        #region "의료중도"
                        if (szTier == "")
                        {
                            // Every score rule in this tier is bounded to adlScore 11 to 17.
                            int iCnt = 0;

                            if (Convert.ToInt32(objArr[98].ToString()) == 1 &&
                                adlScore >= 11 && adlScore <= 17) { iCnt++; }
                            if (Convert.ToInt32(objArr[101].ToString()) == 1 &&
                                        adlScore >= 11 && adlScore <= 17 &&
                                        (Convert.ToInt32(objArr[95].ToString()) == 1 ||
                                        Convert.ToInt32(objArr[96].ToString()) == 1 ||
                                        Convert.ToInt32(objArr[97].ToString()) == 1)) { iCnt++; }

                            if (Convert.ToInt32(objArr[97].ToString()) == 1 &&
                                adlScore >= 11 && adlScore <= 17) { iCnt++; }
                            if (Convert.ToInt32(objArr[100].ToString()) == 1 &&
                                adlScore >= 11 && adlScore <= 17) { iCnt++; }
                            if ((Convert.ToInt32(objArr[102].ToString()) == 1 ||
                                Convert.ToInt32(objArr[103].ToString()) == 1 ||
                                Convert.ToInt32(objArr[105].ToString()) == 1 ||
                                Convert.ToInt32(objArr[106].ToString()) == 1 ||
                                Convert.ToInt32(objArr[107].ToString()) == 1 ||
                                Convert.ToInt32(objArr[108].ToString()) == 1 ||
                                Convert.ToInt32(objArr[109].ToString()) == 1 ||
                                Convert.ToInt32(objArr[110].ToString()) == 1 ||
                                Convert.ToInt32(objArr[111].ToString()) == 1)
                                && (adlScore >= 11 && adlScore <= 17)) { iCnt++; }

                            if (Convert.ToInt32(objArr[112].ToString()) == 1 &&
                                adlScore >= 11 && adlScore <= 17) { iCnt++; }
                            if (Convert.ToInt32(objArr[104]) == 1 &&
                                adlScore >= 11 && adlScore <= 17) { iCnt++; }

                            // Columns 172 to 175 are summed as in the higher tier, but the drug
                            // test reads columns 157 and 161 for at least 1, not columns 158,
                            // 159, 162 and 163.
                            if ((Convert.ToInt32(objArr[172].ToString()) + //1     단순배뇨관삽입술
                                Convert.ToInt32(objArr[173].ToString()) + //2     도뇨관삽입술(근수성 신경인성 질환으로 도뇨가 필요한자)
                                Convert.ToInt32(objArr[174].ToString()) + //3     도뇨관삽입술(그외 질환에 의한 소변으로 도뇨가 필요한 자)
                                Convert.ToInt32(objArr[175].ToString())) >= 2 &&  // 항목수 기준//4     지속적도뇨 + 방광세척
                                (Convert.ToInt32(objArr[157].ToString()) >= 1 || // 이뇨제 투여중인 자 - 경구
                                Convert.ToInt32(objArr[161].ToString()) >= 1   // 이뇨제 투여중인 자 - 외용
                                )) { iCnt++; }

                            if (Convert.ToInt32(objArr[85]) == 1 &&//질병진단 기준 - 점수를 만족
                                Convert.ToInt32(objArr[86]) == 1 && //검사소견 기준 - 점수를 만족
                                Convert.ToInt32(objArr[183]) == 2) { iCnt++; } //질병 특이적 기준 - 예 - 만성 호흡부전이 있는 자

                            // Same columns as in the higher tier, with lower thresholds: 4, 4 and
                            // 3 instead of 7, 7 and 4.
                            if (Convert.ToInt32(objArr[136]) == 2 &&// - '아니오' 이면 
                                (Convert.ToInt32(objArr[137]) >= 4 ||
                                Convert.ToInt32(objArr[138]) >= 4 ||
                                Convert.ToInt32(objArr[139]) >= 3))
                            {
                                iCnt++;
                            }

                            if (Convert.ToInt32(objArr[187].ToString()) == 1) { iCnt++; }//ㆍ 환자상태에 따른 확인방식 - 입원시 진단서상의 혈압의 수준이 신체평가내 병리소견 항목 중 혈압 적색 2 단계에 해당되었을 경우

                            if (Convert.ToInt32(objArr[194].ToString()) == 1) { iCnt++; }//호흡부전/폐부전/폐고혈압(폐동맥성압저 20mmHg초)

                            if (
                                (Convert.ToInt32(objArr[169].ToString()) == 1 && //1     신체평가 상지관절 기능 : 관절가동 범위
                                Convert.ToInt32(objArr[181].ToString()) == 1)//11  -질병 특이적 기준 - 예 - 마비 또는 근력저하 또는 관절가동범위 제한이 모두 혹은 그 중에 하나에 의해 스스로 식사하기 어려운 자로서 위관영양이 필요한 경우
                                ||
                                (Convert.ToInt32(objArr[168].ToString()) == 1 && //1     신체평가 하지 관절 기능 : 관절가동 범위
                                Convert.ToInt32(objArr[178].ToString()) != 0)) { iCnt++; } //9   질병 특이적 기준 - 예 - 만성 호흡부전이 있는 자

                            if ((Convert.ToInt32(objArr[133]) == 1 || Convert.ToInt32(objArr[134]) == 1) &&//2     질병진단 기준 - 식도손상(KSGE 분류 GradeD이상의 역류성 식도염환자)
                                (Convert.ToInt32(objArr[188]) == 1 || Convert.ToInt32(objArr[189]) == 1 || Convert.ToInt32(objArr[190]) == 1)) { iCnt++; } //9  질병 특이적 기준 -예- 위암, 간암, 신장암의 수술 환자로

                            if ((Convert.ToInt32(objArr[75]) == 1 || //질병진단기준 - 연하곤란 정도 1, 3, 4, 5 중 1
                                Convert.ToInt32(objArr[76]) == 1 || //질병진단기준 - 연하곤란 정도 2, 3, 4중 1
                                Convert.ToInt32(objArr[77]) == 1) && //질병진단기준 - 영양섭취방법 평가 항목(연하문제로 인해 경구식(영양보충을 포함한 경구식 또는 죽 포함), 위영양, 정맥영양 중 한 가지 이상을 혼용하는 자)
                                Convert.ToInt32(objArr[84]) == 1) { iCnt++; } //질병 특이적 기준 - 예 - 9항 연하곤란 환자

                            if (Convert.ToInt32(objArr[113]) == 1 && //질병 특이적 기준 -예-  암성통증
                                Convert.ToInt32(objArr[184]) == 1 &&
                                (Convert.ToInt32(objArr[39]) >= 2 || //37.암성통증 관련
                                Convert.ToInt32(objArr[40]) >= 2 || //38.구토 관련
                                Convert.ToInt32(objArr[41]) >= 2 || //39.임파부종 관련
                                Convert.ToInt32(objArr[46]) >= 2 || //44.체액 및 전해질 균형 유지 : 부종 관련
                                Convert.ToInt32(objArr[51]) >= 2 || //49.관절운동/근력강화 훈련 : 관절운동/근력강화 훈련 관련 
                                Convert.ToInt32(objArr[52]) >= 2)) { iCnt++; } //50.장기간 누워있을때의 욕창예방:  관련

                            if (iCnt >= 1)
                            {
                                _list의료중도.Add(objArr[1].ToString().Trim());
                                szTier = "의료중도";
                            }
                        }
                        #endregion

                        #endregion

                        #endregion

                        // 장기입원자 : 동일한 상병으로 최근 181일(6개월) 이상 입원한 경우
                        // 또는 동일상병으로 입원하지 않았으나 장기입원사유발생서에 의료적 원인으로 장기입원이 불가피하다고 판단된 경우에 해당됨
                        #region "장기입원자"
                        if (szTier == "")
                        {
                            // Every patient without a tier is listed here before the stay length
                            // is tested.
                            _listLongAdmPat.Add(objArr[1].ToString().Trim());
                            string[] DateNow = this.GetCheckDate(objArr[3].ToString());
                            DateTime dt1 = Convert.ToDateTime(DateNow[0] + "-" + DateNow[1] + "-" + DateNow[2]);
                            string[] DateNow2 = this.GetCheckDate(objArr[4].ToString());
                            DateTime dt2 = Convert.ToDateTime(DateNow2[0] + "-" + DateNow2[1] + "-" + DateNow2[2]);
                            // Stay length is column 4's date minus column 3's, in whole days. From
                            // the first of January to the first of July in a non-leap year is 31 +
                            // 28 + 31 + 30 + 31 + 30 = 181 days, which counts. Column 208 equal to
                            // 1 counts whatever the length. A later column 3 date gives a negative
                            // span that never reaches 181.
                            TimeSpan stayLength = dt2 - dt1;
                            if (stayLength.Days >= 181 || Convert.ToInt32(objArr[208].ToString()) == 1)
                            {
                                _listLongAdm.Add(objArr[1].ToString().Trim());
                            }
                        }
                        #endregion

                    }
                } // end i
            }

            return szMessage;
        }
    }
}
