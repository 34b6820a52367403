using UnityEngine;

public class GUIPositioning : MonoBehaviour
{

    public GUIText Score, Timer;
    public Font MyFont;
    public Transform bar;
    int width, height;

    public GUIPositioning()
    {

    }

    // Use this for initialization
    public void Start()
    {
       
        width = Screen.width;
        height = Screen.height;
    }

    // Update is called once per frame
    void Update()
    {
        // Nudges the bar 0.5 units in each frame the width changes, whatever the size of the
        // change.
        if (width > Screen.width)
        {
            bar.transform.position += new Vector3(.5f, 0, 0);
        }
        if (width < Screen.width)
        {
            bar.transform.position -= new Vector3(.5f, 0, 0);
        }


        width = Screen.width;
        //this is how much it is in pixel
        height = Screen.height;

        // GUIText positions are viewport fractions: 40 px from the left, and 60 and 90 px from the
        // top. At height 800, 60 px down gives 0.925.
        Score.transform.position = new Vector3(40f / width, (height - 60) / (float)height, 0);
        Timer.transform.position = new Vector3(40f / width, (height - 90) / (float)height, 0);

    }

    void OnGUI()
    {
        // Averages width/22 and height/12 in integer math: 1280x720 gives (58 + 60) / 2 = 59.
        GUI.skin.label.fontSize = ((width / 22) + (height / 12)) / 2;

    }

}
