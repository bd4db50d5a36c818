/*
 * Sorts monthly assessment rows from tb_SAMData into lists of patient IDs for several review
 * measures, and builds a detail table for one of them. Each method sets the shared
 * tb_SAMData.DefaultView to the requested year-month and a fixed sort order, then skips rows that
 * GetNoUsedData flags. It reads each remaining row's fields by fixed position in its ItemArray,
 * with field 1 as the listed ID. The first method puts each row into at most one of three medical
 * tiers, tried in priority order, and places rows in no tier by fields 209 and 210. The others
 * split rows by urinary fields 74–77, by field 81 with field 5 as the exclusion, and describe each
 * field-81 row in a labelled DataTable. Every call overwrites the view's RowFilter and Sort and
 * leaves them set; results leave through appended ref lists, not the returned string.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace DradaRel.DBCtrl
{
    public partial class MDData
    {
        #region 비급여 관련 처리 모듈

        /// <summary>
        /// Each usable row adds its trimmed field-1 ID to at most one tier list. Each tier is tried
        /// only while str_의료구분 is still empty, so the order highest, high, middle, general decides
        /// ties. The lists are only appended to, never cleared, so a caller passing the same lists
        /// for two months gets both months' IDs.
        /// </summary>
        public string GetProprietyEstimate_ComRet(string _curYear, string _curMonth,
                                                    ref List<string> _list의료최고도, ref List<string> _list의료고도, ref List<string> _list의료중도,
                                                    ref List<string> _listComRet, ref List<string> _listComRetPat, ref List<string> _listReAdm)
        {
            string strMsg = "";

            // Builds a six-character year-month key, e.g. "2024" and "3" give "2024" + "03" =
            // "202403"; "0###" pads a short year such as "24" to "0024", and non-numeric input
            // makes Convert.ToInt32 throw FormatException.
            string str_평가년원 = Convert.ToInt32(_curYear).ToString("0###") + Convert.ToInt32(_curMonth).ToString("0#");

            int iCntADL = 0;
            string str_의료구분 = "";

            // Keeps only rows whose field-211 column holds the key in the six characters starting
            // at position 10; the real column name comes from fieldDB.listInfoField_SAM, as it
            // does for the sort keys (211, 1, 2 ascending, then 4 descending).
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + str_평가년원 + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC, " + fieldDB.listInfoField_SAM[2][1] + " ASC, " + fieldDB.listInfoField_SAM[4][1] + " DESC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                // The flags are read by the row's position in the view (iSetNonUse[idx]), so they
                // must line up with the filter and sort set just above; a flag of 1 drops that
                // row.
                int[] iSetNonUse = GetNoUsedData(tb_SAMData, 1);

                for (int idx = 0; idx < tb_SAMData.DefaultView.Count; idx++)
                {
                    DataRow rowView = tb_SAMData.DefaultView[idx].Row;
                    object[] objParam = rowView.ItemArray;
                    str_평가년원 = objParam[211].ToString().Substring(9, 4);

                    if (iSetNonUse[idx] == 1) continue;

                    // Score and tier are reset for every row so nothing carries over from the
                    // previous patient.
                    iCntADL = 0;
                    str_의료구분 = "";

                    //////////// 의료최고도 우선분류

                    #region 의료최고도
                    if (objParam[66].ToString() == "8") iCntADL += 5; else iCntADL += Convert.ToInt32(objParam[66].ToString()) + 1; // 식사
                    // With the line above, the four ADL items each add code + 1 for codes 0–4 and
                    // a flat 5 for code "8", so valid codes give a score from 4 to 20; e.g. codes
                    // 2, 3, 8, 0 give 3 + 4 + 5 + 1 = 13, and a blank or non-numeric code throws.
                    if (objParam[67].ToString() == "8") iCntADL += 5; else iCntADL += Convert.ToInt32(objParam[67].ToString()) + 1; // 목욕
                    if (objParam[69].ToString() == "8") iCntADL += 5; else iCntADL += Convert.ToInt32(objParam[69].ToString()) + 1; // 변기사용
                    if (objParam[71].ToString() == "8") iCntADL += 5; else iCntADL += Convert.ToInt32(objParam[71].ToString()) + 1; // 배설조절

                    // Highest tier needs a score of at least 11 plus any of fields 33, 201 or 198
                    // equal to the exact text "1".
                    if (iCntADL >= 11 && (objParam[33].ToString() == "1" || objParam[201].ToString() == "1" || objParam[198].ToString() == "1"))
                    {
                        _list의료최고도.Add(objParam[1].ToString().Trim());
                        str_의료구분 = "의료최고도";
                    }
                    #endregion

                    #region 의료고도
                    // High tier: each of the 17 flags below is 0 or 1 and they are summed, so any
                    // single flag is enough and the order they are set in does not matter.
                    if (str_의료구분 == "")
                    {
                        int iIdxUsed1 = 0;
                        int iIdxUsed2 = 0;
                        int iIdxUsed3 = 0;
                        int iIdxUsed4 = 0;
                        int iIdxUsed5 = 0;
                        int iIdxUsed6 = 0;
                        int iIdxUsed7 = 0;
                        int iIdxUsed8 = 0;
                        int iIdxUsed9 = 0;
                        int iIdxUsed10 = 0;
                        int iIdxUsed11 = 0;
                        int iIdxUsed12 = 0;
                        int iIdxUsed13 = 0;
                        int iIdxUsed14 = 0;
                        int iIdxUsed15 = 0;
                        int iIdxUsed16 = 0;
                        int iIdxUsed17 = 0;

                        // 1-1. 우선순위 평가 - 욕창 4단계와 욕창 3단계
                        if (Convert.ToInt32(objParam[98].ToString()) == 1 && iCntADL >= 18) iIdxUsed1 = 1;
                        // Needs field 101 set, a score of 18 or more, and at least one of fields
                        // 95, 96 or 97.
                        if (Convert.ToInt32(objParam[101].ToString()) == 1 && iCntADL >= 18 && (Convert.ToInt32(objParam[95].ToString()) == 1 || Convert.ToInt32(objParam[96].ToString()) == 1 || Convert.ToInt32(objParam[97].ToString()) == 1)) iIdxUsed2 = 1;

                        // 1-2. 우선순위 평가 - 비자발성 체중감소
                        if (Convert.ToInt32(objParam[96].ToString()) == 1 && iCntADL >= 11) iIdxUsed3 = 1;
                        // Fields 97 and 100 need a score of 18 or more, while field 96 on the line
                        // above needs only 11.
                        if (Convert.ToInt32(objParam[97].ToString()) == 1 && iCntADL >= 18) iIdxUsed4 = 1;
                        if (Convert.ToInt32(objParam[100].ToString()) == 1 && iCntADL >= 18) iIdxUsed5 = 1;

                        // 1-3. 우선순위 평가 - 실금 (요실금/변실금)
                        if ((Convert.ToInt32(objParam[102].ToString()) == 1 || Convert.ToInt32(objParam[103].ToString()) == 1 || Convert.ToInt32(objParam[105].ToString()) == 1 || Convert.ToInt32(objParam[106].ToString()) == 1 || Convert.ToInt32(objParam[107].ToString()) == 1 || Convert.ToInt32(objParam[108].ToString()) == 1 || Convert.ToInt32(objParam[109].ToString()) == 1 || Convert.ToInt32(objParam[110].ToString()) == 1 || Convert.ToInt32(objParam[111].ToString()) == 1) && iCntADL >= 18) iIdxUsed6 = 1;

                        // 1-4. 우선순위 평가 - 낙상
                        if (Convert.ToInt32(objParam[112].ToString()) == 1 && iCntADL >= 18) iIdxUsed7 = 1;

                        // 1-5. 우선순위 평가 - 투석
                        if (Convert.ToInt32(objParam[104].ToString()) == 1 && iCntADL >= 18) iIdxUsed8 = 1;

                        // 1-6. 우선순위 평가 - 폐렴
                        if (Convert.ToInt32(objParam[172]) + Convert.ToInt32(objParam[173]) + Convert.ToInt32(objParam[174]) + Convert.ToInt32(objParam[175]) >= 2 && (Convert.ToInt32(objParam[158]) >= 1 || Convert.ToInt32(objParam[159]) >= 1 || Convert.ToInt32(objParam[162]) >= 1 || Convert.ToInt32(objParam[163]) >= 1)) iIdxUsed9 = 1;

                        // 1-7. 우선순위 평가 - 통증(중등도까지만 들어가도록 수정)
                        if (objParam[148].ToString().Trim() == "") objParam[148] = "2";
                        // Field 148 was blank-filled with "2" just above so that a blank neither
                        // counts as 1 nor makes Convert.ToInt32 throw; the flag needs 127 and 129
                        // both 1 and any of 130, 131 or 148 equal to 1.
                        if (Convert.ToInt32(objParam[127]) == 1 && Convert.ToInt32(objParam[129]) == 1 && (Convert.ToInt32(objParam[130]) == 1 || Convert.ToInt32(objParam[131]) == 1 || Convert.ToInt32(objParam[148]) == 1)) iIdxUsed10 = 1;

                        // 1-8. 우선순위 평가 - 듣기만 잘해도 가산점
                        if (Convert.ToInt32(objParam[167]) == 1) iIdxUsed11 = 1; else iIdxUsed11 = 0;

                        // 1-9. 우선순위 평가 - 말하기 (말하기 미흡 or 말하기 실패)
                        if (Convert.ToInt32(objParam[136]) == 2 && (Convert.ToInt32(objParam[137]) >= 7 || Convert.ToInt32(objParam[138]) >= 7 || Convert.ToInt32(objParam[139]) >= 4)) iIdxUsed12 = 1; else iIdxUsed12 = 0;

                        // 1-10. 우선순위 평가 - 의식
                        if (objParam[154].ToString().Trim() == "") objParam[154] = "0";
                        // Blanks in 154 and 155 become 0 so they fail the thresholds below instead
                        // of throwing.
                        if (objParam[155].ToString().Trim() == "") objParam[155] = "0";
                        // E.g. 153 = 1 with 154 = 3 sets the flag whatever 155 is; 154 = 2 needs
                        // 155 ≥ 2, so 154 = 2, 155 = 1 does not.
                        if (Convert.ToInt32(objParam[153]) == 1 && (Convert.ToInt32(objParam[154]) >= 3 || (Convert.ToInt32(objParam[154]) == 2 && Convert.ToInt32(objParam[155]) >= 2))) iIdxUsed13 = 1; else iIdxUsed13 = 0;

                        // 1-11. 우선순위 평가 - 시각 (시각장애 가산점)
                        if (Convert.ToInt32(objParam[196]) == 1) iIdxUsed14 = 1; else iIdxUsed14 = 0;

                        // 1-12. 우선순위 평가 - 장기요양등급
                        if (Convert.ToInt32(objParam[85]) == 1 && Convert.ToInt32(objParam[170]) == 1 && Convert.ToInt32(objParam[178]) == 1 && Convert.ToInt32(objParam[179]) == 1 && iCntADL >= 9) iIdxUsed15 = 1;

                        // 1-13. 우선순위 평가 - 치매
                        if (Convert.ToInt32(objParam[191]) == 1) iIdxUsed16 = 1; else iIdxUsed16 = 0;

                        // Complements the highest-tier test: a row with 198 or 201 equal to 1 goes
                        // to highest when its score is 11 or more and gets this flag when it is 10
                        // or less, so such a row always ends up in one of the top two tiers. Field
                        // 33 is not part of this check.
                        if ((Convert.ToInt32(objParam[198]) == 1 || Convert.ToInt32(objParam[201]) == 1) && iCntADL <= 10) iIdxUsed17 = 1; else iIdxUsed17 = 0;

                        // Only a row that reaches this point without the highest tier can be added
                        // here, so no ID is put in both lists for the same row.
                        if (iIdxUsed1 + iIdxUsed2 + iIdxUsed3 + iIdxUsed4 + iIdxUsed5 + iIdxUsed6 + iIdxUsed7 + iIdxUsed8 + iIdxUsed9 + iIdxUsed10 + iIdxUsed11 + iIdxUsed12 + iIdxUsed13 + iIdxUsed14 + iIdxUsed15 + iIdxUsed16 + iIdxUsed17 >= 1)
                        {
                            _list의료고도.Add(objParam[1].ToString().Trim());
                            str_의료구분 = "의료고도";
                        }
                    }
                    #endregion

                    #region 의료중도
                    // Middle tier, for rows that matched neither higher tier; its 16 flags are
                    // summed the same way.
                    if (str_의료구분 == "")
                    {
                        // 우선순위 평가 : 중등도
                        int iIdxUsed1 = 0;
                        // Flags 1–7 repeat the high-tier pressure-sore, weight, incontinence, fall
                        // and dialysis checks but only for scores 11–17. Rows scoring 18 or more
                        // with those items were already taken as high tier.
                        int iIdxUsed2 = 0;
                        int iIdxUsed3 = 0;
                        int iIdxUsed4 = 0;
                        int iIdxUsed5 = 0;
                        int iIdxUsed6 = 0;
                        int iIdxUsed7 = 0;
                        int iIdxUsed8 = 0;
                        int iIdxUsed9 = 0;
                        int iIdxUsed10 = 0;
                        int iIdxUsed11 = 0;
                        int iIdxUsed12 = 0;
                        int iIdxUsed13 = 0;
                        int iIdxUsed14 = 0;
                        int iIdxUsed15 = 0;
                        int iIdxUsed16 = 0;
                        // 1-1. 우선순위 평가 - 욕창 4단계와 욕창 3단계
                        if (Convert.ToInt32(objParam[98].ToString()) == 1 && iCntADL >= 11 && iCntADL <= 17) iIdxUsed1 = 1;
                        if (Convert.ToInt32(objParam[101].ToString()) == 1 && iCntADL >= 11 && iCntADL <= 17 && (Convert.ToInt32(objParam[95].ToString()) == 1 || Convert.ToInt32(objParam[96].ToString()) == 1 || Convert.ToInt32(objParam[97].ToString()) == 1)) iIdxUsed2 = 1;

                        // 1-2. 우선순위 평가 - 비자발성 체중감소
                        if (Convert.ToInt32(objParam[97].ToString()) == 1 && iCntADL >= 11 && iCntADL <= 17) iIdxUsed3 = 1;
                        if (Convert.ToInt32(objParam[100].ToString()) == 1 && iCntADL >= 11 && iCntADL <= 17) iIdxUsed4 = 1;

                        // 1-3. 우선순위 평가 - 실금 (요실금/변실금)
                        if ((Convert.ToInt32(objParam[102].ToString()) == 1 || Convert.ToInt32(objParam[103].ToString()) == 1 || Convert.ToInt32(objParam[105].ToString()) == 1 || Convert.ToInt32(objParam[106].ToString()) == 1 || Convert.ToInt32(objParam[107].ToString()) == 1 || Convert.ToInt32(objParam[108].ToString()) == 1 || Convert.ToInt32(objParam[109].ToString()) == 1 || Convert.ToInt32(objParam[110].ToString()) == 1 || Convert.ToInt32(objParam[111].ToString()) == 1) && (iCntADL >= 11 && iCntADL <= 17)) iIdxUsed5 = 1;

                        // 1-4. 우선순위 평가 - 낙상
                        if (Convert.ToInt32(objParam[112].ToString()) == 1 && iCntADL >= 11 && iCntADL <= 17) iIdxUsed6 = 1;

                        // 1-5. 우선순위 평가 - 투석
                        if (Convert.ToInt32(objParam[104]) == 1 && iCntADL >= 11 && iCntADL <= 17) iIdxUsed7 = 1; else iIdxUsed7 = 0;

                        // 1-6. 우선순위 평가 - 폐렴
                        if (Convert.ToInt32(objParam[172]) + Convert.ToInt32(objParam[173]) + Convert.ToInt32(objParam[174]) + Convert.ToInt32(objParam[175]) >= 2 && (Convert.ToInt32(objParam[157]) >= 1 || Convert.ToInt32(objParam[161]) >= 1)) iIdxUsed8 = 1; else iIdxUsed8 = 0;

                        // 1-10. 우선순위 평가 - 치매치료관리비
                        if (Convert.ToInt32(objParam[85]) == 1 && Convert.ToInt32(objParam[86]) == 1 && Convert.ToInt32(objParam[183]) == 2) iIdxUsed12 = 1; else iIdxUsed12 = 0;

                        // 1-11. 우선순위 평가 - 말하기 (말하기 미흡 or 말하기 실패)
                        if (Convert.ToInt32(objParam[136]) == 2 && (Convert.ToInt32(objParam[137]) >= 4 || Convert.ToInt32(objParam[138]) >= 4 || Convert.ToInt32(objParam[139]) >= 3)) iIdxUsed13 = 1; else iIdxUsed13 = 0;

                        // 1-12. 우선순위 평가 - 욕구 (대상자욕구 첫번째 문항 가산점) 
                        if (Convert.ToInt32(objParam[187]) == 1) iIdxUsed14 = 1; else iIdxUsed14 = 0;

                        // 1-13. 우선순위 평가 - 한글이해불가(입력 설문 이해도 질문에 불가 체크된 경우 가산점)
                        if (Convert.ToInt32(objParam[194]) == 1) iIdxUsed15 = 1; else iIdxUsed15 = 0;

                        // Set when 169 and 181 are both 1, or when 168 is 1 and 178 is anything
                        // other than 0.
                        if ((Convert.ToInt32(objParam[169]) == 1 && Convert.ToInt32(objParam[181]) == 1) || (Convert.ToInt32(objParam[168]) == 1 && Convert.ToInt32(objParam[178]) != 0)) iIdxUsed16 = 1; else iIdxUsed16 = 0;

                        // 1-14. 우선순위 평가 - 질병군 - 이상요법
                        if ((Convert.ToInt32(objParam[133]) == 1 || Convert.ToInt32(objParam[134]) == 1) && (Convert.ToInt32(objParam[188]) == 1 || Convert.ToInt32(objParam[189]) == 1 || Convert.ToInt32(objParam[190]) == 1)) iIdxUsed9 = 1; else iIdxUsed9 = 0;

                        // 1-15. 우선순위 평가 - 질병군 - 시력 
                        if ((Convert.ToInt32(objParam[75]) == 1 || Convert.ToInt32(objParam[76]) == 1 || Convert.ToInt32(objParam[77]) == 1) && Convert.ToInt32(objParam[84]) == 1) iIdxUsed10 = 1; else iIdxUsed10 = 0;

                        // 1-16. 우선순위 평가 - 질병군 - 관절가동범위 
                        if (Convert.ToInt32(objParam[113]) == 1 && Convert.ToInt32(objParam[184]) == 1 && (Convert.ToInt32(objParam[39]) >= 2 || Convert.ToInt32(objParam[40]) >= 2 || Convert.ToInt32(objParam[41]) >= 2 || Convert.ToInt32(objParam[46]) >= 2 || Convert.ToInt32(objParam[51]) >= 2 || Convert.ToInt32(objParam[52]) >= 2)) iIdxUsed11 = 1; else iIdxUsed11 = 0;

                        // Flags 9–11 are assigned after 12–16 above; because they are only summed,
                        // that order has no effect.
                        if (iIdxUsed1 + iIdxUsed2 + iIdxUsed3 + iIdxUsed4 + iIdxUsed5 + iIdxUsed6 + iIdxUsed7 + iIdxUsed8 + iIdxUsed9 + iIdxUsed10 + iIdxUsed11 + iIdxUsed12 + iIdxUsed13 + iIdxUsed14 + iIdxUsed15 + iIdxUsed16 >= 1)
                        {
                            _list의료중도.Add(objParam[1].ToString().Trim());
                            str_의료구분 = "의료중도";
                        }
                    }
                    #endregion
                    //////////// 일반 대상자

                    if (str_의료구분 == "" && Convert.ToInt32(objParam[209]) == 1)
                    {
                        // Only rows outside all three medical groups with item 209 = 1 are listed.
                        // Those with item 210 = 0 also go to _listComRet, so that list is always a
                        // subset of _listComRetPat; those readmitted (210 = 1) go to _listReAdm.
                        _listComRetPat.Add(objParam[1].ToString().Trim());
                        // A value of 210 other than 0 or 1 leaves the ID only in _listComRetPat.
                        if (Convert.ToInt32(objParam[210].ToString()) == 0)
                        {
                            _listComRet.Add(objParam[1].ToString().Trim());
                        }
                        else if (Convert.ToInt32(objParam[210].ToString()) == 1)
                            _listReAdm.Add(objParam[1].ToString().Trim());
                    }
                }
            }

            // Always an empty string; callers read results from the ref lists.
            return strMsg;
        }

        /// <summary>
        /// Rows whose field 74 is the text "2" or "3" go to _listUrinePat. Each of them then goes
        /// to exactly one of _listUrineTrain, when any of fields 75–77 is "1", or
        /// _listNonUrineTrain. Those two lists therefore split _listUrinePat between them, and rows
        /// with any other field-74 value are not listed.
        /// </summary>
        public string GetProprietyEstimate_UrineTrain(string _year, string _month,
                                                        ref List<string> _listUrineTrain, ref List<string> _listUrinePat, ref List<string> _listNonUrineTrain)
        {
            string strMsg = "";

            int iCntItemCheck = 0;
            int iCntItemUrineTrain = 0;
            int iCntItemNonUrineTrain = 0;

            // Same year-month key as in GetProprietyEstimate_ComRet, e.g. "2024", "11" → "202411".
            string str_평가년원 = Convert.ToInt32(_year).ToString("0###") + Convert.ToInt32(_month).ToString("0#");

            // Overwrites whatever filter and sort an earlier call left on the shared view.
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + str_평가년원 + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC, " + fieldDB.listInfoField_SAM[2][1] + " ASC, " + fieldDB.listInfoField_SAM[4][1] + " DESC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] iSetNonUse = GetNoUsedData(tb_SAMData, 1);

                for (int idx = 0; idx < tb_SAMData.DefaultView.Count; idx++)
                {
                    DataRow rowView = tb_SAMData.DefaultView[idx].Row;
                    object[] objParam = rowView.ItemArray;
                    str_평가년원 = objParam[211].ToString().Substring(9, 4);

                    if (iSetNonUse[idx] == 1) continue;

                    // These are text comparisons, so a value such as " 2" or a blank does not
                    // match and the row is skipped.
                    if (objParam[74].ToString() == "2" || objParam[74].ToString() == "3")
                    {
                        _listUrinePat.Add(objParam[1].ToString().Trim());
                        iCntItemCheck++;
                        if (objParam[75].ToString() == "1" || objParam[76].ToString() == "1" || objParam[77].ToString() == "1")
                        {
                            _listUrineTrain.Add(objParam[1].ToString().Trim());
                            iCntItemUrineTrain++;
                        }
                        else
                        {
                            _listNonUrineTrain.Add(objParam[1].ToString().Trim());
                            iCntItemNonUrineTrain++;
                        }
                    }

                    if (iCntItemCheck == 0) iCntItemCheck = 1;
                }
            }

            // Always empty; the three lists carry the result.
            return strMsg;
        }

        /// <summary>
        /// Every usable row lands in exactly one of _listAllPat or _listExcep, split by whether
        /// field 5 is the text "1". Rows in _listAllPat whose field 81 is "1" are also added to
        /// _listUreIn, so _listUreIn is a subset of _listAllPat.
        /// </summary>
        public string GetProprietyEstimate_UreIn(string _year, string _month,
                                                        ref List<string> _listUreIn, ref List<string> _listAllPat, ref List<string> _listExcep)
        {
            string strMsg = "";

            int iCntItemCheck = 0;
            int iCntItemUreIn = 0;
            int iCntItemExcep = 0;

            string str_평가년원 = Convert.ToInt32(_year).ToString("0###") + Convert.ToInt32(_month).ToString("0#");

            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + str_평가년원 + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC, " + fieldDB.listInfoField_SAM[2][1] + " ASC, " + fieldDB.listInfoField_SAM[4][1] + " DESC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] iSetNonUse = GetNoUsedData(tb_SAMData, 1);

                for (int idx = 0; idx < tb_SAMData.DefaultView.Count; idx++)
                {
                    DataRow rowView = tb_SAMData.DefaultView[idx].Row;
                    object[] objParam = rowView.ItemArray;
                    str_평가년원 = objParam[211].ToString().Substring(9, 4);

                    if (iSetNonUse[idx] == 1) continue;

                    if (objParam[5].ToString() != "1")
                    {
                        _listAllPat.Add(objParam[1].ToString().Trim());
                        iCntItemCheck++;
                        // Only the exact text "1" counts; any other value of field 81 leaves the
                        // row in _listAllPat alone.
                        if (objParam[81].ToString() == "1")
                        {
                            _listUreIn.Add(objParam[1].ToString().Trim());
                            iCntItemUreIn++;
                        }
                    }
                    else
                    {
                        _listExcep.Add(objParam[1].ToString().Trim());
                        iCntItemExcep++;
                    }

                    if (iCntItemCheck == 0) iCntItemCheck = 1;
                }
            }

            // Always empty; results are in the three lists.
            return strMsg;
        }

        /// <summary>
        /// Builds one table row per usable row whose field 5 is not "1" and whose field 81 is "1",
        /// under the same filter, sort and GetNoUsedData flags. These are the rows
        /// GetProprietyEstimate_UreIn puts in _listUreIn for the same month, shown with their codes
        /// turned into labels.
        /// </summary>
        public DataTable ProprietyEstimate_UreInDetail(string _year, string _month)
        {
            // Columns are added by name only, so they are string columns; the integer values for
            // the pressure-ulcer columns are stored as text.
            DataTable dtReturn = new DataTable();

            // Each list gets one entry per selected row, but only its newest entry is read when
            // that row's table row is built.
            List<string> listHolgildong = new List<string>();
            List<string> listBirth = new List<string>();
            List<string> listEvalType = new List<string>();
            List<string> listDoNOTHERE = new List<string>();
            List<string> listDoTAKEOFF = new List<string>();
            List<string> listDoDOWASH = new List<string>();
            List<string> listDoBRUSH = new List<string>();
            List<string> listDoBATH = new List<string>();
            List<string> listDoEAT = new List<string>();
            List<string> listDoMOTION = new List<string>();
            List<string> listDoUPRIGHT = new List<string>();
            List<string> listDoMOVE = new List<string>();
            List<string> listDoOUT = new List<string>();
            List<string> listDoTOILET = new List<string>();
            List<string> listitem23 = new List<string>();
            List<string> listQuadriplegia = new List<string>();
            List<string> listParaplegia = new List<string>();
            List<string> listitem101 = new List<string>();
            List<int> listitem158 = new List<int>();
            List<int> listitem159 = new List<int>();
            List<string> listitem81 = new List<string>();

            int iCntPat = 0;
            string str_평가년원 = Convert.ToInt32(_year).ToString("0###") + Convert.ToInt32(_month).ToString("0#");

            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + str_평가년원 + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC, " + fieldDB.listInfoField_SAM[2][1] + " ASC, " + fieldDB.listInfoField_SAM[4][1] + " DESC";

            // Column names must match the keys used when the row is filled below; a renamed column
            // there would throw.
            dtReturn.Columns.Add("이름");
            dtReturn.Columns.Add("생년");
            dtReturn.Columns.Add("평가구분");
            dtReturn.Columns.Add("혼수");
            dtReturn.Columns.Add("옷벗고입기");
            dtReturn.Columns.Add("세수하기");
            dtReturn.Columns.Add("양치질하기");
            dtReturn.Columns.Add("목욕하기");
            dtReturn.Columns.Add("식사하기");
            dtReturn.Columns.Add("체위변경하기");
            dtReturn.Columns.Add("일어나앉기");
            dtReturn.Columns.Add("옮겨앉기");
            dtReturn.Columns.Add("방밖으로나오기");
            dtReturn.Columns.Add("화장실사용하기");
            dtReturn.Columns.Add("대변조절");
            dtReturn.Columns.Add("사지마비");
            dtReturn.Columns.Add("하지마비");
            dtReturn.Columns.Add("척수손상");
            dtReturn.Columns.Add("압박궤양3단계");
            dtReturn.Columns.Add("압박궤양4단계");
            dtReturn.Columns.Add("유치도뇨관삽입");

            // With no matching rows the table is still returned, with all 21 columns and no rows.
            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] iSetNonUse = GetNoUsedData(tb_SAMData, 1);

                for (int idx = 0; idx < tb_SAMData.DefaultView.Count; idx++)
                {
                    DataRow rowView = tb_SAMData.DefaultView[idx].Row;
                    object[] objParam = rowView.ItemArray;

                    if (iSetNonUse[idx] == 1) continue;

                    // Rows with field 5 equal to "1" are the ones GetProprietyEstimate_UreIn
                    // treats as exceptions, so they never appear here.
                    if (objParam[5].ToString() == "1") continue;

                    if (objParam[81].ToString() == "1")
                    {
                        listHolgildong.Add(objParam[1].ToString().Trim());
                        // Birth is the first six characters of field 2; a shorter value throws
                        // ArgumentOutOfRangeException.
                        listBirth.Add(objParam[2].ToString().Substring(0, 6));
                        // Codes 1–3 get labels and any other number is shown as its raw text; a
                        // blank or non-numeric field 5 throws FormatException.
                        switch (Convert.ToInt32(objParam[5]))
                        {
                            case 1: listEvalType.Add("입원평가"); break;
                            case 2: listEvalType.Add("계속입원평가"); break;
                            case 3: listEvalType.Add("이전환자평가표적용"); break;
                            default: listEvalType.Add(objParam[5].ToString()); break;
                        }
                        // Field 33: 0 and 1 are labelled, other codes pass through as text.
                        switch (Convert.ToInt32(objParam[33]))
                        {
                            case 0: listDoNOTHERE.Add("아님"); break;
                            case 1: listDoNOTHERE.Add("혼수"); break;
                            default: listDoNOTHERE.Add(objParam[33].ToString()); break;
                        }
                        // Fields 62 to 71 each map codes 0–4 to five help levels from "완전 자립" to
                        // "전적인 도움" and 8 to "행위 발생안함", filling in order the ten activity columns
                        // from 옷벗고입기 to 화장실사용하기; 62 → 옷벗고입기 and 66 → 식사하기, for example.
                        switch (Convert.ToInt32(objParam[62]))
                        {
                            case 0: listDoTAKEOFF.Add("완전 자립"); break;
                            case 1: listDoTAKEOFF.Add("감독 필요"); break;
                            case 2: listDoTAKEOFF.Add("약간의 도움"); break;
                            case 3: listDoTAKEOFF.Add("상당한 도움"); break;
                            case 4: listDoTAKEOFF.Add("전적인 도움"); break;
                            case 8: listDoTAKEOFF.Add("행위 발생안함"); break;
                            default: listDoTAKEOFF.Add(objParam[62].ToString()); break;
                        }
                        switch (Convert.ToInt32(objParam[63]))
                        {
                            case 0: listDoDOWASH.Add("완전 자립"); break;
                            case 1: listDoDOWASH.Add("감독 필요"); break;
                            case 2: listDoDOWASH.Add("약간의 도움"); break;
                            case 3: listDoDOWASH.Add("상당한 도움"); break;
                            case 4: listDoDOWASH.Add("전적인 도움"); break;
                            case 8: listDoDOWASH.Add("행위 발생안함"); break;
                            default: listDoDOWASH.Add(objParam[63].ToString()); break;
                        }
                        switch (Convert.ToInt32(objParam[64]))
                        {
                            case 0: listDoBRUSH.Add("완전 자립"); break;
                            case 1: listDoBRUSH.Add("감독 필요"); break;
                            case 2: listDoBRUSH.Add("약간의 도움"); break;
                            case 3: listDoBRUSH.Add("상당한 도움"); break;
                            case 4: listDoBRUSH.Add("전적인 도움"); break;
                            case 8: listDoBRUSH.Add("행위 발생안함"); break;
                            default: listDoBRUSH.Add(objParam[64].ToString()); break;
                        }
                        switch (Convert.ToInt32(objParam[65]))
                        {
                            case 0: listDoBATH.Add("완전 자립"); break;
                            case 1: listDoBATH.Add("감독 필요"); break;
                            case 2: listDoBATH.Add("약간의 도움"); break;
                            case 3: listDoBATH.Add("상당한 도움"); break;
                            case 4: listDoBATH.Add("전적인 도움"); break;
                            case 8: listDoBATH.Add("행위 발생안함"); break;
                            default: listDoBATH.Add(objParam[65].ToString()); break;
                        }
                        switch (Convert.ToInt32(objParam[66]))
                        {
                            case 0: listDoEAT.Add("완전 자립"); break;
                            case 1: listDoEAT.Add("감독 필요"); break;
                            case 2: listDoEAT.Add("약간의 도움"); break;
                            case 3: listDoEAT.Add("상당한 도움"); break;
                            case 4: listDoEAT.Add("전적인 도움"); break;
                            case 8: listDoEAT.Add("행위 발생안함"); break;
                            default: listDoEAT.Add(objParam[66].ToString()); break;
                        }
                        switch (Convert.ToInt32(objParam[67]))
                        {
                            case 0: listDoMOTION.Add("완전 자립"); break;
                            case 1: listDoMOTION.Add("감독 필요"); break;
                            case 2: listDoMOTION.Add("약간의 도움"); break;
                            case 3: listDoMOTION.Add("상당한 도움"); break;
                            case 4: listDoMOTION.Add("전적인 도움"); break;
                            case 8: listDoMOTION.Add("행위 발생안함"); break;
                            default: listDoMOTION.Add(objParam[67].ToString()); break;
                        }
                        switch (Convert.ToInt32(objParam[68]))
                        {
                            case 0: listDoUPRIGHT.Add("완전 자립"); break;
                            case 1: listDoUPRIGHT.Add("감독 필요"); break;
                            case 2: listDoUPRIGHT.Add("약간의 도움"); break;
                            case 3: listDoUPRIGHT.Add("상당한 도움"); break;
                            case 4: listDoUPRIGHT.Add("전적인 도움"); break;
                            case 8: listDoUPRIGHT.Add("행위 발생안함"); break;
                            default: listDoUPRIGHT.Add(objParam[68].ToString()); break;
                        }
                        switch (Convert.ToInt32(objParam[69]))
                        {
                            case 0: listDoMOVE.Add("완전 자립"); break;
                            case 1: listDoMOVE.Add("감독 필요"); break;
                            case 2: listDoMOVE.Add("약간의 도움"); break;
                            case 3: listDoMOVE.Add("상당한 도움"); break;
                            case 4: listDoMOVE.Add("전적인 도움"); break;
                            case 8: listDoMOVE.Add("행위 발생안함"); break;
                            default: listDoMOVE.Add(objParam[69].ToString()); break;
                        }
                        switch (Convert.ToInt32(objParam[70]))
                        {
                            case 0: listDoOUT.Add("완전 자립"); break;
                            case 1: listDoOUT.Add("감독 필요"); break;
                            case 2: listDoOUT.Add("약간의 도움"); break;
                            case 3: listDoOUT.Add("상당한 도움"); break;
                            case 4: listDoOUT.Add("전적인 도움"); break;
                            case 8: listDoOUT.Add("행위 발생안함"); break;
                            default: listDoOUT.Add(objParam[70].ToString()); break;
                        }
                        switch (Convert.ToInt32(objParam[71]))
                        {
                            case 0: listDoTOILET.Add("완전 자립"); break;
                            case 1: listDoTOILET.Add("감독 필요"); break;
                            case 2: listDoTOILET.Add("약간의 도움"); break;
                            case 3: listDoTOILET.Add("상당한 도움"); break;
                            case 4: listDoTOILET.Add("전적인 도움"); break;
                            case 8: listDoTOILET.Add("행위 발생안함"); break;
                            default: listDoTOILET.Add(objParam[71].ToString()); break;
                        }
                        // Field 73 fills the 대변조절 column with codes 0–3 labelled, others as raw
                        // text.
                        switch (Convert.ToInt32(objParam[73]))
                        {
                            case 0: listitem23.Add("조절할 수 있음"); break;
                            case 1: listitem23.Add("가끔 실금함"); break;
                            case 2: listitem23.Add("자주 실금함"); break;
                            case 3: listitem23.Add("조절 못함"); break;
                            default: listitem23.Add(objParam[73].ToString()); break;
                        }
                        // Only 0 and 1 are handled and there is no default, but only rows whose
                        // field 81 is "1" reach here, so case 1 always adds an entry and the list
                        // stays in step with the others.
                        switch (Convert.ToInt32(objParam[81]))
                        {
                            case 0: listitem81.Add("안함"); break;
                            case 1: listitem81.Add("삽입"); break;
                        }
                        // Field 96 fills 사지마비, field 95 fills 하지마비 and field 101 fills 척수손상, each
                        // labelling only 0 and 1.
                        switch (Convert.ToInt32(objParam[96]))
                        {
                            case 0: listQuadriplegia.Add("아님"); break;
                            case 1: listQuadriplegia.Add("사지마비"); break;
                            default: listQuadriplegia.Add(objParam[96].ToString()); break;
                        }
                        switch (Convert.ToInt32(objParam[95]))
                        {
                            case 0: listParaplegia.Add("아님"); break;
                            case 1: listParaplegia.Add("하지마비"); break;
                            default: listParaplegia.Add(objParam[95].ToString()); break;
                        }
                        switch (Convert.ToInt32(objParam[101]))
                        {
                            case 0: listitem101.Add("아님"); break;
                            case 1: listitem101.Add("척수손상"); break;
                            default: listitem101.Add(objParam[101].ToString()); break;
                        }

                        // Fields 158 and 159 are parsed as plain integers for the stage-3 and
                        // stage-4 pressure-ulcer columns; a blank value throws FormatException.
                        listitem158.Add(Convert.ToInt32(objParam[158].ToString()));
                        listitem159.Add(Convert.ToInt32(objParam[159].ToString()));

                        iCntPat++;

                        DataRow myRow;

                        // The new row takes the table's 21 columns and is filled from the newest
                        // entry of each list.
                        myRow = dtReturn.NewRow();

                        // Each column takes the last entry of its list, which assumes every switch
                        // above added one entry for this patient. A code that none of its cases
                        // lists adds its raw value.
                        myRow["이름"] = listHolgildong[listHolgildong.Count - 1];
                        myRow["생년"] = listBirth[listBirth.Count - 1];
                        myRow["평가구분"] = listEvalType[listEvalType.Count - 1];
                        myRow["혼수"] = listDoNOTHERE[listDoNOTHERE.Count - 1];
                        myRow["옷벗고입기"] = listDoTAKEOFF[listDoTAKEOFF.Count - 1];
                        myRow["세수하기"] = listDoDOWASH[listDoDOWASH.Count - 1];
                        myRow["양치질하기"] = listDoBRUSH[listDoBRUSH.Count - 1];
                        myRow["목욕하기"] = listDoBATH[listDoBATH.Count - 1];
                        myRow["식사하기"] = listDoEAT[listDoEAT.Count - 1];
                        myRow["체위변경하기"] = listDoMOTION[listDoMOTION.Count - 1];
                        myRow["일어나앉기"] = listDoUPRIGHT[listDoUPRIGHT.Count - 1];
                        myRow["옮겨앉기"] = listDoMOVE[listDoMOVE.Count - 1];
                        myRow["방밖으로나오기"] = listDoOUT[listDoOUT.Count - 1];
                        myRow["화장실사용하기"] = listDoTOILET[listDoTOILET.Count - 1];
                        myRow["대변조절"] = listitem23[listitem23.Count - 1];
                        myRow["사지마비"] = listQuadriplegia[listQuadriplegia.Count - 1];
                        myRow["하지마비"] = listParaplegia[listParaplegia.Count - 1];
                        myRow["척수손상"] = listitem101[listitem101.Count - 1];
                        myRow["압박궤양3단계"] = listitem158[listitem158.Count - 1];
                        myRow["압박궤양4단계"] = listitem159[listitem159.Count - 1];
                        myRow["유치도뇨관삽입"] = listitem81[listitem81.Count - 1];

                        // One table row per selected assessment row, in the view's sort order.
                        dtReturn.Rows.Add(myRow);
                    }
                }
            }

            // The per-field lists are local and go out of scope here; only the table is returned.
            return dtReturn;
        }
    }
        #endregion

}
