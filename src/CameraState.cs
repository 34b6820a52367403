/*
 * Loads every chunk prefab group from Resources into shared static arrays when enabled, then runs
 * a screen state machine in Update keyed by the static appScene, which any script can set. Case -1
 * shows the start menu, 0 starts gameplay, 1 shows the death screen, 2 the shop and 3 the credits.
 * The Transform in scene holds the one instantiated screen prefab; each switch destroys it and
 * instantiates the next one. The changState flags make each case's setup run only on the first
 * frame it is entered, and checkActivation finishes the gameplay setup once the menu object is
 * active.
 */
using UnityEngine;
using Soomla;
using Soomla.Store;
using Soomla.Store.Example;
using System.Collections;
using System.Collections.Generic;

public class CameraState : MonoBehaviour {
public Transform menu;
public Camera pause;
public Camera mymanin;
private Camera main_cam;

private Object menus;
private Transform scene;

/// <summary>
/// One flag per screen, set once that screen's setup has run. Index 0 belongs to case 0, 1 to case
/// 1, 2 to case 2, 4 to case -1 and 5 to case 3; index 3 is only ever set false. Each case clears
/// every other flag, so returning to a screen runs its setup again.
/// </summary>
public static bool[] changState = new bool[6];

/// <summary>
/// Starts at -1, the start menu, and OnEnable sets it back to -1.
/// </summary>
public static int appScene = -1;
private AudioSource audio;
private static IAPEventHandler handler;
public Transform tutorial;


/// <summary>
/// Each difficulty array has 12 slots; slot i holds every asset from subfolder i + 1 of that
/// difficulty, filled in by OnEnable.
/// </summary>
public static object[][] one_difficulty = new object[12][];
public static object[][] two_difficulty = new object[12][];
public static object[][] three_difficulty = new object[12][];
public static object[][] four_difficulty = new object[12][];
public static object[][] five_difficulty = new object[12][];
public static object[][] six_difficulty = new object[12][];
public static object[][] seven_difficulty = new object[12][];
public static object[][] eight_difficulty = new object[12][];
public static object[][] nine_difficulty = new object[12][];
public static object[][] ten_difficulty = new object[12][];
public static object[][] eleven_difficulty = new object[12][];
public static object[][] twelve_difficulty = new object[12][];

public static object[][] boost_chunks = new object[12][];
public static object[][] backtrack_chunks = new object[12][];
public static object[][] wheelchair_chunks = new object[12][];
public static object[][] safe_chunks = new object[12][];
public static object[][] backtrackDownWard_chunks = new object[12][];
public static object[][] resurrection_chunks = new object[12][];

public static  object start_chunk;
public static  object[] start_chunks;
public static  object[] start_a_chunks;
public static  object[] start_b_chunks;
public static  object[] start_c_chunks;

private void OnEnable () 
{
    // itIsTheFirstTime makes the next Update instantiate the start menu; the gameplay cameras and
    // menu stay hidden until case 0.
    appScene = -1;
    menu.gameObject.SetActive(false);
    pause.gameObject.SetActive(false);
    mymanin.gameObject.SetActive(false);
    itIsTheFirstTime = true;
          
    //Chunks with different difficulty           
    for(int i = 0; i < 12; i ++)
    {
        // For example, i = 0 loads every asset under "Chunks/1-difficulty/1" into slot 0.
        one_difficulty[i] = Resources.LoadAll("Chunks/1-difficulty/" + (i + 1));
        two_difficulty[i] = Resources.LoadAll("Chunks/2-difficulty/" + (i + 1)); 
        three_difficulty[i] = Resources.LoadAll("Chunks/3-difficulty/" + (i + 1)); 
        four_difficulty[i] = Resources.LoadAll("Chunks/4-difficulty/" + (i + 1)); 
        five_difficulty[i] = Resources.LoadAll("Chunks/5-difficulty/" + (i + 1)); 
        six_difficulty[i] = Resources.LoadAll("Chunks/6-difficulty/" + (i + 1)); 
        seven_difficulty[i] = Resources.LoadAll("Chunks/7-difficulty/" + (i + 1)); 
        eight_difficulty[i] = Resources.LoadAll("Chunks/8-difficulty/" + (i + 1)); 
        nine_difficulty[i] = Resources.LoadAll("Chunks/9-difficulty/" + (i + 1)); 
        ten_difficulty[i] = Resources.LoadAll("Chunks/10-difficulty/" + (i + 1)); 
        eleven_difficulty[i] = Resources.LoadAll("Chunks/11-difficulty/" + (i + 1));
        twelve_difficulty[i] = Resources.LoadAll("Chunks/12-difficulty/" + (i + 1));

        boost_chunks[i] = Resources.LoadAll("Chunks/boost/" + (i + 1));
        backtrack_chunks[i] = Resources.LoadAll("Chunks/backtrack/" + (i + 1));
        wheelchair_chunks[i] = Resources.LoadAll("Chunks/wheelchair/" + (i + 1));
        safe_chunks[i] = Resources.LoadAll("Chunks/safe/" + (i + 1));
        backtrackDownWard_chunks[i] = Resources.LoadAll("Chunks/backtrackDownWard/" + (i + 1));
        // resurrection_chunks is filled from the 1-difficulty folders, not from a folder of its
        // own.
        resurrection_chunks[i] = Resources.LoadAll("Chunks/1-difficulty/" + (i + 1));

        }
        // start_chunk is a single asset; the other start groups take every asset in their folder.
        start_chunk  = Resources.Load("Chunks/startChunk");
        start_chunks = Resources.LoadAll("Chunks/start/");
        start_a_chunks = Resources.LoadAll("Chunks/start_a/");
        start_b_chunks = Resources.LoadAll("Chunks/start_b/");
        start_c_chunks = Resources.LoadAll("Chunks/start_c/");
  
}


	// Use this for initialization
	void Start () {
    // Menu music: cases -1, 2 and 3 start it if it is not playing, and cases 0 and 1 stop it.
    audio = this.transform.GetComponent<AudioSource>();
    changState[0] = false;
    changState[1] = false;
    changState[2] = false;
    changState[3] = false;
    // The start menu is marked as already set up because the first Update instantiates it itself;
    // without this, case -1 would destroy that copy and build a second one on the first frame.
    changState[4] = true;
    changState[5] = false;
   
    
   
    tutorialInGame.tutoSetActive = true;
     handler = new IAPEventHandler();

     // The handler is created before the store is initialized with IAPStoreAsset.
     SoomlaStore.Initialize(new IAPStoreAsset());
	}
    bool itIsTheFirstTime;

    GameObject grimobj;
	// Update is called once per frame
	void Update () {
        // Runs on the first Update after each OnEnable; menus is cleared once the copy exists.
        if (itIsTheFirstTime)
        {
            menus= Resources.Load <Transform>("Scene/StartMenu");
            scene=Instantiate(menus) as Transform ;
            menus =null;
            itIsTheFirstTime = false;
        }
        
         // Audio handling runs every frame, but each case's setup block runs only while its
         // changState flag is false.
         switch (appScene) 
            {
            	case 0:
            	
		           if (changState[0] == false)
                    {
                        if (changState[0] == false)
                        {
                            // Destroy removes the screen prefab at the end of the frame;
                            // UnloadUnusedAssets then frees assets nothing refers to.
                            Destroy(scene.gameObject);
                            Resources.UnloadUnusedAssets();
                        }
                    tutorial.gameObject.SetActive(true);
                    if (audio.isPlaying)
                    {
                        audio.Stop();
                    }
                    changState[0] = true;
                    changState[1] = false;
                    changState[2] = false;
                    changState[3] = false;
                    changState[4] = false;
                    changState[5] = false;
                    // Runs alongside the rest of this setup and finishes once menu becomes active
                    // below.
                    StartCoroutine(checkActivation());
                   
                    main_cam =Camera.main;
                    menu.gameObject.SetActive(true);
                    pause.gameObject.SetActive(true);
                    mymanin.gameObject.SetActive(true);

                    if (main_cam != null)
                    {
                        main_cam.gameObject.SetActive(true);
                    }
                   
                    // Calls Start on each component of menu and its children that defines it, so
                    // their setup runs again for the new run.
                    menu.gameObject.BroadcastMessage("Start");
                    FindObjectOfType<Raycast>().enabled = true;

                    // Takes the first active Grim found; SendMessage then runs its Start again.
                    grimobj = FindObjectOfType<Grim>().gameObject;
                    
                    if (grimobj != null)
                    {
                        grimobj.SendMessage("Start");
                    }
                    else

                    {
                        grimobj.SetActive(true);

                    
                    }
                    if (scene != null)
                    {
                      
                        // The scene object destroyed above still compares as not null until the
                        // frame ends, so DestroyImmediate removes it at once.
                        DestroyImmediate(scene.gameObject);
                
                    }
		          }
		       
		        break;
            	case 1:
                    // Unlike the other cases, this stop check sits outside the setup block, so it
                    // runs every frame while appScene is 1.
                    if (audio.isPlaying)
                    {
                        audio.Stop();
                    }
		            if(changState[1] == false)
                    {

                        // When coming from any screen but gameplay, the current screen prefab is
                        // destroyed and unused assets are unloaded. When coming from gameplay,
                        // case 0 has already destroyed it, so scene compares as null below.
                        if (changState[0] == false)
                        {
                            Destroy(scene.gameObject);
                            Resources.UnloadUnusedAssets();
                        }
                           changState[0] = false;
                            changState[1] = true;
                            changState[2] = false;
                            changState[3] = false;
                            changState[4] = false;
                            changState[5] = false;
               
                        pause.gameObject.SetActive(false);
                        mymanin.gameObject.SetActive(false);
                        menu.gameObject.SetActive(false);
                        
               
                        menus = Resources.Load <Transform>("Scene/death");
                        if (scene != null)
                        {                        
                            Destroy(scene.gameObject);
                        }
                        // Instantiate returns the clone's Transform when given a Transform prefab,
                        // so the cast keeps the reference that later cases destroy.
                        scene = Instantiate(menus) as Transform ;
                        menus =null;
                    }
		        break;
		        case 2:
                    if (audio.isPlaying == false)
                    {
                        audio.Play();
                    }
                    if(changState[2] == false)
                    {
                        if (changState[0] == false)
                        {
                            Destroy(scene.gameObject);
                            Resources.UnloadUnusedAssets();
                        }
                           changState[0] = false;
                            changState[2] = true;
                            changState[1] = false;
                            changState[3] = false;
                            changState[4] = false;
                            changState[5] = false;
               
                        pause.gameObject.SetActive(false);
                        mymanin.gameObject.SetActive(false);
                        menu.gameObject.SetActive(false);
                        
               
                        menus = Resources.Load <Transform>("Scene/Shop");
                        if (scene != null)
                        {

                            Destroy(scene.gameObject);
                            
                        }
                        scene = Instantiate(menus) as Transform ;
                        menus =null;
                    }
		        break;
            case 3:
                        if (audio.isPlaying == false)
                    {
                           audio.Play();
                    }
		           // The credits screen tracks its setup with flag index 5, not 3.
		           if(changState[5] == false)
                    {
                        if (changState[0] == false)
                        {
                            Destroy(scene.gameObject);
                            Resources.UnloadUnusedAssets();
                        }
                          changState[0] = false;
                            changState[1] = false;
                            changState[2] = false;
                            changState[3] = false;
                            changState[4] = false;
                            changState[5] = true;
               
                        pause.gameObject.SetActive(false);
                         mymanin.gameObject.SetActive(false);
                         menu.gameObject.SetActive(false);
                        
               
                        menus = Resources.Load <Transform>("Scene/Credit");
                        if (scene != null)
                        {
                            
                            Destroy(scene.gameObject);
                            
                        }
                        scene = Instantiate(menus) as Transform ;
                        menus =null;
                    }
		        break;
		        

                case -1:
                        if (audio.isPlaying == false)
                    {
                           audio.Play();
                    }
		           if(changState[4] == false)
                    {
                        if (changState[0] == false)
                        {
                            Destroy(scene.gameObject);
                            Resources.UnloadUnusedAssets();
                        }
                        
                            changState[0] = false;
                            changState[1] = false;
                            changState[2] = false;
                            changState[3] = false;
                            changState[4] = true;
                            changState[5] = false;
               
                        pause.gameObject.SetActive(false);
                         mymanin.gameObject.SetActive(false);
                         menu.gameObject.SetActive(false);
                        
               
                        menus = Resources.Load <Transform>("Scene/StartMenu");
                        // Sets the tutorial flag again so it is active for the next game.
                        tutorialInGame.tutoSetActive = true;
                        if (scene != null)
                        {
                            
                            Destroy(scene.gameObject);
                            
                        }
                        scene= Instantiate(menus) as Transform ;
                        menus =null;
                        // Sets the z rotation of the object tagged "grim" to 327 degrees each time
                        // the start menu is set up.
                        GameObject grimo = GameObject.FindGameObjectWithTag("grim");
                        grimo.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 327));

                    }

                break;

            }

    }
	


	private IEnumerator checkActivation()
	{
		// Polls every 0.1 s until menu and all its parents are active, then clears justEnabled on
		// its justStart component.
		while(!menu.gameObject.activeInHierarchy)
		{
			yield return new WaitForSeconds(.1f);
		}
		menu.GetComponent<justStart>().justEnabled = false;
	}
}
