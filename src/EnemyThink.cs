/*
 * Works out and places, for one entry of GAMEGLOBAL.SeiryokuDataList that is not the player's, one
 * order panel per call to DecideOrder. CalcForFirst first clears Order_Base and rebuilds the
 * shared lists: this side's points, its summed SeiryokuPower, the bordering points of other sides,
 * and the distinct CurSeiryoku values found on them. ThinkEnemyTarget then gives each of those
 * values an ATTACK or FRIEND policy and sets YuukouTarget. The Think* methods append scored
 * EnemyThinkOrder candidates to Order_Base, and DecideOrder keeps at most one of them and calls
 * its SetPanel. The calls must run in that order, because later steps index PolicyEnemyList in
 * step with EnemySeiryokuList.
 */
using System;
using System.Collections.Generic;

namespace RENSARIA
{
	/// <summary>
	/// Holds the per-side lists and the candidate orders between calls. Every list is rebuilt by
	/// CalcForFirst, and the Think methods only add to Order_Base.
	/// </summary>
	public class EnemyThink
	{
		/// <summary>
		/// Policy toward one entry of EnemySeiryokuList. NO is what CalcForFirst writes, and
		/// ThinkEnemyTarget replaces it with FRIEND or ATTACK.
		/// </summary>
		public enum PolicyForEnemy
		{
			FRIEND,
			ATTACK,
			NO,
        }
		/// <summary>
		/// One candidate order. When IsKyoten is true it targets the OrderPanelParams of BasePoint.
		/// When it is false it targets the PanelParams of the YajirushiParam entry that links
		/// BasePoint and TargetPoint.
		/// </summary>
		public class EnemyThinkOrder
		{
			public bool IsKyoten = true;
			public int BasePoint = -1;
			public int TargetPoint = -1;
			public int BaseYajirushi = -1;
			public int Cl14DNum = -1;
			/// <summary>
			/// Score that DecideOrder compares. A candidate replaces the current pick only when its
			/// score is strictly higher, so on a tie the earlier one stays.
			/// </summary>
			public float ImportantScore;
			public List<int> RequestPointNum;
			public List<int> RequestContentsType;
			public List<int> RequestContents;

			/// <summary>
			/// cl14num arrives as object and is unboxed by the int cast at the next step. A boxed
			/// value that the runtime cannot unbox as int throws InvalidCastException here.
			/// </summary>
			public EnemyThinkOrder(bool iskyoten, int base_ponum, int tar_ponum, object cl14num , float score)
			{
				IsKyoten = iskyoten;
				BasePoint = base_ponum;
				TargetPoint = tar_ponum;
				Cl14DNum = (int)cl14num;
				ImportantScore = score;
				// Only point-to-point orders need an arrow. The scan accepts the link in either
				// direction and stops at the first match. If nothing links the two points,
				// BaseYajirushi stays at -1.
				if (iskyoten == false)
				{
					for (int i = 0; i < GAMEGLOBAL.YajirushiParam.Count; ++i)
					{
						if(GAMEGLOBAL.YajirushiParam[i].BasePointNum == base_ponum && GAMEGLOBAL.YajirushiParam[i].TargetPointNum == tar_ponum)
						{
							BaseYajirushi = i;
							break;
						}
						else if(GAMEGLOBAL.YajirushiParam[i].TargetPointNum == base_ponum && GAMEGLOBAL.YajirushiParam[i].BasePointNum == tar_ponum)
						{
							BaseYajirushi = i;
							break;
						}
							
					}
					

				}
			}
			/// <summary>
			/// Fills at most one panel: the first one whose Type is NO. It stops without writing if
			/// PayCostForPanelSet returns false. If every panel is already in use, nothing happens.
			/// </summary>
			public void SetPanel()
			{
                
				if (IsKyoten == true)
				{
					OrderPanelParam[] panels = GAMEGLOBAL.MapPointDataList[BasePoint].OrderPanelParams;
					for (int j = 0; j < panels.Length; ++j)
					{
						if (panels[j].Type == OrderPanelParam.PANEL_TYPE.NO)
						{
							// The cost is charged to the current CurSeiryoku of BasePoint, and the
							// NAISEI panel type is passed for point orders.
							bool ret = panels[j].PayCostForPanelSet((int)OrderPanelParam.PANEL_TYPE.NAISEI, Cl14DNum, GAMEGLOBAL.MapPointDataList[BasePoint].CurSeiryoku);
							

							//Double Check
							if (ret == false) { break; }


							panels[j].DataSet_MapPoint(Cl14DNum, GAMEGLOBAL.MapPointDataList[BasePoint]);
                            break;
						}
					}
				}
				else
				{
					OrderPanelParam[] panels = GAMEGLOBAL.YajirushiParam[BaseYajirushi].PanelParams;
					for (int j = 0; j < panels.Length; ++j)
					{
						if (panels[j].Type == OrderPanelParam.PANEL_TYPE.NO)
						{
							// Arrow orders use the ACTION panel type, but the cost is still
							// charged to the CurSeiryoku of the base point, not of the arrow.
							bool ret = panels[j].PayCostForPanelSet((int)OrderPanelParam.PANEL_TYPE.ACTION, Cl14DNum, GAMEGLOBAL.MapPointDataList[BasePoint].CurSeiryoku);


							//Double Check
							if (ret == false) { break; }


							panels[j].DataSet_Yajirusi(Cl14DNum, GAMEGLOBAL.YajirushiParam[BaseYajirushi], BasePoint);
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Candidate orders for the current turn. Only CalcForFirst clears it, so calling the Think
		/// methods twice without it leaves duplicate candidates.
		/// </summary>
		public List<EnemyThinkOrder> Order_Base;


		/// <summary>
		/// Sum of PointPower over MyPointList, recomputed from zero in CalcForFirst. Other
		/// instances read it through GAMEGLOBAL.EnemyList in ThinkEnemyTarget.
		/// </summary>
		public int SeiryokuPower=0;

		/// <summary>
		/// Index into GAMEGLOBAL.SeiryokuDataList, and the CurSeiryoku value that marks a point as
		/// this side's own.
		/// </summary>
		public int CL14DNum = -1;
		public SeiryokuParam ParamForRef;

		/// <summary>
		/// Indices of own points. The same number is used to index both PoThinkList and
		/// MapPointDataList.
		/// </summary>
		public List<int> MyPointList;
		public List<int> EnemyPointList;
		/// <summary>
		/// EnemySeiryokuList and PolicyEnemyList are parallel: PolicyEnemyList[i] is the policy
		/// toward EnemySeiryokuList[i], so both must keep the same length.
		/// </summary>
		public List<int> EnemySeiryokuList;

		public List<PolicyForEnemy> PolicyEnemyList;

		/// <summary>
		/// ParamForRef is taken once from SeiryokuDataList here. The lists start empty and stay
		/// that way until CalcForFirst runs.
		/// </summary>
		public EnemyThink(int cl14dnum)
		{
			CL14DNum = cl14dnum;
			ParamForRef = GAMEGLOBAL.SeiryokuDataList[cl14dnum];

			MyPointList = new List<int>();
			EnemyPointList = new List<int>();
			EnemySeiryokuList = new List<int>();
			PolicyEnemyList = new List<PolicyForEnemy>();

			Order_Base = new List<EnemyThinkOrder>();
		}
		/// <summary>
		/// 自分の拠点IDの把握と
		/// 敵がどこにいるかの把握のみ行う
		/// </summary>
		public void CalcForFirst()
		{

			//初期化
			Order_Base.Clear();

			// Every list is rebuilt from scratch, so values from the previous turn never carry
			// over.
			MyPointList.Clear();
			EnemyPointList.Clear();
			EnemySeiryokuList.Clear();
			PolicyEnemyList.Clear();
			SeiryokuPower = 0;



			//Point-Thinkの外周点を取得
			for (int i = 0; i < GAMEGLOBAL.PoThinkList.Count; ++i)
			{
				// An own point is found through CurSeiryoku on the PoThinkList entry's
				// MapPoForRef. The loop index i is stored and later used as a MapPointDataList
				// index, so the two global lists are assumed to share indices.
				if (GAMEGLOBAL.PoThinkList[i].MapPoForRef.CurSeiryoku == CL14DNum)
				{
					SeiryokuPower += GAMEGLOBAL.PoThinkList[i].PointPower;
					MyPointList.Add(i);
				}
			}
			//Point-Thinkの外周点の接続先で自分の勢力ではない点をリストアップ
			//主に戦争相手の勢力
			for (int i = 0; i < MyPointList.Count; ++i)
			{
				// Each own point's neighbour slots are checked. The neighbour is added when its
				// CurSeiryoku is not CL14DNum, which includes every other owner value.
				MapPointParam mp = GAMEGLOBAL.MapPointDataList[MyPointList[i]];
				for (int j = 0; j < mp.NextPointNum.Length; ++j)
				{
					// A neighbour slot of -1 is empty and is skipped.
					if (mp.NextPointNum[j] == -1) { continue; }
					if (GAMEGLOBAL.MapPointDataList[mp.NextPointNum[j]].CurSeiryoku != CL14DNum)
					{
						EnemyPointList.Add(mp.NextPointNum[j]);
					}
				}
				// The result of the helper replaces EnemyPointList after each own point. For
				// example, two own points that both border point 7 would add 7 twice.
				EnemyPointList = Dd_LIB.DdFunc.DeleteDuplicatedNumFromList(EnemyPointList);
			}



			//Point-Thinkの衝突する敵対勢力をリストアップ
			for (int i = 0; i < EnemyPointList.Count; ++i)
			{
				// Each bordering point contributes its CurSeiryoku. The list is then replaced by
				// the helper's result, so one side bordering several points is meant to appear
				// once.
				EnemySeiryokuList.Add(GAMEGLOBAL.MapPointDataList[EnemyPointList[i]].CurSeiryoku);
			}
			EnemySeiryokuList = Dd_LIB.DdFunc.DeleteDuplicatedNumFromList(EnemySeiryokuList);

			for (int i = 0; i < EnemySeiryokuList.Count; ++i)
			{
				// Adds one NO entry per enemy side, which keeps PolicyEnemyList the same length as
				// EnemySeiryokuList.
				PolicyEnemyList.Add(PolicyForEnemy.NO);
			}            
		}
		////////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// 勢力差と資力が違いすぎる国に対してだけ征服侵攻を仕掛ける
		/// </summary>
		public void ThinkEnemyTarget()
		{
			// The player's side and a side with no points left get no policy update. In those
			// cases YuukouTarget is also left untouched.
			if (CL14DNum == GAMEGLOBAL.PlayerSeiryoku) { return; }
			if (MyPointList.Count == 0) { return; }
			// Total of each bordering side's SeiryokuPower, read through GAMEGLOBAL.EnemyList by
			// side number. These are whatever values those entries last computed.
			int EnemyPowerAll = 0;
			for (int i = 0; i < EnemySeiryokuList.Count; ++i)
			{
				EnemyPowerAll += GAMEGLOBAL.EnemyList[EnemySeiryokuList[i]].SeiryokuPower;
			}


			//AIの思考ルーチン分岐
			if (this.SeiryokuPower > EnemyPowerAll)
			{
				//ガン攻め系の思考
				//主に敵勢力の勢力計よりも資力計が大きい場合
				//全国に一斉に攻める
				for (int i = 0; i < EnemySeiryokuList.Count; ++i)
				{
					PolicyEnemyList[i] = PolicyForEnemy.ATTACK;
				}
			}
			else if (this.SeiryokuPower > EnemyPowerAll * 0.5f)
			{
				//奇襲系の思考
				//相手の各点を見て自国よりも勢力が低い場合一斉に攻める
				bool[] is_attacks = new bool[EnemySeiryokuList.Count];
				// A neighbour is marked true only when its SeiryokuPower is strictly below this
				// side's own.
				for (int i = 0; i < EnemySeiryokuList.Count; ++i)
				{
					if (this.SeiryokuPower > GAMEGLOBAL.EnemyList[EnemySeiryokuList[i]].SeiryokuPower)
					{
						is_attacks[i] = true;
					}
					else
					{
						is_attacks[i] = false;
					}
				}
				// goo_enemys counts how many neighbours are weaker than this side.
				int goo_enemys = 0;
				for (int i = 0; i < is_attacks.Length; ++i)
				{
					if (is_attacks[i] == true) { goo_enemys++; }
				}
				//敵国の半数よりも自国が同等以下である
				if ((float)goo_enemys / is_attacks.Length < 0.5f)
				{
					for (int i = 0; i < EnemySeiryokuList.Count; ++i)
					{
						if (this.SeiryokuPower > GAMEGLOBAL.EnemyList[EnemySeiryokuList[i]].SeiryokuPower)
						{
							PolicyEnemyList[i] = PolicyForEnemy.ATTACK;
						}
						else
						{
							PolicyEnemyList[i] = PolicyForEnemy.FRIEND;
						}
					}
				}
				else
				{
					// Starts from the same ATTACK and FRIEND split as above. The steps that follow
					// turn part of the ATTACK entries back into FRIEND.
					for (int i = 0; i < EnemySeiryokuList.Count; ++i)
					{
						if (this.SeiryokuPower > GAMEGLOBAL.EnemyList[EnemySeiryokuList[i]].SeiryokuPower)
						{
							PolicyEnemyList[i] = PolicyForEnemy.ATTACK;
						}
						else
						{
							PolicyEnemyList[i] = PolicyForEnemy.FRIEND;
						}
					}
					// Non-target entries are set to -1 so they can be told apart in the ranking
					// that GetOrderArray returns.
					int[] enemy_powers = new int[EnemySeiryokuList.Count];
					for (int i = 0; i < EnemySeiryokuList.Count; ++i)
					{
						enemy_powers[i] = GAMEGLOBAL.EnemyList[EnemySeiryokuList[i]].SeiryokuPower;
					}
					//攻撃対象としない国家の値を-1
					for (int i = 0; i < EnemySeiryokuList.Count; ++i)
					{
						if (PolicyEnemyList[i] != PolicyForEnemy.ATTACK)
						{
							enemy_powers[i] = -1;
						}
					}

					int[] orders = Dd_LIB.DdFunc.GetOrderArray(enemy_powers, -1);
					for (int i = 0; i < EnemySeiryokuList.Count; ++i)
					{
						//orders[i] => enemy_powers[i]の順位
						if (PolicyEnemyList[i] != PolicyForEnemy.ATTACK)
						{
							continue;
						}
						// Integer division. With 4 weaker neighbours, count is 2, so the ATTACK
						// entries ranked 0 and 1 become FRIEND. With 1 weaker neighbour out of 2,
						// count is 0 and nothing changes.
						int count = goo_enemys / 2;
						if (orders[i] < count)
						{
							PolicyEnemyList[i] = PolicyForEnemy.FRIEND;
						}
					}
				}
			}
			else
			{
				//交渉、友好系の思考
				//主に敵に一国でも国力差で完全に自国が下である場合
				//最も勢力の小さい国家だけを攻撃対象とする
				for (int i = 0; i < EnemySeiryokuList.Count; ++i)
				{
					// Everyone starts as FRIEND, then only the index returned by
					// GetSmallestNumInAllay for the lowest power is set to ATTACK.
					PolicyEnemyList[i] = PolicyForEnemy.FRIEND;
				}
				int[] enemy_powers = new int[EnemySeiryokuList.Count];
				for (int i = 0; i < EnemySeiryokuList.Count; ++i)
				{
					enemy_powers[i] = GAMEGLOBAL.EnemyList[EnemySeiryokuList[i]].SeiryokuPower;
				}
				int idx = Dd_LIB.DdFunc.GetSmallestNumInAllay(enemy_powers);
				PolicyEnemyList[idx] = PolicyForEnemy.ATTACK;
			}


			// YuukouTarget becomes the strongest FRIEND side by SeiryokuPower, or stays -1 when no
			// entry is FRIEND. On equal power, the earlier entry stays.
			GAMEGLOBAL.SeiryokuDataList[CL14DNum].YuukouTarget = -1;
			int strongest_point = -1;
			for (int i = 0; i < EnemySeiryokuList.Count; ++i)
			{
				if (PolicyEnemyList[i] != PolicyForEnemy.FRIEND) { continue; }
				// The first FRIEND entry seeds the search. The comparison that follows then checks
				// that entry against itself, which is false.
				if (strongest_point==-1)
				{
					strongest_point = EnemySeiryokuList[i];
				}
				if (GAMEGLOBAL.EnemyList[EnemySeiryokuList[i]].SeiryokuPower > GAMEGLOBAL.EnemyList[strongest_point].SeiryokuPower)
				{
					strongest_point = EnemySeiryokuList[i];
				}
			}
			GAMEGLOBAL.SeiryokuDataList[CL14DNum].YuukouTarget = strongest_point;
		}
		/// <summary>
		/// 外周点に関するScript
		/// </summary>
		public void ThinkEachMyPointStrategy()
		{
			// Adds exactly one point order, with IsKyoten true, for each own point.
			if (CL14DNum == GAMEGLOBAL.PlayerSeiryoku) { return; }
			for (int i=0;i<MyPointList.Count;++i)
			{
				MapPointParam map_param = GAMEGLOBAL.MapPointDataList[MyPointList[i]];
				//自点のデータ
				PointThink pothink_self = GAMEGLOBAL.PoThinkList[MyPointList[i]];

				//自点の外周点を取得
				List<int> my_point_num = CheckIsAreadyAttacked_ForPointThink(MyPointList[i]);
				//外周点の彼我戦力差を取得


				int all_power = 0;
				for (int j=0;j<my_point_num.Count;++j)
				{
					all_power += GAMEGLOBAL.PoThinkList[my_point_num[j]].PointPower;
				}

                float rate;
				//外周点に接続点がある場合= 自分の拠点が外周点
				if (my_point_num.Count!=0)
                {
                    rate = pothink_self.PointPower / (float)all_power;
                    if (rate>=1.3f)
                    {
                        // HANGEKI needs at least 1 Senryakku and Bussi above half of Heiryoku.
                        // Without both, the order falls back to GEIGEKI.
                        if(IsSenryakuOK(this.CL14DNum,false) && IsOKBussi(MyPointList[i],0.5f))
                        {
                            Order_Base.Add(new EnemyThinkOrder(true, MyPointList[i], -1, CL14C.STATUS_NAISEI.HANGEKI, rate));
                        }
                        else
                        {
                            Order_Base.Add(new EnemyThinkOrder(true, MyPointList[i], -1, CL14C.STATUS_NAISEI.GEIGEKI, rate));
                        }
					}
                    else if(map_param.Diffence>0)
                    {
                        if(IsSenryakuOK(this.CL14DNum,false))
                        {
                            // Requires both PrevPanelActionTurn[14] and PrevPanelActionTurn[13] to
                            // be at least 8. Then a GetRandomTrue(50) roll picks between ASHIDOME
                            // and TETTEI_KOUSEN.
                            if (map_param.PrevPanelActionTurn[14]>=8 &&
                                map_param.PrevPanelActionTurn[13]>=8)
                            {
                                if (Dd_LIB.DdFunc.GetRandomTrue(50))
                                {
                                    Order_Base.Add(new EnemyThinkOrder(true, MyPointList[i], -1, CL14C.STATUS_NAISEI.ASHIDOME, rate));
                                }
                                else
                                {
                                    Order_Base.Add(new EnemyThinkOrder(true, MyPointList[i], -1, CL14C.STATUS_NAISEI.TETTEI_KOUSEN, rate));
                                }
                            }
                            else if(IsOKBussi(MyPointList[i],0.7f))
                            {
                                Order_Base.Add(new EnemyThinkOrder(true, MyPointList[i], -1, CL14C.STATUS_NAISEI.ROUJYOU, rate));
                            }
                            else
                            {
                                Order_Base.Add(new EnemyThinkOrder(true, MyPointList[i], -1, CL14C.STATUS_NAISEI.BOUEI, rate));
                            }
                        }
                        else
                        {
                            if (IsOKBussi(MyPointList[i], 0.7f))
                            {
								Order_Base.Add(new EnemyThinkOrder(true, MyPointList[i], -1, CL14C.STATUS_NAISEI.ROUJYOU, rate));
							}
							else
							{
                                Order_Base.Add(new EnemyThinkOrder(true, MyPointList[i], -1, CL14C.STATUS_NAISEI.BOUEI, rate));
                            }
                        }
					}
                    else
                    {
                        // With rate below 1.3 and no positive Diffence, the point always gets
                        // GEIGEKI.
                        Order_Base.Add(new EnemyThinkOrder(true, MyPointList[i], -1, CL14C.STATUS_NAISEI.GEIGEKI, rate));
					}
                }
                else
                {
                    // Needs Koudou of at least 650 and a GetRandomTrue(20) roll. A second roll
                    // then picks between HEIKI_KAIHATU and MAJYUTU_KENKYUU.
                    if(GAMEGLOBAL.SeiryokuDataList[this.CL14DNum].Koudou>=650 &&
                        Dd_LIB.DdFunc.GetRandomTrue(20))
                    {
                        if(Dd_LIB.DdFunc.GetRandomTrue(50))
                        {
                            Order_Base.Add(new EnemyThinkOrder(true, MyPointList[i], -1, CL14C.STATUS_NAISEI.HEIKI_KAIHATU, 0));
                        }
                        else
                        {
                            Order_Base.Add(new EnemyThinkOrder(true, MyPointList[i], -1, CL14C.STATUS_NAISEI.MAJYUTU_KENKYUU, 0));
                        }
                    }
                    else if (pothink_self.NumAroundEnemy == 0)
                    {
                        // A point with no surrounding enemies alternates on
                        // PrevPanelActionTurn[4]. At 3 or more it gets GUNKAKU, otherwise KAIHATU.
                        if (map_param.PrevPanelActionTurn[4]>=3)
                        {
                            Order_Base.Add(new EnemyThinkOrder(true, MyPointList[i], -1, CL14C.STATUS_NAISEI.GUNKAKU, 0));
						}
						else
						{
                            Order_Base.Add(new EnemyThinkOrder(true, MyPointList[i], -1, CL14C.STATUS_NAISEI.KAIHATU, 0));
                        }
                    }
                    else
                    {
                        // If Bussi does not exceed 1.1 of Heiryoku, KAIHATU is chosen before
                        // anything else.
                        if (!IsOKBussi(MyPointList[i], 1.1f))
                        {
                            Order_Base.Add(new EnemyThinkOrder(true, MyPointList[i], -1, CL14C.STATUS_NAISEI.KAIHATU, 0));
						}
						else
						{


							// GUNKAKU is chosen while Heiryoku is below 110, or while it is below
							// 1.2 of Bussi.
							int need_heiryoku = 110;
							if (map_param.Heiryoku < need_heiryoku)
							{
								Order_Base.Add(new EnemyThinkOrder(true, MyPointList[i], -1, CL14C.STATUS_NAISEI.GUNKAKU, 0));
							}
							else if (map_param.Heiryoku < map_param.Bussi*1.2f)
                            {
                                Order_Base.Add(new EnemyThinkOrder(true, MyPointList[i], -1, CL14C.STATUS_NAISEI.GUNKAKU, 0));
							}
							else
							{

								// Picks the ENEMY-relation neighbour with the highest PointPower.
								// If no neighbour is ENEMY, max_target_v stays -1, rates comes out
								// negative and the last branch runs.
								int max_point = -1;
								int max_target_v = -1;
								for (int j = 0; j < pothink_self.NextArea_Relation.Length; ++j)
								{
									if (pothink_self.NextArea_Relation[j] == THINK_RELATION.ENEMY)
									{
										if (GAMEGLOBAL.PoThinkList[map_param.NextPointNum[j]].PointPower > max_target_v)
										{
											max_target_v = GAMEGLOBAL.PoThinkList[map_param.NextPointNum[j]].PointPower;
											max_point = map_param.NextPointNum[j];
										}
									}
								}
								// Example: own 150 against 90 gives 1.67, which is above 1.5. The
								// order is then GUNKAKU when PrevPanelActionTurn[4] is at least 3,
								// and TUUJYOU otherwise.
								float rates =  pothink_self.PointPower / (float)max_target_v;
								if (rates > 1.5f)
								{
									if (map_param.PrevPanelActionTurn[4] >= 3)
									{
										Order_Base.Add(new EnemyThinkOrder(true, MyPointList[i], -1, CL14C.STATUS_NAISEI.GUNKAKU, 0));
									}
									else
									{
										Order_Base.Add(new EnemyThinkOrder(true, MyPointList[i], -1, CL14C.STATUS_NAISEI.TUUJYOU, 0));
									}
								}
								else if (rates > 0.7f)
								{
									// In the middle band from 0.7 to 1.5, the GUNKAKU threshold on
									// PrevPanelActionTurn[4] drops to 2.
									if (map_param.PrevPanelActionTurn[4] >= 2)
									{
										Order_Base.Add(new EnemyThinkOrder(true, MyPointList[i], -1, CL14C.STATUS_NAISEI.GUNKAKU, 0));
									}
									else
									{
										Order_Base.Add(new EnemyThinkOrder(true, MyPointList[i], -1, CL14C.STATUS_NAISEI.TUUJYOU, 0));
									}
                                }
								else
								{
									// At 0.7 or below, RINJI_TYOUHEI needs the battle level of
									// Senryakku. Otherwise GUNKAKU is used.
									if (IsSenryakuOK(this.CL14DNum, true))
									{
										Order_Base.Add(new EnemyThinkOrder(true, MyPointList[i], -1, CL14C.STATUS_NAISEI.RINJI_TYOUHEI, 0));
									}
									else
									{
										Order_Base.Add(new EnemyThinkOrder(true, MyPointList[i], -1, CL14C.STATUS_NAISEI.GUNKAKU, 0));
									}
								}
							}
						}
                    }
                }
			}
		}
        /// <summary>
        /// Arrow orders take priority, and point orders are considered only when no arrow order
        /// qualifies. At most one order is placed per call, and Order_Base itself is left
        /// unchanged.
        /// </summary>
        public void DecideOrder()
        {
			if (CL14DNum == GAMEGLOBAL.PlayerSeiryoku) { return; }

			List<EnemyThinkOrder> normalOrder = new List<EnemyThinkOrder>();
            List<EnemyThinkOrder> kyotenOrder = new List<EnemyThinkOrder>();
            EnemyThinkOrder setPanel = null;
			for (int i=0; i < Order_Base.Count; ++i)
            {
				if(Order_Base[i].IsKyoten == true)
				{
					kyotenOrder.Add(Order_Base[i]);
				}
				else
				{
					normalOrder.Add(Order_Base[i]);
				}
			}

            for(int i=0; i < normalOrder.Count; ++i)
            {
                if (setPanel == null)
                {
                    // An arrow order is skipped when any panel on its arrow already holds the same
                    // CL14Num.
                    if (IsDuplicateOrder(normalOrder[i].Cl14DNum, GAMEGLOBAL.YajirushiParam[normalOrder[i].BaseYajirushi].PanelParams) == false)
                    {
                        //これが戦争アクションの場合は交戦している前提
                        if (normalOrder[i].Cl14DNum == 0)
                        {
                            bool is_enemy = GAMEGLOBAL.MapPointDataList[normalOrder[i].TargetPoint].IsPossibleBattle(normalOrder[i].BasePoint);
                            if(is_enemy == true)
                            {
                                setPanel = normalOrder[i];
                            }
						}
						else
						{
                            if (GAMEGLOBAL.SeiryokuDataList[this.CL14DNum].Senryakku >= 1)
                            {
								setPanel = normalOrder[i];
							}
						}
                    }
                }
				else
				{
                    // After the first pick, only strictly higher-scoring orders with value 0 that
                    // pass IsPossibleBattle can replace it. Other non-duplicate arrow orders are
                    // passed over.
                    if (normalOrder[i].ImportantScore > setPanel.ImportantScore && IsDuplicateOrder(normalOrder[i].Cl14DNum, GAMEGLOBAL.YajirushiParam[normalOrder[i].BaseYajirushi].PanelParams) == false)
                    {
						if (normalOrder[i].Cl14DNum == 0)
						{
							bool is_enemy = GAMEGLOBAL.MapPointDataList[normalOrder[i].TargetPoint].IsPossibleBattle(normalOrder[i].BasePoint);
							if (is_enemy == true)
							{
								setPanel = normalOrder[i];
							}
						}
					}
				}
			}
			if (setPanel == null)
			{
				// Same highest-score pick over point orders, checking duplicates against the base
				// point's OrderPanelParams. There is no Senryakku check here.
				for (int i = 0; i < kyotenOrder.Count; ++i)
				{
					if (setPanel == null)
					{
                        if(IsDuplicateOrder(kyotenOrder[i].Cl14DNum, GAMEGLOBAL.MapPointDataList[kyotenOrder[i].BasePoint].OrderPanelParams) == false)
						{
							setPanel = kyotenOrder[i];
						}
					}
					else
					{
						if (kyotenOrder[i].ImportantScore > setPanel.ImportantScore)
						{
							if (IsDuplicateOrder(kyotenOrder[i].Cl14DNum, GAMEGLOBAL.MapPointDataList[kyotenOrder[i].BasePoint].OrderPanelParams) == false)
							{
								setPanel = kyotenOrder[i];
							}
						}
					}
				}
			}
			if (setPanel != null)
			{
				setPanel.SetPanel();
			}
			// Only the local split lists are cleared. The candidates stay in Order_Base until the
			// next CalcForFirst.
			normalOrder.Clear();
			kyotenOrder.Clear();
		}
        /// <summary>
        /// 重複していたらTRUE
        /// </summary>
        public bool IsDuplicateOrder(int order_type,OrderPanelParam[] panels)
        {
            for(int i=0;i<panels.Length;++i)
            {
                if (panels[i].CL14Num == order_type)
                {
                    return true;
                }
			}
            return false;
        }
		/// <summary>
		/// For each own point and each neighbour slot up to CL14C.MAX_NEXT_AREA, adds support
		/// orders toward neighbouring own points. The choice depends on which of the two points has
		/// enemies around it.
		/// </summary>
		public void ThinkNextPointStrategy()
		{
			for (int i = 0; i < MyPointList.Count; ++i)
			{
				for (int j = 0; j < CL14C.MAX_NEXT_AREA; ++j)
				{
					int base_po_num = MyPointList[i];
					PointThink base_po = GAMEGLOBAL.PoThinkList[base_po_num];
					// Only MY (same-faction) neighbours are looked at, so NextPointNum[j] here is taken
					// to be a real point and never -1.
					if (GAMEGLOBAL.PoThinkList[base_po_num].NextArea_Relation[j] == THINK_RELATION.MY)
					{
						int tar_po_num = GAMEGLOBAL.MapPointDataList[base_po_num].NextPointNum[j];
						PointThink tar_po = GAMEGLOBAL.PoThinkList[tar_po_num];
						// Both points have enemies around them. IDU, scored 2, is used when this
						// point has enough Heiryoku and the neighbour is short, and it needs the
						// battle level of Senryakku. Otherwise KOURYUU, scored 1, needs at least 1
						// Senryakku.
						if (base_po.NumAroundEnemy > 0 && tar_po.NumAroundEnemy > 0)
						{
							//最悪野戦の可能性あり. 自点の方が勢力でOKそうな場合
							if (base_po.IsEnoughHeiryoku() == true && tar_po.IsShortageHeiryoku())
							{
								if (IsSenryakuOK(this.CL14DNum, true))
								{
									Order_Base.Add(new EnemyThinkOrder(false, base_po_num, tar_po_num, CL14C.STATUS_ACTION.IDU, 2f));
								}
							}
							else
							{
								if (IsSenryakuOK(this.CL14DNum, false))
								{
									Order_Base.Add(new EnemyThinkOrder(false, base_po_num, tar_po_num, CL14C.STATUS_ACTION.KOURYUU, 1f));
								}
							}
						}
						//自点は敵に囲まれているが味方点は敵に囲まれていない
						else if (base_po.NumAroundEnemy > 0 && tar_po.NumAroundEnemy == 0)
						{
							// A point under pressure sends nothing to a neighbour that has no
							// enemies around it.
							continue;
						}
                        //自点が囲まれていない　かつ　味方点が囲まれている
						else if (base_po.NumAroundEnemy == 0 && tar_po.NumAroundEnemy > 0)
						{
                            // Both the IDU and BUSSI_YUSOU paths are gated on counters of the
                            // arrow between the two points.
                            MapYajirusiParam yajirushi_param = GAMEGLOBAL.MapPointDataList[base_po_num].GetTargetYajirushi(tar_po_num);
                            // IDU is considered only while PrevPanelActionTurn[11] is below 10,
                            // and only when the neighbour is short of Heiryoku.
                            if (yajirushi_param.PrevPanelActionTurn[11]<10)
                            {
                                if(tar_po.IsShortageHeiryoku())
                                {
									Order_Base.Add(new EnemyThinkOrder(false, base_po_num, tar_po_num, CL14C.STATUS_ACTION.IDU, 2f));
								}
								else
								{
                                    // BUSSI_YUSOU needs PrevPanelActionTurn[12] below 10, Bussi
                                    // above 1.5 of Heiryoku (capped at 950), and IsEnoughBussi.
                                    if(yajirushi_param.PrevPanelActionTurn[12]<10 && IsOKBussi(base_po_num,1.5f) && base_po.IsEnoughBussi())
                                    {
										Order_Base.Add(new EnemyThinkOrder(false, base_po_num, tar_po_num, CL14C.STATUS_ACTION.BUSSI_YUSOU, 1f));
									}
								}
                            }
                            else
							{
								if (yajirushi_param.PrevPanelActionTurn[12] < 10 && IsOKBussi(base_po_num, 1.5f) && base_po.IsEnoughBussi())
								{
									Order_Base.Add(new EnemyThinkOrder(false, base_po_num, tar_po_num, CL14C.STATUS_ACTION.BUSSI_YUSOU, 1f));
								}
							}
						}
						//自点が囲まれていない　かつ　味方点が囲まれていない
						else
						{
							// Neither point has enemies around it: only KOURYUU is possible, and
							// it needs at least 1 Senryakku.
							if (IsSenryakuOK(this.CL14DNum, false))
							{
								Order_Base.Add(new EnemyThinkOrder(false, base_po_num, tar_po_num, CL14C.STATUS_ACTION.KOURYUU, 1f));
							}
						}
                    }
				}
			}


		}


		/// <summary>
		/// Adds YUUKOU orders from own points toward bordering points whose side has a FRIEND
		/// policy and is the current YuukouTarget.
		/// </summary>
		public void ThinkEachEnemyPointStrategy_ForGaikou()
		{
			//----------------------------------------------------------------
			//外交的アプローチ
			for (int i = 0; i < MyPointList.Count; ++i)
			{
				int base_po_num = MyPointList[i];
				for (int j = 0; j < CL14C.MAX_NEXT_AREA; ++j)
				{
					int tar_po_num = GAMEGLOBAL.MapPointDataList[base_po_num].NextPointNum[j];
					if (tar_po_num == -1) { continue; }
					MapYajirusiParam yajirushi_param = GAMEGLOBAL.MapPointDataList[base_po_num].GetTargetYajirushi(tar_po_num);
					if (GAMEGLOBAL.PoThinkList[base_po_num].NextArea_Relation[j] != THINK_RELATION.MY ||
						GAMEGLOBAL.PoThinkList[base_po_num].NextArea_Relation[j] != THINK_RELATION.NOUSE)
					{
						int enemy_seiryoku = GAMEGLOBAL.MapPointDataList[tar_po_num].CurSeiryoku;
						int idx = -1;
						// The neighbour's side is looked up in EnemySeiryokuList to read its
						// policy from PolicyEnemyList at the same index.
						if (enemy_seiryoku != this.CL14DNum)
						{
							for (int k = 0; k < EnemySeiryokuList.Count; ++k)
							{
								if(EnemySeiryokuList[k]==enemy_seiryoku)
								{
									idx = k;
									break;
								}
							}
							if (PolicyEnemyList[idx] == PolicyForEnemy.FRIEND)
							{
                                bool is_noaction = true;

                                // Any filled panel on the arrow whose action has an ENEMY_DAMAGE
                                // value of 1 or more rules out YUUKOU on that arrow.
                                for(int k=0;k<yajirushi_param.PanelParams.Length;++k)
                                {
                                    if(yajirushi_param.PanelParams[k].Type!=OrderPanelParam.PANEL_TYPE.NO)
                                    {
                                        int ne = CL14D.GetInt(FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.ACTION, DSTATUS.ENEMY_DAMAGE, yajirushi_param.PanelParams[k].CL14Num);
                                        if (ne >= 1)
                                        {
                                            is_noaction = false;
                                            break;
                                        }
									}
								}


								// Also needs at least 1 Senryakku. Each own point and neighbour
								// pair can add at most one YUUKOU candidate.
								if (GAMEGLOBAL.SeiryokuDataList[this.CL14DNum].YuukouTarget == GAMEGLOBAL.MapPointDataList[tar_po_num].CurSeiryoku &&
									IsSenryakuOK(this.CL14DNum, false) && is_noaction)
								{
									Order_Base.Add(new EnemyThinkOrder(false, base_po_num, tar_po_num, CL14C.STATUS_ACTION.YUUKOU, 1f));
								}
							}
                            

						}
					}
				}
			}
		}
        
		/// <summary>
		/// For each bordering point whose side is ATTACK, each adjacent own point either proposes
		/// an invasion or, when a battle is already under way, a retreat or a follow-up order.
		/// </summary>
		public void ThinkEachEnemyPointStrategy_ForAttack()
		{
			//----------------------------------------------------------------
			//戦争アプローチ
			//敵勢力の拠点でリストアップされた拠点に繋がっている拠点に攻撃信号を送る

			for (int i = 0; i < EnemyPointList.Count; ++i)
			{
				//敵勢力の点
				int tar_po_num = EnemyPointList[i];
				MapPointParam enemy_point = GAMEGLOBAL.MapPointDataList[tar_po_num];
				PointThink enemy_pothink = GAMEGLOBAL.PoThinkList[tar_po_num];
				//この敵勢力に隣接している自点をリストアップ
				List<int> mypoint_list = enemy_point.GetRinsetuPoint(this.CL14DNum);

				//当該勢力のインデックスを探索
				int idx = -1;
				// The loop has no break, so the last match is kept. EnemySeiryokuList is meant to
				// hold each side once.
				for (int j = 0; j < EnemySeiryokuList.Count; ++j)
				{
					if (EnemySeiryokuList[j] == GAMEGLOBAL.MapPointDataList[EnemyPointList[i]].CurSeiryoku)
					{
						idx = j;
					}
				}
				//当該勢力が攻撃対象になっていたら
				if (PolicyEnemyList[idx] == PolicyForEnemy.ATTACK)
				{

					for (int j = 0; j < mypoint_list.Count; ++j)
					{
						//自点の点情報
						MapPointParam my_po = GAMEGLOBAL.MapPointDataList[mypoint_list[j]];
						//自点の思考点
						PointThink my_po_think = GAMEGLOBAL.PoThinkList[mypoint_list[j]];
                        //テクニカルボーナス加算
                        float techni = 1f + GAMEGLOBAL.SeiryokuDataList[this.CL14DNum].Gijyutu/100f + GAMEGLOBAL.SeiryokuDataList[this.CL14DNum].Majyutu/100f;
						// Example: PointPower 100 times 1.3 against an enemy's 40 gives 3.25.
						float power_rate = my_po_think.PointPower * techni / enemy_pothink.PointPower;
                        if(my_po.Heiryoku>=950)
                        {
                            // A point with Heiryoku of 950 or more is always treated as 3.1, which
                            // puts it in the above-3.0 band.
                            power_rate=3.1f;
						}
						// -1 is read as no battle action between the two points and 0 as a battle
						// already in progress. Any other value adds nothing.
						int is_enemy_diffence = CheckIsAreadyAttacked(mypoint_list[j], tar_po_num);
						//戦闘アクションされていない
						if (is_enemy_diffence == -1)
						{
							//----------------------------------------------------------------
							//拠点同士の直接侵略
							if (enemy_point.IsPossibleBattle(mypoint_list[j]))
							{
                                //自点と敵点の勢力差が3倍以上
                                if (power_rate > 3.0f)
                                {
                                    // Above 3.0, SHINKOU needs only Bussi above 1.1 of Heiryoku.
                                    if (IsOKBussi(mypoint_list[j], 1.1f))
                                    {
                                        //資力考慮しての侵攻
                                        Order_Base.Add(new EnemyThinkOrder(false, mypoint_list[j], tar_po_num, CL14C.STATUS_ACTION.SHINKOU, power_rate));
                                    }
                                }
                                else if (power_rate > 1.5f)
                                {
                                    //周囲に攻撃マークが無いか検査
                                    if (IsAttackedSurroundPoint(mypoint_list[j], 2) == false && 
                                        IsOKBussi(mypoint_list[j], 1.3f))
                                    {
                                        Order_Base.Add(new EnemyThinkOrder(false, mypoint_list[j], tar_po_num, CL14C.STATUS_ACTION.SHINKOU, power_rate));
                                    }
                                }
                                else if (power_rate > 1.0f)
                                {
                                    //周囲に攻撃マークが無い かつ 友好度が高い点の勢力を加えて敵点の1.5倍を超える
                                    if (IsAttackedSurroundPoint(mypoint_list[j], 2) == false && 
                                        IsOKBussi(mypoint_list[j], 1.3f))
                                    {
                                        List<int> yuukou_points = GetRinsetuPoint_Yuukou(mypoint_list[j], 70);
                                        int friend_point = my_po_think.PointPower;
                                        for (int k = 0; k < yuukou_points.Count; ++k)
                                        {
                                            // Each friendly neighbour with Yuukou of 70 or more
                                            // adds 20% of its PointPower, truncated to an int.
                                            // Example: 100 + 30 + 20 = 150 against 90 gives 1.67,
                                            // so SHINKOU is added.
                                            friend_point += (int)(GAMEGLOBAL.PoThinkList[yuukou_points[k]].PointPower * 0.2f);
                                        }
                                        if ((float)friend_point / enemy_pothink.PointPower > 1.5f)
                                        {
                                            Order_Base.Add(new EnemyThinkOrder(false, mypoint_list[j], tar_po_num, CL14C.STATUS_ACTION.SHINKOU, power_rate));
                                        }
                                    }
                                }
                            }
                        }

						//味方点が戦闘アクションされてる
                        //　自点有利のとき：敵が侵攻位置にいる
                        //　自点不利のとき：自点が侵攻位置にいる
						else if (is_enemy_diffence == 0)
						{
							//----------------------------------------------------------------
							//撤退誘引
							MapYajirusiParam ya_param = my_po.GetTargetYajirushi(tar_po_num);
							// The retreat logic runs only when the first panel of the arrow has a
							// TotalCount above 2.
							if (ya_param.PanelParams[0].TotalCount > 2)
							{
								// TETTAI when the ratio is 0.6 or below, or when Heiryoku is 40 or
								// below and the ratio is under 1.5. Above 1.5 nothing is added
								// here.
								if ((power_rate <= 0.6f) ||
									(my_po.Heiryoku <= 40 && power_rate < 1.5f))
								{
									Order_Base.Add(new EnemyThinkOrder(false, mypoint_list[j], tar_po_num, CL14C.STATUS_ACTION.TETTAI, power_rate));
								}
                                else if(power_rate<=1.5f)
                                {
                                    // Mode 1 looks only for IsAttack results equal to 1. Retreat
                                    // is also chosen when Bussi is not above 0.3 of Heiryoku.
                                    // Otherwise the follow-up choice is made in
                                    // ThinkAfterBattleOrder.
                                    if(IsAttackedSurroundPoint(mypoint_list[j],1)==true || IsOKBussi(mypoint_list[j],0.3f)==false)
                                    {
										Order_Base.Add(new EnemyThinkOrder(false, mypoint_list[j], tar_po_num, CL14C.STATUS_ACTION.TETTAI, power_rate));
									}
                                    else
                                    {
                                        ThinkAfterBattleOrder(tar_po_num,mypoint_list[j],my_po_think,my_po,enemy_point,ya_param,power_rate);   
                                    }
                                }
							}
						}
					}
				}
			}
		}
        /// <summary>
        /// Picks the next order on an arrow that is already fighting. The choice uses the enemy
        /// point's first order, the SENRYAKU_POINT of the arrow's current action, and score, which
        /// is the power ratio.
        /// </summary>
        public void ThinkAfterBattleOrder(int ene_po_num, int my_po_num, PointThink my_po_think, MapPointParam my_po_param, MapPointParam ene_po_param, MapYajirusiParam ya_param, float score)
        {
            int ene_cl14num = ene_po_param.OrderPanelParams[0].CL14Num;
            bool is_enemy_diffence = false;
            // Treats an enemy first order with a CL14Num of 1 or 2 as defending.
            if(ene_cl14num==1||ene_cl14num==2)
            {
                is_enemy_diffence = true;
            }

            int cl14num = ya_param.PanelParams[0].CL14Num;
            float senryaku = CL14D.GetFloat(FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.ACTION, DSTATUS.SENRYAKU_POINT, cl14num);
            // When the current action has no SENRYAKU_POINT, a new battle order is always added.
            if (senryaku == 0)
            {
                // Against a defending point with Diffence of 25 or more, KOUSAKU needs the battle
                // level of Senryakku and PrevPanelActionTurn[4] of at least 8. Otherwise HAKAI is
                // used.
                if (is_enemy_diffence == true && ene_po_param.Diffence>=25)
                {
                    if(IsSenryakuOK(my_po_param.CurSeiryoku,true) && 
                        ya_param.PrevPanelActionTurn[4] >= 8)
                    {
                        Order_Base.Add(new EnemyThinkOrder(false, my_po_num, ene_po_num, CL14C.STATUS_ACTION.KOUSAKU, score));
                    }
                    else
                    {
                        Order_Base.Add(new EnemyThinkOrder(false, my_po_num, ene_po_num, CL14C.STATUS_ACTION.HAKAI, score));
                    }
                }
                else
                {
                    //侵攻が2倍は流石に攻め滅ぼしていい
                    if(score>2f)
                    {
                        if (IsSenryakuOK(my_po_param.CurSeiryoku, true))
                        {
                            // TOTUGEKI needs PrevPanelActionTurn[3] of at least 8. Every other
                            // case above a score of 2 uses KYOUKOU.
                            if (ya_param.PrevPanelActionTurn[3] >= 8)
                            {
                                Order_Base.Add(new EnemyThinkOrder(false, my_po_num, ene_po_num, CL14C.STATUS_ACTION.TOTUGEKI, score));
                            }
                            else
                            {
                                Order_Base.Add(new EnemyThinkOrder(false, my_po_num, ene_po_num, CL14C.STATUS_ACTION.KYOUKOU, score));
                            }
							
                        }
                        else
                        {
                            Order_Base.Add(new EnemyThinkOrder(false, my_po_num, ene_po_num, CL14C.STATUS_ACTION.KYOUKOU, score));
                        }
                    }
                    else
                    {
						if (IsSenryakuOK(my_po_param.CurSeiryoku, true))
						{
							// ENGUN_YOUSEI needs a neighbour with Yuukou of 70 or more,
							// PrevPanelActionTurn[10] of at least 8, and a score below 1.5.
							// Otherwise SHINKOU is used.
							if (GetRinsetuPoint_Yuukou(my_po_num, 70).Count > 0 &&
								ya_param.PrevPanelActionTurn[10] >= 8 && score < 1.5f)
							{                                
								Order_Base.Add(new EnemyThinkOrder(false, my_po_num, ene_po_num, CL14C.STATUS_ACTION.ENGUN_YOUSEI, score));
							}
							else
							{
                                Order_Base.Add(new EnemyThinkOrder(false, my_po_num, ene_po_num, CL14C.STATUS_ACTION.SHINKOU, score));
                            }
						}
						else
						{
                            Order_Base.Add(new EnemyThinkOrder(false, my_po_num, ene_po_num, CL14C.STATUS_ACTION.SHINKOU, score));
                        }

                    }
                    
                }
            }
            else
            {
                // When the current action has SENRYAKU_POINT, values 4 and 5 get no follow-up.
                // With the battle level of Senryakku, a follow-up waits until TotalCount reaches
                // 4.
                if(cl14num!=4 && cl14num!=5)
                {
                    if (IsSenryakuOK(my_po_param.CurSeiryoku, true))
                    {
						if (ya_param.PanelParams[0].TotalCount >= 4)
						{
							ThinkAfterEngunShinseiOrder(my_po_num, ene_po_num, ene_po_param, is_enemy_diffence, score);
						}
					}
					else
					{
						ThinkAfterEngunShinseiOrder(my_po_num, ene_po_num, ene_po_param, is_enemy_diffence, score);
					}
				}
            }
        }
        /// <summary>
        /// Same choice as the score branches above, but without Senryakku or turn-counter checks:
        /// HAKAI against a defended point, KYOUKOU above 2, and SHINKOU otherwise.
        /// </summary>
        public void ThinkAfterEngunShinseiOrder(int my_po_num, int ene_po_num,MapPointParam ene_po_param,bool is_enemy_diffence, float score)
        {
			if (is_enemy_diffence == true && ene_po_param.Diffence >= 25)
			{
				Order_Base.Add(new EnemyThinkOrder(false, my_po_num, ene_po_num, CL14C.STATUS_ACTION.HAKAI, score));
			}
			else
			{
				if (score > 2f)
				{
					Order_Base.Add(new EnemyThinkOrder(false, my_po_num, ene_po_num, CL14C.STATUS_ACTION.KYOUKOU, score));
				}
				else
				{
					Order_Base.Add(new EnemyThinkOrder(false, my_po_num, ene_po_num, CL14C.STATUS_ACTION.SHINKOU, score));
				}
			}
		}
        /// <summary>
        /// True only when Bussi is strictly above Heiryoku times rate, with the limit capped at
        /// 950. Example: Heiryoku 400 at 1.1 needs more than 440. Heiryoku 1000 at 1.1 gives 1100,
        /// which is cut to 950.
        /// </summary>
        public bool IsOKBussi(int po_num,float rate)
        {
            float jiheirimen_level = GAMEGLOBAL.MapPointDataList[po_num].Heiryoku*rate;
            if(jiheirimen_level>=950)
            {
                jiheirimen_level=950;
			}
            if(GAMEGLOBAL.MapPointDataList[po_num].Bussi>jiheirimen_level)
            {
                return true;
            }
            return false;
        }
        public bool IsKoudouOK(int s_num,int need_koudou)
        {
            // Compares against the Koudou of the SeiryokuDataList entry at CL14DNum, and the
            // comparison is inclusive.
            float koudou_now = GAMEGLOBAL.SeiryokuDataList[CL14DNum].Koudou;
            if(koudou_now >= need_koudou)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Both levels read the Senryakku of the SeiryokuDataList entry at CL14DNum.
        /// </summary>
        public bool IsSenryakuOK(int s_num, bool isbattle)
		{
            //戦争アクション
            if(isbattle==true)
            {
                //自拠点の数*３以上必要
                if(GAMEGLOBAL.SeiryokuDataList[CL14DNum].Senryakku >= MyPointList.Count*3)
                {
                    // Example: with 4 own points, battle orders need a Senryakku of 12 or more.
                    return true;
                }
            }
            else
            {
                if (GAMEGLOBAL.SeiryokuDataList[CL14DNum].Senryakku >= 1)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 隣接する他勢力の点のうち、友好度が yuukou_bordar 以上の点を返す
        /// </summary>
        public List<int> GetRinsetuPoint_Yuukou(int po_num,int yuukou_bordar)
        {
            List<int> tarpo_num = new List<int>();
            // The Yuukou values come from the owner of po_num, not from CL14DNum, and the
            // threshold is inclusive.
            int my_seiryoku = GAMEGLOBAL.MapPointDataList[po_num].CurSeiryoku;
            MapPointParam mp = GAMEGLOBAL.MapPointDataList[po_num];
            for (int j = 0; j < mp.NextPointNum.Length; ++j)
            {
                if (mp.NextPointNum[j] != -1)
                {
                    MapPointParam mp_target = GAMEGLOBAL.MapPointDataList[mp.NextPointNum[j]];
                    if (mp_target.CurSeiryoku != my_seiryoku)
                    {
                        if (GAMEGLOBAL.SeiryokuDataList[my_seiryoku].YuukouList[mp_target.CurSeiryoku] >= yuukou_bordar)
                        {
                            tarpo_num.Add(mp.NextPointNum[j]);
                        }
                    }
                }
            }
            return tarpo_num;
		}


        /// <summary>
        /// （周囲に既に攻撃アクションされているところが無いか）
        /// is_attacked が 2 のときは何らかのアクションがあれば TRUE
        /// </summary>
        public bool IsAttackedSurroundPoint(int po_num ,int is_attacked)
        {
            MapPointParam mps = GAMEGLOBAL.MapPointDataList[po_num];
            // Arrows are checked on the neighbours that GetRinsetuPoint returns for the owner of
            // po_num.
            List<int> mpss_num = GAMEGLOBAL.MapPointDataList[po_num].GetRinsetuPoint(mps.CurSeiryoku);

            
            for (int i = 0; i < mpss_num.Count; ++i)
            {
                MapYajirusiParam[] ys_param = GAMEGLOBAL.MapPointDataList[mpss_num[i]].YajirusiNextPoint_Ref;
                for (int j = 0; j < ys_param.Length; ++j)
                {
                    if (ys_param[j] != null)
                    {
                        // The IsAttack result toward po_num is read as follows: -1 means no
                        // action. A value equal to is_attacked returns true. Any other value
                        // returns true only in mode 2.
                        int e = ys_param[j].IsAttack(po_num);
                        if(e== is_attacked)
                        {
                            return true;
                        }
                        else if(e==-1)
                        {                        
                            //何もしてないとき
                            continue;
                        }
                        else
                        {
                            
                            //守り合い
                            if(is_attacked==2)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;   
        }
        /// <summary>
        /// IsAttackedSurroundPointとほとんど同義だけど
        /// 自拠点と相手拠点の間の戦闘状態を教えてくれる
        /// </summary>
        public int CheckIsAreadyAttacked(int base_ponum,int tar_ponum)
        {
            int target_yajirushi = -1;
            
            // Takes the last arrow in the base point's list that links to tar_ponum in either
            // direction.
            for(int i=0;i<GAMEGLOBAL.MapPointDataList[base_ponum].YajirusiNextPoint_Ref.Length;++i)
            {
                if(GAMEGLOBAL.MapPointDataList[base_ponum].YajirusiNextPoint_Ref[i]!=null)
                {
                    if (GAMEGLOBAL.MapPointDataList[base_ponum].YajirusiNextPoint_Ref[i].TargetPointNum==tar_ponum ||
                        GAMEGLOBAL.MapPointDataList[base_ponum].YajirusiNextPoint_Ref[i].BasePointNum==tar_ponum)
                    {
                        target_yajirushi=i;
                    }
                }                
            }

            // The result of CheckBattleStatus is passed back unchanged.
            // ThinkEachEnemyPointStrategy_ForAttack reads only -1 and 0.
            return GAMEGLOBAL.MapPointDataList[base_ponum].YajirusiNextPoint_Ref[target_yajirushi].CheckBattleStatus(base_ponum,tar_ponum);
        }
		/// <summary>
		/// Returns the SetMapPoint of every arrow touching base_ponum whose first panel is set, is
		/// a battle action, and targets base_ponum. Later panels are not checked.
		/// </summary>
		public List<int> CheckIsAreadyAttacked_ForPointThink(int base_ponum)
		{
            List<int> target_point = new List<int>();

			for (int i = 0; i < GAMEGLOBAL.MapPointDataList[base_ponum].YajirusiNextPoint_Ref.Length; ++i)
			{
                //その矢印
                MapYajirusiParam yajirushi = GAMEGLOBAL.MapPointDataList[base_ponum].YajirusiNextPoint_Ref[i];
                if (yajirushi != null)
                {
                    //第一指令が設定されているかチェック
                    if (yajirushi.PanelParams[0].Type != OrderPanelParam.PANEL_TYPE.NO)
                    {
                        //戦闘アクションかチェック
                        if (CL14D.GetInt(FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.ACTION, DSTATUS.IS_BATTLE_ACTION, yajirushi.PanelParams[0].CL14Num) != -1)
                        {
                            //自拠点への指定があった場合調べる
                            if (yajirushi.PanelParams[0].TargetMapPoint==base_ponum)
                            {
                                target_point.Add(yajirushi.PanelParams[0].SetMapPoint);
                            }
                        }
                    }
                }
            }
            return target_point;
		}





	}
}
