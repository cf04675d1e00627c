/*
 * Keeps one faction's resources and its friendship with every other faction. Action points,
 * strategy, technology and magic are floats clamped to 0..999 by their setters. Technology and
 * magic also raise a stored maximum, which the setters never lower. The constructor reads the
 * name, and Init loads scenario starting values from the SEIRYOKU table. SetYuukoudo changes a
 * friendship on both sides, writing into the other faction's list through
 * GAMEGLOBAL.SeiryokuDataList.
 */
using Dd_LIB;
using System.Text;

namespace RENSARIA
{
    public class SeiryokuParam
    {
        private float _Koudou;                      //行動力
        private float _Senryaku;                    //戦略
        private float _Gijyutu;                     //技術
        /// <summary>
        /// Raised only by the Gijyutu setter or restored by Load, and Init does not lower it.
        /// </summary>
        public float Gijyutu_Max;                   //技術の最大値
        private float _Majyutu;                     //魔術
        public  float Majyutu_Max;                  //魔術の最大値

        /// <summary>
        /// Init reads this to compute strategy. It is not saved.
        /// </summary>
        public int NumMapPoint;                     //マップポイントの数
        public int Heiryoku_All;
        public int Bussi_All;

        private int DataNum = -1;                   //データ番号
        /// <summary>
        /// Friendship toward faction i. The other faction's list holds the reverse value, which
        /// SetYuukoudo updates alongside.
        /// </summary>
        public int[] YuukouList;                    //友好度
        public string Name = "";

        public int YuukouTarget = -1;

        public float Koudou
        {
            get { return _Koudou; }
            set
            {
                _Koudou = value;
                if (_Koudou > 999) { _Koudou = 999; }
                else if (_Koudou < 0) { _Koudou = 0; }
            }
        }

        public float Senryakku
        {
            get { return _Senryaku; }
            set
            {
                _Senryaku = value;
                if (_Senryaku > 999) { _Senryaku = 999; }
                else if (_Senryaku < 0) { _Senryaku = 0; }
            }
        }

        public float Gijyutu
        {
            get { return _Gijyutu; }
            set
            {
                _Gijyutu = value;
                if (_Gijyutu > 999) { _Gijyutu = 999; }
                else if (_Gijyutu < 0) { _Gijyutu = 0; }

                // The maximum is updated after clamping, so it never exceeds 999.
                if (Gijyutu_Max < _Gijyutu) { Gijyutu_Max = _Gijyutu; }
            }
        }

        public float Majyutu
        {
            get { return _Majyutu; }
            set
            {
                _Majyutu = value;
                if (_Majyutu > 999) { _Majyutu = 999; }
                else if (_Majyutu < 0) { _Majyutu = 0; }

                if (Majyutu_Max < _Majyutu) { Majyutu_Max = _Majyutu; }
            }
        }


        public SeiryokuParam(int datanum, int scenario)
        {
            DataNum = datanum;
            Name = CL14D.GetString(FORMAT.SEIRYOKU, 0, DSEIRYOKU.NAME, datanum);

            YuukouList = new int[CL14C.MAX_SEIRYOKU_NUM];

            Init(scenario);
        }

        public void Init(int scenario)
        {
            Gijyutu = CL14D.GetInt(FORMAT.SEIRYOKU, scenario, DSEIRYOKU.GIJYUTU, DataNum);
            Majyutu = CL14D.GetInt(FORMAT.SEIRYOKU, scenario, DSEIRYOKU.MAJYUTU, DataNum);
            Koudou = 200;
            // NumMapPoint is still 0 when the constructor calls Init, which gives 6; with 4 points
            // it gives 18.
            Senryakku = 6 + NumMapPoint * 3;

            // Every entry starts at 50, including the faction's own index.
            for (int i = 0; i < YuukouList.Length; i++) { YuukouList[i] = 50; }
        }

        public void Save(DdSW sw)
        {
            // The order must match Load. NumMapPoint, the totals, Name and YuukouTarget are not
            // written.
            sw.Write(Koudou);
            sw.Write(Senryakku);
            sw.Write(Gijyutu);
            sw.Write(Majyutu);
            sw.Write(Gijyutu_Max);
            sw.Write(Majyutu_Max);
            for (int i = 0; i < YuukouList.Length; i++) { sw.Write(YuukouList[i]); }
        }

        public void Load(DdSR sr)
        {
            Koudou = sr.ReadFloat(1);
            Senryakku = sr.ReadFloat(1);
            Gijyutu = sr.ReadFloat(1);
            Majyutu = sr.ReadFloat(1);
            // Read after Gijyutu and Majyutu, so the saved maxima replace whatever the setters
            // raised.
            Gijyutu_Max = sr.ReadFloat(1);
            Majyutu_Max = sr.ReadFloat(1);
            for (int i = 0; i < YuukouList.Length; i++) { YuukouList[i] = sr.ReadInt(1); }
        }

        public void SetYuukoudo(int snum, int value, bool isup_yuukou)
        {
            // A positive value sets the pair to that value, capped at 100. Then every other
            // faction except this one whose friendship is above 50 loses 1 on both sides, and the
            // other side subtracts 1 from its own entry. Example: list [50,70,60,55], DataNum 0,
            // snum 1, value 80 becomes [50,80,59,54].
            if (value > 0)
            {
                if (value <= 100)
                {
                    for (int i = 0; i < YuukouList.Length; i++)
                    {
                        if (i == snum) 
                        {
                            YuukouList[snum] = value;
                            GAMEGLOBAL.SeiryokuDataList[snum].YuukouList[DataNum] = value;
                        }
                        else if (YuukouList[i] > 50 && i != DataNum)
                        {
                            YuukouList[i] = YuukouList[i] - 1;
                            GAMEGLOBAL.SeiryokuDataList[i].YuukouList[DataNum] -= 1;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < YuukouList.Length; i++)
                    {
                        if (i == snum) 
                        {
                            YuukouList[snum] = 100;
                            GAMEGLOBAL.SeiryokuDataList[snum].YuukouList[DataNum] = 100;
                        }
                        else if (YuukouList[i] > 50 && i != DataNum)
                        {
                            YuukouList[i] = YuukouList[i] - 1;
                            GAMEGLOBAL.SeiryokuDataList[i].YuukouList[DataNum] -= 1;
                        }
                    }
                }

            }
            else if (value >= 0)
            {
                // Zero sets the pair to 0 without any decay of other factions.
                YuukouList[snum] = value;
                GAMEGLOBAL.SeiryokuDataList[snum].YuukouList[DataNum] = value;
            }
            else
            {
                // Negative values are stored as 0 on both sides.
                YuukouList[snum] = 0;
                GAMEGLOBAL.SeiryokuDataList[snum].YuukouList[DataNum] = 0;
            }
        }
    }
}
