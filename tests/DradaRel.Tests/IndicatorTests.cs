/*
 * Each test builds December 2019 and January 2020 from short text lines, imports both, and checks
 * January's indicator lists or the rates in the yearly table. The order matters: Load imports both
 * months, then Mark sets discharge and readmission fields on the rows already loaded, and only
 * then are the indicator methods called, because they read those rows. Rate and the direct calls
 * go through GetProprietyEstimate, where column 0 is January and each later column is the
 * following month.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DradaRel.DBCtrl;
using Xunit;

namespace DradaRel.Tests
{
    /// <summary>Quality indicators: December 2019 and January 2020 imported, January measured.</summary>
    public class IndicatorTests
    {
        // Each line is "NAME | December fields | January fields", fields "name=value" split by
        // spaces, "x" for a month the resident is not in. Every row is pat_score_div 2, so
        // January rows are compared with December's.
        private static Db Load(params string[] lines)
        {
            // Index 0 collects the December records and index 1 the January records.
            List<Dictionary<string, string>>[] months = { new List<Dictionary<string, string>>(), new List<Dictionary<string, string>>() };
            foreach (string line in lines)
            {
                // Each line needs two '|' separators; with fewer, p[m + 1] throws
                // IndexOutOfRangeException.
                string[] p = line.Split('|');
                string name = p[0].Trim();
                for (int m = 0; m < 2; m++)
                {
                    if (p[m + 1].Trim() == "x")
                        continue;
                    List<string> fields = new List<string> { "pat_score_div=2" };
                    // Splitting drops empty entries, so a blank segment still adds the resident,
                    // carrying only pat_score_div=2.
                    fields.AddRange(p[m + 1].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                    // The resident number is the name padded with zeros to 13 characters, so "KIM"
                    // gives "KIM0000000000" and the same name pairs across the two months.
                    months[m].Add(Sam.Resident(name, name.PadRight(13, '0'), fields.ToArray()));
                }
            }
            Db db = new Db();
            // Both files go to a single Import call, December's first.
            Assert.Empty(Boxes.Close(() => db.Import(Sam.Write(db.Dir, "201912", 1, months[0].ToArray()), Sam.Write(db.Dir, "202001", 1, months[1].ToArray()))));
            return db;
        }

        // Fields 206 to 210 are not in the SAM file and nothing in the program writes 209 and 210,
        // so they are set on the loaded rows, where the indicators read them.
        private static void Mark(Db db, string field, params string[] names)
        {
            // Every loaded row with that trimmed name is set, December's and January's alike;
            // names with no row are ignored.
            foreach (DataRow r in db.Md.tb_SAMData.Rows)
                if (names.Contains(r["pat_patient_name"].ToString().Trim()))
                    r[field] = 1;
        }

        // One rate (row) of the yearly table, month by month.
        private static string[] Rate(Db db, int row)
        {
            int nulls = 0;
            DataTable t = db.Md.GetProprietyEstimate("2020", ref nulls);
            // Each cell is converted to its string, so index 0 is January's rate as the table
            // prints it.
            return t.Rows[row].ItemArray.Select(v => v.ToString()).ToArray();
        }

        [Fact]
        public void ProprietyEstimate_YearlyRatesOfJanuaryAgainstDecember()
        {
            using (Db db = Load(
                "KIM  | pat_dress_ability=2 pat_first_bedsore=1 pat_behos_date=20190101 | pat_dress_ability=1 pat_insert_urethral=1 pat_write_date=20200115"
                    + " pat_dem=1 pat_implement_sure=1 pat_implement_score=20 pat_implement_date=20191201 pat_cdr_sure=1 pat_cdr_score=1 pat_cdr_date=20191201"
                    + " pat_diabetes=1 pat_hba_sure=1 pat_hba_score=6 pat_hba_date=20191201 pat_behos_date=20190101 pat_first_date=20191231",
                "LEE  | x | pat_insert_urethral=1 pat_dem=1",
                "PARK | x | "))
            {
                // KIM and LEE are marked as discharged and KIM as readmitted; these are the counts
                // behind the home rate.
                Mark(db, "pat_real_discharge", "KIM", "LEE");
                Mark(db, "pat_real_readm", "KIM");
                int nulls = 0;
                DataTable t = db.Md.GetProprietyEstimate("2020", ref nulls);
                // catheter 2/3, dementia tested 1/2, HbA1c 1/1, long stay 1/3, home (2 - 1)/2;
                // weight, new sore, pain: no pair qualifies; sore better 1/1, ADL better 1/1. KIM
                // pairs with December by resident number and admission date.
                Assert.Equal(new[] { "66.67", "50.0", "100", "33.33", "50.0", "0", "0", "100", "0", "100" },
                    t.Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray());
                // February has no pair: no rates, and -1 where months are compared.
                Assert.Equal(new[] { "0", "0", "0", "0", "0", "-1", "-1", "-1", "-1", "-1" },
                    t.Rows.Cast<DataRow>().Select(r => r[1].ToString()).ToArray());
                // There are twelve columns, one per month, whether or not that month was imported.
                Assert.Equal(12, t.Columns.Count);
            }
        }

        [Fact]
        public void KeepAdL_ImpAdL_PairsByTheTenItemSum()
        {
            // KEEP trades dressing 2 for dressing 1 plus washing 1, which the test expects to
            // leave the ten-item sum level. IMP's bathing drops from 3 to 1. GOOD starts from the
            // defaults and BEST from the grade-5 fields, which puts them in the first two lists.
            // NEW has no December record and appears nowhere.
            using (Db db = Load(
                "KEEP | pat_dress_ability=2 | pat_dress_ability=1 pat_wash_up=1",
                "IMP  | pat_bath=3 | pat_bath=1",
                "GOOD | | pat_bath=1",
                "BEST | " + Best + " | " + Best,
                "NEW  | x | pat_bath=1"))
            {
                List<string>[] k = Sam.Lists(4), m = Sam.Lists(4);
                db.Md.GetProprietyEstimate_KeepAdL("2020", "1", ref k[0], ref k[1], ref k[2], ref k[3]);
                // The improvement call receives month "01" and must agree on the first three
                // lists; only its last list differs, naming IMP instead of KEEP.
                db.Md.GetProprietyEstimate_ImpAdL("2020", "01", ref m[0], ref m[1], ref m[2], ref m[3]);
                Assert.Equal(new[] { "GOOD" }, k[0]);
                Assert.Equal(new[] { "BEST" }, k[1]);
                Assert.Equal(new[] { "IMP", "KEEP" }, k[2]);
                Assert.Equal(new[] { "KEEP" }, k[3]);
                Assert.Equal(k[0], m[0]);
                Assert.Equal(k[1], m[1]);
                Assert.Equal(k[2], m[2]);
                Assert.Equal(new[] { "IMP" }, m[3]);
            }
        }

        // Pain level 3 (VAS/NRS 7, FPS 4), 2 (4, 4, 3) or 1; better when the level or the
        // frequency falls and neither rises.
        private static readonly string[] Pain =
        {
            "BETTER | pat_ache_frequency=2 pat_VAS_grade=7 | pat_ache_frequency=2 pat_VAS_grade=2",
            "RARER  | pat_ache_frequency=2 pat_NRS_grade=5 | pat_ache_frequency=1 pat_NRS_grade=5",
            "SAME   | pat_ache_frequency=2 pat_FPS_grade=3 | pat_ache_frequency=2 pat_FPS_grade=3",
            "WORSE  | pat_ache_frequency=1 pat_NRS_grade=4 | pat_ache_frequency=2 pat_NRS_grade=2",
            "MILD   | pat_ache_frequency=2 pat_VAS_grade=3 | pat_ache_frequency=1",
        };

        /// <summary>
        /// BETTER's level falls from 3 to 1, and RARER's frequency falls from 2 to 1. SAME changes
        /// nothing. WORSE's frequency rises while its level falls, so it is not better. MILD was
        /// only at level 1 in December and is not counted.
        /// </summary>
        [Fact]
        public void Ache_ListsPatientsInPainLastMonthByChange()
        {
            using (Db db = Load(Pain))
            {
                List<string>[] l = Sam.Lists(3);
                db.Md.GetProprietyEstimate_Ache("2020", "1", ref l[0], ref l[1], ref l[2]);
                Assert.Equal(new[] { "BETTER", "RARER" }, l[0]);
                Assert.Equal(new[] { "BETTER", "RARER", "SAME", "WORSE" }, l[1]);
                Assert.Equal(new[] { "SAME", "WORSE" }, l[2]);
            }
        }

        [Fact]
        public void ProprietyEstimate_PainRateReadsGradesAndFrequency()
        {
            // Two improved out of four counted gives 50.0 in row 8 for January.
            using (Db db = Load(Pain))
                Assert.Equal("50.0", Rate(db, 8)[0]);
        }

        [Fact]
        public void ImpBed_ComparesTotalAndStage()
        {
            // NONE has no December sore but has one in January. MIXED grows from two stage-2 sores
            // to three stage-1 sores, so its total rises while its stage falls, and it sits apart.
            // HEAL keeps one sore at a lower stage and improves. WORSE goes from one stage-1 sore
            // to two.
            using (Db db = Load(
                "NONE  | | pat_first_bedsore=1",
                "HEAL  | pat_second_bedsore=1 | pat_first_bedsore=1",
                "WORSE | pat_first_bedsore=1 | pat_first_bedsore=2",
                "MIXED | pat_second_bedsore=2 | pat_first_bedsore=3"))
            {
                List<string>[] l = Sam.Lists(5);
                db.Md.GetProprietyEstimate_ImpBed("2020", "1", ref l[0], ref l[1], ref l[2], ref l[3], ref l[4]);
                Assert.Equal(new[] { "NONE" }, l[0]);
                Assert.Equal(new[] { "MIXED" }, l[1]);
                Assert.Equal(new[] { "HEAL", "WORSE" }, l[2]);
                Assert.Equal(new[] { "HEAL" }, l[3]);
                Assert.Equal(new[] { "WORSE" }, l[4]);
            }
        }

        [Fact]
        public void BedsoreNew_ListsSoresNewSinceLastMonth()
        {
            // NEW gains a stage-4 sore. OLD's stage-1 sore was already there in December, so OLD
            // is counted but not new. ADMIT has no December record and is left out.
            using (Db db = Load(
                "NEW   | | pat_fourth_bedsore=1",
                "OLD   | pat_first_bedsore=1 | pat_first_bedsore=1",
                "ADMIT | x | pat_first_bedsore=1"))
            {
                List<string>[] l = Sam.Lists(2);
                db.Md.GetProprietyEstimate_BedsoreNew("2020", "1", ref l[0], ref l[1]);
                Assert.Equal(new[] { "NEW" }, l[0]);
                Assert.Equal(new[] { "NEW", "OLD" }, l[1]);
            }
        }

        [Fact]
        public void WeightReduce_ListsLossOfFivePercent()
        {
            // A loss counts from 5 percent: 60 to 57 is 3/60, exactly 5, while 60 to 57.1 is
            // 2.9/60, about 4.8. END's loss comes with pat_end_illness=1 and is set apart. NONE
            // was not measured in December and is in no list.
            using (Db db = Load(
                "LOSS | pat_weight_sure=1 pat_weight=60 | pat_weight_sure=1 pat_weight=57",
                "KEEP | pat_weight_sure=1 pat_weight=60 | pat_weight_sure=1 pat_weight=57.1",
                "END  | pat_weight_sure=1 pat_weight=60 | pat_weight_sure=1 pat_weight=50 pat_end_illness=1",
                "NONE | pat_weight=60 | pat_weight_sure=1 pat_weight=50"))
            {
                List<string>[] l = Sam.Lists(4);
                db.Md.GetProprietyEstimate_WeightReduce("2020", "1", ref l[0], ref l[1], ref l[2], ref l[3]);
                Assert.Empty(l[0]);
                Assert.Equal(new[] { "END" }, l[1]);
                Assert.Equal(new[] { "LOSS" }, l[2]);
                Assert.Equal(new[] { "KEEP", "LOSS" }, l[3]);
            }
        }

        [Fact]
        public void Obesity_BmiTakesHeightInCentimetres()
        {
            // 70 kg at 160 cm is BMI 27.3: obese, left out of the loss count. 60 kg is 23.4, and a loss.
            using (Db db = Load(
                "FAT  | pat_weight_sure=1 pat_weight=70 | pat_weight_sure=1 pat_weight=70 pat_height_sure=1 pat_height=160",
                "SLIM | pat_weight_sure=1 pat_weight=64 | pat_weight_sure=1 pat_weight=60 pat_height_sure=1 pat_height=160"))
            {
                // SLIM's drop from 64 to 60 is a 6.25 percent loss, so the weight-loss rate in row
                // 5 is 1 of 1.
                List<string>[] l = Sam.Lists(4);
                db.Md.GetProprietyEstimate_WeightReduce("2020", "1", ref l[0], ref l[1], ref l[2], ref l[3]);
                Assert.Equal(new[] { "FAT" }, l[0]);
                Assert.Equal(new[] { "SLIM" }, l[3]);
                Assert.Equal("100", Rate(db, 5)[0]);
            }
        }

        /// <summary>
        /// Coma, with eating, body position, sitting moves and toilet use at 3; these are the
        /// grade-5 fields, which give the first tier of LongAdm and ComRet.
        /// </summary>
        private const string Best = "pat_coma=1 pat_eat=3 pat_body_position=3 pat_move_sit=3 pat_use_toilet=3";

        [Fact]
        public void LongAdm_TiersFirstThenStaysOf181Days()
        {
            // BEST, HIGH (tracheostomy) and MID (a stage-2 sore with pressure relief and
            // repositioning) each go to their own tier list. OLD exists only in December. LONG's
            // span from pat_behos_date to pat_first_date, 1 January to 1 July 2019, is 181 days
            // and counts. SHORT's span is 180 days, so SHORT is only in the population.
            using (Db db = Load(
                "OLD   | pat_behos_date=20190101 pat_first_date=20191201 | x",
                "BEST  | x | " + Best,
                "HIGH  | x | pat_tracheostomy=1",
                "MID   | x | pat_second_bedsore=1 pat_reduce_press=1 pat_alter_position=1",
                "LONG  | x | pat_behos_date=20190101 pat_first_date=20190701",
                "SHORT | x | pat_behos_date=20190101 pat_first_date=20190630"))
            {
                List<string>[] l = Sam.Lists(5);
                db.Md.GetProprietyEstimate_LongAdm("2020", "1", ref l[0], ref l[1], ref l[2], ref l[3], ref l[4]);
                Assert.Equal(new[] { "BEST" }, l[0]);
                Assert.Equal(new[] { "HIGH" }, l[1]);
                Assert.Equal(new[] { "MID" }, l[2]);
                Assert.Equal(new[] { "LONG" }, l[3]);
                Assert.Equal(new[] { "LONG", "SHORT" }, l[4]);
            }
        }

        [Fact]
        public void ComRet_TiersThenDischargedHomeOrReadmitted()
        {
            // BEST and HIGH go to their tiers even though they are discharged. HOME is discharged
            // and not readmitted; BACK is discharged and readmitted. STAY is not discharged and
            // appears in no list.
            using (Db db = Load(
                "BEST | x | " + Best,
                "HIGH | x | pat_tracheostomy=1",
                "HOME | x | ",
                "BACK | x | ",
                "STAY | x | "))
            {
                Mark(db, "pat_real_discharge", "BEST", "HIGH", "HOME", "BACK");
                Mark(db, "pat_real_readm", "BACK");
                List<string>[] l = Sam.Lists(6);
                db.Md.GetProprietyEstimate_ComRet("2020", "1", ref l[0], ref l[1], ref l[2], ref l[3], ref l[4], ref l[5]);
                Assert.Equal(new[] { "BEST" }, l[0]);
                Assert.Equal(new[] { "HIGH" }, l[1]);
                Assert.Empty(l[2]);
                Assert.Equal(new[] { "HOME" }, l[3]);
                Assert.Equal(new[] { "BACK", "HOME" }, l[4]);
                Assert.Equal(new[] { "BACK" }, l[5]);
            }
        }

        [Fact]
        public void Stage2Skin_AnyCountIsMiddleTierInLongAdmAndComRet()
        {
            const string care = " pat_reduce_press=1 pat_skin_dressing=1";
            // Two stage-2 sores, or three stage-2 ulcers, with pressure relief and dressing, both
            // put a resident in the middle tier. CARE has the care fields but no sore and stays in
            // each population.
            using (Db db = Load(
                "SORE  | x | pat_second_bedsore=2" + care,
                "ULCER | x | pat_second_ulcer=3" + care,
                "CARE  | x | " + care))
            {
                Mark(db, "pat_real_discharge", "SORE", "ULCER", "CARE");
                List<string>[] a = Sam.Lists(5), c = Sam.Lists(6);
                db.Md.GetProprietyEstimate_LongAdm("2020", "1", ref a[0], ref a[1], ref a[2], ref a[3], ref a[4]);
                db.Md.GetProprietyEstimate_ComRet("2020", "1", ref c[0], ref c[1], ref c[2], ref c[3], ref c[4], ref c[5]);
                Assert.Equal(new[] { "SORE", "ULCER" }, a[2]);
                Assert.Equal(new[] { "CARE" }, a[4]);
                Assert.Equal(new[] { "SORE", "ULCER" }, c[2]);
                Assert.Equal(new[] { "CARE" }, c[4]);
            }
        }

        [Fact]
        public void UrineTrain_SplitsIncontinentPatients()
        {
            // Among January's incontinent residents, TRAIN (code 2 with bladder training) and
            // SCHED (code 3 with a schedule) are served. NONE has neither and is also in the last
            // list. DRY, at code 1, is left out despite training, and OLD has no January record.
            using (Db db = Load(
                "OLD   | pat_urine_ctrl=2 | x",
                "TRAIN | x | pat_urine_ctrl=2 pat_bladder_train=1",
                "SCHED | x | pat_urine_ctrl=3 pat_urine_schedule=1",
                "NONE  | x | pat_urine_ctrl=3",
                "DRY   | x | pat_urine_ctrl=1 pat_bladder_train=1"))
            {
                List<string>[] l = Sam.Lists(3);
                db.Md.GetProprietyEstimate_UrineTrain("2020", "1", ref l[0], ref l[1], ref l[2]);
                Assert.Equal(new[] { "SCHED", "TRAIN" }, l[0]);
                Assert.Equal(new[] { "NONE", "SCHED", "TRAIN" }, l[1]);
                Assert.Equal(new[] { "NONE" }, l[2]);
            }
        }
    }
}
