/*
 * Fixed Korean display texts for a non-dementia daily-living-decline indicator. The general
 * exclusion text is empty, while its two numbered exclusion rules sit in separate fields, and only
 * the numerator detail has a view label.
 */
namespace DradaRel
{
    public class PEClass_UndemWorse
    {
        


        public string Title = "일상생활수행능력 감퇴환자분율(비치매군)";
        public string PEPopupAddress = "\\ProprietyEstimate_popup16.html";

        public string PENumeratorText = "전달비교 감퇴 환자";
        public string PEDenominatorText = "전월 및 해당월 평가를 모두 실시한 환자 중 비치매환자";
        public string PEExceptionText = "";
        public string PEExceptionText1 = "1. 전월 평가에서 8가지 이상 ADL값이 모두 전적인 도움, 행위발생안함 환자";
        public string PEExceptionText2 = "2. 개선과 감퇴가 모두 일어난 환자";

        public string PENumeratorDetText = "일상생활수행능력 감퇴 환자 보기";
        public string PEDenominatorDetText = "";
        public string PEExceptionDetText = "";
    }
}
