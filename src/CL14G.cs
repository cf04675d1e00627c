/*
 * Holds the game's screen size, run mode, data folder, fonts and the single instance of each
 * controller, scene task, interface and map draw system in static fields, so other classes reach
 * them through CL14G. Init must run first: it moves the working directory to the executable's
 * folder, drops the data folder prefix for packed content, fixes the window size and builds both
 * fonts. InitTask then creates every object, registering the scene tasks and a few controllers
 * with TaskManager. End calls End on each field without null checks, so InitTask must have run
 * before it.
 */
using Dd_LIB;

namespace RENSARIA
{
    /// <summary>
    /// グローバル変数置き場
    /// </summary>
    public static class CL14G
    {
        /// <summary>
        /// 画面横の長さ（ドットの数）
        /// </summary>
        public static int WindowWidth = 660;
        /// <summary>
        /// 画面縦の長さ（ドットの数）
        /// </summary>
        public static int WindowHeight = 660;

        /// <summary>
        /// Run mode handed to Init; both values currently lead to the same 1280x720 window size.
        /// </summary>
        public enum PROGMODE
        {
            WINDOW,
            ANDRIOD
        };

        /// <summary>
        /// 動作モード
        /// </summary>
        public static PROGMODE G_Mode = PROGMODE.WINDOW;

        /// <summary>
        /// ゲームデータフォルダへのパス
        /// </summary>
        public static string DataPathForGameData = "data/";



        /// <summary>
        /// グローバルフォント
        /// </summary>
        public static DdOrgFont FontData = null;
        /// <summary>
        /// Second font, built in Init from the three texture numbers after those used by FontData.
        /// </summary>
        public static DdOrgFont PFontData = null;

        /// <summary>
        /// インターフェース（メイン処理）
        /// </summary>
        public static MainInterface MI = null;

        /// <summary>
        /// データセーブロードコントローラ
        /// </summary>
        public static SaveLoad SaveLoadCtr = null;

        /// <summary>
        /// フェードイン・アウト
        /// </summary>
        public static FadeInout FadeInOutCtr = null;

        /// <summary>
        /// BGM再生コントローラ
        /// </summary>
        public static CL14MusicController MusicCtr = null;

        /// <summary>
        /// SE再生コントローラ
        /// </summary>
        public static CL14SoundController SoundCtr = null;

        /// <summary>
        /// ゲームモードコントローラ
        /// </summary>
        public static GameModeController GameModeCtr = null;

        /// <summary>
        /// タイトル
        /// </summary>
        public static Title TitleTaskForRef = null;

        /// <summary>
        /// オープニング
        /// </summary>
        public static OpeningTask OpeningTaskForRef = null;

        /// <summary>
        /// エンディング
        /// </summary>
        public static EndingTask EndingTaskForRef = null;

        /// <summary>
        /// SLGタスク
        /// </summary>
        public static SLGTask SLGTaskForRef = null;

        /// <summary>
        /// データロードタスク
        /// </summary>
        public static DataSelect DataSelectTaskForRef = null;

        /// <summary>
        /// デバッグ用
        /// </summary>
        public static DebugTask DebugMesTask = null;

        /// <summary>
        /// 初期チーム選択インターフェース
        /// </summary>
        public static FirstSelectInterface FirstSelInterface = null;

        /// <summary>
        /// SLGメインのインターフェース
        /// </summary>
        public static SLG_Interface SLG_MainInterface = null;

        /// <summary>
        /// パネルセットのインターフェース
        /// </summary>
        public static PanelSetInterface PanelSet_Interface = null;
        /// <summary>
        /// パネルの詳細説明のインターフェース
        /// </summary>
        public static PanelDetailInterfece PanelDetail_Interfece = null;

        /// <summary>
        /// オプションインターフェース
        /// </summary>
        public static OptionInterface OpInterface = null;

        /// <summary>
        /// 拠点描画マネジャー
        /// </summary>
        public static MapPointDrawSystem MapPointDrawCont = null;

        /// <summary>
        /// 矢印描画マネジャー
        /// </summary>
        public static MapYajirusiDrawSystem MapYajirusiDrawCont = null;

        /// <summary>
        /// ミサイル描画コントローラ
        /// </summary>
        public static DamageDrawController DamageDrawCont = null;

        /// <summary>
        /// 領域背景描画コントローラ
        /// </summary>
        public static MapBackLightDrawSystem MapBackLightCont = null;

        /// <summary>
        /// 最終画面
        /// </summary>
        public static LastWindowController LastWindowCtr = null;

        /// <summary>
        /// 基礎データ初期化
        /// </summary>
        /// <param name="mode">動作モード</param>
        /// <param name="fontstart_texnum">フォントグラフィックのテクスチャ番号始点</param>
        public static void Init(PROGMODE mode,
                                int fontstart_texnum)
        {
            // Relative paths such as "data/" and "data/save" are resolved against the working
            // directory, so it is pinned to the executable's folder whatever folder the game was
            // launched from.
            System.IO.Directory.SetCurrentDirectory(System.AppDomain.CurrentDomain.BaseDirectory);//ディレクトリ設定
            // With packed content the "data/" prefix is cleared, so game data paths are then given
            // with no folder in front.
            if (GV.ContentUseType == GV.CONTENT_USE_TYPE.PACK)
            {
                DataPathForGameData = "";
            }

            G_Mode = mode;
            switch (G_Mode)
            {
            case PROGMODE.WINDOW:                                       //PC(windowモード)
                WindowWidth = 1280;
                WindowHeight = 720;
                break;
            case PROGMODE.ANDRIOD:                                      //ANDRIOD
                WindowWidth = 1280;
                WindowHeight = 720;
                break;
            // An unknown mode only shows a message box and leaves WindowWidth and WindowHeight as
            // they were, 660x660 if nothing set them before.
            default:
                MsgBox.Show("未対応のゲームモードです");
                break;
            }

            // Both fonts take consecutive texture numbers from fontstart_texnum, six in all:
            // FontData uses start and start+1 in its array and start+2 as the next argument, and
            // PFontData uses start+3 to start+5. For example, a start of 10 occupies 10 to 15, so
            // the caller must keep that range free.
            FontData = new DdOrgFont(new int[] { fontstart_texnum, fontstart_texnum + 1 },
                                     fontstart_texnum + 2,
                                     56, 51,
                                     DdOrgFont.FONTSIZE_TYPE.VAL,
                                     17, 21, 10, 28,
                                     DdOrgFont.FONTSIZE_TYPE.PERCENT);

            // Same layout arguments as FontData except the last two sizes (13, 16 instead of 10,
            // 28) and DIRECT_TIMES in place of PERCENT.
            PFontData = new DdOrgFont(new int[] { fontstart_texnum + 3, fontstart_texnum + 4 },
                                      fontstart_texnum + 5,
                                      56, 51,
                                      DdOrgFont.FONTSIZE_TYPE.VAL,
                                      17, 21, 13, 16,
                                      DdOrgFont.FONTSIZE_TYPE.DIRECT_TIMES);
            // Passes the four characters ".,{}" and -8 to SetHabaHosei_One, on PFontData only;
            // FontData gets no such call.
            PFontData.SetHabaHosei_One(".,{}", -8);
        }

        /// <summary>
        /// 基礎タスクの初期化
        /// </summary>
        public static void InitTask()
        {
            // MI, SaveLoadCtr, SoundCtr and MusicCtr are created without being added to
            // TaskManager, so they act only when other code calls them.
            MI = new MainInterface();
            SaveLoadCtr = new SaveLoad("data/save");
            SoundCtr = new CL14SoundController();
            MusicCtr = new CL14MusicController();
            GameModeCtr = new GameModeController();
            // Each added task gets a third value: 2 for GameModeCtr, 3 shared by all scene tasks,
            // 4 for DebugMesTask and 5 for FadeInOutCtr.
            TaskManager.Add(GameModeCtr, TaskType.SEEN, 2);
            TitleTaskForRef = new Title();
            TaskManager.Add(TitleTaskForRef, TaskType.SEEN, 3);
            OpeningTaskForRef = new OpeningTask();
            TaskManager.Add(OpeningTaskForRef, TaskType.SEEN, 3);
            EndingTaskForRef = new EndingTask();
            TaskManager.Add(EndingTaskForRef, TaskType.SEEN, 3);
            SLGTaskForRef = new SLGTask();
            TaskManager.Add(SLGTaskForRef, TaskType.SEEN, 3);
            DataSelectTaskForRef = new DataSelect();
            TaskManager.Add(DataSelectTaskForRef, TaskType.SEEN, 3);
            FadeInOutCtr = new FadeInout();
            TaskManager.Add(FadeInOutCtr, TaskType.SEEN, 5);
            DebugMesTask = new DebugTask();
            TaskManager.Add(DebugMesTask, TaskType.SEEN, 4);

            FirstSelInterface = new FirstSelectInterface();
            SLG_MainInterface = new SLG_Interface();
            // SLG_MainInterface must already exist here, because PanelSet_Interface and then
            // PanelDetail_Interfece are handed it, and PanelDetail_Interfece also takes
            // PanelSet_Interface.
            PanelSet_Interface = new PanelSetInterface(SLG_MainInterface);
            PanelDetail_Interfece = new PanelDetailInterfece(SLG_MainInterface, PanelSet_Interface);
            OpInterface = new OptionInterface();

            // The map draw systems are created here, and GAMEGLOBAL.InitSenarioData calls
            // MapYajirusiDrawCont.Init, so InitTask has to run before any scenario is set up.
            MapPointDrawCont = new MapPointDrawSystem();
            MapYajirusiDrawCont = new MapYajirusiDrawSystem();
            DamageDrawCont = new DamageDrawController();
            MapBackLightCont = new MapBackLightDrawSystem();
            LastWindowCtr = new LastWindowController();
        }

        /// <summary>
        /// 終了時の処理
        /// </summary>
        public static void End()
        {
            // Interfaces that were handed other interfaces are ended before them:
            // PanelDetail_Interfece, then PanelSet_Interface, then SLG_MainInterface, the reverse
            // of their creation order.
            LastWindowCtr.End();
            MapPointDrawCont.End();
            MapYajirusiDrawCont.End();
            OpInterface.End();
            PanelDetail_Interfece.End();
            PanelSet_Interface.End();
            SLG_MainInterface.End();
            FirstSelInterface.End();
            FadeInOutCtr.End();
            DataSelectTaskForRef.End();
            SLGTaskForRef.End();
            OpeningTaskForRef.End();
            EndingTaskForRef.End();
            TitleTaskForRef.End();
            DamageDrawCont.End();
            MapBackLightCont.End();

            // Fonts are ended last, after every interface that draws text with them, such as
            // OptionInterface, whose text drawer was built from FontData.
            MI.End();
            SoundCtr.End();
            MusicCtr.End();
            FontData.End();
            PFontData.End();
        }
    }
}
