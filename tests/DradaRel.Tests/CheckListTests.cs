/*
 * Each test imports one or two months of generated resident files through Import, which also
 * asserts that no message box appears. It then calls month checks on the resulting MDData and
 * compares the comma-joined resident names from Col with the expected list. Residents are built
 * with only the fields a check reads, so each check should list exactly the residents set up to
 * meet it. Months are passed alternately as "1" and "01", so both spellings are exercised. Tests
 * that compare against the previous month import December first, and the January import then reads
 * against it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DradaRel.DBCtrl;
using Nevron.UI.WinForm.Controls;
using Xunit;

namespace DradaRel.Tests
{
    /// <summary>The SAM check lists of a month, Filter, and GetYears.</summary>
    public class CheckListTests
    {
        /// <summary>A resident whose resident number is made from the name (same name, same resident).</summary>
        static Dictionary<string, string> R(string name, params string[] fields)
        {
            // For "AA" this gives "11AA" padded with zeros to "11AA000000000". PadRight never
            // truncates, so a name longer than eleven characters would give a number longer than
            // 13.
            return Sam.Resident(name, ("11" + name).PadRight(13, '0'), fields);
        }

        /// <summary>The ten daily-living items (columns 62 to 71) all set to v, then the given fields.</summary>
        static string[] Adl(string v, params string[] more)
        {
            string[] items = { "pat_dress_ability", "pat_wash_up", "pat_brush_teeth", "pat_bath", "pat_eat",
                "pat_body_position", "pat_stand_sit", "pat_move_sit", "pat_move_out", "pat_use_toilet" };
            // For example, Adl("4", "pat_coma=1") yields "pat_dress_ability=4" through
            // "pat_use_toilet=4" followed by "pat_coma=1", which is twelve strings in all.
            return items.Select(f => f + "=" + v).Concat(more).ToArray();
        }

        /// <summary>Eating, position change, transfer and toilet (the GetADL items) set to 4.</summary>
        static readonly string[] HighAdl = { "pat_eat=4", "pat_body_position=4", "pat_move_sit=4", "pat_use_toilet=4" };

        /// <summary>
        /// Writes the residents to a file for month yyyymm and the given version, and imports it
        /// while asserting that no message box is shown. It returns db.Md, so every check reads the
        /// data that this import and any earlier ones filled.
        /// </summary>
        static MDData Import(Db db, string yyyymm, int version, params Dictionary<string, string>[] residents)
        {
            string f = Sam.Write(db.Dir, yyyymm, version, residents);
            Assert.Empty(Boxes.Close(() => db.Import(f)));
            return db.Md;
        }

        static string Col(DataTable t, int column = 0)
        {
            // Rows are joined in the order the table holds them, so an expected "P1,P2" also
            // asserts order. Col needs a non-null table, so a check that gives null for a month is
            // asserted with Assert.Null instead.
            return string.Join(",", t.Rows.Cast<DataRow>().Select(r => r[column].ToString()));
        }

        [Fact]
        public void AdlAndCognitionChecks_FlagOnlyTheirResidents()
        {
            using (Db db = new Db())
            {
                // AA has coma with no daily-living items set, BB has coma with all ten items at 4
                // plus hovering, and BD is bed-bound and hovering. M1 and M2 differ in
                // pat_under_tech, implement date, bladder training and HbA1c date, and only M1
                // meets the implement, MMSE and Hba1c checks.
                MDData md = Import(db, "202001", 1,
                    R("AA", "pat_coma=1"),
                    R("BB", Adl("4", "pat_coma=1", "pat_hovering=1")),
                    R("BD", "pat_bed_state=1", "pat_hovering=1"),
                    R("EE", "pat_eat=2"),
                    R("M1", "pat_implement_sure=1", "pat_implement_score=12", "pat_under_tech=1", "pat_implement_date=20190601",
                        "pat_bladder_train=1", "pat_hba_sure=1", "pat_hba_date=20190101"),
                    R("M2", "pat_implement_sure=1", "pat_implement_score=12", "pat_under_tech=2", "pat_implement_date=20200105",
                        "pat_hba_sure=1", "pat_hba_date=20190501"),
                    R("P1", "pat_body_position=4", "pat_move_sit=4", "pat_move_out=4", "pat_use_toilet=4"),
                    R("P2", "pat_body_position=4", "pat_stand_sit=4"));
                Assert.Equal("AA", Col(md.IsComaNotADL("2020", "1")));
                Assert.Equal("EE", Col(md.IsDailyCapablity("2020", "01")));
                Assert.Equal("P1,P2", Col(md.IsDailyCapablity2("2020", "1")));
                Assert.Equal("P2", Col(md.IsPosMoveSit("2020", "01")));
                Assert.Equal("P1", Col(md.IsPosStandSit("2020", "1")));
                Assert.Equal("P2", Col(md.IsPosUseToilet("2020", "01")));
                Assert.Equal("BD", Col(md.IsBedState("2020", "1")));
                // BD also has pat_hovering set but is expected only in IsBedState; IsHovering
                // lists BB alone.
                Assert.Equal("BB", Col(md.IsHovering("2020", "01")));
                Assert.Equal("M1", Col(md.IsImplement("2020", "1")));
                DataTable mmse = md.IsMMSEXceed("2020", "01");
                Assert.Equal("M1", Col(mmse));
                Assert.Equal("245", Col(mmse, 2));
                Assert.Equal("M1", Col(md.IsMMSEBladder("2020", "1")));
                DataTable hba = md.IsHba1c("2020", "01");
                Assert.Equal("M1", Col(hba));
                Assert.Equal("151", Col(hba, 3));
                // No file was imported for month 2, and the check gives null rather than an empty
                // table.
                Assert.Null(md.IsComaNotADL("2020", "2"));
            }
        }

        [Fact]
        public void DiseaseChecks_FlagLowAdlOnly()
        {
            using (Db db = new Db())
            {
                // HI has the four illnesses and diplegia together with the four GetADL items at 4,
                // while LO has the illnesses alone. S1 and S2 both have spine damage, but only S2
                // has diplegia.
                string[] ill = { "pat_hemiparalysis=1", "pat_parkinson=1", "pat_disseminated=1", "pat_huntington=1" };
                MDData md = Import(db, "202001", 1,
                    R("HI", HighAdl.Concat(ill).Concat(new[] { "pat_diplegia=1" }).ToArray()),
                    R("LO", ill),
                    R("S1", "pat_spine_damaged=1"),
                    R("S2", "pat_spine_damaged=1", "pat_diplegia=1"));
                // HI is expected in none of these lists, not even the diplegia one, while each
                // disease check lists LO.
                Assert.Equal("S1", Col(md.IsSpineExcep("2020", "1")));
                Assert.Equal("LO", Col(md.IsHemi("2020", "01")));
                Assert.Equal("LO", Col(md.IsParkinson("2020", "1")));
                DataTable rare = md.IsRare("2020", "01");
                Assert.Equal("LO", Col(rare));
                // IsRare gives LO a single row whose column 1 is the disease label.
                // pat_disseminated, also set on LO, is reported by IsDiss instead.
                Assert.Equal("헌팅톤", Col(rare, 1));
                Assert.Equal("LO", Col(md.IsDiss("2020", "1")));
                Assert.Equal("S2", Col(md.IsDip("2020", "01")));
            }
        }

        [Fact]
        public void SkinChecks_FlagMissingCareAndVanishedUlcers()
        {
            using (Db db = new Db())
            {
                // This gives SK1 and SK3 a third-degree sore in December, which is the earlier
                // month that IsSkinTrb compares against.
                Import(db, "201912", 1, R("SK1", "pat_third_bedsore=1"), R("SK3", "pat_third_bedsore=1"));
                MDData md = Import(db, "202001", 1,
                    R("SK1", "pat_second_bedsore=1", "pat_reduce_press=1"),
                    R("SK2", "pat_second_bedsore=1", "pat_reduce_press=1", "pat_alter_position=1"),
                    R("SK3"),
                    R("SK4", "pat_2degree_burn=1"),
                    R("SK5", "pat_oper_wound=1", "pat_wound_cure=1"));
                // SK1 is listed because it has pressure reduction only, while SK2 has the same
                // sore with position change as well. SK3 is listed because its December sore no
                // longer appears. SK4 has a burn with no care, and SK5's operation wound with
                // pat_wound_cure is in no list.
                Assert.Equal("SK1", Col(md.IsBadSkin("2020", "1")));
                Assert.Equal("SK3", Col(md.IsSkinTrb("2020", "01")));
                Assert.Equal("SK4", Col(md.IsSkinElse("2020", "1")));
            }
        }

        [Fact]
        public void FeedingChecks_FlagTheirResidentsOnly()
        {
            using (Db db = new Db())
            {
                // F1 has pat_cvn with intravenous feeding, and F2 has pat_cvn with tube feeding
                // and high daily-living items. F3 has tube feeding without pat_cvn, so F3 is
                // expected in no list.
                MDData md = Import(db, "202001", 1,
                    R("F1", "pat_cvn=1", "pat_intravenous_feeding=1"),
                    R("F2", HighAdl.Concat(new[] { "pat_cvn=1", "pat_intubation_feeding=1", "pat_calory=1" }).ToArray()),
                    R("F3", "pat_intubation_feeding=1", "pat_calory=2", "pat_body_fluid=2"));
                Assert.Equal("F1", Col(md.IsInTra("2020", "1")));
                Assert.Equal("F2", Col(md.IsInTu("2020", "01")));
                Assert.Equal("F1", Col(md.IsCVNIntra("2020", "1")));
                Assert.Equal("F2", Col(md.IsCVNIntub("2020", "01")));
            }
        }

        [Fact]
        public void ComaAndVentilatorChecks_FlagTheirResidentsOnly()
        {
            using (Db db = new Db())
            {
                // C1 has only the coma flag. C2 adds bed state, stool control 3, ache frequency 2
                // and tube feeding with calory 3 and fluid 3. C3 adds intravenous feeding with
                // calory 4 and fluid 2. V1 has pat_cpr alone, while V2 also sets the memory,
                // under-tech, under-ability and mind-expression fields.
                MDData md = Import(db, "202001", 1,
                    R("C1", "pat_coma=1"),
                    R("C2", "pat_coma=1", "pat_bed_state=1", "pat_stool_ctrl=3", "pat_ache_frequency=2",
                        "pat_intubation_feeding=1", "pat_calory=3", "pat_body_fluid=3"),
                    R("C3", "pat_coma=1", "pat_intravenous_feeding=1", "pat_calory=4", "pat_body_fluid=2"),
                    R("V1", "pat_cpr=1"),
                    R("V2", "pat_cpr=1", "pat_short_memory=1", "pat_under_tech=3", "pat_under_ability=3", "pat_mind_exp=1"));
                // C2 is left out of the bed and stool checks and is the only one in the ache and
                // calory checks. C1, fed by neither route, is the only feeding case.
                Assert.Equal("C1,C3", Col(md.IsComaBed("2020", "1")));
                Assert.Equal("C1,C3", Col(md.IsComaStool("2020", "01")));
                Assert.Equal("C2", Col(md.IsComaAche("2020", "1")));
                Assert.Equal("C1", Col(md.IsComaFeeding("2020", "01")));
                Assert.Equal("C2", Col(md.IsComaCalory("2020", "1")));
                Assert.Equal("C3", Col(md.IsComaFluid("2020", "01")));
                // V1 meets the first three CPR checks, and V2, with its extra fields set, meets
                // only IsCPRMindExp.
                Assert.Equal("V1", Col(md.IsCPRShortMem("2020", "1")));
                Assert.Equal("V1", Col(md.IsCPRUnderTech("2020", "01")));
                Assert.Equal("V1", Col(md.IsCPRUnderAblity("2020", "1")));
                Assert.Equal("V2", Col(md.IsCPRMindExp("2020", "01")));
            }
        }

        [Fact]
        public void UrineChecks_FlagTheirResidentsOnly()
        {
            using (Db db = new Db())
            {
                MDData md = Import(db, "202001", 1,
                    R("U1", "pat_urine_schedule=1", "pat_bladder_train=1", "pat_paraparesis=1"),
                    R("U2", "pat_urine_ctrl=2", "pat_urine_schedule=1", "pat_bladder_train=1", "pat_inter_urethral=1",
                        "pat_diplegia=1", "pat_unrination=1", "pat_insert_urethral=1"),
                    R("U3", "pat_inter_urethral=1"));
                // U1 has a schedule and bladder training with paraparesis. U2 has the same with
                // urine control 2, pat_inter_urethral, diplegia, pat_unrination and
                // pat_insert_urethral. U3 has only pat_inter_urethral, yet IsInterUrine lists U3
                // alone.
                Assert.Equal("U1", Col(md.IsUrineSch("2020", "1")));
                Assert.Equal("U1", Col(md.IsNotInUrine("2020", "01")));
                Assert.Equal("U3", Col(md.IsInterUrine("2020", "1")));
                Assert.Equal("U1", Col(md.IsParaTrain("2020", "01")));
                Assert.Equal("U1", Col(md.IsParaSch("2020", "1")));
                Assert.Equal("U2", Col(md.IsDipTrain("2020", "01")));
                Assert.Equal("U2", Col(md.IsDipSch("2020", "1")));
                Assert.Equal("U2", Col(md.IsInUnrination("2020", "01")));
                Assert.Equal("U2", Col(md.IsTrainUnri("2020", "1")));
            }
        }

        [Fact] // IsInCur and IsUnder20 (the weight checks have their own tests below)
        public void MonthAgainstLastMonth_AndUnder20()
        {
            using (Db db = new Db())
            {
                // In December IC1 has coma and diabetes and IC2 has coma. In January IC1 has
                // neither and IC2 keeps coma, so only IC1 is listed, once for each condition it
                // dropped.
                Import(db, "201912", 1, R("IC1", "pat_coma=1", "pat_diabetes=1"), R("IC2", "pat_coma=1"));
                MDData md = Import(db, "202001", 1,
                    R("IC1"),
                    R("IC2", "pat_coma=1", "pat_weight_sure=1", "pat_weight=60"),
                    Sam.Resident("AD", "5001011234567", "pat_weight_sure=1", "pat_weight=18.5"),
                    Sam.Resident("KD", "1501013234567", "pat_weight_sure=1", "pat_weight=18.5"));
                DataTable cur = md.IsInCur("2020", "1");
                // The rows come coma first, then diabetes, each with its label in column 1.
                Assert.Equal("IC1,IC1", Col(cur));
                Assert.Equal("혼수,당뇨", Col(cur, 1));
                // December has no month imported before it, and the check gives null.
                Assert.Null(md.IsInCur("2019", "12"));
                DataTable under = md.IsUnder20("2020", "01");
                Assert.Equal("AD", Col(under));
                // The age text is the clock's current year minus 1950 plus a suffix, so the
                // expected value is built from DateTime.Now in the same way.
                Assert.Equal((DateTime.Now.Year - 1950) + "세", Col(under, 1));
                Assert.Equal("18.5kg", Col(under, 2));
            }
        }

        [Fact] // slip: IsInCur read 146 for 배뇨관련 루 관리 and 188 for 배변관련 루 관리
        public void IsInCur_ReadsUrinationAndDefecationLines188And189()
        {
            using (Db db = new Db())
            {
                // December sets pat_unrination on L1 and pat_defecation on L2. January sets
                // neither, so each resident appears once with its own label.
                Import(db, "201912", 1, R("L1", "pat_unrination=1"), R("L2", "pat_defecation=1"));
                MDData md = Import(db, "202001", 1, R("L1"), R("L2"));
                DataTable cur = md.IsInCur("2020", "01");
                Assert.Equal("L1,L2", Col(cur));
                Assert.Equal("배뇨관련 루 관리,배변관련 루 관리", Col(cur, 1));
            }
        }

        /// <summary>
        /// Four residents weighed in both months (60 kg in December): WL lost 5% without the loss
        /// flag (148), WF lost 5% with it, NH held 59 kg with it, HH held 60 kg without it.
        /// </summary>
        static MDData WeightMonths(Db db)
        {
            string[] dec = { "pat_weight_sure=1", "pat_weight=60", "pat_weight_date=20191215" };
            Import(db, "201912", 1, R("WL", dec), R("WF", dec), R("NH", dec), R("HH", dec));
            return Import(db, "202001", 1,
                R("WL", "pat_weight_sure=1", "pat_weight=57", "pat_weight_date=20200110"),
                R("WF", "pat_weight_sure=1", "pat_weight=57", "pat_weight_date=20200110", "pat_weight_reduce=1"),
                R("NH", "pat_weight_sure=1", "pat_weight=59", "pat_weight_date=20200110", "pat_weight_reduce=1"),
                R("HH", "pat_weight_sure=1", "pat_weight=60", "pat_weight_date=20200110"));
        }

        [Fact] // slip: IsWeightReduce tested 145 again instead of the loss flag 148, so listed no one
        public void IsWeightReduce_ListsLossWithoutTheLossFlag148()
        {
            using (Db db = new Db())
            {
                // WL went from 60 kg to 57 kg, and (60 - 57) / 60 = 5% shows in column 4. Column 1
                // shows "X" for the missing flag. WF lost the same 5% but has the flag, so it is
                // not listed.
                DataTable t = WeightMonths(db).IsWeightReduce("2020", "1");
                Assert.Equal("WL", Col(t));
                Assert.Equal("X", Col(t, 1));
                Assert.Equal("5%", Col(t, 4));
            }
        }

        [Fact] // slip: IsNotWeightReduce tested 145 again instead of 148, so listed every weighed resident whose weight held
        public void IsNotWeightReduce_ListsTheLossFlag148WithoutLoss()
        {
            using (Db db = new Db())
            {
                // NH lost only 1 kg (60 kg to 59 kg) yet carries the flag, which column 1 shows as
                // ○. WF, with both the loss and the flag, is not listed.
                DataTable t = WeightMonths(db).IsNotWeightReduce("2020", "01");
                Assert.Equal("NH", Col(t));
                Assert.Equal("○", Col(t, 1));
            }
        }

        [Fact]
        public void Filter_ShowsTheTickedColumnsOfOneMonth()
        {
            using (Db db = new Db())
            {
                Import(db, "201912", 1, R("OLD"));
                MDData md = Import(db, "202001", 1,
                    R("KIM", "pat_eat=3", "pat_weight=60.5", "pat_unrination=1"), R("LEE"));
                int[] sizes = { 30, 2, 27, 11, 12, 34, 8, 17, 12, 27, 4, 17, 2 };
                // There is one NCheckBox array per group, with the thirteen sizes given, passed to
                // Filter as a jagged array.
                NCheckBox[][] boxes = sizes.Select(n => Enumerable.Range(0, n).Select(_ => new NCheckBox()).ToArray()).ToArray();
                // Four boxes are ticked and the result has five columns: two leading columns, then
                // the three ticked items in group order.
                boxes[0][0].Checked = boxes[3][4].Checked = boxes[8][2].Checked = boxes[11][1].Checked = true;
                // Only the month passed is shown, so OLD from December is absent.
                DataTable t = md.Filter("202001", boxes);
                Assert.Equal("이름,입원일,식사하기,체중,배뇨관련 루 관리", string.Join(",", t.Columns.Cast<DataColumn>()));
                Assert.Equal("KIM,LEE", Col(t));
                // Raw values are turned into text: KIM's weight 60.5 becomes "60.5Kg" and
                // pat_unrination 1 becomes ○. LEE, with nothing set, shows "0Kg" and "X".
                Assert.Equal(new object[] { "KIM", "2019년 06월 01일", "상당한도움", "60.5Kg", "○" }, t.Rows[0].ItemArray);
                Assert.Equal(new object[] { "LEE", "2019년 06월 01일", "완전자립", "0Kg", "X" }, t.Rows[1].ItemArray);
            }
        }

        [Fact] // slip: GetYears gave a month once per file (L01 and L02)
        public void GetYears_GivesEachMonthOnceNewestFirst()
        {
            using (Db db = new Db())
            {
                // Two January files, versions 1 and 2, plus one December file must still list
                // 202001 only once, and first.
                Import(db, "201912", 1, R("AA"));
                Import(db, "202001", 1, R("AA"));
                MDData md = Import(db, "202001", 2, R("BB"));
                Assert.Equal(new List<string> { "202001", "201912" }, md.GetYears());
            }
        }
    }
}
