using System.Collections.Generic;
using System.IO;
using DradaRel.DBCtrl;
using Xunit;

namespace DradaRel.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void InitializeField_CreatesTheDatabaseAndLoadsItAgain()
        {
            using (Db db = new Db())
            {
                Assert.True(File.Exists(Path.Combine(db.Dir, "Data", "GalnetraData.mdb")));
                Assert.Equal(212, db.Md.tb_SAMData.Columns.Count);
                Assert.Equal(12, db.Md.tb_ST.Columns.Count);
                bool sam = false, cal = false;
                db.Md.IsExistTableSAMAndPatScoreCal(Sam.Code, ref sam, ref cal);
                Assert.True(sam);
                Assert.False(cal);
                MDData again = db.Open();
                Assert.Equal(212, again.tb_SAMData.Columns.Count);
            }
        }

        [Fact]
        public void AddPatientScoreCal_FirstFileFillsBothTablesAndGrades()
        {
            using (Db db = new Db())
            {
                string f = Sam.Write(db.Dir, "202001", 1,
                    Sam.Resident("KIM", "1111111111111", "pat_coma=1", "pat_eat=3", "pat_body_position=3", "pat_move_sit=3", "pat_use_toilet=3"),
                    Sam.Resident("LEE", "2222222222222"));
                List<string> boxes = Boxes.Close(() => db.Import(f));
                Assert.Empty(boxes);
                Assert.Equal(2, db.Md.tb_SAMData.Rows.Count);
                Assert.Equal(2, db.Md.tb_PatientScoreCal.Rows.Count);
                Assert.Equal("5", db.Md.tb_PatientScoreCal.Rows[0]["pat_md_score"]);
                Assert.Equal("1", db.Md.tb_PatientScoreCal.Rows[1]["pat_md_score"]);
                Assert.Equal("12345678_202001.L01", db.Md.tb_SAMData.Rows[0]["pat_file_name"]);
            }
        }

        [Fact]
        public void AddPatientScoreCal_MissingFileShowsItsBoxAndImportsNothing()
        {
            using (Db db = new Db())
            {
                List<string> boxes = Boxes.Close(() => db.Import(db.Dir + "\\12345678_202001.L01"));
                Assert.Equal(new[] { "주의" }, boxes);
                Assert.Empty(db.Md.tb_SAMData.Rows);
            }
        }
    }
}
