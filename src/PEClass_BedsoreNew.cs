/*
 * Holds fixed Korean display labels for the rate of patients with newly developed pressure ulcers.
 */
using DradaRel;

namespace DradaRel
{
    public class PEClass_BedsoreNew
    {
        public string Title = "욕창이 새로 생긴 환자분율";
        /// <summary>
        /// Numerator label: patients ulcer-free last month who developed stage one or worse this
        /// month.
        /// </summary>
        public string PENumeratorText = "전월에 욕창이 없었으나 해당월에 1단계이상의 욕창이 새로 생긴 환자";
        public string PEDenominatorText = "해당월평가와 전월 평가를 모두 받은 환자";
        public string PENumeratorTextDetail = "욕창이 새로 생긴 환자 보기";
    }
}
