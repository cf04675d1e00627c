/*
 * Keeps the game state shared across scenes: the player's faction, level, clear condition,
 * scenario, timer, selection indices, faction name textures, and one list entry per base, faction
 * and map arrow, indexed by number. Init builds the textures and entries from the counts in CL14C
 * and CL14D, so CL14C.Init must run first. InitSenarioData then loads a scenario's starting
 * ownership, troops and supplies into those entries. UpdateSeiryokuData rebuilds each faction's
 * totals from the bases it owns, and CheckConditionOfClear reads those totals to count the bases
 * the player still needs.
 */
using Dd_LIB;
using Dd_LIB_SECOND;
using System.Collections.Generic;

namespace RENSARIA
{
    /// <summary>
    /// ゲームで共通して使うデータを収納するクラス
    /// </summary>
    public static class GAMEGLOBAL
    {
        /// <summary>
        /// プレイヤーの現在勢力
        /// </summary>
        static private int _PlayerSeiryoku = -1;
        /// <summary>
        /// Used directly as an index into SeiryokuDataList by CheckConditionOfClear and
        /// OptionInterface.Draw, so it must hold a valid faction number before either runs; it is
        /// -1 until Init.
        /// </summary>
        public static int PlayerSeiryoku
        {
            get
            {
                return _PlayerSeiryoku;
            }
            set
            {
                _PlayerSeiryoku = value;
            }
        }

        /// <summary>
        /// ゲームのレベル
        /// </summary>
        public static int GameLevel = -1;

        /// <summary>
        /// クリア条件
        /// </summary>
        public static int ClearCondition = -1;

        /// <summary>
        /// シナリオの番号
        /// </summary>
        public static int ScenarioNum = -1;

        /// <summary>
        /// 全体で経過した時間（秒）
        /// </summary>
        public static float Overall_Timer = 0;

        /// <summary>
        /// 各勢力ごとの名前テクスチャデータ
        /// </summary>
        public static DsMultiTex SeiryokuNameTex = null;
        /// <summary>
        /// 各勢力ごとの枠
        /// </summary>
        public static DsMultiTex[] SeiryokuNameTex_Waku = null;

        /// <summary>
        /// 現在選択中の領域
        /// </summary>
        public static int CurSelectedArea = 0;

        /// <summary>
        /// 現在カーソル中の領域
        /// </summary>
        public static int CurCursoledArea = -1;

        /// <summary>
        /// 現在選択中の矢印
        /// </summary>
        public static int CurSelectedYajirusi = -1;

        /// <summary>
        /// 現在カーソル中の矢印
        /// </summary>
        public static int CurCursoledYajirusi = -1;

        /// <summary>
        /// 現在クリックしているパネルオブジェクトの勢力
        /// </summary>
        public static int CurSeiryoku = -1;

        /// <summary>
        /// ゲームのスピード（0〜4）
        /// </summary>
        public static int GameSpeed = 2;

        /// <summary>
        /// マップ拠点データリスト
        /// </summary>
        public static List<MapPointParam> MapPointDataList = null;

        /// <summary>
        /// 勢力についてのデータ
        /// </summary>
        public static List<SeiryokuParam> SeiryokuDataList = null;

        /// <summary>
        /// 敵の思考時間リスト
        /// </summary>
        public static List<EnemyThink> EnemyList = null;

        /// <summary>
        /// 拠点の思考
        /// </summary>
        public static List<PointThink> PoThinkList = null;

        /// <summary>
        /// マップ上の矢印パラメータ
        /// </summary>
        public static List<MapYajirusiParam> YajirushiParam = null;

        /// <summary>
        /// 初期化
        /// </summary>
        static public void Init()
        {
            // Has 60 slots, but UVs are set only for 0 to 55, in four columns of 32-pixel rows:
            // 0-9 at x 1301 and 10-19 at x 1461 starting at y 544, 20-37 at x 1621 and 38-55 at x
            // 1781 starting at y 288. For example, index 25 maps to (1621, 288 + 32 * 5 = 448).
            SeiryokuNameTex = new DsMultiTex(2, 60,
                                        DS_MUTLITEZX_TYPE.UNION,
                                        128, 32,
                                        32, 32);
            for (int a = 0; a < 10; a++)
            {
                SeiryokuNameTex.SetTexUV(0 + a, 1301, 544 + 32 * a);//左
            }
            for (int a = 10; a < 20; a++)
            {
                SeiryokuNameTex.SetTexUV(0 + a, 1461, 544 + 32 * (a - 10));
            }
            for (int a = 20; a < 38; a++)
            {
                SeiryokuNameTex.SetTexUV(0 + a, 1621, 288 + 32 * (a - 20));
            }
            for (int a = 38; a < 56; a++)
            {
                SeiryokuNameTex.SetTexUV(0 + a, 1781, 288 + 32 * (a - 38));
            }

            // Four frame sets, each with one entry per faction and rows 24 pixels apart; sets 0 to
            // 2 sit at x 0, 128 and 256, set 3 at x 1920. For example, faction 3 in set 1 is at
            // (128, 72).
            SeiryokuNameTex_Waku = new DsMultiTex[4];
            for (int a = 0; a < 3; a++)
            {
                SeiryokuNameTex_Waku[a] = new DsMultiTex(3, CL14D.GetDataNum(FORMAT.SEIRYOKU, 0),
                                                                     DS_MUTLITEZX_TYPE.SINGLE,
                                                                     128, 16,
                                                                     128, 8);
                for (int b = 0; b < CL14D.GetDataNum(FORMAT.SEIRYOKU, 0); b++)
                {
                    SeiryokuNameTex_Waku[a].SetTexUV(0 + b, 128 * a, 24 * b);
                }
            }
            SeiryokuNameTex_Waku[3] = new DsMultiTex(3, CL14D.GetDataNum(FORMAT.SEIRYOKU, 0),
                                                                   DS_MUTLITEZX_TYPE.SINGLE,
                                                                   128, 16,
                                                                   128, 8);
            for (int a = 0; a < CL14D.GetDataNum(FORMAT.SEIRYOKU, 0); a++)
            {
                SeiryokuNameTex_Waku[3].SetTexUV(0 + a, 1920, 24 * a);
            }

            // The player starts on the fixed number CL14C.SEIRYOKUNUM_NO until other code changes
            // it.
            PlayerSeiryoku = CL14C.SEIRYOKUNUM_NO;

            //マップ拠点データ初期化
            MapPointDataList = new List<MapPointParam>();
            // Entries are added in index order, so a base's or faction's number equals its
            // position in these lists; InitSenarioData and UpdateSeiryokuData index them by number
            // on that basis.
            for (int a = 0; a < CL14C.MAX_MAPPO_NUM; ++a)
            {
                MapPointDataList.Add(new MapPointParam(a));
            }

            //勢力データ初期化
            SeiryokuDataList = new List<SeiryokuParam>();
            for (int a = 0; a < CL14C.MAX_SEIRYOKU_NUM; ++a)
            {
                // Each faction is built with its index and 0.
                SeiryokuDataList.Add(new SeiryokuParam(a, 0));
            }

            //敵の思考時間データ初期化
            EnemyList = new List<EnemyThink>();
            for (int a = 0; a < CL14C.MAX_SEIRYOKU_NUM; ++a)
            {
                EnemyList.Add(new EnemyThink(a));
            }

            //拠点の思考時間データ初期化
            PoThinkList = new List<PointThink>();
            for (int a = 0; a < CL14C.MAX_MAPPO_NUM; ++a)
            {
                PoThinkList.Add(new PointThink(a));
            }

            //矢印マップ情報初期化
            YajirushiParam = new List<MapYajirusiParam>();
            // Linking is a second pass, run only after every arrow and every map point entry
            // exists.
            for (int a = 0; a < CL14D.GetDataNum(FORMAT.MAPYAJIRUSHI, 0); ++a)
            {
                YajirushiParam.Add(new MapYajirusiParam(a));
            }
            for (int a = 0; a < CL14D.GetDataNum(FORMAT.MAPYAJIRUSHI, 0); ++a)
            {
                YajirushiParam[a].SetLinkForMapPoint();
            }
        }

        /// <summary>
        /// シナリオ独自の初期化
        /// </summary>
        /// <param name="senario">シナリオの番号</param>
        public static void InitSenarioData(int senario)
        {
            // Resets speed to 2 and the timer to 0 on each new scenario, whatever was left from
            // the last one.
            GameSpeed = 2;
            ScenarioNum = senario;
            Overall_Timer = 0;

            for (int a = 0; a < YajirushiParam.Count; ++a)
            {
                YajirushiParam[a].Init();
            }

            // Each faction's scenario row lists up to five starting bases in columns AREA1 to
            // AREA1+4, where -1 marks an empty slot. For example, if faction 2's slot b = 1 holds
            // 14, base 14 is given to faction 2 with defence 100 and counted in its NumMapPoint;
            // troops and supplies come from slot b's interleaved columns.
            for (int a = 0; a < CL14C.MAX_SEIRYOKU_NUM; ++a)
            {
                SeiryokuDataList[a].NumMapPoint = 0;
                for (int b = 0; b < 5; ++b)
                {
                    int kyoten = CL14D.GetInt(FORMAT.SEIRYOKU, ScenarioNum, DSEIRYOKU.AREA1 + b, a);
                    if (kyoten != -1)
                    {
                        MapPointDataList[kyoten].CurSeiryoku = a;
                        // Troop and supply columns are interleaved, so slot b reads HP_AREA1 +
                        // 2b and BUSSI_AREA1 + 2b.
                        MapPointDataList[kyoten].Heiryoku = CL14D.GetInt(FORMAT.SEIRYOKU, ScenarioNum, DSEIRYOKU.HP_AREA1 + b * 2, a);
                        MapPointDataList[kyoten].Bussi = CL14D.GetInt(FORMAT.SEIRYOKU, ScenarioNum, DSEIRYOKU.BUSSI_AREA1 + b * 2, a);
                        MapPointDataList[kyoten].Diffence = 100;
                        SeiryokuDataList[a].NumMapPoint++;
                    }
                }
            }

            // The per-base and per-faction Init calls run only after every starting owner and
            // value above is assigned.
            for (int a = 0; a < MapPointDataList.Count; ++a)
            {
                MapPointDataList[a].Init(ScenarioNum);
            }

            for (int a = 0; a < SeiryokuDataList.Count; ++a)
            {
                SeiryokuDataList[a].Init(ScenarioNum);
            }

            // Needs CL14G.InitTask to have created MapYajirusiDrawCont.
            CL14G.MapYajirusiDrawCont.Init();

        }

        /// <summary>
        /// 勢力リストの更新処理関数
        /// </summary>
        public static void UpdateSeiryokuData()
        {
            //勢力についてのデータ初期化
            for (int a = 0; a < CL14C.MAX_SEIRYOKU_NUM; ++a)
            {
                // Totals are zeroed first so that repeated calls rebuild them rather than add to
                // last time's values.
                SeiryokuDataList[a].NumMapPoint = 0;
                SeiryokuDataList[a].Bussi_All = 0;
                SeiryokuDataList[a].Heiryoku_All = 0;
            }

            for (int b = 0; b < CL14C.MAX_MAPPO_NUM; ++b)
            {
                // Bases with owner -1 belong to no faction and are skipped; each owned base adds
                // one to its faction's count and its supplies and troops to the faction's sums.
                if (MapPointDataList[b].CurSeiryoku != -1)
                {
                    SeiryokuParam work = SeiryokuDataList[MapPointDataList[b].CurSeiryoku];
                    work.NumMapPoint++;
                    work.Bussi_All += MapPointDataList[b].Bussi;
                    work.Heiryoku_All += MapPointDataList[b].Heiryoku;
                }
            }
        }


        /// <summary>
        /// 勝利条件が満たされているか確認
        /// </summary>
        /// <returns>勝利条件を満たすまで必要な拠点数</returns>
        public static int CheckConditionOfClear()
        {
            // Stays 0 for any ClearCondition outside 0 to 4, including the initial -1, so the
            // method then returns 0.
            int num_kyoten = 0;
            switch (ClearCondition)
            {
            case 0:
                {//一番多くの拠点を占拠している他国の占拠拠点数
                    // Goal is the strongest rival's base count plus 10. For example, with a rival
                    // on 12 bases and the player on 15, 12 + 10 - 15 = 7 bases are still needed.
                    int max = 0;
                    for (int a = 0; a < SeiryokuDataList.Count; ++a)
                    {
                        if (a != PlayerSeiryoku)
                        {
                            if (SeiryokuDataList[a].NumMapPoint > max)
                            {
                                max = SeiryokuDataList[a].NumMapPoint;
                            }
                        }
                    }
                    num_kyoten = max + 10 - SeiryokuDataList[PlayerSeiryoku].NumMapPoint;
                }
                break;
            case 1:
                {//マップの1/4
                    // Integer division rounds down: with 30 bases, 30 / 4 = 7, so a player on 5
                    // bases still needs 2.
                    num_kyoten = MapPointDataList.Count / 4 - SeiryokuDataList[PlayerSeiryoku].NumMapPoint;
                }
                break;
            case 2:
                {//マップの半分
                    num_kyoten = MapPointDataList.Count / 2 - SeiryokuDataList[PlayerSeiryoku].NumMapPoint;
                }
                break;
            case 3:
                {//マップの2/3
                    // Multiplication runs before division, so 31 bases give 31 * 2 / 3 = 20.
                    num_kyoten = MapPointDataList.Count * 2 / 3 - SeiryokuDataList[PlayerSeiryoku].NumMapPoint;
                }
                break;
            case 4:
                {//マップすべて
                    num_kyoten = MapPointDataList.Count - SeiryokuDataList[PlayerSeiryoku].NumMapPoint;
                }
                break;
            }

            // Once the goal is met the count would go negative, so it is held at 0.
            if (num_kyoten < 0) num_kyoten = 0;
            return num_kyoten;
        }

        public static void End()
        {
            // Only the arrow list is cleared; the other lists keep their entries.
            YajirushiParam.Clear();
            DsFunc.End(SeiryokuNameTex_Waku);
            DsFunc.End(SeiryokuNameTex);
        }
    }
}
