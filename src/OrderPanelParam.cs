/*
 * Represents one command slot, owned by a map point or an arrow, and drives its timing. A slot is
 * filled by DataSet_MapPoint (NAISEI), DataSet_Yajirusi (ACTION) or a DataSet overload.
 * DeletePanelData empties it back to type NO with -1 fields. Each frame TimerCalc advances
 * CurTimer, reports when the command fires and tells the owner through UpdatePanelTurn. Speed, max
 * turn and cost come from the STATUS table, indexed by panel type and CL14Num.
 */
using Dd_LIB;
using System;

namespace RENSARIA
{
    public class OrderPanelParam
    {
        //パネル種別
        public enum PANEL_TYPE
        {
            /// <summary>
            /// NAISEI and ACTION double as the category index into the STATUS table, and NO marks
            /// an empty slot.
            /// </summary>
            NAISEI, ACTION, NO
        }

        public PANEL_TYPE Type;
        /// <summary>
        /// Entry number within the type's STATUS table. NAISEI entry 0 is the plain entry that
        /// ChangeToTujyou and ChangeSeiryoku fall back to.
        /// </summary>
        public int CL14Num = -1; //探す際に使用
        /// <summary>
        /// Slot index 0..3 inside the owner's panel array. It is not saved.
        /// </summary>
        public int DataNum = -1;//楽な消去
        public int SetSeiryoku = -1;//設定された勢力
        public int TargetSeiryoku = -1; //侵攻先の勢力
        public int SetMapPoint = -1;//設定されたマップ基本地点
        public int TargetMapPoint = -1;
        /// <summary>
        /// Progress toward the next firing. The command fires each time this passes 100.
        /// </summary>
        public float CurTimer;  //経過秒数
        /// <summary>
        /// -1 marks a SET_TYPE 0 command that has not fired yet, and TimerCalc counts firings up
        /// from there.
        /// </summary>
        public int TotalCount;

        public int MaxTotalCount = -1;  //不必要だが作っておいて役割を整理する

        public MapPointParam BaseMapPoint_Ref;
        public MapYajirusiParam BaseYajirusi_Ref;

        public OrderPanelParam(int datanum,MapPointParam mappo_base,MapYajirusiParam yajirusi_base)
        {
            //初期化
            DataNum = datanum;
            // DataSet leaves CurTimer and TotalCount alone, so TotalCount is zeroed below.
            DataSet(PANEL_TYPE.NO, -1, -1, -1, -1, -1, 0);
            BaseMapPoint_Ref = mappo_base;
            BaseYajirusi_Ref = yajirusi_base;
            TotalCount = 0;
        }

        public OrderPanelParam(PANEL_TYPE type, int rensaria_num,int datanum, int set_seiryoku, int target_seiryoku, int set_mappo, int target_mappo, MapPointParam mappo_base, MapYajirusiParam yajirusi_base, int total_count)
        {
            DataNum = datanum;
            // DataSet does not assign TotalCount, so it is set to 0 below whatever total_count
            // holds.
            DataSet(type, rensaria_num, set_seiryoku, target_seiryoku, set_mappo, target_mappo, total_count);
            BaseMapPoint_Ref = mappo_base;
            BaseYajirusi_Ref = yajirusi_base;
            TotalCount = 0;
            // Needs Type and CL14Num, so it must follow DataSet.
            MaxTotalCount = CL14D.GetInt(FORMAT.STATUS, (int)Type, DSTATUS.MAX_TURN, CL14Num);
        }

        public void Save(DdSW sw)
        {
            // The order must match Load. DataNum, MaxTotalCount and the arrow reference are not
            // written.
            sw.Write((int)Type);
            sw.Write(CL14Num);
            sw.Write(SetSeiryoku);
            sw.Write(TargetSeiryoku);
            sw.Write(SetMapPoint);
            sw.Write(TargetMapPoint);
            sw.Write(CurTimer);
            sw.Write(TotalCount);
        }

        public void Load(DdSR sr)
        {
            Type = (PANEL_TYPE)sr.ReadInt(1);
            CL14Num = sr.ReadInt(1);
            SetSeiryoku = sr.ReadInt(1);
            TargetSeiryoku = sr.ReadInt(1);
            SetMapPoint = sr.ReadInt(1);
            TargetMapPoint = sr.ReadInt(1);
            CurTimer = sr.ReadFloat(1);
            // Restores the point reference from GAMEGLOBAL.MapPointDataList, so that list must be
            // filled before panels load.
            if (SetMapPoint != -1) { BaseMapPoint_Ref = GAMEGLOBAL.MapPointDataList[SetMapPoint]; }
            TotalCount = sr.ReadInt(1);
            if (Type != PANEL_TYPE.NO) 
            {
                // MaxTotalCount is recomputed from the table instead of being saved.
                MaxTotalCount = CL14D.GetInt(FORMAT.STATUS, (int)Type, DSTATUS.MAX_TURN, CL14Num);
            }
        }

        //コマンドセットのための設定
        public void DataSet(PANEL_TYPE type,int rensaria_num, int set_seiryoku, int target_seiryoku, int set_mappo, int target_mappo, int total_count)
        {
            Type = type;
            CL14Num = rensaria_num;
            SetSeiryoku = set_seiryoku;
            TargetSeiryoku = target_seiryoku;
            SetMapPoint = set_mappo;
            TargetMapPoint = target_mappo;
        }

        /// <summary>
        /// Also copies the timer and the count, but not DataNum, MaxTotalCount or the owner
        /// references.
        /// </summary>
        public void DataSet(OrderPanelParam base_param)
        {
            Type = base_param.Type;
            CL14Num = base_param.CL14Num;
            SetSeiryoku = base_param.SetSeiryoku;
            TargetSeiryoku = base_param.TargetSeiryoku;
            SetMapPoint = base_param.SetMapPoint;
            TargetMapPoint = base_param.TargetMapPoint;
            CurTimer = base_param.CurTimer;
            TotalCount = base_param.TotalCount;
        }

        /// <summary>
        /// 通常パネルに戻る予約
        /// </summary>
        public void ChangeToTujyou()
        {
            // The flag is always read from the NAISEI table with this CL14Num, whatever Type is.
            // When the flag is 1, the slot becomes NAISEI entry 0 with the same faction and point
            // and no target, and CurTimer and TotalCount are kept.
            if (Type == PANEL_TYPE.NO) { return; }

            //擬ディフェンスパネルなら、通常パネルに戻るように設定する
            if (CL14D.GetInt(FORMAT.STATUS, (int)PANEL_TYPE.NAISEI, DSTATUS.IS_DIFFENCE_PANEL, CL14Num) == 1)//通常ベースで良い
            {
                DataSet(PANEL_TYPE.NAISEI, 0, SetSeiryoku, -1, SetMapPoint, -1, 0);
            }
        }

        //マップ針へ変更
        public void DataSet_MapPoint(int rensaria_num, MapPointParam mappo_param)
        {
            //必要なデータのみ更新；
            Type = PANEL_TYPE.NAISEI;
            CL14Num = rensaria_num;
            SetSeiryoku = mappo_param.CurSeiryoku;
            TargetSeiryoku = -1;
            SetMapPoint = mappo_param.DataNum;
            TargetMapPoint = -1;
            // SET_TYPE 0 gives TotalCount -1, so TimerCalc uses a fixed rate and signals the first
            // firing with -2.
            if (CL14D.GetInt(FORMAT.STATUS, (int)PANEL_TYPE.NAISEI, DSTATUS.SET_TYPE, rensaria_num) == 0)
            { TotalCount = -1; }
            else { TotalCount = 0; }
            MaxTotalCount = CL14D.GetInt(FORMAT.STATUS, (int)Type, DSTATUS.MAX_TURN, CL14Num);
        }

        /// <summary>
        /// データを削除する
        /// </summary>
        public void DeletePanelData()
        {
            DataSet(PANEL_TYPE.NO, -1, -1, -1, -1, -1, 0);
            CurTimer = 0;
            TotalCount = 0;//トータルコマンドカウントの削除
        }

        //矢印へ変更
        public void DataSet_Yajirusi(int rensaria_num, MapYajirusiParam param, int base_mappo_num)
        {
            //必要なデータのみ更新；
            Type = PANEL_TYPE.ACTION;
            CL14Num = rensaria_num;
            SetMapPoint = base_mappo_num;
            SetSeiryoku = GAMEGLOBAL.MapPointDataList[base_mappo_num].CurSeiryoku;
            BaseMapPoint_Ref = GAMEGLOBAL.MapPointDataList[base_mappo_num];

            // base_mappo_num may be either end, and the other end becomes the target: for an arrow
            // 3→7 called with 7, TargetMapPoint is 3. Any number other than the base end is
            // treated as the target end.
            if (param.BasePointNum == base_mappo_num)
            {
                TargetMapPoint = param.TargetPointNum;
                TargetSeiryoku = GAMEGLOBAL.MapPointDataList[param.TargetPointNum].CurSeiryoku;
            }
            else
            {
                TargetMapPoint = param.BasePointNum;
                TargetSeiryoku = GAMEGLOBAL.MapPointDataList[param.BasePointNum].CurSeiryoku;
            }

            if (CL14D.GetInt(FORMAT.STATUS, (int)PANEL_TYPE.ACTION, DSTATUS.SET_TYPE, rensaria_num) == 0)
            {
                TotalCount = -1;
            }
            else { TotalCount = 0; }
            MaxTotalCount = CL14D.GetInt(FORMAT.STATUS, (int)Type, DSTATUS.MAX_TURN, CL14Num);
        }

        //行動力
        public bool PayCostForPanelSet(int type, int cl14num, int s_num)
        {
            // Returns false without deducting when the faction cannot pay. For example, Koudou 20
            // with cost 25 fails, while cost 15 succeeds and leaves 5.
            int cost = CL14D.GetInt(FORMAT.STATUS, type, DSTATUS.KOUDOU_POINT, cl14num);

            if (GAMEGLOBAL.SeiryokuDataList[s_num].Koudou < cost) { return false; }

            GAMEGLOBAL.SeiryokuDataList[s_num].Koudou -= cost;
            return true;
        }

        //データ削除と起動判定
        public int TimerCalc(float timedelta, bool ispoint)
        {
            // An empty slot resets its timer and count and never fires.
            if (Type == PANEL_TYPE.NO) { CurTimer = 0; TotalCount = 0; return -1; }

            // Normal commands advance by delta times the entry's SPEED. A pending command uses a
            // fixed 10, so starting from 0 it fires once total delta passes 10.
            if (TotalCount != -1)
            { CurTimer += timedelta * CL14D.GetInt(FORMAT.STATUS, (int)Type, DSTATUS.SPEED, CL14Num); }
            else
            { CurTimer += timedelta * 10f; }

            // At most one firing per call, and the excess over 100 carries into the next cycle, so
            // 104 becomes 4. ispoint picks whose counters advance: the point when true, the arrow
            // when false.
            if (CurTimer > 100)
            {
                if (ispoint) { BaseMapPoint_Ref.UpdatePanelTurn(CL14Num); }
                else { BaseYajirusi_Ref.UpdatePanelTurn(CL14Num); }

                CurTimer -= 100;
                // A return of -2 means the pending command just fired for the first time
                // (TotalCount went from -1 to 0). 0 means a normal firing, and -1 means no firing.
                TotalCount++;

                //この後に削除作業があるので注意(パネルの正常作動)
                if (TotalCount == 0) { return -2; }//資産地針の起動済み
                else { return 0; }
            }
            else { return -1; }
        }
    }
}
