/*
 * Draws an on-screen touch joystick with the legacy GUI and publishes its deflection as sonuc, a
 * vector no longer than 1. Start resolves the size and radius and, in fixed mode, places
 * joystickRect at a corner offset by pixels or screen percentages; with dinamikKonumlandir,
 * placement waits until a touch begins on the screen half chosen by id. Update claims one finger
 * by fingerId and feeds its moves to JoystickKimildat, which clamps the point to the movement
 * circle and updates both the drawn knob and sonuc. When that finger is gone, sonuc returns to
 * zero. OnGUI draws the knob with alpha gorunurluk, which fades in dynamic mode.
 */
using UnityEngine;


public enum HareketModu
{
	XveY,
	SadeceX,
	SadeceY
}

public enum ReferansNoktasi
{
	SolAlt,
	SolUst,
	SagAlt,
	SagUst
}

[System.Serializable]
public class Joystick : MonoBehaviour 
{
	public Texture2D joystickTexture;
	public int id;
	public int joystickEbat = 128;
	public int hareketAlaniYaricap = 128;
	/// <summary>
	/// Resolved pixel size and radius: percentage-based only in fixed mode with
	/// yuzdeSistemiKullanEbat, otherwise copied from joystickEbat and hareketAlaniYaricap.
	/// </summary>
	int joystickEbatUsage;
	int hareketAlaniYaricapUsage;
	public float joystickEbatYuzde = 15;
	public float hareketAlaniYaricapYuzde = 15;


	public HareketModu hareketEkseni;
	public ReferansNoktasi referansNoktasi;

	
	public bool yuzdeSistemiKullanEbat;
	public bool yuzdeEbatYatayMi;
	public bool yuzdeSistemiKullanUzaklik = true;
	public bool dinamikKonumlandir;

	public int yatayBoslukPixel = 128;
	public int dikeyBoslukPixel = 128;
	public float yatayBoslukYuzde = 15;
	public float dikeyBoslukYuzde = 15;

	[HideInInspector]
	public Vector2 sonuc = Vector2.zero;
	
	/// <summary>
	/// Resting area in GUI coordinates (origin top-left); in fixed mode a touch must begin inside
	/// it to claim the joystick.
	/// </summary>
	public Rect joystickRect;
	
	/// <summary>
	/// Where the knob is drawn; it follows the finger and snaps back to joystickRect on release.
	/// </summary>
	Rect joystickGorunumRect;
	
	Vector2 merkezNoktasi;
	float gorunurluk = 1;
	/// <summary>
	/// fingerId of the claimed touch, or -1 while free.
	/// </summary>
	int parmakId = -1;

	void Start () 
	{
		if(!dinamikKonumlandir)
		{
			int joystickEbatUsageTemp = 0;
			int hareketAlaniYaricapUsageTemp = 0;
			
			if(yuzdeSistemiKullanEbat)
			{
				if(yuzdeEbatYatayMi)
				{
					joystickEbatUsageTemp = (int)(Screen.width * joystickEbatYuzde/100);
					hareketAlaniYaricapUsageTemp = (int)(Screen.width * hareketAlaniYaricapYuzde/100);
				}
				else
				{
					joystickEbatUsageTemp = (int)(Screen.height * joystickEbatYuzde/100);
					hareketAlaniYaricapUsageTemp = (int)(Screen.height * hareketAlaniYaricapYuzde/100);
				}
			}
			else
			{
				joystickEbatUsageTemp = joystickEbat;
				hareketAlaniYaricapUsageTemp = hareketAlaniYaricap;
			}
			
			int yatayBoslukUsage = 0;
			int dikeyBoslukUsage = 0;
			
			if(yuzdeSistemiKullanUzaklik)
			{
				yatayBoslukUsage = (int)(Screen.width * yatayBoslukYuzde/100);
				dikeyBoslukUsage = (int)(Screen.height * dikeyBoslukYuzde/100);
			}
			else 
			{
				yatayBoslukUsage = yatayBoslukPixel;
				dikeyBoslukUsage = dikeyBoslukPixel;
			}
			
			// Example: a 1920x1080 screen with 15% height-based size gives 162 px, and 15% spacing
			// gives 288 and 162, so SolAlt yields Rect(288, 756, 162, 162) and center (369, 837);
			// the halving is integer division.
			if(referansNoktasi == ReferansNoktasi.SolAlt)
				joystickRect = new Rect(yatayBoslukUsage, Screen.height - dikeyBoslukUsage - joystickEbatUsageTemp, joystickEbatUsageTemp, joystickEbatUsageTemp);
			
			else if(referansNoktasi == ReferansNoktasi.SolUst)
				joystickRect = new Rect(yatayBoslukUsage, dikeyBoslukUsage, joystickEbatUsageTemp, joystickEbatUsageTemp);
			
			else if(referansNoktasi == ReferansNoktasi.SagAlt)
				joystickRect = new Rect(Screen.width - yatayBoslukUsage - joystickEbatUsageTemp ,Screen.height - dikeyBoslukUsage - joystickEbatUsageTemp, joystickEbatUsageTemp, joystickEbatUsageTemp);

			else
				joystickRect = new Rect(Screen.width - yatayBoslukUsage - joystickEbatUsageTemp , dikeyBoslukUsage, joystickEbatUsageTemp, joystickEbatUsageTemp);
	
			joystickGorunumRect = joystickRect;
			merkezNoktasi = new Vector2(joystickRect.x + joystickEbatUsageTemp/2, joystickRect.y + joystickEbatUsageTemp/2);
			
			joystickEbatUsage = joystickEbatUsageTemp;
			hareketAlaniYaricapUsage = hareketAlaniYaricapUsageTemp;
		}
		else
		{
			joystickEbatUsage = joystickEbat;
			hareketAlaniYaricapUsage = hareketAlaniYaricap;
			
			// Invisible and zero-sized until a touch spawns it.
			gorunurluk = 0;
			joystickGorunumRect = new Rect(0,0,0,0);
		}
	}
	
	void Update()
	{
		bool varmi = false;
		foreach(Touch tara in Input.touches)
		{
			if(parmakId == -1)
			{
				if(tara.phase == TouchPhase.Began)
				{
					if(dinamikKonumlandir)
					{
						// Touch y counts from the bottom and GUI y from the top, hence the
						// Screen.height flips.
						if(JoystickOlusturulsunMu(new Vector2(tara.position.x, Screen.height - tara.position.y)))
						{
							parmakId = tara.fingerId;
							varmi = true;							
							
							joystickRect = new Rect(tara.position.x - joystickEbatUsage/2,  Screen.height - tara.position.y - joystickEbatUsage/2, joystickEbatUsage, joystickEbatUsage);
							joystickGorunumRect = joystickRect;
							// The center is the touch point, and sonuc stays zero until the finger
							// moves because JoystickKimildat is not called here.
							merkezNoktasi = new Vector2(tara.position.x, joystickRect.y + joystickEbatUsage/2);
						}
					}
					else if(joystickRect.Contains(new Vector2(tara.position.x, Screen.height - tara.position.y)))
					{						
						parmakId = tara.fingerId;
						JoystickKimildat(tara.position);
						varmi = true;	
					}
				}
			}
			else if(parmakId == tara.fingerId)
			{
				// Every phase counts, including the ending touch, so the reset happens on the
				// first frame this fingerId is absent.
				varmi = true;
				
				if(tara.phase == TouchPhase.Moved)
					JoystickKimildat(tara.position);
			}
		}
		
		if(!varmi)
		{
			parmakId = -1;
			sonuc = Vector2.zero;
			joystickGorunumRect = joystickRect;
			
			if(dinamikKonumlandir)
			{
				// At 5 per second, a full fade takes 0.2 s.
				gorunurluk -= Time.deltaTime * 5;
				if(gorunurluk < 0)
					gorunurluk = 0;
			}
		}
		else if(dinamikKonumlandir)
		{
			gorunurluk += Time.deltaTime * 5;
			if(gorunurluk > 1)
				gorunurluk = 1;
		}
	}
	
	public void JoystickKimildat(Vector2 pozisyon)
	{
		// SadeceX pins y to the center, which is already in GUI space; otherwise the touch y is
		// flipped into GUI space.
		if(hareketEkseni == HareketModu.SadeceX)
			pozisyon.y = merkezNoktasi.y;
		else
			pozisyon.y = Screen.height - pozisyon.y;
		
		if(hareketEkseni == HareketModu.SadeceY)
			pozisyon.x = merkezNoktasi.x;
		
		
		// Example: with radius 162 and center (369, 837), the GUI point (693, 837) is pulled back
		// to (531, 837), giving sonuc (1, 0); 81 px above center gives sonuc.y 0.5, since the
		// negation makes up positive.
		if(Vector2.Distance(pozisyon, merkezNoktasi) > hareketAlaniYaricapUsage)
		{
			Vector2 yon = (pozisyon - merkezNoktasi).normalized;
			pozisyon = merkezNoktasi + (yon * hareketAlaniYaricapUsage);
		}
		
		joystickGorunumRect.x = pozisyon.x - joystickEbatUsage/2;
		joystickGorunumRect.y = pozisyon.y - joystickEbatUsage/2;
		
		sonuc = new Vector2((pozisyon.x - merkezNoktasi.x)/hareketAlaniYaricapUsage, -(pozisyon.y - merkezNoktasi.y)/hareketAlaniYaricapUsage);
	}
	
	public bool JoystickOlusturulsunMu(Vector2 pozisyon)
	{
		switch(id)
		{
		case 0:
			// Screen.width/2 is integer division, so a touch exactly on the midline spawns neither
			// id, and any other id never spawns.
			if(pozisyon.x < Screen.width/2)
				return true;
			else
				return false;
		case 1:
			if(pozisyon.x > Screen.width/2)
				return true;
			else
				return false;
		default:
			break;
		}
		return false;
	}
	
	public void OnGUI()
	{
		Color renk = GUI.color;
		// Alpha is set back to 1 after drawing so later GUI draws are not faded.
		renk.a = gorunurluk;
		GUI.color = renk;
		
		GUI.DrawTexture(joystickGorunumRect, joystickTexture);
		
		renk.a = 1;
		GUI.color = renk;
	}
}
