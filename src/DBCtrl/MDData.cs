/*
 * Manages one hospital's Access database through OLE DB. InitializeField makes sure the file
 * exists. LoadSAMDBFile then connects, keeps the connection string in strMDBConnection, creates a
 * missing SAM table and fills tb_SAMData, tb_ST and tb_PatientScoreCal. Every table name is a base
 * name plus "_" plus a hospital code, so PatManager.HospitalCode must be set before loading.
 * SaveST, SaveAR and SaveAllAR write directly over short-lived connections,
 * GetEachInsertStr_SAMRecord turns a fixed-width text line into an SQL value list, and most
 * failures are shown in a message box instead of being thrown.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;

namespace DradaRel.DBCtrl
{
	/// <summary>
	/// 병원 DB를 관리하는 클래스
	/// </summary>
	public partial class MDData
	{
		public string HospitalName;
		/// <summary>
		/// Each adapter is paired with the command builder declared after it, which generates the
		/// adapter's insert, update and delete commands from its SELECT; both are replaced whenever
		/// their table is reloaded.
		/// </summary>
		public OleDbDataAdapter				ad_MDData;
		public OleDbCommandBuilder			db_MDData;
		public OleDbDataAdapter				ad_sam;
		public OleDbCommandBuilder			db_sam;		
		public OleDbDataAdapter				ad_PatientScoreCal;
		public OleDbCommandBuilder			db_PatientScoreCal;
		public OleDbDataAdapter				ad_SAMFileList;
		public OleDbCommandBuilder			db_SAMFileList;
		public OleDbDataAdapter				ad_ST;
		public OleDbCommandBuilder			db_ST;
		
		public string strStartYearMonth;
		/// <summary>
		/// SetIsUploadSAMFile sets all nine of these flags to true at once.
		/// </summary>
		public bool IsUploadSAMFile_fmPatScore;					//3.2.3 ;
		public bool ISUploadSAMFile_fmPatClassDec;				//4.3.1 ;
		public bool IsUploadSAMFile_fmPatScoreCom;				//5.2.1
		public bool IsUploadSAMFile_fmClassOfDet;				//5.2.2
		public bool IsUploadSAMFile_fmProprietyEstimate3;		//5.2.3
		public bool IsUploadSAMFile_fmPatClassDecName;			//5.4.2
		public bool IsUploadSAMFile_fmPE;						//11.SAM CheckList ;
		public bool IsUploadSAMFile_fmST;						//12;
		public bool ISUploadSAMFile_fmAR;						//AR관리표;


		/// <summary>
		/// DB의 필드를 생성
		/// </summary>
		public void InitializeField()
		{
			string appRoot = Environment.CurrentDirectory;
			FileInfo fi = new FileInfo(appRoot + "\\PreExept.XML"); // Application 경로가 아닌 바로 현재경로가 필요함.
			// The flag is only ever set here, never cleared, so a missing PreExept.XML leaves its
			// earlier value.
			if (fi.Exists)
			{
				m_이전환자평가표적용경우전달비교에서제외할것인지 = true;
			}
			// Field strings must exist before SaveToDBFile runs, because it creates tables from
			// fieldDB.fieldString_SAM and fieldString_ST.
			fieldDB.MakeFieldString();
			// A new file is made only when absent; LoadSAMDBFile itself creates a missing SAM
			// table in an existing file.
			if(!File.Exists(DBFilePath + DBFileName))
				SaveToDBFile(DBFilePath + DBFileName);
			LoadSAMDBFile(DBFilePath + DBFileName);
		}
		public void MakeFieldFromCSV(string fileName)
		{
			csv.LoadFromCSVFile(fileName);
		}
		#region ST
		/// <summary>
		/// 해당 연도의 ST 데이터를 지우고 새로 입력한 뒤 다시 읽어들인다.
		/// </summary>
		/// <param name="InsertValue"></param>
		public void SaveST(string _hospitalCode, string curYear, string[] InsertValue)
		{			
			OleDbConnection cn = new OleDbConnection(strMDBConnection);
			cn.Open();			
			OleDbCommand cmd = cn.CreateCommand();

			string query = "DELETE FROM [" + "st_" + _hospitalCode + "]" +
							" WHERE MID(st_year_month, 1, 4) = ?";
			// No transaction wraps these steps: if an insert throws, the deleted rows stay
			// deleted, earlier inserts remain, and the exception leaves the method after finally
			// closes the connection.
			try
			{
				cmd.CommandText = query;
				// OLE DB binds "?" markers by position, so parameter order, not the name, decides
				// which marker gets the value.
				cmd.Parameters.AddWithValue("@curYear", curYear ?? "");
				cmd.ExecuteNonQuery();
				// Cleared so the year parameter is not sent with the parameterless inserts.
				cmd.Parameters.Clear();

				for (int i = 0; i < InsertValue.Length; i++)
				{
					// Each InsertValue element must already be a complete value list in the
					// table's column order; it is placed into the statement unchanged.
					query = "INSERT INTO [" + "st_" + _hospitalCode + "]" +
							 " VALUES (" + InsertValue[i] + ")";
					cmd.CommandText = query;
					cmd.ExecuteNonQuery();
				}
			}
			finally
			{
				cn.Close();
			}

			query = "SELECT * FROM [" + "st_" + _hospitalCode + "]";
			// A fresh adapter refills tb_ST so memory matches the rows just replaced; a Fill
			// failure is only shown, not thrown.
			ad_ST = new OleDbDataAdapter(query, strMDBConnection);
			db_ST = new OleDbCommandBuilder(ad_ST);						
			tb_ST.Clear();
			cn.Close();
			try
			{
				ad_ST.Fill(tb_ST);
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, "MDB Error");
			}
		}
		#endregion

		#region AR Raw Data
		/// <summary>
		/// AR을 위해 계산하여 수집된 데이터를 MDB(pat_score_cal)에 입력한다. 현재는 전체 input 후 사용하지 않지만 즉시 확양성을 위해 개별 입력 method를 가진다.
		/// </summary>
		public void SaveAR(string _hospitalCode, string curYearMonth, string name, string regi, int firstdate, int real_diabetes, int real_dem, int real_insert)
		{
			OleDbConnection cn = new OleDbConnection(strMDBConnection);
			cn.Open();

			OleDbCommand cmd = cn.CreateCommand();

			// Rows that match nothing are not inserted, so a patient absent from the table is
			// silently left unchanged.
			string query = 
				"Update [" + "pat_score_cal_" + _hospitalCode + "]" +   //<- 우선 무조건 update로 한다.
				" set pat_real_diabetes = ?, " + 
				      "pat_real_dem = ?, " + 
					  "pat_real_insert = ?" 
				  + " where pat_patient_name = ? and pat_patient_resident like ?" + 
				  " and pat_first_date = ?" + 
				  " and pat_file_name like ?";

			try
			{
				cmd.CommandText = query;
				// Added in the same order as the "?" markers in the query, since binding is
				// positional.
				cmd.Parameters.AddWithValue("@real_diabetes", real_diabetes);
				cmd.Parameters.AddWithValue("@real_dem", real_dem);
				cmd.Parameters.AddWithValue("@real_insert", real_insert);
				cmd.Parameters.AddWithValue("@name", name ?? "");
				// Prefix match: regi "12" matches any stored resident value beginning with "12".
				cmd.Parameters.AddWithValue("@regi", regi + "%");
				cmd.Parameters.AddWithValue("@firstdate", firstdate);
				// For hospital code A and month M the pattern is "A_M%", limiting the update to
				// rows whose file name starts that way.
				cmd.Parameters.AddWithValue("@fileName", _hospitalCode + "_" + curYearMonth + "%");
				cmd.ExecuteNonQuery();
				cn.Close();
			}
			catch (Exception e)
			{
				cn.Close();
				MessageBox.Show(e.Message, "MDB Error");
			}
		}

		/// <summary>
		/// AR을 위해 계산하여 수집된 데이터를 MDB(pat_score_cal)에 일괄 입력한다.
		/// </summary>
		public void SaveAllAR(string _hospitalCode, string curYearMonth, List<string> Name, List<string> Regi, List<int> Firstdate, List<int> Real_diabetes, List<int> Real_dem, List<int> Real_insert)
		{
			OleDbConnection cn = new OleDbConnection(strMDBConnection);
			cn.Open();

			OleDbCommand cmd = cn.CreateCommand();
			try
			{ 
				string query;
				// All lists are read in parallel up to Name.Count; a shorter list throws
				// ArgumentOutOfRangeException, which is caught below, leaving rows already updated
				// as they are.
				for (int i = 0; i < Name.Count; i++)
				{
					query =
					"Update [" + "pat_score_cal_" + _hospitalCode + "]" +
									" set pat_real_diabetes = ?, " +
										  "pat_real_dem = ?, " +
										  "pat_real_insert = ?"
									+ " where pat_patient_name = ? and pat_patient_resident like ?" +
									" and pat_first_date = ?" +
									" and pat_file_name like ?";
					
					cmd.CommandText = query;
					// One command is reused for every row, so its parameters are cleared each
					// pass; otherwise the seven new values would be appended after the previous
					// row's.
					cmd.Parameters.Clear();
					cmd.Parameters.AddWithValue("@real_diabetes", Real_diabetes[i]);
					cmd.Parameters.AddWithValue("@real_dem", Real_dem[i]);
					cmd.Parameters.AddWithValue("@real_insert", Real_insert[i]);
					cmd.Parameters.AddWithValue("@name", Name[i] ?? "");
					cmd.Parameters.AddWithValue("@regi", Regi[i] + "%");
					cmd.Parameters.AddWithValue("@firstdate", Firstdate[i]);
					cmd.Parameters.AddWithValue("@fileName", _hospitalCode + "_" + curYearMonth + "%");
					cmd.ExecuteNonQuery();
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, "MDB Error");
			}
			finally
			{
				cn.Close();
			}			
		}

		/// <summary>
		/// AR을 위해 SAM 데이터를 다시 읽어들이고 업로드 상태를 갱신한다.
		/// </summary>
		public void LoadCalForAR()
		{
			OleDbConnection conn = new OleDbConnection(this.strMDBConnection);
			string strTable_sam = strTableName_SAM_DB + "_" + PatManager.HospitalCode;
			try
			{
				conn.Open();
				this.tb_SAMData.Clear();
				ad_sam = new OleDbDataAdapter("SELECT * FROM [" + strTable_sam + "]", this.strMDBConnection);
				db_sam = new OleDbCommandBuilder(ad_sam);

				// Fill uses its own connection built from the same string and opens and closes it
				// itself.
				ad_sam.Fill(tb_SAMData);

				conn.Close();

				// The upload flags are set only after the fill succeeds.
				SetIsUploadSAMFile();
			}
			catch (Exception e)
			{
				conn.Close();
				MessageBox.Show(e.Message, "MDB Error");
			}
		}
		#endregion
		
		/// <summary>
		/// DB 파일과 SAM, ST 테이블을 생성한다.
		/// </summary>
		/// <param name="fileName"></param>
		public void SaveToDBFile(string fileName)
		{
			string sConn;
			string sCurrVer = "V2009.6.8";
			// A new file comes from DBCtrl.MakeDBFile, whose return value is used as the
			// connection string; for an existing file, strMDBConnection must already be set, or
			// the method returns without creating anything.
			if (!File.Exists(fileName))
			{
				sConn = DBCtrl.MakeDBFile(fileName, sCurrVer, true);
			}
			else
			{
				if (this.strMDBConnection == "")
					return;
				else
					sConn = this.strMDBConnection;
			}
			// Only the SAM and ST tables are created here; the pat_score_cal table is not.
			DBCtrl.CreateTable(sConn, strTableName_SAM_DB + "_" + PatManager.HospitalCode, fieldDB.fieldString_SAM);
			DBCtrl.CreateTable(sConn, strTableName_ST + "_" + PatManager.HospitalCode, fieldDB.fieldString_ST);
			ad_MDData = new OleDbDataAdapter("SELECT * FROM [" + strTableName_SAM_DB + "_" + PatManager.HospitalCode + "]", sConn);
			db_MDData = new OleDbCommandBuilder(this.ad_MDData);			
			this.ad_MDData.AcceptChangesDuringFill = true;
			try
			{
				// Update writes only tb_SAMData rows marked added, modified or deleted into the
				// table; rows whose changes were already accepted are not copied.
				ad_MDData.Update(this.tb_SAMData);
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, " DB Update Error");
				MessageBox.Show(strTableName_SAM_DB + " Error", "DB Update Error");
			}
		}

		/// <summary>
		///	DB 파일을 읽어들인다.
		/// </summary>
		/// <param name="_fileName"></param>
		public void LoadSAMDBFile(string _fileName)
		{
			string strTable_sam = strTableName_SAM_DB + "_" + PatManager.HospitalCode;
			string strTable_pscoreCal = strTableName_PatientScoreCal + "_" + PatManager.HospitalCode;
			string strTable_st = strTableName_ST + "_" + PatManager.HospitalCode;

			string strFileName = _fileName;
			string password = "";
			
			string conn = DBCtrl.ConnectMDBFile(strFileName, password);
			// Stored before the checks below, because IsExistTableSAMAndPatScoreCal and
			// SaveToDBFile both read strMDBConnection.
			this.strMDBConnection = conn;
			ad_sam = new OleDbDataAdapter("SELECT * FROM [" + strTable_sam + "]", conn);
			db_sam = new OleDbCommandBuilder(ad_sam);
			ad_ST = new OleDbDataAdapter("SELECT * FROM [" + strTable_st + "]", conn);
			db_ST = new OleDbCommandBuilder(ad_ST);
			
			bool isExistTableSAM = false;
			bool isExistTablePatScoreCal = false;
			// Only a missing SAM table is repaired; when just pat_score_cal is missing, loading
			// continues without it.
			if (IsExistTableSAMAndPatScoreCal(PatManager.HospitalCode, ref isExistTableSAM, ref isExistTablePatScoreCal))
			{
				//테이블이 있음.
			}
			else
			{
				if (!isExistTableSAM)
				{
					//테이블이 없음. 테이블 생성
					SaveToDBFile(strFileName);
					// If the SAM table now exists, the method reloads itself once and returns; if
					// creation failed, it falls through, and the Fill below reports the error.
					IsExistTableSAMAndPatScoreCal(PatManager.HospitalCode, ref isExistTableSAM, ref isExistTablePatScoreCal);
					if (isExistTableSAM)
					{
						LoadSAMDBFile(strFileName);//새로생성한 파일을 다시 로드한다
						return;
					}
				}
			}

			// All three tables are emptied first, so a failed Fill leaves them empty or partly
			// filled.
			this.tb_SAMData.Clear();
			this.tb_PatientScoreCal.Clear();
			this.tb_ST.Clear();

			try
			{
				ad_sam.Fill(this.tb_SAMData);
				ad_ST.Fill(this.tb_ST);

				// When the table is absent, ad_PatientScoreCal keeps whatever value it had and
				// tb_PatientScoreCal stays empty.
				if (isExistTablePatScoreCal)
				{
					ad_PatientScoreCal = new OleDbDataAdapter("SELECT * FROM [" + strTable_pscoreCal + "]", conn);
					db_PatientScoreCal = new OleDbCommandBuilder(this.ad_PatientScoreCal);
					ad_PatientScoreCal.Fill(this.tb_PatientScoreCal);
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, "MDB Error");
				// Returning here leaves IsLoadedSAMDB unchanged.
				return;
			}
			this.IsLoadedSAMDB = true;
		}

		/// <summary>
		/// IsUploadSAMFile_~~을 true로 할당하는 method
		/// </summary>
		private void SetIsUploadSAMFile()
		{
			this.IsUploadSAMFile_fmClassOfDet = true;
			this.ISUploadSAMFile_fmPatClassDec = true;
			this.IsUploadSAMFile_fmPatClassDecName = true;
			this.IsUploadSAMFile_fmPatScore = true;
			this.IsUploadSAMFile_fmPatScoreCom = true;
			this.IsUploadSAMFile_fmPE = true;
			this.IsUploadSAMFile_fmST = true;
			this.IsUploadSAMFile_fmProprietyEstimate3 = true;
			this.ISUploadSAMFile_fmAR = true;
		}

		/// <summary>
		/// Refills tb_SAMData from the database through ad_sam; nothing happens when ad_sam or
		/// db_sam is null, and the file name argument is not read.
		/// </summary>
		public void InsertSAMDB(string _fileName)
		{
			
			if (this.ad_sam == null)
			{
			}
			else
			{
				if (this.db_sam == null)
				{
					return;
				}
				this.tb_SAMData.Clear();
				this.ad_sam.Fill(this.tb_SAMData);
			}
		}

		public void UpdateSAMDB()
		{
			// Sends tb_SAMData's pending changes through commands generated by db_sam; ad_sam must
			// have been created by a load first.
			this.ad_sam.Update(this.tb_SAMData);
		}

		/// <summary>
		/// 불필요(기 사용)된 데이터를 SAM CL에서 찾는다.
		/// </summary>
		public int[] GetNoUsedData(DataTable dt, int kind)//SAMData에서 불필요 데이터 찾기 
		{
			// Returns one entry per row in dt.DefaultView order, 1 for a flagged row and 0
			// otherwise, so the view's sort decides which rows are compared; any kind other than 1
			// or 2 gives all zeros.
			string prevResident, prevMonth;
			int prevPOS;
			string prev12Code;
			int[] nouseData = new int[dt.DefaultView.Count];

			DataRow dr;
			object[] objRow;

			if (dt.DefaultView.Count > 0)
			{
				prevResident = "";
				prevMonth = "13"; //  
				prevPOS = 0;
				prev12Code = "";
				for (int i = 0; i < dt.DefaultView.Count; i++)
				{
					dr = dt.DefaultView[i].Row;
					objRow = dr.ItemArray;
					nouseData[i] = 0;

					// kind = 1. 표준화된 SAM CL //
					if (kind == 1)
					{
						// A row is compared only with the row just before it, and only when both
						// share column 2 and the two characters at index 13 of the date column;
						// that column's text must be at least 15 characters long, or Substring
						// throws.
						if (prevResident == objRow[2].ToString().Trim())
						{
							if (prevMonth == objRow[211].ToString().Substring(13, 2))
							{
								// Higher column 4 than the previous row flags this row unless its
								// column 5 is "1"; lower flags the previous row unless that row's
								// column 5 was "1"; equal always flags this row. For example, rows
								// with column 4 of 1 then 2 and column 5 "0" give flags 0 and 1.
								if (int.Parse(objRow[4].ToString()) > prevPOS)
								{
									if (objRow[5].ToString() != "1")
									{
										nouseData[i] = 1;
									}
								}
								else if (int.Parse(objRow[4].ToString()) < prevPOS)
								{
									if (prev12Code != "1")
									{
										nouseData[i - 1] = 1;
									}
								}
								else  // DAMG or Not In Use
								{
									nouseData[i] = 1;
								}
							}
						}
						// Previous values are updated for every row, flagged or not, and column 4
						// must parse as an int.
						prevResident = objRow[2].ToString().Trim();
						prevMonth = objRow[211].ToString().Substring(13, 2);
						prevPOS = int.Parse(objRow[4].ToString().Trim());
						prev12Code = objRow[5].ToString();
					}
					//  SAM CL Cost //
					else if (kind == 2)
					{
						// Same rule as kind 1, but the date comes from column 3.
						if (prevResident == objRow[2].ToString().Trim())
						{
							if (prevMonth == objRow[3].ToString().Substring(13, 2)) // (평가일자)
							{
								if (int.Parse(objRow[4].ToString()) > prevPOS)
								{
									if (objRow[5].ToString() != "1") // (환자잔존 상태변호=1?)
									{
										nouseData[i] = 1;
									}
								}
								else if (int.Parse(objRow[4].ToString()) < prevPOS)
								{
									if (prev12Code != "1")
									{
										nouseData[i - 1] = 1;
									}
								}
								else  // DAMG or Not In Use
								{
									nouseData[i] = 1;
								}
							}
						}
						prevResident = objRow[2].ToString().Trim();
						prevMonth = objRow[3].ToString().Substring(13, 2);
						prevPOS = int.Parse(objRow[4].ToString().Trim());
						prev12Code = objRow[5].ToString();
					}
				}
			}
			return nouseData;
		}

		/// <summary>
		///  각각의 입력할 String을 만든다. 
		/// </summary>
		/// <param name="strYearMonth"></param>
		/// <param name="strOneLine"></param>
		public string GetEachInsertStr_SAMRecord(string strYearMonth, string strOneLine, ref object[] objOneLineSAMData)
		{
			// Walks the SAM field definitions, where index 2 holds the type and index 3 the width
			// in bytes, cutting each field from the line at a running byte offset; for example,
			// widths 3 and 5 take bytes 0 to 2 and then 3 to 7. The final definition is never
			// emitted.
			string valueString = "";
			int byteOffset = 0;

			for (int i = 0; i < fieldDB.listInfoField_SAM.Count - 1; i++)
			{
				byte[] byteString;
				string strEachCell;
				string strInDBType;
				string strEachInsertString = "";
				int len;
				strInDBType = fieldDB.listInfoField_SAM[i][2].Trim();
				// Offsets count encoded bytes, so a character that encodes to two bytes uses two
				// bytes of its field's width.
				byteString = Encoding.Default.GetBytes(strOneLine);

				// The m_AR관련추가갯수 fields just before the last are not read from the line; they get
				// "0" and width 0, so the offset stops advancing.
				if (i < fieldDB.listInfoField_SAM.Count - m_AR관련추가갯수 - 1)
				{
					len = Convert.ToInt32(fieldDB.listInfoField_SAM[i][3]);
					// A line shorter than the summed widths makes GetString throw.
					strEachCell = Encoding.Default.GetString(byteString, byteOffset, len).Trim();
				}
				else
				{
					strEachCell = "0";
					len = 0;
				}
				if (strInDBType.ToUpper() == "INT")
				{
					strEachInsertString = strEachCell;
					// objOneLineSAMData must have room for at least Count - 1 entries.
					objOneLineSAMData[i] = strEachCell;

				}
				else if (strInDBType.ToUpper() == "STRING")
				{
					// Quotes inside the text are doubled, so a'b becomes 'a''b'.
					strEachInsertString = "'" + strEachCell.Replace("'", "''") + "'";
					objOneLineSAMData[i] = strEachCell;
				}
				else if (strInDBType.ToUpper() == "DOUBLE")
				{
					// The stored number is one tenth of the text, so "125" becomes 12.5; ToString
					// follows the current culture's decimal separator.
					strEachInsertString = (Convert.ToDouble(strEachCell) / 10.0).ToString();
					objOneLineSAMData[i] = strEachInsertString;
				}
				else
				{
					strEachInsertString = strEachCell;
					objOneLineSAMData[i] = strEachInsertString;
				}
				// Last Column    	
				if (i < fieldDB.listInfoField_SAM.Count - 1 - 1)
					valueString = valueString + strEachInsertString + ", ";
				else
					valueString += strEachInsertString;

				byteOffset = byteOffset + len;
			}
			return valueString;
		}//GetStrRecord

		/// <summary>
		/// 병원 코드에 해당하는 SAM 테이블과 환자 평가표 계산 테이블이 DB에 있는지 확인한다.
		/// </summary>
		/// <param name="_code">병원코드</param>
		/// <param name="IsExistSAM">있으면 true</param>
		/// <param name="IsExistPatientScoreCal">있으면 true</param>
		/// <returns>두 테이블이 모두 있으면 true, 그렇지 못하면 false</returns>
		public bool IsExistTableSAMAndPatScoreCal(string _code, ref bool IsExistSAM, ref bool IsExistPatientScoreCal)
		{
			bool isExistTable = false;
			bool isExistTableSAM = false;
			bool isExistTablePatScoreCal = false;
			string Table_sam = strTableName_SAM_DB + "_" + _code;
			string Table_pscoreCal = strTableName_PatientScoreCal + "_" + _code;

			OleDbConnection myConnection = new OleDbConnection(strMDBConnection);
			try
			{
				myConnection.Open();
				// The "TABLE" restriction lists only user tables; column 2 of each schema row is
				// the table name, compared by exact, case-sensitive match.
				DataTable userTables = myConnection.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new Object[] { null, null, null, "TABLE" });
				foreach (DataRow myRow in userTables.Rows)
				{
					if (myRow[2].ToString() == Table_sam)
					{
						isExistTableSAM = true;
					}
					else if (myRow[2].ToString() == Table_pscoreCal)
					{
						isExistTablePatScoreCal = true;
					}
					// Stops scanning as soon as both tables are found.
					if (isExistTableSAM && isExistTablePatScoreCal)
					{
						isExistTable = true;
						break;
					}
				}
				// On an OleDbException these outputs are never assigned, so the caller keeps its
				// prior values and the result is false.
				IsExistSAM = isExistTableSAM;
				IsExistPatientScoreCal = isExistTablePatScoreCal;
				myConnection.Close();
				myConnection = null;
			}
			catch (OleDbException e)
			{
				myConnection.Close();
				MessageBox.Show(e.Message, "Exist Table");
			}
			return isExistTable;
		}

		/// <summary>
		/// DB File에 다른 테이블을 생성한다
		/// </summary>
		/// <param name="fileName"></param>
		public void CreateTableIntoDBFile(string fileName, string _strTableName)
		{
			// Works like SaveToDBFile, but for a single caller-named table that always uses the
			// SAM field layout; pending tb_SAMData rows are then written into it.
			string sConn;
			string sCurrVer = "V2009.6.8";

			if (!File.Exists(fileName))
			{
				sConn = DBCtrl.MakeDBFile(fileName, sCurrVer, true);
			}
			else
			{
				if (this.strMDBConnection == "")
					return;
				else
					sConn = this.strMDBConnection;
			}
			DBCtrl.CreateTable(sConn, _strTableName, fieldDB.fieldString_SAM);
			ad_MDData = new OleDbDataAdapter("SELECT * FROM [" + _strTableName + "]", sConn);
			db_MDData = new OleDbCommandBuilder(this.ad_MDData);
			this.ad_MDData.AcceptChangesDuringFill = true;
			try
			{
				ad_MDData.Update(this.tb_SAMData);
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, " DB Update Error");
				MessageBox.Show(strTableName_SAM_DB + " Error", "DB Update Error");
			}
		}
	}//class MDData






}
