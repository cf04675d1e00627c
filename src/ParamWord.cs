namespace RENSARIA
{
    //------------------
    //
    //  データタイプと最大数の定義
    //
    //------------------
    public enum GAMEMODE
    {
        /// <summary>
        /// NO means no pending switch; the title's fade-out ignores it.
        /// </summary>
        NO = 0,     //何でもないよ
        TITLE,      //タイトル画面
        SAVE,       //セーブ画面
        LOAD,       //ロード画面
        SLG,        //シミュレーションゲーム
        END,        //ゲーム終了
    }

    public enum DSEIRYOKU
    {
        /// <summary>
        /// The DSEIRYOKU, DKYOTEN and DSTATUS enums are used as column indexes into rows read from
        /// text, so their order must match the data files. Slot 0 is a flag for an unused row.
        /// </summary>
        NO = 0,     //未使用フラグ
        NAME,       //勢力名
        /// <summary>
        /// AREA1 to AREA5 come before the interleaved HP and supply pairs, so area n's HP is at
        /// 2n+5 and its supply is at 2n+6.
        /// </summary>
        AREA1,      //シマタス
        AREA2,      //トウヨウ
        AREA3,      //セイナイ
        AREA4,      //トウナイ
        AREA5,      //シュウト
        HP_AREA1,   //シマタスHP
        BUSSI_AREA1,//シマタス物資
        HP_AREA2,   //トウヨウHP
        BUSSI_AREA2,//トウヨウ物資
        HP_AREA3,   //セイナイHP
        BUSSI_AREA3,//セイナイ物資
        HP_AREA4,   //トウナイHP
        BUSSI_AREA4,//トウナイ物資
        HP_AREA5,   //シュウトHP
        BUSSI_AREA5,//シュウト物資
        GIJYUTU,    //技術
        MAJYUTU,    //魔術
        COMMENT,

    }

    //勢力に属する拠点
    public enum DKYOTEN
    {
        NO=0,       //未使用フラグ
        NAME,       //拠点名
        /// <summary>
        /// There are seven neighbour slots, which limits each base to at most seven adjacent bases.
        /// </summary>
        RINSETSU1,  //境1
        RINSETSU2,  //境2
        RINSETSU3,  //境3
        RINSETSU4,  //境4
        RINSETSU5,  //境5
        RINSETSU6,  //境6
        RINSETSU7,  //境7
        HATTEN,     //発展度
        POPULATION, //人口
        X,          //X地点
        Y,          //Y地点
    }

    //勢力に属するユニット?(少なくともMapYajirushiとは違って現在ユニットリストに存在する＝出撃中 であることを確認するためのフラグ)
    public enum DSTATUS
    {
        NO = 0,                 //未使用フラグ
        NAME,                   //勢力にある予定の名
        FRONT_TEX,              //前線に表示する際のTexNumber　
        SET_TYPE,               //設置タイプ
        NEED_TURN,              //配置に必要なターン数
        SPEED,                  //武将ステは必要だけどターン数確認しなければいけないため。これはFormatSpeedTempになおすことができる
        MAX_TURN,               //ターン限界設定
        IS_BATTLE_ACTION,       //バトル行動中
        IS_DIFFENCE_PANEL,      //守り継続中
        KOUDOU_POINT,           //行動値
        SENRYAKU_POINT,         //戦略値
        SENRYAKU_POINT_ENEMY,   //相手の戦略値
        SENRYAKU_POINT_CORRECTION,  //戦略値補正
        MY_DAMAGE,              //自身の与ダメージ
        ENEMY_DAMAGE,           //自身の被ダメージ
        ENEMY_DAMAGE_CORRECTION,//被ダメージの補正
        DIFFENCE_DAMAGE,        //守継続中と判定した場合のダメージ
        BUSSHI_CONSUMPTION,     //物資消費量
        BUSSHI_CONSUMPTION_CORRECTION,     //物資消費量補正
        BUSSHI_INCOME,          //物資取得量
        BUSSHI_INCOME_CORRECTION,     
        HP_INCOME,              //データ上の回復量
        HP_INCOME_CORRECTION,   //画像上の回復量
        FRIEND,
        CONDITION,              //特殊条件リスト
        NUMINPUT,               //総勢
        COMMENT,
        MESSAGE,
    }

    //マップ上移動矢印
    public enum DMAPYAJIRUSHI
    {
        /// <summary>
        /// This enum has no unused-row flag, so column 0 holds data.
        /// </summary>
        BASE_POINT=0,
        TARGET_POINT,
        ANGLE,
        X,
        Y,
    }

    //テキストから読み込むデータの置き場
    public enum FORMAT
    {
        /// <summary>
        /// These values are the indexes of the loaded data sets, and the order pairs with the D
        /// enums above.
        /// </summary>
        SEIRYOKU = 0,
        KYOTEN,
        STATUS,
        MAPYAJIRUSHI
    }


    //------------------
    //
    //   バトルシステム関係
    //
    //------------------

    //ThinkSystem以下の戦略値思考ポイントの保有状況
    public enum THINK_POINT_STATUS
    {
        //勝負にならず
        NO_ENEMY,

        //有利
        ENEMY_ADVANTAGE,

        //互角
        ENEMY_PAR,

        NOUSE       //NOUSE
    }

    //Thinkの引数に与えるステータスが誰のものか
    //関係値
    //BaseRelation = 自身
    //ArgumentRelation = 相手
    public enum THINK_RELATION
    {
        MY = 0,         //自分自身のステータスである
        ENEMY,          //主体が相手のステータスである
        ENEMY_ATTACK,   // 主体が【攻め】
        ENEMY_FRIEND,
        NOUSE           //NOUSE
    }
}
