using UnityEngine;

public class GUIPositioning : MonoBehaviour
{

    public GUIText Score, Timer;
    public Font MyFont;
    public Transform bar;
    int X, Y;

    public GUIPositioning()
    {

    }

    // Use this for initialization
    public void Start()
    {
       
        X = Screen.width;
        Y = Screen.height;
    }

    // Update is called once per frame
    void Update()
    {
        // Nudges the bar 0.5 units in each frame the width changes, whatever the size of the
        // change.
        if (X > Screen.width)
        {
            bar.transform.position += new Vector3(.5f, 0, 0);
        }
        if (X < Screen.width)
        {
            bar.transform.position -= new Vector3(.5f, 0, 0);
        }


        X = Screen.width;
        //this is how much it is in pixel
        Y = Screen.height;

        // GUIText positions are viewport fractions: 40 px from the left, and 60 and 90 px from the
        // top. At Y 800, 60 px down gives 0.925.
        Score.transform.position = new Vector3(40f / X, (Y - 60) / (float)Y, 0);
        Timer.transform.position = new Vector3(40f / X, (Y - 90) / (float)Y, 0);

    }

    void OnGUI()
    {
        // Averages width/22 and height/12 in integer math: 1280x720 gives (58 + 60) / 2 = 59.
        GUI.skin.label.fontSize = ((int)((X / 22) + (Y / 12)) / 2);

    }

}
