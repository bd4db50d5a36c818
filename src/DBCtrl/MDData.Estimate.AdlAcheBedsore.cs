/*
 * Compares each patient's assessment rows from the month before a requested month with their rows
 * from that month, and sorts patient codes into caller-supplied result lists by how chosen item
 * scores moved. All five methods share one pattern. Each filters and sorts tb_SAMData's
 * DefaultView to the two-month window, walks it once and stores previous-month rows in parallel
 * lists. For each current-month row it then looks back for the first stored row with the same code
 * (item 2) and name (item 3) that passes a shared inclusion test. The methods differ only in which
 * items they read and how they classify the pair, and results are only appended to the ref lists,
 * which are never cleared here.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

namespace DradaRel.DBCtrl
{
	public partial class MDData
	{
		// Every method below overwrites RowFilter and Sort on tb_SAMData's DefaultView and leaves
		// them set on return.
		
		#region 타당성 검토 리스트 훑기
		#region keepADL 및 impADL 정보에서 현재 달의 의료 최고도 100점만 불러옴.
		// keepADL 및 impADL 정보에서 현재 달의 의료 최고도 100점만 불러옴.
		public string GetProprietyEstimate_KeepAdL(string _curYear, string _curMonth,
			ref List<string> _list10ADLGood, ref List<string> _list의료최고도, ref List<string> _listKeepADLPat, ref List<string> _listKeepADL)
		{
			#region check_selection_period_and_start_assessment 선택한 자료의 시작시간 구하기
			// errorString is never reassigned below, so every outcome travels through the ref
			// lists.
			string errorString = "";
			#endregion

			#region keepADL & impADL 구하기

			#region 측정월의 바로 이전달에 대한 일정
			string startAssessment = "";
			// The "0###" and "0#" formats zero-pad to four and two digits, so these strings
			// compare correctly against the yyyyMM text in item 211; a _curMonth of "3" becomes
			// "03". Non-numeric input makes Convert.ToInt32 throw.
			string curYear_ = System.Convert.ToInt32(_curYear).ToString("0###");
			string curMonth_ = System.Convert.ToInt32(_curMonth).ToString("0#");

			string curYearPrev_;
			// Subtracting one gives "00" only for month 1, the single case that wraps: the
			// previous month becomes "12" of the year before, so month 1 of year Y yields a window
			// from (Y-1)12 to Y01.
			string curMonthPrev_ = (System.Convert.ToInt32(_curMonth) - 1).ToString("0#");
			if (curMonthPrev_ == "00")
			{
				curYearPrev_ = (System.Convert.ToInt32(_curYear) - 1).ToString("0###");
				curMonthPrev_ = "12";
			}
			else
				curYearPrev_ = System.Convert.ToInt32(_curYear).ToString("0###");
			
			#region sam에서 가져온 
			// Parallel lists: index k in each refers to the same previous-month row, appended in
			// view order. listPatCode and listPatName are the lookup keys used by current-month
			// rows.
			List<string> listKimCode = new List<string>();
			List<string> listPatName = new List<string>();
			List<string> listPatCode = new List<string>();

			// ac1..ag2 hold items 62 to 71 of the previous-month row, and azd, aze, azf, azg hold
			// items 33, 132, 201 and 198.
			List<int> ac1 = new List<int>();
			List<int> ac2 = new List<int>();
			List<int> ac3 = new List<int>();
			List<int> ad1 = new List<int>();
			List<int> ad2 = new List<int>();
			List<int> ad3 = new List<int>();
			List<int> af1 = new List<int>();

			List<int> af2 = new List<int>();
			List<int> ag1 = new List<int>();
			List<int> ag2 = new List<int>();
			List<int> azd = new List<int>();
			List<int> aze = new List<int>();
			List<int> azf = new List<int>();
			List<int> azg = new List<int>();
			
			bool b의료최고도;
			bool b최고도10점abl;
			#endregion

			#region 평가표 sam 데이터에서 현재월 6일부터까지 환자의 값 및 그전의 값 복사
			// The DataColumn expression Substring is 1-based, so start 10 and length 6 take the
			// same yyyyMM that the loop reads with the 0-based Substring(9, 4) and Substring(13,
			// 2). Because both bounds are padded yyyyMM strings, the comparison covers exactly the
			// previous and the requested month.
			tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) >= '" + curYearPrev_ + curMonthPrev_ + "' and Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) <= '" + curYear_ + curMonth_ + "'";
			// Previous-month rows have to be visited before the requested month's rows, because a
			// current row only looks back into lists filled earlier; the ascending first key on
			// item 211 is relied on for that. The descending last key orders rows by item 4 from
			// high to low.
			tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC, " + fieldDB.listInfoField_SAM[2][1] + " ASC, " + fieldDB.listInfoField_SAM[4][1] + " DESC";
			
			// An empty window leaves every ref list untouched, and GetNoUsedData is not called.
			if (tb_SAMData.DefaultView.Count > 0)
			{
				// rtnU is read by view position i, so it has to line up with the view as filtered
				// and sorted just above.
				int[] rtnU = GetNoUsedData(tb_SAMData, 1);
				for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
				{
					DataRow dr = tb_SAMData.DefaultView[i].Row;
					object[] objData = dr.ItemArray;
					startAssessment = objData[211].ToString().Substring(9, 4);


					if (rtnU[i] == 1)	// 조회기간을 벗어난 자료는 넣지 않는다.
						continue;
					// 해당일자가 이전 달인 경우
					if (objData[211].ToString().Substring(13, 2) == curMonthPrev_)
					{
						// Reached when the row's month digits equal the previous month. The year
						// is not compared, which is enough inside the two-month window, and any
						// other row falls to the else branch as the requested month.
						listKimCode.Add(objData[1].ToString());
						listPatCode.Add(objData[2].ToString());
						listPatName.Add(objData[3].ToString());
						ac1.Add(Convert.ToInt32(objData[62]));
						ac2.Add(Convert.ToInt32(objData[63]));
						ac3.Add(Convert.ToInt32(objData[64]));
						ad1.Add(Convert.ToInt32(objData[65]));
						ad2.Add(Convert.ToInt32(objData[66]));
						ad3.Add(Convert.ToInt32(objData[67]));
						af1.Add(Convert.ToInt32(objData[68]));
						af2.Add(Convert.ToInt32(objData[69]));
						ag1.Add(Convert.ToInt32(objData[70]));
						ag2.Add(Convert.ToInt32(objData[71]));
						azd.Add(Convert.ToInt32(objData[33]));
						aze.Add(Convert.ToInt32(objData[132]));
						azf.Add(Convert.ToInt32(objData[201]));
						azg.Add(Convert.ToInt32(objData[198]));
					}
					// 해당일자가 현재 달인 경우
					else
					{
						// Linear scan over stored previous-month rows: the first entry whose code
						// and name both match and which passes the test below is used, then break
						// ends the scan. A current row with no previous-month partner adds nothing
						// to any list.
						for (int k = 0; k < listPatCode.Count; k++)
						{
							// 환자고유번호가 동일하고 이전 자료 생성일자가 가장 큰 자료 하나만 구한다.
							if (objData[2].ToString() == listPatCode[k] && objData[3].ToString() == listPatName[k])
							{
								#region 포함 여부 판별. 조합을 이루지 못 하는 경우에 대한 배제
								// && binds tighter than ||: with the flag set, only item 5 equal
								// to "2" qualifies, and with it clear, anything except "1" does.
								// The test reads only the current row, so if it fails for one k it
								// fails for all, and the scan runs to the end without output.
								if (m_이전환자평가표적용경우전달비교에서제외할것인지 && objData[5].ToString() == "2"
									||
									!m_이전환자평가표적용경우전달비교에서제외할것인지 && objData[5].ToString() != "1")
								{
									#endregion

									// nPre and nNow sum the ten items 62 to 71 of the previous and
									// the current row. A previous sum of 0 sends the code to
									// _list10ADLGood.
									int nPre = ac1[k] + ac2[k] + ac3[k] + ad1[k] + ad2[k] + ad3[k] + af1[k] + af2[k] + ag1[k] + ag2[k];
									int nNow = Convert.ToInt32(objData[62]) + Convert.ToInt32(objData[63]) + Convert.ToInt32(objData[64]) + Convert.ToInt32(objData[65]) + Convert.ToInt32(objData[66]) + Convert.ToInt32(objData[67]) + Convert.ToInt32(objData[68]) + Convert.ToInt32(objData[69]) + Convert.ToInt32(objData[70]) + Convert.ToInt32(objData[71]);

									if (nPre == 0)
										_list10ADLGood.Add(objData[1].ToString().Trim());

									// Each of items 66, 67, 69 and 71 of the previous row scores
									// its value plus one, except 8, which scores 5; for example,
									// 3, 2, 8, 1 gives 4 + 3 + 5 + 2 = 14.
									int ufs1 = 0, ufs2 = 0, ufs3 = 0, ufs4 = 0;
									if (ad2[k] == 8) { ufs1 = 5; } else { ufs1 = ad2[k] + 1; }
									if (ad3[k] == 8) { ufs2 = 5; } else { ufs2 = ad3[k] + 1; }
									if (af2[k] == 8) { ufs3 = 5; } else { ufs3 = af2[k] + 1; }
									if (ag2[k] == 8) { ufs4 = 5; } else { ufs4 = ag2[k] + 1; }

									// eR applies the same scoring to the same four items of the
									// current row.
									int eR = 0;
									if (Convert.ToInt32(objData[66]) == 8) eR += 5; else eR += Convert.ToInt32(objData[66]) + 1;
									if (Convert.ToInt32(objData[67]) == 8) eR += 5; else eR += Convert.ToInt32(objData[67]) + 1;
									if (Convert.ToInt32(objData[69]) == 8) eR += 5; else eR += Convert.ToInt32(objData[69]) + 1;
									if (Convert.ToInt32(objData[71]) == 8) eR += 5; else eR += Convert.ToInt32(objData[71]) + 1;

									// A month counts as highest grade when its four-item score is
									// at least 11 and at least one of items 33, 132, 201 or 198
									// equals 1. The example sum of 14 passes if any of those is 1.
									if ((ufs1 + ufs2 + ufs3 + ufs4) >= 11 && (azd[k] == 1 || aze[k] == 1 || azf[k] == 1 || azg[k] == 1))
									{
										b의료최고도 = true;
									}
									else
										b의료최고도 = false;
									if (eR >= 11 && (Convert.ToInt32(objData[33]) == 1 || Convert.ToInt32(objData[132]) == 1 || Convert.ToInt32(objData[201]) == 1 || Convert.ToInt32(objData[198]) == 1))
									{
										b최고도10점abl = true;
									}
									else
										b최고도10점abl = false;

									// A code goes to _list의료최고도 only when both months meet the
									// rule. With non-negative item values, an nPre of 0 makes each
									// score 1 and the sum 4, so such a patient reaches only
									// _list10ADLGood.
									if (b의료최고도 == true && b최고도10점abl == true)
										_list의료최고도.Add(objData[1].ToString().Trim());
									// Patients with a nonzero previous sum who are not highest
									// grade in both months go to _listKeepADLPat. Those whose
									// ten-item sum is unchanged also go to _listKeepADL; for
									// example, 12 then 12 qualifies, but 12 then 11 does not.
									if (nPre != 0 && !(b의료최고도 == true && b최고도10점abl == true))
									{
										_listKeepADLPat.Add(objData[1].ToString().Trim());
										if (nPre == nNow)
											_listKeepADL.Add(objData[1].ToString().Trim());
									}

									break;
								}
							}
						}
					}
				}
			}
			#endregion

			#endregion
			#endregion

			return errorString;
		}
		#endregion
		#region 입원욕구 보이는 환자, 중증 입원욕구 보이는 수급권자, 입원욕구가 보이는 수급권자, 입원예방 의료 비용 발생대상자 구하기
		// 입원욕구 보이는 환자, 중증 입원욕구 보이는 수급권자, 입원욕구가 보이는 수급권자, 입원예방 의료 비용 발생대상자 구하기
		public string GetProprietyEstimate_ImpAdL(string _curYear, string _curMonth,
			ref List<string> _list10ADLGood, ref List<string> _list의료최고도, ref List<string> _listImpADLPat, ref List<string> _listImpADL)
		{
			#region check_selection_period_and_start_assessment 선택한 자료의 시작시간 구하기
			// Window, ordering, look-back and inclusion test are identical to
			// GetProprietyEstimate_KeepAdL; only the final classification differs.
			string errorString = "";
			#endregion

			#region keepADL & impADL 구하기

			#region 측정월의 바로 이전달에 대한 일정
			string startAssessment = "";
			string curYear_ = System.Convert.ToInt32(_curYear).ToString("0###");
			string curMonth_ = System.Convert.ToInt32(_curMonth).ToString("0#");

			string curYearPrev_;
			string curMonthPrev_ = (System.Convert.ToInt32(_curMonth) - 1).ToString("0#");
			if (curMonthPrev_ == "00")
			{
				curYearPrev_ = (System.Convert.ToInt32(_curYear) - 1).ToString("0###");
				curMonthPrev_ = "12";
			}
			else
				curYearPrev_ = System.Convert.ToInt32(_curYear).ToString("0###");
			
			#region sam에서 가져온 
			List<string> listKimCode = new List<string>();
			List<string> listPatName = new List<string>();
			List<string> listPatCode = new List<string>();

			List<int> ac1 = new List<int>();
			List<int> ac2 = new List<int>();
			List<int> ac3 = new List<int>();
			List<int> ad1 = new List<int>();
			List<int> ad2 = new List<int>();
			List<int> ad3 = new List<int>();
			List<int> af1 = new List<int>();

			List<int> af2 = new List<int>();
			List<int> ag1 = new List<int>();
			List<int> ag2 = new List<int>();
			List<int> azd = new List<int>();
			List<int> aze = new List<int>();
			List<int> azf = new List<int>();
			List<int> azg = new List<int>();
			
			bool b의료최고도;
			bool b최고도10점abl;
			#endregion

			#region 평가표 sam 데이터에서 현재월 6일부터까지 환자의 값 및 그전의 값 복사
			tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) >= '" + curYearPrev_ + curMonthPrev_ + "' and Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) <= '" + curYear_ + curMonth_ + "'";
			tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC, " + fieldDB.listInfoField_SAM[2][1] + " ASC, " + fieldDB.listInfoField_SAM[4][1] + " DESC";
			
			if (tb_SAMData.DefaultView.Count > 0)
			{
				int[] rtnU = GetNoUsedData(tb_SAMData, 1);
				for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
				{
					DataRow dr = tb_SAMData.DefaultView[i].Row;
					object[] objData = dr.ItemArray;
					startAssessment = objData[211].ToString().Substring(9, 4);


					if (rtnU[i] == 1)	// 조회기간을 벗어난 자료는 넣지 않는다.
						continue;
					// 해당일자가 이전 달인 경우
					if (objData[211].ToString().Substring(13, 2) == curMonthPrev_)
					{
						listKimCode.Add(objData[1].ToString());
						listPatCode.Add(objData[2].ToString());
						listPatName.Add(objData[3].ToString());
						ac1.Add(Convert.ToInt32(objData[62]));
						ac2.Add(Convert.ToInt32(objData[63]));
						ac3.Add(Convert.ToInt32(objData[64]));
						ad1.Add(Convert.ToInt32(objData[65]));
						ad2.Add(Convert.ToInt32(objData[66]));
						ad3.Add(Convert.ToInt32(objData[67]));
						af1.Add(Convert.ToInt32(objData[68]));
						af2.Add(Convert.ToInt32(objData[69]));
						ag1.Add(Convert.ToInt32(objData[70]));
						ag2.Add(Convert.ToInt32(objData[71]));
						azd.Add(Convert.ToInt32(objData[33]));
						aze.Add(Convert.ToInt32(objData[132]));
						azf.Add(Convert.ToInt32(objData[201]));
						azg.Add(Convert.ToInt32(objData[198]));
					}
					// 해당일자가 현재 달인 경우
					else
					{
						for (int k = 0; k < listPatCode.Count; k++)
						{
							// 환자고유번호가 동일하고 이전 자료 생성일자가 가장 큰 자료 하나만 구한다.
							if (objData[2].ToString() == listPatCode[k] && objData[3].ToString() == listPatName[k])
							{
								#region 포함 여부 판별. 조합을 이루지 못 하는 경우에 대한 배제
								if (m_이전환자평가표적용경우전달비교에서제외할것인지 && objData[5].ToString() == "2"
									||
									!m_이전환자평가표적용경우전달비교에서제외할것인지 && objData[5].ToString() != "1")
								{
									#endregion

									// Sums and the highest-grade rule match
									// GetProprietyEstimate_KeepAdL, so calling both methods with
									// the same _list10ADLGood and _list의료최고도 appends each
									// qualifying code twice.
									int nPre = ac1[k] + ac2[k] + ac3[k] + ad1[k] + ad2[k] + ad3[k] + af1[k] + af2[k] + ag1[k] + ag2[k];
									int nNow = Convert.ToInt32(objData[62]) + Convert.ToInt32(objData[63]) + Convert.ToInt32(objData[64]) + Convert.ToInt32(objData[65]) + Convert.ToInt32(objData[66]) + Convert.ToInt32(objData[67]) + Convert.ToInt32(objData[68]) + Convert.ToInt32(objData[69]) + Convert.ToInt32(objData[70]) + Convert.ToInt32(objData[71]);

									if (nPre == 0)
										_list10ADLGood.Add(objData[1].ToString().Trim());

									int ufs1 = 0, ufs2 = 0, ufs3 = 0, ufs4 = 0;
									if (ad2[k] == 8) { ufs1 = 5; } else { ufs1 = ad2[k] + 1; }
									if (ad3[k] == 8) { ufs2 = 5; } else { ufs2 = ad3[k] + 1; }
									if (af2[k] == 8) { ufs3 = 5; } else { ufs3 = af2[k] + 1; }
									if (ag2[k] == 8) { ufs4 = 5; } else { ufs4 = ag2[k] + 1; }

									int eR = 0;
									if (Convert.ToInt32(objData[66]) == 8) eR += 5; else eR += Convert.ToInt32(objData[66]) + 1;
									if (Convert.ToInt32(objData[67]) == 8) eR += 5; else eR += Convert.ToInt32(objData[67]) + 1;
									if (Convert.ToInt32(objData[69]) == 8) eR += 5; else eR += Convert.ToInt32(objData[69]) + 1;
									if (Convert.ToInt32(objData[71]) == 8) eR += 5; else eR += Convert.ToInt32(objData[71]) + 1;

									if ((ufs1 + ufs2 + ufs3 + ufs4) >= 11 && (azd[k] == 1 || aze[k] == 1 || azf[k] == 1 || azg[k] == 1))
									{
										b의료최고도 = true;
									}
									else
										b의료최고도 = false;
									if (eR >= 11 && (Convert.ToInt32(objData[33]) == 1 || Convert.ToInt32(objData[132]) == 1 || Convert.ToInt32(objData[201]) == 1 || Convert.ToInt32(objData[198]) == 1))
									{
										b최고도10점abl = true;
									}
									else
										b최고도10점abl = false;

									if (b의료최고도 == true && b최고도10점abl == true)
										_list의료최고도.Add(objData[1].ToString().Trim());
									// A code goes to _listImpADL when the current ten-item sum is
									// lower than the previous one; for example, 12 then 9 gives 3
									// > 0. An equal or higher sum leaves it only in
									// _listImpADLPat.
									if (nPre != 0 && !(b의료최고도 == true && b최고도10점abl == true))
									{
										_listImpADLPat.Add(objData[1].ToString().Trim());
										if (nPre-nNow > 0)
											_listImpADL.Add(objData[1].ToString().Trim());
									}

									break;
								}
							}
						}
					}
				}
			}
			#endregion

			#endregion
			#endregion

			return errorString;
		}
		#endregion
		#region 중증 중풍환자 구하기. 새로운 방식 계산 내역 리턴
		// 중증 중풍환자 구하기. 새로운 방식 계산 내역 리턴
		public string GetProprietyEstimate_Ache(string _curYear, string _curMonth,
			ref List<string> _listAche, ref List<string> _listAchePat, ref List<string> _listNonAcheReduce)
		{
			#region check_selection_period_and_start_assessment 선택한 자료의 시작시간 구하기
			string errorString = "";
			#endregion

			#region keepADL & impADL 구하기

			#region 측정월의 바로 이전달에 대한 일정
			string startAssessment = "";
			string curYear_ = System.Convert.ToInt32(_curYear).ToString("0###");
			string curMonth_ = System.Convert.ToInt32(_curMonth).ToString("0#");

			string curYearPrev_;
			string curMonthPrev_ = (System.Convert.ToInt32(_curMonth) - 1).ToString("0#");
			if (curMonthPrev_ == "00")
			{
				curYearPrev_ = (System.Convert.ToInt32(_curYear) - 1).ToString("0###");
				curMonthPrev_ = "12";
			}
			else
				curYearPrev_ = System.Convert.ToInt32(_curYear).ToString("0###");

			#region sam에서 가져온
			List<string> listKimCode = new List<string>();
			List<string> listPatName = new List<string>();
			List<string> listPatCode = new List<string>();

			// ah1..ah3 hold items 137, 138 and 139 of the previous-month row, and ahHi holds item
			// 136.
			List<int> ah1 = new List<int>();
			List<int> ah2 = new List<int>();
			List<int> ah3 = new List<int>();
			List<int> ahHi = new List<int>();
			#endregion

			#region 평가표 sam 데이터에서 현재월 6일부터까지 환자의 값 및 그전의 값 복사
			tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) >= '" + curYearPrev_ + curMonthPrev_ + "' and Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) <= '" + curYear_ + curMonth_ + "'";
			tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC, " + fieldDB.listInfoField_SAM[2][1] + " ASC, " + fieldDB.listInfoField_SAM[4][1] + " DESC";

			if (tb_SAMData.DefaultView.Count > 0)
			{
				int[] rtnU = GetNoUsedData(tb_SAMData, 1);
				for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
				{
					DataRow dr = tb_SAMData.DefaultView[i].Row;
					object[] objData = dr.ItemArray;
					startAssessment = objData[211].ToString().Substring(9, 4);


					if (rtnU[i] == 1)	// 조회기간을 벗어난 자료는 넣지 않는다.
						continue;
					// 해당일자가 이전 달인 경우
					if (objData[211].ToString().Substring(13, 2) == curMonthPrev_)
					{
						listKimCode.Add(objData[1].ToString());
						listPatCode.Add(objData[2].ToString());
						listPatName.Add(objData[3].ToString());
						ah1.Add(Convert.ToInt32(objData[137]));
						ah2.Add(Convert.ToInt32(objData[138]));
						ah3.Add(Convert.ToInt32(objData[139]));
						ahHi.Add(Convert.ToInt32(objData[136]));
					}
					// 해당일자가 현재 달인 경우
					else
					{
						for (int k = 0; k < listPatCode.Count; k++)
						{
							// 환자고유번호가 동일하고 이전 자료 생성일자가 가장 큰 자료 하나만 구한다.
							if (objData[2].ToString() == listPatCode[k] && objData[3].ToString() == listPatName[k])
							{
								#region 포함 여부 판별. 조합을 이루지 못 하는 경우에 대한 배제
								if (m_이전환자평가표적용경우전달비교에서제외할것인지 && objData[5].ToString() == "2"
									||
									!m_이전환자평가표적용경우전달비교에서제외할것인지 && objData[5].ToString() != "1")
								{
									#endregion

									// Each month gets a level. It is 3 if item 137 or 138 is at
									// least 7 or item 139 is at least 4. Otherwise it is 2 if 137
									// or 138 is at least 4 or 139 is at least 3, and otherwise 1.
									// Example: 137 = 5, 138 = 2, 139 = 1 gives level 2.
									int nH1 = 0, nH2 = 0;
									if (ah1[k] >= 7 || ah2[k] >= 7 || ah3[k] >= 4) nH1 = 3; else if (ah1[k] >= 4 || ah2[k] >= 4 || ah3[k] >= 3) nH1 = 2; else nH1 = 1;
									if (Convert.ToInt32(objData[137]) >= 7 || Convert.ToInt32(objData[138]) >= 7 || Convert.ToInt32(objData[139]) >= 4) nH2 = 3; else if (Convert.ToInt32(objData[137]) >= 4 || Convert.ToInt32(objData[138]) >= 4 || Convert.ToInt32(objData[139]) >= 3) nH2 = 2; else nH2 = 1;

									// Only patients at level 2 or 3 in the previous month are
									// considered. Level 1 patients add nothing, but still end the
									// scan through the break below.
									if (nH1 >= 2)
									{
										_listAchePat.Add(objData[1].ToString().Trim());

										bool bChangeHighDown;
										bool bChangeHighUp;
										bool bChangeAppUp;
										bool bChangeAppDown;
										bChangeHighDown = false;
										bChangeHighUp = false;
										bChangeAppUp = false;
										bChangeAppDown = false;

										// HighDown and HighUp compare the two levels. AppUp is set
										// when item 136 was higher before than now, and AppDown
										// when it rose. Equal values set neither flag.
										if (nH1 > nH2) bChangeHighDown = true; else if (nH1 < nH2) bChangeHighUp = true;
										if (ahHi[k] > Convert.ToInt32(objData[136])) bChangeAppUp = true; else if (ahHi[k] < Convert.ToInt32(objData[136])) bChangeAppDown = true;
										// A code counts as reduced when the level fell or item 136
										// fell, and neither measure moved the other way. Level 3
										// to 2 with item 136 unchanged goes to _listAche. The same
										// drop with item 136 rising from 2 to 3 goes to
										// _listNonAcheReduce, as does no change at all.
										if ((bChangeHighDown || bChangeAppUp) && !(bChangeHighDown && bChangeAppDown) && !(bChangeAppUp && bChangeHighUp))
										{
											_listAche.Add(objData[1].ToString().Trim());
										}
										else
										{
											_listNonAcheReduce.Add(objData[1].ToString().Trim());
										}
									}

									break;
								}
							}
						}
					}
				}
			}
			#endregion

			#endregion
			#endregion

			return errorString;
		}
		#endregion
		#region 단기입원의료비용 발생 대상자. 새로운 방식 계산 내역 리턴
		// 단기입원의료비용 발생 대상자. 새로운 방식 계산 내역 리턴
		public string GetProprietyEstimate_ImpBed(string _curYear, string _curMonth,
			ref List<string> _listNonPreBed, ref List<string> _listImpWorseBed, ref List<string> _listImpBedPat, ref List<string> _listImpBed, ref List<string> _listNonImpBed)
		{
			#region check_selection_period_and_start_assessment 선택한 자료의 시작시간 구하기
			string errorString = "";
			#endregion

			#region keepADL & impADL 구하기

			#region 측정월의 바로 이전달에 대한 일정
			string startAssessment = "";
			string curYear_ = System.Convert.ToInt32(_curYear).ToString("0###");
			string curMonth_ = System.Convert.ToInt32(_curMonth).ToString("0#");

			string curYearPrev_;
			string curMonthPrev_ = (System.Convert.ToInt32(_curMonth) - 1).ToString("0#");
			if (curMonthPrev_ == "00")
			{
				curYearPrev_ = (System.Convert.ToInt32(_curYear) - 1).ToString("0###");
				curMonthPrev_ = "12";
			}
			else
				curYearPrev_ = System.Convert.ToInt32(_curYear).ToString("0###");

			#region sam에서 가져온
			List<string> listKimCode = new List<string>();
			List<string> listPatName = new List<string>();
			List<string> listPatCode = new List<string>();

			// ak1..ak4 hold items 156 to 159 of the previous-month row.
			List<int> ak1 = new List<int>();
			List<int> ak2 = new List<int>();
			List<int> ak3 = new List<int>();
			List<int> ak4 = new List<int>();

			int nPre;
			int nNow;
			#endregion

			#region 평가표 sam 데이터에서 현재월 6일부터까지 환자의 값 및 그전의 값 복사
			tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) >= '" + curYearPrev_ + curMonthPrev_ + "' and Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) <= '" + curYear_ + curMonth_ + "'";
			tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC, " + fieldDB.listInfoField_SAM[2][1] + " ASC, " + fieldDB.listInfoField_SAM[4][1] + " DESC";

			if (tb_SAMData.DefaultView.Count > 0)
			{
				int[] rtnU = GetNoUsedData(tb_SAMData, 1);
				for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
				{
					DataRow dr = tb_SAMData.DefaultView[i].Row;
					object[] objData = dr.ItemArray;
					startAssessment = objData[211].ToString().Substring(9, 4);


					if (rtnU[i] == 1)	// 조회기간을 벗어난 자료는 넣지 않는다.
						continue;
					// 해당일자가 이전 달인 경우
					if (objData[211].ToString().Substring(13, 2) == curMonthPrev_)
					{
						listKimCode.Add(objData[1].ToString());
						listPatCode.Add(objData[2].ToString());
						listPatName.Add(objData[3].ToString());
						ak1.Add(Convert.ToInt32(objData[156]));
						ak2.Add(Convert.ToInt32(objData[157]));
						ak3.Add(Convert.ToInt32(objData[158]));
						ak4.Add(Convert.ToInt32(objData[159]));
					}
					// 해당일자가 현재 달인 경우
					else
					{
						for (int k = 0; k < listPatCode.Count; k++)
						{
							// 환자고유번호가 동일하고 이전 자료 생성일자가 가장 큰 자료 하나만 구한다.
							if (objData[2].ToString() == listPatCode[k] && objData[3].ToString() == listPatName[k])
							{
								#region 포함 여부 판별. 조합을 이루지 못 하는 경우에 대한 배제
								if (m_이전환자평가표적용경우전달비교에서제외할것인지 && objData[5].ToString() == "2"
									||
									!m_이전환자평가표적용경우전달비교에서제외할것인지 && objData[5].ToString() != "1")
								{
									#endregion

									// The current row's values go through int.Parse on their text,
									// so a cell whose text is not an integer throws instead of
									// being counted.
									nPre = ak1[k] + ak2[k] + ak3[k] + ak4[k];
									nNow = int.Parse(objData[156].ToString()) + int.Parse(objData[157].ToString()) +
											int.Parse(objData[158].ToString()) + int.Parse(objData[159].ToString());

									// A zero previous sum goes only to _listNonPreBed and takes no
									// further part.
									if (nPre == 0)
										_listNonPreBed.Add(objData[1].ToString().Trim());

									if (nPre > 0)
									{
										int nPreTypeLv;
										int nNowTypeLv;
										// The type level is the highest of the four items that is
										// above 0, counting 156 as 1 up to 159 as 4, or 0 when
										// none is.
										if (ak4[k] > 0) nPreTypeLv = 4; else if (ak3[k] > 0) nPreTypeLv = 3; else if (ak2[k] > 0) nPreTypeLv = 2; else if (ak1[k] > 0) nPreTypeLv = 1; else nPreTypeLv = 0;
										if (int.Parse(objData[159].ToString()) > 0) nNowTypeLv = 4; else if (int.Parse(objData[158].ToString()) > 0) nNowTypeLv = 3; else if (int.Parse(objData[157].ToString()) > 0) nNowTypeLv = 2; else if (int.Parse(objData[156].ToString()) > 0) nNowTypeLv = 1; else nNowTypeLv = 0;

										bool bImpPat = false;
										bool bImpComp = false;
										// bImpPat marks a fall in the sum or the level, and
										// bImpComp marks a rise. Both can be true at once.
										if (nPre > nNow || nPreTypeLv > nNowTypeLv) bImpPat = true;
										if (nPre < nNow || nPreTypeLv < nNowTypeLv) bImpComp = true;
										// Mixed movement goes only to _listImpWorseBed. Example:
										// previous 0,0,1,0 (sum 1, level 3) and current 2,0,0,0
										// (sum 2, level 1) lowers the level but raises the sum.
										if (bImpPat && bImpComp) _listImpWorseBed.Add(objData[1].ToString().Trim());
										// Every other pair lands in _listImpBedPat and in exactly
										// one of _listImpBed or _listNonImpBed. Previous 0,1,0,2
										// (sum 3, level 4) and current 0,2,0,0 (sum 2, level 2)
										// falls on both counts and goes to _listImpBed. An
										// unchanged or purely rising pair goes to _listNonImpBed.
										if ((!bImpPat) || (!bImpComp))
										{
											_listImpBedPat.Add(objData[1].ToString().Trim());
											if (bImpPat) _listImpBed.Add(objData[1].ToString().Trim());
											else _listNonImpBed.Add(objData[1].ToString().Trim());
										}
									}

									break;
								}
							}
						}
					}
				}
			}
			#endregion

			#endregion
			#endregion

			return errorString;
		}
		#endregion

		// 욕창 발생 위험자
		#region 욕창 발생 위험자
		// 욕창 발생 위험자 구하기
		public string GetProprietyEstimate_BedsoreNew(string _curYear, string _curMonth,
			ref List<string> _listBedsoreNew, ref List<string> _listPreNowPat)
		{
			#region check_selection_period_and_start_assessment 선택한 자료의 시작시간 구하기
			string errorString = "";
			#endregion

			#region keepADL & impADL 구하기

			#region 측정월의 바로 이전달에 대한 일정
			string startAssessment = "";
			string curYear_ = System.Convert.ToInt32(_curYear).ToString("0###");
			string curMonth_ = System.Convert.ToInt32(_curMonth).ToString("0#");

			string curYearPrev_;
			string curMonthPrev_ = (System.Convert.ToInt32(_curMonth) - 1).ToString("0#");
			if (curMonthPrev_ == "00")
			{
				curYearPrev_ = (System.Convert.ToInt32(_curYear) - 1).ToString("0###");
				curMonthPrev_ = "12";
			}
			else
				curYearPrev_ = System.Convert.ToInt32(_curYear).ToString("0###");
			#region sam에서 가져온
			List<string> listKimCode = new List<string>();
			List<string> listPatName = new List<string>();
			List<string> listPatCode = new List<string>();

			// Reads the same items 156 to 159 as GetProprietyEstimate_ImpBed.
			List<int> ak1 = new List<int>();
			List<int> ak2 = new List<int>();
			List<int> ak3 = new List<int>();
			List<int> ak4 = new List<int>();

			int nPre;
			int nNow;
			#endregion

			#region 평가표 sam 데이터에서 현재월 6일부터까지 환자의 값 및 그전의 값 복사
			tb_SAMData.DefaultView.RowFilter = "Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) >= '" + curYearPrev_ + curMonthPrev_ + "' and Substring(" + fieldDB.listInfoField_SAM[211][1] + ", 10, 6) <= '" + curYear_ + curMonth_ + "'";
			tb_SAMData.DefaultView.Sort = fieldDB.listInfoField_SAM[211][1] + " ASC, " + fieldDB.listInfoField_SAM[1][1] + " ASC, " + fieldDB.listInfoField_SAM[2][1] + " ASC, " + fieldDB.listInfoField_SAM[4][1] + " DESC";

			if (tb_SAMData.DefaultView.Count > 0)
			{
				int[] rtnU = GetNoUsedData(tb_SAMData, 1);
				for (int i = 0; i < tb_SAMData.DefaultView.Count; i++)
				{
					DataRow dr = tb_SAMData.DefaultView[i].Row;
					object[] objData = dr.ItemArray;
					startAssessment = objData[211].ToString().Substring(9, 4);


					if (rtnU[i] == 1)	// 조회기간을 벗어난 자료는 넣지 않는다.
						continue;
					// 해당일자가 이전 달인 경우
					if (objData[211].ToString().Substring(13, 2) == curMonthPrev_)
					{
						listKimCode.Add(objData[1].ToString());
						listPatCode.Add(objData[2].ToString());
						listPatName.Add(objData[3].ToString());
						ak1.Add(Convert.ToInt32(objData[156]));
						ak2.Add(Convert.ToInt32(objData[157]));
						ak3.Add(Convert.ToInt32(objData[158]));
						ak4.Add(Convert.ToInt32(objData[159]));
					}
					// 해당일자가 현재 달인 경우
					else
					{
						for (int k = 0; k < listPatCode.Count; k++)
						{
							// 환자고유번호가 동일하고 이전 자료 생성일자가 가장 큰 자료 하나만 구한다.
							if (objData[2].ToString() == listPatCode[k] && objData[3].ToString() == listPatName[k])
							{
								#region 포함 여부 판별. 조합을 이루지 못 하는 경우에 대한 배제
								if (m_이전환자평가표적용경우전달비교에서제외할것인지 && objData[5].ToString() == "2"
									||
									!m_이전환자평가표적용경우전달비교에서제외할것인지 && objData[5].ToString() != "1")
								{
									#endregion
									// Every matched pair that passes the inclusion test is counted
									// here, before any score is looked at.
									_listPreNowPat.Add(objData[1].ToString().Trim());

									nPre = ak1[k] + ak2[k] + ak3[k] + ak4[k];
									nNow = int.Parse(objData[156].ToString()) + int.Parse(objData[157].ToString()) +
											int.Parse(objData[158].ToString()) + int.Parse(objData[159].ToString());
									
									// A new case needs a previous sum of 0 and a current sum of at
									// least 1; for example, 0,0,0,0 then 0,1,0,0 qualifies.
									if (nPre == 0 && nNow >= 1)
										_listBedsoreNew.Add(objData[1].ToString().Trim());

									break;
								}
							}
						}
					}
				}
			}
			#endregion

			#endregion
			#endregion

			return errorString;
		}
		#endregion
		#endregion
	}
}
