/*
 * Drives a loading screen with an animated LOADING label, a tip, a progress bar and a percentage,
 * plus an asynchronous scene load that holds activation. start_loading loads a named scene and
 * start_loading_loaded reloads the active one. In both cases the scene activates only after the
 * load reaches 0.9, about 30 further frames pass and next_pressed is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class loading_text : MonoBehaviour {

		public Text loading_string;
		public GameObject[] objs;		
		public Text percentage_loaded;
		public Image loading_bar;

		public GameObject[] tips;

		int changer=0;
		int looper=0;

		bool loaded=false;
		bool next_pressed=false;
		int counter=0;

		/// <summary>
		/// Static, so it survives scene loads: the first loading screen shows tips[0] and later
		/// ones show a random tip.
		/// </summary>
		public static int started=0;


		
	  
	void Start()
	{
		if(tips.Length>0)
		{
			if(started==0)
			{
				started=1;
				tips[0].SetActive(true);
			}
			else
			{
				int random_num=UnityEngine.Random.Range(0,tips.Length);
				tips[random_num].SetActive(true);
			}
		
			
			
		}

		counter=0;
		
	}

	void OnEnable () 
	{
		 loaded=false;
		if(objs.Length>0)
		{
			foreach(GameObject obj in objs)
			{
				if(obj!=null)
				{
					obj.SetActive(false);
				}
				
			}
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	 {
		 looper++;
		 // Every 8th frame the dots cycle; once loaded, assign_string calls onlick_next_pressed
		 // instead, so the scene activates without a click.
		 if(looper>=8)
		 {
			 looper=0;
			 changer++;
			 assign_string();
		 }
	}


	  public void start_loading(string scene_name)
    {
        
        StartCoroutine(AsynchronousLoad(scene_name));
    }

	  public void start_loading_loaded()
    {
        string scene_name=SceneManager.GetActiveScene().name;
        StartCoroutine(AsynchronousLoad(scene_name));
    }


	IEnumerator AsynchronousLoad(string scene)
	{
		yield return null;
		
		AsyncOperation ao = SceneManager.LoadSceneAsync(scene);
		// With activation held, Unity stops progress at 0.9, which is why 0.9 counts as ready; the
		// bar shows the raw value until it is set to 1 below.
		ao.allowSceneActivation = false;
		
		while (!ao.isDone)
		{

			
			
			//[0, 0.9] > [0, 1]
			float progress = Mathf.Clamp01(ao.progress / 0.9f);
			
			
				loading_bar.fillAmount=ao.progress;
				
				float progress_float=(progress)*100;
				int percentage=(int)progress_float;

			

			
			if(ao.progress==0.9f)
			{

			// counter counts frames spent at 0.9 and is reset only in Start.
			if(counter>=30)
			{
				loaded=true;
				percentage_loaded.text="Done";
				loading_bar.fillAmount=1f;
				if(next_pressed)
				{
					 ao.allowSceneActivation = true;
				}
				
			}	
			else
			{
				counter++;
				percentage_loaded.text="99%";
			}
				
			}

			else
			{
				
				percentage_loaded.text=percentage.ToString()+"%";
				
			}
		 
		 
			
			yield return null;
		}
	}

	public void onlick_next_pressed()
	{
		if(loaded)
		{
			next_pressed=true;		
		}
	}


	public void assign_string()
	{
		if(!loaded)
		{ if(changer%3==0)
		{
			loading_string.text="LOADING ...";
		}
		else if(changer%3==1)
		{
			loading_string.text="LOADING .";
		}
		else 
		{
			loading_string.text="LOADING ..";
		}
		}
		else
		{
			onlick_next_pressed();
		}

	}
}
