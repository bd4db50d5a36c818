/*
 * Builds residents from three fixed profiles, writes one file per month and imports them in a
 * single call, then checks the tables returned by the grade and ADL methods called on db.Md:
 * resident views, grade sheets, grade counts and shares, condition groups and ADL totals. Kim, Lee
 * and Park put their grading fields before the caller's extras, so a test can override a profile
 * field by naming it again. Load takes month and resident-array pairs and hands back the loaded
 * object, which each test disposes through using. Every expected value is worked out from these
 * fixed profiles.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DradaRel.DBCtrl;
using Xunit;

namespace DradaRel.Tests
{
    /// <summary>Graded views and ADL after an import, as the screens call them.</summary>
    public class GradeTests
    {
        // Grade 5 (coma, ADL 16), grade 1 (defaults, ADL 4), grade 3 (vein injection).
        static Dictionary<string, string> Kim(params string[] f) => Sam.Resident("KIM", "1111111111111", Join(f, "pat_coma=1", "pat_eat=3", "pat_body_position=3", "pat_move_sit=3", "pat_use_toilet=3"));
        /// <summary>
        /// Lee adds no fields of its own, so Lee() is the baseline record, and a test raises its
        /// grade by passing a field such as pat_vein_inject=1.
        /// </summary>
        static Dictionary<string, string> Lee(params string[] f) => Sam.Resident("LEE", "2222222222222", f);
        /// <summary>
        /// pat_vein_inject=1 comes first, so Park("pat_vein_inject=0") sets it back to 0; the
        /// up-and-down test relies on this to make PARK fall from December to January.
        /// </summary>
        static Dictionary<string, string> Park(params string[] f) => Sam.Resident("PARK", "3333333333333", Join(f, "pat_vein_inject=1"));

        /// <summary>
        /// Returns the defaults in f followed by extra, with nothing removed, so a repeated field
        /// appears twice and the tests expect the later pair to win.
        /// </summary>
        static string[] Join(string[] extra, params string[] f)
        {
            List<string> all = new List<string>(f);
            all.AddRange(extra);
            return all.ToArray();
        }

        /// <summary>Imports one file per month ("202001", residents...), checking no box shows.</summary>
        static Db Load(params object[] months)
        {
            Db db = new Db();
            List<string> files = new List<string>();
            // Reads the arguments in pairs, a month string and then a resident array; an odd count
            // throws IndexOutOfRangeException at months[i + 1], and an element of the wrong type
            // throws InvalidCastException.
            for (int i = 0; i < months.Length; i += 2)
                files.Add(Sam.Write(db.Dir, (string)months[i], 1, (Dictionary<string, string>[])months[i + 1]));
            // All the files go to one Import call, in the order given.
            Assert.Empty(Boxes.Close(() => db.Import(files.ToArray())));
            return db;
        }

        /// <summary>
        /// Returns the params array unchanged, typed as Dictionary&lt;string, string&gt;[], so the
        /// cast in Load succeeds.
        /// </summary>
        static Dictionary<string, string>[] R(params Dictionary<string, string>[] r) => r;

        /// <summary>
        /// Lets asserts compare numbers whatever a cell holds: a string such as "33.333" is parsed
        /// with the current culture, and a numeric cell is converted directly.
        /// </summary>
        static double D(object o) => Convert.ToDouble(o);

        /// <summary>
        /// January holds KIM and LEE, February only LEE. With the third argument "01" both January
        /// rows come back, KIM first; with "02" none come back.
        /// </summary>
        [Fact]
        public void GetViewPatScore_OneFileAndItsCodeCheck()
        {
            using (Db db = Load("202001", R(Kim(), Lee()), "202002", R(Lee())))
            {
                DataTable t = db.Md.GetViewPatScore("2020", "1", "01");
                Assert.Equal(46, t.Columns.Count);
                Assert.Equal(2, t.Rows.Count);
                Assert.Equal(new object[] { "KIM", "의료최고도", "16", "1" }, new[] { t.Rows[0][0], t.Rows[0]["환자등급"], t.Rows[0]["ADL"], t.Rows[0]["혼수"] });
                Assert.Equal("선택입원군", t.Rows[1]["환자등급"]);
                Assert.Empty(db.Md.GetViewPatScore("2020", "1", "02").Rows);
                // A month written "01" is accepted as well as "1". IsRightCodeInFile is checked
                // after a view has been loaded, and changing HospitalCode alone turns its answer
                // to false.
                db.Md.GetViewPatScore("2020", "01", "01");
                Assert.True(db.Md.IsRightCodeInFile());
                db.Md.HospitalCode = "87654321";
                Assert.False(db.Md.IsRightCodeInFile());
            }
        }

        /// <summary>
        /// The sheet has one row per January resident and puts each month in its own column from
        /// index 4 on, named yyyymm.
        /// </summary>
        [Fact]
        public void GetClassDecData_GradeSheetOfAMonth()
        {
            using (Db db = Load("202001", R(Kim(), Lee()), "202002", R(Lee())))
            {
                DataTable t = db.Md.GetClassDecData("2020", "1");
                Assert.Equal(2, t.Rows.Count);
                Assert.Equal("202001", t.Columns[4].ColumnName);
                // Each month cell is a List<string>; KIM's fifth item, "16(4,4,4,4)", is the ADL
                // total followed by four part scores that add up to it.
                List<string> kim = (List<string>)t.Rows[0][4];
                Assert.Equal(new[] { "5", "KIM", "의료최고도", "#50143d", "16(4,4,4,4)", "혼수" }, kim.ToArray());
                // KIM's column 3 holds an empty string, not DBNull.
                Assert.Equal("", t.Rows[0][3]);
                Assert.Equal("선택입원군", ((List<string>)t.Rows[1][4])[2]);
            }
        }

        /// <summary>
        /// LEE is grade 1 in January, grade 3 in February through pat_vein_inject=1, and grade 1
        /// again in March.
        /// </summary>
        [Fact]
        public void GetClassDecByResident_MonthsOfOneResident_AndSearchByName()
        {
            using (Db db = Load("202001", R(Kim(), Lee()), "202002", R(Lee("pat_vein_inject=1")), "202003", R(Lee())))
            {
                // Month "2" with a count of 2 gives the columns 202001 and 202002, so the window
                // ends at the month asked and reaches back one month.
                DataTable t = db.Md.GetClassDecByResident("2222222222222", "2020", "2", 2);
                Assert.Equal(new[] { "pat_patient_name", "pat_patient_resident", "pat_file_name", "202001", "202002" },
                    new[] { t.Columns[0].ColumnName, t.Columns[1].ColumnName, t.Columns[2].ColumnName, t.Columns[3].ColumnName, t.Columns[4].ColumnName });
                Assert.Single(t.Rows);
                Assert.Equal("선택입원군", ((List<string>)t.Rows[0]["202001"])[2]);
                Assert.Equal("의료중도", ((List<string>)t.Rows[0]["202002"])[2]);

                // The partial name "LE" finds LEE and returns three rows. The name and the
                // resident number must both match, so KIM's name with LEE's number finds nothing.
                DataTable byName = db.Md.GetClassDecName("LE", "");
                Assert.Equal(3, byName.Rows.Count);
                Assert.Equal("의료중도", ((List<string>)byName.Rows[1]["202002"])[2]);
                Assert.Single(db.Md.GetClassDecName("", "1111111111111").Rows);
                Assert.Empty(db.Md.GetClassDecName("KIM", "2222222222222").Rows);
            }
        }

        [Fact]
        public void GetClassDecByResident_FirstRecordOfTheMonthSuperseded()
        {
            // Two records of KIM in one month: the later one (earlier start date) supersedes the first.
            using (Db db = Load("202001", R(Kim("pat_first_date=20190701", "pat_score_div=2"), Sam.Resident("KIM", "1111111111111"))))
            {
                // A one-month window has only the 202001 column, and the two KIM records share a
                // single row in it.
                DataTable t = db.Md.GetClassDecByResident("1111111111111", "2020", "1", 1);
                Assert.Single(t.Rows);
                // The row shows the default grade of the second record, not the coma grade set on
                // the first.
                Assert.Equal("선택입원군", ((List<string>)t.Rows[0]["202001"])[2]);
            }
        }

        /// <summary>
        /// December has KIM, LEE and PARK. January raises LEE to grade 3 and drops PARK to grade 1
        /// with pat_vein_inject=0, while KIM stays at grade 5.
        /// </summary>
        [Fact]
        public void GetScoreUpDownList_RoseAndFellSinceDecember_AndFirstDateListView()
        {
            using (Db db = Load("201912", R(Kim(), Lee(), Park()), "202001", R(Kim(), Lee("pat_vein_inject=1"), Park("pat_vein_inject=0")), "202002", R(Lee())))
            {
                List<string> up = new List<string>(), down = new List<string>(), resi = new List<string>();
                // Both calls share resi, so it ends up with LEE's number from the rising call
                // followed by PARK's from the falling one; months "1" and "01" are both accepted.
                Assert.Empty(Boxes.Close(() => db.Md.GetScoreUpDownList(ref up, ref resi, true, "2020", "1")));
                Assert.Empty(Boxes.Close(() => db.Md.GetScoreUpDownList(ref down, ref resi, false, "2020", "01")));
                Assert.Equal(new[] { "LEE" }, up.ToArray());
                Assert.Equal(new[] { "PARK" }, down.ToArray());
                Assert.Equal(new[] { "2222222222222", "3333333333333" }, resi.ToArray());
                // Asking for month "3" makes Boxes.Close return one entry, "DradaRel", instead of
                // none.
                Assert.Equal(new[] { "DradaRel" }, Boxes.Close(() => db.Md.GetScoreUpDownList(ref up, ref resi, true, "2020", "3")));

                // No resident has a first-date entry for January, and after these calls the
                // default view of tb_PatientScoreCal holds six rows.
                Assert.Empty(db.Md.GetPatFirstDateList("2020", "1"));
                Assert.Equal(6, db.Md.tb_PatientScoreCal.DefaultView.Count);
            }
        }

        /// <summary>
        /// January has four records: KIM at grade 5, PARK at grade 3, and LEE and CHOI at grade 1.
        /// February has LEE alone.
        /// </summary>
        [Fact]
        public void GradeCountsSharesAndPie()
        {
            using (Db db = Load("202001", R(Kim(), Lee(), Park(), Sam.Resident("CHOI", "4444444444444")), "202002", R(Lee())))
            {
                DataTable m = db.Md.GetMonthPatCom("2020");
                Assert.Equal(6, m.Rows.Count);
                // Rows run from grade 5 down to grade 1, with the total in row 5, and each share
                // is count over total: 1 of 4 is 25, 2 of 4 is 50.
                Assert.Equal(new object[] { "1", "25", "2", "50", "4" }, new[] { m.Rows[0]["1월_계"], m.Rows[0]["1월_백분율"], m.Rows[4]["1월_계"], m.Rows[4]["1월_백분율"], m.Rows[5]["1월_계"] });
                Assert.Equal(new object[] { "1", "100" }, new[] { m.Rows[4]["2월_계"], m.Rows[4]["2월_백분율"] });

                // Column 0 pools every month: 1, 0, 1, 0 and 3 of the 5 records give 20, 0, 20, 0
                // and 60. The month columns keep their own totals: 2 of 4 in January and 1 of 1 in
                // February.
                DataTable a = db.Md.GetAverageMonthPatCom("2020");
                Assert.Equal(7, a.Rows.Count);
                Assert.Equal(new[] { 20.0, 0, 20, 0, 60 }, new[] { D(a.Rows[0][0]), D(a.Rows[1][0]), D(a.Rows[2][0]), D(a.Rows[3][0]), D(a.Rows[4][0]) });
                Assert.Equal(new[] { 50.0, 100 }, new[] { D(a.Rows[4]["1월"]), D(a.Rows[4]["2월"]) });

                // The January pie gives the same five shares in the same grade order.
                Assert.Equal(new[] { 25.0, 0, 25, 0, 50 }, db.Md.GetPatScoreComPie("2020", "1"));
            }
        }

        [Fact]
        public void ConditionFlagCountsAndGroupShares()
        {
            using (Db db = Load("202001", R(Kim(), Lee(), Park()), "202002", R(Park())))
            {
                // Each of the 39 rows has a _주 and a _부 count for every month. In February only
                // PARK remains, so row 0's _주 drops to 0 while row 30's _부 stays 1.
                DataTable m = db.Md.GetMonthClassOfDet("2020");
                Assert.Equal(39, m.Rows.Count);
                Assert.Equal(new object[] { "1", "1", "1", "1", "0", "1" },
                    new[] { m.Rows[0]["1월_주"], m.Rows[0]["1월_부"], m.Rows[30]["1월_주"], m.Rows[30]["1월_부"], m.Rows[0]["2월_주"], m.Rows[30]["2월_부"] });

                // LEE's default record joins none of the four groups. January splits 50 and 50
                // between rows 0 and 2, February gives row 2 everything, and the yearly column is
                // 1 of 3 and 2 of 3, rounded to three decimals.
                DataTable a = db.Md.GetAverageClassOfDet("2020");
                Assert.Equal(4, a.Rows.Count);
                Assert.Equal(new[] { 33.333, 0, 66.667, 0 }, new[] { D(a.Rows[0][0]), D(a.Rows[1][0]), D(a.Rows[2][0]), D(a.Rows[3][0]) });
                Assert.Equal(new[] { 50.0, 50, 0, 100 }, new[] { D(a.Rows[0]["1월"]), D(a.Rows[2]["1월"]), D(a.Rows[0]["2월"]), D(a.Rows[2]["2월"]) });
            }
        }

        [Fact]
        public void GetAverageClassOfDet_GradeTwoFlagsFormTheLastGroup()
        {
            // 경도문제행동군 (j 36), 루관리 (j 37), 전문재활 (j 38), and one coma.
            using (Db db = Load("202001", R(Kim(),
                Sam.Resident("A", "5555555555555", "pat_dem=1", "pat_dem_drug=1", "pat_gloom=2"),
                Sam.Resident("B", "6666666666666", "pat_unrination=1"),
                Sam.Resident("C", "7777777777777", "pat_eat=1", "pat_body_position=1", "pat_spcure_date=2"))))
            {
                DataTable a = db.Md.GetAverageClassOfDet("2020");
                // KIM's coma puts one of the four residents in row 0, which is 25; A, B and C all
                // fall in row 3, 3 of 4, which is 75.
                Assert.Equal(new[] { 25.0, 0, 0, 75 }, new[] { D(a.Rows[0][0]), D(a.Rows[1][0]), D(a.Rows[2][0]), D(a.Rows[3][0]) });
            }
        }

        [Fact]
        public void GetADLPeriodData_PeriodTableAndHasData()
        {
            using (Db db = Load("201912", R(Lee()), "202001", R(Kim(), Lee()), "202002", R(Lee())))
            {
                DataTable t = db.Md.GetADLPeriodData("2020", "1", 2);
                // Month "1" with a count of 2 reaches back into December 2019 for the 201912
                // column.
                Assert.Equal(new[] { "201912", "202001" }, new[] { t.Columns[3].ColumnName, t.Columns[4].ColumnName });
                Assert.Equal(2, t.Rows.Count);
                // A present cell holds a rank, the name, the resident number, the month, the grade
                // label, the ADL total, the part scores and a #-prefixed code.
                Assert.Equal(new[] { "7", "KIM", "1111111111111", "202001", "의료최고도", "16", "(4,4,4,4)", "#50143d" }, ((List<string>)t.Rows[0]["202001"]).ToArray());
                // KIM has no December record, so that cell is DBNull rather than an empty list.
                Assert.IsType<DBNull>(t.Rows[0]["201912"]);
                Assert.Equal("선택입원군", ((List<string>)t.Rows[1]["201912"])[4]);
                Assert.Equal("4", ((List<string>)t.Rows[1]["202001"])[5]);

                List<List<string>> ret = null;
                // The overload takes a start and an end year and month. It returns true for
                // February, which holds LEE, and false for March to December, where nothing was
                // imported.
                Assert.True(db.Md.GetADLPeriodData("2020", "2", "2020", "2", ref ret));
                Assert.False(db.Md.GetADLPeriodData("2020", "3", "2020", "12", ref ret));
            }
        }

        /// <summary>
        /// Only February is totalled, so KIM's January record adds nothing, and with LEE alone the
        /// total row and the average row are equal.
        /// </summary>
        [Fact]
        public void SetADLAvg_TotalAndAverageOfTheMonth()
        {
            using (Db db = Load("202001", R(Kim()), "202002", R(Lee("pat_dress_ability=2", "pat_use_toilet=8"))))
            {
                DataTable t = db.Md.SetADLAvg("2020", "02");
                Assert.Equal(new object[] { "합계", "3", "1", "5" }, new[] { t.Rows[0][0], t.Rows[0]["옷벗고입기"], t.Rows[0]["세수하기"], t.Rows[0]["화장실사용하기"] });
                Assert.Equal(new object[] { "평균", "3", "5" }, new[] { t.Rows[1][0], t.Rows[1]["옷벗고입기"], t.Rows[1]["화장실사용하기"] });
            }
        }

        /// <summary>
        /// Each row's code is scored before adding. Bathing codes 3 and 4 give a total of 9 and an
        /// average of 4.5. Toilet code 8 scores 5 in each of the two rows, so 10 and 5. Dressing,
        /// left at its default, scores 1 each, so 2 and 1.
        /// </summary>
        [Fact]
        public void SetADLAvg_ScoresEachRowsCodeBeforeAdding()
        {
            using (Db db = Load("202001", R(Lee("pat_bath=3", "pat_use_toilet=8"), Kim("pat_bath=4", "pat_use_toilet=8"))))
            {
                DataTable t = db.Md.SetADLAvg("2020", "01");
                Assert.Equal(new object[] { "9", "4.5", "10", "5", "2", "1" }, new[] { t.Rows[0]["목욕하기"], t.Rows[1]["목욕하기"], t.Rows[0]["화장실사용하기"], t.Rows[1]["화장실사용하기"], t.Rows[0]["옷벗고입기"], t.Rows[1]["옷벗고입기"] });
            }
        }
    }
}
