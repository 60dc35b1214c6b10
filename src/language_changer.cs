/*
 * Shows a localized string or sprite on this GameObject's Text or Image, chosen by the shared
 * static language index. Awake reads the saved index (set to 1 on first run) and caches whichever
 * of the two components exist; OnEnable, Start and change_runtime then apply
 * texts[language_number] and textures[language_number], so both arrays need an entry at that
 * index.
 */
using UnityEngine;
using ArabicSupport;
using UnityEngine.UI;	
using UnityEngine.SceneManagement;

public class language_changer : MonoBehaviour  
{

	public string[] texts;
	public Sprite[] textures;
	Image my_image;
	Text my_text;
	/// <summary>
	/// Static, so every instance shares one value; change_runtime reads it again but does not
	/// reload it from PlayerPrefs.
	/// </summary>
	public static int language_number=0;



	void Awake()
	{
		if(!PlayerPrefs.HasKey("language_selected"))
		{
			PlayerPrefs.SetInt("language_selected",1);	
		}
		language_number=PlayerPrefs.GetInt("language_selected");
		if(gameObject.GetComponent<Image>()!=null)
		{
			my_image=gameObject.GetComponent<Image>();
		}
		if(gameObject.GetComponent<Text>()!=null)
		{
			my_text=gameObject.GetComponent<Text>();
		}
	}

	void OnEnable()
	{
		if(my_text!=null)
		{
			my_text.text=texts[language_number];
			
			

			// Index 5 is passed through ArabicFixer.Fix, replacing the raw text set just above.
			if(language_number==5)
			{
				my_text.text=ArabicFixer.Fix(texts[language_number]);
			}
			
			
		}	
		if(my_image!=null)
		{
			my_image.sprite=textures[language_number];
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		if(my_text!=null)
		{
			my_text.text=texts[language_number];
			


			if(language_number==5)
			{
				my_text.text=ArabicFixer.Fix(texts[language_number]);
			}
			
			
		}
		
		if(my_image!=null)
		{
			my_image.sprite=textures[language_number];
		}
	
	}

	public void change_runtime()
	{
		if(my_text!=null)
		{
			my_text.text=texts[language_number];
			

			if(language_number==5)
			{
				my_text.text=ArabicFixer.Fix(texts[language_number]);
			}
			
			
		}
		
		if(my_image!=null)
		{
			my_image.sprite=textures[language_number];
		}
	
	}

}
