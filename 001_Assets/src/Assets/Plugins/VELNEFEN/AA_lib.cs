/*
 * Keeps the pointer, keyboard and tool state of the main stage as public flags and enums, with
 * static helpers that read and update it. Every helper works on the fields under
 * GV.STAGEs.main.ACT.AA; actualizar_LAST copies most of them into GV.STAGEs.main.ACT.LAST so later
 * code can compare the two. Permitir_Coroutinas and actualizar_parado each fold a group of busy
 * flags into one yes/no answer. CheckMouseOverGUI tests window flags, then labels, then shortcut
 * containers against the mouse position and records the result. Set_MouseTool and Toggle_MouseTool
 * change the active tool; no helper runs by itself, so callers decide the order.
 */
using UnityEngine;






namespace ALL
{
    /// <summary>
    /// Holds no state of its own: every method reads or writes the shared fields reached through
    /// GV.STAGEs.main.ACT, so each result depends on what was stored there before the call.
    /// </summary>
    public static class AA_lib
    {

        /// <summary>
        /// Plain data holder with no logic; a new instance starts with no tool, no step, no keys
        /// down and no GUI under the mouse.
        /// </summary>
        public class Actions
        {

            //ACTIONS

            public LABELS_lib.ATLAS_Labels MouseOverLabel_AL = null;

            /// <summary>
            /// Copied into LAST by actualizar_LAST as a reference; CheckMouseOverGUI_SHORTCUTS
            /// returns its match but does not store it in this field.
            /// </summary>
            public PAGES_lib.ATLAS_CompContainer MouseOverShortcut_AC = null;


            //---

            public Vector2 MousePos;

            /// <summary>
            /// Not one of the values actualizar_LAST copies, unlike MousePos.
            /// </summary>
            public Vector2 MousePos_Difference;

            /// <summary>
            /// Starts at nothing, which is 0 and a different value from mouseStep.none.
            /// </summary>
            public mouseStep MouseStep = mouseStep.nothing;

            /// <summary>
            /// Starts at nothing (0); Toggle_MouseTool also falls back to nothing, not to
            /// mouseTool.none.
            /// </summary>
            public mouseTool MouseTool = mouseTool.nothing;

            /// <summary>
            /// Written by actualizar_parado: true only when all thirteen of its activity flags are
            /// false.
            /// </summary>
            public bool parado = false;

            public bool permitir_Corout_2o_plano = false;

            public bool creando_composicion = false;

            public bool guardando_pagina = false;

            /// <summary>
            /// Permitir_Coroutinas answers false while this is true, but actualizar_parado does not
            /// look at it.
            /// </summary>
            public bool MouseDown = false;

            public bool orbitando = false;

            /// <summary>
            /// When any of carroussell through moviendo_timeline_playing is true, both
            /// Permitir_Coroutinas and actualizar_parado answer false.
            /// </summary>
            public bool carroussell = false;

            public bool moviendo_CameraTarget = false;

            public bool desplazar_CameraTarget_MANUALMENTE = false;

            public bool zooming = false;

            public bool CircleSeleccion = false;

            public bool moviendo_timeline_playing = false;

            public bool orientando_plano = false;

            /// <summary>
            /// Starts at 1 and is copied to LAST together with orientando_plano; no helper here
            /// changes it.
            /// </summary>
            public int orientando_plano_step = 1;

            /// <summary>
            /// Permitir_Coroutinas checks only the two ALT sliding flags; actualizar_parado checks
            /// all six orient and slide flags for plane and bisturi.
            /// </summary>
            public bool deslizando_plano_ALT = false;

            /// <summary>
            /// Starts true while the bisturi counterpart starts false; actualizar_LAST copies
            /// neither ESCUCHAR_ALT flag.
            /// </summary>
            public bool deslizando_plano_ESCUCHAR_ALT = true;

            public bool deslizando_plano_MOUSE = false;

            public bool orientando_bisturi = false;

            public int orientando_bisturi_step = 1;

            public bool deslizando_bisturi_ALT = false;

            public bool deslizando_bisturi_ESCUCHAR_ALT = false;

            public bool deslizando_bisturi_MOUSE = false;



            /// <summary>
            /// Reset at the start of CheckMouseOverGUI_LABELS and set only when a label matches.
            /// </summary>
            public bool MouseOverLabel = false;



            /// <summary>
            /// Gate for CheckMouseOverGUI_SHORTCUTS: while false, the search is skipped and null is
            /// returned.
            /// </summary>
            public bool RenderingShortcut = false;

            public bool MouseOverShortcut = false;



            public bool SHIFTPRESSED = false;

            public bool CTRLPRESSED = false;

            public bool EscapePRESSED = false;


            public float MOUSEWHEEL = 0;



            /// <summary>
            /// Combined answer stored by CheckMouseOverGUI from the window, label and shortcut
            /// checks.
            /// </summary>
            public bool MouseOverGUI = false;

            /// <summary>
            /// Set by CheckMouseOverGUI_WINDOW when any of the seven flags below is true.
            /// </summary>
            public bool MouseOverGUI_WINDOW = false;

            public bool MouseOverGUI_FLASH = false;

            public bool MouseOverGUI_BAR = false;

            public bool MouseOverGUI_EXT = false;

            public bool MouseOverGUI_CENT = false;

            public bool MouseOverGUI_EASY = false;

            public bool MouseOverGUI_ADDS = false;

            public bool MouseOverGUI_ERROR = false;



            /// <summary>
            /// Blocks parado, but Permitir_Coroutinas does not check it.
            /// </summary>
            public bool creando_ScreenShot = false;

        }






        //----------------------------------------------------------------------------------------------------






        public enum mouseStep : int
        {
            /// <summary>
            /// nothing is 0 and is the default in Actions; none comes later in the list and so is
            /// 26, and NONE aliases it, so nothing and none never compare equal.
            /// </summary>
            nothing = 0,
            moving,
            startpressing,
            pressing,
            releasing,
            dragging,
            releasingdraging,
            two_startpressing,
            two_pressing,
            two_releasing,
            two_dragging,
            two_zooming,
            two_releasingdraging,
            two_releasingzooming,
            three_startpressing,
            three_pressing,
            three_releasing,
            three_dragging,
            three_releasingdraging,
            ORIENTARPLANO_DCH,
            Tap,
            pressdown,
            MOVE_FREE,
            pinching,
            ORIENTARPLANO_TOP,
            Orbital_pre,
            none,
            released,
            released_drag,
            released_long,
            released_pinch,
            starting,
            DrgH,
            DrgV,
            FastMove,
            HoldingMoving,
            Idle,
            Panning,
            Rotating,
            SINGLE,
            Scr,
            Sup,
            Wait,
            advice,
            cancelled,
            hovering,
            released_gui,
            released_hold,
            released_orbit,
            released_pan,
            up,
            NONE = none,
        }


        public enum mouseTool : int
        {
            /// <summary>
            /// nothing is 0; none is 17, and None and NONE are aliases of it.
            /// </summary>
            nothing = 0,
            orbitando,
            moviendo_CameraTarget,
            orientando_plano,
            deslizando_plano,
            orientando_bisturi,
            deslizando_bisturi,
            descortando,
            etiquetando,
            etiquetando_cloud,
            coloreando,
            descoloreando,
            seleccionando,
            /// <summary>
            /// CIRCLESELECTION aliases this value (13), so either name selects the same tool and
            /// matches it in comparisons.
            /// </summary>
            circleselection,
            destruyendo,
            zooming,
            panning,
            none,
            camera_orbit,
            button,
            conecting_line,
            moving_line,
            sliding_plane,
            MOVECAM,
            Puntero,
            scope_orientation,
            Mover_Objetos,
            SEISDEGREES,
            colorize,
            poner_etiqueta,
            Autoetiquetar,
            BISTURI,
            Corte_Corto,
            Mover_Objetos_Shift,
            SELECCIONBOX,
            cutting,
            descolorize,
            destruir,
            invert,
            seleccionar,
            CIRCULAR,
            COLOR,
            CORTARPLANO,
            CUTPLANE,
            DESTROY,
            Label,
            Learning_Mode,
            MOVER_OBJETO,
            Puntero2,
            UNCOLOR,
            cortar_plano,
            desplazar,
            mano,
            ruedita,
            sphere,
            zoom,
            None = none,
            NONE = none,
            CIRCLESELECTION = circleselection,
        }










        //----------------------------------------------------------------------------------------------------


    //-------------------------------



        public static bool Permitir_Coroutinas()
        {
            // The nested ifs act as one AND: output becomes true only when carroussell, orbitando,
            // moviendo_CameraTarget, zooming, CircleSeleccion, moviendo_timeline_playing,
            // deslizando_plano_ALT, deslizando_bisturi_ALT and MouseDown are all false. Any true
            // flag leads to an else that keeps it false; for example, a state where only MouseDown
            // is set gives false. The method only reads state and does not write
            // permitir_Corout_2o_plano.
            bool output = false;

        //------



            if (GV.STAGEs.main.ACT.AA.carroussell == false)
            { if(GV.STAGEs.main.ACT.AA.orbitando == false)
              { if(GV.STAGEs.main.ACT.AA.moviendo_CameraTarget == false)
                { if(GV.STAGEs.main.ACT.AA.zooming == false)
                  { if(GV.STAGEs.main.ACT.AA.CircleSeleccion == false)
                    { if(GV.STAGEs.main.ACT.AA.moviendo_timeline_playing == false)
                      { if(GV.STAGEs.main.ACT.AA.deslizando_plano_ALT == false)
                        { if(GV.STAGEs.main.ACT.AA.deslizando_bisturi_ALT == false)
                          { if(GV.STAGEs.main.ACT.AA.MouseDown == false)
                            {

                                output = true;

                            }
                            else
                            {
                                output = false;
                            }

                          } else { output = false; } } else { output = false; } } else { output = false; } } else { output = false; } } else { output = false; } } else { output = false; } } else { output = false; } } else { output = false; }



            return output;
        }






        //----------------------------------------------------------------------------------------------------








        public static void actualizar_parado()
        {

            //------

            //####  GRANDES CAMBIOS DE ACTITUD.  ###//

            //-

            if ((GV.STAGEs.main.ACT.AA.carroussell == false) && (GV.STAGEs.main.ACT.AA.orbitando == false) && (GV.STAGEs.main.ACT.AA.moviendo_CameraTarget == false) && (GV.STAGEs.main.ACT.AA.zooming == false) && (GV.STAGEs.main.ACT.AA.CircleSeleccion == false) && (GV.STAGEs.main.ACT.AA.moviendo_timeline_playing == false) && (GV.STAGEs.main.ACT.AA.orientando_plano == false) && (GV.STAGEs.main.ACT.AA.deslizando_plano_ALT == false) && (GV.STAGEs.main.ACT.AA.deslizando_plano_MOUSE == false) && (GV.STAGEs.main.ACT.AA.orientando_bisturi == false) && (GV.STAGEs.main.ACT.AA.deslizando_bisturi_MOUSE == false) && (GV.STAGEs.main.ACT.AA.deslizando_bisturi_ALT == false) && (GV.STAGEs.main.ACT.AA.creando_ScreenShot == false))


                GV.STAGEs.main.ACT.AA.parado = true;

            else

                GV.STAGEs.main.ACT.AA.parado = false;


        }





        //----------------------------------------------------------------------------------------------------







        public static void actualizar_LAST()
        {

            // Each line copies one field at the moment of the call, so LAST matches AA until
            // either side changes. MousePos_Difference, MouseOverLabel_AL and both ESCUCHAR_ALT
            // flags are not among the copied fields.
            GV.STAGEs.main.ACT.LAST.MouseStep = GV.STAGEs.main.ACT.AA.MouseStep;
            GV.STAGEs.main.ACT.LAST.MouseTool = GV.STAGEs.main.ACT.AA.MouseTool;


            GV.STAGEs.main.ACT.LAST.parado = GV.STAGEs.main.ACT.AA.parado;
            GV.STAGEs.main.ACT.LAST.permitir_Corout_2o_plano = GV.STAGEs.main.ACT.AA.permitir_Corout_2o_plano;
            GV.STAGEs.main.ACT.LAST.creando_composicion = GV.STAGEs.main.ACT.AA.creando_composicion;
            GV.STAGEs.main.ACT.LAST.guardando_pagina = GV.STAGEs.main.ACT.AA.guardando_pagina;


            GV.STAGEs.main.ACT.LAST.carroussell = GV.STAGEs.main.ACT.AA.carroussell;
            GV.STAGEs.main.ACT.LAST.orbitando = GV.STAGEs.main.ACT.AA.orbitando;
            GV.STAGEs.main.ACT.LAST.moviendo_CameraTarget = GV.STAGEs.main.ACT.AA.moviendo_CameraTarget;
            GV.STAGEs.main.ACT.LAST.desplazar_CameraTarget_MANUALMENTE = GV.STAGEs.main.ACT.AA.desplazar_CameraTarget_MANUALMENTE;
            GV.STAGEs.main.ACT.LAST.zooming = GV.STAGEs.main.ACT.AA.zooming;
            GV.STAGEs.main.ACT.LAST.CircleSeleccion = GV.STAGEs.main.ACT.AA.CircleSeleccion;
            GV.STAGEs.main.ACT.LAST.moviendo_timeline_playing = GV.STAGEs.main.ACT.AA.moviendo_timeline_playing;

            GV.STAGEs.main.ACT.LAST.orientando_plano = GV.STAGEs.main.ACT.AA.orientando_plano;
            GV.STAGEs.main.ACT.LAST.orientando_plano_step = GV.STAGEs.main.ACT.AA.orientando_plano_step;
            GV.STAGEs.main.ACT.LAST.deslizando_plano_ALT = GV.STAGEs.main.ACT.AA.deslizando_plano_ALT;
            GV.STAGEs.main.ACT.LAST.deslizando_plano_MOUSE = GV.STAGEs.main.ACT.AA.deslizando_plano_MOUSE;

            GV.STAGEs.main.ACT.LAST.orientando_bisturi = GV.STAGEs.main.ACT.AA.orientando_bisturi;
            GV.STAGEs.main.ACT.LAST.orientando_bisturi_step = GV.STAGEs.main.ACT.AA.orientando_bisturi_step;
            GV.STAGEs.main.ACT.LAST.deslizando_bisturi_ALT = GV.STAGEs.main.ACT.AA.deslizando_bisturi_ALT;
            GV.STAGEs.main.ACT.LAST.deslizando_bisturi_MOUSE = GV.STAGEs.main.ACT.AA.deslizando_bisturi_MOUSE;


            // Vector2 is a struct, so this copies the value, and later changes to AA.MousePos do
            // not appear in LAST.
            GV.STAGEs.main.ACT.LAST.MousePos = GV.STAGEs.main.ACT.AA.MousePos;

            GV.STAGEs.main.ACT.LAST.SHIFTPRESSED = GV.STAGEs.main.ACT.AA.SHIFTPRESSED;
            GV.STAGEs.main.ACT.LAST.CTRLPRESSED = GV.STAGEs.main.ACT.AA.CTRLPRESSED;
            GV.STAGEs.main.ACT.LAST.EscapePRESSED = GV.STAGEs.main.ACT.AA.EscapePRESSED;
            GV.STAGEs.main.ACT.LAST.MOUSEWHEEL = GV.STAGEs.main.ACT.AA.MOUSEWHEEL;


            GV.STAGEs.main.ACT.LAST.MouseOverGUI = GV.STAGEs.main.ACT.AA.MouseOverGUI;
            GV.STAGEs.main.ACT.LAST.MouseOverGUI_WINDOW = GV.STAGEs.main.ACT.AA.MouseOverGUI_WINDOW;
            GV.STAGEs.main.ACT.LAST.MouseOverGUI_FLASH = GV.STAGEs.main.ACT.AA.MouseOverGUI_FLASH;
            GV.STAGEs.main.ACT.LAST.MouseOverGUI_BAR = GV.STAGEs.main.ACT.AA.MouseOverGUI_BAR;
            GV.STAGEs.main.ACT.LAST.MouseOverGUI_EXT = GV.STAGEs.main.ACT.AA.MouseOverGUI_EXT;
            GV.STAGEs.main.ACT.LAST.MouseOverGUI_CENT = GV.STAGEs.main.ACT.AA.MouseOverGUI_CENT;
            GV.STAGEs.main.ACT.LAST.MouseOverGUI_EASY = GV.STAGEs.main.ACT.AA.MouseOverGUI_EASY;
            GV.STAGEs.main.ACT.LAST.MouseOverGUI_ADDS = GV.STAGEs.main.ACT.AA.MouseOverGUI_ADDS;
            GV.STAGEs.main.ACT.LAST.MouseOverGUI_ERROR = GV.STAGEs.main.ACT.AA.MouseOverGUI_ERROR;

            GV.STAGEs.main.ACT.LAST.MouseOverLabel = GV.STAGEs.main.ACT.AA.MouseOverLabel;

            GV.STAGEs.main.ACT.LAST.RenderingShortcut = GV.STAGEs.main.ACT.AA.RenderingShortcut;
            GV.STAGEs.main.ACT.LAST.MouseOverShortcut = GV.STAGEs.main.ACT.AA.MouseOverShortcut;
            // This copies a reference, so afterwards LAST and AA point at the same container
            // object.
            GV.STAGEs.main.ACT.LAST.MouseOverShortcut_AC = GV.STAGEs.main.ACT.AA.MouseOverShortcut_AC;


            GV.STAGEs.main.ACT.LAST.creando_ScreenShot = GV.STAGEs.main.ACT.AA.creando_ScreenShot;
        }








        //----------------------------------------------------------------------------------------------------












        public static bool CheckMouseOverGUI()
        {

            // The flag is reset first. The window flags, then labels, then shortcut containers are
            // tried in that order, and the first hit stops the chain. The returned value is the
            // flag itself.
            bool output = false;








        //------


            GV.STAGEs.main.ACT.AA.MouseOverGUI = false;


            // Because the checks form an else-if chain, a window hit means the label and shortcut
            // methods are not called. MouseOverLabel and MouseOverShortcut are then neither reset
            // nor updated on this call.
            if (CheckMouseOverGUI_WINDOW())
            {
                GV.STAGEs.main.ACT.AA.MouseOverGUI = true;
            }
            else if (AA_lib.CheckMouseOverGUI_LABELS() != null)
            {
                GV.STAGEs.main.ACT.AA.MouseOverGUI = true;
            }
            else if (AA_lib.CheckMouseOverGUI_SHORTCUTS() != null)
            {
                GV.STAGEs.main.ACT.AA.MouseOverGUI = true;
            }

            // From here on, the return value and the stored flag agree.
            output = GV.STAGEs.main.ACT.AA.MouseOverGUI;






        //------

            return output;
        }










        //----------------------------------------------------------------------------------------------------









        public static bool CheckMouseOverGUI_WINDOW()
        {

            // The result comes from the final read of MouseOverGUI_WINDOW, not from the output
            // assignments in the branches. It is true when any of FLASH, BAR, EXT, CENT, EASY,
            // ADDS or ERROR is true: only BAR true gives true, and all seven false gives false.
            bool output = false;

            bool is_true = false;



        //------


            GV.STAGEs.main.ACT.AA.MouseOverGUI_WINDOW = false;



            // Each block raises MouseOverGUI_WINDOW when its flag is set and never lowers it, so
            // the seven blocks act as an OR and their order does not change the result.
            is_true = (GV.STAGEs.main.ACT.AA.MouseOverGUI_FLASH == false);

            if (is_true)
            {
                output = true;
            }
            else
            {
                GV.STAGEs.main.ACT.AA.MouseOverGUI_WINDOW = true;

                output = true;
            }




            is_true = (GV.STAGEs.main.ACT.AA.MouseOverGUI_BAR == false);

            if (is_true)
            {
                output = true;
            }
            else
            {
                GV.STAGEs.main.ACT.AA.MouseOverGUI_WINDOW = true;

                output = true;
            }


            is_true = (GV.STAGEs.main.ACT.AA.MouseOverGUI_EXT == false);

            if (is_true)
            {
                output = true;
            }
            else
            {
                GV.STAGEs.main.ACT.AA.MouseOverGUI_WINDOW = true;

                output = true;
            }


            is_true = (GV.STAGEs.main.ACT.AA.MouseOverGUI_CENT == false);

            if (is_true)
            {
                output = true;
            }
            else
            {
                GV.STAGEs.main.ACT.AA.MouseOverGUI_WINDOW = true;

                output = true;
            }


            is_true = (GV.STAGEs.main.ACT.AA.MouseOverGUI_EASY == false);

            if (is_true)
            {
                output = true;
            }
            else
            {
                GV.STAGEs.main.ACT.AA.MouseOverGUI_WINDOW = true;

                output = true;
            }


            is_true = (GV.STAGEs.main.ACT.AA.MouseOverGUI_ADDS == false);

            if (is_true)
            {
                output = true;
            }
            else
            {
                GV.STAGEs.main.ACT.AA.MouseOverGUI_WINDOW = true;

                output = true;
            }


            is_true = (GV.STAGEs.main.ACT.AA.MouseOverGUI_ERROR == false);

            if (is_true)
            {
                output = true;
            }
            else
            {
                GV.STAGEs.main.ACT.AA.MouseOverGUI_WINDOW = true;

                output = true;
            }







            // Reads back the flag after the reset at the top and any raises below it.
            output = GV.STAGEs.main.ACT.AA.MouseOverGUI_WINDOW;






        //------

            return output;
        }










        //----------------------------------------------------------------------------------------------------











        public static LABELS_lib.ATLAS_Labels CheckMouseOverGUI_LABELS()
        {

            // Returns the first label in selectedLL.Labels order that passes the test, or null.
            // MouseOverLabel is reset first, so a miss leaves it false.
            LABELS_lib.ATLAS_Labels output = null;

            LABELS_lib.ATLAS_Labels AL = null;

            bool is_true = false;



        //------



            GV.STAGEs.main.ACT.AA.MouseOverLabel = false;


        {

            LABELS_lib.ATLAS_Labels[] ALS = GV.STAGEs.main.LABELs.selectedLL.Labels;

            // The scan starts at index 0 and stops at the first match or the first null slot.
            for (int i = 0; i < ALS.Length; i++)
            {

                AL = ALS[i];

                is_true = (AL != null);

                if (is_true)
                {

                    // A label matches when rendered or LAST_rendered is true,
                    // Su_PuntoDeAnclaje_esta_visible is true, and LabelRectanglemaxi contains
                    // GV.MOUSE.current_Screen. A label with rendered false but LAST_rendered true
                    // still qualifies.
                    if (((AL.LAST_rendered == true) || (AL.rendered == true)) && (AL.Su_PuntoDeAnclaje_esta_visible == true) && AL.LabelRectanglemaxi.Contains(GV.MOUSE.current_Screen))
                    {

                        GV.STAGEs.main.ACT.AA.MouseOverLabel = true;

                        output = AL;

                        // First match wins; later labels whose rectangles overlap the mouse are
                        // not considered.
                        break;

                    }

                }
                else
                {

                    // A null entry ends the loop, so labels stored after the first null slot are
                    // never tested.
                    break;

                }

            }

        }



        //------

            return output;
        }














        //----------------------------------------------------------------------------------------------------













        public static PAGES_lib.ATLAS_CompContainer CheckMouseOverGUI_SHORTCUTS()
        {

            // Searches the pages of the selected shortcuts scheme folder for the first container
            // whose shortcut rectangle holds the mouse. It returns that container, or null when
            // nothing matches.
            PAGES_lib.ATLAS_CompContainer output = null;


            PAGES_lib.ATLAS_Pag P = null;

            PAGES_lib.ATLAS_CompContainer AC = null;

            bool is_true = false;



        //------



            GV.STAGEs.main.ACT.AA.MouseOverShortcut = false;





            // While RenderingShortcut is false the search is skipped, and the result is null with
            // MouseOverShortcut already reset to false.
            is_true = GV.STAGEs.main.ACT.AA.RenderingShortcut;

            if (is_true == true)
            {

                PAGES_lib.ATLAS_Pag[] PagS;



                is_true = (GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER != null);

                // A missing folder or page array returns null at once, with MouseOverShortcut left
                // false.
                if (is_true == false) { return output; }

                PagS = GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER.Pags;


                if (PagS == null) { return output; }



                for (int i_Pag = 0; i_Pag < PagS.Length; i_Pag++)
                {

                    P = PagS[i_Pag];

                    is_true = (P != null);

                    // A null page ends the page loop, the same way a null slot ends the label
                    // scan.
                    if (is_true == false) { break; }



                    PAGES_lib.ATLAS_CompContainer[] CS = P.contenedores;

                    for (int i_CC = 0; i_CC < CS.Length; i_CC++)
                    {

                        AC = CS[i_CC];

                        is_true = (AC.shortcuts_rendered == true);

                        // Containers whose shortcuts are not rendered are skipped, and the loop
                        // goes on to the next one.
                        if (is_true == false) { continue; }



                        // Tests against GV.MOUSE.current_Screen_InvY; the label test uses
                        // GV.MOUSE.current_Screen instead.
                        is_true = AC.shortcuts_rectangle.Contains(GV.MOUSE.current_Screen_InvY);

                        if (is_true)
                        {

                            GV.STAGEs.main.ACT.AA.MouseOverShortcut = true;

                            output = AC;

                            // This only leaves the container loop; the output check below then
                            // leaves the page loop. The first hit in page order, then container
                            // order, wins.
                            break;

                        }

                    }

                    is_true = (output != null);

                    if (is_true)
                    {

                        break;

                    }

                }

            }




            //------

            return output;
        }













        //----------------------------------------------------------------------------------------------------













        public static void Set_MouseTool(mouseTool TOOL)
        {
            // Sets the tool without comparing it to the current one.
            GV.STAGEs.main.ACT.AA.MouseTool = TOOL;

        }


        /// <summary>
        /// Choosing the active tool again clears it to nothing, and any other tool replaces it.
        /// With orbitando active, Toggle_MouseTool(orbitando) gives nothing and
        /// Toggle_MouseTool(zooming) gives zooming. Aliases share values, so Toggle_MouseTool(NONE)
        /// while none is active also clears the tool.
        /// </summary>
        public static void Toggle_MouseTool(mouseTool TOOL)
        {

        //------


            bool MouseTool_no_es_TOOL = (GV.STAGEs.main.ACT.AA.MouseTool != TOOL);


            if (MouseTool_no_es_TOOL == true)
            {
                GV.STAGEs.main.ACT.AA.MouseTool = TOOL;
            }
            else
            {
                GV.STAGEs.main.ACT.AA.MouseTool = ALL.AA_lib.mouseTool.nothing;
            }



        }




        /// <summary>
        /// Joins the values in array order with no separator; key1 and key2 do not affect the
        /// result.
        /// </summary>
        internal static string Ⴗ(string[] values, int key1, int key2)
        {
            return string.Concat(values);
        }
    }
}
