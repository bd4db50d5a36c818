/*
 * Imports generated residents one month per call and checks each quality indicator in two ways.
 * The Get method fills by ref a list of residents who meet the indicator, the list it counts, and
 * lists set apart. The matching Detail method returns a DataTable whose name column must agree
 * with those lists. R makes every resident a continuing assessment unless a test passes
 * pat_score_div=1, which moves the record to the admissions list. Tests that compare months load
 * the earlier month first, then call db.Open() and ask for the later month.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DradaRel.DBCtrl;
using Xunit;

namespace DradaRel.Tests
{
    /// <summary>Quality indicators: summary lists and Detail tables of imported months.</summary>
    public class IndicatorDetailTests
    {
        /// <summary>
        /// Urethral catheter flag. On its own it places a resident in the low-risk count, but not
        /// in any high-risk branch, as GIL shows.
        /// </summary>
        private const string Cath = "pat_insert_urethral=1";

        /// <summary>
        /// Coma with all ten ADL items at 4. Added to Cath, it gives a resident who falls in the
        /// coma branch of the high-risk indicator and out of the low-risk one.
        /// </summary>
        private static readonly string[] Coma = { "pat_coma=1", "pat_dress_ability=4", "pat_wash_up=4", "pat_brush_teeth=4",
            "pat_bath=4", "pat_eat=4", "pat_body_position=4", "pat_stand_sit=4", "pat_move_sit=4", "pat_move_out=4", "pat_use_toilet=4" };

        /// <summary>A resident in a continuing assessment (score_div 2), born 1940-01-01; the given pairs override.
        /// Names need two letters or more: a later import refuses a file with a shorter one.</summary>
        private static Dictionary<string, string> R(string name, params string[] fields)
        {
            // The resident number is "4001011" followed by the name padded to six places with
            // zeros, so "Ann" gives "4001011000Ann" and each name has its own number.
            // pat_score_div=2 comes first, so a later pat_score_div=1 replaces it.
            return Sam.Resident(name, "4001011" + name.PadLeft(6, '0'), new[] { "pat_score_div=2" }.Concat(fields).ToArray());
        }

        private static Dictionary<string, string> Diab(string name, string score, string date)
        {
            // The write date 20200315 is the date the HbA1c date is held against: 20200301 comes
            // before it and counts, while 20200320 comes after it and does not.
            return R(name, "pat_diabetes=1", "pat_hba_sure=1", "pat_hba_score=" + score, "pat_hba_date=" + date, "pat_write_date=20200315");
        }

        private static void Load(Db db, string yyyymm, params Dictionary<string, string>[] residents)
        {
            // Each call writes and imports a single file, so a test that needs two months calls
            // Load twice, earlier month first.
            string f = Sam.Write(db.Dir, yyyymm, 1, residents);
            Assert.Empty(Boxes.Close(() => db.Import(f)));
        }

        private static string[] Col(DataTable t, string column)
        {
            // Values come back in table row order and as strings, so a DBNull cell becomes an
            // empty string.
            return t.Rows.Cast<DataRow>().Select(r => r[column].ToString()).ToArray();
        }

        [Fact]
        public void UreIn_CatheterAmongContinuingResidents()
        {
            using (Db db = new Db())
            {
                // ANN has the catheter and BOB none, and both are continuing. CAL is an admission,
                // so it goes to the third list and is not counted.
                Load(db, "202003", R("Ann", Cath), R("Bob"), R("Cal", Cath, "pat_score_div=1"));
                MDData md = db.Open();
                List<string>[] l = Sam.Lists(3);
                md.GetProprietyEstimate_UreIn("2020", "3", ref l[0], ref l[1], ref l[2]);
                Assert.Equal(new[] { "Ann" }, l[0]);
                Assert.Equal(new[] { "Ann", "Bob" }, l[1]);
                Assert.Equal(new[] { "Cal" }, l[2]);
                // The detail lists only the catheterised resident and shows the flag as a word
                // rather than as 1.
                DataTable t = md.ProprietyEstimate_UreInDetail("2020", "3");
                Assert.Equal(new[] { "Ann" }, Col(t, "이름"));
                Assert.Equal(new[] { "삽입" }, Col(t, "유치도뇨관삽입"));
            }
        }

        [Fact]
        public void Highure_EachBranchAndItsCatheterListMatchTheDetail()
        {
            using (Db db = new Db())
            {
                // Each high-risk reason fills its own list: stool control 3 (ANN and EVE, with or
                // without a catheter), a stage-3 sore (BOB), coma (CAL) and spine damage (DAN).
                // FAY is an admission, and GIL, with only a catheter, lands in none.
                Load(db, "202003", R("Ann", Cath, "pat_stool_ctrl=3"), R("Bob", Cath, "pat_third_bedsore=1"),
                    R("Cal", Coma.Concat(new[] { Cath }).ToArray()), R("Dan", Cath, "pat_spine_damaged=1"),
                    R("Eve", "pat_stool_ctrl=3"), R("Fay", Cath, "pat_stool_ctrl=3", "pat_score_div=1"), R("Gil", Cath));
                MDData md = db.Open();
                List<string>[] l = Sam.Lists(6);
                md.GetProprietyEstimate_highure("2020", "3", ref l[0], ref l[1], ref l[2], ref l[3], ref l[4], ref l[5]);
                Assert.Equal(new[] { "Ann", "Eve" }, l[1]);
                Assert.Equal(new[] { "Bob" }, l[2]);
                Assert.Equal(new[] { "Cal" }, l[3]);
                Assert.Equal(new[] { "Dan" }, l[4]);
                Assert.Equal(new[] { "Fay" }, l[5]);
                // The first list keeps only the catheterised residents of those branches, so EVE
                // drops out. The detail has the same names in the same order and shows each one's
                // stool control.
                Assert.Equal(new[] { "Ann", "Bob", "Cal", "Dan" }, l[0]);
                DataTable t = md.ProprietyEstimate_highureDetail("2020", "3");
                Assert.Equal(l[0].ToArray(), Col(t, "이름"));
                Assert.Equal(new[] { "조절 못함", "조절할 수 있음", "조절할 수 있음", "조절할 수 있음" }, Col(t, "대변조절"));
            }
        }

        [Fact]
        public void Lowure_LeavesOutTheHighRiskAndAdmissions()
        {
            using (Db db = new Db())
            {
                // Any high-risk reason (stool control 3, diplegia or coma) keeps a catheterised
                // resident out of every low-risk list, so DAN, EVE and FAY appear nowhere. CAL, an
                // admission, goes to the third list.
                Load(db, "202003", R("Ann", Cath), R("Bob"), R("Cal", Cath, "pat_score_div=1"), R("Dan", Cath, "pat_stool_ctrl=3"),
                    R("Eve", Cath, "pat_diplegia=1"), R("Fay", Coma.Concat(new[] { Cath }).ToArray()));
                MDData md = db.Open();
                List<string>[] l = Sam.Lists(3);
                md.GetProprietyEstimate_lowure("2020", "3", ref l[0], ref l[1], ref l[2]);
                Assert.Equal(new[] { "Ann" }, l[0]);
                Assert.Equal(new[] { "Ann", "Bob" }, l[1]);
                Assert.Equal(new[] { "Cal" }, l[2]);
                Assert.Equal(new[] { "Ann" }, Col(md.ProprietyEstimate_lowureDetail("2020", "3"), "이름"));
            }
        }

        [Fact]
        public void LowureDetail_UnlistedAssessmentTypeShowsItsOwnCode()
        {
            using (Db db = new Db())
            {
                // BOB's pat_score_div=4 still appears in the detail, showing its raw code where
                // ANN's 2 shows a label.
                Load(db, "202003", R("Ann", Cath), R("Bob", Cath, "pat_score_div=4"));
                DataTable t = db.Open().ProprietyEstimate_lowureDetail("2020", "3");
                Assert.Equal(new[] { "계속입원평가", "4" }, Col(t, "평가구분"));
            }
        }

        [Fact]
        public void Lowurine_IncontinentAmongMobileResidentsWithoutCatheter()
        {
            using (Db db = new Db())
            {
                // ANN is incontinent with code 2 and meets the indicator; BOB is only counted.
                // CAL, with a catheter, is set apart in the third list. DAN, with position and
                // moves at 4, and EVE, with under_tech 3 and the short-memory flag, appear in no
                // list.
                Load(db, "202003", R("Ann", "pat_urine_ctrl=2"), R("Bob"), R("Cal", Cath, "pat_urine_ctrl=3"),
                    R("Dan", "pat_urine_ctrl=3", "pat_body_position=4", "pat_move_sit=4", "pat_move_out=4"),
                    R("Eve", "pat_urine_ctrl=3", "pat_under_tech=3", "pat_short_memory=1"));
                MDData md = db.Open();
                List<string>[] l = Sam.Lists(3);
                md.GetProprietyEstimate_lowurine("2020", "3", ref l[0], ref l[1], ref l[2]);
                Assert.Equal(new[] { "Ann" }, l[0]);
                Assert.Equal(new[] { "Ann", "Bob" }, l[1]);
                Assert.Equal(new[] { "Cal" }, l[2]);
                DataTable t = md.ProprietyEstimate_lowurineDetail("2020", "3");
                Assert.Equal(new[] { "Ann" }, Col(t, "이름"));
                Assert.Equal(new[] { "자주 실금함" }, Col(t, "소변조절"));
            }
        }

        [Fact]
        public void Newhigh_NewSoreInJanuaryAgainstDecember()
        {
            using (Db db = new Db())
            {
                // ANN keeps a risk field in both months and gains a stage-1 sore. BOB keeps a risk
                // field and has no sore. CAL's January sore comes without any risk field, and DAN
                // has no December record, so neither of them is counted.
                Load(db, "201912", R("Ann", "pat_body_position=3"), R("Bob", "pat_stand_sit=3"), R("Cal", "pat_move_out=3"));
                Load(db, "202001", R("Ann", "pat_body_position=3", "pat_first_bedsore=1"), R("Bob", "pat_move_sit=3"),
                    R("Cal", "pat_first_bedsore=1"), R("Dan", "pat_body_position=3", "pat_first_bedsore=1"));
                MDData md = db.Open();
                List<string>[] l = Sam.Lists(2);
                md.GetProprietyEstimate_newhigh("2020", "1", ref l[0], ref l[1]);
                Assert.Equal(new[] { "Ann" }, l[0]);
                Assert.Equal(new[] { "Ann", "Bob" }, l[1]);
                // The detail gives each counted resident two rows, December then January, with the
                // stage-1 count going from 0 to 1.
                DataTable t = md.ProprietyEstimate_newhighDetail("2020", "1");
                Assert.Equal(new[] { "Ann", "Ann" }, Col(t, "이름"));
                Assert.Equal(new[] { "12월", "1월" }, Col(t, "달"));
                Assert.Equal(new[] { "0", "1" }, Col(t, "압박궤양1단계"));
            }
        }

        [Fact]
        public void Newlow_NewSoreAmongMobileResidents()
        {
            using (Db db = new Db())
            {
                Load(db, "202002", R("Ann"), R("Bob"), R("Cal"));
                // CAL has a new stage-2 sore, but body position 3 makes CAL high risk, so only ANN
                // and BOB are counted among the mobile.
                Load(db, "202003", R("Ann", "pat_second_bedsore=1"), R("Bob"), R("Cal", "pat_body_position=3", "pat_second_bedsore=1"));
                MDData md = db.Open();
                List<string>[] l = Sam.Lists(2);
                md.GetProprietyEstimate_newlow("2020", "3", ref l[0], ref l[1]);
                Assert.Equal(new[] { "Ann" }, l[0]);
                Assert.Equal(new[] { "Ann", "Bob" }, l[1]);
                DataTable t = md.ProprietyEstimate_newlowDetail("2020", "3");
                Assert.Equal(new[] { "Ann", "Ann" }, Col(t, "이름"));
                Assert.Equal(new[] { "2월", "3월" }, Col(t, "달"));
                Assert.Equal(new[] { "0", "1" }, Col(t, "압박궤양2단계"));
            }
        }

        [Fact]
        public void BetterAndWorseHigh_SoresComparedWithDecember()
        {
            using (Db db = new Db())
            {
                const string Hi = "pat_body_position=3";
                // All five residents keep body position 3 in both months. In December DAN has no
                // sore, and EVE has two stage-1 sores.
                Load(db, "201912", R("Ann", Hi, "pat_third_bedsore=1"), R("Bob", Hi, "pat_first_bedsore=1"),
                    R("Cal", Hi, "pat_first_bedsore=1"), R("Dan", Hi), R("Eve", Hi, "pat_first_bedsore=2"));
                // ANN goes from a stage-3 sore to a stage-1 sore and is the only improvement. BOB
                // gains a second stage-1 sore and EVE goes to one stage-2 sore; both count as
                // worse. DAN's first sore, which appears in January, puts DAN in the list of five
                // but not among the worse.
                Load(db, "202001", R("Ann", Hi, "pat_first_bedsore=1"), R("Bob", Hi, "pat_first_bedsore=2"),
                    R("Cal", Hi, "pat_first_bedsore=1"), R("Dan", Hi, "pat_first_bedsore=1"), R("Eve", Hi, "pat_second_bedsore=1"));
                MDData md = db.Open();
                List<string>[] l = Sam.Lists(4);
                md.GetProprietyEstimate_better("2020", "1", ref l[0], ref l[1]);
                md.GetProprietyEstimate_worsehigh("2020", "1", ref l[2], ref l[3]);
                Assert.Equal(new[] { "Ann", "Bob", "Cal" }, l[0]);
                Assert.Equal(new[] { "Ann" }, l[1]);
                Assert.Equal(new[] { "Bob", "Eve" }, l[2]);
                Assert.Equal(new[] { "Ann", "Bob", "Cal", "Dan", "Eve" }, l[3]);
                // Both details show each listed resident twice, with the December row first.
                DataTable better = md.ProprietyEstimate_betterHighDetail("2020", "1");
                Assert.Equal(new[] { "Ann", "Ann" }, Col(better, "이름"));
                Assert.Equal(new[] { "1", "0" }, Col(better, "압박궤양3단계"));
                DataTable worse = md.ProprietyEstimate_worsehighDetail("2020", "1");
                Assert.Equal(new[] { "Bob", "Bob", "Eve", "Eve" }, Col(worse, "이름"));
                Assert.Equal(new[] { "12월", "1월", "12월", "1월" }, Col(worse, "달"));
            }
        }

        [Fact]
        public void DemMmse_TestedWithin365DaysAnd65OverAdmissions()
        {
            using (Db db = new Db())
            {
                string[] tested = { "pat_dem=1", "pat_implement_sure=1", "pat_implement_score=20", "pat_cdr_sure=1",
                    "pat_cdr_score=1", "pat_cdr_date=20200101", "pat_write_date=20200315" };
                // Measured against the write date 20200315, ANN's test on 20200101 is 74 days old
                // and counts. BOB's test on 20190301 is 380 days old and is listed apart. CAL has
                // dementia and no test.
                Load(db, "202003", R("Ann", tested.Concat(new[] { "pat_implement_date=20200101" }).ToArray()),
                    R("Bob", tested.Concat(new[] { "pat_implement_date=20190301" }).ToArray()), R("Cal", "pat_dem=1"), R("Dan"),
                    R("Eve", "pat_score_div=1"), R("Fay", "pat_score_div=1", "pat_patient_resident=6001011000000"),
                    R("Gil", "pat_score_div=1", "pat_implement_sure=1"));
                MDData md = db.Open();
                List<string>[] l = Sam.Lists(3);
                md.GetProprietyEstimate_dem_MMSE("2020", "3", ref l[0], ref l[1], ref l[2]);
                Assert.Equal(new[] { "Ann", "Bob", "Cal" }, l[0]);
                Assert.Equal(new[] { "Ann" }, l[1]);
                Assert.Equal(new[] { "Bob" }, l[2]);
                // The 65-and-over detail keeps only untested admissions. EVE, born in 1940 by the
                // number layout, stays. FAY, whose number starts 600101 and so falls in 1960,
                // drops out, and so does GIL, with pat_implement_sure=1.
                DataTable t = md.ProprietyEstimate_65OverDetail("2020", "3");
                Assert.Equal(new[] { "Eve" }, Col(t, "이름"));
                Assert.Equal(new[] { "입원평가" }, Col(t, "평가구분"));
            }
        }

        [Fact]
        public void Diabetes_HbA1cTestedBeforeTheAssessment()
        {
            using (Db db = new Db())
            {
                // ANN's test comes before the write date and counts; CAL's comes after and does
                // not. CAL therefore joins BOB in the non-diabetes detail, while the diabetes
                // detail lists only the untested BOB. DAN, an admission, is set apart, and EVE is
                // not diabetic.
                Load(db, "202003", Diab("Ann", "6.5", "20200301"), R("Bob", "pat_diabetes=1"), Diab("Cal", "6.5", "20200320"),
                    R("Dan", "pat_diabetes=1", "pat_score_div=1"), R("Eve"));
                MDData md = db.Open();
                List<string>[] l = Sam.Lists(3);
                md.GetProprietyEstimate_diabetes("2020", "3", ref l[0], ref l[1], ref l[2]);
                Assert.Equal(new[] { "Ann" }, l[0]);
                Assert.Equal(new[] { "Ann", "Bob", "Cal" }, l[1]);
                Assert.Equal(new[] { "Dan" }, l[2]);
                Assert.Equal(new[] { "Bob", "Cal" }, Col(md.ProprietyEstimate_NonDiabetesDetail("2020", "3"), "이름"));
                DataTable t = md.ProprietyEstimate_diabetesDetail("2020", "3");
                Assert.Equal(new[] { "Bob" }, Col(t, "이름"));
                Assert.Equal(new[] { "안함" }, Col(t, "당뇨 HbA1c 검사 실시여부"));
            }
        }

        [Fact]
        public void HbA1c_RangeIsFourUpToEightOnTheStoredDecimal()
        {
            using (Db db = new Db())
            {
                // Scores of 7.5 and 7.9 fall within range and 3.5 does not. All three are counted,
                // so March's HbA1c rate, row 2 of the yearly table, is 2 of 3, which is 66.67.
                Load(db, "202003", Diab("Eve", "7.5", "20200301"), Diab("Fay", "3.5", "20200301"), Diab("Gil", "7.9", "20200301"));
                MDData md = db.Open();
                List<string>[] l = Sam.Lists(3);
                md.GetProprietyEstimate_diabetes("2020", "3", ref l[0], ref l[1], ref l[2]);
                Assert.Equal(new[] { "Eve", "Gil" }, l[0]);
                int empty = 0;
                Assert.Equal("66.67", md.GetProprietyEstimate("2020", ref empty).Rows[2]["3월"]);
            }
        }

        [Fact]
        public void Weight_MeasuredAmongResidentsNeitherComaNorBedridden()
        {
            using (Db db = new Db())
            {
                // ANN's coma and BOB's bed state each put them in a list of their own. CAL and DAN
                // are counted, CAL measured and DAN not, and only DAN appears in the detail.
                Load(db, "202003", R("Ann", "pat_coma=1"), R("Bob", "pat_bed_state=1"), R("Cal", "pat_weight_sure=1"), R("Dan"));
                MDData md = db.Open();
                List<string>[] l = Sam.Lists(5);
                md.GetProprietyEstimate_weight("2020", "3", ref l[0], ref l[1], ref l[2], ref l[3], ref l[4]);
                Assert.Equal(new[] { "Ann" }, l[0]);
                Assert.Equal(new[] { "Bob" }, l[1]);
                Assert.Equal(new[] { "Cal", "Dan" }, l[2]);
                Assert.Equal(new[] { "Cal" }, l[3]);
                Assert.Equal(new[] { "Dan" }, l[4]);
                DataTable t = md.ProprietyEstimate_weightDetail("2020", "3");
                Assert.Equal(new[] { "Dan" }, Col(t, "이름"));
                Assert.Equal(new[] { "아님" }, Col(t, "체중측정실시여부"));
            }
        }
    }
}
