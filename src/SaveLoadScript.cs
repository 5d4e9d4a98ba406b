/*
 * Holds game progress in static fields that every instance and scene shares, and mirrors them to
 * PlayerPrefs. On Start the audio setting is read, then loadStats checks for the plmney key. If
 * the key exists, the stored values are read back into the statics. If not, newGame is set and
 * saveFirstTimeStats writes starting values. Some loaded keys (noads, the ach and shoe groups) are
 * never written here, and PlayerPrefs.GetInt returns 0 for an absent key.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;



[Serializable]
public class SaveLoadScript : MonoBehaviour
{
	/// <summary>
	/// These are static, so there is one copy per run; loadStats or saveFirstTimeStats fills them,
	/// and other scripts such as ShowAdOnStart read them directly.
	/// </summary>
	[NonSerialized]
	static public int mngmdif;
	/// <summary>
	/// Defaults to 1. Start overrides it from the gmaudio key, which is separate from the progress
	/// keys and is never written in this file.
	/// </summary>
	[NonSerialized]
	static public int musicenable = 1;
	[NonSerialized]
	static public int plmney;
	/// <summary>
	/// Kept as float in memory but saved and loaded through an int cast, so 12.7 is stored as 12
	/// and -3.9 as -3; playrot works the same way.
	/// </summary>
	[NonSerialized]
	static public float playrposx;
	[NonSerialized]
	static public float playrposy;
	[NonSerialized]
	static public float playrposz;
	[NonSerialized]
	static public float playrot;
	[NonSerialized]
	static public int plhat;
	[NonSerialized]
	static public int pltops;
	[NonSerialized]
	static public int plpants;
	[NonSerialized]
	static public int gunb;
	[NonSerialized]
	static public int gunammob;
	[NonSerialized]
	static public int gunc;
	[NonSerialized]
	static public int gunammoc;
	[NonSerialized]
	static public int gund;
	[NonSerialized]
	static public int gunammod;
	[NonSerialized]
	static public int gune;
	[NonSerialized]
	static public int gunammoe;
	[NonSerialized]
	static public int gunf;
	[NonSerialized]
	static public int gunammof;

	/// <summary>
	/// The first weapon starts owned (1) with a large ammo count, and a fresh save gives all six
	/// ammo fields that same value.
	/// </summary>
	[NonSerialized]
	static public int guna = 1;
	[NonSerialized]
	static public int gunammoa = 1997997997;
	/// <summary>
	/// Mission and race counters start at 1, both here and in saveFirstTimeStats.
	/// </summary>
	[NonSerialized]
	static public int actmission = 1;
	[NonSerialized]
	static public int actrace = 1;

	/// <summary>
	/// saveFirstTimeStats writes housesaved without resetting it, so a fresh save stores whatever
	/// the static holds at that moment.
	/// </summary>
	[NonSerialized]
	static public int housesaved;
	[NonSerialized]
	static public int shousea;
	[NonSerialized]
	static public int shouseb;
	[NonSerialized]
	static public int shousec;
	[NonSerialized]
	static public int shoused;
	[NonSerialized]
	static public int shadows;
	/// <summary>
	/// Loaded only from an existing save and read by ShowAdOnStart; no method here writes the noads
	/// key.
	/// </summary>
	[NonSerialized]
	static public int noads;

	[NonSerialized]
	static public int outfita;
	[NonSerialized]
	static public int outfitb;
	[NonSerialized]
	static public int outfitc;

	/// <summary>
	/// Saved under the keys hrswstle and hrsmp, not under the field names.
	/// </summary>
	[NonSerialized]
	static public int horsewhistle;
	[NonSerialized]
	static public int horseshoemap;

	[NonSerialized]
	static public bool battleWon;

	/// <summary>
	/// Loaded from the keys achuncka to achunckj, which this file never writes, so they read 0
	/// until those keys exist.
	/// </summary>
	[NonSerialized]
	static public int acha;
	[NonSerialized]
	static public int achb;
	[NonSerialized]
	static public int achc;
	[NonSerialized]
	static public int achd;
	[NonSerialized]
	static public int ache;
	[NonSerialized]
	static public int achf;
	[NonSerialized]
	static public int achg;
	[NonSerialized]
	static public int achh;
	[NonSerialized]
	static public int achi;
	[NonSerialized]
	static public int achj;

	/// <summary>
	/// saveFirstTimeStats zeroes these but stores none of them; loadStats reads them from the keys
	/// shoeuncka to shoeunckj.
	/// </summary>
	[NonSerialized]
	static public int shoea;
	[NonSerialized]
	static public int shoeb;
	[NonSerialized]
	static public int shoec;
	[NonSerialized]
	static public int shoed;
	[NonSerialized]
	static public int shoee;
	[NonSerialized]
	static public int shoef;
	[NonSerialized]
	static public int shoeg;
	[NonSerialized]
	static public int shoeh;
	[NonSerialized]
	static public int shoei;
	[NonSerialized]
	static public int shoej;

	/// <summary>
	/// True only when loadStats found no plmney key and created a fresh save instead.
	/// </summary>
	[NonSerialized]
	static public bool newGame;


	/// <summary>
	/// gmaudio is read first, but on a first run saveFirstTimeStats then sets musicenable back to
	/// 1, so a stored audio choice only survives when a save already exists.
	/// </summary>
	public virtual void Start()
	{
		if (PlayerPrefs.HasKey("gmaudio")==true)
			musicenable=PlayerPrefs.GetInt("gmaudio");

		loadStats ();
	}

	/// <summary>
	/// Resets the statics to starting values, then writes most of them. playrot and housesaved are
	/// written without being reset, and musicenable is reset but not stored.
	/// </summary>
	public virtual void saveFirstTimeStats()
	{
		//econ
		actmission=1;
		actrace = 1;
		musicenable=1;
		plmney=0;
		guna=1;
		gunammoa=1997997997;
		gunb=0;
		gunammob=1997997997;
		gunc=0;
		gunammoc=1997997997;
		gund=0;
		gunammod=1997997997;
		gune=0;
		gunammoe=1997997997;
		gunf=0;
		gunammof=1997997997;

		horseshoemap=0;
		horsewhistle=0;
		shadows = 0;

		//plr
		plpants=0;
		pltops=0;
		plhat=0;
		//house
		shousea=0;
		shouseb=0;
		shousec=0;
		shoused=0;

		outfita = 0;
		outfitb = 0;
		outfitc = 0;

		playrposx=0;
		playrposy=0;
		playrposz=0;



		shoea = 0;
		shoeb = 0;
		shoec = 0;
		shoed = 0;
		shoee = 0;
		shoef = 0;
		shoeg = 0;
		shoeh = 0;
		shoei = 0;
		shoej = 0;

		//plr
		PlayerPrefs.SetInt("plmney", plmney);

		PlayerPrefs.SetInt("playrposx", (int) playrposx);
		PlayerPrefs.SetInt("playrposy", (int) playrposy);
		PlayerPrefs.SetInt("playrposz", (int) playrposz);
		PlayerPrefs.SetInt("playrot", (int) playrot);

		PlayerPrefs.SetInt("plhat", plhat);
		PlayerPrefs.SetInt("pltops", pltops);
		PlayerPrefs.SetInt("plpants", plpants);

		PlayerPrefs.SetInt("hrsmp", horseshoemap);
		PlayerPrefs.SetInt("hrswstle", horsewhistle);

		PlayerPrefs.SetInt("guna", guna);
		PlayerPrefs.SetInt("gunammoa", gunammoa);
		PlayerPrefs.SetInt("gunb", gunb);
		PlayerPrefs.SetInt("gunammob", gunammob);
		PlayerPrefs.SetInt("gunc", gunc);
		PlayerPrefs.SetInt("gunammoc", gunammoc);
		PlayerPrefs.SetInt("gund", gund);
		PlayerPrefs.SetInt("gunammod", gunammod);
		PlayerPrefs.SetInt("gune", gune);
		PlayerPrefs.SetInt("gunammoe", gunammoe);
		PlayerPrefs.SetInt("gunf", gunf);
		PlayerPrefs.SetInt("gunammof", gunammof);

		PlayerPrefs.SetInt("housesaved", housesaved);
		PlayerPrefs.SetInt("shousea", shousea);
		PlayerPrefs.SetInt("shouseb", shouseb);
		PlayerPrefs.SetInt("shousec", shousec);
		PlayerPrefs.SetInt("shoused", shoused);

		PlayerPrefs.SetInt("outfita", outfita);
		PlayerPrefs.SetInt("outfitb", outfitb);
		PlayerPrefs.SetInt("outfitc", outfitc);


		PlayerPrefs.SetInt("actmission", actmission);

		PlayerPrefs.SetInt("actrace", actrace);

		PlayerPrefs.SetInt("shadows", shadows);
	}

	public virtual void loadStats()
	{
		//econ
		if (PlayerPrefs.HasKey("plmney")==true) {

			newGame=false;

			noads=PlayerPrefs.GetInt("noads");

			plmney=PlayerPrefs.GetInt("plmney");
			shadows=PlayerPrefs.GetInt("shadows");

			playrposx=PlayerPrefs.GetInt("playrposx");
			playrposy=PlayerPrefs.GetInt("playrposy");
			playrposz=PlayerPrefs.GetInt("playrposz");
			playrot=PlayerPrefs.GetInt("playrot");

			plhat=PlayerPrefs.GetInt("plhat");
			pltops=PlayerPrefs.GetInt("pltops");
			plpants=PlayerPrefs.GetInt("plpants");

			horseshoemap=PlayerPrefs.GetInt("hrsmp");
			horsewhistle=PlayerPrefs.GetInt("hrswstle");

			guna=PlayerPrefs.GetInt("guna");
			gunammoa=PlayerPrefs.GetInt("gunammoa");
			gunb=PlayerPrefs.GetInt("gunb");
			gunammob=PlayerPrefs.GetInt("gunammob");
			gunc=PlayerPrefs.GetInt("gunc");
			gunammoc=PlayerPrefs.GetInt("gunammoc");
			gund=PlayerPrefs.GetInt("gund");
			gunammod=PlayerPrefs.GetInt("gunammod");
			gune=PlayerPrefs.GetInt("gune");
			gunammoe=PlayerPrefs.GetInt("gunammoe");
			gunf=PlayerPrefs.GetInt("gunf");
			gunammof=PlayerPrefs.GetInt("gunammof");

			housesaved=PlayerPrefs.GetInt("housesaved");
			shousea=PlayerPrefs.GetInt("shousea");
			shouseb=PlayerPrefs.GetInt("shouseb");
			shousec=PlayerPrefs.GetInt("shousec");
			shoused=PlayerPrefs.GetInt("shoused");

			outfita=PlayerPrefs.GetInt("outfita");
			outfitb=PlayerPrefs.GetInt("outfitb");
			outfitc=PlayerPrefs.GetInt("outfitc");


			actmission=PlayerPrefs.GetInt("actmission");

			actrace=PlayerPrefs.GetInt("actrace");

			//teljesítmény
			acha=PlayerPrefs.GetInt("achuncka");
			achb=PlayerPrefs.GetInt("achunckb");
			achc=PlayerPrefs.GetInt("achunckc");
			achd=PlayerPrefs.GetInt("achunckd");
			ache=PlayerPrefs.GetInt("achuncke");
			achf=PlayerPrefs.GetInt("achunckf");
			achg=PlayerPrefs.GetInt("achunckg");
			achh=PlayerPrefs.GetInt("achunckh");
			achi=PlayerPrefs.GetInt("achuncki");
			achj=PlayerPrefs.GetInt("achunckj");

			shoea=PlayerPrefs.GetInt("shoeuncka");
			shoeb=PlayerPrefs.GetInt("shoeunckb");
			shoec=PlayerPrefs.GetInt("shoeunckc");
			shoed=PlayerPrefs.GetInt("shoeunckd");
			shoee=PlayerPrefs.GetInt("shoeuncke");
			shoef=PlayerPrefs.GetInt("shoeunckf");
			shoeg=PlayerPrefs.GetInt("shoeunckg");
			shoeh=PlayerPrefs.GetInt("shoeunckh");
			shoei=PlayerPrefs.GetInt("shoeuncki");
			shoej=PlayerPrefs.GetInt("shoeunckj");


		}
		else
		{
			newGame=true;
			// Writes the defaults so the next launch finds plmney and loads them.
			saveFirstTimeStats();
		}

	}

	public virtual void Main()  {}
}
