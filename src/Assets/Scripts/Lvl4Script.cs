/*
 * Runs the largest board of the mirrored two-circle puzzle, with five X tiles per circle to avoid.
 * Start fills each circle's six-slot lookup array with its flag and the five opposite-colour X
 * tiles. Each frame, Update turns the arrow keys into move codes and uses a temporary probe object
 * to test each circle's target cell against its array. Moves into an X are held back and Level4 is
 * reloaded, and both circles reaching flags calls win. After a win, Space loads Level5.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Lvl4Script : MonoBehaviour
{
    Vector3 down = new Vector3(0, -0.32f);
    Vector3 up = new Vector3(0, 0.32f);
    Vector3 left = new Vector3(-0.32f, 0);
    Vector3 right = new Vector3(0.32f, 0);

    [SerializeField] private GameObject whiteCircle;
    [SerializeField] private GameObject blackCircle;
    [SerializeField] private GameObject BFlag;
    [SerializeField] private GameObject WFlag;
    [SerializeField] private GameObject green;
    [SerializeField] private GameObject congrats;
    [SerializeField] private GameObject blackXTile1;
    [SerializeField] private GameObject blackXTile2;
    [SerializeField] private GameObject blackXTile3;
    [SerializeField] private GameObject blackXTile4;
    [SerializeField] private GameObject blackXTile5;
    [SerializeField] private GameObject whiteXTile1;
    [SerializeField] private GameObject whiteXTile2;
    [SerializeField] private GameObject whiteXTile3;
    [SerializeField] private GameObject whiteXTile4;
    [SerializeField] private GameObject whiteXTile5;
    [SerializeField] private GameObject canvas;
    public float blackY;
    public float blackX;
    public float whiteY;
    public float whiteX;
    /// <summary>
    /// Slot 0 is the flag and slots 1 to 5 are the five opposite-colour X tiles. Start writes all
    /// six indices, so the array needs six slots and every tile field must be assigned.
    /// </summary>
    public GameObject[] black_objects = new GameObject[6]; //external objects to avoid (like X)
    public GameObject[] white_objects = new GameObject[6];
    /// <summary>
    /// Wider and taller than the earlier levels. With border_x 1.76, black at x = -1.44 refuses
    /// Left because -1.44 - 0.33 = -1.77 is not above -1.76.
    /// </summary>
    public float border_x = 1.76f;
    public float border_y = 0.96f; 


    public bool hasWon;
    private void Start()
    {
        green.gameObject.SetActive(false);
        congrats.gameObject.SetActive(false);
        canvas.gameObject.SetActive(false);
        hasWon = false;
        black_objects[0] = BFlag;
        black_objects[1] = whiteXTile1;
        black_objects[2] = whiteXTile2;
        black_objects[3] = whiteXTile3;
        black_objects[4] = whiteXTile4;
        black_objects[5] = whiteXTile5;
        white_objects[0] = WFlag;
        white_objects[1] = blackXTile1;
        white_objects[2] = blackXTile2;
        white_objects[3] = blackXTile3;
        white_objects[4] = blackXTile4;
        white_objects[5] = blackXTile5;
        // Re-set in Start, so the value used in play is 0.96 even if the serialized public field
        // was changed in the Inspector.
        border_y = 0.96f;

    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Level Select");
        }
        if (hasWon)
        {
            if (Input.GetKeyDown(KeyCode.Space))
            {
                SceneManager.LoadScene("Level5");
            }
        } else
        {
            blackY = blackCircle.transform.position.y;
            blackX = blackCircle.transform.position.x;
            whiteY = whiteCircle.transform.position.y;
            whiteX = whiteCircle.transform.position.x;

            //b = black, w = white
            //0 = default, 1= right, 2 = left, 3 = up, 4 = down
            int wmove = 0;
            // Each arrow block can overwrite these codes, so with several arrows down in one frame
            // the last accepted one applies. 0 leaves that circle where it is.
            int bmove = 0;


            if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                // With border_y 0.96, black at y = -0.64 refuses Down because -0.97 is not above
                // -0.96; from -0.32 it may step to -0.64.
                if (blackY - 0.33f > -border_y)
                {
                    bmove = 4;
                }
                if (whiteY + 0.33f < border_y)
                {
                    wmove = 3;
                }
            }
            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                if (blackY + 0.33f < border_y)
                {
                    bmove = 3;
                }
                if (whiteY - 0.33f > -border_y)
                {
                    wmove = 4;
                }
            }
            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                if (blackX - 0.33f > -border_x)
                {
                    bmove = 2;
                }
                if (whiteX + 0.33f < border_x)
                {
                    wmove = 1;
                }
            }
            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                if (blackX + 0.33f < 0)
                {
                    bmove = 1;
                }
                if (whiteX - 0.33f > 0)
                {
                    wmove = 2;
                }
            }

            //b = black, w = white
            //0 = nothing, 1 = flag, 2 = X tile
            int b_collided = 0; 
            // 0 means nothing, 1 a flag and 2 an X at the cell the circle would enter.
            int w_collided = 0;
            //check if about to hit something
            //b
            GameObject temp = new GameObject();
            // If bmove is 0 the probe stays on the circle's own cell, so a circle parked on its
            // flag keeps counting as on it.
            temp.transform.position = blackCircle.transform.position;
            switch(bmove)
            {
                case 1:
                    temp.transform.position += right;
                    break;
                case 2:
                    temp.transform.position += left;
                    break;
                case 3:
                    temp.transform.position += up;
                    break;
                case 4:
                    temp.transform.position += down;
                    break;
            }
            // Each of the six entries is compared. A later X match overwrites an earlier flag
            // result, and a match on the same object's name gives X priority.
            foreach (GameObject gf in black_objects)
            {
                if ((temp.transform.position == gf.transform.position))
                {
                    // The match is case-sensitive and looks for "Flag" with a capital F, so the
                    // flag objects here need that spelling in their names.
                    if (gf.name.Contains("Flag"))
                    {
                        b_collided = 1;
                    }
                    if (gf.name.Contains("whiteX"))
                    {
                        b_collided = 2;
                    }
                }
            }
            //w
            temp.transform.position = whiteCircle.transform.position;
            // White reuses the same probe, reset to the white circle's cell before stepping.
            switch (wmove)
            {
                case 1:
                    temp.transform.position += right;
                    break;
                case 2:
                    temp.transform.position += left;
                    break;
                case 3:
                    temp.transform.position += up;
                    break;
                case 4:
                    temp.transform.position += down;
                    break;
            }
            foreach (GameObject gf in white_objects)
            {
                if((temp.transform.position == gf.transform.position))
                {
                    if (gf.name.Contains("Flag"))
                    {
                        w_collided = 1;
                    }
                    if (gf.name.Contains("blackX"))
                    {
                        w_collided = 2;
                    }
                }
            }
            // One probe is made per unfinished frame, so it is destroyed once both target cells
            // have been classed.
            Destroy(temp);
            bool doBMove = true;
            if (b_collided == 2)
            {
                doBMove = false;
            }
            bool doWMove = true;
            // An X stops only the circle that would hit it; the other circle's move still goes
            // ahead this frame.
            if (w_collided == 2)
            {
                doWMove = false;
            }
            // Both positions change only after both probes ran, so the two collision tests see the
            // board as it was before this frame.
            if (doBMove)
            {
                switch (bmove)
                {
                    case 1:
                        blackCircle.transform.position += right;
                        break;
                    case 2:
                        blackCircle.transform.position += left;
                        break;
                    case 3:
                        blackCircle.transform.position += up;
                        break;
                    case 4:
                        blackCircle.transform.position += down;
                        break;
                }
            }
            if (doWMove)
            {
                switch (wmove)
                {
                    case 1:
                        whiteCircle.transform.position += right;
                        break;
                    case 2:
                        whiteCircle.transform.position += left;
                        break;
                    case 3:
                        whiteCircle.transform.position += up;
                        break;
                    case 4:
                        whiteCircle.transform.position += down;
                        break;


                }
            }


            
            //death
            if (b_collided == 2 || w_collided == 2)
            {
                // Any X hit reloads Level4. The win test below still runs in this frame, but it
                // cannot pass while either code is 2.
                SceneManager.LoadScene("Level4");
            }
            // Both circles must reach their flags together; a circle resting on its flag with no
            // move counts.
            if (b_collided == 1 && w_collided == 1)
            {
                win();
            }



        }

    }
    /// <summary>
    /// hasWon stops all further movement; the three objects hidden by Start are shown until Space
    /// or Escape changes the scene.
    /// </summary>
    private void win()
    {
        hasWon = true;
        green.gameObject.SetActive(true);
        congrats.gameObject.SetActive(true);
        canvas.gameObject.SetActive(true);
    }
}
