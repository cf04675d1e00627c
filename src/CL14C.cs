namespace RENSARIA
{
    /// <summary>
    /// ゲーム内で共通した設定を行っておくクラス
    /// </summary>
    public static class CL14C
    {
        /// <summary>
        /// 勢力数と拠点数をデータから初期化
        /// </summary>
        public static void Init()
        {
            // Both counts are taken from data row 0; until this runs they stay -1, and loops that
            // use them do nothing.
            MAX_SEIRYOKU_NUM = CL14D.GetDataNum(FORMAT.SEIRYOKU, 0);
            MAX_MAPPO_NUM = CL14D.GetDataNum(FORMAT.KYOTEN, 0);
        }

        /// <summary>
        /// マップの横移動限界
        /// </summary>
        public static int MAPMOVE_X_MAX = 0;

        /// <summary>
        /// マップの縦移動限界
        /// </summary>
        public static int MAPMOVE_Y_MAX = 0;

        /// <summary>
        /// マップの横移動限界
        /// </summary>
        public static int MAPMOVE_X_MIN = -700;

        /// <summary>
        /// マップの縦移動限界
        /// </summary>
        public static int MAPMOVE_Y_MIN = -1150;

        /// <summary>
        /// 固定の勢力番号
        /// </summary>
        public static int SEIRYOKUNUM_NO = 52;

        /// <summary>
        /// 総勢力数
        /// </summary>
        public static int MAX_SEIRYOKU_NUM = -1;

        /// <summary>
        /// 総拠点数
        /// </summary>
        public static int MAX_MAPPO_NUM = -1;

        /// <summary>
        /// 隣エリアの最大数
        /// </summary>
        public static int MAX_NEXT_AREA = 7;

        /// <summary>
        /// ステータスにある「行動」の種類
        /// </summary>
        public enum STATUS_ACTION
        {
            /// <summary>
            /// 「進攻」担当
            /// </summary>
            SHINKOU = 0,

            /// <summary>
            /// 「破壊」担当
            /// </summary>
            HAKAI = 1,

            /// <summary>
            /// 「強攻」担当
            /// </summary>
            KYOUKOU = 2,

            /// <summary>
            /// 「突撃」担当
            /// </summary>
            TOTUGEKI = 3,

            /// <summary>
            /// 「工作」担当
            /// </summary>
            KOUSAKU = 4,

            /// <summary>
            /// 「誘降」担当
            /// </summary>
            YUUKOU = 5,

            /// <summary>
            /// 「交流」担当
            /// </summary>
            KOURYUU = 6,

            /// <summary>
            /// 「共同開発」担当
            /// </summary>
            KYOUDOU_KAIHATSU = 7,

            /// <summary>
            /// 同盟
            /// </summary>
            DOUMEI = 8,

            /// <summary>
            /// 流通
            /// </summary>
            RYUUTUU = 9,

            /// <summary>
            /// 援軍
            /// </summary>
            ENGUN_YOUSEI = 10,

            /// <summary>
            /// 威嚇
            /// </summary>
            IDU = 11,

            /// <summary>
            /// 物資輸送
            /// </summary>
            BUSSI_YUSOU = 12,

            /// <summary>
            /// 撤退
            /// </summary>
            TETTAI = 13,
        }

        /// <summary>
        /// ステータスにある「内政行動」の種類
        /// </summary>
        public enum STATUS_NAISEI
        {
            /// <summary>
            /// 通常
            /// </summary>
            TUUJYOU = 0,

            /// <summary>
            /// 開発
            /// </summary>
            KAIHATU = 1,

            /// <summary>
            /// 魔術研究
            /// </summary>
            MAJYUTU_KENKYUU = 2,

            /// <summary>
            /// 兵器開発
            /// </summary>
            HEIKI_KAIHATU = 3,

            /// <summary>
            /// 軍拡
            /// </summary>
            GUNKAKU = 4,

            /// <summary>
            /// 臨時徴兵
            /// </summary>
            RINJI_TYOUHEI = 5,

            /// <summary>
            /// 臨戦
            /// </summary>
            RINSEN = 6,

            /// <summary>
            /// 迎撃
            /// </summary>
            GEIGEKI = 7,

            /// <summary>
            /// 警戒
            /// </summary>
            KEIKAI = 8,

            /// <summary>
            /// 防衛
            /// </summary>
            BOUEI = 9,

            /// <summary>
            /// 籠城
            /// </summary>
            ROUJYOU = 10,

            /// <summary>
            /// 攪乱
            /// </summary>
            KAKURAN = 11,

            /// <summary>
            /// 反撃
            /// </summary>
            HANGEKI = 12,

            /// <summary>
            /// 徹底抗戦
            /// </summary>
            TETTEI_KOUSEN = 13,

            /// <summary>
            /// 足止め
            /// </summary>
            ASHIDOME = 14,

        }
    }
}
