/*
 * Sorts the rows of tb_SAMData for one month into lists of patient names, or into result tables,
 * according to flag columns and test dates. Each method first sets the shared
 * tb_SAMData.DefaultView to a filter on the chosen yyyyMM and a fixed sort. It then gets one skip
 * flag per view row from GetNoUsedData and walks the remaining rows by column position in
 * ItemArray. The Get… methods append names to lists the caller passes by ref and return an empty
 * string. The …Detail methods build and return a new DataTable with Korean headings, holding one
 * row per matching record. No method restores the view, so the filter and sort from the last call
 * stay on tb_SAMData.DefaultView.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;

using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Data.Common;


namespace DradaRel.DBCtrl
{
    public partial class MDData
    {
        #region 요양비 적정성 평가
        /// <summary>
        /// A kept row whose column 113 or 207 is "1" goes into _listdemName. If it also has column
        /// 53 equal to "1" and column 56 or 59 equal to "1", it then goes into _listMMSEName when
        /// its test dates pass, or into _listMMSE_Excep when they fail. The method only appends to
        /// the lists and never clears them, so a caller that reuses lists gets totals across calls.
        /// The returned string is never changed from "".
        /// </summary>
        public string GetProprietyEstimate_dem_MMSE(string _year, string _month, ref List<string> _listdemName, ref List<string> _listMMSEName, ref List<string> _listMMSE_Excep)
        {
            string ReturnStr = "";
            // These counters are local and not returned; only the ref lists carry results back.
            int intDem = 0;
            int intCorrect = 0;
            int intExcepLen = 0;

            // Pads the year to four digits and the month to two, so "2019" and "3" give "2019" and
            // "03", and YEAR + MONTH is "201903". Convert.ToInt32 throws if either argument is not
            // numeric.
            String YEAR = Convert.ToInt32(_year).ToString("0###");
            String MONTH = Convert.ToInt32(_month).ToString("0#");

            // Substring in a DataColumn expression counts from 1, so characters 10 to 15 of the
            // field named at listInfoField_SAM[211][1] must equal the yyyyMM key. Because the view
            // is shared, this replaces any filter an earlier call left on it.
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + YEAR + MONTH + "'";
            // The sort sets the view positions that both the loop and the noUse array below use,
            // so the sort must be in place before either reads the view.
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, "
                + fieldDB.listInfoField_SAM[1][1] + " ASC, "
                + fieldDB.listInfoField_SAM[2][1] + " ASC, "
                + fieldDB.listInfoField_SAM[4][1] + " DESC";
            // With no matching rows, none of the lists is touched and the empty string comes back.
            if (tb_SAMData.DefaultView.Count > 0)
            {
                // This is taken after the filter and sort are set and is read by the same view
                // position i as the rows. An entry of 1 skips that row entirely.
                int[] noUse = GetNoUsedData(tb_SAMData, 1);

                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    // The columns below are read by position in ItemArray, not by name, so every
                    // index depends on the table's column order.
                    DataRow drSAM = tb_SAMData.DefaultView[i].Row;
                    Object[] oSAM = drSAM.ItemArray;

                    if (noUse[i] == 1)
                    {
                    }
                    else
                    {
                        // Only this flag test decides membership of _listdemName. The date tests
                        // further down only choose which of the other two lists the name joins.
                        if (oSAM[113].ToString() == "1" || oSAM[207].ToString() == "1") //인지기능과 BPSD 중 치매효과
                        {
                            // Names are stored trimmed, and the same trimmed text goes into
                            // whichever test list the row joins below.
                            _listdemName.Add(Convert.ToString(oSAM[1]).Trim());
                            intDem++;

                            bool bTestValid = false;  //치매효과

                            // A row that fails this flag test stays only in _listdemName and joins
                            // neither _listMMSEName nor _listMMSE_Excep.
                            if (oSAM[53].ToString() == "1" && (oSAM[56].ToString() == "1" || oSAM[59].ToString() == "1"))//입원시 치매진행정도 선별
                            {
                                bTestValid = false;
                                // First test: the score in column 54 must be 0–30, and its date in
                                // column 55 must be an eight-digit yyyymmdd earlier than the
                                // evaluation date in column 6. Comparing yyyymmdd values as
                                // integers keeps calendar order. A blank or non-numeric value in
                                // column 54 or 6 makes Convert.ToInt32 throw.
                                if (Convert.ToInt32(oSAM[54]) <= 30 && Convert.ToInt32(oSAM[54]) >= 0 && oSAM[55].ToString().Length == 8 && Convert.ToInt32(oSAM[55]) < Convert.ToInt32(oSAM[6]))
                                {
                                    // The first three elements GetCheckDate returns are joined
                                    // with dashes and parsed by Convert.ToDateTime, which throws
                                    // if the result is not a valid date.
                                    string[] TargetDate = GetCheckDate(oSAM[6].ToString());
                                    string[] BeforeTargetDate = GetCheckDate(oSAM[55].ToString());

                                    DateTime Target = Convert.ToDateTime(TargetDate[0] + "-" + TargetDate[1] + "-" + TargetDate[2]);
                                    DateTime BeforeTarget = Convert.ToDateTime(BeforeTargetDate[0] + "-" + BeforeTargetDate[1] + "-" + BeforeTargetDate[2]);
                                    // Counts the whole days from the test date to the evaluation
                                    // date. For example, 20180401 to 20190315 is 348 days and
                                    // passes, while 20180301 to 20190315 is 379 days and fails.
                                    TimeSpan span = Target - BeforeTarget;
                                    if (span.Days <= 365)
                                    {
                                        // The second test is reached only when the first passes:
                                        // column 57 must be 0–50, with its date in column 58
                                        // before the evaluation date. If this range-and-date check
                                        // fails, the column 60 alternative is tried instead. If it
                                        // passes but the 365-day window fails, the alternative is
                                        // not tried and the row stays invalid.
                                        if (Convert.ToInt32(oSAM[57]) <= 50 && Convert.ToInt32(oSAM[57]) >= 0 && oSAM[58].ToString().Length == 8 && Convert.ToInt32(oSAM[58]) < Convert.ToInt32(oSAM[6]))
                                        {
                                            TargetDate = GetCheckDate(oSAM[6].ToString());
                                            BeforeTargetDate = GetCheckDate(oSAM[58].ToString());

                                            Target = Convert.ToDateTime(TargetDate[0] + "-" + TargetDate[1] + "-" + TargetDate[2]);
                                            BeforeTarget = Convert.ToDateTime(BeforeTargetDate[0] + "-" + BeforeTargetDate[1] + "-" + BeforeTargetDate[2]);
                                            span = Target - BeforeTarget;
                                            if (span.Days <= 365)
                                            {
                                                bTestValid = true;
                                            }
                                        }
                                        else if (Convert.ToInt32(oSAM[60]) <= 7 && Convert.ToInt32(oSAM[60]) >= 1 && oSAM[61].ToString().Length == 8 && Convert.ToInt32(oSAM[61]) < Convert.ToInt32(oSAM[6]))
                                        {
                                            // Alternative second test: column 60 must be 1–7, with
                                            // its date in column 61 before the evaluation date and
                                            // no more than 365 days earlier.
                                            TargetDate = GetCheckDate(oSAM[6].ToString());
                                            BeforeTargetDate = GetCheckDate(oSAM[61].ToString());

                                            Target = Convert.ToDateTime(TargetDate[0] + "-" + TargetDate[1] + "-" + TargetDate[2]);
                                            BeforeTarget = Convert.ToDateTime(BeforeTargetDate[0] + "-" + BeforeTargetDate[1] + "-" + BeforeTargetDate[2]);
                                            span = Target - BeforeTarget;
                                            if (span.Days <= 365)
                                            {
                                                bTestValid = true;
                                            }
                                        }
                                    }
                                }

                                // Every row reaching here lands in exactly one of these two lists,
                                // so together they hold each row that passed the column 53/56/59
                                // flag test.
                                if (bTestValid)
                                {
                                    _listMMSEName.Add(Convert.ToString(oSAM[1]).Trim());
                                    intCorrect++;
                                }
                                else
                                {
                                    _listMMSE_Excep.Add(Convert.ToString(oSAM[1]).Trim());
                                    intExcepLen++;
                                }
                            }
                        }

                        if (intDem == 0) intDem = 1;

                    }//삭제

                }//for문

            }//if문


            return ReturnStr;
        }

        /// <summary>
        /// Builds a 14-column table from kept rows that meet all of these: column 5 is "1", the row
        /// works out to age 65 or more at the evaluation date, columns 33 and 196 are "0", and
        /// column 53 is not "1". Each such row contributes a name, the first six characters of
        /// column 2, an evaluation type, a coma value and ten values from columns 62 to 71 passed
        /// through BodFunction.
        /// </summary>
        public DataTable ProprietyEstimate_65OverDetail(string _year, string _month)
        {
            DataTable retDT = new DataTable();

            // Only strName, strBodDate, strEvalDivision and strComa are filled below. Each gains
            // one entry per output row, and its last entry is copied into that row.
            List<string> strHospital = new List<string>();         //요양병원
            List<string> strHosNumber = new List<string>();        //사업장기호
            List<string> strRateCode = new List<string>();         //수가코드
            List<string> strName = new List<string>();             //이름
            List<string> strBodDate = new List<string>();          //생년월일
            List<string> strSonId = new List<string>();             //주민번호
            List<string> strEvalDivision = new List<string>();     //평가구분
            List<string> strComa = new List<string>();             //혼수
            List<string> strComa_Eval = new List<string>();        //혼수_평가표
            List<string> strComa_Sx = new List<string>();          //혼수_수술
            List<string> strComa_Sx_Sorts = new List<string>();    //혼수_수술종류
            List<string> strComa_Not_Eval = new List<string>();    //혼수_평가표미작성사유
            List<string> strBedState = new List<string>();         //와상
            List<string> strTrauma = new List<string>();           //외상
            List<string> strExcepSorts = new List<string>();       //예외사유종류
            List<string> strEvalNumber = new List<string>();       //작성번호?
            List<string> strSurgeyState = new List<string>();      //조사자 명

            // The same padding as the other methods turns, for example, "3" into "03" for the
            // filter key.
            string strYear = Convert.ToInt32(_year).ToString("0###");
            string strMonth = Convert.ToInt32(_month).ToString("0#");

            string strSao = "";

            // Clearing and then setting the filter gives the same view as setting it alone. The
            // sort that follows must also be in place before GetNoUsedData and the loop read the
            // view.
            tb_SAMData.DefaultView.RowFilter = "";
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + strYear + strMonth + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, "
                + fieldDB.listInfoField_SAM[1][1] + " ASC, "
                + fieldDB.listInfoField_SAM[2][1] + " ASC, "
                + fieldDB.listInfoField_SAM[4][1] + " DESC";
            // Rows are filled by index 1–13 as well as by name, so adding or reordering columns
            // here would shift every later value.
            retDT.Columns.Add("이름");//0
            retDT.Columns.Add("생년월일");//1
            retDT.Columns.Add("평가구분");//2
            retDT.Columns.Add("혼수");//3
            retDT.Columns.Add("옷벗고입기");//4
            retDT.Columns.Add("세수하기");//5
            retDT.Columns.Add("양치질하기");//6
            retDT.Columns.Add("목욕하기");//7
            retDT.Columns.Add("식사하기");//8
            retDT.Columns.Add("체위변경하기");//9
            retDT.Columns.Add("일어나앉기");//10
            retDT.Columns.Add("옮겨앉기");//11
            retDT.Columns.Add("방밖으로나오기");//12
            retDT.Columns.Add("화장실사용하기");//13

            if (tb_SAMData.DefaultView.Count > 0)
            {
                // Entry i flags view row i; a value of 1 leaves that row out of the table.
                int[] noUse = GetNoUsedData(tb_SAMData, 1);

                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    DataRow drSAM = tb_SAMData.DefaultView[i].Row;
                    Object[] oSAM = drSAM.ItemArray;

                    // Takes characters 10 to 13 of the same field the filter tests, which are the
                    // yyyy part of the key for every filtered row. Substring throws if the text is
                    // shorter than 13 characters.
                    strSao = oSAM[211].ToString().Substring(9, 4);

                    if (noUse[i] == 1)
                    {
                    }
                    else
                    {
                        if (oSAM[5].ToString() == "1") //입원시점 65세 이상만 선별
                        {
                            // Adds 65 years to a yymmdd birth prefix placed in the 1900s. For
                            // example, "520310" gives 19000000 + 520310 + 650000 = 20170310, which
                            // is not later than an evaluation date of 20190315, so the row counts
                            // as 65 or older. The check holds to the exact day.
                            int over65Date = 19000000 + Convert.ToInt32(oSAM[2].ToString().Substring(0, 6)) + 650000;
                            int evalDate = Convert.ToInt32(oSAM[6].ToString());
                            bool isOver65 = over65Date <= evalDate;
                            // A seventh character of "3" or "4" clears the flag whatever the
                            // arithmetic gave. Substring(6, 1) throws if column 2 has fewer than
                            // seven characters.
                            if (oSAM[2].ToString().Substring(6, 1) == "3" || oSAM[2].ToString().Substring(6, 1) == "4") isOver65 = false;

                            if (isOver65)
                            {
                                // A row whose column 33 or 196 is anything but "0", or whose
                                // column 53 is "1", never reaches the table.
                                if (oSAM[33].ToString() == "0" && oSAM[196].ToString() == "0")
                                {
                                    if (oSAM[53].ToString() != "1")
                                    {
                                        strName.Add(oSAM[1].ToString().Trim());
                                        strBodDate.Add(oSAM[2].ToString().Substring(0, 6));
                                        // Only rows with column 5 equal to "1" reach this switch,
                                        // so it always adds "입원평가".
                                        switch (Convert.ToInt32(oSAM[5].ToString()))
                                        {
                                            case 1:
                                                strEvalDivision.Add("입원평가");
                                                break;
                                            case 2:
                                                strEvalDivision.Add("계속입원평가");
                                                break;
                                            case 3:
                                                strEvalDivision.Add("이전환자평가표적용");
                                                break;
                                        }

                                        //--혼수--////////////////////////////
                                        strComa.Add("아님");

                                        // Column 33 must be "0" to reach this point, so the 혼수
                                        // column always reads "아님".
                                        DataRow retRow = retDT.NewRow();

                                        retRow["이름"] = strName[strName.Count - 1];
                                        retRow[1] = strBodDate[strBodDate.Count - 1];
                                        retRow[2] = strEvalDivision[strEvalDivision.Count - 1];
                                        retRow[3] = strComa[strComa.Count - 1];
                                        // Columns 4 to 13 take row columns 62 to 71 in order, each
                                        // passed through BodFunction.
                                        retRow[4] = BodFunction(oSAM[62].ToString());
                                        retRow[5] = BodFunction(oSAM[63].ToString());
                                        retRow[6] = BodFunction(oSAM[64].ToString());
                                        retRow[7] = BodFunction(oSAM[65].ToString());
                                        retRow[8] = BodFunction(oSAM[66].ToString());
                                        retRow[9] = BodFunction(oSAM[67].ToString());
                                        retRow[10] = BodFunction(oSAM[68].ToString());
                                        retRow[11] = BodFunction(oSAM[69].ToString());
                                        retRow[12] = BodFunction(oSAM[70].ToString());
                                        retRow[13] = BodFunction(oSAM[71].ToString());

                                        retDT.Rows.Add(retRow);
                                    }
                                }
                            }
                        }
                    }

                }

            }


            // When nothing matches, the table still has all 14 columns and zero rows.
            return retDT;
        }

        #endregion

        #region 요양비 환급금
        /// <summary>
        /// Takes kept rows whose column 206 or 85 is "1" and sorts them by column 5. A row whose
        /// column 5 is not "1" goes into _listDiabe and, if its test passes, also into
        /// _listDiabeHba; a row whose column 5 is "1" goes into _listExcep instead. So
        /// _listDiabeHba is always a subset of the names added to _listDiabe in the same call. The
        /// lists are only appended to, and the return value is "".
        /// </summary>
        public string GetProprietyEstimate_diabetes(string _year, string _month, ref List<string> _listDiabeHba, ref List<string> _listDiabe, ref List<string> _listExcep)
        {
            string ReturnStr = "";

            String strYear = Convert.ToInt32(_year).ToString("0###");
            String strMonth = Convert.ToInt32(_month).ToString("0#");

            int intDia = 0;
            int intDiaHba = 0;
            int intExecp = 0;

            ///////////////////////////////////////////////////
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + strYear + strMonth + "'";
            // Uses the same filter and sort as the dementia and weight summaries, so all three see
            // the same view order for a given month.
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, "
                + fieldDB.listInfoField_SAM[1][1] + " ASC, "
                + fieldDB.listInfoField_SAM[2][1] + " ASC, "
                + fieldDB.listInfoField_SAM[4][1] + " DESC";

            String strSao = "";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                // As in the other methods, entry i flags view row i to be skipped.
                int[] noUse = GetNoUsedData(tb_SAMData, 1);

                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    DataRow drSAM = tb_SAMData.DefaultView[i].Row;
                    Object[] oSAM = drSAM.ItemArray;

                    // Reads the yyyy part of the filtered field; Substring throws if that text is
                    // shorter than 13 characters.
                    strSao = oSAM[211].ToString().Substring(9, 4);

                    if (noUse[i] == 1)
                    {
                    }
                    else
                    {
                        if (oSAM[206].ToString() == "1" || oSAM[85].ToString() == "1") //인지기능과 BPSD 중 당뇨증상
                        {
                            // Column 5 decides between the counted lists and _listExcep. Only the
                            // exact text "1" sends a row to _listExcep.
                            if (oSAM[5].ToString() != "1")
                            {
                                _listDiabe.Add(oSAM[1].ToString().Trim());
                                intDia++;

                                // The test counts only if column 89 is "1", the value in column
                                // 90 is at least 4 and below 8, and column 91 is an eight-digit yyyymmdd before
                                // the evaluation date. Unlike the dementia check, there is no
                                // 365-day window. Once column 89 is "1", column 90 is converted
                                // first, so a blank or non-numeric value there throws.
                                if (oSAM[89].ToString() == "1" && Convert.ToDouble(oSAM[90]) < 8 && Convert.ToDouble(oSAM[90]) >= 4 && oSAM[91].ToString().Length == 8 && Convert.ToInt32(oSAM[91])< Convert.ToInt32(oSAM[6])) 
                                {
                                    // For example, a value of 6.5 with test date 20190301 and
                                    // evaluation date 20190315 is added here, while 8.0 or 3.9
                                    // with the same dates is not.
                                    _listDiabeHba.Add(oSAM[1].ToString().Trim());
                                    intDiaHba++;
                                }
                            }
                            else
                            {
                                _listExcep.Add(oSAM[1].ToString().Trim());
                                intExecp++;
                            }
                        }

                        if (intDia == 0) intDia = 1;

                    }//삭제 체크 

                }//for

            }//if

            return ReturnStr;
        }

        /// <summary>
        /// Takes rows with the same flag conditions as _listDiabe (column 206 or 85 is "1", column
        /// 5 is not "1"). It lists those whose test flag in column 89 is not "1", whose test date
        /// in column 91 is not eight characters long, or whose test date is not before the
        /// evaluation date. Each match becomes one table row holding the name, birth digits,
        /// evaluation type, the column 85 value, the test flag, the test date and the evaluation
        /// date.
        /// </summary>
        public DataTable ProprietyEstimate_NonDiabetesDetail(string _year, string _month)
        {
            DataTable retDT = new DataTable();

            int intCnt = 0;
            String strYear = Convert.ToInt32(_year).ToString("0###");
            String strMonth = Convert.ToInt32(_month).ToString("0#");
            List<string> strName = new List<string>();             //이름
            List<string> strBodDate = new List<string>();          //생년
            List<string> strEvalDivision = new List<string>();     //평가구분
            List<string> strDiabe = new List<string>();            //당뇨
            List<string> strDiabeCheck = new List<string>();       //당뇨 HbA1c 검사 실시여부

            List<string> strDiabeCheckDate = new List<string>();   //HbA1c 검사실시일
            List<string> strEvalDate = new List<string>();         //평가표작성일

            tb_SAMData.DefaultView.RowFilter = "";
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + strYear + strMonth + "'";
            // This sort puts column 2 before column 1, unlike the summary methods, so the table's
            // row order differs from the order of the summary lists.
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, "
                + fieldDB.listInfoField_SAM[2][1] + " ASC, "
                + fieldDB.listInfoField_SAM[1][1] + " ASC, "
                + fieldDB.listInfoField_SAM[4][1] + " DESC";

            // Rows are filled by index 0–6, so these columns must keep this order.
            retDT.Columns.Add("이름");
            retDT.Columns.Add("생년");
            retDT.Columns.Add("평가구분");
            retDT.Columns.Add("당뇨");
            retDT.Columns.Add("당뇨 HbA1c 검사 실시여부");
            retDT.Columns.Add("HbA1c 검사실시일");
            retDT.Columns.Add("평가표작성일");

            if (tb_SAMData.DefaultView.Count > 0)
            {
                // Skip flags are taken under this method's own sort, and entry i again belongs to
                // view row i.
                int[] noUse = GetNoUsedData(tb_SAMData, 1);

                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    DataRow drSAM = tb_SAMData.DefaultView[i].Row;
                    Object[] oSAM = drSAM.ItemArray;

                    if (noUse[i] == 1)
                    {
                    }
                    else
                    {
                        if (oSAM[206].ToString() == "1" || oSAM[85].ToString() == "1") //인지기능과 BPSD 중 당뇨증상
                        {
                            if (oSAM[5].ToString() != "1")
                            {
                                // The || chain stops at the first true test, so Convert.ToInt32 on
                                // column 91 runs only when that field is eight characters long.
                                // For example, flag "1" with date 20190320 and evaluation date
                                // 20190315 qualifies, because the test date is not earlier.
                                if (oSAM[89].ToString() != "1"
                                    || oSAM[91].ToString().Length != 8
                                    || (Convert.ToInt32(oSAM[91]) >= Convert.ToInt32(oSAM[6])))
                                    {

                                strName.Add(oSAM[1].ToString().Trim());
                                strBodDate.Add(oSAM[2].ToString().Substring(0, 6));
                                // Codes 2 and 3 get labels and any other numeric value is shown as
                                // raw text; non-numeric text makes Convert.ToInt32 throw.
                                switch (Convert.ToInt32(oSAM[5]))
                                {
                                    case 1:
                                        strEvalDivision.Add("입원평가");
                                        break;
                                    case 2:
                                        strEvalDivision.Add("계속입원평가");
                                        break;
                                    case 3:
                                        strEvalDivision.Add("이전환자평가표적용");
                                        break;
                                    default:
                                        strEvalDivision.Add(oSAM[5].ToString());
                                        break;
                                }

                                // Column 85 shows "당뇨" for 1, "아님" for 0 and its raw text
                                // otherwise. A row can qualify through column 206 alone, so "아님"
                                // can appear here.
                                switch (Convert.ToInt32(oSAM[85]))
                                {
                                    case 0:
                                        strDiabe.Add("아님");
                                        break;
                                    case 1:
                                        strDiabe.Add("당뇨");
                                        break;
                                    default:
                                        strDiabe.Add(oSAM[85].ToString());
                                        break;
                                }

                                string strHbA1cCheck = "";
                                // A blank or single-space flag becomes "0", so Convert.ToInt32
                                // does not fail on it and the row shows "안함". A flag of "1" can
                                // also appear here when the row qualified through its test date
                                // instead.
                                if (oSAM[89].ToString() == " " || oSAM[89].ToString() == "") strHbA1cCheck = "0"; else strHbA1cCheck = oSAM[89].ToString();

                                switch (Convert.ToInt32(strHbA1cCheck))
                                {
                                    case 0:
                                        strDiabeCheck.Add("안함");
                                        break;
                                    case 1:
                                        strDiabeCheck.Add("실시");
                                        break;
                                    default:
                                        strDiabeCheck.Add(strHbA1cCheck);
                                        break;
                                }

                                // The test and evaluation dates are copied as raw text with no
                                // reformatting.
                                strDiabeCheckDate.Add(oSAM[91].ToString());
                                strEvalDate.Add(oSAM[6].ToString());

                                intCnt++;

                                    // Each list got exactly one entry for this row above, so the
                                    // last entry of each belongs to this row.
                                    DataRow retRow = retDT.NewRow();

                                    retRow[0] = strName[strName.Count - 1];
                                    retRow[1] = strBodDate[strBodDate.Count - 1];
                                    retRow[2] = strEvalDivision[strEvalDivision.Count - 1];
                                    retRow[3] = strDiabe[strDiabe.Count - 1];
                                    retRow[4] = strDiabeCheck[strDiabeCheck.Count - 1];
                                    retRow[5] = strDiabeCheckDate[strDiabeCheckDate.Count - 1];
                                    retRow[6] = strEvalDate[strEvalDate.Count - 1];

                                    retDT.Rows.Add(retRow);
                                }//if
                            }//if
                        }

                    }//삭제 체크 

                }//for

            }//if


            // When nothing matches, the table keeps its seven columns and has no rows.
            return retDT;
        }

        /// <summary>
        /// Uses the same population as ProprietyEstimate_NonDiabetesDetail but decides on the test
        /// flag alone: a row is listed when column 89 is not "1", whatever its dates are. The table
        /// has five columns: name, birth digits, evaluation type, the column 85 value and the test
        /// flag.
        /// </summary>
        public DataTable ProprietyEstimate_diabetesDetail(string _year, string _month)
        {
            DataTable retDT = new DataTable();

            int intCnt = 0;
            String strYear = Convert.ToInt32(_year).ToString("0###");
            String strMonth = Convert.ToInt32(_month).ToString("0#");

            List<string> strName = new List<string>();             //이름
            List<string> strBodDate = new List<string>();          //생년
            List<string> strEvalDivision = new List<string>();     //평가구분
            List<string> strDiabe = new List<string>();            //당뇨
            List<string> strDiabeCheck = new List<string>();       //당뇨 HbA1c 검사 실시여부

            tb_SAMData.DefaultView.RowFilter = "";
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + strYear + strMonth + "'";
            // Sorted like ProprietyEstimate_NonDiabetesDetail, with column 2 ahead of column 1.
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, "
                + fieldDB.listInfoField_SAM[2][1] + " ASC, "
                + fieldDB.listInfoField_SAM[1][1] + " ASC, "
                + fieldDB.listInfoField_SAM[4][1] + " DESC";

            retDT.Columns.Add("이름");
            retDT.Columns.Add("생년");
            retDT.Columns.Add("평가구분");
            retDT.Columns.Add("당뇨");
            retDT.Columns.Add("당뇨 HbA1c 검사 실시여부");

            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] noUse = GetNoUsedData(tb_SAMData, 1);

                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    DataRow drSAM = tb_SAMData.DefaultView[i].Row;
                    Object[] oSAM = drSAM.ItemArray;

                    if (noUse[i] == 1)
                    {
                    }
                    else
                    {
                        if (oSAM[206].ToString() == "1" || oSAM[85].ToString() == "1") //인지기능과 BPSD 중 당뇨증상
                        {
                            if (oSAM[5].ToString() != "1")
                            {
                                // Unlike ProprietyEstimate_NonDiabetesDetail, a row whose flag is
                                // "1" is left out even when its test date is missing or not before
                                // the evaluation date.
                                if (oSAM[89].ToString() != "1")
                                {
                                strName.Add(oSAM[1].ToString().Trim());
                                strBodDate.Add(oSAM[2].ToString().Substring(0, 6));
                                // Column 5 is not the text "1" here. Codes 2 and 3 get labels and
                                // other numeric values are shown raw.
                                switch (Convert.ToInt32(oSAM[5]))
                                {
                                    case 1:
                                        strEvalDivision.Add("입원평가");
                                        break;
                                    case 2:
                                        strEvalDivision.Add("계속입원평가");
                                        break;
                                    case 3:
                                        strEvalDivision.Add("이전환자평가표적용");
                                        break;
                                    default:
                                        strEvalDivision.Add(oSAM[5].ToString());
                                        break;
                                }

                                // "아님" can show here for rows that qualified only through column
                                // 206.
                                switch (Convert.ToInt32(oSAM[85]))
                                {
                                    case 0:
                                        strDiabe.Add("아님");
                                        break;
                                    case 1:
                                        strDiabe.Add("당뇨");
                                        break;
                                    default:
                                        strDiabe.Add(oSAM[85].ToString());
                                        break;
                                }

                                string strHbA1cCheck = "";
                                // A blank or single space becomes "0" and shows as "안함". Numeric
                                // text other than 0 or 1 is shown raw, and non-numeric text makes
                                // Convert.ToInt32 throw.
                                if (oSAM[89].ToString() == " " || oSAM[89].ToString() == "") strHbA1cCheck = "0"; else strHbA1cCheck = oSAM[89].ToString();

                                switch (Convert.ToInt32(strHbA1cCheck))
                                {
                                    case 0:
                                        strDiabeCheck.Add("안함");
                                        break;
                                    case 1:
                                        strDiabeCheck.Add("실시");
                                        break;
                                    default:
                                        strDiabeCheck.Add(strHbA1cCheck);
                                        break;
                                }

                                intCnt++;

                                    // Rows are filled by position 0–4, matching the column order
                                    // above.
                                    DataRow retRow = retDT.NewRow();

                                    retRow[0] = strName[strName.Count - 1];
                                    retRow[1] = strBodDate[strBodDate.Count - 1];
                                    retRow[2] = strEvalDivision[strEvalDivision.Count - 1];
                                    retRow[3] = strDiabe[strDiabe.Count - 1];
                                    retRow[4] = strDiabeCheck[strDiabeCheck.Count - 1];

                                    retDT.Rows.Add(retRow);

                                }

                            }
                        }

                    }//삭제 체크 

                }//for

            }//if

            // When nothing matches, the table keeps its five columns and has no rows.
            return retDT;

        }
        #endregion

        #region 체중 가산

        /// <summary>
        /// 요양평가관리 조회누르는 처리함수
        /// </summary>
        /// <returns>리턴으로 result</returns>
        public string GetProprietyEstimate_weight(string _curYear, string _curMonth,
                                                ref List<string> arrComa,
                                                ref List<string> arrBedState,
                                                ref List<string> arrWeightSure,
                                                ref List<string> arrWeightRealCheck,
                                                ref List<string> arrNonWeight)
        {
            // Results go only into the five ref lists, which are appended to and never cleared.
            // ReturnStr stays empty.
            string ReturnStr = "";

            String strYear = Convert.ToInt32(_curYear).ToString("0###");
            String strMonth = Convert.ToInt32(_curMonth).ToString("0#");

            string strSao = "";

            // Same filter and sort as the other summary methods; the detail method for this group
            // uses the same sort as well.
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + strYear + strMonth + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, "
                + fieldDB.listInfoField_SAM[1][1] + " ASC, "
                + fieldDB.listInfoField_SAM[2][1] + " ASC, "
                + fieldDB.listInfoField_SAM[4][1] + " DESC";

            //////////////////////////////////////////////////////////////////////////////////////////////
            if (tb_SAMData.DefaultView.Count > 0)
            {
                // An entry of 1 at view position i keeps that row out of every list below.
                int[] noUse = GetNoUsedData(tb_SAMData, 1);

                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    DataRow drSAM = tb_SAMData.DefaultView[i].Row;
                    Object[] oSAM = drSAM.ItemArray;

                    // Reads the yyyy part of the filtered field; Substring throws if that text is
                    // shorter than 13 characters.
                    strSao = oSAM[211].ToString().Substring(9, 4);

                    if (noUse[i] == 1)
                    {
                    }
                    else
                    {
                        //--COMA--//////////////////////////////////////////////////////////////////////////
                        if (oSAM[33].ToString() == "1")
                            arrComa.Add(oSAM[1].ToString().Trim());
                        //////////////////////////////////////////////////////////////////////////////////////////////
                            
                            
                        //--BED_STATE--////////////////////////////////////////////////////////////////////
                        if (oSAM[72].ToString() == "1")
                            arrBedState.Add(oSAM[1].ToString().Trim());
                        //////////////////////////////////////////////////////////////////////////////////////////////

                        
                        if (oSAM[33].ToString() == "0" && oSAM[72].ToString() == "0")
                        {
                            // Only rows with both columns 33 and 72 equal to "0" enter
                            // arrWeightSure. A row with both set to "1" goes into arrComa and
                            // arrBedState alike. A value other than "0" or "1" in either column
                            // keeps the row out of all three lists.
                            arrWeightSure.Add(oSAM[1].ToString().Trim());//환자성명
                                
                            // Column 145 splits arrWeightSure into arrWeightRealCheck for "1" and
                            // arrNonWeight for "0". Any other value, blank included, lands in
                            // neither, so the two need not add up to arrWeightSure.
                            if (oSAM[145].ToString() == "1")//체중측정실시여부
                                arrWeightRealCheck.Add(oSAM[1].ToString().Trim());

                            else if (oSAM[145].ToString() == "0")
                                arrNonWeight.Add(oSAM[1].ToString().Trim());
                                  
                        }

                    }//삭제

                }//for문

            }//if문


            return ReturnStr;
        }//GetProprietyEstimate_weight

        /// <summary>
        /// Lists kept rows whose columns 33, 72 and 145 are all "0", the same condition that puts a
        /// name into arrNonWeight, under the same filter and sort. Because that condition already
        /// requires the zeros, the 혼수, 와상 and 체중측정실시여부 columns always read "아님"; only the name and
        /// the first six characters of column 2 vary.
        /// </summary>
        public DataTable ProprietyEstimate_weightDetail(string curYear, string curMonth)
        {
            DataTable retDT = new DataTable();

            List<string> strName = new List<string>();
            List<string> strBodDate = new List<string>();
            List<string> strComa = new List<string>();
            List<string> strBedState = new List<string>();
            List<string> strWeight = new List<string>();

            String strYear = Convert.ToInt32(curYear).ToString("0###");
            String strMonth = Convert.ToInt32(curMonth).ToString("0#");

            // Clearing and then setting gives the same filter as setting it alone. Filter and sort
            // are both set before GetNoUsedData reads the view.
            tb_SAMData.DefaultView.RowFilter = "";
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + strYear + strMonth + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, "
                + fieldDB.listInfoField_SAM[1][1] + " ASC, "
                + fieldDB.listInfoField_SAM[2][1] + " ASC, "
                + fieldDB.listInfoField_SAM[4][1] + " DESC";

            retDT.Columns.Add("이름");
            retDT.Columns.Add("생년");
            retDT.Columns.Add("혼수");
            retDT.Columns.Add("와상");
            retDT.Columns.Add("체중측정실시여부");

            // The variable is declared once but gets a fresh NewRow for each match, so no row
            // object is shared between table rows.
            DataRow retRow;

            if (tb_SAMData.DefaultView.Count > 0)
            {
                // Entry i flags view row i; a value of 1 leaves it out of the table.
                int[] noUse = GetNoUsedData(tb_SAMData, 1);

                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    DataRow drSAM = tb_SAMData.DefaultView[i].Row;
                    Object[] oSAM = drSAM.ItemArray;

                    if (noUse[i] == 1)
                    {
                    }
                    else
                    {
                        //--혼수--외상--////////////////////////////////////////////////////////////////////////////////
                        if (oSAM[33].ToString() == "0" && oSAM[72].ToString() == "0" && oSAM[145].ToString() == "0")
                        {
                            strName.Add(oSAM[1].ToString().Trim());
                            // Substring(0, 6) throws if column 2 holds fewer than six characters.
                            strBodDate.Add(oSAM[2].ToString().Substring(0, 6));
                            //--혼수--외상--////////////////////////////////////////////////////////////////////////////////

                            //--COMA--////////////////////////////////////////////////////////////////////////////////
                            if (oSAM[33].ToString() == "1") strComa.Add("혼수"); else strComa.Add("아님");
                            //--COMA--////////////////////////////////////////////////////////////////////////////////

                            //--BED_STATE--////////////////////////////////////////////////////////////////////////////////
                            if (oSAM[72].ToString() == "1") strBedState.Add("와상"); else strBedState.Add("아님");
                            //--BED_STATE--////////////////////////////////////////////////////////////////////////////////

                            //--WEIGHT--////////////////////////////////////////////////////////////////////////////////
                            strWeight.Add( "아님");
                            //--WEIGHT--////////////////////////////////////////////////////////////////////////////////
                            
                            retRow = retDT.NewRow();

                            // Rows are filled by position 0–4, matching the column order set
                            // above.
                            retRow[0] = strName[strName.Count - 1];
                            retRow[1] = strBodDate[strBodDate.Count - 1];
                            retRow[2] = strComa[strComa.Count - 1];
                            retRow[3] = strBedState[strBedState.Count - 1];
                            retRow[4] = strWeight[strWeight.Count - 1];

                            retDT.Rows.Add(retRow);
                        }

                    }//삭제
                }//for문
            }//if문



            // When no row matches, or the month has no rows, the table is returned with its five
            // columns and no rows.
            return retDT;

        }//ProprietyEstimate_weightDetail
        #endregion
    }
}//End Class
