/*
 * Stores settings in PlayerPrefs through static properties: stage unlock flags as a 12-character
 * string of 'u' and 'l', a sound flag, a best score and an ads flag. Each getter first writes a
 * default through its own setter when its key is missing, and each setter saves at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class DataSave
{
	private static bool[] _levels;

	public static bool[] levels{

		get{
			// A first read stores only stage 0 as unlocked.
			if(!PlayerPrefs.HasKey("Levels")){
				levels=new bool[]{true,false,false,false,false,false,false, false, false, false, false, false};

			}
			bool[] b = new bool[12];
			string str = PlayerPrefs.GetString("Levels");

			for(int i=0; i < b.Length;i++){
				if(str[i] == 'u'){
					b[i]=true;
				}else{
					b[i]=false;
				}
			} 

			return b;

		}
		set{

			char[] b = new char[12];
			for(int i=0; i < b.Length;i++){

				if(value[i]){
					b[i]='u';
				}else{
					b[i]='l';
				}

			} 
			PlayerPrefs.SetString("Levels", new string( b));
			PlayerPrefs.Save();

		}

	}


	public static bool sound
	{

		get{
			if(!PlayerPrefs.HasKey("Sound")){
				sound = true;
			}
			return PlayerPrefs.GetInt("Sound")==1;

		}
		set{

			if(value){
				PlayerPrefs.SetInt("Sound", 1);
			}else{
				PlayerPrefs.SetInt("Sound", 0);
			}
			PlayerPrefs.Save();
		}

	}


	public static int best
	{

		get
        {
			if(!PlayerPrefs.HasKey("Best"))
            {
				best = 0;
			}
			return PlayerPrefs.GetInt("Best");
		}
		set
        {
			PlayerPrefs.SetInt("Best", value);
			PlayerPrefs.Save();
		}

	}


	public static bool Ads
	{
		get
		{
			if(!PlayerPrefs.HasKey("AdsNo"))
			{
				Ads = true;
			}
			return PlayerPrefs.GetInt("AdsNo")==1;
		}
		set
		{
			if(value)
			{
				PlayerPrefs.SetInt("AdsNo", 1);
			}
            else
            {
				// Turning ads off also disables the third entry of the UI manager's actions.
				UIManager.ui_mgr.actions[2].interactable = false;
                PlayerPrefs.SetInt("AdsNo", 0);
			}
			PlayerPrefs.Save();
		}
	}
}
