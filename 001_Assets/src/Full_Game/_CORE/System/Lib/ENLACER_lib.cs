/*
 * Tracks whether a resource, identified by ITEM_ID, is already somewhere in the shared ENLACER
 * pipeline held in GV.ENLACER, and keeps the pending-processing queue compacted. The check walks
 * four arrays in turn: frozen atlas entries, pending downloads, active downloads and pending
 * processing. On a match it links the caller's task as a waiting task of the task that owns the
 * matching entry, and a frozen match is also thawed into the processing queue.
 * Reorganizar_Cola_Procesamientos moves one waiting entry forward per call, which matters because
 * several scans here stop at the first null slot.
 */
using ALL;
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace ALL
{
	public static partial class ENLACER_lib
	{
		/// <summary>
		/// Returns true if RI.ITEM_ID appears in any of the four stages. It does not stop after the
		/// first stage that matches, so one call can both thaw a frozen entry and find the same ID
		/// in a later array. TI may be null, in which case no task is linked. An empty ID, or a TI
		/// for a different item, only logs an error and the check goes on.
		/// </summary>
		public static bool Comprobar_Si_se_esta_descargando_actualmente(ENLACER_lib.ResourceInf RI, TASK_lib.TASK_ITEM TI)
		{
			int num = 0;
			bool flag = false;
			{
				if(RI.ITEM_ID == "")
				{
					Debug.LogError("ERROR GRAVE: SE ESTA COPROBANDO LA DESCARGA DE UN ARCHIVO VACIO");
				}
				if(TI != null && TI.ITEM_ID == "")
				{
					Debug.LogError("ERROR GRAVE: SE ESTA COPROBANDO LA DESCARGA DE UNA TAREA SIN ITEM_ID");
				}
				if(TI != null && TI.ITEM_ID != RI.ITEM_ID)
				{
					Debug.LogError("La tarea " + TI.ITEM_ID + " comprueba la descarga de otro archivo: " + RI.ITEM_ID);
				}
				// Only the first Freezed + 20 slots are scanned, capped by the array length; for
				// example, Freezed = 3 on a 100-slot array scans indices 0 to 22.
				for(num = 0; num < Mathf.Min(GV.ENLACER.Freezed + 20, GV.ENLACER.FreezedUntilNeeded.Length); num++)
				{
					ENLACER_lib.ATLAS_PendienteDeProcesamiento aTLAS_PendienteDeProcesamiento = GV.ENLACER.FreezedUntilNeeded[num];
					if(aTLAS_PendienteDeProcesamiento != null)
					{
						if(aTLAS_PendienteDeProcesamiento.esperando)
						{
							if(RI.ITEM_ID == aTLAS_PendienteDeProcesamiento.Data.DP.RI.ITEM_ID)
							{
								flag = true;
								// A matching frozen entry is thawed: a copy goes to the processing
								// queue, its slot is cleared, the frozen queue is reorganized and
								// the count is lowered, so later calls find it in
								// Procesamientos_Pendientes instead.
								Add_Procesamientos_Pendiente(aTLAS_PendienteDeProcesamiento.Data.Copy());
								GV.ENLACER.FreezedUntilNeeded[num] = null;
								Reorganizar_Cola_Freezed();
								GV.ENLACER.Freezed--;
								TASK_lib.TASK_ITEM tI2 = aTLAS_PendienteDeProcesamiento.Data.DP.TI;
								if(TI != null)
								{
									if(tI2 != null)
									{
										tI2.Add_WaitingTask(TI);
									}
								}
								break;
							}
						}
					}
				}
				// Pending downloads are read until the first null slot, which is taken as the end
				// of the used entries.
				ENLACER_lib.DESCARGA_PENDIENTE[] dP = GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY;
				for(int i = 0; i < dP.Length; i++)
				{
					ENLACER_lib.DESCARGA_PENDIENTE dESCARGA_PENDIENTE = dP[i];
					if(dESCARGA_PENDIENTE == null)
					{
						break;
					}
					// For a multi-pack download each sub-package is compared. On a match the
					// sub-package's own task is added to the download's task, only when TI is
					// non-null. The break leaves only the sub-package loop, so later downloads are
					// still scanned.
					if(dESCARGA_PENDIENTE.MultiPACK)
					{
						ENLACER_lib.SubPaquete[] subPaquetes = dESCARGA_PENDIENTE.SubPaquetes;
						for(int j = 0; j < subPaquetes.Length; j++)
						{
							ENLACER_lib.SubPaquete subPaquete = subPaquetes[j];
							if(subPaquete != null)
							{
								if(subPaquete.RI != null)
								{
									if(RI.ITEM_ID == subPaquete.RI.ITEM_ID)
									{
										flag = true;
										TASK_lib.TASK_ITEM tI3 = dESCARGA_PENDIENTE.TI;
										if(TI != null)
										{
											if(tI3 != null)
											{
												tI3.Add_WaitingTask(subPaquete.TI);
											}
										}
										break;
									}
								}
							}
						}
					}
					else if(dESCARGA_PENDIENTE.RI != null)
					{
						if(RI.ITEM_ID == dESCARGA_PENDIENTE.RI.ITEM_ID)
						{
							flag = true;
							TASK_lib.TASK_ITEM tI4 = dESCARGA_PENDIENTE.TI;
							if(TI != null)
							{
								if(tI4 != null)
								{
									tI4.Add_WaitingTask(TI);
								}
							}
							// A single-resource match ends the scan of this array.
							break;
						}
					}
				}
				ENLACER_lib.ARCHIVO_DESCARGANDOSE[] aRCHIVOS_DESCARGANDOSE_ARRAY = GV.ENLACER.ARCHIVOS_DESCARGANDOSE_ARRAY;
				for(int k = 0; k < aRCHIVOS_DESCARGANDOSE_ARRAY.Length; k++)
				{
					ENLACER_lib.ARCHIVO_DESCARGANDOSE aRCHIVO_DESCARGANDOSE = aRCHIVOS_DESCARGANDOSE_ARRAY[k];
					if(aRCHIVO_DESCARGANDOSE == null)
					{
						break;
					}
					// An active-download slot marked vacio ends the scan, as a null slot does.
					if(aRCHIVO_DESCARGANDOSE.vacio)
					{
						break;
					}
					if(aRCHIVO_DESCARGANDOSE.DP.MultiPACK)
					{
						ENLACER_lib.SubPaquete[] subPaquetes2 = aRCHIVO_DESCARGANDOSE.DP.SubPaquetes;
						for(int l = 0; l < subPaquetes2.Length; l++)
						{
							ENLACER_lib.SubPaquete subPaquete2 = subPaquetes2[l];
							if(subPaquete2 != null)
							{
								if(subPaquete2.RI != null)
								{
									if(RI.ITEM_ID == subPaquete2.RI.ITEM_ID)
									{
										flag = true;
										TASK_lib.TASK_ITEM tI5 = aRCHIVO_DESCARGANDOSE.DP.TI;
										if(TI != null)
										{
											if(tI5 != null)
											{
												tI5.Add_WaitingTask(subPaquete2.TI);
											}
										}
										break;
									}
								}
							}
						}
					}
					else if(aRCHIVO_DESCARGANDOSE.DP.RI != null)
					{
						if(RI.ITEM_ID == aRCHIVO_DESCARGANDOSE.DP.RI.ITEM_ID)
						{
							flag = true;
							TASK_lib.TASK_ITEM tI6 = aRCHIVO_DESCARGANDOSE.DP.TI;
							if(TI != null)
							{
								if(tI6 != null)
								{
									tI6.Add_WaitingTask(TI);
								}
							}
							break;
						}
					}
				}
				// Uses the same two-case match against pending processing entries, reading the
				// pack through Data.DP.
				ENLACER_lib.ATLAS_PendienteDeProcesamiento[] procesamientos_Pendientes = GV.ENLACER.Procesamientos_Pendientes;
				for(int m = 0; m < procesamientos_Pendientes.Length; m++)
				{
					ENLACER_lib.ATLAS_PendienteDeProcesamiento aTLAS_PendienteDeProcesamiento2 = procesamientos_Pendientes[m];
					if(aTLAS_PendienteDeProcesamiento2 == null)
					{
						break;
					}
					if(aTLAS_PendienteDeProcesamiento2.Data.DP.MultiPACK)
					{
						ENLACER_lib.SubPaquete[] subPaquetes3 = aTLAS_PendienteDeProcesamiento2.Data.DP.SubPaquetes;
						for(int n = 0; n < subPaquetes3.Length; n++)
						{
							ENLACER_lib.SubPaquete subPaquete3 = subPaquetes3[n];
							if(subPaquete3 != null)
							{
								if(subPaquete3.RI != null)
								{
									if(RI.ITEM_ID == subPaquete3.RI.ITEM_ID)
									{
										flag = true;
										TASK_lib.TASK_ITEM tI7 = aTLAS_PendienteDeProcesamiento2.Data.DP.TI;
										if(TI != null)
										{
											if(tI7 != null)
											{
												tI7.Add_WaitingTask(subPaquete3.TI);
											}
										}
										break;
									}
								}
							}
						}
					}
					else if(aTLAS_PendienteDeProcesamiento2.Data.DP.RI != null)
					{
						if(RI.ITEM_ID == aTLAS_PendienteDeProcesamiento2.Data.DP.RI.ITEM_ID)
						{
							flag = true;
							TASK_lib.TASK_ITEM tI8 = aTLAS_PendienteDeProcesamiento2.Data.DP.TI;
							if(TI != null)
							{
								if(tI8 != null)
								{
									tI8.Add_WaitingTask(TI);
								}
							}
							break;
						}
					}
				}
				return flag;
			}
		}

		/// <summary>
		/// Moves at most one waiting entry per call into the earliest slot before it that is null
		/// or no longer waiting, then clears its old slot.
		/// </summary>
		public static void Reorganizar_Cola_Procesamientos()
		{
			ENLACER_lib.ATLAS_PendienteDeProcesamiento aTLAS_PendienteDeProcesamiento = null;
			int num = 0;
			// The backward search starts at ProcessingPendientes * 2 + 20 and stops before index
			// 0, so an entry at 0 is never moved; for example, ProcessingPendientes = 3 starts the
			// search at 26.
			int num2 = GV.ENLACER.ProcessingPendientes * 2 + 20;
			while(num2 > 0)
			{
				if(GV.ENLACER.Procesamientos_Pendientes[num2] != null)
				{
					if(GV.ENLACER.Procesamientos_Pendientes[num2].esperando)
					{
						aTLAS_PendienteDeProcesamiento = GV.ENLACER.Procesamientos_Pendientes[num2];
						num = num2;
						break;
					}
				}
				num2--;
			}
			// num stays 0 when no waiting entry was found, so there is nothing to move.
			if(num <= 0)
			{
				return;
			}
			// Example: a waiting entry found at 5, with slots 0 and 1 waiting and slot 2 null,
			// moves from 5 to 2. If no free slot lies before 5, the loop reaches i == num and
			// nothing changes.
			for(int i = 0; i < Mathf.Min(GV.ENLACER.ProcessingPendientes * 2 + 20, GV.ENLACER.Procesamientos_Pendientes.Length); i++)
			{
				if(i == num)
				{
					break;
				}
				if(GV.ENLACER.Procesamientos_Pendientes[i] == null)
				{
					GV.ENLACER.Procesamientos_Pendientes[num] = null;
					GV.ENLACER.Procesamientos_Pendientes[i] = aTLAS_PendienteDeProcesamiento;
					Debug.Log("Reorganizando de " + num + " a " + i);
					break;
				}
				if(!GV.ENLACER.Procesamientos_Pendientes[i].esperando)
				{
					GV.ENLACER.Procesamientos_Pendientes[num] = null;
					GV.ENLACER.Procesamientos_Pendientes[i] = aTLAS_PendienteDeProcesamiento;
					Debug.Log("Reorganizando de " + num + " a " + i);
					break;
				}
			}
		}
	}
}
