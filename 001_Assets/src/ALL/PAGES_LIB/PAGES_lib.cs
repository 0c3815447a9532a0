/*
 * Builds two XML nodes that describe the objects currently in play on the main stage. The first
 * node records each object's ID plus only the settings that differ from a default. The second
 * holds a sample of at most 25 boundary vertices and a box spanning them. Both methods walk the
 * same object list and stop at its first null entry. Each node is created by the caller's document
 * but not inserted into it, so the caller must append it.
 */
using UnityEngine;


using System.Xml;
using System.Xml.XPath;

using systemPROT = System.ComponentModel.ProgressChangedEventArgs;

namespace ALL {
    public partial class PAGES_lib {
        public static partial class PAGCREATION {

            /// <summary>
            /// Writes one child element per object, in list order, each starting with an ID
            /// element. Transform, plane, cut, colour, selection, texture and opacity elements
            /// follow only when the object's state calls for them, so an object at its defaults
            /// serializes as just its ID.
            /// </summary>
            public static XmlNode Add_EstructuresDeComposicion(XmlDocument doc) {
                XmlNode xD = doc.CreateElement ( TIMELINE_lib.ModInf_hide.Ⴄ(1109587715, 3) );
                Vector3 mirroredScale;

                // A null entry ends the loop, so no object after it is written.
                foreach ( var obj in GV.STAGEs.main.GOs.InPlay.Get_objs () ) {
                    if ( obj == null ) break;

                    // xD.LastChild is this object's element, and xD.LastChild.LastChild is the
                    // field element just appended to it, which gets the text; each field's two
                    // appends must stay paired in this order.
                    xD.AppendChild ( doc.CreateElement( COLOR_lib.HSLColor.Ⴗ(1665846369, 4) ) ); /// Inside we put child items..
                    xD.LastChild.AppendChild ( doc.CreateElement( Ionic.Zlib.SharedUtils.Ⴈ(220642304, 7) ) );
                      xD.LastChild.LastChild.AppendChild( doc.CreateTextNode( obj.informacion.ID () ) );

                    // A scale of (-1,1,1) counts as default like (1,1,1). An object at the origin
                    // with identity rotation and mirrored scale writes no transform, while a
                    // position of (0,2,0) alone triggers one.
                    mirroredScale = new Vector3 ( -1f, 1f, 1f );
                    if ( obj.transform.position != Vector3.zero || obj.transform.rotation != new Quaternion ( 0f, 0f, 0f, 1f )
                      || ( obj.transform.localScale != Vector3.one && obj.transform.localScale != mirroredScale ) ) {
                        // Logs the ID and the transform that is about to be saved.
                        Debug.Log ( string.Concat ( new object[] { obj.informacion.ID (), PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347170, 8), obj.transform.position,
                          LOG_lib.Ⴈ(1800803152, 1), obj.transform.rotation, TIMELINE_lib.ModInf_hide.Ⴄ(1109587111, 1), obj.transform.localScale } ) );

                        xD.LastChild.AppendChild ( doc.CreateElement( GUI_lib.BOOK_Item.Ⴄ(1898872066, 0) ) );
                        // The text holds position xyz, rotation xyzw and scale xyz, joined by
                        // looked-up separator strings; floats are turned into text in the current
                        // culture's default format.
                        xD.LastChild.LastChild.AppendChild( doc.CreateTextNode ( ""
                            + obj.transform.position.x + TIMELINE_lib.ModInf_hide.Ⴄ(1109587092, 2) + obj.transform.position.y + TIMELINE_lib.ModInf_hide.Ⴄ(1109587102, 8) + obj.transform.position.z + TIMELINE_lib.ModInf_hide.Ⴄ(1109587093, 3)
                            + obj.transform.rotation.x + TIMELINE_lib.ModInf_hide.Ⴄ(1109587092, 2) + obj.transform.rotation.y + TIMELINE_lib.ModInf_hide.Ⴄ(1109587092, 2) + obj.transform.rotation.z + TIMELINE_lib.ModInf_hide.Ⴄ(1109587091, 5) + obj.transform.rotation.w + TIMELINE_lib.ModInf_hide.Ⴄ(1109587095, 1)
                            + obj.transform.localScale.x + TIMELINE_lib.ModInf_hide.Ⴄ(1109587094, 0) + obj.transform.localScale.y + TIMELINE_lib.ModInf_hide.Ⴄ(1109587092, 2) + obj.transform.localScale.z
                            ) );
                    }

                    if ( obj.AdP.Get_PlanoActivo () ) {
                        // The formula is recalculated before its coefficients are read, so the
                        // saved plane comes from that calculation.
                        obj.AdP.Calcular_FormulaDelPlano ();
                        xD.LastChild.AppendChild ( doc.CreateElement( GUI_lib.BOOK_Item.Ⴄ(1898872064, 4) ) );
                        xD.LastChild.LastChild.AppendChild( doc.CreateTextNode ( TIMELINE_lib.ModInf_hide.Ⴄ(1109587088, 6)
                            + obj.AdP.FormulaDelPlano_SinOFFSET.x + TIMELINE_lib.ModInf_hide.Ⴄ(1109587092, 2) + obj.AdP.FormulaDelPlano_SinOFFSET.y + TIMELINE_lib.ModInf_hide.Ⴄ(1109587090, 4) + obj.AdP.FormulaDelPlano_SinOFFSET.z + TIMELINE_lib.ModInf_hide.Ⴄ(1109587089, 7) + obj.AdP.FormulaDelPlano_SinOFFSET.w + TIMELINE_lib.ModInf_hide.Ⴄ(1109587102, 8)
                            + obj.AdP.OFFSET + TIMELINE_lib.ModInf_hide.Ⴄ(1109587089, 7) + obj.AdP.Positividad
                            ) );
                    }

                    if ( obj.AdE.Get_BisturiActivo() ) { /// E1, Er, OFFSET
                        xD.LastChild.AppendChild ( doc.CreateElement( TIMELINE_lib.ModInf_hide.Ⴄ(1109587774, 0) ) );
                        // E1 components are rounded to 4 decimals (1.234567 gives 1.2346); Er and
                        // OFFSET are rounded to 6.
                        xD.LastChild.LastChild.AppendChild( doc.CreateTextNode ( TIMELINE_lib.ModInf_hide.Ⴄ(1109587090, 4)
                            + ( Mathf.Round ( obj.AdE.E1.x * 10000 ) / 10000 ) + TIMELINE_lib.ModInf_hide.Ⴄ(1109587088, 6) + ( Mathf.Round ( obj.AdE.E1.y * 10000 ) / 10000 ) + TIMELINE_lib.ModInf_hide.Ⴄ(1109587089, 7) + ( Mathf.Round ( obj.AdE.E1.z * 10000 ) / 10000 ) + TIMELINE_lib.ModInf_hide.Ⴄ(1109587102, 8)
                            + ( Mathf.Round ( obj.AdE.Er * 1000000 ) / 1000000 ) + TIMELINE_lib.ModInf_hide.Ⴄ(1109587091, 5) + ( Mathf.Round ( obj.AdE.OFFSET * 1000000 ) / 1000000 )
                            ) );
                    }

                    // Grey is treated as "no overlay", so only other colours are saved, written as
                    // r, g, b, a.
                    if ( obj.AdH.Get_OverlayColor() != Color.grey ) {
                        xD.LastChild.AppendChild ( doc.CreateElement( GV_packs.STAGEs.Ⴃ(2129455486, 1) ) );
                        xD.LastChild.LastChild.AppendChild ( doc.CreateTextNode ( 
                            "" + obj.AdH.Get_OverlayColor().r + TIMELINE_lib.ModInf_hide.Ⴄ(1109587089, 7) + obj.AdH.Get_OverlayColor().g + TIMELINE_lib.ModInf_hide.Ⴄ(1109587091, 5) + obj.AdH.Get_OverlayColor().b + TIMELINE_lib.ModInf_hide.Ⴄ(1109587102, 8) + obj.AdH.Get_OverlayColor().a ) );
                    }

                    // The element is written only when the flag is set, so its text is the bool's
                    // "True".
                    if ( obj.AdH._selected ) {
                        xD.LastChild.AppendChild ( doc.CreateElement( ATLAS_XmlDocument.Ⴍ(403474917, 4) ) );
                          xD.LastChild.LastChild.AppendChild ( doc.CreateTextNode ( obj.AdH._selected.ToString() ) );
                    }

                    // Each secondary texture ID is compared with a looked-up default value and
                    // saved only when it differs.
                    if ( obj.AdH.MainTxt_2nd_ID != GV_packs.STAGEs.Ⴃ(2129456486, 2) ) {
                        xD.LastChild.AppendChild ( doc.CreateElement( GV_packs.STAGEs.Ⴃ(2129455431, 3) ) );
                          xD.LastChild.LastChild.AppendChild ( doc.CreateTextNode ( obj.AdH.MainTxt_2nd_ID ) );
                    }

                    if ( obj.AdH.BumpMap_2nd_ID != GV_packs.STAGEs.Ⴃ(2129456482, 6) ) {
                        xD.LastChild.AppendChild ( doc.CreateElement( PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347664, 3) ) );
                          xD.LastChild.LastChild.AppendChild ( doc.CreateTextNode ( obj.AdH.BumpMap_2nd_ID ) );
                    }

                    if ( obj.AdH.AlphaTxt_2nd_ID != GV_packs.STAGEs.Ⴃ(2129456481, 5) ) {
                        xD.LastChild.AppendChild ( doc.CreateElement( COLOR_lib.RGB_HSL_parser.Ⴃ(1429669828, 0) ) );
                          xD.LastChild.LastChild.AppendChild ( doc.CreateTextNode ( obj.AdH.AlphaTxt_2nd_ID ) );
                    }

                    // The enum member's name is saved as text; undefined is left out.
                    if ( obj.AdH._OpacityMode != HISTOLOGYS_lib.OpacityMode.undefined ) {
                        xD.LastChild.AppendChild ( doc.CreateElement( TIMELINE_lib.ModInf_hide.Ⴄ(1109587766, 5) ) );
                          xD.LastChild.LastChild.AppendChild ( doc.CreateTextNode ( obj.AdH._OpacityMode.ToString() ) );
                    }

                }

                // With no objects, or a null first entry, the container has no children.
                return xD;
            }





            /// <summary>
            /// Counts all boundary vertices, then takes an evenly spaced sample of up to 25 of
            /// them. It writes the sample as one rounded vertex list, then adds an element holding
            /// the per-axis max and min of the sample.
            /// </summary>
            public static XmlNode Add_BoundPointsDeComposicion(XmlDocument doc) {

                XmlNode xMB = doc.CreateElement( COLOR_lib.HSLColor.Ⴗ(1665845974, 0) ); int cp;

                /// PUNTOS necesarios para la descripcion grafica....
                int points = 0; foreach ( var obj in GV.STAGEs.main.GOs.InPlay.Get_objs () ) {
                    // This first pass only sizes the sampling step; a null entry stops the count
                    // at the same place the sampling pass stops.
                    if ( obj != null ) {
                        points += obj.AdVSB.Vertex_Morphological_Bounds.Length;
                    } else break;
                }

                string xD_vertex = GV_packs.STAGEs.Ⴃ(2129456487, 3);
                // No vertices means the container is returned without children.
                if ( points <= 0 ) return xMB;

                // The integer division happens before Floor. With 60 points, maxPC is 25 and
                // spacePoints is 60/25 = 2. With 10 points, maxPC is 10 and the step is 1, so
                // every point is taken.
                var maxPC = Mathf.Min ( 25, points );
                float spacePoints = Mathf.Floor ( points / maxPC );

                Vector3 [] CoP = new Vector3 [ maxPC ];
                Debug.Log ( "" + points +
                  TIMELINE_lib.ModInf_hide.Ⴄ(1109587743, 1) + maxPC + TIMELINE_lib.ModInf_hide.Ⴄ(1109587721, 1) + spacePoints );

                // cPoints is a running index across all objects, so the step spans object borders.
                // A point is taken at each multiple of spacePoints until all maxPC slots are full.
                // For 60 points this takes indices 0, 2, …, 48.
                int pos = 0, cPoints = 0; foreach ( var obj in GV.STAGEs.main.GOs.InPlay.Get_objs () ) {
                    if ( obj != null ) {
                        if ( obj.AdVSB != null && obj.AdVSB.Vertex_Morphological_Bounds != null ) { 
                            for ( cp = 0; cp < obj.AdVSB.Vertex_Morphological_Bounds.Length;
                              cp++ ) { if ( cPoints % spacePoints == 0 && pos < CoP.Length ) { 
                                    CoP [ pos ] = obj.AdVSB.Vertex_Morphological_Bounds [ cp ]; pos++; } cPoints++;
                            }
                        }
                    } else break;
                }

                // Zero vectors are skipped, both unfilled slots and any sample that lies exactly
                // at the origin. Each coordinate is rounded to 3 decimals and followed by a
                // separator.
                foreach ( Vector3 cp_ in CoP ) {
                    if ( cp_ != Vector3.zero ) {
                        xD_vertex = xD_vertex + ( Mathf.Round ( cp_.x * 1000 ) / 1000 ) +
                          TIMELINE_lib.ModInf_hide.Ⴄ(1109587088, 6);
                          xD_vertex = xD_vertex + ( Mathf.Round ( cp_.y * 1000 ) / 1000 ) +
                          TIMELINE_lib.ModInf_hide.Ⴄ(1109587094, 0);
                          xD_vertex = xD_vertex + ( Mathf.Round ( cp_.z * 1000 ) / 1000 ) + 
                          TIMELINE_lib.ModInf_hide.Ⴄ(1109587091, 5);
                    } }
                // Drops the last character, which is the separator appended after the final
                // coordinate.
                xD_vertex = xD_vertex.Substring ( 0, xD_vertex.Length - 1 );

                xMB.AppendChild ( doc.CreateElement( LOG_lib.Ⴈ(1800802387, 4) ) );
                xMB.LastChild.AppendChild ( doc.CreateTextNode ( xD_vertex ) );

                // Both extremes start at zero, so each min ends at most 0 and each max at least 0.
                // Unfilled slots are zero and leave them unchanged.
                Vector3 maxValue = Vector3.zero, minValue = Vector3.zero;
                Vector3 [] cp2_ = CoP; for ( cp = 0; cp < cp2_.Length; cp++ ) { Vector3 current_ = cp2_ [ cp ];
                minValue.x = Mathf.Min ( minValue.x, current_.x ); maxValue.x = Mathf.Max ( maxValue.x, current_.x );
                minValue.y = Mathf.Min ( minValue.y, current_.y ); maxValue.y = Mathf.Max ( maxValue.y, current_.y );
                minValue.z = Mathf.Min ( minValue.z, current_.z ); maxValue.z = Mathf.Max ( maxValue.z, current_.z ); }

                xMB.AppendChild ( doc.CreateElement( PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347373, 7) ) );

                // The box text is max x, y, z followed by min x, y, z, with a looked-up separator
                // between each value.
                xD_vertex = string.Concat ( /// boundsBOX
                    maxValue.x, TIMELINE_lib.ModInf_hide.Ⴄ(1109587091, 5), maxValue.y, TIMELINE_lib.ModInf_hide.Ⴄ(1109587093, 3), maxValue.z, TIMELINE_lib.ModInf_hide.Ⴄ(1109587092, 2),
                    minValue.x, TIMELINE_lib.ModInf_hide.Ⴄ(1109587090, 4), minValue.y, TIMELINE_lib.ModInf_hide.Ⴄ(1109587092, 2), minValue.z
                 );

                xMB.LastChild.AppendChild ( doc.CreateTextNode ( xD_vertex ) );
                return xMB;
            }

        }
    }
}
