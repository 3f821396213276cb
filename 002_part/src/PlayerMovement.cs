/*
 * Moves the player sideways by a fixed Horizontalspeed each frame and sets the animator's Walking
 * to 1, -1 or 0.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public Animator myAnimator;
    public float Horizontalspeed;
    public float restrictZoneX = -3;
    public int itemCount = 0;
   

    // Start is called before the first frame update
    void Start()
    {
        myAnimator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        var hMove = Input.GetAxis("Horizontal"); 
        var hPos = this.transform.position.x;
        var vPos = this.transform.position.y;



        if (hMove > 0)
        {
            // A step is taken only if the new x stays under 76, or above restrictZoneX when moving
            // left. At 75.5 with speed 0.6 the step is skipped and Walking keeps its last value.
            if(Horizontalspeed + hPos < 76)
            {
                // Writing a Vector2 sets z to 0.
                transform.position = new Vector2(Horizontalspeed + hPos, vPos);
                myAnimator.SetInteger("Walking", 1);
            }
              
        }
        else if (hMove < 0)
        {
            if (hPos - Horizontalspeed > restrictZoneX)
            {
                transform.position = new Vector2(hPos - Horizontalspeed, vPos);
                myAnimator.SetInteger("Walking", -1);
            }
                
                
        }
        else
        {
            myAnimator.SetInteger("Walking", 0);
        }        
        

        
        
    }
}
