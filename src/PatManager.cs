namespace DradaRel
{
    /// <summary>
    /// 현재 선택된 병원. 화면(호출하는 쪽)이 병원 코드를 할당한다.
    /// </summary>
    public class PatManager
    {
        public static string HospitalCode;
    }
}
