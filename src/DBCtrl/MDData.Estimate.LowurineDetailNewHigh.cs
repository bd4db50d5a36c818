/*
 * Builds two monthly evaluation reports and a pair of name lists from the rows of tb_SAMData, a
 * table shared across this partial class. Each method rewrites the RowFilter and Sort of
 * tb_SAMData.DefaultView before walking it, so the three methods can be called in any order, but
 * each one leaves its own filter and sort on the view for any later reader.
 * ProprietyEstimate_lowurineDetail takes a single month, skips adjacent duplicates and rows that
 * fail a chain of exclusion tests, and turns the coded answers of the remaining rows into label
 * strings. The other two methods load the previous month and the current month together. They
 * store the previous month's rows in parallel lists and pair each current-month row with a stored
 * row that has the same field 2 and field 3 values. GetProprietyEstimate_newhigh reports the
 * matched names through its ref lists, and ProprietyEstimate_newhighDetail emits a previous-month
 * and current-month row pair for each case in which a 압박궤양 stage value appears.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

using DradaRel;
namespace DradaRel.DBCtrl
{
    public partial class MDData
    {
        #region 적정성평가 // 새로운 적정성 평가 2014-06-19

        #region 요실금 관련

        // 저위험군 요실금 세부내역 만들기
        public System.Data.DataTable ProprietyEstimate_lowurineDetail(string _year, string _month)
        {
            // Columns added by name only have the string type, so every cell of the returned table
            // holds text, including the raw codes written by the default branches.
            DataTable tb = new DataTable();

            // There is one list per output column, declared in the same order as the columns added
            // below. Entries are appended only for rows that pass every test, so the lists stay
            // the same length as one another.
            List<string> listName = new List<string>();
            List<string> listBirthDay = new List<string>();
            List<string> listType = new List<string>();
            List<string> listLowConsciousnessCode = new List<string>();
            List<string> listMemoryCode = new List<string>();
            List<string> listCognitiveCode = new List<string>();
            List<string> listClothingCode = new List<string>();
            List<string> listFaceWashingCode = new List<string>();
            List<string> listBrushingCode = new List<string>();
            List<string> listBathingCode = new List<string>();
            List<string> listEatingCode = new List<string>();
            List<string> listBodyPositionCode = new List<string>();
            List<string> listGetUpSitCode = new List<string>();
            List<string> listMoveSitCode = new List<string>();
            List<string> listRoomOutCode = new List<string>();
            List<string> listToiletUseCode = new List<string>();
            List<string> listBladderControlCode = new List<string>();
            List<string> listCatheterInsertCode = new List<string>();
            List<string> listBladderOrCatheterManageCode = new List<string>();

            // These variables hold the field 2 and month keys of the last view row that reached
            // the duplicate test. Substring(13, 2) always yields two characters, so the empty
            // starting beforeMonth never matches and the first row is never treated as a
            // duplicate.
            string beforeRegistrationNumber = "";
            string beforeMonth = "";

            // The custom format pads to at least four digits with a leading zero placeholder, so
            // "2014" stays "2014" and 14 becomes "0014". "0#" pads the month, so "3" becomes "03"
            // and the filter below compares against "201403".
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");

            // Substring in a DataView filter expression counts from 1, so positions 10 to 15 here
            // are the same characters as 0-based indices 9 to 14. The loop later reads the month
            // as ta[211].ToString().Substring(13, 2), which is the last two of those six
            // characters.
            this.tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'"; //방문일자
            // The visit date comes first in the sort, so rows are grouped by their full date value
            // before name and field 2 are considered. This is why the duplicate test below can
            // only see twins that share the same date value.
            this.tb_SAMData.DefaultView.Sort = this.fieldDB.listInfoField_SAM[211][1] + " ASC, "//방문일자
                    + this.fieldDB.listInfoField_SAM[1][1] + " ASC, "//성명
                    + this.fieldDB.listInfoField_SAM[2][1] + " ASC, "//주민등록번호
                    + this.fieldDB.listInfoField_SAM[4][1] + " DESC";//방문구분(방문구분 최초,중기,연장,반복기록,기타기록,변경기록 무시 키값 추가)

            tb.Columns.Add("이름");
            tb.Columns.Add("생년");
            tb.Columns.Add("평가구분");
            tb.Columns.Add("혼수");
            tb.Columns.Add("단기기억");
            tb.Columns.Add("인식기술");
            tb.Columns.Add("옷벗고입기");
            tb.Columns.Add("세수하기");
            tb.Columns.Add("양치질하기");
            tb.Columns.Add("목욕하기");
            tb.Columns.Add("식사하기");
            tb.Columns.Add("체위변경하기");
            tb.Columns.Add("일어나앉기");
            tb.Columns.Add("옮겨앉기");
            tb.Columns.Add("방밖으로나오기");
            tb.Columns.Add("화장실 사용하기");
            tb.Columns.Add("소변조절");
            tb.Columns.Add("유치도뇨관삽입");
            tb.Columns.Add("배뇨관련 루 관리");

            // When no row matches the month, the method returns the table with its 19 columns and
            // no rows.
            if (this.tb_SAMData.DefaultView.Count > 0)
            {
                for (int index = 0; index < this.tb_SAMData.DefaultView.Count; index++)
                {
                    // ta addresses columns by position. Every number such as 2, 33 or 211 below is
                    // therefore a column index in tb_SAMData, and the filter and sort above name
                    // column 211 through fieldDB.listInfoField_SAM[211][1].
                    DataRow dr = this.tb_SAMData.DefaultView[index].Row;
                    object[] ta = dr.ItemArray;
                    // Only the immediately preceding view row is compared. A duplicate is dropped
                    // only when the sort puts it next to its twin. Because ta[4] is sorted DESC as
                    // the last key, the row kept among adjacent twins is the one with the highest
                    // value there.
                    if ((beforeRegistrationNumber == ta[2].ToString().Trim()) && (beforeMonth == ta[211].ToString().Substring(13, 2)))
                    {
                        continue;
                    }

                    // The keys are updated before the exclusion tests run. A row that is dropped
                    // below still counts as the previous row, so an adjacent twin that follows it
                    // is skipped too, even though neither of them is emitted.
                    beforeRegistrationNumber = ta[2].ToString().Trim();
                    beforeMonth = ta[211].ToString().Substring(13, 2);

                    // The tests on fields 5, 81 and 188 compare the ToString text with "1"
                    // exactly, without trimming or parsing. A value such as " 1" or "01" is
                    // therefore not dropped here and goes on to the later tests.
                    if (ta[5].ToString() == "1")
                    {
                        continue;
                    }
                    if (ta[81].ToString() == "1")
                    {
                        continue;
                    }
                    if (ta[188].ToString() == "1")
                    {
                        continue;
                    }
                    //혼수이면서 모든 항목이 전적인 도움이면 패스
                    if (ta[33].ToString() == "1"
                        && Convert.ToInt32(ta[62]) >= 4 && Convert.ToInt32(ta[63]) >= 4 && Convert.ToInt32(ta[64]) >= 4
                        && Convert.ToInt32(ta[65]) >= 4 && Convert.ToInt32(ta[66]) >= 4 && Convert.ToInt32(ta[67]) >= 4
                        && Convert.ToInt32(ta[68]) >= 4 && Convert.ToInt32(ta[69]) >= 4 && Convert.ToInt32(ta[70]) >= 4
                        && Convert.ToInt32(ta[71]) >= 4)
                    {
                        // This point is reached only when field 33 is "1" and every field from 62
                        // through 71 converts to 4 or more. The code 8 also meets ">= 4", so a row
                        // whose ten values are all 4 or 8 is dropped. If one of them is 3, the row
                        // is kept. Because && stops at the first false test, a non-numeric value
                        // in these fields throws here only when field 33 is "1".
                        continue;
                    }
                    //인식기술 심하게손상이면서 단기기억 이상있음이면 패스
                    if (ta[36].ToString() == "3" && ta[35].ToString() == "1")
                    {
                        // This is a text comparison on both fields: the row is dropped only when
                        // field 36 is exactly "3" and field 35 is exactly "1".
                        continue;
                    }
                    //체위변경 또는 일어나앉기와 옮겨앉기, 방밖으로나오기가 모두 전적인 도움이면 패스
                    if ((Convert.ToInt32(ta[67]) >= 4 || Convert.ToInt32(ta[68]) >= 4)
                        && Convert.ToInt32(ta[69]) >= 4 && Convert.ToInt32(ta[70]) >= 4)
                    {
                        // The row is dropped when field 67 or field 68 is 4 or more, and fields 69
                        // and 70 are both 4 or more. For example, 67=2, 68=4, 69=4, 70=8 is
                        // dropped, while 67=2, 68=4, 69=3, 70=8 is kept. Each Convert.ToInt32 here
                        // throws on a DBNull or non-numeric value, and that aborts the whole
                        // report.
                        continue;
                    }
                    //소변조절이 자주 실금함 또는 조절 못함이 아니면 패스
                    if (!(
                        ta[74].ToString() == "2"
                        || ta[74].ToString() == "3"
                        ))
                    {
                        // Only rows whose field 74 text is "2" or "3" survive. This is what lets
                        // the field 74 switch further down work without a default branch, because
                        // it always reaches case 2 or case 3 and adds its entry.
                        continue;
                    }

                    // The name is trimmed here, but field 2 is trimmed only for the duplicate key.
                    // The birth value takes the first six characters of the untrimmed text, so a
                    // leading space shifts it, and text shorter than six characters throws.
                    listName.Add(ta[1].ToString().Trim());
                    listBirthDay.Add(ta[2].ToString().Substring(0, 6));

                    // Each switch is expected to add exactly one entry for the row built below,
                    // which reads only the last entry of each list. A code outside the listed
                    // cases adds its raw value.
                    switch (Convert.ToInt32(ta[5]))//평가서종류
                    {
                        case 1://입원
                            listType.Add("입원평가");
                            break;
                        case 2://계속입원
                            listType.Add("계속입원평가");
                            break;
                        case 3://이전환자평가표적용
                            listType.Add("이전환자평가표적용");
                            break;
                        default:
                            listType.Add(ta[5].ToString());
                            break;
                    }
                    // Like the field 5 switch, each switch below converts the raw value with
                    // Convert.ToInt32 before matching. A value that cannot be converted throws
                    // instead of reaching the default branch.
                    switch (Convert.ToInt32(ta[33]))//혼수
                    {
                        case 0://아님
                            listLowConsciousnessCode.Add("아님");
                            break;
                        case 1://혼수
                            listLowConsciousnessCode.Add("혼수");
                            break;
                        default:
                            listLowConsciousnessCode.Add(ta[33].ToString());
                            break;
                    }
                    switch (Convert.ToInt32(ta[35])) //단기기억
                    {
                        case 0:
                            listMemoryCode.Add("정상");
                            break;
                        case 1:
                            listMemoryCode.Add("이상 있음");
                            break;
                        case 2:
                            listMemoryCode.Add("확인 불가");
                            break;
                        default:
                            listMemoryCode.Add(ta[35].ToString());
                            break;
                    }
                    switch (Convert.ToInt32(ta[36])) //인식기술
                    {
                        case 0:
                            listCognitiveCode.Add("합리적의사결정");
                            break;
                        case 1:
                            listCognitiveCode.Add("의사결정어려움");
                            break;
                        case 2:
                            listCognitiveCode.Add("다소 손상");
                            break;
                        case 3:
                            listCognitiveCode.Add("심하게손상");
                            break;
                        default:
                            listCognitiveCode.Add(ta[36].ToString());
                            break;
                    }
                    // Fields 62 through 71 share one scale: 0 to 4 in order of increasing help,
                    // plus 8. The exclusion tests above treat both 4 and 8 as meeting the ">= 4"
                    // threshold.
                    switch (Convert.ToInt32(ta[62])) //옷 벗고 입기
                    {
                        case 0:
                            listClothingCode.Add("완전 자립");
                            break;
                        case 1:
                            listClothingCode.Add("감독 필요");
                            break;
                        case 2:
                            listClothingCode.Add("약간의 도움");
                            break;
                        case 3:
                            listClothingCode.Add("상당한 도움");
                            break;
                        case 4:
                            listClothingCode.Add("전적인 도움");
                            break;
                        case 8:
                            listClothingCode.Add("행위 발생안함");
                            break;
                        default:
                            listClothingCode.Add(ta[62].ToString());
                            break;
                    }
                    switch (Convert.ToInt32(ta[63])) //세수하기
                    {
                        case 0:
                            listFaceWashingCode.Add("완전 자립");
                            break;
                        case 1:
                            listFaceWashingCode.Add("감독 필요");
                            break;
                        case 2:
                            listFaceWashingCode.Add("약간의 도움");
                            break;
                        case 3:
                            listFaceWashingCode.Add("상당한 도움");
                            break;
                        case 4:
                            listFaceWashingCode.Add("전적인 도움");
                            break;
                        case 8:
                            listFaceWashingCode.Add("행위 발생안함");
                            break;
                        default:
                            listFaceWashingCode.Add(ta[63].ToString());
                            break;
                    }
                    switch (Convert.ToInt32(ta[64])) //양치질하기
                    {
                        case 0:
                            listBrushingCode.Add("완전 자립");
                            break;
                        case 1:
                            listBrushingCode.Add("감독 필요");
                            break;
                        case 2:
                            listBrushingCode.Add("약간의 도움");
                            break;
                        case 3:
                            listBrushingCode.Add("상당한 도움");
                            break;
                        case 4:
                            listBrushingCode.Add("전적인 도움");
                            break;
                        case 8:
                            listBrushingCode.Add("행위 발생안함");
                            break;
                        default:
                            listBrushingCode.Add(ta[64].ToString());
                            break;
                    }
                    switch (Convert.ToInt32(ta[65])) //목욕하기
                    {
                        case 0:
                            listBathingCode.Add("완전 자립");
                            break;
                        case 1:
                            listBathingCode.Add("감독 필요");
                            break;
                        case 2:
                            listBathingCode.Add("약간의 도움");
                            break;
                        case 3:
                            listBathingCode.Add("상당한 도움");
                            break;
                        case 4:
                            listBathingCode.Add("전적인 도움");
                            break;
                        case 8:
                            listBathingCode.Add("행위 발생안함");
                            break;
                        default:
                            listBathingCode.Add(ta[65].ToString());
                            break;
                    }
                    switch (Convert.ToInt32(ta[66])) // 식사하기
                    {
                        case 0:
                            listEatingCode.Add("완전 자립");
                            break;
                        case 1:
                            listEatingCode.Add("감독 필요");
                            break;
                        case 2:
                            listEatingCode.Add("약간의 도움");
                            break;
                        case 3:
                            listEatingCode.Add("상당한 도움");
                            break;
                        case 4:
                            listEatingCode.Add("전적인 도움");
                            break;
                        case 8:
                            listEatingCode.Add("행위 발생안함");
                            break;
                        default:
                            listEatingCode.Add(ta[66].ToString());
                            break;
                    }
                    switch (Convert.ToInt32(ta[67])) //체위 변경하기
                    {
                        case 0:
                            listBodyPositionCode.Add("완전 자립");
                            break;
                        case 1:
                            listBodyPositionCode.Add("감독 필요");
                            break;
                        case 2:
                            listBodyPositionCode.Add("약간의 도움");
                            break;
                        case 3:
                            listBodyPositionCode.Add("상당한 도움");
                            break;
                        case 4:
                            listBodyPositionCode.Add("전적인 도움");
                            break;
                        case 8:
                            listBodyPositionCode.Add("행위 발생안함");
                            break;
                        default:
                            listBodyPositionCode.Add(ta[67].ToString());
                            break;
                    }
                    switch (Convert.ToInt32(ta[68])) //일어나 앉기
                    {
                        case 0:
                            listGetUpSitCode.Add("완전 자립");
                            break;
                        case 1:
                            listGetUpSitCode.Add("감독 필요");
                            break;
                        case 2:
                            listGetUpSitCode.Add("약간의 도움");
                            break;
                        case 3:
                            listGetUpSitCode.Add("상당한 도움");
                            break;
                        case 4:
                            listGetUpSitCode.Add("전적인 도움");
                            break;
                        case 8:
                            listGetUpSitCode.Add("행위 발생안함");
                            break;
                        default:
                            listGetUpSitCode.Add(ta[68].ToString());
                            break;
                    }
                    switch (Convert.ToInt32(ta[69])) // 옮겨앉기
                    {
                        case 0:
                            listMoveSitCode.Add("완전 자립");
                            break;
                        case 1:
                            listMoveSitCode.Add("감독 필요");
                            break;
                        case 2:
                            listMoveSitCode.Add("약간의 도움");
                            break;
                        case 3:
                            listMoveSitCode.Add("상당한 도움");
                            break;
                        case 4:
                            listMoveSitCode.Add("전적인 도움");
                            break;
                        case 8:
                            listMoveSitCode.Add("행위 발생안함");
                            break;
                        default:
                            listMoveSitCode.Add(ta[69].ToString());
                            break;
                    }
                    switch (Convert.ToInt32(ta[70])) //방밖으로 나오기
                    {
                        case 0:
                            listRoomOutCode.Add("완전 자립");
                            break;
                        case 1:
                            listRoomOutCode.Add("감독 필요");
                            break;
                        case 2:
                            listRoomOutCode.Add("약간의 도움");
                            break;
                        case 3:
                            listRoomOutCode.Add("상당한 도움");
                            break;
                        case 4:
                            listRoomOutCode.Add("전적인 도움");
                            break;
                        case 8:
                            listRoomOutCode.Add("행위 발생안함");
                            break;
                        default:
                            listRoomOutCode.Add(ta[70].ToString());
                            break;
                    }
                    switch (Convert.ToInt32(ta[71])) // 화장실 사용하기
                    {
                        case 0:
                            listToiletUseCode.Add("완전 자립");
                            break;
                        case 1:
                            listToiletUseCode.Add("감독 필요");
                            break;
                        case 2:
                            listToiletUseCode.Add("약간의 도움");
                            break;
                        case 3:
                            listToiletUseCode.Add("상당한 도움");
                            break;
                        case 4:
                            listToiletUseCode.Add("전적인 도움");
                            break;
                        case 8:
                            listToiletUseCode.Add("행위 발생안함");
                            break;
                        default:
                            listToiletUseCode.Add(ta[71].ToString());
                            break;
                    }

                    // There is no default branch here. That is safe only because the test before
                    // the switches keeps just the texts "2" and "3". If that filter is widened, a
                    // row with another code would add nothing, and the read of the last
                    // listBladderControlCode entry below would show the previous row's label or
                    // throw on the first row.
                    switch (Convert.ToInt32(ta[74])) //소변조절
                    {
                        case 0:
                            listBladderControlCode.Add("조절할 수 있음");
                            break;
                        case 1:
                            listBladderControlCode.Add("가끔 실금함");
                            break;
                        case 2:
                            listBladderControlCode.Add("자주 실금함");
                            break;
                        case 3:
                            listBladderControlCode.Add("조절 못함");
                            break;
                    }
                    switch (Convert.ToInt32(ta[81])) //유치도뇨관삽입
                    {
                        case 0:
                            listCatheterInsertCode.Add("안함");
                            break;
                        case 1:
                            listCatheterInsertCode.Add("삽입");
                            break;
                        default:
                            listCatheterInsertCode.Add(ta[81].ToString());
                            break;
                    }
                    switch (Convert.ToInt32(ta[188])) //배뇨관련 루 관리
                    {
                        case 0:
                            listBladderOrCatheterManageCode.Add("안함");
                            break;
                        case 1:
                            listBladderOrCatheterManageCode.Add("관리");
                            break;
                        default:
                            listBladderOrCatheterManageCode.Add(ta[188].ToString());
                            break;
                    }

                    // Cells are assigned by column name, so the order of the Columns.Add calls
                    // above does not matter here. Each value is the entry just appended for this
                    // row.
                    DataRow dr_insert = tb.NewRow();
                    dr_insert["이름"] = listName[listName.Count - 1];
                    dr_insert["생년"] = listBirthDay[listBirthDay.Count - 1];
                    dr_insert["평가구분"] = listType[listType.Count - 1];
                    dr_insert["혼수"] = listLowConsciousnessCode[listLowConsciousnessCode.Count - 1];
                    dr_insert["단기기억"] = listMemoryCode[listMemoryCode.Count - 1];
                    dr_insert["인식기술"] = listCognitiveCode[listCognitiveCode.Count - 1];
                    dr_insert["옷벗고입기"] = listClothingCode[listClothingCode.Count - 1];
                    dr_insert["세수하기"] = listFaceWashingCode[listFaceWashingCode.Count - 1];
                    dr_insert["양치질하기"] = listBrushingCode[listBrushingCode.Count - 1];
                    dr_insert["목욕하기"] = listBathingCode[listBathingCode.Count - 1];
                    dr_insert["식사하기"] = listEatingCode[listEatingCode.Count - 1];
                    dr_insert["체위변경하기"] = listBodyPositionCode[listBodyPositionCode.Count - 1];
                    dr_insert["일어나앉기"] = listGetUpSitCode[listGetUpSitCode.Count - 1];
                    dr_insert["옮겨앉기"] = listMoveSitCode[listMoveSitCode.Count - 1];
                    dr_insert["방밖으로나오기"] = listRoomOutCode[listRoomOutCode.Count - 1];
                    dr_insert["화장실 사용하기"] = listToiletUseCode[listToiletUseCode.Count - 1];
                    dr_insert["소변조절"] = listBladderControlCode[listBladderControlCode.Count - 1];
                    dr_insert["유치도뇨관삽입"] = listCatheterInsertCode[listCatheterInsertCode.Count - 1];
                    dr_insert["배뇨관련 루 관리"] = listBladderOrCatheterManageCode[listBladderOrCatheterManageCode.Count - 1];
                    // Rows are added in view order, which means by visit date, then name, then
                    // field 2, then field 4 descending.
                    tb.Rows.Add(dr_insert);
                }
            }

            return tb;
        }

        #endregion


        #region 욕창관련



        /**
         * 고위험군분모만들기
         */
        public string GetProprietyEstimate_newhigh(string _year, string _month, ref List<string> _listNewHighName,ref List<string> _listHighName)
        {
            // m_Str is never reassigned, so the method always returns the empty string. Its
            // results reach the caller only through the two ref lists, which are appended to and
            // never cleared, so entries from earlier calls remain.
            string m_Str = "";

            string year = Convert.ToInt32(_year).ToString("0###");
            //검색 달력을 움직이는 기준
            string month = Convert.ToInt32(_month).ToString("0#");
            string Beforemonth = "";
            string BeforeYear = "";

            // The previous month is worked out from the formatted value of month minus 1. For
            // _month "1", the value is "00", so _year "2015" gives BeforeYear "2014" and
            // Beforemonth "12". For _month "7", it gives "2015" and "06".
            if ((Convert.ToInt32(_month) - 1).ToString("0#") == "00")
            {
                BeforeYear = (Convert.ToInt32(_year) - 1).ToString("0###");
                Beforemonth = "12";
            }
            else
            {
                BeforeYear = Convert.ToInt32(_year).ToString("0###");
                Beforemonth = (Convert.ToInt32(_month) - 1).ToString("0#");
            }

            int sum_high = 0;
            int sum_new = 0;
            int new_sum_high = 0;

            // These are parallel lists. Position i in each list describes the i-th previous-month
            // row stored, so the idx found in the search below indexes all of them together.
            List<string> listName_pre = new List<string>();
            List<string> listRegistrationNumber_pre = new List<string>();
            List<int> listTransferBedridden_pre = new List<int>();
            List<int> listGetUpSit_pre = new List<int>();
            List<int> listMoveSit_pre = new List<int>();
            List<int> listRoomOut_pre = new List<int>();
            List<int> listUlcerStage1_pre = new List<int>();
            List<int> listUlcerStage2_pre = new List<int>();
            List<int> listUlcerStage3_pre = new List<int>();
            List<int> listUlcerStage4_pre = new List<int>();
            List<string> listVisitType_pre = new List<string>();

            // With a four-digit year and a two-digit month, comparing the strings orders them the
            // same way as the dates. January 2015 selects "201412" through "201501", so the view
            // holds exactly two consecutive months.
            this.tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) >= '" + BeforeYear + Beforemonth
                    + "' and Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) <= '" + year + month + "'"; //방문일자
            // The sort matches the one used by ProprietyEstimate_lowurineDetail. A current-month
            // row can only be paired with previous-month rows that came earlier in this order,
            // because the lists are filled as the loop goes.
            this.tb_SAMData.DefaultView.Sort = this.fieldDB.listInfoField_SAM[211][1] + " ASC, "//방문일자
                    + this.fieldDB.listInfoField_SAM[1][1] + " ASC, "//성명
                    + this.fieldDB.listInfoField_SAM[2][1] + " ASC, "//주민등록번호
                    + this.fieldDB.listInfoField_SAM[4][1] + " DESC";//방문구분

            // When no row falls in the two months, both ref lists stay untouched and the empty
            // string is returned.
            if (this.tb_SAMData.DefaultView.Count > 0)
            {
                // The returned array is read at the same index as the view, so it is consumed in
                // this view's filter and sort order. A value of 1 drops the row before any other
                // test, including the previous-month check.
                int[] _NoUsedData = GetNoUsedData(tb_SAMData, 1);
                for (int index = 0; index < this.tb_SAMData.DefaultView.Count; index++)
                {
                    DataRow dr = this.tb_SAMData.DefaultView[index].Row;
                    object[] ta = dr.ItemArray;

                    #region 없어야 할 자료 있는지 검색

                    if (_NoUsedData[index] == 1)
                    {
                        continue;
                    }
                    else if (ta[211].ToString().Substring(13, 2) == Beforemonth)//방문일자
                    {
                        //이전달
                        listName_pre.Add(ta[1].ToString());//@이름
                        // A row reaches this branch when its two month characters equal
                        // Beforemonth. The range covers only two consecutive months, so the month
                        // digits alone separate previous-month rows from current-month ones.
                        // Previous-month rows are only stored and never reported themselves.
                        listRegistrationNumber_pre.Add(ta[2].ToString());//@주민등록번호
                        listVisitType_pre.Add(ta[3].ToString());//@방문구분
                        listTransferBedridden_pre.Add(Convert.ToInt32(ta[67]));//체위변경하기
                        listGetUpSit_pre.Add(Convert.ToInt32(ta[68]));//일어나 앉기
                        listMoveSit_pre.Add(Convert.ToInt32(ta[69]));//옮겨 앉기
                        listRoomOut_pre.Add(Convert.ToInt32(ta[70]));//방 밖으로 나오기
                        listUlcerStage1_pre.Add(Convert.ToInt32(ta[156]));//압박궤양1단계
                        listUlcerStage2_pre.Add(Convert.ToInt32(ta[157]));//압박궤양2단계
                        listUlcerStage3_pre.Add(Convert.ToInt32(ta[158]));//압박궤양3단계
                        listUlcerStage4_pre.Add(Convert.ToInt32(ta[159]));//압박궤양4단계
                        new_sum_high++;

                        // Skipping here keeps a previous-month row from being compared against the
                        // list it was just added to.
                        continue;
                    }
                    #endregion


                    // This is a linear search over the stored previous-month rows, repeated for
                    // every current-month row.
                    int idx = 0;

                    for (; idx < listRegistrationNumber_pre.Count; idx++)
                    {
                        // Both keys are compared as untrimmed text. The stored values were taken
                        // untrimmed as well, so "123 " and "123" do not match.
                        if (ta[2].ToString() == listRegistrationNumber_pre[idx] && ta[3].ToString() == listVisitType_pre[idx])
                        {
                            #region 이런사람은 이전환자평가표 적용이라서 카운팅을 하지 못한다

                            // && binds tighter than ||, so this reads as (flag && field 5 is "2")
                            // || (!flag && field 5 is not "1"). With the flag set, only "2"
                            // passes. With it cleared, any value except "1" passes, for example
                            // "2" or "3".
                            if (m_이전환자평가표적용경우전달비교에서제외할것인지 && ta[5].ToString() == "2"
                                    ||
                                    !m_이전환자평가표적용경우전달비교에서제외할것인지 && ta[5].ToString() != "1"
                                )
                            { } else {
                                // continue moves the inner search to the next stored entry, not to
                                // the next view row. The test reads only the current row, so it
                                // fails again for every later match with the same keys, and a row
                                // that fails it is never counted.
                                continue;
                            }
                            #endregion


                            // 전월과 당월 모두 체위변경, 일어나앉기, 옮겨앉기, 방 밖으로 나오기 중 하나 이상이 상당한 도움 이상
                            if ((Convert.ToInt32(listTransferBedridden_pre[idx]) >= 3
                                || Convert.ToInt32(listGetUpSit_pre[idx]) >= 3
                                || Convert.ToInt32(listMoveSit_pre[idx]) >= 3
                                || Convert.ToInt32(listRoomOut_pre[idx]) >= 3
                                )
                                &&
                                (Convert.ToInt32(ta[67]) >= 3
                                || Convert.ToInt32(ta[68]) >= 3
                                || Convert.ToInt32(ta[69]) >= 3
                                || Convert.ToInt32(ta[70]) >= 3
                                ))
                            {
                                // The current row counts for the 고위험군 list when at least one of
                                // fields 67 to 70 is 3 or more in both months. For example, a
                                // previous 67=3 together with a current 70=4 qualifies. The name
                                // is trimmed, unlike the stored match keys.
                                _listHighName.Add(ta[1].ToString().Trim());
                                sum_high++;
                                // FileLog.write is given a file name, a label and the untrimmed
                                // field 2 text of each row that enters the 고위험군 list.
                                FileLog.write("고위험군분모.txt", "세부고위험군분모", ta[2].ToString());

                                // 전월 압박궤양이 없고 당월 압박궤양이 생긴 경우 신규
                                if (listUlcerStage1_pre[idx]
                                    + listUlcerStage2_pre[idx]
                                    + listUlcerStage3_pre[idx]
                                    + listUlcerStage4_pre[idx]
                                     == 0
                                    &&
                                    Convert.ToInt32(ta[156].ToString())
                                    + Convert.ToInt32(ta[157].ToString())
                                    + Convert.ToInt32(ta[158].ToString())
                                    + Convert.ToInt32(ta[159].ToString())
                                     >= 1)
                                {
                                    // A name is added to this list only after the same row has
                                    // been added to _listHighName, so every name here also appears
                                    // in that list. The four previous stage values must add up to
                                    // 0 and the current ones to at least 1. For example, previous
                                    // 0,0,0,0 and current 0,1,0,0 qualifies.
                                    _listNewHighName.Add(ta[1].ToString().Trim());
                                    sum_new++;
                                }
                            }
                            // The search stops at the first stored entry whose keys match and
                            // whose field 5 test passes. Any later previous-month duplicate with
                            // the same keys is ignored, whether or not this row was counted.
                            break;
                        }
                    }
                }
                if (sum_high == 0) sum_high = 1;
            }

            return m_Str;
        }


        // 고위험군세부내역 만들기
        public System.Data.DataTable ProprietyEstimate_newhighDetail(string _year, string _month)
        {

            // The table stays empty with its eleven columns when no pair qualifies.
            DataTable tb = new DataTable();

            int sum_new = 0;
            int new_sum_high = 0;

            string year = Convert.ToInt32(_year).ToString("0###");
            //검색 달력을 움직이는 기준
            string month = Convert.ToInt32(_month).ToString("0#");
            string Beforemonth = "";
            string BeforeYear = "";

            // This is the same previous-month calculation as in GetProprietyEstimate_newhigh:
            // _month "1" of "2015" gives "2014" and "12".
            if ((Convert.ToInt32(_month) - 1).ToString("0#") == "00")
            {
                BeforeYear = (Convert.ToInt32(_year) - 1).ToString("0###");
                Beforemonth = "12";
            }
            else
            {
                BeforeYear = Convert.ToInt32(_year).ToString("0###");
                Beforemonth = (Convert.ToInt32(_month) - 1).ToString("0#");
            }

            // These parallel lists share an index in the same way as those in
            // GetProprietyEstimate_newhigh and are filled from the same fields.
            List<string> listName_pre = new List<string>();
            List<string> listRegistrationNumber_pre = new List<string>();
            List<string> listVisitType_pre = new List<string>();
            List<int> listTransferBedridden_pre = new List<int>();
            List<int> listGetUpSit_pre = new List<int>();
            List<int> listMoveSit_pre = new List<int>();
            List<int> listRoomOut_pre = new List<int>();
            List<int> listUlcerStage1_pre = new List<int>();
            List<int> listUlcerStage2_pre = new List<int>();
            List<int> listUlcerStage3_pre = new List<int>();
            List<int> listUlcerStage4_pre = new List<int>();

            // The filter and sort are the same as in GetProprietyEstimate_newhigh, so both methods
            // see the same rows in the same order and qualify the same cases.
            this.tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) >= '" + BeforeYear + Beforemonth
                    + "' and Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) <= '" + year + month + "'"; //방문일자
            this.tb_SAMData.DefaultView.Sort = this.fieldDB.listInfoField_SAM[211][1] + " ASC, "//방문일자
                    + this.fieldDB.listInfoField_SAM[1][1] + " ASC, "//성명
                    + this.fieldDB.listInfoField_SAM[2][1] + " ASC, "//주민등록번호
                    + this.fieldDB.listInfoField_SAM[4][1] + " DESC";//방문구분

            // The order of these Columns.Add calls is part of the contract. Every column from 달
            // onward is filled by position starting at index 2, so inserting or moving a column
            // here shifts the values written below.
            tb.Columns.Add("이름");
            tb.Columns.Add("생년월일");
            tb.Columns.Add("달");
            tb.Columns.Add("체위변경");
            tb.Columns.Add("일어나앉기");
            tb.Columns.Add("옮겨앉기");
            tb.Columns.Add("방 밖으로 나오기");
            tb.Columns.Add("압박궤양1단계");
            tb.Columns.Add("압박궤양2단계");
            tb.Columns.Add("압박궤양3단계");
            tb.Columns.Add("압박궤양4단계");


            if (this.tb_SAMData.DefaultView.Count > 0)
            {
                // As in GetProprietyEstimate_newhigh, entries of this array are read at the view
                // index, and a 1 drops the row before the month test.
                int[] _NoUsedData = GetNoUsedData(tb_SAMData, 1);
                for (int index = 0; index < this.tb_SAMData.DefaultView.Count; index++)
                {
                    DataRow dr = this.tb_SAMData.DefaultView[index].Row;
                    object[] ta = dr.ItemArray;

                    #region 없어야 할 자료 있는지 검색

                    if (_NoUsedData[index] == 1)
                    {
                        continue;
                    }
                    else if (ta[211].ToString().Substring(13, 2) == Beforemonth)//방문일자
                    {
                        //이전달
                        listName_pre.Add(ta[1].ToString());//@이름
                        // Previous-month rows are only stored here. The month digits distinguish
                        // them because the filter spans just two consecutive months.
                        listRegistrationNumber_pre.Add(ta[2].ToString());//@주민등록번호
                        listVisitType_pre.Add(ta[3].ToString());//@방문구분
                        listTransferBedridden_pre.Add(Convert.ToInt32(ta[67]));//체위변경하기
                        listGetUpSit_pre.Add(Convert.ToInt32(ta[68]));//일어나 앉기
                        listMoveSit_pre.Add(Convert.ToInt32(ta[69]));//옮겨 앉기
                        listRoomOut_pre.Add(Convert.ToInt32(ta[70]));//방 밖으로 나오기
                        listUlcerStage1_pre.Add(Convert.ToInt32(ta[156]));//압박궤양1단계
                        listUlcerStage2_pre.Add(Convert.ToInt32(ta[157]));//압박궤양2단계
                        listUlcerStage3_pre.Add(Convert.ToInt32(ta[158]));//압박궤양3단계
                        listUlcerStage4_pre.Add(Convert.ToInt32(ta[159]));//압박궤양4단계

                        continue;
                    }
                    #endregion

                    int idx = 0;

                    for (; idx < listRegistrationNumber_pre.Count; idx++)
                    {
                        // The match is on untrimmed field 2 and field 3 text, the same as in
                        // GetProprietyEstimate_newhigh.
                        if (ta[2].ToString() == listRegistrationNumber_pre[idx] && ta[3].ToString() == listVisitType_pre[idx])
                        {
                            #region 이런사람은 이전환자평가표 적용이라서 카운팅을 하지 못한다

                            // The precedence and flag behaviour are the same as in
                            // GetProprietyEstimate_newhigh. When the flag is set, only field 5 "2"
                            // passes; when it is cleared, anything except "1" passes.
                            if (m_이전환자평가표적용경우전달비교에서제외할것인지 && ta[5].ToString() == "2"
                                    ||
                                    !m_이전환자평가표적용경우전달비교에서제외할것인지 && ta[5].ToString() != "1"
                                )
                            { } else {
                                // This continue also advances the inner search. Because the test
                                // depends only on the current row, a failing row is never emitted.
                                continue;
                            }
                            #endregion

                            // 전월과 당월 모두 체위변경, 일어나앉기, 옮겨앉기, 방 밖으로 나오기 중 하나 이상이 상당한 도움 이상
                            if (
                                (
                                Convert.ToInt32(listTransferBedridden_pre[idx]) >= 3
                                || Convert.ToInt32(listGetUpSit_pre[idx]) >= 3
                                || Convert.ToInt32(listMoveSit_pre[idx]) >= 3
                                || Convert.ToInt32(listRoomOut_pre[idx]) >= 3
                                )
                                &&
                                (
                                Convert.ToInt32(ta[67]) >= 3
                                || Convert.ToInt32(ta[68]) >= 3
                                || Convert.ToInt32(ta[69]) >= 3
                                || Convert.ToInt32(ta[70]) >= 3
                                )
                                )
                            {
                                // 전월 압박궤양이 없고 당월 압박궤양이 생긴 경우
                                if (
                                    listUlcerStage1_pre[idx]
                                    + listUlcerStage2_pre[idx]
                                    + listUlcerStage3_pre[idx]
                                    + listUlcerStage4_pre[idx]
                                     == 0
                                    &&
                                    Convert.ToInt32(ta[156].ToString())
                                    + Convert.ToInt32(ta[157].ToString())
                                    + Convert.ToInt32(ta[158].ToString())
                                    + Convert.ToInt32(ta[159].ToString())
                                     >= 1
                                    )
                                {
                                    // listpreMonth_temp collects the previous-month row and
                                    // listcurMonth_temp the current-month row. Each ends with nine
                                    // values: a month label, four activity labels and four stage
                                    // values.
                                    List<string> listpreMonth_temp = new List<string>();
                                    List<string> listcurMonth_temp = new List<string>();

                                    // The name and the first six characters of field 2 are taken
                                    // from the current-month row and written on both output rows,
                                    // so the previous-month row shows the current row's values,
                                    // not the ones stored in listName_pre.
                                    string curName = ta[1].ToString().Trim();
                                    string curBirthDay = ta[2].ToString().Substring(0, 6);

                                    // The month labels are unpadded. _month "07" gives "7월" for
                                    // the current row and "6월" for the previous one, and _month
                                    // "1" gives "1월" and "12월". Each label is the first entry of
                                    // its list and so fills the 달 column.
                                    listcurMonth_temp.Add(Convert.ToInt32(_month).ToString() + "월");
                                    if (Convert.ToInt32(_month) == 1) listpreMonth_temp.Add("12월");
                                    else listpreMonth_temp.Add((Convert.ToInt32(_month) - 1).ToString() + "월");

                                    sum_new++;
                                    // The current row's four activity labels are taken from fields
                                    // 67 to 70 in that order and fill the columns 체위변경 to 방 밖으로
                                    // 나오기.
                                    switch (Convert.ToInt32(ta[67]))
                                    {
                                        case 0:
                                            listcurMonth_temp.Add("완전 자립");
                                            break;
                                        case 1:
                                            listcurMonth_temp.Add("감독 필요");
                                            break;
                                        case 2:
                                            listcurMonth_temp.Add("약간의 도움");
                                            break;
                                        case 3:
                                            listcurMonth_temp.Add("상당한 도움");
                                            break;
                                        case 4:
                                            listcurMonth_temp.Add("전적인 도움");
                                            break;
                                        case 8:
                                            listcurMonth_temp.Add("행위 발생안함");
                                            break;
                                        default:
                                            listcurMonth_temp.Add(ta[67].ToString());
                                            break;
                                    }
                                    switch (Convert.ToInt32(ta[68]))
                                    {
                                        case 0:
                                            listcurMonth_temp.Add("완전 자립");
                                            break;
                                        case 1:
                                            listcurMonth_temp.Add("감독 필요");
                                            break;
                                        case 2:
                                            listcurMonth_temp.Add("약간의 도움");
                                            break;
                                        case 3:
                                            listcurMonth_temp.Add("상당한 도움");
                                            break;
                                        case 4:
                                            listcurMonth_temp.Add("전적인 도움");
                                            break;
                                        case 8:
                                            listcurMonth_temp.Add("행위 발생안함");
                                            break;
                                        default:
                                            listcurMonth_temp.Add(ta[68].ToString());
                                            break;
                                    }
                                    switch (Convert.ToInt32(ta[69]))
                                    {
                                        case 0:
                                            listcurMonth_temp.Add("완전 자립");
                                            break;
                                        case 1:
                                            listcurMonth_temp.Add("감독 필요");
                                            break;
                                        case 2:
                                            listcurMonth_temp.Add("약간의 도움");
                                            break;
                                        case 3:
                                            listcurMonth_temp.Add("상당한 도움");
                                            break;
                                        case 4:
                                            listcurMonth_temp.Add("전적인 도움");
                                            break;
                                        case 8:
                                            listcurMonth_temp.Add("행위 발생안함");
                                            break;
                                        default:
                                            listcurMonth_temp.Add(ta[69].ToString());
                                            break;
                                    }
                                    switch (Convert.ToInt32(ta[70]))
                                    {
                                        case 0:
                                            listcurMonth_temp.Add("완전 자립");
                                            break;
                                        case 1:
                                            listcurMonth_temp.Add("감독 필요");
                                            break;
                                        case 2:
                                            listcurMonth_temp.Add("약간의 도움");
                                            break;
                                        case 3:
                                            listcurMonth_temp.Add("상당한 도움");
                                            break;
                                        case 4:
                                            listcurMonth_temp.Add("전적인 도움");
                                            break;
                                        case 8:
                                            listcurMonth_temp.Add("행위 발생안함");
                                            break;
                                        default:
                                            listcurMonth_temp.Add(ta[70].ToString());
                                            break;
                                    }

                                    // The previous row's labels come from the ints stored in the
                                    // parallel lists at idx, in the same field order as the
                                    // current row's, so the two output rows line up column by
                                    // column.
                                    switch (Convert.ToInt32(listTransferBedridden_pre[idx]))
                                    {
                                        case 0:
                                            listpreMonth_temp.Add("완전 자립");
                                            break;
                                        case 1:
                                            listpreMonth_temp.Add("감독 필요");
                                            break;
                                        case 2:
                                            listpreMonth_temp.Add("약간의 도움");
                                            break;
                                        case 3:
                                            listpreMonth_temp.Add("상당한 도움");
                                            break;
                                        case 4:
                                            listpreMonth_temp.Add("전적인 도움");
                                            break;
                                        case 8:
                                            listpreMonth_temp.Add("행위 발생안함");
                                            break;
                                        default:
                                            listpreMonth_temp.Add(listTransferBedridden_pre[idx].ToString());
                                            break;
                                    }
                                    switch (Convert.ToInt32(listGetUpSit_pre[idx]))
                                    {
                                        case 0:
                                            listpreMonth_temp.Add("완전 자립");
                                            break;
                                        case 1:
                                            listpreMonth_temp.Add("감독 필요");
                                            break;
                                        case 2:
                                            listpreMonth_temp.Add("약간의 도움");
                                            break;
                                        case 3:
                                            listpreMonth_temp.Add("상당한 도움");
                                            break;
                                        case 4:
                                            listpreMonth_temp.Add("전적인 도움");
                                            break;
                                        case 8:
                                            listpreMonth_temp.Add("행위 발생안함");
                                            break;
                                        default:
                                            listpreMonth_temp.Add(listGetUpSit_pre[idx].ToString());
                                            break;
                                    }
                                    switch (Convert.ToInt32(listMoveSit_pre[idx]))
                                    {
                                        case 0:
                                            listpreMonth_temp.Add("완전 자립");
                                            break;
                                        case 1:
                                            listpreMonth_temp.Add("감독 필요");
                                            break;
                                        case 2:
                                            listpreMonth_temp.Add("약간의 도움");
                                            break;
                                        case 3:
                                            listpreMonth_temp.Add("상당한 도움");
                                            break;
                                        case 4:
                                            listpreMonth_temp.Add("전적인 도움");
                                            break;
                                        case 8:
                                            listpreMonth_temp.Add("행위 발생안함");
                                            break;
                                        default:
                                            listpreMonth_temp.Add(listMoveSit_pre[idx].ToString());
                                            break;
                                    }
                                    switch (Convert.ToInt32(listRoomOut_pre[idx]))
                                    {
                                        case 0:
                                            listpreMonth_temp.Add("완전 자립");
                                            break;
                                        case 1:
                                            listpreMonth_temp.Add("감독 필요");
                                            break;
                                        case 2:
                                            listpreMonth_temp.Add("약간의 도움");
                                            break;
                                        case 3:
                                            listpreMonth_temp.Add("상당한 도움");
                                            break;
                                        case 4:
                                            listpreMonth_temp.Add("전적인 도움");
                                            break;
                                        case 8:
                                            listpreMonth_temp.Add("행위 발생안함");
                                            break;
                                        default:
                                            listpreMonth_temp.Add(listRoomOut_pre[idx].ToString());
                                            break;
                                    }

                                    // The stage values are written as plain text rather than
                                    // labels. The current row uses the field text as it stands,
                                    // while the previous row uses the stored ints, so a current
                                    // value such as "01" keeps its leading zero but a stored 1
                                    // shows as "1".
                                    listcurMonth_temp.Add(ta[156].ToString());
                                    listcurMonth_temp.Add(ta[157].ToString());
                                    listcurMonth_temp.Add(ta[158].ToString());
                                    listcurMonth_temp.Add(ta[159].ToString());
                                    listpreMonth_temp.Add(listUlcerStage1_pre[idx].ToString());
                                    listpreMonth_temp.Add(listUlcerStage2_pre[idx].ToString());
                                    listpreMonth_temp.Add(listUlcerStage3_pre[idx].ToString());
                                    listpreMonth_temp.Add(listUlcerStage4_pre[idx].ToString());
                                    new_sum_high++;

                                    // The previous-month row is added first and the current-month
                                    // row directly after it. Each qualifying case therefore
                                    // appears as two adjacent rows in before-and-after order.
                                    DataRow dr_insert = tb.NewRow();
                                    dr_insert["이름"] = curName;
                                    dr_insert["생년월일"] = curBirthDay;
                                    // The nine values fill columns 2 to 10, from 달 to 압박궤양4단계. A
                                    // switch that adds nothing would move every later value one
                                    // column to the left and leave 압박궤양4단계 empty, so a code
                                    // outside the listed cases adds its raw value.
                                    for (int iIndex = 0; iIndex < listpreMonth_temp.Count; iIndex++)
                                    {
                                        dr_insert[iIndex+2] = listpreMonth_temp[iIndex];
                                    }
                                    tb.Rows.Add(dr_insert);

                                    // A new DataRow is needed for the second row because a row
                                    // that has already been added to tb cannot be added again.
                                    dr_insert = tb.NewRow();
                                    dr_insert["이름"] = curName;
                                    dr_insert["생년월일"] = curBirthDay;
                                    for (int iIndex = 0; iIndex < listcurMonth_temp.Count; iIndex++)
                                    {
                                        dr_insert[iIndex+2] = listcurMonth_temp[iIndex];
                                    }
                                    
                                    tb.Rows.Add(dr_insert);
                                }
                            }
                            // As in GetProprietyEstimate_newhigh, only the first matching stored
                            // entry that passes the field 5 test is used for each current-month
                            // row.
                            break;
                        }
                    }
                }
            }

            // Pairs appear in the order their current-month rows occur in the view. This is why a
            // caller reading the table two rows at a time gets matching before-and-after pairs.
            return tb;
        }


        #endregion
        #endregion
    }
}
