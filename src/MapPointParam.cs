/*
 * Holds the changing state of one map point: owning faction, troops, supplies, defence and four
 * command panels, plus links to neighbour points and the arrows joining them. The constructor
 * reads neighbour numbers from the KYOTEN table. The arrow slots stay null until each
 * MapYajirusiParam calls SetLinkForMapPoint, so methods that walk YajirusiNextPoint_Ref see only
 * linked arrows. Neighbour and ownership checks look other points up in
 * GAMEGLOBAL.MapPointDataList by number. Save and Load must keep the same field order, with the
 * panels written after the point's own values.
 */
using RENSARIA;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Dd_LIB;

//MapPointのパラメータ
namespace RENSARIA
{
    public class MapPointParam
    {
        /// <summary>
        /// Row number in the KYOTEN table. It is used to read the neighbours and is compared with
        /// arrow end numbers.
        /// </summary>
        public int DataNum = -1;                            //データ番号

        /// <summary>
        /// Owning faction index, -1 until assigned. It must be set before Init, which copies it
        /// into panel 0.
        /// </summary>
        public int CurSeiryoku = -1;                        //現在の勢力
        private int _Heiryoku;                              //兵力
        /// <summary>
        /// Not clamped. ChangeSeiryoku adds half the attacker's wait to it.
        /// </summary>
        public  int Heiryoku_HealWait;                      //回復待機時間

        private int _Bussi;                                 //物資
        public int Diffence;                                //diffence

        public float Diffence_Uptimer;                      //防御力上昇タイマー

        /// <summary>
        /// Slot i of YajirusiNextPoint_Ref holds the arrow to the neighbour in slot i here, and -1
        /// marks an empty neighbour slot.
        /// </summary>
        public int[] NextPointNum;                          //隣接ポイントの番号
        public MapYajirusiParam[] YajirusiNextPoint_Ref;    //次の矢印の参照
        public OrderPanelParam[] OrderPanelParams;          //OrderPanelのパラメータ
        public List<SLGTask.BattleResult> B_Results;        //戦闘結果表示

        /// <summary>
        /// Clamped to 0..999 on every write, including Load and ChangeSeiryoku: 1200 stores 999 and
        /// -5 stores 0.
        /// </summary>
        public int Heiryoku
        {
            get { return _Heiryoku; }
            set
            {
                _Heiryoku = value;
                if (_Heiryoku > 999) { _Heiryoku = 999; }
                else if (_Heiryoku < 0) { _Heiryoku = 0; }
            }
        }
        /// <summary>
        /// Same 0..999 clamp as Heiryoku.
        /// </summary>
        public int Bussi
        {
            get { return _Bussi; }
            set
            {
                _Bussi = value;
                if (_Bussi > 999) { _Bussi = 999; }
                else if (_Bussi < 0) { _Bussi = 0; }
            }
        }

        /// <summary>
        /// Turns since each NAISEI entry last fired, indexed by that entry's CL14Num. It is sized
        /// from the NAISEI status entry count.
        /// </summary>
        public int[] PrevPanelActionTurn;

		public MapPointParam(int datanum)
        {
            DataNum = datanum;

            //OrderPanelParamを生成
            OrderPanelParams = new OrderPanelParam[4];
            for (int i = 0; i < 4; i++)
            {
                OrderPanelParams[i] = new OrderPanelParam(i, this, null);
            }

            //B_Resultsを生成
            B_Results = new List<SLGTask.BattleResult>();

            //nextpointnumの確保
            NextPointNum = new int[CL14C.MAX_NEXT_AREA];
            // Neighbour i comes from column RINSETSU1 + i, so those columns must be consecutive
            // for all MAX_NEXT_AREA slots.
            for (int i = 0; i < NextPointNum.Length; i++) { NextPointNum[i] = CL14D.GetInt(FORMAT.KYOTEN, 0, (DKYOTEN)((int)DKYOTEN.RINSETSU1 + i), DataNum); }

            //YajirusiNextPoint_Refの確保
            YajirusiNextPoint_Ref = new MapYajirusiParam[CL14C.MAX_NEXT_AREA];
            // Filled later by MapYajirusiParam.SetLinkForMapPoint.
            for (int i = 0; i < YajirusiNextPoint_Ref.Length; i++) { YajirusiNextPoint_Ref[i] = null; }

            PrevPanelActionTurn = new int[CL14D.GetDataNum(FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.NAISEI)];
            for (int i = 0; i < PrevPanelActionTurn.Length; i++) { PrevPanelActionTurn[i] = 0; }

            Diffence_Uptimer = 0;
            Heiryoku_HealWait = 0;
        }

        /// <summary>
        /// panelactionturnの更新
        /// </summary>
        /// <param name="action_cl14num"></param>
        public void UpdatePanelTurn(int action_cl14num)
        {
            // Resets the counter of the entry that just fired and advances every other one. For
            // example, [0,3,5] with entry 1 becomes [1,0,6]. An index outside the array advances
            // all of them.
            for (int i = 0; i < PrevPanelActionTurn.Length; i++)
            {
                if (i == action_cl14num) { PrevPanelActionTurn[i] = 0; }
                else { PrevPanelActionTurn[i]++; }
            }
        }

        /// <summary>
        /// マップ針の初期化
        /// </summary>
		public void Init(int senario)
        {
            //パネル起動をリセット
            for (int i = 0; i < OrderPanelParams.Length; i++) 
            { 
                // All four panels are cleared before panel 0 is rebuilt as NAISEI entry 0 for this
                // point's current faction.
                OrderPanelParams[i].DeletePanelData();
            }
            OrderPanelParams[0].DataSet_MapPoint(0, this);

            // DataSet_MapPoint may have set TotalCount to -1 (SET_TYPE 0). Forcing 0 here makes
            // TimerCalc use the table SPEED for this panel instead of the fixed pending rate.
            OrderPanelParams[0].TotalCount = 0;//トータルターン初期化

            Diffence = 100;

            Diffence_Uptimer = 0;
            Heiryoku_HealWait = 0;
        }

        public void Save(DdSW sw)
        {
            // The order must match Load field for field. Neighbour data is not written because the
            // constructor rebuilds it from the tables.
            sw.Write(CurSeiryoku);
            sw.Write(Bussi);
            sw.Write(Heiryoku);
            sw.Write(Heiryoku_HealWait);
            sw.Write(Diffence);
        	sw.Write(Diffence_Uptimer);
            for (int i = 0; i < OrderPanelParams.Length; i++) { OrderPanelParams[i].Save(sw); }
        }

        public void Load(DdSR sr)
        {
            // Values pass through the clamping setters, so saved values outside 0..999 come back
            // clamped.
            CurSeiryoku = sr.ReadInt(1);
            Bussi = sr.ReadInt(1);
            Heiryoku = sr.ReadInt(1);
            Heiryoku_HealWait = sr.ReadInt(1);
            Diffence = sr.ReadInt(1);
            Diffence_Uptimer = sr.ReadFloat(1);
            for (int i = 0; i < OrderPanelParams.Length; i++) { OrderPanelParams[i].Load(sr); }
        }

        /// <summary>
        /// Returns the neighbour numbers whose current owner is s_num, in slot order, skipping -1
        /// slots. The list is empty when none match.
        /// </summary>
        public List<int> GetRinsetuPoint(int s_num)
        {
            List<int> ret = new List<int>();

            for (int i = 0; i < NextPointNum.Length; i++)
            {
                if (NextPointNum[i] != -1)
                {
                    if (s_num == GAMEGLOBAL.MapPointDataList[NextPointNum[i]].CurSeiryoku)
                    {
                        ret.Add(NextPointNum[i]);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Every linked arrow here touches this point, so matching tar_po at either end finds the
        /// arrow between the two. The result is null when no linked arrow reaches tar_po.
        /// </summary>
        public MapYajirusiParam GetTargetYajirushi(int tar_po)
        {
            for (int i = 0; i < YajirusiNextPoint_Ref.Length; i++)
            {
                if (YajirusiNextPoint_Ref[i] == null) { continue; }
                if (YajirusiNextPoint_Ref[i].TargetPointNum == tar_po || YajirusiNextPoint_Ref[i].BasePointNum == tar_po)
                {
                    return YajirusiNextPoint_Ref[i];
                }
            }

            return null;
        }

        /// <summary>
        /// ポイントの戦闘是非
        /// </summary>
        /// <returns></returns>
        public bool IsPossibleBattle(int base_po_num)
        {
            // The reference faction belongs to base_po_num, while each arrow is asked about
            // attacks relative to this point's DataNum. Any arrow reporting an attacking faction
            // other than -1 and other than the reference makes the result false.
            int curseiryoku = GAMEGLOBAL.MapPointDataList[base_po_num].CurSeiryoku;
            int tarseiryoku = curseiryoku;
            for (int i = 0; i < YajirusiNextPoint_Ref.Length; i++)
            {
                if (YajirusiNextPoint_Ref[i] != null)
                {
                    int yajseiryoku = YajirusiNextPoint_Ref[i].CheckAttackSeiryoku(DataNum);
                    if (yajseiryoku != tarseiryoku && yajseiryoku != -1) { return false; }
                }
            }
            return true;
        }

        /// <summary>
        /// 勢力を変更する(侵攻された時)
        /// </summary>
        /// <param name="attack_ponum"></param>
        public void ChangeSeiryoku(int attack_ponum)
        {
            // The new owner and the half-shares are computed from the attacker's values before
            // those are halved, so this order matters. Integer halving drops odd units: 301 troops
            // leave 150 here and 150 at the attacker.
            MapPointParam attackmap = GAMEGLOBAL.MapPointDataList[attack_ponum];//侵攻者
            CurSeiryoku = attackmap.CurSeiryoku;
            // Defence is raised to at least 80 but kept if it is already higher.
            if (Diffence < 80) { Diffence = 80; }

            Heiryoku = attackmap.Heiryoku / 2;
            // Adds to the existing wait instead of replacing it.
            Heiryoku_HealWait += attackmap.Heiryoku_HealWait / 2;

            attackmap.Heiryoku = attackmap.Heiryoku / 2;
            attackmap.Heiryoku_HealWait = attackmap.Heiryoku_HealWait / 2;
            
            for (int i = 0; i < OrderPanelParams.Length; i++) { OrderPanelParams[i].DeletePanelData(); }
            // Panel 0 becomes NAISEI entry 0 for the new owner with no target. TotalCount stays 0
            // from DeletePanelData.
            OrderPanelParams[0].DataSet(OrderPanelParam.PANEL_TYPE.NAISEI, 0, attackmap.CurSeiryoku, -1, -1, -1, 0);

            // Commands on every arrow linked to this point are cancelled, whichever end set them.
            for (int i = 0; i < YajirusiNextPoint_Ref.Length; i++)
            {
                if (YajirusiNextPoint_Ref[i] != null)
                {
                    for (int j = 0; j < YajirusiNextPoint_Ref[i].PanelParams.Length; j++)
                    {
                        if (YajirusiNextPoint_Ref[i].PanelParams[j] != null)
                        {
                            YajirusiNextPoint_Ref[i].PanelParams[j].DeletePanelData();
                        }
                    }
                }
            }
        }
    }
}
