/*
 * Holds only public string fields preset with Korean labels for one performance indicator, namely
 * its title, numerator, denominator and two exclusion categories; nothing in the class computes
 * the indicator.
 */
using System.Windows.Forms;
using System.Data.Sql;
using System.Data.SqlClient;

namespace DradaRel
{
    public class PEClass_WeightReduce
    {
        //검진기관 성능평가지표 5% 이상 체중 감소 환자 분율(전월 비교)
        public string Title               = "전월 비교 5%이상 체중감소 환자분율";
        public string PENumeratorText     = "전월 비교 5%이상 체중감소가 있는 환자";
        public string PEDenominatorText   = "전월 및 해당월 평가를 모두 실시한 환자 중 체중결과 있는 환자";        
        /// <summary>
        /// The two exclusion fields are text labels only, and this class never applies them to
        /// patient records.
        /// </summary>
        public string PEExceptionText1    = "말기질환";
        public string PEExceptionText2    = "비만";
    }
}
