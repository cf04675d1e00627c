/*
 * Holds the strategy data for one map point and derives it from the global map tables. The
 * constructor binds to GAMEGLOBAL.MapPointDataList[CL14DNum]. Each day, CalcForOnePoint has to run
 * for every point before any CalcForAllPoint, because it classifies each neighbour slot as NOUSE,
 * MY or ENEMY and computes PointPower. CalcForAllPoint then sums the neighbours' PointPower values
 * through GAMEGLOBAL.PoThinkList, and SetStrategy copies the owning force's policy toward each
 * ENEMY neighbour. The Is* queries compare this point's troops (Heiryoku) or supplies (Bussi) with
 * its neighbours', using the relations stored in the PoThinkList entry for CL14DNum.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


using Dd_LIB;

namespace RENSARIA
{
    //マップの各拠点の戦略、思考データを格納するクラス。
    public class PointThink
    {
        /// <summary>
        /// Set once in the constructor from the global list, and read later for the point's force,
        /// troops, defence and neighbour numbers.
        /// </summary>
        public MapPointParam MapPoForRef;             //参照元となるマップ拠点データ.

        /// <summary>
        /// Serves as the index into both GAMEGLOBAL.MapPointDataList and GAMEGLOBAL.PoThinkList.
        /// </summary>
        public int CL14DNum = -1;                     //このクラスが対象としている拠点番号.
        
        /// <summary>
        /// Starts at -1, the value this class uses elsewhere for "no point"; the code shown here
        /// never assigns it afterwards.
        /// </summary>
        public int BattleTarget_PointNum = -1;        //攻撃目標となった拠点番号.

        /// <summary>
        /// Has the same -1 default as BattleTarget_PointNum.
        /// </summary>
        public int FriendshipTarget_PointNum = -1;    //同盟を申し込む拠点番号.



        //■思考データ各種

        /// <summary>拠点ごとの優先度設定.※マップの全拠点について算出しておく.</summary>
        public int PointPower;

        /// <summary>全拠点の算出時点で取得した拠点ごとの優先度.</summary>
        public int PointPower_All;

        ///<summary>隣接拠点の勢力分布状態.</summary>
        public THINK_RELATION[] NextArea_Relation;

        ///<summary>隣接拠点の勢力状態（自陣地なら「放置かどうかの属性」そうでなければ「関係の属性」).</summary>
        public EnemyThink.PolicyForEnemy[] NextArea_PolicyForEnemyList;

        ///<summary>何方向が敵陣地であるか.※マップに直接隣接している他領土のある方角を取得.</summary>
        public int NumAroundEnemy;

        /// <summary>何方向が自陣地であるか.※マップに直接隣接している自領土のある方角を取得.</summary>
        public int NumAroundMy;

        /// <summary>隣接している自領地の「攻撃の判断」に使うデータ.※周囲の拠点の重要性総合点.</summary>
        public int PointPower_SurroundMy;              

        /// <summary>隣接している敵地の「攻撃の判断」に使うデータ.※周囲の拠点の重要性総合点.</summary>
        public int PointPower_SurroundEnemy;


        /// <summary>指定した拠点番号の思考データを作成する.</summary>
        /// <param name="cl14dnum">対象とする拠点番号</param>
        public PointThink(int cl14dnum)
        {
            CL14DNum = cl14dnum;
            // GAMEGLOBAL.MapPointDataList must already hold an entry at this index when the object
            // is built.
            MapPoForRef = GAMEGLOBAL.MapPointDataList[CL14DNum];

            // Both arrays run parallel to the point's NextPointNum slots, so slot i in each one
            // describes neighbour NextPointNum[i].
            NextArea_Relation = new THINK_RELATION[CL14C.MAX_NEXT_AREA];
            NextArea_PolicyForEnemyList = new EnemyThink.PolicyForEnemy[CL14C.MAX_NEXT_AREA];

            //隣接拠点の状態を初期化.
            for (int i = 0; i < NextArea_Relation.Length; i++)
            {
                // Until CalcForOnePoint runs, every slot reads as absent and carries no policy.
                NextArea_Relation[i] = THINK_RELATION.NOUSE;
                NextArea_PolicyForEnemyList[i] = EnemyThink.PolicyForEnemy.NO;
            }
        }

        //◆状態取得型コード.
        /// <summary>このポイントとすべての隣接ポイントの兵力がポイントごとの防御力計算の有無を無視した上でなお、十分にあるかどうか。
        /// <b>※作戦用.</b>
        /// </summary>
        /// <returns></returns>
        public bool IsEnoughHeiryoku()
        {
            // This is the required multiple of a neighbour's troops: 1.2 for same-force neighbours
            // and 2 for any other relation, including NOUSE if relations were never computed.
            // Example: 100 troops against a same-force neighbour of 80 needs 96 and passes, but
            // against an enemy of 60 needs 120 and fails.
            float EnoughRate;                           //兵力が十分であるとみなすための隣接拠点兵力に対する倍率.
            for (int i = 0; i < CL14C.MAX_NEXT_AREA; i++)
            {
                int next_point = GAMEGLOBAL.MapPointDataList[CL14DNum].NextPointNum[i];
                // Empty slots are skipped, so a point with no neighbours returns true.
                if (next_point == -1)
                {
                    continue;   //拠点が無い場合はスルー.
                }

                //関係を取得.
                THINK_RELATION seiryoku_relation = GAMEGLOBAL.PoThinkList[CL14DNum].NextArea_Relation[i];

                //関係に従って兵力の充足率を算出し、100％未満があったらfalseを返す。すべて100％以上ならtrue.
                if (seiryoku_relation == THINK_RELATION.MY)
                {
                    EnoughRate = 1.2f;
                }
                else
                {
                    EnoughRate = 2f;
                }

                // The comparison is strict, so troops exactly equal to the required amount count
                // as enough.
                if (GAMEGLOBAL.MapPointDataList[CL14DNum].Heiryoku < GAMEGLOBAL.MapPointDataList[next_point].Heiryoku * EnoughRate)
                {
                    //必要兵力の充足率が１００％未満だった場合falseを返して終了.
                    return false;
                }
            }

            return true;
        }

        //状態取得型コード
        /// <summary>自勢力以外の隣接拠点のいずれかに対して兵力が１／２未満になっているかどうか。
        /// <b>※作戦用.</b>
        /// </summary>
        /// <returns></returns>
        public bool IsShortageHeiryoku()
        {
            // Same-force neighbours are ignored. The first other neighbour holding more than
            // double this point's troops ends the scan with true.
            for (int i = 0; i < CL14C.MAX_NEXT_AREA; i++)
            {
                int next_point = GAMEGLOBAL.MapPointDataList[CL14DNum].NextPointNum[i];
                if (next_point == -1)
                {
                    continue;   //拠点が無い場合はスルー.
                }

                //関係を取得.
                THINK_RELATION seiryoku_relation = GAMEGLOBAL.PoThinkList[CL14DNum].NextArea_Relation[i];


                //関係に従って兵力の充足率を算出し、50%未満があったらtrueを返して終了。無ければfalse.
                if (seiryoku_relation == THINK_RELATION.MY)
                {
                    //何もしない.
                }
                else
                {
                    // Example: 40 troops against an enemy of 90 gives 80 < 90, which is a
                    // shortage; against exactly 80 it is not.
                    if (GAMEGLOBAL.MapPointDataList[CL14DNum].Heiryoku * 2 < GAMEGLOBAL.MapPointDataList[next_point].Heiryoku)
                    {
                        //兵力の充足率が50%未満だった場合trueを返して終了。
                        return true;
                    }
                }
            }

            // Also reached when every slot is empty or same-force.
            return false;
        }




        //状態取得型コード.
        /// <summary>自勢力以外のすべての隣接拠点に対して、物資が２倍以上あるかどうか。
        /// <b>※作戦用.</b>
        /// </summary>
        /// <returns></returns>
        public bool IsEnoughBussi()
        {
            // Example: Bussi 150 against an enemy holding 80 needs 160 and returns false, while
            // holding exactly double passes.
            for (int i = 0; i < CL14C.MAX_NEXT_AREA; i++)
            {
                int next_point = GAMEGLOBAL.MapPointDataList[CL14DNum].NextPointNum[i];
                if (next_point == -1)
                {
                    continue;   //拠点が無い場合はスルー.
                }

                //関係を取得.
                THINK_RELATION seiryoku_relation = GAMEGLOBAL.PoThinkList[CL14DNum].NextArea_Relation[i];

                //関係が自勢力のものには物資を用いないため、次のポイントを見る。
                if (seiryoku_relation == THINK_RELATION.MY)
                {
                    // Same-force neighbours never fail this check, so a point bordered only by its
                    // own force returns true.
                    continue;
                }

                //関係に従って物資の充足率を算出し、100％未満があったらfalseを返して終了。すべて100％以上ならtrue.
                if (GAMEGLOBAL.MapPointDataList[CL14DNum].Bussi < GAMEGLOBAL.MapPointDataList[next_point].Bussi * 2)
                {
                    //物資の充足率が100%未満だった場合falseを返して終了。
                    return false;
                }
            }

            return true;
        }



        #region 算出コード

        //算出コード
        /// <summary>拠点ごとの戦略重要性判定（※主に作戦のために使用する）&周辺のプレイヤー拠点、敵拠点の数を数える.
        /// <b>※マップ構造の変化を考慮し、一日ごとの処理で毎回呼ぶ.</b></summary>
        public void CalcForOnePoint()
        {
            //勢力レベルによって優先度の増減.
            float level_rate = 1.0f;
            // Difficulty scaling applies only when this point belongs to the player's force.
            // GameLevel values outside 0 to 4 leave the rate at 1.0.
            if (GAMEGLOBAL.MapPointDataList[CL14DNum].CurSeiryoku == GAMEGLOBAL.PlayerSeiryoku)
            {
                switch (GAMEGLOBAL.GameLevel)
                {
                    case 0: level_rate = 1.3f; break;
                    case 1: level_rate = 1.0f; break;
                    case 2: level_rate = 0.85f; break;
                    case 3: level_rate = 0.7f; break;
                    case 4: level_rate = 0.5f; break;
                }
            }

            //防御力の重みを算出（防御力60を基準にして、それ未満なら重みを下げる）
            float deffence_rate = 1f;
            // Defence of 60 or more keeps full weight. Below that, each missing point removes 1%,
            // so Diffence 20 gives 1 - 40/100 = 0.6.
            if (MapPoForRef.Diffence < 60f)
            {
                deffence_rate = 1 - (60f - (float)MapPoForRef.Diffence) / 100;
            }
            // The result is truncated to int. Example: Heiryoku 500 with Diffence 40 (rate 0.8) on
            // a player point at GameLevel 2 (rate 0.85) gives 340.
            PointPower = (int)(MapPoForRef.Heiryoku * deffence_rate * level_rate);

            //隣接拠点の勢力関係を調べ、自陣地と敵陣地の方向数を数える.
            NumAroundEnemy = 0;
            NumAroundMy = 0;
            // The surround sums are cleared here and only filled by CalcForAllPoint, so reading
            // them between the two calls gives 0.
            PointPower_SurroundMy = 0;
            PointPower_SurroundEnemy = 0;

            // The counters restart from zero on each call, so NumAroundMy plus NumAroundEnemy
            // equals the number of non-empty neighbour slots.
            for (int i = 0; i < CL14C.MAX_NEXT_AREA; i++)
            {
                //次の拠点が無ければNOUSEにする.
                int next_point = MapPoForRef.NextPointNum[i];
                if (next_point == -1)
                {
                    // Every slot is rewritten on each call, so ownership changes since the last
                    // call are reflected.
                    NextArea_Relation[i] = THINK_RELATION.NOUSE;
                }
                else if (GAMEGLOBAL.MapPointDataList[next_point].CurSeiryoku == MapPoForRef.CurSeiryoku)
                {
                    //隣接拠点が同じ勢力ならMYに対応.
                    NextArea_Relation[i] = THINK_RELATION.MY;
                    NumAroundMy++;
                }
                else
                {
                    //それ以外はすべてENEMYに対応.
                    NextArea_Relation[i] = THINK_RELATION.ENEMY;
                    // Any neighbour whose force number differs lands here, with no further
                    // distinction between forces.
                    NumAroundEnemy++;
                }
            }
        }

        //算出コード
        /// <summary>周辺の自拠点、敵拠点それぞれの戦略重要性の合計を算出する.
        /// <b>※全拠点の「CalcForOnePoint()」の後に呼ぶ.</b></summary>
        public void CalcForAllPoint()
        {
            // Copies this point's own PointPower as set by the latest CalcForOnePoint.
            PointPower_All = PointPower;

            PointPower_SurroundMy = 0;
            PointPower_SurroundEnemy = 0;
            //周囲の敵拠点&自拠点の戦略重要性をそれぞれ足し合わせる.
            for (int i = 0; i < CL14C.MAX_NEXT_AREA; i++)
            {
                // Relies on the relations CalcForOnePoint stored and on each neighbour's
                // PointPower, so a neighbour not yet recalculated contributes its previous value.
                if (NextArea_Relation[i] != THINK_RELATION.NOUSE)
                {
                    int next_point = MapPoForRef.NextPointNum[i];

                    if (NextArea_Relation[i] == THINK_RELATION.MY)
                    {
                        // PoThinkList is indexed here by point number, the same numbering that
                        // NextPointNum uses.
                        PointPower_SurroundMy += GAMEGLOBAL.PoThinkList[next_point].PointPower;
                    }
                    else if (NextArea_Relation[i] == THINK_RELATION.ENEMY)
                    {
                        PointPower_SurroundEnemy += GAMEGLOBAL.PoThinkList[next_point].PointPower;
                    }
                }
            }
        }



        #endregion 算出コード

        
        //算出コード.
        /// <summary>隣接拠点ごとに、自勢力がその拠点の勢力に対して定めた方針を設定する.</summary>
        public void SetStrategy()
        {
            //隣接拠点の勢力状態（自陣地なら「放置かどうかの属性」そうでなければ「関係の属性」)を初期化.
            for(int i=0;i<NextArea_PolicyForEnemyList.Length;i++)
            {
                // The reset comes first, so a slot whose neighbour is absent, same-force or
                // missing from the force's enemy list ends up as NO.
                NextArea_PolicyForEnemyList[i] = EnemyThink.PolicyForEnemy.NO;
            }

            //隣接拠点の勢力状態（自陣地なら「放置かどうかの属性」そうでなければ「関係の属性」)を設定する.
            for (int i = 0; i < CL14C.MAX_NEXT_AREA; i++)
            {
                //次の拠点が無ければスルーする.
                if (NextArea_Relation[i] == THINK_RELATION.NOUSE)
                {
                    continue;
                }

                // Only MY or ENEMY slots reach this line, so next_point is a real point number
                // here.
                int next_point = MapPoForRef.NextPointNum[i];

                //隣接拠点の勢力番号.
                int next_point_seiryoku = GAMEGLOBAL.MapPointDataList[next_point].CurSeiryoku;

                if (NextArea_Relation[i] == THINK_RELATION.MY)
                {
                    //隣接拠点が自勢力のものであれば、方針は設定しない。
                    NextArea_PolicyForEnemyList[i] = EnemyThink.PolicyForEnemy.NO;
                }
                else if (NextArea_Relation[i] == THINK_RELATION.ENEMY)
                {
                    //自勢力の思考データを取得.
                    EnemyThink now_seiryoku = GAMEGLOBAL.EnemyList[MapPoForRef.CurSeiryoku];
                    
                    //自勢力の敵勢力リストから、隣接拠点の勢力を検索する.
                    for (int j = 0; j < now_seiryoku.EnemySeiryokuList.Count; j++)
                    {
                        //検索した敵勢力データのリストに、次のポイントが指し示す勢力が登録されていた場合は、
                        //この拠点の勢力がその敵勢力について定めた方針を得る.
                        if (now_seiryoku.EnemySeiryokuList[j] == next_point_seiryoku)
                        {
                            // EnemySeiryokuList and PolicyEnemyList are read as parallel lists
                            // matched by index j. The loop does not stop at a match, so if a force
                            // number appears more than once, the last entry wins.
                            NextArea_PolicyForEnemyList[i] = now_seiryoku.PolicyEnemyList[j];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Declares only an empty constructor and no data.
        /// </summary>
        public class PointCalcData
        {
            public PointCalcData() { }
        }
    }
}
