/*
 * Keeps a growable queue of pending recipients, each carrying an ID, a task item and a string
 * array. anadir_RECIPIENTE_PENDIENTE puts a new entry in the first empty or NULL-flagged slot.
 * Comprobar_recipientes returns the first entry that accepts a given object ID, which marks that
 * entry reviewed. Limpiar_Cola_de_pendientes or PackReadyToTransform then remove reviewed entries.
 * count tracks live entries and lets lookups stop early once it reaches zero.
 */
using UnityEngine;

namespace ALL
{
	public class RECIPIENTES_PENDIENTES_mainclass
	{
		public class RECIPIENTE_PENDIENTE:ATLAS_OBJECT
		{
			public TASK_lib.TASK_ITEM TI;
			public string[] recipiente;

			public Transform recipiente_transform;

			public bool pendiente_de_revision=false;
			public bool revisado=false;
			/// <summary>
			/// Returns true at most once. Only an entry still pending review and not yet reviewed
			/// is checked with Ⴐ, and a match sets revisado so later calls return false.
			/// </summary>
			public bool MustBeProcessed(string ID)
			{
				bool redundante=false;
				if(pendiente_de_revision)
				{
					redundante = revisado==true;
				}
				else
					redundante = true;

				if(redundante)
					return false;
				if(ASIGNADORES_lib.Ⴐ(this.ID(), ID, 122, 90))
				{
					revisado = true;
					return true;
				}
				
				return false;
			}
		}
		/// <summary>
		/// Prints the index and ID of each live entry, skipping null and NULL-flagged slots.
		/// </summary>
		public void Log()
		{
			
			for(int rec=0; rec<recipientes.Length; rec++)
			{
				if(recipientes[rec]==null || recipientes[rec].NULL)
					continue;
				UnityEngine.Debug.Log("ALM->"+rec+": "+recipientes[rec].ID());
			}
		}
		
		public int count=0;
		public RECIPIENTE_PENDIENTE[] recipientes=new RECIPIENTE_PENDIENTE[1000];
		public void anadir_RECIPIENTE_PENDIENTE(TASK_lib.TASK_ITEM TI,string ID ,string[] recipiente)
		{
			RECIPIENTE_PENDIENTE R = new RECIPIENTE_PENDIENTE();
			R.SetID(ID);
			R.TI=TI;
			R.recipiente = recipiente;
			R.pendiente_de_revision=true;
			R.revisado = false;
			// ultimo ends on the slot that was filled or, when no slot is free, on the last index.
			int ultimo=0;
			for(int i=0; i<recipientes.Length; i++)
			{
				ultimo=i;
				if(recipientes[i]==null)
				{
					recipientes[i]=R;
					count++;
					
					break;
				}
				
				if(recipientes[i].NULL)
				{	
					recipientes[i]=R;
					count++;
					
					break;
				}
			}
			// Reaching the last slot grows the array through MEM_lib.Grow_Builtin. With 1000
			// slots, filling slot 999 triggers it.
			if(ultimo>recipientes.Length-2)
			{
				UnityEngine.Debug.LogWarning(ATLAS_XmlDocument.Ⴍ(403475679, 0));
				MEM_lib.Grow_Builtin<ALL.RECIPIENTES_PENDIENTES_mainclass.RECIPIENTE_PENDIENTE>(ref recipientes);
			}
			
		}
		public void Limpiar_Cola_de_pendientes()
		{
			for(int i=0; i<recipientes.Length; i ++)
			{
				if(recipientes[i]==null)
				continue;
				if(!recipientes[i].revisado)
					continue;
				// Reviewed entries become NULL-flagged placeholders rather than null, so anadir
				// can reuse the slot. A placeholder is not reviewed, so repeated calls do not
				// decrement count for it again.
				recipientes[i] = new RECIPIENTE_PENDIENTE();
				recipientes[i].NULL=true;
				count--;
			}
			
		}
		public RECIPIENTE_PENDIENTE Comprobar_recipientes(string OBJ_ID)
		{
			RECIPIENTE_PENDIENTE returning=null;
			for(int rb=0; rb<recipientes.Length; rb++)
			{
				if(recipientes[rb]==null)
				{
					if(count==0)
						return null;
					continue;
				}
				if(recipientes[rb].NULL)
				{
					if(count==0)
						return null;
					continue;
				}
				if(recipientes[rb].MustBeProcessed(OBJ_ID))
				{
					returning = recipientes[rb];
					
					// When the match sits in slot 0 and count is at least 2, the entry at index
					// count moves into slot 0 and its old slot is nulled. E.g. with count 3, slot
					// 3 moves to slot 0.
					if(count>=2 && rb==0)
					{
						recipientes[rb] = recipientes[count];
						recipientes[count] = null;
					}
					return returning;
					
				}
			}
			return returning;
		}

		/// <summary>
		/// Decodes the Base64 text; both key arguments are ignored.
		/// </summary>
		internal static byte[] Ⴓ(string text, int key1, int key2)
		{
			return System.Convert.FromBase64String(text);
		}

		// compacta la cola: los recipientes aun por revisar pasan al principio y count vuelve a contarlos
		public void PackReadyToTransform()
		{
			int n=0;
			for(int i=0; i<recipientes.Length; i++)
			{
				RECIPIENTE_PENDIENTE R = recipientes[i];
				// Because n never passes i, writing slot n never overwrites an entry not yet read.
				// Clearing each slot first leaves every slot from n on null.
				recipientes[i]=null;
				if(R==null || R.NULL || R.revisado)
					continue;
				recipientes[n]=R;
				n++;
			}
			count=n;
		}
	}
}
