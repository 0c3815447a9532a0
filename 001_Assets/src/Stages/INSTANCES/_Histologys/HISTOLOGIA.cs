/*
 * Keeps a table of tissue material presets in the shared GV.HISTOLOGYS.GAME_HISTOLOGYS array and
 * links scene objects to them. Create_GAME_HISTOLOGYS must run first: it builds one slot per index
 * and sets each slot's Tejido to that index. The name and number lookups and Anadir_GAME_HISTOLOGY
 * read that same array, while CHECK_HISTOLOGYS_IN_ESCENE works on whichever array it is passed.
 * Each ATLAS_Histology holds the shader colours, texture names, UV scales and tone values of one
 * tissue, can write them into an XmlDocument, and applies itself to the objects in play whose
 * histology matches its Tejido. Object arrays are scanned only up to their first null entry.
 */
using System;
using System.Xml;
using UnityEngine;
using ALL;


        
namespace ALL{
#region LIBRERIAS DE  FUNCIONES

     /// <summary>
     /// Static helpers over the tissue table; the ATLAS_Histology class is nested inside this
     /// class.
     /// </summary>
     public static class HISTOLOGYS_lib  {

		/// <summary>
		/// The values run from 0 to 84 with no gaps, because Create_GAME_HISTOLOGYS casts each slot
		/// index straight to this type; inserting, removing or renumbering a member shifts which
		/// tissue every slot and every saved name refers to.
		/// </summary>
		public enum HISTOLOGY	{
			UNDEFINED				=	0,
			HUESO					=	1,
			DIENTE					=	2,
			CARTILAGO				=	3,
			
			MUSCULO_ESQUELETICO		=	4,
			MUSCULO_LISO			=	5,
			
			ARTERIA					=	6,
			VENA					=	7,
			
			NERVIO					=	8,
			LIGAMENTO				=	9,
			
			FASCIA_SIMPLE			=	10,
			FASCIA_GRASIENTA		=	11,
			FASCIA_FIBROSA			=	12,
			FASCIA_VASCULOSA		=	13,
			LIGAMENTOAMARILLO		=	14,
			
			MUSCULO_CARDIACO		=	15,
			ENDOCARDIO				=	16,
			PERICARDIO_SEROSO		=	17,
			PERICARDIO_FIBROSO		=	18,
			VALVA					=	19,
			
			GLANDULASALIVAR			=	20,
			VISCERA					=	21,
			PERITONEO				=	22,
			VAINA					=	23,
			AMIGDALA				=	24,

			MUCOSA					=	25,
			MUCOSA_DIGESTIVA		=	26,
			MUCOSA_RESPIRATORIA		=	27,
			MUCOSA_RENAL			=	28,
			MUCOSA_GENITAL			=	29,
			
			TIROIDES				=	30,
			PARATIROIDES			=	31,
			
			TRAQUEA					=	32,
			BRONQUIOLO				=	33,
			PULMON					=	34,
			PLEURA					=	35,
			
			HIGADO					=	36,
			BILIAR					=	37,
			BAZO					=	38,
			PANCREAS				=	39,
			
			RINON_CORTEZA			=	40,
			RINON_PIRAMIDE			=	41,
			SUPRARENAL				=	42,
			URETER					=	43,
			VEJIGA					=	44,
			
			PROSTATA				=	45,
			CUERPO_CAVERNOSO		=	46,
			CUERPO_ESPONJOSO		=	47,
			GLANDULA_COWPER			=	48,
			TUBULO_SEMINAL			=	49,
			TESTICULO				=	50,
			TUNICA_ALBUGINEA 		=	51,
			TUNICA_ESPERMATICA 		=	52,
			DARTOS					=	53,
			VALVULA					=	54,
			
			GLOBO_OCULAR			=	55,
			RETINA					=	56,
			COROIDES				=	57,
			
			CUERPO_CILIAR 			=	58,
			PROCESO_CILIAR 			=	59,
			IRIS					=	60,
			ESCLERA					=	61,
			CORNEA					=	62,
			CRISTALINO				=	63,
			HUMOR					=	64,
			TRABECULA				=	65,
			
			LABERINTO_MEMBRANOSO	=	66,
			CRESTA_AMPUlAR			=	67,
			
			SUSTANCIA_BLANCA		=	68,
			SUSTANCIA_GRIS			=	69,
			SUSTANCIA_NIGRA			=	70,
			SUSTANCIA_ROJA			=	71,
			EPENDIMO				=	72,
			PLEXO_COROIDEO			=	73,
			VENTRICULO				=	74,
			
			VOXEL_SLICE				=	75,
			
			CADAVER_SECO			=	76,
			CADAVER_HUMEDO			=	77,
			CADAVER_JUGOSO			=	78,
			
			METAL					=	79,
			PORCELANA				=	80,
			ESCAYOLA				=	81,
			
			CRISTAL_TINTADO			=	82,
			CAVIDAD_AEREA			=	83,
			
			/// <summary>
			/// Highest value, so a table built with Length 85 gives every named tissue its own
			/// slot; a larger Length yields casts with no name, whose ToString is the bare number,
			/// for example "85".
			/// </summary>
			TRANSPARENT_FRESNEL		=	84
			
		}
		/// <summary>
		/// The first five members are numbered explicitly; ghost, halo and transparent continue the
		/// count as 5, 6 and 7.
		/// </summary>
		public enum OpacityMode{
			undefined 				=	0,
			transparent25			=	1,
			transparent50			= 	2,
			transparent75			=	3,
			opaque					=	4,
			ghost,
			halo,
			transparent,
		}




		/// <summary>
		/// Matches Name against each member's ToString, so the comparison is exact and
		/// case-sensitive: "opaque" gives opaque, while "Opaque", null or an unknown text falls
		/// through to undefined.
		/// </summary>
		public static HISTOLOGYS_lib.OpacityMode OpacityMode_NameToOpacityMode(string Name){
			
			foreach (HISTOLOGYS_lib. OpacityMode Mate in Enum.GetValues(typeof(HISTOLOGYS_lib.OpacityMode))) {
	
				if (Mate.ToString() == Name) {
					 return Mate;
				}
			 }
			 
			 // undefined is also what the text "undefined" maps to, so callers cannot tell a miss
			 // from that name.
			 return OpacityMode.undefined;
			
			
		}
		 
		/// <summary>
		/// Replaces any earlier table with a new one of Length slots. Each slot gets a fresh
		/// ATLAS_Histology whose Tejido equals its index, so slot 6 holds ARTERIA. Length 0 leaves
		/// an empty array, and a negative Length makes the array allocation throw.
		/// </summary>
		public static void Create_GAME_HISTOLOGYS(int Length){

			 GV.HISTOLOGYS.GAME_HISTOLOGYS	 = new HISTOLOGYS_lib.ATLAS_Histology[Length];
			 
			 for ( int i = 0 ; i < Length ; i++ ) {
			 	 GV.HISTOLOGYS.GAME_HISTOLOGYS[i] = new HISTOLOGYS_lib.ATLAS_Histology();
			 	 GV.HISTOLOGYS.GAME_HISTOLOGYS[i].Tejido = (HISTOLOGYS_lib.HISTOLOGY)i;
			 	 // All created slots are marked occupied, so Anadir_GAME_HISTOLOGY will not
			 	 // overwrite them unless some slot's EnUso is set back to false first.
			 	 GV.HISTOLOGYS.GAME_HISTOLOGYS[i].EnUso = true;
			 }
			
		}
		
		/// <summary>
		/// Puts the given histology into the first slot whose EnUso is false and marks it occupied.
		/// If every slot is occupied, the argument is not stored anywhere and nothing reports it.
		/// </summary>
		public static void Anadir_GAME_HISTOLOGY(HISTOLOGYS_lib.ATLAS_Histology HISTOLOGY_Material_para_anadir){
			
			for ( int i = 0 ; i < GV.HISTOLOGYS.GAME_HISTOLOGYS.Length ; i++ ) {
			   
			    if (GV.HISTOLOGYS.GAME_HISTOLOGYS[i].EnUso == false){
			        // The slot now refers to the caller's object itself, so later changes made
			        // through either reference show in both places.
			        GV.HISTOLOGYS.GAME_HISTOLOGYS[i] 		= HISTOLOGY_Material_para_anadir;
			        GV.HISTOLOGYS.GAME_HISTOLOGYS[i].EnUso 	= true;
			        break;
			    }
			} 
			
		}
		
		/// <summary>
		/// Linear search for the first slot whose Tejido name equals HistologyName exactly and
		/// case-sensitively; for example "HUESO" returns HUESO, but "hueso" returns UNDEFINED.
		/// </summary>
		public static HISTOLOGYS_lib.HISTOLOGY HistologyName2Number(string HistologyName){
			
			
			
			ATLAS_Histology[] Histologias_array = GV.HISTOLOGYS.GAME_HISTOLOGYS;
			 
			for ( int i = 0 ; i < Histologias_array.Length ; i++ ) {
			
			    if (Histologias_array[i].Tejido.ToString() == HistologyName){return Histologias_array[i].Tejido;}
			    
			} 
			
			// A name with no match returns UNDEFINED, the same result that the name "UNDEFINED"
			// gives.
			return HISTOLOGYS_lib.HISTOLOGY.UNDEFINED;
			
		}
		
		/// <summary>
		/// Returns the numeric value of Tejido when some slot carries it, not the slot's position.
		/// With the layout from Create_GAME_HISTOLOGYS the two coincide, so VENA gives 7; a tissue
		/// that is not in the table gives 0.
		/// </summary>
		public static int Tejido2GameHistNumber(HISTOLOGYS_lib.HISTOLOGY Tejido){
			
			
			ATLAS_Histology[] Histologias_array = GV.HISTOLOGYS.GAME_HISTOLOGYS;
			 
			for ( int i = 0 ; i < Histologias_array.Length ; i++ ) {
			
			    if (Histologias_array[i].Tejido == Tejido){return (int)(Histologias_array[i].Tejido);}
			    
			} 
			
			return 0;
			
		}
		/// <summary>
		/// Recomputes IsInScene for every histology in the given array. For each one it scans the
		/// object list from the start until a match or a null entry, so the cost grows with
		/// histologies times objects.
		/// </summary>
		public static void CHECK_HISTOLOGYS_IN_ESCENE( HISTOLOGYS_lib.ATLAS_Histology[] HISTOLOGYS_ARRAY , ObjDat[] ObjectsInPlay_ObjDat ){
			
			
			ATLAS_Histology[]		Histologias_array 	= HISTOLOGYS_ARRAY;
			
			for ( int i = 0 ; i < Histologias_array.Length ; i++ ) {
				// Reset first, so a histology whose objects have left the scene ends up false
				// after this pass.
				Histologias_array[i].IsInScene 			= false;
				
				ObjDat[]			obmjects_array 			= ObjectsInPlay_ObjDat;
				
				ObjDat				ObjDat_i				;
				for ( int k = 0 ; k < obmjects_array.Length ; k++ )
				{
					ObjDat_i = obmjects_array[k];
					
					// A null entry is treated as the end of the list, so objects stored after a
					// null are never checked.
					if (ObjDat_i == null){
						break;
					}
					
					if (ObjDat_i.informacion.histology == Histologias_array[i].Tejido){
						Histologias_array[i].IsInScene = true;
						break;
					}
					
				}
			}
			
		}	
	

#endregion


#region CLASE HISTOLOGIA
     /// <summary>
     /// One tissue preset: its flags, its shader settings, the texture references with their names
     /// and UV scales, and the materials built from it. It inherits the ID() method and the doc
     /// member it fills from ATLAS_OBJECT.
     /// </summary>
     [Serializable()]
     public class ATLAS_Histology				: ATLAS_OBJECT{ // Pack de materiales

		#pragma warning disable
		
		/// <summary>
		/// Slot-occupied flag read by Anadir_GAME_HISTOLOGY; true means the slot will not be
		/// reused.
		/// </summary>
		public bool 				EnUso						= false;
		/// <summary>
		/// Written only by CHECK_HISTOLOGYS_IN_ESCENE; true when at least one object before the
		/// first null has this Tejido.
		/// </summary>
		public bool 				IsInScene					= false;
		public bool 				FROM_PRESET					= false;
		public string 				PRESET_FILE					= "ffff";
		
		/// <summary>
		/// Key matched against each object's informacion.histology; lookups in the table also
		/// compare by this value.
		/// </summary>
		public HISTOLOGYS_lib.HISTOLOGY			Tejido ;
		
		public string 		name								= "ffff";
		
		public ViewMODE 												_ViewMODE;
	
		/// <summary>
		/// Shader name written into the XML under _Shader.
		/// </summary>
		public string 		_Shader								= "Custom/Histologia";
		
		
   		/// <summary>
   		/// Each of these colours is written to XML as four values in r, g, b, a order.
   		/// </summary>
   		public Color 	_Superficie_NORMAL							= new Color(0f,0f,0f);
   		public Color 	_Trasero_NORMAL								= new Color(0f,0f,0f);
   		public Color 	_Trasero_ColorTAC							= new Color(0f,0f,0f);
   		public Color 	_Trasero_TAC								= new Color(0f,0f,0f);
		public Color 	_Color										= Color.grey;
		public Color 	_Trasero									= Color.grey;
		
		public	Texture2D 			Swatche_Superficie_NORMAL		;
		public	Texture2D 			Swatche_Trasero_NORMAL			;
		public	Texture2D 			Swatche_Trasero_ColorTAC		;
		public	Texture2D 			Swatche_Trasero_TAC				;

	
		public string 	Default_MainTex_NAME						= "ffff";
		public Texture2D 	Default_MainTex						;
		       
			   
		/// <summary>
		/// Scale for the main texture, stored as x then y right after its name in the XML; (1, 1)
		/// is the default.
		/// </summary>
		public Vector2 	Default_MainTex_uv							= new Vector2(1f, 1f);
	
		public string 	Default_BumpMap_NAME						= "Default_BumpMap";
		public Texture2D 	Default_BumpMap						;
	
		public Vector2 	Default_BumpMap_uv							= new Vector2(1f, 1f);
	
		public string 	Default_AlphaTxT_NAME						= "ffff";
		public Texture2D 	Default_AlphaTxT	   				;
		       
		public Vector2 	Default_AlphaTxT_uv							= new Vector2(1f, 1f);
	

		public float 	_Specular									; 
		public float 	_Gloss										;
		/// <summary>
		/// These two bump flags and the strength value are kept with the preset; only
		/// FROM_MINATEXTURE and its strength go into the XML.
		/// </summary>
		public bool 				Default_BumpMap_GENERACION_EN_CURSO		=	false;  
		public bool            	Default_BumpMap_FROM_MINATEXTURE		= false;  
		public float 				Default_BumpMap_FROM_MINATEXTURE_Fuerza	= 1f;  
		//////////////////////////  
		
		public string 	_MatCap2_NAME								= "Default_MatCap2";
		public Texture2D 			MatCap2							= null;
		
   		public Color 	_MatCapColor								= Color.grey;

   		public Color 	_MatCapOverlayColor							= Color.grey;
		public float 	_Potencia_reflections						= 0f;
		public float 	_Fresnel_Negro								= 0f;
		public float 	_Brillo										= 1.0f;
		public float 	_Contraste									= 1.0f;
		public float 	_Saturacion									= 1.0f;
		public float 	_Alpha										= 0.0f;
	
		public bool 				_selected						= false;
		
		public	Material 			ComputedMaterial;
		public	Material 			batchedMaterial;
		
		#pragma warning restore
		
				
		/// <summary>
		/// Builds a fresh XmlDocument with a Header (Type "HISTOLOGIA", the ID() value and a Preset
		/// text of "ffff") and a Histology element holding this preset's values, then stores it in
		/// doc. It replaces any earlier document and does not save it to disk.
		/// </summary>
		public void CrearDocDeHistologia(){
			
			XmlDocument miplantillaXML = new XmlDocument();
			
			miplantillaXML.LoadXml("<root/>"); // LA CLASE XMLDocument BASICA DE SYSTEM CONTIENE LoadXml
			
			miplantillaXML.DocumentElement.AppendChild(miplantillaXML.CreateElement("Header")								);
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("Type")						);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode("HISTOLOGIA")		);
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("ID")							);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(ID())				);
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("Preset")						);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode("ffff")			);
			
			// From here on, DocumentElement.LastChild is this Histology element, so every element
			// added below is its direct child.
			miplantillaXML.DocumentElement.AppendChild(miplantillaXML.CreateElement("Histology")							);
			
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("Name")						);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(name)				);						
			
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("Tejido")						);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(Tejido.ToString())	);
					
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("_Shader")					);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_Shader)			);
			
			
			// The element named after the colour holds only r. The g, b and a elements that follow
			// are its siblings, not its children, so a reader has to take the values in order.
			// Looking them up by name would return the first "g" in the whole element.
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("_Superficie_NORMAL")			);
			// float.ToString() with no format uses the current culture, so 0.5 may be written as
			// "0.5" or "0,5" depending on the machine; whatever reads this back must parse the
			// text the same way.
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_Superficie_NORMAL.r.ToString())	);
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("g")							);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_Superficie_NORMAL.g.ToString())	);
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("b")							);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_Superficie_NORMAL.b.ToString())	);
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("a")							);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_Superficie_NORMAL.a.ToString())	);
			///////
			
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("_Trasero_NORMAL")			);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_Trasero_NORMAL.r.ToString())		);
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("g")							);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_Trasero_NORMAL.g.ToString())		);
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("b")							);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_Trasero_NORMAL.b.ToString())		);
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("a")							);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_Trasero_NORMAL.a.ToString())		);
			///////
			
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("_Trasero_ColorTAC")			);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_Trasero_ColorTAC.r.ToString())	);
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("g")							);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_Trasero_ColorTAC.g.ToString())	);
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("b")							);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_Trasero_ColorTAC.b.ToString())	);
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("a")							);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_Trasero_ColorTAC.a.ToString())	);
			///////
			
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("_Trasero_TAC")				);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_Trasero_TAC.r.ToString())		);
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("g")							);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_Trasero_TAC.g.ToString())		);
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("b")							);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_Trasero_TAC.b.ToString())		);
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("a")							);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_Trasero_TAC.a.ToString())		);
			///////
			
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("_MatCapColor")				);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_MatCapColor.r.ToString())		);
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("g")							);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_MatCapColor.g.ToString())		);
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("b")							);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_MatCapColor.b.ToString())		);
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("a")							);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_MatCapColor.a.ToString())		);
			///////
			
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("_MatCapOverlayColor")		);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_MatCapOverlayColor.r.ToString())	);
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("g")							);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_MatCapOverlayColor.g.ToString())	);
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("b")							);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_MatCapOverlayColor.b.ToString())	);
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("a")							);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_MatCapOverlayColor.a.ToString())	);
			///////
			
			
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("Default_MainTex_NAME")		);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(Default_MainTex_NAME)	);
			
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("x")							);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(Default_MainTex_uv.x.ToString())	);
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("y")							);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(Default_MainTex_uv.y.ToString())	);
			
			
			// Written before the bump map name, so this order must match the order the reader
			// expects.
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("Default_BumpMap_FROM_MINATEXTURE")			);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(Default_BumpMap_FROM_MINATEXTURE.ToString())	);
			
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("Default_BumpMap_FROM_MINATEXTURE_Fuerza")	);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(Default_BumpMap_FROM_MINATEXTURE_Fuerza.ToString())	);
			
						
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("Default_BumpMap_NAME")		);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(Default_BumpMap_NAME)	);
			
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("x")							);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(Default_BumpMap_uv.x.ToString())	);
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("y")							);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(Default_BumpMap_uv.y.ToString())	);
			
			
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("Default_AlphaTxT_NAME"		)	);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(Default_AlphaTxT_NAME)	);
			
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("x")							);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(Default_AlphaTxT_uv.x.ToString())	);
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("y")							);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(Default_AlphaTxT_uv.y.ToString())	);
			
			// The remaining shading values are single numbers, each in its own element; _Color,
			// _Trasero and _Fresnel_Negro are not written in this method.
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("_Specular")					);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_Specular.ToString())				);
			
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("_Gloss")						);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_Gloss.ToString())					);
			
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("_MatCap2_NAME")				);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_MatCap2_NAME  )		);
			
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("_Potencia_reflections")		);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_Potencia_reflections.ToString())				);
			
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("_Brillo")				);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_Brillo.ToString())				);
			
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("_Contraste")				);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_Contraste.ToString())				);
			
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("_Saturacion")				);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_Saturacion.ToString())				);
			
			miplantillaXML.DocumentElement.LastChild.AppendChild(miplantillaXML.CreateElement("_Alpha")				);
			miplantillaXML.DocumentElement.LastChild.LastChild.AppendChild(miplantillaXML.CreateTextNode(_Alpha.ToString())				);
			
				
				
				
			// Stored on the inherited doc member; the caller reads the result there, because this
			// method returns nothing.
			doc						=	miplantillaXML;
			
		}
		
		
		
		
		
		
		/// <summary>
		/// Walks the objects in play and calls Aplicar_Histologia on each object's AdH, passing
		/// this preset, when that object's histology equals Tejido.
		/// </summary>
		public void APLICAR_HISTOLOGIA_A_TODOS( ObjDat[] ObjectsInPlay ){
			
			foreach (ObjDat ObjectInPlay_in_game in ObjectsInPlay) {
			
			
				if ( ObjectInPlay_in_game == null){
					// As in CHECK_HISTOLOGYS_IN_ESCENE, the first null ends the walk, so objects
					// after it are not updated.
					break;
				}
				
			    if ( ObjectInPlay_in_game.informacion.histology == Tejido){
			        
			        ObjectInPlay_in_game.AdH.Aplicar_Histologia(this);
			        
			    }
				
		    }
			
			
			
		}
 
		
		
		
		 
		/// <summary>
		/// Returns the text content of the element the reader is on, through
		/// ReadElementContentAsString, which also moves the reader past that element's end tag;
		/// key1 and key2 play no part in the result.
		/// </summary>
		internal static string Ⴅ(XmlReader reader, int key1, int key2){
			return reader.ReadElementContentAsString();
		}
	 }
#endregion FIN DE LA CLASE HISTOLOGIA


		/// <summary>
		/// Returns text with value inserted at index, for example "abc", 1, "X" gives "aXbc".
		/// string.Insert throws when index is below 0 or above text.Length, or when value is null;
		/// key1 and key2 play no part in the result.
		/// </summary>
		internal static string Ⴄ(string text, int index, string value, int key1, int key2){
			return text.Insert(index, value);
		}
     } // FIN LIBRERIA

	
} // FIN NAMESPACE
