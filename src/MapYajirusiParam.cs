/*
 * Models a link between two map points, read from MAPYAJIRUSHI row CL14Num, that carries four
 * command panels. After construction, SetLinkForMapPoint registers the arrow in the matching
 * neighbour slot of both end points, which is how MapPointParam reaches it; both points must
 * already be in GAMEGLOBAL.MapPointDataList by then. The query methods scan PanelParams in array
 * order and answer from the first panel that qualifies, mostly reading current owners through
 * GAMEGLOBAL. CalcAlpha keeps animation state between frames. Save and Load handle the panels
 * first and then the turn counters, in matching order.
 */
using Dd_LIB;
using Microsoft.Xna.Framework;
using System;

namespace RENSARIA
{
    public class MapYajirusiParam
    {
        public int CL14Num = -1;                    //dataのあるcl14のnumber
        public Point MapPoint;                      //マップの座標
        public int BasePointNum = -1;               //基準点
        public int TargetPointNum = -1;             //目的点
        public int Angle;                           //角度

        /// <summary>
        /// Current alpha while pulsing, kept between 150 and 255.
        /// </summary>
        private float AlphaTimer1 = 255;            //アルファタイマ
        /// <summary>
        /// Pulse direction: 0 while fading down, 1 while rising back.
        /// </summary>
        private int AlphaTimer2 = 0;                //アルファタイマー

        /// <summary>
        /// Turns since each ACTION entry last fired, indexed by CL14Num.
        /// </summary>
        public int[] PrevPanelActionTurn;           //そのとき起動したターン格納用
        public OrderPanelParam[] PanelParams;       //パネルのパラメータ

        public MapYajirusiParam(int cl14num)
        {
            CL14Num = cl14num;

            // Both ends are fixed at construction. Only position and angle are reloaded by
            // UpdateFromRENSARIA.
            BasePointNum = CL14D.GetInt(FORMAT.MAPYAJIRUSHI, 0, DMAPYAJIRUSHI.BASE_POINT, cl14num);
            TargetPointNum = CL14D.GetInt(FORMAT.MAPYAJIRUSHI, 0, DMAPYAJIRUSHI.TARGET_POINT, cl14num);
            // Must run after CL14Num is set, because it reads position and angle from that row.
            UpdateFromRENSARIA();

            PanelParams = new OrderPanelParam[4];
            for (int i = 0; i < 4; i++)
            {
                // Panels start without a point reference. DataSet_Yajirusi or Load sets
                // BaseMapPoint_Ref later.
                PanelParams[i] = new OrderPanelParam(i, null, this);
            }

            // Sized from the ACTION status entry count, so the index matches an ACTION CL14Num.
            PrevPanelActionTurn = new int[CL14D.GetDataNum(FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.ACTION)];//起動時のターン格納用

            Init();
        }

        public void Init()
        {
            for (int i = 0; i < PanelParams.Length; i++)
            {
                PanelParams[i].DeletePanelData();
            }

            for (int i = 0; i < PrevPanelActionTurn.Length; i++) { PrevPanelActionTurn[i] = 0; }
        }

        public void Save(DdSW sw)
        {
            for (int i = 0; i < PanelParams.Length; i++) { PanelParams[i].Save(sw); }
            // The number of counters comes from the table, so save and load must see the same
            // ACTION entry count.
            for (int i = 0; i < PrevPanelActionTurn.Length; i++) { sw.Write(PrevPanelActionTurn[i]); }
        }

        public void Load(DdSR sr)
        {
            for (int i = 0; i < PanelParams.Length; i++) { PanelParams[i].Load(sr); }
            for (int i = 0; i < PrevPanelActionTurn.Length; i++) { PrevPanelActionTurn[i] = sr.ReadInt(1); }
        }

        /// <summary>
        /// Same scheme as MapPointParam.UpdatePanelTurn, applied to ACTION entries. TimerCalc calls
        /// it when ispoint is false.
        /// </summary>
        public void UpdatePanelTurn(int action_cl14num)
        {
            for (int i = 0; i < PrevPanelActionTurn.Length; i++)
            {
                if (i == action_cl14num) { PrevPanelActionTurn[i] = 0; }
                else { PrevPanelActionTurn[i]++; }
            }
        }

        /// <summary>
        /// マップポイントにリンクを貼る
        /// </summary>
        public void SetLinkForMapPoint()
        {
            // For each end, the first slot whose neighbour number equals the other end receives
            // this arrow. If no slot matches, that end stays unlinked.
            MapPointParam mappo = GAMEGLOBAL.MapPointDataList[BasePointNum];
            for (int i = 0; i < mappo.NextPointNum.Length; i++)
            {
                if (mappo.NextPointNum[i] == TargetPointNum)
                {
                    mappo.YajirusiNextPoint_Ref[i] = this;
                    break;
                }
            }

            mappo = GAMEGLOBAL.MapPointDataList[TargetPointNum];
            for (int i = 0; i < mappo.NextPointNum.Length; i++)
            {
                if (mappo.NextPointNum[i] == BasePointNum)
                {
                    mappo.YajirusiNextPoint_Ref[i] = this;
                    break;
                }
            }
        }

        public void UpdateFromRENSARIA()
        {
            // Only position and angle are reloaded, and the end points stay as the constructor
            // read them.
            MapPoint.X = CL14D.GetInt(FORMAT.MAPYAJIRUSHI, 0, DMAPYAJIRUSHI.X, CL14Num);
            MapPoint.Y = CL14D.GetInt(FORMAT.MAPYAJIRUSHI, 0, DMAPYAJIRUSHI.Y, CL14Num);
            Angle = CL14D.GetInt(FORMAT.MAPYAJIRUSHI, 0, DMAPYAJIRUSHI.ANGLE, CL14Num);
        }

        /// <summary>
        /// 該当の勢力が来たときのステータスを確認
        /// </summary>
        /// <param name="seiryoku"></param>
        /// <returns></returns>
        public int CheckTargetSeiryokuStatus(int seiryoku)
        {
            // Returns -1 when neither end is owned by seiryoku. Otherwise the first panel that
            // mentions it decides: 1 if that faction set it, 2 if that faction is its target. The
            // result is 0 when no panel mentions it.
            int basepocurseiryoku = GAMEGLOBAL.MapPointDataList[BasePointNum].CurSeiryoku;
            int tarpocurseiryoku = GAMEGLOBAL.MapPointDataList[TargetPointNum].CurSeiryoku;

            if (basepocurseiryoku == seiryoku)//近い方が
            {
                for (int i = 0; i < PanelParams.Length; i++)
                {
                    if (PanelParams[i].SetSeiryoku == seiryoku) { return 1; }
                    else if (PanelParams[i].TargetSeiryoku == seiryoku) { return 2; }
                }
                return 0;
            }
            else if (tarpocurseiryoku == seiryoku)//迫っている方が
            {
                for (int i = 0; i < PanelParams.Length; i++)
                {
                    if (PanelParams[i].SetSeiryoku == seiryoku) { return 1; }
                    else if (PanelParams[i].TargetSeiryoku == seiryoku) { return 2; }
                }
                return 0;
            }

            return -1;//指定された勢力がいないという異常事態発生
        }
        
        public bool IsCurAction()
        {
            // True as soon as any panel holds a command.
            for (int i = 0; i < PanelParams.Length; i++)
            {
                if (PanelParams[i].Type != OrderPanelParam.PANEL_TYPE.NO) 
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 戦闘状態を返す
        /// </summary>
        /// <param name="base_po"></param>
        /// <param name="tar_po"></param>
        /// <returns></returns>
        public int CheckBattleStatus(int base_po, int tar_po)
        {
            // A panel counts only if it is ACTION, its entry's IS_BATTLE_ACTION is not -1, and
            // TotalCount is past -1, so a pending SET_TYPE 0 command is ignored. The first such
            // panel gives 0 when it was set from base_po and 1 otherwise.
            for (int i = 0; i < PanelParams.Length; i++)
            {
                if (PanelParams[i].Type == OrderPanelParam.PANEL_TYPE.ACTION && CL14D.GetInt(FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.ACTION, DSTATUS.IS_BATTLE_ACTION, PanelParams[i].CL14Num) != -1 && PanelParams[i].TotalCount > -1)
                {
                    if (PanelParams[i].SetMapPoint == base_po) { return 0; }
                    else { return 1; }

                }
            }

            return -1;
        }

        /// <summary>
        /// 矢印を表示するときのアルファ値を返す
        /// </summary>
        /// <returns></returns>
        public int CalcAlpha(bool is_anim, bool speed_hi)
        {
            // Alpha moves by delta time times 200, or 400 when speed_hi, and bounces between 150
            // and 255. At 200, the drop from 255 to 150 takes 0.525 time units, so a full pulse
            // takes about 1.05; at 400 it takes half that.
            float MaxSpeed = 200;
            if (speed_hi) { MaxSpeed = 400; }

            if (is_anim)
            {
                if (AlphaTimer2 == 0)
                {
                    AlphaTimer1 -= GV.P_Timer.GetDeltaTime() * MaxSpeed;
                    // An overshoot is clamped and the direction flips in the same frame.
                    if (AlphaTimer1 < 150) { AlphaTimer1 = 150; AlphaTimer2 = 1; }
                }
                else
                {
                    AlphaTimer1 += GV.P_Timer.GetDeltaTime() * MaxSpeed;
                    if (AlphaTimer1 > 255) { AlphaTimer1 = 255; AlphaTimer2 = 0; }
                }
                return (int)AlphaTimer1;
            }
            else
            {
                // Turning the animation off resets the pulse, so the next animation starts at full
                // alpha and fades down.
                AlphaTimer1 = 255;
                AlphaTimer2 = 0;
                return 255;
            }
        }

        /// <summary>
        /// True when ponum is either end of the arrow.
        /// </summary>
        public bool IsSurroundTargetPoint(int ponum)
        {
            if (TargetPointNum == ponum) { return true; }
            if (BasePointNum == ponum) { return true; }
            return false;
        }

        /// <summary>
        /// 攻撃を開始しているかどうか判定
        /// </summary>
        /// <param name="base_po"></param>
        /// <returns></returns>
        public int IsAttack(int base_po)
        {
            // Considers only panels whose entry has ENEMY_DAMAGE above 0. It returns 0 when
            // base_po is the panel's base point and 1 when it is the panel's target; a panel
            // matching neither is skipped. It reads BaseMapPoint_Ref, which DataSet_Yajirusi or
            // Load must have set.
            for (int i = 0; i < PanelParams.Length; i++)
            {
                if (PanelParams[i].Type != OrderPanelParam.PANEL_TYPE.NO &&
                    CL14D.GetInt(FORMAT.STATUS, (int)PanelParams[i].Type, DSTATUS.ENEMY_DAMAGE, PanelParams[i].CL14Num) > 0)
                {
                    if (PanelParams[i].BaseMapPoint_Ref.DataNum == base_po) { return 0; }
                    else if (PanelParams[i].TargetMapPoint == base_po) { return 1; }
                }
            }

            return -1;
        }
        /// <summary>
        /// 攻撃をしているのかどうか判定
        /// </summary>
        /// <param name="check_mappo"></param>
        /// <returns></returns>
        public int CheckAttackSeiryoku(int check_mappo)
        {
            // For the first damaging panel, returns the owner on the side away from check_mappo:
            // the target's current owner when check_mappo is the base, and the base's owner
            // otherwise. Owners are read live, not taken from SetSeiryoku or TargetSeiryoku.
            for (int i = 0; i < PanelParams.Length; i++)
            {
                if (PanelParams[i].Type != OrderPanelParam.PANEL_TYPE.NO &&
                    CL14D.GetInt(FORMAT.STATUS, (int)PanelParams[i].Type, DSTATUS.ENEMY_DAMAGE, PanelParams[i].CL14Num) > 0)
                {
                    if (PanelParams[i].BaseMapPoint_Ref.DataNum == check_mappo) { return GAMEGLOBAL.MapPointDataList[PanelParams[i].TargetMapPoint].CurSeiryoku; }
                    else { return PanelParams[i].BaseMapPoint_Ref.CurSeiryoku; }
                }
            }

            return -1;
        }

        /// <summary>
        /// 現在の矢印をコマンドタイプを返す　０　＝　攻撃コマンド　１　＝　内政コマンド
        /// </summary>
        /// <returns></returns>
        public int GetCurYajirusiActionType()
        {
            // Panels whose FRONT_TEX is neither 0 nor 1 are skipped, so a later panel can decide.
            // The result is -1 when none qualifies.
            for (int i = 0; i < PanelParams.Length; i++)
            {
                if (PanelParams[i].Type != OrderPanelParam.PANEL_TYPE.NO) 
                {
                    int check_type = CL14D.GetInt(FORMAT.STATUS, (int)PanelParams[i].Type, DSTATUS.FRONT_TEX, PanelParams[i].CL14Num);

                    switch (check_type)
                    {
                        case 0: return 0;
                        case 1: return 1;
                    }
                } 
            }

            return -1;
        }
    }
}
