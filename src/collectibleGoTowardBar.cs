/*
 * Animates copies of picked-up items, chosen by their tag, toward a bar object or toward the
 * object tagged "Lady Runner", and destroys them on arrival. Start caches the bar position once
 * and picks a material for the coin tags; Update then runs one tag branch per frame. Magnet tags
 * are pulled toward the runner and add to the shared ScoringSYS counters once they are within 1.5
 * units. They are then retagged, so later frames fly them to the bar, fading, and destroy them
 * there. If no runner is found, a magnet-tagged object is destroyed without scoring.
 */
using UnityEngine;

public class collectibleGoTowardBar : MonoBehaviour {

    /// <summary>
    /// Read only in Start, so objects already in flight do not follow later movement of the bar.
    /// </summary>
    Vector3 barPosition;
    public Material normalCollectibleTexture;
    public Material boostCoinTexture;
    public void Start()
    {
        // An object tagged "bar" must exist when this starts; otherwise FindGameObjectWithTag
        // returns null and reading its transform throws.
        barPosition = GameObject.FindGameObjectWithTag("bar").transform.position;

        // Magnet tags get the same material as their plain tags because Update later retags them
        // to the plain tag, and they keep this material for the flight to the bar. Grim tags keep
        // their existing material.
        if (transform.tag == "normalFake" || tag == "normalMagnetFake")
        {
            transform.renderer.material = normalCollectibleTexture;

        }
        else if (transform.tag == "normalFakeBoost" || tag == "normalMagnetFakeBoost")
        {
            transform.renderer.material = boostCoinTexture;
        }
    }

    void Update()
    {
        if (tag == "grimColFake")
        {

            // Grim items aim 4 units above the bar. Each frame moves the object by 1/15 of the
            // remaining x and y gap, so the gap shrinks by 14/15 per frame: a gap of 30 becomes
            // 28, then about 26.13. z is never changed.
            Vector3 target = barPosition + new Vector3(0, 4, 0);
            float diffx = transform.position.x - target.x;
            float diffy = transform.position.y - target.y;

            // The 2-unit arrival radius is measured in 3D, z included. Alpha drops by 0.05 per
            // frame, so a material starting at alpha 1 is fully transparent after 20 frames.
            if (Vector3.Distance(target, transform.position) > 2)
            {
                transform.position -= new Vector3(diffx / 15, diffy / 15, 0);
                transform.renderer.material.color -= new Color(0, 0, 0, 0.05f);
            }
            else
            {
                // Done transition
                Destroy(transform.gameObject);
            }
        }
        else if (tag == "normalFake")
        {
           
            // Same 1/15 step and fade as the grim branch, but aimed at the bar itself.
            Vector3 target = barPosition;
            float diffx = transform.position.x - target.x;
            float diffy = transform.position.y - target.y;
            if (Vector3.Distance(target, transform.position) > 2)
            {
                transform.position -= new Vector3(diffx / 15, diffy / 15, 0);
                transform.renderer.material.color -= new Color(0, 0, 0, 0.05f);
            }
            else
            {

                Destroy(transform.gameObject);

            }
        }
        else if (tag == "normalFakeBoost")
        {

            Vector3 target = barPosition;
            float diffx = transform.position.x - target.x;
            float diffy = transform.position.y - target.y;

            if (Vector3.Distance(target, transform.position) > 2)
            {
                transform.position -= new Vector3(diffx / 15, diffy / 15, 0);
                transform.renderer.material.color -= new Color(0, 0, 0, 0.05f);
            }
            else
            {

                Destroy(transform.gameObject);

            }
        }
        else if (tag == "normalMagnetFake" && GameObject.FindGameObjectWithTag("Lady Runner") != null)
        {
           
            // The runner is looked up again every frame, so the pull follows it as it moves; the
            // branch condition has already checked that this lookup is not null.
            Vector3 target = GameObject.FindGameObjectWithTag("Lady Runner").transform.position;


            float diffx = transform.position.x - target.x;
            float diffy = transform.position.y - target.y;

            // No fade during the pull; fading starts only after the retag sends the object to the
            // bar branch.
            if (Vector3.Distance(target, transform.position) > 1.5)
            {
                transform.position -= new Vector3(diffx / 15, diffy / 15, 0);

            }
            else if (Vector3.Distance(target, transform.position) <= 1.5)
            {
                // Scoring happens only in the frame the object comes within 1.5 units. Retagging
                // to normalFake moves it into the bar branch, so the counters are not added to
                // again.
                Collectible.isnormal = true;
                ScoringSYS.score+=1;
                ScoringSYS.scoreMagnet+=1;
                ScoringSYS.scoreForAchievment += 1;
                tag = "normalFake";
            }
        }
        else if (tag == "normalMagnetFakeBoost" && GameObject.FindGameObjectWithTag("Lady Runner") != null)
        {

            Vector3 target = GameObject.FindGameObjectWithTag("Lady Runner").transform.position;


            float diffx = transform.position.x - target.x;
            float diffy = transform.position.y - target.y;

            if (Vector3.Distance(target, transform.position) > 1.5)
            {
                transform.position -= new Vector3(diffx / 15, diffy / 15, 0);

            }
            else if (Vector3.Distance(target, transform.position) <= 1.5)
            {
                Collectible.isnormal = true;
                // Boost coins add 2 to each counter where plain coins add 1.
                ScoringSYS.score +=2;
                ScoringSYS.scoreMagnet += 2;
                ScoringSYS.scoreForAchievment += 2;
                tag = "normalFakeBoost";
            }
        }
        else if (tag == "normalMagnetFake" || tag=="normalMagnetFakeBoost")
        {
            // Reached only when no runner was found, because the earlier branches for these tags
            // require one.
            Destroy(transform.gameObject);
        }
        else if (tag == "grimMagnetFake" && GameObject.FindGameObjectWithTag("Lady Runner") != null)
        {

            Vector3 target = GameObject.FindGameObjectWithTag("Lady Runner").transform.position;
           

            float diffx = transform.position.x - target.x;
            float diffy = transform.position.y - target.y;

            if (Vector3.Distance(target, transform.position) > 1.5)
            {
                transform.position -= new Vector3(diffx / 15, diffy / 15, 0);

               
            }
            else if (Vector3.Distance(target, transform.position) <= 1.5)
            {
                // Retagging to grimColFake sends the object toward the point 4 units above the
                // bar.
                Collectible.isGrimBackward = true;
                ScoringSYS.score +=1;
                ScoringSYS.scoreMagnet +=1;
                ScoringSYS.scoreForAchievment += 1;
                tag = "grimColFake";
            }

        }

        else if (tag == "grimMagnetFake" )
        {
            // As with the coin tags, this runs only when the runner lookup returned null.
            Destroy(transform.gameObject);
        }


    }
}
