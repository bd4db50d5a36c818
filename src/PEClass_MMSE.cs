/*
 * Fixed Korean display texts for a dementia indicator covering MMSE and dementia-scale testing:
 * the title, a popup page path, and the numerator, denominator and exclusion descriptions, plus a
 * label for viewing exclusions.
 */
namespace DradaRel
{
    public class PEClass_MMSE
    {
        



        public string Title = "치매 환자 중 MMSE검사와 치매척도검사 실시 환자분율 ";
        public string PEPopupAddress = "\\ProprietyEstimate_popup02.html";

        public string PENumeratorText = "MMSE검사와 치매척도검사(CDR, GDS)를 실시한 환자 ";
        public string PEDenominatorText = "해당 월 평가를 받은 치매 환자 ";
        public string PEExceptionText = "검사결과가 없거나, 검사일자가 환자평가표 작성일 이후인 경우,검사일자가 1년이 지난 경우";

        public string PENumeratorDetText = "";
        public string PEDenominatorDetText = ""; 
        public string PEExceptionDetText = "제외자보기"; 
    }
}
