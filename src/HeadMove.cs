using UnityEngine;



/// <summary>
/// Pushes the head away from an attacking zombie and eases it back, driven by two flags: out while
/// headMoved is false, back once it is true.
/// </summary>
public class HeadMove : MonoBehaviour {



    private bool wasHit = false;                            // hit by zombie or not

    private bool headMoved = false;                         // returned to the original position or not



    /* these two variables are used in forward back and to and back movement when hit */

    private Vector3 initPos;                                // player head original position

    private Vector3 headTargetPos;                          // player head task position



    private float headTiltSpeed = 20;                       // velocity of speed move to camera forward back in second

    private float headTiltDistance = 1.5f;                  // move distance from original position



    // Use this for initialization

    void Start()

    {

        // The return point is fixed at start, so a hit always eases back to this spot even if the
        // head was moved elsewhere.
        initPos = transform.position;

    }



    // Update is called once per frame

    void Update()

    {

        if (wasHit)

        {

            float moveSpeed = headTiltSpeed * Time.deltaTime;



            if (headMoved)      // head back to normal position

            {

                // Stops within 0.01 units, since exact equality may not be reached with floats.
                if (Vector3.Distance(transform.position, initPos) > 0.01f)

                    transform.position = Vector3.MoveTowards(transform.position, initPos, moveSpeed);

                else

                {

                    wasHit = false;

                    headMoved = false;

                }

            }

            else  // head moves to the hit position

            {



                if (Vector3.Distance(transform.position, headTargetPos) > 0.01f)

                    transform.position = Vector3.MoveTowards(transform.position, headTargetPos, moveSpeed);

                else

                    headMoved = true;

            }

        }



    }



    /**

     * calculate the flying direction of hit by consider zombie and player position

     * animate head from current position to zombie attacked direction and bounce back

     * Tilts player's position forward back, left right / position tilts PLAYER (Z, X scene rotation is fixed)

     */

    public void playerHit(Vector3 zombiePosition)

    {

        // Flattens height so the push stays horizontal.
        zombiePosition.y = transform.position.y;



        // Unit vector pointing away from the zombie; a zombie at the head's exact position gives a
        // zero distance and a divide by zero.
        Vector3 moveDirection = (transform.position - zombiePosition) / Vector3.Distance(transform.position, zombiePosition);



        // With distance 1.5 and speed 20 the move out takes about 0.075 s.
        headTargetPos = transform.position + moveDirection * headTiltDistance;



        wasHit = true;



    }

}
