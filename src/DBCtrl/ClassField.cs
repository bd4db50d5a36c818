/*
 * Describes three table layouts as pipe-delimited entries of label, column, type and width, builds
 * SQL column definitions from them, and grades patient assessment rows from 1 to 5.
 * MakeFieldString must run first, because the insert builder reads listInfoField_PatScoreCal to
 * decide which values to quote. Assessment rows are read at patscorecardIndex positions and grade
 * rows at patscorecalIndex positions. The insert builder turns one assessment row into a grade
 * row. The display and counting methods read grade rows into lists or into arrays the caller owns,
 * and ProprietyEstimate grades assessment rows again into per-month buckets.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

namespace DradaRel.DBCtrl
{
    /// <summary>
    /// The counting methods add into arrays and lists that the caller creates and passes by ref,
    /// and they never reset them. Totals therefore keep growing across rows until the caller clears
    /// them. The instance state the methods rely on is the layout arrays and what MakeFieldString
    /// builds from them.
    /// </summary>
    public class ClassField
    {
        /// <summary>
        /// Grade-row positions 11 to 49, one for each flag column from pscalidx_pat_coma to
        /// pscalidx_pat_md_silgh. ClassOfDet and AverageClassOfDet walk this array with j from 0 to
        /// 38, so flag j sits at position j + 11. For example, j 3 reads position 14, the
        /// pscalidx_pat_cerebralpalsy flag. The 39 entries here must match the 39-step loops in
        /// those methods.
        /// </summary>
        private int[] fieldClassofdet = new int[] { 
                                                   11,12,13,14,15,16,17,18,19,20,
                                                   21,22,23,24,25,26,27,28,29,30,31,
                                                   32,33,34,35,36,37,38,39,40,41,42,
                                                   43,44,45,46,47,48,49 };

        /// <summary>
        /// Each entry is 'label | column | type | width'. GetFieldStringForCreateTable splits it on
        /// '|', trims each piece, and reads piece 1 as the column name, piece 2 as the type (int,
        /// String or Double, in any case) and piece 3 as the width. Only String columns use the
        /// width, as Char(width). Entry order is column order, and patscorecardIndex numbers the
        /// entries from 0, so adding, removing or moving an entry means changing the enum the same
        /// way. A label must not contain '|', or the pieces shift.
        /// </summary>
        private string[] fieldListSAM = new string[] {
                                                     "요양기호                                      |  pat_md_institution                |  String   |  8  " ,
                                                     "환자명                                        |  pat_patient_name                  |  String   |  12 " , 
                                                     "주민등록번호                                  |  pat_patient_resident              |  String   |  13 " , 
                                                     "입원일                                        |  pat_behos_date                    |  String   |  8  " , 
                                                     "요양개시일                                    |  pat_first_date                    |  int      |  8  " , 
                                                     "평가구분                                      |  pat_score_div                     |  String   |  1  " , 
                                                     "작성일                                        |  pat_write_date                    |  String   |  8  " , 
                                                     "입원 직전 있던 곳                             |  pat_before_live                   |  String   |  1  " , 
                                                     "교육수준                                      |  pat_edu_stan                      |  String   |  1  " ,
                                                     "수축혈압                                      |  pat_blood_press1                  |  int      |  3  " , 
                                                     "이완혈압                                      |  pat_blood_press2                  |  int      |  3  " ,    
                                                     "생활습관-담배                                 |  pat_livinghabit_a                    |  String   |  1  " , 
                                                     "생활습관-술                                   |  pat_livinghabit_b                    |  String   |  1  " ,
                                                     "생활습관-운동                                 |  pat_livinghabit_c                    |  String   |  1  " ,
                                                     "생활습관-식사                                 |  pat_livinghabit_d                    |  String   |  1  " ,  
                                                    "장기요양등급및신청                            |  pat_grade_request          |  String   |  1  " , 
                                                     "장기요양등급                                  |  pat_grade                  |  String   |  1  " , 
                                                     "장기요양서비스-주.야간보호                    |  pat_grade_service_1             |  String   |  1  " , 
                                                     "장기요양서비스-방문요양                    |  pat_grade_service_2             |  String   |  1  " , 
                                                     "장기요양서비스-방문간호                    |  pat_grade_service_3             |  String   |  1  " , 
                                                     "장기요양서비스-방문목욕                    |  pat_grade_service_4             |  String   |  1  " , 
                                                     "장기요양서비스-단기보호                    |  pat_grade_service_5             |  String   |  1  " , 
                                                     "장기요양서비스-복지용구 구입 및 대여                    |  pat_grade_service_6             |  String   |  1  " , 
                                                     "장기요양서비스-시설입소                    |  pat_grade_service_7             |  String   |  1  " , 
                                                     "장기요양서비스-기타                    |  pat_grade_service_8             |  String   |  1  " , 
                                                     "장기요양서비스 이용의향                    |  pat_grade_intention             |  String   |  1  " , 
                                                     "사회환경조사-응답거부                    |  pat_environment_answer_a             |  String   |  1  " , 
                                                     "사회환경조사-식사준비,간병 등                     |  pat_environment_answer_b             |  String   |  1  " ,
                                                     "사회환경조사-전기.수도 등                    |  pat_environment_answer_c             |  String   |  1  " ,
                                                     "사회환경조사-거주지                    |  pat_environment_answer_d             |  String   |  1  " ,
                                                     "사회환경조사-병원비,주거비 등                    |  pat_environment_answer_e             |  String   |  1  " ,
                                                     "사회환경조사-교통수단                    |  pat_environment_answer_f             |  String   |  1  " ,
                                                     "사회환경조사-긴급도움                    |  pat_environment_answer_g             |  String   |  1  " ,  
                                                     "혼수상태                                      |  pat_coma                          |  String   |  1  " , 
                                                     "섬망                                          |  pat_delirium                      |  String   |  1  " , 
                                                     "단기기억력                                    |  pat_short_memory                  |  String   |  1  " ,
                                                     "인식기술                                      |  pat_under_tech                    |  String   |  1  " , 
                                                     "이해시키는 능력                               |  pat_under_ability                 |  String   |  1  " , 
                                                     "의사표현                                      |  pat_mind_exp                      |  String   |  1  " , 
                                                     "망상                                          |  pat_delusion                      |  String   |  1  " , 
                                                     "환각                                          |  pat_hallucination                 |  String   |  1  " , 
                                                     "초조/공격성                                   |  pat_nervous                       |  String   |  1  " , 
                                                     "우울/낙담                                     |  pat_gloom                         |  String   |  1  " , 
                                                     "불안                                          |  pat_anxiety                       |  String   |  1  " , 
                                                     "들뜬기분/다정감                               |  pat_mood                          |  String   |  1  " , 
                                                     "무감각/무관심                                 |  pat_apathy                        |  String   |  1  " , 
                                                     "탈억제                                        |  pat_disinhibition                 |  String   |  1  " , 
                                                     "과민/불안정                                   |  pat_neurotic                      |  String   |  1  " , 
                                                     "이상운동/반복적행동                           |  pat_abnormal_act                  |  String   |  1  " , 
                                                     "수면/야간행동                                 |  pat_sleep                         |  String   |  1  " , 
                                                     "식욕/식습관변화                               |  pat_appetite                      |  String   |  1  " , 
                                                     "케어저항                                      |  pat_resist_care                   |  String   |  1  " , 
                                                     "배회                                          |  pat_hovering                      |  String   |  1  " ,
                                                     "K실시여부                                     |  pat_implement_sure                |  String   |  1  " , 
                                                     "K점수                                         |  pat_implement_score               |  int      |  2  " , 
                                                     "K검사일                                       |  pat_implement_date                |  int   |  8  " , 
                                                     "CDR실시여부                                     |  pat_cdr_sure                |  String   |  1  " , 
                                                     "CDR점수                                         |  pat_cdr_score               |  int      |  2  " , 
                                                     "CDR검사일                                       |  pat_cdr_date                |  int      |  8  " ,
                                                     "GDS실시여부                                     |  pat_gds_sure                |  String   |  1  " , 
                                                     "GDS점수                                         |  pat_gds_score               |  int      |  1  " , 
                                                     "GDS검사일                                       |  pat_gds_date                |  int      |  8  " ,                                
                                                     "옷벗고입기                                    |  pat_dress_ability                 |  String   |  1  " , 
                                                     "세수하기                                      |  pat_wash_up                       |  String   |  1  " , 
                                                     "양치질하기                                    |  pat_brush_teeth                   |  String   |  1  " , 
                                                     "목욕하기                                      |  pat_bath                          |  String   |  1  " , 
                                                     "식사하기                                      |  pat_eat                           |  String   |  1  " , 
                                                     "체위변경하기                                  |  pat_body_position                 |  String   |  1  " , 
                                                     "일어나서앉기                                  |  pat_stand_sit                     |  String   |  1  " ,                                 
                                                     "옮겨앉기                                      |  pat_move_sit                      |  String   |  1  " , 
                                                     "방밖으로나오기                                |  pat_move_out                      |  String   |  1  " , 
                                                     "화장실사용하기                                |  pat_use_toilet                    |  String   |  1  " , 
                                                     "와상상태                                      |  pat_bed_state                     |  String   |  1  " , 
                                                     "대변조절                                      |  pat_stool_ctrl                    |  String   |  1  " , 
                                                     "소변조절                                      |  pat_urine_ctrl                    |  String   |  1  " , 
                                                     "배뇨계획                                      |  pat_urine_schedule                |  int      |  1  " , 
                                                     "방광훈련                                      |  pat_bladder_train                 |  int      |  1  " , 
                                                     "규칙적 도뇨                                    |  pat_inter_urethral                |  int      |  1  " ,
                                                     "외부 카테터                                        |  pat_out_catheter                  |  int      |  1  " , 
                                                     "기저귀                                        |  pat_diaper                        |  int      |  1  " , 
                                                     "인공루                                        |  pat_artific_ru                    |  int      |  1  " , 
                                                     "유치도뇨관삽입                                    |  pat_insert_urethral               |  int      |  1  " , 
                                                     "유치도뇨관삽입일자                                    |  pat_insert_urethral_date               |  String      |  8  " ,                                 
                                                     "해당사항없음                                  |  pat_excrete_nothing               |  int      |  1  " , 
                                                     "배뇨일지작성여부                                  |  pat_urine_dailylog               |  String      |  1  " ,
                                                     "당뇨                                          |  pat_diabetes                      |  int      |  1  " , 
                                                     "당뇨실시여부                                  |  pat_diabetes_sure                 |  String   |  1  " , 
                                                     "공복시혈당                                    |  pat_empty_blsugar                 |  int      |  3  " , 
                                                     "식후2시간혈당                                 |  pat_aftfood_blsugar               |  int      |  3  " , 
                                                     "HbA1c실시여부                                    |  pat_hba_sure                      |  String   |  1  " ,
                                                     "HbA1c점수                                         |  pat_hba_score                     |  Double   |  3  " , 
                                                     "HbA1c검사일                                      |  pat_hba_date                      |  String   |  8  " , 
                                                     "고혈압                                        |  pat_high_blood                    |  int      |  1  " , 
                                                     "요로감염                                      |  pat_infect_urinary                |  int      |  1  " , 
                                                     "말초혈관질환                                  |  pat_disorder_blvessel             |  int      |  1  " , 
                                                     "하자마비                                      |  pat_paraparesis                   |  int      |  1  " , 
                                                     "사지마비                                      |  pat_diplegia                      |  int      |  1  " , 
                                                     "편마비                                        |  pat_hemiparalysis                 |  int      |  1  " , 
                                                     "뇌성마비                                      |  pat_cerebralpalsy                 |  int      |  1  " , 
                                                     "뇌혈관질환                                    |  pat_brain_bldisorder              |  int      |  1  " , 
                                                     "파킨슨병                                      |  pat_parkinson                     |  int      |  1  " , 
                                                     "척수손상                                      |  pat_spine_damaged                 |  int      |  1  " ,
                                                     "근무력/근신경성장애                           |  pat_myasthenia                    |  int      |  1  " , 
                                                     "원발성장애                                    |  pat_proto_muscle                  |  int      |  1  " , 
                                                     "다발경화증                                    |  pat_disseminated                  |  int      |  1  " , 
                                                     "헌팅톤병                                      |  pat_huntington                    |  int      |  1  " ,
                                                     "유전성 운동실조                                |  pat_hereditary                    |  int      |  1  " , 
                                                     "척추성 근위축/중후군                         |  pat_myatrophy                     |  int      |  1  " ,
                                                     "전신위축                                      |  pat_symptosis                     |  int      |  1  " , 
                                                     "안근마비                                      |  pat_ophthalmoplegia               |  int      |  1  " , 
                                                     "비정형바이러스감염                            |  pat_atypical_virus                |  int      |  1  " , 
                                                     "괴사성뇌병증                                  |  pat_ri_syndrome                   |  int      |  1  " , 
                                                     "후천성면역결핍증                              |  pat_aids                          |  int      |  1  " ,
                                                     "치매                                          |  pat_dem                          |  int      |  1  " ,
                                                     "고지혈증                                      |  pat_hyper                          |  int      |  1  " ,
                                                     "심부전                                        |  pat_cardiac                          |  int      |  1  " ,   
                                                     "만성폐색성폐질환                              |  pat_lung                          |  int      |  1  " ,      
                                                     "천식                                          |  pat_asthma                          |  int      |  1  " ,
                                                     "해당사항없음                                  |  pat_disease_nothing               |  int      |  1  " , 
                                                     "콰시오르코르                                  |  pat_kwashiorkor                   |  int      |  1  " , 
                                                     "영양성소모증                                  |  pat_wasting_disease               |  int      |  1  " , 
                                                     "소모성콰시오르코르                            |  pat_wasting_kwash                 |  int      |  1  " , 
                                                     "중증단백칼로리영양실조                        |  pat_serious_maluntrition          |  int      |  1  " , 
                                                     "경도단백칼로리영양실조                        |  pat_slight_maluntrition           |  int      |  1  " , 
                                                     "영양실조로인한발육지체                        |  pat_mal_nodevelop                 |  int      |  1  " , 
                                                     "상세불명단백칼로리영양실조                    |  pat_protin_maluntrition           |  int      |  1  " , 
                                                     "해당사항없음                                  |  pat_nutrition_nothing             |  int      |  1  " ,
                                                     "열                                            |  pat_heat                          |  int      |  1  " , 
                                                     "체온                                          |  pat_temp                          |  Double      |  3  " ,
                                                     "발열 검사와처치                               |  pat_heat_examin                          |  String      |  1  " ,
                                                     "탈수                                          |  pat_dehydration                   |  int      |  1  " , 
                                                     "구토                                          |  pat_vomit                         |  int      |  1  " , 
                                                     "체내출혈                                      |  pat_internal_hemorrhage           |  int      |  1  " , 
                                                     "수술3개월이내 루관리                          |  pat_internal_operation_ru           |  int      |  1  " ,
                                                     "출혈.감염 등의 문제로 인한 루 관리            |  pat_bleeding_operation_ru           |  int      |  1  " , 
                                                     "해당사항없음                                  |  pat_state_nothing                 |  int      |  1  " , 
                                                     "통증 발생 빈도                                |  pat_ache_frequency                 |  int      |  1  " , 
                                                     "시각통증등급                                  |  pat_VAS_grade                 |  int      |  2  " , 
                                                     "숫자통증등급                                  |  pat_NRS_grade                 |  int      |  2  " , 
                                                     "얼굴통증등급                                  |  pat_FPS_grade                 |  int      |  1  " ,  
                                                     "암성통증치료여부                               |  pat_cancer_ache                          |  String      |  1  " ,
                                                     "30이내낙상                                    |  pat_in30_fall                     |  String   |  1  " , 
                                                     "31이상낙상                                    |  pat_over31_fall                   |  String   |  1  " , 
                                                     "말기질환                                      |  pat_end_illness                   |  String   |  1  " , 
                                                     "삼키기어려움                                        |  pat_swallow                       |  String   |  1  " ,
                                                     "체중측정여부                                      |  pat_weight_sure                   |  String   |  1  " ,
                                                     "체중                                          |  pat_weight                        |  Double   |  4  " , 
                                                     "체중 측정일                                        |  pat_weight_date                   |  String   |  8  " , 
                                                     "체중감소여부                                      |  pat_weight_reduce                 |  String   |  1  " , 
                                                     "키측정여부                                      |  pat_height_sure                   |  String   |  1  " ,
                                                     "키                                          |  pat_height                        |  Double   |  4  " , 
                                                     "키 측정일                                        |  pat_height_date                   |  String   |  8  " , 
                                                     "정맥내영양                                    |  pat_intravenous_feeding           |  String   |  1  " , 
                                                     "경관영양                                      |  pat_intubation_feeding            |  String   |  1  " , 
                                                     "칼로리                                        |  pat_calory                        |  String   |  1  " , 
                                                     "수분량                                        |  pat_body_fluid                    |  String   |  1  " ,                                 
                                                          
                                                     "1단계 욕창                                    |  pat_first_bedsore                 |  int      |  2  " , 
                                                     "2단계 욕창                                    |  pat_second_bedsore                |  int      |  2  " , 
                                                     "3단계 욕창                                    |  pat_third_bedsore                 |  int      |  2  " , 
                                                     "4단계 욕창                                    |  pat_fourth_bedsore                |  int      |  2  " , 
                                                     "1단계 울혈                                    |  pat_first_ulcer                   |  int      |  2  " , 
                                                     "2단계 울혈                                    |  pat_second_ulcer                  |  int      |  2  " , 
                                                     "3단계 울혈                                    |  pat_third_ulcer                   |  int      |  2  " , 
                                                     "4단계 울혈                                    |  pat_fourth_ulcer                  |  int      |  2  " , 
                                                     "새욕창발생유무                                |  pat_neo_bedsore                   |  String   |  1  " , 
                                                     "새욕창발생일                                  |  pat_date_bedsore                  |  String   |  8  " , 
                                                     "욕창과거력                                    |  pat_history_bedsore               |  String   |  1  " , 
                                                     
                                                     "2도이상화상                                   |  pat_2degree_burn                  |  int      |  1  " , 
                                                     "개방성 피부병변                               |  pat_open_skinill                  |  int      |  1  " , 
                                                     "수술창상                                      |  pat_oper_wound                    |  int      |  1  " , 
                                                     "발의감염                                      |  pat_infect_feet                   |  int      |  1  " , 
                                                     "해당사항없음                                  |  pat_skin_nothing                  |  int      |  1  " , 
                                                     "압력을줄여주는도구                            |  pat_reduce_press                  |  int      |  1  " , 
                                                     "체위변경                                      |  pat_alter_position                |  int      |  1  " , 
                                                     "피부문제영양공급                              |  pat_skin_nutriment                |  int      |  1  " , 
                                                     "피부궤양드레싱                                |  pat_skin_dressing                 |  int      |  1  " , 
                                                     "피부궤양드레싱발                              |  pat_dressing_feet                 |  int      |  1  " , 
                                                     "피부궤양드레싱발이외                          |  pat_dressing_else                 |  int      |  1  " , 
                                                     "궤양이외드레싱                                |  pat_elseskin_dress                |  int      |  1  " , 
                                                     "궤양이외드레싱발                              |  pat_elseskin_feet                 |  int      |  1  " , 
                                                     "궤양이외드레싱발이외                          |  pat_elseskin_else                 |  int      |  1  " , 
                                                     "수술창상치료                                  |  pat_wound_cure                    |  int      |  1  " , 
                                                     "해당사항없음                                  |  pat_skintr_nothing                |  int      |  1  " , 
                                                     
                                                     "인슐린주사제투여일수                                |  pat_insulin_sum                    |  int   |  1  " ,
                                                     "행동심리증상에 대한 약물 치료 여부                  |  pat_abnormal_drug                    |  String   |  1  " ,
                                                     "치매관련 약제 투여여부                                |  pat_dem_drug                    |  String   |  1  " ,
                                                     "복용한 의약품 수                                |  pat_drug_number                    |  int   |  1  " ,
                                                 
                                                     "정맥주사에 의한 투약                                  |  pat_vein_inject                   |  int      |  1  " , 
                                                     "배뇨관련루관리                                |  pat_unrination                    |  int      |  1  " , 
                                                     "배변관련루관리                                |  pat_defecation                    |  int      |  1  " , 
                                                     "영양관련루관리                                |  pat_nutrition                     |  int      |  1  " , 
                                                     "산소요법                                      |  pat_oxypathy                      |  int      |  1  " ,
                                                     "산소포화도                                      |  pat_spo2                      |  Double      |  4  " ,
                                                     "산소투여일수                                      |  pat_oxypathy_date                      |  int      |  2  " , 
                                                     "네블라이저                                    |  pat_nebulizer                     |  int      |  1  " , 
                                                     "흡입                                          |  pat_inhale                        |  int      |  1  " , 
                                                     "기관절개관관리                                |  pat_tracheostomy                  |  int      |  1  " , 
                                                     "수혈                                          |  pat_transfusion                   |  int      |  1  " , 
                                                     "인공호흡기                                    |  pat_cpr                           |  int      |  1  " , 
                                                     "인공호흡기개인용                                    |  pat_cpr_ind                           |  int      |  1  " , 
                                                     "인공호흡기병원용                                    |  pat_cpr_hos                           |  int      |  1  " , 
                                                     "중심정맥영양                                  |  pat_cvn                           |  int      |  1  " , 
                                                     "해당사항없음                                  |  pat_spcure_nothing                |  int      |  1  " , 
                                                     "전문재활실시일수                              |  pat_spcure_date                   |  int      |  1  " , 
                                                     
                                                     "작성자 의사                                   |  pat_doct_name                   |  String      |  12  " ,
                                                     "작성자 간호사                                 |  pat_nurs_name                   |  String      |  12  " ,
                                                     "실제당뇨상병                                  |  pat_real_diabetes                 |  int      |  1 " , 
                                                     "실제치매환자상병                              |  pat_real_dem                      |  int      |  1 " , 
                                                     "장기입원환자여부                              |  pat_real_longadm                      |  int      |  1 " , 
                                                     "퇴원환자                                  |  pat_real_discharge                 |  int      |  1 " , 
                                                     "30일이내요양기관재입원                    |  pat_real_readm                     |  int      |  1 " , 
                                                     "SAM File명                                    |  pat_file_name                     |  String   |  255"};

        #region enum SAM 필드 Index

        /// <summary>
        /// Positions within an assessment row, numbered from 0 in fieldListSAM order. The scoring
        /// methods cast these members to int to index the row array. A member that falls out of
        /// step with the layout reads the wrong column and raises no error.
        /// </summary>
        public enum patscorecardIndex
        {
            /// <summary>
            /// The explicit 0 anchors the numbering. Each later member is one more than the one
            /// before it, so a member's value equals its place in the list.
            /// </summary>
            psidx_pat_md_institution = 0,
            psidx_pat_patient_name,
            psidx_pat_patient_resident,
            psidx_pat_behos_date,
            psidx_pat_first_date,
            psidx_pat_score_div,
            psidx_pat_write_date,
            psidx_pat_before_live,
            psidx_pat_edu_stan,
            psidx_pat_blood_press1,
            psidx_pat_blood_press2,
            psidx_pat_livinghabit_a,
            psidx_pat_livinghabit_b,
            psidx_pat_livinghabit_c,
            psidx_pat_livinghabit_d,
            psidx_pat_grade_request,
            psidx_pat_grade,
            psidx_pat_grade_service_1,
            psidx_pat_grade_service_2,
            psidx_pat_grade_service_3,
            psidx_pat_grade_service_4,
            psidx_pat_grade_service_5,
            psidx_pat_grade_service_6,
            psidx_pat_grade_service_7,
            psidx_pat_grade_service_8,
            psidx_pat_grade_intention,
            psidx_pat_environment_answer_a,
            psidx_pat_environment_answer_b,
            psidx_pat_environment_answer_c,
            psidx_pat_environment_answer_d,
            psidx_pat_environment_answer_e,
            psidx_pat_environment_answer_f,
            psidx_pat_environment_answer_g,
            psidx_pat_coma,
            psidx_pat_delirium,
            psidx_pat_short_memory,
            psidx_pat_under_tech,
            psidx_pat_under_ability,
            psidx_pat_mind_exp,
            psidx_pat_delusion,
            psidx_pat_hallucination,
            psidx_pat_nervous,
            psidx_pat_gloom,
            psidx_pat_anxiety,
            psidx_pat_mood,
            psidx_pat_apathy,
            psidx_pat_disinhibition,
            psidx_pat_neurotic,
            psidx_pat_abnormal_act,
            psidx_pat_sleep,
            psidx_pat_appetite,
            psidx_pat_resist_care,
            psidx_pat_hovering,
            /// <summary>
            /// psidx_pat_implement_sure comes out as 53, and the members through psidx_pat_gds_date
            /// come out as 54 to 61. ProprietyEstimate reads those nine positions by literal number
            /// rather than through the enum. Inserting a member before this point therefore moves
            /// the enum away from those reads.
            /// </summary>
            psidx_pat_implement_sure,
            psidx_pat_implement_score,
            psidx_pat_implement_date,
            psidx_pat_cdr_sure,
            psidx_pat_cdr_score,
            psidx_pat_cdr_date,
            psidx_pat_gds_sure,
            psidx_pat_gds_score,
            psidx_pat_gds_date,
            psidx_pat_dress_ability,
            psidx_pat_wash_up,
            psidx_pat_brush_teeth,
            psidx_pat_bath,
            psidx_pat_eat,
            psidx_pat_body_position,
            psidx_pat_stand_sit,
            psidx_pat_move_sit,
            psidx_pat_move_out,
            psidx_pat_use_toilet,
            psidx_pat_bed_state,
            psidx_pat_stool_ctrl,
            psidx_pat_urine_ctrl,
            psidx_pat_urine_schedule,
            psidx_pat_bladder_train,
            psidx_pat_inter_urethral,
            psidx_pat_out_catheter,
            psidx_pat_diaper,
            psidx_pat_artific_ru,
            psidx_pat_insert_urethral,
            psidx_pat_insert_urethral_date,
            psidx_pat_excrete_nothing,
            psidx_pat_urine_dailylog,
            psidx_pat_diabetes,
            psidx_pat_diabetes_sure,
            psidx_pat_empty_blsugar,
            psidx_pat_aftfood_blsugar,
            psidx_pat_hba_sure,
            psidx_pat_hba_score,
            psidx_pat_hba_date,
            psidx_pat_high_blood,
            psidx_pat_infect_urinary,
            psidx_pat_disorder_blvessel,
            psidx_pat_paraparesis,
            psidx_pat_diplegia,
            psidx_pat_hemiparalysis,
            psidx_pat_cerebralpalsy,
            psidx_pat_brain_bldisorder,
            psidx_pat_parkinson,
            psidx_pat_spine_damaged,
            psidx_pat_myasthenia,
            psidx_pat_proto_muscle,
            psidx_pat_disseminated,
            psidx_pat_huntington,
            psidx_pat_hereditary,
            psidx_pat_myatrophy,
            psidx_pat_symptosis,
            psidx_pat_ophthalmoplegia,
            psidx_pat_atypical_virus,
            psidx_pat_ri_syndrome,
            psidx_pat_aids,
            psidx_pat_dem,
            psidx_pat_hyper,
            psidx_pat_cardiac,
            psidx_pat_lung,
            psidx_pat_asthma,
            psidx_pat_disease_nothing,
            psidx_pat_kwashiorkor,
            psidx_pat_wasting_disease,
            psidx_pat_wasting_kwash,
            psidx_pat_serious_maluntrition,
            psidx_pat_slight_maluntrition,
            psidx_pat_mal_nodevelop,
            psidx_pat_protin_maluntrition,
            psidx_pat_nutrition_nothing,
            psidx_pat_heat,
            psidx_pat_temp,
            psidx_pat_heat_examin,
            psidx_pat_dehydration,
            psidx_pat_vomit,
            psidx_pat_internal_hemorrhage,
            psidx_pat_internal_operation_ru,
            psidx_pat_bleeding_operation_ru,
            psidx_pat_state_nothing,
            psidx_pat_ache_frequency,
            psidx_pat_VAS_grade,
            psidx_pat_NRS_grade,
            psidx_pat_FPS_grade,
            psidx_pat_cancer_ache,
            psidx_pat_in30_fall,
            psidx_pat_over31_fall,
            psidx_pat_end_illness,
            psidx_pat_swallow,
            psidx_pat_weight_sure,
            psidx_pat_weight,
            psidx_pat_weight_date,
            psidx_pat_weight_reduce,
            psidx_pat_height_sure,
            psidx_pat_height,
            psidx_pat_height_date,
            psidx_pat_intravenous_feeding,
            psidx_pat_intubation_feeding,
            psidx_pat_calory,
            psidx_pat_body_fluid,
            psidx_pat_first_bedsore,
            psidx_pat_second_bedsore,
            psidx_pat_third_bedsore,
            psidx_pat_fourth_bedsore,
            psidx_pat_first_ulcer,
            psidx_pat_second_ulcer,
            psidx_pat_third_ulcer,
            psidx_pat_fourth_ulcer,
            psidx_pat_neo_bedsore,
            psidx_pat_date_bedsore,
            psidx_pat_history_bedsore,
            psidx_pat_2degree_burn,
            psidx_pat_open_skinill,
            psidx_pat_oper_wound,
            psidx_pat_infect_feet,
            psidx_pat_skin_nothing,
            psidx_pat_reduce_press,
            psidx_pat_alter_position,
            psidx_pat_skin_nutriment,
            psidx_pat_skin_dressing,
            psidx_pat_dressing_feet,
            psidx_pat_dressing_else,
            psidx_pat_elseskin_dress,
            psidx_pat_elseskin_feet,
            psidx_pat_elseskin_else,
            psidx_pat_wound_cure,
            psidx_pat_skintr_nothing,
            psidx_pat_insulin_sum,
            psidx_pat_abnormal_drug,
            psidx_pat_dem_drug,
            psidx_pat_drug_number,
            psidx_pat_vein_inject,
            psidx_pat_unrination,
            psidx_pat_defecation,
            psidx_pat_nutrition,
            psidx_pat_oxypathy,
            psidx_pat_spo2,
            psidx_pat_oxypathy_date,
            psidx_pat_nebulizer,
            psidx_pat_inhale,
            psidx_pat_tracheostomy,
            psidx_pat_transfusion,
            psidx_pat_cpr,
            psidx_pat_cpr_ind,
            psidx_pat_cpr_hos,
            psidx_pat_cvn,
            psidx_pat_spcure_nothing,
            psidx_pat_spcure_date,
            psidx_pat_doct_name,
            psidx_pat_nurs_name,
            psidx_pat_real_diabetes,
            psidx_pat_real_dem,
            psidx_pat_real_longadm,
            psidx_pat_real_discharge,
            psidx_pat_real_readm,
            /// <summary>
            /// psidx_pat_file_name holds the stored file name. The methods below take the year from
            /// characters 9 to 12 and the month from characters 13 to 14, counting from 0, so the
            /// value must be at least 15 characters long.
            /// </summary>
            psidx_pat_file_name
        }

        #endregion

        /// <summary>
        /// MakeFieldString fills this with one trimmed four-piece array per fieldListSAM entry, in
        /// the same order: label, column, type, width. Each call clears it first, so calling
        /// MakeFieldString again rebuilds the list instead of appending to it.
        /// </summary>
        public List<string[]> listInfoField_SAM = new List<string[]>();

        // [요양기호][평가년월][해당기간 평균 환자수][해당기간 평균 의사수][해당기간 평균간호사수][해당기간 평균간호인력수][해당기간 평균 물리치료사수][약사 재직일수율][방사선사 재직일수율] [임상병리사 재직일수율][사회복지사 재직일수율][의무기록사 재직일수율]
        private string[] fieldListST = new string[] { 
                                                   "요양기호                                      |  st_institution                |  String   |  8  " ,
                                                   "평가년월                                      |  st_year_month                  |  String   |  6 " ,
                                                   "해당기간 평균 환자수                          |  st_aver_patient            |  String   |  7 " ,
                                                   "해당기간 평균 의사수                                        |  st_aver_doctor                    |  String   |  6  " ,
                                                   "해당기간 평균간호사수                                  |  st_aver_nurse                  |  String      |  6  " ,
                                                   "해당기간 평균간호인력수                                      |  st_aver_nursing                  |  String   |  6  " ,
                                                   "해당기간 평균 물리치료사수                                        |  st_aver_pt                    |  String   |  6  " ,
                                                   "약사 재직일수율                                       |  st_pharmacist_workday                   |  String   |  6  " ,
                                                   "방사선사 재직일수율                                      |  st_rt_workday                      |  String   |  6  " ,
                                                   "임상병리사 재직일수율                                      |  st_mt_workday                  |  String      |  6  " ,
                                                   "사회복지사 재직일수율                                      |  st_sw_workday                  |  String      |  6  " ,
                                                   "의무기록사 재직일수율                                      |  st_mrt_workday                          |  String   |  6  "
                                               };

        /// <summary>
        /// Parsed form of fieldListPatScoreCal, filled by MakeFieldString.
        /// GetEachPatScoreCal_FromSAMData_ForInsertQuery indexes it by output position to find each
        /// column's type. It must therefore hold at least the 56 entries that method produces
        /// before the method runs.
        /// </summary>
        public List<string[]> listInfoField_PatScoreCal = new List<string[]>();
        /// <summary>
        /// Parsed form of fieldListST, filled by MakeFieldString with the same four pieces per
        /// entry.
        /// </summary>
        public List<string[]> listInfoField_ST = new List<string[]>();

        /// <summary>
        /// Layout of a grade row. Entry order must match both patscorecalIndex and the order in
        /// which GetEachPatScoreCal_FromSAMData_ForInsertQuery adds values, because that method
        /// pairs its i-th value with the i-th entry here to decide quoting. Only the String entries
        /// are quoted in inserts: institution, name, resident number, file name, score division and
        /// grade. All other values go in as bare numbers.
        /// </summary>
        private string[] fieldListPatScoreCal = new string[]{"요양기호              |  pat_md_institution       |  String    |  8     " , 
                                                   "환자명                |  pat_patient_name         |  String    |  12    " , 
                                                   "주민등록번호          |  pat_patient_resident     |  String    |  13    " , 
                                                   "SAM File명            |  pat_file_name            |  String    |  255   " , 
                                                   "요양개시일            |  pat_first_date           |  int       |  8     " , 
                                                   "평가구분              |  pat_score_div            |  String    |  1     " , 
                                                   "식사하기              |  pat_eat                  |  int       |  1     " , 
                                                   "체위변경              |  pat_body_position        |  int       |  1     " , 
                                                   "옮겨앉기              |  pat_move_sit             |  int       |  1     " , 
                                                   "화장실사용            |  pat_use_toilet           |  int       |  1     " , 
                                                   "ADL                   |  pat_adl                  |  int       |  1     " , 
                                                   "혼수                  |  pat_coma                 |  int       |  1     " , 
                                                   "중심정맥영양          |  pat_cvn                  |  int       |  1     " , 
                                                   "인공호흡기            |  pat_cpr                  |  int       |  1     " , 
                                                   "뇌성마비              |  pat_cerebralpalsy        |  int       |  1     " , 
                                                   "척수손상              |  pat_spine_damaged        |  int       |  1     " , 
                                                   "사지마비              |  pat_diplegia             |  int       |  1     " , 
                                                   "편마비                |  pat_hemiparalysis        |  int       |  1     " , 
                                                   "파킨슨                |  pat_parkinson            |  int       |  1     " , 
                                                   "신경성희귀난치성질환            |  pat_rere_disease           |  int       |  1     " , 
                                                   "후천성면역결핍증      |  pat_aids                 |  int       |  1     " ,  
                                                   "다발성경화증            |  pat_disseminated         |  int       |  1     " , 
                                                   "3,4단계피부           |  pat_30ver_skin           |  int       |  1     " , 
                                                   "발열                  |  pat_heat                 |  int       |  1     " , 
                                                   "2도이상화상           |  pat_2degree_burn         |  int       |  1     " , 
                                                   "격렬한통증            |  pat_serious_ache         |  int       |  1     " , 
                                                   "경관말초              |  pat_intublve             |  int       |  1     " , 
                                                   "기관절개              |  pat_tracheostomy         |  int       |  1     " , 
                                                   "당뇨드레싱            |  pat_diabete_dress        |  int       |  1     " , 
                                                   "산소요법              |  pat_oxypathy             |  int       |  1     " , 
                                                   "최고도/ADL10이하      |  pat_10under_adl          |  int       |  1     " , 
                                                   "뇌성마비              |  pat_cerebral2            |  int       |  1     " , 
                                                   "척수손상              |  pat_spine_damaged2       |  int       |  1     " , 
                                                   "편마비                |  pat_hemiparalysis2       |  int       |  1     " , 
                                                   "파킨슨                |  pat_parkinson2           |  int       |  1     " , 
                                                   "신경성희귀난치성질환            |  pat_rere_disease2          |  int       |  1     " , 
                                                   "후천성면역결핍증      |  pat_aids2                |  int       |  1     " , 
                                                   "다발성경화증      |  pat_disseminated2                |  int       |  1     " , 
                                                   "2단계피부             |  pat_20ver_skin         |  int       |  1     " , 
                                                   "당뇨매일주사          |  pat_diabetes_inject      |  int       |  1     " , 
                                                   "중등도 통증         |  pat_sm_ache              |  int       |  1     " , 
                                                   "정맥주사              |  pat_vein_inject          |  int       |  1     " , 
                                                   "네블라이저            |  pat_nebulizer            |  int       |  1     " , 
                                                   "수술창상/개방창치료   |  pat_open_skin            |  int       |  1     " , 
                                                   "위루,요루,장루        |  pat_ru_manage            |  int       |  1     " , 
                                                   "배뇨훈련              |  pat_excertion            |  int       |  1     " , 
                                                   "중도문제행동군            |  pat_midproblem_behavior     |  int       |  1     " , 
                                                   "경도문제행동군            |  pat_lowproblem_behavior     |  int       |  1     " , 
                                                   "루관리            |  pat_lowru_manage     |  int       |  1     " , 
                                                   "ADL6이상/전문재활              |  pat_md_silgh             |  int       |  1     " , 
                                                   "실제당뇨상병                                  |  pat_real_diabetes                 |  int      |  1  " , 
                                                   "실제치매환자상병                              |  pat_real_dem                      |  int      |  1  " , 
                                                   "장기입원여부                              |  pat_real_longadm                      |  int      |  1  " , 
                                                   "퇴원환자                                  |  pat_real_discharge                 |  int      |  1 " , 
                                                   "30일이내요양기관재입원                    |  pat_real_readm                     |  int      |  1 " , 
                                                   "의료등급              |  pat_md_score             |  String    |  1     " };

        #region enum 의료등급 필드 Index

        /// <summary>
        /// Positions within a grade row, 0 to 55 in fieldListPatScoreCal order. The display and
        /// counting methods read grade rows through these members. PatClassDec and the two
        /// ClassOfDet methods are the exception: they reach the flag columns by number.
        /// </summary>
        public enum patscorecalIndex
        {
            pscalidx_pat_md_institution = 0,
            pscalidx_pat_patient_name,
            pscalidx_pat_patient_resident,
            pscalidx_pat_file_name,
            pscalidx_pat_first_date,
            pscalidx_pat_score_div,
            pscalidx_pat_eat,
            pscalidx_pat_body_position,
            pscalidx_pat_move_sit,
            pscalidx_pat_use_toilet,
            /// <summary>
            /// pscalidx_pat_adl holds the ADL sum, which is the total of the four mapped activity
            /// scores stored just before it.
            /// </summary>
            pscalidx_pat_adl,
            /// <summary>
            /// pscalidx_pat_coma (11) starts the run of 39 flag columns that ends at
            /// pscalidx_pat_md_silgh (49). Positions 11 to 13 are the grade-5 flags, 14 to 30 the
            /// grade-4 flags, 31 to 46 the grade-3 flags and 47 to 49 the grade-2 flags. This
            /// matches the order in which the insert builder writes them.
            /// </summary>
            pscalidx_pat_coma,
            pscalidx_pat_cvn,
            pscalidx_pat_cpr,
            pscalidx_pat_cerebralpalsy,
            pscalidx_pat_spine_damaged,
            pscalidx_pat_diplegia,
            pscalidx_pat_hemiparalysis,
            pscalidx_pat_parkinson,
            pscalidx_pat_rere_disease,
            pscalidx_pat_aids,
            pscalidx_pat_disseminated,
            pscalidx_pat_30ver_skin,
            pscalidx_pat_heat,
            pscalidx_pat_2degree_burn,
            pscalidx_pat_serious_ache,
            pscalidx_pat_intublve,
            pscalidx_pat_tracheostomy,
            pscalidx_pat_diabete_dress,
            pscalidx_pat_oxypathy,
            pscalidx_pat_10under_adl,
            pscalidx_pat_cerebral2,
            pscalidx_pat_spine_damaged2,
            pscalidx_pat_hemiparalysis2,
            pscalidx_pat_parkinson2,
            pscalidx_pat_rere_disease2,
            pscalidx_pat_aids2,
            pscalidx_pat_disseminated2,
            pscalidx_pat_20ver_skin,
            pscalidx_pat_diabetes_inject,
            pscalidx_pat_sm_ache,
            pscalidx_pat_vein_inject,
            pscalidx_pat_nebulizer,
            pscalidx_pat_open_skin,
            pscalidx_pat_ru_manage,
            pscalidx_pat_excertion,
            pscalidx_pat_midproblem_behavior,
            pscalidx_pat_lowproblem_behavior,
            pscalidx_pat_lowru_manage,
            pscalidx_pat_md_silgh,
            /// <summary>
            /// The insert builder writes the five pscalidx_pat_real_* columns as 0, whatever the
            /// assessment row holds in the columns of the same names.
            /// </summary>
            pscalidx_pat_real_diabetes,
            pscalidx_pat_real_dem,
            pscalidx_pat_real_longadm,
            pscalidx_pat_real_discharge,
            pscalidx_pat_real_readm,
            /// <summary>
            /// pscalidx_pat_md_score holds the grade as text, "1" to "5". The display and counting
            /// methods switch on this string.
            /// </summary>
            pscalidx_pat_md_score
        }

        /// <summary>
        /// Positions within a row of the ST layout, numbered from 0 in fieldListST order.
        /// </summary>
        public enum STIndex
        {
            st_institution = 0,
            st_year_month,
            st_aver_patient,
            st_aver_doctor,
            st_aver_nurse,
            st_aver_nursing,
            st_aver_pt,
            st_pharmacist_workday,
            st_rt_workday,
            st_mt_workday,
            st_sw_workday,
            st_mrt_workday
        }

        #endregion

        /// <summary>
        /// Column-definition strings built by MakeFieldString, one per layout, such as
        /// "[pat_md_institution] Char(8), [pat_patient_name] Char(12), ...". They stay null until
        /// MakeFieldString runs.
        /// </summary>
        public string fieldString_SAM;
        public string fieldString_PatScoreCal;
        public string fieldString_ST;

        /// <summary>
        /// Parses all three layouts and builds their column-definition strings in one pass. Each
        /// call clears and refills the three listInfoField lists, so it can be repeated. It must
        /// run before GetEachPatScoreCal_FromSAMData_ForInsertQuery, which depends on
        /// listInfoField_PatScoreCal.
        /// </summary>
        public void MakeFieldString()
        {
            // The three calls do not depend on each other. Each one clears and refills only its
            // own list and sets only its own string.
            fieldString_SAM = GetFieldStringForCreateTable(fieldListSAM, ref listInfoField_SAM);
            fieldString_PatScoreCal = GetFieldStringForCreateTable(fieldListPatScoreCal, ref listInfoField_PatScoreCal);
            fieldString_ST = GetFieldStringForCreateTable(fieldListST, ref listInfoField_ST);
        }

        public string year_month;

        /// <summary>
        /// Splits each 'label | column | type | width' entry into trimmed pieces and stores them in
        /// listValues. It then joins one SQL column definition per entry, with ", " between them.
        /// int becomes Integer, String becomes Char(width) and Double becomes Double. An entry
        /// whose type is none of these adds no definition. Every entry needs at least four pieces,
        /// or indexing pieces 2 and 3 throws.
        /// </summary>
        public string GetFieldStringForCreateTable(string[] strLines, ref List<string[]> listValues)
        {
            // Clearing first stops a second call from appending a second copy of the layout.
            listValues.Clear();

            string strRetValue = "";

            for (int i = 0; i < strLines.Count(); i++)
            {
                // Splitting on '|' gives label, column, type and width in pieces 0 to 3, still
                // padded with the spaces used to align the entries.
                string[] pieces = strLines[i].Split('|');
                listValues.Add(pieces);
                for (int j = 0; j < pieces.Count(); j++)
                {
                    // listValues.Last() is the pieces array just added, so trimming through it
                    // rewrites that same array in place. The padding is gone from every piece
                    // before the second loop reads it.
                    listValues.Last()[j] = listValues.Last()[j].Trim();
                }
            }

            for (int i = 0; i < listValues.Count; i++)
            {
                string strColumnName = "";
                string strSizeString = "";

                // Piece 1 is the column name, which is placed inside square brackets below. Piece
                // 3 is the width, which only Char columns use.
                strColumnName = listValues[i][1].ToString().Trim();
                strSizeString = listValues[i][3].ToString().Trim();

                // Types are compared after ToUpper, so "int", "Int" and "INT" all become Integer.
                // The int width from the layout is not used.
                if (listValues[i][2].ToString().ToUpper() == "INT")
                {
                    // A separator follows every definition except the one for the last layout
                    // entry, so the string ends with no trailing comma when that entry's type is
                    // recognised.
                    if (i < listValues.Count - 1)
                        strRetValue = strRetValue + "[" + strColumnName + "] Integer, ";
                    else
                        strRetValue = strRetValue + "[" + strColumnName + "] Integer";
                }
                else if (listValues[i][2].ToString().ToUpper() == "STRING")
                {
                    // Width 8 gives "[pat_md_institution] Char(8)". The width is copied as
                    // written, so "255" gives Char(255).
                    if (i < listValues.Count - 1)
                        strRetValue = strRetValue + "[" + strColumnName + "] Char(" + strSizeString + "), ";
                    else
                        strRetValue = strRetValue + "[" + strColumnName + "] Char(" + strSizeString + ")";
                }
                else if (listValues[i][2].ToString().ToUpper() == "DOUBLE")
                {
                    // Double columns such as pat_hba_score or pat_weight ignore their width and
                    // become plain Double.
                    if (i < listValues.Count - 1)
                        strRetValue = strRetValue + "[" + strColumnName + "] Double, ";
                    else
                        strRetValue = strRetValue + "[" + strColumnName + "] Double";
                }
            }

            // In fieldListST every entry is String, so that result reads "[st_institution]
            // Char(8), [st_year_month] Char(6), ..." and ends with "[st_mrt_workday] Char(6)".
            return strRetValue;
        }

        /// <summary>
        /// Scores one assessment row and returns the value list for a matching grade row. Blanks
        /// become "0", and the four activity answers are mapped and summed into an ADL score. Each
        /// flag is then set by its own rule, and the grade is the highest tier with any flag set.
        /// eachPatScoreCal receives the 56 values as text in fieldListPatScoreCal order. The
        /// returned string joins them with ", " and quotes the String columns. dbPatScore is
        /// changed in place.
        /// </summary>
        public string GetEachPatScoreCal_FromSAMData_ForInsertQuery(object[] dbPatScore, ref List<string> eachPatScoreCal)
        {
            string strRetValue;

            // Every blank or whitespace-only value is overwritten with "0" in the caller's array,
            // String columns included, so a blank patient name comes out of this method as '0'. A
            // database null is caught as well, since DBNull.ToString() is empty, but a plain null
            // element throws on ToString().
            for (int k = 0; k < dbPatScore.Count(); k++)
            {
                if (dbPatScore[k].ToString().Trim() == "")
                {
                    dbPatScore[k] = "0";
                }
            }

            // val reads a position as an int through Convert.ToInt32. After the blank pass, every
            // field it reads must hold an integer string: a value such as "36.5" or a letter
            // throws FormatException.
            Func<patscorecardIndex, int> val = idx => Convert.ToInt32(dbPatScore[(int)idx]);

            //====================
            //ADL (식사하기, 체위변경, 옮겨앉기, 화장실사용)
            //====================
            int intEat = val(patscorecardIndex.psidx_pat_eat);
            int intBodyPosition = val(patscorecardIndex.psidx_pat_body_position);
            int intMoveSit = val(patscorecardIndex.psidx_pat_move_sit);
            int intUseToilet = val(patscorecardIndex.psidx_pat_use_toilet);

            // Each activity answer maps to a score of answer + 1, except 8, which scores 5.
            // Answers 0, 2, 8 and 3 give 1, 3, 5 and 4.
            if (intEat == 8) intEat = 5; else intEat++;
            if (intBodyPosition == 8) intBodyPosition = 5; else intBodyPosition++;
            if (intMoveSit == 8) intMoveSit = 5; else intMoveSit++;
            if (intUseToilet == 8) intUseToilet = 5; else intUseToilet++;

            // Those four scores sum to 13. The sum sets the ADL bands below: 11 or more for the
            // grade-5 flags, 18 or more for the grade-4 nerve and muscle flags, and 11 to 17 for
            // their grade-3 twins. It also needs to be 10 or less for is10UnderAdl, 9 or more for
            // diabetic foot dressing and 6 or more for rehabilitation.
            int intMonthPatScore = intEat + intBodyPosition + intMoveSit + intUseToilet;

            //====================
            //의료최고도
            //====================
            int isComa = (val(patscorecardIndex.psidx_pat_coma) == 1 && intMonthPatScore >= 11) ? 1 : 0;
            // Each grade-5 flag, isComa included, needs its own answer to be 1 and the ADL sum to
            // be at least 11. When the sum is 10 or less, cvn and cpr rows are caught by
            // is10UnderAdl instead, but a coma answer alone sets nothing.
            int isCvn = (val(patscorecardIndex.psidx_pat_cvn) == 1 && intMonthPatScore >= 11) ? 1 : 0;
            int isCpr = (val(patscorecardIndex.psidx_pat_cpr) == 1 && intMonthPatScore >= 11) ? 1 : 0;

            //====================
            //의료고도
            //====================
            int isCerebralPalsy = (val(patscorecardIndex.psidx_pat_cerebralpalsy) == 1 && intMonthPatScore >= 18) ? 1 : 0;

            // Spinal damage counts only together with paraparesis, diplegia or hemiparalysis and
            // an ADL sum of 18 or more.
            int isSpineDamaged = (intMonthPatScore >= 18 &&
                val(patscorecardIndex.psidx_pat_spine_damaged) == 1 &&
                (val(patscorecardIndex.psidx_pat_paraparesis) == 1 ||
                 val(patscorecardIndex.psidx_pat_diplegia) == 1 ||
                 val(patscorecardIndex.psidx_pat_hemiparalysis) == 1)) ? 1 : 0;

            // With an ADL sum from 11 to 17, diplegia reaches grade 3 only together with spinal
            // damage, through isSpineDamaged2.
            int isDiplegia = (val(patscorecardIndex.psidx_pat_diplegia) == 1 && intMonthPatScore >= 18) ? 1 : 0;
            int isHemiparalysis = (val(patscorecardIndex.psidx_pat_hemiparalysis) == 1 && intMonthPatScore >= 18) ? 1 : 0;
            int isParkinson = (val(patscorecardIndex.psidx_pat_parkinson) == 1 && intMonthPatScore >= 18) ? 1 : 0;

            //신경성 희귀난치성 질환
            int isRareDisease = ((val(patscorecardIndex.psidx_pat_myasthenia) == 1 ||
                val(patscorecardIndex.psidx_pat_proto_muscle) == 1 ||
                val(patscorecardIndex.psidx_pat_huntington) == 1 ||
                val(patscorecardIndex.psidx_pat_hereditary) == 1 ||
                val(patscorecardIndex.psidx_pat_myatrophy) == 1 ||
                val(patscorecardIndex.psidx_pat_symptosis) == 1 ||
                val(patscorecardIndex.psidx_pat_ophthalmoplegia) == 1 ||
                val(patscorecardIndex.psidx_pat_atypical_virus) == 1 ||
                val(patscorecardIndex.psidx_pat_ri_syndrome) == 1) && intMonthPatScore >= 18) ? 1 : 0;

            // isRareDisease above, and isAids and isDisseminated here, follow the same pattern as
            // the other grade-4 nerve and muscle flags: an answer of 1 plus an ADL sum of 18 or
            // more. For isRareDisease, any one of the nine listed conditions is enough.
            int isAids = (val(patscorecardIndex.psidx_pat_aids) == 1 && intMonthPatScore >= 18) ? 1 : 0;
            int isDisseminated = (val(patscorecardIndex.psidx_pat_disseminated) == 1 && intMonthPatScore >= 18) ? 1 : 0;

            //3,4단계 욕창/궤양 + 피부처치 2개 이상
            int isSkin34 = (val(patscorecardIndex.psidx_pat_reduce_press) + val(patscorecardIndex.psidx_pat_alter_position) +
                val(patscorecardIndex.psidx_pat_skin_nutriment) + val(patscorecardIndex.psidx_pat_skin_dressing) >= 2 &&
                (val(patscorecardIndex.psidx_pat_third_bedsore) >= 1 ||
                 val(patscorecardIndex.psidx_pat_fourth_bedsore) >= 1 ||
                 val(patscorecardIndex.psidx_pat_third_ulcer) >= 1 ||
                 val(patscorecardIndex.psidx_pat_fourth_ulcer) >= 1)) ? 1 : 0;

            //발열
            int isHeat = (val(patscorecardIndex.psidx_pat_heat) == 1 &&
                val(patscorecardIndex.psidx_pat_heat_examin) == 1 &&
                (val(patscorecardIndex.psidx_pat_dehydration) == 1 ||
                 val(patscorecardIndex.psidx_pat_vomit) == 1 ||
                 val(patscorecardIndex.psidx_pat_weight_reduce) == 1)) ? 1 : 0;

            // isSkin34 above needs at least two of the four skin treatments and a count of 1 or
            // more at stage 3 or 4. reduce_press 1, alter_position 1 and third_bedsore 2 give 1.
            // isHeat needs the fever answer and its examination, plus one of dehydration, vomiting
            // or weight loss, all equal to 1. isBurn needs only its own answer and has no ADL
            // condition.
            int isBurn = val(patscorecardIndex.psidx_pat_2degree_burn) == 1 ? 1 : 0;

            //격렬한 통증
            int isSeriousAche = (val(patscorecardIndex.psidx_pat_ache_frequency) == 2 &&
                (val(patscorecardIndex.psidx_pat_VAS_grade) >= 7 ||
                 val(patscorecardIndex.psidx_pat_NRS_grade) >= 7 ||
                 val(patscorecardIndex.psidx_pat_FPS_grade) >= 4)) ? 1 : 0;

            //경관영양
            int isIntubation = (val(patscorecardIndex.psidx_pat_intubation_feeding) == 1 &&
                (val(patscorecardIndex.psidx_pat_calory) >= 3 ||
                 (val(patscorecardIndex.psidx_pat_calory) == 2 && val(patscorecardIndex.psidx_pat_body_fluid) >= 2))) ? 1 : 0;

            // isTracheostomy, like isBurn, ignores the ADL sum. isSeriousAche above needs ache
            // frequency 2 and one of VAS 7+, NRS 7+ or FPS 4+. isIntubation needs tube feeding 1
            // and either calory 3+ or calory exactly 2 with body_fluid 2+. Calory 2 with
            // body_fluid 1 therefore gives 0.
            int isTracheostomy = val(patscorecardIndex.psidx_pat_tracheostomy) == 1 ? 1 : 0;

            //당뇨발 드레싱
            int isDiabeteDress = (val(patscorecardIndex.psidx_pat_diabetes) == 1 &&
                val(patscorecardIndex.psidx_pat_infect_feet) == 1 &&
                val(patscorecardIndex.psidx_pat_elseskin_dress) == 1 &&
                val(patscorecardIndex.psidx_pat_elseskin_feet) == 1 &&
                intMonthPatScore >= 9) ? 1 : 0;

            // isOxypathy ignores the ADL sum. isDiabeteDress above needs diabetes, foot infection,
            // non-ulcer dressing and its foot variant all equal to 1, and an ADL sum of 9 or more.
            int isOxypathy = val(patscorecardIndex.psidx_pat_oxypathy) == 1 ? 1 : 0;

            //최고도 항목이면서 ADL 10 이하
            int is10UnderAdl = ((val(patscorecardIndex.psidx_pat_cpr) == 1 || val(patscorecardIndex.psidx_pat_cvn) == 1) &&
                intMonthPatScore <= 10) ? 1 : 0;

            //====================
            //의료중도
            //====================
            int isCerebralPalsy2 = (val(patscorecardIndex.psidx_pat_cerebralpalsy) == 1 && intMonthPatScore >= 11 && intMonthPatScore <= 17) ? 1 : 0;

            // The grade-3 nerve and muscle flags repeat the grade-4 rules but limit the ADL sum to
            // 11 through 17, so for any one sum only one flag of each pair can be 1. A sum of 17
            // sets the grade-3 flag, and 18 sets the grade-4 one.
            int isSpineDamaged2 = (intMonthPatScore >= 11 && intMonthPatScore <= 17 &&
                val(patscorecardIndex.psidx_pat_spine_damaged) == 1 &&
                (val(patscorecardIndex.psidx_pat_paraparesis) == 1 ||
                 val(patscorecardIndex.psidx_pat_diplegia) == 1 ||
                 val(patscorecardIndex.psidx_pat_hemiparalysis) == 1)) ? 1 : 0;

            int isHemiparalysis2 = (val(patscorecardIndex.psidx_pat_hemiparalysis) == 1 && intMonthPatScore >= 11 && intMonthPatScore <= 17) ? 1 : 0;
            int isParkinson2 = (val(patscorecardIndex.psidx_pat_parkinson) == 1 && intMonthPatScore >= 11 && intMonthPatScore <= 17) ? 1 : 0;

            int isRareDisease2 = ((val(patscorecardIndex.psidx_pat_myasthenia) == 1 ||
                val(patscorecardIndex.psidx_pat_proto_muscle) == 1 ||
                val(patscorecardIndex.psidx_pat_huntington) == 1 ||
                val(patscorecardIndex.psidx_pat_hereditary) == 1 ||
                val(patscorecardIndex.psidx_pat_myatrophy) == 1 ||
                val(patscorecardIndex.psidx_pat_symptosis) == 1 ||
                val(patscorecardIndex.psidx_pat_ophthalmoplegia) == 1 ||
                val(patscorecardIndex.psidx_pat_atypical_virus) == 1 ||
                val(patscorecardIndex.psidx_pat_ri_syndrome) == 1) && intMonthPatScore >= 11 && intMonthPatScore <= 17) ? 1 : 0;

            int isAids2 = (val(patscorecardIndex.psidx_pat_aids) == 1 && intMonthPatScore >= 11 && intMonthPatScore <= 17) ? 1 : 0;
            int isDisseminated2 = (val(patscorecardIndex.psidx_pat_disseminated) == 1 && intMonthPatScore >= 11 && intMonthPatScore <= 17) ? 1 : 0;

            //2단계 욕창/궤양 + 피부처치 2개 이상
            int isSkin2 = (val(patscorecardIndex.psidx_pat_reduce_press) + val(patscorecardIndex.psidx_pat_alter_position) +
                val(patscorecardIndex.psidx_pat_skin_nutriment) + val(patscorecardIndex.psidx_pat_skin_dressing) >= 2 &&
                (val(patscorecardIndex.psidx_pat_second_bedsore) >= 1 ||
                 val(patscorecardIndex.psidx_pat_second_ulcer) >= 1)) ? 1 : 0;

            //당뇨 매일 주사
            int isDiabetesInject = (val(patscorecardIndex.psidx_pat_diabetes) == 1 &&
                val(patscorecardIndex.psidx_pat_diabetes_sure) == 1 &&
                val(patscorecardIndex.psidx_pat_insulin_sum) == 2) ? 1 : 0;

            //중등도 통증
            int isSmAche = (val(patscorecardIndex.psidx_pat_ache_frequency) == 2 &&
                (val(patscorecardIndex.psidx_pat_VAS_grade) >= 4 ||
                 val(patscorecardIndex.psidx_pat_NRS_grade) >= 4 ||
                 val(patscorecardIndex.psidx_pat_FPS_grade) >= 3)) ? 1 : 0;

            // isSkin2 above uses the same two-treatment rule as isSkin34, but with stage-2 counts.
            // isDiabetesInject needs diabetes 1, diabetes_sure 1 and insulin_sum exactly 2.
            // isSmAche keeps ache frequency 2 but lowers the cut-offs to 4, 4 and 3, so every row
            // with isSeriousAche also has isSmAche. isVeinInject needs only its own answer.
            int isVeinInject = val(patscorecardIndex.psidx_pat_vein_inject) == 1 ? 1 : 0;
            // isNebulizer needs only its own answer. Below it, isOpenSkin is 1 for a surgical
            // wound with wound care, or for an open lesion with any non-zero non-ulcer dressing
            // value. isRuManage needs internal_operation_ru or bleeding_operation_ru together with
            // unrination, defecation or nutrition care.
            int isNebulizer = val(patscorecardIndex.psidx_pat_nebulizer) == 1 ? 1 : 0;

            //수술창상/개방창 치료
            int isOpenSkin = ((val(patscorecardIndex.psidx_pat_oper_wound) == 1 && val(patscorecardIndex.psidx_pat_wound_cure) == 1) ||
                (val(patscorecardIndex.psidx_pat_open_skinill) == 1 && val(patscorecardIndex.psidx_pat_elseskin_dress) != 0)) ? 1 : 0;

            //위루, 요루, 장루
            int isRuManage = ((val(patscorecardIndex.psidx_pat_internal_operation_ru) == 1 ||
                 val(patscorecardIndex.psidx_pat_bleeding_operation_ru) == 1) &&
                (val(patscorecardIndex.psidx_pat_unrination) == 1 ||
                 val(patscorecardIndex.psidx_pat_defecation) == 1 ||
                 val(patscorecardIndex.psidx_pat_nutrition) == 1)) ? 1 : 0;

            //배뇨훈련
            int isExcertion = ((val(patscorecardIndex.psidx_pat_urine_schedule) == 1 ||
                 val(patscorecardIndex.psidx_pat_bladder_train) == 1 ||
                 val(patscorecardIndex.psidx_pat_inter_urethral) == 1) &&
                val(patscorecardIndex.psidx_pat_urine_dailylog) == 1) ? 1 : 0;

            //중도 문제행동군
            int isMidProblem = (val(patscorecardIndex.psidx_pat_dem) == 1 &&
                val(patscorecardIndex.psidx_pat_abnormal_drug) == 1 &&
                (val(patscorecardIndex.psidx_pat_delusion) >= 2 ||
                 val(patscorecardIndex.psidx_pat_hallucination) >= 2 ||
                 val(patscorecardIndex.psidx_pat_nervous) >= 2 ||
                 val(patscorecardIndex.psidx_pat_disinhibition) >= 2 ||
                 val(patscorecardIndex.psidx_pat_resist_care) >= 2 ||
                 val(patscorecardIndex.psidx_pat_hovering) >= 2)) ? 1 : 0;

            //====================
            //의료경도
            //====================

            //경도 문제행동군
            int isLowProblem = (val(patscorecardIndex.psidx_pat_dem) == 1 &&
                val(patscorecardIndex.psidx_pat_dem_drug) == 1 &&
                (val(patscorecardIndex.psidx_pat_gloom) >= 2 ||
                 val(patscorecardIndex.psidx_pat_anxiety) >= 2 ||
                 val(patscorecardIndex.psidx_pat_abnormal_act) >= 2 ||
                 val(patscorecardIndex.psidx_pat_sleep) >= 2)) ? 1 : 0;

            //루관리
            int isLowRuManage = (val(patscorecardIndex.psidx_pat_unrination) == 1 ||
                val(patscorecardIndex.psidx_pat_defecation) == 1 ||
                val(patscorecardIndex.psidx_pat_nutrition) == 1) ? 1 : 0;

            //ADL 6 이상 + 전문재활
            int isSpecialRehab = (intMonthPatScore >= 6 && val(patscorecardIndex.psidx_pat_spcure_date) >= 2) ? 1 : 0;

            // isExcertion above needs a voiding schedule, bladder training or intermittent
            // catheter, plus the voiding log. isMidProblem needs dementia, behavioural drug
            // treatment and 2 or more in any of six behaviours. isLowProblem needs dementia, the
            // dementia drug and 2 or more in gloom, anxiety, abnormal_act or sleep. isLowRuManage
            // needs only one ru care answer. isSpecialRehab needs ADL 6+ and spcure_date 2+.
            string strMonthPatGrade;

            // Tiers are tried from 5 downward, and the first one with any flag set wins. Every
            // flag is still computed and stored, so a grade-5 row can also carry grade-3 flags.
            // For example, cpr 1 with ADL 12 gives grade "5". The same row with ADL 9 fails isCpr
            // but sets is10UnderAdl, which gives "4".
            if (isComa + isCvn + isCpr >= 1)
            {
                strMonthPatGrade = "5";
            }
            else if (
                isCerebralPalsy + isSpineDamaged + isDiplegia + isHemiparalysis + isParkinson +
                isRareDisease + isAids + isDisseminated + isSkin34 + isHeat + isBurn +
                isSeriousAche + isIntubation + isTracheostomy + isDiabeteDress + isOxypathy + is10UnderAdl >= 1)
            {
                strMonthPatGrade = "4";
            }
            else if (
                isCerebralPalsy2 + isSpineDamaged2 + isHemiparalysis2 + isParkinson2 +
                isRareDisease2 + isAids2 + isDisseminated2 + isSkin2 + isDiabetesInject +
                isSmAche + isVeinInject + isNebulizer + isOpenSkin + isRuManage + isExcertion + isMidProblem >= 1)
            {
                strMonthPatGrade = "3";
            }
            else if (isLowProblem + isLowRuManage + isSpecialRehab >= 1)
            {
                strMonthPatGrade = "2";
            }
            else
            {
                // When no flag in any tier is set, the grade is "1", so every row leaves this
                // method with a grade.
                strMonthPatGrade = "1";
            }

            // Values are added in fieldListPatScoreCal order, one per column, because the quoting
            // loop below pairs value i with layout entry i. The caller's list is cleared first, so
            // it holds only this row.
            eachPatScoreCal.Clear();
            eachPatScoreCal.Add(dbPatScore[(int)patscorecardIndex.psidx_pat_md_institution].ToString());
            eachPatScoreCal.Add(dbPatScore[(int)patscorecardIndex.psidx_pat_patient_name].ToString());
            eachPatScoreCal.Add(dbPatScore[(int)patscorecardIndex.psidx_pat_patient_resident].ToString());
            // The file name moves from the last assessment position to grade-row position 3.
            eachPatScoreCal.Add(dbPatScore[(int)patscorecardIndex.psidx_pat_file_name].ToString());
            eachPatScoreCal.Add(dbPatScore[(int)patscorecardIndex.psidx_pat_first_date].ToString());
            eachPatScoreCal.Add(dbPatScore[(int)patscorecardIndex.psidx_pat_score_div].ToString());
            // The mapped activity scores are stored here, not the raw answers, so a raw 8 is
            // stored as 5 and PatClassDec shows the mapped values.
            eachPatScoreCal.Add(intEat.ToString());
            eachPatScoreCal.Add(intBodyPosition.ToString());
            eachPatScoreCal.Add(intMoveSit.ToString());
            eachPatScoreCal.Add(intUseToilet.ToString());
            eachPatScoreCal.Add(intMonthPatScore.ToString());
            eachPatScoreCal.Add(isComa.ToString());
            eachPatScoreCal.Add(isCvn.ToString());
            eachPatScoreCal.Add(isCpr.ToString());
            eachPatScoreCal.Add(isCerebralPalsy.ToString());
            eachPatScoreCal.Add(isSpineDamaged.ToString());
            eachPatScoreCal.Add(isDiplegia.ToString());
            eachPatScoreCal.Add(isHemiparalysis.ToString());
            eachPatScoreCal.Add(isParkinson.ToString());
            eachPatScoreCal.Add(isRareDisease.ToString());
            eachPatScoreCal.Add(isAids.ToString());
            eachPatScoreCal.Add(isDisseminated.ToString());
            eachPatScoreCal.Add(isSkin34.ToString());
            eachPatScoreCal.Add(isHeat.ToString());
            eachPatScoreCal.Add(isBurn.ToString());
            eachPatScoreCal.Add(isSeriousAche.ToString());
            eachPatScoreCal.Add(isIntubation.ToString());
            eachPatScoreCal.Add(isTracheostomy.ToString());
            eachPatScoreCal.Add(isDiabeteDress.ToString());
            eachPatScoreCal.Add(isOxypathy.ToString());
            eachPatScoreCal.Add(is10UnderAdl.ToString());
            eachPatScoreCal.Add(isCerebralPalsy2.ToString());
            eachPatScoreCal.Add(isSpineDamaged2.ToString());
            eachPatScoreCal.Add(isHemiparalysis2.ToString());
            eachPatScoreCal.Add(isParkinson2.ToString());
            eachPatScoreCal.Add(isRareDisease2.ToString());
            eachPatScoreCal.Add(isAids2.ToString());
            eachPatScoreCal.Add(isDisseminated2.ToString());
            eachPatScoreCal.Add(isSkin2.ToString());
            eachPatScoreCal.Add(isDiabetesInject.ToString());
            eachPatScoreCal.Add(isSmAche.ToString());
            eachPatScoreCal.Add(isVeinInject.ToString());
            eachPatScoreCal.Add(isNebulizer.ToString());
            eachPatScoreCal.Add(isOpenSkin.ToString());
            eachPatScoreCal.Add(isRuManage.ToString());
            eachPatScoreCal.Add(isExcertion.ToString());
            eachPatScoreCal.Add(isMidProblem.ToString());
            eachPatScoreCal.Add(isLowProblem.ToString());
            eachPatScoreCal.Add(isLowRuManage.ToString());
            eachPatScoreCal.Add(isSpecialRehab.ToString());
            // The five pat_real_* columns are written as 0 here.
            eachPatScoreCal.Add("0");
            eachPatScoreCal.Add("0");
            eachPatScoreCal.Add("0");
            eachPatScoreCal.Add("0");
            eachPatScoreCal.Add("0");
            // The grade goes last, as text, into the String column pat_md_score.
            eachPatScoreCal.Add(strMonthPatGrade);

            strRetValue = "";

            for (int i = 0; i < eachPatScoreCal.Count; ++i)
            {
                string temp;

                // Quoting follows the column type in listInfoField_PatScoreCal, which
                // MakeFieldString must have filled. If the list is empty, this index throws.
                if (listInfoField_PatScoreCal[i][2].ToUpper() == "STRING")
                {
                    // Single quotes inside a value are doubled for SQL, so a name that contains '
                    // is written with '' inside the surrounding quotes.
                    temp = "'" + eachPatScoreCal[i].Replace("'", "''") + "'";
                }
                else
                {
                    // Integer columns go in bare, copied exactly as they stand in the list.
                    temp = eachPatScoreCal[i];
                }

                // A separator follows every value except the last, which matches the layout of the
                // column-definition strings.
                if (i < eachPatScoreCal.Count - 1)
                {
                    strRetValue = strRetValue + temp + ", ";
                }
                else
                {
                    strRetValue = strRetValue + temp;
                }
            }

            // The result is the value part of an insert. It starts with the quoted institution
            // code, carries bare flags such as 0 and 1 in the middle, and ends with the quoted
            // grade such as '4'.
            return strRetValue;
        }

        /// <summary>
        /// Builds one display entry from a grade row into eachPatScoreCal_Month, which is cleared
        /// first. The entry holds the entry count, patient name, resident number, year-month, grade
        /// name, ADL sum, ADL breakdown and colour, in that order. The method returns the same
        /// year-month string it stores.
        /// </summary>
        public string Monthpatscore(object[] dbMonthPatScore, ref List<string> eachPatScoreCal_Month)
        {
            string strRetValue = "";
            string strColor = "#f5fffa";
            string strPatientName, strPatientResidence = "";
            // The casts throw if the value is not a string, DBNull included.
            strPatientName = (string)dbMonthPatScore[(int)patscorecalIndex.pscalidx_pat_patient_name];
            strPatientResidence = (string)dbMonthPatScore[(int)patscorecalIndex.pscalidx_pat_patient_resident];
            // Characters 9 to 14 of the file name are the four-digit year followed by the
            // two-digit month. A file name shorter than 15 characters throws here.
            string strYearMonth = dbMonthPatScore[(int)patscorecalIndex.pscalidx_pat_file_name].ToString().Substring(9, 6);
            string strPatientClassDec;

            // Grades "5" to "1" each map to a grade name and a colour. Any other string, including
            // a blank grade, gets a single space and the default colour.
            switch ((string)dbMonthPatScore[(int)patscorecalIndex.pscalidx_pat_md_score])
            {
                case "5":
                    strPatientClassDec = "의료최고도";
                    strColor = "#50143d";
                    break;
                case "4":
                    strPatientClassDec = "의료고도";
                    strColor = "#A00F42";
                    break;
                case "3":
                    strPatientClassDec = "의료중도";
                    strColor = "#B82D12";
                    break;
                case "2":
                    strPatientClassDec = "의료경도";
                    strColor = "#FFB399";
                    break;
                case "1":
                    strPatientClassDec = "선택입원군";
                    strColor = "#C08FA0";
                    break;
                default:
                    strPatientClassDec = " ";
                    strColor = "#F5FFFA";
                    break;
            }
            // Convert.ToInt32 turns the stored ADL sum back into a number, and a blank value there
            // throws.
            int MonthPatScore = Convert.ToInt32(dbMonthPatScore[(int)patscorecalIndex.pscalidx_pat_adl]);
            string strAdlScores = "(" + dbMonthPatScore[(int)patscorecalIndex.pscalidx_pat_eat] + "," + dbMonthPatScore[(int)patscorecalIndex.pscalidx_pat_body_position] + "," + dbMonthPatScore[(int)patscorecalIndex.pscalidx_pat_move_sit] + "," + dbMonthPatScore[(int)patscorecalIndex.pscalidx_pat_use_toilet] + ")";

            // The first entry counts the entries after it: name, resident number, year-month,
            // grade name, ADL sum, breakdown and colour make 7. Adding an entry means raising this
            // count.
            String strEntryCount = "7";

            eachPatScoreCal_Month.Clear();
            eachPatScoreCal_Month.Add(strEntryCount);
            eachPatScoreCal_Month.Add(strPatientName);
            eachPatScoreCal_Month.Add(strPatientResidence);
            eachPatScoreCal_Month.Add(strYearMonth);
            eachPatScoreCal_Month.Add(strPatientClassDec);
            eachPatScoreCal_Month.Add(MonthPatScore.ToString());
            eachPatScoreCal_Month.Add(strAdlScores);
            eachPatScoreCal_Month.Add(strColor);

            // The return value is the same year-month string stored at entry 3.
            strRetValue = dbMonthPatScore[(int)patscorecalIndex.pscalidx_pat_file_name].ToString().Substring(9, 6);

            return strRetValue;
        }

        /// <summary>
        /// Builds a display entry for one grade row: entry count, name, grade name, colour and ADL
        /// text, then one label for each flag column set to 1, in column order. The first label has
        /// its own slot and the others follow it, so the length of the entry varies from row to
        /// row. The result goes into eachPatScoreCal_PatClassDec, which is cleared before filling.
        /// The return value is always empty.
        /// </summary>
        public string PatClassDec(object[] dbPatClassDec, ref List<string> eachPatScoreCal_PatClassDec)
        {
            string strRetValue = "";

            string strPatientName;
            string strPatientClassDec = "";
            string strColor;
            string strAdlText;
            string strFirstClassDecText = "";
            var strClassDecText = "";
            List<string> lstStrClassDecText = new List<string>();

            // The name is cast to string, as the grade is below, so a database null in either
            // column throws.
            strPatientName = (string)dbPatClassDec[(int)patscorecalIndex.pscalidx_pat_patient_name];

            switch ((string)dbPatClassDec[(int)patscorecalIndex.pscalidx_pat_md_score])
            {
                case "5":
                    strPatientClassDec = "의료최고도";
                    strColor = "#50143d";
                    break;
                case "4":
                    strPatientClassDec = "의료고도";
                    strColor = "#A00F42";
                    break;
                case "3":
                    strPatientClassDec = "의료중도";
                    strColor = "#B82D12";
                    break;
                case "2":
                    strPatientClassDec = "의료경도";
                    strColor = "#FFB399";
                    break;
                case "1":
                    strPatientClassDec = "선택입원군";
                    strColor = "#C08FA0";
                    break;
                default:
                    strPatientClassDec = " ";
                    strColor = "#F5FFFA";
                    break;
            }

            // TextCountA and TextCountB each rise once: A when the first label is taken and B when
            // the second one is. After that both are non-zero, and every later label takes the
            // last branch, which adds to the list exactly as the B branch does.
            int TextCountA = 0;
            int TextCountB = 0;

            // Positions 11 to 49 are the 39 flag columns, from pscalidx_pat_coma to
            // pscalidx_pat_md_silgh. Convert.ToString turns a database null into an empty string,
            // which counts as 0, as a whitespace-only value does. Only a value equal to 1 picks a
            // label, and a non-integer value throws.
            for (int i = 11; i <= 49; i++)
            {
                //비어있으면 0
                if (Convert.ToInt32((Convert.ToString(dbPatClassDec[i]).Trim().Equals("") ? "0" : Convert.ToString(dbPatClassDec[i]))) == 1)
                {
                    // Each case labels the flag at that grade-row position. The labels for cases
                    // 14, 15, 17 to 21 and 31 to 37 carry prefixes that tell apart the grade-4 and
                    // grade-3 forms of the same condition. If flag columns move in
                    // patscorecalIndex, these cases have to move with them.
                    switch (i)
                    {
                        case 11:
                            strClassDecText = "혼수";
                            break;
                        case 12:
                            strClassDecText = "중심정맥";
                            break;
                        case 13:
                            strClassDecText = "인공호흡";
                            break;
                        case 14:
                            strClassDecText = "(고도) 뇌성마비";
                            break;
                        case 15:
                            strClassDecText = "(고도) 척수손상";
                            break;
                        case 16:
                            strClassDecText = "사지마비";
                            break;
                        case 17:
                            strClassDecText = "(고도) 편마비";
                            break;
                        case 18:
                            strClassDecText = "(고도) 파킨슨";
                            break;
                        case 19:
                            strClassDecText = "(고도) 신경성질환";
                            break;
                        case 20:
                            strClassDecText = "(고도) 후천성 면역 결핍증";
                            break;
                        case 21:
                            strClassDecText = "(고도) 다발경화증";
                            break;
                        case 22:
                            strClassDecText = "3,4단계피부";
                            break;
                        case 23:
                            strClassDecText = "발열";
                            break;
                        case 24:
                            strClassDecText = "2도이상화상";
                            break;
                        case 25:
                            strClassDecText = "격렬한 통증";
                            break;
                        case 26:
                            strClassDecText = "경관영양";
                            break;
                        case 27:
                            strClassDecText = "기관절개";
                            break;
                        case 28:
                            strClassDecText = "당뇨드레싱";
                            break;
                        case 29:
                            strClassDecText = "산소요법";
                            break;
                        case 30:
                            // A newline character inside a label breaks the text into several
                            // lines wherever it is shown. Cases 46 and 47 do the same.
                            strClassDecText = "최고도\nADL10이하";
                            break;
                        case 31:
                            strClassDecText = "(중도) 뇌성마비";
                            break;
                        case 32:
                            strClassDecText = "(중도) 척수손상";
                            break;
                        case 33:
                            strClassDecText = "(중도) 편마비";
                            break;
                        case 34:
                            strClassDecText = "(중도) 파킨슨";
                            break;
                        case 35:
                            strClassDecText = "(중도) 신경성질환";
                            break;
                        case 36:
                            strClassDecText = "(중도) 후천성 면역 결핍증";
                            break;
                        case 37:
                            strClassDecText = "(중도) 다발성경화증";
                            break;
                        case 38:
                            strClassDecText = "2단계피부";
                            break;
                        case 39:
                            strClassDecText = "당뇨매일주사";
                            break;
                        case 40:
                            strClassDecText = "중등도 통증";
                            break;
                        case 41:
                            strClassDecText = "정맥주사";
                            break;
                        case 42:
                            strClassDecText = "네블라이저";
                            break;
                        case 43:
                            strClassDecText = "수술창/개방창치료";
                            break;
                        case 44:
                            strClassDecText = "위로/요루/장루";
                            break;
                        case 45:
                            strClassDecText = "배뇨훈련";
                            break;
                        case 46:
                            strClassDecText = "망상/환각\n초조/공격성\n탈억제/배회\n케어에대한저항";
                            break;
                        case 47:
                            strClassDecText = "우울/낙담\n불안\n이상운동증상/반복적행동\n수면/야간행동";
                            break;
                        case 48:
                            strClassDecText = "루관리";
                            break;
                        case 49:
                            strClassDecText = "전문재활";
                            break;
                        default:
                            strClassDecText = "선택입원군";
                            break;
                    }
                }

                //내용이 있으면
                if (strClassDecText != "")
                {
                    // strClassDecText is reset to "" after each use, so this block runs only in
                    // the iteration whose flag was 1, and a flag of 0 adds nothing. The first
                    // label found in column order becomes strFirstClassDecText, so it always
                    // belongs to the highest-tier flag the row carries.
                    if ((strClassDecText != "") && (TextCountA == 0))
                    {
                        strFirstClassDecText = strClassDecText;
                        TextCountA++;
                        strClassDecText = "";
                    }
                    else if ((strClassDecText != "") && (TextCountB == 0))
                    {
                        lstStrClassDecText.Add(strClassDecText);
                        TextCountB++;
                        strClassDecText = "";
                    }
                    else if (strClassDecText != "")
                    {
                        lstStrClassDecText.Add(strClassDecText);
                        strClassDecText = "";
                    }

                }
            }

            // The ADL text is the sum followed by the four stored activity scores, such as
            // "13(1,3,5,4)". When objects are joined into a string, a database null prints as
            // nothing.
            strAdlText = dbPatClassDec[(int)patscorecalIndex.pscalidx_pat_adl]
                + "(" + dbPatClassDec[(int)patscorecalIndex.pscalidx_pat_eat] + ","
                + dbPatClassDec[(int)patscorecalIndex.pscalidx_pat_body_position] + ","
                + dbPatClassDec[(int)patscorecalIndex.pscalidx_pat_move_sit] + ","
                + dbPatClassDec[(int)patscorecalIndex.pscalidx_pat_use_toilet] + ")";

            // The count covers the five fixed entries after it plus the extra labels. A row with
            // flags at 13 and 40 yields one first label and one extra label, so the count is "6".
            // A row with no flag still has the five fixed entries, the last of them an empty first
            // label, so its count is "5".
            var strEntryCount = (5 + lstStrClassDecText.Count).ToString();

            eachPatScoreCal_PatClassDec.Clear();
            eachPatScoreCal_PatClassDec.Add(strEntryCount);
            eachPatScoreCal_PatClassDec.Add(strPatientName);
            eachPatScoreCal_PatClassDec.Add(strPatientClassDec);
            eachPatScoreCal_PatClassDec.Add(strColor);
            eachPatScoreCal_PatClassDec.Add(strAdlText);
            eachPatScoreCal_PatClassDec.Add(strFirstClassDecText);

            for (int i = 0; i < lstStrClassDecText.Count; ++i)
                eachPatScoreCal_PatClassDec.Add(lstStrClassDecText[i]);

            return strRetValue;
        }

        /// <summary>
        /// Counts one grade row into the caller's tally. intMonthTotal[m] rises for the row's month
        /// index m, which runs from 0 for month 1 to 11 for month 12. arrPatMdScore[g, m] rises for
        /// the grade, with g from 0 for "5" to 4 for "1". A grade outside "1" to "5" counts toward
        /// the month total only. The arrays need at least 12 month columns and 5 grade rows. The
        /// return value is always empty.
        /// </summary>
        public string MonthPatCom(object[] dbMonthPatCom, ref int[,] arrPatMdScore, ref int[] intMonthTotal)
        {
            string strRetValue = "";
            // Characters 13–14 of the file name are the month. A month outside 1–12 counts
            // nothing; non-digits throw.
            int intMonth = Convert.ToInt32(dbMonthPatCom[(int)patscorecalIndex.pscalidx_pat_file_name].ToString().Substring(13, 2));
            // The scan stops at the matching month, so each row adds to exactly one month column.
            for (int i = 0; i <= (12) - 1; i++)
            {
                if (intMonth == i + 1)
                {
                    intMonthTotal[i]++;

                    // ToString() here turns a database null into an empty string. That falls to
                    // the default case, so the row still counts in intMonthTotal but adds nothing
                    // to arrPatMdScore.
                    switch (dbMonthPatCom[(int)patscorecalIndex.pscalidx_pat_md_score].ToString())
                    {
                        case "5":
                            arrPatMdScore[0, i]++;
                            break;
                        case "4":
                            arrPatMdScore[1, i]++;
                            break;
                        case "3":
                            arrPatMdScore[2, i]++;
                            break;
                        case "2":
                            arrPatMdScore[3, i]++;
                            break;
                        case "1":
                            arrPatMdScore[4, i]++;
                            break;
                        default:
                            break;
                    }
                    break;
                }
            }
            return strRetValue;
        }

        /// <summary>
        /// Does what MonthPatCom does. It also adds one to intPatTotal for each row with a valid
        /// month, and one to intclass[g] for the row's grade, using the same order from 0 for "5"
        /// to 4 for "1". If intPatTotal and intMonthTotal start at zero and only this method adds
        /// to them, intPatTotal equals the sum of intMonthTotal.
        /// </summary>
        public string MonthPatComChart(object[] dbMonthPatComchart, ref int intPatTotal, ref int[] intMonthTotal, ref int[,] arrPatMdScore, ref int[] intclass)
        {
            string strRetValue = "";
            int intMonth = Convert.ToInt32(dbMonthPatComchart[(int)patscorecalIndex.pscalidx_pat_file_name].ToString().Substring(13, 2));
            for (int i = 0; i <= (12) - 1; i++)
            {
                if (intMonth == (i + 1))
                {
                    intMonthTotal[i]++;
                    // intPatTotal rises only inside a matching month, so rows whose month is
                    // outside 1 to 12 do not count toward it.
                    intPatTotal++;

                    switch (dbMonthPatComchart[(int)patscorecalIndex.pscalidx_pat_md_score].ToString())
                    {
                        case "5":
                            arrPatMdScore[0, i]++;
                            intclass[0]++;
                            break;
                        case "4":
                            arrPatMdScore[1, i]++;
                            intclass[1]++;
                            break;
                        case "3":
                            arrPatMdScore[2, i]++;
                            intclass[2]++;
                            break;
                        case "2":
                            arrPatMdScore[3, i]++;
                            intclass[3]++;
                            break;
                        case "1":
                            arrPatMdScore[4, i]++;
                            intclass[4]++;
                            break;
                        default:
                            break;
                    }
                    break;
                }
            }
            return strRetValue;
        }

        /// <summary>
        /// Counts flag columns for one grade row in its month. _arrSubValue[j, m] rises for every
        /// flag column j, at position j + 11, whose value is 1. _arrPrimValue[j, m] rises only for
        /// the first such column in position order. A row with any flag therefore adds exactly one
        /// to _arrPrimValue, and a row with none adds nothing. Both arrays need at least 39 rows
        /// and 12 month columns. The return value is always empty.
        /// </summary>
        public string ClassOfDet(object[] dbClassOfDet, ref int[,] _arrPrimValue, ref int[,] _arrSubValue)
        {
            string strRetValue = "";
            int i;
            int j = 0;
            bool isFirstFlag = true;
            // Characters 13–14 of the file name give the month, as in MonthPatCom.
            string strMonth = dbClassOfDet[(int)patscorecalIndex.pscalidx_pat_file_name].ToString().Substring(13, 2);
            // Month 1 becomes index 0. A month of 0 or above 12 matches no i, so the row adds
            // nothing.
            int intMonthIndex = Convert.ToInt32(strMonth) - 1;

            for (i = 0; i <= 12 - 1; i++)
            {
                if (intMonthIndex == i)
                {
                    for (j = 0; j <= 39 - 1; j++)
                    {
                        //비어있으면 0
                        if (Convert.ToInt32((Convert.ToString(dbClassOfDet[fieldClassofdet[j]]).Trim().Equals("") ? "0" : Convert.ToString(dbClassOfDet[fieldClassofdet[j]]).Trim())) == 1)
                        {
                            // isFirstFlag is cleared on the first hit, so the flag column with the
                            // lowest position, which belongs to the highest tier, is the one
                            // counted as primary. For example, flags at positions 13 and 40 add to
                            // _arrPrimValue[2, m], and to _arrSubValue[2, m] and _arrSubValue[29,
                            // m].
                            if (isFirstFlag)
                            {
                                _arrPrimValue[j, i]++;
                                _arrSubValue[j, i]++;
                                isFirstFlag = false;
                            }
                            else
                            {
                                _arrSubValue[j, i]++;
                            }
                        }
                    }
                    break;
                }
            }
            return strRetValue;
        }

        /// <summary>
        /// Counts the flag columns set to 1 in one grade row, grouped by tier. Each hit adds one to
        /// _intTotal, _arrMonthTotal[m], _arrScoreTotal[g] and _arrScoreMonthTotal[g, m]. Unlike
        /// ClassOfDet, a row with several flags adds several times, so these totals count flags,
        /// not rows. Blank values count as 0, and other non-integers throw. The return value is
        /// always empty.
        /// </summary>
        public string AverageClassOfDet(object[] dbAverClassOfDet, ref int _intTotal, ref int[] _arrScoreTotal, ref int[,] _arrScoreMonthTotal, ref int[] _arrMonthTotal)
        {
            string strRetValue = "";
            int i;
            int j = 0;
            string strMonth = dbAverClassOfDet[(int)patscorecalIndex.pscalidx_pat_file_name].ToString().Substring(13, 2);
            int intMonthIndex = Convert.ToInt32(strMonth) - 1;
            // Only the row's own month matches. There is no break, so the remaining iterations
            // simply find no match.
            for (i = 0; i <= 12 - 1; i++)
            {
                if (intMonthIndex == i)
                {
                    for (j = 0; j <= 39 - 1; j++)
                    {
                        //비어있으면 0
                        if (Convert.ToInt32((Convert.ToString(dbAverClassOfDet[fieldClassofdet[j]]).Trim().Equals("") ? "0" : Convert.ToString(dbAverClassOfDet[fieldClassofdet[j]]).Trim())) == 1)
                        {
                            // _intTotal and _arrMonthTotal rise for every hit, whatever its group.
                            // If all totals start at zero, the four _arrScoreTotal entries
                            // therefore sum to _intTotal.
                            _intTotal++;
                            _arrMonthTotal[i]++;

                            // j 0–2 (columns 11–13) is group 0. j 3–19 (columns 14–30) is group 1.
                            // j 20–35 (columns 31–46) is group 2. j 36–38
                            // (columns 47–49) is group 3.
                            if (j <= 2)
                            {
                                // Group 0 holds the three flags that alone make grade 5, group 1
                                // the grade-4 flags, group 2 the grade-3 flags and group 3 the
                                // grade-2 flags. These match the tiers in
                                // GetEachPatScoreCal_FromSAMData_ForInsertQuery.
                                _arrScoreTotal[0]++;
                                _arrScoreMonthTotal[0, i]++;
                            }
                            else if (j <= 19)
                            {
                                _arrScoreTotal[1]++;
                                _arrScoreMonthTotal[1, i]++;
                            }
                            else if (j <= 35)
                            {
                                _arrScoreTotal[2]++;
                                _arrScoreMonthTotal[2, i]++;
                            }
                            else
                            {
                                _arrScoreTotal[3]++;
                                _arrScoreMonthTotal[3, i]++;
                            }
                        }
                    }
                }
            }
            return strRetValue;
        }

        /// <summary>
        /// Adds one grade row to a five-slot tally, from slot 0 for "5" to slot 4 for "1". Any
        /// other grade string adds nothing. The grade is cast to string, so a database null throws.
        /// The return value is always empty.
        /// </summary>
        public string PatScoreComPie(object[] dbMonthPatComPie, ref int[] _intScorePieData)
        {
            string strRetValue = "";

            switch ((string)dbMonthPatComPie[(int)patscorecalIndex.pscalidx_pat_md_score])
            {
                case "5":
                    _intScorePieData[0]++;
                    break;
                case "4":
                    _intScorePieData[1]++;
                    break;
                case "3":
                    _intScorePieData[2]++;
                    break;
                case "2":
                    _intScorePieData[3]++;
                    break;
                case "1":
                    _intScorePieData[4]++;
                    break;
            }
            return strRetValue;
        }

        // 적정성 평가
        public string ProprietyEstimate(object[] dbJukJung, ref List<string>[] _listPatResi, ref List<string>[] _listBehos, ref List<decimal>[] _listWeight, ref List<List<int>>[] _listTmp, ref List<int[]> _listArr, string curYear)
        {
            // Files one assessment row into a bucket and records it there. Bucket 0 takes every
            // row whose file year is the year before curYear, and all other rows go to the bucket
            // of their file month, 1 to 12. The method appends a new row to every bucketed list
            // and fills it from the assessment. It then grades the row again with the insert
            // builder's rules and adds to the counters in _listArr. Every caller array indexed by
            // bucket needs slots 0 to 12.
            string strRetValue = "";


            // val converts through Convert.ToInt32 without a blank pass first, so a blank field
            // read through it throws. Only weight_reduce, calory and body_fluid get defaults
            // below.
            Func<patscorecardIndex, int> val = idx => Convert.ToInt32(dbJukJung[(int)idx]);
            // toDate splits an eight-character yyyyMMdd string with GetCheckDate and parses the
            // rebuilt "yyyy-MM-dd" text. A shorter string leaves pieces null, the rebuilt text is
            // incomplete, and Convert.ToDateTime throws.
            Func<string, DateTime> toDate = strDate =>
            {
                string[] arrDate = GetCheckDate(strDate);
                return Convert.ToDateTime(arrDate[0] + "-" + arrDate[1] + "-" + arrDate[2]);
            };

            //평가월 (SAM 파일명의 년도가 전년도이면 0)
            int arrPatProp0 = Convert.ToInt32(dbJukJung[(int)patscorecardIndex.psidx_pat_file_name].ToString().Substring(13, 2));
            // notLastYear is true unless the file year is curYear − 1. Only that one year moves to
            // bucket 0, so a file from any other year, older or newer, keeps its month bucket.
            bool notLastYear = true;

            // Characters 9 to 12 of the file name are the year. With curYear "Y", a file year of Y
            // − 1 sends the row to bucket 0, and a file year of Y with month "03" sends it to
            // bucket 3. curYear must parse as an integer.
            if (Convert.ToInt32(dbJukJung[(int)patscorecardIndex.psidx_pat_file_name].ToString().Substring(9, 4)) == (Convert.ToInt32(curYear) - 1)) //전년도
            {
                notLastYear = false;
            }

            if (!notLastYear)
                arrPatProp0 = 0;

            // A placeholder row is appended to the bucket's resident, admission-date and weight
            // lists, and to all 56 _listTmp lists, before any field is read. If a conversion below
            // throws, those lists already hold the new empty or zero row.
            _listPatResi[arrPatProp0].Add("");
            _listBehos[arrPatProp0].Add("");
            _listWeight[arrPatProp0].Add(0);

            // _listTmp needs at least 56 entries, and each entry needs a list for every bucket.
            for (int k = 0; k < 56; k++)
            {
                _listTmp[k][arrPatProp0].Add(0);
            }

            // Each index points at the row just appended. The 56 _listTmp lists grow together, so
            // idxRow, taken from list 0, addresses the same row in all of them as long as the
            // caller keeps them the same length.
            int idxPatResi = _listPatResi[arrPatProp0].Count - 1;
            int idxBehos = _listBehos[arrPatProp0].Count - 1;
            int idxWeight = _listWeight[arrPatProp0].Count - 1;
            int idxRow = _listTmp[0][arrPatProp0].Count - 1;

            // These locals refer to the caller's own lists, so a write through _PatResi fills the
            // caller's placeholder.
            List<string> _PatResi = _listPatResi[arrPatProp0];
            List<string> _Behos = _listBehos[arrPatProp0];
            List<decimal> _Weight = _listWeight[arrPatProp0];

            // Named views onto _listTmp slots 0 to 28 and 30 to 35 for this bucket. A caller that
            // reads these lists has to use the same slot numbers.
            List<int> listAdl4 = _listTmp[0][arrPatProp0];
            List<int> listDressAbility = _listTmp[1][arrPatProp0];
            List<int> listWashUp = _listTmp[2][arrPatProp0];
            List<int> listBrushTeeth = _listTmp[3][arrPatProp0];
            List<int> listBath = _listTmp[4][arrPatProp0];
            List<int> listEat = _listTmp[5][arrPatProp0];
            List<int> listBodyPosition = _listTmp[6][arrPatProp0];
            List<int> listStandSit = _listTmp[7][arrPatProp0];
            List<int> listMoveSit = _listTmp[8][arrPatProp0];
            List<int> listMoveOut = _listTmp[9][arrPatProp0];
            List<int> listUseToilet = _listTmp[10][arrPatProp0];
            List<int> listFirstBedsore = _listTmp[11][arrPatProp0];
            List<int> listSecondBedsore = _listTmp[12][arrPatProp0];
            List<int> listThirdBedsore = _listTmp[13][arrPatProp0];
            List<int> listFourthBedsore = _listTmp[14][arrPatProp0];
            List<int> listScoreDiv = _listTmp[15][arrPatProp0];
            List<int> listDementia = _listTmp[16][arrPatProp0];
            List<int> listImplementSure = _listTmp[17][arrPatProp0];
            List<int> listImplementScore = _listTmp[18][arrPatProp0];
            List<int> listImplementDate = _listTmp[19][arrPatProp0];
            List<int> listCdrSure = _listTmp[20][arrPatProp0];
            List<int> listCdrScore = _listTmp[21][arrPatProp0];
            List<int> listCdrDate = _listTmp[22][arrPatProp0];
            List<int> listGdsSure = _listTmp[23][arrPatProp0];
            List<int> listGdsScore = _listTmp[24][arrPatProp0];
            List<int> listGdsDate = _listTmp[25][arrPatProp0];
            List<int> listAdl3 = _listTmp[26][arrPatProp0];
            List<int> listBest = _listTmp[27][arrPatProp0];
            List<int> listBmi = _listTmp[28][arrPatProp0];
            List<int> listWeightSure = _listTmp[30][arrPatProp0];
            List<int> listEndIllness = _listTmp[31][arrPatProp0];
            List<int> listAcheFrequency = _listTmp[32][arrPatProp0];
            List<int> listVasGrade = _listTmp[33][arrPatProp0];
            List<int> listNrsGrade = _listTmp[34][arrPatProp0];
            List<int> listFpsGrade = _listTmp[35][arrPatProp0];

            // _listArr holds ten per-bucket counters, read here from slots 0 to 9. In order they
            // are total, urethral catheter, dementia, dementia test, diabetes, HbA1c test, low
            // grade, long admission, discharge and readmission. Each array needs 13 slots, for
            // buckets 0 to 12.
            int[] arrTotal = _listArr[0];
            int[] arrInsertUrethral = _listArr[1];
            int[] arrDementia = _listArr[2];
            int[] arrDementiaTest = _listArr[3];
            int[] arrDiabetes = _listArr[4];
            int[] arrHbaTest = _listArr[5];
            int[] arrLowGrade = _listArr[6];
            int[] arrLongAdm = _listArr[7];
            int[] arrDischarge = _listArr[8];
            int[] arrReadm = _listArr[9];

            int isBodyPosition4;
            int isStandSit4;
            int isMoveSit4;
            int isMoveOut4;
            int mdAdl4;
            int mdAdl3;

            // These ADL flags use the raw answers, not the mapped scores, so a raw 8 counts as 4
            // or more.
            if (val(patscorecardIndex.psidx_pat_body_position) >= 4) isBodyPosition4 = 1; else isBodyPosition4 = 0;
            if (val(patscorecardIndex.psidx_pat_stand_sit) >= 4) isStandSit4 = 1; else isStandSit4 = 0;
            if (val(patscorecardIndex.psidx_pat_move_sit) >= 4) isMoveSit4 = 1; else isMoveSit4 = 0;
            if (val(patscorecardIndex.psidx_pat_move_out) >= 4) isMoveOut4 = 1; else isMoveOut4 = 0;

            // mdAdl4 is 1 when any of body position, stand-sit, move-sit or move-out is 4 or more.
            // mdAdl3 below lowers the bar to 3, so every row with mdAdl4 also has mdAdl3. Raw
            // answers 3, 0, 0, 0 give mdAdl4 0 and mdAdl3 1.
            if ((isBodyPosition4 == 1) || (isStandSit4 == 1) || (isMoveSit4 == 1) || (isMoveOut4 == 1))
            {
                mdAdl4 = 1;
            }
            else
            {
                mdAdl4 = 0;
            }

            if (val(patscorecardIndex.psidx_pat_body_position) >= 3 ||
                val(patscorecardIndex.psidx_pat_stand_sit) >= 3 ||
                val(patscorecardIndex.psidx_pat_move_sit) >= 3 ||
                val(patscorecardIndex.psidx_pat_move_out) >= 3)
            {
                mdAdl3 = 1;
            }
            else
            {
                mdAdl3 = 0;
            }

            // This overwrites the placeholders appended above with the row's resident number,
            // admission date and weight.
            _PatResi[idxPatResi] = dbJukJung[(int)patscorecardIndex.psidx_pat_patient_resident].ToString();
            _Behos[idxBehos] = dbJukJung[(int)patscorecardIndex.psidx_pat_behos_date].ToString();
            // Convert.ToDecimal throws on a blank weight. Only the BMI check below looks at
            // weight_sure, so the weight must be numeric even in rows where it is not marked as
            // measured.
            _Weight[idxWeight] = Convert.ToDecimal(dbJukJung[(int)patscorecardIndex.psidx_pat_weight].ToString());

            //#체질량지수
            listBmi[idxRow] = 0;
            // BMI is flagged only when height and weight are both marked measured ("1") and both
            // non-zero, which also keeps the divisor from being zero. Height is stored in cm and
            // squared in metres: weight 70 and height 160 give 70 / 2.56 ≈ 27.3, so the flag is 1.
            if (dbJukJung[(int)patscorecardIndex.psidx_pat_height_sure].ToString() == "1" && dbJukJung[(int)patscorecardIndex.psidx_pat_weight_sure].ToString() == "1" && Convert.ToDecimal(dbJukJung[(int)patscorecardIndex.psidx_pat_height].ToString()) != 0 && Convert.ToDecimal(dbJukJung[(int)patscorecardIndex.psidx_pat_weight].ToString()) != 0)
            {
                if (Convert.ToDecimal(dbJukJung[(int)patscorecardIndex.psidx_pat_weight].ToString()) / (Convert.ToDecimal(dbJukJung[(int)patscorecardIndex.psidx_pat_height].ToString()) * Convert.ToDecimal(dbJukJung[(int)patscorecardIndex.psidx_pat_height].ToString())) * 10000 >= 25)
                {
                    listBmi[idxRow] = 1;
                }
            }

            // The score division is stored here as a number, so it must be an integer string. The
            // same field is compared as the text "1" further down.
            listScoreDiv[idxRow] = Convert.ToInt32(dbJukJung[(int)patscorecardIndex.psidx_pat_score_div].ToString());
            listAdl4[idxRow] = mdAdl4;
            listAdl3[idxRow] = mdAdl3;
            listWeightSure[idxRow] = Convert.ToInt32(dbJukJung[(int)patscorecardIndex.psidx_pat_weight_sure].ToString());

            //#말기질환
            if (dbJukJung[(int)patscorecardIndex.psidx_pat_end_illness].ToString().Trim() == "" || dbJukJung[(int)patscorecardIndex.psidx_pat_end_illness].ToString() == " ")
            {
                // A blank end-of-life value stores 0 instead of throwing, and any other value must
                // be an integer.
                listEndIllness[idxRow] = 0;
            }
            else
            {
                listEndIllness[idxRow] = Convert.ToInt32(dbJukJung[(int)patscorecardIndex.psidx_pat_end_illness].ToString());
            }
            // Positions 53 to 61 are psidx_pat_implement_sure through psidx_pat_gds_date, read
            // here by number. Each read has its own try, so a blank or non-integer value stores 0
            // for that field alone and the other fields still load.
            try
            {
                listImplementSure[idxRow] = Convert.ToInt32(dbJukJung[53].ToString());
            }
            catch
            {
                listImplementSure[idxRow] = 0;
            }
            try
            {
                listImplementScore[idxRow] = Convert.ToInt32(dbJukJung[54].ToString());
            }
            catch
            {
                listImplementScore[idxRow] = 0;
            }
            try
            {
                listImplementDate[idxRow] = Convert.ToInt32(dbJukJung[55].ToString());
            }
            catch
            {
                listImplementDate[idxRow] = 0;
            }
            try
            {
                listCdrSure[idxRow] = Convert.ToInt32(dbJukJung[56].ToString());
            }
            catch
            {
                listCdrSure[idxRow] = 0;
            }
            try
            {
                listCdrScore[idxRow] = Convert.ToInt32(dbJukJung[57].ToString());
            }
            catch
            {
                listCdrScore[idxRow] = 0;
            }
            try
            {
                listCdrDate[idxRow] = Convert.ToInt32(dbJukJung[58].ToString());
            }
            catch
            {
                listCdrDate[idxRow] = 0;
            }
            try
            {
                listGdsSure[idxRow] = Convert.ToInt32(dbJukJung[59].ToString());
            }
            catch
            {
                listGdsSure[idxRow] = 0;
            }
            try
            {
                listGdsScore[idxRow] = Convert.ToInt32(dbJukJung[60].ToString());
            }
            catch
            {
                listGdsScore[idxRow] = 0;
            }
            try
            {
                listGdsDate[idxRow] = Convert.ToInt32(dbJukJung[61].ToString());
            }
            catch
            {
                listGdsDate[idxRow] = 0;
            }

            // A row counts as dementia when either the real diagnosis column or the pat_dem answer
            // is "1". The comparison is on text, so blanks simply fail it.
            if (dbJukJung[(int)patscorecardIndex.psidx_pat_real_dem].ToString() == "1" || dbJukJung[(int)patscorecardIndex.psidx_pat_dem].ToString() == "1")
            {
                listDementia[idxRow] = 1;
            }
            else
            {
                listDementia[idxRow] = 0;
            }

            // The raw answers are stored as they are. The ADL sum below is computed from these
            // stored values, so its mapping works on raw answers, as in the insert builder.
            listDressAbility[idxRow] = Convert.ToInt32(dbJukJung[(int)patscorecardIndex.psidx_pat_dress_ability].ToString());
            listWashUp[idxRow] = Convert.ToInt32(dbJukJung[(int)patscorecardIndex.psidx_pat_wash_up].ToString());
            listBrushTeeth[idxRow] = Convert.ToInt32(dbJukJung[(int)patscorecardIndex.psidx_pat_brush_teeth].ToString());
            listBath[idxRow] = Convert.ToInt32(dbJukJung[(int)patscorecardIndex.psidx_pat_bath].ToString());
            listEat[idxRow] = Convert.ToInt32(dbJukJung[(int)patscorecardIndex.psidx_pat_eat].ToString());
            listBodyPosition[idxRow] = Convert.ToInt32(dbJukJung[(int)patscorecardIndex.psidx_pat_body_position].ToString());
            listStandSit[idxRow] = Convert.ToInt32(dbJukJung[(int)patscorecardIndex.psidx_pat_stand_sit].ToString());
            listMoveSit[idxRow] = Convert.ToInt32(dbJukJung[(int)patscorecardIndex.psidx_pat_move_sit].ToString());
            listMoveOut[idxRow] = Convert.ToInt32(dbJukJung[(int)patscorecardIndex.psidx_pat_move_out].ToString());
            listUseToilet[idxRow] = Convert.ToInt32(dbJukJung[(int)patscorecardIndex.psidx_pat_use_toilet].ToString());

            // strPatientClassDec stays empty until a grade matches. Each lower block runs only while
            // it is still empty, so the first matching grade from the top wins. An empty result
            // means no grade matched. These rules repeat those in
            // GetEachPatScoreCal_FromSAMData_ForInsertQuery, and the two have to change together.
            string strPatientClassDec = "";
            // This uses the same mapping and sum as the insert builder: a raw 8 adds 5, and any
            // other answer adds answer + 1. Raw 8, 8, 8, 8 therefore sum to 20, and raw 0, 0, 0, 0
            // sum to 4.
            int intMonthPatScore = 0;

            //ADL (식사하기, 체위변경, 옮겨앉기, 화장실사용)
            if (listEat[idxRow] == 8)
                intMonthPatScore = intMonthPatScore + 5;
            else
                intMonthPatScore = intMonthPatScore + listEat[idxRow] + 1;

            if (listBodyPosition[idxRow] == 8)
                intMonthPatScore = intMonthPatScore + 5;
            else
                intMonthPatScore = intMonthPatScore + listBodyPosition[idxRow] + 1;

            if (listMoveSit[idxRow] == 8)
                intMonthPatScore = intMonthPatScore + 5;
            else
                intMonthPatScore = intMonthPatScore + listMoveSit[idxRow] + 1;

            if (listUseToilet[idxRow] == 8)
                intMonthPatScore = intMonthPatScore + 5;
            else
                intMonthPatScore = intMonthPatScore + listUseToilet[idxRow] + 1;

            //의료최고도
            if (intMonthPatScore >= 11 && (val(patscorecardIndex.psidx_pat_coma) == 1 || val(patscorecardIndex.psidx_pat_cvn) == 1 || val(patscorecardIndex.psidx_pat_cpr) == 1))
            {
                // listBest records only the grade-5 result. The lower grades are kept only in
                // strPatientClassDec.
                listBest[idxRow] = 1;
                strPatientClassDec = "의료최고도";
            }
            else
            {
                listBest[idxRow] = 0;
            }

            //의료고도
            if (strPatientClassDec == "")
            {
                // The grade-4 block runs only for rows that are not grade 5. The fields it reads,
                // and the blank defaults it writes into dbJukJung, are touched only for those
                // rows.
                int isCerebralPalsy = (val(patscorecardIndex.psidx_pat_cerebralpalsy) == 1 && intMonthPatScore >= 18) ? 1 : 0;

                int isSpineDamaged = (val(patscorecardIndex.psidx_pat_spine_damaged) == 1 && intMonthPatScore >= 18 &&
                    (val(patscorecardIndex.psidx_pat_paraparesis) == 1 ||
                     val(patscorecardIndex.psidx_pat_diplegia) == 1 ||
                     val(patscorecardIndex.psidx_pat_hemiparalysis) == 1)) ? 1 : 0;

                int isDiplegia = (val(patscorecardIndex.psidx_pat_diplegia) == 1 && intMonthPatScore >= 18) ? 1 : 0;
                int isHemiparalysis = (val(patscorecardIndex.psidx_pat_hemiparalysis) == 1 && intMonthPatScore >= 18) ? 1 : 0;
                int isParkinson = (val(patscorecardIndex.psidx_pat_parkinson) == 1 && intMonthPatScore >= 18) ? 1 : 0;

                int isRareDisease = ((val(patscorecardIndex.psidx_pat_myasthenia) == 1 ||
                    val(patscorecardIndex.psidx_pat_proto_muscle) == 1 ||
                    val(patscorecardIndex.psidx_pat_huntington) == 1 ||
                    val(patscorecardIndex.psidx_pat_hereditary) == 1 ||
                    val(patscorecardIndex.psidx_pat_myatrophy) == 1 ||
                    val(patscorecardIndex.psidx_pat_symptosis) == 1 ||
                    val(patscorecardIndex.psidx_pat_ophthalmoplegia) == 1 ||
                    val(patscorecardIndex.psidx_pat_atypical_virus) == 1 ||
                    val(patscorecardIndex.psidx_pat_ri_syndrome) == 1) && intMonthPatScore >= 18) ? 1 : 0;

                int isAids = (val(patscorecardIndex.psidx_pat_aids) == 1 && intMonthPatScore >= 18) ? 1 : 0;
                int isDisseminated = (val(patscorecardIndex.psidx_pat_disseminated) == 1 && intMonthPatScore >= 18) ? 1 : 0;

                int isSkin34 = (val(patscorecardIndex.psidx_pat_reduce_press) + val(patscorecardIndex.psidx_pat_alter_position) +
                    val(patscorecardIndex.psidx_pat_skin_nutriment) + val(patscorecardIndex.psidx_pat_skin_dressing) >= 2 &&
                    (val(patscorecardIndex.psidx_pat_third_bedsore) >= 1 ||
                     val(patscorecardIndex.psidx_pat_fourth_bedsore) >= 1 ||
                     val(patscorecardIndex.psidx_pat_third_ulcer) >= 1 ||
                     val(patscorecardIndex.psidx_pat_fourth_ulcer) >= 1)) ? 1 : 0;

                // A blank weight_reduce becomes "2" in the caller's row so that val can read it.
                // Since 2 is not 1, a blank counts as no weight loss. The insert builder turns the
                // same blank into "0", which also reads as no weight loss.
                if (dbJukJung[(int)patscorecardIndex.psidx_pat_weight_reduce].ToString().Trim() == "")
                    dbJukJung[(int)patscorecardIndex.psidx_pat_weight_reduce] = "2";

                int isHeat = (val(patscorecardIndex.psidx_pat_heat) == 1 &&
                    val(patscorecardIndex.psidx_pat_heat_examin) == 1 &&
                    (val(patscorecardIndex.psidx_pat_dehydration) == 1 ||
                     val(patscorecardIndex.psidx_pat_vomit) == 1 ||
                     val(patscorecardIndex.psidx_pat_weight_reduce) == 1)) ? 1 : 0;

                int isBurn = val(patscorecardIndex.psidx_pat_2degree_burn) == 1 ? 1 : 0;

                int isSeriousAche = (val(patscorecardIndex.psidx_pat_ache_frequency) == 2 &&
                    (val(patscorecardIndex.psidx_pat_VAS_grade) >= 7 ||
                     val(patscorecardIndex.psidx_pat_NRS_grade) >= 7 ||
                     val(patscorecardIndex.psidx_pat_FPS_grade) >= 4)) ? 1 : 0;

                // Blank calory and body_fluid become "0" in the caller's row, so they fail both
                // tube-feeding conditions instead of throwing.
                if (dbJukJung[(int)patscorecardIndex.psidx_pat_calory].ToString().Trim() == "")
                    dbJukJung[(int)patscorecardIndex.psidx_pat_calory] = "0";
                if (dbJukJung[(int)patscorecardIndex.psidx_pat_body_fluid].ToString().Trim() == "")
                    dbJukJung[(int)patscorecardIndex.psidx_pat_body_fluid] = "0";

                int isIntubation = (val(patscorecardIndex.psidx_pat_intubation_feeding) == 1 &&
                    (val(patscorecardIndex.psidx_pat_calory) >= 3 ||
                     (val(patscorecardIndex.psidx_pat_calory) == 2 && val(patscorecardIndex.psidx_pat_body_fluid) >= 2))) ? 1 : 0;

                int isTracheostomy = val(patscorecardIndex.psidx_pat_tracheostomy) == 1 ? 1 : 0;

                int isDiabeteDress = (val(patscorecardIndex.psidx_pat_diabetes) == 1 &&
                    val(patscorecardIndex.psidx_pat_infect_feet) == 1 &&
                    val(patscorecardIndex.psidx_pat_elseskin_dress) == 1 &&
                    val(patscorecardIndex.psidx_pat_elseskin_feet) == 1 &&
                    intMonthPatScore >= 9) ? 1 : 0;

                int isOxypathy = val(patscorecardIndex.psidx_pat_oxypathy) == 1 ? 1 : 0;

                int is10UnderAdl = ((val(patscorecardIndex.psidx_pat_cpr) == 1 || val(patscorecardIndex.psidx_pat_cvn) == 1) &&
                    intMonthPatScore <= 10) ? 1 : 0;

                // Any single grade-4 flag is enough. Only the grade name is kept, and the
                // individual flags are dropped when the block ends.
                if (isCerebralPalsy + isSpineDamaged + isDiplegia + isHemiparalysis + isParkinson +
                    isRareDisease + isAids + isDisseminated + isSkin34 + isHeat + isBurn +
                    isSeriousAche + isIntubation + isTracheostomy + isDiabeteDress + isOxypathy + is10UnderAdl >= 1)
                {
                    strPatientClassDec = "의료고도";
                }
            }

            //의료중도
            if (strPatientClassDec == "")
            {
                // The grade-3 nerve and muscle checks use the ADL band 11 to 17. A sum of 18 or
                // more can reach grade 3 only through the items that have no ADL band, such as
                // skin, injections, pain or ru care.
                int isCerebralPalsy2 = (val(patscorecardIndex.psidx_pat_cerebralpalsy) == 1 && intMonthPatScore >= 11 && intMonthPatScore <= 17) ? 1 : 0;

                int isSpineDamaged2 = (val(patscorecardIndex.psidx_pat_spine_damaged) == 1 && intMonthPatScore >= 11 && intMonthPatScore <= 17 &&
                    (val(patscorecardIndex.psidx_pat_paraparesis) == 1 ||
                     val(patscorecardIndex.psidx_pat_diplegia) == 1 ||
                     val(patscorecardIndex.psidx_pat_hemiparalysis) == 1)) ? 1 : 0;

                int isHemiparalysis2 = (val(patscorecardIndex.psidx_pat_hemiparalysis) == 1 && intMonthPatScore >= 11 && intMonthPatScore <= 17) ? 1 : 0;
                int isParkinson2 = (val(patscorecardIndex.psidx_pat_parkinson) == 1 && intMonthPatScore >= 11 && intMonthPatScore <= 17) ? 1 : 0;

                int isRareDisease2 = ((val(patscorecardIndex.psidx_pat_myasthenia) == 1 ||
                    val(patscorecardIndex.psidx_pat_proto_muscle) == 1 ||
                    val(patscorecardIndex.psidx_pat_huntington) == 1 ||
                    val(patscorecardIndex.psidx_pat_hereditary) == 1 ||
                    val(patscorecardIndex.psidx_pat_myatrophy) == 1 ||
                    val(patscorecardIndex.psidx_pat_symptosis) == 1 ||
                    val(patscorecardIndex.psidx_pat_ophthalmoplegia) == 1 ||
                    val(patscorecardIndex.psidx_pat_atypical_virus) == 1 ||
                    val(patscorecardIndex.psidx_pat_ri_syndrome) == 1) && intMonthPatScore >= 11 && intMonthPatScore <= 17) ? 1 : 0;

                int isAids2 = (val(patscorecardIndex.psidx_pat_aids) == 1 && intMonthPatScore >= 11 && intMonthPatScore <= 17) ? 1 : 0;
                int isDisseminated2 = (val(patscorecardIndex.psidx_pat_disseminated) == 1 && intMonthPatScore >= 11 && intMonthPatScore <= 17) ? 1 : 0;

                int isSkin2 = (val(patscorecardIndex.psidx_pat_reduce_press) + val(patscorecardIndex.psidx_pat_alter_position) +
                    val(patscorecardIndex.psidx_pat_skin_nutriment) + val(patscorecardIndex.psidx_pat_skin_dressing) >= 2 &&
                    (val(patscorecardIndex.psidx_pat_second_bedsore) >= 1 ||
                     val(patscorecardIndex.psidx_pat_second_ulcer) >= 1)) ? 1 : 0;

                int isDiabetesInject = (val(patscorecardIndex.psidx_pat_diabetes) == 1 &&
                    val(patscorecardIndex.psidx_pat_diabetes_sure) == 1 &&
                    val(patscorecardIndex.psidx_pat_insulin_sum) == 2) ? 1 : 0;

                int isSmAche = (val(patscorecardIndex.psidx_pat_ache_frequency) == 2 &&
                    (val(patscorecardIndex.psidx_pat_VAS_grade) >= 4 ||
                     val(patscorecardIndex.psidx_pat_NRS_grade) >= 4 ||
                     val(patscorecardIndex.psidx_pat_FPS_grade) >= 3)) ? 1 : 0;

                int isVeinInject = val(patscorecardIndex.psidx_pat_vein_inject) == 1 ? 1 : 0;
                int isNebulizer = val(patscorecardIndex.psidx_pat_nebulizer) == 1 ? 1 : 0;

                int isOpenSkin = ((val(patscorecardIndex.psidx_pat_oper_wound) == 1 && val(patscorecardIndex.psidx_pat_wound_cure) == 1) ||
                    (val(patscorecardIndex.psidx_pat_open_skinill) == 1 && val(patscorecardIndex.psidx_pat_elseskin_dress) != 0)) ? 1 : 0;

                int isRuManage = ((val(patscorecardIndex.psidx_pat_internal_operation_ru) == 1 ||
                     val(patscorecardIndex.psidx_pat_bleeding_operation_ru) == 1) &&
                    (val(patscorecardIndex.psidx_pat_unrination) == 1 ||
                     val(patscorecardIndex.psidx_pat_defecation) == 1 ||
                     val(patscorecardIndex.psidx_pat_nutrition) == 1)) ? 1 : 0;

                int isExcertion = ((val(patscorecardIndex.psidx_pat_urine_schedule) == 1 ||
                     val(patscorecardIndex.psidx_pat_bladder_train) == 1 ||
                     val(patscorecardIndex.psidx_pat_inter_urethral) == 1) &&
                    val(patscorecardIndex.psidx_pat_urine_dailylog) == 1) ? 1 : 0;

                int isMidProblem = (val(patscorecardIndex.psidx_pat_dem) == 1 &&
                    val(patscorecardIndex.psidx_pat_abnormal_drug) == 1 &&
                    (val(patscorecardIndex.psidx_pat_delusion) >= 2 ||
                     val(patscorecardIndex.psidx_pat_hallucination) >= 2 ||
                     val(patscorecardIndex.psidx_pat_nervous) >= 2 ||
                     val(patscorecardIndex.psidx_pat_disinhibition) >= 2 ||
                     val(patscorecardIndex.psidx_pat_resist_care) >= 2 ||
                     val(patscorecardIndex.psidx_pat_hovering) >= 2)) ? 1 : 0;

                // Any one grade-3 flag sets the grade name. As in the grade-4 block, the
                // individual flags are dropped.
                if (isCerebralPalsy2 + isSpineDamaged2 + isHemiparalysis2 + isParkinson2 +
                    isRareDisease2 + isAids2 + isDisseminated2 + isSkin2 + isDiabetesInject +
                    isSmAche + isVeinInject + isNebulizer + isOpenSkin + isRuManage + isExcertion + isMidProblem >= 1)
                {
                    strPatientClassDec = "의료중도";
                }
            }

            //의료경도
            if (strPatientClassDec == "")
            {
                // The grade-2 checks run only when no higher grade matched. If none of them
                // matches either, strPatientClassDec stays empty, whereas the insert builder would
                // write "1" for the same row.
                int isLowProblem = (val(patscorecardIndex.psidx_pat_dem) == 1 &&
                    val(patscorecardIndex.psidx_pat_dem_drug) == 1 &&
                    (val(patscorecardIndex.psidx_pat_gloom) >= 2 ||
                     val(patscorecardIndex.psidx_pat_anxiety) >= 2 ||
                     val(patscorecardIndex.psidx_pat_abnormal_act) >= 2 ||
                     val(patscorecardIndex.psidx_pat_sleep) >= 2)) ? 1 : 0;

                int isLowRuManage = (val(patscorecardIndex.psidx_pat_unrination) == 1 ||
                    val(patscorecardIndex.psidx_pat_defecation) == 1 ||
                    val(patscorecardIndex.psidx_pat_nutrition) == 1) ? 1 : 0;

                int isSpecialRehab = (intMonthPatScore >= 6 && val(patscorecardIndex.psidx_pat_spcure_date) >= 2) ? 1 : 0;

                if (isLowProblem + isLowRuManage + isSpecialRehab >= 1)
                {
                    strPatientClassDec = "의료경도";
                }
            }

            // Bedsore counts and pain answers are stored for every row, whatever its grade, and
            // each must be an integer string.
            listFirstBedsore[idxRow] = Convert.ToInt32(dbJukJung[(int)patscorecardIndex.psidx_pat_first_bedsore].ToString());
            listSecondBedsore[idxRow] = Convert.ToInt32(dbJukJung[(int)patscorecardIndex.psidx_pat_second_bedsore].ToString());
            listThirdBedsore[idxRow] = Convert.ToInt32(dbJukJung[(int)patscorecardIndex.psidx_pat_third_bedsore].ToString());
            listFourthBedsore[idxRow] = Convert.ToInt32(dbJukJung[(int)patscorecardIndex.psidx_pat_fourth_bedsore].ToString());
            listAcheFrequency[idxRow] = Convert.ToInt32(dbJukJung[(int)patscorecardIndex.psidx_pat_ache_frequency].ToString());
            listVasGrade[idxRow] = Convert.ToInt32(dbJukJung[(int)patscorecardIndex.psidx_pat_VAS_grade].ToString());
            listNrsGrade[idxRow] = Convert.ToInt32(dbJukJung[(int)patscorecardIndex.psidx_pat_NRS_grade].ToString());
            listFpsGrade[idxRow] = Convert.ToInt32(dbJukJung[(int)patscorecardIndex.psidx_pat_FPS_grade].ToString());

            int intWriteDate;

            //치매환자 인지기능검사 (작성일 이전 1년 이내)
            if (dbJukJung[(int)patscorecardIndex.psidx_pat_dem].ToString() == "1" || dbJukJung[(int)patscorecardIndex.psidx_pat_real_dem].ToString() == "1")
            {
                // arrDementia counts every dementia row in the bucket, whether or not the tests
                // below pass. arrDementiaTest rises at most once per row and only inside this
                // block, so when both start at zero it can never exceed arrDementia.
                arrDementia[arrPatProp0]++;

                // The write date is read as an eight-digit number so that test dates can be
                // compared with it directly. yyyyMMdd digits sort in calendar order, so an earlier
                // date is always the smaller number.
                intWriteDate = Convert.ToInt32(dbJukJung[(int)patscorecardIndex.psidx_pat_write_date]);

                // The K test counts only if it is marked done ("1"), scored 0 to 30, and dated
                // with eight characters strictly before the write date. The && stops at the first
                // failing part, so the score is converted only for rows marked done.
                if (dbJukJung[(int)patscorecardIndex.psidx_pat_implement_sure].ToString() == "1" &&
                    val(patscorecardIndex.psidx_pat_implement_score) <= 30 && val(patscorecardIndex.psidx_pat_implement_score) >= 0 &&
                    dbJukJung[(int)patscorecardIndex.psidx_pat_implement_date].ToString().Length == 8 &&
                    val(patscorecardIndex.psidx_pat_implement_date) < intWriteDate)
                {
                    // The test date passed the eight-character check. The write date has no such
                    // check and must also be eight characters for toDate.
                    DateTime dtWrite = toDate(dbJukJung[(int)patscorecardIndex.psidx_pat_write_date].ToString());
                    DateTime dtTest = toDate(dbJukJung[(int)patscorecardIndex.psidx_pat_implement_date].ToString());

                    // The K test must be at most 365 days before the write date: a test 160 days
                    // earlier passes, and one 366 days earlier does not. Only then are CDR and GDS
                    // looked at.
                    if ((dtWrite - dtTest).Days <= 365)
                    {
                        // CDR is tried first: it must be marked done, scored 0 to 50, and carry an
                        // eight-character date before the write date. If those conditions hold,
                        // GDS is not tried, even when the CDR date later turns out to be more than
                        // 365 days old. GDS is tried only when a CDR condition fails, and it needs
                        // a score from 1 to 7.
                        if (dbJukJung[(int)patscorecardIndex.psidx_pat_cdr_sure].ToString() == "1" &&
                            val(patscorecardIndex.psidx_pat_cdr_score) <= 50 && val(patscorecardIndex.psidx_pat_cdr_score) >= 0 &&
                            dbJukJung[(int)patscorecardIndex.psidx_pat_cdr_date].ToString().Length == 8 &&
                            val(patscorecardIndex.psidx_pat_cdr_date) < val(patscorecardIndex.psidx_pat_write_date))
                        {
                            dtWrite = toDate(dbJukJung[(int)patscorecardIndex.psidx_pat_write_date].ToString());
                            dtTest = toDate(dbJukJung[(int)patscorecardIndex.psidx_pat_cdr_date].ToString());

                            if ((dtWrite - dtTest).Days <= 365)
                            {
                                arrDementiaTest[arrPatProp0] += 1;
                            }
                        }
                        else if (dbJukJung[(int)patscorecardIndex.psidx_pat_gds_sure].ToString() == "1" &&
                            val(patscorecardIndex.psidx_pat_gds_score) <= 7 && val(patscorecardIndex.psidx_pat_gds_score) >= 1 &&
                            dbJukJung[(int)patscorecardIndex.psidx_pat_gds_date].ToString().Length == 8 &&
                            val(patscorecardIndex.psidx_pat_gds_date) < val(patscorecardIndex.psidx_pat_write_date))
                        {
                            dtWrite = toDate(dbJukJung[(int)patscorecardIndex.psidx_pat_write_date].ToString());
                            dtTest = toDate(dbJukJung[(int)patscorecardIndex.psidx_pat_gds_date].ToString());

                            if ((dtWrite - dtTest).Days <= 365)
                            {
                                arrDementiaTest[arrPatProp0] += 1;
                            }
                        }
                    }
                }
            }

            //의료경도, 선택입원군
            if (strPatientClassDec != "의료최고도" && strPatientClassDec != "의료고도" && strPatientClassDec != "의료중도")
            {
                // Rows that matched grade 2, or no grade at all, are counted here. An empty grade
                // name passes all three inequalities.
                arrLowGrade[arrPatProp0]++;

                // Neither date is length-checked before toDate, so both must be eight-character
                // yyyyMMdd strings or the conversion throws.
                DateTime dtBehos = toDate(dbJukJung[(int)patscorecardIndex.psidx_pat_behos_date].ToString());
                DateTime dtFirst = toDate(dbJukJung[(int)patscorecardIndex.psidx_pat_first_date].ToString());
                TimeSpan tsStay = dtFirst - dtBehos;

                // Stay length counts both end days. An admission date 180 days before the start
                // date gives Days 180, plus 1 is 181, which counts as a long admission. An
                // admission 179 days before gives 180, which does not count unless
                // pat_real_longadm is 1.
                if (tsStay.Days + 1 >= 181 || val(patscorecardIndex.psidx_pat_real_longadm) == 1)
                {
                    arrLongAdm[arrPatProp0]++;
                }

                // Readmission is counted only among discharged rows, so arrReadm stays at or below
                // arrDischarge when both start at zero.
                if (dbJukJung[(int)patscorecardIndex.psidx_pat_real_discharge].ToString() == "1")
                {
                    arrDischarge[arrPatProp0]++;

                    if (dbJukJung[(int)patscorecardIndex.psidx_pat_real_readm].ToString() == "1")
                    {
                        arrReadm[arrPatProp0]++;
                    }
                }
            }

            // Rows whose score division is "1" skip the diabetes, total and catheter counts, but
            // they still count in the dementia and low-grade tallies above.
            if (dbJukJung[(int)patscorecardIndex.psidx_pat_score_div].ToString() != "1")
            {
                //당뇨환자 HbA1c 검사
                if (dbJukJung[(int)patscorecardIndex.psidx_pat_real_diabetes].ToString() == "1" || dbJukJung[(int)patscorecardIndex.psidx_pat_diabetes].ToString() == "1")
                {
                    // A row counts as diabetic when either the real diagnosis column or the
                    // pat_diabetes answer is "1".
                    arrDiabetes[arrPatProp0]++;

                    // HbA1c counts when marked done, with a score from 4 up to but not including 8
                    // (the stored decimal itself), and an eight-digit date before the write date. There
                    // is no 365-day window here, unlike the dementia test.
                    if (dbJukJung[(int)patscorecardIndex.psidx_pat_hba_sure].ToString() == "1" &&
                        Convert.ToDouble(dbJukJung[(int)patscorecardIndex.psidx_pat_hba_score]) < 8 &&
                        Convert.ToDouble(dbJukJung[(int)patscorecardIndex.psidx_pat_hba_score]) >= 4 &&
                        dbJukJung[(int)patscorecardIndex.psidx_pat_hba_date].ToString().Length == 8 &&
                        val(patscorecardIndex.psidx_pat_hba_date) < val(patscorecardIndex.psidx_pat_write_date))
                    {
                        arrHbaTest[arrPatProp0]++;
                    }
                }

                // arrTotal counts every row outside score division "1", whether diabetic or not.
                arrTotal[arrPatProp0]++;

                // The catheter count covers the same rows as arrTotal. It compares text, so a
                // blank simply fails.
                if (dbJukJung[(int)patscorecardIndex.psidx_pat_insert_urethral].ToString() == "1")
                {
                    arrInsertUrethral[arrPatProp0]++;
                }
            }

            return strRetValue;
        }

        /// <summary>
        /// Cuts a yyyyMMdd string into year, month and day pieces, so eight digits give "yyyy",
        /// "MM" and "dd". If the string is too short, the failing Substring throws and the catch
        /// swallows it, leaving that piece and any after it null. A null input leaves all three
        /// pieces null.
        /// </summary>
        private string[] GetCheckDate(string strDate)
        {
            string[] strRetValue = new string[3];

            try
            {
                strRetValue[0] = strDate.Substring(0, 4);
                strRetValue[1] = strDate.Substring(4, 2);
                strRetValue[2] = strDate.Substring(6, 2);
            }
            catch
            {
            }

            // Returns whatever was filled. Characters after the eighth are ignored, so
            // "yyyyMMddHH" still gives the three date pieces.
            return strRetValue;
        }
    }
}
