/*
 * Sets up a GameObject in one pass. Cargar_Funciones_Basicas attaches renderer, collider and
 * helper components, and queues a mesh download through the shared resource loader. It then copies
 * this component's inspector values into the scalpel, plane and histology helpers, picks a
 * material, stores references in the AsignadorDeInformacion's ObjDat, queues texture downloads and
 * removes itself. The caller passes the MultiTASK that collects every download task. The
 * GameObject must already hold an AsignadorDeInformacion, because every later step goes through
 * its ObjDat, and an empty mesh ID aborts setup and destroys the parent object.
 */
using UnityEngine;


public class ObjectStarter : MonoBehaviour{
		/// <summary>
		/// Supplies the mesh ID to load and the histology handed to AsignadorDeHistologia; the
		/// texture steps read objeto.informacion instead.
		/// </summary>
		public ALL.ESTRUCTURES_lib.ATLAS_Estructure informacion;
		public Mesh mesh;
		public string mesh_ID="";
		public ALL.HISTOLOGYS_lib.HISTOLOGY Tejido;


	public bool BisturiActivo;
		public string Bisturi="_BisturiPos";
		/// <summary>
		/// E1, Er and BisturiOFFSET are copied unchanged into the scalpel helper during setup.
		/// </summary>
		public Vector3 E1;
		public float Er;
		public float BisturiOFFSET;


	public bool PlanoActivo;
		public string Plano="_PlanoPos";
		/// <summary>
		/// Copied together with PlanoOFFSET and Positividad into the plane helper before its
		/// formula is calculated.
		/// </summary>
		public Vector4 FormulaDelPlano_SinOFFSET;
		public float PlanoOFFSET;
		public bool Positividad;


		public Color OverlayColor;
		public bool Selected;
		
		
		public bool Reducir_001;
		/// <summary>
		/// These custom material values are applied only when Tejido reads "Ninguno"; otherwise
		/// setup ignores them.
		/// </summary>
		public Texture BaseCUSTOM;
		public Texture BumpmapCUSTOM;
		public Texture AlphaCUSTOM;
		public Color ColorCUSTOM;
		public Color TraseroCUSTOM;
		public float SpecularCUSTOM;
		public float GlossCUSTOM;

		// Poner en marcha la extensi√≥n
		public bool Activar;




				public void Update(){
		// Only clears the flag; nothing else in this class reacts to Activar.
		if(!Activar)return;
        Activar=false;
        }


		/// <summary>
		/// Only the MeshRenderer and MeshFilter are added conditionally; every other component is
		/// added each time this runs.
		/// </summary>
		public void Cargar_Funciones_Basicas(ALL.TASK_lib.MultiTASK MT){

	AsignadorDeInformacion objeto = base.gameObject.GetComponent<AsignadorDeInformacion>();

			if (base.gameObject.GetComponent<MeshRenderer> () == null) 
				base.gameObject.AddComponent<MeshRenderer>();
			if (base.gameObject.GetComponent<MeshFilter> () == null) 
				base.gameObject.AddComponent<MeshFilter>();
			base.gameObject.AddComponent<MeshCollider>();
			base.gameObject.AddComponent<Asignador_VertexSphericalBounds>();
			

				// Copied before the empty check below, so the bounds helper gets the ID even on
				// the abort path.
				objeto.ObjDat.AdVSB.mesh_ID = informacion.mesh_ID;

	#region CARGAR MODELOS
	// With an ID, a task named from the object ID, "_CargarMesh_", the mesh ID and the current
	// subTASKcount is registered on MT, and the shared loader finds or downloads the mesh; object
	// "A", mesh "M" and count 3 give "A_CargarMesh_M_3".
	if (informacion.mesh_ID != "") // si el MESH soportado tiene 'ID'...
				{

				// crear tarea
				string TASKname =
					 objeto.ObjDat.informacion.ID()
					+"_CargarMesh_"
					+ informacion.mesh_ID
					+"_"+ ALL.GV.TASKS.subTASKcount;
					ALL.TASK_lib.TASK_ITEM TI=MT.Add_ITEM(new ALL.TASK_lib.TASK_ITEM( TASKname,informacion.mesh_ID));

					// DEFINIR CU√ÅL SER√Å EL LABEL DEL ATLAS DE DONDE SE ESPERA ENCONTRAR EL RECURSO DESEADO:
		MESHES_Script ms = (MESHES_Script)(GameObject.Find("script").GetComponent(typeof(MESHES_Script)));
				
					string[] matrix_params={objeto.ObjDat.informacion.ID()};		
						ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(TI,informacion.mesh_ID, matrix_params, ALL.ENLACER_lib.ATLAS_Instruction.ATLAS_mesh);

				}
				
	else 
				{
					// On the abort path the object is removed from the main stage list before its
					// parent is destroyed, and the return skips all later setup, including
					// removing this component.
					Debug.LogError("ERROR AL CARGAR MODELO: el archivo no posee el atributo 'ID'" + objeto.ObjDat.informacion.ID()); 

						// Eliminar la carga del mesh
					ALL.GV.STAGEs.main.GOs.RemoveFromGOs(objeto.ObjDat);
					OTROS_Script.Destruir_ObjetoPadre(objeto.ObjDat);
					return;

				}
	#endregion



			// GameObject.Find returns null when no object has the name, so a missing "GUI_CAM",
			// "_BisturiPos", Plano object or "FX" makes this setup throw partway through.
			AsignadorDeRaycasting RC1=base.gameObject.AddComponent<AsignadorDeRaycasting>();

	#region CARGAR MODULOS/COMPONENTES


			// Cargar el AsignadorDeRaycasting para ese GameObject
			RC1.CameraTarget=GameObject.Find("GUI_CAM").transform;
			
				

			// Cargar el AsignadorDeBisturi para ese GameObject
			base.gameObject.AddComponent<AsignadorDeBisturi>();
			
					//Le asigno el RegidorDelBisturi
			objeto.ObjDat.AdE.RegidorDelBisturi=GameObject.Find("_BisturiPos").transform;
			// The scalpel target is found by the fixed name "_BisturiPos", while the plane target
			// below is found through the Plano field.
			objeto.ObjDat.AdE.Set_BisturiActivo(BisturiActivo);
				
			objeto.ObjDat.AdE.E1=E1;
			objeto.ObjDat.AdE.Er=Er;
			objeto.ObjDat.AdE.OFFSET=BisturiOFFSET;



			// Cargar el AsignadorDePlano para ese GameObject
			base.gameObject.AddComponent<AsignadorDePlano>();
			objeto.ObjDat.AdP.RegidorDelPlano=GameObject.Find(Plano).transform;
			objeto.ObjDat.AdP.Set_PlanoActivo(PlanoActivo);

			objeto.ObjDat.AdP.FormulaDelPlano_SinOFFSET=FormulaDelPlano_SinOFFSET;
			objeto.ObjDat.AdP.OFFSET=PlanoOFFSET;


			// This is the last plane value set; Calcular_FormulaDelPlano and
			// Actualizar_Vperpendicular_y_PuntoGuia are called only after all plane values are
			// assigned.
			objeto.ObjDat.AdP.Positividad=Positividad;


				// Calcular la FormulaDelPlano
					objeto.ObjDat.AdP.Calcular_FormulaDelPlano();


			objeto.ObjDat.AdP.Actualizar_Vperpendicular_y_PuntoGuia();


			// Cargar Scripts Adicionales
			base.gameObject.AddComponent<Asignador_de_BackCulling>();
			base.gameObject.AddComponent<Asignador_de_ShadowCulling>();
			


			base.gameObject.AddComponent<AsignadorDeHistologia>();
			// The histology comes from informacion.histology, while the material branch below
			// tests the Tejido field.
			objeto.ObjDat.AdH.Tejido=informacion.histology;
			objeto.ObjDat.AdH.Set_OverlayColor(OverlayColor);
			objeto.ObjDat.AdH._selected=Selected;



			// Cargar el script de Asignador de atenuaci√≥n
			base.gameObject.AddComponent<Asignador_de_Atenuacion>();
			#endregion



			#region CARGAR MATERIALES



		//Cargar extension de cambio de ViewMODE
		base.gameObject.AddComponent<AsignadorDeViewMODE>();

		//Le asigno el shader de ViewMODE A PELO
		base.renderer.material=new Material(ALL.GV.SHADERs.shader_MS_Surf_CullBack);

		// crear PSEUDO-RUIDO-BLANCO-PARA-WORKAROUND... ¬¬
		base.renderer.material.SetColor("__RANDOM_MANTENER_PARA_WORKAROUND", new Color(Random.value,Random.value,Random.value,1f));


		// Cargar materiales comunes
		#region Cargar Material Personalizados

		if (Tejido.ToString()=="Ninguno")
			{
				// Replaces the shader material built above with the material of the "FX" object,
				// which is then filled from the CUSTOM fields.
				base.renderer.material = UnityEngine.GameObject.Find("FX").renderer.material;
				
				base.renderer.material.SetTexture("_MainTex",BaseCUSTOM);
					base.renderer.material.SetTexture("_BumpMap", BumpmapCUSTOM);
					base.renderer.material.SetTexture("_AlphaTex", AlphaCUSTOM);

					// Property and field names differ here: _Color2 takes TraseroCUSTOM and
					// _Shininess takes SpecularCUSTOM.
					base.renderer.material.SetColor("_Color", ColorCUSTOM);
					base.renderer.material.SetColor("_Color2", TraseroCUSTOM);
					base.renderer.material.SetFloat("_Shininess", SpecularCUSTOM);
					base.renderer.material.SetFloat("_Gloss", GlossCUSTOM);
		} 
		
		#endregion

		#endregion



		// Almacenar variables importantes en el manager: 'Objeto'
		objeto.ObjDat.transform=base.gameObject.transform;
		objeto.ObjDat.renderer=base.gameObject.renderer;
		objeto.ObjDat.meshFilter=(MeshFilter)(base.transform.GetComponent(typeof(MeshFilter)));
		objeto.ObjDat.collider=base.gameObject.transform.collider;
		// Read after the material branch, so ObjDat keeps the material that ends up on the
		// renderer.
		objeto.ObjDat.material=base.gameObject.renderer.material;



		// Iniciar los scripts generados
			objeto.ObjDat.AdP.ACTIVAR_SCRIPT(true,true);
			// The plane helper is started first, with both flags true, then the scalpel and
			// histology helpers, all after ObjDat's references are filled in.
			objeto.ObjDat.AdE.ACTIVAR_SCRIPT();

			objeto.ObjDat.AdH.ACTIVAR_SCRIPT();



	#region Transformar que esta invertido mientras carga
	// Transformar que esta invertido mientras carga
	if(objeto.informacion.invertir_simetria)

		    if(base.transform.localScale.x>0)
		    {
			    // Flips X only while it is positive, so the mirror happens once: a scale of
			    // (2,1,1) becomes (-2,1,1), and an X that is already negative is left as is.
			    base.transform.localScale=new Vector3(base.transform.localScale.x*-1,base.transform.localScale.y,base.transform.localScale.z);
		    }
	#endregion



	TEXTURES_Script TEXS=(TEXTURES_Script)(GameObject.Find("Texturas").GetComponent(typeof(TEXTURES_Script)));



			#region Cargar imagenes

	// For each texture slot (main, bump, alpha) the histology's secondary ID wins over the model's
	// own ID, and with both empty no task is queued, so each slot gets at most one download.
	if( objeto.ObjDat.AdH.MainTxt_2nd_ID != "")// si la textura de Histolog√≠a principal no es del estandar ( o sea, si ha sido personalizada ) entonces... 
		{
		string TASKname =
					objeto.informacion.ID()
					+"_HISTO-MAIN_TEXINI_"
					+ objeto.ObjDat.AdH.MainTxt_2nd_ID
					+"_"+ ALL.GV.TASKS.subTASKcount;

			Debug.LogWarning("...nowloads 2nd main txt " + objeto.ObjDat.AdH.MainTxt_2nd_ID);

			ALL.TASK_lib.TASK_ITEM TI=MT.Add_ITEM(new ALL.TASK_lib.TASK_ITEM( TASKname ,objeto.ObjDat.AdH.MainTxt_2nd_ID));

		// Each branch passes its own parameter array, holding the object ID, alongside the task
		// and texture ID.
		string[] matrix_params={"imageHistology_params",objeto.informacion.ID() ,"_Part3D"};		

			ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(TI,objeto.ObjDat.AdH.MainTxt_2nd_ID, matrix_params, ALL.ENLACER_lib.ATLAS_Instruction.ATLAS_image);
	}

	else
		    if( objeto.informacion.MainTxt_ID != "")// si la textura de modelo principal no es del estandar ( o sea, si ha sido personalizada ) entonces... 
		{
		// Reached only when the histology's secondary main ID is empty.
		string TASKname =
					objeto.informacion.ID()
					+"_MODEL-MAIN_TEXINI_"
					+ objeto.informacion.MainTxt_ID
					+"_"+ ALL.GV.TASKS.subTASKcount;

			ALL.TASK_lib.TASK_ITEM TI=MT.Add_ITEM(new ALL.TASK_lib.TASK_ITEM( TASKname ,objeto.informacion.MainTxt_ID));

		string[] matrix_params={"imageModel_params",objeto.informacion.ID() ,"_Part3D"};		

			ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(TI,objeto.informacion.MainTxt_ID, matrix_params, ALL.ENLACER_lib.ATLAS_Instruction.ATLAS_image);
	}



	// For example, a secondary bump ID "B2" together with a model bump ID "B1" queues only the
	// HISTO-BUMP task for "B2".
	if( objeto.ObjDat.AdH.BumpMap_2nd_ID != "")// si hay multiples texturas, se carga la secundaria adaptada a la primaria
				{
		
					string TASKname =
					objeto.informacion.ID()
							+ "_HISTO-BUMP_TEXINI_"
							+ objeto.ObjDat.AdH.BumpMap_2nd_ID
							+"_"+ ALL.GV.TASKS.subTASKcount;
					
					ALL.TASK_lib.TASK_ITEM TI=MT.Add_ITEM(new ALL.TASK_lib.TASK_ITEM( TASKname ,objeto.ObjDat.AdH.BumpMap_2nd_ID));

						string[] matrix_params={"imageHistologyBump_params",objeto.informacion.ID() ,"_Part3D"};		
		
					ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(TI,objeto.ObjDat.AdH.BumpMap_2nd_ID, matrix_params, ALL.ENLACER_lib.ATLAS_Instruction.ATLAS_image);
			}

				else
				if( objeto.informacion.BumpMap_ID != "") // si la textura de NORMALMAPPING principal no es del estandar ( o sea, si ha sido personalizada ) entonces... 
				{
		
					string TASKname =
					objeto.informacion.ID()
							+ "_MODEL-BUMP_TEXINI_"
							+ objeto.informacion.BumpMap_ID
							+"_"+ ALL.GV.TASKS.subTASKcount;
					
					ALL.TASK_lib.TASK_ITEM TI=MT.Add_ITEM(new ALL.TASK_lib.TASK_ITEM( TASKname ,objeto.informacion.BumpMap_ID));

						string[] matrix_params={"imageHistology_params",objeto.informacion.ID() ,"_Part3D"};		
		
					ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(TI,objeto.informacion.BumpMap_ID, matrix_params, ALL.ENLACER_lib.ATLAS_Instruction.ATLAS_image);
			}



			if( objeto.ObjDat.AdH.AlphaTxt_2nd_ID != "")// si hay multiples texturas, se carga la secundaria adaptada a la primaria
			{
			
			string TASKname =
						objeto.informacion.ID()
						+"_HISTO-ALPHA_TEXINI_"
						+ objeto.ObjDat.AdH.AlphaTxt_2nd_ID
						+"_"+ ALL.GV.TASKS.subTASKcount;
			
					ALL.TASK_lib.TASK_ITEM TI=MT.Add_ITEM(new ALL.TASK_lib.TASK_ITEM( TASKname ,objeto.ObjDat.AdH.AlphaTxt_2nd_ID));

					string[] matrix_params={"imageModel_params", objeto.informacion.ID() ,"_Part3DAlpha"};		

			ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(TI,objeto.ObjDat.AdH.AlphaTxt_2nd_ID, matrix_params, ALL.ENLACER_lib.ATLAS_Instruction.ATLAS_image);

		// Logged at error level even though the request has already been queued.
		Debug.LogError("The target Histology Alpha Map Texture has been requested for S3's object.");
			}

		else
				if( objeto.informacion.AlphaTxt_ID != "")// si la textura de ALPHAMAPPING principal no es del estandar ( o sea, si ha sido personalizada ) entonces... 
			{
			
			string TASKname =
						objeto.informacion.ID()
						+"_MODEL-ALPHA_TEXINI_"
						+ objeto.informacion.AlphaTxt_ID
						+"_"+ ALL.GV.TASKS.subTASKcount;
			
					ALL.TASK_lib.TASK_ITEM TI=MT.Add_ITEM(new ALL.TASK_lib.TASK_ITEM( TASKname ,objeto.informacion.AlphaTxt_ID));

					string[] matrix_params={"imageAlpha_params", objeto.informacion.ID() ,"_Part3D"};		

			ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(TI,objeto.informacion.AlphaTxt_ID, matrix_params, ALL.ENLACER_lib.ATLAS_Instruction.ATLAS_image);

		Debug.LogError("The target Alpha Map Texture has been requested for S3's object.");
			}

		    #endregion



			// Unity destroys the component after the current frame, so this setup runs once per
			// object; the abort path above never reaches this line.
			Destroy(GetComponent(typeof(ObjectStarter)));

	}

	/// <summary>
	/// Parses text with float.Parse under the current culture, so null or non-numeric text throws.
	/// </summary>
	internal static float Ⴓ(string text, int key1, int key2)
	{
		return float.Parse(text);
	}
    }
