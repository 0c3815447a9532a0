/*
 * Builds detached XML element trees for scene data from the given XmlDocument. One builder turns a
 * label list into a container with an element per usable label. Each label element holds its text
 * fields, position, flags, opacity range, distance, zoom, font size and optional surface and
 * back-face point lists. The other builds a container with one element per histology that is
 * flagged as in the scene. Both create every node from the passed document and return the
 * container unattached, so the caller decides where it goes. Numbers are written with ToString, so
 * their text follows the current culture.
 */
using UnityEngine;
using System.Xml;

namespace ALL {
	public partial class PAGES_lib {
	public static partial class PAGCREATION
   {
      
   	/// <summary>
   	/// Returns a detached container after walking ALL.Labels once. Each usable label becomes one
   	/// child whose sub-elements are appended in a fixed order, and each sub-element is filled
   	/// through LastChild right after it is created.
   	/// </summary>
   	public static XmlNode AddLabelsDeComposicion(XmlDocument doc,LABELS_lib.ATLAS_LabelList ALL)
   	{
   		LABELS_lib.ATLAS_Labels l;
   		XmlNode CurrentNode;
   	
	   	// Created from doc but not appended here, so the caller must insert it. Nodes made by a
	   	// different XmlDocument cannot be appended to it.
	   	XmlNode Canvas_backObjs=doc.CreateElement(GV_packs.GUIs.Ⴄ(1537473732, 6));
      	
   		foreach(LABELS_lib.ATLAS_Labels label in ALL.Labels)
  		{
  			l=label;
  		
	  		// Null entries and labels whose NULL flag is set produce no element, so the output can
	  		// hold fewer children than ALL.Labels.
	  		if(l==null){continue;}
	  		if(l.NULL){continue;}
	  			CurrentNode = doc.CreateElement(LOG_lib.Ⴈ(1800804003, 7));
	  			Canvas_backObjs.AppendChild(CurrentNode);

						// LabelID 
	  				CurrentNode.AppendChild(doc.CreateElement(PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347293, 4)));
			  			// The LastChild pattern depends on order: the text lands in whichever
			  			// element was appended just before. Inserting any step between a
			  			// CreateElement and its text node would misplace the value.
			  			CurrentNode.LastChild.AppendChild(doc.CreateTextNode(GV_packs.RAYCAST.Ⴅ(l.LabelID, 843, 894)));

			  			CurrentNode.AppendChild(doc.CreateElement(GUI_lib.BOOK_Item.Ⴄ(1898871344, 1)));
			  			CurrentNode.LastChild.AppendChild(doc.CreateTextNode(GV_packs.STAGEs.Ⴃ(2129456482, 6)));

						//texto
			  			CurrentNode.AppendChild(doc.CreateElement(GUI_lib.BOOK_Item.Ⴄ(1898871335, 3)));
			  			CurrentNode.LastChild.AppendChild(doc.CreateTextNode(GV_packs.RAYCAST.Ⴅ(l.texto.FullMsg, 712, 765)));

			  			///SubTexto
			  			CurrentNode.AppendChild(doc.CreateElement(ATLAS_XmlDocument.Ⴍ(403476168, 7)));
			  			CurrentNode.LastChild.AppendChild(doc.CreateTextNode(GV_packs.RAYCAST.Ⴅ(l.subtexto, 75, 126)));

			  			///associated_ATLAS_Estructure_ID
			  			CurrentNode.AppendChild(doc.CreateElement(COLOR_lib.RGB_HSL_parser.Ⴃ(1429669593, 0)));
			  			CurrentNode.LastChild.AppendChild(doc.CreateTextNode(GV_packs.RAYCAST.Ⴅ(l.associated_ATLAS_Estructure_ID, 294, 275)));

			  			///WorldPosition
			  			CurrentNode.AppendChild(doc.CreateElement(GV_packs.GUIs.Ⴄ(1537473740, 7)));
			  			// Stored as one text value: x, y and z are each formatted with ToString
			  			// and joined by two separator strings. For example, (1.5, 0, -2) becomes
			  			// 1.5, separator, 0, separator, -2 concatenated.
			  			CurrentNode.LastChild.AppendChild(doc.CreateTextNode(l.WorldPosition.x.ToString()+
			  				TIMELINE_lib.ModInf_hide.Ⴄ(1109587088, 6)+
			  				l.WorldPosition.y.ToString()+
			  				TIMELINE_lib.ModInf_hide.Ⴄ(1109587093, 3)+
			  				l.WorldPosition.z.ToString()));

			  			///active
			  			CurrentNode.AppendChild(doc.CreateElement(TIMELINE_lib.ModInf_hide.Ⴄ(1109587684, 4)));
			  			// bool.ToString writes True or False.
			  			CurrentNode.LastChild.AppendChild(doc.CreateTextNode(l.active.ToString()));

			  			///LabelType
			  			CurrentNode.AppendChild(doc.CreateElement(COLOR_lib.RGB_HSL_parser.Ⴃ(1429669547, 1)));
			  			CurrentNode.LastChild.AppendChild(doc.CreateTextNode(GV_packs.RAYCAST.Ⴅ(l.LabelType, 8, 61)));

			  			///minOpacidad
			  			CurrentNode.AppendChild(doc.CreateElement(PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347295, 8)));
			  			CurrentNode.LastChild.AppendChild(doc.CreateTextNode(l.minOpacidad.ToString()));

			  			///maxOpacidad
			  			CurrentNode.AppendChild(doc.CreateElement(COLOR_lib.RGB_HSL_parser.Ⴃ(1429669563, 3)));
			  			CurrentNode.LastChild.AppendChild(doc.CreateTextNode(l.maxOpacidad.ToString()));

			  			///dist
			  			CurrentNode.AppendChild(doc.CreateElement(Ionic.Zlib.SharedUtils.Ⴈ(220642643, 0)));
			  			CurrentNode.LastChild.AppendChild(doc.CreateTextNode(l.dist.ToString()));

			  			///ZOOM
			  			CurrentNode.AppendChild(doc.CreateElement(COLOR_lib.HSLColor.Ⴗ(1665845922, 2)));
			  			CurrentNode.LastChild.AppendChild(doc.CreateTextNode(l.HullZoom.ToString()));


			  			///FontSize
			  			CurrentNode.AppendChild(doc.CreateElement(LOG_lib.Ⴈ(1800802323, 1)));
			  			CurrentNode.LastChild.AppendChild(doc.CreateTextNode(l.FontSize.ToString()));

			  			///Outliner_MultipleSurf
			  			if(l.multiple_surface_POINTARRAY!=null)
			  			{
			  				///multiple_surface_POINTARRAY
				  				CurrentNode.AppendChild(doc.CreateElement(COLOR_lib.HSLColor.Ⴗ(1665846098, 7)));
			  				{
			  					// When the array is null, no container is written at all. When its
			  					// first slot is empty, the container is written with no children.
			  					int v=0;
			
					  			// Entries are read in order, and the loop stops at the first empty
					  			// slot: a null entry, a zero V or a null Transform. Filled entries
					  			// after that slot are not written.
					  			while(v<l.multiple_surface_POINTARRAY.Length-1)
					  			{
					  				if(l.multiple_surface_POINTARRAY[v]==null){break;}
					  				// Unity's Vector3 equality is approximate, so a V very close
					  				// to the origin also ends the list.
					  				if(l.multiple_surface_POINTARRAY[v].V==new UnityEngine.Vector3 (0,0,0)){break;}
					  				if(l.multiple_surface_POINTARRAY[v].Transform==null){break;}

						  			// CurrentNode.LastChild is the point-list container added just
						  			// above, so each point becomes its child. LastChild.LastChild
						  			// then addresses that new point.
						  			CurrentNode.LastChild.AppendChild(doc.CreateElement(PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347676, 3)));
						  			// Each point is one string: the three V components, the
						  			// Transform's name and TriangleHitted, joined by separator
						  			// strings.
						  			CurrentNode.LastChild.LastChild.AppendChild(doc.CreateTextNode(l.multiple_surface_POINTARRAY[v].V.x.ToString()+
					  					TIMELINE_lib.ModInf_hide.Ⴄ(1109587090, 4)+
					  					l.multiple_surface_POINTARRAY[v].V.y.ToString()+
					  					TIMELINE_lib.ModInf_hide.Ⴄ(1109587093, 3)+
					  					l.multiple_surface_POINTARRAY[v].V.z.ToString()+
					  					TIMELINE_lib.ModInf_hide.Ⴄ(1109587089, 7)+
					  					l.multiple_surface_POINTARRAY[v].Transform.name+
					  					TIMELINE_lib.ModInf_hide.Ⴄ(1109587095, 1)+
					  					l.multiple_surface_POINTARRAY[v].TriangleHitted
						  			));

						  			v++;
					  			}	
			  				}
			  			}

					   			
				   			///Outliner_BackFaceSurf
				   			if(l.multiple_backface_POINTARRAY!=null)
				   			{
				   				// Added only when the back-face array exists. Its points use the
				   				// same point element name as the surface list and the same stop
				   				// tests.
				   				CurrentNode.AppendChild(doc.CreateElement(GV_packs.STAGEs.Ⴃ(2129456685, 7)));
			  				{
			  					int v=0;
			  				
					  			while(v<l.multiple_backface_POINTARRAY.Length-1)
					  			{
					  				if(l.multiple_backface_POINTARRAY[v]==null){break;}
					  				if(l.multiple_backface_POINTARRAY[v].V==new UnityEngine.Vector3 (0,0,0)){break;}
					  				if(l.multiple_backface_POINTARRAY[v].Transform==null){break;}

						  			CurrentNode.LastChild.AppendChild(doc.CreateElement(PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347676, 3)));
						  			CurrentNode.LastChild.LastChild.AppendChild(doc.CreateTextNode(l.multiple_backface_POINTARRAY[v].V3.x.ToString()+
					  					TIMELINE_lib.ModInf_hide.Ⴄ(1109587089, 7)+
					  					l.multiple_backface_POINTARRAY[v].V3.y.ToString()+
					  					TIMELINE_lib.ModInf_hide.Ⴄ(1109587091, 5)+
					  					l.multiple_backface_POINTARRAY[v].V3.z.ToString()+
					  					TIMELINE_lib.ModInf_hide.Ⴄ(1109587102, 8)+
					  					l.multiple_backface_POINTARRAY[v].Transform.name+
					  					TIMELINE_lib.ModInf_hide.Ⴄ(1109587091, 5)+
					  					l.multiple_backface_POINTARRAY[v].TriangleHitted
						  			));

						  			v++;
								}
					   			}	
				   			}
			}
	   	
   		return Canvas_backObjs;
   	}

      

   /// <summary>
   /// Returns a detached container with one element per histology whose IsInScene is true. Each
   /// element holds the Tejido text and the ID() result.
   /// </summary>
   public static XmlNode Add_HistologysInSceneDeComposicion(XmlDocument doc,bool RefreshInSceneHistologys)
   {

	   	XmlNode Escena=doc.CreateElement(ATLAS_XmlDocument.Ⴍ(403474934, 2));


   // When the flag is true, CHECK_HISTOLOGYS_IN_ESCENE runs over GAME_HISTOLOGYS and the in-play
   // objects before any IsInScene is read. When it is false, the values already held are used.
   if(RefreshInSceneHistologys==false){}
   	else{
   		HISTOLOGYS_lib.CHECK_HISTOLOGYS_IN_ESCENE(GV.HISTOLOGYS.GAME_HISTOLOGYS,GV.STAGEs.main.GOs.InPlay.Get_objs());

	}

		foreach (HISTOLOGYS_lib.ATLAS_Histology Histol in GV.HISTOLOGYS.GAME_HISTOLOGYS) 
		{
	    // Histologies not in the scene add nothing, so the container comes back empty when none
	    // are in it.
	    if(Histol.IsInScene==false)
	    { 
	    continue;
		}

	  		XmlNode Info_ = doc.CreateElement(GV_packs.GUIs.Ⴄ(1537473284, 6));
	  		Escena.AppendChild(Info_);
	  			Info_.AppendChild(doc.CreateElement(TIMELINE_lib.ModInf_hide.Ⴄ(1109587936, 2)));
				Info_.LastChild.AppendChild(doc.CreateTextNode(GV_packs.RAYCAST.Ⴅ(Histol.Tejido, 1015, 962)));

				Info_.AppendChild(doc.CreateElement(GUI_lib.BOOK_Item.Ⴄ(1898871698, 5)));
				// ID() is written as returned, without the string call that Tejido goes through.
				Info_.LastChild.AppendChild(doc.CreateTextNode(Histol.ID()));
				
				
        }

      	return Escena;
   }

      
   
}
}
}
