/*
 * Imports SAM text files into per-hospital Access tables and reads the stored scores back by
 * month. AddPatientScoreCal validates a file, creates any absent tables, checks each line's
 * institution code against PatManager.HospitalCode, and inserts one SAM row plus one derived score
 * row per line, replacing older stored versions of the same assessment. The delete methods remove
 * rows by institution and file name, then reload shared state through LoadSAMDBFile,
 * SetIsUploadSAMFile and GetStartYearMonth. The period methods filter and sort the shared
 * tb_PatientScoreCal view by the yyyyMM held at characters 10–15 of the PatScoreCal field 3
 * column, so their output depends on that view's current state.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DradaRel.DBCtrl
{
    /// <summary>
    ////MDB Control내부 Define, Function들의 모임
    /// </summary>
    ///   
    public partial class MDData
    {
        #region Function
        /// <summary>
        /// Sam파일들을 읽어와서 DB에 추가한다킴.
        /// </summary>
        /// <param name="_fileName">Sam File</param>
        /// 

        /* 2021.06.08 병원코드 체크로직 추가 */
        public void AddPatientScoreCal(string _fileName, ref bool _IsRightPatCode, ref bool IsExistMonth)
        {
            // Results are reported in three ways. A missing DB, a missing file, a non-SAM file or
            // a pre-201911 handover shows a message and returns. A line from another institution
            // sets _IsRightPatCode to false. A file that is already stored sets IsExistMonth to
            // true. Only these flags are written here, so callers must initialise them. Every
            // return inside the try still runs the finally block, which closes cnn_MDB.
            string samFileName = "";
            string pat_md_institution = "";
            string pat_handover_date = "";
            int fileVersion = 0;

            if (IsLoadedSAMDB == false)
            {
                MessageBox.Show("DB 파일이 열리지 않았습니다.", "주의");
                return;
            }
            if (System.IO.File.Exists(_fileName) == false)
            {
                MessageBox.Show(_fileName + "이(가) 존재하지 않습니다.", "주의");
                return;
            }

            // CheckSamFile fills samFileName, the institution, the handover month and fileVersion
            // from the file; later steps need pat_handover_date to be six digits yyyyMM and use
            // fileVersion for the newest-version test.
            if (!CheckSamFile(_fileName, ref samFileName, ref pat_md_institution, ref pat_handover_date, ref fileVersion))
            {
                MessageBox.Show(_fileName + "은(는) SAM 파일 형식이 아닙니다.", "주의");
                return;
            }

            OleDbConnection cnn_MDB = new OleDbConnection(strMDBConnection);
            try
            {
                // Parsing yyyyMM as an integer makes the comparison chronological: 201910 is
                // rejected, while 201911 and 202001 pass.
                if (int.Parse(pat_handover_date) < 201911)
                {
                    MessageBox.Show("2019년 11월 이전의 환자평가표는 등록할수 없습니다." +
                                    "홈페이지에서 이전버전을 다운받아서 등록하시기 바랍니다.", "주의");
                    return;
                }

                bool IsExist_SamTable = false;
                bool IsExist_PatScoreCalTable = false;

                // Every table is per hospital: the base name, "_", then the hospital code, so one
                // database file can hold several hospitals' data.
                string strDBName = strTableName_SAM_DB + "_" + PatManager.HospitalCode;
                string strPatScoreCalName = strTableName_PatientScoreCal + "_" + PatManager.HospitalCode;
                string strSTName = strTableName_ST + "_" + PatManager.HospitalCode;

                // MID is 1-based in Access SQL, so positions 10–15 of this field are the handover
                // yyyyMM, the same span as Substring(9, 6) in C#. The ? placeholder is bound to
                // pat_handover_date when the adapter is built.
                string strFilter = "SELECT * FROM [" + strPatScoreCalName + "] WHERE MID("
                                + fieldDB.listInfoField_PatScoreCal[3][1] + ", 10, 6) = ?";

                /* 비교하는 DB Table이 존재 여부를 확인하여, Table이 없을 경우 Table을 생성함. */
                if (!IsExistTableSAMAndPatScoreCal(PatManager.HospitalCode, ref IsExist_SamTable, ref IsExist_PatScoreCalTable))
                {
                    // Reached when at least one table is absent. If only the score table is
                    // absent, only it is created. If both are absent, the SAM, ST and score tables
                    // are all created. Either way the shared score adapter is rebuilt for this
                    // handover month and tb_PatientScoreCal is filled from it. Any other
                    // combination creates nothing.
                    if(IsExist_SamTable == true && IsExist_PatScoreCalTable == false)
                    {
                        DBCtrl.CreateTable(strMDBConnection, strPatScoreCalName, fieldDB.fieldString_PatScoreCal);
                        ad_PatientScoreCal = new OleDbDataAdapter(strFilter, strMDBConnection);
                        ad_PatientScoreCal.SelectCommand.Parameters.AddWithValue("@handover", pat_handover_date);
                        db_PatientScoreCal = new OleDbCommandBuilder(ad_PatientScoreCal);
                        ad_PatientScoreCal.Fill(tb_PatientScoreCal);
                    }

                    else if (IsExist_SamTable == false && IsExist_PatScoreCalTable == false)
                    {
                        DBCtrl.CreateTable(strMDBConnection, strDBName, fieldDB.fieldString_SAM);
                        DBCtrl.CreateTable(strMDBConnection, strSTName, fieldDB.fieldString_ST);
                        DBCtrl.CreateTable(strMDBConnection, strPatScoreCalName, fieldDB.fieldString_PatScoreCal);
                        ad_PatientScoreCal = new OleDbDataAdapter(strFilter, strMDBConnection);
                        ad_PatientScoreCal.SelectCommand.Parameters.AddWithValue("@handover", pat_handover_date);
                        db_PatientScoreCal = new OleDbCommandBuilder(ad_PatientScoreCal);
                        ad_PatientScoreCal.Fill(tb_PatientScoreCal);
                    }

                    List<string> listStrFileData = new List<string>();
                    // The file is read with the system default code page, the same encoding used
                    // later to cut fields by byte offset.
                    listStrFileData.AddRange(System.IO.File.ReadAllLines(_fileName, System.Text.Encoding.Default));

                    // The year-month is the six characters that start nine characters after the
                    // last backslash. For example, a name part "ABCDEFGHI202103.sam" gives
                    // "202103". A path with no backslash starts counting at index 9 of the whole
                    // string.
                    string fileYearMonth = _fileName.Substring(_fileName.LastIndexOf(@"\") + 1 + 9, 6);

                    // Each line must start with "090" followed by the eight-character institution
                    // code. The prefix is stripped in place, so later parsing sees the record
                    // without it. In this branch pat_md_institute is reset for every line, so a
                    // line with no prefix is compared as string.Empty.
                    for (int i = 0; i < listStrFileData.Count; i++)
                    {
                        string pat_md_institute = string.Empty;
                        if (listStrFileData[i].Substring(0, 3).Equals("090"))
                        {
                            pat_md_institute = listStrFileData[i].Substring(3, 8);
                            listStrFileData[i] = listStrFileData[i].Substring(3, listStrFileData[i].Length - 3);
                        }
                        // A single mismatching line aborts the whole import. The check loop runs
                        // before the connection opens, so nothing from this file has been written
                        // yet.
                        if (pat_md_institute != PatManager.HospitalCode)
                        {
                            _IsRightPatCode = false;
                            return;
                            /* Case 1 : 바르게 다른 병원에서 넘어온 SAM파일이 우리 병원으로 들어옴 -> Exception */
                            /* Case 2 : SAM파일을 엑셀로 열어서 다시 등록함 */

                        }
                    }

                    cnn_MDB.Open();
                    OleDbCommand iDBCommand = cnn_MDB.CreateCommand();

                    List<string> listPatScoreCal = new List<string>();

                    // sam_datas is one reusable buffer sized to the SAM field list.
                    // GetEachInsertStr_SAMRecord refills it for each line, and its values then
                    // feed the score-row builder.
                    object[] sam_datas = new object[fieldDB.listInfoField_SAM.Count];

                    for (int i = 0; i < listStrFileData.Count; i++)
                    {
                        string strInsertQuery = GetEachInsertStr_SAMRecord(fileYearMonth, listStrFileData[i], ref sam_datas);

                        // The file name is appended as the final value in VALUES, so the insert
                        // depends on the table's column order.
                        iDBCommand.CommandText = "INSERT INTO " + strDBName + " VALUES (" + strInsertQuery
                            + ", '" + samFileName + "'" + ")";

                        iDBCommand.ExecuteNonQuery();
                        // The status slot is set to the file name before the score row is built,
                        // so the score row carries the same file name as its SAM row.
                        // listPatScoreCal is also passed by reference to the builder.
                        sam_datas[(int)EnumDefin.DefinField.enmDFSstatus] = samFileName;
                        strInsertQuery = fieldDB.GetEachPatScoreCal_FromSAMData_ForInsertQuery(sam_datas, ref listPatScoreCal);

                        iDBCommand.CommandText = "INSERT INTO " + strPatScoreCalName + " VALUES (" + strInsertQuery + ")";
                        iDBCommand.ExecuteNonQuery();
                    }

                    cnn_MDB.Close();
                    cnn_MDB.Open();

                    // tb_SAMData is refilled without clearing it first; the other branch clears it
                    // before refilling.
                    ad_sam.Fill(tb_SAMData);
                }

                /* SAM테이블과 PatScorePal테이블이 있을 경우 */
                else
                {
                    // pat_md_institute is declared outside the loop here, so a line with no "090"
                    // prefix is checked against the code taken from the previous prefixed line.
                    string pat_md_institute = string.Empty;
                    List<string> listStrFileData = new List<string>();
                    listStrFileData.AddRange(System.IO.File.ReadAllLines(_fileName, System.Text.Encoding.Default));

                    string fileYearMonth = _fileName.Substring(_fileName.LastIndexOf(@"\") + 1 + 9, 6);

                    for (int i = 0; i < listStrFileData.Count; i++)
                    {
                        if (listStrFileData[i].Substring(0, 3).Equals("090"))
                        {
                            pat_md_institute = listStrFileData[i].Substring(3, 8);
                            listStrFileData[i] = listStrFileData[i].Substring(3, listStrFileData[i].Length - 3);
                        }
                        if (pat_md_institute != PatManager.HospitalCode)
                        {
                            _IsRightPatCode = false;
                            return;
                            /* Case 1 : 바르게 다른 병원에서 넘어온 SAM파일이 우리 병원으로 들어옴 -> Exception */
                            /* Case 2 : SAM파일을 엑셀로 열어서 다시 등록함 */

                        }
                    }


                    // Looks for an earlier import of the same file: rows in
                    // pat_score_card_<hospital code> with this institution and the bare file name
                    // (the text after the last backslash). Any match sets IsExistMonth and returns
                    // before anything is written.
                    DataTable aFileTable = new DataTable();
                    string strSelectPatScore = "SELECT * FROM [pat_score_card_" + PatManager.HospitalCode +
                                                "] where pat_md_institution = ? and pat_file_name = ?";
                    OleDbDataAdapter aAdapter = new OleDbDataAdapter(strSelectPatScore, strMDBConnection);
                    aAdapter.SelectCommand.Parameters.AddWithValue("@institution", pat_md_institute);
                    aAdapter.SelectCommand.Parameters.AddWithValue("@filename", _fileName.Substring(_fileName.LastIndexOf(@"\") + 1));
                    OleDbCommandBuilder aBuilder = new OleDbCommandBuilder(aAdapter);

                    aAdapter.Fill(aFileTable);

                    /* 기존 SAM파일의 내용에 일치하는 내용이 DB에 있을 경우 */
                    if (aFileTable.Rows.Count > 0)
                    {
                        IsExistMonth = true;
                        return;
                    }

                    // Four commands share one open connection: a lookup, the score insert and two
                    // deletes. Parameters are cleared before each reuse because OleDb binds ?
                    // placeholders by position, not by name, so stale or reordered parameters
                    // would bind the wrong values.
                    cnn_MDB.Open();
                    OleDbCommand iDBCommand = cnn_MDB.CreateCommand();
                    OleDbCommand iDBPatScoreCalCommand = cnn_MDB.CreateCommand();
                    OleDbCommand iDBPatScoreCalCheckDelete = cnn_MDB.CreateCommand();
                    OleDbCommand iDBDeleteCmd = cnn_MDB.CreateCommand();

                    List<string> listPatScoreCal = new List<string>();

                    object[] sam_datas = new object[fieldDB.listInfoField_SAM.Count];

                    for (int i = 0; i < listStrFileData.Count; i++)
                    {
                        /* 신규 수정 Start 2021. 07. 05 DB pat_score_card에 같은 환자가 있을 경우 칼럼 갱신 후 pat_score_cal의 해당 레코드 삭제 */
                        string strInsertQuery = GetEachInsertStr_SAMRecord(fileYearMonth, listStrFileData[i], ref sam_datas);

                        // The line is converted to bytes with the default code page and fields are
                        // cut by byte offset, so a multi-byte character counts as its byte width.
                        // Bytes 8–19 hold the name, 20–32 the resident value and 33–40 the behos
                        // date, counted after the "090" prefix was removed.
                        string iSPatName = System.Text.Encoding.Default.GetString(System.Text.Encoding.Default.GetBytes(listStrFileData[i]), 8, 12).Trim();
                        // A name shorter than two characters marks the file as inconsistent. The
                        // user is told, the rows stored for this file are deleted using the line's
                        // first eight characters as the institution code and the first 19
                        // characters of the file name, and the loop stops. Execution then
                        // continues to the reload steps.
                        if (iSPatName.Length < 2)
                        {
                            int iMiddlePosition = _fileName.LastIndexOf('\\');
                            string strCheckSamName = _fileName.Substring(iMiddlePosition + 1, 19);
                            MessageBox.Show(strCheckSamName + "파일의 내용을 확인하세요.", "내용 불일치");
                            string strSetFileName = strCheckSamName.Substring(strCheckSamName.LastIndexOf("\\") + 1);

                            DeleteSAMFile_FromDB(listStrFileData[i].Substring(0, 8), strSetFileName);
                            break;
                        }


                        string iSPatResident = System.Text.Encoding.Default.GetString(System.Text.Encoding.Default.GetBytes(listStrFileData[i]), 20, 13).Trim();
                        string iSBehosDate = System.Text.Encoding.Default.GetString(System.Text.Encoding.Default.GetBytes(listStrFileData[i]), 33, 8).Trim();

                        // Finds stored SAM rows for the same patient: same name, same field-2
                        // value, same handover month at positions 10–15 of the status field and
                        // same behos date. The second column, positions 18–19 of the status field,
                        // is read as the stored file's version.
                        string iStrCheck = "SELECT " + fieldDB.listInfoField_SAM[(int)EnumDefin.DefinField.enmDFSstatus][1]
                                                + ", MID(" + fieldDB.listInfoField_SAM[(int)EnumDefin.DefinField.enmDFSstatus][1] + ", 18, 2) as lastnum from "
                                                + strDBName + " where pat_patient_name = ? and "
                                                + fieldDB.listInfoField_SAM[2][1]
                                                + " = ? and MID(" + fieldDB.listInfoField_SAM[(int)EnumDefin.DefinField.enmDFSstatus][1]
                                                + ", 10, 6) = ? and pat_behos_date = ?";

                        iDBCommand.CommandText = iStrCheck;
                        iDBCommand.Parameters.Clear();
                        iDBCommand.Parameters.AddWithValue("@name", iSPatName);
                        iDBCommand.Parameters.AddWithValue("@institution", iSPatResident);
                        iDBCommand.Parameters.AddWithValue("@handover", pat_handover_date);
                        iDBCommand.Parameters.AddWithValue("@behos", iSBehosDate);
                        iDBCommand.ExecuteNonQuery();
                        OleDbDataReader iReader = iDBCommand.ExecuteReader();

                        // isNewest starts true, so a patient with no stored rows is inserted. If
                        // any match has a stored version above fileVersion (for example, stored 03
                        // and incoming 02), the insert is blocked. Matches with an equal or lower
                        // version are still deleted from both tables, so the incoming record
                        // replaces them.
                        bool isNewest = true;

                        while (iReader.Read())
                        {
                            object iTempSstatus = iReader[0];
                            object iTempVersion = iReader[1];

                            /* -- 수정 2021. 07.06 가장 최근에 등록된 SAM이 아닌 경우 추가하지 않도록 함. */
                            int storedVersion = Convert.ToInt16(iTempVersion.ToString());
                            int newVersion = Convert.ToInt16(fileVersion.ToString());
                            if (storedVersion > newVersion)
                            {
                                isNewest = false;
                                continue;
                            }

                            // Both deletes match on name, field-2 value and the first 19
                            // characters of the matched row's status. Score rows are deleted
                            // before SAM rows.
                            iDBPatScoreCalCheckDelete.CommandText = "DELETE FROM " + strPatScoreCalName + " WHERE "
                                                            + fieldDB.listInfoField_PatScoreCal[1][1] + " = ? and "
                                                            + fieldDB.listInfoField_PatScoreCal[2][1] + " = ? and MID("
                                                            + fieldDB.listInfoField_PatScoreCal[3][1] + ", 1, 19) = ?";
                            iDBPatScoreCalCheckDelete.Parameters.Clear();
                            iDBPatScoreCalCheckDelete.Parameters.AddWithValue("@name", iSPatName);
                            iDBPatScoreCalCheckDelete.Parameters.AddWithValue("@institution", iSPatResident);
                            iDBPatScoreCalCheckDelete.Parameters.AddWithValue("@sstatus", iTempSstatus.ToString().Trim());

                            iDBDeleteCmd.CommandText = "DELETE FROM " + strDBName + " WHERE "
                                                            + fieldDB.listInfoField_SAM[1][1] + " = ? and "
                                                            + fieldDB.listInfoField_SAM[2][1] + " = ? and MID("
                                                            + fieldDB.listInfoField_SAM[(int)EnumDefin.DefinField.enmDFSstatus][1] + ", 1, 19) = ?";
                            iDBDeleteCmd.Parameters.Clear();
                            iDBDeleteCmd.Parameters.AddWithValue("@name", iSPatName);
                            iDBDeleteCmd.Parameters.AddWithValue("@institution", iSPatResident);
                            iDBDeleteCmd.Parameters.AddWithValue("@sstatus", iTempSstatus.ToString().Trim());

                            iDBPatScoreCalCheckDelete.ExecuteNonQuery();
                            iDBDeleteCmd.ExecuteNonQuery();
                        }
                        // The reader is closed after the loop, before iDBCommand is reused for the
                        // insert.
                        iReader.Close();

                        // Inserts the same way as the first branch: the SAM row gets the file name
                        // as its last value, and the score row is built from sam_datas after its
                        // status slot is set to that name.
                        if (isNewest)
                        {
                            iDBCommand.Parameters.Clear();
                            iDBCommand.CommandText = "INSERT INTO " + strDBName + " VALUES (" + strInsertQuery
                                                     + ", '" + samFileName + "'" + ")";
                            iDBCommand.ExecuteNonQuery();

                            sam_datas[(int)EnumDefin.DefinField.enmDFSstatus] = samFileName;

                            strInsertQuery = fieldDB.GetEachPatScoreCal_FromSAMData_ForInsertQuery(sam_datas, ref listPatScoreCal);

                            /* PatScoreCal Data 삽입 로직 */
                            iDBPatScoreCalCommand.CommandText = "INSERT INTO " + strPatScoreCalName + " VALUES (" + strInsertQuery + ")";
                            iDBPatScoreCalCommand.ExecuteNonQuery();
                        }
                    }
                    cnn_MDB.Close();
                    cnn_MDB.Open();

                    // tb_SAMData is cleared before refilling, so it reflects the database after
                    // this import's deletes and inserts.
                    tb_SAMData.Clear();
                    ad_sam.Fill(tb_SAMData);
                }

                // Runs only when neither branch returned early; it reloads the database file and
                // refreshes the upload state.
                LoadSAMDBFile(DBFilePath + DBFileName);
                SetIsUploadSAMFile();
            }
            catch (OleDbException OleDbEx)
            {
                // OleDb errors are shown to the user and not rethrown. The reload steps are
                // skipped, and rows written before the failing statement stay in the database
                // because no transaction wraps the inserts.
                MessageBox.Show(OleDbEx.Message, "Insert Values");
            }
            finally
            {
                cnn_MDB.Close();
            }
        }

        /// <summary>
        /// Returns the distinct file names stored in pat_score_cal_&lt;code&gt; for that
        /// institution, trimmed and in descending string order. The shared ad_SAMFileList and
        /// db_SAMFileList are replaced, and strStartYearMonth is refreshed through
        /// GetStartYearMonth as a side effect. A null code is bound as an empty string.
        /// </summary>
        public List<string> GetSAMFileList(string _hospitalCode)
        {
            DataTable DistinctFileList = new DataTable();
            string command = "select distinct pat_file_name as datPknum from pat_score_cal_" + _hospitalCode + " where pat_md_institution = ? order by pat_file_name desc";
            OleDbConnection DBConn = new OleDbConnection(strMDBConnection);
            DBConn.Open();
            ad_SAMFileList = new OleDbDataAdapter(command, strMDBConnection);
            ad_SAMFileList.SelectCommand.Parameters.AddWithValue("@institution", _hospitalCode ?? string.Empty);
            db_SAMFileList = new OleDbCommandBuilder(ad_SAMFileList);
            ad_SAMFileList.Fill(DistinctFileList);
            DBConn.Close();

            List<string> strReturnValue = new List<string>();
            foreach (DataRow iRow in DistinctFileList.Rows)
            {
                // ItemArray[0] is the datPknum alias, the only column selected.
                strReturnValue.Add(iRow.ItemArray[0].ToString().Trim());
            }

            GetStartYearMonth();

            return strReturnValue;
        }

        /// <summary>
        /// Removes one imported file's rows from pat_score_card_&lt;code&gt; and
        /// pat_score_cal_&lt;code&gt;, matching on institution and file name. It then reloads the
        /// data and refreshes the upload flag and start month. Null arguments are bound as empty
        /// strings.
        /// </summary>
        public void DeleteSAMFile_FromDB(string _hospitalCode, string pat_filename)
        {
            DataTable attempTable = new DataTable();

            string strSelectPatScore = "SELECT * FROM [pat_score_card_" + PatManager.HospitalCode +
                                                "] where pat_md_institution = ? and pat_file_name = ?";

            OleDbDataAdapter iAdapter = new OleDbDataAdapter(strSelectPatScore, strMDBConnection);
            iAdapter.SelectCommand.Parameters.AddWithValue("@institution", _hospitalCode ?? string.Empty);
            iAdapter.SelectCommand.Parameters.AddWithValue("@filename", pat_filename ?? string.Empty);
            OleDbCommandBuilder iBuilder = new OleDbCommandBuilder(iAdapter);

            iAdapter.Fill(attempTable);

            string stringSql1 
                = "delete from pat_score_card_" + _hospitalCode 
                + " where pat_md_institution = ? and pat_file_name = ?";

            string stringSql2
                = "delete from pat_score_cal_" + _hospitalCode
                + " where pat_md_institution = ? and pat_file_name = ?";

            OleDbConnection iDBConnection = new OleDbConnection(strMDBConnection);

            iDBConnection.Open();

            // Each DELETE runs as the adapter's select command, so Fill executes it and removes
            // the rows; no rows come back into tb_SAMData or tb_PatientScoreCal. The shared ad_sam
            // and ad_PatientScoreCal fields are replaced with these adapters before LoadSAMDBFile
            // runs.
            ad_sam = new OleDbDataAdapter(stringSql1, strMDBConnection);
            ad_sam.SelectCommand.Parameters.AddWithValue("@institution", _hospitalCode ?? string.Empty);
            ad_sam.SelectCommand.Parameters.AddWithValue("@filename", pat_filename ?? string.Empty);
            db_sam = new OleDbCommandBuilder(ad_sam);
            ad_sam.Fill(tb_SAMData);

            ad_PatientScoreCal = new OleDbDataAdapter(stringSql2, strMDBConnection);
            ad_PatientScoreCal.SelectCommand.Parameters.AddWithValue("@institution", _hospitalCode ?? string.Empty);
            ad_PatientScoreCal.SelectCommand.Parameters.AddWithValue("@filename", pat_filename ?? string.Empty);
            db_PatientScoreCal = new OleDbCommandBuilder(ad_PatientScoreCal);
            ad_PatientScoreCal.Fill(tb_PatientScoreCal);

            // The reload must follow both deletes so the in-memory tables and the start month
            // reflect the removal.
            LoadSAMDBFile(DBFilePath + DBFileName);
            SetIsUploadSAMFile();
            GetStartYearMonth();


            iDBConnection.Close();

        }
        /// <summary>
        /// Works like DeleteSAMFile_FromDB but removes every row for the institution, whatever the
        /// file name.
        /// </summary>
        public void DeleteSAMFile_AllKill(string _hospitalCode)
        {
            DataTable attempTable = new DataTable();

            string strSelectPatScore = "SELECT * FROM [pat_score_card_" + PatManager.HospitalCode +
                                                "] where pat_md_institution = ?";

            OleDbDataAdapter iAdapter = new OleDbDataAdapter(strSelectPatScore, strMDBConnection);
            iAdapter.SelectCommand.Parameters.AddWithValue("@institution", _hospitalCode ?? string.Empty);
            OleDbCommandBuilder iBuilder = new OleDbCommandBuilder(iAdapter);

            iAdapter.Fill(attempTable);

            string stringSql1
                = "delete from pat_score_card_" + _hospitalCode
                + " where pat_md_institution = ?";

            string stringSql2
                = "delete from pat_score_cal_" + _hospitalCode
                + " where pat_md_institution = ?";

            OleDbConnection iDBConnection = new OleDbConnection(strMDBConnection);
            iDBConnection.Open();

            ad_sam = new OleDbDataAdapter(stringSql1, strMDBConnection);
            ad_sam.SelectCommand.Parameters.AddWithValue("@institution", _hospitalCode ?? string.Empty);
            db_sam = new OleDbCommandBuilder(ad_sam);
            ad_sam.Fill(tb_SAMData);

            ad_PatientScoreCal = new OleDbDataAdapter(stringSql2, strMDBConnection);
            ad_PatientScoreCal.SelectCommand.Parameters.AddWithValue("@institution", _hospitalCode ?? string.Empty);
            db_PatientScoreCal = new OleDbCommandBuilder(ad_PatientScoreCal);
            ad_PatientScoreCal.Fill(tb_PatientScoreCal);

            LoadSAMDBFile(DBFilePath + DBFileName);
            SetIsUploadSAMFile();
            GetStartYearMonth();

            iDBConnection.Close();
        }

        /// <summary>
        /// Counts back _periodMonth months, including the end month. For 12 months ending 2021/03:
        /// year = 11 / 12 = 0, month = 11, and startMonth = 3 − 11 = −8, which borrows a year and
        /// becomes 2020/04. For 3 months ending 2021/02, startMonth = 0 becomes December, giving
        /// 2020/12. The month is returned zero-padded to two digits.
        /// </summary>
        public void GetStartYearMonthFromPeriod(string _endYear, string _endMonth, int _periodMonth, ref string _startYear, ref string _startMonth)
        {
            int startYear = -1;
            int startMonth = -1;

            int year = (_periodMonth - 1) / 12;
            int month = (_periodMonth - 1) % 12;

            int endY = Convert.ToInt32(_endYear);
            int endM = Convert.ToInt32(_endMonth);

            startYear = endY - year;
            startMonth = endM - month;

            if (startMonth < 0)
            {
                startYear--;
                startMonth = 12 + startMonth;
            }
            else if (startMonth >= 0)
            {
                if (startMonth == 0)
                {
                    startYear--;
                    startMonth = 12;
                }
            }

            _startYear = startYear.ToString();
            _startMonth = startMonth.ToString("0#");
        }

        /// <summary>
        /// Sets strStartYearMonth from the top row of tb_SAMData's view, sorted descending by the
        /// status field and then field 2. It takes characters 10–15 of the column named by
        /// PatScoreCal field 3. With no table or no rows it returns and leaves strStartYearMonth
        /// unchanged.
        /// </summary>
        public void GetStartYearMonth()
        {
            /* 2021. 07.09 Shortage 오류 방지 */
            if (tb_SAMData == null) return;
            if (tb_SAMData.Rows.Count == 0) return;

            string strCurrentYearMonth = "";

            // Clearing the row filter and replacing the sort changes the shared default view that
            // every other reader of tb_SAMData sees.
            tb_SAMData.DefaultView.RowFilter = "";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[(int)EnumDefin.DefinField.enmDFSstatus][1]
                                            + " DESC, " + fieldDB.listInfoField_SAM[2][1] + " DESC";

            DataRow recordRow;

            recordRow = tb_SAMData.DefaultView[0].Row;
            // Substring(9, 6) is the same yyyyMM span as MID(…, 10, 6) in the SQL; a value shorter
            // than 15 characters would throw here.
            strCurrentYearMonth = recordRow[fieldDB.listInfoField_PatScoreCal[3][1].Trim()].ToString().Trim().Substring(9, 6);

            strStartYearMonth = strCurrentYearMonth;
        }

        /// <summary>
        /// Applies an inclusive yyyyMM range to tb_PatientScoreCal's default view, sorts it by
        /// fields 1, 2 and 3, and returns true when any row passes. The filtered, sorted view stays
        /// on the shared table for the caller to read.
        /// </summary>
        public bool GetADLPeriodData(string _startYear, string _startMonth, string _endYear, string _endMonth, ref List<List<string>> _retData)
        {
            bool bHasData = false;

            // Months are zero-padded so that "3" becomes "03"; the filter compares strings, and
            // "2021" + "03" = "202103" orders correctly only when both sides have six digits.
            string strStartMonth = Convert.ToInt32(_startMonth).ToString("0#");
            string strEndMonth = Convert.ToInt32(_endMonth).ToString("0#");

            tb_PatientScoreCal.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_PatScoreCal[3][1] + ", 10, 6) >= '"
                                                        + _startYear + strStartMonth
                                                        + "' and Substring(" + fieldDB.listInfoField_PatScoreCal[3][1] + ", 10, 6) <= '"
                                                        + _endYear + strEndMonth + "'";
            tb_PatientScoreCal.DefaultView.Sort = fieldDB.listInfoField_PatScoreCal[1][1] + " ASC, "
                                                + fieldDB.listInfoField_PatScoreCal[2][1] + " ASC, "
                                                + fieldDB.listInfoField_PatScoreCal[3][1] + " ASC";

            if (tb_PatientScoreCal.DefaultView.Count > 0)
            {
                bHasData = true;
            }

            return bHasData;
        }

        /// <summary>
        /// Builds a pivot of the last _periodMonth months ending at the given month: one row per
        /// registration number and one List&lt;string&gt; column per yyyyMM. It filters and sorts
        /// the shared tb_PatientScoreCal view like the other overload, with field 4 as an extra
        /// sort key, and leaves that view changed.
        /// </summary>
        public DataTable GetADLPeriodData(string _endYear, string _endMonth, int _periodMonth)
        {
            DataTable periodTable = new DataTable();

            string startYear = "";
            string startMonth = "";
            GetStartYearMonthFromPeriod(_endYear, _endMonth, _periodMonth, ref startYear, ref startMonth);

            string strStartMonth = Convert.ToInt32(startMonth).ToString("0#");
            string strEndMonth = Convert.ToInt32(_endMonth).ToString("0#");

            // Uses the same string range as the other overload; for example, 12 months ending
            // 2021/03 keep rows whose yyyyMM is from "202004" to "202103".
            tb_PatientScoreCal.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_PatScoreCal[3][1] + ", 10, 6) >= '"
                                                        + startYear + strStartMonth
                                                        + "' and Substring(" + fieldDB.listInfoField_PatScoreCal[3][1] + ", 10, 6) <= '"
                                                        + _endYear + strEndMonth + "'";
            tb_PatientScoreCal.DefaultView.Sort = fieldDB.listInfoField_PatScoreCal[1][1] + " ASC, "
                                                + fieldDB.listInfoField_PatScoreCal[2][1] + " ASC, "
                                                + fieldDB.listInfoField_PatScoreCal[3][1] + " ASC, "
                                                + fieldDB.listInfoField_PatScoreCal[4][1] + " ASC";

            string nameField = fieldDB.listInfoField_PatScoreCal[1][1].Trim();
            string regNoField = fieldDB.listInfoField_PatScoreCal[2][1].Trim();
            string dateField = fieldDB.listInfoField_PatScoreCal[3][1].Trim();

            periodTable.Columns.Clear();
            periodTable.Columns.Add(new DataColumn(nameField));
            periodTable.Columns.Add(new DataColumn(regNoField));
            periodTable.Columns.Add(new DataColumn(dateField));

            /* 기간 내 각 월(yyyyMM)별 컬럼 생성 */
            int iYear = Convert.ToInt32(startYear);
            // Column names are a four-digit year plus a two-digit month, matching the yyyyMM cut
            // from the date field so that rows can find their column by name. For example,
            // starting at 2020/11 over 3 months gives 202011, 202012 and 202101.
            int iMonth = Convert.ToInt32(startMonth);
            for (int m = 0; m < _periodMonth; m++)
            {
                string strColumnName = iYear.ToString("0###") + iMonth.ToString("0#");
                periodTable.Columns.Add(new DataColumn(strColumnName, typeof(List<string>)));

                iMonth++;
                if (iMonth > 12)
                {
                    iYear++;
                    iMonth = 1;
                }
            }

            if (tb_PatientScoreCal.DefaultView.Count > 0)
            {
                string strLastRegNo = "";
                string strLastYearMonth = "";
                // GetNoUsedData returns one flag per row, indexed here by view position; rows
                // flagged 1 are skipped.
                int[] noUsedData = GetNoUsedData(tb_PatientScoreCal, 2);

                for (int row = 0; row < tb_PatientScoreCal.DefaultView.Count; row++)
                {
                    List<string> monthScore = new List<string>();
                    DataRow scoreRow = tb_PatientScoreCal.DefaultView[row].Row;

                    if (noUsedData[row] == 1) continue;

                    /* 새 환자일 경우 새 행을 추가함 */
                    if (strLastRegNo != scoreRow[regNoField].ToString().Trim())
                    {
                        // A change in registration number starts a new output row, so grouping
                        // relies on the sort placing each patient's rows next to each other.
                        DataRow newRow = periodTable.NewRow();
                        newRow[0] = scoreRow[nameField].ToString().Trim();
                        newRow[1] = scoreRow[regNoField].ToString().Trim();
                        // The date column keeps the first date seen for the patient, which is the
                        // earliest in the ascending sort.
                        newRow[2] = scoreRow[dateField].ToString().Trim();

                        strLastRegNo = scoreRow[regNoField].ToString().Trim();
                        strLastYearMonth = scoreRow[dateField].ToString().Trim().Substring(9, 6);

                        // The month's column is found by name. A yyyyMM with no matching column
                        // leaves that row's month cells empty.
                        for (int col = 0; col < _periodMonth; col++)
                        {
                            if (periodTable.Columns[3 + col].ColumnName == strLastYearMonth)
                            {
                                fieldDB.Monthpatscore(scoreRow.ItemArray, ref monthScore);
                                newRow[3 + col] = monthScore;
                                break;
                            }
                        }

                        periodTable.Rows.Add(newRow);
                    }
                    else
                    {
                        DataRow lastRow = periodTable.Rows[periodTable.Rows.Count - 1];

                        /* 같은 달에 평가가 여러 건 있을 경우 이어 붙임 */
                        if (strLastYearMonth == scoreRow[dateField].ToString().Trim().Substring(9, 6))
                        {
                            // Several assessments in one month are joined into one list. The
                            // previous list is first cut to its first 16 entries: with 20 stored
                            // entries it keeps 16 and then appends the new scores, and with 16 or
                            // fewer it appends directly.
                            strLastYearMonth = scoreRow[dateField].ToString().Trim().Substring(9, 6);
                            fieldDB.Monthpatscore(scoreRow.ItemArray, ref monthScore);

                            List<string> prevScore = (List<string>)lastRow[strLastYearMonth];
                            if (prevScore.Count > 16) prevScore.RemoveRange(16, prevScore.Count - 16);
                            prevScore.AddRange(monthScore);

                            lastRow[strLastYearMonth] = prevScore;
                        }
                        else
                        {
                            // A new month for the same patient writes a fresh list into that
                            // month's column of the patient's last output row.
                            strLastYearMonth = scoreRow[dateField].ToString().Trim().Substring(9, 6);

                            for (int col = 0; col < _periodMonth; col++)
                            {
                                if (periodTable.Columns[3 + col].ColumnName == strLastYearMonth)
                                {
                                    fieldDB.Monthpatscore(scoreRow.ItemArray, ref monthScore);
                                    lastRow[3 + col] = monthScore;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return periodTable;
        }

        #endregion
    }
}
