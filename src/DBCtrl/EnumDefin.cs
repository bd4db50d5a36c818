/*
 * Gives names to positions in a SAM row and to a piece of a listInfoField_* entry. Each member
 * takes the integer of the ClassField.patscorecardIndex constant it is set from, so any
 * renumbering there moves these values with it. Nothing here assigns a number directly except
 * FIELDatr.Name.
 */
namespace DradaRel.DBCtrl
{
    public class EnumDefin
    {
        /// <summary>
        /// SAM 필드 위치 (ClassField.patscorecardIndex)
        /// </summary>
        public enum DefinField
        {
            /// <summary>
            /// Has the same value as MDDB_SAM.UseM_index, since both are set from
            /// psidx_pat_file_name.
            /// </summary>
            enmDFSstatus = ClassField.patscorecardIndex.psidx_pat_file_name
        }
    }

    /// <summary>
    /// SAM 행의 필드 위치. ProprietyEstimate_highureDetail 의 인덱스와 같다.
    /// </summary>
    public enum MDDB_SAM
    {
        /// <summary>
        /// Every member copies its value from the constant on its right. Two members set from one
        /// constant would be equal, and a switch over this enum could not tell them apart.
        /// </summary>
        UseM_index = ClassField.patscorecardIndex.psidx_pat_file_name,
        InsuredN01_index = ClassField.patscorecardIndex.psidx_pat_patient_name,
        InsuredN02_index = ClassField.patscorecardIndex.psidx_pat_patient_resident,
        AccNumb_index = ClassField.patscorecardIndex.psidx_pat_first_date,
        UseScenes_index = ClassField.patscorecardIndex.psidx_pat_score_div,
        ttlAreaCls_index = ClassField.patscorecardIndex.psidx_pat_stool_ctrl,
        UrUrinaryCath_index = ClassField.patscorecardIndex.psidx_pat_insert_urethral,
        ttlDecub_index = ClassField.patscorecardIndex.psidx_pat_third_bedsore,
        ttlUJust_index = ClassField.patscorecardIndex.psidx_pat_fourth_bedsore,
        currentExist_index = ClassField.patscorecardIndex.psidx_pat_coma,
        ttlAwakening_index = ClassField.patscorecardIndex.psidx_pat_dress_ability,
        ImmAwakening_index = ClassField.patscorecardIndex.psidx_pat_wash_up,
        EyeExpression_index = ClassField.patscorecardIndex.psidx_pat_brush_teeth,
        Speak_index = ClassField.patscorecardIndex.psidx_pat_bath,
        Myotonic_index = ClassField.patscorecardIndex.psidx_pat_eat,
        EscOwnPost_index = ClassField.patscorecardIndex.psidx_pat_body_position,
        DecCog_index = ClassField.patscorecardIndex.psidx_pat_stand_sit,
        Abnormality_index = ClassField.patscorecardIndex.psidx_pat_move_sit,
        ExAnimal_index = ClassField.patscorecardIndex.psidx_pat_move_out,
        OropharyngealM_index = ClassField.patscorecardIndex.psidx_pat_use_toilet,
        LimbHemiplegia_index = ClassField.patscorecardIndex.psidx_pat_diplegia,
        TrunkHemiplegia_index = ClassField.patscorecardIndex.psidx_pat_paraparesis,
        /// <summary>
        /// How far apart these members are depends only on the ClassField constants. This enum
        /// keeps no order of its own.
        /// </summary>
        Diplegia_index = ClassField.patscorecardIndex.psidx_pat_spine_damaged
    }

    /// <summary>
    /// listInfoField_* 항목의 조각 위치 ("라벨 | 필드명 | 형식 | 크기")
    /// </summary>
    public enum FIELDatr
    {
        /// <summary>
        /// Going by the layout in the summary and counting from zero, 1 is the field-name piece.
        /// The detail query reads listInfoField_SAM[n][1] to get that same piece.
        /// </summary>
        Name = 1
    }
}
