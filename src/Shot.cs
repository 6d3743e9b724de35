/*
 * Fires a raycast shot from headCenter toward target, reports each shot to DockSceneControl, plays
 * sound and particles, and counts down ammunition. setAmmunition keeps the local count, the scene
 * controller and the hands animator in step.
 */
using UnityEngine;



public class Shot : MonoBehaviour

{



    public GameObject headCenter;

    public GameObject target;

    public GameObject handsParent;



    private int ammunitionCurr;



    public float gunShotRange = 200;

    public float gunShotDamage = 1;

    public int ammunitionMax = 15;



    private animControler handsAnim;



    private void Start()

    {

        handsAnim = handsParent.GetComponent<animControler>();

        // Adds the achievement bonus once at Start; 15 plus a bonus of 10 gives 25 rounds per
        // reload.
        ammunitionMax += CurrentPlayer.control.playerData.getAmmunitionBonus();

        setAmmunition(ammunitionMax);

    }



    /**

     * available ammunition gets reduced while shooting

     */

    public void shot()

    {

        RaycastHit hit;

        // direction derived from here: https://answers.unity.com/questions/545339/finding-the-direction-from-a-vector-to-a-target.html

        Vector3 direction = target.transform.position

            - headCenter.transform.position;

        // The direction is not normalized here; Unity's Ray normalizes it, so gunShotRange is a
        // distance in world units however far away target is.
        Ray ray = new Ray(headCenter.transform.position, direction);



        /**

         * fires the shot, creates a ray in target direction from gun end;

         * checks for collisions with zombie game objects

         */

        if (Physics.Raycast(ray, out hit, gunShotRange))

        {

            GameObject obj = hit.transform.gameObject;

            // Searches parent objects too, so any collider under a zombie counts. A dead zombie,
            // or an object with no ZombieHit, records a miss, and on a hit the second value passed
            // is whatever zh.hit returns.
            ZombieHit zh = obj.GetComponentInParent<ZombieHit>();

            if (zh != null && !zh.isDead())

            {

                DockSceneControl.control.recordShot(true, zh.hit(hit.collider, gunShotDamage));

            }

            else

            {

                DockSceneControl.control.recordShot(false, false);

            }

        }

        else

        {

            DockSceneControl.control.recordShot(false, false);

        }



        GetComponent<CardboardAudioSource>().Play();

        GetComponent<ParticleSystem>().Clear();

        GetComponent<ParticleSystem>().Simulate(GetComponent<ParticleSystem>().duration);

        GetComponent<ParticleSystem>().Play();

        // Subtracts one without any check, so callers should test canShoot first; ReloadFinished
        // restores the count to ammunitionMax.
        setAmmunition(ammunitionCurr - 1);

    }



    public bool hasAmmu()

    {

        return ammunitionCurr > 0;

    }



    public void ReloadFinished()

    {

        setAmmunition(ammunitionMax);

    }



    public int getMaxAmmunition()

    {

        return ammunitionMax;

    }



    public bool canShoot()

    {

        return (ammunitionCurr > 0) && !DockSceneControl.control.isGameFinished();

    }



    private void setAmmunition(int ammunition)

    {

        ammunitionCurr = ammunition;

        DockSceneControl.control.setAmmunition(ammunition);

        handsAnim.setAmmunition(ammunition);

    }



}
