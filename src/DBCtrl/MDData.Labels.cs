/*
 * Converts the codes "0", "1" and "2" into Korean display labels for three scales: pain frequency,
 * a yes/no/unknown mark, and injection frequency. Any other input, including null, falls to the
 * default case and yields an empty string.
 */
using System.Data.OleDb;
using System.Windows.Forms;

namespace DradaRel.DBCtrl
{
    public partial class MDData
    {
        #region 기타 항목 변환

        /// <summary>
        /// Pain scale runs from none ("0"), to not daily ("1"), to daily ("2").
        /// </summary>
        private string GetAche(string strElement)
        {
            switch (strElement)
            {
                case "0":
                    return "통증 없음";
                case "1":
                    return "통증이 있으나 매일은 아님";
                case "2":
                    return "매일 통증이 있음";
                default:
                    return "";
            }
        }

        /// <summary>
        /// "0" gives an X mark, "1" a circle, and "2" the label for unconfirmable.
        /// </summary>
        private string GetYesNoUnknown(string strElement)
        {
            switch (strElement)
            {
                case "0":
                    return "X";
                case "1":
                    return "○";
                case "2":
                    return "확인 불가";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Injection scale mirrors the pain scale: not given, given but not daily, given daily.
        /// </summary>
        private string GetInject(string strElement)
        {
            switch (strElement)
            {
                case "0":
                    return "투여되지 않음";
                case "1":
                    return "투여되었으나 매일은 아님";
                case "2":
                    return "매일 투여됨";
                default:
                    return "";
            }
        }

        #endregion
    }
}
