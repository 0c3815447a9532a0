/*
 * Holds one timed on-screen message: its text, a hash of that text, a type, a position, an
 * optional texture and fade-in, hold and fade-out timings. Every constructor except the
 * parameterless one funnels into SetFlashMsg, which fills the fields and clears NULL. The
 * parameterless one leaves NULL true, which FlashHelper treats as an empty, reusable slot.
 */
using UnityEngine;

[System.Serializable]
public class FlashMsg : ALL.ATLAS_OBJECT
{
	public Texture2D TX = null;
	public flashtype flashtype = flashtype.undefined;
	public flashpos flashpos = flashpos.undefined;
	public float duration = 0f;
	public float fadingIN_length = 0f;
	public float fadingIN_t = 0f;
	public float fadingIN_percent = 0f;
	public float remaining = 0f;
	public bool fadingIN = true;
	public bool ready = false;
	public float fadingOUT_length = 0f;
	public float fadingOUT_percent = 1f;
	public float fadingOUT_t = 1f;
	public bool fadingOUT = false;
	
	public string md5_id = string.Empty;
	public string msg = string.Empty;
	public string msg_translated = string.Empty;
	
	//============================================================
	public FlashMsg()
	{
		NULL = true;	//por defecto esta funciones estan desactivadas
	}
	
	//============================================================
	public FlashMsg(string msg, float duration)
	{
		// Fade lengths that are not passed in come from the global defaults in ALL.GV.FLASHMSG.
		SetFlashMsg(msg, duration, flashtype.undefined, flashpos.undefined, ALL.GV.FLASHMSG.FadeIN, ALL.GV.FLASHMSG.FadeOUT, null);
	}
	
	//============================================================
	public FlashMsg(string msg, float duration, flashtype flashtype)
	{
		SetFlashMsg(msg, duration, flashtype, flashpos.undefined, ALL.GV.FLASHMSG.FadeIN, ALL.GV.FLASHMSG.FadeOUT, null);
	}
	
	//============================================================
	public FlashMsg(string msg, float duration, float fadingIN_length, float fadingOUT_length)
	{
		SetFlashMsg(msg, duration, flashtype.undefined, flashpos.undefined, fadingIN_length, fadingOUT_length, null);
	}
	
	//============================================================
	public FlashMsg(string msg, float duration, flashtype flashtype, float fadingIN_length, float fadingOUT_length)
	{
		SetFlashMsg(msg, duration, flashtype, flashpos.undefined, fadingIN_length, fadingOUT_length, null);
	}
	
	//============================================================
	public FlashMsg(string msg, float duration, flashtype flashtype, flashpos flashpos, float fadingIN_length, float fadingOUT_length, Texture2D TX)
	{
		SetFlashMsg(msg, duration, flashtype, flashpos, fadingIN_length, fadingOUT_length, TX);
	}

	//*************************************************************
	private void SetFlashMsg(string msg, float duration, flashtype flashtype, flashpos flashpos, float fadingIN_length, float fadingOUT_length, Texture2D TX)
	{
		this.flashtype = flashtype;
		this.flashpos = flashpos;
		// The id is derived from the message text alone, so two messages with the same text get
		// the same md5_id and FindByMD5ID returns the first of them.
		md5_id = GUI_TABLEVIEWER.DoMD5(msg);
		this.msg = msg;
		this.duration = duration;
		this.fadingIN_length = fadingIN_length;
		this.fadingOUT_length = fadingOUT_length;
		fadingIN_t = 0f;
		// The fade-out clock starts at its full length, while the fade-in clock starts at zero;
		// this overwrites the field default of 1.
		fadingOUT_t = fadingOUT_length;
		// The hold time is what is left after both fades, for example duration 5, fade-in 1 and
		// fade-out 1 give 3; it is not clamped at zero.
		remaining = duration - fadingIN_length - fadingOUT_length;
		this.TX = TX;
		NULL = false;
	}
	
	internal static string Ⴅ(ALL.FOLDERS_lib.SchemeLanguage language, int key1, int key2)
	{
		// Returns the enum member's name; key1 and key2 do not affect the result.
		return language.ToString();
	}

	internal static ALL.HISTOLOGYS_lib.ATLAS_Histology Ⴐ(System.Xml.XmlDocument doc, ALL.ENLACER_lib.ATLAS_PendienteDeProcesamiento PP, int key1, int key2)
	{
		// Passes doc and PP straight to the deserializer and returns its result.
		return ALL.DESERIALIZER_lib.Deserializar_HISTOLOGY_SUBFUNCTION(doc, PP);
	}
}
