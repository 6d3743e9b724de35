using UnityEngine;



/// <summary>
/// Spawns a falling copy of the clip while the original stays on the gun.
/// </summary>
public class OldClipBehavior : MonoBehaviour {



    private Vector3 destination;        // final falling destination

    private GameObject clipCopy;        // copy of clip which falls down

    private float fallSpeed = 6f;       // falling speed of old clip



	// Update is called once per frame

	void Update ()

    {

        /* If clip copy is released then it fall down until destination point is reached */

        if (clipCopy != null)

        {

            // Once within 0.1 units the copy is destroyed, which ends the fall.
            if (Vector3.Distance(clipCopy.transform.position, destination) > 0.1f)

            {

                // moves copy of clip to destination with given speed

                float moveSpeed = fallSpeed * Time.deltaTime;

                clipCopy.transform.position

                    = Vector3.MoveTowards(clipCopy.transform.position, destination, moveSpeed);

            }

            else

            {

                Destroy(clipCopy); // remove copy of clip from scene

                clipCopy = null;

            }

        }

        

	}



    // Copy the clip and let it fall down to correct destination

    public void ReleaseClip()

    {

        // Only one copy is tracked; releasing again before the first lands leaves the earlier copy
        // in the scene, no longer moved.
        clipCopy = (GameObject) Instantiate(gameObject, transform.position, transform.rotation);

        clipCopy.transform.parent = null;

        // Detaching from the parent drops its inherited scale, so a fixed world scale is set.
        clipCopy.transform.localScale = new Vector3(13, 30, 5);



        Vector3 reverseForward = -clipCopy.transform.forward;

        Vector3 oldPos = clipCopy.transform.position;



        // The drop distance equals the height above y = 0, travelled along the reverse forward
        // direction rather than straight down.
        oldPos.y = 0;

        float distanceToFlatPos = Vector3.Distance(clipCopy.transform.position, oldPos);

        destination = clipCopy.transform.position + reverseForward.normalized * distanceToFlatPos;

        // The copy's renderer is turned on explicitly, since the instantiated copy may carry a
        // disabled renderer from the clip.
        clipCopy.GetComponent<Renderer>().enabled = true;

        

        GetComponent<CardboardAudioSource>().Play();        // used 3D sfx in unity3D

    }

}
