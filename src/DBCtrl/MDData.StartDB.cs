/*
 * Checks at start-up whether one hospital's score card table in an OLE DB database still has the
 * narrower layout and, if so, rebuilds that hospital's score card, score calculation and st tables
 * in the current layout while keeping their rows. StartDB first copies the database file into a
 * BAK folder. It then creates three tmp tables, copies every row into them with explicit column
 * lists, drops the three hospital tables, recreates them and copies the rows back, and finally
 * drops the tmp tables. All statements share one connection, which is opened before and closed
 * after each statement. Table names are fixed prefixes with the hospital code appended, escaped
 * once by EscapeTableName. CheckSamFile is separate: it only inspects a file name string and pulls
 * the hospital code, year-month and version out of fixed positions, with no database access.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using System.IO;


namespace DradaRel.DBCtrl
{
    /// <summary>
    /// 病院データベースのアクセスクラス
    /// </summary>
    public partial class MDData
    {

        public String HospitalCode;
        /// <summary>
        /// OLE DB connection string used for both data adapters and for the connection that runs
        /// every CREATE, INSERT and DROP in StartDB. It has to be set before StartDB is called, or
        /// the first Fill throws.
        /// </summary>
        public String strMDBConnection;
        
		/// <summary>
		///   起動時のDBデータチェック
		/// </summary>
		public bool StartDB()
        {
            // Receives the score card table. Only its column count is used, to decide whether the
            // rebuild runs.
            DataTable dTable = new DataTable();
            // Is filled from the score calculation table inside the rebuild. Whether that fill
            // throws decides if the table is created first.
            DataTable dTable2 = new DataTable();
            // The code is read from PatManager.HospitalCode, not from the HospitalCode field
            // above, and is escaped once so every table name built below can embed it between
            // square brackets. A null code stays null, and string concatenation then turns it into
            // nothing, giving names such as [pat_score_card_].
            string hospitalCode = EscapeTableName(PatManager.HospitalCode);


			// データベース接続
            string conn = strMDBConnection;
            // The table name is the escaped code after a fixed prefix, so a code X1 gives
            // [pat_score_card_X1]. The brackets keep a code with spaces or other characters inside
            // one name.
            OleDbDataAdapter da = new OleDbDataAdapter("SELECT * FROM [pat_score_card_" + hospitalCode + "]", conn);
            OleDbCommandBuilder OleDbBuilder = new OleDbCommandBuilder(da);

            // With true, the loaded rows are marked unchanged after Fill. This is also the
            // adapter's default.
            da.AcceptChangesDuringFill = true;
            // Fill opens and closes the connection itself. If the table does not exist or the
            // connection string is bad, it throws, and StartDB passes the exception on before any
            // backup is made or any table is touched.
            da.Fill(dTable);
            // A score card table with fewer than the 162 columns that the rebuild below creates is
            // treated as the outdated layout and starts the rebuild. With 162 or more the method
            // returns false and changes nothing in the database.
            if (dTable.Columns.Count < 162 )
            {
				// BAKフォルダないときには、新規作成
                string strBAKPath = System.Windows.Forms.Application.StartupPath + "\\Data\\BAK\\";
                // Created on demand so that File.Copy below has a target folder. If the folder
                // already exists, nothing changes.
                if (System.IO.Directory.Exists(strBAKPath) == false) System.IO.Directory.CreateDirectory(strBAKPath);

				// バックアップの作成
                string currendateTime = Convert.ToString(System.DateTime.Now).Trim();
                // The suffix comes from DateTime.Now in the current culture's format. Spaces are
                // removed and each ':' and '/' becomes '_', so a time part such as 12:34:56 turns
                // into 12_34_56. Other separator characters that a culture may use are kept. The
                // name has a resolution of one second only.
                string bak_filename = DBFileName + "." + currendateTime.Replace(" ", "").Replace(":", "_").Replace("/", "_");
                // The copy of Data\DBFileName under the startup folder is taken before any table
                // is created or dropped, so it holds the database as it was before the rebuild.
                // This File.Copy overload does not overwrite, so an existing backup with the same
                // name makes it throw, for example a second rebuild within the same second.
                System.IO.File.Copy(System.Windows.Forms.Application.StartupPath + "\\Data\\" + DBFileName ,strBAKPath + bak_filename );
                // If the copy is not found afterwards, the method stops with a general Exception.
                // By then no schema change has been made.
                if (System.IO.File.Exists(strBAKPath + bak_filename) == false)
                    throw new Exception("MDB BACKUP WORKING IS ERROR");

                // Adapter for the hospital's score calculation table. It is filled only inside the
                // inner try below, where success means the table exists.
                OleDbDataAdapter da2 = new OleDbDataAdapter("SELECT * FROM [pat_score_cal_" + hospitalCode + "]", conn);
                OleDbCommandBuilder OleDbBuilder2 = new OleDbCommandBuilder(da2);
                da2.AcceptChangesDuringFill = true;
                // The three tmp names carry no hospital code, so every hospital in the same
                // database uses the same tmp tables. If one of them still exists, its CREATE TABLE
                // below throws and the rebuild stops before anything is dropped.
                string strAdoCommandText = "CREATE TABLE [pat_score_card_tmp] ";
                string strAdoCommandText2 = "CREATE TABLE [pat_score_cal_tmp] ";
                string strAdoCommandText3 = "CREATE TABLE [st_tmp] ";
                // These three statements recreate the hospital tables after the drops. They are
                // combined with the same column strings as the tmp tables, so each pair ends up
                // with identical columns in identical order.
                string strAdoCommandText4 = "CREATE TABLE [pat_score_card_" + hospitalCode + "] ";
                string strAdoCommandText5 = "CREATE TABLE [pat_score_cal_" + hospitalCode + "] ";
                string strAdoCommandText6 = "CREATE TABLE [st_" + hospitalCode + "] ";
                // Not opened here. Each statement below opens it just before ExecuteNonQuery and
                // closes it right after.
                OleDbConnection oleCnn = new OleDbConnection(conn);
                OleDbCommand oleCmd = null;
                // Every statement below shares oleCnn; the finally closes it if one of them throws.
                try
                {

				// 追加項目宣言（外来共通①）
                #region

                string strItemPat_Score_Card_out5 =
                    "(  pat_md_institution char(8),  pat_patient_name char(12),  pat_patient_resident char(13),  pat_real_diabetes integer,  pat_real_dem integer,  pat_real_insert integer,  pat_behos_date char(8),  pat_first_date integer,  pat_score_div char(1),  pat_write_date char(8),  pat_before_live char(1),  pat_edu_stan char(1),  pat_blood_press1 integer,  pat_blood_press2 integer,  pat_coma char(1),  pat_delirium char(1),  pat_short_memory char(1),  pat_under_tech char(1),  pat_under_ability char(1),  pat_mind_exp char(1),  pat_delusion char(1),  pat_hallucination char(1),  pat_nervous char(1),  pat_gloom char(1),  pat_anxiety char(1),  pat_mood char(1),  pat_apathy char(1),  pat_disinhibition char(1),  pat_neurotic char(1),  pat_abnormal_act char(1),  pat_sleep char(1),  pat_appetite char(1),  pat_resist_care char(1),  pat_hovering char(1),  pat_implement_sure char(1),  pat_implement_score integer,  pat_implement_date integer,  pat_dress_ability char(1),  pat_wash_up char(1),  pat_brush_teeth char(1),  pat_bath char(1),  pat_eat char(1),  pat_body_position char(1),  pat_stand_sit char(1),  pat_move_sit char(1),  pat_move_out char(1),  pat_use_toilet char(1),  pat_bed_state char(1),  pat_progress_poss char(1),  pat_perform_poss char(1),  pat_alter char(1),  pat_stool_ctrl char(1),  pat_urine_ctrl char(1),  pat_urine_schedule integer,  pat_bladder_train integer,  pat_inter_urethral integer,  pat_out_catheter integer,  pat_diaper integer,  pat_artific_ru integer,  pat_insert_urethral integer,  pat_excrete_nothing integer,  pat_diabetes integer,  pat_diabetes_sure char(1),  pat_empty_blsugar integer,  pat_aftfood_blsugar integer,  pat_hba_sure char(1),  pat_hba_score integer,  pat_hba_date char(8),  pat_high_blood integer,  pat_infect_urinary integer,  pat_disorder_blvessel integer,  pat_paraparesis integer,  pat_diplegia integer,  pat_hemiparalysis integer,  pat_cerebralpalsy integer,  pat_brain_bldisorder integer,  pat_parkinson integer,  pat_spine_damaged integer,  pat_myasthenia integer,  pat_proto_muscle integer,  pat_disseminated integer,  pat_huntington integer,  pat_hereditary integer,  pat_myatrophy integer,  pat_symptosis integer,  pat_ophthalmoplegia integer,  pat_atypical_virus integer,  pat_ri_syndrome integer,  pat_aids integer,  pat_disease_nothing integer,  pat_kwashiorkor integer,  pat_wasting_disease integer,  pat_wasting_kwash integer,  pat_serious_maluntrition integer,  pat_slight_maluntrition integer,  pat_mal_nodevelop integer,  pat_protin_maluntrition integer,  pat_nutrition_nothing integer,  pat_heat integer,  pat_dehydration integer,  pat_vomit integer,  pat_internal_hemorrhage integer,  pat_state_nothing integer,  pat_slight_ache char(1),  pat_middle_ache char(1),  pat_serious_ache char(1),  pat_in30_fall char(1),  pat_over31_fall char(1),  pat_end_illness char(1),  pat_swallow char(1),  pat_weight_sure char(1),  pat_weight integer,  pat_weight_date char(8),  pat_weight_reduce char(1),  pat_intravenous_feeding char(1),  pat_intubation_feeding char(1),  pat_calory char(1),  pat_body_fluid char(1),  pat_first_bedsore integer,  pat_second_bedsore integer,  pat_third_bedsore integer,  pat_fourth_bedsore integer,  pat_first_ulcer integer,  pat_second_ulcer integer,  pat_third_ulcer integer,  pat_fourth_ulcer integer,  pat_neo_bedsore char(1),  pat_date_bedsore char(8),  pat_history_bedsore char(1),  pat_2degree_burn integer,  pat_open_skinill integer,  pat_skinill_feet integer,  pat_skinill_else integer,  pat_oper_wound integer,  pat_infect_feet integer,  pat_skin_nothing integer,  pat_reduce_press integer,  pat_alter_position integer,  pat_skin_nutriment integer,  pat_skin_dressing integer,  pat_dressing_feet integer,  pat_dressing_else integer,  pat_elseskin_dress integer,  pat_elseskin_feet integer,  pat_elseskin_else integer,  pat_wound_cure integer,  pat_skintr_nothing integer,  pat_inject_sum char(1),  pat_vein_inject integer,  pat_unrination integer,  pat_defecation integer,  pat_nutrition integer,  pat_oxypathy integer,  pat_nebulizer integer,  pat_inhale integer,  pat_tracheostomy integer,  pat_transfusion integer,  pat_cpr integer,  pat_cvn integer,  pat_spcure_nothing integer,  pat_spcure_date integer,  pat_file_name char(255) ) ";


                #endregion

				// 追加項目宣言（外来共通②）
                #region
                string strItemPatScoreCal =
                   "(  pat_md_institution char(8),  pat_patient_name char(12),  pat_patient_resident char(13),  pat_file_name char(255),  pat_first_date integer,  pat_score_div integer,  pat_real_diabetes integer,  pat_real_dem integer,  pat_real_insert integer,  pat_eat integer,  pat_body_position integer,  pat_move_sit integer,  pat_use_toilet integer,  pat_adl integer,  pat_coma integer,  pat_internal_hemorrhage integer,  pat_cvn integer,  pat_cpr integer,  pat_cerebralpalsy integer,  pat_spine_damaged integer,  pat_hemiparalysis integer,  pat_parkinson integer,  pat_myasthenia integer,  pat_aids integer,  pat_disseminated integer,  pat_diplegia integer,  pat_second_skin integer,  pat_third_skin integer,  pat_heat integer,  pat_2degree_burn integer,  pat_serious_ache integer,  pat_intublve integer,  pat_inhale integer,  pat_tracheostomy integer,  pat_diabete_dress integer,  pat_transfusion integer,  pat_oxypathy integer,  pat_10under_adl integer,  pat_cerebral2 integer,  pat_spine_damaged2 integer,  pat_hemiparalysis2 integer,  pat_parkinson2 integer,  pat_myasthenia2 integer,  pat_aids2 integer,  pat_second_skin2 integer,  pat_diabetes_inject integer,  pat_sm_ache integer,  pat_vein_inject integer,  pat_nebulizer integer,  pat_open_skin integer,  pat_ru_manage integer,  pat_excertion integer,  pat_problem_behavior integer,  pat_implement integer,  pat_md_silgh integer,  pat_md_score char(1) ) ";
                #endregion

				// 追加項目宣言（外来共通③）
                #region
                string strItemSt =
                  "(  st_institution char(8),  st_year_month char(6),  st_aver_patient char(7),  st_aver_doctor char(6),  st_aver_nurse char(6),  st_aver_nursing char(6),  st_aver_pt char(6),  st_pharmacist_workday char(6),  st_rt_workday char(6),  st_mt_workday char(6),  st_sw_workday char(6),  st_mrt_workday char(6) ) ";
                #endregion

                // もし存在しないカラム項目があれば、
                // システムを更新したことなるため、項目を追加する
                try
                {
                    // Only the fact that this succeeds matters. Any exception, not just one for a
                    // missing table, is caught and leads to the CREATE below.
                    da2.Fill(dTable2);
                }
                catch
                {
                    // Gives the hospital a score calculation table in the new layout, so that the
                    // copy into pat_score_cal_tmp and the DROP further down find a table. Because
                    // it starts empty, it contributes no rows to the copy.
                    oleCmd = new OleDbCommand("CREATE TABLE [pat_score_cal_" + hospitalCode + "] " + strItemPatScoreCal, oleCnn);
                    // Opening just for one statement and closing right after is the pattern every
                    // step below follows, so each step sees the connection closed when it starts.
                    oleCnn.Open();
                    oleCmd.ExecuteNonQuery();
                    oleCnn.Close();
                }
 
                // Creates pat_score_card_tmp with the new layout. The same column string is used
                // again for the recreated hospital table, which the later SELECT * copy depends
                // on.
                oleCmd = new OleDbCommand(strAdoCommandText + strItemPat_Score_Card_out5, oleCnn);
                oleCnn.Open();
                oleCmd.ExecuteNonQuery();
                oleCnn.Close();

                // Creates pat_score_cal_tmp from the same column list that the catch above and the
                // recreation below use.
                oleCmd = new OleDbCommand(strAdoCommandText2 + strItemPatScoreCal, oleCnn);
                oleCnn.Open();
                oleCmd.ExecuteNonQuery();
                oleCnn.Close();

                // Creates st_tmp with the st column list. That list is reused when st_ is
                // recreated.
                oleCmd = new OleDbCommand(strAdoCommandText3 + strItemSt, oleCnn);
                oleCnn.Open();
                oleCmd.ExecuteNonQuery();
                oleCnn.Close();

                // Copies every score card row into the tmp table, naming each column on both sides
                // so that the order in the old table does not matter. The three pat_real_* columns
                // get the constant 0, so the old table does not need them. Every other listed
                // column has to exist in the old table, otherwise this INSERT throws.
                string strAdoCommandText1 = "INSERT INTO [pat_score_card_tmp] ( " +
                    " pat_md_institution," +
                    " pat_patient_name," +
                    " pat_patient_resident," +
                    " pat_real_diabetes," +
                    " pat_real_dem," +
                    " pat_real_insert," +
                    " pat_behos_date," +
                    " pat_first_date," +
                    " pat_score_div," +
                    " pat_write_date," +
                    " pat_before_live," +
                    " pat_edu_stan," +
                    " pat_blood_press1," +
                    " pat_blood_press2," +
                    " pat_coma," +
                    " pat_delirium," +
                    " pat_short_memory," +
                    " pat_under_tech," +
                    " pat_under_ability," +
                    " pat_mind_exp," +
                    " pat_delusion," +
                    " pat_hallucination," +
                    " pat_nervous," +
                    " pat_gloom," +
                    " pat_anxiety," +
                    " pat_mood," +
                    " pat_apathy," +
                    " pat_disinhibition," +
                    " pat_neurotic," +
                    " pat_abnormal_act," +
                    " pat_sleep," +
                    " pat_appetite," +
                    " pat_resist_care," +
                    " pat_hovering," +
                    " pat_implement_sure," +
                    " pat_implement_score," +
                    " pat_implement_date," +
                    " pat_dress_ability," +
                    " pat_wash_up," +
                    " pat_brush_teeth," +
                    " pat_bath," +
                    " pat_eat," +
                    " pat_body_position," +
                    " pat_stand_sit," +
                    " pat_move_sit," +
                    " pat_move_out," +
                    " pat_use_toilet," +
                    " pat_bed_state," +
                    " pat_progress_poss," +
                    " pat_perform_poss," +
                    " pat_alter," +
                    " pat_stool_ctrl," +
                    " pat_urine_ctrl," +
                    " pat_urine_schedule," +
                    " pat_bladder_train," +
                    " pat_inter_urethral," +
                    " pat_out_catheter," +
                    " pat_diaper," +
                    " pat_artific_ru," +
                    " pat_insert_urethral," +
                    " pat_excrete_nothing," +
                    " pat_diabetes," +
                    " pat_diabetes_sure," +
                    " pat_empty_blsugar," +
                    " pat_aftfood_blsugar," +
                    " pat_hba_sure," +
                    " pat_hba_score," +
                    " pat_hba_date," +
                    " pat_high_blood," +
                    " pat_infect_urinary," +
                    " pat_disorder_blvessel," +
                    " pat_paraparesis," +
                    " pat_diplegia," +
                    " pat_hemiparalysis," +
                    " pat_cerebralpalsy," +
                    " pat_brain_bldisorder," +
                    " pat_parkinson," +
                    " pat_spine_damaged," +
                    " pat_myasthenia," +
                    " pat_proto_muscle," +
                    " pat_disseminated," +
                    " pat_huntington," +
                    " pat_hereditary," +
                    " pat_myatrophy," +
                    " pat_symptosis," +
                    " pat_ophthalmoplegia," +
                    " pat_atypical_virus," +
                    " pat_ri_syndrome," +
                    " pat_aids," +
                    " pat_disease_nothing," +
                    " pat_kwashiorkor," +
                    " pat_wasting_disease," +
                    " pat_wasting_kwash," +
                    " pat_serious_maluntrition," +
                    " pat_slight_maluntrition," +
                    " pat_mal_nodevelop," +
                    " pat_protin_maluntrition," +
                    " pat_nutrition_nothing," +
                    " pat_heat," +
                    " pat_dehydration," +
                    " pat_vomit," +
                    " pat_internal_hemorrhage," +
                    " pat_state_nothing," +
                    " pat_slight_ache," +
                    " pat_middle_ache," +
                    " pat_serious_ache," +
                    " pat_in30_fall," +
                    " pat_over31_fall," +
                    " pat_end_illness," +
                    " pat_swallow," +
                    " pat_weight_sure," +
                    " pat_weight," +
                    " pat_weight_date," +
                    " pat_weight_reduce," +
                    " pat_intravenous_feeding," +
                    " pat_intubation_feeding," +
                    " pat_calory," +
                    " pat_body_fluid," +
                    " pat_first_bedsore," +
                    " pat_second_bedsore," +
                    " pat_third_bedsore," +
                    " pat_fourth_bedsore," +
                    " pat_first_ulcer," +
                    " pat_second_ulcer," +
                    " pat_third_ulcer," +
                    " pat_fourth_ulcer," +
                    " pat_neo_bedsore," +
                    " pat_date_bedsore," +
                    " pat_history_bedsore," +
                    " pat_2degree_burn," +
                    " pat_open_skinill," +
                    " pat_skinill_feet," +
                    " pat_skinill_else," +
                    " pat_oper_wound," +
                    " pat_infect_feet," +
                    " pat_skin_nothing," +
                    " pat_reduce_press," +
                    " pat_alter_position," +
                    " pat_skin_nutriment," +
                    " pat_skin_dressing," +
                    " pat_dressing_feet," +
                    " pat_dressing_else," +
                    " pat_elseskin_dress," +
                    " pat_elseskin_feet," +
                    " pat_elseskin_else," +
                    " pat_wound_cure," +
                    " pat_skintr_nothing," +
                    " pat_inject_sum," +
                    " pat_vein_inject," +
                    " pat_unrination," +
                    " pat_defecation," +
                    " pat_nutrition," +
                    " pat_oxypathy," +
                    " pat_nebulizer," +
                    " pat_inhale," +
                    " pat_tracheostomy," +
                    " pat_transfusion," +
                    " pat_cpr," +
                    " pat_cvn," +
                    " pat_spcure_nothing," +
                    " pat_spcure_date," +
                    " pat_file_name )" +
                    "SELECT " +
                    " pat_md_institution," +
                    " pat_patient_name," +
                    " pat_patient_resident," +
                     " 0," +
                     " 0," +
                     " 0," +
                    " pat_behos_date," +
                    " pat_first_date," +
                    " pat_score_div," +
                    " pat_write_date," +
                    " pat_before_live," +
                    " pat_edu_stan," +
                    " pat_blood_press1," +
                    " pat_blood_press2," +
                    " pat_coma," +
                    " pat_delirium," +
                    " pat_short_memory," +
                    " pat_under_tech," +
                    " pat_under_ability," +
                    " pat_mind_exp," +
                    " pat_delusion," +
                    " pat_hallucination," +
                    " pat_nervous," +
                    " pat_gloom," +
                    " pat_anxiety," +
                    " pat_mood," +
                    " pat_apathy," +
                    " pat_disinhibition," +
                    " pat_neurotic," +
                    " pat_abnormal_act," +
                    " pat_sleep," +
                    " pat_appetite," +
                    " pat_resist_care," +
                    " pat_hovering," +
                    " pat_implement_sure," +
                    " pat_implement_score," +
                    " pat_implement_date," +
                    " pat_dress_ability," +
                    " pat_wash_up," +
                    " pat_brush_teeth," +
                    " pat_bath," +
                    " pat_eat," +
                    " pat_body_position," +
                    " pat_stand_sit," +
                    " pat_move_sit," +
                    " pat_move_out," +
                    " pat_use_toilet," +
                    " pat_bed_state," +
                    " pat_progress_poss," +
                    " pat_perform_poss," +
                    " pat_alter," +
                    " pat_stool_ctrl," +
                    " pat_urine_ctrl," +
                    " pat_urine_schedule," +
                    " pat_bladder_train," +
                    " pat_inter_urethral," +
                    " pat_out_catheter," +
                    " pat_diaper," +
                    " pat_artific_ru," +
                    " pat_insert_urethral," +
                    " pat_excrete_nothing," +
                    " pat_diabetes," +
                    " pat_diabetes_sure," +
                    " pat_empty_blsugar," +
                    " pat_aftfood_blsugar," +
                    " pat_hba_sure," +
                    " pat_hba_score," +
                    " pat_hba_date," +
                    " pat_high_blood," +
                    " pat_infect_urinary," +
                    " pat_disorder_blvessel," +
                    " pat_paraparesis," +
                    " pat_diplegia," +
                    " pat_hemiparalysis," +
                    " pat_cerebralpalsy," +
                    " pat_brain_bldisorder," +
                    " pat_parkinson," +
                    " pat_spine_damaged," +
                    " pat_myasthenia," +
                    " pat_proto_muscle," +
                    " pat_disseminated," +
                    " pat_huntington," +
                    " pat_hereditary," +
                    " pat_myatrophy," +
                    " pat_symptosis," +
                    " pat_ophthalmoplegia," +
                    " pat_atypical_virus," +
                    " pat_ri_syndrome," +
                    " pat_aids," +
                    " pat_disease_nothing," +
                    " pat_kwashiorkor," +
                    " pat_wasting_disease," +
                    " pat_wasting_kwash," +
                    " pat_serious_maluntrition," +
                    " pat_slight_maluntrition," +
                    " pat_mal_nodevelop," +
                    " pat_protin_maluntrition," +
                    " pat_nutrition_nothing," +
                    " pat_heat," +
                    " pat_dehydration," +
                    " pat_vomit," +
                    " pat_internal_hemorrhage," +
                    " pat_state_nothing," +
                    " pat_slight_ache," +
                    " pat_middle_ache," +
                    " pat_serious_ache," +
                    " pat_in30_fall," +
                    " pat_over31_fall," +
                    " pat_end_illness," +
                    " pat_swallow," +
                    " pat_weight_sure," +
                    " pat_weight," +
                    " pat_weight_date," +
                    " pat_weight_reduce," +
                    " pat_intravenous_feeding," +
                    " pat_intubation_feeding," +
                    " pat_calory," +
                    " pat_body_fluid," +
                    " pat_first_bedsore," +
                    " pat_second_bedsore," +
                    " pat_third_bedsore," +
                    " pat_fourth_bedsore," +
                    " pat_first_ulcer," +
                    " pat_second_ulcer," +
                    " pat_third_ulcer," +
                    " pat_fourth_ulcer," +
                    " pat_neo_bedsore," +
                    " pat_date_bedsore," +
                    " pat_history_bedsore," +
                    " pat_2degree_burn," +
                    " pat_open_skinill," +
                    " pat_skinill_feet," +
                    " pat_skinill_else," +
                    " pat_oper_wound," +
                    " pat_infect_feet," +
                    " pat_skin_nothing," +
                    " pat_reduce_press," +
                    " pat_alter_position," +
                    " pat_skin_nutriment," +
                    " pat_skin_dressing," +
                    " pat_dressing_feet," +
                    " pat_dressing_else," +
                    " pat_elseskin_dress," +
                    " pat_elseskin_feet," +
                    " pat_elseskin_else," +
                    " pat_wound_cure," +
                    " pat_skintr_nothing," +
                    " pat_inject_sum," +
                    " pat_vein_inject," +
                    " pat_unrination," +
                    " pat_defecation," +
                    " pat_nutrition," +
                    " pat_oxypathy," +
                    " pat_nebulizer," +
                    " pat_inhale," +
                    " pat_tracheostomy," +
                    " pat_transfusion," +
                    " pat_cpr," +
                    " pat_cvn," +
                    " pat_spcure_nothing," +
                    " pat_spcure_date," +
                    " pat_file_name " +
                    " FROM [pat_score_card_" + hospitalCode + "] ";
                // Runs the score card copy. None of the hospital tables is changed before the DROP
                // statements further down, so an exception here leaves their data in place.
                oleCmd = new OleDbCommand(strAdoCommandText1, oleCnn);
                oleCnn.Open();
                oleCmd.ExecuteNonQuery();
                oleCnn.Close();

                // Unlike the score card copy, the pat_real_* values are read from the old cal
                // table here. That table must therefore already carry them, because only a missing
                // table is handled by the catch above.
                strAdoCommandText1 = "INSERT INTO [pat_score_cal_tmp] ( " +
                    " pat_md_institution," +
                    " pat_patient_name," +
                    " pat_patient_resident," +
                    " pat_real_diabetes," +
                    " pat_real_dem," +
                    " pat_real_insert," +
                    " pat_file_name," +
                    " pat_first_date," +
                    " pat_score_div," +
                    " pat_eat," +
                    " pat_body_position," +
                    " pat_move_sit," +
                    " pat_use_toilet," +
                    " pat_adl," +
                    " pat_coma," +
                    " pat_internal_hemorrhage," +
                    " pat_cvn," +
                    " pat_cpr," +
                    " pat_cerebralpalsy," +
                    " pat_spine_damaged," +
                    " pat_hemiparalysis," +
                    " pat_parkinson," +
                    " pat_myasthenia," +
                    " pat_aids," +
                    " pat_disseminated," +
                    " pat_diplegia," +
                    " pat_second_skin," +
                    " pat_third_skin," +
                    " pat_heat," +
                    " pat_2degree_burn," +
                    " pat_serious_ache," +
                    " pat_intublve," +
                    " pat_inhale," +
                    " pat_tracheostomy," +
                    " pat_diabete_dress," +
                    " pat_transfusion," +
                    " pat_oxypathy," +
                    " pat_10under_adl," +
                    " pat_cerebral2," +
                    " pat_spine_damaged2," +
                    " pat_hemiparalysis2," +
                    " pat_parkinson2," +
                    " pat_myasthenia2," +
                    " pat_aids2," +
                    " pat_second_skin2," +
                    " pat_diabetes_inject," +
                    " pat_sm_ache," +
                    " pat_vein_inject," +
                    " pat_nebulizer," +
                    " pat_open_skin," +
                    " pat_ru_manage," +
                    " pat_excertion," +
                    " pat_problem_behavior," +
                    " pat_implement," +
                    " pat_md_silgh," +
                    " pat_md_score )" +
                    "SELECT " +
                    " pat_md_institution," +
                    " pat_patient_name," +
                    " pat_patient_resident," +
                    " pat_real_diabetes," +
                    " pat_real_dem," +
                    " pat_real_insert," +
                    " pat_file_name," +
                    " pat_first_date," +
                    " pat_score_div," +
                    " pat_eat," +
                    " pat_body_position," +
                    " pat_move_sit," +
                    " pat_use_toilet," +
                    " pat_adl," +
                    " pat_coma," +
                    " pat_internal_hemorrhage," +
                    " pat_cvn," +
                    " pat_cpr," +
                    " pat_cerebralpalsy," +
                    " pat_spine_damaged," +
                    " pat_hemiparalysis," +
                    " pat_parkinson," +
                    " pat_myasthenia," +
                    " pat_aids," +
                    " pat_disseminated," +
                    " pat_diplegia," +
                    " pat_second_skin," +
                    " pat_third_skin," +
                    " pat_heat," +
                    " pat_2degree_burn," +
                    " pat_serious_ache," +
                    " pat_intublve," +
                    " pat_inhale," +
                    " pat_tracheostomy," +
                    " pat_diabete_dress," +
                    " pat_transfusion," +
                    " pat_oxypathy," +
                    " pat_10under_adl," +
                    " pat_cerebral2," +
                    " pat_spine_damaged2," +
                    " pat_hemiparalysis2," +
                    " pat_parkinson2," +
                    " pat_myasthenia2," +
                    " pat_aids2," +
                    " pat_second_skin2," +
                    " pat_diabetes_inject," +
                    " pat_sm_ache," +
                    " pat_vein_inject," +
                    " pat_nebulizer," +
                    " pat_open_skin," +
                    " pat_ru_manage," +
                    " pat_excertion," +
                    " pat_problem_behavior," +
                    " pat_implement," +
                    " pat_md_silgh," +
                    " pat_md_score " +
                    " FROM [pat_score_cal_" + hospitalCode + "] ";
                // Runs the score calculation copy. If the catch above created the table, no rows
                // are copied here.
                oleCmd = new OleDbCommand(strAdoCommandText1, oleCnn);
                oleCnn.Open();
                oleCmd.ExecuteNonQuery();
                oleCnn.Close();

                
                // ST
                strAdoCommandText1 = "INSERT INTO [st_tmp] ( " +
                    " st_institution," +
                    " st_year_month," +
                    " st_aver_patient," +
                    " st_aver_doctor," +
                    " st_aver_nurse," +
                    " st_aver_nursing," +
                    " st_aver_pt," +
                    " st_pharmacist_workday," +
                    " st_rt_workday," +
                    " st_mt_workday," +
                    " st_sw_workday," +
                    " st_mrt_workday ) " +
                    "SELECT " +
                    " st_institution," +
                    " st_year_month," +
                    " st_aver_patient," +
                    " st_aver_doctor," +
                    " st_aver_nurse," +
                    " st_aver_nursing," +
                    " st_aver_pt," +
                    " st_pharmacist_workday," +
                    " st_rt_workday," +
                    " st_mt_workday," +
                    " st_sw_workday," +
                    " st_mrt_workday " +
                    " FROM [st_" + hospitalCode + "] ";
                // Copies the st rows. Unlike the score calculation table, a missing st table is
                // not created beforehand, so in that case this INSERT throws and the finally below
                // closes the connection.
                oleCmd = new OleDbCommand(strAdoCommandText1, oleCnn);
                oleCnn.Open();
                oleCmd.ExecuteNonQuery();
                oleCnn.Close();

                // 削除
                string strAdoCommandTextDel = "DROP TABLE [pat_score_card_" + hospitalCode + "] ";
                // The drops run only after all three copies have succeeded, so at that point every
                // row also exists in a tmp table.
                oleCmd = new OleDbCommand(strAdoCommandTextDel, oleCnn);
                oleCnn.Open();
                oleCmd.ExecuteNonQuery();
                oleCnn.Close();
                strAdoCommandTextDel = "DROP TABLE [pat_score_cal_" + hospitalCode + "] ";
                oleCmd = new OleDbCommand(strAdoCommandTextDel, oleCnn);
                oleCnn.Open();
                oleCmd.ExecuteNonQuery();
                oleCnn.Close();
                strAdoCommandTextDel = "DROP TABLE [st_" + hospitalCode + "] ";
                oleCmd = new OleDbCommand(strAdoCommandTextDel, oleCnn);
                oleCnn.Open();
                oleCmd.ExecuteNonQuery();
                oleCnn.Close();

                // 作成
                oleCmd = new OleDbCommand(strAdoCommandText4 + strItemPat_Score_Card_out5, oleCnn);
                // Recreates the score card table under its old name with the new column list. The
                // score calculation and st tables follow the same way.
                oleCnn.Open();
                oleCmd.ExecuteNonQuery();
                oleCnn.Close();
                oleCmd = new OleDbCommand(strAdoCommandText5 + strItemPatScoreCal, oleCnn);
                oleCnn.Open();
                oleCmd.ExecuteNonQuery();
                oleCnn.Close();
                oleCmd = new OleDbCommand(strAdoCommandText6 + strItemSt, oleCnn);
                oleCnn.Open();
                oleCmd.ExecuteNonQuery();
                oleCnn.Close();

                // 移動
                strAdoCommandText1 = "INSERT INTO [pat_score_card_" + hospitalCode + "] " +
                                     "SELECT * FROM [pat_score_card_tmp] ";
                // SELECT * with no column list inserts by position. That works because each tmp
                // table and its target were created from the same column string, so a change to
                // one column list has to be the same for both tables.
                oleCmd = new OleDbCommand(strAdoCommandText1, oleCnn);
                oleCnn.Open();
                oleCmd.ExecuteNonQuery();
                oleCnn.Close();
                strAdoCommandText1 = "INSERT INTO [pat_score_cal_" + hospitalCode + "] " +
                                     "SELECT * FROM [pat_score_cal_tmp] ";
                oleCmd = new OleDbCommand(strAdoCommandText1, oleCnn);
                oleCnn.Open();
                oleCmd.ExecuteNonQuery();
                oleCnn.Close();
                strAdoCommandText1 = "INSERT INTO [st_" + hospitalCode + "] " +
                                     "SELECT * FROM [st_tmp] ";
                oleCmd = new OleDbCommand(strAdoCommandText1, oleCnn);
                oleCnn.Open();
                oleCmd.ExecuteNonQuery();
                oleCnn.Close();


                // 削除
                strAdoCommandTextDel = "DROP TABLE [pat_score_card_tmp] ";
                // The tmp tables are dropped only after all rows have been moved back. This also
                // frees the shared tmp names for the next rebuild.
                oleCmd = new OleDbCommand(strAdoCommandTextDel, oleCnn);
                oleCnn.Open();
                oleCmd.ExecuteNonQuery();
                oleCnn.Close();
                strAdoCommandTextDel = "DROP TABLE [pat_score_cal_tmp] ";
                oleCmd = new OleDbCommand(strAdoCommandTextDel, oleCnn);
                oleCnn.Open();
                oleCmd.ExecuteNonQuery();
                oleCnn.Close();
                strAdoCommandTextDel = "DROP TABLE [st_tmp] ";
                oleCmd = new OleDbCommand(strAdoCommandTextDel, oleCnn);
                oleCnn.Open();
                oleCmd.ExecuteNonQuery();
                oleCnn.Close();

                oleCmd.Dispose();
                }
                finally
                {
                    // Closing an already closed connection does nothing. If a statement threw
                    // while the connection was open, this closes it before the exception leaves
                    // the method.
                    oleCnn.Close();
                }
                oleCnn = null;

                // true means the three tables were rebuilt. The else branch returns false when the
                // score card table already has at least the current number of columns, without
                // touching the database.
                return true;
            }
            else return false;
        }

		/// <summary>
		///   テーブル名に埋め込む文字列のエスケープ
		/// </summary>
        private static string EscapeTableName(string name)
        {
            // A null name is handed back as null instead of throwing. The caller's concatenation
            // then turns it into nothing.
            if (name == null) return null;
            // Doubling each ']' keeps the code from ending the bracketed name early. For example,
            // A]B becomes A]]B.
            return name.Replace("]", "]]");
        }

		
		/// <summary>
		///   ファイル名のチェック
		/// </summary>
        public bool CheckSamFile(string _fileName,ref string _pat_fileName,ref string _hospitalcode,ref string _yearmonth,ref int _Version)
        {
            // Returns true only for a 19-character name with 'L' or 'l' at index 16 and a number
            // at 17-18. The ref arguments are written only in that case and keep their previous
            // values otherwise.
            bool isRet = false;
            string strFileName;
            // Receives the two-digit part. It is copied to _Version only when TryParse succeeds.
            int version;

            // ファイル名の存在
            strFileName = _fileName.Substring(_fileName.LastIndexOf("\\") + 1, _fileName.Length - _fileName.LastIndexOf("\\")-1);

            // strFileName is the part after the last backslash. If there is no backslash,
            // LastIndexOf gives -1 and the whole string is kept, so C:\x\name gives name while
            // name alone stays name. A null _fileName throws before this check. Characters 8 and
            // 15 are never examined, so any separator there passes.
            if (strFileName.Length == 19)
            {
                // ToUpper lets a lower-case l pass as well. Substring(17, 2) covers the last two
                // characters, so a suffix 03 gives version 3.
                if (strFileName.Substring(16, 1).ToUpper() == "L" && int.TryParse(strFileName.Substring(17, 2), out version))
                {
					// The first eight characters are taken as they are. They are not checked for
					// digits or any other format.
					_hospitalcode = strFileName.Substring(0, 8);
					// The six characters at positions 9 to 14 are passed on as text. They are not
					// parsed or range-checked.
					_yearmonth = strFileName.Substring(9, 6);
					// A version that is not a number returns false above. A leading sign or
					// surrounding white space is accepted, so "-1" gives -1 and " 7" gives 7.
					_Version = version;
					// Stores the bare name without its folder part, which is also the string all
					// the positions above were read from.
					_pat_fileName = strFileName;
                    isRet = true;
                }

            }
            // false leaves every ref argument unchanged, so a caller that checks only the ref
            // values after a failed call still sees its own earlier values.
            return isRet;
        }

    }
}
