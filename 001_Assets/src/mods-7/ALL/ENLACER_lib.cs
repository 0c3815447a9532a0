/*
 * Coroutine that sends one pending download request and stores its response. It registers the
 * request as an in-progress record and adds multipack size estimates to the global byte total. It
 * then waits until no other download runs and the connection is usable, and builds request fields
 * from the content type. The request is sent as a POST form or a GET query through WWW, and the
 * coroutine waits until the response completes or the record's time-limit flag is set. Results go
 * into the record, which is passed to the post-process step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace ALL
{
public static partial class ENLACER_lib
{
	public partial class DOWNLOAD_HELPER
	{
	IEnumerator HTTP_DOWNLOADER (DESCARGA_PENDIENTE DP, MonoBehaviour MB)
	{			
		GV.AH.check();
		
		// The frame number serves only as a tag that links this request's log lines.
		int LOCK_REQ = Time.frameCount;
		
		// An empty array guarantees later code sees a non-null container.
		if (DP.recipiente == null)
			{DP.recipiente = new string[0];}
		
		Application.runInBackground = true; // CRITICAL TO PROCESS DISPLAYED PROGRESS
		

		ARCHIVO_DESCARGANDOSE AD =  Anadir_DESCARGA_EN_CURSO (DP);
		
		
		// For a multipack, estimated sizes of non-null subpackages are summed: 200 and 300 Kb give
		// 500, which is also added to the global total.
		if( AD.DP.MultiPACK	)
		{
			foreach(SubPaquete SP in AD.DP.SubPaquetes)
			{
				if 	(SP == null)
				{
				continue;
				}
			
				AD.EstimatedPaqSize += SP.EstimatedDownloadSizeKb;
			}
			
			GV.ENLACER.BytesToDownload+= AD.EstimatedPaqSize;
		}	
			
			
			
		// Serialises downloads: a request waits while another runs or while the connection is
		// lost, unless it is itself reconnecting.
		while ( GV.ENLACER.Descargas_Actuales > 0	||	( GV.ENLACER.Connection == GV_packs.ConnectioState.Lost	&&	!DP.Reconnecting	) )
		{
			yield return new WaitForEndOfFrame();	
		}
		GV.ENLACER.Descargas_Actuales++;
		
		if( DP.MultiPACK )
		{	
			// A multipack replaces any parameter values with one generated listing, so only index
			// 0 carries a value.
			DP.ParamFieldsValues = new string[]{GenerarListadoDeSubpaquetes(DP.SubPaquetes)};
		}	
		
		RequestType ReqTyp = DP.CT.requestType;	
		string RKey = ENC_lib.Generate_Rkey();	
		
		
			// Cacheable requests use the fixed key "1" rather than a generated one.
			if(ReqTyp == RequestType.GET_CACHEABLE	)
			{ 
			RKey = "1";	
			}
		
		string INSTRUCTION = DP.Instruction.ToString();
	
				if(DP.CT != null)
				{
					if(DP.CT.SpecialFields != null)
					{
						// Each recognised marker adds one field named marker plus suffix, for
						// example "L_" gives "L_LANG" holding the user's language.
						for(int si = 0;	si < DP.CT.SpecialFields.Length;	si++)
						{
							if(DP.CT.SpecialFields[si] == "FU_")
							{   
								if(DP.RI.ITEM_ID == "")
								{
								Debug.LogError	("EMPTY ITEM ID - INSTRUCTION: " + DP.Instruction);
								}
								
							AddObfuscatedField(DP.CT.SpecialFields[si] + "INSTRUCTION",DP.RI.ITEM_ID,RKey);
							}
							
							if(DP.CT.SpecialFields[si] == "L_")
							{   
							AddObfuscatedField(DP.CT.SpecialFields[si] + "LANG", GV.USER.Language.ToString()	,RKey);
							}
						
							if(DP.CT.SpecialFields[si] == "VE_")
							{   
							AddObfuscatedField(DP.CT.SpecialFields[si] + "VERSION", GV.SOFTWARE.CurrentVersion	,RKey);
							}
							
							if(DP.CT.SpecialFields[si] == "PF_")
							{   
							AddObfuscatedField(DP.CT.SpecialFields[si] + "PLATFORM", Application.platform.ToString()	,RKey);
							}
						}
					}
					
					if( DP.ParamFieldsValues != null && DP.CT.ParamFields != null	)
					{
						for(int pi = 0;	pi < DP.CT.ParamFields.Length;	pi++)
						{								
							// Parameters are sent only when this flag is true; otherwise each one
							// is only logged. Values are matched to names by index.
							if(DP.CT.ParamFields_StrToPHP	)
							{    
							AddObfuscatedField(DP.CT.ParamFields[pi], DP.ParamFieldsValues[pi] ,RKey);
							}
							else
							{
							Debug.LogWarning	("PARAM FIELD NOT SENT: " + DP.CT.ParamFields[pi]	);
							}
						}
					}
					
					if(DP.RI.DataHash != "")
					{   
					AddObfuscatedField("PA_ITEM_DATA_HASH", DP.RI.DataHash	,RKey);
					}
				}
			
			AddObfuscatedField("VERSION", GV.SOFTWARE.CurrentVersion	,RKey);
			AddObfuscatedField("INSTRUCTION", INSTRUCTION	,RKey);
			
			if(DP.CT.Credentials == CredsType.I	||	DP.CT.Credentials == CredsType.IP)
			{
			AddObfuscatedField("USER_ID", GV.USER.CREDS.GetId()	,RKey);
			Debug.Log	("USER ID: " + GV.USER.CREDS.GetId());
			}
			
			if(DP.CT.Credentials == CredsType.IP)
			{
			AddObfuscatedField("PASSHASH", GV.USER.CREDS.GetPasshash()	,RKey);
			}
			

			string URL_TO_CALL = "";	
			
				if(ReqTyp == RequestType.POST	)
				{
					Debug.Log	(LOCK_REQ + " POST REQUEST - INSTRUCTION: " + DP.Instruction + " - SERVER: " + DP.ServerUrl());
				}
			
				// GET variants put the fields in the query string; cacheable calls pass true.
				if(ReqTyp == RequestType.GET	)
				{
					URL_TO_CALL = DP.ServerUrl() + "?" + FieldsToGet(RKey,false);
				
					Debug.LogWarning	(LOCK_REQ + " GET REQUEST - URL LENGTH: " + URL_TO_CALL.Length + " - INSTRUCTION: " + DP.Instruction + " - SERVER: " + DP.ServerUrl());
				}	
			
			
				if(ReqTyp == RequestType.GET_CACHEABLE)
				{
					URL_TO_CALL = DP.ServerUrl() + "?" + FieldsToGet(RKey,true);
				
					Debug.LogWarning	(LOCK_REQ + " GET CACHEABLE REQUEST - URL LENGTH: " + URL_TO_CALL.Length + " - INSTRUCTION: " + DP.Instruction + " - SERVER: " + DP.RI.ITEM_ID + " - RECONNECTING: " + DP.Reconnecting + " - SERVER URL: " + DP.ServerUrl());
				}
				
			WWW DOWNLOAD_PROGRESS = new WWW(null);
			
			// The check coroutine is started with the record before the WWW request is created.
			if(ReqTyp == RequestType.POST)	
			{
				WWWForm FORM = new WWWForm();
				FieldsToForm(ref FORM, RKey );
				MB.StartCoroutine(Check_WWW_Process(AD));
			DOWNLOAD_PROGRESS = new WWW(DP.ServerUrl(), FORM);}  
			
			
				if( 			ReqTyp == RequestType.GET	||	ReqTyp == RequestType.GET_CACHEABLE	)
				{
				MB.StartCoroutine(Check_WWW_Process(AD));
				DOWNLOAD_PROGRESS = new WWW(URL_TO_CALL);}	
			
			
			
			// The loop ends when WWW finishes or when AD.error_timelimit turns true.
			while(DOWNLOAD_PROGRESS.isDone == false	&&	 (AD.error_timelimit	== false	)	) 
			{
			yield return new WaitForEndOfFrame();
			}	
			
			// On timeout, no response data is copied, so the record keeps its earlier values.
			if( (AD.error_timelimit	== false	)	)	 
			{ // FULLY DOWNLOADED - OR JUST ERRORS
			
				AD.responseHeaders = DOWNLOAD_PROGRESS.responseHeaders;
				AD.bytes = DOWNLOAD_PROGRESS.bytes;
				AD.WWWerror = DOWNLOAD_PROGRESS.error;
			}
			else
			{ // CONNECTION TIMED OUT WITHOUT RESPONSE
			Debug.LogError	("CONNECTION TIMED OUT - INSTRUCTION: " + AD.DP.Instruction + " - ITEM: " + AD.DP.RI.ITEM_ID);
			}
			
			// Post-processing runs for both completed and timed-out requests.
			DOWNLOAD_And_DECRYPT_XML_POSTPROCESS(AD, MB);
	}
	}
}
}
