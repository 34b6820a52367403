using UnityEngine;

/// <summary>
/// Fills the bar toward Collectiblecount in steps; x scale is fill/3, so a count of 3 gives the full
/// width of 1.
/// </summary>
public class Bar : MonoBehaviour {
public Transform barColor;
public static int Collectiblecount;

private float fill = 0;
private bool back_bar;
private int counter;

	// Use this for initialization
	public void Start () {
		
    barColor.localScale = new Vector3(0f,1f,1f);
    fill= Collectiblecount;
    back_bar = false;
    counter = 0;

	}
	
	// Update is called once per frame
	void Update () {

    if(fill <= Collectiblecount)
    {
        fill = fill + .25f;
        barColor.localScale = new Vector3(fill/3,1f,1f);            
    }
    if( Collectiblecount == 3)
    {
       back_bar = true;
       counter = 0;
    }
    if(back_bar == true)
    {
        counter++;
        if(counter < 10)
        {
            if(barColor.localScale.x <= 1.01f)
            {
                fill = fill + .25f;
               barColor.localScale = new Vector3(fill/3,1f,1f);
            }          
        }
        if(counter > 10)
        {
            // Once the count hits 3 the bar drains at .5 per frame, twice the fill rate, until fill
            // drops below .1.
            fill = fill - .5f;
            barColor.localScale = new Vector3(fill/3,1f,1f);

            if(fill< .1f)
            {
                back_bar = false;
            
            }
        }
       
    }
    
    
   
  
	}
}
