/*
 * Builds report tables for one year and month from two in-memory tables, tb_PatientScoreCal and
 * tb_SAMData, each returned as a DataTable of display strings. Every method first sets RowFilter
 * and Sort on the source table's shared DefaultView and then walks that view, so the filter and
 * sort stay in place after it returns. Any other code that reads the same DefaultView, such as
 * IsRightCodeInFile, then sees only the rows chosen by the last such call. GetNoUsedData returns
 * an array read by view position, and rows whose entry is 1 are skipped. The tb_SAMData checks
 * keep patients whose flag and score columns match a rule and format the values through Ox,
 * BodFunction, Behavior and GetADL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace DradaRel.DBCtrl
{
    public partial class MDData
    {
        /// <summary>
        /// Lists the score rows of one year, month and version as a 46-column table: the name, the
        /// values of source columns 6 to 49 unchanged, and a text label for the grade in column 55.
        /// It always returns a table, with columns even when nothing matches. It is the only method
        /// here that filters tb_PatientScoreCal, so it decides which rows IsRightCodeInFile checks
        /// next.
        /// </summary>
        public DataTable GetViewPatScore(string _year, string _month, string _version)
        {
            DataTable returnTable = new DataTable();
            returnTable.Columns.Clear();

            // Convert.ToInt32 throws on text that is not a number. The custom format pads to fixed
            // width: year "2023" stays "2023", year "999" becomes "0999", and month "3" becomes
            // "03". This gives the fixed-width key the filter compares against.
            string useYear = System.Convert.ToInt32(_year).ToString("0###");
            string useMonth = System.Convert.ToInt32(_month).ToString("0#");
            tb_PatientScoreCal.DefaultView.RowFilter = "";
            // DataColumn expression Substring counts from 1, so this takes characters 10 to 19 of
            // the key field named by listInfoField_PatScoreCal[3][1]. For year 2023, month 3 and
            // version "01", the pattern is "202303.L01", which fills all 10 characters. The
            // version is inserted as given, with no padding.
            tb_PatientScoreCal.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_PatScoreCal[3][1] + @", 10, 10) = '" + useYear + useMonth + @".L" + _version + "'";
            // The sort fixes the order of DefaultView positions, and the notUsed array and the
            // output rows both follow that order.
            tb_PatientScoreCal.DefaultView.Sort = fieldDB.listInfoField_PatScoreCal[1][1] + " ASC, " + fieldDB.listInfoField_PatScoreCal[2][1] + " ASC, " + fieldDB.listInfoField_PatScoreCal[3][1] + " ASC";

            // Columns are filled by position and not by name. Their order must match the order in
            // which saveList is built below: name, the 44 values from source columns 6 to 49, then
            // the grade. Adding, removing or moving a column here without the same change below
            // shifts every later value into the wrong column.
            returnTable.Columns.Add("이름");                    // 1
            returnTable.Columns.Add("식사하기");                // 6
            returnTable.Columns.Add("체위변경");                // 7
            returnTable.Columns.Add("옮겨앉기");                 // 8
            returnTable.Columns.Add("화장실사용");               // 9
            returnTable.Columns.Add("ADL");                      // 10
            returnTable.Columns.Add("혼수");                    // 11
            returnTable.Columns.Add("중심정맥");                 // 12
            returnTable.Columns.Add("인공호흡");                 // 13
            returnTable.Columns.Add("뇌성마비");                 // 14
            returnTable.Columns.Add("척추손상");                 // 15
            returnTable.Columns.Add("사지마비");                 // 16
            returnTable.Columns.Add("편마비");                  // 17
            returnTable.Columns.Add("파킨슨");                   // 18
            returnTable.Columns.Add("신경성질환");                // 19
            returnTable.Columns.Add("후천성면역결핍증");            // 20
            returnTable.Columns.Add("다발경화증");                // 21
            returnTable.Columns.Add("3·4단계피부");              // 22
            returnTable.Columns.Add("발열");                    // 23
            returnTable.Columns.Add("2도이상화상");              // 24
            returnTable.Columns.Add("격렬한통증");               // 25
            returnTable.Columns.Add("경관영양");                 // 26
            returnTable.Columns.Add("기관절개");                 // 27
            returnTable.Columns.Add("당뇨드레싱");               // 28
            returnTable.Columns.Add("산소요법");                 // 29
            returnTable.Columns.Add("최고도/ADL10이하");          // 30
            returnTable.Columns.Add("뇌성마비2");                // 31
            returnTable.Columns.Add("척추손상2");                // 32
            returnTable.Columns.Add("편마비2");                 // 33
            returnTable.Columns.Add("파킨슨2");                  // 34
            returnTable.Columns.Add("신경성질환2");               // 35
            returnTable.Columns.Add("후천성면역결핍증2");           // 36
            returnTable.Columns.Add("다발성경화증2");              // 37
            returnTable.Columns.Add("2단계피부2");               // 38
            returnTable.Columns.Add("당뇨매일주사");              // 39
            returnTable.Columns.Add("중등도통증");               // 40
            returnTable.Columns.Add("정맥주사");                // 41
            returnTable.Columns.Add("네블라이저");               // 42
            returnTable.Columns.Add("수술창/개방창치료");          // 43
            returnTable.Columns.Add("위루.요루.장루");            // 44
            returnTable.Columns.Add("배뇨훈련");                // 45
            returnTable.Columns.Add("중도문제행동");              // 46
            returnTable.Columns.Add("경도문제행동");              // 47
            returnTable.Columns.Add("루관리");                 // 48
            returnTable.Columns.Add("전문재활");                // 49
            returnTable.Columns.Add("환자등급");                // 55

            // One list is reused for every row and cleared at the top of each pass, so no value
            // carries over between patients.
            List<string> saveList = new List<string>();
            // With no matching rows the loop is skipped and the caller gets the empty, fully
            // columned table, not null. This differs from the tb_SAMData methods below.
            if (tb_PatientScoreCal.DefaultView.Count > 0)
            {
                // notUsed is read by view position i, so it has to line up with the filtered,
                // sorted view and hold at least Count entries. An entry of 1 drops that row from
                // the output.
                int[] notUsed = GetNoUsedData(tb_PatientScoreCal, 2);
                for (int i = 0; i < tb_PatientScoreCal.DefaultView.Count; i++)
                {
                    // The row comes through the view, so index i is a position in the filtered,
                    // sorted order. It is not a position in the underlying table, and notUsed is
                    // indexed the same way.
                    DataRow _row = tb_PatientScoreCal.DefaultView[i].Row;
                    object[] _obj = _row.ItemArray;
                    if (notUsed[i] == 1) { continue; }
                    saveList.Clear();
                    // Only the name is trimmed. The other values are copied as ToString() gives
                    // them, so a DBNull cell becomes an empty string.
                    saveList.Add(_obj[1].ToString().Trim());    // 이름 

                    saveList.Add(_obj[6].ToString());           // 식사하기
                    saveList.Add(_obj[7].ToString());           // 체위변경
                    saveList.Add(_obj[8].ToString());           // 옮겨앉기
                    saveList.Add(_obj[9].ToString());           // 화장실사용 

                    saveList.Add(_obj[10].ToString());          // ADL
                    saveList.Add(_obj[11].ToString());          // 혼수

                    saveList.Add(_obj[12].ToString());          // 중심정맥
                    saveList.Add(_obj[13].ToString());          // 인공호흡
                    saveList.Add(_obj[14].ToString());          // 뇌성마비
                    saveList.Add(_obj[15].ToString());          // 척추손상
                    saveList.Add(_obj[16].ToString());          // 사지마비
                    saveList.Add(_obj[17].ToString());          // 편마비
                    saveList.Add(_obj[18].ToString());          // 파킨슨
                    saveList.Add(_obj[19].ToString());          // 신경성질환
                    saveList.Add(_obj[20].ToString());          // 후천성면역결핍증
                    saveList.Add(_obj[21].ToString());          // 다발성경화증
                    saveList.Add(_obj[22].ToString());          // 3·4단계피부 
                    saveList.Add(_obj[23].ToString());          // 발열
                    saveList.Add(_obj[24].ToString());          // 2도이상화상
                    saveList.Add(_obj[25].ToString());          // 격렬한통증
                    saveList.Add(_obj[26].ToString());          // 경관영양
                    saveList.Add(_obj[27].ToString());          // 기관절개   
                    saveList.Add(_obj[28].ToString());          // 당뇨드레싱
                    saveList.Add(_obj[29].ToString());          // 산소요법
                    saveList.Add(_obj[30].ToString());          // 최고도/ADL10이하

                    saveList.Add(_obj[31].ToString());          // 뇌성마비2
                    saveList.Add(_obj[32].ToString());          // 척추손상2
                    saveList.Add(_obj[33].ToString());          // 편마비2
                    saveList.Add(_obj[34].ToString());          // 파킨슨2
                    saveList.Add(_obj[35].ToString());          // 신경성질환2
                    saveList.Add(_obj[36].ToString());          // 후천성면역결핍증2
                    saveList.Add(_obj[37].ToString());          // 다발성경화증2
                    saveList.Add(_obj[38].ToString());          // 2단계피부2

                    saveList.Add(_obj[39].ToString());          // 당뇨매일주사
                    saveList.Add(_obj[40].ToString());          // 중등도통증

                    saveList.Add(_obj[41].ToString());          // 정맥주사
                    saveList.Add(_obj[42].ToString());          // 네블라이저
                    saveList.Add(_obj[43].ToString());          // 수술창/개방창치료
                    saveList.Add(_obj[44].ToString());          // 위루요루장루
                    saveList.Add(_obj[45].ToString());          // 배뇨훈련
                    saveList.Add(_obj[46].ToString());          // 중도문제행동
                    saveList.Add(_obj[47].ToString());          // 경도문제행동
                    saveList.Add(_obj[48].ToString());          // 루관리
                    saveList.Add(_obj[49].ToString());          // 전문재활
                    
                    // Maps grade codes "5" to "1" to their labels, "5" being the highest level.
                    // Any other value, including an empty or null cell, gives an empty label, so
                    // the row is still added with a blank grade.
                    switch ( _obj[55].ToString() )
                    {
                        case "5":
                            saveList.Add("의료최고도");
                            break;
                        case "4":
                            saveList.Add("의료고도");
                            break;
                        case "3":
                            saveList.Add("의료중도");
                            break;
                        case "2":
                            saveList.Add("의료경도");
                            break;
                        case "1":
                            saveList.Add("선택입원군");
                            break;
                        default:
                            saveList.Add("");
                            break;
                    }

                    // Fills newRow by index, so saveList.Count (46) must not exceed the number of
                    // columns added above. An extra entry would throw when indexing.
                    DataRow newRow = returnTable.NewRow();
                    for (int j = 0; j < saveList.Count; j++)
                    {
                        newRow[j] = saveList[j];
                    }
                    returnTable.Rows.Add(newRow);
                }
            }

            return returnTable;
        }
        /// <summary>
        /// Returns true only if column 0 of every row in the current DefaultView equals
        /// HospitalCode exactly: case-sensitive, with no trimming. It stops at the first mismatch.
        /// An empty view gives true, and any exception shows a message box and gives false.
        /// </summary>
        public bool IsRightCodeInFile() 
        {
            bool isCheck = true;
            try
            {
                // Reads whatever filter the last GetViewPatScore call left on the view. Calling it
                // before any filter is set checks every row in the table, and calling it afterward
                // checks only that month and version.
                if (tb_PatientScoreCal.DefaultView.Count > 0)
                {
                    for (int i = 0; i < tb_PatientScoreCal.DefaultView.Count; i++)
                    {
                        DataRow row = tb_PatientScoreCal.DefaultView[i].Row;
                        string _code = row[0].ToString();

                        if (_code != HospitalCode)
                        {
                            isCheck = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex) {
                // The exception text is shown to the user before false is returned, so a data
                // error and a code mismatch look the same to the caller.
                MessageBox.Show(ex.Message, "MDB Error");
                isCheck = false;
            }

            return isCheck;
        }
        /// <summary>
        /// Lists patients whose coma flag is "1" and who have at least one of the ten daily-living
        /// scores below 4. It returns null when no row falls in the month, and an empty table when
        /// rows exist but none qualify.
        /// </summary>
        public DataTable IsComaNotADL(string _year, string _month)
        {
            // Stays null unless the filtered view has rows, so callers must check for null before
            // using the result.
            DataTable returnTable = null;
            string useYear = System.Convert.ToInt32(_year).ToString("0###");
            string useMonth = System.Convert.ToInt32(_month).ToString("0#");
            // Keeps rows whose field listInfoField_SAM[211][1] holds yyyymm in characters 10 to
            // 15. For example, year 2023 and month 11 match "202311". Every tb_SAMData method
            // below uses this same filter and sort.
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + useYear + useMonth + "'";
            // Sorts by that key field and then by field listInfoField_SAM[1][1], so the view
            // positions and the notUsed entries line up the same way on every call that uses these
            // settings.
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                //컬럼 1이 사용불가
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);
                returnTable = new DataTable();
                returnTable.Columns.Clear();

                returnTable.Columns.Add("이름");
                returnTable.Columns.Add("혼수");
                returnTable.Columns.Add("옷벗고입기");
                returnTable.Columns.Add("세수하기");
                returnTable.Columns.Add("양치질하기");
                returnTable.Columns.Add("목욕하기");
                returnTable.Columns.Add("식사하기");
                returnTable.Columns.Add("체위변경하기");
                returnTable.Columns.Add("일어나앉기");
                returnTable.Columns.Add("옮겨앉기");
                returnTable.Columns.Add("방밖으로나오기");
                returnTable.Columns.Add("화장실사용하기");

                // notUsed comes from GetNoUsedData after the filter and sort are set, so
                // notUsed[i] refers to view position i. It must hold at least Count entries.
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    DataRow _row = tb_SAMData.DefaultView[i].Row;
                    object[] _obj = _row.ItemArray;
                    if (notUsed[i] == 1) { continue; }
                    // Index 33 is the zero-based ItemArray position of the coma flag. The column
                    // list in the comment below counts from 1, so coma appears there as 34.
                    if (_obj[33].ToString() == "1")
                    {
                        //ano	coma	outer_dressing	face_washing	tooth_brushing	bathing	food	postural_change	wake	sitting_down	out_of_room	toilet
                        //1   34      63              64              65              66      67       68             69      70              71          72
                        if (Convert.ToInt32(_obj[62]) < 4 || Convert.ToInt32(_obj[63]) < 4 ||
                            Convert.ToInt32(_obj[64]) < 4 || Convert.ToInt32(_obj[65]) < 4 ||
                            Convert.ToInt32(_obj[66]) < 4 || Convert.ToInt32(_obj[67]) < 4 ||
                            Convert.ToInt32(_obj[68]) < 4 || Convert.ToInt32(_obj[69]) < 4 ||
                            Convert.ToInt32(_obj[70]) < 4 || Convert.ToInt32(_obj[71]) < 4)
                        {
                            // Only the name is copied raw. The flag goes through Ox and each score
                            // through BodFunction, so the table holds their display text, not the
                            // stored numbers.
                            DataRow newRow = returnTable.NewRow();
                            newRow["이름"] = _obj[1].ToString();
                            newRow["혼수"] = Ox(_obj[33].ToString());
                            newRow["옷벗고입기"] = BodFunction(_obj[62].ToString());
                            newRow["세수하기"] = BodFunction(_obj[63].ToString());
                            newRow["양치질하기"] = BodFunction(_obj[64].ToString());
                            newRow["목욕하기"] = BodFunction(_obj[65].ToString());
                            newRow["식사하기"] = BodFunction(_obj[66].ToString());
                            newRow["체위변경하기"] = BodFunction(_obj[67].ToString());
                            newRow["일어나앉기"] = BodFunction(_obj[68].ToString());
                            newRow["옮겨앉기"] = BodFunction(_obj[69].ToString());
                            newRow["방밖으로나오기"] = BodFunction(_obj[70].ToString());
                            newRow["화장실사용하기"] = BodFunction(_obj[71].ToString());
                            returnTable.Rows.Add(newRow);
                        }
                    }
                }
            }
            return returnTable;
        }
        /// <summary>
        /// Lists patients with the flag in column 101 set to "1" while the flags in columns 95, 96
        /// and 97 are all "0", along with those three flags and an ADL value. It returns null when
        /// the month has no rows.
        /// </summary>
        public DataTable IsSpineExcep(string _year, string _month)
        {
            DataTable returnTable = null;
            string useYear = System.Convert.ToInt32(_year).ToString("0###");
            string useMonth = System.Convert.ToInt32(_month).ToString("0#");
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + useYear + useMonth + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                //컬럼 1이 사용불가
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);
                returnTable = new DataTable();

                returnTable.Columns.Add("이름");
                returnTable.Columns.Add("척수손상");
                returnTable.Columns.Add("하지마비");
                returnTable.Columns.Add("사지마비");
                returnTable.Columns.Add("편마비");
                returnTable.Columns.Add("ADL");

                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    if (notUsed[i] == 1) { continue; }
                    // The flags are compared as strings, so only the exact text "1" or "0" counts.
                    // A cell holding "1.0" or left empty matches neither and drops the row.
                    if (tb_SAMData.DefaultView[i][101].ToString() == "1" && tb_SAMData.DefaultView[i][95].ToString() == "0" && tb_SAMData.DefaultView[i][96].ToString() == "0" && tb_SAMData.DefaultView[i][97].ToString() == "0") 
                    {
                        DataRow newRow = returnTable.NewRow();
                        newRow["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                        newRow["척수손상"] = Ox(tb_SAMData.DefaultView[i][101].ToString());
                        newRow["하지마비"] = Ox(tb_SAMData.DefaultView[i][95].ToString());
                        newRow["사지마비"] = Ox(tb_SAMData.DefaultView[i][96].ToString());
                        newRow["편마비"] = Ox(tb_SAMData.DefaultView[i][97].ToString());
                        // GetADL is given columns 66, 67, 69 and 71, the same four scores the
                        // checks below label as eating, changing position, moving to sit, and
                        // using the toilet. Its result is stored as is.
                        newRow["ADL"] = GetADL(tb_SAMData.DefaultView[i][66].ToString(),
                                               tb_SAMData.DefaultView[i][67].ToString(),
                                               tb_SAMData.DefaultView[i][69].ToString(),
                                               tb_SAMData.DefaultView[i][71].ToString());
                        returnTable.Rows.Add(newRow);
                    }
                }
            }
            return returnTable;
        }
        /// <summary>
        /// Lists patients whose column 52 value is at least 1 and whose scores in columns 67 to 71
        /// are all 3 or more. Column 52 is shown through Behavior and the scores through
        /// BodFunction.
        /// </summary>
        public DataTable IsHovering(string _year, string _month)
        {
            DataTable returnTable = null;
            string useYear = System.Convert.ToInt32(_year).ToString("0###");
            string useMonth = System.Convert.ToInt32(_month).ToString("0#");
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + useYear + useMonth + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);
                returnTable = new DataTable();

                returnTable.Columns.Add("이름");
                returnTable.Columns.Add("배회");
                returnTable.Columns.Add("체위변경하기");
                returnTable.Columns.Add("일어나앉기");
                returnTable.Columns.Add("옮겨앉기");
                returnTable.Columns.Add("방밖으로나오기");
                returnTable.Columns.Add("화장실사용하기");

                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    // Unlike the other checks, this method catches and ignores any per-row
                    // failure. A row with an empty or non-numeric cell is skipped quietly and the
                    // loop goes on, so a missing patient here may be a data problem rather than a
                    // rule result.
                    try
                    {
                        if (notUsed[i] == 1) { continue; }
                        // Only rows with a column 52 value of 1 or more go on to the five score
                        // tests. All five must hold, so one score below 3 excludes the patient.
                        if (Convert.ToInt32(tb_SAMData.DefaultView[i][52].ToString()) >= 1)
                        {
                            if (Convert.ToInt32(tb_SAMData.DefaultView[i][67].ToString()) >= 3 && Convert.ToInt32(tb_SAMData.DefaultView[i][68].ToString()) >= 3 &&
                                Convert.ToInt32(tb_SAMData.DefaultView[i][69].ToString()) >= 3 && Convert.ToInt32(tb_SAMData.DefaultView[i][70].ToString()) >= 3 &&
                                Convert.ToInt32(tb_SAMData.DefaultView[i][71].ToString()) >= 3)
                            {
                                DataRow newRow = returnTable.NewRow();
                                newRow["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                                newRow["배회"] = Behavior(tb_SAMData.DefaultView[i][52].ToString());
                                newRow["체위변경하기"] = BodFunction(tb_SAMData.DefaultView[i][67].ToString());
                                newRow["일어나앉기"] = BodFunction(tb_SAMData.DefaultView[i][68].ToString());
                                newRow["옮겨앉기"] = BodFunction(tb_SAMData.DefaultView[i][69].ToString());
                                newRow["방밖으로나오기"] = BodFunction(tb_SAMData.DefaultView[i][70].ToString());
                                newRow["화장실사용하기"] = BodFunction(tb_SAMData.DefaultView[i][71].ToString());
                                returnTable.Rows.Add(newRow);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            return returnTable;
        }
        /// <summary>
        /// Lists patients with the flag in column 97 set to "1" whose GetADL result from columns
        /// 66, 67, 69 and 71 is 10 or less, and shows those four scores.
        /// </summary>
        public DataTable IsHemi(string _year, string _month)
        {
            DataTable returnTable = null;
            string useYear = System.Convert.ToInt32(_year).ToString("0###");
            string useMonth = System.Convert.ToInt32(_month).ToString("0#");
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + useYear + useMonth + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                //컬럼 1이 사용불가
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);
                returnTable = new DataTable();

                returnTable.Columns.Add("이름");
                returnTable.Columns.Add("편마비");
                returnTable.Columns.Add("식사하기");
                returnTable.Columns.Add("체위변경하기");
                returnTable.Columns.Add("옮겨앉기");
                returnTable.Columns.Add("화장실사용하기");

                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    if (notUsed[i] == 1) { continue; }
                    if (tb_SAMData.DefaultView[i][97].ToString() == "1")
                    {
                        // GetADL runs only for flagged rows. IsParkinson, IsRare, IsDiss and IsDip
                        // use the same GetADL columns and the same limit of 10 or less, and differ
                        // only in which flag columns they test.
                        int adl = GetADL(tb_SAMData.DefaultView[i][66].ToString(), tb_SAMData.DefaultView[i][67].ToString(), tb_SAMData.DefaultView[i][69].ToString(), tb_SAMData.DefaultView[i][71].ToString());

                        // The limit includes 10: a result of exactly 10 is listed, and 11 is not.
                        if (adl <= 10)
                        {
                            DataRow newRow = returnTable.NewRow();

                            newRow["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            newRow["편마비"] = Ox(tb_SAMData.DefaultView[i][97].ToString());
                            newRow["식사하기"] = BodFunction(tb_SAMData.DefaultView[i][66].ToString());
                            newRow["체위변경하기"] = BodFunction(tb_SAMData.DefaultView[i][67].ToString());
                            newRow["옮겨앉기"] = BodFunction(tb_SAMData.DefaultView[i][69].ToString());
                            newRow["화장실사용하기"] = BodFunction(tb_SAMData.DefaultView[i][71].ToString());
                            returnTable.Rows.Add(newRow);
                        }
                    }
                }
            }
            return returnTable;
        }
        /// <summary>
        /// Same rule as IsHemi, with the flag taken from column 100.
        /// </summary>
        public DataTable IsParkinson(string _year, string _month)
        {
            DataTable returnTable = null;
            string useYear = System.Convert.ToInt32(_year).ToString("0###");
            string useMonth = System.Convert.ToInt32(_month).ToString("0#");
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + useYear + useMonth + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                //컬럼 1이 사용불가
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);
                returnTable = new DataTable();

                returnTable.Columns.Add("이름");
                returnTable.Columns.Add("파킨슨");
                returnTable.Columns.Add("식사하기");
                returnTable.Columns.Add("체위변경하기");
                returnTable.Columns.Add("옮겨앉기");
                returnTable.Columns.Add("화장실사용하기");

                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    if (notUsed[i] == 1) { continue; }
                    if (tb_SAMData.DefaultView[i][100].ToString() == "1")
                    {
                        int adl = GetADL(tb_SAMData.DefaultView[i][66].ToString(), tb_SAMData.DefaultView[i][67].ToString(), tb_SAMData.DefaultView[i][69].ToString(), tb_SAMData.DefaultView[i][71].ToString());

                        if (adl <= 10)
                        {
                            DataRow newRow = returnTable.NewRow();

                            newRow["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            newRow["파킨슨"] = Ox(tb_SAMData.DefaultView[i][100].ToString());
                            newRow["식사하기"] = BodFunction(tb_SAMData.DefaultView[i][66].ToString());
                            newRow["체위변경하기"] = BodFunction(tb_SAMData.DefaultView[i][67].ToString());
                            newRow["옮겨앉기"] = BodFunction(tb_SAMData.DefaultView[i][69].ToString());
                            newRow["화장실사용하기"] = BodFunction(tb_SAMData.DefaultView[i][71].ToString());
                            returnTable.Rows.Add(newRow);
                        }
                    }
                }
            }
            return returnTable;
        }
        /// <summary>
        /// Lists patients with at least one flag set to "1" among columns 102, 103 and 105 to 111
        /// whose GetADL result is 10 or less. One label names the flagged condition. Column 104 is
        /// not tested here; IsDiss checks it.
        /// </summary>
        public DataTable IsRare(string _year, string _month)
        {
            DataTable returnTable = null;
            string useYear = System.Convert.ToInt32(_year).ToString("0###");
            string useMonth = System.Convert.ToInt32(_month).ToString("0#");
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + useYear + useMonth + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                //컬럼 1이 사용불가
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);
                returnTable = new DataTable();

                returnTable.Columns.Add("이름");
                returnTable.Columns.Add("병명");
                returnTable.Columns.Add("식사하기");
                returnTable.Columns.Add("체위변경하기");
                returnTable.Columns.Add("옮겨앉기");
                returnTable.Columns.Add("화장실사용하기");

                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    if (notUsed[i] == 1) { continue; }
                    // Any one flag is enough to qualify. A row can have several flags set, but it
                    // is still listed only once.
                    if (tb_SAMData.DefaultView[i][102].ToString() == "1" || tb_SAMData.DefaultView[i][103].ToString() == "1" ||
                        tb_SAMData.DefaultView[i][105].ToString() == "1" || tb_SAMData.DefaultView[i][106].ToString() == "1" ||
                        tb_SAMData.DefaultView[i][107].ToString() == "1" || tb_SAMData.DefaultView[i][108].ToString() == "1" ||
                        tb_SAMData.DefaultView[i][109].ToString() == "1" || tb_SAMData.DefaultView[i][110].ToString() == "1" ||
                        tb_SAMData.DefaultView[i][111].ToString() == "1" )
                    {
                        int adl = GetADL(tb_SAMData.DefaultView[i][66].ToString(), tb_SAMData.DefaultView[i][67].ToString(), tb_SAMData.DefaultView[i][69].ToString(), tb_SAMData.DefaultView[i][71].ToString());

                        if (adl <= 10)
                        {
                            DataRow newRow = returnTable.NewRow();

                            newRow["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            // Each later match overwrites the label, so the flag with the highest
                            // column index wins. For example, with columns 103 and 108 both "1",
                            // the label comes from column 108. A row reaching this point always
                            // has at least one label, because the outer test required a flag.
                            if (tb_SAMData.DefaultView[i][102].ToString() == "1") newRow["병명"] = "증증근무력증&근신경성장애";
                            if (tb_SAMData.DefaultView[i][103].ToString() == "1") newRow["병명"] = "근육의원발성장애";
                            if (tb_SAMData.DefaultView[i][105].ToString() == "1") newRow["병명"] = "헌팅톤";
                            if (tb_SAMData.DefaultView[i][106].ToString() == "1") newRow["병명"] = "유전성운동실조";
                            if (tb_SAMData.DefaultView[i][107].ToString() == "1") newRow["병명"] = "척수성근육위축";
                            if (tb_SAMData.DefaultView[i][108].ToString() == "1") newRow["병명"] = "전신위축";
                            if (tb_SAMData.DefaultView[i][109].ToString() == "1") newRow["병명"] = "안근마비";
                            if (tb_SAMData.DefaultView[i][110].ToString() == "1") newRow["병명"] = "비정형방이러스";
                            if (tb_SAMData.DefaultView[i][111].ToString() == "1") newRow["병명"] = "리이증후군";
                            newRow["식사하기"] = BodFunction(tb_SAMData.DefaultView[i][66].ToString());
                            newRow["체위변경하기"] = BodFunction(tb_SAMData.DefaultView[i][67].ToString());
                            newRow["옮겨앉기"] = BodFunction(tb_SAMData.DefaultView[i][69].ToString());
                            newRow["화장실사용하기"] = BodFunction(tb_SAMData.DefaultView[i][71].ToString());
                            returnTable.Rows.Add(newRow);
                        }
                    }
                }
            }
            return returnTable;
        }
        /// <summary>
        /// Same rule as IsHemi, with the flag taken from column 104 and shown through Ox.
        /// </summary>
        public DataTable IsDiss(string _year, string _month)
        {
            DataTable returnTable = null;
            string useYear = System.Convert.ToInt32(_year).ToString("0###");
            string useMonth = System.Convert.ToInt32(_month).ToString("0#");
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + useYear + useMonth + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                //컬럼 1이 사용불가
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);
                returnTable = new DataTable();

                returnTable.Columns.Add("이름");
                returnTable.Columns.Add("다발경화증");
                returnTable.Columns.Add("식사하기");
                returnTable.Columns.Add("체위변경하기");
                returnTable.Columns.Add("옮겨앉기");
                returnTable.Columns.Add("화장실사용하기");

                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    if (notUsed[i] == 1) { continue; }
                    if (tb_SAMData.DefaultView[i][104].ToString() == "1")
                    {
                        int adl = GetADL(tb_SAMData.DefaultView[i][66].ToString(), tb_SAMData.DefaultView[i][67].ToString(), tb_SAMData.DefaultView[i][69].ToString(), tb_SAMData.DefaultView[i][71].ToString());

                        if (adl <= 10)
                        {
                            DataRow newRow = returnTable.NewRow();

                            newRow["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            newRow["다발경화증"] = Ox(tb_SAMData.DefaultView[i][104].ToString());
                            newRow["식사하기"] = BodFunction(tb_SAMData.DefaultView[i][66].ToString());
                            newRow["체위변경하기"] = BodFunction(tb_SAMData.DefaultView[i][67].ToString());
                            newRow["옮겨앉기"] = BodFunction(tb_SAMData.DefaultView[i][69].ToString());
                            newRow["화장실사용하기"] = BodFunction(tb_SAMData.DefaultView[i][71].ToString());
                            returnTable.Rows.Add(newRow);
                        }
                    }
                }
            }
            return returnTable;
        }
        /// <summary>
        /// Same rule as IsHemi, with the flag taken from column 96.
        /// </summary>
        public DataTable IsDip(string _year, string _month)
        {
            DataTable returnTable = null;
            string useYear = System.Convert.ToInt32(_year).ToString("0###");
            string useMonth = System.Convert.ToInt32(_month).ToString("0#");
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + useYear + useMonth + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                //컬럼 1이 사용불가
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);
                returnTable = new DataTable();

                returnTable.Columns.Add("이름");
                returnTable.Columns.Add("사지마비");
                returnTable.Columns.Add("식사하기");
                returnTable.Columns.Add("체위변경하기");
                returnTable.Columns.Add("옮겨앉기");
                returnTable.Columns.Add("화장실사용하기");

                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    if (notUsed[i] == 1) { continue; }
                    if (tb_SAMData.DefaultView[i][96].ToString() == "1")
                    {
                        int adl = GetADL(tb_SAMData.DefaultView[i][66].ToString(), tb_SAMData.DefaultView[i][67].ToString(), tb_SAMData.DefaultView[i][69].ToString(), tb_SAMData.DefaultView[i][71].ToString());

                        if (adl <= 10)
                        {
                            DataRow newRow = returnTable.NewRow();
                            newRow["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            newRow["사지마비"] = Ox(tb_SAMData.DefaultView[i][96].ToString());
                            newRow["식사하기"] = BodFunction(tb_SAMData.DefaultView[i][66].ToString());
                            newRow["체위변경하기"] = BodFunction(tb_SAMData.DefaultView[i][67].ToString());
                            newRow["옮겨앉기"] = BodFunction(tb_SAMData.DefaultView[i][69].ToString());
                            newRow["화장실사용하기"] = BodFunction(tb_SAMData.DefaultView[i][71].ToString());
                            returnTable.Rows.Add(newRow);
                        }
                    }
                }
            }
            return returnTable;
        }
        /// <summary>
        /// Lists patients whose five self-care scores (columns 62 to 66) fall out of the expected
        /// order, along with the MMSE columns and column 113. The output columns are set by name,
        /// so their order on screen can differ from the order they are filled.
        /// </summary>
        public DataTable IsDailyCapablity(string _year, string _month)
        {
            DataTable returnTable = null;
            string useYear = System.Convert.ToInt32(_year).ToString("0###");
            string useMonth = System.Convert.ToInt32(_month).ToString("0#");
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + useYear + useMonth + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";
            if (tb_SAMData.DefaultView.Count > 0)
            {
                //컬럼 1이 사용불가
                int[] notUsed = GetNoUsedData(tb_SAMData, 1);
                returnTable = new DataTable();
                returnTable.Columns.Clear();

                returnTable.Columns.Add("이름");
                returnTable.Columns.Add("식사하기");
                returnTable.Columns.Add("옷벗고입기");
                returnTable.Columns.Add("세수하기");
                returnTable.Columns.Add("양치질하기");
                returnTable.Columns.Add("목욕하기");
                returnTable.Columns.Add("MMSE실시여부");
                returnTable.Columns.Add("MMSE점수");
                returnTable.Columns.Add("치매여부");

                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    if (notUsed[i] == 1) { continue; }
                    // The row is read as an ItemArray, so these indexes are zero-based column
                    // ordinals of tb_SAMData.
                    DataRow row = tb_SAMData.DefaultView[i].Row;
                    object[] _obj = row.ItemArray;
                    // A row qualifies when column 65 is lower than any of columns 62, 63, 64 and
                    // 66, or when column 66 is higher than any of columns 62 to 65. For example,
                    // with 62, 63 and 64 at 3, 65 at 2 and 66 at 3, the row is listed because 2 <
                    // 3. With all five equal, it is not. A DBNull or non-numeric cell throws and
                    // stops the call.
                    if (Convert.ToInt32(_obj[65]) < Convert.ToInt32(_obj[64]) || Convert.ToInt32(_obj[65]) < Convert.ToInt32(_obj[63]) || Convert.ToInt32(_obj[65]) < Convert.ToInt32(_obj[62]) ||
                        Convert.ToInt32(_obj[65]) < Convert.ToInt32(_obj[66]) ||
                        Convert.ToInt32(_obj[66]) > Convert.ToInt32(_obj[65]) || Convert.ToInt32(_obj[66]) > Convert.ToInt32(_obj[64]) ||
                        Convert.ToInt32(_obj[66]) > Convert.ToInt32(_obj[63]) || Convert.ToInt32(_obj[66]) > Convert.ToInt32(_obj[62]))
                    {
                        DataRow newRow = returnTable.NewRow();
                        newRow["이름"] = _obj[1].ToString();
                        newRow["옷벗고입기"] = BodFunction(_obj[62].ToString());
                        newRow["세수하기"] = BodFunction(_obj[63].ToString());
                        newRow["양치질하기"] = BodFunction(_obj[64].ToString());
                        newRow["목욕하기"] = BodFunction(_obj[65].ToString());
                        newRow["식사하기"] = BodFunction(_obj[66].ToString());
                        // Column 53 is shown through Ox. Columns 54 and 113 are copied as raw
                        // text, so an empty cell shows as blank.
                        newRow["MMSE실시여부"] = Ox(_obj[53].ToString());
                        newRow["MMSE점수"] = _obj[54].ToString();
                        newRow["치매여부"] = _obj[113].ToString();
                        returnTable.Rows.Add(newRow);

                    }
                }
            }
            // Returns null when the month has no rows, and a table that may be empty when rows
            // exist but none meet the test.
            return returnTable;
        }
    }
}
