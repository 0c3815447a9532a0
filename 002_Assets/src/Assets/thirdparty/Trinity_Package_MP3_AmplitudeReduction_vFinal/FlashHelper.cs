/*
 * Keeps a fixed-size pool of FlashMsg slots, where a slot is free if it is null or its NULL flag
 * is set. Initialize fills the pool with empty messages, AddMsg writes into the first free slot,
 * DelMsg removes an entry and shifts the rest left, and FindNext returns the first live one. Every
 * scan stops at the first null.
 */
using UnityEngine;

[System.Serializable]
public class FlashHelper
{
	
	public int count = 0;
	public FlashMsg[] msg_array = new FlashMsg[50];
	
	public FlashHelper()
	{
	}
	
	
	//###########################################################
	public void Initialize(int length)
	{
		int i = 0;
		// Replaces the whole array, dropping any stored messages, but leaves count unchanged.
		msg_array = new FlashMsg[length];

		for (i = 0; i < length; i++)
		{
			msg_array[i] = new FlashMsg();
		}
	}
	
	
	//###########################################################
	public void Clear()
	{
		int i = 0;
		for (i = 0; i < msg_array.Length; i++)
		{
			if (msg_array[i] != null)
			{
				msg_array[i].NULL = true;
				msg_array[i].md5_id = string.Empty;
				msg_array[i].msg = string.Empty;
				msg_array[i].msg_translated = string.Empty;
			}
			else
			{
				// A null ends the scan, so slots after the first null are not cleared.
				break;
			}
		}
		
		count = 0;
	}
	
	
	//*************************************************************
	public FlashMsg AddMsg(FlashMsg FM)
	{
		int i = 0;
		// If no slot is free, FM is not stored and count is not changed, but FM is still returned.
		for (i = 0; i < msg_array.Length; i++)
		{
			if (msg_array[i] == null)
			{
				msg_array[i] = FM;
				count++;
				break;
			}
			else
			{
				if (msg_array[i].NULL)
				{
					msg_array[i] = FM;
					count++;
					break;
				}
			}
		}
		return FM;
	}
	
	
	//*************************************************************
	public void DelMsg(FlashMsg FM)
	{
		int i = 0;
		int j = 0;
		for (i = 0; i < msg_array.Length-1; i++)
		{
			if (msg_array[i] == FM)
			{
				j = i;
				break;
			}
		}
		
		// Shifting left keeps the remaining messages in order. The refilled last slot stays
		// non-null, so later scans do not stop early.
		for (i = j; i < msg_array.Length-1; i++)
		{
			msg_array[i] = msg_array[i+1];
		}
		
		msg_array[msg_array.Length-1] = new FlashMsg();
		
		count--;
	}
	
	
	//*************************************************************
	public FlashMsg FindNext()
	{
		int i = 0;
		for (i = 0; i < msg_array.Length; i++)
		{
			if (msg_array[i] != null)
			{
				if (!msg_array[i].NULL)
				{
					return msg_array[i];
				}
			}
			else
			{
				return null;
			}
		}
		return null;
	}
	
	
	//*************************************************************
	public FlashMsg FindByMD5ID(string MD5ID)
	{
		int i = 0;
		for (i = 0; i < msg_array.Length; i++)
		{
			if (msg_array[i] != null)
			{
				if (msg_array[i].md5_id == MD5ID)
				{
					return msg_array[i];
				}
			}
			else
			{
				return null;
			}
		}
		return null;
	}

	internal static System.Xml.XmlNode Ⴈ(System.Xml.XmlNodeList list, int index, int key1, int key2)
	{
		// Returns the node at index; key1 and key2 are not used.
		return list[index];
	}
}
