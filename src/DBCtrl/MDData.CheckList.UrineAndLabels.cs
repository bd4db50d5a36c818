/*
 * Builds monthly checklist reports from the assessment rows in tb_SAMData and turns coded answers
 * into display text. Each query method narrows the shared DefaultView of tb_SAMData to one year
 * and month, using a six-character slice of a key column, and then sorts it. It asks GetNoUsedData
 * which view positions to skip, and copies the name and the tested codes of each matching row into
 * a new DataTable, passing each code through a mapper such as Ox, BodFunction or GetExcrete.
 * GetYears reads the same slice from every row to list the months on hand. Every query rewrites
 * the view's RowFilter and Sort, so the view keeps the last month asked for until another call
 * changes it, and calls running at once on one instance share that view.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DradaRel.DBCtrl
{
    public partial class MDData
    {
        #region 욕창분석 100610

        #region 조회

        /// <summary>
        /// 특정월의 체위변경하기, 화장실사용하기 대상자 조회, 100616
        /// </summary>
        /// <param name="_year">4자리</param>
        /// <param name="_month">2자리</param>
        /// <returns></returns>
        public DataTable IsPosUseToilet(string _year, string _month)
        {
            // dt stays null unless the month has at least one row in the view. Callers get null
            // for a month with no data, and an empty table for a month whose rows all fail the
            // test.
            DataTable dt = null;
            // The custom format pads from the leftmost 0, so '2010' stays '2010' and '6' becomes
            // '06'. Text that is not an integer throws FormatException here, before the view is
            // touched.
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");

            //쿼리버전보다 개별 테이블버전이 속도가 빠르다
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            // The filter set just above keeps rows whose key column holds year+month at 1-based
            // characters 10 to 15, because DataColumn expressions count from 1, unlike
            // String.Substring. For a year YYYY and month 6 it compares against 'YYYY06'. Sorting
            // by that key and then by the column at field index 1 fixes the view order that
            // GetNoUsedData's array and the loop index both rely on.
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";

            // Count already reflects the filter just applied, so no table is built when the month
            // is absent.
            if (tb_SAMData.DefaultView.Count > 0)
            {
                // k is read by view position i in the loop below, so it must line up with the
                // filtered, sorted view. A row whose entry is not 0 is left out of the report.
                int[] k = GetNoUsedData(tb_SAMData, 1);

                dt = new DataTable();
                dt.Columns.Add("이름");
                dt.Columns.Add("체위변경하기");
                dt.Columns.Add("화장실사용하기");

                // A row is kept when column 67 (shown as 체위변경하기) is 4 or more and column 71 (shown
                // as 화장실사용하기) is 3 or less. For example, 67 = '4' with 71 = '2' is listed, but 71
                // = '4' is not. Convert.ToInt32 throws on an empty or non-numeric cell, and column
                // 71 is parsed only after the column 67 test passes.
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                    if (k[i] == 0)
                        if (Convert.ToInt32(tb_SAMData.DefaultView[i][67].ToString()) >= 4 && Convert.ToInt32(tb_SAMData.DefaultView[i][71].ToString()) <= 3)
                        {
                            // Column 1 supplies the name. Both codes go through BodFunction, so
                            // '4' shows as 전적인도움 and '8', which also passes the >= 4 test, shows
                            // as 행위발생안함.
                            DataRow dr = dt.NewRow();
                            dr["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            dr["체위변경하기"] = BodFunction(tb_SAMData.DefaultView[i][67].ToString());
                            dr["화장실사용하기"] = BodFunction(tb_SAMData.DefaultView[i][71].ToString());
                            dt.Rows.Add(dr);
                        }
            }
            // The view keeps this month's filter and sort after the method returns.
            return dt;
        }

        #endregion
        #endregion

        #region 일상생활능력평가 100710

        #region 조회

        /// <summary>
        /// MMSE 19점 이하이면서 방광훈련시행하기 대상자
        /// </summary>
        /// <param name="_year">4자리</param>
        /// <param name="_month">2자리</param>
        /// <returns></returns>
        public DataTable IsMMSEBladder(string _year, string _month)
        {
            // Uses the same month selection and null-or-table result as IsPosUseToilet, with four
            // output columns.
            DataTable dt = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");

            //쿼리버전보다 개별 테이블버전이 속도가 빠르다
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";

            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] k = GetNoUsedData(tb_SAMData, 1);

                dt = new DataTable();
                dt.Columns.Add("이름");
                dt.Columns.Add("MMSE실시여부");
                dt.Columns.Add("MMSE점수");
                dt.Columns.Add("방광훈련");

                // A row qualifies when column 53 is '1', column 54 parses to a value from 0
                // through 19, and column 76 is '1'. Because && short-circuits, column 54 is parsed
                // only for rows with column 53 = '1', and an empty score there throws
                // FormatException. A score of 19 is kept, 20 is dropped, and a negative score
                // fails the >= 0 check.
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                    if (k[i] == 0)
                        if (tb_SAMData.DefaultView[i][53].ToString() == "1" && Convert.ToInt32(tb_SAMData.DefaultView[i][54].ToString()) >= 0 && Convert.ToInt32(tb_SAMData.DefaultView[i][54].ToString()) <= 19 && tb_SAMData.DefaultView[i][76].ToString() == "1")
                        {
                            DataRow dr = dt.NewRow();
                            dr["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            // Column 54 is copied as raw text, while both flags go through Ox.
                            // Given the test, Ox only sees '1' here and always writes ○.
                            dr["MMSE실시여부"] = Ox(tb_SAMData.DefaultView[i][53].ToString());
                            dr["MMSE점수"] = tb_SAMData.DefaultView[i][54].ToString();
                            dr["방광훈련"] = Ox(tb_SAMData.DefaultView[i][76].ToString());
                            dt.Rows.Add(dr);
                        }
            }
            return dt;
        }

        /// <summary>
        /// 소변조절이 “ㅇ”이면서 배뇨계획이 없는 대상자
        /// </summary>
        /// <param name="_year">4자리</param>
        /// <param name="_month">2자리</param>
        /// <returns></returns>
        public DataTable IsUrineSch(string _year, string _month)
        {
            // Returns null for a month with no rows, otherwise a name, 소변조절 and 배뇨계획 table.
            DataTable dt = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");

            //쿼리버전보다 개별 테이블버전이 속도가 빠르다
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";

            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] k = GetNoUsedData(tb_SAMData, 1);

                dt = new DataTable();
                dt.Columns.Add("이름");
                dt.Columns.Add("소변조절");
                dt.Columns.Add("배뇨계획");

                // Matching is on exact text: column 74 must equal '0' and column 75 must equal
                // '1'. Nothing is parsed, so a cell such as '00' or ' 0' simply fails the test
                // instead of throwing.
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                    if (k[i] == 0)
                        if (tb_SAMData.DefaultView[i][74].ToString() == "0" && tb_SAMData.DefaultView[i][75].ToString() == "1")
                        {
                            DataRow dr = dt.NewRow();
                            dr["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            // Given the test above, 소변조절 always reads 조절할 수 있음 and 배뇨계획 always
                            // reads ○.
                            dr["소변조절"] = GetExcrete(tb_SAMData.DefaultView[i][74].ToString());
                            dr["배뇨계획"] = Ox(tb_SAMData.DefaultView[i][75].ToString());
                            dt.Rows.Add(dr);
                        }
            }

            return dt;
        }

        #endregion
        #endregion

        #region 신경인지장애 100608

        #region 조회

        /// <summary>
        /// 특정월의 유치도뇨관삽입대상이고 소변실금으로 방광훈련을 시행하는 대상자 조회, 100617
        /// </summary>
        /// <param name="_year">4자리</param>
        /// <param name="_month">2자리</param>
        /// <returns></returns>
        public DataTable IsNotInUrine(string _year, string _month)
        {
            // Returns null for a month with no rows, otherwise one row per match with three coded
            // columns.
            DataTable dt = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");

            //쿼리버전보다 개별 테이블버전이 속도가 빠르다
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";

            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] k = GetNoUsedData(tb_SAMData, 1);

                dt = new DataTable();
                dt.Columns.Add("이름");
                dt.Columns.Add("유치도뇨관삽입");
                dt.Columns.Add("소변조절");
                dt.Columns.Add("방광훈련");

                // Applies three exact-text tests: column 81 '0', column 74 '0' and column 76 '1'.
                // Columns 74 and 76 are the same ones IsUrineSch and IsMMSEBladder test, so these
                // reports share codes.
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                    if (k[i] == 0)
                        if (tb_SAMData.DefaultView[i][81].ToString() == "0" && tb_SAMData.DefaultView[i][74].ToString() == "0" && tb_SAMData.DefaultView[i][76].ToString() == "1")
                        {
                            DataRow dr = dt.NewRow();
                            dr["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            // Column 81 has passed the '0' test, so Ox writes X for it and ○ for
                            // column 76.
                            dr["유치도뇨관삽입"] = Ox(tb_SAMData.DefaultView[i][81].ToString());
                            dr["소변조절"] = GetExcrete(tb_SAMData.DefaultView[i][74].ToString());
                            dr["방광훈련"] = Ox(tb_SAMData.DefaultView[i][76].ToString());
                            dt.Rows.Add(dr);
                        }
            }
            return dt;
        }

        /// <summary>
        /// 소변조절이 “ㅇ”이면서 규칙적 도뇨를 시행하지않는 대상자
        /// </summary>
        /// <param name="_year">4자리</param>
        /// <param name="_month">2자리</param>
        /// <returns></returns>
        public DataTable IsInterUrine(string _year, string _month)
        {
            // Returns null for a month with no rows, as the other queries do.
            DataTable dt = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");

            //쿼리버전보다 개별 테이블버전이 속도가 빠르다
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";

            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] k = GetNoUsedData(tb_SAMData, 1);

                dt = new DataTable();
                dt.Columns.Add("이름");
                dt.Columns.Add("소변조절");
                dt.Columns.Add("규칙적 도뇨");

                // Requires column 74 '0' together with column 77 '1'. This mirrors IsUrineSch,
                // with column 77 in place of column 75.
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                    if (k[i] == 0)
                        if (tb_SAMData.DefaultView[i][74].ToString() == "0" && tb_SAMData.DefaultView[i][77].ToString() == "1")
                        {
                            DataRow dr = dt.NewRow();
                            dr["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            dr["소변조절"] = GetExcrete(tb_SAMData.DefaultView[i][74].ToString());
                            dr["규칙적 도뇨"] = Ox(tb_SAMData.DefaultView[i][77].ToString());
                            dt.Rows.Add(dr);
                        }
            }

            return dt;
        }

        #endregion
        #endregion

        #region 파킨슨질환 100630

        #region 조회

        /// <summary>
        /// 하지마비이면서 방광훈련시행하기 대상자
        /// </summary>
        /// <param name="_year">4자리</param>
        /// <param name="_month">2자리</param>
        /// <returns></returns>
        public DataTable IsParaTrain(string _year, string _month)
        {
            // Returns null for a month with no rows.
            DataTable dt = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");

            //쿼리버전보다 개별 테이블버전이 속도가 빠르다
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";

            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] k = GetNoUsedData(tb_SAMData, 1);

                dt = new DataTable();
                dt.Columns.Add("이름");
                dt.Columns.Add("하지마비");
                dt.Columns.Add("방광훈련");

                // Columns 95 and 76 must both be '1', so both output flags always read ○.
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                    if (k[i] == 0)
                        if (tb_SAMData.DefaultView[i][95].ToString() == "1" && tb_SAMData.DefaultView[i][76].ToString() == "1")
                        {
                            DataRow dr = dt.NewRow();
                            dr["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            dr["하지마비"] = Ox(tb_SAMData.DefaultView[i][95].ToString());
                            dr["방광훈련"] = Ox(tb_SAMData.DefaultView[i][76].ToString());
                            dt.Rows.Add(dr);
                        }
            }
            return dt;
        }

        /// <summary>
        /// 하지마비이면서 배뇨계획이 없는 대상자
        /// </summary>
        /// <param name="_year">4자리</param>
        /// <param name="_month">2자리</param>
        /// <returns></returns>
        public DataTable IsParaSch(string _year, string _month)
        {
            // Returns null for a month with no rows.
            DataTable dt = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");

            //쿼리버전보다 개별 테이블버전이 속도가 빠르다
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";

            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] k = GetNoUsedData(tb_SAMData, 1);

                dt = new DataTable();
                dt.Columns.Add("이름");
                dt.Columns.Add("하지마비");
                dt.Columns.Add("배뇨계획");

                // Shares the column 95 test with IsParaTrain but swaps column 76 for column 75,
                // the column IsUrineSch shows as 배뇨계획.
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                    if (k[i] == 0)
                        if (tb_SAMData.DefaultView[i][95].ToString() == "1" && tb_SAMData.DefaultView[i][75].ToString() == "1")
                        {
                            DataRow dr = dt.NewRow();
                            dr["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            dr["하지마비"] = Ox(tb_SAMData.DefaultView[i][95].ToString());
                            dr["배뇨계획"] = Ox(tb_SAMData.DefaultView[i][75].ToString());
                            dt.Rows.Add(dr);
                        }
            }

            return dt;
        }

        /// <summary>
        /// 사지마비이면서 방광훈련시행하기 대상자
        /// </summary>
        /// <param name="_year">4자리</param>
        /// <param name="_month">2자리</param>
        /// <returns></returns>
        public DataTable IsDipTrain(string _year, string _month)
        {
            // Returns null for a month with no rows.
            DataTable dt = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");

            //쿼리버전보다 개별 테이블버전이 속도가 빠르다
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";

            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] k = GetNoUsedData(tb_SAMData, 1);

                dt = new DataTable();
                dt.Columns.Add("이름");
                dt.Columns.Add("사지마비");
                dt.Columns.Add("방광훈련");

                // Same shape as IsParaTrain, with column 96 in place of column 95.
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                    if (k[i] == 0)
                        if (tb_SAMData.DefaultView[i][96].ToString() == "1" && tb_SAMData.DefaultView[i][76].ToString() == "1")
                        {
                            DataRow dr = dt.NewRow();
                            dr["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            dr["사지마비"] = Ox(tb_SAMData.DefaultView[i][96].ToString());
                            dr["방광훈련"] = Ox(tb_SAMData.DefaultView[i][76].ToString());
                            dt.Rows.Add(dr);
                        }
            }
            return dt;
        }

        /// <summary>
        /// 사지마비이면서 배뇨계획이 없는 대상자
        /// </summary>
        /// <param name="_year">4자리</param>
        /// <param name="_month">2자리</param>
        /// <returns></returns>
        public DataTable IsDipSch(string _year, string _month)
        {
            // Returns null for a month with no rows.
            DataTable dt = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");

            //쿼리버전보다 개별 테이블버전이 속도가 빠르다
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";

            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] k = GetNoUsedData(tb_SAMData, 1);

                dt = new DataTable();
                dt.Columns.Add("이름");
                dt.Columns.Add("사지마비");
                dt.Columns.Add("배뇨계획");

                // Tests column 96 with column 75, the counterpart of IsParaSch.
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                    if (k[i] == 0)
                        if (tb_SAMData.DefaultView[i][96].ToString() == "1" && tb_SAMData.DefaultView[i][75].ToString() == "1")
                        {
                            DataRow dr = dt.NewRow();
                            dr["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            dr["사지마비"] = Ox(tb_SAMData.DefaultView[i][96].ToString());
                            dr["배뇨계획"] = Ox(tb_SAMData.DefaultView[i][75].ToString());
                            dt.Rows.Add(dr);
                        }
            }
            return dt;
        }

        #endregion
        #endregion

        #region 객담 100702

        #region 조회

        /// <summary>
        /// 유치도뇨관이면서 배뇨관련 루(Line) 관리를 하는 대상자
        /// </summary>
        /// <param name="_year">4자리</param>
        /// <param name="_month">2자리</param>
        /// <returns></returns>
        public DataTable IsInUnrination(string _year, string _month)
        {
            // Returns null for a month with no rows.
            DataTable dt = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");

            //쿼리버전보다 개별 테이블버전이 속도가 빠르다
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";

            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] k = GetNoUsedData(tb_SAMData, 1);

                dt = new DataTable();
                dt.Columns.Add("이름");
                dt.Columns.Add("유치도뇨관");
                dt.Columns.Add("배뇨관련 루 관리");

                // Columns 188 and 81 must both be '1'. The test reads 188 first, but the output
                // lists column 81 before column 188.
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                    if (k[i] == 0)
                        if (tb_SAMData.DefaultView[i][188].ToString() == "1" && tb_SAMData.DefaultView[i][81].ToString() == "1")
                        {
                            DataRow dr = dt.NewRow();
                            dr["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            dr["유치도뇨관"] = Ox(tb_SAMData.DefaultView[i][81].ToString());
                            dr["배뇨관련 루 관리"] = Ox(tb_SAMData.DefaultView[i][188].ToString());
                            dt.Rows.Add(dr);
                        }
            }
            return dt;
        }

        /// <summary>
        /// 방광훈련이면서 배뇨관련 루(Line) 관리를 하는 대상자
        /// </summary>
        /// <param name="_year">4자리</param>
        /// <param name="_month">2자리</param>
        /// <returns></returns>
        public DataTable IsTrainUnri(string _year, string _month)
        {
            // Returns null for a month with no rows.
            DataTable dt = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");

            //쿼리버전보다 개별 테이블버전이 속도가 빠르다
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";

            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] k = GetNoUsedData(tb_SAMData, 1);

                dt = new DataTable();
                dt.Columns.Add("이름");
                dt.Columns.Add("방광훈련");
                dt.Columns.Add("배뇨관련 루 관리");

                // Tests column 188 with column 76, using the same column 188 test as
                // IsInUnrination.
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                    if (k[i] == 0)
                        if (tb_SAMData.DefaultView[i][188].ToString() == "1" && tb_SAMData.DefaultView[i][76].ToString() == "1")
                        {
                            DataRow dr = dt.NewRow();
                            dr["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            dr["방광훈련"] = Ox(tb_SAMData.DefaultView[i][76].ToString());
                            dr["배뇨관련 루 관리"] = Ox(tb_SAMData.DefaultView[i][188].ToString());
                            dt.Rows.Add(dr);
                        }
            }
            return dt;
        }

        /// <summary>
        /// 중심정맥영양하면서 정맥내 영양을 하고 있는 대상자
        /// </summary>
        /// <param name="_year">4자리</param>
        /// <param name="_month">2자리</param>
        /// <returns></returns>
        public DataTable IsCVNIntra(string _year, string _month)
        {
            // Returns null for a month with no rows.
            DataTable dt = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");

            //쿼리버전보다 개별 테이블버전이 속도가 빠르다
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";

            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] k = GetNoUsedData(tb_SAMData, 1);

                dt = new DataTable();
                dt.Columns.Add("이름");
                dt.Columns.Add("중심정맥영양");
                dt.Columns.Add("정맥내 영양");

                // Columns 201 and 152 must both be '1', so both flags read ○.
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                    if (k[i] == 0)
                        if (tb_SAMData.DefaultView[i][201].ToString() == "1" && tb_SAMData.DefaultView[i][152].ToString() == "1")
                        {
                            DataRow dr = dt.NewRow();
                            dr["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            dr["중심정맥영양"] = Ox(tb_SAMData.DefaultView[i][201].ToString());
                            dr["정맥내 영양"] = Ox(tb_SAMData.DefaultView[i][152].ToString());
                            dt.Rows.Add(dr);
                        }
            }
            return dt;
        }

        /// <summary>
        /// 중심정맥영양하면서 경관영양을 하고 있는 대상자
        /// </summary>
        /// <param name="_year">4자리</param>
        /// <param name="_month">2자리</param>
        /// <returns></returns>
        public DataTable IsCVNIntub(string _year, string _month)
        {
            // Returns null for a month with no rows.
            DataTable dt = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");

            //쿼리버전보다 개별 테이블버전이 속도가 빠르다
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";

            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] k = GetNoUsedData(tb_SAMData, 1);

                dt = new DataTable();
                dt.Columns.Add("이름");
                dt.Columns.Add("중심정맥영양");
                dt.Columns.Add("경관영양");

                // Tests column 201 with column 153 in place of the column 152 that IsCVNIntra
                // uses.
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                    if (k[i] == 0)
                        if (tb_SAMData.DefaultView[i][201].ToString() == "1" && tb_SAMData.DefaultView[i][153].ToString() == "1")
                        {
                            DataRow dr = dt.NewRow();
                            dr["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                            dr["중심정맥영양"] = Ox(tb_SAMData.DefaultView[i][201].ToString());
                            dr["경관영양"] = Ox(tb_SAMData.DefaultView[i][153].ToString());
                            dt.Rows.Add(dr);
                        }
            }
            return dt;
        }

        /// <summary>
        /// 체중 20kg 미만이면서 만19세 이상인 대상자
        /// </summary>
        /// <param name="_year">4자리</param>
        /// <param name="_month">2자리</param>
        /// <returns></returns>
        public DataTable IsUnder20(string _year, string _month)
        {
            // Like the other queries, this returns null for a month with no rows. Here a row can
            // also be dropped after it passes the flag and weight tests, once its age has been
            // computed.
            DataTable dt = null;
            string year = Convert.ToInt32(_year).ToString("0###");
            string month = Convert.ToInt32(_month).ToString("0#");

            //쿼리버전보다 개별 테이블버전이 속도가 빠르다
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) = '" + year + month + "'";
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC";

            if (tb_SAMData.DefaultView.Count > 0)
            {
                int[] k = GetNoUsedData(tb_SAMData, 1);

                dt = new DataTable();
                dt.Columns.Add("이름");
                dt.Columns.Add("나이");
                dt.Columns.Add("체중");

                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                    if (k[i] == 0)
                        if (tb_SAMData.DefaultView[i][145].ToString() == "1")
                            if (Convert.ToDouble(tb_SAMData.DefaultView[i][146].ToString()) < 20)
                            {
                                // Only the first two characters of column 2 are read as the birth
                                // year. Convert.ToInt32 throws if they are not digits, and a value
                                // shorter than 7 characters throws in the Substring calls here.
                                int birthYY = Convert.ToInt32(tb_SAMData.DefaultView[i][2].ToString().Substring(0, 2));
                                // The age is a plain year difference with no month or day, so it
                                // can be one higher than the completed age. For example, YY = 85
                                // gives Now.Year − 1985.
                                int age = DateTime.Now.Year - (1900 + birthYY);
                                // A '3' or '4' at index 6 moves the birth year one century later.
                                // With YY = 05, the age becomes Now.Year − 1905 − 100, which is
                                // Now.Year − 2005.
                                if (tb_SAMData.DefaultView[i][2].ToString().Substring(6, 1) == "3" || tb_SAMData.DefaultView[i][2].ToString().Substring(6, 1) == "4") age -= 100;

                                // Rows under 19 are dropped only after the flag and weight tests,
                                // so the age is never worked out for heavier rows.
                                if (age < 19)
                                    continue;

                                DataRow dr = dt.NewRow();
                                dr["이름"] = tb_SAMData.DefaultView[i][1].ToString();
                                // Age and weight are stored as text with 세 and kg appended, not as
                                // numbers.
                                dr["나이"] = age.ToString() + "세";
                                dr["체중"] = tb_SAMData.DefaultView[i][146].ToString() + "kg";
                                dt.Rows.Add(dr);

                            }
            }
            return dt;
        }

        #endregion
        #endregion

        /// <summary>
        /// 데이터베이스에 있는 년도를 최신이면서 중복되지 않게 가져옴
        /// </summary>
        /// <returns></returns>
        public List<string> GetYears()
        {
            // Returns an empty list when tb_SAMData has no rows.
            List<string> years = new List<string>();
            // Clearing the filter left by a query lets every month in the table appear. Afterwards
            // the view stays unfiltered and sorted descending until another method resets it.
            tb_SAMData.DefaultView.RowFilter = null;
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " DESC";
            // ToTable keeps the view order, so the list follows the descending sort. Distinct
            // applies to the whole pat_file_name value, so the loop skips a repeated month.
            DataTable dtTemp = tb_SAMData.DefaultView.ToTable(true, "pat_file_name");

            // Substring(9, 6) is the zero-based form of the 1-based Substring(..., 10, 6) in the
            // query filters, so each entry has the shape of the year+month text those filters
            // compare. A pat_file_name shorter than 15 characters throws
            // ArgumentOutOfRangeException. Contains keeps only the first occurrence in view order.
            for (int i = 0; i < dtTemp.Rows.Count; i++)
                if (!years.Contains(dtTemp.Rows[i][0].ToString().Substring(9, 6)))
                    years.Add(dtTemp.Rows[i][0].ToString().Substring(9, 6));

            return years;
        }

        #region 패턴 함수

        /// <summary>
        /// 일상생활활동 점수 합계
        /// </summary>
        /// <param name="eat"></param>
        /// <param name="bodyPosition"></param>
        /// <param name="moveSit"></param>
        /// <param name="useToilet"></param>
        /// <returns></returns>
        private int GetADL(string eat, string bodyPosition, string moveSit, string useToilet)
        {
            // int.Parse throws on null, empty or non-numeric input, so all four codes must be
            // plain integers.
            int eatTemp = int.Parse(eat);
            int bodyPositionTemp = int.Parse(bodyPosition);
            int moveSitTemp = int.Parse(moveSit);
            int useToiletTemp = int.Parse(useToilet);

            // Each code is raised by one, except 8, which scores 5 just like code 4. So '0' gives
            // 1, '4' gives 5 and '8' gives 5.
            if (eatTemp == 8) eatTemp = 5;
            else eatTemp++;
            if (bodyPositionTemp == 8) bodyPositionTemp = 5;
            else bodyPositionTemp++;
            if (moveSitTemp == 8) moveSitTemp = 5;
            else moveSitTemp++;
            if (useToiletTemp == 8) useToiletTemp = 5;
            else useToiletTemp++;

            // With every code in 0 to 4 or 8, the sum stays between 4 and 20. For example, eat
            // '0', position '2', sit '4' and toilet '8' give 1 + 3 + 5 + 5 = 14.
            return eatTemp + bodyPositionTemp + moveSitTemp + useToiletTemp;
        }
        /// <summary>
        /// 문자열로 되어있는 날짜데이터를 년월일로 분할
        /// </summary>
        /// <param name="strDate">'20101010'과 같은 형식의 문자열.문자열 길이가 어떻든 분할</param>
        /// <returns></returns>
        private string[] GetCheckDate(string strDate)
        {
            // The array starts with three null slots, and any slot the input is too short to fill
            // stays null.
            string[] checkDate = new string[3];

            // The empty catch swallows the exception from Substring or from a null input. A
            // six-character input fills the first two slots and leaves the third null, and a null
            // input returns all nulls. Characters after the eighth are ignored.
            try
            {
                checkDate[0] = strDate.Substring(0, 4);
                checkDate[1] = strDate.Substring(4, 2);
                checkDate[2] = strDate.Substring(6, 2);
            }
            catch
            {
            }

            return checkDate;
        }
        /// <summary>
        /// 일상생활활동평가 -> '49' ~ '52'
        /// </summary>
        /// <param name="strElement"></param>
        /// <returns></returns>
        private string BodFunction(string strElement)
        {
            // Any text other than 0 to 4 or 8, including null or empty, gives 값없음, so this method
            // never returns null.
            string function;

            switch (strElement)
            {
                case "0":
                    function = "완전자립";
                    break;
                case "1":
                    function = "감독필요";
                    break;
                case "2":
                    function = "약간의도움";
                    break;
                case "3":
                    function = "상당한도움";
                    break;
                case "4":
                    function = "전적인도움";
                    break;
                case "8":
                    function = "행위발생안함";
                    break;
                default:
                    function = "값없음";
                    break;
            }

            return function;
        }
        /// <summary>
        /// ※ 행동증상
        /// </summary>
        /// <param name="strElement"></param>
        /// <returns></returns>
        private string Behavior(string strElement)
        {
            // Codes 0 to 3 map to frequency labels, and anything else, null included, gives 값없음.
            string behavior;

            switch (strElement)
            {
                case "0":
                    behavior = "없음";
                    break;
                case "1":
                    behavior = "가끔(1일)";
                    break;
                case "2":
                    behavior = "자주(2일 이상)";
                    break;
                case "3":
                    behavior = "매우 자주(매일)";
                    break;
                default:
                    behavior = "값없음";
                    break;
            }
            return behavior;
        }
        /// <summary>
        /// 칼로리(단백질-에너지 결핍)
        /// </summary>
        /// <param name="strElement"></param>
        /// <returns></returns>
        private string Calory(string strElement)
        {
            // Codes 0 to 4 give percent bands. Unlike BodFunction and Behavior, an unknown code
            // returns an empty string rather than a label.
            string define;

            switch (strElement)
            {
                case "0":
                    define = "없음";
                    break;
                case "1":
                    define = "1~25%";
                    break;
                case "2":
                    define = "26~50%";
                    break;
                case "3":
                    define = "51~75%";
                    break;
                case "4":
                    define = "76~100%";
                    break;
                default:
                    define = "";
                    break;
            }

            return define;
        }
        /// <summary>
        /// Maps a code from 0 to 5 to a daily volume band, with 5 as the top band. Any other input
        /// returns an empty string.
        /// </summary>
        private string Fluid(string strElement)
        {
            string define;

            switch (strElement)
            {
                case "0":
                    define = "없음";
                    break;
                case "1":
                    define = "일일 1~500㎖";
                    break;
                case "2":
                    define = "일일 501~1000㎖";
                    break;
                case "3":
                    define = "일일 1001~1500㎖";
                    break;
                case "4":
                    define = "일일 1501~2000㎖";
                    break;
                case "5":
                    define = "일일 2001㎖";
                    break;
                default:
                    define = "";
                    break;
            }

            return define;
        }
        /// <summary>
        /// Turns '1' into ○ and '0' into X. Every other value, null and empty included, gives 표시없음,
        /// so the query tables always show some label for a flag.
        /// </summary>
        private string Ox(string strElement)
        {
            string val = null;

            if (strElement == "1")
                val = "○";
            else if (strElement == "0")
                val = "X";
            else
                val = "표시없음";

            return val;
        }
        /// <summary>
        /// 의사결정력
        /// </summary>
        /// <param name="strElement"></param>
        /// <returns></returns>
        private string DecisionMaking(string strElement)
        {
            // Codes 0 to 3 map to decision-making descriptions, and any other input returns 표시없음.
            string define;

            switch (strElement)
            {
                case "0":
                    define = "스스로 일관성있고 합리적인 의사결정을 함";
                    break;
                case "1":
                    define = "새로운 상황에서만 의사결정이 어려움이 있음";
                    break;
                case "2":
                    define = "인식기술이 다소 손상됨";
                    break;
                case "3":
                    define = "인식기술이 심하게 손상됨";
                    break;
                default:
                    define = "표시없음";
                    break;
            }

            return define;
        }
        /// <summary>
        /// 공백'' Or Null Or '00000000'인지 조사
        /// </summary>
        /// <param name="strElement"></param>
        /// <returns></returns>
        private bool IsFilled(string strElement)
        {
            bool val = false;

            // Returns false only for null, an empty string or exactly eight '0' characters.
            // Whitespace or a shorter run of zeros such as '0000' counts as filled.
            if (strElement != null && strElement != string.Empty && strElement != "00000000")
                val = true;

            return val;
        }
        #endregion 패턴 함수

        #region 규격화

        /// <summary>
        /// Maps codes 1 to 3 to assessment-kind labels. Codes start at 1 here, so '0' and any other
        /// input return an empty string.
        /// </summary>
        private string GetScoreDiv(string strElement)
        {
            string div;

            switch (strElement)
            {
                case "1":
                    div = "입원 평가";
                    break;
                case "2":
                    div = "계속 입원";
                    break;
                case "3":
                    div = "이전 환자평가표";
                    break;
                default:
                    div = "";
                    break;
            }
            return div;
        }
        /// <summary>
        /// 입원 전 거주양식
        /// </summary>
        /// <param name="strElement">5,6 값은 구(1등급이하저소득층) 평가표에만 존재</param>
        /// <returns></returns>
        private string GetBeforeLive(string strElement)
        {
            // Seven codes run from 1 to 7, and anything else returns an empty string.
            string define;

            switch (strElement)
            {
                case "1":
                    define = "집거주(간호받음)";
                    break;
                case "2":
                    define = "집거주(간호받지않음)";
                    break;
                case "3":
                    define = "요양시설/그룹홈";
                    break;
                case "4":
                    define = "급성기병원";
                    break;
                case "5":
                    define = "요양병원";
                    break;
                case "6":
                    define = "정신병원/정신시설";
                    break;
                case "7":
                    define = "기타";
                    break;
                default:
                    define = "";
                    break;
            }

            return define;
        }
        /// <summary>
        /// Maps education codes 1 to 6, with 6 meaning 확인 불가. Other input gives an empty string.
        /// </summary>
        private string GetEduStan(string strElement)
        {
            string define;

            switch (strElement)
            {
                case "1":
                    define = "무학";
                    break;
                case "2":
                    define = "초졸(퇴)";
                    break;
                case "3":
                    define = "중졸(퇴)";
                    break;
                case "4":
                    define = "고졸(퇴)";
                    break;
                case "5":
                    define = "대졸(퇴) 이상";
                    break;
                case "6":
                    define = "확인 불가";
                    break;
                default:
                    define = "";
                    break;
            }

            return define;
        }
        /// <summary>
        /// 등급 및 이용서비스
        /// </summary>
        /// <param name="strElement"></param>
        /// <returns></returns>
        private string Get장기요양등급및신청(string strElement)
        {
            // Application-status codes run from 1 to 6, and other input returns an empty string.
            string val;

            switch (strElement)
            {
                case "1":
                    val = "해당사항 없음";
                    break;
                case "2":
                    val = "미신청";
                    break;
                case "3":
                    val = "신청 중";
                    break;
                case "4":
                    val = "신청하였으나 인정 못 받음";
                    break;
                case "5":
                    val = "등급 내 자";
                    break;
                case "6":
                    val = "등급 외 자";
                    break;
                default:
                    val = "";
                    break;
            }

            return val;
        }
        /// <summary>
        /// 등급 및 이용서비스
        /// </summary>
        /// <param name="strElement"></param>
        /// <returns></returns>
        private string Get장기요양등급및이용서비스등급(string strElement)
        {
            // Code 4 covers two grades in one label (4~5등급) and code 5 maps to 인지지원등급, so above 3
            // the code no longer equals the grade number. Other input returns an empty string.
            string val;

            switch (strElement)
            {
                case "1":
                    val = "1등급 ";
                    break;
                case "2":
                    val = "2등급";
                    break;
                case "3":
                    val = "3등급";
                    break;
                case "4":
                    val = "4~5등급";
                    break;
                case "5":
                    val = "인지지원등급";
                    break;
                case "6":
                    val = "확인 불가";
                    break;
                default:
                    val = "";
                    break;
            }

            return val;
        }
        /// <summary>
        /// Codes start at 1, not 0. Code 1 means no delirium, and 2 and 3 differ by whether it
        /// arose before or within the last 7 days. Other input gives an empty string.
        /// </summary>
        private string GetDelirium(string strElement)
        {
            string define;

            switch (strElement)
            {
                case "1":
                    define = "섬망 없음";
                    break;
                case "2":
                    define = "섬망 있으나, 지난 7일 이전에 발생함";
                    break;
                case "3":
                    define = "섬망 있으나, 지난 7일 이내에 발생, 악화";
                    break;
                default:
                    define = "";
                    break;
            }

            return define;
        }
        /// <summary>
        /// 단기기억회상
        /// </summary>
        /// <param name="strElement"></param>
        /// <returns></returns>
        private string GetShortMemory(string strElement)
        {
            // Codes 0 to 2, where 2 is 확인 불가 rather than a further level of recall. Other input
            // returns an empty string.
            string define;

            switch (strElement)
            {
                case "0":
                    define = "정상(세 낱말 모두 기억함)";
                    break;
                case "1":
                    define = "이상 있음(두 낱말 이하 기억함)";
                    break;
                case "2":
                    define = "확인 불가";
                    break;
                default:
                    define = "";
                    break;
            }

            return define;
        }
        /// <summary>
        /// 이해능력
        /// </summary>
        /// <param name="strElement"></param>
        /// <returns></returns>
        private string GetUnderAbility(string strElement)
        {
            // Codes 0 to 3 run from full to little or no understanding, and other input returns an
            // empty string.
            string define;

            switch (strElement)
            {
                case "0":
                    define = "이해시킴";
                    break;
                case "1":
                    define = "대부분 이해시킴";
                    break;
                case "2":
                    define = "가끔 이해시킴";
                    break;
                case "3":
                    define = "거의/전혀 이해시키지 못함";
                    break;
                default:
                    define = "";
                    break;
            }

            return define;
        }
        /// <summary>
        /// 표시과정 ※ 실금상태
        /// </summary>
        /// <param name="strElement"></param>
        /// <returns></returns>
        private string GetExcrete(string strElement)
        {
            // Codes 0 to 3 run from controlled to uncontrolled. The query methods call this only
            // on rows whose column 74 is '0', so there it always returns 조절할 수 있음.
            string define;

            switch (strElement)
            {
                case "0":
                    define = "조절할 수 있음";
                    break;
                case "1":
                    define = "가끔 실금함";
                    break;
                case "2":
                    define = "자주 실금함";
                    break;
                case "3":
                    define = "조절 못함";
                    break;
                default:
                    define = "";
                    break;
            }
            return define;
        }
        #endregion 규격화
    }
}
