/*
 * Tests MDData's database layer end to end: files are written with Sam, imported, and the tests
 * then check the rows in memory and on reload. They also check the message boxes raised and,
 * through Linux /proc, that no descriptor on the database file stays open. The lib alias supplies
 * the OleDb types that Execute uses to run raw SQL against the same file. The StartDB rebuild test
 * works in the Data folder under the startup path directly and deletes it when done.
 */
extern alias lib;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using DradaRel.DBCtrl;
using Xunit;

namespace DradaRel.Tests
{
    public class DatabaseTests
    {
        /// <summary>
        /// Kim and Lee give the same resident number on every call, so newer files are matched to
        /// the same residents.
        /// </summary>
        private static Dictionary<string, string> Kim(params string[] fields)
        {
            return Sam.Resident("KIM", "1111111111111", fields);
        }

        private static Dictionary<string, string> Lee(params string[] fields)
        {
            return Sam.Resident("LEE", "2222222222222", fields);
        }

        private static List<string> Column(DataTable t, string column)
        {
            List<string> values = new List<string>();
            // Sorting by name and then file name makes the result independent of row order. Each
            // entry is "NAME value", with the value trimmed of surrounding spaces.
            foreach (DataRow r in t.Select("", "pat_patient_name, pat_file_name"))
                values.Add(r["pat_patient_name"] + " " + r[column].ToString().Trim());
            return values;
        }

        /// <summary>
        /// libc readlink writes the link target without a trailing zero and returns its length, or
        /// -1 on failure.
        /// </summary>
        [DllImport("libc")]
        private static extern long readlink(string path, byte[] buffer, long size);

        /// <summary>How many of this process's open files are the folder's database (Linux /proc).</summary>
        private static int OpenHandles(Db db)
        {
            string file = Path.Combine(db.Dir, "Data", "GalnetraData.mdb");
            byte[] buffer = new byte[4096];
            int count = 0;
            foreach (string fd in Directory.GetFileSystemEntries("/proc/self/fd"))
            {
                long n = readlink(fd, buffer, buffer.Length);
                // Only positive lengths are decoded, and the target must equal the full database
                // path exactly, so each descriptor open on the file counts once.
                if (n > 0 && Encoding.UTF8.GetString(buffer, 0, (int)n) == file)
                    count++;
            }
            return count;
        }

        [Fact]
        public void InitializeField_CreatesTheDatabaseAndLoadsItAgain()
        {
            using (Db db = new Db())
            {
                Assert.True(File.Exists(Path.Combine(db.Dir, "Data", "GalnetraData.mdb")));
                // A new database has 212 SAM columns and 12 ST columns, and the SAM count is
                // checked again on the MDData from db.Open(). On a new database the existence
                // check returns false with sam set and cal left false.
                Assert.Equal(212, db.Md.tb_SAMData.Columns.Count);
                Assert.Equal(12, db.Md.tb_ST.Columns.Count);
                bool sam = false, cal = false;
                Assert.False(db.Md.IsExistTableSAMAndPatScoreCal(Sam.Code, ref sam, ref cal));
                Assert.True(sam);
                Assert.False(cal);
                Assert.Equal(212, db.Open().tb_SAMData.Columns.Count);
            }
        }

        [Fact]
        public void StartDB_LeavesACurrentDatabaseAsItIs()
        {
            using (Db db = new Db())
            {
                // StartDB returns false when the layout is already current, and the column count
                // stays at 212.
                Assert.False(db.Md.StartDB());
                Assert.Equal(212, db.Open().tb_SAMData.Columns.Count);
            }
        }

        // The score-card layout that StartDB's own SQL names as the older one.
        private const string OldCard = "pat_md_institution pat_patient_name pat_patient_resident pat_behos_date pat_first_date pat_score_div pat_write_date pat_before_live pat_edu_stan pat_blood_press1 pat_blood_press2 pat_coma pat_delirium pat_short_memory pat_under_tech pat_under_ability pat_mind_exp pat_delusion pat_hallucination pat_nervous pat_gloom pat_anxiety pat_mood pat_apathy pat_disinhibition pat_neurotic pat_abnormal_act pat_sleep pat_appetite pat_resist_care pat_hovering pat_implement_sure pat_implement_score pat_implement_date pat_dress_ability pat_wash_up pat_brush_teeth pat_bath pat_eat pat_body_position pat_stand_sit pat_move_sit pat_move_out pat_use_toilet pat_bed_state pat_progress_poss pat_perform_poss pat_alter pat_stool_ctrl pat_urine_ctrl pat_urine_schedule pat_bladder_train pat_inter_urethral pat_out_catheter pat_diaper pat_artific_ru pat_insert_urethral pat_excrete_nothing pat_diabetes pat_diabetes_sure pat_empty_blsugar pat_aftfood_blsugar pat_hba_sure pat_hba_score pat_hba_date pat_high_blood pat_infect_urinary pat_disorder_blvessel pat_paraparesis pat_diplegia pat_hemiparalysis pat_cerebralpalsy pat_brain_bldisorder pat_parkinson pat_spine_damaged pat_myasthenia pat_proto_muscle pat_disseminated pat_huntington pat_hereditary pat_myatrophy pat_symptosis pat_ophthalmoplegia pat_atypical_virus pat_ri_syndrome pat_aids pat_disease_nothing pat_kwashiorkor pat_wasting_disease pat_wasting_kwash pat_serious_maluntrition pat_slight_maluntrition pat_mal_nodevelop pat_protin_maluntrition pat_nutrition_nothing pat_heat pat_dehydration pat_vomit pat_internal_hemorrhage pat_state_nothing pat_slight_ache pat_middle_ache pat_serious_ache pat_in30_fall pat_over31_fall pat_end_illness pat_swallow pat_weight_sure pat_weight pat_weight_date pat_weight_reduce pat_intravenous_feeding pat_intubation_feeding pat_calory pat_body_fluid pat_first_bedsore pat_second_bedsore pat_third_bedsore pat_fourth_bedsore pat_first_ulcer pat_second_ulcer pat_third_ulcer pat_fourth_ulcer pat_neo_bedsore pat_date_bedsore pat_history_bedsore pat_2degree_burn pat_open_skinill pat_skinill_feet pat_skinill_else pat_oper_wound pat_infect_feet pat_skin_nothing pat_reduce_press pat_alter_position pat_skin_nutriment pat_skin_dressing pat_dressing_feet pat_dressing_else pat_elseskin_dress pat_elseskin_feet pat_elseskin_else pat_wound_cure pat_skintr_nothing pat_inject_sum pat_vein_inject pat_unrination pat_defecation pat_nutrition pat_oxypathy pat_nebulizer pat_inhale pat_tracheostomy pat_transfusion pat_cpr pat_cvn pat_spcure_nothing pat_spcure_date pat_file_name";

        /// <summary>
        /// Opens a separate connection for a single statement, so tables can be changed without
        /// going through MDData.
        /// </summary>
        private static void Execute(string conn, string sql)
        {
            lib::System.Data.OleDb.OleDbConnection cn = new lib::System.Data.OleDb.OleDbConnection(conn);
            cn.Open();
            new lib::System.Data.OleDb.OleDbCommand(sql, cn).ExecuteNonQuery();
            cn.Close();
        }

        [Fact]
        public void StartDB_RebuildsAnOldLayoutAfterABackup()
        {
            // Removing the folder first lets MakeDBFile start empty, and it is removed again at
            // the end.
            string data = Path.Combine(Application.StartupPath, "Data");
            if (Directory.Exists(data)) Directory.Delete(data, true);
            // HospitalCode is static, so this test changes state that other tests also read.
            PatManager.HospitalCode = Sam.Code;
            MDData md = new MDData();
            md.fieldDB.MakeFieldString();
            string conn = DradaRel.DBCtrl.DBCtrl.MakeDBFile(md.DBFilePath + md.DBFileName, "V2009.6.8", true);
            // Each space becomes a column break: "a b c" would give "[a] Char(20), [b] Char(20),
            // [c] Char(255)", so pat_file_name, the last name, alone gets 255 characters.
            string oldCard = "[" + OldCard.Replace(" ", "] Char(20), [") + "] Char(255)";
            DradaRel.DBCtrl.DBCtrl.CreateTable(conn, "pat_score_card_" + Sam.Code, oldCard);
            DradaRel.DBCtrl.DBCtrl.CreateTable(conn, "st_" + Sam.Code, md.fieldDB.fieldString_ST);
            md.LoadSAMDBFile(md.DBFilePath + md.DBFileName);
            // A stored KIM row must survive the rebuild, which is checked through a fresh MDData
            // after StartDB.
            DataRow row = md.tb_SAMData.NewRow();
            row["pat_patient_name"] = "KIM";
            row["pat_file_name"] = "12345678_202001.L01";
            md.tb_SAMData.Rows.Add(row);
            md.UpdateSAMDB();

            // A true result means a rebuild happened, and exactly one backup named after the
            // database file must appear in BAK.
            Assert.True(md.StartDB());

            Assert.Single(Directory.GetFiles(Path.Combine(data, "BAK"), "GalnetraData.mdb.*"));
            MDData after = new MDData();
            after.InitializeField();
            Assert.Equal(new[] { "KIM 12345678_202001.L01" }, Column(after.tb_SAMData, "pat_file_name"));
            bool sam = false, cal = false;
            Assert.True(after.IsExistTableSAMAndPatScoreCal(Sam.Code, ref sam, ref cal));

            // The rebuilt layout is current, and a later rebuild keeps the grades' assessment type.
            Execute(conn, "INSERT INTO [pat_score_cal_" + Sam.Code + "] (pat_patient_name, pat_score_div) VALUES ('KIM', 2)");
            Assert.False(md.StartDB());
            Directory.Delete(Path.Combine(data, "BAK"), true);
            Execute(conn, "DROP TABLE [pat_score_card_" + Sam.Code + "]");
            DradaRel.DBCtrl.DBCtrl.CreateTable(conn, "pat_score_card_" + Sam.Code, oldCard);
            Assert.True(md.StartDB());
            after.InitializeField();
            Assert.Equal(new[] { "KIM 2" }, Column(after.tb_PatientScoreCal, "pat_score_div"));
            Directory.Delete(data, true);
        }

        [Fact]
        public void AddPatientScoreCal_FirstFileFillsBothTablesAndGrades()
        {
            using (Db db = new Db())
            {
                // KIM has coma and the four GetADL items at 3, and LEE has nothing set, so the
                // grades are expected as 5 and 1.
                string f = Sam.Write(db.Dir, "202001", 1,
                    Kim("pat_coma=1", "pat_eat=3", "pat_body_position=3", "pat_move_sit=3", "pat_use_toilet=3"), Lee());
                Assert.Empty(Boxes.Close(() => db.Import(f)));
                Assert.Equal(new[] { "KIM 12345678_202001.L01", "LEE 12345678_202001.L01" }, Column(db.Md.tb_SAMData, "pat_file_name"));
                Assert.Equal(new[] { "KIM 5", "LEE 1" }, Column(db.Md.tb_PatientScoreCal, "pat_md_score"));
                // No descriptor may remain open on the database file after the import returns.
                Assert.Equal(0, OpenHandles(db));
            }
        }

        [Fact]
        public void AddPatientScoreCal_NewerVersionReplacesThoseResidentsAndTheSameFileIsKnown()
        {
            using (Db db = new Db())
            {
                db.Import(Sam.Write(db.Dir, "202001", 1, Kim(), Lee()));
                string l02 = Sam.Write(db.Dir, "202001", 2, Kim("pat_coma=1", "pat_eat=3", "pat_body_position=3", "pat_move_sit=3", "pat_use_toilet=3"));
                // L02 for the same month holds only KIM, so KIM's rows move to L02 with grade 5
                // while LEE keeps the L01 row. Importing L02 a second time gives a different
                // result pair and adds no rows.
                Assert.Equal(new[] { true, false }, db.Import(l02));
                Assert.Equal(new[] { "KIM 12345678_202001.L02", "LEE 12345678_202001.L01" }, Column(db.Md.tb_SAMData, "pat_file_name"));
                Assert.Equal(new[] { "KIM 5", "LEE 1" }, Column(db.Md.tb_PatientScoreCal, "pat_md_score"));
                Assert.Equal(0, OpenHandles(db));

                Assert.Equal(new[] { true, true }, db.Import(l02));
                Assert.Equal(2, db.Md.tb_SAMData.Rows.Count);
            }
        }

        [Fact]
        public void AddPatientScoreCal_RefusesAnotherHospitalsFileAndAWrongName()
        {
            using (Db db = new Db())
            {
                // A file whose institution differs from the hospital code adds nothing. A wrong
                // extension and a file that does not exist each raise one box with the same
                // caption, and neither table gains a row.
                string other = Sam.Write(db.Dir, "202001", 1, Kim("pat_md_institution=87654321"));
                Assert.Equal(new[] { false, false }, db.Import(other));
                string wrong = Sam.WriteNamed(db.Dir, "12345678_202001.X01", Kim());
                Assert.Equal(new[] { "주의" }, Boxes.Close(() => db.Import(wrong)));
                Assert.Equal(new[] { "주의" }, Boxes.Close(() => db.Import(db.Dir + "\\12345678_202002.L01")));
                Assert.Empty(db.Md.tb_SAMData.Rows);
                Assert.Empty(db.Md.tb_PatientScoreCal.Rows);
            }
        }

        [Fact]
        public void GetSAMFileList_NewestFirstAndTheNewestMonth()
        {
            using (Db db = new Db())
            {
                db.Import(Sam.Write(db.Dir, "201912", 1, Kim()), Sam.Write(db.Dir, "202001", 1, Kim()));
                // Files are listed newest month first, and strStartYearMonth is set to the newest
                // month.
                Assert.Equal(new[] { "12345678_202001.L01", "12345678_201912.L01" }, db.Md.GetSAMFileList(Sam.Code));
                Assert.Equal("202001", db.Md.strStartYearMonth);
            }
        }

        [Fact]
        public void DeleteSAMFile_RemovesOneFileOrAll()
        {
            using (Db db = new Db())
            {
                db.Import(Sam.Write(db.Dir, "201912", 1, Kim(), Lee()), Sam.Write(db.Dir, "202001", 1, Kim()));
                // Deleting the December file removes LEE and KIM's December rows from both tables.
                // AllKill then empties them, and the score table is checked again through
                // db.Open().
                db.Md.DeleteSAMFile_FromDB(Sam.Code, "12345678_201912.L01");
                Assert.Equal(new[] { "KIM 12345678_202001.L01" }, Column(db.Md.tb_SAMData, "pat_file_name"));
                Assert.Equal(new[] { "KIM 12345678_202001.L01" }, Column(db.Md.tb_PatientScoreCal, "pat_file_name"));
                db.Md.DeleteSAMFile_AllKill(Sam.Code);
                Assert.Empty(db.Md.tb_SAMData.Rows);
                Assert.Empty(db.Open().tb_PatientScoreCal.Rows);
            }
        }

        [Fact]
        public void SaveST_ReplacesTheYearAndGetProprietyEstimate2ShowsItByMonth()
        {
            using (Db db = new Db())
            {
                // Each row has twelve values, one per ST column: the code, the month, a value
                // filled per call, then 2 to 10, giving ten value rows.
                string row = "'" + Sam.Code + "', '{0}', '{1}', '2', '3', '4', '5', '6', '7', '8', '9', '10'";
                db.Md.SaveST(Sam.Code, "2020", new[] { string.Format(row, "202001", "11"), string.Format(row, "202003", "99") });
                // The second save for 2020 replaces the whole year, so March shows "0" and January
                // shows 12. Row 9, the tenth value, shows 10, and a year with no rows reports
                // count -1.
                db.Md.SaveST(Sam.Code, "2020", new[] { string.Format(row, "202001", "12") });
                int count = 0;
                DataTable year = db.Md.GetProprietyEstimate2("2020", ref count);
                Assert.Equal(0, count);
                Assert.Equal("12", year.Rows[0]["1월"]);
                Assert.Equal("0", year.Rows[0]["3월"]);
                Assert.Equal("10", year.Rows[9]["1월"]);
                db.Open().GetProprietyEstimate2("2021", ref count);
                Assert.Equal(-1, count);
            }
        }

        [Fact]
        public void AR_LoadedAndShownButTheGivenUpdateIsRefused()
        {
            using (Db db = new Db())
            {
                db.Import(Sam.Write(db.Dir, "202001", 1, Kim(), Lee()), Sam.Write(db.Dir, "202002", 1, Kim()));
                db.Md.LoadCalForAR();
                DataTable ar = db.Md.GetAR("2020", "1");
                Assert.Equal(2, ar.Rows.Count);
                Assert.Equal("0", ar.Rows[0]["pat_real_diabetes"]);

                List<string> boxes = Boxes.Close(() =>
                {
                    // Both calls raise one "MDB Error" box each and change nothing: the stored
                    // pat_real_diabetes stays 0 for KIM's two months and LEE's one.
                    db.Md.SaveAR(Sam.Code, "202001", "KIM", "1111111111111", 20190601, 1, 1, 1);
                    db.Md.SaveAllAR(Sam.Code, "202001", new List<string> { "KIM" }, new List<string> { "1111111111111" },
                        new List<int> { 20190601 }, new List<int> { 1 }, new List<int> { 1 }, new List<int> { 1 });
                });
                Assert.Equal(new[] { "MDB Error", "MDB Error" }, boxes);
                Assert.Equal(new[] { "KIM 0", "KIM 0", "LEE 0" }, Column(db.Open().tb_PatientScoreCal, "pat_real_diabetes"));
            }
        }

        [Fact]
        public void MakeFieldFromCSV_LoadsAFileAndMissesNone()
        {
            using (Db db = new Db())
            {
                string csv = Path.Combine(db.Dir, "fields.csv");
                File.WriteAllLines(csv, new[] { "a,b", "c,d" });
                // A two-line file loads without error, and a missing path throws
                // FileNotFoundException.
                db.Md.MakeFieldFromCSV(csv);
                Assert.Throws<FileNotFoundException>(() => db.Md.MakeFieldFromCSV(csv + ".missing"));
            }
        }
    }
}
