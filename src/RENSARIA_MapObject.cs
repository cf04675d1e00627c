/*
 * Draws the strategy map's KYOTEN points with their numbers, the arrows between points with a
 * pulsing icon, and floating damage numbers, and plays the game's music and sound effects. The map
 * point and arrow draw methods also read the cursor and left button, so each call both draws and
 * handles input for that frame. They share selection state through GAMEGLOBAL: CurCursoledArea,
 * CurSelectedArea, PlayerSeiryoku, CurSelectedYajirusi and CurCursoledYajirusi. The arrow pulse
 * and the damage numbers only move when TimerUpdate or DrawDamageSuuji is called each frame. Every
 * controller has an End method that releases its textures or sounds.
 */
using Dd_LIB;
using Dd_LIB_SECOND;
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace RENSARIA
{
    /// <summary>
    /// Draws every KYOTEN point each frame and turns hover and left-button release into selection.
    /// List index i is the point number, and the code also uses it to read
    /// GAMEGLOBAL.MapPointDataList[i], so that list needs at least as many entries as there are
    /// KYOTEN records.
    /// </summary>
    public class MapPointDrawSystem
    {
        /// <summary>
        /// Holds the point's base map position, read once from the KYOTEN table, so the draw loops
        /// don't query CL14D for it every frame.
        /// </summary>
        class MapPointDrawInfo
        {
            public Point BaseDataPoint;

            public MapPointDrawInfo( int datanum )
            {
                this.BaseDataPoint.X = CL14D.GetInt( FORMAT.KYOTEN, 0, DKYOTEN.X, datanum );
                this.BaseDataPoint.Y = CL14D.GetInt( FORMAT.KYOTEN, 0, DKYOTEN.Y, datanum );
            }
        }

        List<MapPointDrawInfo> PoDrawInfoList;

        Tex2D PointInfoTex;
        // 0：未選択、1：選択、2：自軍
        DsSuuji[] PointInfoSuuji;

        public int PrevPlayerSeiryokuNum_ForSeiryokuSelect = -1;

        public MapPointDrawSystem()
        {
            this.PoDrawInfoList = new List<MapPointDrawInfo>();

            // Builds one entry per KYOTEN record in record order, so entry i always describes
            // record i.
            for (int i = 0; i < CL14D.GetDataNum( FORMAT.KYOTEN, 0 ); i++)
            {
                this.PoDrawInfoList.Add( new MapPointDrawInfo( i ) );
            }

            // PointInfoTex has four cells, picked by select_num. Cells 0 to 2 are three 32 by 64
            // cells side by side at y 96, starting at x 384, and cell 3 is taken from a separate
            // spot on the sheet.
            this.PointInfoTex = new Tex2D( 3, 4, 0, 0, 32, 64 );
            for (int i = 0; i < 3; i++)
            {
                this.PointInfoTex.SetTexUV( i, 384 + 32 * i, 96, 32, 64 );
            }
            this.PointInfoTex.SetTexUV( 3, 768, 1216, 32, 64 );

            // Builds four digit sets, one for each select_num value 0 to 3, so the numbers follow
            // the style of their point. Sets 0 to 2 come from rows 32 pixels apart (y 0, 32, 64),
            // and set 3 is built separately below.
            this.PointInfoSuuji = new DsSuuji[4];
            for (int s = 0; s < 3; s++)
            {
                // Each set has ten 16 by 32 cells, and cell num starts at x 384 + 16 * num.
                Tex2D suujitex = new Tex2D( 3, 10, 0, 0, 16, 32 );
                for (int num = 0; num < 10; num++)
                {
                    suujitex.SetTexUV( num, 384 + 16 * num, 32 * s, 16, 32 );
                }

                this.PointInfoSuuji[s] = new DsSuuji( suujitex, 10 );
            }
            Tex2D normarl_suujitex = new Tex2D( 3, 10, 0, 0, 16, 32 );
            for (int num = 0; num < 10; num++)
            {
                normarl_suujitex.SetTexUV( num, 768 + 16 * num, 1120, 16, 32 );
            }

            this.PointInfoSuuji[3] = new DsSuuji( normarl_suujitex, 10 );
        }

        public void Draw_SeiryokuSelect( int mapmove_x, int mapmove_y, bool iscanselect )
        {
            // Reset every call, so it stays -1 when the cursor touches no point. Where hit boxes
            // overlap, the highest index wins because the loop keeps overwriting the value.
            GAMEGLOBAL.CurCursoledArea = -1;// カーソルが触れているポイントのナンバー
            for (int i = 0; i < this.PoDrawInfoList.Count; i++)
            {
                MapPointDrawInfo info = this.PoDrawInfoList[i];

                // Worked example: a base point of (200, 100) with no map shift gives point_x 185,
                // so the hit box below spans x 195 to 295 and y 100 to 175.
                int point_x = info.BaseDataPoint.X + mapmove_x - 15;
                int point_y = info.BaseDataPoint.Y + mapmove_y;

                Point curpoint = GV.P_Input.GetCurPoint();
                // カーソルが座標に触れたかどうかのチェック
                if (point_x + 10 <= curpoint.X && curpoint.X <= point_x + 110 &&
                    point_y <= curpoint.Y && curpoint.Y <= point_y + 75)
                {
                    GAMEGLOBAL.CurCursoledArea = i;

                    // This acts on button release, so one click selects once rather than on every
                    // held frame. A stronghold with no owner (-1) gives no faction to choose.
                    if (GV.P_Input.GetButtonData( BUTTONDATA.A_LEFT ) == BUTTONSTATUS.RELEASE && iscanselect && GAMEGLOBAL.MapPointDataList[i].CurSeiryoku != -1)
                    {
                        CL14G.SoundCtr.Play_SLGSound( CL14SoundController.SOUNDTYPE_SLG.POINT_SELECT );

                        // PlayerSeiryoku changes partway through the loop. Points drawn earlier in
                        // this same call used the old value when choosing select_num and only
                        // catch up on the next call.
                        GAMEGLOBAL.PlayerSeiryoku = GAMEGLOBAL.MapPointDataList[i].CurSeiryoku;
                    }
                }

                // The player's own CurSeiryoku (style 2) outranks hover (style 1). Every other
                // point uses style 0.
                int select_num = 0;
                if (GAMEGLOBAL.PlayerSeiryoku == GAMEGLOBAL.MapPointDataList[i].CurSeiryoku)
                    select_num = 2;
                else if (GAMEGLOBAL.CurCursoledArea == i)
                    select_num = 1;


                int seiryoku_num = GAMEGLOBAL.MapPointDataList[i].CurSeiryoku;
                int heiryoku = GAMEGLOBAL.MapPointDataList[i].Heiryoku;
                int bussi = GAMEGLOBAL.MapPointDataList[i].Bussi;
                int diffence = GAMEGLOBAL.MapPointDataList[i].Diffence;

                // An unowned point (-1) is drawn with the name frame for CurSeiryoku 0 and with
                // all three numbers at zero, so ChangeUseVertexNum is never given -1.
                if (seiryoku_num == -1)
                {
                    seiryoku_num = 0;
                    heiryoku = 0;
                    bussi = 0;
                    diffence = 0;
                }

                // select_num picks which frame set is drawn, and seiryoku_num picks the cell
                // inside that set.
                GAMEGLOBAL.SeiryokuNameTex_Waku[select_num].ChangeUseVertexNum( seiryoku_num );
                GAMEGLOBAL.SeiryokuNameTex_Waku[select_num].Draw( point_x, point_y );

                this.PointInfoTex.ChangeUseVertexNum( select_num );
                this.PointInfoTex.Draw( point_x + 35, point_y + 23 );
                // The three values stack 17 pixels apart at x + 86, in this order: Heiryoku at y +
                // 23, Diffence at y + 40 and Bussi at y + 57.
                this.PointInfoSuuji[select_num].Draw( point_x + 86, point_y + 23, heiryoku, 255, 2 );
                this.PointInfoSuuji[select_num].Draw( point_x + 86, point_y + 23 + 17, diffence, 255, 2 );
                this.PointInfoSuuji[select_num].Draw( point_x + 86, point_y + 23 + 34, bussi, 255, 2 );
            }
        }

        /// <param name="mapmove_x">地名マップの描画を動かす距離</param>
        /// <param name="mapmove_y">地名マップの描画を動かす距離</param>
        public int Draw_SLG( int mapmove_x, int mapmove_y, bool iscanselect,bool iscancursol, ref bool iscrick )
        {
            // Uses the same layout and hit box as Draw_SeiryokuSelect, but returns the index of a
            // point clicked this frame (or -1) instead of changing PlayerSeiryoku. Only points
            // whose CurSeiryoku equals PlayerSeiryoku can be picked, and only while iscanselect is
            // true. iscrick becomes true whenever the cursor rests on a point, clicked or not, and
            // it is never set back to false here.
            int result = -1;// 選択されたマップポイントのナンバー

            GAMEGLOBAL.CurCursoledArea = -1;// カーソルが触れているポイントのナンバー
            for (int i = 0; i < this.PoDrawInfoList.Count; i++)
            {
                MapPointDrawInfo info = this.PoDrawInfoList[i];

                int point_x = info.BaseDataPoint.X + mapmove_x - 15;
                int point_y = info.BaseDataPoint.Y + mapmove_y;

                Point curpoint = GV.P_Input.GetCurPoint();
                // カーソルが座標に触れたかどうかのチェック
                if (point_x + 10 <= curpoint.X && curpoint.X <= point_x + 110 &&
                    point_y <= curpoint.Y &&　curpoint.Y <= point_y + 75 && iscancursol )
                {
                    iscrick = true;
                    GAMEGLOBAL.CurCursoledArea = i;

                    // If the release lands on overlapping hit boxes, result keeps the last
                    // matching index.
                    if (GV.P_Input.GetButtonData( BUTTONDATA.A_LEFT ) == BUTTONSTATUS.RELEASE)
                    {
                        if (iscanselect && ( GAMEGLOBAL.PlayerSeiryoku == GAMEGLOBAL.MapPointDataList[i].CurSeiryoku ) )
                        {
                            CL14G.SoundCtr.Play_SLGSound( CL14SoundController.SOUNDTYPE_SLG.POINT_SELECT );

                            result = i;
                        }
                    }
                }

                // Styles are chosen in this order: the point in CurSelectedArea (1), then the
                // hovered point (3), then the player's own points (2), else 0. A selected point
                // therefore keeps style 1 even while the cursor is on it.
                int select_num = 0;
                if (GAMEGLOBAL.CurSelectedArea == i)
                    select_num = 1;
                else if (GAMEGLOBAL.CurCursoledArea == i)
                    select_num = 3;
                else if (GAMEGLOBAL.PlayerSeiryoku == GAMEGLOBAL.MapPointDataList[i].CurSeiryoku)
                    select_num = 2;


                int seiryoku_num = GAMEGLOBAL.MapPointDataList[i].CurSeiryoku;
                int heiryoku = GAMEGLOBAL.MapPointDataList[i].Heiryoku;
                int bussi = GAMEGLOBAL.MapPointDataList[i].Bussi;
                int diffence = GAMEGLOBAL.MapPointDataList[i].Diffence;

                if (seiryoku_num == -1)
                {
                    seiryoku_num = 0;
                    heiryoku = 0;
                    bussi = 0;
                    diffence = 0;
                }

                GAMEGLOBAL.SeiryokuNameTex_Waku[select_num].ChangeUseVertexNum( seiryoku_num );
                GAMEGLOBAL.SeiryokuNameTex_Waku[select_num].Draw( point_x, point_y );

                this.PointInfoTex.ChangeUseVertexNum( select_num );
                this.PointInfoTex.Draw( point_x + 35, point_y + 23 );
                this.PointInfoSuuji[select_num].Draw( point_x + 86, point_y + 23, heiryoku, 255, 2 );
                this.PointInfoSuuji[select_num].Draw( point_x + 86, point_y + 23 + 17, diffence, 255, 2 );
                this.PointInfoSuuji[select_num].Draw( point_x + 86, point_y + 23 + 34, bussi, 255, 2 );
            }

            return result;
        }

        /// <summary>
        /// Releases the frame texture and all four digit sets built in the constructor.
        /// </summary>
        public void End()
        {
            DdFunc.End( this.PointInfoTex );
            DsFunc.End( this.PointInfoSuuji );
        }
    }

    /// <summary>
    /// Draws each arrow in GAMEGLOBAL.YajirushiParam with a frame cell chosen from its panel state,
    /// selection and hover. It also draws a front icon whose alpha pulses with TimerForAlpha1, and
    /// it carries a debug editor for arrow positions and angles.
    /// </summary>
    public class MapYajirusiDrawSystem : System.IDisposable
    {
        #region メンバー

        Tex2D BaseYajirusiTex;
        Tex2D YajirusiFrontTex;

        /// <summary>
        /// TimerForAlpha1 swings between 0 and 255, and TimerForAlpha2 gives its direction (false
        /// means falling). Together they drive the pulsing front icon.
        /// </summary>
        float TimerForAlpha1 = 255.0f;
        bool TimerForAlpha2 = false;

        /// <summary>
        /// Arrow number picked in the debug editor, -1 at first. An arrow whose CL14Num equals it
        /// is drawn with frame cell 1 once a panel is set on it.
        /// </summary>
        public int curselect_test = -1;

        #endregion

        #region ユーザメソッド

        public MapYajirusiDrawSystem()
        {
            // Nine 32 by 32 frame cells in three rows: cells 0 to 3 at y 608, cells 4 to 7 at y
            // 640, and cell 8 at y 672. DrawYajirushiPart only ever selects cells 0, 1 and 3 to 7.
            this.BaseYajirusiTex = new Tex2D( 3, 9, 0, 0, 32, 32 );

            for (int num = 0; num < 4; num++)
            {
                this.BaseYajirusiTex.SetTexUV( num, 576 + 32 * num, 608, 32, 32 );
            }
            for (int num = 4; num < 8; num++)
            {
                this.BaseYajirusiTex.SetTexUV( num, 576 + 32 * ( num - 4 ), 640, 32, 32 );
            }
            for (int num = 8; num < 9; num++)
            {
                this.BaseYajirusiTex.SetTexUV( num, 576 + 32 * ( num - 8 ), 672, 32, 32 );
            }


            // Two front icon cells side by side at y 704. The one shown is chosen by
            // GetCurYajirusiActionType.
            this.YajirusiFrontTex = new Tex2D( 3, 2, 0, 0, 32, 32 );
            for (int num = 0; num < 2; num++)
            {
                this.YajirusiFrontTex.SetTexUV( num, 576 + 32 * ( num ), 704, 32, 32 );
            }
        }

        /// <summary>
        /// Restarts the pulse at full 255, heading downward.
        /// </summary>
        public void Init()
        {
            this.TimerForAlpha1 = 255.0f;
            this.TimerForAlpha2 = false;
        }

        /// <summary>
        /// timer_add is multiplied by 100 on each call. At 1/60 per frame the value drops about
        /// 1.67 per call, reaches 0 after about 153 calls, then climbs back to 255 at the same
        /// rate. Clamping at both ends keeps it within 0 to 255 even for large steps.
        /// </summary>
        public void TimerUpdate( float timer_add )
        {
            if (this.TimerForAlpha2 == false)// 減らす
            {
                this.TimerForAlpha1 -= timer_add * 100;

                if (this.TimerForAlpha1 <= 0)
                {
                    this.TimerForAlpha1 = 0;
                    this.TimerForAlpha2 = true;
                }
            }
            else// 大きくする
            {
                this.TimerForAlpha1 += timer_add * 100;

                if (this.TimerForAlpha1 > 255)
                {
                    this.TimerForAlpha1 = 255;
                    this.TimerForAlpha2 = false;
                }
            }
        }

        /// <summary>
        /// 矢印の描画と入力チェックを行っています
        /// </summary>
        /// <param name="iscanclick">操作は可能か</param>
        public int DrawAndGetInput( int mapmove_x,int mapmove_y, bool iscanclick, bool cancursol )
        {
            // Cleared first, so it reads -1 when no arrow is hovered. A later hovered arrow
            // overwrites an earlier one.
            GAMEGLOBAL.CurCursoledYajirusi = -1;
            Point curpo = GV.P_Input.GetCurPoint();
            // 1ずつ描画のチェック
            for (int i = 0; i < GAMEGLOBAL.YajirushiParam.Count; i++)
            {
                // Each part draws itself and reports -1 (nothing, or off screen), 0 (hovered) or 1
                // (clicked).
                int yaji_input = DrawYajirushiPart( GAMEGLOBAL.YajirushiParam[i],mapmove_x, mapmove_y, iscanclick,cancursol, curselect_test,curpo );

                if (iscanclick && yaji_input == 1)
                {
                    CL14G.SoundCtr.Play_SLGSound( CL14SoundController.SOUNDTYPE_SLG.POINT_SELECT );

                    // A click updates CurSelectedYajirusi while the loop is still running, so
                    // arrows later in the list already see the new selection in this same call.
                    GAMEGLOBAL.CurSelectedYajirusi = i;
                }
                else if (yaji_input == 0)
                {
                    // カーソルに触れている矢印のナンバーを登録
                    GAMEGLOBAL.CurCursoledYajirusi = i;
                }
            }

            return -1;
        }


        /// <summary>
        /// Draws one arrow and returns its input state. The cursor position is passed in so every
        /// arrow in one call tests against the same point.
        /// </summary>
        int DrawYajirushiPart( MapYajirusiParam param,int mapmove_x,int mapmove_y, bool iscanclick,bool iscancurol,int curselect_test,Point curpo )
        {
            int actiontask = -1;

            bool iscanmouse = false;

            bool surround = param.IsSurroundTargetPoint( GAMEGLOBAL.CurSelectedArea );// 選択対象ポイントが矢印の始点か終点
            int draw_point_x = param.MapPoint.X + mapmove_x;
            int draw_point_y = param.MapPoint.Y + mapmove_y;

            // An off-screen arrow returns before hit testing, so it can never be hovered or
            // clicked.
            if (DdFunc.IsObjectInScreen( draw_point_x, draw_point_y, 17 ) == false)// 画面外にあったら描画もしない
                return -1;

            // An arrow reacts to the cursor only if CheckTargetSeiryokuStatus returns something
            // other than -1 for the player, or if IsCurAction is true.
            bool canok = false;
            if (param.CheckTargetSeiryokuStatus( GAMEGLOBAL.PlayerSeiryoku ) != -1 || param.IsCurAction() == true)
            {
                canok = true;
            }

            // マウスのチェック
            float distance =  DdFunc.GetDistance( draw_point_x, draw_point_y, curpo.X, curpo.Y ) ;
            // Hover means a distance below 10 pixels from the arrow's draw point. A cursor 6
            // pixels right and 8 pixels down is exactly 10 away and misses.
            int mouse_distance = 10;
            if ( distance < mouse_distance && iscancurol && canok  )
            {
                iscanmouse = true;

                actiontask = 0;

                // A click needs a button release, iscanclick, an arrow touching CurSelectedArea,
                // and a non -1 CheckTargetSeiryokuStatus. IsCurAction alone allows hover but never
                // a click.
                if (GV.P_Input.GetButtonData( BUTTONDATA.A_LEFT ) == BUTTONSTATUS.RELEASE && iscanclick && surround)
                {
                    if (param.CheckTargetSeiryokuStatus( GAMEGLOBAL.PlayerSeiryoku ) != -1)
                    {
                        actiontask = 1;
                    }
                }
            }

            // ここから矢印描画を行う

            int yaji_setpoint_status = -1;

            int yaji_wakuangle = 0;

            // Only the first panel with a SetSeiryoku other than -1 decides the state. The state
            // is 0 if that panel's SetMapPoint equals the record's BASE_POINT; otherwise it is 1
            // and the frame is turned a further 180 degrees.
            for (int i = 0; i < param.PanelParams.Length; i++)
            {
                if (param.PanelParams[i].SetSeiryoku != -1)
                {
                    int base_point_num = CL14D.GetInt( FORMAT.MAPYAJIRUSHI, 0, DMAPYAJIRUSHI.BASE_POINT, param.CL14Num );

                    if (param.PanelParams[i].SetMapPoint == base_point_num)
                    {
                        yaji_setpoint_status = 0;
                    }
                    else
                    {
                        yaji_setpoint_status = 1;
                        yaji_wakuangle = 180;
                    }
                    break;
                }
            }

            bool iscanactive = false;
            bool iscanhighlight = false;
            switch (yaji_setpoint_status)
            {
                // With no panel set, an arrow that is neither selected nor touching
                // CurSelectedArea is not drawn at all. Otherwise cell 5 means selected, 4 hovered,
                // and 3 just touching the selected area.
                case -1:// どちらも設定されていない状態の矢印

                    if (GAMEGLOBAL.CurSelectedYajirusi == param.CL14Num)
                    {
                        iscanactive = true;
                        iscanhighlight = false;

                        this.BaseYajirusiTex.ChangeUseVertexNum( 5 );
                    }
                    else if (iscanmouse && iscancurol && surround)
                    {
                        iscanactive = true;
                        iscanhighlight = true;

                        this.BaseYajirusiTex.ChangeUseVertexNum( 4 );
                    }
                    else if (surround == true)
                    {
                        this.BaseYajirusiTex.ChangeUseVertexNum( 3 );
                    }
                    else
                    {
                        return actiontask;
                    }
                    break;


                // Cell 1 marks the debug pick, 6 means selected, 7 hovered and 0 anything else.
                // Case 1 uses the same cells and differs only by the 180 degree turn set above.
                case 0:// 始点が設定されている

                    if (curselect_test == param.CL14Num)
                    {
                        this.BaseYajirusiTex.ChangeUseVertexNum( 1 );
                    }
                    else if (GAMEGLOBAL.CurSelectedYajirusi == param.CL14Num)
                    {
                        iscanactive = true;
                        iscanhighlight = false;

                        this.BaseYajirusiTex.ChangeUseVertexNum( 6 );
                    }
                    else if (iscanmouse && iscancurol && surround)
                    {
                        iscanactive = true;
                        iscanhighlight = true;

                        this.BaseYajirusiTex.ChangeUseVertexNum( 7 );
                    }
                    else
                    {
                        this.BaseYajirusiTex.ChangeUseVertexNum( 0 );
                    }
                    break;

                case 1:// 終点が設定されている
                    if (curselect_test == param.CL14Num)
                    {
                        this.BaseYajirusiTex.ChangeUseVertexNum( 1 );
                    }
                    else if (GAMEGLOBAL.CurSelectedYajirusi == param.CL14Num)
                    {
                        iscanactive = true;
                        iscanhighlight = false;

                        this.BaseYajirusiTex.ChangeUseVertexNum( 6 );
                    }
                    else if (iscanmouse && iscancurol && surround)
                    {
                        iscanactive = true;
                        iscanhighlight = true;

                        this.BaseYajirusiTex.ChangeUseVertexNum( 7 );
                    }
                    else
                    {
                        this.BaseYajirusiTex.ChangeUseVertexNum( 0 );
                    }
                    break;
            }


            // Only an active arrow (selected or hovered) draws its frame with this alpha, and
            // other frames use 255. The front icon below always scales by it.
            int rote_alpha = param.CalcAlpha( iscanactive,iscanhighlight );

            #region 描画

            this.BaseYajirusiTex.ChangeRoteAngle360( param.Angle + yaji_wakuangle );
            if (iscanactive == false)
            {
                this.BaseYajirusiTex.Draw( draw_point_x, draw_point_y, 255 );
            }
            else
            {
                this.BaseYajirusiTex.Draw( draw_point_x, draw_point_y, rote_alpha );
            }

            // The front icon appears only when a panel is set. Its alpha is rote_alpha scaled by
            // the pulse: for example, rote_alpha 200 with TimerForAlpha1 at 127.5 gives 100.
            if (yaji_setpoint_status != -1)
            {
                int setstatus = param.GetCurYajirusiActionType();

                if (setstatus != -1)
                {
                    this.YajirusiFrontTex.ChangeUseVertexNum( setstatus );
                    this.YajirusiFrontTex.Draw( draw_point_x - 15, draw_point_y - 15, rote_alpha / 255.0f * TimerForAlpha1 );
                }
            }
            #endregion

            return actiontask;
        }

        /// <summary>
        /// 矢印データの編集用のメソッド
        /// </summary>
        void YajirushiDataSet( int mapmove_x,int mapmove_y )
        {
            // Debug-only editor for the arrow table. The picked arrow is refreshed with
            // UpdateFromRENSARIA before keys can change which arrow is picked, so the position,
            // angle and UpDateEditor calls below act on the newly picked arrow.
            if (Dd_LIB.GV.G_Main.IsDebug())
            {
                GAMEGLOBAL.YajirushiParam[curselect_test].UpdateFromRENSARIA();

                int angle_add = 0;
                if (GV.P_Input.GetKeybordData( KEYBOARDDATA.NUM1, true ) == BUTTONSTATUS.PUSH)
                {
                    // NUM1 steps forward and NUM0 steps back through the arrows, wrapping at
                    // either end.
                    curselect_test++;
                    if (curselect_test >= GAMEGLOBAL.YajirushiParam.Count)
                    {
                        curselect_test = 0;
                    }
                }
                else if (GV.P_Input.GetKeybordData( KEYBOARDDATA.NUM0, true ) == BUTTONSTATUS.PUSH)
                {
                    curselect_test--;
                    if (curselect_test < 0)
                    {
                        curselect_test = GAMEGLOBAL.YajirushiParam.Count - 1;
                    }
                }
                if (GV.P_Input.GetKeybordData( KEYBOARDDATA.NUM2,false ) == BUTTONSTATUS.PUSH)
                {
                    angle_add += 3;
                }
                if (GV.P_Input.GetKeybordData( KEYBOARDDATA.NUM3, false ) == BUTTONSTATUS.PUSH)
                {
                    angle_add -= 3;
                }

                // Example: 358 + 3 gives 361, which becomes 1. A result below zero is set to 0
                // rather than wrapped.
                int ang = GAMEGLOBAL.YajirushiParam[curselect_test].Angle + angle_add;
                if (ang < 0) ang = 0;
                else if (ang >= 360) ang %= 360;

                // 矢印の記録データ保存
                Point curmouse = GV.P_Input.GetCurPoint();
                // The clicked spot is stored as a map coordinate by removing the map shift, so
                // DrawYajirushiPart lands back on it when it adds mapmove. Clicks on the window
                // edge or outside it are ignored.
                if (curmouse.X > 0 && curmouse.X < GV.G_Main.Window_Width && curmouse.Y > 0 && curmouse.Y < GV.G_Main.Window_Height &&
             GV.P_Input.GetButtonData( BUTTONDATA.A_LEFT ) == BUTTONSTATUS.PUSH)
                {
                    CL14D.SetInt( FORMAT.MAPYAJIRUSHI, 0, DMAPYAJIRUSHI.X, curselect_test, curmouse.X - mapmove_x );
                    CL14D.SetInt( FORMAT.MAPYAJIRUSHI, 0, DMAPYAJIRUSHI.Y, curselect_test, curmouse.Y - mapmove_y );
                }

                // The angle is written on every debug call even when no key is pressed, and then
                // UpDateEditor is called.
                CL14D.SetInt( FORMAT.MAPYAJIRUSHI, 0, DMAPYAJIRUSHI.ANGLE, curselect_test, ang );
                CL14D.UpDateEditor();

                var yajis = GAMEGLOBAL.YajirushiParam;

                for (int i = 0; i < yajis.Count; i++)
                {
                    // Labels each arrow with its list index, drawn 8 pixels left of and 32 pixels
                    // above its point.
                    CL14G.DebugMesTask.DrawPinPoint( mapmove_x + yajis[i].MapPoint.X - 8, mapmove_y + yajis[i].MapPoint.Y - 32, i.ToString(), 0 );
                }
            }
        }

        void CheckYajirusiParam()
        {
            // Shows a message naming each arrow whose target KYOTEN point lies to the right of its
            // base point while its Angle is above 180. For example, base x 100, target x 150 and
            // angle 270 trigger it; angle 90 does not.
            for (int i = 0; i < GAMEGLOBAL.YajirushiParam.Count; i++)
            {
                int base_point = GAMEGLOBAL.YajirushiParam[i].BasePointNum;
                int target_point = GAMEGLOBAL.YajirushiParam[i].TargetPointNum;

                int angle = GAMEGLOBAL.YajirushiParam[i].Angle;

                int base_point_po_x = CL14D.GetInt( FORMAT.KYOTEN, 0, DKYOTEN.X, base_point );
                int base_point_po_y = CL14D.GetInt( FORMAT.KYOTEN, 0, DKYOTEN.Y, base_point );
                int target_point_po_x = CL14D.GetInt( FORMAT.KYOTEN, 0, DKYOTEN.X, target_point );
                int target_point_po_y = CL14D.GetInt( FORMAT.KYOTEN, 0, DKYOTEN.Y, target_point );

                if (target_point_po_x - base_point_po_x > 0 && angle > 180)
                {
                    MsgBox.Show( "矢印方向が異常です:" + i );
                }
            }
        }
        #endregion

        public void Dispose()
        {
        }
        /// <summary>
        /// Releases both arrow textures, then calls Dispose.
        /// </summary>
        public void End()
        {
            DdFunc.End( this.BaseYajirusiTex );
            DdFunc.End( this.YajirusiFrontTex );

            this.Dispose();
        }
    }


    /// <summary>
    /// Keeps a list of floating damage numbers, each fixed to a KYOTEN point. They fade and move
    /// in, hold, then fade and rise out, and are removed once finished.
    /// </summary>
    public class DamageDrawController : System.IDisposable
    {
        public class DamagePart : System.IDisposable
        {
            /// <summary>
            /// Used only to reach the shared DamageSuuji digits, so every part draws with one
            /// texture.
            /// </summary>
            DamageDrawController BaseCont_Ref;

            float Timer;
            int Base_X;
            int Base_Y;
            int Damage;

            public DamagePart( int po_num,int damage,DamageDrawController cont_ref )
            {
                this.BaseCont_Ref = cont_ref;
                this.Damage = damage;

                // The base position is read when the part is created, so later changes to that
                // KYOTEN record do not move it.
                this.Base_X = CL14D.GetInt( FORMAT.KYOTEN, 0, DKYOTEN.X, po_num );
                this.Base_Y = CL14D.GetInt( FORMAT.KYOTEN, 0, DKYOTEN.Y, po_num );
            }

            public bool Draw( int mapmove_x, int mapmove_y, bool istime_go )
            {
                float gamespeed = (GAMEGLOBAL.GameSpeed * 0.4f);
                if (istime_go)
                {
                    // Time runs at 0.4 times GameSpeed. When istime_go is false the number freezes
                    // in place but is still drawn.
                    this.Timer += GV.P_Timer.GetDeltaTime() * gamespeed;
                }

                float alpha = 255;
                int add_y = 0;
                if (this.Timer < 0.5f)
                {
                    // Fade in over the first 0.5 of timer: at Timer 0.25 the alpha is 127.5 (drawn
                    // as 127) and the number sits 5 pixels lower, then settles to 0 offset.
                    alpha = 255.0f * this.Timer / 0.5f;
                    add_y = (int)((0.5f - Timer) * 20);
                }
                else if (this.Timer > 2.0f)
                {
                    // Fade out after 2.0: at Timer 2.25 the alpha is 127.5 and add_y is -5, so the
                    // number rises as it fades. From 0.5 to 2.0 it holds at full alpha with no
                    // offset.
                    alpha = 255.0f - 255.0f * (this.Timer - 2.0f) / 0.5f;
                    if (alpha < 0)
                        alpha = 0;
                    add_y = (int)((2.0f - Timer) * 20);
                }

                this.BaseCont_Ref.DamageSuuji.Draw( this.Base_X + mapmove_x + 40, this.Base_Y + mapmove_y + 30 + add_y, Damage, (int)alpha, 1 );
                // The end is signalled only after drawing, so on the last call the number is drawn
                // at alpha 0.
                if (Timer > 2.5f)
                {
                    return false;
                }

                return true;
            }

            public void End()
            {
                this.Dispose();
            }

            public void Dispose()
            {
            }
        }

        DsSuuji DamageSuuji;

        List<DamagePart> DamagePartsList;

        public DamageDrawController()
        {
            Tex2D suujitex = new Tex2D( 3, 10, 0, 0, 16, 32 );
            for (int num = 0; num < 10; num++)
            {
                // Ten adjacent 16 by 32 cells in one row at y 1120, starting at x 992 - 64.
                suujitex.SetTexUV( num, 992 - 64 + 16 * (num) , 1120, 16, 32 );
            }

            this.DamageSuuji = new DsSuuji( suujitex, 11 );

            this.DamagePartsList = new List<DamagePart>();
        }

        /// <param name="po_num">ポイント</param>
        public void SetDamage( int po_num, int damage )
        {
            // Each call adds an independent part, so several numbers can show over the same point
            // at once.
            this.DamagePartsList.Add( new DamagePart( po_num, damage, this ) );
        }

        /// <summary>
        /// Draws parts in the order they were added and drops each one whose Draw returns false.
        /// </summary>
        public void DrawDamageSuuji( int mapmove_x, int mapmove_y, bool istime_go )
        {
            for (int i = 0; i < DamagePartsList.Count; i++)
            {
                if (DamagePartsList[i].Draw( mapmove_x, mapmove_y, istime_go ) == false)
                {
                    this.DamagePartsList[i].End();
                    this.DamagePartsList.RemoveAt( i );
                    // Steps back after RemoveAt so the element that shifted into slot i is not
                    // skipped.
                    i--;
                }
            }
        }
        /// <summary>
        /// Ends and drops every remaining part, then releases the shared digits.
        /// </summary>
        public void End()
        {
            for (int i = 0; i < DamagePartsList.Count; i++)
            {
                this.DamagePartsList[i].End();
            }
            this.DamagePartsList.Clear();

            DsFunc.End( this.DamageSuuji );

            this.Dispose();
        }

        public void Dispose()
        {

        }
    }

    /// <summary>
    /// Maps each MUSIC_TYPE to a file name and hands it to the music player, which is asked to play
    /// only when a different file is requested.
    /// </summary>
    public class CL14MusicController : System.IDisposable
    {
        public enum MUSIC_TYPE
        {
            TITLE,       // タイトル画面
            WORLD1,      // ゲーム中
            WORLD2,      // ゲーム中2
            ENDING
        }

        /// <summary>
        /// The last requested file name, empty until Play is first called.
        /// </summary>
        public string CurDataPath = "";

        public CL14MusicController()
        {
        }

        public void Play( MUSIC_TYPE type,bool isfadein )
        {
            switch (type)
            {
                case MUSIC_TYPE.TITLE:
                    this.CurDataPath = "mukashi.mp3";
                    break;

                case MUSIC_TYPE.WORLD1:
                    this.CurDataPath = "natsuironocampus.mp3";
                    break;

                case MUSIC_TYPE.WORLD2:
                    this.CurDataPath = "yuugurenocampus.mp3";
                    break;

                case MUSIC_TYPE.ENDING:
                    this.CurDataPath = "nc190569.mp3";
                    break;
            }

            // Comparing with the player's current file means that asking again for the track
            // already playing neither restarts it nor fades it in again.
            if (GV.P_Music.CurFilePath != this.CurDataPath)
            {
                GV.P_Music.SetDataAndPlay( this.CurDataPath,isfadein );
            }
        }


        public void Dispose()
        {
        }

        public void End()
        {
            this.Dispose();
        }
    }

    /// <summary>
    /// Loads eight sound effects once and plays them by enum value through two switch methods, one
    /// for system sounds and one for SLG sounds.
    /// </summary>
    public class CL14SoundController : System.IDisposable
    {
        public enum SOUNDTYPE_SYSTEM
        {
            TITLE_SELECT,
            NORMAL_BUTTON_PUSH,
            SPEEDBUTTON
        }

        public enum SOUNDTYPE_SLG
        {
            GAMESTART,
            BATTLE,   // 戦闘開始
            POINT_CLEAR, // ポイント攻略
            POINT_SELECT, // ポイント選択
            GAMECLEAR
        }

        Sound Sound_TitleSelect;// カーソルの音
        Sound Sound_NormalButtonSelect; // 決定ボタンの音
        Sound Sound_Battle; // 戦闘の音
        Sound Sound_ClearPoint; // ポイント落とし
        Sound Sound_SpeedChange;
        Sound Sound_PointSelect;
        Sound Sound_GameStart;
        Sound Sound_GameClear;

        public CL14SoundController()
        {
            // Each Sound is given a file path, a second resource name, a float and an action type.
            // Only the speed change sound uses SETPOSITION.
            this.Sound_TitleSelect = new Sound( "data/sound/cursor7.wav", "sound/cursor7", 0.5f, Sound.ACTIONTYPE.PLAY_OVERIDE );
            this.Sound_Battle = new Sound( "data/sound/swordgesture2.wav", "sound/swordgesture2", 0.5f, Sound.ACTIONTYPE.PLAY_OVERIDE );
            this.Sound_ClearPoint = new Sound( "data/sound/button82.wav", "sound/button82", 0.5f, Sound.ACTIONTYPE.PLAY_OVERIDE );
            this.Sound_NormalButtonSelect = new Sound( "data/sound/button47.wav", "sound/button47", 0.5f, Sound.ACTIONTYPE.PLAY_OVERIDE );
            this.Sound_SpeedChange = new Sound( "data/sound/cursor4.wav", "sound/cursor4", 0.5f, Sound.ACTIONTYPE.SETPOSITION );
            this.Sound_PointSelect = new Sound( "data/sound/button58.wav", "sound/button58", 0.8f, Sound.ACTIONTYPE.PLAY_OVERIDE );
            this.Sound_GameStart = new Sound( "data/sound/button25.wav", "sound/button25", 1f, Sound.ACTIONTYPE.PLAY_OVERIDE );
            this.Sound_GameClear = new Sound( "data/sound/button84.wav", "sound/button84", 1f, Sound.ACTIONTYPE.PLAY_OVERIDE );
        }

        public void Dispose()
        {
        }


        /// <summary>
        /// 必要な時に効果音を鳴らすメソッド
        /// </summary>
        /// <param name="type"></param>
        public void Play_SystemSound( SOUNDTYPE_SYSTEM type )
        {
            // Covers all three SOUNDTYPE_SYSTEM values. The default branch is reached only for an
            // integer cast to an undefined value, and it shows a message box instead of playing
            // anything.
            switch (type)
            {
                case SOUNDTYPE_SYSTEM.TITLE_SELECT:
                    this.Sound_TitleSelect.Play();
                    break;

                case SOUNDTYPE_SYSTEM.NORMAL_BUTTON_PUSH:
                    this.Sound_NormalButtonSelect.Play();
                    break;

                case SOUNDTYPE_SYSTEM.SPEEDBUTTON:
                    this.Sound_SpeedChange.Play();
                    break;

                default:
                    MsgBox.Show("セットしていない効果音タイプです");
                    break;
            }
        }

        public void Play_SLGSound( SOUNDTYPE_SLG type )
        {
            // Covers all five SOUNDTYPE_SLG values. An undefined value shows the same message box.
            switch (type)
            {
                case SOUNDTYPE_SLG.BATTLE:
                    this.Sound_Battle.Play();
                    break;

                case SOUNDTYPE_SLG.POINT_CLEAR:
                    this.Sound_ClearPoint.Play();
                    break;

                case SOUNDTYPE_SLG.POINT_SELECT:
                    this.Sound_PointSelect.Play();
                    break;

                case SOUNDTYPE_SLG.GAMESTART:
                    this.Sound_GameStart.Play();
                    break;

                case SOUNDTYPE_SLG.GAMECLEAR:
                    this.Sound_GameClear.Play();
                    break;

                default:
                    MsgBox.Show( "セットしていない効果音タイプです" );
                    break;
            }
        }

        public void End()
        {
            // Ends each of the eight Sound objects, then calls Dispose.
            this.Sound_TitleSelect.End();
            this.Sound_Battle.End();
            this.Sound_ClearPoint.End();
            this.Sound_NormalButtonSelect.End();
            this.Sound_SpeedChange.End();
            this.Sound_PointSelect.End();
            this.Sound_GameStart.End();
            this.Sound_GameClear.End();

            this.Dispose();
        }
    }
}
