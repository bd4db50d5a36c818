/*
 * Sorts the insured persons in one month's rows of tb_SAMData into addition categories by
 * appending their trimmed InsuredN01 names to the caller's lists. The table's default view is
 * first filtered to the target year-month and sorted. GetNoUsedData then marks positions to skip.
 * Each remaining row runs through an else-if chain, so it lands in at most one of the scatacratia,
 * bed-sore, coma or diplegia lists, or in the exception list when UseScenes is "1". A row added to
 * a category list with the urinary catheter flag "1" is also added to the urethral list. The lists
 * are appended to, never cleared.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.Sql;

namespace DradaRel.DBCtrl
{
    public partial class MDData
    {
        // 対象年月のデータから各加算の該当者をリストに振り分ける
        public string GetProprietyEstimate_highure(string _year, string _month, ref List<string> _listUrethralName, ref List<string> _listScatacratiaName,
            ref List<string> _list3OverBedSoreName, ref List<string> _listComaName, ref List<string> _listDiplegiaName, ref List<string> _listExcep)
        {
            // Nothing assigns this again, so the caller always gets an empty string back.
            string strMessage = "";

            // "0###" and "0#" pad to at least four and two digits, so year "2024" and month "4"
            // give "2024" and "04", and the filter compares against "202404"; Convert.ToInt32
            // throws on non-numeric text.
            string sYear = System.Convert.ToInt32(_year).ToString("0###");
            string sMonth = System.Convert.ToInt32(_month).ToString("0#");
            // 加算カウンター
            int excuteCount = 0;
            // These tallies stay local to the method; only the ref lists carry results out.
            int SC_highure = 0;
            int threeOBS_highure = 0;	// 3点以上の加算
            int C_highure = 0;			// 昏睡覚醒ハイユア
            int D_highure = 0;			// 片麻痺ハイユア
            int U_highure = 0;			// 泌尿

            // Counts rows sent to _listExcep because their UseScenes is "1".
            int incompatibleCount = 0;

            // 絞込	利用年月と対象年月が同じもの
            tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[(int)MDDB_SAM.UseM_index][(int)FIELDatr.Name] + ", 10, 6) = '" + sYear + sMonth + "'";
            // ソート 利用月 > 被保険者名 > 旧保険者名 > 受付番号
            tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[(int)MDDB_SAM.UseM_index][(int)FIELDatr.Name] + " ASC, " +
                                            fieldDB.listInfoField_SAM[(int)MDDB_SAM.InsuredN01_index][(int)FIELDatr.Name] + " ASC, " +
                                            fieldDB.listInfoField_SAM[(int)MDDB_SAM.InsuredN02_index][(int)FIELDatr.Name] + " ASC, " +
                                            fieldDB.listInfoField_SAM[(int)MDDB_SAM.AccNumb_index][(int)FIELDatr.Name] + " DESC";
            // 保険者コード確認用
            string hcode = "";
            // The filter and sort set above stay on tb_SAMData.DefaultView after the method
            // returns, and the loop walks rows in this filtered, sorted order.
            if (tb_SAMData.DefaultView.Count > 0)
            {
                // iCnt is read by the same position i as the view, and an entry of 1 skips that
                // row, so it needs at least as many entries as the view has rows.
                int[] iCnt = GetNoUsedData(tb_SAMData, 1);

                // 重複しているデータと削除指定されているレセプトの受付番号はリストに登録しない
                #region データ数だけローカル変数に代入・判別をする
                for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
                {
                    // テーブルのローカル変数
                    DataRow dr = tb_SAMData.DefaultView[i].Row;
                    // Fields are read from the row's ItemArray by MDDB_SAM index.
                    object[] objs = dr.ItemArray;

                    // Runs for every row, skipped ones included, and Substring throws unless
                    // column 211 holds at least 13 characters.
                    hcode = objs[211].ToString().Substring(9, 4);

                    // 使用しないデータは処理しない
                    if (iCnt[i] == 1)
                    { continue; }

                    // The else-if chain takes the first match: ttlAreaCls "3" wins over the
                    // bed-sore totals, which win over the coma scores, which win over the
                    // hemiplegia flags; a row with ttlAreaCls "3" and ttlDecub 2 goes only to
                    // _listScatacratiaName.
                    if (objs[(int)MDDB_SAM.ttlAreaCls_index].ToString() == "3")
                    {
                        // 利用場面の確認
                        if (objs[(int)MDDB_SAM.UseScenes_index].ToString() != "1")
                        {
                            // Every branch follows this pattern: UseScenes other than "1" adds the
                            // name to the category list, while UseScenes "1" sends it only to
                            // _listExcep.
                            excuteCount++;
                            // 該当リストへの挿入
                            _listScatacratiaName.Add(objs[(int)MDDB_SAM.InsuredN01_index].ToString().Trim());
                            #region カウント
                            SC_highure++;

                            // The urethral list comes on top of the category list, so one name can
                            // appear in both.
                            if (objs[(int)MDDB_SAM.UrUrinaryCath_index].ToString() == "1")
                            {
                                _listUrethralName.Add(objs[(int)MDDB_SAM.InsuredN01_index].ToString().Trim());
                                U_highure++;
                            }
                            #endregion
                        }
                        else
                        {
                            // 除外加算に該当する
                            _listExcep.Add(objs[(int)MDDB_SAM.InsuredN01_index].ToString().Trim());
                            // A row that matches a category but has UseScenes "1" is added to no
                            // category list.
                            incompatibleCount++;
                        }
                    }
                    else if (System.Convert.ToInt32(objs[(int)MDDB_SAM.ttlDecub_index]) >= 1 ||
                                System.Convert.ToInt32(objs[(int)MDDB_SAM.ttlUJust_index]) >= 1)
                    {
                        // 利用場面の確認
                        if (objs[(int)MDDB_SAM.UseScenes_index].ToString() != "1")
                        {
                            // Reached when either total is 1 or more, e.g. ttlDecub 0 and ttlUJust
                            // 1; a DBNull or non-numeric value in either column makes
                            // Convert.ToInt32 throw.
                            excuteCount++;
                            #region リスト登録
                            // 該当リストへの挿入
                            _list3OverBedSoreName.Add(objs[(int)MDDB_SAM.InsuredN01_index].ToString().Trim());
                            #endregion
                            #region カウント
                            threeOBS_highure++;

                            // Same catheter test as the other branches, so bed-sore rows also feed
                            // _listUrethralName.
                            if (objs[(int)MDDB_SAM.UrUrinaryCath_index].ToString() == "1")
                            {
                                _listUrethralName.Add(objs[(int)MDDB_SAM.InsuredN01_index].ToString().Trim());
                                U_highure++;
                            }
                            #endregion
                        }
                        else
                        {
                            // 除外加算に該当する
                            _listExcep.Add(objs[(int)MDDB_SAM.InsuredN01_index].ToString().Trim());
                            incompatibleCount++;
                        }
                    }
                    else if (objs[(int)MDDB_SAM.currentExist_index].ToString() == "1" &&
                             System.Convert.ToInt32(objs[(int)MDDB_SAM.ttlAwakening_index]) >= 4 &&
                             System.Convert.ToInt32(objs[(int)MDDB_SAM.ImmAwakening_index]) >= 4 &&
                             System.Convert.ToInt32(objs[(int)MDDB_SAM.EyeExpression_index]) >= 4 &&
                             System.Convert.ToInt32(objs[(int)MDDB_SAM.Speak_index]) >= 4 &&
                             System.Convert.ToInt32(objs[(int)MDDB_SAM.Myotonic_index]) >= 4 &&
                             System.Convert.ToInt32(objs[(int)MDDB_SAM.EscOwnPost_index]) >= 4 &&
                             System.Convert.ToInt32(objs[(int)MDDB_SAM.DecCog_index]) >= 4 &&
                             System.Convert.ToInt32(objs[(int)MDDB_SAM.Abnormality_index]) >= 4 &&
                             System.Convert.ToInt32(objs[(int)MDDB_SAM.ExAnimal_index]) >= 4 &&
                             System.Convert.ToInt32(objs[(int)MDDB_SAM.OropharyngealM_index]) >= 4)
                    {
                        // 利用場面の確認
                        if (objs[(int)MDDB_SAM.UseScenes_index].ToString() != "1")
                        {
                            // Reached only with currentExist "1" and all ten scores at 4 or more;
                            // a single score of 3 drops the row through to the hemiplegia test.
                            excuteCount++;
                            #region リスト登録
                            // 該当リストへの挿入
                            _listComaName.Add(objs[(int)MDDB_SAM.InsuredN01_index].ToString().Trim());
                            #endregion
                            #region カウント
                            // Coma rows are counted only after failing both earlier tests, so a
                            // row with ttlDecub 1 is never counted here.
                            C_highure++;

                            if (objs[(int)MDDB_SAM.UrUrinaryCath_index].ToString() == "1")
                            {
                                _listUrethralName.Add(objs[(int)MDDB_SAM.InsuredN01_index].ToString().Trim());
                                U_highure++;
                            }
                            #endregion
                        }
                        else
                        {
                            // 除外加算に該当する
                            _listExcep.Add(objs[(int)MDDB_SAM.InsuredN01_index].ToString().Trim());
                            incompatibleCount++;
                        }
                    }
                    else if (objs[(int)MDDB_SAM.LimbHemiplegia_index].ToString() == "1" ||
                             objs[(int)MDDB_SAM.TrunkHemiplegia_index].ToString() == "1" ||
                             objs[(int)MDDB_SAM.Diplegia_index].ToString() == "1")
                    {
                        // 利用場面の確認
                        if (objs[(int)MDDB_SAM.UseScenes_index].ToString() != "1")
                        {
                            // Any one of the limb, trunk or diplegia flags set to "1" is enough to
                            // reach this branch.
                            excuteCount++;
                            #region リスト登録
                            // 該当リストへの挿入
                            _listDiplegiaName.Add(objs[(int)MDDB_SAM.InsuredN01_index].ToString().Trim());
                            #endregion
                            #region カウント
                            // This is the last category; a row matching none of the four is added
                            // to no list.
                            D_highure++;

                            if (objs[(int)MDDB_SAM.UrUrinaryCath_index].ToString() == "1")
                            {
                                _listUrethralName.Add(objs[(int)MDDB_SAM.InsuredN01_index].ToString().Trim());
                                U_highure++;
                            }
                            #endregion
                        }
                        else
                        {
                            // 除外加算に該当する
                            _listExcep.Add(objs[(int)MDDB_SAM.InsuredN01_index].ToString().Trim());
                            // After the chain, a row that matches nothing only raises excuteCount
                            // from 0 to 1 and changes no list.
                            incompatibleCount++;
                        }
                    }
                    else if (excuteCount == 0)
                        excuteCount = 1;
                }
                #endregion
            }
            // Results reach the caller only through the ref lists, and a name repeats there when
            // several unskipped rows carry it.
            return strMessage;
        }
    }
}
